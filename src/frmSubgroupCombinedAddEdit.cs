/*
 * A dialog for adding, changing or copying a combined subgroup: a required starting subgroup plus
 * up to four more subgroups, each marked to add or remove its people. The constructor stores the
 * connection string, user and role flags, builds the controls, then SetupUI fills the lists, loads
 * defaults or a stored subgroup into mclsSubgroup, and has DisplayData copy it onto the controls.
 * Every edit goes through SetDataChangedFlag, which ignores changes while mbIsDisplayingData is
 * set, so loading does not count as an edit. The image on each slot button is the only record of
 * its add or remove choice; SaveSubgroupData reads it back, packs the slots into one detail record
 * with gaps closed, and inserts or updates it before btnSave_Click writes an audit entry and
 * closes with OK.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Data.OleDb;

namespace BririMex
{
	public class frmSubgroupCombinedAddEdit : System.Windows.Forms.Form
	{
		/// <summary>
		/// Values are indexes into imageList1 and follow its key order, from Save at 0 to the
		/// no-selection image at 4; the slot buttons' ImageIndex doubles as their state, so the
		/// values and the image list must stay in step.
		/// </summary>
		private enum eButtonImage
		{
			Save      = 0,
			Help      = 1,
			PlusSign  = 2,
			MinusSign = 3,
			NoSelection = 4
		}

        /// <summary>
        /// Read by the caller after the dialog closes; after a successful save it holds the ID
        /// taken from mclsSubgroup, and in Copy mode it is 0 until then.
        /// </summary>
        public int SubgroupID
        {
            get { return mintSubgroupID; }
        }

		private string mxmlAppInfo = String.Empty;
        private string mstrConnectionString = String.Empty;
        private string mstrUserID = String.Empty;

		private int mintSubgroupID;
		/// <summary>
		/// Holds a SS_Data.geDataAddEditMode value; SetupUI rewrites Copy to Add so the save path
		/// inserts a new row.
		/// </summary>
		private short msiAddEditMode; 

		// DATA Objects
		private SS_Subgroups.Cls_Subgroup mclsSubgroup = new SS_Subgroups.Cls_Subgroup();

		// FLAGS
		private bool mbDataHasChanged;
		/// <summary>
		/// Flipped by each click of the category combo's edit button, so alternate clicks dim and
		/// restore the form.
		/// </summary>
		private bool mbDimTheForm;
		/// <summary>
		/// True only while DisplayData fills the controls; their change events then leave
		/// mbDataHasChanged alone.
		/// </summary>
		private bool mbIsDisplayingData;

		/// <summary>
		/// The four role flags are passed to SS_Subgroups.LoadCombo_Subgroups to choose which
		/// subgroups the lists offer.
		/// </summary>
		private bool mbIsSystemAdministrator;
		private bool mbIsMembershipSupervisor;
		private bool mbIsAttendanceSupervisor;
		private bool mbIsContributionsSupervisor;
		
		/// <summary>
		/// Tool tips for the three slot button states, set as ToggleButtonImage cycles a button.
		/// </summary>
		private const string mucToolTipAddSubgroup      = "Add the people in this subgroup";
		private const string mucToolTipSubtractSubgroup = "Remove the people in this subgroup";
		private const string mucToolTipNoSelection      = "Add or remove the people in a subgroup";
        
		private short[]	msiSelectedImage = new short[4];

		#region  --- WINDOWS FORM DEFINITION  ---  (Define Form Variables and Events)

		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.IContainer components;
		private ctlSSComboBox cboSubgroupCategory;
		private System.Windows.Forms.TextBox txtSubgroupName;
		private System.Windows.Forms.TextBox txtSubgroupDescription;
		private System.Windows.Forms.Label lblSubgroupDescription;
		private System.Windows.Forms.Label lblSubgroupName;
		private System.Windows.Forms.Label lblSubgroupCategory;
		private System.Windows.Forms.ComboBox cboStartWithSubgroup;
		private System.Windows.Forms.ComboBox cboSubgroup1;
		private System.Windows.Forms.ComboBox cboSubgroup2;
		private System.Windows.Forms.ComboBox cboSubgroup3;
		private System.Windows.Forms.ComboBox cboSubgroup4;
		private System.Windows.Forms.ImageList imageList1;
		private ctlSSButton btnSubgroup1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label lblStartWithSubgroup;
		private ctlSSButton btnSubgroup2;
		private ctlSSButton btnSubgroup3;
		private ctlSSButton btnSubgroup4;
		private System.Windows.Forms.Button btnHelp;

		/// <summary>
		/// Fields are stored before SetupUI runs because it reads the connection string, user ID
		/// and role flags to fill the lists and load the subgroup.
		/// </summary>
		public frmSubgroupCombinedAddEdit(string xmlAppInfo, string strConnectionString, string strUserID, short siAddEditMode, int intSubgroupID, bool bIsSysAdmin, bool bIsMembSupervisor, bool bIsAttSupervisor, bool bIsContribSupervisor)
		{
			mxmlAppInfo = xmlAppInfo;
			mstrConnectionString = strConnectionString;
			mintSubgroupID = intSubgroupID;
			msiAddEditMode = siAddEditMode;

			mbIsSystemAdministrator = bIsSysAdmin;
			mbIsMembershipSupervisor = bIsMembSupervisor;
			mbIsAttendanceSupervisor = bIsAttSupervisor;
			mbIsContributionsSupervisor = bIsContribSupervisor;
			mstrUserID = strUserID;

			InitializeComponent();

			// The custom category combo's events are attached here, after InitializeComponent
			// creates the control and before SetupUI puts text into it.
			cboSubgroupCategory.ComboBox_TextChanged += new EventHandler(this.DoComboBox_TextChanged);
			cboSubgroupCategory.ComboBox_EditButtonClicked += new EventHandler(this.DoCombo_EditButtonClicked);

			SetupUI(siAddEditMode);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSubgroupCombinedAddEdit));
			this.btnSave = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.btnCancel = new System.Windows.Forms.Button();
			this.txtSubgroupName = new System.Windows.Forms.TextBox();
			this.txtSubgroupDescription = new System.Windows.Forms.TextBox();
			this.lblSubgroupDescription = new System.Windows.Forms.Label();
			this.lblSubgroupName = new System.Windows.Forms.Label();
			this.lblSubgroupCategory = new System.Windows.Forms.Label();
			this.cboStartWithSubgroup = new System.Windows.Forms.ComboBox();
			this.cboSubgroup1 = new System.Windows.Forms.ComboBox();
			this.cboSubgroup2 = new System.Windows.Forms.ComboBox();
			this.cboSubgroup3 = new System.Windows.Forms.ComboBox();
			this.cboSubgroup4 = new System.Windows.Forms.ComboBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.lblStartWithSubgroup = new System.Windows.Forms.Label();
			this.btnHelp = new System.Windows.Forms.Button();
			this.btnSubgroup4 = new BririMex.ctlSSButton();
			this.btnSubgroup3 = new BririMex.ctlSSButton();
			this.btnSubgroup2 = new BririMex.ctlSSButton();
			this.btnSubgroup1 = new BririMex.ctlSSButton();
			this.cboSubgroupCategory = new BririMex.ctlSSComboBox();
			this.SuspendLayout();
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.BackColor = System.Drawing.Color.Transparent;
			this.btnSave.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
			this.btnSave.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.btnSave.ForeColor = System.Drawing.Color.Black;
			this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSave.ImageList = this.imageList1;
			this.btnSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnSave.Location = new System.Drawing.Point(633, 15);
			this.btnSave.Margin = new System.Windows.Forms.Padding(4);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(112, 36);
			this.btnSave.TabIndex = 16;
			this.btnSave.Text = "&Save";
			this.btnSave.UseVisualStyleBackColor = false;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
			this.imageList1.Images.SetKeyName(0, "Save-3.bmp");
			this.imageList1.Images.SetKeyName(1, "Help-1.bmp");
			this.imageList1.Images.SetKeyName(2, "Plus-1-28x28.bmp");
			this.imageList1.Images.SetKeyName(3, "Minus-1-28x28.bmp");
			this.imageList1.Images.SetKeyName(4, "NotAllowed-blue-28x28.bmp");
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BackColor = System.Drawing.Color.Transparent;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
			this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.btnCancel.ForeColor = System.Drawing.Color.Black;
			this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnCancel.Location = new System.Drawing.Point(633, 64);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(112, 36);
			this.btnCancel.TabIndex = 17;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// txtSubgroupName
			// 
			this.txtSubgroupName.BackColor = System.Drawing.Color.White;
			this.txtSubgroupName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);

			this.txtSubgroupName.ForeColor = System.Drawing.Color.Black;
			this.txtSubgroupName.Location = new System.Drawing.Point(21, 33);
			this.txtSubgroupName.MaxLength = 40;
			this.txtSubgroupName.Name = "txtSubgroupName";
			this.txtSubgroupName.Size = new System.Drawing.Size(276, 22);
			this.txtSubgroupName.TabIndex = 1;
			this.txtSubgroupName.TextChanged += new System.EventHandler(this.txtSubgroupName_TextChanged);
			this.txtSubgroupName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSubgroupName_KeyPress);
			// 
			// txtSubgroupDescription
			// 
			this.txtSubgroupDescription.BackColor = System.Drawing.Color.White;
			this.txtSubgroupDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.txtSubgroupDescription.ForeColor = System.Drawing.Color.Black;
			this.txtSubgroupDescription.Location = new System.Drawing.Point(316, 32);
			this.txtSubgroupDescription.MaxLength = 255;
			this.txtSubgroupDescription.Multiline = true;
			this.txtSubgroupDescription.Name = "txtSubgroupDescription";
			this.txtSubgroupDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtSubgroupDescription.Size = new System.Drawing.Size(301, 79);
			this.txtSubgroupDescription.TabIndex = 3;
			this.txtSubgroupDescription.TextChanged += new System.EventHandler(this.txtSubgroupDescription_TextChanged);
			// 
			// lblSubgroupDescription
			// 
			this.lblSubgroupDescription.AutoSize = true;
			this.lblSubgroupDescription.BackColor = System.Drawing.Color.Transparent;
			this.lblSubgroupDescription.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblSubgroupDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblSubgroupDescription.Location = new System.Drawing.Point(313, 15);
			this.lblSubgroupDescription.Name = "lblSubgroupDescription";
			this.lblSubgroupDescription.Size = new System.Drawing.Size(70, 14);
			this.lblSubgroupDescription.TabIndex = 2;
			this.lblSubgroupDescription.Text = "Description";
			// 
			// lblSubgroupName
			// 
			this.lblSubgroupName.AutoSize = true;
			this.lblSubgroupName.BackColor = System.Drawing.Color.Transparent;
			this.lblSubgroupName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblSubgroupName.ForeColor = System.Drawing.Color.Blue;
			this.lblSubgroupName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblSubgroupName.Location = new System.Drawing.Point(18, 18);
			this.lblSubgroupName.Name = "lblSubgroupName";
			this.lblSubgroupName.Size = new System.Drawing.Size(95, 14);
			this.lblSubgroupName.TabIndex = 0;
			this.lblSubgroupName.Text = "Subgroup name";
			// 
			// lblSubgroupCategory
			// 
			this.lblSubgroupCategory.AutoSize = true;
			this.lblSubgroupCategory.BackColor = System.Drawing.Color.Transparent;
			this.lblSubgroupCategory.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblSubgroupCategory.ForeColor = System.Drawing.Color.Black;
			this.lblSubgroupCategory.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblSubgroupCategory.Location = new System.Drawing.Point(18, 70);
			this.lblSubgroupCategory.Name = "lblSubgroupCategory";
			this.lblSubgroupCategory.Size = new System.Drawing.Size(57, 14);
			this.lblSubgroupCategory.TabIndex = 4;
			this.lblSubgroupCategory.Text = "Category";
			// 
			// cboStartWithSubgroup
			// 
			this.cboStartWithSubgroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboStartWithSubgroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboStartWithSubgroup.FormattingEnabled = true;
			this.cboStartWithSubgroup.IntegralHeight = false;
			this.cboStartWithSubgroup.Location = new System.Drawing.Point(316, 149);
			this.cboStartWithSubgroup.Name = "cboStartWithSubgroup";
			this.cboStartWithSubgroup.Size = new System.Drawing.Size(301, 24);
			this.cboStartWithSubgroup.TabIndex = 7;
			this.cboStartWithSubgroup.SelectedIndexChanged += new System.EventHandler(this.cboStartWithSubgroup_SelectedIndexChanged);
			// 
			// cboSubgroup1
			// 
			this.cboSubgroup1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSubgroup1.Enabled = false;
			this.cboSubgroup1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboSubgroup1.FormattingEnabled = true;
			this.cboSubgroup1.IntegralHeight = false;
			this.cboSubgroup1.Location = new System.Drawing.Point(316, 190);
			this.cboSubgroup1.Name = "cboSubgroup1";
			this.cboSubgroup1.Size = new System.Drawing.Size(301, 24);
			this.cboSubgroup1.TabIndex = 9;
			this.cboSubgroup1.SelectedIndexChanged += new System.EventHandler(this.cboSubgroup1_SelectedIndexChanged);
			// 
			// cboSubgroup2
			// 
			this.cboSubgroup2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSubgroup2.Enabled = false;
			this.cboSubgroup2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboSubgroup2.FormattingEnabled = true;
			this.cboSubgroup2.IntegralHeight = false;
			this.cboSubgroup2.Location = new System.Drawing.Point(316, 230);
			this.cboSubgroup2.Name = "cboSubgroup2";
			this.cboSubgroup2.Size = new System.Drawing.Size(301, 24);
			this.cboSubgroup2.TabIndex = 11;
			this.cboSubgroup2.SelectedIndexChanged += new System.EventHandler(this.cboSubgroup2_SelectedIndexChanged);
			// 
			// cboSubgroup3
			// 
			this.cboSubgroup3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSubgroup3.Enabled = false;
			this.cboSubgroup3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboSubgroup3.FormattingEnabled = true;
			this.cboSubgroup3.IntegralHeight = false;
			this.cboSubgroup3.Location = new System.Drawing.Point(316, 271);
			this.cboSubgroup3.Name = "cboSubgroup3";
			this.cboSubgroup3.Size = new System.Drawing.Size(301, 24);
			this.cboSubgroup3.TabIndex = 13;
			this.cboSubgroup3.SelectedIndexChanged += new System.EventHandler(this.cboSubgroup3_SelectedIndexChanged);
			// 
			// cboSubgroup4
			// 
			this.cboSubgroup4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSubgroup4.Enabled = false;
			this.cboSubgroup4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboSubgroup4.FormattingEnabled = true;
			this.cboSubgroup4.IntegralHeight = false;
			this.cboSubgroup4.Location = new System.Drawing.Point(316, 310);
			this.cboSubgroup4.Name = "cboSubgroup4";
			this.cboSubgroup4.Size = new System.Drawing.Size(301, 24);
			this.cboSubgroup4.TabIndex = 15;
			this.cboSubgroup4.SelectedIndexChanged += new System.EventHandler(this.cboSubgroup4_SelectedIndexChanged);
			// 
			// lblStartWithSubgroup
			// 
			this.lblStartWithSubgroup.BackColor = System.Drawing.Color.Transparent;
			this.lblStartWithSubgroup.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblStartWithSubgroup.ForeColor = System.Drawing.Color.Black;
			this.lblStartWithSubgroup.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblStartWithSubgroup.Location = new System.Drawing.Point(177, 148);
			this.lblStartWithSubgroup.Name = "lblStartWithSubgroup";
			this.lblStartWithSubgroup.Size = new System.Drawing.Size(128, 27);
			this.lblStartWithSubgroup.TabIndex = 6;
			this.lblStartWithSubgroup.Text = "&Start with";
			this.lblStartWithSubgroup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
			this.btnHelp.ImageIndex = 1;
			this.btnHelp.ImageList = this.imageList1;
			this.btnHelp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnHelp.Location = new System.Drawing.Point(673, 116);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(32, 32);
			this.btnHelp.TabIndex = 18;
			this.btnHelp.UseVisualStyleBackColor = false;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnSubgroup4
			// 
			this.btnSubgroup4.DisplayFocusCues = false;
			this.btnSubgroup4.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.btnSubgroup4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
			this.btnSubgroup4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSubgroup4.ImageIndex = 4;
			this.btnSubgroup4.ImageList = this.imageList1;
			this.btnSubgroup4.Location = new System.Drawing.Point(279, 307);
			this.btnSubgroup4.Margin = new System.Windows.Forms.Padding(0);
			this.btnSubgroup4.Name = "btnSubgroup4";
			this.btnSubgroup4.Size = new System.Drawing.Size(30, 30);
			this.btnSubgroup4.TabIndex = 14;
			this.btnSubgroup4.UseVisualStyleBackColor = true;
			this.btnSubgroup4.Click += new System.EventHandler(this.btnSubgroup4_Click);
			// 
			// btnSubgroup3
			// 
			this.btnSubgroup3.DisplayFocusCues = false;
			this.btnSubgroup3.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.btnSubgroup3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
			this.btnSubgroup3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSubgroup3.ImageIndex = 4;
			this.btnSubgroup3.ImageList = this.imageList1;
			this.btnSubgroup3.Location = new System.Drawing.Point(279, 268);
			this.btnSubgroup3.Margin = new System.Windows.Forms.Padding(0);
			this.btnSubgroup3.Name = "btnSubgroup3";
			this.btnSubgroup3.Size = new System.Drawing.Size(30, 30);
			this.btnSubgroup3.TabIndex = 12;
			this.btnSubgroup3.UseVisualStyleBackColor = true;
			this.btnSubgroup3.Click += new System.EventHandler(this.btnSubgroup3_Click);
			// 
			// btnSubgroup2
			// 
			this.btnSubgroup2.DisplayFocusCues = false;
			this.btnSubgroup2.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.btnSubgroup2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
			this.btnSubgroup2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSubgroup2.ImageIndex = 4;
			this.btnSubgroup2.ImageList = this.imageList1;
			this.btnSubgroup2.Location = new System.Drawing.Point(279, 227);
			this.btnSubgroup2.Margin = new System.Windows.Forms.Padding(0);
			this.btnSubgroup2.Name = "btnSubgroup2";
			this.btnSubgroup2.Size = new System.Drawing.Size(30, 30);
			this.btnSubgroup2.TabIndex = 10;
			this.btnSubgroup2.UseVisualStyleBackColor = true;
			this.btnSubgroup2.Click += new System.EventHandler(this.btnSubgroup2_Click);
			// 
			// btnSubgroup1
			// 
			this.btnSubgroup1.DisplayFocusCues = false;
			this.btnSubgroup1.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.btnSubgroup1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
			this.btnSubgroup1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSubgroup1.ImageIndex = 4;
			this.btnSubgroup1.ImageList = this.imageList1;
			this.btnSubgroup1.Location = new System.Drawing.Point(279, 188);
			this.btnSubgroup1.Margin = new System.Windows.Forms.Padding(0);
			this.btnSubgroup1.Name = "btnSubgroup1";
			this.btnSubgroup1.Size = new System.Drawing.Size(30, 30);
			this.btnSubgroup1.TabIndex = 8;
			this.btnSubgroup1.UseVisualStyleBackColor = true;
			this.btnSubgroup1.Click += new System.EventHandler(this.btnSubgroup1_Click);
			// 
			// cboSubgroupCategory
			// 
			this.cboSubgroupCategory.BackColor = System.Drawing.Color.Transparent;
			this.cboSubgroupCategory.ComboBoxText = "";
			this.cboSubgroupCategory.ComboID = 0;
			this.cboSubgroupCategory.Location = new System.Drawing.Point(20, 87);
			this.cboSubgroupCategory.Name = "cboSubgroupCategory";
			this.cboSubgroupCategory.Size = new System.Drawing.Size(276, 24);
			this.cboSubgroupCategory.TabIndex = 5;
			// 
			// frmSubgroupCombinedAddEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(758, 378);
			this.ControlBox = false;
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnSubgroup4);
			this.Controls.Add(this.btnSubgroup3);
			this.Controls.Add(this.btnSubgroup2);
			this.Controls.Add(this.lblStartWithSubgroup);
			this.Controls.Add(this.btnSubgroup1);
			this.Controls.Add(this.cboSubgroup4);
			this.Controls.Add(this.cboSubgroup3);
			this.Controls.Add(this.cboSubgroup2);
			this.Controls.Add(this.cboSubgroup1);
			this.Controls.Add(this.cboStartWithSubgroup);
			this.Controls.Add(this.cboSubgroupCategory);
			this.Controls.Add(this.txtSubgroupName);
			this.Controls.Add(this.txtSubgroupDescription);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.lblSubgroupDescription);
			this.Controls.Add(this.lblSubgroupName);
			this.Controls.Add(this.lblSubgroupCategory);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmSubgroupCombinedAddEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Combined subgroup";
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmSubgroupCombinedAddEdit_KeyPress);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion   --- WINDOWS FORM DEFINITION  --- 

		#endregion

		#region --- CONTROL & PROCEDURE EVENTS  ---

		/// <summary>
		/// btnCancel carries DialogResult.Cancel from the designer and is the form's CancelButton,
		/// so Escape takes this path too; with no changes the form simply closes as cancelled.
		/// </summary>
		private void btnCancel_Click(System.Object sender, System.EventArgs e)
		{
			// SS_UI.DisplayDiscardChangesMsg is asked only when something changed; when it returns
			// true the form closes as cancelled.
			if (mbDataHasChanged && SS_UI.DisplayDiscardChangesMsg())
			{
				DialogResult = DialogResult.Cancel;
			}
			else if (mbDataHasChanged)
			{
				// The designer's Cancel result would close the form although the user declined.
				DialogResult = DialogResult.None;
			}
		}

		/// <summary>
		/// The &amp;&amp; means nothing is saved unless ValidateSubgroupData passes, and no audit
		/// entry or OK result follows a failed save, so the dialog stays open for correction.
		/// </summary>
		private void btnSave_Click(System.Object sender, System.EventArgs e)
		{
			if (ValidateSubgroupData() && SaveSubgroupData())
			{
				// get the new SubgroupID value
				mintSubgroupID = mclsSubgroup.SubgroupID;

				// The action text comes from msiAddEditMode, which is already Add for a copy, so a
				// copy is logged the same way as a new subgroup.
				string strAction = SS_System.GetAuditLogAction(msiAddEditMode);
				// For a subgroup with ID 42 the entry reads the action, then " Combined subgroup
				// ", the name passed through SS_DB.QuoteIt, then " (ID 42)".
				string strEntry = strAction + " Combined subgroup " + SS_DB.QuoteIt(txtSubgroupName.Text) + " (ID " + mintSubgroupID.ToString() + ")";
				SS_System.InsertAuditLogEntry(mstrUserID, "", strEntry);

				// Setting DialogResult on a modal form closes it and returns OK to the caller.
				DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// The four slot buttons share ToggleButtonImage, each passing the combo box in its own
		/// row.
		/// </summary>
		private void btnSubgroup1_Click(object sender, System.EventArgs e)
		{
			ToggleButtonImage(ref btnSubgroup1, ref cboSubgroup1);
		}

		private void btnSubgroup2_Click(object sender, System.EventArgs e)
		{
			ToggleButtonImage(ref btnSubgroup2, ref cboSubgroup2);
		}

		private void btnSubgroup3_Click(object sender, System.EventArgs e)
		{
			ToggleButtonImage(ref btnSubgroup3, ref cboSubgroup3);
		}

		private void btnSubgroup4_Click(object sender, System.EventArgs e)
		{
			ToggleButtonImage(ref btnSubgroup4, ref cboSubgroup4);
		}

		/// <summary>
		/// Any change in the five subgroup lists marks the form as changed.
		/// </summary>
		private void cboStartWithSubgroup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetDataChangedFlag(true);
		}

		private void cboSubgroup1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetDataChangedFlag(true);
		}

		private void cboSubgroup2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetDataChangedFlag(true);
		}

		private void cboSubgroup3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetDataChangedFlag(true);
		}

		private void cboSubgroup4_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetDataChangedFlag(true);
		}

		private void txtSubgroupName_TextChanged(System.Object sender, System.EventArgs e)
		{
			SetDataChangedFlag(true);
		}

		private void txtSubgroupDescription_TextChanged(System.Object sender, System.EventArgs e)
		{
			SetDataChangedFlag(true);
		}

		/// <summary>
		/// SS_UI.CapFirstLetterOfWord gets the text box and the key event by reference while each
		/// key is typed into the name.
		/// </summary>
		private void txtSubgroupName_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			SS_UI.CapFirstLetterOfWord(ref txtSubgroupName, ref e);
		}

		private void btnHelp_Click(System.Object sender, System.EventArgs e)
		{
			SS_Help.LaunchHelp(this, SS_Help.HID_Subgroups_CombinedAddEdit, SS_Help.WebHelpID_Subgroups_CombinedAddEdit, false);
		}

		private void frmSubgroupCombinedAddEdit_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = SS_UI.IgnoreKeystroke(e);
		}
		#endregion

		#region --- COMMON EVENTS RAISED FROM USER CONTROLS ---
		/// <summary>
		/// Raised by the category combo's edit button; the toggled field keeps the dimmed state
		/// between clicks.
		/// </summary>
		public void DoCombo_EditButtonClicked(System.Object sender, System.EventArgs e)
		{
			try
			{
				mbDimTheForm = !mbDimTheForm;

				DimTheForm(mbDimTheForm);
			}
			catch (Exception ex)
			{
				SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, "", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// Shared handler keyed on the sender's Name; only the category combo is handled, and a
		/// sender that is not a ctlSSComboBox makes the cast throw, which is caught and reported.
		/// </summary>
		public void DoComboBox_TextChanged(System.Object sender, System.EventArgs e)
		{
			try
			{
				switch (((ctlSSComboBox)sender).Name)
				{
					case "cboSubgroupCategory":
						SetDataChangedFlag(true);
						break;
				}
			}
			catch (System.Exception ex)
			{
				SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, "", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
			}
		}
		#endregion
		
		#region --- PROCEDURES ---

		/// <summary>
		/// Only the form's direct child controls are passed to SS_UI.DimControl; the background
		/// switches between WhiteSmoke and White, and layout is suspended so the changes apply as
		/// one batch.
		/// </summary>
		private void DimTheForm(bool bDimIt)
		{
			try
			{
				this.SuspendLayout();

				foreach (Control ctl in this.Controls)
				{
					SS_UI.DimControl(ctl, bDimIt);
				}

				if (bDimIt == true)
				{
					BackColor = Color.WhiteSmoke;
				}
				
				else
				{
					BackColor = Color.White;
				}

				this.ResumeLayout();
			}
			catch (Exception ex)
			{
				SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, "", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
			}
		}

		/// <summary>
		/// The display flag is set first and cleared in finally, even after an error, so later user
		/// edits are still tracked.
		/// </summary>
		private void DisplayData()
		{
			try
			{
				mbIsDisplayingData = true;

				// At this point, this routine only supports only one SubgroupCombinedDetail
				//    although a table exists to support multiple

				txtSubgroupName.Text = mclsSubgroup.SubgroupName;
				cboSubgroupCategory.ComboBoxText = mclsSubgroup.SubgroupCategory;
				txtSubgroupDescription.Text = mclsSubgroup.SubgroupDescription;

				// Every slot button is reset to the no-selection image first, so a slot with no
				// stored subgroup shows as empty.
				btnSubgroup1.ImageIndex = (int)eButtonImage.NoSelection;
				btnSubgroup2.ImageIndex = (int)eButtonImage.NoSelection;
				btnSubgroup3.ImageIndex = (int)eButtonImage.NoSelection;
				btnSubgroup4.ImageIndex = (int)eButtonImage.NoSelection;

				// Slots are filled only when exactly one detail record exists; with none, as for a
				// new subgroup, or with more than one, only name, category and description are
				// shown.
				if (mclsSubgroup.mlstCombinedSubgroupDetail.Count == 1)
				{
					SS_Subgroups.Cls_SubgroupCombinedDetail mClsSubgroupCombinedDetail = (SS_Subgroups.Cls_SubgroupCombinedDetail)mclsSubgroup.mlstCombinedSubgroupDetail[0];
					// An ID of 0 or less means the slot is empty and its list is left without a
					// selection.
					if (mClsSubgroupCombinedDetail.StartWithSubgroupID > 0)
								SS_Subgroups.FindSubgroupInComboBox(ref cboStartWithSubgroup, mClsSubgroupCombinedDetail.StartWithSubgroupID);
							
					if (mClsSubgroupCombinedDetail.Subgroup1ID > 0)
					{
						SS_Subgroups.FindSubgroupInComboBox(ref cboSubgroup1, mClsSubgroupCombinedDetail.Subgroup1ID);
						// DisplayData_ButtonImage looks at the combo's selection after the search,
						// so if no item ends up selected the row is disabled and shown as empty.
						DisplayData_ButtonImage(ref btnSubgroup1, mClsSubgroupCombinedDetail.Subgroup1Action, ref cboSubgroup1);
					}

					if (mClsSubgroupCombinedDetail.Subgroup2ID > 0)
					{
						SS_Subgroups.FindSubgroupInComboBox(ref cboSubgroup2, mClsSubgroupCombinedDetail.Subgroup2ID);
						DisplayData_ButtonImage(ref btnSubgroup2, mClsSubgroupCombinedDetail.Subgroup2Action, ref cboSubgroup2);
					}

					if (mClsSubgroupCombinedDetail.Subgroup3ID > 0)
					{
						SS_Subgroups.FindSubgroupInComboBox(ref cboSubgroup3, mClsSubgroupCombinedDetail.Subgroup3ID);
						DisplayData_ButtonImage(ref btnSubgroup3, mClsSubgroupCombinedDetail.Subgroup3Action, ref cboSubgroup3);
					}

					if (mClsSubgroupCombinedDetail.Subgroup4ID > 0)
					{
						SS_Subgroups.FindSubgroupInComboBox(ref cboSubgroup4, mClsSubgroupCombinedDetail.Subgroup4ID);
						DisplayData_ButtonImage(ref btnSubgroup4, mClsSubgroupCombinedDetail.Subgroup4Action, ref cboSubgroup4);
					}
				}
			}
			catch (Exception ex)
			{
				SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, "", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
			}

			finally
			{
				mbIsDisplayingData = false;
			}
		}

		/// <summary>
		/// Returns false without reading when the ID is 0 or less, leaving mclsSubgroup as it was;
		/// a read error is reported and also returns false.
		/// </summary>
		private bool LoadData(int intSubgroupID)
		{
			try
			{
				if (intSubgroupID > 0)
				{
					// read the subgroup
					OleDbConnection dbConn = new OleDbConnection(mstrConnectionString);
					
					mclsSubgroup.DB_Read(ref dbConn, intSubgroupID);

					dbConn.Close();

					return true;
				}

				return false;
			}
			catch (Exception ex)
			{
				SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, "", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
				return false;
			}
		}

		/// <summary>
		/// Clears the subgroup object and marks it as combined so an insert stores the right type.
		/// </summary>
		private void LoadDefaultData()
		{
			mclsSubgroup.InitializeClassMembers();

			mclsSubgroup.SubgroupType = SS_Subgroups.SubgroupType_Combined;
		}

		/// <summary>
		/// The category list uses the connection opened here; the starting list is loaded by
		/// SS_Subgroups.LoadCombo_Subgroups from the connection string, and the four slot lists are
		/// then filled from it.
		/// </summary>
		private void LoadComboBoxes()
		{
			OleDbConnection dbConn = null;
			try
			{
				dbConn = new OleDbConnection(mstrConnectionString);
				dbConn.Open();

				cboSubgroupCategory.PopulateComboBoxItems(ref dbConn, true);

				cboStartWithSubgroup.Items.Clear();
				// Sorted is set before any item is added, so all five lists come out in
				// display-name order.
				cboStartWithSubgroup.Sorted = true;
				cboStartWithSubgroup.ValueMember = "SubgroupID";
				cboStartWithSubgroup.DisplayMember = "SubgroupDisplayName";

				cboSubgroup1.Items.Clear();
				cboSubgroup1.Sorted = true;
				cboSubgroup1.ValueMember = "SubgroupID";
				cboSubgroup1.DisplayMember = "SubgroupDisplayName";

				cboSubgroup2.Items.Clear();
				cboSubgroup2.Sorted = true;
				cboSubgroup2.ValueMember = "SubgroupID";
				cboSubgroup2.DisplayMember = "SubgroupDisplayName";

				cboSubgroup3.Items.Clear();
				cboSubgroup3.Sorted = true;
				cboSubgroup3.ValueMember = "SubgroupID";
				cboSubgroup3.DisplayMember = "SubgroupDisplayName";

				cboSubgroup4.Items.Clear();
				cboSubgroup4.Sorted = true;
				cboSubgroup4.ValueMember = "SubgroupID";
				cboSubgroup4.DisplayMember = "SubgroupDisplayName";

				// list the dynamic or static subgroups to which the user has access
				SS_Subgroups.LoadCombo_Subgroups(ref cboStartWithSubgroup, ref mstrConnectionString, mstrUserID, mbIsSystemAdministrator, mbIsMembershipSupervisor, mbIsAttendanceSupervisor, mbIsContributionsSupervisor, SS_Subgroups.SubgroupType_DynamicOrStatic, "", false);

				// Each slot list gets its own deep copy of every starting-list item instead of
				// sharing the header object, so all five lists offer the same subgroups.
				foreach (SS_Subgroups.Cls_SubgroupHeader clsItem in cboStartWithSubgroup.Items)
				{
					SS_Subgroups.Cls_SubgroupHeader clsNewItem1 = new SS_Subgroups.Cls_SubgroupHeader();
					clsItem.CreateDeepCopy(ref clsNewItem1);

					cboSubgroup1.Items.Add(clsNewItem1);
					clsNewItem1.Dispose();

					SS_Subgroups.Cls_SubgroupHeader clsNewItem2 = new SS_Subgroups.Cls_SubgroupHeader();
					clsItem.CreateDeepCopy(ref clsNewItem2);

					cboSubgroup2.Items.Add(clsNewItem2);
					clsNewItem2.Dispose();

					SS_Subgroups.Cls_SubgroupHeader clsNewItem3 = new SS_Subgroups.Cls_SubgroupHeader();
					clsItem.CreateDeepCopy(ref clsNewItem3);

					cboSubgroup3.Items.Add(clsNewItem3);
					clsNewItem3.Dispose();

					SS_Subgroups.Cls_SubgroupHeader clsNewItem4 = new SS_Subgroups.Cls_SubgroupHeader();
					clsItem.CreateDeepCopy(ref clsNewItem4);

					cboSubgroup4.Items.Add(clsNewItem4);
					clsNewItem4.Dispose();
				}
			}
			catch (Exception ex)
			{
				SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, "", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
			}
			finally
			{
				// The finally block disposes the connection even when filling a list fails.
				if (dbConn != null) dbConn.Dispose();
			}
		}

		/// <summary>
		/// Copies the controls into mclsSubgroup, replaces its detail list with one new record,
		/// then inserts or updates according to the mode; the wait cursor is restored in finally on
		/// every path.
		/// </summary>
		private bool SaveSubgroupData()
		{
			OleDbConnection dbConn = null;
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				bool bSaved = true;

				mclsSubgroup.SubgroupName = txtSubgroupName.Text;
				mclsSubgroup.SubgroupCategory = cboSubgroupCategory.ComboBoxText;
				mclsSubgroup.SubgroupDescription = txtSubgroupDescription.Text;

				// Clearing first means an edit replaces the loaded record instead of adding a
				// second one, which DisplayData, needing exactly one, could not show.
				mclsSubgroup.mlstCombinedSubgroupDetail.Clear();

				SS_Subgroups.Cls_SubgroupCombinedDetail clsCombDetail = new SS_Subgroups.Cls_SubgroupCombinedDetail();

				// A list with no selection leaves that slot's ID and action unset in the new
				// record.
				if (cboStartWithSubgroup.SelectedIndex > -1)
					clsCombDetail.StartWithSubgroupID = ((SS_Subgroups.Cls_SubgroupHeader)cboStartWithSubgroup.SelectedItem).SubgroupID;
					
				if (cboSubgroup1.SelectedIndex > -1)
				{
					clsCombDetail.Subgroup1ID = ((SS_Subgroups.Cls_SubgroupHeader)cboSubgroup1.SelectedItem).SubgroupID;
					// Any image other than the plus sign is saved as SubtractSubgroup.
					// DisplayData_ButtonImage reads the same two codes back, so the two places
					// must keep the same mapping.
					clsCombDetail.Subgroup1Action = (btnSubgroup1.ImageIndex == (int)eButtonImage.PlusSign ? (byte)SS_Subgroups.geCombinedSubgroupAction.AddSubgroup : (byte)SS_Subgroups.geCombinedSubgroupAction.SubtractSubgroup);
				}

				if (cboSubgroup2.SelectedIndex > -1)
				{
					clsCombDetail.Subgroup2ID = ((SS_Subgroups.Cls_SubgroupHeader)cboSubgroup2.SelectedItem).SubgroupID;
					clsCombDetail.Subgroup2Action = (btnSubgroup2.ImageIndex == (int)eButtonImage.PlusSign ? (byte)SS_Subgroups.geCombinedSubgroupAction.AddSubgroup : (byte)SS_Subgroups.geCombinedSubgroupAction.SubtractSubgroup);
				}

				if (cboSubgroup3.SelectedIndex > -1)
				{
					clsCombDetail.Subgroup3ID = ((SS_Subgroups.Cls_SubgroupHeader)cboSubgroup3.SelectedItem).SubgroupID;
					clsCombDetail.Subgroup3Action = (btnSubgroup3.ImageIndex == (int)eButtonImage.PlusSign ? (byte)SS_Subgroups.geCombinedSubgroupAction.AddSubgroup : (byte)SS_Subgroups.geCombinedSubgroupAction.SubtractSubgroup);
				}

				if (cboSubgroup4.SelectedIndex > -1)
				{
					clsCombDetail.Subgroup4ID = ((SS_Subgroups.Cls_SubgroupHeader)cboSubgroup4.SelectedItem).SubgroupID;
					clsCombDetail.Subgroup4Action = (btnSubgroup4.ImageIndex == (int)eButtonImage.PlusSign ? (byte)SS_Subgroups.geCombinedSubgroupAction.AddSubgroup : (byte)SS_Subgroups.geCombinedSubgroupAction.SubtractSubgroup);
				}

				// shift subgroup 4 up into an empty slot 3
				if (clsCombDetail.Subgroup4ID > 0 && clsCombDetail.Subgroup3ID == 0)
				{
					clsCombDetail.Subgroup3ID = clsCombDetail.Subgroup4ID;
					clsCombDetail.Subgroup3Action = clsCombDetail.Subgroup4Action;

					clsCombDetail.Subgroup4ID = 0;
					clsCombDetail.Subgroup4Action = 0;
				}

				// shift subgroup 3 up into an empty slot 2
				if (clsCombDetail.Subgroup3ID > 0 && clsCombDetail.Subgroup2ID == 0)
				{
					clsCombDetail.Subgroup2ID = clsCombDetail.Subgroup3ID;
					clsCombDetail.Subgroup2Action = clsCombDetail.Subgroup3Action;

					clsCombDetail.Subgroup3ID = 0;
					clsCombDetail.Subgroup3Action = 0;
				}

				// shift subgroup 2 up into an empty slot 1
				if (clsCombDetail.Subgroup2ID > 0 && clsCombDetail.Subgroup1ID == 0)
				{
					clsCombDetail.Subgroup1ID = clsCombDetail.Subgroup2ID;
					clsCombDetail.Subgroup1Action = clsCombDetail.Subgroup2Action;

					clsCombDetail.Subgroup2ID = 0;
					clsCombDetail.Subgroup2Action = 0;
				}

				mclsSubgroup.mlstCombinedSubgroupDetail.Add(clsCombDetail);

				// save the subgroup
				dbConn = new OleDbConnection(mstrConnectionString);
				dbConn.Open();

				// Copy mode was changed to Add in SetupUI, so a copy reaches DB_Insert.
				if (msiAddEditMode == (short)SS_Data.geDataAddEditMode.Add)
				{
					bSaved = mclsSubgroup.DB_Insert(ref dbConn);
				}

				else if (msiAddEditMode == (short)SS_Data.geDataAddEditMode.Edit)
				{
					bSaved = mclsSubgroup.DB_Update(ref dbConn);
				}

				dbConn.Close();

				// The insert or update result is returned, and false keeps the dialog open because
				// btnSave_Click requires true.
				return bSaved;
			}
			catch (Exception ex)
			{
				SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, "", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
				return false;
			}

			finally
			{
				if (dbConn != null) dbConn.Dispose();
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Ignored while DisplayData runs; true shows the Save image on btnSave and sets the flag,
		/// false removes the image with index -1 and clears it, though every call shown here passes
		/// true.
		/// </summary>
		private void SetDataChangedFlag(bool bValue)
		{
			// set the flag that data has changed
			if (mbIsDisplayingData == false)
			{
				if (bValue == true)
				{
					btnSave.ImageIndex = (int)eButtonImage.Save;
					mbDataHasChanged = true;
				}

				else
				{
					btnSave.ImageIndex = -1;
					mbDataHasChanged = false;
				}
			}
		}

		/// <summary>
		/// Turns a stored action byte into a slot button image: add gives plus, subtract gives
		/// minus, any other byte the no-selection image; a list left without a selection is
		/// disabled and its button shows no selection, whatever the byte.
		/// </summary>
		private void DisplayData_ButtonImage(ref ctlSSButton btn, byte bytAction, ref ComboBox cbo)
		{
			if (cbo.SelectedIndex >= 0)
			{
				cbo.Enabled = true;
					
				switch(bytAction)
				{
					case (byte)SS_Subgroups.geCombinedSubgroupAction.AddSubgroup:
						btn.ImageIndex = (int)eButtonImage.PlusSign;
						break;

					case (byte)SS_Subgroups.geCombinedSubgroupAction.SubtractSubgroup:
						btn.ImageIndex = (int)eButtonImage.MinusSign;
						break;

					default:
						btn.ImageIndex = (int)eButtonImage.NoSelection;
						break;
				}
			}

			else
			{
				cbo.Enabled = false;
				btn.ImageIndex = (int)eButtonImage.NoSelection;
			}
		}

		/// <summary>
		/// ComboID is set before LoadComboBoxes fills the category list; all slot lists start
		/// disabled with the no-selection tool tip, and DisplayData enables those that hold a
		/// stored subgroup.
		/// </summary>
		private void SetupUI(short siAddEditMode)
		{
			//set the category list to system category types
			cboSubgroupCategory.ComboID = SS_Combo.Subgroups_Category;

			LoadComboBoxes();

			cboSubgroup1.Enabled = false;
			cboSubgroup2.Enabled = false;
			cboSubgroup3.Enabled = false;
			cboSubgroup4.Enabled = false;

			toolTip1.SetToolTip(btnSubgroup1, mucToolTipNoSelection);
			toolTip1.SetToolTip(btnSubgroup2, mucToolTipNoSelection);
			toolTip1.SetToolTip(btnSubgroup3, mucToolTipNoSelection);
			toolTip1.SetToolTip(btnSubgroup4, mucToolTipNoSelection);

			if (siAddEditMode == (short)SS_Data.geDataAddEditMode.Add)
			{
				Text = "Add a new combined subgroup";

				// set form defaults
				txtSubgroupName.Text = String.Empty;
				txtSubgroupDescription.Text = String.Empty;
				// The category text is cleared through the custom control's inner ComboBoxControl.
				cboSubgroupCategory.ComboBoxControl.Text = String.Empty;

				// default data settings for Add Only
				LoadDefaultData();
			}

			else if (siAddEditMode == (short)SS_Data.geDataAddEditMode.Edit)
			{
				Text = "Change a combined subgroup";

				// load the subgroup data
				LoadData(mintSubgroupID);
			}

			else if (siAddEditMode == (short)SS_Data.geDataAddEditMode.Copy)
			{
				Text = "Copy a combined subgroup";

				// load the subgroup data
				LoadData(mintSubgroupID);
				// A copy keeps the loaded values but clears the ID and switches to Add, so saving
				// inserts a new row; the title still reads Copy.
				mintSubgroupID = 0;
				msiAddEditMode = (short)SS_Data.geDataAddEditMode.Add;
			}

			DisplayData();
					
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Each click moves the button one step around the cycle no selection, plus, minus and back
		/// to no selection, updating the tool tip to match; an image index outside these three
		/// matches no case, and the form is still marked changed.
		/// </summary>
		private void ToggleButtonImage(ref ctlSSButton btn, ref ComboBox cbo)
		{
			switch(btn.ImageIndex)
			{
				case (int)eButtonImage.NoSelection:
					btn.ImageIndex = (int)eButtonImage.PlusSign;
					toolTip1.SetToolTip(btn, mucToolTipAddSubgroup);
					cbo.Enabled = true;
					break;

				case (int)eButtonImage.PlusSign:
					btn.ImageIndex = (int)eButtonImage.MinusSign;
					toolTip1.SetToolTip(btn, mucToolTipSubtractSubgroup);
					cbo.Enabled = true;
					break;

				case (int)eButtonImage.MinusSign:
					btn.ImageIndex = (int)eButtonImage.NoSelection;
					toolTip1.SetToolTip(btn, mucToolTipNoSelection);
					// Clearing the selection and disabling the list on the third click makes
					// SaveSubgroupData skip this slot; the cleared selection also raises the
					// list's own change event.
					cbo.SelectedIndex = -1;
					cbo.Enabled = false;
					break;
			}

			SetDataChangedFlag(true);
		}

		/// <summary>
		/// Trimming writes the text back, which raises TextChanged and marks the form changed; only
		/// the first missing field, the name and then the starting subgroup, is reported and
		/// focused, while category and the four slots are optional.
		/// </summary>
		private bool ValidateSubgroupData()
		{
			try
			{
				// Trim leading and trailing spaces
				txtSubgroupName.Text = txtSubgroupName.Text.Trim();
				cboSubgroupCategory.ComboBoxText = cboSubgroupCategory.ComboBoxText.Trim();
				txtSubgroupDescription.Text = txtSubgroupDescription.Text.Trim();

				bool bValid = true;

				if (txtSubgroupName.Text.Length == 0)
				{
					bValid = false;
					SS_UI.DisplayInfoMsg("Please enter a name for this subgroup.", SS_UI.Msg_RequiredInfoMissing);
					txtSubgroupName.Focus();
				}

				else if (cboStartWithSubgroup.SelectedIndex == -1)
				{
					bValid = false;
					SS_UI.DisplayInfoMsg("Please select a starting subgroup.", SS_UI.Msg_RequiredInfoMissing);
					cboStartWithSubgroup.Focus();
				}

				return bValid;
			}

			catch (Exception ex)
			{
				SS_UI.ProcessErrorDotNet(ref mxmlAppInfo, this, ex, "", MethodInfo.GetCurrentMethod().DeclaringType.Name, MethodInfo.GetCurrentMethod().Name);
				return false;
			}
		}
		#endregion    --- PROCEDURES ---

	}
}
