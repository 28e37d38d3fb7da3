/*
 * Builds a fixed-size white card for one task: a subject box tinted with a given colour, a
 * task-date row, a second date row with a caller-supplied caption, an optional case description,
 * and then extra caption/value rows from a dictionary. The constructor's order matters: the
 * designer layout comes first, then the main fields (which can move the date rows up), then the
 * extra rows, which are stacked under the final position of the end-date labels. Once the extra
 * rows are placed, the control's height is set to fit them.
 */
using Controles;
using DevExpress.XtraEditors;
using static Modelo.Configuracion.Visualizacion;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Expedientes.Proyectos
{
    internal class pnlLayoutTareas : XtraUserControl
    {
        /// <summary>
        /// Used both as the vertical gap between extra rows and as the bottom padding under the
        /// last extra label.
        /// </summary>
        private const int INFO_MARGEN = 8;     
        
        private Controles.IxraLix.MNPanel mnPanel1;
        private System.Windows.Forms.Panel pnlSubject;
        private Controles.LabelMN lblSubject;
        private Controles.LabelMN lblEndDate;
        private Controles.LabelMN lblStartDate;
        private Controles.LabelMN lblTitEndDate;
        private Controles.LabelMN lblTitStartDate;
        private Controles.LabelMN lblExpediente;

        /// <summary>
        /// Stays null when no extra fields are passed; otherwise it holds every label created by
        /// AnhadirLabel, in creation order.
        /// </summary>
        private List<LabelMN> _controlesAdicionales;

        public pnlLayoutTareas(string subject, DateTime start, DateTime end, Color backColor, string campoFecha, string campoExpediente = null, Dictionary<string,string> camposAdicionales = null)
        {
            InitializeComponent();
            // Must run before GenerarCamposAdicionales, because it may move lblTitEndDate and
            // lblEndDate, and extra rows are positioned from those labels.
            CargarCamposPrincipales(subject, start, end, backColor, campoFecha, campoExpediente);            
            GenerarCamposAdicionales(camposAdicionales);
        }       

        private void InitializeComponent()
        {
            this.mnPanel1 = new Controles.IxraLix.MNPanel();
            this.lblTitEndDate = new Controles.LabelMN();
            this.pnlSubject = new System.Windows.Forms.Panel();
            this.lblSubject = new Controles.LabelMN();
            this.lblEndDate = new Controles.LabelMN();
            this.lblTitStartDate = new Controles.LabelMN();
            this.lblStartDate = new Controles.LabelMN();
            this.lblExpediente = new Controles.LabelMN();
            this.mnPanel1.SuspendLayout();
            this.pnlSubject.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnPanel1
            // 
            this.mnPanel1.BorderColor = System.Drawing.Color.White;
            this.mnPanel1.Controls.Add(this.lblExpediente);
            this.mnPanel1.Controls.Add(this.lblTitEndDate);
            this.mnPanel1.Controls.Add(this.pnlSubject);
            this.mnPanel1.Controls.Add(this.lblEndDate);
            this.mnPanel1.Controls.Add(this.lblTitStartDate);
            this.mnPanel1.Controls.Add(this.lblStartDate);
            this.mnPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mnPanel1.Location = new System.Drawing.Point(0, 0);
            this.mnPanel1.Name = "mnPanel1";
            this.mnPanel1.Size = new System.Drawing.Size(209, 132);
            this.mnPanel1.TabIndex = 0;
            // 
            // lblTitEndDate
            // 
            this.lblTitEndDate.AutoSize = true;
            this.lblTitEndDate.campoTipoFicherocli = null;
            this.lblTitEndDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblTitEndDate.LlaveEtiexcel = null;
            this.lblTitEndDate.LlaveIni = null;
            this.lblTitEndDate.Location = new System.Drawing.Point(4, 94);
            this.lblTitEndDate.Name = "lblTitEndDate";
            this.lblTitEndDate.SeccionIni = null;
            this.lblTitEndDate.Size = new System.Drawing.Size(82, 13);
            this.lblTitEndDate.TabIndex = 4;
            this.lblTitEndDate.TablaEtiexcel = null;
            this.lblTitEndDate.Text = "lblTitEndDate";
            // 
            // pnlSubject
            // 
            this.pnlSubject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSubject.Controls.Add(this.lblSubject);
            this.pnlSubject.Location = new System.Drawing.Point(7, 4);
            this.pnlSubject.Name = "pnlSubject";
            this.pnlSubject.Size = new System.Drawing.Size(190, 41);
            this.pnlSubject.TabIndex = 2;
            // 
            // lblSubject
            // 
            this.lblSubject.AutoSize = true;
            this.lblSubject.campoTipoFicherocli = null;
            this.lblSubject.LlaveEtiexcel = null;
            this.lblSubject.LlaveIni = null;
            this.lblSubject.Location = new System.Drawing.Point(3, 14);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.SeccionIni = null;
            this.lblSubject.Size = new System.Drawing.Size(53, 13);
            this.lblSubject.TabIndex = 0;
            this.lblSubject.TablaEtiexcel = null;
            this.lblSubject.Text = "lblSubject";
            this.lblSubject.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblEndDate
            // 
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.campoTipoFicherocli = null;
            this.lblEndDate.LlaveEtiexcel = null;
            this.lblEndDate.LlaveIni = null;
            this.lblEndDate.Location = new System.Drawing.Point(120, 94);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.SeccionIni = null;
            this.lblEndDate.Size = new System.Drawing.Size(58, 13);
            this.lblEndDate.TabIndex = 1;
            this.lblEndDate.TablaEtiexcel = null;
            this.lblEndDate.Text = "lblEndDate";
            // 
            // lblTitStartDate
            // 
            this.lblTitStartDate.AutoSize = true;
            this.lblTitStartDate.campoTipoFicherocli = null;
            this.lblTitStartDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblTitStartDate.LlaveEtiexcel = null;
            this.lblTitStartDate.LlaveIni = null;
            this.lblTitStartDate.Location = new System.Drawing.Point(4, 73);
            this.lblTitStartDate.Name = "lblTitStartDate";
            this.lblTitStartDate.SeccionIni = null;
            this.lblTitStartDate.Size = new System.Drawing.Size(91, 13);
            this.lblTitStartDate.TabIndex = 3;
            this.lblTitStartDate.TablaEtiexcel = null;
            this.lblTitStartDate.Text = "lblTitStartDate";
            // 
            // lblStartDate
            // 
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.campoTipoFicherocli = null;
            this.lblStartDate.LlaveEtiexcel = null;
            this.lblStartDate.LlaveIni = null;
            this.lblStartDate.Location = new System.Drawing.Point(120, 73);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.SeccionIni = null;
            this.lblStartDate.Size = new System.Drawing.Size(64, 13);
            this.lblStartDate.TabIndex = 0;
            this.lblStartDate.TablaEtiexcel = null;
            this.lblStartDate.Text = "lblStartDate";
            // 
            // lblExpediente
            // 
            this.lblExpediente.AutoSize = true;
            this.lblExpediente.campoTipoFicherocli = null;
            this.lblExpediente.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblExpediente.LlaveEtiexcel = null;
            this.lblExpediente.LlaveIni = null;
            this.lblExpediente.Location = new System.Drawing.Point(4, 53);
            this.lblExpediente.Name = "lblExpediente";
            this.lblExpediente.SeccionIni = null;
            this.lblExpediente.Size = new System.Drawing.Size(83, 13);
            this.lblExpediente.TabIndex = 5;
            this.lblExpediente.TablaEtiexcel = null;
            this.lblExpediente.Text = "lblExpediente";
            // 
            // pnlLayoutTareas
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.Controls.Add(this.mnPanel1);
            this.Name = "pnlLayoutTareas";
            this.Size = new System.Drawing.Size(209, 132);
            this.mnPanel1.ResumeLayout(false);
            this.mnPanel1.PerformLayout();
            this.pnlSubject.ResumeLayout(false);
            this.pnlSubject.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Carga los campos principales del pnlLayout
        /// </summary>
        /// <param name="subject">Título de la tarea</param>
        /// <param name="start">Fecha inicio de la tarea</param>
        /// <param name="end">Fecha fin de la tarea</param>
        /// <param name="backColor">Color de fondo de la tarea (en función del tipo de vto)</param>
        private void CargarCamposPrincipales(string subject, DateTime start, DateTime end, Color backColor, string campoFecha, string descExpediente)
        {
            lblSubject.Text = subject;
            lblTitStartDate.Text = "Fecha Tarea: ";
            lblTitEndDate.Text = campoFecha + ": ";
            lblStartDate.Text = start.ToShortDateString();
            lblEndDate.Text = end.ToShortDateString();
            pnlSubject.BackColor = backColor;
            if (!string.IsNullOrWhiteSpace(descExpediente))
                lblExpediente.Text = descExpediente;
            else
            {
                // With no description, each date row moves up one slot: the end-date pair goes to
                // Y 73 and the task-date pair to Y 53, and the description row is hidden.
                lblTitEndDate.Location = lblTitStartDate.Location;
                lblEndDate.Location = lblStartDate.Location;
                lblTitStartDate.Location = lblExpediente.Location;
                lblStartDate.Location = 
                    new Point(lblStartDate.Location.X, lblExpediente.Location.Y);
                lblExpediente.Visible = false;
            }
        }

        /// <summary>
        /// Genera el resto de campos informativos en LblLayoutTarea
        /// </summary>
        /// <param name="campos"></param>
        private void GenerarCamposAdicionales(Dictionary<string,string> campos)
        {           
            if (campos == null)
                return;
            
            _controlesAdicionales = new List<LabelMN>();
            
            int pos = 1;
            foreach(var key in campos.Keys)
            {
                // For the "Exp:" key the caption is not shown; its value is passed as a header, so
                // it is drawn bold in the left caption column.
                bool soloValor = key == "Exp:";
                string valor = campos[key];

                // Blank values are skipped without advancing pos, so the visible rows stay
                // contiguous.
                if (String.IsNullOrWhiteSpace(valor))
                    continue;
                if (!soloValor)
                    AnhadirLabel(pos, key, true);
                AnhadirLabel(pos, valor, soloValor);
                pos++;
            }

            // With an empty or all-blank dictionary the height is left at the designer's 132.
            if (_controlesAdicionales.Count == 0)
                return;

            var ultimo = _controlesAdicionales[_controlesAdicionales.Count - 1];
            // For example, a last label at Y 115 with height 13 gives a control height of 115 + 13
            // + 8 = 136.
            this.Height = ultimo.Location.Y + ultimo.Height + INFO_MARGEN;
        }

       

        /// <summary>
        /// Gestiona la posición de nuevos controles label informativos
        /// </summary>
        /// <param name="posAdicional"></param>
        /// <returns></returns>
        private Point GetLocationLabel(int posAdicional,bool esHeader)
        {
            LabelMN lblPrevHeader = esHeader ? lblTitEndDate : lblEndDate;                     
            // With the end-date caption at Y 94 and height 13, row 1 lands at 94 + 21 = 115 and
            // row 2 at 136; captions take the caption label's X and values take the end-date
            // value's X.
            var estimadoY = lblPrevHeader.Location.Y + (INFO_MARGEN + lblPrevHeader.Height) * posAdicional;                   
            return new Point(lblPrevHeader.Location.X, estimadoY);
        }

        /// <summary>
        /// Crea un nuevo Label
        /// </summary>
        /// <param name="orden">Posición en la que queremos introducir el nuevo Label</param>
        /// <param name="valor">Valor a asignar al texto del Label</param>
        /// <param name="esHeader">¿Es título o información?</param>
        private void AnhadirLabel(int orden, string valor, bool esHeader = false)
        {
            var lblNuevo = new LabelMN();
            lblNuevo.AutoSize = true;
            lblNuevo.campoTipoFicherocli = null;
            lblNuevo.Name = (esHeader ? "lblTit" : "lbl") + orden;
            lblNuevo.LlaveEtiexcel = null;
            lblNuevo.LlaveIni = null;
            lblNuevo.SeccionIni = null;
            lblNuevo.Size = new System.Drawing.Size(91, 13);
            lblNuevo.TabIndex = 3;
            lblNuevo.TablaEtiexcel = null;
            lblNuevo.Text = valor;
            if (esHeader)
                lblNuevo.Font = new Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            mnPanel1.Controls.Add(lblNuevo);
            // The label is added to the panel before its position is computed from the reference
            // labels' current locations.
            lblNuevo.Location = GetLocationLabel(orden,esHeader);
            _controlesAdicionales.Add(lblNuevo);
        }
    }
}
