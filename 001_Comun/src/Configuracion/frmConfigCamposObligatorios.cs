/*
 * Lets a user choose which fields of the expedient or client record are mandatory by moving them
 * between the inherited Disponibles and Seleccionados lists. It also stores whether a record may
 * be saved without those fields. Each constructor fixes the entity kind and loads the company
 * configuration. CargarDatos first synchronises the stored mandatory-field rows with the fields
 * the record form shows, creating any missing rows, and then splits the stored rows by whether the
 * service reports them active. The current tipo value is set by the combo and radio handlers
 * through RefrescarDatos and is read by every service call. GuardarDatos writes each field's
 * activation and only the configuration flags that changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;

namespace Comun.Configuracion
{
    public class frmConfigCamposObligatorios : IfrmConfig
    {
        /// <summary>
        /// Database instance name passed unchanged to every service call in this form, together
        /// with the company number below.
        /// </summary>
        private string instancia;
        private int numEmpresa;
        /// <summary>
        /// Entity kind set only in AuxConstructor. It selects the branch taken in CargarDatos,
        /// CargarConfiguracion, ActualizarFormulario, GuardarDatos and SincronizarCamposFicha.
        /// </summary>
        private Modelo.Servicios.ServicioCamposObligatorios.ServicioCamposObligatorios.EntidadCampos tipoEntidad;        
        /// <summary>
        /// Scope of the configuration. For expedients it is the selected type code, or null when
        /// one set applies to all expedients. For clients it is the tipoCliente value cast to int.
        /// It starts at 0 until the client constructor or RefrescarDatos replaces it.
        /// </summary>
        private Nullable<int> tipo = 0;
        /// <summary>
        /// Company configuration read once in CargarConfiguracion. GuardarDatos compares the radio
        /// buttons against it to decide which flags to write, and it is not reread after saving.
        /// </summary>
        private Modelo.Entidades.config configuracion;
        private Modelo.Contexto.ContextoUsu contexto;

        /// <summary>
        /// Shared start of both constructors. InitializeComponent must run first so the controls
        /// exist before CargarConfiguracion and the combo loading touch them.
        /// </summary>
        private void AuxConstructor(Modelo.Contexto.ContextoUsu contexto, string instancia, int numEmpresa, Modelo.Servicios.ServicioCamposObligatorios.ServicioCamposObligatorios.EntidadCampos tipoEntidad)
        {
            InitializeComponent();
            this.contexto = contexto;
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.tipoEntidad = tipoEntidad;
            this.TipoConfiguracion = TipoConfig.CamposObligatorios;
        }
        
        public frmConfigCamposObligatorios(Modelo.Contexto.ContextoUsu contexto, string instancia, int numEmpresa)
            :base("descripcion", "etiqueta")
        {
            // Expedient mode. Filling the combo afterwards sets SelectedIndex to 0, and the
            // SelectedIndexChanged handler wired in InitializeComponent then loads the lists for
            // the first expedient type during construction.
            AuxConstructor(contexto, instancia, numEmpresa, Modelo.Servicios.ServicioCamposObligatorios.ServicioCamposObligatorios.EntidadCampos.Expediente);
            CargarConfiguracion();
            CargarTiposExpediente();
        }
        /// <summary>
        /// Constructor especifico para el formulario de organizar los campos de la ficha del cliente.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="tipo"></param>
        public frmConfigCamposObligatorios(Modelo.Contexto.ContextoUsu contexto, string instancia, int numEmpresa, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo)
            :base("descripcion", "etiqueta")
        {
            AuxConstructor(contexto, instancia, numEmpresa, Modelo.Servicios.ServicioCamposObligatorios.ServicioCamposObligatorios.EntidadCampos.Cliente);
            // The client kind must be stored before any loading, because
            // GetListaCamposFichaCliente casts tipo back to tipoCliente and every service call
            // receives it.
            this.tipo = (int)tipo;
            // The expedient type combo is never filled in client mode, so its handler does not
            // run.
            CargarConfiguracion();
        }

        /// <summary>
        /// Rebuilds both lists from scratch. Synchronising first makes any field newly found on the
        /// form exist in storage, so the query that follows already returns it and it lands in one
        /// of the two lists.
        /// </summary>
        public override void CargarDatos()
        {
            Disponibles.Clear();
            Seleccionados.Clear();
            SincronizarCamposFicha();
            if (tipoEntidad == Modelo.Servicios.ServicioCamposObligatorios.ServicioCamposObligatorios.EntidadCampos.Expediente)
                CargarDatosExpediente();
            else if (tipoEntidad == Modelo.Servicios.ServicioCamposObligatorios.ServicioCamposObligatorios.EntidadCampos.Cliente)
                CargarDatosCliente();
        }

        /// <summary>
        /// For the current tipo, writes every field in Disponibles as inactive and every field in
        /// Seleccionados as active, each call also carrying the allow-save choice. It then updates
        /// only the configuration flags whose radio state differs from the loaded configuracion.
        /// </summary>
        public override void GuardarDatos()
        {
            foreach (Modelo.CamposObligatorios campo in Disponibles)
            {
                Modelo.Factorias.Servicios.ServicioCamposObligatorios.CambiarActivacionCampoPorTipoExp(instancia, numEmpresa, campo, tipo, false, rbPermitirGuardar.Checked);
            }
            foreach (Modelo.CamposObligatorios campo in Seleccionados)
            {
                Modelo.Factorias.Servicios.ServicioCamposObligatorios.CambiarActivacionCampoPorTipoExp(instancia, numEmpresa, campo, tipo, true, rbPermitirGuardar.Checked);
            }
            // Guardar configuración.
            if (tipoEntidad == Modelo.Servicios.ServicioCamposObligatorios.ServicioCamposObligatorios.EntidadCampos.Cliente)
            {
                // Client mode stores only the allow-save flag, because the per-type flag concerns
                // expedients.
                if (rbPermitirGuardar.Checked != configuracion.bPermitirGuardarClienteSinDatosObl)
                {
                    Modelo.Factorias.Servicios.ServicioComun.actualizarConfigVisualizacion(instancia, numEmpresa, rbPermitirGuardar.Checked, "bPermitirGuardarClienteSinDatosObl");
                }
            }
            else  
            {
                if (rbPermitirGuardar.Checked != configuracion.bPermitirGuardarExpSinDatosObl)
                {
                    Modelo.Factorias.Servicios.ServicioComun.actualizarConfigVisualizacion(instancia, numEmpresa, rbPermitirGuardar.Checked, "bPermitirGuardarExpSinDatosObl");
                }
                // Choosing the all-expedients option leaves rbCamposObligatoriosTipoExp unchecked,
                // so false is stored for the per-type flag.
                if (rbCamposObligatoriosTipoExp.Checked != configuracion.bCamposObligatoriosExpPorTipo)
                {
                    Modelo.Factorias.Servicios.ServicioComun.actualizarConfigVisualizacion(instancia, numEmpresa, rbCamposObligatoriosTipoExp.Checked, "bCamposObligatoriosExpPorTipo");
                }
            }
        }

        /// <summary>
        /// Carga configuración.
        /// </summary>
        private void CargarConfiguracion()
        {
            // Hides the inherited reorder buttons; GuardarDatos saves only which list each field
            // belongs to.
            this.OcultarBotonesOrdenar = true;
            configuracion = Modelo.Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
            if (tipoEntidad == Modelo.Servicios.ServicioCamposObligatorios.ServicioCamposObligatorios.EntidadCampos.Cliente)
            {
                // Clients have no expedient types, so the top panel with the scope radios and
                // combo is hidden. The form then shrinks by that panel's height, for example 65
                // pixels with the designer size.
                CustomContainer.Visible = false;
                this.Height = this.Height - this.CustomContainer.Height;
            }
            lblDisponibles.Text = "Campos Disponibles";
            lblSeleccionadas.Text = "Campos Obligatorios";
        }
      
        /// <summary>
        /// Carga el combo de tipo de expediente.
        /// </summary>
        private void CargarTiposExpediente()
        {
            List<Modelo.Entidades.tipoexp> items = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTiposExpediente(instancia, numEmpresa, false);
            // Items are tipoexp entities shown by their tipoexp1 property. The handlers cast
            // SelectedItem back and read codigo.
            this.cmbtipos.DisplayMember = "tipoexp1";
            foreach (Modelo.Entidades.tipoexp item in items)
            {
                this.cmbtipos.Items.Add(item);
            }
            // Needs at least one type, because setting SelectedIndex to 0 on an empty combo throws
            // ArgumentOutOfRangeException.
            this.cmbtipos.SelectedIndex = 0;
        }

        /// <summary>
        /// Carga los datos para la gestión de campos obligatorios en la ficha de expedientes.
        /// </summary>
        private void CargarDatosExpediente()
        {
            // Every stored field for the entity and the current tipo goes into exactly one list,
            // depending on whether the service reports it active for that tipo.
            List<Modelo.CamposObligatorios> camposObl = Modelo.Factorias.Servicios.ServicioCamposObligatorios.ObtenerListadoCamposObligatorios(instancia, numEmpresa, this.tipoEntidad, tipo, false);          
            foreach (Modelo.CamposObligatorios campo in camposObl)
            {
                if (Modelo.Factorias.Servicios.ServicioCamposObligatorios.ComprobarCampoActivoPorTipoExp(instancia, numEmpresa, campo.nombre, this.tipo))
                    this.Seleccionados.Add(campo);
                else
                    this.Disponibles.Add(campo);
            }
        }

        /// <summary>
        /// Actualiza la configuración base de campos obligatorios en la ficha de expediente.
        /// </summary>
        private void ActualizarFormulario()
        {
            // Copies the stored flags into the radio buttons and sets each pair to opposite values
            // explicitly. In expedient mode, checking rbCamposObligatoriosTodosExp raises its
            // handler, which disables the combo and reloads with tipo null.
            if (tipoEntidad == Modelo.Servicios.ServicioCamposObligatorios.ServicioCamposObligatorios.EntidadCampos.Cliente)
            {
                rbPermitirGuardar.Checked = configuracion.bPermitirGuardarClienteSinDatosObl;
                rbNoPermitirGuardar.Checked = !configuracion.bPermitirGuardarClienteSinDatosObl;
            }
            else
            {
                rbCamposObligatoriosTipoExp.Checked = configuracion.bCamposObligatoriosExpPorTipo;
                rbCamposObligatoriosTodosExp.Checked = !configuracion.bCamposObligatoriosExpPorTipo;
                rbPermitirGuardar.Checked = configuracion.bPermitirGuardarExpSinDatosObl;
                rbNoPermitirGuardar.Checked = !configuracion.bPermitirGuardarExpSinDatosObl;
            }
        }


        /// <summary>
        /// Sincroniza la tabla de campos obligatorios de la entidad con los campos de la ficha.
        /// 
        /// Compared los campos de la ficha que contiene los campos que debe haber y los compara con
        /// la lista obtenida desde la BBDD (tabla de campos obligatorios) y añade los campos que no coinciden.
        /// </summary>
        private void SincronizarCamposFicha()
        {
            // Compares by field name only, so labels of rows that already exist are not updated.
            List<Modelo.CamposObligatorios> camposObl = Modelo.Factorias.Servicios.ServicioCamposObligatorios.ObtenerListadoCamposObligatorios(instancia, numEmpresa, this.tipoEntidad, tipo, false);
            Dictionary<String, String> camposFicha = null;
            object objClass = null;

            if (tipoEntidad == Modelo.Servicios.ServicioCamposObligatorios.ServicioCamposObligatorios.EntidadCampos.Cliente)
            {
                camposFicha = GetListaCamposFichaCliente();
                // The new entity instance is used only for its type, so CrearCampoObligatorio can
                // check by reflection that each form field is a real property.
                objClass = new Modelo.Entidades.clientes();
            }
            else if (tipoEntidad == Modelo.Servicios.ServicioCamposObligatorios.ServicioCamposObligatorios.EntidadCampos.Expediente)
            {
                camposFicha = GetListaCamposFichaExpediente();
                objClass = new Modelo.Entidades.expedien();
            }

            if (camposFicha != null && objClass != null) {
                foreach (string campoFicha in camposFicha.Keys)
                {
                    // For example, if the form yields keys A, B and C and storage holds A and C,
                    // only B is created.
                    if (!camposObl.Select(o => o.nombre).Contains(campoFicha))
                    {
                        CrearCampoObligatorio(campoFicha, camposFicha[campoFicha], objClass);
                    }
                }
            }
        }

        /// <summary>
        /// Crea un campo a partir el nombre del campo y la etiqueta. Omite la creación si no es un campo de la entidad proporcionada.
        /// </summary>
        /// <param name="nombreCampo"></param>
        /// <param name="etiqueta"></param>
        /// <param name="entidad"></param>
        private void CrearCampoObligatorio(string nombreCampo, string etiqueta, object entidad)
        {
            Type objType = entidad.GetType();
            // The origin depends on both the entity kind and the current tipo, so the same field
            // name can be created separately for each scope.
            string origen = Modelo.Factorias.Servicios.ServicioCamposObligatorios.ObtenerOrigenDeEntidadCampos(this.tipoEntidad, this.tipo);

            // GetProperty matches a public property by exact, case-sensitive name. Form keys that
            // are not properties of the entity create no row.
            PropertyInfo objProperty = objType.GetProperty(nombreCampo);
            if (objProperty == null)
                return;                 // Si no tenemos la propiedad retornamos.

            Modelo.CamposObligatorios campO = new Modelo.CamposObligatorios();
            campO.origen = origen;
            campO.nombre = nombreCampo;
            campO.etiqueta = etiqueta;
            // The service returns the new row's id. The object itself is not kept, because
            // CargarDatos rereads the list after synchronising.
            campO.idcampo = Modelo.Factorias.Servicios.ServicioCamposObligatorios.crearCamposobligatorios(this.instancia, this.numEmpresa, campO);
        }

       

        private Dictionary<String, String> GetListaCamposFichaCliente()
        {
            Dictionary<String, String> listado = new Dictionary<String, String>();

            // Passes null as the first argument along with the shared contexto. Each field id is
            // cast to the CamposFicha enum, and its member name becomes the key, which must equal
            // an entity property name for a row to be created later.
            Dictionary<Modelo.Configuracion.Visualizacion.IdCampos, string> camposFicha = Modelo.Configuracion.Visualizacion.VisualizacionFicha.obtenerListaNombreCampos(null, contexto, (Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente)tipo);
            foreach (var campoFicha in camposFicha.Keys)
            {
                var keyCampo = (Modelo.Configuracion.Visualizacion.VisualizacionFicha.CamposFicha)campoFicha;
                string key = keyCampo.ToString();
                string etiqueta = camposFicha[campoFicha];
                listado.Add(key, etiqueta);
            }
            return listado;
        }

        private Dictionary<String, String> GetListaCamposFichaExpediente()
        {
            Dictionary<String, String> listado = new Dictionary<String, String>();

            Modelo.Entidades.tipoexp tipoexp = null;
            // With tipo null (all expedients), no type is looked up and a null tipoexp is passed
            // to the form field list.
            if (tipo != null) {
                Modelo.Servicios.ServicioExpedientes.ServicioExpedientes serviceExpedientes = new Modelo.Servicios.ServicioExpedientes.ServicioExpedientes();
                tipoexp = serviceExpedientes.obtenerTipoExpediente(instancia, numEmpresa, (System.Int32)tipo);
            }
            
            Dictionary<Modelo.Configuracion.Visualizacion.IdCampos, string> camposFicha = Modelo.Configuracion.Visualizacion.VisualizacionFichaExp.obtenerListaNombreCampos(configuracion, tipoexp);
            foreach (var campoFicha in camposFicha.Keys)
            {
                var keyCampo = (Modelo.Configuracion.Visualizacion.VisualizacionFichaExp.CamposFichaExp)campoFicha;
                string key = keyCampo.ToString();
                
                if (Modelo.Servicios.ServicioCamposObligatorios.ServicioCamposObligatorios.MapeoCamposObligatoriosExp.ContainsKey(key)) {            /// En este mapeo se incluyen los campos que están en la ficha pero no corresponden con la entidad expediente, también se elimina el prefijo PREF__ que identifica los campos de otras entidades
                    // A mapped key expands to one or more storage columns. With exactly one column
                    // the form label is kept; with several, each column name is used as its own
                    // label. For example, a key mapped to two columns yields two entries labelled
                    // by those column names.
                    var columnasEquivalentes = Modelo.Servicios.ServicioCamposObligatorios.ServicioCamposObligatorios.MapeoCamposObligatoriosExp[key];
                    foreach (string columnaEquivalente in columnasEquivalentes) {
                        var etiqueta = (columnasEquivalentes.Count != 1) ? columnaEquivalente : camposFicha[campoFicha];
                        /// Issue #2063.  En los expedientes solo debe de aparecer la clave en la lista, pero no la descripción. Esto es debido a que no se pueden guardar de manera independiente,
                        /// sino que para que se guarde la clave también se guarda la descripción. De esta manera no puede haber campos obligatorios que solo sean la descripción pero no la clave, pues
                        /// por consiguiente no estarán activos. Así mismo al calcular los datos obligatorios tampoco hay necesidad de comparar la clave y la descripción.
                        /// En los datos provisionales que no permiten obligatoriedad, en su lugar, sí que deben de aparecer tanto los provisionales como los legales.
                        if (columnaEquivalente.StartsWith("resultadodesc") || columnaEquivalente.StartsWith("provisionaldesc") || columnaEquivalente.StartsWith("legaldesc"))
                            continue;
                        listado.Add(columnaEquivalente, etiqueta);
                    }
                } else {
                    // An unmapped key is stored under its enum name with the form's label.
                    listado.Add(key, camposFicha[campoFicha]);
                }
            }

            return listado;
        }

        private void CargarDatosCliente()
        {
            List<Modelo.CamposObligatorios> camposObl = Modelo.Factorias.Servicios.ServicioCamposObligatorios.ObtenerListadoCamposObligatorios(instancia, numEmpresa, this.tipoEntidad, tipo, false);
            // If nothing is stored yet, rows are seeded from the basic client fields and then
            // partitioned like any others.
            if (camposObl.Count == 0)           // Si está vacía, la inicializamos.
                camposObl = CargarCamposDesdeEtiexcel(new Modelo.Entidades.clientes(), "clientes");

            foreach (Modelo.CamposObligatorios campo in camposObl)
            {
                if (Modelo.Factorias.Servicios.ServicioCamposObligatorios.ComprobarCampoActivoPorTipoExp(instancia, numEmpresa, campo.nombre, this.tipo))
                    this.Seleccionados.Add(campo);
                else
                    this.Disponibles.Add(campo);
            }
        }

        /// <summary>
        /// Carga la configuración de campos actualmente creados.
        /// </summary>
        /// <returns></returns>
        private List<Modelo.CamposObligatorios> CargarCamposDesdeEtiexcel(object entidad, string  etiexcelTabla)
        {
            // Starts from the service's basic field names for the entity and replaces each default
            // label with a non-empty translated label from that table's rows. It then creates a
            // stored row for each name that is a property of entidad and returns those rows.
            List<Modelo.CamposObligatorios> listado = new List<Modelo.CamposObligatorios>();

            // Crea el diccionario
            Dictionary<string, string> diccionarioCampos = Modelo.Factorias.Servicios.ServicioCamposObligatorios.ObtenerCamposBasicosEntidad(this.tipoEntidad);
            
            // Cargamos las etiquetas traducidas de cada campo
            System.Data.DataTable camposEtiqueta = Modelo.Factorias.Servicios.ServicioComun.obtenerCamposEtiquetaExcel(this.instancia, etiexcelTabla);
            foreach (System.Data.DataRow registroCampo in camposEtiqueta.Rows)
            {
                string campo = Convert.ToString(registroCampo["campo"]);
                // Rows for fields outside the basic list are ignored, and an empty or null label
                // keeps the default.
                if (diccionarioCampos.ContainsKey(campo)) {
                    string etiqueta = Modelo.DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(registroCampo["etiqueta"]);
                    if (!Modelo.Conversores.Cadenas.strVacio(etiqueta))
                        diccionarioCampos[campo] = etiqueta;
                }
            }

            // Carga de propiedades de objeto y creación del listado.
            Type t = entidad.GetType();
            string origen = Modelo.Factorias.Servicios.ServicioCamposObligatorios.ObtenerOrigenDeEntidadCampos(this.tipoEntidad, this.tipo);
            foreach (string clave in diccionarioCampos.Keys) {
                PropertyInfo objProperty = t.GetProperty(clave);
                // Names without a matching public property are skipped, so the returned list can
                // be shorter than the dictionary.
                if (objProperty == null)
                    continue;
                Modelo.CamposObligatorios campO = new Modelo.CamposObligatorios();
                campO.origen = origen;
                campO.nombre = clave;
                campO.etiqueta = diccionarioCampos[clave];
                campO.idcampo = Modelo.Factorias.Servicios.ServicioCamposObligatorios.crearCamposobligatorios(this.instancia, this.numEmpresa, campO);
                listado.Add(campO);
            }

            return listado;         
        }
        

        /// <summary>
        /// Actualiza la lista de campos disponibles y seleccionados al cambiar las opciones de tipo de expediente o al cambiar la configuración de
        /// "obligatorios por tipo de expediente" o "ficha de expediente".
        /// </summary>
        /// <param name="tipo"></param>
        private void RefrescarDatos(Nullable<int> tipo)
        {
            // tipo must change before CargarDatos, because every query in the reload reads this
            // field. RefrescarListas then runs on the rebuilt lists.
            this.tipo = tipo;
            this.CargarDatos();
            RefrescarListas();
        }

        private void frmConfigCamposObligatorios_Load(Object sender, EventArgs e)
        {
            // Radio states are set from the stored configuration before the lists are refreshed.
            // In expedient mode this can trigger a reload with tipo null.
            ActualizarFormulario();
            RefrescarListas();
        }

        private void cmbtipos_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Uses the type's codigo as tipo. The combo is disabled while the all-expedients
            // option is chosen.
            int tipoExp = ((Modelo.Entidades.tipoexp)this.cmbtipos.SelectedItem).codigo;
            RefrescarDatos(tipoExp);
        }

        private void rbCamposObligatoriosTodosExp_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            // Only the newly checked button acts. The button being unchecked also raises
            // CheckedChanged, and its own guard ignores it.
            if (this.rbCamposObligatoriosTodosExp.Checked == true)
            {
                cmbtipos.Enabled = false;
                RefrescarDatos(null);
            }
        }

        private void rbCamposObligatoriosTipoExp_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (this.rbCamposObligatoriosTipoExp.Checked == true)
            {
                cmbtipos.Enabled = true;
                // Returning to per-type mode reloads for the type currently shown in the combo
                // instead of keeping null.
                int tipoExp = ((Modelo.Entidades.tipoexp)this.cmbtipos.SelectedItem).codigo;
                RefrescarDatos(tipoExp);
            }
        }

        // Componentes 
        private PopupControl.ComboBox cmbtipos;
        /// <summary>
        /// Scope choice for expedients: one set per type, or one set for all expedients.
        /// </summary>
        private System.Windows.Forms.RadioButton rbCamposObligatoriosTipoExp;
        private System.Windows.Forms.RadioButton rbCamposObligatoriosTodosExp;

        // Panel inferior. Visualización de si permite guardar.
        private System.Windows.Forms.Panel CustomContainerBottom;
        private System.Windows.Forms.RadioButton rbNoPermitirGuardar;
        /// <summary>
        /// Only rbPermitirGuardar is read when saving. ActualizarFormulario keeps its partner set
        /// to the opposite value.
        /// </summary>
        private System.Windows.Forms.RadioButton rbPermitirGuardar;
        #region Métodos generados por el Diseñador de vistas

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components when they exist, then lets the base form release
            // its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbtipos = new PopupControl.ComboBox();
            this.rbCamposObligatoriosTipoExp = new System.Windows.Forms.RadioButton();
            this.rbCamposObligatoriosTodosExp = new System.Windows.Forms.RadioButton();
            this.CustomContainerBottom = new System.Windows.Forms.Panel();
            this.rbNoPermitirGuardar = new System.Windows.Forms.RadioButton();
            this.rbPermitirGuardar = new System.Windows.Forms.RadioButton();
            this.CustomContainer.SuspendLayout();
            this.BasicContainer.SuspendLayout();
            this.pnlprincipal.SuspendLayout();
            this.CustomContainerBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // CustomContainer
            // 
            this.CustomContainer.Controls.Add(this.rbCamposObligatoriosTodosExp);
            this.CustomContainer.Controls.Add(this.rbCamposObligatoriosTipoExp);
            this.CustomContainer.Controls.Add(this.cmbtipos);
            this.CustomContainer.Size = new System.Drawing.Size(569, 65);
            this.CustomContainer.Visible = true;
            // 
            // BasicContainer
            // 
            this.BasicContainer.Location = new System.Drawing.Point(0, 65);
            this.BasicContainer.Size = new System.Drawing.Size(569, 333);
            // 
            // lblDisponibles
            // 
            this.lblDisponibles.Size = new System.Drawing.Size(120, 13);
            this.lblDisponibles.Text = "Campos Disponibles";
            // 
            // btnDer
            // 
            this.btnDer.FlatAppearance.BorderSize = 0;
            this.btnDer.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnDer.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            // 
            // btnIzqTodos
            // 
            this.btnIzqTodos.FlatAppearance.BorderSize = 0;
            this.btnIzqTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnIzqTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnIzqTodos.Location = new System.Drawing.Point(265, 250);
            // 
            // lblSeleccionadas
            // 
            this.lblSeleccionadas.Size = new System.Drawing.Size(122, 13);
            this.lblSeleccionadas.Text = "Campos Obligatorios";
            // 
            // btnDerTodos
            // 
            this.btnDerTodos.FlatAppearance.BorderSize = 0;
            this.btnDerTodos.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnDerTodos.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            this.btnDerTodos.Location = new System.Drawing.Point(265, 190);
            // 
            // btnIzq
            // 
            this.btnIzq.FlatAppearance.BorderSize = 0;
            this.btnIzq.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnIzq.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(130)))), ((int)(((byte)(130)))));
            // 
            // pnlprincipal
            // 
            this.pnlprincipal.Controls.Add(this.CustomContainerBottom);
            this.pnlprincipal.Size = new System.Drawing.Size(569, 457);
            this.pnlprincipal.Controls.SetChildIndex(this.lblSeleccionTabla, 0);
            this.pnlprincipal.Controls.SetChildIndex(this.CustomContainer, 0);
            this.pnlprincipal.Controls.SetChildIndex(this.CustomContainerBottom, 0);
            this.pnlprincipal.Controls.SetChildIndex(this.BasicContainer, 0);
            // 
            // cmbtipos
            // 
            this.cmbtipos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbtipos.FormattingEnabled = true;
            this.cmbtipos.Location = new System.Drawing.Point(298, 33);
            this.cmbtipos.Name = "cmbtipos";
            this.cmbtipos.Size = new System.Drawing.Size(256, 21);
            this.cmbtipos.TabIndex = 136;
            this.cmbtipos.SelectedIndexChanged += new System.EventHandler(this.cmbtipos_SelectedIndexChanged);
            // 
            // rbCamposObligatoriosTipoExp
            // 
            this.rbCamposObligatoriosTipoExp.AutoSize = true;
            this.rbCamposObligatoriosTipoExp.Checked = true;
            this.rbCamposObligatoriosTipoExp.Location = new System.Drawing.Point(15, 34);
            this.rbCamposObligatoriosTipoExp.Name = "rbCamposObligatoriosTipoExp";
            this.rbCamposObligatoriosTipoExp.Size = new System.Drawing.Size(277, 17);
            this.rbCamposObligatoriosTipoExp.TabIndex = 138;
            this.rbCamposObligatoriosTipoExp.TabStop = true;
            this.rbCamposObligatoriosTipoExp.Text = "Configurar campos obligatorios por tipo de expediente";
            this.rbCamposObligatoriosTipoExp.UseVisualStyleBackColor = true;
            this.rbCamposObligatoriosTipoExp.CheckedChanged += new System.EventHandler(this.rbCamposObligatoriosTipoExp_CheckedChanged);
            // 
            // rbCamposObligatoriosTodosExp
            // 
            this.rbCamposObligatoriosTodosExp.AutoSize = true;
            this.rbCamposObligatoriosTodosExp.Location = new System.Drawing.Point(15, 11);
            this.rbCamposObligatoriosTodosExp.Name = "rbCamposObligatoriosTodosExp";
            this.rbCamposObligatoriosTodosExp.Size = new System.Drawing.Size(298, 17);
            this.rbCamposObligatoriosTodosExp.TabIndex = 139;
            this.rbCamposObligatoriosTodosExp.Text = "Configurar campos obligatorios para todos los expedientes";
            this.rbCamposObligatoriosTodosExp.UseVisualStyleBackColor = true;
            this.rbCamposObligatoriosTodosExp.CheckedChanged += new System.EventHandler(this.rbCamposObligatoriosTodosExp_CheckedChanged);
            // 
            // CustomContainerBottom
            // 
            this.CustomContainerBottom.Controls.Add(this.rbNoPermitirGuardar);
            this.CustomContainerBottom.Controls.Add(this.rbPermitirGuardar);
            this.CustomContainerBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.CustomContainerBottom.Location = new System.Drawing.Point(0, 398);
            this.CustomContainerBottom.Name = "CustomContainerBottom";
            this.CustomContainerBottom.Size = new System.Drawing.Size(569, 59);
            this.CustomContainerBottom.TabIndex = 9;
            // 
            // rbNoPermitirGuardar
            // 
            this.rbNoPermitirGuardar.AutoSize = true;
            this.rbNoPermitirGuardar.Location = new System.Drawing.Point(15, 9);
            this.rbNoPermitirGuardar.Name = "rbNoPermitirGuardar";
            this.rbNoPermitirGuardar.Size = new System.Drawing.Size(252, 17);
            this.rbNoPermitirGuardar.TabIndex = 141;
            this.rbNoPermitirGuardar.TabStop = true;
            this.rbNoPermitirGuardar.Text = "No permitir guardar la ficha sin cubrir los campos";
            this.rbNoPermitirGuardar.UseVisualStyleBackColor = true;
            // 
            // rbPermitirGuardar
            // 
            this.rbPermitirGuardar.AutoSize = true;
            this.rbPermitirGuardar.Location = new System.Drawing.Point(15, 32);
            this.rbPermitirGuardar.Name = "rbPermitirGuardar";
            this.rbPermitirGuardar.Size = new System.Drawing.Size(339, 17);
            this.rbPermitirGuardar.TabIndex = 140;
            this.rbPermitirGuardar.TabStop = true;
            this.rbPermitirGuardar.Text = "Mostrar únicamente un aviso (permitirá guardar la ficha igualmente)";
            this.rbPermitirGuardar.UseVisualStyleBackColor = true;
            // 
            // frmConfigCamposObligatorios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 531);
            this.Estilo = Controles.IxraLix.LorreVik.EEstilo.Lanbevia;
            this.Name = "frmConfigCamposObligatorios";
            this.Text = "frmConfigCamposObligatorios";
            this.Load += new System.EventHandler(this.frmConfigCamposObligatorios_Load);
            this.CustomContainer.ResumeLayout(false);
            this.CustomContainer.PerformLayout();
            this.BasicContainer.ResumeLayout(false);
            this.pnlprincipal.ResumeLayout(false);
            this.pnlprincipal.PerformLayout();
            this.CustomContainerBottom.ResumeLayout(false);
            this.CustomContainerBottom.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
