/*
 * Product-wide text lookup: a product name any caller can set, and a key lookup that reads through
 * the shared mapper in WtResourceBase and then passes the result through the mapper's
 * string-replacer hook.
 */
namespace Pelmevia.Resources
{
    /// <summary>
    /// Supports language specific strings for applications.
    /// </summary>
    /// <remarks>
    /// Contains one method and one static member. GetString() to return a specific resource string
    /// identified by the key.
    /// </remarks>
    /// <example>
    /// Code snippet for definition, usage 
    /// <code>
    ///     lblCriteria.Text = "Delete the " + WtLanguageStrings.ProductName + " catalog files ("
    ///         + "." + InformationModule.APP_EXT + 
    ///         " extension) from your computer. BE SURE YOU HAVE CURRENT BACK UP OF YOUR DATA.";
    /// </code>
    /// </example>
    public partial class WtLanguageStrings
    {
        /// <summary>
        /// Member Description
        /// </summary>
        /// <remarks>
        /// public string ProductName, gets or sets the application product name.
        /// </remarks>
        static private string m_ProductName = "";
        /// <summary>
        /// Public member that gets or sets the product name. It is global to all applications and
        /// a single place to change the value.
        /// </summary>
        static public string ProductName{
            get{
                return m_ProductName;}
            set{
                m_ProductName = value;}
        }

        /// <summary>
        /// Retrieves a string from the language strings resource file.
        /// </summary>
        /// <remarks>
        /// Retrieves a string from the language strings resource file and passes it through
        /// the string replacer.
        /// </remarks>
        /// <param name="sKey">The name of the language string to retrieve</param>
        static public string GetString(string sKey)
        {
            // Returned unchanged only when a caller has set rmRes to null; otherwise the mapper is
            // created when the type loads and this default is overwritten.
            string sRes = WtResourceInternal.m_sNullResources;

            if(WtResourceBase.rmRes != null)
            {
                try
                {
                    // Reads through the mapper's GetObject, which goes straight to the resource
                    // manager, so the key-remap hook is not applied here. A missing key yields
                    // null rather than an exception, and that null is then handed to the replacer.
                    sRes = (string)WtResourceBase.rmRes.GetObject(sKey);
                    sRes = WtResourceBase.OnStringReplacer(sRes);
                }

                catch
                {
                    // Reached when the resource is not a string or the replacer is null or throws.
                    // For example, asking for "Save", which WtImages reads as an image, fails the
                    // cast and returns "** GetString failed to find Save".
                    return("** GetString failed to find " + sKey);
                }
            }

            return sRes;
        }
    }
}
