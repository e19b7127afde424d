/*
 * Saves drug label records while blocking duplicate drug names, and turns a drug into a print job.
 * Print runs inside the caller's connection and transaction. It snapshots the drug into a print
 * detail row, or reloads that snapshot on a reprint, then writes a history row and inserts one
 * print temp row per label with serial numbers filled in. It then advances the stored serial
 * counter and leaves the printer, temp id and label file in static fields for the caller to read.
 * Other methods change a drug's record status, reject a print, list templates by status and delete
 * the logged-in user's print temp rows from earlier days.
 */
using System;
using System.Windows.Forms;
using Pelmevia.DataAccess;
using Pelmevia.Generated;
using Pelmevia.Utility;

namespace Pelmevia.TemplateManager
{
    /// <summary>
    /// All members except GetDrugsByStatus are static, so most callers use the class without
    /// creating an instance.
    /// </summary>
    class DrugRules
    {
        
        /// <summary>
        /// Values are stored as the record_status integer: SetStatus writes the cast value and
        /// GetDrugsByStatus filters on it.
        /// </summary>
        public enum eStatus { All = 0, Active = 1, Inactive = 2, Archived = 3 };
        /// <summary>
        /// Output of the last successful Print call. These fields are shared by every caller and
        /// overwritten on each success, so read them right after Print returns 1 and before another
        /// print runs.
        /// </summary>
        public static string m_sPrinter, m_sTempId, m_sLabelFile;

