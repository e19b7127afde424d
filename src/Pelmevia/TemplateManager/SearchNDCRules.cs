/*
 * Builds and runs the SQL behind drug product lookups and normalises NDC code parts for matching
 * and display. Every method is static and keeps no state: the format helpers pad or trim code
 * strings, while each Get method fills a WtSqlSelect with tables, columns, criteria and ordering,
 * executes it and returns the WtSqlResults as is. Lookups either join listings, firms, packages,
 * routes or application_data on their key columns and keep rows with record_status 1, or search
 * the vNDCList view and the firms table by text.
 */
using System;
using Pelmevia.DataAccess;

namespace Pelmevia.TemplateManager
{
    class SearchNDCRules
    {
        public enum eStatus
        {
            All = 0,
            Active = 1,
            Inactive = 2,
            Archived = 3
        }

        /// <summary>
        /// Zero-pads on the left to six characters, e.g. "1234" becomes "001234"; longer input
        /// passes through unchanged. The result goes out through the ref parameter and the return
        /// value is always true.
        /// </summary>
        public static bool FormatLabelerCode(string inputLabelerCode, ref string outputLabelerCode)
        {
            bool bSuccess = false;

            outputLabelerCode = inputLabelerCode.PadLeft(6, '0');
            bSuccess = true;

            return bSuccess;
        }

        /// <summary>
        /// Zero-pads on the left to four characters, e.g. "12" becomes "0012"; always returns true.
        /// </summary>
        public static bool FormatProductCode(string inputProductCode, ref string outputProductCode)
        {
            bool bSuccess = false;

            outputProductCode = inputProductCode.PadLeft(4, '0');
            bSuccess = true;

            return bSuccess;
        }

        /// <summary>
        /// Pads to four, drops the first character and puts "*" in its place: "12" goes to "0012",
        /// then "012", then "*012". Input of five or more characters loses a real digit, so "12345"
        /// becomes "*2345".
        /// </summary>
        public static bool FormatProductCode2(string inputProductCode, ref string outputProductCode)
        {
            bool bSuccess = false;

            outputProductCode = inputProductCode.PadLeft(4, '0');
            outputProductCode = outputProductCode.Substring(1, outputProductCode.Length - 1);
            outputProductCode = "*" + outputProductCode;
            bSuccess = true;

            return bSuccess;
        }

        /// <summary>
        /// Leading zeros come off the labeler code only while it is longer than four characters, so
        /// "000123" becomes "0123" and "012345" becomes "12345". The product code is padded to four
        /// and the package code is kept, so ("000123", "7", "01") gives "0123-0007-01".
        /// </summary>
        public static string FormatFullNDCCode(string sLabelCode, string sProductCode, string sPackageCode)
        {
            //Create the NDC Code to be displayed to the user
            while (sLabelCode.Length > 4)
            {
                if (sLabelCode.StartsWith("0"))
                {
                    sLabelCode = sLabelCode.Substring(1, sLabelCode.Length - 1);
                }
                else
                {
                    break;
                }
            }
            while (sProductCode.Length < 4)
            {
                sProductCode = "0" + sProductCode;
            }

            return (sLabelCode + "-" + sProductCode + "-" + sPackageCode);
        }

        public static WtSqlResults GetNDCNewSearch(string sValue)
        {
            WtSqlSelect Statement = new WtSqlSelect();
            Statement.AddFromTable("vNDCList");
            Statement.AddSelectColumn("ID");
            Statement.AddSelectColumn("NDCPACKAGECODE");
            Statement.AddSelectColumn("PROPRIETARYNAME");
            Statement.AddSelectColumn("PACKAGEDESCRIPTION");
            Statement.AddSelectColumn("LABELERNAME");
            Statement.AddSelectColumn("DOSAGEFORMNAME");
            Statement.AddSelectColumn("ROUTENAME");
            Statement.AddSelectColumn("STRENGTH");
            Statement.AddSelectColumn("PRODUCTNDC");
            Statement.AddSelectColumn("STARTMARKETINGDATE");
            Statement.AddSelectColumn("ENDMARKETINGDATE");
            Statement.AddSelectColumn("MARKETINGCATEGORYNAME");
            Statement.AddSelectColumn("APPLICATIONNUMBER");
            Statement.AddSelectColumn("SUBSTANCENAME");
            Statement.AddSelectColumn("PHARM_CLASSES");
            Statement.AddSelectColumn("DEASCHEDULE");
            Statement.AddSelectColumn("PROPRIETARYNAMESUFFIX");
            Statement.AddSelectColumn("NONPROPRIETARYNAME");
            Statement.AddSelectColumn("PRODUCTTYPENAME");

            // A condition that is never true returns no rows but still carries the view's column
            // list. That lets one like criterion per column be added without naming the columns,
            // and columns later added to the view are searched too.
            WtSqlResults TableColumns = WtDbConnectionMgr.ExecuteSql("select * from vNDCList where 1=2");

            string sAndMarker = Guid.NewGuid().ToString("N");
            string sMarkedValue = (sValue ?? "").Replace(" and ", sAndMarker);
            for (int i = 0; i < TableColumns.ColumnCount; i++)
            {
                Statement.AddWhereCriteria(TableColumns.GetColumnName(i), "like", "%" + sMarkedValue + "%");
            }

            Statement.SetOrderBy("PROPRIETARYNAME");
            // replace " and " with " or ", then restore " and " inside the search value
            return WtDbConnectionMgr.ExecuteSql(Statement.ToSqlString().Replace(" and "," or ").Replace(sAndMarker, " and "));
        }

