/*
 * Collects an insurance company record and, optionally, an injured-person record, and stores each
 * one through its service under the inumExp and iyear keys given to the constructor. The
 * constructor builds the controls, fills the province combo from the common service and presets
 * the company name passed in. btnAceptar_Click runs the save by calling guardarDatos and then
 * setting DialogResult to OK. guardarDatos writes the seguros row and the lesionad row
 * independently of each other. Both rows take their ciapropia value from the Cliente check box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Comun.Auxiliar;
using Controles;
using Controles.IxraLix;
using Modelo;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Entidades;
using Modelo.Servicios.ServicioFicheros;

namespace Comun.Seguros
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    ///     Nuevo formulario para dar de alta una compañía de seguros
    ///     Guarda datos de tabla seguros y lesionad
    /// </summary>
    public class frmAltaSeguros : MNMainForm
    {
        private readonly Modelo.Entidades.config configuracion;
        private readonly Modelo.Entidades.Operador operador;
        private readonly string instancia;
        private readonly int numEmpresa;
        /// <summary>
        /// inumExp and iyear are the keys copied into both the seguros and the lesionad record.
        /// </summary>
        private readonly int inumExp;
        private readonly int iyear;
        private readonly int linea;

        /// <summary>
        /// InitializeComponent must run first because it creates the controls and sets each text
        /// field to an empty string, so the company name would be lost if it were set earlier. A
        /// null iyear or linea is stored as -1, so a missing year is saved as iyear -1.
        /// </summary>
        public frmAltaSeguros(string instancia, int numEmpresa, Modelo.Entidades.config configuracion,
            Modelo.Entidades.Operador operador, int inumExp, int? iyear, int? linea, string companiaSeguro)
        {
            InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.configuracion = configuracion;
            this.operador = operador;
            this.inumExp = inumExp;
            this.iyear = iyear ?? -1;
            this.linea = linea ?? -1;

            CargarSourceProvincias();

            mnCompaniaSeguro.Valor = companiaSeguro;
            this.Icon = IconHelper.BuscarIconoFicheros(ServicioFicheros.TipoFichero.Seguros);
        }

        /// <summary>
        /// Each block decides on its own whether to save, so entering only an injured person's name
        /// creates a lesionad row and no seguros row. The company telephone, company address,
        /// observations and the birth date are not among the checked fields, so filling in only
        /// those saves nothing.
        /// </summary>
        private void guardarDatos()
        {
            // Hemos de comprobar que se ha rellenado algún campo de la tabla seguros
            // y de la tabla lesionad, para no guardar en BD
            if ((string)mnCompaniaSeguro.Valor != "" ||
                (string)mnTomador.Valor != ""       ||
                (string)mnReclamacion.Valor != ""   ||
                (string)mnPropietario.Valor != ""   ||
                (string)mnAsegurado.Valor != ""     ||
                (string)mnConductor.Valor != ""     ||
                (string)mnNumPoliza.Valor != ""     ||
                (string)mnNumSiniestro.Valor != ""  || 
                (string)mnMatricula.Valor != ""     ||
                (string)mnTramitador.Valor != ""    )
            {
                //Guardamos em tabla Seguros

                var item = new Modelo.seguros();
                item.inumexp = inumExp;
                item.iyear = iyear;
                item.ciaseguros = (string)mnCompaniaSeguro.Valor;
                item.ciatelefono = (string)mnTelefono.Valor;
                item.ciadireccion = (string)mnDireccionCia.Valor;
                item.ciareclamacion = (string)mnReclamacion.Valor;
                item.tomador = (string)mnTomador.Valor;
                item.propietario = (string)mnPropietario.Valor;
                item.asegurado = (string)mnAsegurado.Valor;
                item.conductor = (string)mnConductor.Valor;
                item.numpoliza = (string)mnNumPoliza.Valor;
                item.numsiniestro = (string)mnNumSiniestro.Valor;
                item.matricula = (string)mnMatricula.Valor;
                item.observaciones = (string)mnObservaciones.Valor;
                item.tramitador = (string)mnTramitador.Valor;
                
                // A ticked Cliente check box is stored as 1 and an unticked one as 0.
                if ((bool)mnCiaPropia.Valor)
                {
                    //tabla seguros - ciaPropia --> sí
                    item.ciapropia = (Int16)1;
                }
                else
                {
                    //tabla seguros - ciaPropia --> no
                    item.ciapropia = (Int16)0;
                }
                ServicioSeguros.crearSeguros(instancia, numEmpresa, item);
            }

            // Guardamos tabla lesionados si así se ha informado
            if ((string)mnNombreLesionado.Valor != "" ||
                (string)mnDniLesionado.Valor != ""    ||
                (string)mnTlfnLesionado.Valor != ""   ||
                (string)mnDireccionLesionado.Valor != ""  ||
                (string)mnPoblacionLesionado.Valor != ""  ||
                (string)mnCodigoPostalLesionado.Valor != "" ||
                (string)mnProvincia.Valor != "" )
            {
                //Guardamos en tabla lesionad

                var item = new lesionad();
                item.inumexp = inumExp;
                item.iyear = iyear;
                item.lesionado = (string)mnNombreLesionado.Valor;
                item.dni = (string)mnDniLesionado.Valor;
                item.telefono = (string)mnTlfnLesionado.Valor;

                // The value is cast to a nullable DateTime, so a date field left at its initial
                // null value is written as null.
                item.fechanac = (DateTime?)mnFechaNacimiento.Valor;

                item.domicilio = (string)mnDireccionLesionado.Valor;
                item.poblacion = (string)mnPoblacionLesionado.Valor;
                item.cpostal = (string)mnCodigoPostalLesionado.Valor;
                item.provincia = (string)mnProvincia.Valor;

                // The company name is copied only when one was entered; otherwise ciaseguros keeps
                // whatever value a new lesionad starts with.
                if ((string)mnCompaniaSeguro.Valor != "")
                {
                    item.ciaseguros = (string)mnCompaniaSeguro.Valor;
                }

                if ((bool)mnCiaPropia.Valor)
                {
                    //tabla lesionado - ciaPropia --> sí
                    item.ciapropia = (Int16)1;
                }
                else
                {
                    //tabla lesionado - ciaPropia --> no
                    item.ciapropia = (Int16)0;
                }

                ServicioLesionad.crearLesionad(instancia, numEmpresa, item);
            }
        }

        /// <summary>
        /// ValueMember and DisplayMember are set before DataSource so the combo binds straight to
        /// the id and nombre columns. Setting SelectedIndex to -1 then clears the automatic
        /// selection of the first row, so no province is chosen until the user picks one.
        /// </summary>
        private void CargarSourceProvincias()
        {
            DataTable source = ServicioComun.ObtenerListaProvincias(this.instancia, 1);

            this.mnProvincia.CampoCombo.ValueMember = "id";
            this.mnProvincia.CampoCombo.DisplayMember = "nombre";
            this.mnProvincia.CampoCombo.DataSource = source;
            this.mnProvincia.CampoCombo.SelectedIndex = -1;
        }

        /// <summary>
        /// This runs both from the Guardar button and from the base form's OnAceptar event. If
        /// guardarDatos throws, DialogResult is never set to OK and the form stays open.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            guardarDatos();
            this.DialogResult = DialogResult.OK;
        }

        private IContainer components = null;

        /// <summary>
        /// Releases the designer component container, when one exists, before the base form does
        /// its own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panel1, inside TOP, holds the company fields; BUT holds the injured-person fields; and
        /// panel3, docked at the bottom, holds the buttons. The Cancelar button, which is also the
        /// form's CancelButton, returns DialogResult.Cancel without calling guardarDatos.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancelar = new DaltaVia_WinForms();
            this.btnAceptar = new DaltaVia_WinForms();
            this.panel1 = new Panel();
            this.mnObservaciones = new MNCampo();
            this.mnTramitador = new MNCampo();
            this.mnMatricula = new MNCampo();
            this.mnNumSiniestro = new MNCampo();
            this.mnNumPoliza = new MNCampo();
            this.mnAsegurado = new MNCampo();
            this.mnConductor = new MNCampo();
            this.mnTomador = new MNCampo();
            this.mnPropietario = new MNCampo();
            this.mnReclamacion = new MNCampo();
            this.mnDireccionCia = new MNCampo();
            this.lblTitulo = new Label();
            this.mnCompaniaSeguro = new MNCampo();
            this.mnTelefono = new MNCampo();
            this.mnCiaPropia = new MNCampo();
            this.mnFechaNacimiento = new MNCampo();
            this.mnProvincia = new MNCampo();
            this.pnlContenido = new Panel();
            this.TOP = new Panel();
            this.BUT = new Panel();
            this.label1 = new Label();
            this.mnCodigoPostalLesionado = new MNCampo();
            this.mnPoblacionLesionado = new MNCampo();
            this.mnDireccionLesionado = new MNCampo();
            this.mnTlfnLesionado = new MNCampo();
            this.mnDniLesionado = new MNCampo();
            this.mnNombreLesionado = new MNCampo();
            this.panel3 = new Panel();
            this.panel1.SuspendLayout();
            this.pnlContenido.SuspendLayout();
            this.TOP.SuspendLayout();
            this.BUT.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.btnCancelar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.FlatStyle = FlatStyle.Flat;
            this.btnCancelar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.btnCancelar.ForeColor = Color.White;
            this.btnCancelar.Location = new Point(426, 4);
            this.btnCancelar.Margin = new Padding(0, 0, 3, 0);
            this.btnCancelar.MinimumSize = new Size(0, 45);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(90, 45);
            this.btnCancelar.TabIndex = 24;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            this.btnAceptar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnAceptar.FlatStyle = FlatStyle.Flat;
            this.btnAceptar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.btnAceptar.ForeColor = Color.White;
            this.btnAceptar.Location = new Point(328, 4);
            this.btnAceptar.Margin = new Padding(0, 0, 3, 0);
            this.btnAceptar.MinimumSize = new Size(0, 45);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(90, 45);
            this.btnAceptar.TabIndex = 23;
            this.btnAceptar.Text = "&Guardar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.mnObservaciones);
            this.panel1.Controls.Add(this.mnTramitador);
            this.panel1.Controls.Add(this.mnMatricula);
            this.panel1.Controls.Add(this.mnNumSiniestro);
            this.panel1.Controls.Add(this.mnNumPoliza);
            this.panel1.Controls.Add(this.mnAsegurado);
            this.panel1.Controls.Add(this.mnConductor);
            this.panel1.Controls.Add(this.mnTomador);
            this.panel1.Controls.Add(this.mnPropietario);
            this.panel1.Controls.Add(this.mnReclamacion);
            this.panel1.Controls.Add(this.mnDireccionCia);
            this.panel1.Controls.Add(this.lblTitulo);
            this.panel1.Controls.Add(this.mnCompaniaSeguro);
            this.panel1.Controls.Add(this.mnTelefono);
            this.panel1.Controls.Add(this.mnCiaPropia);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(814, 291);
            this.panel1.TabIndex = 0;
            // 
            // mnObservaciones
            // 
            this.mnObservaciones.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mnObservaciones.BackColor = SystemColors.Window;
            this.mnObservaciones.Color = Color.FromArgb(33, 33, 33);
            this.mnObservaciones.ColumnasQueOcupa = 0;
            this.mnObservaciones.Etiqueta = "Observaciones";
            this.mnObservaciones.FilasQueOcupa = 0;
            this.mnObservaciones.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            this.mnObservaciones.Location = new Point(15, 242);
            this.mnObservaciones.MaxLength = 255;
            this.mnObservaciones.MinimumSize = new Size(0, 45);
            this.mnObservaciones.Name = "mnObservaciones";
            this.mnObservaciones.Size = new Size(388, 46);
            this.mnObservaciones.SoloLectura = false;
            this.mnObservaciones.TabIndex = 13;
            this.mnObservaciones.TieneImg = false;
            this.mnObservaciones.Tipo = TipoCampo.Texto;
            this.mnObservaciones.Valor = "";
            // 
            // mnTramitador
            // 
            this.mnTramitador.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mnTramitador.BackColor = SystemColors.Window;
            this.mnTramitador.Color = Color.FromArgb(33, 33, 33);
            this.mnTramitador.ColumnasQueOcupa = 0;
            this.mnTramitador.Etiqueta = "Tramitador";
            this.mnTramitador.FilasQueOcupa = 0;
            this.mnTramitador.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            this.mnTramitador.Location = new Point(407, 242);
            this.mnTramitador.MaxLength = 100;
            this.mnTramitador.MinimumSize = new Size(0, 45);
            this.mnTramitador.Name = "mnTramitador";
            this.mnTramitador.Size = new Size(393, 46);
            this.mnTramitador.SoloLectura = false;
            this.mnTramitador.TabIndex = 14;
            this.mnTramitador.TieneImg = false;
            this.mnTramitador.Tipo = TipoCampo.Texto;
            this.mnTramitador.Valor = "";
            // 
            // mnMatricula
            // 
            this.mnMatricula.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mnMatricula.BackColor = SystemColors.Window;
            this.mnMatricula.Color = Color.FromArgb(33, 33, 33);
            this.mnMatricula.ColumnasQueOcupa = 0;
            this.mnMatricula.Etiqueta = "Matrícula";
            this.mnMatricula.FilasQueOcupa = 0;
            this.mnMatricula.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            this.mnMatricula.Location = new Point(673, 86);
            this.mnMatricula.MaxLength = 20;
            this.mnMatricula.MinimumSize = new Size(0, 45);
            this.mnMatricula.Name = "mnMatricula";
            this.mnMatricula.Size = new Size(127, 46);
            this.mnMatricula.SoloLectura = false;
            this.mnMatricula.TabIndex = 8;
            this.mnMatricula.TieneImg = false;
            this.mnMatricula.Tipo = TipoCampo.Texto;
            this.mnMatricula.Valor = "";
            // 
            // mnNumSiniestro
            // 
            this.mnNumSiniestro.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mnNumSiniestro.BackColor = SystemColors.Window;
            this.mnNumSiniestro.Color = Color.FromArgb(33, 33, 33);
            this.mnNumSiniestro.ColumnasQueOcupa = 0;
            this.mnNumSiniestro.Etiqueta = "Núm. Siniestro";
            this.mnNumSiniestro.FilasQueOcupa = 0;
            this.mnNumSiniestro.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            this.mnNumSiniestro.Location = new Point(540, 86);
            this.mnNumSiniestro.MaxLength = 20;
            this.mnNumSiniestro.MinimumSize = new Size(0, 45);
            this.mnNumSiniestro.Name = "mnNumSiniestro";
            this.mnNumSiniestro.Size = new Size(127, 46);
            this.mnNumSiniestro.SoloLectura = false;
            this.mnNumSiniestro.TabIndex = 7;
            this.mnNumSiniestro.TieneImg = false;
            this.mnNumSiniestro.Tipo = TipoCampo.Texto;
            this.mnNumSiniestro.Valor = "";
            // 
            // mnNumPoliza
            // 
            this.mnNumPoliza.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mnNumPoliza.BackColor = SystemColors.Window;
            this.mnNumPoliza.Color = Color.FromArgb(33, 33, 33);
            this.mnNumPoliza.ColumnasQueOcupa = 0;
            this.mnNumPoliza.Etiqueta = "Núm. Póliza";
            this.mnNumPoliza.FilasQueOcupa = 0;
            this.mnNumPoliza.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            this.mnNumPoliza.Location = new Point(407, 86);
            this.mnNumPoliza.MaxLength = 20;
            this.mnNumPoliza.MinimumSize = new Size(0, 45);
            this.mnNumPoliza.Name = "mnNumPoliza";
            this.mnNumPoliza.Size = new Size(127, 46);
            this.mnNumPoliza.SoloLectura = false;
            this.mnNumPoliza.TabIndex = 6;
            this.mnNumPoliza.TieneImg = false;
            this.mnNumPoliza.Tipo = TipoCampo.Texto;
            this.mnNumPoliza.Valor = "";
            // 
            // mnAsegurado
            // 
            this.mnAsegurado.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mnAsegurado.BackColor = SystemColors.Window;
            this.mnAsegurado.Color = Color.FromArgb(33, 33, 33);
            this.mnAsegurado.ColumnasQueOcupa = 0;
            this.mnAsegurado.Etiqueta = "Asegurado";
            this.mnAsegurado.FilasQueOcupa = 0;
            this.mnAsegurado.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            this.mnAsegurado.Location = new Point(15, 190);
            this.mnAsegurado.MaxLength = 100;
            this.mnAsegurado.MinimumSize = new Size(0, 45);
            this.mnAsegurado.Name = "mnAsegurado";
            this.mnAsegurado.Size = new Size(388, 46);
            this.mnAsegurado.SoloLectura = false;
            this.mnAsegurado.TabIndex = 11;
            this.mnAsegurado.TieneImg = false;
            this.mnAsegurado.Tipo = TipoCampo.Texto;
            this.mnAsegurado.Valor = "";
            // 
            // mnConductor
            // 
            this.mnConductor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mnConductor.BackColor = SystemColors.Window;
            this.mnConductor.Color = Color.FromArgb(33, 33, 33);
            this.mnConductor.ColumnasQueOcupa = 0;
            this.mnConductor.Etiqueta = "Conductor";
            this.mnConductor.FilasQueOcupa = 0;
            this.mnConductor.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            this.mnConductor.Location = new Point(407, 190);
            this.mnConductor.MaxLength = 100;
            this.mnConductor.MinimumSize = new Size(0, 45);
            this.mnConductor.Name = "mnConductor";
            this.mnConductor.Size = new Size(393, 46);
            this.mnConductor.SoloLectura = false;
            this.mnConductor.TabIndex = 12;
            this.mnConductor.TieneImg = false;
            this.mnConductor.Tipo = TipoCampo.Texto;
            this.mnConductor.Valor = "";
            // 
            // mnTomador
            // 
            this.mnTomador.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mnTomador.BackColor = SystemColors.Window;
            this.mnTomador.Color = Color.FromArgb(33, 33, 33);
            this.mnTomador.ColumnasQueOcupa = 0;
            this.mnTomador.Etiqueta = "Tomador";
            this.mnTomador.FilasQueOcupa = 0;
            this.mnTomador.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            this.mnTomador.Location = new Point(15, 138);
            this.mnTomador.MaxLength = 100;
            this.mnTomador.MinimumSize = new Size(0, 45);
            this.mnTomador.Name = "mnTomador";
            this.mnTomador.Size = new Size(388, 46);
            this.mnTomador.SoloLectura = false;
            this.mnTomador.TabIndex = 9;
            this.mnTomador.TieneImg = false;
            this.mnTomador.Tipo = TipoCampo.Texto;
            this.mnTomador.Valor = "";
            // 
            // mnPropietario
            // 
            this.mnPropietario.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mnPropietario.BackColor = SystemColors.Window;
            this.mnPropietario.Color = Color.FromArgb(33, 33, 33);
            this.mnPropietario.ColumnasQueOcupa = 0;
            this.mnPropietario.Etiqueta = "Propietario";
            this.mnPropietario.FilasQueOcupa = 0;
            this.mnPropietario.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            this.mnPropietario.Location = new Point(407, 138);
            this.mnPropietario.MaxLength = 100;
            this.mnPropietario.MinimumSize = new Size(0, 45);
            this.mnPropietario.Name = "mnPropietario";
            this.mnPropietario.Size = new Size(393, 46);
            this.mnPropietario.SoloLectura = false;
            this.mnPropietario.TabIndex = 10;
            this.mnPropietario.TieneImg = false;
            this.mnPropietario.Tipo = TipoCampo.Texto;
            this.mnPropietario.Valor = "";
            // 
            // mnReclamacion
            // 
            this.mnReclamacion.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mnReclamacion.BackColor = SystemColors.Window;
            this.mnReclamacion.Color = Color.FromArgb(33, 33, 33);
            this.mnReclamacion.ColumnasQueOcupa = 0;
            this.mnReclamacion.Etiqueta = "Reclamación Cía.";
            this.mnReclamacion.FilasQueOcupa = 0;
            this.mnReclamacion.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            this.mnReclamacion.Location = new Point(540, 34);
            this.mnReclamacion.MaxLength = 20;
            this.mnReclamacion.MinimumSize = new Size(0, 45);
            this.mnReclamacion.Name = "mnReclamacion";
            this.mnReclamacion.Size = new Size(127, 46);
            this.mnReclamacion.SoloLectura = false;
            this.mnReclamacion.TabIndex = 3;
            this.mnReclamacion.TieneImg = false;
            this.mnReclamacion.Tipo = TipoCampo.Texto;
            this.mnReclamacion.Valor = "";
            // 
            // mnDireccionCia
            // 
            this.mnDireccionCia.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mnDireccionCia.BackColor = SystemColors.Window;
            this.mnDireccionCia.Color = Color.FromArgb(33, 33, 33);
            this.mnDireccionCia.ColumnasQueOcupa = 0;
            this.mnDireccionCia.Etiqueta = "Dirección Compañía";
            this.mnDireccionCia.FilasQueOcupa = 0;
            this.mnDireccionCia.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            this.mnDireccionCia.Location = new Point(15, 86);
            this.mnDireccionCia.MaxLength = 100;
            this.mnDireccionCia.MinimumSize = new Size(0, 45);
            this.mnDireccionCia.Name = "mnDireccionCia";
            this.mnDireccionCia.Size = new Size(388, 46);
            this.mnDireccionCia.SoloLectura = false;
            this.mnDireccionCia.TabIndex = 5;
            this.mnDireccionCia.TieneImg = false;
            this.mnDireccionCia.Tipo = TipoCampo.Texto;
            this.mnDireccionCia.Valor = "";
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Bold, GraphicsUnit.Pixel, (byte)0);
            this.lblTitulo.ForeColor = Color.FromArgb(102, 102, 102);
            this.lblTitulo.Location = new Point(11, 10);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Padding = new Padding(4, 0, 0, 0);
            this.lblTitulo.Size = new Size(190, 20);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "Compañía de Seguros";
            // 
            // mnCompaniaSeguro
            // 
            this.mnCompaniaSeguro.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mnCompaniaSeguro.BackColor = SystemColors.Window;
            this.mnCompaniaSeguro.Color = Color.FromArgb(33, 33, 33);
            this.mnCompaniaSeguro.ColumnasQueOcupa = 0;
            this.mnCompaniaSeguro.Etiqueta = "Compañía de Seguros";
            this.mnCompaniaSeguro.FilasQueOcupa = 0;
            this.mnCompaniaSeguro.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            this.mnCompaniaSeguro.Location = new Point(15, 34);
            this.mnCompaniaSeguro.MaxLength = 100;
            this.mnCompaniaSeguro.MinimumSize = new Size(0, 45);
            this.mnCompaniaSeguro.Name = "mnCompaniaSeguro";
            this.mnCompaniaSeguro.Size = new Size(388, 46);
            this.mnCompaniaSeguro.SoloLectura = false;
            this.mnCompaniaSeguro.TabIndex = 1;
            this.mnCompaniaSeguro.TieneImg = false;
            this.mnCompaniaSeguro.Tipo = TipoCampo.Texto;
            this.mnCompaniaSeguro.Valor = "";
            // 
            // mnTelefono
            // 
            this.mnTelefono.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mnTelefono.BackColor = SystemColors.Window;
            this.mnTelefono.Color = Color.FromArgb(33, 33, 33);
            this.mnTelefono.ColumnasQueOcupa = 0;
            this.mnTelefono.Etiqueta = "Teléfono Cía.";
            this.mnTelefono.FilasQueOcupa = 0;
            this.mnTelefono.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            this.mnTelefono.Location = new Point(407, 34);
            this.mnTelefono.MaxLength = 20;
            this.mnTelefono.MinimumSize = new Size(0, 45);
            this.mnTelefono.Name = "mnTelefono";
            this.mnTelefono.Size = new Size(127, 46);
            this.mnTelefono.SoloLectura = false;
            this.mnTelefono.TabIndex = 2;
            this.mnTelefono.TieneImg = false;
            this.mnTelefono.Tipo = TipoCampo.Texto;
            this.mnTelefono.Valor = "";
            // 
            // mnCiaPropia
            // 
            this.mnCiaPropia.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mnCiaPropia.BackColor = SystemColors.Window;
            this.mnCiaPropia.Color = Color.FromArgb(33, 33, 33);
            this.mnCiaPropia.ColumnasQueOcupa = 0;
            this.mnCiaPropia.Etiqueta = "Cliente";
            this.mnCiaPropia.FilasQueOcupa = 0;
            this.mnCiaPropia.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            this.mnCiaPropia.Location = new Point(673, 34);
            this.mnCiaPropia.MaxLength = 100;
            this.mnCiaPropia.MinimumSize = new Size(0, 45);
            this.mnCiaPropia.Name = "mnCiaPropia";
            this.mnCiaPropia.Size = new Size(53, 46);
            this.mnCiaPropia.SoloLectura = false;
            this.mnCiaPropia.TabIndex = 4;
            this.mnCiaPropia.TieneImg = false;
            this.mnCiaPropia.Tipo = TipoCampo.Check;
            this.mnCiaPropia.Valor = false;
            // 
            // mnFechaNacimiento
            // 
            this.mnFechaNacimiento.BackColor = SystemColors.Window;
            this.mnFechaNacimiento.Color = Color.FromArgb(33, 33, 33);
            this.mnFechaNacimiento.ColumnasQueOcupa = 0;
            this.mnFechaNacimiento.Etiqueta = "Fecha Nacimiento";
            this.mnFechaNacimiento.FilasQueOcupa = 0;
            this.mnFechaNacimiento.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            this.mnFechaNacimiento.Location = new Point(535, 39);
            this.mnFechaNacimiento.MaxLength = 10;
            this.mnFechaNacimiento.MinimumSize = new Size(0, 45);
            this.mnFechaNacimiento.Name = "mnFechaNacimiento";
            this.mnFechaNacimiento.Size = new Size(100, 46);
            this.mnFechaNacimiento.SoloLectura = false;
            this.mnFechaNacimiento.TabIndex = 17;
            this.mnFechaNacimiento.TieneImg = false;
            this.mnFechaNacimiento.Tipo = TipoCampo.Fecha;
            this.mnFechaNacimiento.Valor = null;
            // 
            // mnProvincia
            // 
            this.mnProvincia.BackColor = SystemColors.Window;
            this.mnProvincia.Color = Color.FromArgb(33, 33, 33);
            this.mnProvincia.ColumnasQueOcupa = 0;
            this.mnProvincia.Etiqueta = "Provincia";
            this.mnProvincia.FilasQueOcupa = 0;
            this.mnProvincia.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            this.mnProvincia.Location = new Point(470, 143);
            this.mnProvincia.MaxLength = 30;
            this.mnProvincia.MinimumSize = new Size(0, 45);
            this.mnProvincia.Name = "mnProvincia";
            this.mnProvincia.Size = new Size(330, 46);
            this.mnProvincia.SoloLectura = false;
            this.mnProvincia.TabIndex = 22;
            this.mnProvincia.TieneImg = false;
            this.mnProvincia.Tipo = TipoCampo.Combo;
            this.mnProvincia.Valor = "";
            // 
            // pnlContenido
            // 
            this.pnlContenido.Controls.Add(this.TOP);
            this.pnlContenido.Controls.Add(this.BUT);
            this.pnlContenido.Dock = DockStyle.Fill;
            this.pnlContenido.Location = new Point(0, 0);
            this.pnlContenido.Name = "pnlContenido";
            this.pnlContenido.Size = new Size(844, 495);
            this.pnlContenido.TabIndex = 0;
            // 
            // TOP
            // 
            this.TOP.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.TOP.Controls.Add(this.panel1);
            this.TOP.Location = new Point(15, 12);
            this.TOP.Name = "TOP";
            this.TOP.Size = new Size(814, 291);
            this.TOP.TabIndex = 0;
            // 
            // BUT
            // 
            this.BUT.AutoScroll = true;
            this.BUT.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BUT.BackColor = Color.White;
            this.BUT.Controls.Add(this.label1);
            this.BUT.Controls.Add(this.mnCodigoPostalLesionado);
            this.BUT.Controls.Add(this.mnPoblacionLesionado);
            this.BUT.Controls.Add(this.mnDireccionLesionado);
            this.BUT.Controls.Add(this.mnTlfnLesionado);
            this.BUT.Controls.Add(this.mnDniLesionado);
            this.BUT.Controls.Add(this.mnNombreLesionado);
            this.BUT.Controls.Add(this.mnProvincia);
            this.BUT.Controls.Add(this.mnFechaNacimiento);
            this.BUT.Location = new Point(15, 309);
            this.BUT.Name = "BUT";
            this.BUT.Size = new Size(814, 202);
            this.BUT.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Bold, GraphicsUnit.Pixel, (byte)0);
            this.label1.ForeColor = Color.FromArgb(102, 102, 102);
            this.label1.Location = new Point(11, 10);
            this.label1.Name = "label1";
            this.label1.Padding = new Padding(4, 0, 0, 0);
            this.label1.Size = new Size(96, 20);
            this.label1.TabIndex = 22;
            this.label1.Text = "Lesionado";
            // 
            // mnCodigoPostalLesionado
            // 
            this.mnCodigoPostalLesionado.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mnCodigoPostalLesionado.BackColor = SystemColors.Window;
            this.mnCodigoPostalLesionado.Color = Color.FromArgb(33, 33, 33);
            this.mnCodigoPostalLesionado.ColumnasQueOcupa = 0;
            this.mnCodigoPostalLesionado.Etiqueta = "Código Postal";
            this.mnCodigoPostalLesionado.FilasQueOcupa = 0;
            this.mnCodigoPostalLesionado.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            this.mnCodigoPostalLesionado.Location = new Point(15, 143);
            this.mnCodigoPostalLesionado.MaxLength = 10;
            this.mnCodigoPostalLesionado.MinimumSize = new Size(0, 45);
            this.mnCodigoPostalLesionado.Name = "mnCodigoPostalLesionado";
            this.mnCodigoPostalLesionado.Size = new Size(112, 46);
            this.mnCodigoPostalLesionado.SoloLectura = false;
            this.mnCodigoPostalLesionado.TabIndex = 20;
            this.mnCodigoPostalLesionado.TieneImg = false;
            this.mnCodigoPostalLesionado.Tipo = TipoCampo.Texto;
            this.mnCodigoPostalLesionado.Valor = "";
            // 
            // mnPoblacionLesionado
            // 
            this.mnPoblacionLesionado.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mnPoblacionLesionado.BackColor = SystemColors.Window;
            this.mnPoblacionLesionado.Color = Color.FromArgb(33, 33, 33);
            this.mnPoblacionLesionado.ColumnasQueOcupa = 0;
            this.mnPoblacionLesionado.Etiqueta = "Población";
            this.mnPoblacionLesionado.FilasQueOcupa = 0;
            this.mnPoblacionLesionado.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            this.mnPoblacionLesionado.Location = new Point(133, 143);
            this.mnPoblacionLesionado.MaxLength = 40;
            this.mnPoblacionLesionado.MinimumSize = new Size(0, 45);
            this.mnPoblacionLesionado.Name = "mnPoblacionLesionado";
            this.mnPoblacionLesionado.Size = new Size(331, 46);
            this.mnPoblacionLesionado.SoloLectura = false;
            this.mnPoblacionLesionado.TabIndex = 21;
            this.mnPoblacionLesionado.TieneImg = false;
            this.mnPoblacionLesionado.Tipo = TipoCampo.Texto;
            this.mnPoblacionLesionado.Valor = "";
            // 
            // mnDireccionLesionado
            // 
            this.mnDireccionLesionado.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mnDireccionLesionado.BackColor = SystemColors.Window;
            this.mnDireccionLesionado.Color = Color.FromArgb(33, 33, 33);
            this.mnDireccionLesionado.ColumnasQueOcupa = 0;
            this.mnDireccionLesionado.Etiqueta = "Dirección";
            this.mnDireccionLesionado.FilasQueOcupa = 0;
            this.mnDireccionLesionado.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            this.mnDireccionLesionado.Location = new Point(133, 91);
            this.mnDireccionLesionado.MaxLength = 70;
            this.mnDireccionLesionado.MinimumSize = new Size(0, 45);
            this.mnDireccionLesionado.Name = "mnDireccionLesionado";
            this.mnDireccionLesionado.Size = new Size(667, 46);
            this.mnDireccionLesionado.SoloLectura = false;
            this.mnDireccionLesionado.TabIndex = 19;
            this.mnDireccionLesionado.TieneImg = false;
            this.mnDireccionLesionado.Tipo = TipoCampo.Texto;
            this.mnDireccionLesionado.Valor = "";
            // 
            // mnTlfnLesionado
            // 
            this.mnTlfnLesionado.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mnTlfnLesionado.BackColor = SystemColors.Window;
            this.mnTlfnLesionado.Color = Color.FromArgb(33, 33, 33);
            this.mnTlfnLesionado.ColumnasQueOcupa = 0;
            this.mnTlfnLesionado.Etiqueta = "Teléfono";
            this.mnTlfnLesionado.FilasQueOcupa = 0;
            this.mnTlfnLesionado.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            this.mnTlfnLesionado.Location = new Point(15, 91);
            this.mnTlfnLesionado.MaxLength = 20;
            this.mnTlfnLesionado.MinimumSize = new Size(0, 45);
            this.mnTlfnLesionado.Name = "mnTlfnLesionado";
            this.mnTlfnLesionado.Size = new Size(112, 46);
            this.mnTlfnLesionado.SoloLectura = false;
            this.mnTlfnLesionado.TabIndex = 18;
            this.mnTlfnLesionado.TieneImg = false;
            this.mnTlfnLesionado.Tipo = TipoCampo.Texto;
            this.mnTlfnLesionado.Valor = "";
            // 
            // mnDniLesionado
            // 
            this.mnDniLesionado.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mnDniLesionado.BackColor = SystemColors.Window;
            this.mnDniLesionado.Color = Color.FromArgb(33, 33, 33);
            this.mnDniLesionado.ColumnasQueOcupa = 0;
            this.mnDniLesionado.Etiqueta = "NIF/CIF";
            this.mnDniLesionado.FilasQueOcupa = 0;
            this.mnDniLesionado.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            this.mnDniLesionado.Location = new Point(407, 39);
            this.mnDniLesionado.MaxLength = 20;
            this.mnDniLesionado.MinimumSize = new Size(0, 45);
            this.mnDniLesionado.Name = "mnDniLesionado";
            this.mnDniLesionado.Size = new Size(122, 46);
            this.mnDniLesionado.SoloLectura = false;
            this.mnDniLesionado.TabIndex = 16;
            this.mnDniLesionado.TieneImg = false;
            this.mnDniLesionado.Tipo = TipoCampo.Texto;
            this.mnDniLesionado.Valor = "";
            // 
            // mnNombreLesionado
            // 
            this.mnNombreLesionado.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mnNombreLesionado.BackColor = SystemColors.Window;
            this.mnNombreLesionado.Color = Color.FromArgb(33, 33, 33);
            this.mnNombreLesionado.ColumnasQueOcupa = 0;
            this.mnNombreLesionado.Etiqueta = "Nombre";
            this.mnNombreLesionado.FilasQueOcupa = 0;
            this.mnNombreLesionado.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, (byte)0);
            this.mnNombreLesionado.Location = new Point(15, 39);
            this.mnNombreLesionado.MaxLength = 70;
            this.mnNombreLesionado.MinimumSize = new Size(0, 45);
            this.mnNombreLesionado.Name = "mnNombreLesionado";
            this.mnNombreLesionado.Size = new Size(388, 46);
            this.mnNombreLesionado.SoloLectura = false;
            this.mnNombreLesionado.TabIndex = 15;
            this.mnNombreLesionado.TieneImg = false;
            this.mnNombreLesionado.Tipo = TipoCampo.Texto;
            this.mnNombreLesionado.Valor = "";
            // 
            // panel3
            // 
            this.panel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panel3.Controls.Add(this.btnCancelar);
            this.panel3.Controls.Add(this.btnAceptar);
            this.panel3.Dock = DockStyle.Bottom;
            this.panel3.Location = new Point(0, 495);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(844, 55);
            this.panel3.TabIndex = 55;
            // 
            // frmAltaSeguros
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(225, 225, 225);
            this.ClientSize = new Size(844, 570);
            this.Controls.Add(this.pnlContenido);
            this.Controls.Add(this.panel3);
            this.MaximumSize = new Size(860, 620);
            this.MinimumSize = new Size(841, 561);
            this.Name = "frmAltaSeguros";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Añadir Compañía de Seguros";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlContenido.ResumeLayout(false);
            this.TOP.ResumeLayout(false);
            this.BUT.ResumeLayout(false);
            this.BUT.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            base.OnAceptar += new EventHandler(this.btnAceptar_Click);
            this.CancelButton = this.btnCancelar;
            base.cerrarConEscape = true;
        }

        /// <summary>
        /// InitializeComponent creates these controls, and guardarDatos reads their Valor
        /// properties, casting each one to the type its field was configured with.
        /// </summary>
        private DaltaVia_WinForms btnCancelar;
        private DaltaVia_WinForms btnAceptar;
        private Panel panel1;
        private MNCampo mnCompaniaSeguro;
        private MNCampo mnTelefono;
        private Panel pnlContenido;
        private Panel panel3;
        private MNCampo mnProvincia;
        private Label lblTitulo;
        private Panel TOP;
        private Panel BUT;
        private MNCampo mnDireccionCia;
        private MNCampo mnFechaNacimiento;
        private MNCampo mnPropietario;
        private MNCampo mnReclamacion;
        private MNCampo mnTomador;
        private MNCampo mnAsegurado;
        private MNCampo mnConductor;
        private MNCampo mnMatricula;
        private MNCampo mnNumSiniestro;
        private MNCampo mnNumPoliza;
        private MNCampo mnObservaciones;
        private MNCampo mnTramitador;
        private MNCampo mnNombreLesionado;
        private MNCampo mnTlfnLesionado;
        private MNCampo mnDniLesionado;
        private MNCampo mnCodigoPostalLesionado;
        private MNCampo mnPoblacionLesionado;
        private MNCampo mnDireccionLesionado;
        private MNCampo mnCiaPropia;
        private Label label1;
    }
}
