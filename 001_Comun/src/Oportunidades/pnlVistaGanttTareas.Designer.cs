namespace Comun.Oportunidades
{
    partial class pnlVistaGanttTareas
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnImprimirGanttTareas = new System.Windows.Forms.PictureBox();
            this.btnConfigGantt = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.mnuConfigGantt = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiAgruparPor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUsuario = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEstado = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTipoFase = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDescFase = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRecurso = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlVistaFases1 = new Comun.Expedientes.Proyectos.pnlVistaFases();
            ((System.ComponentModel.ISupportInitialize)(this.btnImprimirGanttTareas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfigGantt)).BeginInit();
            this.mnuConfigGantt.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnImprimirGanttTareas
            // 
            this.btnImprimirGanttTareas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImprimirGanttTareas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImprimirGanttTareas.Location = new System.Drawing.Point(730, 10);
            this.btnImprimirGanttTareas.Margin = new System.Windows.Forms.Padding(6, 6, 0, 6);
            this.btnImprimirGanttTareas.Name = "btnImprimirGanttTareas";
            this.btnImprimirGanttTareas.Size = new System.Drawing.Size(24, 25);
            this.btnImprimirGanttTareas.TabIndex = 21;
            this.btnImprimirGanttTareas.TabStop = false;
            this.btnImprimirGanttTareas.Visible = false;
            this.btnImprimirGanttTareas.Click += new System.EventHandler(this.btnImprimirGantt_Click);
            // 
            // btnConfigGantt
            // 
            this.btnConfigGantt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfigGantt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfigGantt.Location = new System.Drawing.Point(760, 10);
            this.btnConfigGantt.Margin = new System.Windows.Forms.Padding(6, 6, 0, 6);
            this.btnConfigGantt.Name = "btnConfigGantt";
            this.btnConfigGantt.Size = new System.Drawing.Size(24, 25);
            this.btnConfigGantt.TabIndex = 22;
            this.btnConfigGantt.TabStop = false;
            this.btnConfigGantt.Click += new System.EventHandler(this.btnConfigGantt_Click);
            // 
            // mnuConfigGantt
            // 
            this.mnuConfigGantt.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAgruparPor});
            this.mnuConfigGantt.Name = "mnuConfigGantt";
            this.mnuConfigGantt.ShowCheckMargin = true;
            this.mnuConfigGantt.Size = new System.Drawing.Size(161, 26);
            // 
            // tsmiAgruparPor
            // 
            this.tsmiAgruparPor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsmiAgruparPor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiUsuario,
            this.tsmiEstado,
            this.tsmiTipoFase,
            this.tsmiDescFase,
            this.tsmiRecurso});
            this.tsmiAgruparPor.Name = "tsmiAgruparPor";
            this.tsmiAgruparPor.Size = new System.Drawing.Size(160, 22);
            this.tsmiAgruparPor.Text = "Agrupar por";
            // 
            // tsmiUsuario
            // 
            this.tsmiUsuario.Checked = true;
            this.tsmiUsuario.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiUsuario.Name = "tsmiUsuario";
            this.tsmiUsuario.Size = new System.Drawing.Size(160, 22);
            this.tsmiUsuario.Text = "Usuario";
            this.tsmiUsuario.Click += new System.EventHandler(this.tsmiUsuario_Click);
            // 
            // tsmiEstado
            // 
            this.tsmiEstado.Name = "tsmiEstado";
            this.tsmiEstado.Size = new System.Drawing.Size(160, 22);
            this.tsmiEstado.Text = "Estado";
            this.tsmiEstado.Click += new System.EventHandler(this.tsmiEstado_Click);
            // 
            // tsmiTipoFase
            // 
            this.tsmiTipoFase.Name = "tsmiTipoFase";
            this.tsmiTipoFase.Size = new System.Drawing.Size(160, 22);
            this.tsmiTipoFase.Text = "Tipo fase";
            this.tsmiTipoFase.Click += new System.EventHandler(this.tsmiTipoFase_Click);
            // 
            // tsmiDescFase
            // 
            this.tsmiDescFase.Name = "tsmiDescFase";
            this.tsmiDescFase.Size = new System.Drawing.Size(160, 22);
            this.tsmiDescFase.Text = "Descripción fase";
            this.tsmiDescFase.Click += new System.EventHandler(this.tsmiDescFase_Click);
            // 
            // tsmiRecurso
            // 
            this.tsmiRecurso.Name = "tsmiRecurso";
            this.tsmiRecurso.Size = new System.Drawing.Size(160, 22);
            this.tsmiRecurso.Text = "Recurso";
            this.tsmiRecurso.Visible = false;
            this.tsmiRecurso.Click += new System.EventHandler(this.tsmiRecurso_Click);
            // 
            // pnlVistaFases1
            // 
            this.pnlVistaFases1.CampoCodOpor = "icodopor";
            this.pnlVistaFases1.CampoCodUsu = "icodusu";
            this.pnlVistaFases1.CampoNomUsuario = "subusuario";
            this.pnlVistaFases1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlVistaFases1.Escala = Comun.Expedientes.Proyectos.pnlVistaFases.EscalaDeTiempo.Dia;
            this.pnlVistaFases1.Location = new System.Drawing.Point(0, 0);
            this.pnlVistaFases1.MostrarGraficoDeFases = false;
            this.pnlVistaFases1.MostrarListaDeFases = false;
            this.pnlVistaFases1.Name = "pnlVistaFases1";
            this.pnlVistaFases1.Size = new System.Drawing.Size(793, 398);
            this.pnlVistaFases1.TabIndex = 0;
            this.pnlVistaFases1.Refrescar += new System.EventHandler(this.pnlVistaFases1_Refrescar);
            // 
            // pnlVistaGanttTareas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.btnConfigGantt);
            this.Controls.Add(this.btnImprimirGanttTareas);
            this.Controls.Add(this.pnlVistaFases1);
            this.Name = "pnlVistaGanttTareas";
            this.Size = new System.Drawing.Size(793, 398);
            ((System.ComponentModel.ISupportInitialize)(this.btnImprimirGanttTareas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnConfigGantt)).EndInit();
            this.mnuConfigGantt.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Comun.Expedientes.Proyectos.pnlVistaFases pnlVistaFases1;
        private System.Windows.Forms.PictureBox btnImprimirGanttTareas;
        private System.Windows.Forms.PictureBox btnConfigGantt;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip mnuConfigGantt;
        private System.Windows.Forms.ToolStripMenuItem tsmiAgruparPor;
        private System.Windows.Forms.ToolStripMenuItem tsmiUsuario;
        private System.Windows.Forms.ToolStripMenuItem tsmiEstado;
        private System.Windows.Forms.ToolStripMenuItem tsmiTipoFase;
        private System.Windows.Forms.ToolStripMenuItem tsmiDescFase;
        private System.Windows.Forms.ToolStripMenuItem tsmiRecurso;
    }
}
