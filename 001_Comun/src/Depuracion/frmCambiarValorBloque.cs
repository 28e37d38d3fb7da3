/*
 * Asks for one new value and applies it to every row of a DataView through a CambioEnBloque from
 * ObtenerCambioEnBloque. The constructor gets that object. Load runs its ValidacionPrevia and
 * closes with Cancel if it fails; otherwise Load shows only the control that suits the TipoCambio:
 * the colour panel, the user selector, or a combo filled from ObtenerListaValoresSeleccionables.
 * Accept reads the value back from that same control and refuses null. It then passes the value, a
 * plural label for the table and the confirmation flag to EjecutarCambioEnBloque. Only a true
 * result closes the dialog with OK.
 */
using Comun.Auxiliar;
using Comun.Seleccion;
using Controles;
using Controles.IxraLix;
using static Comun.Depuracion.FactoriaCambioBloque;
using Modelo.Entidades;
using Modelo.Gestor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Depuracion
{
    /// <summary>
    /// Pide el nuevo valor del campo que indica el TipoCambio (color, usuario o un valor de la lista del cambio) y lo
    /// aplica a las filas seleccionadas con el CambioEnBloque que da FactoriaCambioBloque; tras DialogResult.OK,
    /// ValorSeleccionado tiene el valor aplicado.
    /// </summary>
    public class frmCambiarValorBloque : LorreVik
    {
        private string instancia;
        private int numEmpresa;
        private TablaDepuracion tabla;
        private TipoCambio tipo;
        private DataView datos;
        /// <summary>
        /// Passed to EjecutarCambioEnBloque; it is true unless the caller says otherwise.
        /// </summary>
        private bool confirmacion;
        /// <summary>
        /// Created once in the constructor; both Load and Accept rely on it.
        /// </summary>
        private CambioEnBloque cambio;

        private MNPanel mnPanel1;
        private LabelMN lblCampo;
        private ComboBox cmbValores;
        private ctrlSeleccionUsuarios ctrlUsuarios;
        private pnlColores pnlColores;
        private DaltaVia_WinForms btnAceptar;
        private DaltaVia_WinForms btnCancelar;
        private IContainer components = null;

        /// <summary>
        /// Set before the change runs, so it also holds the value when the change fails and the
        /// dialog stays open.
        /// </summary>
        public object ValorSeleccionado { get; private set; }

        public frmCambiarValorBloque(string instancia, int numEmpresa, TablaDepuracion tabla, TipoCambio tipo, DataView datos,
            ModulosControl modulo = default(ModulosControl), config configuracion = null, bool confirmacion = true)
        {
            InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.tabla = tabla;
            this.tipo = tipo;
            this.datos = datos;
            this.confirmacion = confirmacion;
            // modulo and configuracion are used only here, to choose the change object.
            cambio = ObtenerCambioEnBloque(instancia, numEmpresa, tabla, tipo, modulo, configuracion);
        }

        private void frmCambiarValorBloque_Load(object sender, EventArgs e)
        {
            string error;
            // When the check fails the user sees the message and the form closes with Cancel
            // before any value control is shown.
            if (!cambio.ValidacionPrevia(datos, out error))
            {
                MessageBoxHelper.ShowWarning(error);
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            Text = "Cambiar " + cambio.Campo;
            lblCampo.Text = cambio.Campo;
            // The three value controls share one position and all start hidden; only the one that
            // suits tipo is shown, and ObtenerValor must read that same one.
            switch (tipo)
            {
                case TipoCambio.Color:
                    pnlColores.cargarColores(instancia, TablaColores());
                    pnlColores.Visible = true;
                    break;
                case TipoCambio.Usuario:
                    ctrlUsuarios.inicializar(instancia, numEmpresa);
                    ctrlUsuarios.Visible = true;
                    break;
                default:
                    // A null list counts as empty: the combo then has no selection, and Accept
                    // reports that nothing was chosen.
                    Dictionary<string, object> valores = cambio.ObtenerListaValoresSeleccionables() ?? new Dictionary<string, object>();
                    foreach (KeyValuePair<string, object> valor in valores)
                        cmbValores.Items.Add(valor);
                    if (cmbValores.Items.Count > 0)
                        cmbValores.SelectedIndex = 0;
                    cmbValores.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Tables without a colour table of their own use TABLA_COLORES.
        /// </summary>
        private Modelo.Conversores.Colores.IdTipos TablaColores()
        {
            switch (tabla)
            {
                case TablaDepuracion.Documentacion:
                    return Modelo.Conversores.Colores.IdTipos.TABLA_COLORESDOCMANAGER;
                case TablaDepuracion.Oportunidades:
                    return Modelo.Conversores.Colores.IdTipos.TABLA_COLORESOPORTUNIDAD;
                case TablaDepuracion.Tareas:
                    return Modelo.Conversores.Colores.IdTipos.TABLA_COLORESTAREA;
                case TablaDepuracion.Pedidos:
                    return Modelo.Conversores.Colores.IdTipos.TABLA_COLORESPEDIDO;
                default:
                    return Modelo.Conversores.Colores.IdTipos.TABLA_COLORES;
            }
        }

        /// <summary>
        /// Plural label handed to EjecutarCambioEnBloque; tables not listed get "elementos".
        /// </summary>
        private string EtiquetaEntidad()
        {
            switch (tabla)
            {
                case TablaDepuracion.Clientes: return "clientes";
                case TablaDepuracion.Expedientes: return "expedientes";
                case TablaDepuracion.ClientesObligDetalles: return "obligaciones";
                case TablaDepuracion.Historial: return "actuaciones";
                case TablaDepuracion.ColorPotenciales: return "potenciales";
                case TablaDepuracion.Oportunidades: return "oportunidades";
                case TablaDepuracion.Tareas: return "tareas";
                case TablaDepuracion.Documentacion: return "documentos";
                case TablaDepuracion.PrevCobros: return "previsiones de cobro";
                case TablaDepuracion.Facturas: return "facturas";
                case TablaDepuracion.Proformas: return "proformas";
                case TablaDepuracion.Tratamientos: return "tratamientos";
                case TablaDepuracion.Comisiones: return "comisiones";
                case TablaDepuracion.Pedidos: return "pedidos";
                case TablaDepuracion.Recobros: return "recobros";
                case TablaDepuracion.Recursos: return "recursos";
                case TablaDepuracion.Diario: return "apuntes";
                default: return "elementos";
            }
        }

        /// <summary>
        /// Must follow the same cases as the switch in Load, or the value would come from a hidden
        /// control.
        /// </summary>
        private object ObtenerValor()
        {
            switch (tipo)
            {
                case TipoCambio.Color:
                    return pnlColores.getColorSeleccionado();
                case TipoCambio.Usuario:
                    return ctrlUsuarios.Usuario;
                default:
                    return cmbValores.SelectedItem;
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            object valor = ObtenerValor();
            if (valor == null)
            {
                MessageBoxHelper.ShowWarning(string.Format("No se ha seleccionado ningún {0}.", cambio.Campo));
                // None cancels the close that AcceptButton or the click might cause, so the user
                // can pick a value.
                DialogResult = DialogResult.None;
                return;
            }

            ValorSeleccionado = valor;
            // A false result keeps the dialog open with DialogResult None, and ValorSeleccionado
            // still holds the value tried.
            if (cambio.EjecutarCambioEnBloque(EtiquetaEntidad(), datos, valor, confirmacion))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
                DialogResult = DialogResult.None;
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // btnCancelar already carries DialogResult.Cancel, so closing here ends with Cancel.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCancelar = new DaltaVia_WinForms();
            this.btnAceptar = new DaltaVia_WinForms();
            this.mnPanel1 = new MNPanel();
            this.lblCampo = new LabelMN();
            this.cmbValores = new ComboBox();
            this.ctrlUsuarios = new ctrlSeleccionUsuarios();
            this.pnlColores = new pnlColores();
            this.mnPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom;
            this.btnCancelar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = FlatStyle.Flat;
            this.btnCancelar.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = Color.White;
            this.btnCancelar.Location = new Point(192, 302);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(90, 40);
            this.btnCancelar.TabIndex = 6;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom;
            this.btnAceptar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = FlatStyle.Flat;
            this.btnAceptar.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = Color.White;
            this.btnAceptar.Location = new Point(97, 302);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(90, 40);
            this.btnAceptar.TabIndex = 5;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // mnPanel1
            // 
            this.mnPanel1.BackColor = SystemColors.Window;
            this.mnPanel1.BorderColor = Color.White;
            this.mnPanel1.Controls.Add(this.lblCampo);
            this.mnPanel1.Controls.Add(this.cmbValores);
            this.mnPanel1.Controls.Add(this.ctrlUsuarios);
            this.mnPanel1.Controls.Add(this.pnlColores);
            this.mnPanel1.Location = new Point(12, 12);
            this.mnPanel1.Name = "mnPanel1";
            this.mnPanel1.Size = new Size(366, 280);
            this.mnPanel1.TabIndex = 8;
            // 
            // lblCampo
            // 
            this.lblCampo.AutoSize = true;
            this.lblCampo.BackColor = Color.White;
            this.lblCampo.ForeColor = Color.Gray;
            this.lblCampo.Location = new Point(10, 12);
            this.lblCampo.Name = "lblCampo";
            this.lblCampo.Size = new Size(40, 13);
            this.lblCampo.TabIndex = 0;
            this.lblCampo.Text = "Valor";
            // 
            // cmbValores
            // 
            this.cmbValores.DisplayMember = "Key";
            this.cmbValores.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbValores.Location = new Point(10, 36);
            this.cmbValores.Name = "cmbValores";
            this.cmbValores.Size = new Size(346, 21);
            this.cmbValores.TabIndex = 1;
            this.cmbValores.Visible = false;
            // 
            // ctrlUsuarios
            // 
            this.ctrlUsuarios.Location = new Point(10, 36);
            this.ctrlUsuarios.Name = "ctrlUsuarios";
            this.ctrlUsuarios.Size = new Size(346, 24);
            this.ctrlUsuarios.TabIndex = 2;
            this.ctrlUsuarios.Visible = false;
            // 
            // pnlColores
            // 
            this.pnlColores.Location = new Point(10, 36);
            this.pnlColores.Name = "pnlColores";
            this.pnlColores.Size = new Size(346, 224);
            this.pnlColores.TabIndex = 3;
            this.pnlColores.Visible = false;
            // 
            // frmCambiarValorBloque
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(225, 225, 225);
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new Size(390, 354);
            this.Controls.Add(this.mnPanel1);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Estilo = LorreVik.EEstilo.Dialogo;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCambiarValorBloque";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Cambiar valor";
            this.Load += new EventHandler(this.frmCambiarValorBloque_Load);
            this.mnPanel1.ResumeLayout(false);
            this.mnPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
