/*
 * An id with a display name, used as a ComboBox item: the box shows Name, the code reads Id.
 */
namespace Pelmevia.DataAccess.CommonDataAccess
{
	public class WtDualObject
	{
		#region Private Members

		private int m_nId = 0;
		private string m_sName = "";

		#endregion

		#region Properties

		public int Id
		{
			get { return m_nId; }
			set { m_nId = value; }
		}

		public string Name
		{
			get { return m_sName; }
			set { m_sName = (value == null) ? "" : value; }
		}

		#endregion

		/// <summary>
		/// A ComboBox shows an item's ToString, so this is the name.
		/// </summary>
		public override string ToString()
		{
			return m_sName;
		}
	}
}
