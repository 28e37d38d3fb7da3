/*
 * Shows one rental record in a dialog. The user edits it and it is saved through
 * ServicioDatosFiscales. The constructor stores the identifiers, wires the geographic fields and
 * picks create or edit mode. It then fills the retention combo and only after that calls
 * CargarDatos, so the combo already has its items when the loaded value is assigned. _elemento is
 * the shared state: CargarDatos builds or loads it, GuardarDatos overwrites it from the controls,
 * and Guardar hands it to the service. Elemento exposes it afterwards. _fechaAnterior is captured
 * at load time and sent only with updates.
 */
using Modelo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Clientes.Pestañas.DatosFiscales.Alquileres
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Dialog that creates or edits one rental record for a client. It works in create mode when no
    /// line number is given and in edit mode otherwise.
    /// </summary>
    public class frmModificarAlquileres : Controles.IxraLix.LorreVik
    {
        #region Atributos

        /// <summary>
        /// Passed unchanged to the geographic setup and to every service call.
        /// </summary>
        private string _instancia;
        /// <summary>
        /// Company number forwarded unchanged to the lookup, create and update calls.
        /// </summary>
        private int _numEmpresa;
        /// <summary>
        /// Client code stamped on a new entity and used as part of the lookup key in edit mode.
        /// </summary>
        private int _icodcli;
        /// <summary>
        /// Null means create mode. In edit mode its value, together with _fecha, _icodcli and
        /// _contrario, locates the stored record.
        /// </summary>
        private int? _linea;
        private DateTime _fechaAnterior;
        /// <summary>
        /// Used as the lookup key and as the initial date of a new entity. Edits to the date field
        /// go to _elemento.fecha, never back into this field.
        /// </summary>
        private DateTime _fecha;

        private Modelo.Entidades.clialquiler _elemento;
        /// <summary>
        /// Exposes the entity being edited, so the caller can read the saved values after the
        /// dialog returns OK.
        /// </summary>
        public Modelo.Entidades.clialquiler Elemento { get { return _elemento; } private set { if (_elemento != value) _elemento = value; } }

        /// <summary>
        /// Flag forwarded unchanged to buscarAlquiler, crearAlquiler and actualizarAlquiler.
        /// </summary>
        private bool _contrario;
        /// <summary>
        /// Computed once in the constructor and read by both CargarDatos and Guardar, so the mode
        /// cannot change while the dialog is open.
        /// </summary>
        private bool _esAlta;
        private IContainer components = null;
        #endregion

        public frmModificarAlquileres(string instancia, int numEmpresa, int icodcli, int? linea, DateTime? fecha, bool contrario = false)
        {
            // Must run first, because every later step in the constructor reads or writes the
            // controls it creates.
            InitializeComponent();

            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _icodcli = icodcli;
            _linea = linea;
            // With no date given, the record defaults to today's date.
            _fecha = fecha.HasValue ? fecha.Value : DateTime.Today.Date;
            _contrario = contrario;


            // Runs before CargarDatos, so the town, province and postal-code fields are set up
            // before the loaded values are assigned to them.
            GestionGeografica.InicializarDatosGeograficos(instancia, mnPoblacion, mnProvincia, mnCodPostal, null);

            // The line number is what picks between create and edit, not the date.
            _esAlta = !_linea.HasValue;
            RellenarCombos();
            CargarDatos();
        }

        #region Métodos privados
        /// <summary>
        /// Adds "No" at index 0 and "Si" at index 1, then preselects "No". These exact texts are
        /// the ones the two conversion helpers compare against.
        /// </summary>
        private void RellenarCombos()
        {
            ((ComboBox)mnRetencion.CampoCombo).Items.Add("No");
            ((ComboBox)mnRetencion.CampoCombo).Items.Add("Si");
            ((ComboBox)mnRetencion.CampoCombo).SelectedIndex = 0;
        }

        private void CargarDatos()
        {
            // Keeps the date the record was loaded with. The update call needs it because the user
            // may change the contract date before saving.
            _fechaAnterior = _fecha;

            // In create mode this blank entity is the one that gets saved. In edit mode it is
            // replaced by the stored record below.
            _elemento = new Modelo.Entidades.clialquiler();
            // A new record carries the client code and the constructor date until the user edits
            // the date field.
            _elemento.icodcli = _icodcli;
            _elemento.fecha = _fecha;

            if (!_esAlta)
            {
                // Replaces the designer title "Alta de alquiler", which stays in create mode.
                this.Text = "Modificar alquiler";
                _elemento = ServicioDatosFiscales.buscarAlquiler(_instancia, _numEmpresa, _icodcli, _fecha, _linea.Value, _contrario);
            }           

            //Datos del local
            mnFechaContrato.Valor = _elemento.fecha;
            mnDurContrato.Valor = _elemento.duracion;
            // A stored 1 shows as "Si", a null shows as empty text, and any other number shows as
            // "No".
            mnRetencion.Valor = ConvertShortToString(_elemento.retencion);
            mnFianza.Valor = _elemento.fianza;
            mnNombreLocal.Valor = _elemento.dirLocal;
            mnImporte.Valor = _elemento.importe;
            mnRefCatrastal.Valor = _elemento.refCatastral;
            mnSuperficie.Valor = _elemento.superficie;
            mnTlfLocal.Valor = _elemento.telefonoLocal;
            mnDireccion.Valor = _elemento.direccion;
            mnCodPostal.Valor = _elemento.codpostal;
            mnPoblacion.Valor = _elemento.poblacion;
            mnProvincia.Valor = _elemento.provincia;

            //Datos del propietario
            mnPrNombre.Valor = _elemento.nomdue;
            mnPrDNI.Valor = _elemento.dnidue;
            mnPrCorreo.Valor = _elemento.emailProp;
            mnPrTlf.Valor = _elemento.telefonoProp;

            //Datos del administrador
            mnAdNom.Valor = _elemento.nomadm;
            mnAdDni.Valor = _elemento.dniAdmin;
            mnAdCorreo.Valor = _elemento.emailAdmin;
            mnAdTlf.Valor = _elemento.tlfadm;
        }

        /// <summary>
        /// Copies every field from the form into the entity, overwriting any value that was loaded.
        /// </summary>
        private void GuardarDatos()
        {
            //Datos del local
            _elemento.fecha = mnFechaContrato.Valor == null ? DateTime.Today.Date : (DateTime)mnFechaContrato.Valor;
            _elemento.duracion = (string)mnDurContrato.Valor;
            // The retention combo maps to a short: "Si" gives 1, any other non-empty text gives 0,
            // and empty text gives null.
            _elemento.retencion = ConvertStringToShort(mnRetencion.Valor.ToString());
            _elemento.fianza = (double?)mnFianza.Valor;
            _elemento.dirLocal = (string)mnNombreLocal.Valor;
            _elemento.importe = (double?)mnImporte.Valor;
            _elemento.refCatastral = (string)mnRefCatrastal.Valor;
            _elemento.superficie = (string)mnSuperficie.Valor;
            _elemento.telefonoLocal = (string)mnTlfLocal.Valor;
            _elemento.direccion = (string)mnDireccion.Valor;
            _elemento.codpostal = (string)mnCodPostal.Valor;
            _elemento.poblacion = (string)mnPoblacion.Valor;
            _elemento.provincia = (string)mnProvincia.Valor;

            //Datos del propietario
            _elemento.nomdue = (string)mnPrNombre.Valor;
            _elemento.dnidue = (string)mnPrDNI.Valor;
            _elemento.emailProp = (string)mnPrCorreo.Valor;
            _elemento.telefonoProp = (string)mnPrTlf.Valor;

            //Datos del administrador
            _elemento.nomadm = (string)mnAdNom.Valor;
            _elemento.dniAdmin = (string)mnAdDni.Valor;
            _elemento.emailAdmin = (string)mnAdCorreo.Valor;
            _elemento.tlfadm = (string)mnAdTlf.Valor;
        }

        /// <summary>
        /// Runs validation, then copies the form into the entity, then creates or updates the
        /// record, then closes with OK. Any step that stops early leaves the dialog open.
        /// </summary>
        private void Guardar()
        {
            // Validation runs before the entity is touched, so a failed check leaves it exactly as
            // loaded.
            if (!Comprobaciones())
                return;

            GuardarDatos();

            // An update is sent with the original date (_fechaAnterior) alongside the edited
            // entity, whose date may now differ.
            if (_esAlta)
                ServicioDatosFiscales.crearAlquiler(_instancia, _numEmpresa, _elemento, _contrario);
            else
                ServicioDatosFiscales.actualizarAlquiler(_instancia, _numEmpresa, _fechaAnterior, _elemento, _contrario);

            // The result is set only after the service call returns. If the call throws, the
            // dialog stays open.
            this.DialogResult = DialogResult.OK;
            // Callers that get OK can read the saved values through Elemento.
            this.Close();
        }

        /// <summary>
        /// Only the administrator name and the owner's name and tax ID are required; the
        /// administrator's tax ID is optional. The missing labels are joined with a bare comma,
        /// e.g. "Nombre propietario,NIF/CIF propietario".
        /// </summary>
        private bool Comprobaciones()
        {
            // Labels are collected in a fixed order: administrator name, owner name, owner NIF.
            List<string> lCampos = new List<string>();

            //Campos obligatorios
            if (string.IsNullOrEmpty(mnAdNom.Valor.ToString())) lCampos.Add("Nombre administrador");
            if (string.IsNullOrEmpty(mnPrNombre.Valor.ToString())) lCampos.Add("Nombre propietario");
            if (string.IsNullOrEmpty(mnPrDNI.Valor.ToString())) lCampos.Add("NIF/CIF propietario");

            if (lCampos.Count > 0)
            {
                // With all three fields empty the text ends in "Nombre administrador,Nombre
                // propietario,NIF/CIF propietario". Returning false makes Guardar stop before
                // GuardarDatos.
                MessageBox.Show(string.Format("Es necesario cumplimentar los siguientes campos: {0}", string.Join(",", lCampos.ToArray())), "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The comparison is case-sensitive, so "si" or "SI" is stored as 0, not 1.
        /// </summary>
        private short? ConvertStringToShort(string value)
        {
            if (string.IsNullOrEmpty(value))
                return null;

            return (short)(value == "Si" ? 1 : 0);
        }

        /// <summary>
        /// A null value shows as an empty string, 1 as "Si", and any other number as "No", e.g. 2
        /// shows as "No".
        /// </summary>
        private string ConvertShortToString(short? value)
        {
            if (!value.HasValue)
                return string.Empty;

            return value == 1 ? "Si" : "No";
        }
        #endregion

        #region Eventos

        /// <summary>
        /// This handler is also attached to the form's OnAceptar event, so accepting the form saves
        /// just as the button does.
        /// </summary>
        private void btnGuardar_Click(object sender, EventArgs e)
        {
            // Both the button click and OnAceptar reach Guardar through here.
            Guardar();
        }

        #endregion

        /// <summary>
        /// Disposes the components container only when disposing and only if it exists, then lets
        /// the base form release its own resources.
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
        /// Builds three white panels: local data at the top, owner data in the middle,
        /// administrator data at the bottom. The button bar is docked underneath. Only Guardar has
        /// a click handler. Cancelar closes the dialog through DialogResult.Cancel and
        /// CancelButton, without any save.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlDatosGenerales = new System.Windows.Forms.Panel();
            this.labelMN3 = new Controles.LabelMN();
            this.mnPrCorreo = new Controles.MNCampo();
            this.mnPrTlf = new Controles.MNCampo();
            this.mnPrNombre = new Controles.MNCampo();
            this.mnPrDNI = new Controles.MNCampo();
            this.mnNombreLocal = new Controles.MNCampo();
            this.mnFianza = new Controles.MNCampo();
            this.mnDurContrato = new Controles.MNCampo();
            this.mnRetencion = new Controles.MNCampo();
            this.mnFechaContrato = new Controles.MNCampo();
            this.panelBotonera = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnGuardar = new Controles.IxraLix.DaltaVia_WinForms();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label = new Controles.LabelMN();
            this.mnDireccion = new Controles.MNCampo();
            this.mnPoblacion = new Controles.MNCampo();
            this.mnCodPostal = new Controles.MNCampo();
            this.mnProvincia = new Controles.MNCampo();
            this.mnTlfLocal = new Controles.MNCampo();
            this.mnSuperficie = new Controles.MNCampo();
            this.mnRefCatrastal = new Controles.MNCampo();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelMN1 = new Controles.LabelMN();
            this.mnAdCorreo = new Controles.MNCampo();
            this.mnAdDni = new Controles.MNCampo();
            this.mnAdTlf = new Controles.MNCampo();
            this.mnAdNom = new Controles.MNCampo();
            this.mnImporte = new Controles.MNCampo();
            this.pnlDatosGenerales.SuspendLayout();
            this.panelBotonera.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDatosGenerales
            // 
            this.pnlDatosGenerales.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlDatosGenerales.BackColor = System.Drawing.Color.White;
            this.pnlDatosGenerales.Controls.Add(this.labelMN3);
            this.pnlDatosGenerales.Controls.Add(this.mnPrCorreo);
            this.pnlDatosGenerales.Controls.Add(this.mnPrTlf);
            this.pnlDatosGenerales.Controls.Add(this.mnPrNombre);
            this.pnlDatosGenerales.Controls.Add(this.mnPrDNI);
            this.pnlDatosGenerales.Location = new System.Drawing.Point(12, 323);
            this.pnlDatosGenerales.Name = "pnlDatosGenerales";
            this.pnlDatosGenerales.Size = new System.Drawing.Size(541, 144);
            this.pnlDatosGenerales.TabIndex = 2;
            // 
            // labelMN3
            // 
            this.labelMN3.AutoSize = true;
            this.labelMN3.campoTipoFicherocli = null;
            this.labelMN3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMN3.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelMN3.LlaveEtiexcel = null;
            this.labelMN3.LlaveIni = null;
            this.labelMN3.Location = new System.Drawing.Point(3, 4);
            this.labelMN3.Name = "labelMN3";
            this.labelMN3.SeccionIni = null;
            this.labelMN3.Size = new System.Drawing.Size(114, 13);
            this.labelMN3.TabIndex = 25;
            this.labelMN3.TablaEtiexcel = null;
            this.labelMN3.Text = "Datos Propiedades";
            // 
            // mnPrCorreo
            // 
            this.mnPrCorreo.AutoHideBorder = false;
            this.mnPrCorreo.BackColor = System.Drawing.SystemColors.Window;
            this.mnPrCorreo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPrCorreo.ColumnasQueOcupa = 0;
            this.mnPrCorreo.Etiqueta = "Correo Electrónico";
            this.mnPrCorreo.FilasQueOcupa = 0;
            this.mnPrCorreo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPrCorreo.Location = new System.Drawing.Point(13, 82);
            this.mnPrCorreo.MaxLength = 150;
            this.mnPrCorreo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPrCorreo.Name = "mnPrCorreo";
            this.mnPrCorreo.Size = new System.Drawing.Size(338, 46);
            this.mnPrCorreo.SoloLectura = false;
            this.mnPrCorreo.TabIndex = 2;
            this.mnPrCorreo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
            this.mnPrCorreo.Valor = "";
            // 
            // mnPrTlf
            // 
            this.mnPrTlf.AutoHideBorder = false;
            this.mnPrTlf.BackColor = System.Drawing.SystemColors.Window;
            this.mnPrTlf.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPrTlf.ColumnasQueOcupa = 0;
            this.mnPrTlf.Etiqueta = "Teléfono";
            this.mnPrTlf.FilasQueOcupa = 0;
            this.mnPrTlf.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPrTlf.Location = new System.Drawing.Point(357, 82);
            this.mnPrTlf.MaxLength = 20;
            this.mnPrTlf.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPrTlf.Name = "mnPrTlf";
            this.mnPrTlf.Size = new System.Drawing.Size(170, 46);
            this.mnPrTlf.SoloLectura = false;
            this.mnPrTlf.TabIndex = 3;
            this.mnPrTlf.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
            this.mnPrTlf.Valor = "";
            // 
            // mnPrNombre
            // 
            this.mnPrNombre.AutoHideBorder = false;
            this.mnPrNombre.BackColor = System.Drawing.SystemColors.Window;
            this.mnPrNombre.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPrNombre.ColumnasQueOcupa = 0;
            this.mnPrNombre.Etiqueta = "Nombre";
            this.mnPrNombre.FilasQueOcupa = 0;
            this.mnPrNombre.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPrNombre.Location = new System.Drawing.Point(13, 30);
            this.mnPrNombre.MaxLength = 70;
            this.mnPrNombre.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPrNombre.Name = "mnPrNombre";
            this.mnPrNombre.Size = new System.Drawing.Size(338, 46);
            this.mnPrNombre.SoloLectura = false;
            this.mnPrNombre.TabIndex = 0;
            this.mnPrNombre.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
            this.mnPrNombre.Valor = "";
            // 
            // mnPrDNI
            // 
            this.mnPrDNI.AutoHideBorder = false;
            this.mnPrDNI.BackColor = System.Drawing.SystemColors.Window;
            this.mnPrDNI.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPrDNI.ColumnasQueOcupa = 0;
            this.mnPrDNI.Etiqueta = "NIF/CIF";
            this.mnPrDNI.FilasQueOcupa = 0;
            this.mnPrDNI.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPrDNI.Location = new System.Drawing.Point(357, 30);
            this.mnPrDNI.MaxLength = 20;
            this.mnPrDNI.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnPrDNI.Name = "mnPrDNI";
            this.mnPrDNI.Size = new System.Drawing.Size(170, 46);
            this.mnPrDNI.SoloLectura = false;
            this.mnPrDNI.TabIndex = 1;
            this.mnPrDNI.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NIF;
            this.mnPrDNI.Valor = "";
            // 
            // mnNombreLocal
            // 
            this.mnNombreLocal.AutoHideBorder = false;
            this.mnNombreLocal.BackColor = System.Drawing.SystemColors.Window;
            this.mnNombreLocal.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnNombreLocal.ColumnasQueOcupa = 0;
            this.mnNombreLocal.Etiqueta = "Local";
            this.mnNombreLocal.FilasQueOcupa = 0;
            this.mnNombreLocal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnNombreLocal.Location = new System.Drawing.Point(11, 87);
            this.mnNombreLocal.MaxLength = 0;
            this.mnNombreLocal.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnNombreLocal.Name = "mnNombreLocal";
            this.mnNombreLocal.Size = new System.Drawing.Size(338, 46);
            this.mnNombreLocal.SoloLectura = false;
            this.mnNombreLocal.TabIndex = 4;
            this.mnNombreLocal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
            this.mnNombreLocal.Valor = "";
            // 
            // mnFianza
            // 
            this.mnFianza.AutoHideBorder = false;
            this.mnFianza.BackColor = System.Drawing.SystemColors.Window;
            this.mnFianza.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFianza.ColumnasQueOcupa = 0;
            this.mnFianza.Etiqueta = "Fianza";
            this.mnFianza.FilasQueOcupa = 0;
            this.mnFianza.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFianza.Location = new System.Drawing.Point(355, 35);
            this.mnFianza.MaxLength = 0;
            this.mnFianza.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFianza.Name = "mnFianza";
            this.mnFianza.Size = new System.Drawing.Size(99, 46);
            this.mnFianza.SoloLectura = false;
            this.mnFianza.TabIndex = 2;
            this.mnFianza.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.MONEDA;
            this.mnFianza.Valor = null;
            // 
            // mnDurContrato
            // 
            this.mnDurContrato.AutoHideBorder = false;
            this.mnDurContrato.BackColor = System.Drawing.SystemColors.Window;
            this.mnDurContrato.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDurContrato.ColumnasQueOcupa = 0;
            this.mnDurContrato.Etiqueta = "Duración del Contrato";
            this.mnDurContrato.FilasQueOcupa = 0;
            this.mnDurContrato.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDurContrato.Location = new System.Drawing.Point(184, 35);
            this.mnDurContrato.MaxLength = 0;
            this.mnDurContrato.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnDurContrato.Name = "mnDurContrato";
            this.mnDurContrato.Size = new System.Drawing.Size(165, 46);
            this.mnDurContrato.SoloLectura = false;
            this.mnDurContrato.TabIndex = 1;
            this.mnDurContrato.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
            this.mnDurContrato.Valor = "";
            // 
            // mnRetencion
            // 
            this.mnRetencion.AutoHideBorder = false;
            this.mnRetencion.BackColor = System.Drawing.SystemColors.Window;
            this.mnRetencion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnRetencion.ColumnasQueOcupa = 0;
            this.mnRetencion.Etiqueta = "Retención";
            this.mnRetencion.FilasQueOcupa = 0;
            this.mnRetencion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnRetencion.Location = new System.Drawing.Point(460, 35);
            this.mnRetencion.MaxLength = 0;
            this.mnRetencion.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnRetencion.Name = "mnRetencion";
            this.mnRetencion.Size = new System.Drawing.Size(65, 46);
            this.mnRetencion.SoloLectura = false;
            this.mnRetencion.TabIndex = 3;
            this.mnRetencion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.COMBO;
            this.mnRetencion.Valor = "";
            // 
            // mnFechaContrato
            // 
            this.mnFechaContrato.AutoHideBorder = false;
            this.mnFechaContrato.BackColor = System.Drawing.SystemColors.Window;
            this.mnFechaContrato.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnFechaContrato.ColumnasQueOcupa = 0;
            this.mnFechaContrato.Etiqueta = "Fecha Contrato";
            this.mnFechaContrato.FilasQueOcupa = 0;
            this.mnFechaContrato.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnFechaContrato.Location = new System.Drawing.Point(12, 35);
            this.mnFechaContrato.MaxLength = 0;
            this.mnFechaContrato.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnFechaContrato.Name = "mnFechaContrato";
            this.mnFechaContrato.Size = new System.Drawing.Size(166, 46);
            this.mnFechaContrato.SoloLectura = false;
            this.mnFechaContrato.TabIndex = 0;
            this.mnFechaContrato.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.CALENDARIO;
            this.mnFechaContrato.Valor = null;
            // 
            // panelBotonera
            // 
            this.panelBotonera.Controls.Add(this.btnCancelar);
            this.panelBotonera.Controls.Add(this.btnGuardar);
            this.panelBotonera.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBotonera.Location = new System.Drawing.Point(0, 620);
            this.panelBotonera.Name = "panelBotonera";
            this.panelBotonera.Size = new System.Drawing.Size(565, 60);
            this.panelBotonera.TabIndex = 5;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(285, 10);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 3;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // btnGuardar
            // 
            this.btnGuardar.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnGuardar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnGuardar.FlatAppearance.BorderSize = 0;
            this.btnGuardar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnGuardar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnGuardar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardar.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btnGuardar.ForeColor = System.Drawing.Color.White;
            this.btnGuardar.Location = new System.Drawing.Point(189, 10);
            this.btnGuardar.Name = "btnGuardar";
            this.btnGuardar.Size = new System.Drawing.Size(90, 40);
            this.btnGuardar.TabIndex = 2;
            this.btnGuardar.Text = "&Guardar";
            this.btnGuardar.UseVisualStyleBackColor = true;
            this.btnGuardar.Click += new System.EventHandler(this.btnGuardar_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.mnImporte);
            this.panel1.Controls.Add(this.label);
            this.panel1.Controls.Add(this.mnDireccion);
            this.panel1.Controls.Add(this.mnPoblacion);
            this.panel1.Controls.Add(this.mnCodPostal);
            this.panel1.Controls.Add(this.mnProvincia);
            this.panel1.Controls.Add(this.mnTlfLocal);
            this.panel1.Controls.Add(this.mnSuperficie);
            this.panel1.Controls.Add(this.mnRefCatrastal);
            this.panel1.Controls.Add(this.mnNombreLocal);
            this.panel1.Controls.Add(this.mnFechaContrato);
            this.panel1.Controls.Add(this.mnRetencion);
            this.panel1.Controls.Add(this.mnFianza);
            this.panel1.Controls.Add(this.mnDurContrato);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(541, 305);
            this.panel1.TabIndex = 1;
            // 
            // label
            // 
            this.label.AutoSize = true;
            this.label.campoTipoFicherocli = null;
            this.label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label.LlaveEtiexcel = null;
            this.label.LlaveIni = null;
            this.label.Location = new System.Drawing.Point(3, 4);
            this.label.Name = "label";
            this.label.SeccionIni = null;
            this.label.Size = new System.Drawing.Size(75, 13);
            this.label.TabIndex = 24;
            this.label.TablaEtiexcel = null;
            this.label.Text = "Datos Local";
            // 
            // mnDireccion
            // 
            this.mnDireccion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnDireccion.AutoHideBorder = false;
            this.mnDireccion.BackColor = System.Drawing.SystemColors.Window;
            this.mnDireccion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnDireccion.ColumnasQueOcupa = 0;
            this.mnDireccion.Etiqueta = "Dirección";
            this.mnDireccion.FilasQueOcupa = 0;
            this.mnDireccion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnDireccion.Location = new System.Drawing.Point(11, 191);
            this.mnDireccion.MaxLength = 255;
            this.mnDireccion.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnDireccion.Name = "mnDireccion";
            this.mnDireccion.Size = new System.Drawing.Size(514, 46);
            this.mnDireccion.SoloLectura = false;
            this.mnDireccion.TabIndex = 9;
            this.mnDireccion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
            this.mnDireccion.Valor = "";
            // 
            // mnPoblacion
            // 
            this.mnPoblacion.AutoHideBorder = false;
            this.mnPoblacion.BackColor = System.Drawing.SystemColors.Window;
            this.mnPoblacion.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnPoblacion.ColumnasQueOcupa = 0;
            this.mnPoblacion.Etiqueta = "Población";
            this.mnPoblacion.FilasQueOcupa = 0;
            this.mnPoblacion.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnPoblacion.Location = new System.Drawing.Point(184, 243);
            this.mnPoblacion.MaxLength = 70;
            this.mnPoblacion.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnPoblacion.Name = "mnPoblacion";
            this.mnPoblacion.Size = new System.Drawing.Size(165, 46);
            this.mnPoblacion.SoloLectura = false;
            this.mnPoblacion.TabIndex = 11;
            this.mnPoblacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.COMBO;
            this.mnPoblacion.Valor = "";
            // 
            // mnCodPostal
            // 
            this.mnCodPostal.AutoHideBorder = false;
            this.mnCodPostal.BackColor = System.Drawing.SystemColors.Window;
            this.mnCodPostal.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnCodPostal.ColumnasQueOcupa = 0;
            this.mnCodPostal.Etiqueta = "Código Postal";
            this.mnCodPostal.FilasQueOcupa = 0;
            this.mnCodPostal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnCodPostal.Location = new System.Drawing.Point(11, 243);
            this.mnCodPostal.MaxLength = 10;
            this.mnCodPostal.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnCodPostal.Name = "mnCodPostal";
            this.mnCodPostal.Size = new System.Drawing.Size(167, 46);
            this.mnCodPostal.SoloLectura = false;
            this.mnCodPostal.TabIndex = 10;
            this.mnCodPostal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
            this.mnCodPostal.Valor = "";
            // 
            // mnProvincia
            // 
            this.mnProvincia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mnProvincia.AutoHideBorder = false;
            this.mnProvincia.BackColor = System.Drawing.SystemColors.Window;
            this.mnProvincia.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnProvincia.ColumnasQueOcupa = 0;
            this.mnProvincia.Etiqueta = "Provincia";
            this.mnProvincia.FilasQueOcupa = 0;
            this.mnProvincia.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnProvincia.Location = new System.Drawing.Point(355, 243);
            this.mnProvincia.MaxLength = 40;
            this.mnProvincia.MinimumSize = new System.Drawing.Size(0, 45);
            this.mnProvincia.Name = "mnProvincia";
            this.mnProvincia.Size = new System.Drawing.Size(170, 46);
            this.mnProvincia.SoloLectura = false;
            this.mnProvincia.TabIndex = 12;
            this.mnProvincia.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.COMBO;
            this.mnProvincia.Valor = "";
            // 
            // mnTlfLocal
            // 
            this.mnTlfLocal.AutoHideBorder = false;
            this.mnTlfLocal.BackColor = System.Drawing.SystemColors.Window;
            this.mnTlfLocal.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnTlfLocal.ColumnasQueOcupa = 0;
            this.mnTlfLocal.Etiqueta = "Teléfono";
            this.mnTlfLocal.FilasQueOcupa = 0;
            this.mnTlfLocal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnTlfLocal.Location = new System.Drawing.Point(355, 139);
            this.mnTlfLocal.MaxLength = 20;
            this.mnTlfLocal.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnTlfLocal.Name = "mnTlfLocal";
            this.mnTlfLocal.Size = new System.Drawing.Size(170, 46);
            this.mnTlfLocal.SoloLectura = false;
            this.mnTlfLocal.TabIndex = 8;
            this.mnTlfLocal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
            this.mnTlfLocal.Valor = "";
            // 
            // mnSuperficie
            // 
            this.mnSuperficie.AutoHideBorder = false;
            this.mnSuperficie.BackColor = System.Drawing.SystemColors.Window;
            this.mnSuperficie.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnSuperficie.ColumnasQueOcupa = 0;
            this.mnSuperficie.Etiqueta = "Superficie";
            this.mnSuperficie.FilasQueOcupa = 0;
            this.mnSuperficie.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnSuperficie.Location = new System.Drawing.Point(184, 139);
            this.mnSuperficie.MaxLength = 70;
            this.mnSuperficie.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnSuperficie.Name = "mnSuperficie";
            this.mnSuperficie.Size = new System.Drawing.Size(165, 46);
            this.mnSuperficie.SoloLectura = false;
            this.mnSuperficie.TabIndex = 7;
            this.mnSuperficie.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
            this.mnSuperficie.Valor = "";
            // 
            // mnRefCatrastal
            // 
            this.mnRefCatrastal.AutoHideBorder = false;
            this.mnRefCatrastal.BackColor = System.Drawing.SystemColors.Window;
            this.mnRefCatrastal.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnRefCatrastal.ColumnasQueOcupa = 0;
            this.mnRefCatrastal.Etiqueta = "Referencia Catastral";
            this.mnRefCatrastal.FilasQueOcupa = 0;
            this.mnRefCatrastal.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnRefCatrastal.Location = new System.Drawing.Point(11, 139);
            this.mnRefCatrastal.MaxLength = 255;
            this.mnRefCatrastal.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnRefCatrastal.Name = "mnRefCatrastal";
            this.mnRefCatrastal.Size = new System.Drawing.Size(167, 46);
            this.mnRefCatrastal.SoloLectura = false;
            this.mnRefCatrastal.TabIndex = 6;
            this.mnRefCatrastal.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
            this.mnRefCatrastal.Valor = "";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.labelMN1);
            this.panel2.Controls.Add(this.mnAdCorreo);
            this.panel2.Controls.Add(this.mnAdDni);
            this.panel2.Controls.Add(this.mnAdTlf);
            this.panel2.Controls.Add(this.mnAdNom);
            this.panel2.Location = new System.Drawing.Point(12, 473);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(541, 141);
            this.panel2.TabIndex = 3;
            // 
            // labelMN1
            // 
            this.labelMN1.AutoSize = true;
            this.labelMN1.campoTipoFicherocli = null;
            this.labelMN1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMN1.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelMN1.LlaveEtiexcel = null;
            this.labelMN1.LlaveIni = null;
            this.labelMN1.Location = new System.Drawing.Point(3, 4);
            this.labelMN1.Name = "labelMN1";
            this.labelMN1.SeccionIni = null;
            this.labelMN1.Size = new System.Drawing.Size(120, 13);
            this.labelMN1.TabIndex = 26;
            this.labelMN1.TablaEtiexcel = null;
            this.labelMN1.Text = "Datos Administrador";
            // 
            // mnAdCorreo
            // 
            this.mnAdCorreo.AutoHideBorder = false;
            this.mnAdCorreo.BackColor = System.Drawing.SystemColors.Window;
            this.mnAdCorreo.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnAdCorreo.ColumnasQueOcupa = 0;
            this.mnAdCorreo.Etiqueta = "Correo Electrónico";
            this.mnAdCorreo.FilasQueOcupa = 0;
            this.mnAdCorreo.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnAdCorreo.Location = new System.Drawing.Point(12, 81);
            this.mnAdCorreo.MaxLength = 150;
            this.mnAdCorreo.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnAdCorreo.Name = "mnAdCorreo";
            this.mnAdCorreo.Size = new System.Drawing.Size(339, 46);
            this.mnAdCorreo.SoloLectura = false;
            this.mnAdCorreo.TabIndex = 2;
            this.mnAdCorreo.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
            this.mnAdCorreo.Valor = "";
            // 
            // mnAdDni
            // 
            this.mnAdDni.AutoHideBorder = false;
            this.mnAdDni.BackColor = System.Drawing.SystemColors.Window;
            this.mnAdDni.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnAdDni.ColumnasQueOcupa = 0;
            this.mnAdDni.Etiqueta = "NIF/CIF";
            this.mnAdDni.FilasQueOcupa = 0;
            this.mnAdDni.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnAdDni.Location = new System.Drawing.Point(357, 29);
            this.mnAdDni.MaxLength = 20;
            this.mnAdDni.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnAdDni.Name = "mnAdDni";
            this.mnAdDni.Size = new System.Drawing.Size(170, 46);
            this.mnAdDni.SoloLectura = false;
            this.mnAdDni.TabIndex = 1;
            this.mnAdDni.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.NIF;
            this.mnAdDni.Valor = "";
            // 
            // mnAdTlf
            // 
            this.mnAdTlf.AutoHideBorder = false;
            this.mnAdTlf.BackColor = System.Drawing.SystemColors.Window;
            this.mnAdTlf.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnAdTlf.ColumnasQueOcupa = 0;
            this.mnAdTlf.Etiqueta = "Teléfono";
            this.mnAdTlf.FilasQueOcupa = 0;
            this.mnAdTlf.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnAdTlf.Location = new System.Drawing.Point(357, 81);
            this.mnAdTlf.MaxLength = 20;
            this.mnAdTlf.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnAdTlf.Name = "mnAdTlf";
            this.mnAdTlf.Size = new System.Drawing.Size(170, 46);
            this.mnAdTlf.SoloLectura = false;
            this.mnAdTlf.TabIndex = 3;
            this.mnAdTlf.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
            this.mnAdTlf.Valor = "";
            // 
            // mnAdNom
            // 
            this.mnAdNom.AutoHideBorder = false;
            this.mnAdNom.BackColor = System.Drawing.SystemColors.Window;
            this.mnAdNom.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnAdNom.ColumnasQueOcupa = 0;
            this.mnAdNom.Etiqueta = "Nombre";
            this.mnAdNom.FilasQueOcupa = 0;
            this.mnAdNom.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnAdNom.Location = new System.Drawing.Point(12, 29);
            this.mnAdNom.MaxLength = 70;
            this.mnAdNom.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnAdNom.Name = "mnAdNom";
            this.mnAdNom.Size = new System.Drawing.Size(339, 46);
            this.mnAdNom.SoloLectura = false;
            this.mnAdNom.TabIndex = 0;
            this.mnAdNom.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
            this.mnAdNom.Valor = "";
            // 
            // mnImporte
            // 
            this.mnImporte.AutoHideBorder = false;
            this.mnImporte.BackColor = System.Drawing.SystemColors.Window;
            this.mnImporte.Color = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.mnImporte.ColumnasQueOcupa = 0;
            this.mnImporte.Etiqueta = "Importe Alquiler";
            this.mnImporte.FilasQueOcupa = 0;
            this.mnImporte.Fuente = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.mnImporte.Location = new System.Drawing.Point(357, 87);
            this.mnImporte.MaxLength = 20;
            this.mnImporte.MinimumSize = new System.Drawing.Size(0, 43);
            this.mnImporte.Name = "mnImporte";
            this.mnImporte.Size = new System.Drawing.Size(170, 46);
            this.mnImporte.SoloLectura = false;
            this.mnImporte.TabIndex = 5;
            this.mnImporte.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.MONEDA;
            this.mnImporte.Valor = null;
            // 
            // frmModificarAlquileres
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancelar;
            this.cerrarConEscape = true;
            this.ClientSize = new System.Drawing.Size(565, 680);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlDatosGenerales);
            this.Controls.Add(this.panelBotonera);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmModificarAlquileres";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Alta de alquiler";
            this.OnAceptar += new System.EventHandler(this.btnGuardar_Click);
            this.pnlDatosGenerales.ResumeLayout(false);
            this.pnlDatosGenerales.PerformLayout();
            this.panelBotonera.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlDatosGenerales;
        private System.Windows.Forms.Panel panelBotonera;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnGuardar;
        /// <summary>
        /// Bound to the entity's dirLocal field, not to a name field.
        /// </summary>
        private Controles.MNCampo mnNombreLocal;
        /// <summary>
        /// A currency field whose Valor starts as null and is cast to double? on save.
        /// </summary>
        private Controles.MNCampo mnFianza;
        private Controles.MNCampo mnDurContrato;
        /// <summary>
        /// A COMBO field whose CampoCombo is cast to ComboBox so RellenarCombos can add items to
        /// it.
        /// </summary>
        private Controles.MNCampo mnRetencion;
        /// <summary>
        /// Required field. An empty value blocks saving.
        /// </summary>
        private Controles.MNCampo mnPrNombre;
        /// <summary>
        /// NIF-type field, also required for saving.
        /// </summary>
        private Controles.MNCampo mnPrDNI;
        /// <summary>
        /// Calendar field. A null value is saved as today's date.
        /// </summary>
        private Controles.MNCampo mnFechaContrato;
        private System.Windows.Forms.Panel panel1;
        private Controles.MNCampo mnTlfLocal;
        private Controles.MNCampo mnSuperficie;
        private Controles.MNCampo mnRefCatrastal;
        private Controles.MNCampo mnPrCorreo;
        private Controles.MNCampo mnPrTlf;
        private Controles.MNCampo mnDireccion;
        private Controles.MNCampo mnPoblacion;
        private Controles.MNCampo mnCodPostal;
        private Controles.MNCampo mnProvincia;
        private System.Windows.Forms.Panel panel2;
        private Controles.MNCampo mnAdCorreo;
        private Controles.MNCampo mnAdDni;
        private Controles.MNCampo mnAdTlf;
        /// <summary>
        /// Required administrator name. The administrator's NIF field next to it is not checked.
        /// </summary>
        private Controles.MNCampo mnAdNom;
        private Controles.LabelMN label;
        private Controles.LabelMN labelMN3;
        private Controles.LabelMN labelMN1;
        /// <summary>
        /// Second currency field, saved through the same double? cast as mnFianza.
        /// </summary>
        private Controles.MNCampo mnImporte;
    }
}
