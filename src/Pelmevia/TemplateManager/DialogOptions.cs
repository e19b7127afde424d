/*
 * Shows the rows of the app_options table for company 1 as an editable tree and writes them all
 * back when OK is pressed. SetUpOptionsTree loads each active row into a WtOptionsNode under a
 * root node for its section. Selecting a node shows the one editor control that matches its type,
 * and the change handlers copy each edit back into the selected node. HandleOK saves every child
 * node in one transaction and rolls it back if the login-required setting would leave no user with
 * security rights. A Ctrl key sequence caught in ProcessDialogKey toggles test record locking on
 * the connection manager.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Pelmevia.DataAccess;
using Pelmevia.Generated;
using Pelmevia.Resources;
using Pelmevia.Security;
using Pelmevia.Utility;

namespace Pelmevia.TemplateManager
{
	/// <summary>
	/// DialogOptions dialog is a Template Manager known-size modal dialog box.
	/// 
	/// Notes:
	/// Known size specifies that you coded the form properties to set the output
	/// size of the window such that it fits comfortably on one screen at the
	/// smallest supporte resolution (640x480 pixels).  In this way, you know
	/// the usable area of the window in a raw size that works on one screen.
	/// </summary>
	public class DialogOptions : Form
	{
		#region VisualComponents

		private System.Windows.Forms.TextBox Value;
		private System.Windows.Forms.Label ValueLabel;
		private System.Windows.Forms.CheckBox OnOffCheck;
		private System.Windows.Forms.TreeView OptionsTree;
		private System.Windows.Forms.ToolTip ValueToolTip;
		private System.Windows.Forms.ImageList RootImages;
		private System.Windows.Forms.RadioButton RadioButton1;
		private System.Windows.Forms.RadioButton RadioButton2;
		private System.Windows.Forms.DateTimePicker DateTime;
		private System.Windows.Forms.TextBox Password;
		private System.Windows.Forms.ToolStrip toolStrip;
		private System.Windows.Forms.ToolStripButton toolStripButtonOK;
		private System.Windows.Forms.ToolStripButton toolStripButtonCancel;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton toolStripButtonHelp;
		private System.ComponentModel.IContainer components;

		#endregion

        #region Nest Class
        /// <summary>
        /// Tree node that carries one app_options row while the dialog is open; edits change these
        /// fields, and only HandleOK copies them to the database.
        /// </summary>
        private class WtOptionsNode : TreeNode
        {
            /// <summary>
            /// Picks the editor in OptionsTree_AfterSelect: "ROOT" for section headers, or "text",
            /// "password", "bool", "radio2" or "date" for options.
            /// </summary>
            public string sType;
            public string sName;
            public string sDescription;
            public string sToolTip;
            /// <summary>
            /// Holds the state of a "bool" option, and for "radio2" whether the first choice is
            /// picked; true only when the stored flag is exactly "T".
            /// </summary>
            public bool bFlag;
            /// <summary>
            /// Holds the text, the decrypted password, a short date string, or for "radio2" the two
            /// choice labels joined by a comma.
            /// </summary>
            public string sValue;
            public string sSection;
            public string sCode;
            /// <summary>
            /// Loaded from the admin column and written back unchanged; no editor in this dialog
            /// changes it.
            /// </summary>
            public bool bAdmin;
        }
        #endregion Nest Class

        #region Constructors

        /// <summary>
        /// The tree and editors are filled in DialogOptions_Load, not here, so a new instance shows
        /// placeholder texts until it is shown.
        /// </summary>
        public DialogOptions()
			:base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a call from Dispose() releases the container that owns the tooltip and image
			// list; a finalizer call skips it.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogOptions));
			this.OptionsTree = new System.Windows.Forms.TreeView();
			this.Value = new System.Windows.Forms.TextBox();
			this.ValueLabel = new System.Windows.Forms.Label();
			this.OnOffCheck = new System.Windows.Forms.CheckBox();
			this.ValueToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.RootImages = new System.Windows.Forms.ImageList(this.components);
			this.RadioButton1 = new System.Windows.Forms.RadioButton();
			this.RadioButton2 = new System.Windows.Forms.RadioButton();
			this.DateTime = new System.Windows.Forms.DateTimePicker();
			this.Password = new System.Windows.Forms.TextBox();
			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonOK = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonCancel = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// OptionsTree
			// 
			this.OptionsTree.Cursor = System.Windows.Forms.Cursors.Hand;
			this.OptionsTree.Location = new System.Drawing.Point(12, 70);
			this.OptionsTree.Name = "OptionsTree";
			this.OptionsTree.Size = new System.Drawing.Size(232, 298);
			this.OptionsTree.TabIndex = 0;
			this.ValueToolTip.SetToolTip(this.OptionsTree, "Select an option to view or change.");
			this.OptionsTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OptionsTree_AfterSelect);
			this.OptionsTree.MouseHover += new System.EventHandler(this.OptionsTree_MouseHover);
			// 
			// Value
			// 
			this.Value.Location = new System.Drawing.Point(260, 190);
			this.Value.Name = "Value";
			this.Value.Size = new System.Drawing.Size(224, 20);
			this.Value.TabIndex = 1;
			this.Value.Text = "** Put the value of the selected control here";
			this.ValueToolTip.SetToolTip(this.Value, "Enter text for this option");
			this.Value.TextChanged += new System.EventHandler(this.Value_TextChanged);
			// 
			// ValueLabel
			// 
			this.ValueLabel.Location = new System.Drawing.Point(260, 78);
			this.ValueLabel.Name = "ValueLabel";
			this.ValueLabel.Size = new System.Drawing.Size(224, 96);
			this.ValueLabel.TabIndex = 9;
			this.ValueLabel.Text = "** Value";
			// 
			// OnOffCheck
			// 
			this.OnOffCheck.Location = new System.Drawing.Point(260, 214);
			this.OnOffCheck.Name = "OnOffCheck";
			this.OnOffCheck.Size = new System.Drawing.Size(224, 32);
			this.OnOffCheck.TabIndex = 2;
			this.OnOffCheck.Text = "** On / Off";
			this.ValueToolTip.SetToolTip(this.OnOffCheck, "Click to change the status of this option");
			this.OnOffCheck.CheckedChanged += new System.EventHandler(this.OnOffCheck_CheckedChanged);
			// 
			// RootImages
			// 
			this.RootImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("RootImages.ImageStream")));
			this.RootImages.TransparentColor = System.Drawing.Color.Transparent;
			this.RootImages.Images.SetKeyName(0, "");
			// 
			// RadioButton1
			// 
			this.RadioButton1.Location = new System.Drawing.Point(260, 254);
			this.RadioButton1.Name = "RadioButton1";
			this.RadioButton1.Size = new System.Drawing.Size(224, 32);
			this.RadioButton1.TabIndex = 3;
			this.RadioButton1.TabStop = true;
			this.RadioButton1.Text = "** Radio1";
			this.RadioButton1.CheckedChanged += new System.EventHandler(this.RadioButton1_CheckedChanged);
			// 
			// RadioButton2
			// 
			this.RadioButton2.Location = new System.Drawing.Point(260, 286);
			this.RadioButton2.Name = "RadioButton2";
			this.RadioButton2.Size = new System.Drawing.Size(224, 32);
			this.RadioButton2.TabIndex = 4;
			this.RadioButton2.Text = "** Radio2";
			this.RadioButton2.CheckedChanged += new System.EventHandler(this.RadioButton2_CheckedChanged);
			// 
			// DateTime
			// 
			this.DateTime.Location = new System.Drawing.Point(260, 318);
			this.DateTime.Name = "DateTime";
			this.DateTime.Size = new System.Drawing.Size(200, 20);
			this.DateTime.TabIndex = 5;
			this.DateTime.ValueChanged += new System.EventHandler(this.DateTime_ValueChanged);
			// 
			// Password
			// 
			this.Password.Location = new System.Drawing.Point(260, 348);
			this.Password.Name = "Password";
			this.Password.PasswordChar = '*';
			this.Password.Size = new System.Drawing.Size(200, 20);
			this.Password.TabIndex = 16;
			this.Password.TextChanged += new System.EventHandler(this.Password_TextChanged);
			// 
			// toolStrip
			// 
			this.toolStrip.Font = new System.Drawing.Font("Arial", 9.75F);
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonOK,
            this.toolStripSeparator1,
            this.toolStripButtonHelp,
            this.toolStripSeparator2,
            this.toolStripButtonCancel});
			this.toolStrip.Location = new System.Drawing.Point(0, 0);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Size = new System.Drawing.Size(493, 25);
			this.toolStrip.TabIndex = 17;
			this.toolStrip.Text = "toolStrip1";
			// 
			// toolStripButtonOK
			// 
			this.toolStripButtonOK.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonOK.Name = "toolStripButtonOK";
			this.toolStripButtonOK.Size = new System.Drawing.Size(31, 22);
			this.toolStripButtonOK.Text = "&OK";
			this.toolStripButtonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripButtonOK.ToolTipText = "Click to save the changes and close this window.";
			this.toolStripButtonOK.Click += new System.EventHandler(this.toolStripButtonOK_Click);
			// 
			// toolStripButtonCancel
			// 
			this.toolStripButtonCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonCancel.Name = "toolStripButtonCancel";
			this.toolStripButtonCancel.Size = new System.Drawing.Size(52, 22);
			this.toolStripButtonCancel.Text = "&Cancel";
			this.toolStripButtonCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripButtonCancel.ToolTipText = "Click to discard changes and close this window.";
			this.toolStripButtonCancel.Click += new System.EventHandler(this.toolStripButtonCancel_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 55);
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
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 55);
			// 
			// DialogOptions
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(493, 392);
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.Password);
			this.Controls.Add(this.DateTime);
			this.Controls.Add(this.RadioButton2);
			this.Controls.Add(this.RadioButton1);
			this.Controls.Add(this.OnOffCheck);
			this.Controls.Add(this.ValueLabel);
			this.Controls.Add(this.Value);
			this.Controls.Add(this.OptionsTree);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "** Options";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DialogOptions_HelpRequested);
			this.Load += new System.EventHandler(this.DialogOptions_Load);
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        /// <summary>
        /// Puts the toolbar images and window icon on the form at load time; SetUpLabels sets the
        /// same icon again.
        /// </summary>
        private void LoadResources()
        {
            toolStripButtonOK.Image = WtImages.approve;
            toolStripButtonCancel.Image = WtImages.delete;
            toolStripButtonHelp.Image = WtImages.Show_Help;
            Icon = WtIcons.Rx_App;
        }
        #endregion

        #region Form level operations

        /// <summary>
        /// Handler for Form Load
        /// </summary>
        private void DialogOptions_Load(object sender, EventArgs e)
        {
            // The order matters: controls are placed and the label cleared before the tree is
            // filled, so the first selection below can set the label and editor.
            LoadResources();
            SetUpLabels();            
            MoveControls();                    
            ValueLabel.Text = "";
            SetUpOptionsTree();                    				
            OptionsTree.ExpandAll();
            OptionsTree.Select();
            // Ends the BeginUpdate that SetUpOptionsTree left open, so the expanded tree is drawn
            // before empty sections are pruned.
            OptionsTree.EndUpdate();
            OptionsTree.BeginUpdate();
            // Walks backward so that removing a root with no options does not shift the roots not
            // yet checked.
            for (int n = OptionsTree.Nodes.Count - 1; n >= 0; n--)
                if (OptionsTree.Nodes[n].Nodes.Count == 0)
                    OptionsTree.Nodes.Remove(OptionsTree.Nodes[n]);

            // Every root left has at least one child, so Nodes[0].Nodes[0] exists; setting it
            // raises AfterSelect, which shows that option's editor.
            if (OptionsTree.Nodes.Count > 0)
                OptionsTree.SelectedNode = OptionsTree.Nodes[0].Nodes[0];
            OptionsTree.EndUpdate();

        }

        /// <summary>
        /// Function to change the location of the array of controls
        /// </summary>
        private void MoveControls()
        {
            // Puts every editor at one spot, the label's X and the text box's Y, because
            // AfterSelect shows only one of them at a time.
            int nX, nY;

            // Align the control to the right of the label
            Point ptLabel = ValueLabel.Location;
            nX = ptLabel.X;
            nY = Value.Location.Y;
            OnOffCheck.Location = new Point(nX, nY);
            RadioButton1.Location = new Point(nX, nY);
            DateTime.Location = new Point(nX, nY);
            // The second radio button goes one button height plus 8 pixels lower; with Y 190 and
            // height 32 it lands at Y 230.
            RadioButton2.Location = new Point(nX, nY + 8 + RadioButton2.Size.Height);
            Password.Location = new Point(nX, nY);
        }

        /// <summary>
        /// Fills the options tree from the app_options table
        /// </summary>
        private void SetUpOptionsTree()
        {
            // This BeginUpdate is ended in DialogOptions_Load, not in this method.
            OptionsTree.BeginUpdate();
            OptionsTree.Nodes.Clear();

            // The index variables must match the order in which the roots are added, since rows
            // are placed by indexing OptionsTree.Nodes.
            int tNdx = 0;
            WtOptionsNode oNode = new WtOptionsNode();
            oNode.Text = "Database";
            oNode.sType = "ROOT";
            OptionsTree.Nodes.Add(oNode);

            int aNdx = 1;
            oNode = new WtOptionsNode();
            oNode.Text = "Administration";
            oNode.sType = "ROOT";
            OptionsTree.Nodes.Add(oNode);

            int sNdx = 2;
            oNode = new WtOptionsNode();
            oNode.Text = "Support";
            oNode.sType = "ROOT";
            OptionsTree.Nodes.Add(oNode);

            int rNdx = 3;
            oNode = new WtOptionsNode();
            oNode.Text = "Serialization";
            oNode.sType = "ROOT";
            OptionsTree.Nodes.Add(oNode);

            int eNdx = 4;
            // The Email root is added as the fifth root only when WtBcKey.WtStandard is false.
            if (!WtBcKey.WtStandard)
            {
                oNode = new WtOptionsNode();
                oNode.Text = "Email Root";
                oNode.sType = "ROOT";
                OptionsTree.Nodes.Add(oNode);
            }

            // Selects active rows (record_status 1) of company 1, ordered by name, so options
            // appear alphabetically within each section.
            WtSqlSelect oSql = new WtSqlSelect();
            
            oSql.AddFromTable("app_options");

            oSql.AddSelectColumn("*");
            oSql.SetOrderBy("name");
            oSql.AddWhereCriteria("record_status", "=", 1);
            oSql.AddWhereCriteria("company_id", "=", 1);
            WtSqlResults oRow = WtDbConnectionMgr.ExecuteSql(oSql);
            for (int n = 0; n < oRow.GetRowCount(); n++)
            {
                oNode = new WtOptionsNode();
                // Columns are matched by name, so column order does not matter and columns not
                // listed are ignored, leaving their fields null or false.
                for (int i = 0; i < oRow.GetColumnCount(); i++)
                {
                    string sColumn = oRow.GetColumnName(i);

                    switch (sColumn)
                    {
                        case "type":
                            oNode.sType = oRow.GetValueAsString(sColumn, n);
                            break;

                        case "name":
                            oNode.sName = oRow.GetValueAsString(sColumn, n);
                            oNode.Text = oNode.sName;
                            break;

                        case "description":
                            oNode.sDescription = oRow.GetValueAsString(sColumn, n);
                            break;

                        case "tool_tip":
                            oNode.sToolTip = oRow.GetValueAsString(sColumn, n);
                            break;

                        case "flag":
                            // Any value other than exactly "T", such as "t" or "Y", leaves the
                            // flag false.
                            oNode.bFlag = false;
                            string sFlag = oRow.GetValueAsString(sColumn, n);
                            if (sFlag.CompareTo("T") == 0)
                                oNode.bFlag = true;
                            break;

                        case "option_value":
                            oNode.sValue = oRow.GetValueAsString(sColumn, n);
                            break;

                        case "option_section":
                            oNode.sSection = oRow.GetValueAsString(sColumn, n);
                            break;

                        case "code":
                            oNode.sCode = oRow.GetValueAsString(sColumn, n);
                            break;

                        case "admin":
                            oNode.bAdmin = false;
                            string sAdmin = oRow.GetValueAsString(sColumn, n);
                            if (sAdmin.CompareTo("T") == 0)
                                oNode.bAdmin = true;
                            break;

                        case "max_length":
                            // The maximum length is stored in Tag as a boxed int; AfterSelect
                            // unboxes it to limit the text box for "text" options.
                            oNode.Tag = oRow.GetValueAsInt(sColumn, n);
                            break;
                    }
                }
                // A password is held in plain text while the dialog is open; HandleOK encrypts it.
                if (oNode.sType == "password")
                    oNode.sValue = PelmeviaCrypt.Decrypt(oNode.sValue);
                WtSecurity oSecur = Members.EmployeeSecurity;
                oSecur.HasPrivilege("admin");

                // A row whose section matches none of these cases gets a node that is never added,
                // so it is neither shown nor saved by HandleOK.
                switch (oNode.sSection)
                {
                    
                    case "Administration":                        
                        OptionsTree.Nodes[aNdx].Nodes.Add(oNode);
                        break;
                    case "Support":                           
                        OptionsTree.Nodes[sNdx].Nodes.Add(oNode);
                        break;
                    case "Database":                        
                        OptionsTree.Nodes[tNdx].Nodes.Add(oNode);
                        break;
                    case "Email":                        
                        OptionsTree.Nodes[eNdx].Nodes.Add(oNode);
                        break;
                    case "Serialization":                        
                        OptionsTree.Nodes[rNdx].Nodes.Add(oNode);
                        break;
                }
                
            }
        }

        /// <summary>
        /// Sets the icon and the texts of the window
        /// </summary>
        private void SetUpLabels()
        {
            Icon = WtIcons.Rx_App;
            Text = "Options";
            OnOffCheck.Text = "Yes";
        }

        /// <summary>
        /// Handler for Options Selection
        /// </summary>
        private void OptionsTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // By the time this runs, SelectedNode is already this node, so the change handlers
            // fired by the assignments below write into it.
            WtOptionsNode theNode = (WtOptionsNode)e.Node;
            // All editors are hidden first so that only the one matching the new node's type stays
            // visible; an unknown type shows just the description.
            OnOffCheck.Visible = false;
            Value.Visible = false;
            DateTime.Visible = false;
            RadioButton1.Visible = false;
            RadioButton2.Visible = false;
            Password.Visible = false;
            if (theNode.sType.CompareTo("ROOT") != 0)
            {
                ValueLabel.Text = theNode.sDescription;
                if (theNode.sType.CompareTo("text") == 0)
                {
                    Value.Visible = true;
                    // Setting Text raises Value_TextChanged, which writes the same value back into
                    // the node.
                    Value.Text = theNode.sValue;                    
                    ValueToolTip.SetToolTip(Value, theNode.sToolTip);
                    // Throws if Tag holds no int, because the cast unboxes it; Tag is set only
                    // when the row has a max_length column.
                    Value.MaxLength = (int)theNode.Tag;
                }
                else if (theNode.sType.CompareTo("password") == 0)
                {
                    Password.Visible = true;
                    Password.Text = theNode.sValue;
                    ValueToolTip.SetToolTip(Password, theNode.sToolTip);
                }
                else if (theNode.sType.CompareTo("bool") == 0)
                {
                    OnOffCheck.Visible = true;
                    OnOffCheck.Enabled = true;
                    OnOffCheck.Checked = theNode.bFlag;                    
                    ValueToolTip.SetToolTip(OnOffCheck, theNode.sToolTip);
                }
                else if (theNode.sType.CompareTo("radio2") == 0)
                {
                    RadioButton1.Visible = true;
                    RadioButton2.Visible = true;
                    // The value is split at its first comma: "Yes,No" gives "Yes" to the first
                    // button and "No" to the second; a value without a comma makes Substring
                    // throw.
                    string sChoices = theNode.sValue;
                    int nComma = sChoices.IndexOf(",");
                    string sFirst = sChoices.Substring(0, nComma);
                    string sSecond = sChoices.Substring(nComma + 1, sChoices.Length - nComma - 1);
                    RadioButton1.Text = sFirst;
                    RadioButton2.Text = sSecond;
                    // Checking a button raises its CheckedChanged handler, which sets bFlag to the
                    // same value, so the node is unchanged.
                    if (theNode.bFlag)
                        RadioButton1.Checked = true;
                    else
                        RadioButton2.Checked = true;
                    
                    ValueToolTip.SetToolTip(RadioButton1, theNode.sToolTip);
                    ValueToolTip.SetToolTip(RadioButton2, theNode.sToolTip);                    
                }
                else if (theNode.sType.CompareTo("date") == 0)
                {
                    DateTime.Visible = true;                    
                    // Parsed with the current culture, matching the short date string that
                    // DateTime_ValueChanged writes back.
                    DateTime.Value = System.DateTime.Parse(theNode.sValue, CultureInfo.CurrentCulture);
                    ValueToolTip.SetToolTip(DateTime, theNode.sToolTip);
                }                
            }
            else
            {
                ValueLabel.Text = "";
            }
        }

        /// <summary>
		/// HandleOk is a local method used to validate the form then tell
		/// DataAccess to insert / update / delete accordingly.
		/// </summary>
		private void HandleOK()
		{
            System.Data.SqlClient.SqlConnection oConn = null;
            System.Data.SqlClient.SqlTransaction oTran = null;
		    try
		    {
		        // All options are updated on one connection in one transaction, so the security
		        // check below can undo the whole save.
		        oConn = WtDbConnectionMgr.GetSqlConnection();
                oTran = oConn.BeginTransaction();

                // GetNodeCount(false) counts direct children only, so the outer loop visits the
                // section roots and the inner loop their options.
                for (int tNdx = 0; tNdx < OptionsTree.GetNodeCount(false); tNdx++)
                {
                    for (int optNdx = 0; optNdx < OptionsTree.Nodes[tNdx].GetNodeCount(false); optNdx++)
                    {
                        // Each option is found by code and company 1; Retrieve loads the stored
                        // row, and every field is then overwritten from the node.
                        WtAppOption oOption = new WtAppOption();
                        oOption.IsDirty();
                        oOption.AddKeyField("code");
                        WtOptionsNode theNode = (WtOptionsNode)OptionsTree.Nodes[tNdx].Nodes[optNdx];
                        oOption.Code = theNode.sCode;
                        oOption.AddKeyField("company_id");
                        oOption.CompanyId = 1;
                        oOption.IsDirty();
                        oOption.Retrieve(oConn, oTran);
                        oOption.IsDirty();
                        oOption.Description = theNode.sDescription;
                        oOption.Flag = theNode.bFlag;
                        oOption.Name = theNode.sName;
                        oOption.OptionSection = theNode.sSection;
                        // Passwords are held decrypted in the node and encrypted again only here,
                        // as they are written.
                        if (theNode.sType.CompareTo("password") == 0)
                            oOption.OptionValue = PelmeviaCrypt.Encrypt(theNode.sValue);
                        else
                            oOption.OptionValue = theNode.sValue;
                        oOption.RecordStatus = 1;
                        oOption.ToolTip = theNode.sToolTip;
                        oOption.Type = theNode.sType;
                        oOption.CompanyId = 1;
                        oOption.Admin = theNode.bAdmin;
                        oOption.IsDirty();
                        
                        // Option code 6 is kept between 0 and 4: "7", "-1" or "abc" are all stored
                        // as "4". The Update in finally saves the row whether or not parsing
                        // fails.
                        if (oOption.Code == "6")
                        {
                            try
                            {
                                int nVal = 0;
                                try
                                { nVal = Convert.ToInt32(theNode.sValue); }
                                catch (Exception)
                                { oOption.OptionValue = "4"; }

                                if (nVal > 4 || nVal < 0)
                                    oOption.OptionValue = "4";
                            }
                            finally
                            {
                                oOption.Update(oConn, oTran);
                            }
                        }

                        // Option code 13: text that is not an integer becomes "100", and values
                        // from 1 to 99 are raised to "100", so "50" is stored as "100"; 0,
                        // negatives and 100 or more are kept.
                        if (oOption.Code == "13")
                        {
                            try
                            {
                                int nVal = 0;
                                try
                                {nVal = Convert.ToInt32(theNode.sValue); }
                                catch (Exception) 
                                { oOption.OptionValue = "100"; }

                                if (nVal < 100 && nVal > 0)
                                    oOption.OptionValue = "100";
                            }
                            finally
                            {
                                oOption.Update(oConn, oTran);
                            }                    
                        }
                        // Option code 302 must parse as an integer; otherwise "25" is stored.
                        // Every other code is saved by the else branch.
                        if (oOption.Code == "302")
                            try
                            {
                                Convert.ToInt32(theNode.sValue);
                            }
                            catch (Exception)
                            { oOption.OptionValue = "25"; }
                            finally
                            {
                                oOption.Update(oConn, oTran);
                            }
                        else
                            oOption.Update(oConn, oTran);
                    }
                }

                // The check runs inside the open transaction, so it sees the values just updated,
                // including a newly set Login Required option.
                if (SecurityRules.LoginRequired(oConn, oTran))
                {
                    if (SecurityRules.IsSecurityLockedOut(oConn, oTran))
                    {
                        MessageBox.Show("Note: No changes have been saved.\n\n" +
                            "The Login Required option cannot be set because there is no user with Security privileges. " +
                            "No changes have been saved, because it would lock out all users " +
                            "from using the Manage Users dialog and prevent them from setting " +
                            "security options. Review security options and provide at least " +
                            "one user with Security privileges enabled.", Text,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk,
                            MessageBoxDefaultButton.Button1);

                        // Undoes every option update made by this call.
                        oTran.Rollback();
                    }
                    else
                        oTran.Commit();                    
                }
                else
                    oTran.Commit();

                // Reached after either commit or rollback, so the dialog closes with OK in both
                // cases.
                DialogResult = DialogResult.OK;
                Close();
		    }
		    catch(Exception ex)
		    {
                // Any exception undoes all updates; the error is only logged and the return leaves
                // the dialog open for another try.
                if (oTran != null)
                    oTran.Rollback();
                PelmeviaLogger.Log(WtLogLevel.Error, ex.Message);
			    return; 
		    }
		    finally
		    {
			    // The finally block closes the connection on every path, including the early
			    // return.
			    if (oConn != null)
				    oConn.Close();
		    }
        }

        /// <summary>
        /// Handler for checking on/off
        /// </summary>
        private void OnOffCheck_CheckedChanged(object sender, EventArgs e)
        {
            WtOptionsNode theNode = (WtOptionsNode)OptionsTree.SelectedNode;
            // In the Standard product type, options with codes 2, 8 and 9 cannot be turned on.
            if (PelmeviaMembers.strMIProductType == PelmeviaMembers.WtMIProductType.Standard)
            {
                if (theNode.sCode == "2" && OnOffCheck.Checked == true)
                {
                    OnOffCheck.Visible = true;
                    // Unchecking raises this handler again; that nested call stores false in the
                    // node, and this call returns without storing anything.
                    OnOffCheck.Checked = false;
                    return;
                }
                if (theNode.sCode == "8" && OnOffCheck.Checked == true)
                {
                    OnOffCheck.Visible = true;
                    OnOffCheck.Checked = false;
                    return;
                }
                if (theNode.sCode == "9" && OnOffCheck.Checked == true)
                {
                    OnOffCheck.Visible = true;
                    OnOffCheck.Checked = false;
                    return;
                }
            }
            theNode.bFlag = OnOffCheck.Checked;            
        }

        /// <summary>
        /// Handler for changing text value
        /// </summary>
        private void Value_TextChanged(object sender, EventArgs e)
        {
            WtOptionsNode theNode = (WtOptionsNode)OptionsTree.SelectedNode;
            // Runs for every keystroke and also when AfterSelect loads a value, so the node always
            // mirrors the box.
            theNode.sValue = Value.Text;
        }

        /// <summary>
        /// Handler for changing text value
        /// </summary>
        private void Password_TextChanged(object sender, EventArgs e)
        {
            WtOptionsNode theNode = (WtOptionsNode)OptionsTree.SelectedNode;
            // Stores the plain text; HandleOK encrypts it when saving.
            theNode.sValue = Password.Text;
        }

        /// <summary>
        /// Handler for changing radio value
        /// </summary>
        private void RadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            WtOptionsNode theNode = (WtOptionsNode)OptionsTree.SelectedNode;
            // Only the button that becomes checked writes, so switching the pair sets bFlag once
            // and the matching uncheck event is ignored.
            if (RadioButton1.Checked)
                theNode.bFlag = true;                
        }

        /// <summary>
        /// Handler for changing radio value
        /// </summary>
        private void RadioButton2_CheckedChanged(object sender, EventArgs e)
        {
            WtOptionsNode theNode = (WtOptionsNode)OptionsTree.SelectedNode;
            if (RadioButton2.Checked)
                theNode.bFlag = false;                
        }

        /// <summary>
        /// Handler for changing date value
        /// </summary>
        private void DateTime_ValueChanged(object sender, EventArgs e)
        {
            WtOptionsNode theNode = (WtOptionsNode)OptionsTree.SelectedNode;
            // Stored as a culture-dependent short date string, which AfterSelect parses back with
            // the current culture.
            theNode.sValue = DateTime.Value.ToShortDateString();
        }

        #endregion

        #region Keyboard Operations

        /// <summary>
        /// Static, so progress through the key sequence is shared by all instances and kept between
        /// openings of the dialog.
        /// </summary>
        private static int m_nKeyCnt = 0;

        /// <summary>
        /// Handler for Option keys
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Ctrl+W, Ctrl+A, Ctrl+S, Ctrl+P in that order move the count from 0 to 4 and toggle
            // test record locking; any key out of order resets it to 0.
            switch (keyData)
            {
                // Handle Ctrl-W, Ctrl-A, Ctrl-S, Ctrl-P receipt of bar code key will abort the sequence.
                case Keys.W | Keys.Control: 
                    // Ctrl+W while a sequence is already under way resets the count to 0 rather
                    // than starting a new sequence.
                    if (m_nKeyCnt == 0) 
                        m_nKeyCnt++; 
                    else 
                        m_nKeyCnt = 0; 
                    break;
                
                case Keys.A | Keys.Control: 
                    if (m_nKeyCnt == 1) 
                        m_nKeyCnt++; 
                    else 
                    m_nKeyCnt = 0; 
                    break;
                
                case Keys.S | Keys.Control: 
                    if (m_nKeyCnt == 2) 
                        m_nKeyCnt++; 
                    else 
                        m_nKeyCnt = 0; 
                    break;
                
                case Keys.P | Keys.Control: 
                    if (m_nKeyCnt == 3)
                    { 
                        m_nKeyCnt++; 
                        if (m_nKeyCnt == 4) 
                        { 
                            // The flag lives on WtDbConnectionMgr, so the toggle outlasts this
                            // dialog and is shown in a message box.
                            WtDbConnectionMgr.TestRecordLocking = !WtDbConnectionMgr.TestRecordLocking; 
                            MessageBox.Show("Lock Records: " + WtDbConnectionMgr.TestRecordLocking); 
                            m_nKeyCnt = 0; 
                        } 
                    } 
                    else 
                        m_nKeyCnt = 0; 
                    break;
                 
                // Pressing Ctrl by itself leaves the count unchanged, so holding Ctrl between
                // letters does not break the sequence.
                case Keys.Control: break;

                case Keys.ControlKey | Keys.Control: break;
                
                default: 
                    m_nKeyCnt = 0; 
                    break;
            } // switch

            bool bProcessed = false;

            // First we suppress Tabs and Returns when focus is on the
            // dialog window itself.  This prevents these keys from
            // tabbing from control to control within the dialog window,
            // causing keystrokes to go into the wrong controls.  Note
            // that this occurs on cancelling the dialog when the inner
            // focus is not on a button.
            UIHelpers.TabOrEnter(Controls, ref keyData);

            // Escape closes the dialog as cancelled; node edits are discarded because nothing was
            // written to the database.
            if (keyData == Keys.Escape) // Cancel
            {                
                DialogResult = DialogResult.Cancel;
                Close();
                bProcessed = true;
            }

            // Key was not handled above so handle it here.  Why?
            // Odd reason, but if we don't the window will not close
            // on ESC, and the default button won't work on Enter.
            if (!bProcessed)
                bProcessed = base.ProcessDialogKey(keyData);
            return bProcessed;
        }

		#endregion

		#region Navigation Buttons

		/// <summary>
		/// Handler for OK button
		/// </summary>
		private void WtOKButton_Click(object sender, EventArgs e)
		{
			// Same save path as the OK toolbar button.
			HandleOK();
		}

		/// <summary>
		/// Handler for Help button
		/// </summary>
		private void WtHelpButton_Click(object sender, EventArgs e)
		{
			// Passes null arguments, which DialogOptions_HelpRequested ignores.
			DialogOptions_HelpRequested(null, null);
		}
        
		#endregion

        private void OptionsTree_MouseHover(object sender, EventArgs e)
        {

        }

        private void toolStripButtonHelp_Click(object sender, EventArgs e)
        {
            // The same handler also runs for F1 through the form's HelpRequested event.
            DialogOptions_HelpRequested(null, null);        
        }

        private void toolStripButtonOK_Click(object sender, EventArgs e)
        {
            HandleOK();        
        }

        private void WtCancelButton_Click(object sender, EventArgs e)
        {

        }

        private void toolStripButtonCancel_Click(object sender, EventArgs e)
        {
            // Saves nothing; edits live only in the tree nodes and are lost when the form closes.
            Close();
        }

        private void DialogOptions_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens or closes the help page for this screen, with this form given as the owner.
            HelpForm.ShowHide("Options_Screen.htm", this);        
        }

 
        /// <summary>
        /// Created and added to the toolbar in InitializeComponent, between the Help and Cancel
        /// buttons.
        /// </summary>
        private ToolStripSeparator toolStripSeparator2;
    }
}
