namespace BririMex
{
    partial class frmSubgroupDynamicAddEdit
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSubgroupDynamicAddEdit));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnSave = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblSubgroupDescription = new System.Windows.Forms.Label();
            this.txtSubgroupDescription = new System.Windows.Forms.TextBox();
            this.lblSubgroupName = new System.Windows.Forms.Label();
            this.txtSubgroupName = new System.Windows.Forms.TextBox();
            this.lblSubgroupCategory = new System.Windows.Forms.Label();
            this.grdCriteria = new System.Windows.Forms.DataGridView();
            this.pnlCommands = new System.Windows.Forms.Panel();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.pnlDisplaySubgroup = new System.Windows.Forms.Panel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.lblCriteriaCaption = new System.Windows.Forms.Label();
            this.cboSubgroupCategory = new BririMex.ctlSSComboBox();
            this.pnlDisplayDetail = new System.Windows.Forms.Panel();
            this.lboSubgroupFields = new System.Windows.Forms.ListBox();
            this.lboOperator = new System.Windows.Forms.ListBox();
            this.lboFieldCategory = new System.Windows.Forms.ListBox();
            this.lblFieldListCaption = new System.Windows.Forms.Label();
            this.lblFieldCategoryCaption = new System.Windows.Forms.Label();
            this.pnlFind = new System.Windows.Forms.Panel();
            this.btnDetailCancel = new System.Windows.Forms.Button();
            this.btnDetailContinue = new System.Windows.Forms.Button();
            this.pnlSearchForThisValue = new System.Windows.Forms.Panel();
            this.pnlSearchForTextMultiple = new System.Windows.Forms.Panel();
            this.lboText1 = new System.Windows.Forms.CheckedListBox();
            this.lblSearchForTextMultiple = new System.Windows.Forms.Label();
            this.pnlSearchForText = new System.Windows.Forms.Panel();
            this.cboText2 = new System.Windows.Forms.ComboBox();
            this.cboText1 = new System.Windows.Forms.ComboBox();
            this.pnlSearchForMoney = new System.Windows.Forms.Panel();
            this.txtMoney2 = new System.Windows.Forms.TextBox();
            this.txtMoney1 = new System.Windows.Forms.TextBox();
            this.pnlSearchForMonth = new System.Windows.Forms.Panel();
            this.cboMonth2 = new System.Windows.Forms.ComboBox();
            this.cboMonth1 = new System.Windows.Forms.ComboBox();
            this.pnlSearchForNumber = new System.Windows.Forms.Panel();
            this.txtNumber2 = new System.Windows.Forms.TextBox();
            this.txtNumber1 = new System.Windows.Forms.TextBox();
            this.pnlSearchForKeyValuePair = new System.Windows.Forms.Panel();
            this.cboKeyValue2 = new System.Windows.Forms.ComboBox();
            this.cboKeyValue1 = new System.Windows.Forms.ComboBox();
            this.pnlSearchForBool = new System.Windows.Forms.Panel();
            this.rdoBoolYes = new System.Windows.Forms.RadioButton();
            this.rdoBoolNo = new System.Windows.Forms.RadioButton();
            this.lblAnd = new System.Windows.Forms.Label();
            this.lblSelectedOperator = new System.Windows.Forms.Label();
            this.pnlSearchForDate = new System.Windows.Forms.Panel();
            this.txtDate2 = new BririMex.ctlSSDateBox();
            this.txtDate1 = new BririMex.ctlSSDateBox();
            this.btnSpecialDate1YearAgo = new System.Windows.Forms.Button();
            this.btnSpecialDate6MthsAgo = new System.Windows.Forms.Button();
            this.btnSpecialDate3MthsAgo = new System.Windows.Forms.Button();
            this.btnSpecialDateLOY = new System.Windows.Forms.Button();
            this.btnSpecialDateFOY = new System.Windows.Forms.Button();
            this.btnSpecialDateLOM = new System.Windows.Forms.Button();
            this.btnSpecialDateFOM = new System.Windows.Forms.Button();
            this.btnSpecialDateToday = new System.Windows.Forms.Button();
            this.lblSearchForThisValue = new System.Windows.Forms.Label();
            this.lblSelectedField = new System.Windows.Forms.Label();
            this.lblSearchThisField = new System.Windows.Forms.Label();
            this.lblFind = new System.Windows.Forms.Label();
            this.lblOperatorCaption = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grdCriteria)).BeginInit();
            this.pnlCommands.SuspendLayout();
            this.pnlDisplaySubgroup.SuspendLayout();
            this.pnlDisplayDetail.SuspendLayout();
            this.pnlFind.SuspendLayout();
            this.pnlSearchForThisValue.SuspendLayout();
            this.pnlSearchForTextMultiple.SuspendLayout();
            this.pnlSearchForText.SuspendLayout();
            this.pnlSearchForMoney.SuspendLayout();
            this.pnlSearchForMonth.SuspendLayout();
            this.pnlSearchForNumber.SuspendLayout();
            this.pnlSearchForKeyValuePair.SuspendLayout();
            this.pnlSearchForBool.SuspendLayout();
            this.pnlSearchForDate.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSave.ForeColor = System.Drawing.Color.Black;
            this.btnSave.ImageList = this.imageList1;
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList1.Images.SetKeyName(0, "Save_16x_24.bmp");
            this.imageList1.Images.SetKeyName(1, "StatusHelp_16x_24.bmp");
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblSubgroupDescription
            // 
            resources.ApplyResources(this.lblSubgroupDescription, "lblSubgroupDescription");
            this.lblSubgroupDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblSubgroupDescription.Name = "lblSubgroupDescription";
            // 
            // txtSubgroupDescription
            // 
            this.txtSubgroupDescription.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtSubgroupDescription, "txtSubgroupDescription");
            this.txtSubgroupDescription.ForeColor = System.Drawing.Color.Black;
            this.txtSubgroupDescription.Name = "txtSubgroupDescription";
            this.txtSubgroupDescription.TextChanged += new System.EventHandler(this.txtSubgroupDescription_TextChanged);
            // 
            // lblSubgroupName
            // 
            resources.ApplyResources(this.lblSubgroupName, "lblSubgroupName");
            this.lblSubgroupName.BackColor = System.Drawing.Color.Transparent;
            this.lblSubgroupName.ForeColor = System.Drawing.Color.Blue;
            this.lblSubgroupName.Name = "lblSubgroupName";
            // 
            // txtSubgroupName
            // 
            this.txtSubgroupName.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.txtSubgroupName, "txtSubgroupName");
            this.txtSubgroupName.ForeColor = System.Drawing.Color.Black;
            this.txtSubgroupName.Name = "txtSubgroupName";
            this.txtSubgroupName.TextChanged += new System.EventHandler(this.txtSubgroupName_TextChanged);
            this.txtSubgroupName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSubgroupName_KeyPress);
            // 
            // lblSubgroupCategory
            // 
            resources.ApplyResources(this.lblSubgroupCategory, "lblSubgroupCategory");
            this.lblSubgroupCategory.BackColor = System.Drawing.Color.Transparent;
            this.lblSubgroupCategory.ForeColor = System.Drawing.Color.Black;
            this.lblSubgroupCategory.Name = "lblSubgroupCategory";
            // 
            // grdCriteria
            // 
            this.grdCriteria.AllowUserToAddRows = false;
            this.grdCriteria.AllowUserToDeleteRows = false;
            this.grdCriteria.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.grdCriteria.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdCriteria.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.grdCriteria, "grdCriteria");
            this.grdCriteria.MultiSelect = false;
            this.grdCriteria.Name = "grdCriteria";
            this.grdCriteria.ReadOnly = true;
            this.grdCriteria.RowHeadersVisible = false;
            this.grdCriteria.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdCriteria.ShowCellErrors = false;
            this.grdCriteria.ShowCellToolTips = false;
            this.grdCriteria.ShowEditingIcon = false;
            this.grdCriteria.ShowRowErrors = false;
            this.grdCriteria.StandardTab = true;
            this.grdCriteria.DoubleClick += new System.EventHandler(this.grdCriteria_DoubleClick);
            // 
            // pnlCommands
            // 
            this.pnlCommands.Controls.Add(this.btnDelete);
            this.pnlCommands.Controls.Add(this.btnEdit);
            this.pnlCommands.Controls.Add(this.btnAdd);
            resources.ApplyResources(this.pnlCommands, "pnlCommands");
            this.pnlCommands.Name = "pnlCommands";
            // 
            // btnDelete
            // 
            this.btnDelete.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnDelete.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnEdit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnAdd.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // pnlDisplaySubgroup
            // 
            this.pnlDisplaySubgroup.BackColor = System.Drawing.Color.MistyRose;
            this.pnlDisplaySubgroup.Controls.Add(this.btnHelp);
            this.pnlDisplaySubgroup.Controls.Add(this.lblCriteriaCaption);
            this.pnlDisplaySubgroup.Controls.Add(this.cboSubgroupCategory);
            this.pnlDisplaySubgroup.Controls.Add(this.grdCriteria);
            this.pnlDisplaySubgroup.Controls.Add(this.btnSave);
            this.pnlDisplaySubgroup.Controls.Add(this.pnlCommands);
            this.pnlDisplaySubgroup.Controls.Add(this.btnCancel);
            this.pnlDisplaySubgroup.Controls.Add(this.txtSubgroupName);
            this.pnlDisplaySubgroup.Controls.Add(this.txtSubgroupDescription);
            this.pnlDisplaySubgroup.Controls.Add(this.lblSubgroupDescription);
            this.pnlDisplaySubgroup.Controls.Add(this.lblSubgroupName);
            this.pnlDisplaySubgroup.Controls.Add(this.lblSubgroupCategory);
            resources.ApplyResources(this.pnlDisplaySubgroup, "pnlDisplaySubgroup");
            this.pnlDisplaySubgroup.Name = "pnlDisplaySubgroup";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnHelp.ForeColor = System.Drawing.Color.Black;
            this.btnHelp.ImageList = this.imageList1;
            this.btnHelp.Name = "btnHelp";
            this.toolTip1.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // lblCriteriaCaption
            // 
            resources.ApplyResources(this.lblCriteriaCaption, "lblCriteriaCaption");
            this.lblCriteriaCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblCriteriaCaption.ForeColor = System.Drawing.Color.Black;
            this.lblCriteriaCaption.Name = "lblCriteriaCaption";
            // 
            // cboSubgroupCategory
            // 
            this.cboSubgroupCategory.BackColor = System.Drawing.Color.Transparent;
            this.cboSubgroupCategory.ComboBoxText = "";
            this.cboSubgroupCategory.ComboID = 0;
            resources.ApplyResources(this.cboSubgroupCategory, "cboSubgroupCategory");
            this.cboSubgroupCategory.Name = "cboSubgroupCategory";
            // 
            // pnlDisplayDetail
            // 
            this.pnlDisplayDetail.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlDisplayDetail.Controls.Add(this.lboSubgroupFields);
            this.pnlDisplayDetail.Controls.Add(this.lboOperator);
            this.pnlDisplayDetail.Controls.Add(this.lboFieldCategory);
            this.pnlDisplayDetail.Controls.Add(this.lblFieldListCaption);
            this.pnlDisplayDetail.Controls.Add(this.lblFieldCategoryCaption);
            this.pnlDisplayDetail.Controls.Add(this.pnlFind);
            this.pnlDisplayDetail.Controls.Add(this.lblFind);
            this.pnlDisplayDetail.Controls.Add(this.lblOperatorCaption);
            resources.ApplyResources(this.pnlDisplayDetail, "pnlDisplayDetail");
            this.pnlDisplayDetail.Name = "pnlDisplayDetail";
            // 
            // lboSubgroupFields
            // 
            this.lboSubgroupFields.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lboSubgroupFields.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lboSubgroupFields, "lboSubgroupFields");
            this.lboSubgroupFields.ForeColor = System.Drawing.Color.Black;
            this.lboSubgroupFields.FormattingEnabled = true;
            this.lboSubgroupFields.Name = "lboSubgroupFields";
            this.lboSubgroupFields.SelectedIndexChanged += new System.EventHandler(this.lboSubgroupFields_SelectedIndexChanged);
            this.lboSubgroupFields.Enter += new System.EventHandler(this.lboSubgroupFields_Enter);
            this.lboSubgroupFields.Leave += new System.EventHandler(this.lboSubgroupFields_Leave);
            // 
            // lboOperator
            // 
            this.lboOperator.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lboOperator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lboOperator, "lboOperator");
            this.lboOperator.ForeColor = System.Drawing.Color.Black;
            this.lboOperator.FormattingEnabled = true;
            this.lboOperator.Name = "lboOperator";
            this.lboOperator.SelectedIndexChanged += new System.EventHandler(this.lboOperator_SelectedIndexChanged);
            this.lboOperator.Enter += new System.EventHandler(this.lboOperator_Enter);
            this.lboOperator.Leave += new System.EventHandler(this.lboOperator_Leave);
            // 
            // lboFieldCategory
            // 
            this.lboFieldCategory.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lboFieldCategory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lboFieldCategory, "lboFieldCategory");
            this.lboFieldCategory.ForeColor = System.Drawing.Color.Black;
            this.lboFieldCategory.Name = "lboFieldCategory";
            this.lboFieldCategory.SelectedIndexChanged += new System.EventHandler(this.lboFieldCategory_SelectedIndexChanged);
            this.lboFieldCategory.Enter += new System.EventHandler(this.lboFieldCategory_Enter);
            this.lboFieldCategory.Leave += new System.EventHandler(this.lboFieldCategory_Leave);
            // 
            // lblFieldListCaption
            // 
            resources.ApplyResources(this.lblFieldListCaption, "lblFieldListCaption");
            this.lblFieldListCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblFieldListCaption.Name = "lblFieldListCaption";
            // 
            // lblFieldCategoryCaption
            // 
            resources.ApplyResources(this.lblFieldCategoryCaption, "lblFieldCategoryCaption");
            this.lblFieldCategoryCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblFieldCategoryCaption.Name = "lblFieldCategoryCaption";
            // 
            // pnlFind
            // 
            this.pnlFind.BackColor = System.Drawing.Color.White;
            this.pnlFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlFind.Controls.Add(this.btnDetailCancel);
            this.pnlFind.Controls.Add(this.btnDetailContinue);
            this.pnlFind.Controls.Add(this.pnlSearchForThisValue);
            this.pnlFind.Controls.Add(this.lblSearchForThisValue);
            this.pnlFind.Controls.Add(this.lblSelectedField);
            this.pnlFind.Controls.Add(this.lblSearchThisField);
            resources.ApplyResources(this.pnlFind, "pnlFind");
            this.pnlFind.Name = "pnlFind";
            // 
            // btnDetailCancel
            // 
            resources.ApplyResources(this.btnDetailCancel, "btnDetailCancel");
            this.btnDetailCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnDetailCancel.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnDetailCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnDetailCancel.ForeColor = System.Drawing.Color.Black;
            this.btnDetailCancel.Name = "btnDetailCancel";
            this.btnDetailCancel.UseVisualStyleBackColor = false;
            this.btnDetailCancel.Click += new System.EventHandler(this.btnDetailCancel_Click);
            // 
            // btnDetailContinue
            // 
            resources.ApplyResources(this.btnDetailContinue, "btnDetailContinue");
            this.btnDetailContinue.BackColor = System.Drawing.Color.Transparent;
            this.btnDetailContinue.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.btnDetailContinue.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnDetailContinue.ForeColor = System.Drawing.Color.Black;
            this.btnDetailContinue.Name = "btnDetailContinue";
            this.btnDetailContinue.UseVisualStyleBackColor = false;
            this.btnDetailContinue.Click += new System.EventHandler(this.btnDetailContinue_Click);
            // 
            // pnlSearchForThisValue
            // 
            this.pnlSearchForThisValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.pnlSearchForThisValue.Controls.Add(this.pnlSearchForTextMultiple);
            this.pnlSearchForThisValue.Controls.Add(this.pnlSearchForText);
            this.pnlSearchForThisValue.Controls.Add(this.pnlSearchForMoney);
            this.pnlSearchForThisValue.Controls.Add(this.pnlSearchForMonth);
            this.pnlSearchForThisValue.Controls.Add(this.pnlSearchForNumber);
            this.pnlSearchForThisValue.Controls.Add(this.pnlSearchForKeyValuePair);
            this.pnlSearchForThisValue.Controls.Add(this.pnlSearchForBool);
            this.pnlSearchForThisValue.Controls.Add(this.lblAnd);
            this.pnlSearchForThisValue.Controls.Add(this.lblSelectedOperator);
            this.pnlSearchForThisValue.Controls.Add(this.pnlSearchForDate);
            resources.ApplyResources(this.pnlSearchForThisValue, "pnlSearchForThisValue");
            this.pnlSearchForThisValue.Name = "pnlSearchForThisValue";
            // 
            // pnlSearchForTextMultiple
            // 
            this.pnlSearchForTextMultiple.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.pnlSearchForTextMultiple.Controls.Add(this.lboText1);
            this.pnlSearchForTextMultiple.Controls.Add(this.lblSearchForTextMultiple);
            resources.ApplyResources(this.pnlSearchForTextMultiple, "pnlSearchForTextMultiple");
            this.pnlSearchForTextMultiple.Name = "pnlSearchForTextMultiple";
            // 
            // lboText1
            // 
            this.lboText1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lboText1, "lboText1");
            this.lboText1.Name = "lboText1";
            this.lboText1.Sorted = true;
            // 
            // lblSearchForTextMultiple
            // 
            this.lblSearchForTextMultiple.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblSearchForTextMultiple, "lblSearchForTextMultiple");
            this.lblSearchForTextMultiple.Name = "lblSearchForTextMultiple";
            // 
            // pnlSearchForText
            // 
            this.pnlSearchForText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.pnlSearchForText.Controls.Add(this.cboText2);
            this.pnlSearchForText.Controls.Add(this.cboText1);
            resources.ApplyResources(this.pnlSearchForText, "pnlSearchForText");
            this.pnlSearchForText.Name = "pnlSearchForText";
            // 
            // cboText2
            // 
            this.cboText2.FormattingEnabled = true;
            resources.ApplyResources(this.cboText2, "cboText2");
            this.cboText2.Name = "cboText2";
            this.cboText2.DropDown += new System.EventHandler(this.cboText2_DropDown);
            // 
            // cboText1
            // 
            this.cboText1.FormattingEnabled = true;
            resources.ApplyResources(this.cboText1, "cboText1");
            this.cboText1.Name = "cboText1";
            this.cboText1.DropDown += new System.EventHandler(this.cboText1_DropDown);
            // 
            // pnlSearchForMoney
            // 
            this.pnlSearchForMoney.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.pnlSearchForMoney.Controls.Add(this.txtMoney2);
            this.pnlSearchForMoney.Controls.Add(this.txtMoney1);
            resources.ApplyResources(this.pnlSearchForMoney, "pnlSearchForMoney");
            this.pnlSearchForMoney.Name = "pnlSearchForMoney";
            // 
            // txtMoney2
            // 
            resources.ApplyResources(this.txtMoney2, "txtMoney2");
            this.txtMoney2.Name = "txtMoney2";
            this.txtMoney2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMoney2_KeyPress);
            // 
            // txtMoney1
            // 
            resources.ApplyResources(this.txtMoney1, "txtMoney1");
            this.txtMoney1.Name = "txtMoney1";
            this.txtMoney1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMoney1_KeyPress);
            // 
            // pnlSearchForMonth
            // 
            this.pnlSearchForMonth.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.pnlSearchForMonth.Controls.Add(this.cboMonth2);
            this.pnlSearchForMonth.Controls.Add(this.cboMonth1);
            resources.ApplyResources(this.pnlSearchForMonth, "pnlSearchForMonth");
            this.pnlSearchForMonth.Name = "pnlSearchForMonth";
            // 
            // cboMonth2
            // 
            this.cboMonth2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMonth2.FormattingEnabled = true;
            resources.ApplyResources(this.cboMonth2, "cboMonth2");
            this.cboMonth2.Name = "cboMonth2";
            // 
            // cboMonth1
            // 
            this.cboMonth1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMonth1.FormattingEnabled = true;
            resources.ApplyResources(this.cboMonth1, "cboMonth1");
            this.cboMonth1.Name = "cboMonth1";
            // 
            // pnlSearchForNumber
            // 
            this.pnlSearchForNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.pnlSearchForNumber.Controls.Add(this.txtNumber2);
            this.pnlSearchForNumber.Controls.Add(this.txtNumber1);
            resources.ApplyResources(this.pnlSearchForNumber, "pnlSearchForNumber");
            this.pnlSearchForNumber.Name = "pnlSearchForNumber";
            // 
            // txtNumber2
            // 
            resources.ApplyResources(this.txtNumber2, "txtNumber2");
            this.txtNumber2.Name = "txtNumber2";
            this.txtNumber2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber2_KeyPress);
            // 
            // txtNumber1
            // 
            resources.ApplyResources(this.txtNumber1, "txtNumber1");
            this.txtNumber1.Name = "txtNumber1";
            this.txtNumber1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNumber1_KeyPress);
            // 
            // pnlSearchForKeyValuePair
            // 
            this.pnlSearchForKeyValuePair.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.pnlSearchForKeyValuePair.Controls.Add(this.cboKeyValue2);
            this.pnlSearchForKeyValuePair.Controls.Add(this.cboKeyValue1);
            resources.ApplyResources(this.pnlSearchForKeyValuePair, "pnlSearchForKeyValuePair");
            this.pnlSearchForKeyValuePair.Name = "pnlSearchForKeyValuePair";
            // 
            // cboKeyValue2
            // 
            this.cboKeyValue2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboKeyValue2.FormattingEnabled = true;
            resources.ApplyResources(this.cboKeyValue2, "cboKeyValue2");
            this.cboKeyValue2.Name = "cboKeyValue2";
            // 
            // cboKeyValue1
            // 
            this.cboKeyValue1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboKeyValue1.FormattingEnabled = true;
            resources.ApplyResources(this.cboKeyValue1, "cboKeyValue1");
            this.cboKeyValue1.Name = "cboKeyValue1";
            // 
            // pnlSearchForBool
            // 
            this.pnlSearchForBool.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.pnlSearchForBool.Controls.Add(this.rdoBoolYes);
            this.pnlSearchForBool.Controls.Add(this.rdoBoolNo);
            resources.ApplyResources(this.pnlSearchForBool, "pnlSearchForBool");
            this.pnlSearchForBool.Name = "pnlSearchForBool";
            // 
            // rdoBoolYes
            // 
            resources.ApplyResources(this.rdoBoolYes, "rdoBoolYes");
            this.rdoBoolYes.BackColor = System.Drawing.Color.Transparent;
            this.rdoBoolYes.Checked = true;
            this.rdoBoolYes.Name = "rdoBoolYes";
            this.rdoBoolYes.TabStop = true;
            this.rdoBoolYes.UseVisualStyleBackColor = false;
            // 
            // rdoBoolNo
            // 
            resources.ApplyResources(this.rdoBoolNo, "rdoBoolNo");
            this.rdoBoolNo.BackColor = System.Drawing.Color.Transparent;
            this.rdoBoolNo.Name = "rdoBoolNo";
            this.rdoBoolNo.UseVisualStyleBackColor = false;
            // 
            // lblAnd
            // 
            this.lblAnd.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblAnd, "lblAnd");
            this.lblAnd.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblAnd.Name = "lblAnd";
            // 
            // lblSelectedOperator
            // 
            this.lblSelectedOperator.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblSelectedOperator, "lblSelectedOperator");
            this.lblSelectedOperator.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblSelectedOperator.Name = "lblSelectedOperator";
            // 
            // pnlSearchForDate
            // 
            this.pnlSearchForDate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.pnlSearchForDate.Controls.Add(this.txtDate2);
            this.pnlSearchForDate.Controls.Add(this.txtDate1);
            this.pnlSearchForDate.Controls.Add(this.btnSpecialDate1YearAgo);
            this.pnlSearchForDate.Controls.Add(this.btnSpecialDate6MthsAgo);
            this.pnlSearchForDate.Controls.Add(this.btnSpecialDate3MthsAgo);
            this.pnlSearchForDate.Controls.Add(this.btnSpecialDateLOY);
            this.pnlSearchForDate.Controls.Add(this.btnSpecialDateFOY);
            this.pnlSearchForDate.Controls.Add(this.btnSpecialDateLOM);
            this.pnlSearchForDate.Controls.Add(this.btnSpecialDateFOM);
            this.pnlSearchForDate.Controls.Add(this.btnSpecialDateToday);
            resources.ApplyResources(this.pnlSearchForDate, "pnlSearchForDate");
            this.pnlSearchForDate.Name = "pnlSearchForDate";
            // 
            // txtDate2
            // 
            this.txtDate2.BackColor = System.Drawing.Color.Transparent;
            this.txtDate2.DateBoxText = "";
            resources.ApplyResources(this.txtDate2, "txtDate2");
            this.txtDate2.Name = "txtDate2";
            // 
            // txtDate1
            // 
            this.txtDate1.BackColor = System.Drawing.Color.Transparent;
            this.txtDate1.DateBoxText = "";
            resources.ApplyResources(this.txtDate1, "txtDate1");
            this.txtDate1.Name = "txtDate1";
            // 
            // btnSpecialDate1YearAgo
            // 
            resources.ApplyResources(this.btnSpecialDate1YearAgo, "btnSpecialDate1YearAgo");
            this.btnSpecialDate1YearAgo.BackColor = System.Drawing.Color.Transparent;
            this.btnSpecialDate1YearAgo.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnSpecialDate1YearAgo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSpecialDate1YearAgo.Name = "btnSpecialDate1YearAgo";
            this.btnSpecialDate1YearAgo.Tag = "7";
            this.btnSpecialDate1YearAgo.UseVisualStyleBackColor = false;
            this.btnSpecialDate1YearAgo.Click += new System.EventHandler(this.btnSpecialDate1YearAgo_Click);
            // 
            // btnSpecialDate6MthsAgo
            // 
            resources.ApplyResources(this.btnSpecialDate6MthsAgo, "btnSpecialDate6MthsAgo");
            this.btnSpecialDate6MthsAgo.BackColor = System.Drawing.Color.Transparent;
            this.btnSpecialDate6MthsAgo.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnSpecialDate6MthsAgo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSpecialDate6MthsAgo.Name = "btnSpecialDate6MthsAgo";
            this.btnSpecialDate6MthsAgo.Tag = "6";
            this.btnSpecialDate6MthsAgo.UseVisualStyleBackColor = false;
            this.btnSpecialDate6MthsAgo.Click += new System.EventHandler(this.btnSpecialDate6MthsAgo_Click);
            // 
            // btnSpecialDate3MthsAgo
            // 
            resources.ApplyResources(this.btnSpecialDate3MthsAgo, "btnSpecialDate3MthsAgo");
            this.btnSpecialDate3MthsAgo.BackColor = System.Drawing.Color.Transparent;
            this.btnSpecialDate3MthsAgo.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnSpecialDate3MthsAgo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSpecialDate3MthsAgo.Name = "btnSpecialDate3MthsAgo";
            this.btnSpecialDate3MthsAgo.Tag = "5";
            this.btnSpecialDate3MthsAgo.UseVisualStyleBackColor = false;
            this.btnSpecialDate3MthsAgo.Click += new System.EventHandler(this.btnSpecialDate3MthsAgo_Click);
            // 
            // btnSpecialDateLOY
            // 
            resources.ApplyResources(this.btnSpecialDateLOY, "btnSpecialDateLOY");
            this.btnSpecialDateLOY.BackColor = System.Drawing.Color.Transparent;
            this.btnSpecialDateLOY.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnSpecialDateLOY.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSpecialDateLOY.Name = "btnSpecialDateLOY";
            this.btnSpecialDateLOY.Tag = "4";
            this.btnSpecialDateLOY.UseVisualStyleBackColor = false;
            this.btnSpecialDateLOY.Click += new System.EventHandler(this.btnSpecialDateLOY_Click);
            // 
            // btnSpecialDateFOY
            // 
            resources.ApplyResources(this.btnSpecialDateFOY, "btnSpecialDateFOY");
            this.btnSpecialDateFOY.BackColor = System.Drawing.Color.Transparent;
            this.btnSpecialDateFOY.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnSpecialDateFOY.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSpecialDateFOY.Name = "btnSpecialDateFOY";
            this.btnSpecialDateFOY.Tag = "3";
            this.btnSpecialDateFOY.UseVisualStyleBackColor = false;
            this.btnSpecialDateFOY.Click += new System.EventHandler(this.btnSpecialDateFOY_Click);
            // 
            // btnSpecialDateLOM
            // 
            resources.ApplyResources(this.btnSpecialDateLOM, "btnSpecialDateLOM");
            this.btnSpecialDateLOM.BackColor = System.Drawing.Color.Transparent;
            this.btnSpecialDateLOM.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnSpecialDateLOM.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSpecialDateLOM.Name = "btnSpecialDateLOM";
            this.btnSpecialDateLOM.Tag = "2";
            this.btnSpecialDateLOM.UseVisualStyleBackColor = false;
            this.btnSpecialDateLOM.Click += new System.EventHandler(this.btnSpecialDateLOM_Click);
            // 
            // btnSpecialDateFOM
            // 
            resources.ApplyResources(this.btnSpecialDateFOM, "btnSpecialDateFOM");
            this.btnSpecialDateFOM.BackColor = System.Drawing.Color.Transparent;
            this.btnSpecialDateFOM.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnSpecialDateFOM.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSpecialDateFOM.Name = "btnSpecialDateFOM";
            this.btnSpecialDateFOM.Tag = "1";
            this.btnSpecialDateFOM.UseVisualStyleBackColor = false;
            this.btnSpecialDateFOM.Click += new System.EventHandler(this.btnSpecialDateFOM_Click);
            // 
            // btnSpecialDateToday
            // 
            resources.ApplyResources(this.btnSpecialDateToday, "btnSpecialDateToday");
            this.btnSpecialDateToday.BackColor = System.Drawing.Color.Transparent;
            this.btnSpecialDateToday.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
            this.btnSpecialDateToday.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSpecialDateToday.Name = "btnSpecialDateToday";
            this.btnSpecialDateToday.Tag = "0";
            this.btnSpecialDateToday.UseVisualStyleBackColor = false;
            this.btnSpecialDateToday.Click += new System.EventHandler(this.btnSpecialDateToday_Click);
            // 
            // lblSearchForThisValue
            // 
            resources.ApplyResources(this.lblSearchForThisValue, "lblSearchForThisValue");
            this.lblSearchForThisValue.BackColor = System.Drawing.Color.Transparent;
            this.lblSearchForThisValue.Name = "lblSearchForThisValue";
            // 
            // lblSelectedField
            // 
            this.lblSelectedField.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblSelectedField, "lblSelectedField");
            this.lblSelectedField.Name = "lblSelectedField";
            // 
            // lblSearchThisField
            // 
            resources.ApplyResources(this.lblSearchThisField, "lblSearchThisField");
            this.lblSearchThisField.BackColor = System.Drawing.Color.Transparent;
            this.lblSearchThisField.Name = "lblSearchThisField";
            // 
            // lblFind
            // 
            resources.ApplyResources(this.lblFind, "lblFind");
            this.lblFind.BackColor = System.Drawing.Color.Transparent;
            this.lblFind.Name = "lblFind";
            // 
            // lblOperatorCaption
            // 
            resources.ApplyResources(this.lblOperatorCaption, "lblOperatorCaption");
            this.lblOperatorCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblOperatorCaption.Name = "lblOperatorCaption";
            // 
            // frmSubgroupDynamicAddEdit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.pnlDisplaySubgroup);
            this.Controls.Add(this.pnlDisplayDetail);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSubgroupDynamicAddEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.frmSubgroupDynamic_Activated);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmSubgroupDynamic_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.grdCriteria)).EndInit();
            this.pnlCommands.ResumeLayout(false);
            this.pnlDisplaySubgroup.ResumeLayout(false);
            this.pnlDisplaySubgroup.PerformLayout();
            this.pnlDisplayDetail.ResumeLayout(false);
            this.pnlDisplayDetail.PerformLayout();
            this.pnlFind.ResumeLayout(false);
            this.pnlFind.PerformLayout();
            this.pnlSearchForThisValue.ResumeLayout(false);
            this.pnlSearchForTextMultiple.ResumeLayout(false);
            this.pnlSearchForText.ResumeLayout(false);
            this.pnlSearchForMoney.ResumeLayout(false);
            this.pnlSearchForMoney.PerformLayout();
            this.pnlSearchForMonth.ResumeLayout(false);
            this.pnlSearchForNumber.ResumeLayout(false);
            this.pnlSearchForNumber.PerformLayout();
            this.pnlSearchForKeyValuePair.ResumeLayout(false);
            this.pnlSearchForBool.ResumeLayout(false);
            this.pnlSearchForBool.PerformLayout();
            this.pnlSearchForDate.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblSubgroupDescription;
        private System.Windows.Forms.TextBox txtSubgroupDescription;
        private System.Windows.Forms.Label lblSubgroupName;
        private System.Windows.Forms.TextBox txtSubgroupName;
        private ctlSSComboBox cboSubgroupCategory;
        private System.Windows.Forms.Label lblSubgroupCategory;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.DataGridView grdCriteria;
        private System.Windows.Forms.Panel pnlCommands;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Panel pnlDisplaySubgroup;
        private System.Windows.Forms.Panel pnlDisplayDetail;
        private System.Windows.Forms.Panel pnlFind;
        private System.Windows.Forms.ListBox lboSubgroupFields;
        private System.Windows.Forms.ListBox lboOperator;
        private System.Windows.Forms.ListBox lboFieldCategory;
        private System.Windows.Forms.Label lblFieldListCaption;
        private System.Windows.Forms.Label lblOperatorCaption;
        private System.Windows.Forms.Label lblFieldCategoryCaption;
        private System.Windows.Forms.Label lblFind;
        private System.Windows.Forms.Label lblSearchForThisValue;
        private System.Windows.Forms.Label lblSelectedField;
        private System.Windows.Forms.Label lblSearchThisField;
        private System.Windows.Forms.Panel pnlSearchForThisValue;
        private System.Windows.Forms.Label lblSelectedOperator;
        private System.Windows.Forms.Panel pnlSearchForDate;
        private System.Windows.Forms.Label lblAnd;
        private System.Windows.Forms.Button btnDetailCancel;
        private System.Windows.Forms.Button btnDetailContinue;
        private System.Windows.Forms.Button btnSpecialDate1YearAgo;
        private System.Windows.Forms.Button btnSpecialDate6MthsAgo;
        private System.Windows.Forms.Button btnSpecialDate3MthsAgo;
        private System.Windows.Forms.Button btnSpecialDateLOY;
        private System.Windows.Forms.Button btnSpecialDateFOY;
        private System.Windows.Forms.Button btnSpecialDateLOM;
        private System.Windows.Forms.Button btnSpecialDateFOM;
        private System.Windows.Forms.Button btnSpecialDateToday;
        private ctlSSDateBox txtDate2;
        private ctlSSDateBox txtDate1;
        private System.Windows.Forms.Panel pnlSearchForNumber;
        private System.Windows.Forms.Panel pnlSearchForMoney;
        private System.Windows.Forms.Panel pnlSearchForBool;
        private System.Windows.Forms.Panel pnlSearchForText;
        private System.Windows.Forms.TextBox txtNumber1;
        private System.Windows.Forms.TextBox txtNumber2;
        private System.Windows.Forms.TextBox txtMoney2;
        private System.Windows.Forms.TextBox txtMoney1;
        private System.Windows.Forms.RadioButton rdoBoolNo;
        private System.Windows.Forms.RadioButton rdoBoolYes;
        private System.Windows.Forms.Panel pnlSearchForMonth;
        private System.Windows.Forms.ComboBox cboMonth1;
        private System.Windows.Forms.ComboBox cboMonth2;
        private System.Windows.Forms.ComboBox cboText2;
        private System.Windows.Forms.ComboBox cboText1;
        private System.Windows.Forms.Label lblCriteriaCaption;
        private System.Windows.Forms.Panel pnlSearchForKeyValuePair;
        private System.Windows.Forms.ComboBox cboKeyValue2;
        private System.Windows.Forms.ComboBox cboKeyValue1;
        private System.Windows.Forms.Panel pnlSearchForTextMultiple;
        private System.Windows.Forms.Label lblSearchForTextMultiple;
        private System.Windows.Forms.CheckedListBox lboText1;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
