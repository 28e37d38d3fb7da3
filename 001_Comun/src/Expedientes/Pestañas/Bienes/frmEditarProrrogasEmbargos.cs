/*
 * A dialog that creates or edits one extension record attached to a seizure on an asset, and can
 * also book an agenda reminder from it. On load it decides between a new record and an edit from
 * whether an extension id was passed. It wires the annotation-date handlers that fill in the
 * expiry and request dates, then copies the record's properties into the visible fields by
 * matching field names through reflection. On accept, the field values are converted back and
 * written to the record, which is then created or updated through the service. The seizure, the
 * asset and the extension are each fetched lazily and cached, and the asset lookup depends on the
 * seizure being loaded first.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Controles;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Entidades;
using DevExpress.XtraEditors.Controls;

namespace Comun.Expedientes.Pestañas.Bienes
{
    using static Modelo.Factorias.Servicios;
    public class frmEditarProrrogasEmbargos : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Number of columns the data panel is divided into when field widths are computed.
        /// </summary>
        private const int NUM_COLUMNAS = 2;

        private List<MNCampo> _mnCampos = null;

        /// <summary>
        /// Built from pnlDatos on first use and then cached, so loading and saving walk the same
        /// MNCampo instances and the membership checks against _camposNoCargados compare like with
        /// like.
        /// </summary>
        private List<MNCampo> MnCampos
        {
            get
            {
                return _mnCampos ?? (_mnCampos = Comun.Auxiliar.Disenho.ObtenerListadoMnCampos(pnlDatos));
            }
        }

        /// <summary>
        /// The instance and company number are fixed at construction and passed to every service
        /// call.
        /// </summary>
        private readonly String _instancia;
        private readonly int _numEmpresa;
        private readonly int _idEmbargo;

        private BienesInmuebles _inmueble = null;

        private BienesInmuebles Inmueble
        {
            get
            {
                // The asset is looked up through the seizure's idBien and is fetched only once for
                // the life of the dialog.
                if (_inmueble == null)
                    _inmueble = ServicioBienesInmuebles.BuscarBienesinmuebles(_instancia, _numEmpresa, Embargo.idBien);

                return _inmueble;
            }
        }

        private BienesEmbargos _embargo = null;

        /// <summary>
        /// Fetched by _idEmbargo. Inmueble reads its idBien, so any access to Inmueble triggers
        /// this lookup first.
        /// </summary>
        private BienesEmbargos Embargo
        {
            get
            {
                if (_embargo == null)
                    _embargo = ServicioBienesInmuebles.BuscarBienesembargos(_instancia, _numEmpresa, _idEmbargo);

                return _embargo;
            }
        }

        private BienEmbargosProrrogas _prorroga = null;

        private BienEmbargosProrrogas Prorroga
        {
            get
            {
                if (_prorroga == null)
                {
                    // If no id is given, or the lookup returns null, a new extension is created
                    // that is linked to this seizure.
                    if (_idProrroga.HasValue)
                        _prorroga = ServicioBienesInmuebles.BuscarBienembargosprorrogas(_instancia, _numEmpresa, _idProrroga.Value);

                    _prorroga = _prorroga ?? new BienEmbargosProrrogas
                    {
                        idBienEmbargo = _idEmbargo
                    };
                }

                // Once set, the same object is returned on every access, so GuardarDatos writes
                // into the instance that CargarDatos read from, or into the new one built here.
                return _prorroga;
            }
        }

        /// <summary>
        /// A null id means a new record. The Load handler turns this into _esAlta, which decides
        /// both whether fields are loaded and whether saving creates or updates.
        /// </summary>
        private Int32? _idProrroga;
        private Boolean _esAlta;

        /// <summary>
        /// Holds the fields that were hidden at load time. Saving leaves the matching properties on
        /// the record as they were.
        /// </summary>
        private readonly List<MNCampo> _camposNoCargados = new List<MNCampo>();

        /// <summary>
        /// Type text supplied by the caller. It is checked alongside the loaded asset's type when
        /// choosing the vehicle date rule.
        /// </summary>
        private String _tipoBien;

        private System.ComponentModel.IContainer components = null;

        private FlowLayoutPanel pnlDatos;
        private MNCampo letra;
        private MNCampo fechaAnotacion;
        private MNCampo fechaCaducidad;
        private MNCampo fechaPeticion;
        private Panel pnlLabel;
        private Label lblTitulo;
        private Panel pnlBotonera;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private LabelMN lblAgenda;
        private Panel panel1;
        private PictureBox imgAgenda;
        private Label lblColor;
        private Controles.PopUp.ColorComboBox cmbColor;

        /// <summary>
        /// Only stores the parameters. No data is read until the form loads, because every lookup
        /// is lazy.
        /// </summary>
        public frmEditarProrrogasEmbargos(String instancia, int numEmpresa, int idEmbargo, string tipoBien = "", int? idProrroga = null)
        {
            //Datos que se pasan por parámetro
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _idEmbargo = idEmbargo;
            _idProrroga = idProrroga;
            _tipoBien = tipoBien;

            // Este llamado es necesario para el diseñador.
            InitializeComponent();
        }

        /// <summary>
        /// Reading Inmueble here is the first point at which the seizure and asset are fetched from
        /// the service.
        /// </summary>
        private void InicializarCampos()
        {
            var tipo = Inmueble == null ? "" : Inmueble.tipo;

            // Either the loaded asset's type or the type passed in can select the vehicle rule. If
            // neither matches, the expiry is four years after the annotation date.
            if (tipo == Modelo.Servicios.ServicioBienesInmuebles.ServicioBienesInmuebles.TipoBien.Vehículo.ToDescription() || _tipoBien == Modelo.Servicios.ServicioBienesInmuebles.ServicioBienesInmuebles.TipoBien.Vehículo.ToDescription())
            {
                // Subscribed once per load. Any change to the annotation date, including the one
                // made when a saved record is loaded, overwrites both derived dates.
                fechaAnotacion.CampoFecha.EditValueChanged += (sender, args) =>
                {
                    var fecha = fechaAnotacion.CampoFecha.NullableDateTime;

                    // Vehicle rule, for example an annotation on 15 March 2020 gives expiry on 15
                    // March 2023 and a request on 15 September 2022.
                    fechaCaducidad.CampoFecha.NullableDateTime =
                        fecha?.AddYears(3);

                    // The request date is six months before expiry. An annotation on 31 August
                    // gives expiry on 31 August three years later and a request on the last day of
                    // February, because AddMonths clamps to the month's length.
                    fechaPeticion.CampoFecha.NullableDateTime =
                        fecha?.AddYears(3).AddMonths(-6);

                    // Clearing the annotation empties both derived dates and makes them read-only.
                    // Setting it makes them editable.
                    fechaCaducidad.CampoFecha.ReadOnly = fechaCaducidad.CampoFecha.NullableDateTime == null;
                    fechaPeticion.CampoFecha.ReadOnly = fechaPeticion.CampoFecha.NullableDateTime == null;
                };
            }
            else
            {
                fechaAnotacion.CampoFecha.EditValueChanged += (sender, args) =>
                {
                    var fecha = fechaAnotacion.CampoFecha.NullableDateTime;

                    // General rule, for example an annotation on 10 January 2020 gives expiry on
                    // 10 January 2024 and a request on 10 July 2023.
                    fechaCaducidad.CampoFecha.NullableDateTime =
                        fecha?.AddYears(4);

                    fechaPeticion.CampoFecha.NullableDateTime =
                        fecha?.AddYears(4).AddMonths(-6);

                    fechaCaducidad.CampoFecha.ReadOnly = fechaCaducidad.CampoFecha.NullableDateTime == null;
                    fechaPeticion.CampoFecha.ReadOnly = fechaPeticion.CampoFecha.NullableDateTime == null;
                };
            }
        }

        /// <summary>
        /// Each MNCampo gets its width from Disenho.CalcularTamañoCampo, using the columns it
        /// spans, NUM_COLUMNAS, the panel width and the 56 passed as the last argument.
        /// </summary>
        private void AjustarCampos()
        {
            //Figuramos el ancho de cada campo
            foreach (Control control in this.pnlDatos.Controls)
            {
                if (control is MNCampo)
                    control.Width = Comun.Auxiliar.Disenho.CalcularTamañoCampo(((MNCampo)control).ColumnasQueOcupa, NUM_COLUMNAS, this.pnlDatos.Width, 56);
                else if (control is Panel)
                {
                    // The colour and agenda panel always takes one column.
                    control.Width = Comun.Auxiliar.Disenho.CalcularTamañoCampo(1, NUM_COLUMNAS, this.pnlDatos.Width, 56);
                }

                // Each control is invalidated and the form refreshed so the new widths are painted
                // at once.
                control.Invalidate();
            }

            this.Refresh();
        }

        private void CargarDatos()
        {
            // The date handlers are wired before the early return, so new records get automatic
            // dates too.
            InicializarCampos();

            // For a new record the fields keep their designer defaults, and the handlers fill in
            // the derived dates once an annotation date is entered.
            if (_esAlta) return;

            foreach (MNCampo campo in MnCampos)
            {
                // Only visible fields are loaded, and saving skips the fields that were not
                // loaded.
                if (!campo.Visible)
                {
                    _camposNoCargados.Add(campo);
                    continue;
                }

                // Each field's Name must equal a property name on the extension; fields without a
                // match are skipped.
                PropertyInfo propiedad = Prorroga.GetType().GetProperty(campo.Name.ToString());

                if (propiedad == null)
                    continue;

                object value = propiedad.GetValue(Prorroga, null);
                // The value is assigned as is. Type conversion happens only on the way back, in
                // GuardarDatos.
                campo.Valor = value;
            }
        }

        private void GuardarDatos()
        {
            foreach (MNCampo campo in MnCampos)
            {
                // Skipped fields were hidden at load, so writing them back would overwrite stored
                // values with designer defaults.
                if (_camposNoCargados.Contains(campo))
                    continue;

                PropertyInfo propiedad = Prorroga.GetType().GetProperty(campo.Name);

                if (propiedad == null)
                    continue;

                // Convert.ChangeType cannot target Nullable<T>, so nullable properties are
                // converted to their underlying type.
                Type tipo = Nullable.GetUnderlyingType(propiedad.PropertyType) ?? propiedad.PropertyType;

                var value = campo.Valor;
                object valueConvert = null;

                // Text values are converted inside a try, so "12" for an int property stores 12
                // and "abc" stores null.
                if (value is string)
                {
                    try
                    {
                        // An empty string stores null. Text that cannot be converted is also
                        // stored as null, without a message.
                        valueConvert = string.IsNullOrEmpty(campo.Valor as string)
                            ? null
                            : Convert.ChangeType(campo.Valor, tipo);
                    }
                    catch
                    {
                        valueConvert = null;
                    }
                }
                else
                {
                    // Values that are not strings are converted without a try, so a conversion
                    // error here leaves GuardarDatos before the create or update call.
                    valueConvert = campo.Valor == null ? null : Convert.ChangeType(campo.Valor, tipo);
                }

                // After every field is copied, _esAlta chooses between creating and updating the
                // same cached Prorroga object.
                propiedad.SetValue(Prorroga, valueConvert, null);
            }

            //Si es un alta lo añadimos a la bd directamente.
            if (_esAlta)
                ServicioBienesInmuebles.CrearBienembargosprorrogas(_instancia, _numEmpresa, Prorroga);
            else
                ServicioBienesInmuebles.ActualizarBienembargosprorrogas(_instancia, _numEmpresa, Prorroga);
        }

        /// <summary>
        /// This is static and public, so the reminder can be created without opening the dialog. It
        /// always shows a confirmation afterwards.
        /// </summary>
        public static void CrearActuacionAgenda(String instancia, int numEmpresa, int inumexp, int iyear, Modelo.Entidades.BienesInmuebles bien, string letra, DateTime fechaPeticion, DateTime fechaAnotacion, DateTime fechaCaducidad, Color? color = null)
        {
            // The case file is found from the number and year passed in, which the dialog takes
            // from the asset.
            expedien exp = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);

            ServicioBienesInmuebles.CrearActuacionAgenda(instancia, numEmpresa, exp, bien, letra, fechaPeticion,fechaAnotacion,fechaCaducidad,color);

            // The confirmation is shown only once the service call has returned.
            Comun.Auxiliar.MessageBoxHelper.ShowInfo("Recordatorio de embargo creado con exito");
        }

        private void CargarComboColor()
        {
            // The colour list is filled by the loader shared with frmEditarActuacion, reading the
            // colours table.
            frmEditarActuacion.CargarComboColor(AppContext.AppContext.instancia,  cmbColor, Modelo.Conversores.Colores.IdTipos.TABLA_COLORES);

            // The combo starts on the default colour. If that colour is not in the list, the first
            // entry is selected.
            this.cmbColor.SelectedValue = Modelo.Conversores.Colores.DelphiIntColorToColor(null, true, true);

            // SelectedIndex stays -1 when the default colour is missing from the list, which is
            // why a fallback is needed.
            if (this.cmbColor.Items.Count > 0 && this.cmbColor.SelectedIndex == -1)
                this.cmbColor.SelectedIndex = 0;
        }


        private void frmEditarBienInmueble_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// _esAlta must be set before CargarDatos, which returns early for new records, and
        /// GuardarDatos later reads the same flag.
        /// </summary>
        private void frmEditarBienInmueble_Load(object sender, EventArgs e)
        {
            //Es un alta
            _esAlta = _idProrroga == null;

            this.Text = _esAlta ? "Alta Prórroga" : "Editar Prórroga";

            //Carga de datos e inicialización
            CargarDatos();
            // The colour combo is loaded after the data, so its starting value does not come from
            // the record.
            CargarComboColor();
        }

        /// <summary>
        /// The Save button has DialogResult OK, so the dialog closes after this handler returns.
        /// </summary>
        private void btnAceptar_Click(System.Object sender, System.EventArgs e)
        {
            // This is reached from both the Save button and the form's OnAceptar event.
            GuardarDatos();
        }

        /// <summary>
        /// Linked to the agenda image's Click event. It takes the case number and year from the
        /// loaded asset, the letter from the letra field and the colour from the combo.
        /// </summary>
        private void btnAgendar_Click(object sender, EventArgs e)
        {
            // All three dates are required for the reminder.
            if (fechaPeticion.CampoFecha.NullableDateTime == null || fechaAnotacion.CampoFecha.NullableDateTime == null || fechaCaducidad.CampoFecha.NullableDateTime == null)
            {
                // The other two dates are derived from the annotation date, so the message names
                // only that one.
                MessageBoxHelper.ShowInfo("Debe Seleccionar una fecha de anotación");
                return;
            }

            // The reminder uses the dates on screen, whether or not they have been saved.
            CrearActuacionAgenda(_instancia, _numEmpresa, Inmueble.inumexp, Inmueble.iyear, Inmueble, letra.Valor.ToString(), fechaPeticion.CampoFecha.NullableDateTime.Value, fechaAnotacion.CampoFecha.NullableDateTime.Value, fechaCaducidad.CampoFecha.NullableDateTime.Value, cmbColor.SelectedValue);
        }

        /// <summary>
        /// Disposes the designer container before handing off to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Name of each data field (letra, fechaAnotacion, fechaCaducidad, fechaPeticion) is
        /// the key CargarDatos and GuardarDatos use to find the matching record property, so
        /// renaming one breaks that mapping. The two derived date fields start read-only.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlDatos = new FlowLayoutPanel();
            this.letra = new MNCampo();
            this.fechaAnotacion = new MNCampo();
            this.fechaCaducidad = new MNCampo();
            this.fechaPeticion = new MNCampo();
            this.panel1 = new Panel();
            this.cmbColor = new Controles.PopUp.ColorComboBox();
            this.lblColor = new Label();
            this.lblAgenda = new LabelMN();
            this.imgAgenda = new PictureBox();
            this.pnlLabel = new Panel();
            this.lblTitulo = new Label();
            this.pnlBotonera = new Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.pnlDatos.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgAgenda)).BeginInit();
            this.pnlLabel.SuspendLayout();
            this.pnlBotonera.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDatos
            // 
            this.pnlDatos.BackColor = Color.White;
            this.pnlDatos.Controls.Add(this.letra);
            this.pnlDatos.Controls.Add(this.fechaAnotacion);
            this.pnlDatos.Controls.Add(this.fechaCaducidad);
            this.pnlDatos.Controls.Add(this.fechaPeticion);
            this.pnlDatos.Controls.Add(this.panel1);
            this.pnlDatos.Dock = DockStyle.Fill;
            this.pnlDatos.Location = new Point(10, 46);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Padding = new Padding(10, 5, 10, 5);
            this.pnlDatos.Size = new Size(504, 115);
            this.pnlDatos.TabIndex = 5;
            // 
            // letra
            // 
            this.letra.AutoHideBorder = false;
            this.letra.BackColor = SystemColors.Window;
            this.letra.Color = Color.FromArgb(33, 33, 33);
            this.letra.ColumnasQueOcupa = 1;
            this.letra.Etiqueta = "Letra";
            this.letra.FilasQueOcupa = 50;
            this.letra.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.letra.Location = new Point(13, 8);
            this.letra.MaxLength = 0;
            this.letra.MinimumSize = new Size(0, 43);
            this.letra.Name = "letra";
            this.letra.Size = new Size(190, 46);
            this.letra.SoloLectura = false;
            this.letra.TabIndex = 1;
            this.letra.Tipo = TipoCampo.Texto;
            this.letra.Valor = "";
            // 
            // fechaAnotacion
            // 
            this.fechaAnotacion.AutoHideBorder = false;
            this.fechaAnotacion.BackColor = SystemColors.Window;
            this.fechaAnotacion.Color = Color.FromArgb(33, 33, 33);
            this.fechaAnotacion.ColumnasQueOcupa = 1;
            this.fechaAnotacion.Etiqueta = "Fecha Anotación";
            this.fechaAnotacion.FilasQueOcupa = 0;
            this.fechaAnotacion.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.fechaAnotacion.Location = new Point(209, 8);
            this.fechaAnotacion.MaxLength = 0;
            this.fechaAnotacion.MinimumSize = new Size(0, 43);
            this.fechaAnotacion.Name = "fechaAnotacion";
            this.fechaAnotacion.Size = new Size(190, 46);
            this.fechaAnotacion.SoloLectura = false;
            this.fechaAnotacion.TabIndex = 2;
            this.fechaAnotacion.Tipo = TipoCampo.Fecha;
            this.fechaAnotacion.Valor = null;
            // 
            // fechaCaducidad
            // 
            this.fechaCaducidad.AutoHideBorder = false;
            this.fechaCaducidad.BackColor = SystemColors.Window;
            this.fechaCaducidad.Color = Color.FromArgb(33, 33, 33);
            this.fechaCaducidad.ColumnasQueOcupa = 1;
            this.fechaCaducidad.Etiqueta = "Fecha Caducidad";
            this.fechaCaducidad.FilasQueOcupa = 0;
            this.fechaCaducidad.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.fechaCaducidad.Location = new Point(13, 60);
            this.fechaCaducidad.MaxLength = 0;
            this.fechaCaducidad.MinimumSize = new Size(0, 43);
            this.fechaCaducidad.Name = "fechaCaducidad";
            this.fechaCaducidad.Size = new Size(190, 46);
            this.fechaCaducidad.SoloLectura = true;
            this.fechaCaducidad.TabIndex = 3;
            this.fechaCaducidad.Tipo = TipoCampo.Fecha;
            this.fechaCaducidad.Valor = null;
            // 
            // fechaPeticion
            // 
            this.fechaPeticion.AutoHideBorder = false;
            this.fechaPeticion.BackColor = SystemColors.Window;
            this.fechaPeticion.Color = Color.FromArgb(33, 33, 33);
            this.fechaPeticion.ColumnasQueOcupa = 1;
            this.fechaPeticion.Etiqueta = "Fecha Petición";
            this.fechaPeticion.FilasQueOcupa = 0;
            this.fechaPeticion.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
            this.fechaPeticion.Location = new Point(209, 60);
            this.fechaPeticion.MaxLength = 0;
            this.fechaPeticion.MinimumSize = new Size(0, 43);
            this.fechaPeticion.Name = "fechaPeticion";
            this.fechaPeticion.Size = new Size(143, 46);
            this.fechaPeticion.SoloLectura = true;
            this.fechaPeticion.TabIndex = 4;
            this.fechaPeticion.Tipo = TipoCampo.Fecha;
            this.fechaPeticion.Valor = null;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cmbColor);
            this.panel1.Controls.Add(this.lblColor);
            this.panel1.Controls.Add(this.lblAgenda);
            this.panel1.Controls.Add(this.imgAgenda);
            this.panel1.Location = new Point(358, 60);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(133, 46);
            this.panel1.TabIndex = 8;
            // 
            // cmbColor
            // 
            this.cmbColor.BorderColor = Color.Transparent;
            this.cmbColor.DisplayMember = "Text";
            this.cmbColor.DrawMode = DrawMode.OwnerDrawFixed;
            this.cmbColor.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbColor.FlatStyle = FlatStyle.Flat;
            this.cmbColor.ForeColor = Color.FromArgb(33, 33, 33);
            this.cmbColor.formulario = null;
            this.cmbColor.HideBoxBorder = false;
            this.cmbColor.Location = new Point(53, 16);
            this.cmbColor.Name = "cmbColor";
            this.cmbColor.SelectedItem = null;
            this.cmbColor.SelectedValue = Color.White;
            this.cmbColor.Size = new Size(75, 21);
            this.cmbColor.TabIndex = 94;
            this.cmbColor.ValueMember = "Color";
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Font = new Font("Microsoft Sans Serif", 7.6F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblColor.ForeColor = Color.Gray;
            this.lblColor.Location = new Point(50, 0);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new Size(71, 13);
            this.lblColor.TabIndex = 60;
            this.lblColor.Text = "Color Agenda";
            // 
            // lblAgenda
            // 
            this.lblAgenda.AutoSize = true;
            this.lblAgenda.campoTipoFicherocli = null;
            this.lblAgenda.ForeColor = Color.FromArgb(135, 135, 135);
            this.lblAgenda.LlaveEtiexcel = null;
            this.lblAgenda.LlaveIni = null;
            this.lblAgenda.Location = new Point(-3, 0);
            this.lblAgenda.Name = "lblAgenda";
            this.lblAgenda.SeccionIni = null;
            this.lblAgenda.Size = new Size(47, 13);
            this.lblAgenda.TabIndex = 6;
            this.lblAgenda.TablaEtiexcel = null;
            this.lblAgenda.Text = "Agendar";
            // 
            // imgAgenda
            // 
            this.imgAgenda.Cursor = Cursors.Hand;
            this.imgAgenda.Image = Comun.Properties.Resources.btnagenda;
            this.imgAgenda.Location = new Point(8, 16);
            this.imgAgenda.Name = "imgAgenda";
            this.imgAgenda.Size = new Size(25, 27);
            this.imgAgenda.TabIndex = 7;
            this.imgAgenda.TabStop = false;
            this.imgAgenda.Click += new EventHandler(this.btnAgendar_Click);
            // 
            // pnlLabel
            // 
            this.pnlLabel.BackColor = Color.White;
            this.pnlLabel.Controls.Add(this.lblTitulo);
            this.pnlLabel.Dock = DockStyle.Top;
            this.pnlLabel.Location = new Point(10, 10);
            this.pnlLabel.Name = "pnlLabel";
            this.pnlLabel.Size = new Size(504, 36);
            this.pnlLabel.TabIndex = 4;
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            this.lblTitulo.ForeColor = Color.FromArgb(102, 102, 102);
            this.lblTitulo.Location = new Point(9, 10);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Padding = new Padding(4, 0, 0, 0);
            this.lblTitulo.Size = new Size(82, 20);
            this.lblTitulo.TabIndex = 1;
            this.lblTitulo.Text = "Prórroga";
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.Controls.Add(this.btnCancelar);
            this.pnlBotonera.Controls.Add(this.btnAceptar);
            this.pnlBotonera.Dock = DockStyle.Bottom;
            this.pnlBotonera.Location = new Point(10, 161);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new Size(504, 63);
            this.pnlBotonera.TabIndex = 6;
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
            this.btnCancelar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = Color.White;
            this.btnCancelar.Location = new Point(251, 11);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = AnchorStyles.Bottom;
            this.btnAceptar.BackColor = Color.FromArgb(102, 102, 102);
            this.btnAceptar.DialogResult = DialogResult.OK;
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = Color.FromArgb(145, 210, 60);
            this.btnAceptar.FlatAppearance.MouseOverBackColor = Color.FromArgb(160, 160, 160);
            this.btnAceptar.FlatStyle = FlatStyle.Flat;
            this.btnAceptar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = Color.White;
            this.btnAceptar.Location = new Point(155, 11);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Guardar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // frmEditarProrrogasEmbargos
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new Size(524, 224);
            this.Controls.Add(this.pnlDatos);
            this.Controls.Add(this.pnlLabel);
            this.Controls.Add(this.pnlBotonera);
            this.Estilo = Controles.IxraLix.LorreVik.EEstilo.Dialogo;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditarProrrogasEmbargos";
            this.Padding = new Padding(10, 10, 10, 0);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Prórroga";
            this.OnAceptar += new EventHandler(this.btnAceptar_Click);
            this.Load += new EventHandler(this.frmEditarBienInmueble_Load);
            this.Resize += new EventHandler(this.frmEditarBienInmueble_Resize);
            this.pnlDatos.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgAgenda)).EndInit();
            this.pnlLabel.ResumeLayout(false);
            this.pnlLabel.PerformLayout();
            this.pnlBotonera.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
