namespace ConfigEditor
{
    partial class Default
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.radMenu1 = new Telerik.WinControls.UI.RadMenu();
            this.miFile = new Telerik.WinControls.UI.RadMenuItem();
            this.miOpen = new Telerik.WinControls.UI.RadMenuItem();
            this.miSave = new Telerik.WinControls.UI.RadMenuItem();
            this.miActions = new Telerik.WinControls.UI.RadMenuItem();
            this.miPing = new Telerik.WinControls.UI.RadMenuItem();
            this.miFormatSQL = new Telerik.WinControls.UI.RadMenuItem();
            this.miVerifySQLConnectionString = new Telerik.WinControls.UI.RadMenuItem();
            this.miVerifyUNCPath = new Telerik.WinControls.UI.RadMenuItem();
            this.miVerifyURL = new Telerik.WinControls.UI.RadMenuItem();
            this.miSetEncryptedPassword = new Telerik.WinControls.UI.RadMenuItem();
            this.miHelp = new Telerik.WinControls.UI.RadMenuItem();
            this.miAbout = new Telerik.WinControls.UI.RadMenuItem();
            this.lblConfigFile = new Telerik.WinControls.UI.RadLabel();
            this.btnOpen = new Telerik.WinControls.UI.RadButton();
            this.btnSaveFile = new Telerik.WinControls.UI.RadButton();
            this.btnClose = new Telerik.WinControls.UI.RadButton();
            this.radSplitContainer1 = new Telerik.WinControls.UI.RadSplitContainer();
            this.splitPanel1 = new Telerik.WinControls.UI.SplitPanel();
            this.radPageView = new Telerik.WinControls.UI.RadPageView();
            this.splitPanel2 = new Telerik.WinControls.UI.SplitPanel();
            this.tbValue = new Telerik.WinControls.UI.RadTextBox();
            this.btnSaveValue = new Telerik.WinControls.UI.RadButton();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.radStatusStrip1 = new Telerik.WinControls.UI.RadStatusStrip();
            this.lblMessage = new Telerik.WinControls.UI.RadLabelElement();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.radMenu1.SuspendLayout();
            this.radSplitContainer1.SuspendLayout();
            this.splitPanel1.SuspendLayout();
            this.splitPanel2.SuspendLayout();
            this.radStatusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radMenu1
            // 
            this.radMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miFile,
            this.miActions,
            this.miHelp});
            this.radMenu1.Location = new System.Drawing.Point(0, 0);
            this.radMenu1.Name = "radMenu1";
            this.radMenu1.Size = new System.Drawing.Size(800, 24);
            this.radMenu1.TabIndex = 0;
            // 
            // miFile
            // 
            this.miFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miOpen,
            this.miSave});
            this.miFile.Name = "miFile";
            this.miFile.Text = "&File";
            // 
            // miOpen
            // 
            this.miOpen.Name = "miOpen";
            this.miOpen.Text = "&Open...";
            this.miOpen.Click += new System.EventHandler(this.miOpen_Click);
            // 
            // miSave
            // 
            this.miSave.Name = "miSave";
            this.miSave.Text = "&Save";
            this.miSave.Click += new System.EventHandler(this.miSave_Click);
            // 
            // miActions
            // 
            this.miActions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miPing,
            this.miFormatSQL,
            this.miVerifySQLConnectionString,
            this.miVerifyUNCPath,
            this.miVerifyURL,
            this.miSetEncryptedPassword});
            this.miActions.Name = "miActions";
            this.miActions.Text = "&Actions";
            // 
            // miPing
            // 
            this.miPing.Name = "miPing";
            this.miPing.Text = "Ping";
            this.miPing.Click += new System.EventHandler(this.miPing_Click);
            // 
            // miFormatSQL
            // 
            this.miFormatSQL.Name = "miFormatSQL";
            this.miFormatSQL.Text = "Format SQL";
            this.miFormatSQL.Click += new System.EventHandler(this.miFormatSQL_Click);
            // 
            // miVerifySQLConnectionString
            // 
            this.miVerifySQLConnectionString.Name = "miVerifySQLConnectionString";
            this.miVerifySQLConnectionString.Text = "Verify SQL connection string";
            this.miVerifySQLConnectionString.Click += new System.EventHandler(this.miVerifySQLConnectionString_Click);
            // 
            // miVerifyUNCPath
            // 
            this.miVerifyUNCPath.Name = "miVerifyUNCPath";
            this.miVerifyUNCPath.Text = "Verify UNC path";
            this.miVerifyUNCPath.Click += new System.EventHandler(this.miVerifyUNCPath_Click);
            // 
            // miVerifyURL
            // 
            this.miVerifyURL.Name = "miVerifyURL";
            this.miVerifyURL.Text = "Verify URL";
            this.miVerifyURL.Click += new System.EventHandler(this.miVerifyURL_Click);
            // 
            // miSetEncryptedPassword
            // 
            this.miSetEncryptedPassword.Name = "miSetEncryptedPassword";
            this.miSetEncryptedPassword.Text = "Set encrypted password...";
            this.miSetEncryptedPassword.Click += new System.EventHandler(this.miSetEncryptedPassword_Click);
            // 
            // miHelp
            // 
            this.miHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAbout});
            this.miHelp.Name = "miHelp";
            this.miHelp.Text = "&Help";
            // 
            // miAbout
            // 
            this.miAbout.Name = "miAbout";
            this.miAbout.Text = "&About...";
            this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
            // 
            // lblConfigFile
            // 
            this.lblConfigFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblConfigFile.AutoEllipsis = true;
            this.lblConfigFile.Location = new System.Drawing.Point(12, 36);
            this.lblConfigFile.Name = "lblConfigFile";
            this.lblConfigFile.Size = new System.Drawing.Size(506, 20);
            this.lblConfigFile.TabIndex = 1;
            // 
            // btnOpen
            // 
            this.btnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpen.Location = new System.Drawing.Point(524, 31);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(84, 28);
            this.btnOpen.TabIndex = 2;
            this.btnOpen.Text = "Open";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnSaveFile
            // 
            this.btnSaveFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveFile.Enabled = false;
            this.btnSaveFile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveFile.Location = new System.Drawing.Point(614, 31);
            this.btnSaveFile.Name = "btnSaveFile";
            this.btnSaveFile.Size = new System.Drawing.Size(84, 28);
            this.btnSaveFile.TabIndex = 3;
            this.btnSaveFile.Text = "Save";
            this.btnSaveFile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSaveFile.Click += new System.EventHandler(this.btnSaveFile_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(704, 31);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(84, 28);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // radSplitContainer1
            // 
            this.radSplitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radSplitContainer1.Controls.Add(this.splitPanel1, 0, 0);
            this.radSplitContainer1.Controls.Add(this.splitPanel2, 1, 0);
            this.radSplitContainer1.Location = new System.Drawing.Point(12, 65);
            this.radSplitContainer1.Name = "radSplitContainer1";
            this.radSplitContainer1.Size = new System.Drawing.Size(776, 481);
            this.radSplitContainer1.TabIndex = 5;
            // 
            // splitPanel1
            // 
            this.splitPanel1.Controls.Add(this.radPageView);
            this.splitPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPanel1.Name = "splitPanel1";
            // 
            // radPageView
            // 
            this.radPageView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPageView.Name = "radPageView";
            this.radPageView.TabIndex = 0;
            // 
            // splitPanel2
            // 
            this.splitPanel2.Controls.Add(this.tbValue);
            this.splitPanel2.Controls.Add(this.btnSaveValue);
            this.splitPanel2.Controls.Add(this.radLabel1);
            this.splitPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPanel2.Name = "splitPanel2";
            // 
            // tbValue
            // 
            this.tbValue.AcceptsReturn = true;
            this.tbValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbValue.Enabled = false;
            this.tbValue.Multiline = true;
            this.tbValue.Name = "tbValue";
            this.tbValue.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbValue.TabIndex = 1;
            this.tbValue.WordWrap = false;
            this.tbValue.TextChanged += new System.EventHandler(this.tbValue_TextChanged);
            // 
            // btnSaveValue
            // 
            this.btnSaveValue.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnSaveValue.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveValue.Name = "btnSaveValue";
            this.btnSaveValue.Size = new System.Drawing.Size(100, 28);
            this.btnSaveValue.TabIndex = 2;
            this.btnSaveValue.Text = "Apply value";
            this.btnSaveValue.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSaveValue.Click += new System.EventHandler(this.btnSaveValue_Click);
            // 
            // radLabel1
            // 
            this.radLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(100, 20);
            this.radLabel1.TabIndex = 0;
            this.radLabel1.Text = "Value:";
            // 
            // radStatusStrip1
            // 
            this.radStatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblMessage});
            this.radStatusStrip1.Location = new System.Drawing.Point(0, 552);
            this.radStatusStrip1.Name = "radStatusStrip1";
            this.radStatusStrip1.Size = new System.Drawing.Size(800, 24);
            this.radStatusStrip1.TabIndex = 6;
            // 
            // lblMessage
            // 
            this.lblMessage.Name = "lblMessage";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Configuration files (*.config)|*.config|All files (*.*)|*.*";
            this.openFileDialog1.Title = "Open configuration file";
            // 
            // Default
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 576);
            this.Controls.Add(this.radSplitContainer1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSaveFile);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.lblConfigFile);
            this.Controls.Add(this.radStatusStrip1);
            this.Controls.Add(this.radMenu1);
            this.MainMenuStrip = this.radMenu1;
            this.Name = "Default";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ConfigEditor";
            this.Load += new System.EventHandler(this.Default_Load);
            this.radMenu1.ResumeLayout(false);
            this.radMenu1.PerformLayout();
            this.radSplitContainer1.ResumeLayout(false);
            this.splitPanel1.ResumeLayout(false);
            this.splitPanel2.ResumeLayout(false);
            this.splitPanel2.PerformLayout();
            this.radStatusStrip1.ResumeLayout(false);
            this.radStatusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
