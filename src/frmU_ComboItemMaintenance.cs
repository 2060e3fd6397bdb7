/*
 * Lets the user add options to, and remove options from, one combo, identified by the ID passed to
 * the constructor along with its current item texts. Each add or remove writes to the database
 * first, through SS_Combo.Cls_ComboOption on a connection opened for that one call. The listbox
 * changes only when that write returns true. Each successful write sets mbDataHasChanged, and the
 * Done handler turns that flag into the dialog result: OK after at least one successful write,
 * Cancel otherwise.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing;
using System.Reflection;

namespace BririMex
{
    public class frmU_ComboItemMaintenance : Form
    {
        /// <summary>
        /// Both database helpers put this value into OptionID, and adding is skipped when it is
        /// zero or less.
        /// </summary>
        private int mintComboID;

        /// <summary>
        /// Set true after any successful insert or delete and never reset, so one change is enough
        /// for Done to return OK.
        /// </summary>
        private bool mbDataHasChanged;
        /// <summary>
        /// Read once when the form is built; each database helper opens and disposes its own
        /// connection with this string.
        /// </summary>
        private string mstrConnectionString = SS_System.GetSSDatabaseConnectionString();
        private System.ComponentModel.IContainer components;
        private Button btnClose;
        private ListBox lstItems;
        private Button btnDeleteItem;
        private TextBox txtAddItem;
        private Button btnAddItem;
        private Label lblAddItem;
        private Label lblItemList;

        /// <summary>
        ///Class constructor.
        /// </summary>
        /// <param name="intComboID">ID of the combo</param>
        /// <param name="strItems">List of the items that belong to this combo.</param>
        public frmU_ComboItemMaintenance(int intComboID, List<string> strItems)
        {
            mintComboID = intComboID;
            InitializeComponent();

            // Runs after InitializeComponent, so this color replaces the White back color set
            // there.
            this.BackColor = SS_UI.SSColor_DataUtilityForm;
            lstItems.Items.Clear();
            // The listbox is sorted, so the items show in sorted order whatever the order of
            // strItems; a null list throws here in the foreach.
            foreach (string item in strItems)
            {
                lstItems.Items.Add(item);
            }
        }

        //------------------------------------------------------------------
        //<summary>
        //Fires when the user clicks the Done button.
        //</summary>
        //------------------------------------------------------------------
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The Done button's own DialogResult of Cancel is applied before this Click handler
            // runs, so the value set here is the one the dialog returns. Enter and Esc also arrive
            // here, because the form uses this button as both AcceptButton and CancelButton.
            if (mbDataHasChanged)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        //------------------------------------------------------------------
        //<summary>
        //Fires when the user clicks the Remove Item button.
        //Prompts the user for confirmation.  Then deletes the item from the
        //database and from the listbox.
        //</summary>
        //------------------------------------------------------------------
        private void btnDeleteItem_Click(object sender, EventArgs e)
        {
             //is there an item to delete?
            if (lstItems.SelectedItems.Count > 0)
            {
                //ok to remove item from database?
                if (MessageBox.Show("Do you wish to remove " + SS_DB.QuoteIt(lstItems.SelectedItem.ToString()) + 
                                    " from the list?",
                                      "Remove item...?",
                                      MessageBoxButtons.YesNo,
                                      MessageBoxIcon.Question,
                                      MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                 {
                     //delete selected item
                     if (DeleteComboItem(mintComboID, lstItems.SelectedItem.ToString()))
                     {
                         //remove item from list as well
                         lstItems.Items.Remove(lstItems.SelectedItem);

                         //if we get here all worked to set the flag
                         mbDataHasChanged = true;
                     }
                 }
            }
            else
            {
                //show no item to delete message
                SS_UI.DisplayInfoMsg("Please select an item from the list.", 
                                          "No item is selected...");
            }

        }

        //------------------------------------------------------------------
        //<summary>
        //Typical DB-Delete routine.
        ///</summary>
         //------------------------------------------------------------------
        private bool DeleteComboItem(int intComboID, string strItemToDelete)
        {
            // Returns true only if the delete succeeds. A failure is reported (by DB_Delete or
            // through ProcessError here) and gives false, so the caller leaves the listbox entry in
            // place.
            OleDbConnection oleConnection = null;
            // The finally below restores the cursor and disposes the connection on every path,
            // including a throw from the constructor (the connection is then still null), Open or
            // DB_Delete.
            try{
                //set hour glass
                Cursor.Current = Cursors.WaitCursor;
            
                //setup combo class
                SS_Combo.Cls_ComboOption clsItem = new SS_Combo.Cls_ComboOption();

                // These two values, with OptionID taken from the field mintComboID, are the only
                // ones set on the object before DB_Delete runs.
                clsItem.OptionID = mintComboID;
                clsItem.Displaytext = strItemToDelete;

                //execute delete
                oleConnection = new OleDbConnection(mstrConnectionString);
                oleConnection.Open();
                // DB_Delete reports its own errors and returns false.
                bool bDeleted = clsItem.DB_Delete(ref oleConnection);
                // Closed before returning; if anything above throws, the catch runs instead and
                // the finally's Dispose releases the connection.
                oleConnection.Close();

                return bDeleted;

            }catch(Exception myEx){
	            
	            // Exceptions go to ProcessError with this form's name and the method name as
	            // context; returning false leaves the listbox unchanged.
	            SS_UI.ProcessError(myEx,
				               0, 
				               this.Name, 
				               MethodBase.GetCurrentMethod().Name,
				               0);

                return false;

            }
            finally
            {
                if (oleConnection != null) oleConnection.Dispose();
                Cursor.Current = Cursors.Default;
            }

        }

        //------------------------------------------------------------------
       //<summary>
        //Tidys up the input
        //</summary>
        //------------------------------------------------------------------
        private void txtAddItem_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The textbox and the key event are passed by ref, so the helper can alter the key
            // press or the text.
            SS_UI.CapFirstLetterOfWord(ref txtAddItem, ref e);
        }

         //------------------------------------------------------------------
        //<summary>
        //Fires when the user clicks the ADD ITEM command button
        //Evaluates text for validity rules etc...
        ///</summary>
         //------------------------------------------------------------------
        private void btnAddItem_Click(object sender, EventArgs e)
        {
             //remove white spaces from string
            txtAddItem.Text = txtAddItem.Text.Trim();

             //exits?
            if(SS_UI.FindTextInListBox(ref lstItems, txtAddItem.Text, true))
             {
                 // The trimmed text is checked for a duplicate before the empty check; for example
                 // " Red " becomes "Red" and is refused if "Red" is already listed.
                 SS_UI.DisplayInfoMsg("This item is already in the list.", 
                                           "Item already exists...");
                 return;
             }

            // Reached for input that is empty after trimming, such as spaces only; focus returns
            // to the textbox.
            if(txtAddItem.Text.Length == 0)
             {
                 SS_UI.DisplayInfoMsg("Please enter some text to add.",
                      SS_UI.Msg_RequiredInfoMissing);

                 txtAddItem.Focus();
                 return;
             }

            // With mintComboID at zero or less no insert is tried and no message is shown. On
            // success the text takes its sorted place in the listbox but stays in the textbox.
            if(mintComboID > 0 && 
                 AddComboItem(mintComboID, txtAddItem.Text))
             {
                 //add it to list
                 lstItems.Items.Add(txtAddItem.Text);

                 //set flag
                 mbDataHasChanged = true;
             }
        }

         //------------------------------------------------------------------
        //<summary>
        //Typcial DB-Insert plus error handling.
        ///</summary>
         //------------------------------------------------------------------
        private bool AddComboItem(int intComboID, string strItemToAdd)
        {
            // Same pattern as DeleteComboItem: one connection per call, a wait cursor during the
            // work, and false on any exception after ProcessError reports it.
            OleDbConnection oleConnection = null;
            try{
                //set hour glass
                Cursor.Current = Cursors.WaitCursor;

                //setup combo class
                SS_Combo.Cls_ComboOption clsItem = new SS_Combo.Cls_ComboOption();

                clsItem.OptionID = mintComboID;
                clsItem.Displaytext = strItemToAdd;

                //execute insert
                oleConnection = new OleDbConnection(mstrConnectionString);
                oleConnection.Open();
                // DB_Insert reports its own errors and returns false.
                bool bInserted = clsItem.DB_Insert(ref oleConnection);
                oleConnection.Close();

                return bInserted;

            }catch(Exception myEx){
	            
	            SS_UI.ProcessError(myEx,
				               0, 
				               this.Name, 
				               MethodBase.GetCurrentMethod().Name,
				               0);

                return false;

            }
            finally
            {
                if (oleConnection != null) oleConnection.Dispose();
                Cursor.Current = Cursors.Default;
            }

        }

         //------------------------------------------------------------------
        //<summary>
        //Flags when input in the ADD textbos has changed.
        ///</summary>
         //------------------------------------------------------------------
        private void txtAddItem_TextChanged(object sender, EventArgs e)
        {
            // Add starts disabled and is enabled by the first text change; nothing disables it
            // again, so btnAddItem_Click still checks for empty text.
            btnAddItem.Enabled = true;
        }
        
         //------------------------------------------------------------------
        //<summary>
        //Fires when a new selection is made in the listbox
        ///</summary>
         //------------------------------------------------------------------
        private void lstItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Remove starts disabled and is enabled by the first selection; it is never disabled
            // again, so btnDeleteItem_Click still checks SelectedItems.
            btnDeleteItem.Enabled = true;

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
        /// Add and Remove start disabled, and the textbox accepts at most 40 characters.
        /// </summary>
        private void InitializeComponent()
        {
            btnClose = new Button();
            lstItems = new ListBox();
            btnDeleteItem = new Button();
            txtAddItem = new TextBox();
            btnAddItem = new Button();
            lblAddItem = new Label();
            lblItemList = new Label();
            SuspendLayout();
            // 
            // btnClose
            // 
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.BackColor = Color.Transparent;
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.FlatAppearance.BorderColor = Color.DarkGray;
            btnClose.FlatAppearance.MouseOverBackColor = Color.White;
            btnClose.FlatStyle = FlatStyle.Flat;
            btnClose.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnClose.ForeColor = Color.Black;
            btnClose.ImeMode = ImeMode.NoControl;
            btnClose.Location = new Point(279, 133);
            btnClose.Margin = new Padding(4);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(81, 31);
            btnClose.TabIndex = 6;
            btnClose.Text = "Done";
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += new EventHandler(btnClose_Click);
            // 
            // lstItems
            // 
            lstItems.BorderStyle = BorderStyle.FixedSingle;
            lstItems.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lstItems.FormattingEnabled = true;
            lstItems.ItemHeight = 16;
            lstItems.Location = new Point(15, 77);
            lstItems.Name = "lstItems";
            lstItems.Size = new Size(231, 114);
            lstItems.Sorted = true;
            lstItems.TabIndex = 4;
            lstItems.SelectedIndexChanged += new EventHandler(lstItems_SelectedIndexChanged);
            // 
            // btnDeleteItem
            // 
            btnDeleteItem.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnDeleteItem.BackColor = Color.Transparent;
            btnDeleteItem.Enabled = false;
            btnDeleteItem.FlatAppearance.BorderColor = Color.DarkGray;
            btnDeleteItem.FlatAppearance.MouseOverBackColor = Color.White;
            btnDeleteItem.FlatStyle = FlatStyle.Flat;
            btnDeleteItem.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnDeleteItem.ForeColor = Color.Black;
            btnDeleteItem.ImeMode = ImeMode.NoControl;
            btnDeleteItem.Location = new Point(279, 77);
            btnDeleteItem.Margin = new Padding(4);
            btnDeleteItem.Name = "btnDeleteItem";
            btnDeleteItem.Size = new Size(81, 31);
            btnDeleteItem.TabIndex = 5;
            btnDeleteItem.Text = "Remove";
            btnDeleteItem.UseVisualStyleBackColor = false;
            btnDeleteItem.Click += new EventHandler(btnDeleteItem_Click);
            // 
            // txtAddItem
            // 
            txtAddItem.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtAddItem.Location = new Point(12, 25);
            txtAddItem.MaxLength = 40;
            txtAddItem.Name = "txtAddItem";
            txtAddItem.Size = new Size(231, 22);
            txtAddItem.TabIndex = 1;
            txtAddItem.TextChanged += new EventHandler(txtAddItem_TextChanged);
            txtAddItem.KeyPress += new KeyPressEventHandler(txtAddItem_KeyPress);
            // 
            // btnAddItem
            // 
            btnAddItem.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnAddItem.BackColor = Color.Transparent;
            btnAddItem.Enabled = false;
            btnAddItem.FlatAppearance.BorderColor = Color.DarkGray;
            btnAddItem.FlatAppearance.MouseOverBackColor = Color.White;
            btnAddItem.FlatStyle = FlatStyle.Flat;
            btnAddItem.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnAddItem.ForeColor = Color.Black;
            btnAddItem.ImeMode = ImeMode.NoControl;
            btnAddItem.Location = new Point(279, 20);
            btnAddItem.Margin = new Padding(4);
            btnAddItem.Name = "btnAddItem";
            btnAddItem.Size = new Size(81, 31);
            btnAddItem.TabIndex = 2;
            btnAddItem.Text = "Add";
            btnAddItem.UseVisualStyleBackColor = false;
            btnAddItem.Click += new EventHandler(btnAddItem_Click);
            // 
            // lblAddItem
            // 
            lblAddItem.AutoSize = true;
            lblAddItem.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblAddItem.Location = new Point(12, 9);
            lblAddItem.Name = "lblAddItem";
            lblAddItem.Size = new Size(117, 14);
            lblAddItem.TabIndex = 0;
            lblAddItem.Text = "Name of item to add";
            // 
            // lblItemList
            // 
            lblItemList.AutoSize = true;
            lblItemList.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblItemList.Location = new Point(12, 60);
            lblItemList.Name = "lblItemList";
            lblItemList.Size = new Size(137, 14);
            lblItemList.TabIndex = 3;
            lblItemList.Text = "Select an item to delete";
            // 
            // frmU_ComboItemMaintenance
            // 
            AcceptButton = btnClose;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            CancelButton = btnClose;
            ClientSize = new Size(373, 208);
            ControlBox = false;
            Controls.Add(btnAddItem);
            Controls.Add(txtAddItem);
            Controls.Add(btnDeleteItem);
            Controls.Add(lstItems);
            Controls.Add(btnClose);
            Controls.Add(lblItemList);
            Controls.Add(lblAddItem);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmU_ComboItemMaintenance";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
