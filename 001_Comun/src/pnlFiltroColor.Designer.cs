namespace Comun
{
    partial class pnlFiltroColor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pctFiltroColor = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip( this.components );
            this.mnuFiltroColor = new System.Windows.Forms.ContextMenuStrip( this.components );
            ( (System.ComponentModel.ISupportInitialize)( this.pctFiltroColor ) ).BeginInit();
            this.SuspendLayout();
            // 
            // pctFiltroColor
            // 
            this.pctFiltroColor.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pctFiltroColor.BackColor = System.Drawing.Color.White;
            this.pctFiltroColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pctFiltroColor.Location = new System.Drawing.Point( 4, 5 );
            this.pctFiltroColor.Name = "pctFiltroColor";
            this.pctFiltroColor.Padding = new System.Windows.Forms.Padding( 1 );
            this.pctFiltroColor.Size = new System.Drawing.Size( 24, 24 );
            this.pctFiltroColor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pctFiltroColor.TabIndex = 2;
            this.pctFiltroColor.TabStop = false;
            this.pctFiltroColor.MouseDown += new System.Windows.Forms.MouseEventHandler( this.pctFiltroColor_MouseDown );
            // 
            // mnuFiltroColor
            // 
            this.mnuFiltroColor.Name = "mnuFiltroColor";
            this.mnuFiltroColor.Size = new System.Drawing.Size( 61, 4 );
            // 
            // pnlFiltroColor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.pctFiltroColor );
            this.Name = "pnlFiltroColor";
            this.Size = new System.Drawing.Size( 33, 35 );
            ( (System.ComponentModel.ISupportInitialize)( this.pctFiltroColor ) ).EndInit();
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.PictureBox pctFiltroColor;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip mnuFiltroColor;
    }
}
