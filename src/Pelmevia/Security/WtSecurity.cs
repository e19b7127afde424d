using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

using Pelmevia.DataAccess;
using Pelmevia.Generated;


namespace Pelmevia.Security
{
    /// <summary>
    /// This class handles retrieval of privileges for a user.
    /// </summary>
    public class WtSecurity
    {
        // The super-user ID
        public static int m_SuperUserId = 999999999;

        // Background image for dialogs, if available
        public static Image BackGroundImage = null;

        // User ID of associated user object
        private int m_nUserId = 0;

        // The user's company ID
        private int m_nCompanyId = 0;

        // If the user's codes have been loaded
        private Boolean m_bInited = false;

        // Privilege Codes user has
        private Hashtable m_htCodes = new Hashtable();

        // User override cancel flag
        private Boolean m_bCancelRequest = false;

        // User Record
        private WtUsers m_user = new WtUsers();

        /// <summary>
        /// Constructor for WtSecurity
        /// </summary>
        /// <param name="nUserId">The user for this class object</param>
        public WtSecurity(int nUserId)
        {
            m_nUserId = nUserId;
        }

        /// <summary>
        /// Retrieve the user record
        /// </summary>
        public WtUsers UserRecord
        {
            get 
            {
                if (!m_bInited)
                    Init();

                m_user.AddKeyField("user_id");
                m_user.UserId = m_nUserId;
                m_user.Retrieve();

                return m_user;
            }
        }

        /// <summary>
        /// Return if the user selected cancel
        /// </summary>
        /// <returns>If cancel was selected</returns>
        public bool IfCancelRequest()
        {
            return m_bCancelRequest;
        }

        /// <summary>
        /// Reinit the privileges (used when changing a supervisor password)
        /// </summary>
        public void ReInit()
        {
            m_bInited = false;
            m_htCodes.Clear();
        }

        /// <summary>
        /// Initialize the user privilege hash table
        /// </summary>
        private void Init()
        {
            // Get list of privilege codes
            WtSqlSelect sel = new WtSqlSelect();
            sel.AddFromTable("user_privileges p");
            sel.AddFromTable("users u");
            sel.AddSelectColumn("p.*");
            sel.AddSelectColumn("u.company_id");
            sel.AddWhereCriteria("u.user_id", "=", m_nUserId);
            sel.AddWhereCriteria("u.user_id", "=", "p.user_id", false);
            sel.AddWhereCriteria("u.record_status", "=", 1);
            sel.AddWhereCriteria("p.record_status", "=", 1);
            
            WtSqlResults res = sel.ExecuteSql();
            if (res.GetRowCount() > 0)
            {
                for (Int32 i = 0; i < res.GetRowCount(); i++)
                {
                    if (i == 0) // Save company ID
                    {
                        try
                        {
                            m_nCompanyId = (int)res.GetValueAsObject("company_id", i);
                        }
                        catch (Exception z)
                        {
                            // Get in here if the user is a remote user without a company
                            m_nCompanyId = 1;
                            Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.WtLogLevelError, z.Message);
                        }
                    }
                    m_htCodes.Add(res.GetValueAsString("security_code", i).ToLower(), "");
                }
            }
            else  // Get in here if the user has no privilege codes (Get Company ID)
            {
                WtUsers user = new WtUsers();
                user.AddKeyField("user_id");
                user.UserId = m_nUserId;
                if (user.Retrieve())
                    m_nCompanyId = user.CompanyId;
            }

            m_bInited = true;
        }

        /// <summary>
        /// Checks if user has a privilege
        /// </summary>
        /// <param name="strCode">Privilege code to check</param>
        public Boolean HasPrivilege(String strCode)
        {
            // Super User has privileges for EVERYTHING!!!!!!
            if (m_nUserId != m_SuperUserId)
            {
                if (!m_bInited)
                    Init();
                return (m_htCodes.ContainsKey(strCode.ToLower()));
            }
            else
            {
                m_nCompanyId = 1;
                return (true);
            }
        }

