/*
 * Reads the list of reports the report dialog offers: the active rows of the reports table, report
 * id first and then the report name, ordered by name.
 */
using Pelmevia.DataAccess;

namespace Pelmevia.TemplateManager
{
	class ReportRules
	{
		#region Public Methods

		/// <summary>
		/// Active reports (report_active_ind 'T'): column 0 report_id (int), column 1 report_name.
		/// The reports table holds the reports of this one program and company and has no report
		/// type or company column, so nReportType and nCompanyId (FormViewReports passes 1 and 3)
		/// select nothing further. The result can be empty but is never null.
		/// </summary>
		public static WtSqlResults GetReports(int nReportType, int nCompanyId)
		{
			WtSqlSelect oSelect = new WtSqlSelect();
			oSelect.AddFromTable("reports");
			oSelect.AddSelectColumn("report_id");
			oSelect.AddSelectColumn("report_name");
			oSelect.AddWhereCriteria("report_active_ind", "=", "T", true);
			oSelect.SetOrderBy("report_name");

			return oSelect.ExecuteSql();
		}

		#endregion
	}
}
