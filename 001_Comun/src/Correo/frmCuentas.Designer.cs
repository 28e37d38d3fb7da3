namespace Comun.Correo
{
    partial class frmCuentas
    {
        private System.ComponentModel.IContainer components = null;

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
            this.lstCuentas = new System.Windows.Forms.ListView();
            this.nombre = new System.Windows.Forms.ColumnHeader();
            this.tipo = new System.Windows.Forms.ColumnHeader();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lblGestioneSusCuentas = new System.Windows.Forms.Label();
            this.btnReiniciarIDs = new System.Windows.Forms.Button();
            this.btnFinalizar = new System.Windows.Forms.Button();
            this.btnPredeterminada = new System.Windows.Forms.Button();
            this.btnQuitar = new System.Windows.Forms.Button();
            this.btnModificar = new System.Windows.Forms.Button();
            this.btnAgregar = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstCuentas
            // 
            this.lstCuentas.Activation = System.Windows.Forms.ItemActivation.TwoClick;
            this.lstCuentas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstCuentas.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstCuentas.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nombre,
            this.tipo});
            this.lstCuentas.FullRowSelect = true;
            this.lstCuentas.HideSelection = false;
            this.lstCuentas.Location = new System.Drawing.Point(2, 2);
            this.lstCuentas.MultiSelect = false;
            this.lstCuentas.Name = "lstCuentas";
            this.lstCuentas.Size = new System.Drawing.Size(406, 281);
            this.lstCuentas.TabIndex = 0;
            this.lstCuentas.UseCompatibleStateImageBehavior = false;
            this.lstCuentas.View = System.Windows.Forms.View.Details;
            this.lstCuentas.ItemActivate += new System.EventHandler(this.lstCuentas_ItemActivate);
            this.lstCuentas.SelectedIndexChanged += new System.EventHandler(this.lstCuentas_SelectedIndexChanged);
            // 
            // nombre
            // 
            this.nombre.Text = "Nombre";
            this.nombre.Width = 182;
            // 
            // tipo
            // 
            this.tipo.Text = "Tipo";
            this.tipo.Width = 220;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.White;
            this.splitContainer1.Panel1.Controls.Add(this.lblGestioneSusCuentas);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.btnReiniciarIDs);
            this.splitContainer1.Panel2.Controls.Add(this.btnFinalizar);
            this.splitContainer1.Panel2.Controls.Add(this.btnPredeterminada);
            this.splitContainer1.Panel2.Controls.Add(this.btnQuitar);
            this.splitContainer1.Panel2.Controls.Add(this.btnModificar);
            this.splitContainer1.Panel2.Controls.Add(this.btnAgregar);
            this.splitContainer1.Panel2.Controls.Add(this.lstCuentas);
            this.splitContainer1.Size = new System.Drawing.Size(556, 351);
            this.splitContainer1.SplitterDistance = 64;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 1;
            // 
            // lblGestioneSusCuentas
            // 
            this.lblGestioneSusCuentas.AutoSize = true;
            this.lblGestioneSusCuentas.Location = new System.Drawing.Point(39, 26);
            this.lblGestioneSusCuentas.Name = "lblGestioneSusCuentas";
            this.lblGestioneSusCuentas.Size = new System.Drawing.Size(212, 13);
            this.lblGestioneSusCuentas.TabIndex = 6;
            this.lblGestioneSusCuentas.Text = "Gestione sus cuentas de correo electrónico";
            // 
            // btnReiniciarIDs
            // 
            this.btnReiniciarIDs.Location = new System.Drawing.Point(413, 224);
            this.btnReiniciarIDs.Name = "btnReiniciarIDs";
            this.btnReiniciarIDs.Size = new System.Drawing.Size(138, 25);
            this.btnReiniciarIDs.TabIndex = 6;
            this.btnReiniciarIDs.Text = "Reiniciar IDs POP";
            this.btnReiniciarIDs.UseVisualStyleBackColor = true;
            this.btnReiniciarIDs.Visible = false;
            this.btnReiniciarIDs.Click += new System.EventHandler(this.btnReiniciarIDs_Click);
            // 
            // btnFinalizar
            // 
            this.btnFinalizar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFinalizar.Location = new System.Drawing.Point(413, 255);
            this.btnFinalizar.Name = "btnFinalizar";
            this.btnFinalizar.Size = new System.Drawing.Size(138, 25);
            this.btnFinalizar.TabIndex = 5;
            this.btnFinalizar.Text = "&Finalizar";
            this.btnFinalizar.UseVisualStyleBackColor = true;
            this.btnFinalizar.Click += new System.EventHandler(this.btnFinalizar_Click);
            // 
            // btnPredeterminada
            // 
            this.btnPredeterminada.Enabled = false;
            this.btnPredeterminada.Location = new System.Drawing.Point(413, 96);
            this.btnPredeterminada.Name = "btnPredeterminada";
            this.btnPredeterminada.Size = new System.Drawing.Size(138, 25);
            this.btnPredeterminada.TabIndex = 4;
            this.btnPredeterminada.Text = "Hacer &Predeterminada";
            this.btnPredeterminada.UseVisualStyleBackColor = true;
            this.btnPredeterminada.Click += new System.EventHandler(this.btnPredeterminada_Click);
            // 
            // btnQuitar
            // 
            this.btnQuitar.Enabled = false;
            this.btnQuitar.Location = new System.Drawing.Point(413, 65);
            this.btnQuitar.Name = "btnQuitar";
            this.btnQuitar.Size = new System.Drawing.Size(138, 25);
            this.btnQuitar.TabIndex = 3;
            this.btnQuitar.Text = "&Quitar";
            this.btnQuitar.UseVisualStyleBackColor = true;
            this.btnQuitar.Click += new System.EventHandler(this.btnQuitar_Click);
            // 
            // btnModificar
            // 
            this.btnModificar.Enabled = false;
            this.btnModificar.Location = new System.Drawing.Point(413, 34);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(138, 25);
            this.btnModificar.TabIndex = 2;
            this.btnModificar.Text = "&Modificar";
            this.btnModificar.UseVisualStyleBackColor = true;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnAgregar
            // 
            this.btnAgregar.Location = new System.Drawing.Point(413, 3);
            this.btnAgregar.Name = "btnAgregar";
            this.btnAgregar.Size = new System.Drawing.Size(138, 25);
            this.btnAgregar.TabIndex = 1;
            this.btnAgregar.Text = "&Agregar";
            this.btnAgregar.UseVisualStyleBackColor = true;
            this.btnAgregar.Click += new System.EventHandler(this.btnAgregar_Click);
            // 
            // frmCuentas
            // 
            this.AcceptButton = this.btnFinalizar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnFinalizar;
            this.ClientSize = new System.Drawing.Size(555, 350);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCuentas";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cuentas de correo electrónico";
            this.Load += new System.EventHandler(this.frmCuentas_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmCuentas_KeyUp);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView lstCuentas;
        private System.Windows.Forms.ColumnHeader nombre;
        private System.Windows.Forms.ColumnHeader tipo;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label lblGestioneSusCuentas;
        private System.Windows.Forms.Button btnPredeterminada;
        private System.Windows.Forms.Button btnQuitar;
        private System.Windows.Forms.Button btnModificar;
        private System.Windows.Forms.Button btnAgregar;
        private System.Windows.Forms.Button btnFinalizar;
        private System.Windows.Forms.Button btnReiniciarIDs;
    }
}
