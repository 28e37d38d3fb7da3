/*
 * Presents a dialog for editing the licence fields of one empresas record and saving them back. On
 * Load, Inicializar sets the field limits, fills the two combos and then copies the record's
 * values into the controls. Accepting, via the button or the OnAceptar event, runs GuardarDatos.
 * It writes the control values into the same empresas instance through CubrirDatosEmpresa,
 * persists it and syncs permissions before closing with DialogResult.OK. Cancel closes without
 * touching the record.
 */
using Controles;
using Controles.IxraLix;
using Modelo;
using Modelo.Configuracion;
using Modelo.CloudClienteServidor;
using Modelo.Contexto;
using Modelo.Conversores;
using ModeloCloudClienteServidor.Entidades;
using ModeloCloudClienteServidor.Servicios;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.CloudClienteServidor.Interno
{
    public class frmEditarLicencia : LorreVik
    {
        private ContextoUsu contexto;
        private empresas empresa;
        /// <summary>
        /// Set in OpcionesVisualizacion from the record's modalidad; when true, the modalidad combo
        /// and the WelleToWeb check are disabled.
        /// </summary>
        private bool _freemium = false;

        private DaltaVia_WinForms btnAceptar;
        private DaltaVia_WinForms btnCancelar;
        private Panel pnlContenido;
        private MNCampo txtFechaLicencia;
        private MNCampo txtNumLicencias;
        private MNCampo chkHabilitada;
        private Label lblModulos;
        private MNCampo chkWelleToWeb;
        private MNCampo txtModalidad;
        private MNCampo txtColectivo;
        private System.ComponentModel.IContainer components = null;

        #region Constructores

        public frmEditarLicencia(ContextoUsu contexto, empresas empresa)
        {
            InitializeComponent();

            this.contexto = contexto;
            this.empresa = empresa;
        }

        #endregion Constructores

        #region Metodos

        /// <summary>
        /// The combos must be filled before CargarDatos runs, because setting SelectedItem to a
        /// value not yet in Items leaves the combo unselected.
        /// </summary>
        private void Inicializar()
        {
            OpcionesVisualizacion();

            frmRegistrar.RellenarComboModalidad(txtModalidad.CampoCombo, true);

            txtColectivo.CampoCombo.FormattingEnabled = true;
            // Items stay as enum values and only their displayed text is replaced, so GuardarDatos
            // can cast SelectedItem straight back to version.
            txtColectivo.CampoCombo.Format += (sender, e) => e.Value = ((ObtenerConfiguracion.version)e.Value).ToDescription();
            // Options are ordered by their description text, not by enum value.
            foreach (ObtenerConfiguracion.version estilo in AuxCloudClienteServidor.ColectivosDisponibles.OrderBy(x => x.ToDescription()))
            {
                txtColectivo.CampoCombo.Items.Add(estilo);
            }

            CargarDatos();
        }

        //Campos que se pueden ir ocultando
        private void OpcionesVisualizacion()
        {
            // The count must be a whole number of at least 1 and cannot be left empty.
            int minLicencias = 1;
            txtNumLicencias.CampoNumero.MinValue = minLicencias;
            txtNumLicencias.CampoNumero.AllowNull = false;
            txtNumLicencias.CampoNumero.MaxDigitosDecimales = 0;

            //Si es una licencia Freemium...
            _freemium = ModeloCloudClienteServidor.Servicios.ServicioFreemium.esLicenciaFreemium((ObtenerConfiguracion.modalidad)empresa.modalidad);
            txtModalidad.CampoCombo.Enabled = !_freemium;
            chkWelleToWeb.Enabled = !_freemium;
        }

        private void CargarDatos()
        {
            // A record in the enEstudio state gets a disabled checkbox and an extra note on its
            // label. Any other state shows checked only when estado equals activada.
            if (empresa.estado != (short)ModeloCloudClienteServidor.Agentes.Cloud.InterfazCloud.Licencia.enEstudio)
                chkHabilitada.CampoCheck.Checked = empresa.estado == (short)ModeloCloudClienteServidor.Agentes.Cloud.InterfazCloud.Licencia.activada;
            else
            {//No se le habilitará la licencia hasta que la empresa se active desde su email
                this.chkHabilitada.Etiqueta += " - El cliente debe activar la cuenta desde el email";
                this.chkHabilitada.Enabled = false;
            }
            txtNumLicencias.CampoNumero.IntValue = empresa.numLicencias;
            txtFechaLicencia.CampoFecha.NullableDateTime = empresa.fechaLicencia;
            chkWelleToWeb.CampoCheck.Checked = empresa.welletoweb;
            // If the stored number matches no item in the combo, nothing is selected, and
            // GuardarDatos then keeps the stored value.
            txtModalidad.CampoCombo.SelectedItem = (ObtenerConfiguracion.modalidad)empresa.modalidad;
            txtColectivo.CampoCombo.SelectedItem = (ObtenerConfiguracion.version)empresa.colectivo;
        }

        /// <summary>
        /// Copies only these five fields; estado is handled separately by GuardarDatos.
        /// </summary>
        public static void CubrirDatosEmpresa(ModeloCloudClienteServidor.Entidades.empresas empresa, int numLicencias, DateTime? fechaLicencia, bool welletoweb, short modalidad, short colectivo)
        {
            empresa.numLicencias = numLicencias;
            empresa.fechaLicencia = fechaLicencia;
            empresa.welletoweb = welletoweb;
            empresa.modalidad = modalidad;
            empresa.colectivo = colectivo;
        }

        private void GuardarDatos()
        {
            // Leaves enEstudio untouched; otherwise checked maps to activada and unchecked to
            // desactivada.
            if (empresa.estado != (short)ModeloCloudClienteServidor.Agentes.Cloud.InterfazCloud.Licencia.enEstudio)
                empresa.estado = chkHabilitada.CampoCheck.Checked ? (short)ModeloCloudClienteServidor.Agentes.Cloud.InterfazCloud.Licencia.activada : (short)ModeloCloudClienteServidor.Agentes.Cloud.InterfazCloud.Licencia.desactivada;

            // Starts from the record's current value so an empty combo selection keeps it.
            var modalidad = empresa.modalidad;
            if (txtModalidad.CampoCombo.SelectedItem != null)
                modalidad = (short)(ObtenerConfiguracion.modalidad)txtModalidad.CampoCombo.SelectedItem;

            var colectivo = empresa.colectivo;
            if (txtColectivo.CampoCombo.SelectedItem != null)
                colectivo = (short)(ObtenerConfiguracion.version)txtColectivo.CampoCombo.SelectedItem;

            CubrirDatosEmpresa(empresa, txtNumLicencias.CampoNumero.IntValue, txtFechaLicencia.CampoFecha.NullableDateTime, chkWelleToWeb.CampoCheck.Checked,
                modalidad, colectivo);
            // The record is persisted first, and then permissions are synced for the same empresa.
            ServicioEmpresas.actualizarEmpresas(empresa);
            ServicioEmpresas.SincronizarTodosPermisos(empresa);
        }

        #endregion Metodos

        #region Eventos

        private void frmRegistrar_Load(object sender, EventArgs e)
        {
            Inicializar();
        }

        /// <summary>
        /// Also wired to the form's OnAceptar event in InitializeComponent, so both routes save and
        /// close with DialogResult.OK.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            GuardarDatos();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Closes without saving, so the empresa instance keeps its loaded values.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion Eventos

        #region Diseñador

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this attaches the Load handler that starts Inicializar and the OnAceptar
        /// handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAceptar = new DaltaVia_WinForms();
            this.btnCancelar = new DaltaVia_WinForms();
            this.pnlContenido = new Panel();
            this.txtModalidad = new MNCampo();
            this.lblModulos = new Label();
            this.chkHabilitada = new MNCampo();
            this.txtNumLicencias = new MNCampo();
            this.txtFechaLicencia = new MNCampo();
            this.chkWelleToWeb = new MNCampo();
            this.txtColectivo = new MNCampo();
            this.pnlContenido.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom;
            this.btnAceptar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = FlatStyle.Flat;
            this.btnAceptar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = Color.White;
            this.btnAceptar.Location = new Point(99, 353);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(90, 40);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Bottom;
            this.btnCancelar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnCancelar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnCancelar.FlatStyle = FlatStyle.Flat;
            this.btnCancelar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = Color.White;
            this.btnCancelar.Location = new Point(195, 353);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(90, 40);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
            // 
            // pnlContenido
            // 
            this.pnlContenido.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.pnlContenido.BackColor = Color.White;
            this.pnlContenido.Controls.Add(this.txtColectivo);
            this.pnlContenido.Controls.Add(this.txtModalidad);
            this.pnlContenido.Controls.Add(this.lblModulos);
            this.pnlContenido.Controls.Add(this.chkHabilitada);
            this.pnlContenido.Controls.Add(this.txtNumLicencias);
            this.pnlContenido.Controls.Add(this.txtFechaLicencia);
            this.pnlContenido.Controls.Add(this.chkWelleToWeb);
            this.pnlContenido.Location = new Point(12, 12);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new Size(361, 326);
            this.pnlContenido.TabIndex = 0;
            // 
            // txtModalidad
            // 
            this.txtModalidad.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtModalidad.AutoHideBorder = false;
            this.txtModalidad.BackColor = SystemColors.Window;
            this.txtModalidad.Color = Color.FromArgb(33, 33, 33);
            this.txtModalidad.ColumnasQueOcupa = 0;
            this.txtModalidad.EstiloCombo = ComboBoxStyle.DropDownList;
            this.txtModalidad.Etiqueta = "Tipo Software";
            this.txtModalidad.FilasQueOcupa = 0;
            this.txtModalidad.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.txtModalidad.Location = new Point(12, 159);
            this.txtModalidad.MaxLength = 0;
            this.txtModalidad.MinimumSize = new Size(0, 43);
            this.txtModalidad.Name = "txtModalidad";
            this.txtModalidad.Size = new Size(334, 46);
            this.txtModalidad.SoloLectura = false;
            this.txtModalidad.TabIndex = 5;
            this.txtModalidad.Tipo = Visualizacion.TipoCampo.Combo;
            this.txtModalidad.Valor = "";
            // 
            // lblModulos
            // 
            this.lblModulos.AutoSize = true;
            this.lblModulos.ForeColor = SystemColors.GrayText;
            this.lblModulos.Location = new Point(16, 270);
            this.lblModulos.Name = "lblModulos";
            this.lblModulos.Size = new Size(47, 13);
            this.lblModulos.TabIndex = 4;
            this.lblModulos.Text = "Módulos";
            // 
            // chkHabilitada
            // 
            this.chkHabilitada.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.chkHabilitada.AutoHideBorder = false;
            this.chkHabilitada.BackColor = SystemColors.Window;
            this.chkHabilitada.CambiarUbicacionEtiqueta = true;
            this.chkHabilitada.Color = Color.FromArgb(33, 33, 33);
            this.chkHabilitada.ColumnasQueOcupa = 0;
            this.chkHabilitada.Etiqueta = "Habilitada";
            this.chkHabilitada.FilasQueOcupa = 0;
            this.chkHabilitada.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.chkHabilitada.LeftLabel = 20;
            this.chkHabilitada.Location = new Point(12, 3);
            this.chkHabilitada.MaxLength = 0;
            this.chkHabilitada.MinimumSize = new Size(0, 43);
            this.chkHabilitada.Name = "chkHabilitada";
            this.chkHabilitada.Size = new Size(334, 46);
            this.chkHabilitada.SoloLectura = false;
            this.chkHabilitada.TabIndex = 0;
            this.chkHabilitada.Tipo = Visualizacion.TipoCampo.Check;
            this.chkHabilitada.TopLabel = 20;
            this.chkHabilitada.Valor = false;
            // 
            // txtNumLicencias
            // 
            this.txtNumLicencias.AceptaNulos = false;
            this.txtNumLicencias.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtNumLicencias.AutoHideBorder = false;
            this.txtNumLicencias.BackColor = SystemColors.Window;
            this.txtNumLicencias.Color = Color.FromArgb(33, 33, 33);
            this.txtNumLicencias.ColumnasQueOcupa = 0;
            this.txtNumLicencias.Etiqueta = "Núm. Licencias";
            this.txtNumLicencias.FilasQueOcupa = 0;
            this.txtNumLicencias.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.txtNumLicencias.Location = new Point(12, 107);
            this.txtNumLicencias.MaxLength = 0;
            this.txtNumLicencias.MinimumSize = new Size(0, 43);
            this.txtNumLicencias.Name = "txtNumLicencias";
            this.txtNumLicencias.Size = new Size(334, 46);
            this.txtNumLicencias.SoloLectura = false;
            this.txtNumLicencias.TabIndex = 2;
            this.txtNumLicencias.Tipo = Visualizacion.TipoCampo.Numero;
            this.txtNumLicencias.Valor = null;
            // 
            // txtFechaLicencia
            // 
            this.txtFechaLicencia.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtFechaLicencia.AutoHideBorder = false;
            this.txtFechaLicencia.BackColor = SystemColors.Window;
            this.txtFechaLicencia.Color = Color.FromArgb(33, 33, 33);
            this.txtFechaLicencia.ColumnasQueOcupa = 0;
            this.txtFechaLicencia.Etiqueta = "Licencia Hasta";
            this.txtFechaLicencia.FilasQueOcupa = 0;
            this.txtFechaLicencia.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.txtFechaLicencia.Location = new Point(12, 55);
            this.txtFechaLicencia.MaxLength = 0;
            this.txtFechaLicencia.MinimumSize = new Size(0, 43);
            this.txtFechaLicencia.Name = "txtFechaLicencia";
            this.txtFechaLicencia.Size = new Size(334, 46);
            this.txtFechaLicencia.SoloLectura = false;
            this.txtFechaLicencia.TabIndex = 1;
            this.txtFechaLicencia.Tipo = Visualizacion.TipoCampo.Fecha;
            this.txtFechaLicencia.Valor = null;
            // 
            // chkWelleToWeb
            // 
            this.chkWelleToWeb.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.chkWelleToWeb.AutoHideBorder = false;
            this.chkWelleToWeb.BackColor = SystemColors.Window;
            this.chkWelleToWeb.CambiarUbicacionEtiqueta = true;
            this.chkWelleToWeb.Color = Color.FromArgb(33, 33, 33);
            this.chkWelleToWeb.ColumnasQueOcupa = 0;
            this.chkWelleToWeb.Etiqueta = "WelleToWeb";
            this.chkWelleToWeb.FilasQueOcupa = 0;
            this.chkWelleToWeb.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.chkWelleToWeb.LeftLabel = 20;
            this.chkWelleToWeb.Location = new Point(45, 274);
            this.chkWelleToWeb.MaxLength = 0;
            this.chkWelleToWeb.MinimumSize = new Size(0, 43);
            this.chkWelleToWeb.Name = "chkWelleToWeb";
            this.chkWelleToWeb.Size = new Size(301, 46);
            this.chkWelleToWeb.SoloLectura = false;
            this.chkWelleToWeb.TabIndex = 7;
            this.chkWelleToWeb.Tipo = Visualizacion.TipoCampo.Check;
            this.chkWelleToWeb.TopLabel = 20;
            this.chkWelleToWeb.Valor = false;
            // 
            // txtColectivo
            // 
            this.txtColectivo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtColectivo.AutoHideBorder = false;
            this.txtColectivo.BackColor = SystemColors.Window;
            this.txtColectivo.Color = Color.FromArgb(33, 33, 33);
            this.txtColectivo.ColumnasQueOcupa = 0;
            this.txtColectivo.EstiloCombo = ComboBoxStyle.DropDownList;
            this.txtColectivo.Etiqueta = "Colectivo";
            this.txtColectivo.FilasQueOcupa = 0;
            this.txtColectivo.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.txtColectivo.Location = new Point(12, 214);
            this.txtColectivo.MaxLength = 0;
            this.txtColectivo.MinimumSize = new Size(0, 43);
            this.txtColectivo.Name = "txtColectivo";
            this.txtColectivo.Size = new Size(334, 46);
            this.txtColectivo.SoloLectura = false;
            this.txtColectivo.TabIndex = 6;
            this.txtColectivo.Tipo = Visualizacion.TipoCampo.Combo;
            this.txtColectivo.Valor = "";
            // 
            // frmEditarLicencia
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new Size(385, 405);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.pnlContenido);
            this.Estilo = LorreVik.EEstilo.Dialogo;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditarLicencia";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Modificar Licencia";
            this.OnAceptar += new EventHandler(this.btnAceptar_Click);
            this.Load += new EventHandler(this.frmRegistrar_Load);
            this.pnlContenido.ResumeLayout(false);
            this.pnlContenido.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Diseñador
    }
}
