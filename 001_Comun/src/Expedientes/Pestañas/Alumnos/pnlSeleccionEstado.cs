/*
 * Shows a labelled drop-down where the user picks a course status for one kind of client record.
 * The constructor builds the controls, stores the instance and client kind, fills the list from
 * the status service matching that kind, then writes a label from gendered words looked up for the
 * kind. Callers read the choice back through EstadoSeleccionado.
 */
using Modelo;
using Modelo.Servicios.ServicioClientes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Expedientes.Pestañas.Alumnos
{
    public class pnlSeleccionEstado : System.Windows.Forms.UserControl
    {
        string instancia;
        ServicioClientes.tipoCliente tipoCliente;
        private System.Nullable<int> itipoexp = null; 
        private System.ComponentModel.IContainer components = null;

        public pnlSeleccionEstado(string instancia, ServicioClientes.tipoCliente tipo, System.Nullable<int> itipoexp = null)
        {
            InitializeComponent();
            // The dictionary needs the keys "del" and "cliente"; without either, the format call
            // below throws.
            Dictionary<string, string> dic = AppContext.AppContext.EtiquetasIni.PalabrasPorGeneroPorTipoCliente(tipo);

            this.instancia = instancia;
            this.tipoCliente = tipo;
            this.itipoexp = itipoexp; 
            // Must run after instancia and tipoCliente are set, because it reads both to pick and
            // query the status list.
            Inicializar();

            lblEstado.Text = string.Format("Estado {0} {1} en el curso", dic["del"], dic["cliente"]);
            // Moves the label 5 pixels left per character so its text ends near the combo; a
            // 30-character text moves it from 248 to 98.
            lblEstado.Left = lblEstado.Left - ((lblEstado.Text.Length) * 5);
        }

        void Inicializar()
        {
            // -1 is passed unless statuses are configured per type, in which case the current
            // company number is sent.
            int iEmpresa = -1; 
            if (AppContext.AppContext.configuracion.bEstadoCursoPorTipo) iEmpresa = AppContext.AppContext.numEmpresa;

            switch(tipoCliente)
            {
                case ServicioClientes.tipoCliente.Cliente:
                    foreach (string sEstado in Modelo.Factorias.Servicios.ServicioExpedientes.ESTADOS_CURSO_CLIENTE(instancia, false, iEmpresa)) cmbEstado.Items.Add(sEstado);
                    break;
                case ServicioClientes.tipoCliente.Alumno:
                    foreach (string sEstado in Modelo.Factorias.Servicios.ServicioExpedientes.ESTADOS_CURSO_ALUMNO(instancia, false, iEmpresa)) cmbEstado.Items.Add(sEstado);
                    break;
                case ServicioClientes.tipoCliente.Paciente:
                    foreach (string sEstado in Modelo.Factorias.Servicios.ServicioExpedientes.ESTADOS_CURSO_PACIENTES(instancia, false, iEmpresa)) cmbEstado.Items.Add(sEstado);
                    break;
                // Any other client kind leaves the list empty.
                default:
                    break;
            }
            // With an empty list nothing is selected, so EstadoSeleccionado returns an empty
            // string.
            if (cmbEstado.Items.Count > 0) cmbEstado.SelectedIndex = 0; 
        }


        public string EstadoSeleccionado
        {
            get
            {
                return cmbEstado.Text;
            }
        }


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
            this.cmbEstado = new System.Windows.Forms.ComboBox();
            this.lblEstado = new Controles.LabelMN();
            this.SuspendLayout();
            // 
            // cmbEstado
            // 
            this.cmbEstado.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cmbEstado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEstado.FormattingEnabled = true;
            this.cmbEstado.Location = new System.Drawing.Point(254, 5);
            this.cmbEstado.Name = "cmbEstado";
            this.cmbEstado.Size = new System.Drawing.Size(173, 21);
            this.cmbEstado.TabIndex = 1;
            // 
            // lblEstado
            // 
            this.lblEstado.AutoSize = true;
            this.lblEstado.campoTipoFicherocli = null;
            this.lblEstado.LlaveEtiexcel = null;
            this.lblEstado.LlaveIni = null;
            this.lblEstado.Location = new System.Drawing.Point(248, 12);
            this.lblEstado.Name = "lblEstado";
            this.lblEstado.SeccionIni = null;
            this.lblEstado.Size = new System.Drawing.Size(0, 13);
            this.lblEstado.TabIndex = 2;
            this.lblEstado.TablaEtiexcel = null;
            // 
            // pnlSeleccionEstado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblEstado);
            this.Controls.Add(this.cmbEstado);
            this.Name = "pnlSeleccionEstado";
            this.Size = new System.Drawing.Size(440, 30);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.ComboBox cmbEstado;
        private Controles.LabelMN lblEstado;
    }
}
