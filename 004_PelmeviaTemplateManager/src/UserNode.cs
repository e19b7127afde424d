/*
 * Placeholder for the user tree node of Manage Users, owned by issue 10: it holds the members its
 * callers use so the program compiles, and creating one throws NotImplementedException.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Pelmevia.Generated;
using Pelmevia.Security;

namespace Pelmevia.TemplateManager
{
	public class UserNode : TreeNode
	{
		public WtUsers m_User;
		public WtSecurity m_Security;
		public Hashtable m_htPrivileges;

		public UserNode(WtUsers user)
		{
			throw new NotImplementedException("UserNode is owned by issue 10");
		}

		public bool IsPrivilegeChecked(int nIndex)
		{
			throw new NotImplementedException("UserNode is owned by issue 10");
		}
	}
}
