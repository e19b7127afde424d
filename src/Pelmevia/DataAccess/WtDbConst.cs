/*
 * Constants of the data-access layer shared by the screens: the record_status values a row can
 * carry (1 active, 3 deleted; users lists show status 1 and 2).
 */
namespace Pelmevia.DataAccess
{
	public class WtDbConst
	{
		/// <summary>
		/// Values of the record_status columns.
		/// </summary>
		public enum RecordStatus
		{
			ACTIVE = 1,
			DELETED = 3
		}
	}
}
