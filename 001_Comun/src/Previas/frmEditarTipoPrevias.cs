/*
 * A modal dialog that creates or edits one tipoPrevias record: a description, a type chosen from
 * the enumeration and four flags. The constructor builds the controls, fills the type combo,
 * applies display settings and then copies the loaded record into the fields. Aceptar copies the
 * fields back into the same entity and sends it to the billing service, which creates it when no
 * id was given and updates it otherwise.
 */
using Comun.Auxiliar;
using Comun.PantillasWord;
using Comun.PlantillasWord.Auxiliar;
using Comun.Visualizacion;
using Controles;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Configuracion;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Facturacion;
using Modelo.Plantillas;
using Modelo.PlantillasWord.Auxiliar;
using System;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Entidades.Generic;
using DevExpress.XtraPrinting.Preview;

namespace Comun.Previas
{
    using static Modelo.Factorias.Servicios;
    public class frmEditarTipoPrevias : LorreVik
    {
        /// <summary>
        /// Name of the data instance; it is passed on every billing service call.
        /// </summary>
        private string instancia;
        private int? id;
        /// <summary>
        /// The entity being edited; it is built or loaded in CargarDatos and reused by Guardar, so
        /// Guardar must never run before CargarDatos.
        /// </summary>
        private tipoPrevias elemento;

        private MNPanel pnlBotonera;
        private MNPanel pnlDatos;
        private DaltaVia_WinForms btnCancelar;
        private DaltaVia_WinForms btnAceptar;
        private MNCampo mnSaldoContrario;
        private MNCampo mnSaldoCliente;
        private MNCampo mnTipo;
        private MNCampo mnDescripcion;
        private MNCampo mnSaldoExpediente;
        private MNCampo mnImpAPrincipal;

        private bool esAlta { get => id == null; }
        /// <summary>
        /// True only for the Premium and Enterprice program versions; it decides whether the Imp. A
        /// Principal check is shown.
        /// </summary>
        private bool mostrarImpPrincipal => ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.Premium
             || ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.Enterprice;

        private System.ComponentModel.IContainer components = null;

        public frmEditarTipoPrevias(string instancia, int? id)
        {
            // InitializeComponent must run first, because the later steps use the controls it
            // creates; the combo is filled before CargarDatos so that the loaded type can match an
            // existing item.
            InitializeComponent();
            this.instancia = instancia;
            this.id = id;
            InicializarComboTipo();
            configurarVisualizacion();
            CargarDatos();
        }

        #region Funciones

        private void CargarDatos()
        {
            if (esAlta) elemento = new tipoPrevias();
            else
            {
                // Editing loads the stored record and copies each field into its control; the
                // new-record branch leaves the controls at their designer defaults.
                elemento = ServicioFacturacion.buscarTipoprevias(instancia, id.Value);
                mnDescripcion.CampoTexto.Text = elemento.descripcion;
                mnTipo.CampoCombo.SelectedValue = elemento.Tipo;
                mnSaldoCliente.CampoCheck.Checked = elemento.saldoCliente;
                mnSaldoContrario.CampoCheck.Checked = elemento.saldoContrario;
                mnSaldoExpediente.CampoCheck.Checked = elemento.saldoExpediente;
                mnImpAPrincipal.CampoCheck.Checked = elemento.impprincipal;
            }
        }

        private void Guardar()
        {
            elemento.descripcion = mnDescripcion.CampoTexto.Text;
            // The combo must have a selected value, because unboxing a null SelectedValue to int
            // throws.
            elemento.tipo = (int)mnTipo.CampoCombo.SelectedValue;
            elemento.saldoCliente = mnSaldoCliente.CampoCheck.Checked;
            elemento.saldoContrario = mnSaldoContrario.CampoCheck.Checked;
            elemento.saldoExpediente = mnSaldoExpediente.CampoCheck.Checked;
            elemento.impprincipal = mnImpAPrincipal.CampoCheck.Checked;
            // Records saved through this dialog are always stored as not fixed.
            elemento.esFijo = false;

            if (esAlta) ServicioFacturacion.crearTipoprevias(instancia, elemento);
            else ServicioFacturacion.actualizarTipoprevias(instancia, elemento);

            // Setting DialogResult closes the modal dialog and tells the caller to refresh;
            // Cancelar closes it through its own DialogResult without saving.
            DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// Inicializar combos del formulario:
        /// </summary>        
        private void InicializarComboTipo()
        {
            mnTipo.CampoCombo.SetAsDropDownListWithWhiteBackGround(10.5f);
            AuxCombos.rellenarComboConEnumerado<tipoPrevias.TipoTipoPrevias>(mnTipo.CampoCombo, false, null);
        }


        /// <summary>
        /// Aplica al formulario las configuraciones de visualizacion seleccionadas en las Propiedades
        /// </summary>
        private void configurarVisualizacion()
        {
            // When hidden, the check still keeps and saves the value that was loaded into it.
            mnImpAPrincipal.Visible = mostrarImpPrincipal;
            if (AppContext.AppContext.BotoneraArriba)
                AuxMNStyle.CrearBotoneraSuperior(this, new Control[] { btnAceptar, btnCancelar }, null, false, null, new Panel[] { pnlBotonera });
        }

        #endregion

        #region Eventos formulario

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Guardar();
        }

