/*
 * Lets an administrator review the users of the current company and tick their privileges. Every
 * edit is held in memory on the tree nodes until OK saves it. Load reads the privilege catalogue
 * into m_alPrivileges once. LoadTreeView then builds one UserNode per user, with a table of flags
 * keyed by catalogue index, so list position, table key and catalogue order must stay aligned.
 * Selecting a node refills the checked list from that node's flags, and ticking writes back to the
 * selected node. Add, update and copy reload the tree after the user dialog closes, carrying
 * unsaved ticks across the reload through m_htDirtyNodes, and OK saves everything in one
 * transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.ComponentModel;

using Pelmevia.DataAccess;
using Pelmevia.Generated;
using Pelmevia.Resources;
using Pelmevia.Security;
using Pelmevia.Utility;


namespace Pelmevia.TemplateManager
{
    /// <summary>
    /// Modal dialog whose working state is split between two fields and the UserNode objects in
    /// UsersTreeView; privilege ticks reach the database only through the OK toolbar handler.
    /// </summary>
    public class DialogSecurity : Form
    {
        /// <summary>
        /// Maps a user ID from GetUserID to the node whose privileges differed from the stored ones
        /// just before a reload. Each SaveDirtyNodes call replaces it with a new table, and
        /// RestoreDirtyNodes reads it right after LoadTreeView.
        /// </summary>
        Hashtable m_htDirtyNodes = new Hashtable();
        /// <summary>
        /// Privilege catalogue in description order, filled once on Load. Index x in this list is
        /// also the key in every node's m_htPrivileges and the item index in PrivilegesListBox, so
        /// the list must not be reordered or grown once nodes exist.
        /// </summary>
        ArrayList m_alPrivileges = new ArrayList();
        private TreeView UsersTreeView;
        private CheckedListBox PrivilegesListBox;
        private System.ComponentModel.IContainer components;
        private Label UsersLabel;
        private Label PrivilegesLabel;
        private ToolTip UsersToolTip;
        private ToolTip PrivilegesToolTip;
        private MainMenu PrivelegeMenu;
        private ContextMenu PopupMenu;
        private MenuItem AddPopupMenu;
        private MenuItem UpdatePopupMenu;
        private GroupBox groupBox2;
        private MenuItem CopyPopupMenu;
        private MenuItem DeletePopupMenu;
        private ToolStrip toolStripCopyUser;
        private ToolStripButton toolStripButtonOK;
        private ToolStripButton toolStripButtonCancel;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButtonHelp;
        private ToolStripButton toolStripButtonCopyUser;
        private ToolStripButton toolStripButtonUpdateUser;
        private ToolStripButton toolStripButtonDeleteUser;
        private ToolStripButton toolStripButtonAddUser;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator2;

        /// <summary>
        /// Only builds the controls; images, caption, privileges and users are all loaded later by
        /// the Load event.
        /// </summary>
        public DialogSecurity()
        {

            InitializeComponent();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The tooltips and main menu were created with the components container, so they are
            // released only on an explicit dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.UsersTreeView = new System.Windows.Forms.TreeView();
            this.PopupMenu = new System.Windows.Forms.ContextMenu();
            this.AddPopupMenu = new System.Windows.Forms.MenuItem();
            this.UpdatePopupMenu = new System.Windows.Forms.MenuItem();
            this.CopyPopupMenu = new System.Windows.Forms.MenuItem();
            this.DeletePopupMenu = new System.Windows.Forms.MenuItem();
            this.PrivilegesListBox = new System.Windows.Forms.CheckedListBox();
            this.UsersLabel = new System.Windows.Forms.Label();
            this.PrivilegesLabel = new System.Windows.Forms.Label();
            this.UsersToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.PrivilegesToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.PrivelegeMenu = new System.Windows.Forms.MainMenu(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.toolStripCopyUser = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonOK = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonAddUser = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUpdateUser = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCopyUser = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDeleteUser = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStripCopyUser.SuspendLayout();
            this.SuspendLayout();
            // 
            // UsersTreeView
            // 
            this.UsersTreeView.ContextMenu = this.PopupMenu;
            this.UsersTreeView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UsersTreeView.Location = new System.Drawing.Point(12, 76);
            this.UsersTreeView.Name = "UsersTreeView";
            this.UsersTreeView.Size = new System.Drawing.Size(223, 304);
            this.UsersTreeView.TabIndex = 1;
            this.UsersTreeView.DoubleClick += new System.EventHandler(this.MenuUpdateUser_Click);
            this.UsersTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.UsersTreeView_AfterSelect);
            // 
            // PopupMenu
            // 
            this.PopupMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.AddPopupMenu,
            this.UpdatePopupMenu,
            this.CopyPopupMenu,
            this.DeletePopupMenu});
            // 
            // AddPopupMenu
            // 
            this.AddPopupMenu.Index = 0;
            this.AddPopupMenu.Text = "Add User";
            this.AddPopupMenu.Click += new System.EventHandler(this.MenuAddUser_Click);
            // 
            // UpdatePopupMenu
            // 
            this.UpdatePopupMenu.Index = 1;
            this.UpdatePopupMenu.Text = "Update User";
            this.UpdatePopupMenu.Click += new System.EventHandler(this.MenuUpdateUser_Click);
            // 
            // CopyPopupMenu
            // 
            this.CopyPopupMenu.Index = 2;
            this.CopyPopupMenu.Text = "Copy User";
            this.CopyPopupMenu.Click += new System.EventHandler(this.MenuCopyUser_Click);
            // 
            // DeletePopupMenu
            // 
            this.DeletePopupMenu.Index = 3;
            this.DeletePopupMenu.Text = "Deactivate User";
            this.DeletePopupMenu.Click += new System.EventHandler(this.MenuDeleteUser_Click);
            // 
            // PrivilegesListBox
            // 
            this.PrivilegesListBox.CheckOnClick = true;
            this.PrivilegesListBox.Location = new System.Drawing.Point(251, 76);
            this.PrivilegesListBox.Name = "PrivilegesListBox";
            this.PrivilegesListBox.Size = new System.Drawing.Size(256, 304);
            this.PrivilegesListBox.TabIndex = 3;
            this.PrivilegesListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.PrivilegesListBox_ItemCheck);
            // 
            // UsersLabel
            // 
            this.UsersLabel.Location = new System.Drawing.Point(12, 60);
            this.UsersLabel.Name = "UsersLabel";
            this.UsersLabel.Size = new System.Drawing.Size(208, 16);
            this.UsersLabel.TabIndex = 0;
            this.UsersLabel.Text = "&User List";
            // 
            // PrivilegesLabel
            // 
            this.PrivilegesLabel.Location = new System.Drawing.Point(251, 60);
            this.PrivilegesLabel.Name = "PrivilegesLabel";
            this.PrivilegesLabel.Size = new System.Drawing.Size(256, 16);
            this.PrivilegesLabel.TabIndex = 2;
            this.PrivilegesLabel.Text = "&Privileges";
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(496, 3);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            // 
            // toolStripCopyUser
            // 
            this.toolStripCopyUser.Font = new System.Drawing.Font("Arial", 9.75F);
            this.toolStripCopyUser.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripCopyUser.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripCopyUser.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonOK,
            this.toolStripSeparator3,
            this.toolStripButtonHelp,
            this.toolStripSeparator1,
            this.toolStripButtonAddUser,
            this.toolStripButtonUpdateUser,
            this.toolStripButtonCopyUser,
            this.toolStripButtonDeleteUser,
            this.toolStripSeparator2,
            this.toolStripButtonCancel});
            this.toolStripCopyUser.Location = new System.Drawing.Point(0, 0);
            this.toolStripCopyUser.Name = "toolStripCopyUser";
            this.toolStripCopyUser.Size = new System.Drawing.Size(519, 25);
            this.toolStripCopyUser.TabIndex = 18;
            this.toolStripCopyUser.Text = "Copy User";
            // 
            // toolStripButtonOK
            // 
            this.toolStripButtonOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonOK.Name = "toolStripButtonOK";
            this.toolStripButtonOK.Size = new System.Drawing.Size(31, 22);
            this.toolStripButtonOK.Text = "&OK";
            this.toolStripButtonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonOK.ToolTipText = "Click to accept changes and close the window.";
            this.toolStripButtonOK.Click += new System.EventHandler(this.toolStripButtonOK_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonHelp
            // 
            this.toolStripButtonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonHelp.Name = "toolStripButtonHelp";
            this.toolStripButtonHelp.Size = new System.Drawing.Size(74, 22);
            this.toolStripButtonHelp.Text = "Show &Help";
            this.toolStripButtonHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonHelp.ToolTipText = "Click to show the help for this window.";
            this.toolStripButtonHelp.Click += new System.EventHandler(this.toolStripButtonHelp_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonAddUser
            // 
            this.toolStripButtonAddUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAddUser.Name = "toolStripButtonAddUser";
            this.toolStripButtonAddUser.Size = new System.Drawing.Size(66, 22);
            this.toolStripButtonAddUser.Text = "&Add User";
            this.toolStripButtonAddUser.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonAddUser.ToolTipText = "Click to add a user with no privileges.";
            this.toolStripButtonAddUser.Click += new System.EventHandler(this.toolStripButtonAddUser_Click);
            // 
            // toolStripButtonUpdateUser
            // 
            this.toolStripButtonUpdateUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUpdateUser.Name = "toolStripButtonUpdateUser";
            this.toolStripButtonUpdateUser.Size = new System.Drawing.Size(84, 22);
            this.toolStripButtonUpdateUser.Text = "Upda&te User";
            this.toolStripButtonUpdateUser.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonUpdateUser.ToolTipText = "Click to edit the currently selected user.";
            this.toolStripButtonUpdateUser.Click += new System.EventHandler(this.toolStripButtonUpdateUser_Click);
            // 
            // toolStripButtonCopyUser
            // 
            this.toolStripButtonCopyUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCopyUser.Name = "toolStripButtonCopyUser";
            this.toolStripButtonCopyUser.Size = new System.Drawing.Size(73, 22);
            this.toolStripButtonCopyUser.Text = "Cop&y User";
            this.toolStripButtonCopyUser.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonCopyUser.ToolTipText = "Click to copy the currently selected user and his privileges.";
            this.toolStripButtonCopyUser.Click += new System.EventHandler(this.toolStripButtonCopyUser_Click);
            // 
            // toolStripButtonDeleteUser
            // 
            this.toolStripButtonDeleteUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDeleteUser.Name = "toolStripButtonDeleteUser";
            this.toolStripButtonDeleteUser.Size = new System.Drawing.Size(103, 22);
            this.toolStripButtonDeleteUser.Text = "&Deactivate User";
            this.toolStripButtonDeleteUser.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonDeleteUser.ToolTipText = "Click to deactivate the currently selected user. There is no way to recover from" +
    " delete. This will not effect print or approval history.";
            this.toolStripButtonDeleteUser.Click += new System.EventHandler(this.toolStripButtonDeleteUser_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonCancel
            // 
            this.toolStripButtonCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCancel.Name = "toolStripButtonCancel";
            this.toolStripButtonCancel.Size = new System.Drawing.Size(52, 22);
            this.toolStripButtonCancel.Text = "&Cancel";
            this.toolStripButtonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripButtonCancel.ToolTipText = "Click to discard changes and close the window.";
            this.toolStripButtonCancel.Click += new System.EventHandler(this.toolStripButtonCancel_Click);
            // 
            // DialogSecurity
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(519, 439);
            this.Controls.Add(this.toolStripCopyUser);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.PrivilegesLabel);
            this.Controls.Add(this.UsersLabel);
            this.Controls.Add(this.PrivilegesListBox);
            this.Controls.Add(this.UsersTreeView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Menu = this.PrivelegeMenu;
            this.MinimizeBox = false;
            this.Name = "DialogSecurity";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Security Privileges";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.DialogSecurity_Closing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DialogSecurity_HelpRequested);
            this.Load += new System.EventHandler(this.DialogSecurity_Load);
            this.toolStripCopyUser.ResumeLayout(false);
            this.toolStripCopyUser.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        //////////////////////////////////////////////////////////////////////
        // Form Events                                                      //
        //////////////////////////////////////////////////////////////////////
        #region Form Events


	    //////////////////////////////////////////////////////////////////////
	    // HandleException                                                  //
	    //////////////////////////////////////////////////////////////////////
        private void HandleException(Exception ex)
        {
            // Every handler in the form funnels failures here. The box is modal, so the log entry
            // is written only after the user dismisses the warning, and the same exception text is
            // used for both.
            MessageBox.Show(ex.Message,
                "Error",
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button1);

            PelmeviaLogger.Log(WtLogLevel.error, ex.Message);
        }


	    //////////////////////////////////////////////////////////////////////
	    // LoadResources                                                    //
	    //////////////////////////////////////////////////////////////////////
        private void Loadresources()
        {
            // Toolbar images and the form icon are assigned in code rather than in
            // InitializeComponent; each button draws its image above its text because of the
            // TextImageRelation set there.
            this.toolStripButtonOK.Image = WtImages.approve;
            this.toolStripButtonCancel.Image = WtImages.delete;
            this.toolStripButtonHelp.Image = WtImages.Show_Help;
            this.toolStripButtonAddUser.Image = WtImages.add_user;
            this.toolStripButtonUpdateUser.Image = WtImages.Update_User;
            this.toolStripButtonCopyUser.Image = WtImages.Copy_User;
            this.toolStripButtonDeleteUser.Image = WtImages.delete_user;
            this.Icon = WtIcons.Rx_App;
		    
        }


	    //////////////////////////////////////////////////////////////////////
	    // DialogSecurity_Load                                              //
	    //////////////////////////////////////////////////////////////////////
        private void DialogSecurity_Load(object sender, EventArgs e)
        {
            // Order matters: LoadPrivileges must run before LoadTreeView, because each node's
            // flags are built by iterating m_alPrivileges. LoadPrivileges reports its own errors,
            // so on a failure the tree is still built, with as many flags per node as privileges
            // were read.
            try
            {
                Loadresources();
                Pelmevia.Utility.UIHelpers.SetFlatStyleToSystem(this.Controls);
                CenterToParent();
                LoadLanguageStrings();
                LoadPrivileges();
                LoadTreeView();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }


	    //////////////////////////////////////////////////////////////////////
	    // LoadLanguageStrings                                              //
	    //////////////////////////////////////////////////////////////////////
        private void LoadLanguageStrings()
        {
            try
            {
                this.Icon = WtIcons.Rx_App;
                // Replaces the caption set by the designer, so the window shows this title
                // instead.
                this.Text = "Manage Users";
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

        }
        #endregion


        /// <summary>
        /// Loads the privileges listview.
        /// </summary>
        private void LoadPrivileges()
        {
            // Reads every column of every privilege row, with no status or company filter.
            try
            {
                // Retrieve all the privileges, storing them as a wtsecurityprivilege
                WtSqlSelect SqlSel = new WtSqlSelect();
                SqlSel.AddFromTable("security_privileges");
                SqlSel.AddSelectColumn("*");
                // Ordering by description fixes the index each privilege gets, which is also the
                // order shown in the checked list.
                SqlSel.SetOrderBy("description");

                WtSqlResults Res = SqlSel.ExecuteSql();
                // Rows are appended to the existing list; Load is the only caller, so it starts
                // empty.
                for (int x = 0; x < Res.GetRowCount(); x++)
                {
                    m_alPrivileges.Add(WtSecurityPrivileges.PopulateObject(Res, x));
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }


        /// <summary>
        /// Loads the tree view.
        /// </summary>
        private void LoadTreeView()
        {
            try
            {
                // Repainting is suspended while all nodes are cleared and rebuilt; EndUpdate comes
                // after the selection and toolbar state are set.
                UsersTreeView.BeginUpdate();
                UsersTreeView.Nodes.Clear();

                // Retrieve all of the users
                WtSqlSelect SqlSel = new WtSqlSelect();

                // The two status values are passed as one "in" criterion, so only users whose
                // record_status is one of them are listed.
                ArrayList alStatus = new ArrayList();
                alStatus.Add(1);
                alStatus.Add(2);
                SqlSel = new WtSqlSelect();
                SqlSel.AddFromTable("users");
                SqlSel.AddSelectColumn("*");
                SqlSel.AddWhereCriteria("record_status", "in", alStatus, false);
                // Also leaves out the row whose user_id is 0 and limits the list to the company
                // held in Members.CompanyID.
                SqlSel.AddWhereCriteria("user_id", "!=", 0);
                SqlSel.AddWhereCriteria("company_id", "=", Members.CompanyID);
                // Sorting by last and then first name fixes the node order that the fallbacks to
                // Nodes[0] rely on.
                SqlSel.SetOrderBy("last_name, first_name");

                WtSqlResults Res = SqlSel.ExecuteSql();
                for (int x = 0; x < Res.GetRowCount(); x++)
                {
                    
                    WtUsers User = WtUsers.PopulateObject(Res, x);
                    
                    // Create a node
                    UserNode Node = new UserNode(User);

                    // Builds one boolean per catalogue entry, keyed by its index. With three
                    // privileges where the user holds only the second, for example, the table
                    // becomes 0 false, 1 true, 2 false.
                    for (int y = 0; y < m_alPrivileges.Count; y++)
                    {
                        Node.m_htPrivileges.Add(y, Node.m_Security.HasPrivilege(((WtSecurityPrivileges)m_alPrivileges[y]).SecurityCode.ToString()));
                    }

                    // Add it to the list
                    UsersTreeView.Nodes.Add(Node);
                }

                // Selecting the first node raises AfterSelect, which fills the privilege list.
                // With no rows there is nothing to select, so the list is cleared directly
                // instead.
                if (Res.GetRowCount() > 0)
                {
                    UsersTreeView.SelectedNode = UsersTreeView.Nodes[0];
                }
                else
                {
                    PrivilegesListBox.Items.Clear();
                }

                EnableDisable();

                UsersTreeView.EndUpdate();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Sets the copy, deactivate and update toolbar buttons together. They are all off when the
        /// tree is empty or the selected user is marked deleted, and all on otherwise, including
        /// when nodes exist but none is selected. Only toolbar buttons change; the popup menu items
        /// keep their state.
        /// </summary>
        private void EnableDisable()
        {
            if (UsersTreeView.Nodes.Count > 0)
            {
                UserNode Node = (UserNode)UsersTreeView.SelectedNode;
                if (Node != null)
                {
                    if (Node.m_User.RecordStatus == (int)WtDbConst.RecordStatus.DELETED)
                    {
                        this.toolStripButtonCopyUser.Enabled = false;
                        this.toolStripButtonDeleteUser.Enabled = false;
                        this.toolStripButtonUpdateUser.Enabled = false;
                    }
                    else
                    {
                        this.toolStripButtonCopyUser.Enabled = true;
                        this.toolStripButtonDeleteUser.Enabled = true;
                        this.toolStripButtonUpdateUser.Enabled = true;
                    }
                }
                else
                {
                    this.toolStripButtonCopyUser.Enabled = true;
                    this.toolStripButtonDeleteUser.Enabled = true;
                    this.toolStripButtonUpdateUser.Enabled = true;
                }

            }
            else
            {
                this.toolStripButtonCopyUser.Enabled = false;
                this.toolStripButtonDeleteUser.Enabled = false;
                this.toolStripButtonUpdateUser.Enabled = false;
            }
        }

        private void UsersTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Runs after SelectedNode already points at e.Node, so the ItemCheck events raised
                // below write each value back to this same node.
                UserNode Node = (UserNode)e.Node;
                PrivilegesListBox.BeginUpdate();
                // The list is rebuilt on every selection, and items are added in catalogue order,
                // so item index x matches key x in the node's table.
                PrivilegesListBox.Items.Clear();
                int x = 0;
                foreach (WtSecurityPrivileges Privilege in m_alPrivileges)
                {
                    PrivilegesListBox.Items.Add(Privilege.Description);
                    // SetItemChecked raises ItemCheck, which stores the same value back into
                    // Node.m_htPrivileges under the same index.
                    PrivilegesListBox.SetItemChecked(x, (bool)Node.m_htPrivileges[x]);
                    x++;
                }
                UsersTreeView.BeginUpdate();
                foreach (UserNode TheNode in UsersTreeView.Nodes)
                {
                    // Every node is reset to regular and only the selected one is made bold, so
                    // the bold font marks the current user; a new Font object is created for each
                    // node on every selection.
                    TheNode.NodeFont = new System.Drawing.Font(UsersTreeView.Font, FontStyle.Regular);
                }
                e.Node.NodeFont = new System.Drawing.Font(UsersTreeView.Font, FontStyle.Bold);
                UsersTreeView.EndUpdate();
                // The list is enabled first, so moving from an inactive user back to an active one
                // unlocks it. Users whose status is not active get a read-only list, so their
                // ticks cannot change.
                PrivilegesListBox.Enabled = true;
                if(Node.m_User.RecordStatus != (int)WtDbConst.RecordStatus.ACTIVE)
                {
                    PrivilegesListBox.Enabled = false;
                }
                PrivilegesListBox.EndUpdate();
                EnableDisable();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// ItemCheck fires before the control's check state changes, so the new state is read from
        /// e.NewValue rather than from the list. It is stored on the selected node under the same
        /// index as the catalogue entry.
        /// </summary>
        private void PrivilegesListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                // Set the check state of the current item
                UserNode Node = (UserNode)UsersTreeView.SelectedNode;
                Node.m_htPrivileges[e.Index] = (e.NewValue == CheckState.Checked);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }


	    //////////////////////////////////////////////////////////////////////
	    // HasSecurityChanged                                               //
	    //////////////////////////////////////////////////////////////////////
        private bool HasSecurityChanged(UserNode node)
        {
            // A node counts as changed if its user record is dirty or any tick differs from the
            // node's security object. A user loaded with privilege index 1 who has it unticked,
            // for example, returns true at x = 1 without checking later entries. When an exception
            // is reported, false is returned, so that node is treated as unchanged and skipped by
            // the save.
            try
            {
                if (node.m_User.IsDirty())
                {
                    return true;
                }

                int x = 0;
                foreach (WtSecurityPrivileges Privilege in m_alPrivileges)
                {
                    if (node.IsPrivilegeChecked(x) != node.m_Security.HasPrivilege(Privilege.SecurityCode))
                    {
                        return true;
                    }
                    x++;
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return false;
        }

        /// <summary>
        /// Writes privilege rows for each changed user with separate statements and no shared
        /// transaction, then closes with OK. It neither updates user records nor checks the
        /// security lock-out rule.
        /// </summary>
        private void WtOkButton_Click(object sender, EventArgs e)
        {
            try
            {
                foreach(UserNode Node in UsersTreeView.Nodes)
                {
                    if (HasSecurityChanged(Node))
                    {
                        // Delete the user's privileges
                        WtSqlDelete DeletePrivileges = new WtSqlDelete();
                        DeletePrivileges.SetTableName("user_privileges");
                        DeletePrivileges.AddWhereCriteria("user_id", "=", Node.m_Security.GetUserID());
                        DeletePrivileges.ExecuteSql();

                        int x = 0;
                        foreach (WtSecurityPrivileges Privilege in m_alPrivileges)
                        {
                            if (Node.IsPrivilegeChecked(x))
                            {
                                WtSqlInsert InsertCmd = new WtSqlInsert();
                                InsertCmd.SetTableName("user_privileges");
                                InsertCmd.AddColumnValue("user_id", Node.m_Security.GetUserID());
                                InsertCmd.AddColumnValue("security_code", Privilege.SecurityCode);
                                InsertCmd.AddColumnValue("record_status", 1);
                                InsertCmd.ExecuteSql();
                            }
                            x++;
                        }
                    }
                }

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Linear search by logon over the top-level nodes. Only the first match is selected, which
        /// raises AfterSelect. If no node matches, the selection stays as LoadTreeView left it, on
        /// the first node.
        /// </summary>
        private void SelectUser(string strLogon)
        {
            try
            {
                foreach(UserNode Node in UsersTreeView.Nodes)
                {
                    if (Node.m_User.UserLogon == strLogon)
                    {
                        UsersTreeView.SelectedNode = Node;
                        break;
                    }
                }
            }
            catch(Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Runs on every close. When the result is Cancel it scans the nodes with
        /// HasSecurityChanged and stops at the first changed one. e.Cancel is never set here, so
        /// the close always proceeds.
        /// </summary>
        private void DialogSecurity_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                // Determine if any changes were made.
                if (DialogResult == DialogResult.Cancel)
                {
                    bool _Dirty = false;
                    foreach (UserNode Node in UsersTreeView.Nodes)
                    {
                        if (HasSecurityChanged(Node))
                        {
                            _Dirty = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

        }

        /// <summary>
        /// Opens the user dialog in add mode on a fresh user object. Whatever the dialog returns,
        /// it then snapshots unsaved ticks, reloads the tree from the database, reapplies the ticks
        /// and selects by name.
        /// </summary>
        private void MenuAddUser_Click(object sender, System.EventArgs e)
        {
            try
            {
                WtUsers User = new WtUsers();
                User.RecordStatus = (int)WtDbConst.RecordStatus.ACTIVE;
                User.ClearDirty();

                DialogUser Dialog = new DialogUser(DialogUser.UserMode.Add, new WtUsers());

                Dialog.ShowDialog();
                // SaveDirtyNodes must run before LoadTreeView because the reload replaces every
                // node. RestoreDirtyNodes must run after it, so the new nodes receive the old flag
                // tables by user ID.
                SaveDirtyNodes();
                LoadTreeView();
                RestoreDirtyNodes();
                // Looks for the node whose logon equals the logged-in user's name from the
                // security object. If none matches, the first node stays selected.
                SelectUser(Members.EmployeeSecurity.GetUserName());

                EnableDisable();
            }
            catch(Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Reached from the popup menu and by double-clicking the tree. The dialog receives the
        /// node's own user object, not a clone as in copy.
        /// </summary>
        private void MenuUpdateUser_Click(object sender, System.EventArgs e)
        {
            try
            {
                UserNode Node = (UserNode)UsersTreeView.SelectedNode;
                if (Node != null)
                {
                    DialogUser Dialog = new DialogUser(DialogUser.UserMode.Update, Node.m_User);

                    if (Dialog.ShowDialog() == DialogResult.OK)
                    {
                        // A user who comes back marked deleted is not reloaded. Instead the
                        // selection moves to the next node, or to the first node when this one was
                        // last, and then this node is removed from the tree.
                        if (Node.m_User.RecordStatus != (int)WtDbConst.RecordStatus.DELETED)
                        {
                            SaveDirtyNodes();
                            LoadTreeView();
                            RestoreDirtyNodes();
                            // Reselects by the logon text left in the dialog, so the user is found
                            // under that name after the reload.
                            SelectUser(Dialog.UserNameEdit.Text);
                        }
                        else
                        {
                            if (Node.NextNode != null)
                            {
                                UsersTreeView.SelectedNode = Node.NextNode;
                            }
                            else
                            {
                                UsersTreeView.SelectedNode = UsersTreeView.Nodes[0];
                            }
                            UsersTreeView.Nodes.Remove(Node);
                            UsersTreeView.Focus();
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Keeps references to whole nodes keyed by user ID; only their flag tables and edited user
        /// records are read back later, so the old nodes need not stay in the tree. A second node
        /// with the same user ID would make Add throw, which is reported and ends the snapshot at
        /// that point.
        /// </summary>
        private void SaveDirtyNodes()
        {
            try
            {
                m_htDirtyNodes = new Hashtable();

                foreach (UserNode Node in UsersTreeView.Nodes)
                {
                    if (HasSecurityChanged(Node))
                    {
                        m_htDirtyNodes.Add(Node.m_Security.GetUserID(), Node);
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Moves each saved flag table onto the freshly loaded node with the same user ID, so ticks
        /// survive the reload. The table is assigned by reference, not copied. A user record with
        /// unsaved edits, such as a deactivation, carries over with its node text; the other user
        /// record fields come from the reload.
        /// </summary>
        private void RestoreDirtyNodes()
        {
            try
            {
                foreach (UserNode Node in UsersTreeView.Nodes)
                {
                    if (m_htDirtyNodes.ContainsKey(Node.m_Security.GetUserID()))
                    {
                        UserNode SavedNode = (UserNode)m_htDirtyNodes[Node.m_Security.GetUserID()];
                        Node.m_htPrivileges = SavedNode.m_htPrivileges;
                        if (SavedNode.m_User.IsDirty())
                        {
                            Node.m_User = SavedNode.m_User;
                            Node.Text = SavedNode.Text;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Passes Clone() of the selected user to the dialog in copy mode rather than the node's
        /// own object. On OK the tree is reloaded with unsaved ticks kept, and the logon left in
        /// the dialog is selected. Without a selection a warning is shown and nothing opens.
        /// </summary>
        private void MenuCopyUser_Click(object sender, System.EventArgs e)
        {
            try
            {
                UserNode Node = (UserNode)UsersTreeView.SelectedNode;
                if (Node == null)
                {
                    MessageBox.Show("Please select an item from the list",
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DialogUser Dialog = new DialogUser(DialogUser.UserMode.Copy, Node.m_User.Clone());

                if (Dialog.ShowDialog() == DialogResult.OK)
                {
                    SaveDirtyNodes();
                    LoadTreeView();
                    RestoreDirtyNodes();
                    SelectUser(Dialog.UserNameEdit.Text);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }


        //Override ProcessDialogKey to let keydown events pass
        //to parent.
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // F1 is reported as handled without further action here, so base dialog-key processing
            // never sees it. Escape sets Cancel and closes the form, then still passes the key to
            // the base class.
            bool blnDidProcess = false;

            try
            {
                if (keyData == Keys.F1)
                {
                    blnDidProcess = true;
                }
                else if (keyData == Keys.Escape)
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                }

                if (!blnDidProcess)
                {
                    blnDidProcess = base.ProcessDialogKey(keyData);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            return blnDidProcess;
        }

        /// <summary>
        /// Calls the help handler directly with null arguments; that handler reads neither of them.
        /// </summary>
        private void WtHelpButton_Click(object sender, EventArgs e)
        {
            DialogSecurity_HelpRequested(null, null);
        }

        /// <summary>
        /// DialogResult is set before Close so the Closing handler sees Cancel.
        /// </summary>
        private void MenuExit_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Deletes the user and updates the database
        /// </summary>
        /// <param name="node">Select treenode</param>
        /// <remarks>
        /// The user is logically deleted. We keep all the privileges
        /// </remarks>
        private void DeleteUser(UserNode node)
        {
            // Marks the user deleted, stamps the update time and replaces the logon with the
            // current time as text. It then sets the user's privilege rows to deleted status, both
            // updates in one transaction on a connection from WtDbConnectionMgr.
            SqlConnection cnn = null;
            SqlTransaction trans = null;

            try
            {
                cnn = WtDbConnectionMgr.GetSqlConnection();

                trans = cnn.BeginTransaction();

                // user_id is registered as the key field before Update, as the OK toolbar handler
                // also does.
                node.m_User.AddKeyField("user_id");
                node.m_User.RecordStatus = (int)WtDbConst.RecordStatus.DELETED;
                node.m_User.DateUpdated = DateTime.Now;
                // The logon is overwritten with a timestamp string, so the row no longer carries
                // its previous logon value.
                node.m_User.UserLogon = DateTime.Now.ToString();
                node.m_User.Update(cnn, trans);

                WtUserPrivileges UserPrivilege = new WtUserPrivileges();
                UserPrivilege.AddKeyField("user_id");
                UserPrivilege.UserId = node.m_User.UserId;
                UserPrivilege.RecordStatus = (int)WtDbConst.RecordStatus.DELETED;
                UserPrivilege.Update(cnn, trans);

                trans.Commit();
            }
            catch (Exception e)
            {
                // A failure rolls back both updates and is only logged; no message is shown.
                if (trans != null)
                {
                    trans.Rollback();
                }
                PelmeviaLogger.Log(WtLogLevel.error, e.Message);
            }
            finally
            {
                // The connection is closed whether or not the commit happened.
                if (cnn != null)
                {
                    cnn.Close();
                }
            }

        }

        /// <summary>
        /// Deactivates the selected user in the treeview.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void MenuDeleteUser_Click(object sender, EventArgs e)
        {
            // Deactivation here changes only the in-memory node: the status is set to deleted, the
            // logon is replaced with a timestamp and the label gets a suffix. The database changes
            // only if OK later saves this node.
            try
            {
                // Bail if user does not have the privilege to delete
                WtSecurity Sec = Members.EmployeeSecurity;
                // The check uses the logged-in user's security object from Members, not ticks made
                // in this dialog.
                if (!Sec.HasPrivilege("admin"))
                {
                    MessageBox.Show("User needs administrative privileges to complete this operation.",
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Validate an item is selected
                UserNode Node = (UserNode)UsersTreeView.SelectedNode;
                if (Node == null)
                {
                    MessageBox.Show("No user is selected.",
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Check that deleted user is not the logged in users
                if (Sec.GetUserID() == Node.m_User.UserId)
                {
                    MessageBox.Show("Cannot deactivate the current logged in user.",
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Validate that the user really wants to delete the user
                DialogResult dlgRes;
                dlgRes = MessageBox.Show("Are you sure you want to deactivate the selected user?",
                    this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Only an explicit No aborts; the box offers just Yes and No.
                if (dlgRes.Equals(DialogResult.No))
                {
                    return;
                }

                Node.m_User.RecordStatus = (int)WtDbConst.RecordStatus.DELETED;
                Node.m_User.UserLogon = DateTime.Now.ToString();
                Node.Text += "(deactivated)";
                // Refreshes the toolbar so copy, update and deactivate turn off for the
                // now-deleted selection.
                EnableDisable();
            }
            catch (Exception ex)
            {
                // The user sees a fixed message here; the exception text goes only to the log.
                MessageBox.Show("There was an error deactivating the selected user.",
                    this.Text,MessageBoxButtons.OK, MessageBoxIcon.Warning);

                PelmeviaLogger.Log(WtLogLevel.error, ex.Message);
            }
        }

        /// <summary>
        /// Saves all changed users in one transaction. For each node flagged by HasSecurityChanged
        /// it updates the user record when the ID is above zero, replaces the privilege rows, and
        /// inserts none for a deactivated user. The lock-out rule is then checked inside the same
        /// transaction, so it sees the new rows before anything is committed.
        /// </summary>
        private void toolStripButtonOK_Click(object sender, EventArgs e)
        {
            SqlConnection Cnn = null;
            SqlTransaction Trans = null;

            try
            {
                Cnn = WtDbConnectionMgr.GetSqlConnection();

                Trans = Cnn.BeginTransaction();

                foreach (UserNode Node in UsersTreeView.Nodes)
                {
                    if (HasSecurityChanged(Node))
                    {
                        // A user ID of zero or below skips the record update, but the privilege
                        // rows are still replaced.
                        if (Node.m_User.UserId > 0)
                        {
                            Node.m_User.AddKeyField("user_id");
                            Node.m_User.Update(Cnn, Trans);
                        }

                        // Delete the user's privileges
                        WtSqlDelete DeletePrivileges = new WtSqlDelete();
                        DeletePrivileges.SetTableName("user_privileges");
                        DeletePrivileges.AddWhereCriteria("user_id", "=", Node.m_Security.GetUserID());
                        // The delete runs even for deactivated users, so a deactivated user ends
                        // up with no privilege rows.
                        DeletePrivileges.ExecuteSql(Cnn, Trans);

                        int x = 0;

                        // don't save privileges for a deactivated user.
                        if (Node.m_User.RecordStatus != (int)WtDbConst.RecordStatus.DELETED)
                        {
                            // x must advance in step with the catalogue because it is the key into
                            // the node's flag table. With three privileges ticked at 0 and 2, for
                            // example, two rows are inserted, carrying the first and third
                            // security codes.
                            foreach (WtSecurityPrivileges Privilege in m_alPrivileges)
                            {
                                if (Node.IsPrivilegeChecked(x))
                                {
                                    WtSqlInsert InsertCmd = new WtSqlInsert();
                                    InsertCmd.SetTableName("user_privileges");
                                    InsertCmd.AddColumnValue("user_id", Node.m_Security.GetUserID());
                                    InsertCmd.AddColumnValue("security_code", Privilege.SecurityCode);
                                    InsertCmd.AddColumnValue("record_status", 1);
                                    InsertCmd.ExecuteSql(Cnn, Trans);
                                }
                                x++;
                            }
                        }
                    }
                }

                // Don't allow the last security login to be removed when login required
                // is turned on and security rights is taken off.
                if (SecurityRules.LoginRequired(Cnn, Trans))
                {                    
                    // Runs on the same connection and transaction as the writes above, so the rule
                    // reads the uncommitted new state.
                    if (SecurityRules.IsSecurityLockedOut(Cnn, Trans))
                    {
                        MessageBox.Show("Note: No changes have been saved.\n\n" + 
                            "The Login Required option is set and you are attempting to take the Security option off of the last user with Security rights. " +
                            "No changes have been saved, because this change would lock out all users from using the Manage Users dialog. " +
                            "Review security options and grant at least one user the Security privilege.", 
                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        // After the rollback the dialog stays open with every edit in place, so
                        // the user can review and fix them, or cancel.
                        Trans.Rollback();
                        return;
                    }
                    else
                    {
                        Trans.Commit();
                    }
                }
                else
                {
                    Trans.Commit();
                }

                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                if (Trans != null)
                {
                    // A failure before commit rolls back the whole batch and keeps the dialog
                    // open, so the user can retry or cancel.
                    Trans.Rollback();
                }
                HandleException(ex);
            }
            finally
            {
                if (Cnn != null)
                {
                    Cnn.Close();
                }
            }
        }

        private void WtCancelButton_Click(object sender, EventArgs e)
        {

        }

        private void toolStripButtonCancel_Click(object sender, EventArgs e)
        {
            // Closes without writing anything, since all edits live only on the nodes.
            this.Close();
        }

        private void toolStripButtonHelp_Click(object sender, EventArgs e)
        {
            DialogSecurity_HelpRequested(null, null);
        }

        /// <summary>
        /// Same flow as the popup Add handler, but it does not call EnableDisable afterward; the
        /// toolbar is refreshed only when the reload selects a node and raises AfterSelect.
        /// </summary>
        private void toolStripButtonAddUser_Click(object sender, EventArgs e)
        {
            try
            {
                WtUsers User = new WtUsers();
                User.RecordStatus = (int)WtDbConst.RecordStatus.ACTIVE;
                User.ClearDirty();

                DialogUser Dialog = new DialogUser(DialogUser.UserMode.Add, new WtUsers());

                Dialog.ShowDialog();
                SaveDirtyNodes();
                LoadTreeView();
                RestoreDirtyNodes();
                SelectUser(Members.EmployeeSecurity.GetUserName());
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Same flow as MenuUpdateUser_Click, reached from the toolbar.
        /// </summary>
        private void toolStripButtonUpdateUser_Click(object sender, EventArgs e)
        {
            try
            {
                UserNode Node = (UserNode)UsersTreeView.SelectedNode;
                if (Node != null)
                {
                    DialogUser Dialog = new DialogUser(DialogUser.UserMode.Update, Node.m_User);

                    if (Dialog.ShowDialog() == DialogResult.OK)
                    {
                        if (Node.m_User.RecordStatus != (int)WtDbConst.RecordStatus.DELETED)
                        {
                            SaveDirtyNodes();
                            LoadTreeView();
                            RestoreDirtyNodes();
                            SelectUser(Dialog.UserNameEdit.Text);
                        }
                        else
                        {
                            if (Node.NextNode != null)
                            {
                                UsersTreeView.SelectedNode = Node.NextNode;
                            }
                            else
                            {
                                UsersTreeView.SelectedNode = UsersTreeView.Nodes[0];
                            }
                            UsersTreeView.Nodes.Remove(Node);
                            UsersTreeView.Focus();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

        }

        private void toolStripButtonDeleteUser_Click(object sender, EventArgs e)
        {
            // Null sender and arguments are passed, and the delete handler reads neither.
            MenuDeleteUser_Click(null, null);
        }

        /// <summary>
        /// Same flow as MenuCopyUser_Click, reached from the toolbar.
        /// </summary>
        private void toolStripButtonCopyUser_Click(object sender, EventArgs e)
        {
            try
            {
                UserNode Node = (UserNode)UsersTreeView.SelectedNode;
                if (Node == null)
                {
                    MessageBox.Show("Please select an item from the list",
                        this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DialogUser Dialog = new DialogUser(DialogUser.UserMode.Copy, Node.m_User.Clone());

                if (Dialog.ShowDialog() == DialogResult.OK)
                {
                    SaveDirtyNodes();
                    LoadTreeView();
                    RestoreDirtyNodes();
                    SelectUser(Dialog.UserNameEdit.Text);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void DialogSecurity_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens this screen's help page with the form as owner; both arguments are ignored,
            // which is why the buttons pass null.
            HelpForm.ShowHide("Manage_Users_Screen.htm", this);        
        }


    }
}
