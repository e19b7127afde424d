/*
 * Stores a searched code and its listings in public fields that callers set directly.
 */
using System;
using Pelmevia.Generated;
using System.Data.SqlClient;
using System.Windows.Forms; 
namespace Pelmevia.TemplateManager
{
	public class SearchNDCResult
	{
		public String  m_sNDC = String.Empty;
		/// <summary>
		/// Null until a caller assigns it.
		/// </summary>
		public Pelmevia.Generated.WtVNDCList m_dbListings;
		public SearchNDCResult()
		{
		}
		 
		 
	}
}