        /// <summary>
        /// Returns the drug id after a successful update or insert. Returns -1 when another record
        /// already has the name, -99 when saving throws, and 0 when the record has no pending
        /// changes or the insert returns no row. bUpdate only takes the update path when the record
        /// already has a positive DrugId; otherwise a new row is inserted.
        /// </summary>
        public static int SaveDrug(WtTemplateLabel dbSaveDrug, bool bUpdate)
        {
            int nInsertId = 0;
            
            try
            {
                // A record with no pending changes is not written, and the method returns 0.
                if (dbSaveDrug.IsDirty())
                {
                    if (bUpdate && dbSaveDrug.DrugId > 0)
                    {
                        // Passing the record's own id excludes it from the check, so keeping its
                        // current name does not count as a duplicate.
                        if (IsDuplicateName(dbSaveDrug.DrugName, dbSaveDrug.DrugId))
                        {
                            return -1;
                        }

                        dbSaveDrug.Update();
                        nInsertId = dbSaveDrug.DrugId;
                    }
                    else
                    {
                        // Passing -1 excludes no id, so any existing row with this name blocks the
                        // insert.
                        if (IsDuplicateName(dbSaveDrug.DrugName, -1))
                        {
                            return -1;
                        }

                        // drug_id is nulled so the database assigns the key. Every new drug is
                        // marked editable, and the new id is then read from the first column of
                        // the first result row.
                        dbSaveDrug.NullColumn("drug_id");
                        dbSaveDrug.Editable = true;
                        WtSqlResults results = dbSaveDrug.Insert();
                        if (results.RowCount > 0)
                        {
                            // The returned key arrives as a decimal and is cast to int.
                            nInsertId = (int)results.GetValueAsDecimal(0, 0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Both branches log the same message and yield -99: the first reaches the final
                // return and the second returns at once.
                if (dbSaveDrug.Editable && dbSaveDrug.DrugId > 0)
                {
                    PelmeviaLogger.Log(WtLogLevel.error, "Error saving drug: " + dbSaveDrug.ToString() + " " + ex.Message);
                    nInsertId = -99;
                }
                else
                {
                    PelmeviaLogger.Log(WtLogLevel.error, "Error saving drug: " + dbSaveDrug.ToString() + " " + ex.Message);
                    return -99;
                }

            }
            
            return nInsertId;
        }

        /// <summary>
        /// Returns true when template_label holds any row whose drug_name equals sName, ignoring
        /// the row whose drug_id equals nExclude. An nExclude below 0 disables the exclusion, and 0
        /// or more enables it. For example, checking a rename of drug 7 passes 7, so drug 7's own
        /// name is not reported.
        /// </summary>
        public static bool IsDuplicateName(string sName, int nExclude)
        {
            bool bRetVal = false;
            WtSqlSelect sqlSelect = new WtSqlSelect();
            sqlSelect.AddFromTable("template_label");
            sqlSelect.AddSelectColumn("drug_name");
            sqlSelect.AddWhereCriteria("drug_name", "=", sName, true);
            
            if(nExclude > -1)
            {
                sqlSelect.AddWhereCriteria("drug_id","<>",nExclude);
            }

            // Only the row count matters; the selected column is never read.
            WtSqlResults sqlResults = sqlSelect.ExecuteSql();
            if(sqlResults.RowCount > 0)
            {
                bRetVal =  true;
                
            }

            return bRetVal;
        }

        /// <summary>
        /// Builds one print job and returns 1 on success. It returns 0 when a lookup or insert
        /// fails or anything throws; errors are logged, not rethrown, so the caller decides whether
        /// to commit or roll back sqlTran. On a first print a new print detail row is created. On a
        /// reprint nInPrintId must name an existing print detail row, whose stored values and
        /// serial settings are reused.
        /// </summary>
        public static int Print(int nDrugId, bool bReprint, int nInPrintId, 
            WtTemplateLabel dbSerialDrug, int nOrder, int nStartRow,
            int nStartColumn, System.Data.SqlClient.SqlConnection sqlConn,
            System.Data.SqlClient.SqlTransaction sqlTran)
        {
            int nRetVal = 0;

            try
            {
                // get the template to find the label template file name
                WtTemplates dbTemplate = new WtTemplates();
                dbTemplate.AddKeyField("template_id");
                dbTemplate.TemplateId = dbSerialDrug.TemplateId;
                // Without the template the label file name is unknown, so the job stops before
                // writing anything.
                if (!dbTemplate.Retrieve(sqlConn, sqlTran))
                {
                    PelmeviaLogger.Log(WtLogLevel.error, "Print: Error getting Template for label file name.");
                    return nRetVal;
                }

                // create a temp id based on the logged in user and current date/time
                string sEmpId = Members.LoggedInEmployee.ToString();
                // Left-pads the employee id with zeros to at least ten characters, so 42 becomes
                // 0000000042. Longer ids are kept whole.
                while (sEmpId.Length < 10)
                {
                    sEmpId = "0" + sEmpId;
                }

                // Date and time are appended zero-padded from one reading of the clock, so two
                // jobs' ids differ whenever their dates or times do. Every temp row of this job
                // carries this id, and it is also published in m_sTempId.
                string sTempId = sEmpId + 
                    DateTime.Now.ToString("yyyyMMddHHmmss");

                // create new printtemp record
                WtPrintTemp dbPrintTemp = new WtPrintTemp();
                // Starts as the caller's print id. On a first print it is replaced by the id of
                // the new detail row, so the history row points at the snapshot actually used.
                int nNewPrintId = nInPrintId;
                WtPrintDetail dbPrintCopy = new WtPrintDetail();

                // this stores a copy of the drug used to print
                if(!bReprint)
                {
                    // copy drug into print detail ...
                    CopyDrug(dbSerialDrug, ref dbPrintCopy);
                    // ... and insert it
                    WtSqlResults insResults = dbPrintCopy.Insert(sqlConn, sqlTran);
                    // The new print_id is read from the insert result. The row is then reloaded by
                    // that key so dbPrintCopy holds the stored values and can be updated at the
                    // end.
                    if (insResults.RowCount > 0)
                    {
                        nNewPrintId = (int)insResults.GetValueAsDecimal(0, 0);
                        dbPrintCopy.AddKeyField("print_id");
                        dbPrintCopy.PrintId = nNewPrintId;
                        dbPrintCopy.Retrieve(sqlConn, sqlTran);
                    }
                    else
                    {
                        PelmeviaLogger.Log(WtLogLevel.error, "Print: Error inserting the PrintDetail record.");
                        return nRetVal;
                    }

                    // On a first print the label fields come from the live drug. The expiry date
                    // becomes a short date string in the current culture.
                    dbPrintTemp.NdcNumber = dbSerialDrug.NdcNumber;
                    dbPrintTemp.Name = dbSerialDrug.Name;
                    dbPrintTemp.Manufacturer = dbSerialDrug.Manufacturer;
                    dbPrintTemp.Route = dbSerialDrug.Route;
                    dbPrintTemp.Package = dbSerialDrug.Package;
                    dbPrintTemp.Strength = dbSerialDrug.Strength;
                    dbPrintTemp.Class = dbSerialDrug.Class;
                    dbPrintTemp.Form = dbSerialDrug.Form;
                    dbPrintTemp.Lot = dbSerialDrug.Lot;
                    dbPrintTemp.ExpDate = dbSerialDrug.ExpDate.ToShortDateString();
                    dbPrintTemp.Custom1 = dbSerialDrug.Custom1;
                    dbPrintTemp.Custom2 = dbSerialDrug.Custom2;
                    dbPrintTemp.Custom3 = dbSerialDrug.Custom3;
                    dbPrintTemp.Custom4 = dbSerialDrug.Custom4;
                    dbPrintTemp.Custom5 = dbSerialDrug.Custom5;
                    dbPrintTemp.Custom6 = dbSerialDrug.Custom6;
                }
                else
                {
                    // get the copy data from the printdetail
                    dbPrintCopy.AddKeyField("print_id");
                    dbPrintCopy.PrintId = nInPrintId;
                    // A reprint takes label text from the stored snapshot, so later edits to the
                    // drug do not change reprinted labels. Quantity, serial type, template and
                    // printer still come from dbSerialDrug.
                    if (!dbPrintCopy.Retrieve(sqlConn, sqlTran))
                    {
                        PelmeviaLogger.Log(WtLogLevel.error, "Reprint: Error getting the PrintDetail record.");
                        return nRetVal;
                    }

                    // set the print temp values
                    dbPrintTemp.NdcNumber = dbPrintCopy.NdcNumber;
                    dbPrintTemp.Name = dbPrintCopy.Name;
                    dbPrintTemp.Manufacturer = dbPrintCopy.Manufacturer;
                    dbPrintTemp.Route = dbPrintCopy.Route;
                    dbPrintTemp.Package = dbPrintCopy.Package;
                    dbPrintTemp.Strength = dbPrintCopy.Strength;
                    dbPrintTemp.Class = dbPrintCopy.Class;
                    dbPrintTemp.Form = dbPrintCopy.Form;
                    dbPrintTemp.Lot = dbPrintCopy.Lot;
                    dbPrintTemp.ExpDate = dbPrintCopy.ExpDate.ToShortDateString();
                    dbPrintTemp.Custom1 = dbPrintCopy.Custom1;
                    dbPrintTemp.Custom2 = dbPrintCopy.Custom2;
                    dbPrintTemp.Custom3 = dbPrintCopy.Custom3;
                    dbPrintTemp.Custom4 = dbPrintCopy.Custom4;
                    dbPrintTemp.Custom5 = dbPrintCopy.Custom5;
                    dbPrintTemp.Custom6 = dbPrintCopy.Custom6;
                }

                // set other print temp values
                dbPrintTemp.RecordStatus = 1;
                dbPrintTemp.TempPrintId = sTempId;
                dbPrintTemp.PrintDate = DateTime.Now;
                dbPrintTemp.PrintUserId = Members.LoggedInEmployee;

                // create a new print history record
                WtPrintHistory dbHist = new WtPrintHistory();
                // ReprintId records nInPrintId on first prints too; the Reprint flag tells the two
                // cases apart.
                dbHist.PrintId = nNewPrintId;
                dbHist.Reprint = bReprint;
                dbHist.ReprintId = nInPrintId;
                dbHist.UserId = Members.LoggedInEmployee;
                dbHist.RecordStatus = 1;
                dbHist.PrintDate = DateTime.Now;
                dbHist.DrugId = nDrugId;
                // The history row is written before the temp rows, within the caller's
                // transaction.
                dbHist.Insert(sqlConn, sqlTran);
                
                // set up globals if this is a global serialized label
                string sPre = "", sPost = "";
                WtGlobals dbGlobals = new WtGlobals();
                // A negative SerialType means the serial counter lives in the globals row rather
                // than on the drug. The lookup is skipped on reprints because the snapshot already
                // holds the serial start, prefix and suffix.
                if (dbSerialDrug.SerialType < 0 && !bReprint)
                {
                    dbGlobals.AddKeyField("company_id");
                    dbGlobals.CompanyId = 1;
                    if(!dbGlobals.Retrieve(sqlConn, sqlTran))
                    {
                        PelmeviaLogger.Log(WtLogLevel.error, "Print: Error getting globals.");
                        return nRetVal;
                    }

                    // get the serialized pre and post values
                    // get the prefix
                    WtAppOption dbPre = new WtAppOption();
                    // The prefix and suffix come from app option rows looked up by code. If either
                    // row is missing, the job stops.
                    dbPre.AddKeyField("code");
                    dbPre.Code = "500";
                    if(!dbPre.Retrieve(sqlConn, sqlTran))
                    {
                        PelmeviaLogger.Log(WtLogLevel.error, "Print: Error getting global serial number prefix option.");
                        return nRetVal;
                    }
                    sPre = dbPre.OptionValue;

                    // get the postfix
                    WtAppOption dbPost = new WtAppOption();
                    dbPost.AddKeyField("code");
                    dbPost.Code = "501";
                    if(!dbPost.Retrieve(sqlConn, sqlTran))
                    {
                        PelmeviaLogger.Log(WtLogLevel.error, "Print: Error getting global serial number postfix option.");
                        return nRetVal;
                    }
                    sPost = dbPost.OptionValue;

                    // add values to print copy for reprint use
                    dbPrintCopy.SerialNumber = dbGlobals.SystemSerial;
                    dbPrintCopy.SerialPre = sPre;
                    dbPrintCopy.SerialPost = sPost;
                }

                int nSerNum = 0;
                // Inserts one temp row per label. With a quantity of 0, no rows are written.
                for (int i = 0; i < dbSerialDrug.Quantity; ++i)
                {
                    // store the main and temp records
                    if (dbSerialDrug.SerialType != 0)
                    {
                        // get the serial number and set the proper values
                        int nCurSer = (int)(dbPrintCopy.SerialNumber + (decimal)i);
                        dbPrintTemp.Custom1 = dbPrintCopy.SerialPre + nCurSer.ToString() + dbPrintCopy.SerialPost;
                        nSerNum = nCurSer;
                    }

                    dbPrintTemp.Insert();
                }

                // update serial numbers
                if (!bReprint)
                {
                    if (dbSerialDrug.SerialType > 0)
                    {
                        WtTemplateLabel dbNewSer = new WtTemplateLabel();
                        dbNewSer.AddKeyField("drug_id");
                        dbNewSer.DrugId = nDrugId;
                        dbNewSer.Retrieve();
                        dbNewSer.SerialNumber = nSerNum + 1;
                        dbNewSer.Update(sqlConn, sqlTran);                            
                    }
                    else if (dbSerialDrug.SerialType < 0)
                    {
                        dbGlobals.SystemSerial = nSerNum + 1;
                        dbGlobals.Update(sqlConn, sqlTran);
                    }
                }

                // These fields are set only after every write has succeeded, so a failed call
                // leaves the previous job's values in place.
                m_sPrinter = dbSerialDrug.DefaultPrinter;
                m_sTempId = sTempId;
                m_sLabelFile = dbTemplate.TemplateFile;

                // Saves the serial start, prefix and suffix held by the snapshot. On a reprint
                // these are the retrieved values, written back unchanged.
                dbPrintCopy.Update(sqlConn, sqlTran);

                nRetVal = 1;
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "Exception printing drug: " + ex.Message);
            }

            return nRetVal;
        }

        /// <summary>
        /// Sets ApprovalType to 2 on a print history row and stamps ApprovedDate. Returns 1 when
        /// the row changed, and 0 when it already had that type, leaving the date untouched.
        /// Passing both sqlConn and sqlTran as null saves outside any transaction; otherwise the
        /// given pair is used.
        /// </summary>
        public static int RejectPrint(WtPrintHistory dbPrint, System.Data.SqlClient.SqlConnection sqlConn,
            System.Data.SqlClient.SqlTransaction sqlTran)
        {
            int nRetVal = 0;
            if (dbPrint.ApprovalType != 2)
            {
                dbPrint.ApprovalType = 2;
                dbPrint.ApprovedDate = DateTime.Now;
                if (sqlConn == null && sqlTran == null)
                {
                    dbPrint.Update();
                }
                else
                {
                    dbPrint.Update(sqlConn, sqlTran);
                }

                nRetVal = 1;
            }

            return nRetVal;
        }

        /// <summary>
        /// Saves without a caller's connection or transaction.
        /// </summary>
        public static int RejectPrint(WtPrintHistory dbPrint)
        {
            return RejectPrint(dbPrint, null, null);
        }

        /// <summary>
        /// Copies every field the print snapshot needs, including visibility and lock flags and
        /// custom field names, so a reprint can rebuild the label. A field added to both record
        /// types must also be copied here, or reprints will not carry it.
        /// </summary>
        private static void CopyDrug(WtTemplateLabel dbMaster, ref WtPrintDetail dbCopy)
        {
            dbCopy.DrugId = dbMaster.DrugId;
            dbCopy.TemplateId = dbMaster.TemplateId;
            dbCopy.Editable = dbMaster.Editable;
            dbCopy.DrugName = dbMaster.DrugName;
            dbCopy.SerialType = dbMaster.SerialType;
            dbCopy.SerialPre = dbMaster.SerialPre;
            dbCopy.SerialNumber = dbMaster.SerialNumber;
            dbCopy.SerialPost = dbMaster.SerialPost;
            dbCopy.NdcNumber = dbMaster.NdcNumber;
            dbCopy.Name = dbMaster.Name;
            dbCopy.Form = dbMaster.Form;
            dbCopy.Route = dbMaster.Route;
            dbCopy.Manufacturer = dbMaster.Manufacturer;
            dbCopy.Package = dbMaster.Package;
            dbCopy.Strength = dbMaster.Strength;
            dbCopy.Class = dbMaster.Class;
            dbCopy.Lot = dbMaster.Lot;
            dbCopy.ExpDate = dbMaster.ExpDate;
            dbCopy.Custom1 = dbMaster.Custom1;
            dbCopy.Custom2 = dbMaster.Custom2;
            dbCopy.Custom3 = dbMaster.Custom3;
            dbCopy.Custom4 = dbMaster.Custom4;
            dbCopy.Custom5 = dbMaster.Custom5;
            dbCopy.Custom6 = dbMaster.Custom6;
            dbCopy.RecordStatus = dbMaster.RecordStatus;
            dbCopy.Quantity = dbMaster.Quantity;
            dbCopy.NameLocked = dbMaster.NameLocked;
            dbCopy.NameVisible = dbMaster.NameVisible;
            dbCopy.NdcVisible = dbMaster.NdcVisible;
            dbCopy.NcdLocked = dbMaster.NcdLocked;
            dbCopy.FormVisible = dbMaster.FormVisible;
            dbCopy.FormLocked = dbMaster.FormLocked;
            dbCopy.RouteVisible = dbMaster.RouteVisible;
            dbCopy.RouteLocked = dbMaster.RouteLocked;
            dbCopy.ManufacturerVisible = dbMaster.ManufacturerVisible;
            dbCopy.ManufacturerLocked = dbMaster.ManufacturerLocked;
            dbCopy.PackageVisible = dbMaster.PackageVisible;
            dbCopy.PackageLocked = dbMaster.PackageLocked;
            dbCopy.StrengthVisible = dbMaster.StrengthVisible;
            dbCopy.StrengthLocked = dbMaster.StrengthLocked;
            dbCopy.ClassVisible = dbMaster.ClassVisible;
            dbCopy.ClassLocked = dbMaster.ClassLocked;
            dbCopy.LotVisible = dbMaster.LotVisible;
            dbCopy.LotLocked = dbMaster.LotLocked;
            dbCopy.ExpVisible = dbMaster.ExpVisible;
            dbCopy.ExpLocked = dbMaster.ExpLocked;
            dbCopy.ExpPlus = dbMaster.ExpPlus;
            dbCopy.Custom1Locked = dbMaster.Custom1Locked;
            dbCopy.Custom1Visible = dbMaster.Custom1Visible;
            dbCopy.Custom1Name = dbMaster.Custom1Name;
            dbCopy.Custom2Locked = dbMaster.Custom2Locked;
            dbCopy.Custom2Visible = dbMaster.Custom2Visible;
            dbCopy.Custom2Name = dbMaster.Custom2Name;
            dbCopy.Custom3Locked = dbMaster.Custom3Locked;
            dbCopy.Custom3Visible = dbMaster.Custom3Visible;
            dbCopy.Custom3Name = dbMaster.Custom3Name;
            dbCopy.Custom4Locked = dbMaster.Custom4Locked;
            dbCopy.Custom4Visible = dbMaster.Custom4Visible;
            dbCopy.Custom4Name = dbMaster.Custom4Name;
            dbCopy.Custom5Locked = dbMaster.Custom5Locked;
            dbCopy.Custom5Visible = dbMaster.Custom5Visible;
            dbCopy.Custom5Name = dbMaster.Custom5Name;
            dbCopy.Custom6Locked = dbMaster.Custom6Locked;
            dbCopy.Custom6Visible = dbMaster.Custom6Visible;
            dbCopy.Custom6Name = dbMaster.Custom6Name;
        }

        /// <summary>
        /// Returns 1 after saving the new status, or -1 when no drug has nDrugId. Passing
        /// eStatus.All stores 0.
        /// </summary>
        public static int SetStatus(int nDrugId, eStatus oStatus)
        {
            int nRetVal = 0;
            WtTemplateLabel dbStatus = new WtTemplateLabel();
            dbStatus.AddKeyField("drug_id");
            dbStatus.DrugId = nDrugId;
            if (dbStatus.Retrieve())
            {
                dbStatus.RecordStatus = (int)oStatus;
                dbStatus.Update();
                nRetVal = 1;
            }
            else
            {
                nRetVal = -1;
            }

            return nRetVal;
        }

        /// <summary>
        /// Unlike the rest of the class, this is an instance method. It selects template and
        /// template detail columns for editable rows. It filters on templates.record_status for
        /// every choice except All, which adds no status filter.
        /// </summary>
        public WtSqlResults GetDrugsByStatus(eStatus oStatus)
        {
            WtSqlSelect sqlSelect = new WtSqlSelect();
            sqlSelect.AddFromTable("templates");
            sqlSelect.AddFromTable("template_detail");
            sqlSelect.AddSelectColumn("templates.template_id");
            sqlSelect.AddSelectColumn("template_name");
            sqlSelect.AddSelectColumn("template_file");
            sqlSelect.AddSelectColumn("item_no");
            sqlSelect.AddSelectColumn("across");
            sqlSelect.AddSelectColumn("down");
            sqlSelect.AddSelectColumn("left_margin");
            sqlSelect.AddSelectColumn("top_margin");
            sqlSelect.AddSelectColumn("label_width");
            sqlSelect.AddSelectColumn("label_height");
            sqlSelect.AddSelectColumn("horizontal_space");
            sqlSelect.AddSelectColumn("vertical_space");
            sqlSelect.AddSelectColumn("pitch_h");
            sqlSelect.AddSelectColumn("pitch_v");
            sqlSelect.AddSelectColumn("orientation");
            sqlSelect.AddSelectColumn("page_width");
            sqlSelect.AddSelectColumn("page_height");
            sqlSelect.AddSelectColumn("label_type");
            // Pairs each template with its detail rows by template_id.
            sqlSelect.AddWhereCriteria("templates.template_id", "=", "template_detail.template_id", false);
            sqlSelect.AddWhereCriteria("editable", "=", 1);
            switch (oStatus)
            {
                case eStatus.Active:
                    sqlSelect.AddWhereCriteria("templates.record_status", "=", (int)eStatus.Active);
                    break;
                case eStatus.Archived:
                    sqlSelect.AddWhereCriteria("templates.record_status", "=", (int)eStatus.Archived);
                    break;
                case eStatus.Inactive:
                    sqlSelect.AddWhereCriteria("templates.record_status", "=", (int)eStatus.Inactive);
                    break;
                case eStatus.All:
                default:
                    break;
            }
 
            return sqlSelect.ExecuteSql();
        }

        /// <summary>
        /// Deletes the logged-in user's print_temp rows whose print_date is before today, keeping
        /// today's jobs. Returns true when the delete ran, or false after logging an exception.
        /// </summary>
        public static bool ClearOldPrints()
        {
            bool rval = false;
            try
            {
                WtSqlDelete sqlDelete = new WtSqlDelete();
                sqlDelete.SetTableName("print_temp");
                // Today is sent as a short date string formatted in the current culture.
                sqlDelete.AddWhereCriteria("print_date", "<", DateTime.Today.ToShortDateString(), true);
                sqlDelete.AddWhereCriteria("print_user_id", "=", Members.LoggedInEmployee.ToString(), false);
                sqlDelete.ExecuteSql();
                rval = true;
            }
            catch (Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.error, "Exception clearing old prints: " + Members.LoggedInEmployee.ToString() +
                    " : " + DateTime.Today.ToShortDateString() + " - " + ex.Message);
            }
            return rval;
        }
    }
}
