/*
 * A modal picker that lets the user choose one subgroup, narrowed by a type filter and a category
 * filter, and that can expand to show the subgroup's definition and person count. The constructor
 * fills both filter combos while mbIsLoading is set, then loads the subgroup list and preselects
 * any default ID. Selecting a subgroup fills the read-only info boxes and caches its ID and type.
 * Those cached values drive BuildSQL and LoadSubgroupDetails whenever the details panel is open.
 * After the dialog closes, the caller reads the choice through GetSelectedSubgroup.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace BririMex
{
    public class frmSelectSubgroup : Form
    {
        /// <summary>
        /// Set only while the constructor fills the filter combos, so their SelectedIndexChanged
        /// handlers do not reload the subgroup list before both filters hold values.
        /// </summary>
        private bool mbIsLoading;
        private string mxmlAppInfo = string.Empty;
        private string mstrConnectionString = string.Empty;
        /// <summary>
        /// The form switches between these two outer heights; the details grid and person count sit
        /// below the collapsed height and show only when expanded.
        /// </summary>
        private int mintCollapsedHeight = 220;
        private int mintExpandedHeight = 370;
        private bool mbIsFormExpanded;
        /// <summary>
        /// Cached from the current combo selection so the details query and the person count need
        /// not re-read the combo item.
        /// </summary>
        private int mintSelectedSubgroupID;
        private string mstrSelectedSubgroupType = string.Empty;
        private string mstrUserID = string.Empty;
        /// <summary>
        /// These four role flags are passed unchanged to the subgroup loader, which decides which
        /// subgroups this user may see.
        /// </summary>
        private bool mbIsSysAdmin;
        private bool mbIsMembershipSuper;
        private bool mbIsAttendanceSuper;
        private bool mbIsContributionsSuper;
        private IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private Button btnDetails;
        private ComboBox cboSubgroups;
        private Label lblSubgroupName;
        private Label lblCategory;
        private Label lblDescription;
        private TextBox txtDescription;
        private Label lblSubgroupType;
        private Label lblDateLastUsed;
        private TextBox txtDateLastUsed;
        private Label lblLastUsedBy;
        private TextBox txtLastUsedBy;
        private ComboBox cboSubgroupType;
        private ComboBox cboSubgroupCategory;
        private DataGridView grdSubgroupDetails;
        private Label lblSubgroupDetails;
        private Label lblPersonCount;
        private TextBox txtPersonCount;

        /// <summary>
        /// The order matters: the controls must exist before the combos are filled, and both
        /// filters must hold values before LoadCombo_Subgroup reads their Text.
        /// </summary>
        public frmSelectSubgroup(
          string xmlAppInfo,
          string strConnectionString,
          int intDefaultSubgroupID,
          string strUserID,
          bool bIsSysAdmin,
          bool bIsMembershipSuper,
          bool bIsAttendanceSuper,
          bool bIsContributionsSuper)
        {
            this.mxmlAppInfo = xmlAppInfo;
            this.mstrConnectionString = strConnectionString;
            this.mstrUserID = strUserID;
            this.mbIsSysAdmin = bIsSysAdmin;
            this.mbIsMembershipSuper = bIsMembershipSuper;
            this.mbIsAttendanceSuper = bIsAttendanceSuper;
            this.mbIsContributionsSuper = bIsContributionsSuper;
            this.InitializeComponent();
            this.Height = this.mintCollapsedHeight;
            this.Width = 865;
            // Setting SelectedIndex in LoadCombo_SubgroupType raises
            // cboSubgroupType_SelectedIndexChanged, which returns early while this flag is true.
            this.mbIsLoading = true;
            this.LoadCombo_SubgroupType();
            SS_UI.LoadComboWithItems(ref this.cboSubgroupCategory, ref this.mstrConnectionString, "Subgroup", "SubgroupCategory", true, false);
            this.mbIsLoading = false;
            // A default ID of 0 means no preselection; any other value is looked up in the loaded
            // list.
            this.LoadCombo_Subgroup(intDefaultSubgroupID);
        }

        /// <summary>
        /// Returns true and fills all three outputs from the selected item; with no selection it
        /// returns false, zeroes the ID and blanks the name, but leaves strSubgroupType as the
        /// caller passed it.
        /// </summary>
        public bool GetSelectedSubgroup(ref int intSubgroupID, ref string strSubgroupType, ref string strSubgroupName)
        {
            if (this.cboSubgroups.SelectedIndex >= 0)
            {
                SS_Subgroups.Cls_SubgroupHeader selectedItem = (SS_Subgroups.Cls_SubgroupHeader)this.cboSubgroups.SelectedItem;
                intSubgroupID = selectedItem.SubgroupID;
                strSubgroupType = selectedItem.SubgroupType;
                strSubgroupName = selectedItem.SubgroupName;
                return true;
            }
            intSubgroupID = 0;
            strSubgroupName = string.Empty;
            return false;
        }

        /// <summary>
        /// btnOK is also the AcceptButton, so Enter comes here; without a selection the dialog
        /// stays open and shows a message instead of closing.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.cboSubgroups.SelectedIndex >= 0)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                SS_UI.DisplayInfoMsg("Please select a subgroup.", SS_UI.Msg_RequiredInfoMissing);
            }
        }

        /// <summary>
        /// Any exception is passed to the shared error handler with this class and method name, so
        /// a bad item does not escape the event.
        /// </summary>
        private void cboSubgroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.cboSubgroups.SelectedIndex >= 0)
                {
                    using (SS_Subgroups.Cls_SubgroupHeader selectedItem = (SS_Subgroups.Cls_SubgroupHeader)this.cboSubgroups.SelectedItem)
                    {
                        this.txtDescription.Text = selectedItem.SubgroupDescription;
                        // A null DateLastUsed shows as empty; otherwise the short date and short
                        // time are joined by two spaces, for example a date followed by a time on
                        // one line.
                        this.txtDateLastUsed.Text = !selectedItem.DateLastUsed.HasValue ? "" : selectedItem.DateLastUsed.Value.ToShortDateString() + "  " + selectedItem.DateLastUsed.Value.ToShortTimeString();
                        this.txtLastUsedBy.Text = selectedItem.LastUsedBy;
                        this.mintSelectedSubgroupID = selectedItem.SubgroupID;
                        this.mstrSelectedSubgroupType = selectedItem.SubgroupType;
                        // Details are queried only when the panel is open, so browsing the list
                        // while collapsed runs no extra database query.
                        if (this.mbIsFormExpanded)
                            this.LoadSubgroupDetails();
                    }
                }
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, ex, string.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Typing opens the drop-down, and if the box text exactly matches an item, that item is
        /// selected; partial text changes nothing.
        /// </summary>
        private void cboSubgroups_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!this.cboSubgroups.DroppedDown)
                this.cboSubgroups.DroppedDown = true;
            int exact = this.cboSubgroups.FindStringExact(this.cboSubgroups.Text);
            if (exact < 0)
                return;
            this.cboSubgroups.SelectedIndex = exact;
        }

        /// <summary>
        /// The info boxes are cleared first so they do not keep showing a subgroup that may no
        /// longer be in the filtered list.
        /// </summary>
        private void LoadCombo_Subgroup(int intDefaultSubgroupID)
        {
            Cursor.Current = Cursors.WaitCursor;
            this.txtDateLastUsed.Text = string.Empty;
            this.txtLastUsedBy.Text = string.Empty;
            this.txtDescription.Text = string.Empty;
            // The last argument is true only when the type filter is set to the all-items entry.
            SS_Subgroups.LoadCombo_Subgroups(ref this.cboSubgroups, ref this.mstrConnectionString, this.mstrUserID, this.mbIsSysAdmin, this.mbIsMembershipSuper, this.mbIsAttendanceSuper, this.mbIsContributionsSuper, this.cboSubgroupType.Text, this.cboSubgroupCategory.Text, this.cboSubgroupType.Text == SS_UI.Combo_AllItems);
            if (intDefaultSubgroupID == 0)
                SS_UI.SelectComboText(ref this.cboSubgroups);
            else
                SS_Subgroups.FindSubgroupInComboBox(ref this.cboSubgroups, intDefaultSubgroupID);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The all-items entry is added first and selected, so the list starts unfiltered by type.
        /// </summary>
        private void LoadCombo_SubgroupType()
        {
            this.cboSubgroupType.Items.Clear();
            this.cboSubgroupType.Items.Add(SS_UI.Combo_AllItems);
            this.cboSubgroupType.Items.Add(SS_Subgroups.SubgroupType_Dynamic);
            this.cboSubgroupType.Items.Add(SS_Subgroups.SubgroupType_Static);
            this.cboSubgroupType.Items.Add(SS_Subgroups.SubgroupType_Combined);
            this.cboSubgroupType.SelectedIndex = 0;
        }

        /// <summary>
        /// A filter change reloads with no default, so the earlier selection is not kept.
        /// </summary>
        private void cboSubgroupType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.mbIsLoading)
                return;
            this.LoadCombo_Subgroup(0);
        }

        private void cboSubgroupCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.mbIsLoading)
                return;
            this.LoadCombo_Subgroup(0);
        }

        /// <summary>
        /// The details are loaded before the form grows, so the grid already holds the current
        /// subgroup when it becomes visible.
        /// </summary>
        private void btnDetails_Click(object sender, EventArgs e)
        {
            this.mbIsFormExpanded = !this.mbIsFormExpanded;
            if (this.mbIsFormExpanded)
                this.LoadSubgroupDetails();
            this.Height = !this.mbIsFormExpanded ? this.mintCollapsedHeight : this.mintExpandedHeight;
            this.btnDetails.Text = !this.mbIsFormExpanded ? "Show details" : "Hide details";
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Runs the query from BuildSQL on a fresh connection and binds the result to the grid,
        /// then fills the person count on the same connection; the finally block disposes the
        /// connection even when a step throws.
        /// </summary>
        private void LoadSubgroupDetails()
        {
            OleDbConnection selectConnection = null;
            try
            {
                string cmdText = this.BuildSQL().ToString();
                selectConnection = new OleDbConnection(this.mstrConnectionString);
                selectConnection.Open();
                OleDbCommand selectCommand = new OleDbCommand(cmdText, selectConnection);
                DataTable dataTable = new DataTable();
                dataTable.Load(selectCommand.ExecuteReader());
                this.grdSubgroupDetails.DataSource = dataTable;
                // For dynamic and combined subgroups the grid lists criteria or member subgroups,
                // not people, so the count comes from GetSubgroupPersonCount; for a static
                // subgroup each grid row is one person.
                if (this.mstrSelectedSubgroupType == SS_Subgroups.SubgroupType_Dynamic || this.mstrSelectedSubgroupType == SS_Subgroups.SubgroupType_Combined)
                {
                    int subgroupPersonCount = SS_Subgroups.GetSubgroupPersonCount(ref selectConnection, this.mintSelectedSubgroupID, this.mstrSelectedSubgroupType, true);
                    this.txtPersonCount.Text = subgroupPersonCount.ToString();
                }
                else
                    this.txtPersonCount.Text = this.grdSubgroupDetails.Rows.Count.ToString();
                selectConnection.Close();
            }
            catch (Exception ex)
            {
                SS_UI.ProcessErrorDotNet(ref this.mxmlAppInfo, this, ex, string.Empty, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            }
            finally
            {
                if (selectConnection != null) selectConnection.Dispose();
            }
        }

        /// <summary>
        /// Chooses one of three query shapes from the cached type; the subgroup ID is inserted into
        /// the SQL text as a number.
        /// </summary>
        private StringBuilder BuildSQL()
        {
            StringBuilder stringBuilder = new StringBuilder();
            if (this.mstrSelectedSubgroupType == SS_Subgroups.SubgroupType_Dynamic)
            {
                stringBuilder.Append("SELECT sf.DisplayText AS [Field], so.OperatorName AS [Operator], ");
                // When DataTypeID is 1, the search value passes through FORMAT with the '#'
                // pattern; for any other type it is shown as stored.
                stringBuilder.Append("IIF(sf.DataTypeID = 1, FORMAT(sd.SearchValue1,'#'), sd.SearchValue1) AS [Value 1], ");
                stringBuilder.Append("IIF(sf.DataTypeID = 1, FORMAT(sd.SearchValue2,'#'), sd.SearchValue2) AS [Value 2] ");
                stringBuilder.Append("FROM SubgroupField AS sf, SubgroupDynamicDetail AS sd, SubgroupOperator AS so ");
                // The three tables are joined through WHERE conditions, and the rows keep the
                // order of the stored LineNumber.
                stringBuilder.Append("WHERE sd.SubgroupID = " + this.mintSelectedSubgroupID.ToString() + " AND sf.FieldID = sd.FieldID AND so.OperatorID = sd.OperatorID ORDER BY LineNumber;");
            }
            else if (this.mstrSelectedSubgroupType == SS_Subgroups.SubgroupType_Combined)
            {
                // Five SELECTs joined by UNION give the starting subgroup plus up to four more
                // slots; an action of 1 shows Add, 2 shows Subtract, and anything else shows empty
                // text.
                stringBuilder.Append("SELECT 'Start with' AS[Action], s.SubgroupName AS[Subgroup] FROM Subgroup AS s INNER JOIN SubgroupCombinedDetail AS d ON s.SubgroupID = d.StartWithSubgroupID WHERE d.SubgroupID = " + this.mintSelectedSubgroupID.ToString() + " UNION ");
                // The inner join means a slot whose ID matches no subgroup adds no row, and UNION
                // also drops exact duplicate rows.
                stringBuilder.Append("SELECT IIF(d.Subgroup1Action = 1, 'Add', (IIF(d.Subgroup1Action = 2, 'Subtract', ''))) AS[Action], s.SubgroupName AS[Subgroup] FROM Subgroup AS s INNER JOIN SubgroupCombinedDetail AS d ON s.SubgroupID = d.Subgroup1ID WHERE d.SubgroupID = " + this.mintSelectedSubgroupID.ToString() + " UNION ");
                stringBuilder.Append("SELECT IIF(d.Subgroup2Action = 1, 'Add', (IIF(d.Subgroup2Action = 2, 'Subtract', ''))) AS[Action], s.SubgroupName AS[Subgroup] FROM Subgroup AS s INNER JOIN SubgroupCombinedDetail AS d ON s.SubgroupID = d.Subgroup2ID WHERE d.SubgroupID = " + this.mintSelectedSubgroupID.ToString() + " UNION ");
                stringBuilder.Append("SELECT IIF(d.Subgroup3Action = 1, 'Add', (IIF(d.Subgroup3Action = 2, 'Subtract', ''))) AS[Action], s.SubgroupName AS[Subgroup] FROM Subgroup AS s INNER JOIN SubgroupCombinedDetail AS d ON s.SubgroupID = d.Subgroup3ID WHERE d.SubgroupID = " + this.mintSelectedSubgroupID.ToString() + " UNION ");
                stringBuilder.Append("SELECT IIF(d.Subgroup4Action = 1, 'Add', (IIF(d.Subgroup4Action = 2, 'Subtract', ''))) AS[Action], s.SubgroupName AS[Subgroup] FROM Subgroup AS s INNER JOIN SubgroupCombinedDetail AS d ON s.SubgroupID = d.Subgroup4ID WHERE d.SubgroupID = " + this.mintSelectedSubgroupID.ToString() + ";");
            }
            else if (this.mstrSelectedSubgroupType == SS_Subgroups.SubgroupType_Static)
            {
                // In Access SQL, '' & a Null household name gives an empty string, so TRIM
                // receives text instead of Null.
                stringBuilder.Append("SELECT p." + SS_DB.F_PersonNames_LSFMIP + " AS [Name], TRIM('' & h." + SS_DB.F_Household_HouseholdName + ") AS [Household] FROM (" + SS_DB.V_PersonNames + " AS p INNER JOIN ");
                // Each static subgroup has its own member table, named by the prefix followed by
                // the ID; for example, ID 42 gives the prefix followed by 42.
                stringBuilder.Append(SS_Subgroups.DbTable_StaticSubgroupPrefix + this.mintSelectedSubgroupID.ToString() + " AS l ON p.PersonID = l.PersonID) LEFT JOIN ");
                // The LEFT JOIN keeps people who have no household row, and those people show an
                // empty Household value.
                stringBuilder.Append("Household AS h ON p.HouseID = h.HouseID ORDER BY p." + SS_DB.F_PersonNames_LSFMIP + ";");
            }
            return stringBuilder;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout; the grid starts at y 211, below the collapsed client area, and
        /// btnCancel is both the CancelButton and a DialogResult.Cancel button, so Escape closes
        /// the dialog even though the form has no control box.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle gridViewCellStyle = new DataGridViewCellStyle();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.btnDetails = new Button();
            this.cboSubgroups = new ComboBox();
            this.lblSubgroupName = new Label();
            this.lblCategory = new Label();
            this.lblDescription = new Label();
            this.txtDescription = new TextBox();
            this.lblSubgroupType = new Label();
            this.lblDateLastUsed = new Label();
            this.txtDateLastUsed = new TextBox();
            this.lblLastUsedBy = new Label();
            this.txtLastUsedBy = new TextBox();
            this.cboSubgroupType = new ComboBox();
            this.cboSubgroupCategory = new ComboBox();
            this.grdSubgroupDetails = new DataGridView();
            this.lblSubgroupDetails = new Label();
            this.lblPersonCount = new Label();
            this.txtPersonCount = new TextBox();
            ((ISupportInitialize)this.grdSubgroupDetails).BeginInit();
            this.SuspendLayout();
            this.btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOK.BackColor = Color.Transparent;
            this.btnOK.FlatAppearance.BorderColor = Color.DarkGray;
            this.btnOK.FlatAppearance.MouseOverBackColor = Color.White;
            this.btnOK.FlatStyle = FlatStyle.Flat;
            this.btnOK.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.btnOK.ForeColor = Color.Black;
            this.btnOK.Location = new Point(731, 16);
            this.btnOK.Margin = new Padding(4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(105, 33);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderColor = Color.DarkGray;
            this.btnCancel.FlatAppearance.MouseOverBackColor = Color.White;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.btnCancel.ForeColor = Color.Black;
            this.btnCancel.Location = new Point(731, 62);
            this.btnCancel.Margin = new Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(105, 33);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnDetails.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnDetails.BackColor = Color.Transparent;
            this.btnDetails.FlatAppearance.BorderColor = Color.DarkGray;
            this.btnDetails.FlatAppearance.MouseOverBackColor = Color.White;
            this.btnDetails.FlatStyle = FlatStyle.Flat;
            this.btnDetails.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.btnDetails.ForeColor = Color.Black;
            this.btnDetails.Location = new Point(731, 108);
            this.btnDetails.Margin = new Padding(4);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Size = new Size(105, 33);
            this.btnDetails.TabIndex = 8;
            this.btnDetails.Text = "Show &Details";
            this.btnDetails.UseVisualStyleBackColor = false;
            this.btnDetails.Click += new EventHandler(this.btnDetails_Click);
            this.cboSubgroups.BackColor = Color.White;
            this.cboSubgroups.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.cboSubgroups.ForeColor = Color.Black;
            this.cboSubgroups.FormattingEnabled = true;
            this.cboSubgroups.IntegralHeight = false;
            this.cboSubgroups.Location = new Point(26, 42);
            this.cboSubgroups.MaxDropDownItems = 10;
            this.cboSubgroups.Name = "cboSubgroups";
            this.cboSubgroups.Size = new Size(271, 24);
            this.cboSubgroups.Sorted = true;
            this.cboSubgroups.TabIndex = 1;
            this.cboSubgroups.SelectedIndexChanged += new EventHandler(this.cboSubgroups_SelectedIndexChanged);
            this.cboSubgroups.KeyPress += new KeyPressEventHandler(this.cboSubgroups_KeyPress);
            this.lblSubgroupName.AutoSize = true;
            this.lblSubgroupName.BackColor = Color.Transparent;
            this.lblSubgroupName.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblSubgroupName.Location = new Point(22, 26);
            this.lblSubgroupName.Name = "lblSubgroupName";
            this.lblSubgroupName.Size = new Size(95, 13);
            this.lblSubgroupName.TabIndex = 0;
            this.lblSubgroupName.Text = "Subgroup name";
            this.lblCategory.AutoSize = true;
            this.lblCategory.BackColor = Color.Transparent;
            this.lblCategory.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblCategory.Location = new Point(433, 26);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new Size(57, 13);
            this.lblCategory.TabIndex = 4;
            this.lblCategory.Text = "Category";
            this.lblDescription.AutoSize = true;
            this.lblDescription.BackColor = Color.Transparent;
            this.lblDescription.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblDescription.Location = new Point(310, 78);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(71, 13);
            this.lblDescription.TabIndex = 13;
            this.lblDescription.Text = "Description";
            this.txtDescription.BackColor = Color.MintCream;
            this.txtDescription.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.txtDescription.ForeColor = Color.Black;
            this.txtDescription.Location = new Point(313, 94);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.ScrollBars = ScrollBars.Vertical;
            this.txtDescription.Size = new Size(383, 76);
            this.txtDescription.TabIndex = 14;
            this.txtDescription.TabStop = false;
            this.lblSubgroupType.AutoSize = true;
            this.lblSubgroupType.BackColor = Color.Transparent;
            this.lblSubgroupType.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblSubgroupType.Location = new Point(309, 26);
            this.lblSubgroupType.Name = "lblSubgroupType";
            this.lblSubgroupType.Size = new Size(35, 13);
            this.lblSubgroupType.TabIndex = 2;
            this.lblSubgroupType.Text = "Type";
            this.lblDateLastUsed.AutoSize = true;
            this.lblDateLastUsed.BackColor = Color.Transparent;
            this.lblDateLastUsed.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblDateLastUsed.Location = new Point(24, 78);
            this.lblDateLastUsed.Name = "lblDateLastUsed";
            this.lblDateLastUsed.Size = new Size(62, 13);
            this.lblDateLastUsed.TabIndex = 9;
            this.lblDateLastUsed.Text = "Last used";
            this.txtDateLastUsed.BackColor = Color.MintCream;
            this.txtDateLastUsed.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.txtDateLastUsed.ForeColor = Color.Black;
            this.txtDateLastUsed.Location = new Point(26, 94);
            this.txtDateLastUsed.Name = "txtDateLastUsed";
            this.txtDateLastUsed.ReadOnly = true;
            this.txtDateLastUsed.Size = new Size(152, 22);
            this.txtDateLastUsed.TabIndex = 10;
            this.txtDateLastUsed.TabStop = false;
            this.lblLastUsedBy.AutoSize = true;
            this.lblLastUsedBy.BackColor = Color.Transparent;
            this.lblLastUsedBy.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblLastUsedBy.Location = new Point(193, 78);
            this.lblLastUsedBy.Name = "lblLastUsedBy";
            this.lblLastUsedBy.Size = new Size(79, 13);
            this.lblLastUsedBy.TabIndex = 11;
            this.lblLastUsedBy.Text = "Last used by";
            this.txtLastUsedBy.BackColor = Color.MintCream;
            this.txtLastUsedBy.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.txtLastUsedBy.ForeColor = Color.Black;
            this.txtLastUsedBy.Location = new Point(197, 94);
            this.txtLastUsedBy.Name = "txtLastUsedBy";
            this.txtLastUsedBy.ReadOnly = true;
            this.txtLastUsedBy.Size = new Size(100, 22);
            this.txtLastUsedBy.TabIndex = 12;
            this.txtLastUsedBy.TabStop = false;
            this.cboSubgroupType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboSubgroupType.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.cboSubgroupType.FormattingEnabled = true;
            this.cboSubgroupType.Location = new Point(313, 42);
            this.cboSubgroupType.Name = "cboSubgroupType";
            this.cboSubgroupType.Size = new Size(107, 24);
            this.cboSubgroupType.TabIndex = 3;
            this.cboSubgroupType.SelectedIndexChanged += new EventHandler(this.cboSubgroupType_SelectedIndexChanged);
            this.cboSubgroupCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboSubgroupCategory.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.cboSubgroupCategory.FormattingEnabled = true;
            this.cboSubgroupCategory.Location = new Point(436, 42);
            this.cboSubgroupCategory.Name = "cboSubgroupCategory";
            this.cboSubgroupCategory.Size = new Size(260, 24);
            this.cboSubgroupCategory.TabIndex = 5;
            this.cboSubgroupCategory.SelectedIndexChanged += new EventHandler(this.cboSubgroupCategory_SelectedIndexChanged);
            this.grdSubgroupDetails.AllowUserToAddRows = false;
            this.grdSubgroupDetails.AllowUserToDeleteRows = false;
            this.grdSubgroupDetails.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.grdSubgroupDetails.BackgroundColor = Color.White;
            this.grdSubgroupDetails.BorderStyle = BorderStyle.Fixed3D;
            this.grdSubgroupDetails.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.grdSubgroupDetails.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            gridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            gridViewCellStyle.BackColor = Color.White;
            gridViewCellStyle.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            gridViewCellStyle.ForeColor = Color.Black;
            gridViewCellStyle.SelectionBackColor = Color.MintCream;
            gridViewCellStyle.SelectionForeColor = Color.Black;
            gridViewCellStyle.WrapMode = DataGridViewTriState.False;
            this.grdSubgroupDetails.DefaultCellStyle = gridViewCellStyle;
            this.grdSubgroupDetails.GridColor = Color.Gainsboro;
            this.grdSubgroupDetails.Location = new Point(196, 211);
            this.grdSubgroupDetails.MultiSelect = false;
            this.grdSubgroupDetails.Name = "grdSubgroupDetails";
            this.grdSubgroupDetails.ReadOnly = true;
            this.grdSubgroupDetails.RowHeadersVisible = false;
            this.grdSubgroupDetails.ScrollBars = ScrollBars.Vertical;
            this.grdSubgroupDetails.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdSubgroupDetails.ShowCellErrors = false;
            this.grdSubgroupDetails.ShowCellToolTips = false;
            this.grdSubgroupDetails.ShowEditingIcon = false;
            this.grdSubgroupDetails.ShowRowErrors = false;
            this.grdSubgroupDetails.Size = new Size(500, 113);
            this.grdSubgroupDetails.TabIndex = 15;
            this.lblSubgroupDetails.BackColor = Color.Transparent;
            this.lblSubgroupDetails.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblSubgroupDetails.Location = new Point(194, 195);
            this.lblSubgroupDetails.Name = "lblSubgroupDetails";
            this.lblSubgroupDetails.Size = new Size(71, 23);
            this.lblSubgroupDetails.TabIndex = 16;
            this.lblSubgroupDetails.Text = "Details";
            this.lblPersonCount.BackColor = Color.Transparent;
            this.lblPersonCount.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            this.lblPersonCount.Location = new Point(89, 195);
            this.lblPersonCount.Name = "lblPersonCount";
            this.lblPersonCount.Size = new Size(99, 23);
            this.lblPersonCount.TabIndex = 17;
            this.lblPersonCount.Text = "Person count";
            this.lblPersonCount.TextAlign = ContentAlignment.TopCenter;
            this.txtPersonCount.BackColor = Color.MintCream;
            this.txtPersonCount.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.txtPersonCount.ForeColor = Color.Black;
            this.txtPersonCount.Location = new Point(99, 211);
            this.txtPersonCount.Name = "txtPersonCount";
            this.txtPersonCount.ReadOnly = true;
            this.txtPersonCount.Size = new Size(79, 22);
            this.txtPersonCount.TabIndex = 18;
            this.txtPersonCount.TabStop = false;
            this.txtPersonCount.TextAlign = HorizontalAlignment.Center;
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(8f, 16f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(849, 186);
            this.ControlBox = false;
            this.Controls.Add(this.txtPersonCount);
            this.Controls.Add(this.grdSubgroupDetails);
            this.Controls.Add(this.cboSubgroupCategory);
            this.Controls.Add(this.cboSubgroupType);
            this.Controls.Add(this.txtLastUsedBy);
            this.Controls.Add(this.txtDateLastUsed);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.cboSubgroups);
            this.Controls.Add(this.btnDetails);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblPersonCount);
            this.Controls.Add(this.lblSubgroupDetails);
            this.Controls.Add(this.lblLastUsedBy);
            this.Controls.Add(this.lblDateLastUsed);
            this.Controls.Add(this.lblSubgroupType);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblCategory);
            this.Controls.Add(this.lblSubgroupName);
            this.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.ForeColor = Color.Black;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectSubgroup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select a subgroup";
            ((ISupportInitialize)this.grdSubgroupDetails).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
