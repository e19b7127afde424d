/*
 * Reads two security settings through the caller's connection and transaction: whether the option
 * row with code 100 has its flag set, and whether no active user_privileges row carries the
 * security code.
 */
using Pelmevia.Generated;
using System.Data.SqlClient;
using Pelmevia.DataAccess;

namespace Pelmevia.TemplateManager
{
    class SecurityRules
    {
        public static bool LoginRequired(SqlConnection sqlConn, SqlTransaction sqlTran)
        {
            WtAppOption oOption = new WtAppOption();
            oOption.AddKeyField("code");
            oOption.Code = "100";
            oOption.Retrieve(sqlConn, sqlTran);

            return oOption.Flag;
        }

        public static bool IsSecurityLockedOut(SqlConnection sqlConn, SqlTransaction sqlTran)
        {

            bool bResult = true;
            WtSqlSelect oSelect = new WtSqlSelect();

            oSelect.AddFromTable("user_privileges");

            oSelect.AddSelectColumn("record_status");
            oSelect.AddSelectColumn("security_code");
            oSelect.AddSelectColumn("user_id");

            oSelect.AddWhereCriteria("security_code", "=", "security", true);
            oSelect.AddWhereCriteria("record_status", "=", 1);

            WtSqlResults oResult = oSelect.ExecuteSql(sqlConn, sqlTran);

            // True when zero rows match, so a matching row with record_status 2 still counts as a
            // lockout.
            bResult = oResult.GetRowCount() == 0;

            return bResult;
        }
    }
}
