/*
 * Dialog that moves the agenda entries in a DataTable to one new date. The constructor preloads
 * the picker with the date of the first row. Aceptar calls Mover, which hands each row to
 * ServicioHistorial.copiarActuacion with the picked date, then closes the dialog with OK. A null
 * or empty table makes Aceptar do nothing and leaves the dialog open.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Controles;
using Controles.IxraLix;
using Modelo.Servicios.ServicioHistorial;

namespace Comun.Agenda.Forms
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Mueve a otra fecha las citas de la agenda recibidas (filas con icodcli, o inumexp e iyear,
    /// dfechaact, linea y empresaBD); cada una sigue en su ficha, con su hora y su usuario.
    /// </summary>
    public class frmMoverActuacion : LorreVik
    {
        private readonly DataTable _citas;

        private Panel pnlDatos;
        private Label lblFecha;
        private DateTimePicker dtpFecha;
        private Panel pnlInferior;
        private DaltaVia_WinForms btnAceptar;
        private DaltaVia_WinForms btnCancelar;
        private System.ComponentModel.IContainer components = null;

        public frmMoverActuacion(DataTable citas)
        {
            InitializeComponent();
            _citas = citas;
            // Only the first row sets the default date; the other rows' dates are not compared
            // with it.
            if (_citas != null && _citas.Rows.Count > 0)
                dtpFecha.Value = Convert.ToDateTime(_citas.Rows[0]["dfechaact"]).Date;
        }

        private void Mover()
        {
            // Only the date part of the picker value is kept; its time of day is dropped.
            DateTime nuevaFecha = dtpFecha.Value.Date;
            foreach (DataRow fila in _citas.Rows)
            {
                int numEmpresa = Convert.ToInt32(fila["empresaBD"]);
                // An empresaBD of 0 is replaced by the company of the current session.
                if (numEmpresa == 0) numEmpresa = AppContext.AppContext.numEmpresa;
                DateTime fecha = Convert.ToDateTime(fila["dfechaact"]);
                int linea = Convert.ToInt32(fila["linea"]);
                // Every row gets the same option values: a transfer onto the same record, with the
                // picked date.
                var opciones = new opcionesMoverActuacion() { Traspasar = true, MoverAMismaFicha = true, NuevaFechaActuacion = nuevaFecha };

                // A null inumexp marks a client entry: the client code is passed as both source
                // and target, and -1 fills both year arguments. Otherwise the case number and its
                // year are passed on both sides. Each row is sent in its own call.
                if (fila["inumexp"] == DBNull.Value)
                {
                    int icodcli = Convert.ToInt32(fila["icodcli"]);
                    ServicioHistorial.copiarActuacion(AppContext.AppContext.instancia, numEmpresa, icodcli, fecha, linea, icodcli, -1, -1, TipoCopiaActuacion.ClienteACliente, opciones);
                }
                else
                {
                    int inumexp = Convert.ToInt32(fila["inumexp"]);
                    int iyear = Convert.ToInt32(fila["iyear"]);
                    ServicioHistorial.copiarActuacion(AppContext.AppContext.instancia, numEmpresa, inumexp, fecha, linea, inumexp, iyear, iyear, TipoCopiaActuacion.ExpedienteAExpediente, opciones);
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Without rows there is nothing to move, so the dialog stays open.
            if (_citas == null || _citas.Rows.Count == 0) return;
            Mover();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // In the designer this button also sets DialogResult to Cancel.
            Close();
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
            this.pnlDatos = new Panel();
            this.lblFecha = new Label();
            this.dtpFecha = new DateTimePicker();
            this.pnlInferior = new Panel();
            this.btnAceptar = new DaltaVia_WinForms();
            this.btnCancelar = new DaltaVia_WinForms();
            this.pnlDatos.SuspendLayout();
            this.pnlInferior.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDatos
            // 
            this.pnlDatos.BackColor = SystemColors.Window;
            this.pnlDatos.Controls.Add(this.lblFecha);
            this.pnlDatos.Controls.Add(this.dtpFecha);
            this.pnlDatos.Dock = DockStyle.Fill;
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.TabIndex = 0;
            // 
            // lblFecha
            // 
            this.lblFecha.AutoSize = true;
            this.lblFecha.Location = new Point(15, 22);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Text = "Nueva fecha";
            // 
            // dtpFecha
            // 
            this.dtpFecha.Format = DateTimePickerFormat.Short;
            this.dtpFecha.Location = new Point(110, 18);
            this.dtpFecha.Name = "dtpFecha";
            this.dtpFecha.Size = new Size(150, 20);
            this.dtpFecha.TabIndex = 0;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom;
            this.btnAceptar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatStyle = FlatStyle.Flat;
            this.btnAceptar.ForeColor = Color.White;
            this.btnAceptar.Location = new Point(60, 8);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(90, 40);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom;
            this.btnCancelar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatStyle = FlatStyle.Flat;
            this.btnCancelar.ForeColor = Color.White;
            this.btnCancelar.Location = new Point(156, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(90, 40);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // pnlInferior
            // 
            this.pnlInferior.Controls.Add(this.btnAceptar);
            this.pnlInferior.Controls.Add(this.btnCancelar);
            this.pnlInferior.Dock = DockStyle.Bottom;
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Size = new Size(306, 55);
            this.pnlInferior.TabIndex = 1;
            // 
            // frmMoverActuacion
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new Size(306, 120);
            this.Controls.Add(this.pnlDatos);
            this.Controls.Add(this.pnlInferior);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMoverActuacion";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Mover actuaciones";
            this.pnlDatos.ResumeLayout(false);
            this.pnlDatos.PerformLayout();
            this.pnlInferior.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
