/*
 * Builds and runs three independent queries over label templates: a template list with its page
 * and label layout, the drug tied to a template's non-editable label, and a status change on one
 * template row. Each method creates its own query or record object, so no state is shared and call
 * order doesn't matter. The eStatus numbers are the values stored in and filtered on in
 * record_status.
 */
using System.Collections;
using Pelmevia.DataAccess;
using Pelmevia.Generated;

namespace Pelmevia.TemplateManager
{
    class TemplateRules
    {
        public enum eStatus
        {
            All = 0,
            Active = 1,
            Inactive = 2,
            Archived = 3,


        }

        /// <summary>
        /// Returns one row per template and detail pair whose template record_status equals
        /// nRecordStatus, for example 1 for Active. The join is a where criterion comparing the two
        /// template_id columns.
        /// </summary>
        public static WtSqlResults FullSQLQuery(int nRecordStatus)
        {
            WtSqlSelect oSql = new WtSqlSelect();
            oSql.AddFromTable("templates");
            oSql.AddFromTable("template_detail");

            oSql.AddSelectColumn("templates.template_id");
            oSql.AddSelectColumn("template_name");
            oSql.AddSelectColumn("template_file");
            oSql.AddSelectColumn("item_no");
            oSql.AddSelectColumn("item_description");
            oSql.AddSelectColumn("across");
            oSql.AddSelectColumn("down");
            oSql.AddSelectColumn("left_margin");
            oSql.AddSelectColumn("top_margin");
            oSql.AddSelectColumn("label_width");
            oSql.AddSelectColumn("label_height");
            oSql.AddSelectColumn("horizontal_space");
            oSql.AddSelectColumn("vertical_space");
            oSql.AddSelectColumn("pitch_h");
            oSql.AddSelectColumn("pitch_v");
            oSql.AddSelectColumn("orientation");
            oSql.AddSelectColumn("page_width");
            oSql.AddSelectColumn("page_height");
            Hashtable oHash = new Hashtable();
            oHash.Add("0", "Laser");
            oHash.Add("1", "Pinfeed");
            oHash.Add("2","Direct Thermal");
            oHash.Add("3","Thermal Transfer");
            // Turns the numeric label_type into a readable name in the result, so a stored 2 comes
            // back as Direct Thermal. A new label type code needs a new entry here.
            string sCaseStatement = Members.BuildCaseSelect("label_type", oHash);
            oSql.AddSelectColumn(sCaseStatement);

            oSql.AddSelectColumn("editable");
            oSql.AddWhereCriteria("templates.template_id", "=", "template_detail.template_id", false);
            oSql.AddWhereCriteria("templates.record_status", "=", nRecordStatus);
            return oSql.ExecuteSql();
        }

        /// <summary>
        /// Yields 0 when no row matches, so a caller can't tell a missing match from a drug_id of
        /// 0. When several rows match, only the first is read.
        /// </summary>
        public static int GetDrugIdFromTemplate(int nTemplateId)
        {
            int nDrugId = 0;
            //Get back drug_id for template id.
            WtSqlSelect oSql = new WtSqlSelect();
            oSql.AddFromTable("template_label");
            oSql.AddSelectColumn("drug_id");
            oSql.AddWhereCriteria("template_id", "=", nTemplateId);
            oSql.AddWhereCriteria("editable", "=", "F", true);
            WtSqlResults oResult = oSql.ExecuteSql();
            if (oResult.GetRowCount() > 0)
            {
                nDrugId = oResult.GetValueAsInt("drug_id", 0);
            }
            return nDrugId;
        }

        public bool CanEdit(int nTemplateId)
        {
            return false;
        }

        /// <summary>
        /// Returns 1 after writing the new status, or -1 when no templates row has that id; the
        /// starting 0 is never returned. For example, SetStatus(42, eStatus.Archived) stores 3 in
        /// record_status for template 42.
        /// </summary>
        public static int SetStatus(int nTemplateId, eStatus oStatus)
        {
            //1 Success, -1 template not found.
            int nResult = 0;

            WtTemplates oTemplates = new WtTemplates();
            oTemplates.AddKeyField("template_id");
            oTemplates.TemplateId = nTemplateId;
            if (oTemplates.Retrieve())
            {
                oTemplates.RecordStatus = (int)oStatus;
                oTemplates.Update();
                nResult = 1;
            }
            else
            {
                nResult = -1;
            }
            return nResult;
        }



    }
}
