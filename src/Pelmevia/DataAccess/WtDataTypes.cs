/*
 * The type codes the generated table classes pass to WtTableObject.AddField. The classes were
 * generated at different times, so six families of names reach the same int parameter (this file
 * holds five; the sixth, InfoType_*, is inherited from WtTableObject). All families share one set
 * of values, one per kind of column:
 *   1 integer, 2 text, 3 date and time, 4 boolean (stored 'T'/'F'), 5 decimal, 6 binary.
 * The code only types a NULL written to the database; values are read and converted by the
 * getters, whatever code the column was registered with.
 */
namespace Pelmevia.DataAccess
{
	/// <summary>
	/// Column kinds of the newer generated classes (cast to int at AddField).
	/// </summary>
	public enum WtDataType
	{
		eInt = 1,
		eString = 2,
		eDateTime = 3,
		eBool = 4,
		eDecimal = 5
	}

	/// <summary>
	/// Holds the column kinds named after SQL Server types.
	/// </summary>
	public class WtClassDataMgr
	{
		public enum DbDataType
		{
			Int = 1,
			VarChar = 2,
			DateTime = 3,
			Bit = 4
		}
	}

	/// <summary>
	/// Holds the column kinds used by the column-info generator.
	/// </summary>
	public class WtColumnInfo
	{
		public enum ColumnType
		{
			INT = 1,
			STRING = 2,
			DATE = 3,
			DEC = 5
		}
	}

	/// <summary>
	/// Holds the column kinds used by the table-field generator.
	/// </summary>
	public class WtTableField
	{
		public enum WpDataType
		{
			WpNumber = 1,
			WpText = 2,
			WpDateTime = 3,
			WpBool = 4
		}
	}

	/// <summary>
	/// Column kinds passed to AddField without a cast, so they are plain int constants.
	/// </summary>
	public sealed class WtFieldType
	{
		public const int DB_INT = 1;
		public const int DB_CHAR = 2;
		public const int DB_DATETIME = 3;
		public const int DB_BOOL = 4;
		public const int DB_MONEY = 5;

		private WtFieldType()
		{
		}
	}

	/// <summary>
	/// Column kinds passed to AddField without a cast, so they are plain int constants.
	/// </summary>
	public sealed class WtDbType
	{
		public const int dbString = 2;

		private WtDbType()
		{
		}
	}
}