        /// <summary>
        /// Returns the active products of one labeler with firm name and application number. The
        /// tables are joined through the text criteria on listing_seq_no and label_code, and all
        /// three must have record_status 1, so a listing without an active application_data row is
        /// left out.
        /// </summary>
        public static WtSqlResults GetNDCbyLabelerCode(String sLabelerCode)
        {
            WtSqlSelect Statement = new WtSqlSelect();
            Statement.AddFromTable("listings");
            Statement.AddFromTable("application_data");
            Statement.AddFromTable("firms");

            Statement.AddSelectColumn("listings.listing_seq_no");
            Statement.AddSelectColumn("listings.product_code");
            Statement.AddSelectColumn("listings.trade_name");
            Statement.AddSelectColumn("firms.firm_name");
            // CHAR(32) is a space, so strength "10" and unit "MG" come back as strength_unit "10
            // MG".
            Statement.AddSelectColumn("listings.strength + CHAR(32) + listings.unit AS strength_unit ");
            Statement.AddSelectColumn("listings.label_code");
            Statement.AddSelectColumn("application_data.application_no");

            Statement.AddWhereCriteria("application_data.listing_seq_no = listings.listing_seq_no");
            Statement.AddWhereCriteria("listings.label_code = firms.label_code");
            Statement.AddWhereCriteria("listings.label_code", "=", sLabelerCode, true);
            Statement.AddWhereCriteria("listings.record_status", "=", 1);
            Statement.AddWhereCriteria("firms.record_status", "=", 1);
            Statement.AddWhereCriteria("application_data.record_status", "=", 1);

            Statement.SetOrderBy("listings.trade_name");
            return Statement.ExecuteSql();
        }

        public static WtSqlResults GetNDCByLabelerCodeAndProductCode(String sLabelerCode, String sProductCode,
                                                             String sPackageCode)
        {
            WtSqlSelect Statement = new WtSqlSelect();
            Statement.AddFromTable("listings");
            Statement.AddFromTable("packages");
            Statement.AddFromTable("firms");
            Statement.AddFromTable("routes");

            Statement.AddSelectColumn("listings.listing_seq_no");
            Statement.AddSelectColumn("listings.trade_name");
            Statement.AddSelectColumn("listings.strength + CHAR(32) + listings.unit AS strength_unit ");
            Statement.AddSelectColumn("packages.package_type");
            Statement.AddSelectColumn("packages.package_size");
            Statement.AddSelectColumn("routes.route_name");
            Statement.AddSelectColumn("routes.route_code");
            Statement.AddSelectColumn("firms.firm_name");
            Statement.AddSelectColumn("packages.package_code");

            Statement.AddWhereCriteria("listings.label_code = firms.label_code");
            Statement.AddWhereCriteria("packages.listing_seq_no = listings.listing_seq_no");
            Statement.AddWhereCriteria("routes.listing_seq_no = listings.listing_seq_no");
            Statement.AddWhereCriteria("listings.label_code", "=", sLabelerCode, true);
            Statement.AddWhereCriteria("listings.product_code", "=", sProductCode, true);
            // Only an empty string skips the package filter and returns every package of the
            // product; a null package code is not equal to "" and still adds the criterion.
            if (sPackageCode != "")
            {
                Statement.AddWhereCriteria("packages.package_code", "=", sPackageCode, true);
            }
            Statement.AddWhereCriteria("listings.record_status", "=", 1);
            Statement.AddWhereCriteria("firms.record_status", "=", 1);
            Statement.AddWhereCriteria("packages.record_status", "=", 1);

            Statement.SetOrderBy("packages.package_type");
            return Statement.ExecuteSql();
        }

        public static WtSqlResults GetNDCMfg(string sMfgName, bool bIncludes)
        {
            WtSqlSelect Statement = new WtSqlSelect();
            Statement.AddFromTable("firms");

            Statement.AddSelectColumn("label_code AS firm_label_code ");
            Statement.AddSelectColumn("label_code");
            Statement.AddSelectColumn("firm_name");
            Statement.AddSelectColumn("country");
            Statement.AddSelectColumn("city");
            Statement.AddSelectColumn("state");
            Statement.AddSelectColumn("province");
            Statement.AddSelectColumn("address_header");
            Statement.AddSelectColumn("foreign_address");
            Statement.AddSelectColumn("po_box");
            Statement.AddSelectColumn("street");
            Statement.AddSelectColumn("zip");

            // Doubling single quotes keeps the name inside the SQL literal, e.g. "Smith's" becomes
            // "Smith''s". Null is treated as empty, which gives LIKE '%' and matches every firm.
            // bIncludes true matches the name anywhere in firm_name; false matches it only at the
            // start.
            string sSafeMfgName = (sMfgName ?? "").Replace("'", "''");
            if (bIncludes)
            {
                Statement.AddWhereCriteria("firms.firm_name LIKE '%" + sSafeMfgName + "%'");
            }
            else
            {
                Statement.AddWhereCriteria("firms.firm_name LIKE '" + sSafeMfgName + "%'");
            }           
        
            return Statement.ExecuteSql();
        }
    }
}
