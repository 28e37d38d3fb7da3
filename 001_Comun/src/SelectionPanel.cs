using System.Drawing;
using System.Windows.Forms;
using System;

using Controles.IxraLix;
using System.Collections.Generic;

namespace Comun
{
    /// <summary>
    /// Panel for choosing items of type T by moving them between a left list of unselected items
    /// and a right, ordered list of selected ones, then raising Ok or Cancel. Both lists store
    /// plain objects; T only matters when the public properties read them back and cast each entry.
    /// </summary>
    public class SelectionPanel<T> : Controles.IxraLix.MNUserControl
    {
        #region Campos
        private ListBox lbxLeftGroup;
        private Button btnAllLeft;
        private Button btnLeft;
        private Button btnAllRight;
        private Button btnRight;
        private Button btnDown;
        private Button btnUp;
        private Label lblRightGroup;
        private ListBox lbxRightGroup;
        private Controles.Marco3D marco3D6;
        private Label lblLeftGroup;
        private Controles.Marco3D marco3D5;
        private Controles.Marco3D marco3D3;
        private Controles.Marco3D marco3D7;
        private Controles.Marco3D marco3D2;
        private Button btnCancel;
        private Button btnOk;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructores
        /// <summary>
        /// InitializeComponent creates every child control and wires all click and double-click
        /// handlers, so no field below is usable before it runs.
        /// </summary>
        public SelectionPanel()
            :base()
        {
            InitializeComponent();
        }
        #endregion

        #region Propiedades
        /// <summary>
        /// These text properties pass straight through to the labels and buttons; the buttons
        /// already show images, and any text set here sits under or beside them.
        /// </summary>
        public String LeftGroupText
        {
            get { return lblLeftGroup.Text; }
            set { lblLeftGroup.Text = value; }
        }

        public String RightGroupText
        {
            get { return lblRightGroup.Text; }
            set { lblRightGroup.Text = value; }
        }

        public String ItemLeftButtonText
        {
            get { return btnLeft.Text; }
            set { btnLeft.Text = value; }

        }

        public String ItemRightButtonText
        {
            get { return btnRight.Text; }
            set { btnRight.Text = value; }
        }

        public String AllLeftButtonText
        {
            get { return btnAllLeft.Text; }
            set { btnAllLeft.Text = value; }
        }

        public String AllRightButtonText
        {
            get { return btnAllRight.Text; }
            set { btnAllRight.Text = value; }
        }

        public String ItemUpButtonText
        {
            get { return btnUp.Text; }
            set { btnUp.Text = value; }
        }

        public String ItemDownButtonText
        {
            get { return btnDown.Text; }
            set { btnDown.Text = value; }
        }

        /// <summary>
        /// The setter writes both lists so items keep the same value and display member when moved
        /// across; the getter reads only the left list, relying on that.
        /// </summary>
        public String ValueMember
        {
            get { return lbxLeftGroup.ValueMember; }
            set
            {
                lbxLeftGroup.ValueMember = value;
                lbxRightGroup.ValueMember = value;
            }
        }

        public String DisplayMember
        {
            get { return lbxLeftGroup.DisplayMember; }
            set
            {
                lbxLeftGroup.DisplayMember = value;
                lbxRightGroup.DisplayMember = value;
            }
        }

        /// <summary>
        /// Builds a fresh list each call from the right list in its current order, so changing the
        /// result does not change the panel. An entry that is not a T throws InvalidCastException
        /// in the foreach.
        /// </summary>
        public List<T> SelectedItems
        {
            get
            {
                List<T> itemsSelected = new List<T>();

                foreach (T item in lbxRightGroup.Items)
                    itemsSelected.Add(item);

                return itemsSelected;

            }
            // Replaces the right list's contents; null leaves it empty rather than throwing.
            set
            {
                lbxRightGroup.Items.Clear();
                if (value != null)
                {
                    foreach (T item in value)
                        lbxRightGroup.Items.Add(item);
                }
            }
        }

