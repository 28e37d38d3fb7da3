/*
 * Lets the user choose the period the agenda opens with for one operator type, stored in
 * confagenda.periodopredef. The combo lists "(Ninguno)" as -1, then the ordered periods, and
 * preselects the stored value. Aceptar and Cancelar only set DialogResult, so the caller must call
 * Guardar to write the choice.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;
using Modelo.Conversores;
using Modelo.Entidades;
using TipoPeriodo = Modelo.Entidades.consulta.TipoPeriodo;

namespace Comun.Agenda
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Periodo con el que se abre la agenda para un tipo de operador (confagenda.periodopredef).
    /// Guardar escribe la elección.
    /// </summary>
    public class frmPeriodoPredeterminadoAgen : LorreVik
    {
        private const string SIN_PERIODO = "(Ninguno)";

        private readonly string _instancia;
        private readonly int _codope;

        private Panel pnlDatos;
        private Label lblPeriodo;
        private ComboBox cboPeriodo;
        private Panel pnlInferior;
        private DaltaVia_WinForms btnAceptar;
        private DaltaVia_WinForms btnCancelar;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The combo has no DisplayMember, so it shows each item through ToString, which returns
        /// Texto.
        /// </summary>
        private class ElementoPeriodo
        {
            public int Valor { get; set; }
            public string Texto { get; set; }
            public override string ToString() => Texto;
        }

        public frmPeriodoPredeterminadoAgen(string instancia, int numEmpresa, int codope)
        {
            InitializeComponent();
            _instancia = instancia;
            _codope = codope;

            // -1 stands for no period and is always the first item.
            cboPeriodo.Items.Add(new ElementoPeriodo() { Valor = -1, Texto = SIN_PERIODO });
            foreach (TipoPeriodo periodo in Modelo.Entidades.consulta.ListaPeriodoOrdenada)
                cboPeriodo.Items.Add(new ElementoPeriodo() { Valor = (int)periodo, Texto = periodo.ToDescription() });

            confagenda conf = ServicioComun.obtenerConfiguracionAgenda(_instancia, _codope);
            // A missing configuration or a null periodopredef both map to -1.
            int actual = conf?.periodopredef ?? -1;
            // A stored value not in the list falls back to Items[0]. For example, a stored 99
            // shows "(Ninguno)".
            cboPeriodo.SelectedItem = cboPeriodo.Items.Cast<ElementoPeriodo>().FirstOrDefault(e => e.Valor == actual) ?? cboPeriodo.Items[0];
        }

        /// <summary>
        /// Guarda el periodo elegido en la configuración de agenda del tipo de operador.
        /// </summary>
        public void Guardar()
        {
            // Reads the configuration again instead of keeping the constructor's copy. If none
            // exists, nothing is written.
            confagenda conf = ServicioComun.obtenerConfiguracionAgenda(_instancia, _codope);
            if (conf == null) return;
            // A null selection is saved as -1.
            conf.periodopredef = (cboPeriodo.SelectedItem as ElementoPeriodo)?.Valor ?? -1;
            ServicioComun.actualizarConfiguracionAgenda(_instancia, conf);
            // Drops the agenda configuration cached in AppContext after the update.
            AppContext.AppContext.ConfiguracionAgenda = null;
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
            this.lblPeriodo = new Label();
            this.cboPeriodo = new ComboBox();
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
            this.pnlDatos.Controls.Add(this.lblPeriodo);
            this.pnlDatos.Controls.Add(this.cboPeriodo);
            this.pnlDatos.Dock = DockStyle.Fill;
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.TabIndex = 0;
            // 
            // lblPeriodo
            // 
            this.lblPeriodo.AutoSize = true;
            this.lblPeriodo.Location = new Point(15, 22);
            this.lblPeriodo.Name = "lblPeriodo";
            this.lblPeriodo.Text = "Periodo predeterminado";
            // 
            // cboPeriodo
            // 
            this.cboPeriodo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPeriodo.Location = new Point(150, 18);
            this.cboPeriodo.Name = "cboPeriodo";
            this.cboPeriodo.Size = new Size(200, 21);
            this.cboPeriodo.TabIndex = 0;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom;
            this.btnAceptar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnAceptar.DialogResult = DialogResult.OK;
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatStyle = FlatStyle.Flat;
            this.btnAceptar.ForeColor = Color.White;
            this.btnAceptar.Location = new Point(92, 8);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(90, 40);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "&Aceptar";
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom;
            this.btnCancelar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatStyle = FlatStyle.Flat;
            this.btnCancelar.ForeColor = Color.White;
            this.btnCancelar.Location = new Point(188, 8);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(90, 40);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "&Cancelar";
            // 
            // pnlInferior
            // 
            this.pnlInferior.Controls.Add(this.btnAceptar);
            this.pnlInferior.Controls.Add(this.btnCancelar);
            this.pnlInferior.Dock = DockStyle.Bottom;
            this.pnlInferior.Name = "pnlInferior";
            this.pnlInferior.Size = new Size(370, 55);
            this.pnlInferior.TabIndex = 1;
            // 
            // frmPeriodoPredeterminadoAgen
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new Size(370, 120);
            this.Controls.Add(this.pnlDatos);
            this.Controls.Add(this.pnlInferior);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPeriodoPredeterminadoAgen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Periodo predeterminado de la agenda";
            this.pnlDatos.ResumeLayout(false);
            this.pnlDatos.PerformLayout();
            this.pnlInferior.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
