/*
 * Edits one seizure record attached to an asset, in a dialog that binds its field controls to the
 * record's properties by name through reflection. On load, a new seizure is created in storage
 * straight away, so its id can be handed to the extensions panel. The visible fields are then
 * filled from the record, and the annotation date is wired to derive the expiry and request dates.
 * Saving re-reads the stored record, copies the visible field values into it with type conversion,
 * and updates it. Closing without OK deletes a seizure that this dialog created.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.AppContext;
using Controles;
using Controles.IxraLix;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Servicios;
using Controles.PopUp;
using TipoBien = Modelo.Servicios.ServicioBienesInmuebles.ServicioBienesInmuebles.TipoBien;


namespace Comun.Expedientes.Pestañas.Bienes
{
    using static Modelo.Factorias.Servicios;
    public class frmEditarEmbargo : LorreVik
    {
        #region ATRIBUTOS

        /// <summary>
        /// Number of columns in the pnlDatos grid; AjustarCampos sizes each control as a share of
        /// these.
        /// </summary>
        private const int NUM_COLUMNAS = 3;

        private readonly string _instancia;
        private readonly int _numEmpresa;
        private readonly int _idBien;
        /// <summary>
        /// Null until the record exists. CargarDatos fills it for a new seizure, and every later
        /// cast to int relies on that.
        /// </summary>
        private int? _idEmbargo;
        /// <summary>
        /// Set in CargarDatos to whether this dialog created the record, which tells Cancelar to
        /// delete it.
        /// </summary>
        private bool _esAltas;
        /// <summary>
        /// Asset type given by the caller. It can select the registry date rule even when the
        /// stored asset says otherwise, and it is passed on to the extensions panel.
        /// </summary>
        private string _tipoBien;
		
        private List<MNCampo> _mnCampos = null;
        /// <summary>
        /// Built once from pnlDatos on first read and reused by both CargarDatos and GuardarDatos,
        /// so load and save walk the same fields.
        /// </summary>
        private List<MNCampo> MnCampos => _mnCampos ?? (_mnCampos = Disenho.ObtenerListadoMnCampos(pnlDatos));

        private BienesInmuebles _bien = null;
        /// <summary>
        /// Loaded on first read and cached; IniciarlizarCampos allows for it being null.
        /// </summary>
        private BienesInmuebles Bien => _bien ?? (_bien = ServicioBienesInmuebles.BuscarBienesinmuebles(_instancia, _numEmpresa, _idBien));

        private BienesEmbargos _embargo = null;

        private BienesEmbargos Embargo
        {
            get
            {
                // Until an id exists, every read builds a fresh blank seizure tied to _idBien;
                // once an id is set, the cached instance is returned or loaded by that id.
                if (!_idEmbargo.HasValue)
                    _embargo = new BienesEmbargos() { idBien = _idBien };          
                // When no id exists, the line above leaves _embargo non-null, so the cast to int
                // is reached only when an id is present.
                return _embargo ?? (_embargo = ServicioBienesInmuebles.BuscarBienesembargos(_instancia, _numEmpresa, (int)_idEmbargo));
            }
        }
                
        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// With idEmbargo null, the dialog opens for a new seizure. An empty tipoBien leaves the
        /// date rule to the stored asset type.
        /// </summary>
        public frmEditarEmbargo(string instancia, int numEmpresa, int idBien, string tipoBien = "", int? idEmbargo = null)
        {
            InitializeComponent();
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _idBien = idBien;
            _idEmbargo = idEmbargo;
            _tipoBien = tipoBien;

        }

        #endregion

        #region METODOS PRIVADOS

        /// <summary>
        /// Only the fechaAnotacion field gets behaviour here; every other field passes through
        /// untouched. CargarDatos calls this before assigning the field's value, so the handler is
        /// already attached when the stored annotation date is set.
        /// </summary>
        private void IniciarlizarCampos(MNCampo campo)
        {
            if (campo.Name == "fechaAnotacion")
            {
                var tipo = Bien == null ? "" : Bien.tipo;
                // The registry rule applies if either the stored asset or the tipoBien argument
                // says registry.
                if (tipo == TipoBien.REGISTRO.ToDescription() || _tipoBien == TipoBien.REGISTRO.ToDescription())
                {
                    campo.CampoFecha.EditValueChanged +=
                        delegate
                        {
                            // Registry-type assets expire three years after the annotation date
                            // and the renewal request falls six months before that, so the request
                            // is two and a half years after annotation. AddYears moves 29 February
                            // to 28 February.
                            fechaCaducidad.CampoFecha.NullableDateTime = fechaAnotacion.CampoFecha.NullableDateTime?.AddYears(3);
                            // Example: an annotation of 15 March 2020 gives expiry 15 March 2023
                            // and request 15 September 2022. An annotation of 29 February 2020
                            // gives 28 February 2023 and 28 August 2022. Clearing the annotation
                            // clears both.
                            fechaPeticion.CampoFecha.NullableDateTime = fechaAnotacion.CampoFecha.NullableDateTime?.AddYears(3).AddMonths(-6);
                            // An expiry or request field with no derived value is made read-only.
                            fechaCaducidad.CampoFecha.ReadOnly = !fechaCaducidad.CampoFecha.NullableDateTime.HasValue;
                            fechaPeticion.CampoFecha.ReadOnly = !fechaPeticion.CampoFecha.NullableDateTime.HasValue;

                        };
                }
                else
                {
                    campo.CampoFecha.EditValueChanged +=
                        delegate
                        {
                            // Other asset types expire after four years, with the request three
                            // and a half years after annotation.
                            fechaCaducidad.CampoFecha.NullableDateTime = campo.CampoFecha.NullableDateTime?.AddYears(4);
                            // Example: an annotation of 15 March 2020 gives expiry 15 March 2024
                            // and request 15 September 2023.
                            fechaPeticion.CampoFecha.NullableDateTime = campo.CampoFecha.NullableDateTime?.AddYears(4).AddMonths(-6);
                            fechaCaducidad.CampoFecha.ReadOnly = !fechaCaducidad.CampoFecha.NullableDateTime.HasValue;
                            fechaPeticion.CampoFecha.ReadOnly = !fechaPeticion.CampoFecha.NullableDateTime.HasValue;
                        };
                }
            }
        }


        /// <summary>
        /// Widths come from Disenho.CalcularTamañoCampo, given the columns a field spans out of
        /// NUM_COLUMNAS and the current pnlDatos width, so running this after the panel changes
        /// width refits the grid.
        /// </summary>
        private void AjustarCampos()
        {
            foreach (Control control in pnlDatos.Controls)
            {
                if (control is MNCampo campo)
                    campo.Width = Disenho.CalcularTamañoCampo(campo.ColumnasQueOcupa, NUM_COLUMNAS, pnlDatos.Width, 56);
                else if (control is Panel panel)
                {
                    // Panels always take one of the three columns.
                    panel.Width = Disenho.CalcularTamañoCampo(1, NUM_COLUMNAS, pnlDatos.Width, 56);
                }

                control.Invalidate();
            }

            Refresh();
        }

        private void CargarDatos()
        {
            // A new seizure is stored as soon as the dialog loads so that it has an id for the
            // extensions panel below; Cancelar deletes it again if the dialog is not accepted.
            _esAltas = !_idEmbargo.HasValue;
            if (_esAltas)
            {
               // The blank instance passed here stays cached in _embargo, so the loop below reads
               // a new record's values from it rather than from a reload.
               _idEmbargo = ServicioBienesInmuebles.CrearBienesembargos(_instancia, _numEmpresa, Embargo);
            }
              
                       

            foreach (var campo in MnCampos)
            {
                // Hidden fields are neither loaded nor wired up, and fields with no matching
                // property are skipped.
                if (!campo.Visible)
                    continue;
                                
                // Binding is by exact control name. GetProperty with no binding flags matches
                // public properties case-sensitively, so renaming a control or a property silently
                // drops that field from both load and save.
                var propertyInfo = Embargo.GetType().GetProperty(campo.Name.ToString());
                
                if (propertyInfo == null)
                {
                    continue;
                }
                
                var valor = propertyInfo.GetValue(Embargo, null);
                IniciarlizarCampos(campo);
                campo.Valor = valor;
               
            }
          
            // A null flag shows as unchecked.
            embargado.Checked = Embargo.embargado.GetValueOrDefault();
                       
            // _idEmbargo always has a value here, either passed in or set by the creation above.
            pnlPestañaProrrogasEmbargo.CargarDatos(_instancia, _numEmpresa, (int)_idEmbargo,_tipoBien);
        }     
        
        

        private void GuardarDatos()
        {
            // The stored record is re-read, so only properties that match a visible field, the
            // ones CargarDatos loaded, are overwritten and all others keep their stored values.
            var datos = ServicioBienesInmuebles.BuscarBienesembargos(_instancia,_numEmpresa,(int)_idEmbargo);


            foreach (var campo in MnCampos)
            {
                if (!campo.Visible)
                    continue;

                var propertyInfo = datos.GetType().GetProperty(campo.Name);
                if (propertyInfo == null)
                    continue;


                // Convert.ChangeType cannot target Nullable<T>, so values are converted to the
                // underlying type.
                var t = Nullable.GetUnderlyingType(propertyInfo.PropertyType) ??
                        propertyInfo.PropertyType;
                // Non-string values such as dates are converted outside the try, so a conversion
                // error there propagates to the caller and the update below is not reached.
                var safeValue = campo.Valor;
                object valorseguro = null;

                // Example: the text "abc" bound to an int? property throws FormatException inside
                // ChangeType and is stored as null; "" is stored as null without any conversion.
                if (safeValue is string)
                {
                   
                    try
                    {
                        // An empty text, or text that does not convert, is saved as null instead
                        // of raising an error.
                        valorseguro = String.IsNullOrEmpty(campo.Valor as string) ? null : Convert.ChangeType(campo.Valor, t);
                    }
                    catch
                    {
                        valorseguro = null;
                    }
                }
                else
                    valorseguro = (campo.Valor == null) ? null : Convert.ChangeType(campo.Valor, t);


                propertyInfo.SetValue(datos, valorseguro, null);               
            }

            // The checkbox is not an MNCampo, so it is copied separately.
            datos.embargado = embargado.Checked;                        
            // Saving happens only from btnAceptar_Click. Otherwise the record keeps what it had at
            // load, which for a new seizure is the blank row created in CargarDatos.
            ServicioBienesInmuebles.ActualizarBienesembargos(_instancia, _numEmpresa, datos);
        }
		
        /// <summary>
        /// This runs on every close. OK means the data was saved, so nothing is undone. It always
        /// returns false, so closing is never blocked.
        /// </summary>
        private bool Cancelar()
        {
            if (DialogResult == DialogResult.OK)
                return false;

            if (_esAltas)
            {
                // Removes the row CargarDatos created, so cancelling a new seizure leaves no
                // record behind. An existing record is left as stored, since nothing was written.
                ServicioBienesInmuebles.EliminarBienesembargos(_instancia, _numEmpresa, (int)_idEmbargo);
                return false;
            }
            
            return false;
        }
        
        private void CargarComboColor()
        {
            // Fills the combo from the shared colour table using the application-wide instance
            // rather than _instancia.
            frmEditarActuacion.CargarComboColor(AppContext.AppContext.instancia, cmbColor, Colores.IdTipos.TABLA_COLORES);
            // Preselects the colour the helper returns for a null input.
            cmbColor.SelectedValue = Colores.DelphiIntColorToColor(null, true, true);
            // Falls back to the first colour when the default matches no item.
            if (cmbColor.Items.Count > 0 && cmbColor.SelectedIndex == -1) cmbColor.SelectedIndex = 0;
        }
        #endregion

        #region EVENTOS

        private void frmEditarBienInmueble_Resize(object sender, EventArgs e)
        {
           
        }

        private void frmEditarBienInmueble_Load(object sender, EventArgs e)
        {
            // The title is chosen before CargarDatos assigns an id to a new record.
            Text = !_idEmbargo.HasValue ? "Alta Embargo" : "Editar Embargo";
            CargarDatos();
            CargarComboColor();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is OK, so the form closes after saving and Cancelar keeps
            // the record.
            GuardarDatos();                      
        }

        /// <summary>
        /// The reminder is built from the dates currently on screen, not from the stored record, so
        /// unsaved edits are used.
        /// </summary>
        private void btnAgendar_Click(object sender, EventArgs e)
        {
            // All three dates are required for the reminder.
            if (!fechaPeticion.CampoFecha.NullableDateTime.HasValue || !fechaAnotacion.CampoFecha.NullableDateTime.HasValue || !fechaCaducidad.CampoFecha.NullableDateTime.HasValue)
            {
                // The message names only the annotation date because the other two dates are
                // derived from it.
                MessageBoxHelper.ShowInfo("Debe Seleccionar una fecha de anotación");
                return;
            }
            // The nullable casts cannot fail after the check above. The case number, year and
            // asset come from the cached Bien.
            frmEditarProrrogasEmbargos.CrearActuacionAgenda(_instancia, _numEmpresa, Bien.inumexp, Bien.iyear, Bien, letra.Valor.ToString(), (DateTime)fechaPeticion.CampoFecha.NullableDateTime, (DateTime)fechaAnotacion.CampoFecha.NullableDateTime, (DateTime)fechaCaducidad.CampoFecha.NullableDateTime, cmbColor.SelectedValue);

        }

        private void frmEditarEmbargo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Because Cancelar always returns false, this only runs its cleanup. Any close whose
            // DialogResult is not OK deletes a newly created seizure.
            if (Cancelar()) e.Cancel = true;
        }


        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, where Cancelar undoes a new seizure.
            Close();
        }
        #endregion

        #region DISEÑO

        private IContainer components = null;

        private Panel pnlBotonera;
        private DaltaVia_WinForms btnCancelar;
        private DaltaVia_WinForms btnAceptar;
        private FlowLayoutPanel pnlDatos;
        private MNCampo fecha;
        private Panel pnlLabel;
        private Label lblTitulo;
        private MNCampo fechaAnotacion;
        private MNCampo letra;
        private MNCampo fechaCaducidad;
        private MNCampo fechaPeticion;
        private MNTabControl tabPestañas;
        private XtraTabPage pgProrrogas;
        private CheckBox embargado;
        private pnlPestañaProrrogasEmbargo pnlPestañaProrrogasEmbargo;
        private Panel pnlAgendar;
        private LabelMN lblAgenda;
        private PictureBox imgAgenda;
        private Label lblColor;
        private ColorComboBox cmbColor;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides the layout, this wires the behaviour. The calendar image calls btnAgendar_Click,
        /// OnAceptar reuses btnAceptar_Click, FormClosing runs Cancelar, and the Guardar and
        /// Cancelar buttons carry DialogResult OK and Cancel. fechaCaducidad and fechaPeticion
        /// start read-only. The field names must match BienesEmbargos properties for the reflection
        /// binding to work.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlBotonera = new Panel();
            this.btnCancelar = new DaltaVia_WinForms();
            this.btnAceptar = new DaltaVia_WinForms();
            this.pnlDatos = new FlowLayoutPanel();
            this.fecha = new MNCampo();
            this.letra = new MNCampo();
            this.fechaAnotacion = new MNCampo();
            this.fechaCaducidad = new MNCampo();
            this.fechaPeticion = new MNCampo();
            this.pnlAgendar = new Panel();
            this.cmbColor = new ColorComboBox();
            this.lblColor = new Label();
            this.lblAgenda = new LabelMN();
            this.imgAgenda = new PictureBox();
            this.pnlLabel = new Panel();
            this.embargado = new CheckBox();
            this.lblTitulo = new Label();
            this.tabPestañas = new MNTabControl();
            this.pgProrrogas = new XtraTabPage();
            this.pnlPestañaProrrogasEmbargo = new pnlPestañaProrrogasEmbargo();
            this.pnlBotonera.SuspendLayout();
            this.pnlDatos.SuspendLayout();
            this.pnlAgendar.SuspendLayout();
            ((ISupportInitialize)this.imgAgenda).BeginInit();
            this.pnlLabel.SuspendLayout();
            ((ISupportInitialize)this.tabPestañas).BeginInit();
            this.tabPestañas.SuspendLayout();
            this.pgProrrogas.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBotonera
            // 
            this.pnlBotonera.Controls.Add(this.btnCancelar);
            this.pnlBotonera.Controls.Add(this.btnAceptar);
            this.pnlBotonera.Dock = DockStyle.Bottom;
            this.pnlBotonera.Location = new Point(10, 369);
            this.pnlBotonera.Name = "pnlBotonera";
            this.pnlBotonera.Size = new Size(731, 63);
            this.pnlBotonera.TabIndex = 3;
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
            this.btnCancelar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnCancelar.ForeColor = Color.White;
            this.btnCancelar.Location = new Point(364, 11);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "&Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new EventHandler(this.btnCancelar_Click);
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
            this.btnAceptar.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnAceptar.ForeColor = Color.White;
            this.btnAceptar.Location = new Point(268, 11);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "&Guardar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            // 
            // pnlDatos
            // 
            this.pnlDatos.BackColor = Color.White;
            this.pnlDatos.Controls.Add(this.fecha);
            this.pnlDatos.Controls.Add(this.letra);
            this.pnlDatos.Controls.Add(this.fechaAnotacion);
            this.pnlDatos.Controls.Add(this.fechaCaducidad);
            this.pnlDatos.Controls.Add(this.fechaPeticion);
            this.pnlDatos.Controls.Add(this.pnlAgendar);
            this.pnlDatos.Dock = DockStyle.Top;
            this.pnlDatos.Location = new Point(10, 46);
            this.pnlDatos.Name = "pnlDatos";
            this.pnlDatos.Padding = new Padding(10, 5, 10, 5);
            this.pnlDatos.Size = new Size(731, 113);
            this.pnlDatos.TabIndex = 1;
            // 
            // fecha
            // 
            this.fecha.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.fecha.AutoHideBorder = false;
            this.fecha.BackColor = SystemColors.Window;
            this.fecha.Color = Color.FromArgb(33, 33, 33);
            this.fecha.ColumnasQueOcupa = 1;
            this.fecha.Etiqueta = "Fecha Embargo";
            this.fecha.FilasQueOcupa = 0;
            this.fecha.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.fecha.Location = new Point(13, 8);
            this.fecha.MaxLength = 0;
            this.fecha.MinimumSize = new Size(0, 43);
            this.fecha.Name = "fecha";
            this.fecha.Size = new Size(200, 46);
            this.fecha.SoloLectura = false;
            this.fecha.TabIndex = 0;
            this.fecha.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.fecha.Valor = null;
            // 
            // letra
            // 
            this.letra.AutoHideBorder = false;
            this.letra.BackColor = SystemColors.Window;
            this.letra.Color = Color.FromArgb(33, 33, 33);
            this.letra.ColumnasQueOcupa = 1;
            this.letra.Etiqueta = "Letra";
            this.letra.FilasQueOcupa = 0;
            this.letra.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.letra.Location = new Point(219, 8);
            this.letra.MaxLength = 50;
            this.letra.MinimumSize = new Size(0, 43);
            this.letra.Name = "letra";
            this.letra.Size = new Size(499, 46);
            this.letra.SoloLectura = false;
            this.letra.TabIndex = 1;
            this.letra.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Texto;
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
            this.fechaAnotacion.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.fechaAnotacion.Location = new Point(13, 60);
            this.fechaAnotacion.MaxLength = 0;
            this.fechaAnotacion.MinimumSize = new Size(0, 43);
            this.fechaAnotacion.Name = "fechaAnotacion";
            this.fechaAnotacion.Size = new Size(200, 46);
            this.fechaAnotacion.SoloLectura = false;
            this.fechaAnotacion.TabIndex = 2;
            this.fechaAnotacion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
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
            this.fechaCaducidad.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.fechaCaducidad.Location = new Point(219, 60);
            this.fechaCaducidad.MaxLength = 0;
            this.fechaCaducidad.MinimumSize = new Size(0, 43);
            this.fechaCaducidad.Name = "fechaCaducidad";
            this.fechaCaducidad.Size = new Size(200, 46);
            this.fechaCaducidad.SoloLectura = true;
            this.fechaCaducidad.TabIndex = 3;
            this.fechaCaducidad.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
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
            this.fechaPeticion.Fuente = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.fechaPeticion.Location = new Point(425, 60);
            this.fechaPeticion.MaxLength = 0;
            this.fechaPeticion.MinimumSize = new Size(0, 43);
            this.fechaPeticion.Name = "fechaPeticion";
            this.fechaPeticion.Size = new Size(154, 46);
            this.fechaPeticion.SoloLectura = true;
            this.fechaPeticion.TabIndex = 4;
            this.fechaPeticion.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
            this.fechaPeticion.Valor = null;
            // 
            // pnlAgendar
            // 
            this.pnlAgendar.Controls.Add(this.cmbColor);
            this.pnlAgendar.Controls.Add(this.lblColor);
            this.pnlAgendar.Controls.Add(this.lblAgenda);
            this.pnlAgendar.Controls.Add(this.imgAgenda);
            this.pnlAgendar.Location = new Point(585, 60);
            this.pnlAgendar.Name = "pnlAgendar";
            this.pnlAgendar.Size = new Size(133, 46);
            this.pnlAgendar.TabIndex = 9;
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
            this.cmbColor.TabIndex = 93;
            this.cmbColor.ValueMember = "Color";
            // 
            // lblColor
            // 
            this.lblColor.AutoSize = true;
            this.lblColor.Font = new Font("Microsoft Sans Serif", 7.6F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblColor.ForeColor = Color.Gray;
            this.lblColor.Location = new Point(50, 0);
            this.lblColor.Name = "lblColor";
            this.lblColor.Size = new Size(71, 13);
            this.lblColor.TabIndex = 59;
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
            this.imgAgenda.Image = Properties.Resources.btnagenda;
            this.imgAgenda.Location = new Point(8, 16);
            this.imgAgenda.Name = "imgAgenda";
            this.imgAgenda.Size = new Size(24, 27);
            this.imgAgenda.TabIndex = 7;
            this.imgAgenda.TabStop = false;
            this.imgAgenda.Click += new EventHandler(this.btnAgendar_Click);
            // 
            // pnlLabel
            // 
            this.pnlLabel.BackColor = Color.White;
            this.pnlLabel.Controls.Add(this.embargado);
            this.pnlLabel.Controls.Add(this.lblTitulo);
            this.pnlLabel.Dock = DockStyle.Top;
            this.pnlLabel.Location = new Point(10, 10);
            this.pnlLabel.Name = "pnlLabel";
            this.pnlLabel.Size = new Size(731, 36);
            this.pnlLabel.TabIndex = 0;
            // 
            // embargado
            // 
            this.embargado.AutoSize = true;
            this.embargado.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel, 0);
            this.embargado.ForeColor = Color.FromArgb(135, 135, 135);
            this.embargado.Location = new Point(100, 13);
            this.embargado.Name = "embargado";
            this.embargado.Size = new Size(80, 17);
            this.embargado.TabIndex = 0;
            this.embargado.Text = "Embargado";
            this.embargado.UseVisualStyleBackColor = true;
            // 
            // lblTitulo
            // 
            this.lblTitulo.AutoSize = true;
            this.lblTitulo.Font = new Font("Microsoft Sans Serif", 16F, FontStyle.Bold, GraphicsUnit.Pixel, 0);
            this.lblTitulo.ForeColor = Color.FromArgb(102, 102, 102);
            this.lblTitulo.Location = new Point(9, 10);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Padding = new Padding(4, 0, 0, 0);
            this.lblTitulo.Size = new Size(85, 20);
            this.lblTitulo.TabIndex = 1;
            this.lblTitulo.Text = "Embargo";
            // 
            // tabPestañas
            // 
            this.tabPestañas.AllowDrop = true;
            this.tabPestañas.Appearance.BackColor = Color.Transparent;
            this.tabPestañas.Appearance.Options.UseBackColor = true;
            this.tabPestañas.ClaveRegistro = "devenv\\Form\\mnTabControl1";
            this.tabPestañas.Dock = DockStyle.Fill;
            this.tabPestañas.Location = new Point(10, 159);
            this.tabPestañas.LookAndFeel.SkinName = "WelleToBotones";
            this.tabPestañas.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabPestañas.Name = "tabPestañas";
            this.tabPestañas.SelectedTabPage = this.pgProrrogas;
            this.tabPestañas.ShowToolTips = DevExpress.Utils.DefaultBoolean.True;
            this.tabPestañas.Size = new Size(731, 210);
            this.tabPestañas.TabIndex = 2;
            this.tabPestañas.TabPages.AddRange(new XtraTabPage[] { this.pgProrrogas });
            // 
            // pgProrrogas
            // 
            this.pgProrrogas.Controls.Add(this.pnlPestañaProrrogasEmbargo);
            this.pgProrrogas.Name = "pgProrrogas";
            this.pgProrrogas.Size = new Size(731, 180);
            this.pgProrrogas.Text = "Prórrogas";
            // 
            // pnlPestañaProrrogasEmbargo
            // 
            this.pnlPestañaProrrogasEmbargo.Dock = DockStyle.Fill;
            this.pnlPestañaProrrogasEmbargo.EstiloBotonesGrid = Disenho.EstiloBotones.SoloTexto;
            this.pnlPestañaProrrogasEmbargo.Location = new Point(0, 0);
            this.pnlPestañaProrrogasEmbargo.Name = "pnlPestañaProrrogasEmbargo";
            this.pnlPestañaProrrogasEmbargo.Size = new Size(731, 180);
            this.pnlPestañaProrrogasEmbargo.TabIndex = 0;
            // 
            // frmEditarEmbargo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.cerrarConEscape = true;
            this.ClientSize = new Size(751, 432);
            this.Controls.Add(this.tabPestañas);
            this.Controls.Add(this.pnlDatos);
            this.Controls.Add(this.pnlLabel);
            this.Controls.Add(this.pnlBotonera);
            this.Estilo = LorreVik.EEstilo.Dialogo;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmEditarEmbargo";
            this.Padding = new Padding(10, 10, 10, 0);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Embargo";
            this.OnAceptar += new EventHandler(this.btnAceptar_Click);
            this.FormClosing += new FormClosingEventHandler(this.frmEditarEmbargo_FormClosing);
            this.Load += new EventHandler(this.frmEditarBienInmueble_Load);
            this.Resize += new EventHandler(this.frmEditarBienInmueble_Resize);
            this.pnlBotonera.ResumeLayout(false);
            this.pnlDatos.ResumeLayout(false);
            this.pnlAgendar.ResumeLayout(false);
            this.pnlAgendar.PerformLayout();
            ((ISupportInitialize)this.imgAgenda).EndInit();
            this.pnlLabel.ResumeLayout(false);
            this.pnlLabel.PerformLayout();
            ((ISupportInitialize)this.tabPestañas).EndInit();
            this.tabPestañas.ResumeLayout(false);
            this.pgProrrogas.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
