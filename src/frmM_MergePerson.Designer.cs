namespace BririMex
{
    partial class frmM_MergePerson
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListBox lboChangedFields;
        private System.Windows.Forms.ListBox lboPersonReceivingName;
        private System.Windows.Forms.ListBox lboPersonSourceName;
        private System.Windows.Forms.Button btnExitApplicationPanelSelectName;
        private System.Windows.Forms.CheckedListBox lboPersonReceivingDifferences;
        private System.Windows.Forms.CheckedListBox lboPersonSourceDifferences;
        private System.Windows.Forms.Button btnFinishMerge;
        private System.Windows.Forms.Label lblSourcePersonRecords;
        private System.Windows.Forms.Label lblReceivingPersonRecords;
        private System.Windows.Forms.Panel pnlResolveDifferences;
        private System.Windows.Forms.Panel pnlSelectDuplicate;
        private System.Windows.Forms.Button btnCloseApplicationPanel2;
        private System.Windows.Forms.Button btnGoBack;
        private System.Windows.Forms.Label lblSelectSourcePersonInfo;
        private System.Windows.Forms.Label lblSelectReceivingNameInfo;
        private System.Windows.Forms.Label lblPanelTitleSelectName;
        private System.Windows.Forms.Button btnContinuetoResolveDifferences;
        private System.Windows.Forms.Label lblResolveDifferencesInstructions;
        private System.Windows.Forms.Label lblPanelTitleResolveDifferences;
        private System.Windows.Forms.CheckBox chkMissingPerson;
        private System.Windows.Forms.Label lblPersontokeep;
        private System.Windows.Forms.Label lblPersonToCombine;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.ImageList imageList1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmM_MergePerson));
            this.btnExitApplicationPanelSelectName = new System.Windows.Forms.Button();
            this.lboPersonReceivingName = new System.Windows.Forms.ListBox();
            this.lboPersonSourceName = new System.Windows.Forms.ListBox();
            this.lboChangedFields = new System.Windows.Forms.ListBox();
            this.lblReceivingPersonRecords = new System.Windows.Forms.Label();
            this.lblSourcePersonRecords = new System.Windows.Forms.Label();
            this.lboPersonReceivingDifferences = new System.Windows.Forms.CheckedListBox();
            this.lboPersonSourceDifferences = new System.Windows.Forms.CheckedListBox();
            this.btnFinishMerge = new System.Windows.Forms.Button();
            this.pnlResolveDifferences = new System.Windows.Forms.Panel();
            this.lblResolveDifferencesInstructions = new System.Windows.Forms.Label();
            this.lblPanelTitleResolveDifferences = new System.Windows.Forms.Label();
            this.btnCloseApplicationPanel2 = new System.Windows.Forms.Button();
            this.btnGoBack = new System.Windows.Forms.Button();
            this.lblPersontokeep = new System.Windows.Forms.Label();
            this.lblPersonToCombine = new System.Windows.Forms.Label();
            this.pnlSelectDuplicate = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.chkMissingPerson = new System.Windows.Forms.CheckBox();
            this.lblPanelTitleSelectName = new System.Windows.Forms.Label();
            this.btnContinuetoResolveDifferences = new System.Windows.Forms.Button();
            this.lblSelectSourcePersonInfo = new System.Windows.Forms.Label();
            this.lblSelectReceivingNameInfo = new System.Windows.Forms.Label();
            this.pnlResolveDifferences.SuspendLayout();
            this.pnlSelectDuplicate.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnExitApplicationPanelSelectName
            // 
            this.btnExitApplicationPanelSelectName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExitApplicationPanelSelectName.BackColor = System.Drawing.Color.Transparent;
            this.btnExitApplicationPanelSelectName.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnExitApplicationPanelSelectName.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnExitApplicationPanelSelectName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExitApplicationPanelSelectName.Location = new System.Drawing.Point(705, 60);
            this.btnExitApplicationPanelSelectName.Name = "btnExitApplicationPanelSelectName";
            this.btnExitApplicationPanelSelectName.Size = new System.Drawing.Size(112, 36);
            this.btnExitApplicationPanelSelectName.TabIndex = 3;
            this.btnExitApplicationPanelSelectName.Text = "Cancel";
            this.btnExitApplicationPanelSelectName.UseVisualStyleBackColor = false;
            this.btnExitApplicationPanelSelectName.Click += new System.EventHandler(this.btnExitApplication_Click);
            // 
            // lboPersonReceivingName
            // 
            this.lboPersonReceivingName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lboPersonReceivingName.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lboPersonReceivingName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lboPersonReceivingName.Enabled = false;
            this.lboPersonReceivingName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lboPersonReceivingName.FormattingEnabled = true;
            this.lboPersonReceivingName.ItemHeight = 16;
            this.lboPersonReceivingName.Location = new System.Drawing.Point(383, 97);
            this.lboPersonReceivingName.Name = "lboPersonReceivingName";
            this.lboPersonReceivingName.Size = new System.Drawing.Size(299, 450);
            this.lboPersonReceivingName.TabIndex = 1;
            this.lboPersonReceivingName.SelectedIndexChanged += new System.EventHandler(this.lboPersonReceivingName_SelectedIndexChanged);
            // 
            // lboPersonSourceName
            // 
            this.lboPersonSourceName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lboPersonSourceName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lboPersonSourceName.FormattingEnabled = true;
            this.lboPersonSourceName.ItemHeight = 16;
            this.lboPersonSourceName.Location = new System.Drawing.Point(30, 97);
            this.lboPersonSourceName.Name = "lboPersonSourceName";
            this.lboPersonSourceName.Size = new System.Drawing.Size(299, 450);
            this.lboPersonSourceName.TabIndex = 0;
            this.lboPersonSourceName.SelectedIndexChanged += new System.EventHandler(this.lboPersonSourceName_SelectedIndexChanged);
            // 
            // lboChangedFields
            // 
            this.lboChangedFields.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lboChangedFields.FormattingEnabled = true;
            this.lboChangedFields.HorizontalScrollbar = true;
            this.lboChangedFields.Location = new System.Drawing.Point(370, 3);
            this.lboChangedFields.Name = "lboChangedFields";
            this.lboChangedFields.Size = new System.Drawing.Size(336, 69);
            this.lboChangedFields.TabIndex = 35;
            this.lboChangedFields.TabStop = false;
            this.lboChangedFields.Visible = false;
            // 
            // lblReceivingPersonRecords
            // 
            this.lblReceivingPersonRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblReceivingPersonRecords.AutoSize = true;
            this.lblReceivingPersonRecords.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReceivingPersonRecords.Location = new System.Drawing.Point(382, 95);
            this.lblReceivingPersonRecords.Name = "lblReceivingPersonRecords";
            this.lblReceivingPersonRecords.Size = new System.Drawing.Size(96, 13);
            this.lblReceivingPersonRecords.TabIndex = 4;
            this.lblReceivingPersonRecords.Text = "Person 2's Name";
            // 
            // lblSourcePersonRecords
            // 
            this.lblSourcePersonRecords.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSourcePersonRecords.AutoSize = true;
            this.lblSourcePersonRecords.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSourcePersonRecords.Location = new System.Drawing.Point(29, 95);
            this.lblSourcePersonRecords.Name = "lblSourcePersonRecords";
            this.lblSourcePersonRecords.Size = new System.Drawing.Size(96, 13);
            this.lblSourcePersonRecords.TabIndex = 3;
            this.lblSourcePersonRecords.Text = "Person 1's Name";
            // 
            // lboPersonReceivingDifferences
            // 
            this.lboPersonReceivingDifferences.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lboPersonReceivingDifferences.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lboPersonReceivingDifferences.CheckOnClick = true;
            this.lboPersonReceivingDifferences.Location = new System.Drawing.Point(383, 109);
            this.lboPersonReceivingDifferences.Name = "lboPersonReceivingDifferences";
            this.lboPersonReceivingDifferences.Size = new System.Drawing.Size(299, 444);
            this.lboPersonReceivingDifferences.TabIndex = 1;
            this.lboPersonReceivingDifferences.TabStop = false;
            this.lboPersonReceivingDifferences.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lboPersonReceivingDifferences_ItemCheck);
            // 
            // lboPersonSourceDifferences
            // 
            this.lboPersonSourceDifferences.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lboPersonSourceDifferences.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lboPersonSourceDifferences.CheckOnClick = true;
            this.lboPersonSourceDifferences.FormattingEnabled = true;
            this.lboPersonSourceDifferences.Location = new System.Drawing.Point(30, 109);
            this.lboPersonSourceDifferences.Name = "lboPersonSourceDifferences";
            this.lboPersonSourceDifferences.Size = new System.Drawing.Size(299, 444);
            this.lboPersonSourceDifferences.TabIndex = 0;
            this.lboPersonSourceDifferences.TabStop = false;
            this.lboPersonSourceDifferences.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lboPersonSourceDifferences_ItemCheck);
            // 
            // btnFinishMerge
            // 
            this.btnFinishMerge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFinishMerge.BackColor = System.Drawing.Color.Transparent;
            this.btnFinishMerge.Enabled = false;
            this.btnFinishMerge.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnFinishMerge.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnFinishMerge.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFinishMerge.Location = new System.Drawing.Point(705, 108);
            this.btnFinishMerge.Name = "btnFinishMerge";
            this.btnFinishMerge.Size = new System.Drawing.Size(112, 36);
            this.btnFinishMerge.TabIndex = 4;
            this.btnFinishMerge.TabStop = false;
            this.btnFinishMerge.Text = "&Apply";
            this.btnFinishMerge.UseVisualStyleBackColor = false;
            this.btnFinishMerge.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // pnlResolveDifferences
            // 
            this.pnlResolveDifferences.BackColor = System.Drawing.Color.MintCream;
            this.pnlResolveDifferences.Controls.Add(this.lblResolveDifferencesInstructions);
            this.pnlResolveDifferences.Controls.Add(this.lblPanelTitleResolveDifferences);
            this.pnlResolveDifferences.Controls.Add(this.btnCloseApplicationPanel2);
            this.pnlResolveDifferences.Controls.Add(this.btnFinishMerge);
            this.pnlResolveDifferences.Controls.Add(this.lboPersonReceivingDifferences);
            this.pnlResolveDifferences.Controls.Add(this.btnGoBack);
            this.pnlResolveDifferences.Controls.Add(this.lboPersonSourceDifferences);
            this.pnlResolveDifferences.Controls.Add(this.lblSourcePersonRecords);
            this.pnlResolveDifferences.Controls.Add(this.lblReceivingPersonRecords);
            this.pnlResolveDifferences.Controls.Add(this.lblPersontokeep);
            this.pnlResolveDifferences.Controls.Add(this.lblPersonToCombine);
            this.pnlResolveDifferences.Controls.Add(this.lboChangedFields);
            this.pnlResolveDifferences.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlResolveDifferences.Location = new System.Drawing.Point(0, 0);
            this.pnlResolveDifferences.Name = "pnlResolveDifferences";
            this.pnlResolveDifferences.Size = new System.Drawing.Size(830, 571);
            this.pnlResolveDifferences.TabIndex = 10;
            // 
            // lblResolveDifferencesInstructions
            // 
            this.lblResolveDifferencesInstructions.AutoSize = true;
            this.lblResolveDifferencesInstructions.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResolveDifferencesInstructions.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblResolveDifferencesInstructions.Location = new System.Drawing.Point(17, 44);
            this.lblResolveDifferencesInstructions.Name = "lblResolveDifferencesInstructions";
            this.lblResolveDifferencesInstructions.Size = new System.Drawing.Size(365, 18);
            this.lblResolveDifferencesInstructions.TabIndex = 44;
            this.lblResolveDifferencesInstructions.Text = "Check the boxes with the most-correct information";
            // 
            // lblPanelTitleResolveDifferences
            // 
            this.lblPanelTitleResolveDifferences.AutoSize = true;
            this.lblPanelTitleResolveDifferences.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPanelTitleResolveDifferences.ForeColor = System.Drawing.Color.DarkRed;
            this.lblPanelTitleResolveDifferences.Location = new System.Drawing.Point(15, 13);
            this.lblPanelTitleResolveDifferences.Name = "lblPanelTitleResolveDifferences";
            this.lblPanelTitleResolveDifferences.Size = new System.Drawing.Size(235, 24);
            this.lblPanelTitleResolveDifferences.TabIndex = 43;
            this.lblPanelTitleResolveDifferences.Text = "Conflicting information...";
            // 
            // btnCloseApplicationPanel2
            // 
            this.btnCloseApplicationPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCloseApplicationPanel2.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseApplicationPanel2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCloseApplicationPanel2.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnCloseApplicationPanel2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnCloseApplicationPanel2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCloseApplicationPanel2.Location = new System.Drawing.Point(705, 60);
            this.btnCloseApplicationPanel2.Name = "btnCloseApplicationPanel2";
            this.btnCloseApplicationPanel2.Size = new System.Drawing.Size(112, 36);
            this.btnCloseApplicationPanel2.TabIndex = 3;
            this.btnCloseApplicationPanel2.TabStop = false;
            this.btnCloseApplicationPanel2.Text = "Cancel";
            this.btnCloseApplicationPanel2.UseVisualStyleBackColor = false;
            this.btnCloseApplicationPanel2.Click += new System.EventHandler(this.btnCloseApplicationPanel2_Click);
            // 
            // btnGoBack
            // 
            this.btnGoBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGoBack.BackColor = System.Drawing.Color.Transparent;
            this.btnGoBack.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnGoBack.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnGoBack.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnGoBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGoBack.Location = new System.Drawing.Point(705, 13);
            this.btnGoBack.Name = "btnGoBack";
            this.btnGoBack.Size = new System.Drawing.Size(112, 36);
            this.btnGoBack.TabIndex = 2;
            this.btnGoBack.TabStop = false;
            this.btnGoBack.Text = "&Back";
            this.btnGoBack.UseVisualStyleBackColor = false;
            this.btnGoBack.Click += new System.EventHandler(this.btnGoBack_Click);
            // 
            // lblPersontokeep
            // 
            this.lblPersontokeep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPersontokeep.AutoSize = true;
            this.lblPersontokeep.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPersontokeep.Location = new System.Drawing.Point(481, 78);
            this.lblPersontokeep.Name = "lblPersontokeep";
            this.lblPersontokeep.Size = new System.Drawing.Size(103, 16);
            this.lblPersontokeep.TabIndex = 46;
            this.lblPersontokeep.Text = "Person to keep";
            this.lblPersontokeep.UseMnemonic = false;
            // 
            // lblPersonToCombine
            // 
            this.lblPersonToCombine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPersonToCombine.AutoSize = true;
            this.lblPersonToCombine.Font = new System.Drawing.Font("Arial", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPersonToCombine.Location = new System.Drawing.Point(103, 78);
            this.lblPersonToCombine.Name = "lblPersonToCombine";
            this.lblPersonToCombine.Size = new System.Drawing.Size(127, 16);
            this.lblPersonToCombine.TabIndex = 45;
            this.lblPersonToCombine.Text = "Person to combine";
            this.lblPersonToCombine.UseMnemonic = false;
            // 
            // pnlSelectDuplicate
            // 
            this.pnlSelectDuplicate.BackColor = System.Drawing.Color.MintCream;
            this.pnlSelectDuplicate.Controls.Add(this.btnHelp);
            this.pnlSelectDuplicate.Controls.Add(this.chkMissingPerson);
            this.pnlSelectDuplicate.Controls.Add(this.lblPanelTitleSelectName);
            this.pnlSelectDuplicate.Controls.Add(this.btnContinuetoResolveDifferences);
            this.pnlSelectDuplicate.Controls.Add(this.btnExitApplicationPanelSelectName);
            this.pnlSelectDuplicate.Controls.Add(this.lboPersonSourceName);
            this.pnlSelectDuplicate.Controls.Add(this.lboPersonReceivingName);
            this.pnlSelectDuplicate.Controls.Add(this.lblSelectSourcePersonInfo);
            this.pnlSelectDuplicate.Controls.Add(this.lblSelectReceivingNameInfo);
            this.pnlSelectDuplicate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlSelectDuplicate.Location = new System.Drawing.Point(0, 0);
            this.pnlSelectDuplicate.Name = "pnlSelectDuplicate";
            this.pnlSelectDuplicate.Size = new System.Drawing.Size(830, 571);
            this.pnlSelectDuplicate.TabIndex = 1;
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.btnHelp.ForeColor = System.Drawing.Color.Black;
            this.btnHelp.ImageIndex = 0;
            this.btnHelp.ImageList = this.imageList1;
            this.btnHelp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnHelp.Location = new System.Drawing.Point(742, 112);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(32, 32);
            this.btnHelp.TabIndex = 4;
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList1.Images.SetKeyName(0, "StatusHelp_16x_24.bmp");
            // 
            // chkMissingPerson
            // 
            this.chkMissingPerson.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chkMissingPerson.AutoSize = true;
            this.chkMissingPerson.BackColor = System.Drawing.Color.Transparent;
            this.chkMissingPerson.Enabled = false;
            this.chkMissingPerson.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkMissingPerson.Location = new System.Drawing.Point(694, 533);
            this.chkMissingPerson.Name = "chkMissingPerson";
            this.chkMissingPerson.Size = new System.Drawing.Size(123, 20);
            this.chkMissingPerson.TabIndex = 4;
            this.chkMissingPerson.Text = " Show all people";
            this.chkMissingPerson.UseVisualStyleBackColor = false;
            this.chkMissingPerson.CheckedChanged += new System.EventHandler(this.chkMissingPerson_CheckedChanged);
            // 
            // lblPanelTitleSelectName
            // 
            this.lblPanelTitleSelectName.AutoSize = true;
            this.lblPanelTitleSelectName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPanelTitleSelectName.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblPanelTitleSelectName.Location = new System.Drawing.Point(15, 13);
            this.lblPanelTitleSelectName.Name = "lblPanelTitleSelectName";
            this.lblPanelTitleSelectName.Size = new System.Drawing.Size(203, 24);
            this.lblPanelTitleSelectName.TabIndex = 100;
            this.lblPanelTitleSelectName.Text = "Combine two people";
            // 
            // btnContinuetoResolveDifferences
            // 
            this.btnContinuetoResolveDifferences.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnContinuetoResolveDifferences.BackColor = System.Drawing.Color.Transparent;
            this.btnContinuetoResolveDifferences.Enabled = false;
            this.btnContinuetoResolveDifferences.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnContinuetoResolveDifferences.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnContinuetoResolveDifferences.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnContinuetoResolveDifferences.Location = new System.Drawing.Point(705, 13);
            this.btnContinuetoResolveDifferences.Name = "btnContinuetoResolveDifferences";
            this.btnContinuetoResolveDifferences.Size = new System.Drawing.Size(112, 36);
            this.btnContinuetoResolveDifferences.TabIndex = 2;
            this.btnContinuetoResolveDifferences.Text = "&OK";
            this.btnContinuetoResolveDifferences.UseVisualStyleBackColor = false;
            this.btnContinuetoResolveDifferences.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // lblSelectSourcePersonInfo
            // 
            this.lblSelectSourcePersonInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSelectSourcePersonInfo.AutoSize = true;
            this.lblSelectSourcePersonInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectSourcePersonInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSelectSourcePersonInfo.Location = new System.Drawing.Point(69, 70);
            this.lblSelectSourcePersonInfo.Name = "lblSelectSourcePersonInfo";
            this.lblSelectSourcePersonInfo.Size = new System.Drawing.Size(215, 18);
            this.lblSelectSourcePersonInfo.TabIndex = 100;
            this.lblSelectSourcePersonInfo.Text = "Select a person to combine";
            // 
            // lblSelectReceivingNameInfo
            // 
            this.lblSelectReceivingNameInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSelectReceivingNameInfo.AutoSize = true;
            this.lblSelectReceivingNameInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectReceivingNameInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblSelectReceivingNameInfo.Location = new System.Drawing.Point(436, 70);
            this.lblSelectReceivingNameInfo.Name = "lblSelectReceivingNameInfo";
            this.lblSelectReceivingNameInfo.Size = new System.Drawing.Size(187, 18);
            this.lblSelectReceivingNameInfo.TabIndex = 100;
            this.lblSelectReceivingNameInfo.Text = "Select a person to keep";
            // 
            // frmM_MergePerson
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.MintCream;
            this.CancelButton = this.btnCloseApplicationPanel2;
            this.ClientSize = new System.Drawing.Size(830, 567);
            this.ControlBox = false;
            this.Controls.Add(this.pnlSelectDuplicate);
            this.Controls.Add(this.pnlResolveDifferences);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmM_MergePerson";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Membership Utility - Combine 2 People";
            this.Shown += new System.EventHandler(this.sanityCheckBeforeUtilityExecutionEvent);
            this.pnlResolveDifferences.ResumeLayout(false);
            this.pnlResolveDifferences.PerformLayout();
            this.pnlSelectDuplicate.ResumeLayout(false);
            this.pnlSelectDuplicate.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