        /// <summary>
        /// Check if a user has PC security
        /// </summary>
        /// <param name="user">The user to check</param>
        /// <returns>If the user has PC security</returns>
        private static Boolean UserHasPCSecurity(WtUsers user)
        {
            Boolean bResult = false;

            // Check if this user has any privileges
            WtUserPrivileges priv = new WtUserPrivileges();
            priv.AddKeyField("user_id");
            priv.AddKeyField("record_status");
            priv.UserId = user.UserId;
            priv.RecordStatus = 1;
            priv.ShouldThrowRetrieveError = false;
            if (priv.Retrieve())
            {
                // OK if here, then this is a user with privileges.
                // So, use the privileges retrieved above and check for PC security
                priv.AddKeyField("security_code");
                priv.SecurityCode = "pc";
                if (priv.Retrieve())
                    bResult = true;
            }

            return bResult;
        }

        /// <summary>
        /// Return the currently logged on user ID
        /// </summary>
        public int GetUserID()
        {
            return m_nUserId;
        }

        /// <summary>
        /// Return the currently logged on user's name
        /// </summary>
        public string GetUserName()
        {
            WtUsers user = new WtUsers();

            user.AddKeyField("user_id");
            user.UserId = m_nUserId;
            bool bRet = user.Retrieve();
            if (bRet)
                return user.UserLogon;

            return "";
        }

        /// <summary>
        /// Return the currently logged on user's company ID
        /// </summary>
        public int GetCompanyId()
        {
            if (m_nUserId == m_SuperUserId)
                m_nCompanyId = 1;
            else if (!m_bInited)
                Init();
            return m_nCompanyId;
        }

        /// <summary>
        /// Return the currently logged on user's company name
        /// </summary>
        public string GetCompanyName()
        {
            string sRet = "";

            try
            {
                WtSqlSelect sq = new WtSqlSelect();
                sq.AddFromTable("company_info c");
                sq.AddFromTable("users u");
                sq.AddSelectColumn("c.company");
                sq.AddWhereCriteria("u.user_id", "=", m_nUserId);
                sq.AddWhereCriteria("u.company_id", "=", "c.company_id", false);
                sq.AddWhereCriteria("u.record_status", "=", 1);
                sq.AddWhereCriteria("c.record_status", "=", 1);
                WtSqlResults res = sq.ExecuteSql();
                if (res.GetRowCount() == 1)
                    sRet = res.GetValueAsString(0, 0);
            }
            catch (Exception z)
            {
                Pelmevia.Utility.PelmeviaLogger.Log(Pelmevia.Utility.WtLogLevel.WtLogLevelError, z.Message);
            }

            return sRet;
        }

        /// <summary>
        /// Get the daily rolling supervisor override password.
        /// </summary>
        /// <param name="nLen">One more than the number of characters the password will be</param>
        /// <returns>A rolling password</returns>
        public static string getRollingPassword(int nLen)
        {
            int nChrIdx = 0;
            int nChrVal = 0;
            string sPwd = "";

            // Get today's date
            DateTime dtToday = DateTime.Today;
            // Randomize with today's long date as the seed
            // ie( 20101201 ).
            long longDate = (dtToday.Year * 10000) + (dtToday.Month * 100) + (dtToday.Day);
            Random rdNum = new Random((int)longDate);
            while (nChrIdx < nLen - 1)
            {
                // Get a number b/w 0 & 122
                nChrVal = rdNum.Next(123);
                // restrict result to 0 - 9, A - Z
                if ((nChrVal >= 0x41 && nChrVal <= 0x5A) || (nChrVal >= 0x30 && nChrVal <= 0x39))
                {
                    sPwd += Convert.ToChar(nChrVal);
                    ++nChrIdx;
                } 
            }
           
            return sPwd;
        }
    }
}
