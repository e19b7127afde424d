/*
 * One user in the Manage Users tree (DialogSecurity): the user's row, the privileges the user holds
 * in the database (m_Security, read by user id), and the ticks made in the dialog (m_htPrivileges,
 * keyed by the index of the privilege in the dialog's catalogue). The node's text is the user's
 * name, last name first.
 */
using System.Collections;
using System.Windows.Forms;
using Pelmevia.Generated;
using Pelmevia.Security;

namespace Pelmevia.TemplateManager
{
	public class UserNode : TreeNode
	{
		#region Public Members

		/// <summary>
		/// The user's row; the dialog changes it in memory and saves it on OK.
		/// </summary>
		public WtUsers m_User;

		/// <summary>
		/// The privileges stored for the user when the node was made.
		/// </summary>
		public WtSecurity m_Security;

		/// <summary>
		/// Catalogue index (int) to ticked (bool); DialogSecurity fills it.
		/// </summary>
		public Hashtable m_htPrivileges = new Hashtable();

		#endregion

		#region Constructors

		public UserNode(WtUsers user)
		{
			m_User = user;
			m_Security = new WtSecurity(user.UserId);
			Text = user.LastName + ", " + user.FirstName;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Whether the privilege at catalogue index nIndex is ticked for this user.
		/// </summary>
		public bool IsPrivilegeChecked(int nIndex)
		{
			return (bool)m_htPrivileges[nIndex];
		}

		#endregion
	}
}