        public List<T> UnSelectedItems
        {
            get
            {
                List<T> itemsNotSelected = new List<T>();

                foreach (T item in lbxLeftGroup.Items)
                    itemsNotSelected.Add(item);

                return itemsNotSelected;
            }
            // Same as the SelectedItems setter but for the left list; the two setters do not check
            // each other for duplicates.
            set
            {
                lbxLeftGroup.Items.Clear();
                if (value != null)
                {
                    foreach (T item in value)
                        lbxLeftGroup.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Maps each item to its position: 0 for unselected, 1-based order for selected. Example:
        /// left [A, B], right [C, D] gives A:0, B:0, C:1, D:2. An item present twice, in one list
        /// or both, makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public Dictionary<T, int> Items
        {
            get
            {
                Dictionary<T, int> items = new Dictionary<T, int>();
                foreach (T item in lbxLeftGroup.Items)
                    items.Add(item, 0);

                int index = 1;
                foreach (T item in lbxRightGroup.Items)
                {
                    items.Add(item, index);
                    index++;
                }

                return items;
            }
        }
        #endregion

        #region Eventos
        public event EventHandler Ok;
        public event EventHandler Cancel;
        #endregion

        #region Manipuladores de eventos
        /// <summary>
        /// Appends the left items to the end of the right list in their left order, then empties
        /// the left list; existing right items keep their positions.
        /// </summary>
        private void btnAllRight_Click(object sender, EventArgs e)
        {
            foreach (var item in lbxLeftGroup.Items)
                lbxRightGroup.Items.Add(item);

            lbxLeftGroup.Items.Clear();
        }

        private void btnAllLeft_Click(object sender, EventArgs e)
        {
            foreach (var item in lbxRightGroup.Items)
                lbxLeftGroup.Items.Add(item);

            lbxRightGroup.Items.Clear();
        }

        private void btnRight_Click(object sender, EventArgs e)
        {
            MoveItemRight();
        }

        private void btnLeft_Click(object sender, EventArgs e)
        {
            MoveItemLeft();
        }

        private void lbxLeftGroup_DoubleClick(object sender, EventArgs e)
        {
            MoveItemRight();
        }

        private void lbxRightGroup_DoubleClick(object sender, EventArgs e)
        {
            MoveItemLeft();
        }

        /// <summary>
        /// Swaps the selected item with the one above and keeps it selected. Example: index 2 is
        /// removed, reinserted at 1, and index 1 is selected. Index 0 or no selection (-1) does
        /// nothing.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            if (lbxRightGroup.SelectedIndex > 0)
            {
                int selectedIndex = lbxRightGroup.SelectedIndex;
                object item = lbxRightGroup.SelectedItem;
                lbxRightGroup.Items.Remove(item);
                lbxRightGroup.Items.Insert(selectedIndex - 1, item);
                lbxRightGroup.SelectedIndex = selectedIndex - 1;
            }
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            // Rejects no selection (-1) and the last item, so the insert at selectedIndex + 1
            // stays within the list after the removal.
            if (lbxRightGroup.SelectedIndex >= 0 && lbxRightGroup.SelectedIndex < lbxRightGroup.Items.Count - 1)
            {
                int selectedIndex = lbxRightGroup.SelectedIndex;
                object item = lbxRightGroup.SelectedItem;
                lbxRightGroup.Items.Remove(item);
                lbxRightGroup.Items.Insert(selectedIndex + 1, item);
                lbxRightGroup.SelectedIndex = selectedIndex + 1;
            }
        }

        /// <summary>
        /// Escape raises Cancel and Return raises Ok from anywhere in the panel, including while a
        /// list has focus. Return is consumed so a focused button does not also click; other keys
        /// are still passed to the base afterwards, so normal key handling goes on.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
                cancel();

            if (keyData == Keys.Return)
            {
                accept();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            accept();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            cancel();
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Does nothing when nothing is selected on the left. The moved item always goes to the end
        /// of the right list; the right list's prior selection index is read first and put back
        /// afterwards, and -1 simply clears it.
        /// </summary>
        private void MoveItemRight()
        {
            if (lbxLeftGroup.SelectedItem == null)
                return;

            int selectedIndex = lbxRightGroup.SelectedIndex;
            object item = lbxLeftGroup.SelectedItem;
            lbxLeftGroup.Items.Remove(item);
            lbxRightGroup.Items.Add(item);

            if (selectedIndex < lbxRightGroup.Items.Count)
                lbxRightGroup.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// After removing the item, the same index is reselected so the next item takes its place.
        /// Example: right [A, B, C] with B selected becomes [A, C] with C selected; removing the
        /// last item leaves an index equal to Count, so nothing is selected.
        /// </summary>
        private void MoveItemLeft()
        {
            if (lbxRightGroup.SelectedItem == null)
                return;

            int selectedIndex = lbxRightGroup.SelectedIndex;
            object item = lbxRightGroup.SelectedItem;
            lbxRightGroup.Items.Remove(item);
            lbxLeftGroup.Items.Add(item);

            if (selectedIndex < lbxRightGroup.Items.Count)
                lbxRightGroup.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// With no subscribers, Escape and the Cancel button have no effect; the panel neither
        /// closes nor clears anything itself.
        /// </summary>
        private void cancel()
        {
            if (Cancel != null)
                Cancel(this, EventArgs.Empty);
        }

        /// <summary>
        /// Likewise Ok only notifies; reading SelectedItems or Items afterwards is left to the
        /// subscriber.
        /// </summary>
        private void accept()
        {
            if (Ok != null)
                Ok(this, EventArgs.Empty);
        }
        #endregion

        #region Liberacion de recursos
        /// <summary>
        /// Disposes the designer container only when called from Dispose(), not from a finalizer,
        /// then lets the base release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion        

        #region Codigo generado por el diseñador de componentes
        /// <summary>
        /// Minimum and maximum size are both 540x460, so the panel cannot be resized and the
        /// anchors only matter if those limits are changed. Double-clicking an item moves it the
        /// same way as the single-arrow buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbxLeftGroup = new System.Windows.Forms.ListBox();
            this.btnAllLeft = new System.Windows.Forms.Button();
            this.btnLeft = new System.Windows.Forms.Button();
            this.btnAllRight = new System.Windows.Forms.Button();
            this.btnRight = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.lblRightGroup = new System.Windows.Forms.Label();
            this.lbxRightGroup = new System.Windows.Forms.ListBox();
            this.marco3D6 = new Controles.Marco3D();
            this.lblLeftGroup = new System.Windows.Forms.Label();
            this.marco3D5 = new Controles.Marco3D();
            this.marco3D3 = new Controles.Marco3D();
            this.marco3D7 = new Controles.Marco3D();
            this.marco3D2 = new Controles.Marco3D();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbxLeftGroup
            this.lbxLeftGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.lbxLeftGroup.FormattingEnabled = true;
            this.lbxLeftGroup.Location = new System.Drawing.Point(23, 42);
            this.lbxLeftGroup.Name = "lbxLeftGroup";
            this.lbxLeftGroup.Size = new System.Drawing.Size(188, 342);
            this.lbxLeftGroup.TabIndex = 149;
            this.lbxLeftGroup.DoubleClick += new System.EventHandler(this.lbxLeftGroup_DoubleClick);
            // 
            // btnAllLeft
            this.btnAllLeft.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAllLeft.Image = global::Comun.Properties.Resources.anclar;
            this.btnAllLeft.Location = new System.Drawing.Point(235, 328);
            this.btnAllLeft.Name = "btnAllLeft";
            this.btnAllLeft.Size = new System.Drawing.Size(70, 60);
            this.btnAllLeft.TabIndex = 148;
            this.btnAllLeft.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAllLeft.UseVisualStyleBackColor = true;
            this.btnAllLeft.Click += new System.EventHandler(this.btnAllLeft_Click);
            // 
            // btnLeft
            this.btnLeft.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnLeft.Image = global::Comun.Properties.Resources.left2;
            this.btnLeft.Location = new System.Drawing.Point(235, 108);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(70, 60);
            this.btnLeft.TabIndex = 147;
            this.btnLeft.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnLeft.UseVisualStyleBackColor = true;
            this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            // 
            // btnAllRight
            this.btnAllRight.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAllRight.Image = global::Comun.Properties.Resources.anclarizq;
            this.btnAllRight.Location = new System.Drawing.Point(235, 262);
            this.btnAllRight.Name = "btnAllRight";
            this.btnAllRight.Size = new System.Drawing.Size(70, 60);
            this.btnAllRight.TabIndex = 146;
            this.btnAllRight.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAllRight.UseVisualStyleBackColor = true;
            this.btnAllRight.Click += new System.EventHandler(this.btnAllRight_Click);
            // 
            // btnRight
            this.btnRight.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnRight.Image = global::Comun.Properties.Resources.right3;
            this.btnRight.Location = new System.Drawing.Point(235, 42);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(70, 60);
            this.btnRight.TabIndex = 145;
            this.btnRight.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnRight.UseVisualStyleBackColor = true;
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            // 
            // btnDown
            this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDown.Image = global::Comun.Properties.Resources.down1;
            this.btnDown.Location = new System.Drawing.Point(435, 350);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(80, 34);
            this.btnDown.TabIndex = 144;
            this.btnDown.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUp.Image = global::Comun.Properties.Resources.up1;
            this.btnUp.Location = new System.Drawing.Point(329, 350);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(80, 34);
            this.btnUp.TabIndex = 143;
            this.btnUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // lblRightGroup
            this.lblRightGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblRightGroup.AutoSize = true;
            this.lblRightGroup.Location = new System.Drawing.Point(326, 26);
            this.lblRightGroup.Name = "lblRightGroup";
            this.lblRightGroup.Size = new System.Drawing.Size(0, 13);
            this.lblRightGroup.TabIndex = 142;
            // 
            // lbxRightGroup
            this.lbxRightGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbxRightGroup.FormattingEnabled = true;
            this.lbxRightGroup.Location = new System.Drawing.Point(326, 42);
            this.lbxRightGroup.Name = "lbxRightGroup";
            this.lbxRightGroup.Size = new System.Drawing.Size(188, 303);
            this.lbxRightGroup.TabIndex = 141;
            this.lbxRightGroup.DoubleClick += new System.EventHandler(this.lbxRightGroup_DoubleClick);
            // 
            // marco3D6
            this.marco3D6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.marco3D6.Location = new System.Drawing.Point(320, 18);
            this.marco3D6.Name = "marco3D6";
            this.marco3D6.Size = new System.Drawing.Size(200, 370);
            this.marco3D6.Style = Controles.BevelStyle.Double;
            this.marco3D6.TabIndex = 140;
            this.marco3D6.TabStop = false;
            this.marco3D6.Text = "marco3D6";
            // 
            // lblLeftGroup
            this.lblLeftGroup.AutoSize = true;
            this.lblLeftGroup.Location = new System.Drawing.Point(21, 26);
            this.lblLeftGroup.Name = "lblLeftGroup";
            this.lblLeftGroup.Size = new System.Drawing.Size(0, 13);
            this.lblLeftGroup.TabIndex = 139;
            // 
            // marco3D5
            this.marco3D5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.marco3D5.Location = new System.Drawing.Point(17, 18);
            this.marco3D5.Name = "marco3D5";
            this.marco3D5.Size = new System.Drawing.Size(200, 370);
            this.marco3D5.Style = Controles.BevelStyle.Double;
            this.marco3D5.TabIndex = 138;
            this.marco3D5.TabStop = false;
            this.marco3D5.Text = "marco3D5";
            // 
            // marco3D3
            this.marco3D3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.marco3D3.Location = new System.Drawing.Point(10, 12);
            this.marco3D3.Name = "marco3D3";
            this.marco3D3.Size = new System.Drawing.Size(519, 392);
            this.marco3D3.Style = Controles.BevelStyle.Double;
            this.marco3D3.TabIndex = 135;
            this.marco3D3.TabStop = false;
            this.marco3D3.Text = "marco3D3";
            // 
            // marco3D7
            this.marco3D7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.marco3D7.Location = new System.Drawing.Point(6, 7);
            this.marco3D7.Name = "marco3D7";
            this.marco3D7.Size = new System.Drawing.Size(529, 404);
            this.marco3D7.TabIndex = 134;
            this.marco3D7.TabStop = false;
            this.marco3D7.Text = "marco3DFiltro";
            // 
            // marco3D2
            this.marco3D2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.marco3D2.Location = new System.Drawing.Point(6, 415);
            this.marco3D2.Name = "marco3D2";
            this.marco3D2.Size = new System.Drawing.Size(529, 40);
            this.marco3D2.TabIndex = 137;
            this.marco3D2.TabStop = false;
            this.marco3D2.Text = "marco3DFiltro";
            // 
            // btnCancel
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.Image = global::Comun.Properties.Resources.salir_24x24;
            this.btnCancel.Location = new System.Drawing.Point(266, 418);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(78, 34);
            this.btnCancel.TabIndex = 150;
            this.btnCancel.Text = "Salir";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOk.Image = global::Comun.Properties.Resources.boton_aceptar_24x24;
            this.btnOk.Location = new System.Drawing.Point(181, 418);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(78, 34);
            this.btnOk.TabIndex = 151;
            this.btnOk.Text = "Aceptar";
            this.btnOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // SelectionPanel
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lbxLeftGroup);
            this.Controls.Add(this.btnAllLeft);
            this.Controls.Add(this.btnLeft);
            this.Controls.Add(this.btnAllRight);
            this.Controls.Add(this.btnRight);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.lblRightGroup);
            this.Controls.Add(this.lbxRightGroup);
            this.Controls.Add(this.marco3D6);
            this.Controls.Add(this.lblLeftGroup);
            this.Controls.Add(this.marco3D5);
            this.Controls.Add(this.marco3D2);
            this.Controls.Add(this.marco3D3);
            this.Controls.Add(this.marco3D7);
            this.MaximumSize = new System.Drawing.Size(540, 460);
            this.MinimumSize = new System.Drawing.Size(540, 460);
            this.Name = "SelectionPanel";
            this.Size = new System.Drawing.Size(540, 460);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
