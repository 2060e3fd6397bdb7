/*
 * Shows the rows of a caller-supplied DataTable in a read-only grid under two caption labels. It
 * has a Close button and a button that hands the grid to SS_System's spreadsheet export. Close
 * always returns Cancel, so the dialog result tells the caller nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace BririMex
{
    //*********************************************************************************//
    // Description
    //
    //
    // A generic name/value pair grid for the diplay of lookup information
    //*********************************************************************************//

    public class frmU_Details : Form
    {
        private System.ComponentModel.IContainer components;
        private Label lblCaption1;
        private Label lblCaption2;
        private DataGridView grdDetails;
        private Panel pnlCommands;
        private Button btnExportToSpreadsheet;
        private Button btnClose;
        private ImageList imageList1;
        private ToolTip toolTip1;

        //--------------------------------------------
        // pass in the data to show
        // and the captions to display
        //--------------------------------------------
        public frmU_Details(ref DataTable dt,
                          string strCaption1,
                          string strCaption2)
        {
            // Must run first, because the labels and grid assigned below are created inside it.
            InitializeComponent();

            //load captions
            lblCaption1.Text = strCaption1;
            lblCaption2.Text = strCaption2;

            // The grid binds to the caller's table itself, not a copy; it is read-only, so the
            // table is never changed here.
            grdDetails.DataSource = dt;
        }

       
        //------------------------------------------------------------------
        //<summary>
        //Close
        //</summary>
        //------------------------------------------------------------------
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The only result this form sets; exporting does not change it.
            DialogResult = DialogResult.Cancel;
        }

        //------------------------------------------------------------------
        //<summary>
        //Sends a datagridview of ANY type to an excel spreadsheet.
        //</summary>
        //------------------------------------------------------------------
        private void btnExportToSpreadsheet_Click(object sender, EventArgs e)
        {
            SS_System.ExportDataGridViewToSpreadsheet(ref grdDetails);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Column headers, row headers and cell borders are all hidden, so each row reads as a
        /// plain line of values. The components container created here owns imageList1 and
        /// toolTip1, so Dispose releases them with the form. The export button shows image index 1
        /// from the resource stream.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmU_Details));
            this.lblCaption1 = new System.Windows.Forms.Label();
            this.lblCaption2 = new System.Windows.Forms.Label();
            this.grdDetails = new System.Windows.Forms.DataGridView();
            this.pnlCommands = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnExportToSpreadsheet = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            this.pnlCommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCaption1
            // 
            this.lblCaption1.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCaption1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaption1.Location = new System.Drawing.Point(0, 0);
            this.lblCaption1.Name = "lblCaption1";
            this.lblCaption1.Size = new System.Drawing.Size(324, 30);
            this.lblCaption1.TabIndex = 8;
            this.lblCaption1.Text = "...";
            this.lblCaption1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCaption2
            // 
            this.lblCaption2.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCaption2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaption2.Location = new System.Drawing.Point(0, 30);
            this.lblCaption2.Name = "lblCaption2";
            this.lblCaption2.Size = new System.Drawing.Size(324, 30);
            this.lblCaption2.TabIndex = 9;
            this.lblCaption2.Text = "...";
            this.lblCaption2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grdDetails
            // 
            this.grdDetails.AllowUserToAddRows = false;
            this.grdDetails.AllowUserToDeleteRows = false;
            this.grdDetails.ReadOnly = true;
            this.grdDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdDetails.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.grdDetails.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.grdDetails.BackgroundColor = System.Drawing.Color.White;
            this.grdDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grdDetails.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.grdDetails.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.grdDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdDetails.ColumnHeadersVisible = false;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdDetails.DefaultCellStyle = dataGridViewCellStyle8;
            this.grdDetails.Location = new System.Drawing.Point(50, 74);
            this.grdDetails.MultiSelect = false;
            this.grdDetails.Name = "grdDetails";
            this.grdDetails.RowHeadersVisible = false;
            this.grdDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdDetails.Size = new System.Drawing.Size(220, 304);
            this.grdDetails.TabIndex = 0;
            // 
            // pnlCommands
            // 
            this.pnlCommands.Controls.Add(this.btnClose);
            this.pnlCommands.Controls.Add(this.btnExportToSpreadsheet);
            this.pnlCommands.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCommands.Location = new System.Drawing.Point(0, 384);
            this.pnlCommands.Name = "pnlCommands";
            this.pnlCommands.Size = new System.Drawing.Size(324, 40);
            this.pnlCommands.TabIndex = 11;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.White;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(0, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 40);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnExportToSpreadsheet
            // 
            this.btnExportToSpreadsheet.BackColor = System.Drawing.Color.White;
            this.btnExportToSpreadsheet.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnExportToSpreadsheet.FlatAppearance.BorderSize = 0;
            this.btnExportToSpreadsheet.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btnExportToSpreadsheet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExportToSpreadsheet.ImageIndex = 1;
            this.btnExportToSpreadsheet.ImageList = this.imageList1;
            this.btnExportToSpreadsheet.Location = new System.Drawing.Point(270, 0);
            this.btnExportToSpreadsheet.Name = "btnExportToSpreadsheet";
            this.btnExportToSpreadsheet.Size = new System.Drawing.Size(54, 40);
            this.btnExportToSpreadsheet.TabIndex = 2;
            this.toolTip1.SetToolTip(this.btnExportToSpreadsheet, "Export to a spreadsheet");
            this.btnExportToSpreadsheet.UseVisualStyleBackColor = false;
            this.btnExportToSpreadsheet.Click += new System.EventHandler(this.btnExportToSpreadsheet_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Copy_16x.png");
            this.imageList1.Images.SetKeyName(1, "ExportToExcel_16x.png");
            // 
            // frmU_Details
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(324, 424);
            this.ControlBox = false;
            this.Controls.Add(this.pnlCommands);
            this.Controls.Add(this.lblCaption2);
            this.Controls.Add(this.lblCaption1);
            this.Controls.Add(this.grdDetails);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmU_Details";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            this.pnlCommands.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