        #endregion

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
            this.pnlBotonera = new Controles.IxraLix.MNPanel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlDatos = new Controles.IxraLix.MNPanel();
            this.mnImpAPrincipal = new Controles.MNCampo();
            this.mnSaldoExpediente = new Controles.MNCampo();
            this.mnSaldoContrario = new Controles.MNCampo();
            this.mnSaldoCliente = new Controles.MNCampo();
            this.mnTipo = new Controles.MNCampo();
            this.mnDescripcion = new Controles.MNCampo();
            this.pnlBotonera.SuspendLayout();
            this.pnlDatos.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.Controls.Add(this.btnCancelar);
            this.pnlBotonera.Controls.Add(this.btnAceptar);
            this.pnlBotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBotonera.Location = new System.Drawing.Point(0, 111);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new System.Drawing.Size(420, 50);
            this.pnlBotonera.TabIndex = 5;
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(215, 5);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 7;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(115, 5);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 6;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // pnlDatos
            // 
            this.pnlDatos.BackColor = System.Drawing.Color.White;
            this.pnlDatos.Controls.Add(this.mnImpAPrincipal);
            this.pnlDatos.Controls.Add(this.mnSaldoExpediente);
            this.pnlDatos.Controls.Add(this.mnSaldoContrario);
            this.pnlDatos.Controls.Add(this.mnSaldoCliente);
            this.pnlDatos.Controls.Add(this.mnTipo);
            this.pnlDatos.Controls.Add(this.mnDescripcion);
            this.pnlDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatos.Location = new System.Drawing.Point(0, 0);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Size = new System.Drawing.Size(420, 111);
            this.pnlDatos.TabIndex = 0;
            // 
            // mnImpAPrincipal
            // 
            this.mnImpAPrincipal.AutoHideBorder = false;
            this.mnImpAPrincipal.BackColor = System.Drawing.SystemColors.Window;
            this.mnImpAPrincipal.CambiarUbicacionEtiqueta = true;
            this.mnImpAPrincipal.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnImpAPrincipal.ColumnasQueOcupa = 0;
            this.mnImpAPrincipal.Etiqueta = "Imp. A Principal";
            this.mnImpAPrincipal.FilasQueOcupa = 0;
            this.mnImpAPrincipal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnImpAPrincipal.LeftLabel = 20;
            this.mnImpAPrincipal.Location = new System.Drawing.Point(310, 55);
            this.mnImpAPrincipal.MaxLength = 0;
            this.mnImpAPrincipal.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnImpAPrincipal.Name = "mnImpAPrincipal";
            this.mnImpAPrincipal.Size = new System.Drawing.Size(98, 46);
            this.mnImpAPrincipal.SoloLectura = false;
            this.mnImpAPrincipal.TabIndex = 6;
            this.mnImpAPrincipal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Check;
            this.mnImpAPrincipal.TopLabel = 22;
            this.mnImpAPrincipal.Valor = false;
            // 
            // mnSaldoExpediente
            // 
            this.mnSaldoExpediente.AutoHideBorder = false;
            this.mnSaldoExpediente.BackColor = System.Drawing.SystemColors.Window;
            this.mnSaldoExpediente.CambiarUbicacionEtiqueta = true;
            this.mnSaldoExpediente.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnSaldoExpediente.ColumnasQueOcupa = 0;
            this.mnSaldoExpediente.Etiqueta = "Saldo Expediente";
            this.mnSaldoExpediente.FilasQueOcupa = 0;
            this.mnSaldoExpediente.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnSaldoExpediente.LeftLabel = 20;
            this.mnSaldoExpediente.Location = new System.Drawing.Point(199, 55);
            this.mnSaldoExpediente.MaxLength = 0;
            this.mnSaldoExpediente.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnSaldoExpediente.Name = "mnSaldoExpediente";
            this.mnSaldoExpediente.Size = new System.Drawing.Size(105, 46);
            this.mnSaldoExpediente.SoloLectura = false;
            this.mnSaldoExpediente.TabIndex = 5;
            this.mnSaldoExpediente.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Check;
            this.mnSaldoExpediente.TopLabel = 22;
            this.mnSaldoExpediente.Valor = false;
            // 
            // mnSaldoContrario
            // 
            this.mnSaldoContrario.AutoHideBorder = false;
            this.mnSaldoContrario.BackColor = System.Drawing.SystemColors.Window;
            this.mnSaldoContrario.CambiarUbicacionEtiqueta = true;
            this.mnSaldoContrario.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnSaldoContrario.ColumnasQueOcupa = 0;
            this.mnSaldoContrario.Etiqueta = "Saldo Contrario";
            this.mnSaldoContrario.FilasQueOcupa = 0;
            this.mnSaldoContrario.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnSaldoContrario.LeftLabel = 20;
            this.mnSaldoContrario.Location = new System.Drawing.Point(100, 55);
            this.mnSaldoContrario.MaxLength = 0;
            this.mnSaldoContrario.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnSaldoContrario.Name = "mnSaldoContrario";
            this.mnSaldoContrario.Size = new System.Drawing.Size(95, 46);
            this.mnSaldoContrario.SoloLectura = false;
            this.mnSaldoContrario.TabIndex = 4;
            this.mnSaldoContrario.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Check;
            this.mnSaldoContrario.TopLabel = 22;
            this.mnSaldoContrario.Valor = false;
            // 
            // mnSaldoCliente
            // 
            this.mnSaldoCliente.AutoHideBorder = false;
            this.mnSaldoCliente.BackColor = System.Drawing.SystemColors.Window;
            this.mnSaldoCliente.CambiarUbicacionEtiqueta = true;
            this.mnSaldoCliente.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnSaldoCliente.ColumnasQueOcupa = 0;
            this.mnSaldoCliente.Etiqueta = "Saldo Cliente";
            this.mnSaldoCliente.FilasQueOcupa = 0;
            this.mnSaldoCliente.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnSaldoCliente.LeftLabel = 20;
            this.mnSaldoCliente.Location = new System.Drawing.Point(10, 55);
            this.mnSaldoCliente.MaxLength = 0;
            this.mnSaldoCliente.MinimumSize = new System.Drawing.Size(0, 33);
            this.mnSaldoCliente.Name = "mnSaldoCliente";
            this.mnSaldoCliente.Size = new System.Drawing.Size(90, 46);
            this.mnSaldoCliente.SoloLectura = false;
            this.mnSaldoCliente.TabIndex = 3;
            this.mnSaldoCliente.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Check;
            this.mnSaldoCliente.TopLabel = 22;
            this.mnSaldoCliente.Valor = false;
            // 
            // mnTipo
            // 
            this.mnTipo.AutoHideBorder = false;
            this.mnTipo.BackColor = System.Drawing.SystemColors.Window;
            this.mnTipo.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnTipo.ColumnasQueOcupa = 0;
            this.mnTipo.Etiqueta = "Tipo";
            this.mnTipo.FilasQueOcupa = 0;
            this.mnTipo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTipo.Location = new System.Drawing.Point(310, 10);
            this.mnTipo.MaxLength = 0;
            this.mnTipo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTipo.Name = "mnTipo";
            this.mnTipo.Size = new System.Drawing.Size(100, 46);
            this.mnTipo.SoloLectura = false;
            this.mnTipo.TabIndex = 2;
            this.mnTipo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
            this.mnTipo.Valor = "";
            // 
            // mnDescripcion
            // 
            this.mnDescripcion.AutoHideBorder = false;
            this.mnDescripcion.BackColor = System.Drawing.SystemColors.Window;
            this.mnDescripcion.Color = System.Drawing.Color.FromArgb(33, 33, 33);
            this.mnDescripcion.ColumnasQueOcupa = 0;
            this.mnDescripcion.Etiqueta = "Descripción";
            this.mnDescripcion.FilasQueOcupa = 0;
            this.mnDescripcion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDescripcion.Location = new System.Drawing.Point(10, 10);
            this.mnDescripcion.MaxLength = 0;
            this.mnDescripcion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDescripcion.Name = "mnDescripcion";
            this.mnDescripcion.Size = new System.Drawing.Size(295, 46);
            this.mnDescripcion.SoloLectura = false;
            this.mnDescripcion.TabIndex = 1;
            this.mnDescripcion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
            this.mnDescripcion.Valor = "";
            // 
            // frmEditarTipoPrevias
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new System.Drawing.Size(420, 161);
            this.Controls.Add(this.pnlDatos);
            this.Controls.Add(this.pnlBotonera);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditarTipoPrevias";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Editar Tipo de Previas";
            this.pnlBotonera.ResumeLayout(false);
            this.pnlDatos.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
