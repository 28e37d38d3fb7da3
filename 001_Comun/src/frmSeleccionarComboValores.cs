/*
 * Lets the user list, add, delete, edit and reorder the values of one value list, read from a
 * source chosen by the constructor: an entity's personalized tabs, the values stored for an id
 * passed as idRamo, client-type counters, a parameter file, or the per-company or shared
 * combo-value tables keyed by tabla and campo. Each constructor stores its mode flags, then calls
 * CrearRejilla to build the columns once and cargarValores to fill the grid. The Alta, Baja and
 * Modificar buttons route to Altas, Bajas and Modificar, which write through the matching service,
 * then reload the grid and reapply the filter. Text and type filtering run through Filtrar, with
 * typing debounced by the one-second timer, and the arrow buttons rewrite stored orden values when
 * custom ordering is active. The parameterless and title-only constructors set ventanaHeradada, so
 * a derived form supplies rows through CargarDatos and a result through Seleccionar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using Modelo.Entidades;
using Comun.AppContext;
using Comun.Clientes.Formularios;
using Modelo.Configuracion;
using Modelo;
using Controles.IxraLix;
using Comun.Auxiliar;
using Controles.Grid;
using Modelo.Servicios.ServicioClientes;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Gestor;
using Modelo.Servicios.ServicioPerso;
using static Comun.Clientes.Formularios.FrmConfigPerso;
using Modelo.Contexto;
using Modelo.GestionFormativa;
using Modelo.DAOs.ComunDao;
using System.Web;

namespace Comun {
    using static Modelo.Factorias.Servicios;
    public partial class frmSeleccionarComboValores : LorreVik {
        /// <summary>
        /// Table names compared with tabla in esValorFijo, permitirEliminarModificar and
        /// LimpiarCache; COST_TRAB must match both tabla and campo for its fixed value to apply.
        /// </summary>
        public const string EXP_PACIENTES = "exppacientes" ;
        public const string EXP_ALUMNOS = "expalumnos" ;
        public const string EXP_CLIENTES = "exclipro" ;
        public const string COST_TRAB = "TipoTarifaCoste" ;
        /// <summary>
        /// Warning texts shown by DoAlta and DoBaja when a value is fixed or already in use.
        /// </summary>
        public const string MENSAJE_VALORES_INCORRECTOS_ALTA = "Este estado ya existe.";
        public const string MENSAJE_VALORES_INCORRECTOS = "No se puede eliminar este estado.";
        public const string MENSAJE_VALORES_UTILIZADOS = "No se puede modificar/eliminar este estado porque está siendo utilizado.";
        /// <summary>
        /// Joins the two parts of a two-field value when the first field is not a date, and
        /// Modificar splits on it again; inputs "A" and "B" are stored as "A - B".
        /// </summary>
        public const string CAMPO_SEPARADOR = " - ";
        /// <summary>
        /// Campo given to client-type counter rows when Modificar builds them, and passed to
        /// limpiarCombovaloresUsu when DoBaja removes a client type.
        /// </summary>
        private const string COMBOVALORES_CAMPO = "TipoFichero";
        /// <summary>
        /// Campo value that turns on etapa behaviour: a color column and a color input in the
        /// dialog, plus time measuring when tabla is "oporcliserv".
        /// </summary>
        private const string CAMPO_ETAPA = "etapa";
        internal string instancia;
        /// <summary>
        /// A value above zero selects the per-company table (combovaloresusu); zero selects the
        /// shared table (combovalores).
        /// </summary>
        internal int numEmpresa = 0;
        private string tabla;
        private string campo;
        private String textoFormularioAlta;
        /// <summary>
        /// Passed to frmNombre in both the create and edit dialogs; null leaves the dialog's own
        /// limit in place.
        /// </summary>
        private Int32? longitudMaxima = null;
        /// <summary>
        /// True whenever the main constructor gets a tipoCliente, which routes loading, creating,
        /// renaming and deleting through the client-type counter services.
        /// </summary>
        private Boolean estiposcli = false;
        private Boolean habilitarCheck = false;
        /// <summary>
        /// Name of the column shown as "Ocupa Plaza"; CrearListadoColumnas sets it and
        /// dgvValores_CellFormatting reads it to render Sí/No.
        /// </summary>
        internal String columnaCheck;
        /// <summary>
        /// Guards CrearRejilla so columns are added only once, even though constructors and the
        /// Load handler can both call it.
        /// </summary>
        private bool rejillaInicializada = false;
        /// <summary>
        /// Kept as an int and cast back to ServicioClientes.tipoCliente in cargarValores; non-null
        /// only when estiposcli is true.
        /// </summary>
        private Int32? tipoCliente = null;
        private Modelo.Gestor.ModulosControl _modulo;
        private String fileName;
        /// <summary>
        /// Entity id in personalized-tab mode, or the id passed as idRamo in that mode;
        /// cargarValores loads tabs only when it is zero or more.
        /// </summary>
        private Int32 _entidad;
        private String _tipoEntidadPersoPestaña = string.Empty;
        private bool _esPerso = false;
        private bool _esRamo = false;
        /// <summary>
        /// When true, a value is built from two dialog inputs, joined as "De x a y" for date fields
        /// or with CAMPO_SEPARADOR otherwise, and split back into two inputs when editing.
        /// </summary>
        private bool? mostrar2Campos = false;
        private string etiquetaNombre = "";
        private string etiquetaNombre2 = "";
        private Modelo.Configuracion.Visualizacion.TipoCampo? campotipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
        private Modelo.Configuracion.Visualizacion.TipoCampo? campotipo2 = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO;
        /// <summary>
        /// Decides whether the filter panel is actually shown when mostrarFiltroTipo is set;
        /// filters are still initialised while the panel stays hidden.
        /// </summary>
        private Boolean habilitarFiltroTipo = false;
        private bool mostrarFiltroTipo = false;
        private List<string> lstTipos = null;
        private string textoTipoFiltro = "";
        private string etiquetaTipo = "Tipo";
        /// <summary>
        /// Filtrar and ResetTimer do nothing until InicializarFiltros has run, so combo events
        /// raised while the data source is being bound do not filter too early.
        /// </summary>
        private bool FiltroInicializado = false;
        /// <summary>
        /// Must be above zero, with a non-null operador, for Modificar to open the key-date
        /// configuration window.
        /// </summary>
        private long codigo = 0; //Se usará para las pestañas dinámicas
        private Operador operador;
        private bool mostrarFiltroEstado = false;
        private List<string> lstEstados = null;
        private string textoEstadoFiltro = "";
        /// <summary>
        /// Field name of the checkbox column added first when the select button is shown.
        /// </summary>
        private const string COLUMNA_SELECCION_MULTIPLE = "mnsel";
        private bool añadirOpcionTodos = false;
        private bool checkPestañaAuto = false;
        /// <summary>
        /// Set by the two constructors meant for derived forms; it makes the Load handler and the
        /// button handlers use CargarValores and CargarDatos instead of the built-in sources.
        /// </summary>
        private bool ventanaHeradada = false;
        private bool esOpor = false;
        private Dictionary<int, string> cacheTipo = new Dictionary<int, string>();
        /// <summary>
        /// Returns the "Valor" column of each selected row, read through its DataRowView; because
        /// the designer turns MultiSelect off, the list holds at most one value.
        /// </summary>
        public List<String> valoresSeleccionados() {
            List<String> seleccionados = new List<String>();
            foreach (DataGridViewRow row in dgvValores.SelectedRows) {
                DataRowView drow = (DataRowView)row.DataBoundItem;
                seleccionados.Add(drow["Valor"].ToString());
            }
            return seleccionados;
        }

        /// <summary>
        /// Called from the main constructor only when numEmpresa is not zero and a list is given;
        /// each value goes to crearComboValoresUsu under the current tabla and campo, so this runs
        /// again each time the form is built.
        /// </summary>
        private void CrearValoresPorDefecto(List<String> listaValoresPorDefecto) {
            foreach (String valor in listaValoresPorDefecto) {
                combovaloresusu elemento = new combovaloresusu();
                elemento.tabla = tabla;
                elemento.campo = campo;
                elemento.valor = valor;
                ServicioComun.crearComboValoresUsu(instancia, numEmpresa, elemento);
            }
        }

        /// <summary>
        /// Chooses the source in a fixed order: personalized tabs first, then values by id, then
        /// client types, then combo values. Among the combo values, per-company rows come from the
        /// state-by-type query or the ordered list, and shared rows come from the shared list.
        /// </summary>
        private void cargarValores() {
            DataTable tablaValores;

            if (_esPerso && _entidad >= 0) { //Personalizacion pestañas
                tablaValores = ServicioPerso.obtenerPestanasPerso(instancia, new Int32[] { _entidad });

                // Ocultar las pestañas de los expedientes
                for (int i = tablaValores.Rows.Count - 1; i >= 0; i--) {
                    var row = tablaValores.Rows[i];
                    if ((short)row["tipopestana"] == 2) row.Delete();
                }
                // Commits the deletions so the marked rows leave the table before it is bound to
                // the grid.
                tablaValores.AcceptChanges();

            } else if (_esRamo) {
                tablaValores = ServicioRamos.obtenerDatosComboValoresRamos(instancia, _entidad, campo);

            } else if (estiposcli) {
                // Renames the first two columns to "id" and "valor" so they match the field names
                // that CrearListadoColumnas binds.
                tablaValores = ServicioClientes.obtenerTablaContadorTiposCliente(instancia, numEmpresa, (ServicioClientes.tipoCliente)tipoCliente.Value);
                tablaValores.Columns[0].ColumnName = "id";
                tablaValores.Columns[1].ColumnName = "valor";

            } else { //Normal
                if (numEmpresa > 0) {
                    if (EstadoCursoPorTipo)
                        tablaValores = GestionFormativa.ObtenerEstadosComunMatricula(instancia, numEmpresa, tabla, campo);
                    else
                        tablaValores = ServicioComun.obtenerDatosComboValoresUsu(instancia, numEmpresa, tabla, campo, AppContext.AppContext.configuracion.bUsarOrdenAlfabeticoCombos);
                }
                else
                    tablaValores = ServicioComun.obtenerDatosComboValores(instancia, tabla, campo, false, AppContext.AppContext.configuracion.bUsarOrdenAlfabeticoCombos);
            }

            // When the filter panel is shown, the new rows go through Filtrar so the current text
            // and type filter still apply; otherwise they are bound with an empty filter.
            if (pnlFiltro.Visible)
                this.Filtrar(tablaValores);
            else
                dgvValores.FiltrarYAsignarDataSource(tablaValores, string.Empty, MostrarBotonSeleccionar);
        }

        private void cargarValores(String fileName)
        {
            cargarValores(fileName, null);
        }
        
        /// <summary>
        /// Clears the grid and adds one row per value from the parameter file, with an empty first
        /// cell and the value in the second. The caller's list is used only when the file yields no
        /// values.
        /// </summary>
        private void cargarValores(String fileName, List<String> lstValores) {
            dgvValores.Rows.Clear();
            System.Collections.Generic.List<String> listadoValores = ServicioHistorial.loadFromFile( instancia, numEmpresa, fileName);
            if (listadoValores.Count == 0 && lstValores != null) listadoValores = lstValores;
            foreach (String valor in listadoValores) {
                dgvValores.Rows.Add(new String[] { "", valor });
            }
        }

        /// <summary>
        /// Rebuilds the whole parameter file from the second cell of every grid row, so the grid
        /// must already reflect the add, delete or rename before this runs.
        /// </summary>
        private void ActualizaValoresFicheroParametr() {
            System.Collections.Generic.List<String> data = new System.Collections.Generic.List<String>();
            foreach (DataGridViewRow row in dgvValores.Rows)
                data.Add( Convert.ToString(row.Cells[1].Value) );
            Parametr.escribirContenidoFichero( instancia, fileName, data, true, true);
        }

        /// <summary>
        /// Only EXP_ALUMNOS clears a cache; any other table does nothing here.
        /// </summary>
        private void LimpiarCache(String tabla)
        {
            switch (tabla)
            {
                case EXP_ALUMNOS:
                    ServicioExpedientes.LimpiarCacheAlumnos();
                    break;
            }
        }

        /// <summary>
        /// Compares with exact, case-sensitive Equals against the fixed values for the current
        /// tabla and campo; for example "Baja" is fixed for estadocurso in EXP_ALUMNOS but "baja"
        /// is not, and combinations with no fixed list always return false.
        /// </summary>
        private Boolean esValorFijo(String valor) {
            List<String> valores = new List<string>();

            if ((campo == "estadocurso") && (tabla == EXP_ALUMNOS || tabla == EXP_PACIENTES || tabla == EXP_CLIENTES)) {
                valores = new List<String> { "Matriculado", "Interesado", "Baja" };
            }
            if (campo == COST_TRAB && tabla == COST_TRAB) {
                valores = new List<String> { "Tarifa General" };
            }

            if (campo == "tipoClase" && tabla == "segexp") {
                valores = new List<String>(ServicioExpedientes.TIPOS_CURSO_FIJOS);
            }
            String val = valores.FirstOrDefault(i => i.Equals(valor));
            return (val != null);
        }

        /// <summary>
        /// Returns false as soon as one rule forbids the action. For estadocurso it checks every
        /// company row from obtenerEmpresas for expedientes that use the value. Email and mobile
        /// states protect the communications-off state, and the fixed class types are protected.
        /// For the action-type list file, the historial service gives the answer.
        /// </summary>
        private bool permitirEliminarModificar(String valor,String accion) {
            if (campo == "estadocurso" && (accion == "Eliminar" || accion == "Editar")) {
                DataTable tablaEmpresa = ServicioComun.obtenerEmpresas(instancia);
                if (tabla == EXP_ALUMNOS) {
                    foreach (DataRow linea in tablaEmpresa.Rows) {
                        List<expalumnos> exp = ServicioExpedientes.buscarExpalumnosPorEstadoCurso(instancia, (int)linea["icodprocu"], valor);
                        if (exp.Count > 0) return false;
                    }
                }
                else if (tabla == EXP_CLIENTES) {
                    foreach (DataRow linea in tablaEmpresa.Rows) {
                        List<exclipro> exp = ServicioExpedientes.buscarExcliproPorEstadoCurso(instancia, (int)linea["icodprocu"], valor);
                        if (exp.Count > 0) return false;
                    }
                }
            }
            if ((tabla == "estadoemail" || tabla == "estadomovil") && (campo == "estado") 
                && (accion == "Eliminar" || accion == "Editar")) {
                if (valor == ServicioDiremail.ESTADO_BAJA_COMUNICACIONES) return false;
            }
            if (campo == "tipoClase" && tabla == "segexp" && (accion == "Eliminar" || accion == "Editar")) {
                if (ServicioExpedientes.TIPOS_CURSO_FIJOS.Contains(valor)) return false;
            }
            // This check runs for any action and overrides the default true, so for that file the
            // service alone decides.
            if (fileName == Parametr.ObtenerNombreDeFichero(Parametr.TipoFicheroEnum.ListaTiposActuacion)) {
                return ServicioHistorial.DescripcionTipoActuacionModificable(valor);
            }
            return true;
        }

        /// <summary>
        /// True only in personalized-tab mode when the selected row's tipopestana is 1, the kind
        /// that Modificar sends to the key-date window.
        /// </summary>
        private Boolean esPestañaFechaClave () {
            if (dgvValores.SelectedRows.Count > 0 && _esPerso && Convert.ToInt32(((DataRowView)dgvValores.SelectedRows[0].DataBoundItem).Row["tipopestana"]) == 1) return true;
            else return false;
        }

        /// <summary>
        /// Same test as esPestañaFechaClave but against any tab kind given as a parameter; false
        /// when no row is selected.
        /// </summary>
        private Boolean esPestañaTipo(ServicioPerso.TipoPestañaPerso tipoPest) {
            if (dgvValores.SelectedRows.Count > 0 && _esPerso && Convert.ToInt32(((DataRowView)dgvValores.SelectedRows[0].DataBoundItem).Row["tipopestana"]) == (int)tipoPest) return true;
            else return false;
        }

        /// <summary>
        /// For derived forms: no source is set, so rows come from CargarDatos when the form loads.
        /// </summary>
        public frmSeleccionarComboValores() {
            InitializeComponent();
            ventanaHeradada = true;

        }

        public frmSeleccionarComboValores(String textoFormulario, String instancia, Int32 numEmpresa) {
            InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.Text = textoFormulario;
            ventanaHeradada = true;
        }

        /// <summary>
        /// Personalized-tab mode. The module picks the entity label for the title, and any module
        /// not listed gives just "Pestañas personalizadas"; with a label such as "Alumnos" the
        /// title becomes "Pestañas personalizadas de alumnos".
        /// </summary>
        public frmSeleccionarComboValores(String instancia, Int32 numEmpresa, Modelo.Gestor.ModulosControl modulo, Int32 entidad, String tipo, long codigo, Operador operador) {
            InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            _entidad = entidad;
            _modulo = modulo;
            _tipoEntidadPersoPestaña = tipo;
            _esPerso = true;
            this.codigo = codigo;
            this.operador = operador;
            var entidad_name = "";
            switch (modulo)
            {
                case ModulosControl.ControlPacientes:
                    entidad_name = AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Paciente, true);
                    break;
                case ModulosControl.ControlAlumnos:
                    entidad_name = AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Alumno, true);
                    break;
                case ModulosControl.Compras:
                    entidad_name = AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Proveedor, true);
                    break;
                case ModulosControl.ControlClientes:
                    entidad_name = AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Cliente, true);
                    break;
                case ModulosControl.ControlPotenciales:
                    entidad_name =  AppContext.AppContext.EtiquetasIni.etiquetaPorTipoCliente(ServicioClientes.tipoCliente.Potencial, true);
                    break;
                case ModulosControl.Historial:
                    entidad_name = "actuaciones";
                    break;
                case ModulosControl.ControlExpedientes:
                    entidad_name = AppContext.AppContext.EtiquetasIni.EtiqExpedientes(true);
                    break;
                case ModulosControl.Oportunidades:
                    entidad_name = "Oportunidades";
                    break;
            }
            Text = "Pestañas personalizadas" + (!string.IsNullOrEmpty(entidad_name) ? " de " + entidad_name.ToLower() : "");

            CrearRejilla();
            cargarValores();
        }

        /// <summary>
        /// Values-by-id mode: the grid lists the values of campo for the id given as idRamo, and
        /// every write goes through ServicioRamos.
        /// </summary>
        public frmSeleccionarComboValores(String instancia, Int32 numEmpresa, Int32 idRamo, String campo) {
            InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.campo = campo;
            _entidad = idRamo;
            _esRamo = true;
            this.Text = "Valores Ramo";
            CrearRejilla();
            cargarValores();
        }

        public frmSeleccionarComboValores(String instancia, Int32 numEmpresa, String fileName)
            : this(instancia, numEmpresa, fileName, null, null) {
        }

        /// <summary>
        /// File mode: withFile makes DoAlta, DoBaja and Modificar edit the grid rows and rewrite
        /// the file instead of calling a table service.
        /// </summary>
        public frmSeleccionarComboValores(String instancia, Int32 numEmpresa, String fileName,
            List<String> lstValores, Int32? longitudMaxima = null ) {
            InitializeComponent();
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.withFile = true;
            this.fileName = fileName;
            this.longitudMaxima = longitudMaxima;
            CrearRejilla();
            cargarValores(fileName, lstValores);
        }

        /// <summary>
        /// Shortcut to the main constructor with no default values and only the type-filter options
        /// forwarded.
        /// </summary>
        public frmSeleccionarComboValores(String instancia, Int32 numEmpresa, String tabla, String campo,
            bool mostrarFiltroTipo = false, List<string> lstTipos = null, string textoFiltroTipo = "", string etiquetaTipo = "Tipo")
            : this(instancia, numEmpresa, tabla, campo, null, mostrarFiltroTipo: mostrarFiltroTipo, lstTipos: lstTipos, textoTipoFiltro: textoFiltroTipo, etiquetaTipo: etiquetaTipo) {
        }

        /// <summary>
        /// Main constructor for combo-value tables and client types; every option is stored before
        /// any loading, because CrearRejilla and cargarValores read these fields.
        /// </summary>
        public frmSeleccionarComboValores( String instancia, Int32 numEmpresa, String tabla, String campo, List<String> listaValoresPorDefecto,
            ServicioClientes.tipoCliente? tipoCliente = null, Boolean habilitarCheck = false , bool? mostrar2Campos = false, string etiquetaNombre = "", string etiquetaNombre2 = "",
            Modelo.Configuracion.Visualizacion.TipoCampo? campotipo = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO, Modelo.Configuracion.Visualizacion.TipoCampo? campotipo2 = Modelo.Configuracion.Visualizacion.TipoCampo.TEXTO,
            bool esPerso = false, String textoFormulario = "", String textoFormularioAlta = "Nuevo Valor", Int32? longitudMaxima = null,
            bool MostrarBotonSeleccionar = false, bool mostrarFiltroTipo = false, List<string> lstTipos = null, string textoTipoFiltro = "", 
            string etiquetaTipo = "Tipo", bool mostrarFiltroEstado = false, List<string> lstEstados = null, string textoEstadoFiltro = "", 
            bool habilitarFiltroTipo = true, bool añadirOpcionTodos = false, bool checkPestañaAuto = false, bool esOpor = false) {
            InitializeComponent();
            this.instancia = instancia;
            this.tabla = tabla;
            this.campo = campo;
            // Passing any tipoCliente switches the form into client-type mode.
            this.estiposcli = tipoCliente!=null;
            this.tipoCliente = (Int32?)tipoCliente;
            this.numEmpresa = numEmpresa;
            this.habilitarCheck = habilitarCheck;
            this.textoFormularioAlta = textoFormularioAlta;
            this.longitudMaxima = longitudMaxima;
            // Assigned through the property so the select button's visibility is set before
            // CrearRejilla decides whether to add the selection column.
            this.MostrarBotonSeleccionar = MostrarBotonSeleccionar; 
            this.mostrar2Campos = mostrar2Campos;
            this.etiquetaNombre = etiquetaNombre;
            this.etiquetaNombre2 = etiquetaNombre2;
            this.campotipo = campotipo;
            this.campotipo2 = campotipo2;
            this._esPerso = esPerso;
            this.mostrarFiltroTipo = mostrarFiltroTipo; 
            this.lstTipos = lstTipos;
            this.textoTipoFiltro = textoTipoFiltro;
            this.etiquetaTipo = etiquetaTipo;
            this.mostrarFiltroEstado = mostrarFiltroEstado;
            this.lstEstados = lstEstados;
            this.textoEstadoFiltro = textoEstadoFiltro;
            this.añadirOpcionTodos = añadirOpcionTodos;
            this.checkPestañaAuto = checkPestañaAuto;
            this.esOpor = esOpor;
            this.habilitarFiltroTipo = habilitarFiltroTipo;

            if (!String.IsNullOrEmpty(textoFormulario)) 
                this.Text = textoFormulario;
            // Defaults are written before the first load so they appear in the grid straight away.
            if (listaValoresPorDefecto != null && numEmpresa != 0 && !_esRamo)
                CrearValoresPorDefecto(listaValoresPorDefecto);
             

            // Order matters: columns must exist before data is bound. cargarValores runs while the
            // designer still hides the filter panel, so the first load is unfiltered;
            // AplicarFiltroTipo then shows the panel and fills the type combo, and the Load
            // handler applies the first filter.
            CrearRejilla();
            cargarValores();
            AplicarFiltroTipo();
            OpcionesVisualizacion();
        }

        /// <summary>
        /// Opciones de visualizacion: Configuracion de los combos
        /// </summary>
        private void OpcionesVisualizacion() {
            // Reads the shared alphabetical-order setting; with it on, the arrow buttons are
            // hidden because the stored order is not used for sorting.
            Boolean usarOrdenAlfabetico = AppContext.AppContext.configuracion.bUsarOrdenAlfabeticoCombos;

            if (usarOrdenAlfabetico) {
                mnuOrdenAlfabetico.Checked = true;
                pnlFlechas.Visible = false;
            }
            else { mnuOrdenPersonalizado.Checked = true; }

            // The configuration panel appears only for sources whose order the arrows can change.
            if (permiteOrdenar) {
                pnlConfiguracion.Visible = true;
                pnlSuperior.Visible = true;
            }

            #region cambiar botonera arriba
            // When the buttons belong at the top, the arrows take a grey background and
            // CrearBotoneraSuperior moves the action buttons into pnlSuperior next to
            // pnlConfiguracion, with pnlBotonera passed along.
            if (AppContext.AppContext.BotoneraArriba) {
                pnlSuperior.Visible = true;

                btnSubir.BackColor = AuxMNStyle.GrisBorde2;
                btnBajar.BackColor = btnSubirTodo.BackColor = btnBajarTodo.BackColor = btnSubir.BackColor;

                AuxMNStyle.CrearBotoneraSuperior(pnlSuperior, new Control[] { btnAlta, btnBaja, btnModificar, btnSeleccionar, btnSalir }, pnlConfiguracion, false, this, new Panel[] { pnlBotonera });
            }
            #endregion
        }
        private bool esEstadoCurso {  get => campo == "estadocurso"; }
        /// <summary>
        /// True only for estadocurso values while the state-by-type setting is on; that changes
        /// loading, the stored type code and the "bloqueado" flag.
        /// </summary>
        private bool EstadoCursoPorTipo { get => esEstadoCurso && AppContext.AppContext.configuracion.bEstadoCursoPorTipo; }
        private bool EsComboEtapaTarea { get => EsComboEtapa && tabla == "oporcliserv"; }
        private bool EsComboEtapa { get => campo == CAMPO_ETAPA; }
        /// <summary>
        /// Reordering is offered only for plain combo values; tabs, values by id, client types and
        /// states by type are loaded without the orden column that the arrows rewrite.
        /// </summary>
        private bool permiteOrdenar {
            get { return (!_esPerso && !_esRamo && !estiposcli && !EstadoCursoPorTipo); }
        }

        /// <summary>
        /// Set by CargarValores from CargarDatos and bound as the grid's data source.
        /// </summary>
        public DataTable Datos { get; set; }
        [Obsolete("Usar getElementoGrid en su lugar")]
        public object ElementoSeleccionado {
            get {
                // Returns -1 when no row is selected or no key column is known; otherwise the key
                // cell of the first selected row.
                if (this.dgvValores.SelectedRows.Count == 0 || string.IsNullOrEmpty(ClavePrincipal)) return -1;
                return ((DataRowView)this.dgvValores.SelectedRows[0].DataBoundItem).Row[ClavePrincipal];
            }
        }

        /// <summary>
        /// With no key given, reads the ClavePrincipal column, which CrearListadoColumnas sets to
        /// "id".
        /// </summary>
        public T getElementoGrid<T>(String key = "") {
            if (string.IsNullOrEmpty(key)) key = ClavePrincipal;
            return dgvValores.getCellValue<T>(key);
        }

        /// <summary>
        /// Scans the rows in order and returns the column value from the first row whose key equals
        /// id, or default(T) when none matches.
        /// </summary>
        public T getElementoGridById<T>(int id, string key) {
            foreach (DataGridViewRow fila in dgvValores.Rows) {
                if (dgvValores.getCellValue<int>(ClavePrincipal, fila.Index) == id) return dgvValores.getCellValue<T>(key, fila.Index);
            }
            return default(T);
        }

        public string ClavePrincipal { get; set; }

        /// <summary>
        /// Handed to the grid as its main column name in CrearRejilla, so it must be set before the
        /// grid is built.
        /// </summary>
        public string columnMain { get; set; } = "valor";

        private List<string> ListaTipos { get => esEstadoCurso ? cacheTipo.Values.ToList() : lstTipos; }

        public object ObjectSeleccionado = null;
        /// <summary>
        /// CargarValores(true) reselects the row whose id equals this value when it is above zero.
        /// </summary>
        public int idSeleccionado = -1;
        /// <summary>
        /// Set to true by each action button before the action runs, and by Modificar from the
        /// personalized-tab windows.
        /// </summary>
        [DefaultValue(false)]
        public bool modificado = false;

        /// <summary>
        /// -1 when nothing is selected; Subir and Bajar derive neighbour indexes from it.
        /// </summary>
        private int IndexSeleccionado {
            get { if (dgvValores.SelectedRows.Count == 0) return -1; return dgvValores.SelectedRows[0].Index; }
        }

        public bool _MostrarBotonSeleccionar = false;
        [DefaultValue(false)]
        public bool MostrarBotonSeleccionar {
            get {
                return this._MostrarBotonSeleccionar;
            }
            set {
                if (this._MostrarBotonSeleccionar != value) {
                    this._MostrarBotonSeleccionar = value;
                    this.btnSeleccionar.Visible = value;
                }
            }
        }

        /// <summary>
        /// Set only by the file constructor.
        /// </summary>
        Boolean withFile = false;
        /// <summary>
        /// Si no se ha inicializado antes la rejilla, ésta se inicializará
        /// </summary>
        public void CrearRejilla() {
            // ClaveRegistro is the form's own setting; when it is not empty the grid stores its
            // columns under that key, allows them to be hidden, and applies the saved column
            // order.
            if (rejillaInicializada) return;

            List<IColumnaGrid> columnas = CrearListadoColumnas();
            dgvValores.añadirColumnas(columnas);
            dgvValores.NombreColumnaPrincipal = columnMain;
            dgvValores.AutoAdjustColumnsWidthToGridWidth = true;
            if (!String.IsNullOrEmpty(ClaveRegistro)) {
                dgvValores.ClaveRegistro = ClaveRegistro;
                dgvValores.ColumnasPersonalizables = GarraNix.ePersonalizacionColumnas.Ocultar;
                dgvValores.ReordenarColumnasRegistro();
            }
            rejillaInicializada = true;
        }

        /// <summary>
        /// Carga los datos en el datagridview del búsquedas
        /// </summary>
        public void CargarValores(bool mantenerFilaSeleccionada = false) {
            // Reloads rows through the overridable CargarDatos and rebinds them; reselection needs
            // mantenerFilaSeleccionada and an idSeleccionado above zero.
            Datos = CargarDatos();
            dgvValores.DataSource = Datos;
            if (mantenerFilaSeleccionada && idSeleccionado > 0) dgvValores.SeleccionarFila("id", idSeleccionado);
        }


        /// <summary>
        /// Selecciona el elemento actual en la ventana.
        /// </summary>
        private void Seleccion() {
            // Does nothing when the key cell reads -1; otherwise stores the overridable
            // Seleccionar result and closes the dialog with OK.
            if (getElementoGrid<int>() == -1) return;

            ObjectSeleccionado = Seleccionar();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Método para inciar el filtrado en el caso de que estén habilitados
        /// </summary>
        private void AplicarFiltroTipo() {
            // The first assignment is overwritten at once, so the panel ends up visible only when
            // habilitarFiltroTipo is true. The menu check follows the panel, and the filters are
            // re-initialised on every call, including after each add, delete and edit.
            if (mostrarFiltroTipo) {
                pnlFiltro.Visible = true;
                pnlFiltro.Visible = habilitarFiltroTipo; //si el filtro no está habilitado (x defecto sí) 
                mnuBuscador.Checked = habilitarFiltroTipo;
                InicializarFiltros();
            }
        }


        //Se busca la clave y se le pone al objeto
        void CargarEstadoMatricula(combovaloresusu objValor, string tipo) {
            if (tipo!="Todos") {
                if (cacheTipo.Values.Contains(tipo ?? "")) objValor.tipo= cacheTipo.FirstOrDefault(x => x.Value == (tipo ?? "")).Key.ToString();
            }            
            else objValor.tipo = null;
        }

        /// <summary>
        /// Returns the ids of shared "oporcliserv" rows whose campo is the etapa field and whose
        /// tipo equals the given name; DoBaja calls it before those rows are deleted.
        /// </summary>
        private List<Int32> ObtenerEtapasPorTipo(string tipo) {
            DataTable dt = ServicioComun.obtenerDatosComboValores(instancia, "oporcliserv");
            return dt.AsEnumerable().Where(r => r.Field<string>("campo") == CAMPO_ETAPA && r.Field<string>("tipo") == tipo).Select(r => r.Field<Int32>("id")).ToList();
        }

        /// <summary>
        /// Saves the order setting for the form's company, or the application's company when
        /// numEmpresa is zero, mirrors it in memory, and reloads so the grid uses the new order at
        /// once.
        /// </summary>
        private void cambiarConfigCombos(bool alfabetico) {
            pnlFlechas.Visible = !alfabetico;
            mnuOrdenAlfabetico.Checked = alfabetico;
            mnuOrdenPersonalizado.Checked = !alfabetico;

            ServicioComun.actualizarConfigVisualizacion(instancia, numEmpresa > 0 ? numEmpresa : AppContext.AppContext.numEmpresa, alfabetico, "bUsarOrdenAlfabeticoCombos");
            AppContext.AppContext.configuracion.setValorConfigVisualizacion("bUsarOrdenAlfabeticoCombos", alfabetico);
            MessageBoxHelper.ShowInfo("Es posible que algunos cambios no se apliquen hasta que se vuelva a abrir el módulo.");
            cargarValores();
        }

        private ComunDaoSqlServer.OrdenCombovaloresDTO getElemento (int index) {
            // Returns null for indexes out of range, which is how moving past the first or last
            // row becomes a no-op.
            if (index < 0 || index >= dgvValores.Rows.Count) return null;
            DataRow dr = ((DataRowView)dgvValores.Rows[index]?.DataBoundItem)?.Row;
            if (dr == null) return null;
            ComunDaoSqlServer.OrdenCombovaloresDTO orden = new ComunDaoSqlServer.OrdenCombovaloresDTO();
            // Reads id and orden as text and parses them, so the bound table must carry numeric
            // values in both columns.
            orden.id = int.Parse((dr["id"]).ToString());
            orden.orden = int.Parse((dr["orden"]).ToString());

            return orden;
        }

        /// <summary>
        /// Swaps the orden values of two rows and saves both. For example, selected row orden 4 and
        /// row above orden 3 end as 3 and 4. It then reloads and reselects the moved row by id,
        /// which follows it to its new place.
        /// </summary>
        private void Intercambiar(int indexA, int indexB) {
            ComunDaoSqlServer.OrdenCombovaloresDTO a = getElemento(indexA);
            ComunDaoSqlServer.OrdenCombovaloresDTO b = getElemento(indexB);
            if (a == null || b == null) return;
            int aux = a.orden;
            a.orden = b.orden;
            b.orden = aux;
            ServicioComun.actualizarOrdenCombovalores(instancia, numEmpresa, a);
            ServicioComun.actualizarOrdenCombovalores(instancia, numEmpresa, b);
            cargarValores();
            dgvValores.SeleccionarFila("id", a.id);
        }

        private void Subir() {
            Intercambiar(IndexSeleccionado, IndexSeleccionado - 1);
        }
        private void Bajar() {
            Intercambiar(IndexSeleccionado, IndexSeleccionado + 1);
        }

        /// <summary>
        /// Gives the selected row an orden one below the first row's, so it sorts first after the
        /// reload; if the first row has orden 1, the selected row gets 0. Only the moved row is
        /// written.
        /// </summary>
        private void SubirTodo() {
            ComunDaoSqlServer.OrdenCombovaloresDTO first = getElemento(0);
            ComunDaoSqlServer.OrdenCombovaloresDTO b = getElemento(IndexSeleccionado);
            if (first == null || b == null || first == b) return;
            b.orden = first.orden - 1;
            ServicioComun.actualizarOrdenCombovalores(instancia, numEmpresa, b);
            cargarValores();
            dgvValores.SeleccionarFila("id", b.id);
        }
        
        /// <summary>
        /// Mirror of SubirTodo: the selected row gets the last row's orden plus one, so it sorts
        /// last.
        /// </summary>
        private void BajarTodo() {
            ComunDaoSqlServer.OrdenCombovaloresDTO last = getElemento(dgvValores.Rows.Count-1);
            ComunDaoSqlServer.OrdenCombovaloresDTO b = getElemento(IndexSeleccionado);
            if (last == null || b == null || last == b) return;
            b.orden = last.orden + 1;
            ServicioComun.actualizarOrdenCombovalores(instancia, numEmpresa, b);
            cargarValores();
            dgvValores.SeleccionarFila("id", b.id);
        }

        /// <summary>
        /// Shows the create dialog and runs DoAlta only on OK; DoAlta itself returns false on every
        /// path, so btnAlta_Click's extra reload runs only when an override returns true.
        /// </summary>
        public virtual Boolean Altas() {
            frmNombre f = GetFormAlta();
            var res = f.ShowDialog() == DialogResult.OK;
            
            return res? DoAlta(f) : false;
        }

        protected virtual frmNombre GetFormAlta() {
            string _tipoI = añadirOpcionTodos ? "Todos" : textoTipoFiltro;
            string _etiequetaCheck = EsComboEtapaTarea ? "Medir Tiempo" : null;
            // The check input appears for caller-enabled checks or for etapa tasks, which label it
            // "Medir Tiempo".
            var _hayCheck = habilitarCheck || EsComboEtapaTarea;
            return new frmNombre(
                textoFormularioAlta, 
                "Valor", 
                "", 
                0, 
                _hayCheck, 
                longitudMaxima,  
                false,
                mostrar2Campos, 
                etiquetaNombre, 
                etiquetaNombre2, 
                "", 
                campotipo, 
                campotipo2, 
                mostrarFiltroTipo, 
                ListaTipos, 
                _tipoI, 
                etiquetaTipo, 
                mostrarFiltroEstado, 
                lstEstados, 
                textoEstadoFiltro, 
                checkPestañaAuto, 
                _etiequetaCheck,
                EsComboEtapa,
                null);
        }
        /// <summary>
        /// Writes the new value to the store chosen by the mode flags. A new personalized tab opens
        /// straight into Modificar with its new id. Fixed values are refused. File, client-type,
        /// per-company and shared modes each save differently, then the grid is reloaded and the
        /// filter reapplied.
        /// </summary>
        public virtual Boolean DoAlta(frmNombre frm) {
            Int32 nId = -1;
            String nombre = "";
            String tipo = "";
            String estado = "";
            // Añadir fila en combovaloresusu
            if (_esPerso) {
                nId = ServicioPerso.CrearPestana(instancia, numEmpresa, frm.Nombre, _entidad, _modulo, _tipoEntidadPersoPestaña);
                // Modificar is called with the new id, which marks the window as new, so field
                // generation still runs even if the configuration window is cancelled.
                if (nId > 0)
                    Modificar(nId);
                return false;
            }
            else if (_esRamo) {
                ServicioRamos.crearComboValoresRamos(instancia, _entidad, campo, frm.Nombre);
            }
            else {
                if ( esValorFijo(frm.Nombre)) {
                    MessageBox.Show(MENSAJE_VALORES_INCORRECTOS_ALTA, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                // Type and state are taken only for single-field values; for two fields the name
                // becomes "De 01/01 a 31/01" for dates, or "A - B" otherwise.
                if ( !mostrar2Campos.Value ) {
                    nombre = frm.Nombre;
                    if (mostrarFiltroTipo) tipo = frm.Tipo;
                    if (mostrarFiltroEstado) estado = frm.Estado;
                }
                else {
                    if ( campotipo == Modelo.Configuracion.Visualizacion.TipoCampo.FECHA){
                        nombre = "De " + frm.Nombre + " a " + frm.Nombre2;
                    }
                    else {
                        nombre = frm.Nombre + CAMPO_SEPARADOR + frm.Nombre2;
                    }
                }

                // The row is added to the grid first because ActualizaValoresFicheroParametr
                // rebuilds the file from the grid rows; reloading from the file then shows what
                // was saved.
                if (withFile) {
                    dgvValores.Rows.Add(new String[] { "", nombre });
                    ActualizaValoresFicheroParametr();
                    cargarValores(fileName);
                    return false;
                }

                // A false result from crearContadorTiposCliente means the name already exists, and
                // nothing else is written. Otherwise the value is also added to the per-company
                // table when there is a company.
                if (estiposcli) {
                    if (!ServicioClientes.crearContadorTiposCliente( instancia, numEmpresa, tabla, nombre)) {
                        MessageBox.Show("Ya existe un tipo de con este nombre, no se pueden crear tipos con el mismo nombre.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
                if (numEmpresa > 0) {
                    combovaloresusu elemento = new combovaloresusu();

                    elemento.tabla = tabla;
                    elemento.campo = campo;
                    elemento.valor = nombre;
                    // States by type store the check as "bloqueado" (Check 1 gives true) and the
                    // type as its code through CargarEstadoMatricula.
                    if (EstadoCursoPorTipo) {
                        elemento.bloqueado = frm?.Check == 1 ? true : false;
                        CargarEstadoMatricula(elemento, tipo);
                    }
                    ServicioComun.crearComboValoresUsu(instancia, numEmpresa, elemento);
                }
                else {
                    combovalores elemento = new combovalores();
                    elemento.tabla = tabla;
                    elemento.campo = campo;
                    elemento.valor = nombre;
                    elemento.selec2 = frm.Check;
                    elemento.tipo = tipo;
                    elemento.estado = estado;
                    // For etapa tasks the check is stored as mideTiempo, and the etapa SQL file is
                    // regenerated after the insert with no id list.
                    if (EsComboEtapaTarea)
                        elemento.mideTiempo = (short?)frm.Check;

                    ServicioComun.crearComboValores(instancia, elemento);
                    if (EsComboEtapaTarea)
                        ServicioHistorialEtapa.GenerarFicheroSQL(instancia, numEmpresa, null);
                }
            }
            // Every non-tab, non-file path ends here, so caches, grid rows and filter reflect the
            // write.
            LimpiarCache(tabla);
            cargarValores();
            AplicarFiltroTipo();
            return false;
        }

        public virtual Boolean Bajas() {
            return DoBaja();
        }

        /// <summary>
        /// Runs its checks in order: the value is not fixed, then not in use, then the user
        /// confirms. Only after that does it delete through the store for the current mode.
        /// </summary>
        public virtual Boolean DoBaja(bool preguntarConfirmacion = true) {
            Int32 nId = -1;
            if (dgvValores.SelectedRows.Count == 0) return false;
            // The value sits after the id column, and one column further when the selection
            // checkbox column is present, because CrearListadoColumnas adds that column first.
            String nombre = dgvValores.SelectedRows[0].Cells[MostrarBotonSeleccionar ? 2 : 1].Value.ToString();
            if (esValorFijo(nombre)) {
                MessageBox.Show(MENSAJE_VALORES_INCORRECTOS, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (!permitirEliminarModificar(nombre, "Eliminar")) {
                MessageBox.Show(MENSAJE_VALORES_UTILIZADOS, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (preguntarConfirmacion && !MessageBoxHelper.Confirm("¿Deseas eliminar el registro seleccionado?")) return false;

            if (_esPerso) {
                // A tab that still holds fields is refused before EliminarPestana is called.
                nId = (int)((DataRowView)dgvValores.SelectedRows[0].DataBoundItem).Row["id"];
                if (ServicioPerso.TieneCamposAsociados(instancia, nId)) { 
                    MessageBox.Show("No se puede eliminar la pestaña porque contiene campos creados.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                ServicioPerso.EliminarPestana(instancia,numEmpresa, nId, (int)_modulo);
            }
            else if (_esRamo) {
                nId = (int)((DataRowView)dgvValores.SelectedRows[0].DataBoundItem).Row["id"];
                ServicioRamos.eliminarComboValoresRamos(instancia, nId);
            }
            else {
                // Removes the grid row first so the rewritten file no longer contains the value,
                // then reloads from the file.
                if (withFile) {
                    dgvValores.Rows.RemoveAt(dgvValores.SelectedRows[0].Index);
                    ActualizaValoresFicheroParametr();
                    cargarValores(fileName);
                    return false;
                }

                // A client type linked to any record is refused; otherwise both its counter and
                // its per-company rows with campo TipoFichero and that value are removed.
                if (estiposcli && numEmpresa > 0) {
                    if (ServicioClientes.estaContadorTiposClienteAsociado(instancia, numEmpresa, tabla, nombre)) {
                        MessageBox.Show("No se puede eliminar este tipo de cliente porque esta asociado a alguna ficha.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    ServicioClientes.eliminarContadorTiposCliente( instancia, numEmpresa, tabla, nombre);
                    ServicioComun.limpiarCombovaloresUsu(instancia, numEmpresa, tabla, COMBOVALORES_CAMPO, nombre);
                }
                else {
                    if (numEmpresa > 0) {
                        nId = (int)((DataRowView)dgvValores.SelectedRows[0].DataBoundItem).Row["id"];
                        ServicioComun.eliminarCombovaloresUsu(instancia, numEmpresa, nId);
                    }
                    else {
                        nId = (int)((DataRowView)dgvValores.SelectedRows[0].DataBoundItem).Row["id"];
                        ServicioComun.eliminarCombovalores(instancia, nId);
                        List<Int32> ids = new List<Int32>();
                        ids.Add(nId);
                        // Deleting an opportunity type also deletes its etapas. Their ids are
                        // collected first because the rows are gone afterwards, and they are used
                        // to regenerate the etapa SQL file when the table is "oporcliserv" and any
                        // existed.
                        if (esOpor && campo == "tipo") {
                            List<Int32> etapas = ObtenerEtapasPorTipo(nombre);
                            ServicioComun.eliminarEtapaPorTipo(instancia, nombre, tabla);
                            if (tabla == "oporcliserv" && etapas.Count > 0)
                                ServicioHistorialEtapa.GenerarFicheroSQL(instancia, numEmpresa, etapas);
                        }
                        // Deleting an etapa task regenerates the etapa SQL file for just the
                        // deleted id.
                        if (EsComboEtapaTarea)
                            ServicioHistorialEtapa.GenerarFicheroSQL(instancia, numEmpresa, ids);
                    }
                }
            }
            LimpiarCache(tabla);
            cargarValores();
            AplicarFiltroTipo();
            return false;
        }

        /// <summary>
        /// An nId of -1 means edit the selected row. Any other value comes from DoAlta for a tab
        /// just created, which marks the window as new: a cancelled dialog then does not abort, and
        /// field generation uses the plain tab kind.
        /// </summary>
        public virtual Boolean Modificar(Int32 nId = -1) {
            if (nId == -1 && this.dgvValores.SelectedRows.Count == 0) return false;

            String nombre_nuevo = "";
            frmNombre f;
            if (_esPerso) {
                bool ventanaNueva = false;
                if (nId == -1)  nId = (int)((DataRowView)dgvValores.SelectedRows[0].DataBoundItem).Row["id"]; else ventanaNueva = true;
                
                // Key-date tabs open FrmConfigFechasClave with the company context, and return
                // false unless nId, codigo and operador are all set. Other tabs open
                // FrmConfigPerso.
                if (!ventanaNueva && esPestañaFechaClave()) {
                    if (nId > 0 && codigo > 0 && operador != null) {
                        var contextoUsuario = AppContext.AppContext.GetContextoEmpresa(numEmpresa);

                        FrmConfigFechasClave frmfecha = new FrmConfigFechasClave(contextoUsuario, nId, codigo, _modulo);
                        if (frmfecha.ShowDialog() != DialogResult.OK && !ventanaNueva) return false;

                        modificado = frmfecha.modificado;
                    }
                    else { return false; }
                  
                }
                else {
                    FrmConfigPerso frmPerso = new FrmConfigPerso(instancia, numEmpresa, nId);
                    if (frmPerso.ShowDialog() != DialogResult.OK && !ventanaNueva) return false;

                    modificado = frmPerso.modificado;
                }
                // Field definitions are regenerated only when the configuration window reports
                // changes. For an existing tab, the kind is taken from the selected row.
                if (modificado) {
                    if (!ventanaNueva && esPestañaFechaClave()) {
                        ServicioPerso.GenerarPersoCamposSQL(instancia, numEmpresa, _modulo, (ServicioPerso.PersoEntidades)_entidad, ServicioPerso.TipoPestañaPerso.PESTANAFECHACLAVE);
                    }
                    else { 
                        if (!ventanaNueva && esPestañaTipo(ServicioPerso.TipoPestañaPerso.PESTANATIPO)) ServicioPerso.GenerarPersoCamposSQL(instancia, numEmpresa, _modulo, (ServicioPerso.PersoEntidades)_entidad, ServicioPerso.TipoPestañaPerso.PESTANATIPO);
                        else 
                        {
                            ServicioPerso.GenerarPersoCamposSQL(instancia, numEmpresa, _modulo, (ServicioPerso.PersoEntidades)_entidad, ServicioPerso.TipoPestañaPerso.PESTANA);
                        }
                    }
                }
                
            }
            else {
                if (_esRamo) {
                    nId = (int)((DataRowView)dgvValores.SelectedRows[0].DataBoundItem).Row["id"];
                    String nombre = (String)((DataRowView)dgvValores.SelectedRows[0].DataBoundItem).Row["valor"];
                    f = new frmNombre(textoFormularioAlta, "Valor", nombre);
                    if (f.ShowDialog() != DialogResult.OK) return false;
                    ServicioRamos.actualizarComboValoresRamos(instancia, nId, f.Nombre);
                }
                else {
                    Object row = null;
                    String nombre = "";
                    int? nActivo = 0;
                    string estado = "";
                    string tipo = "";
                    string tipo_nuevo = "";
                    string estado_nuevo = "";
                    bool crearPestaña = false;


                    // Client types need only the id, tabla and the TipoFichero campo; the row
                    // object is built locally, without reading the stored record.
                    if (estiposcli) {

                        nId = (int)((DataRowView)dgvValores.SelectedRows[0].DataBoundItem).Row["id"];
                        nombre = (String)((DataRowView)dgvValores.SelectedRows[0].DataBoundItem).Row["valor"];
                        if (numEmpresa > 0) {
                            row = new combovaloresusu();
                            ((combovaloresusu)row).id = nId;
                            ((combovaloresusu)row).tabla = tabla;
                            ((combovaloresusu)row).campo = COMBOVALORES_CAMPO;
                        }
                        else {
                            row = new combovalores();
                            ((combovalores)row).id = nId;
                            ((combovalores)row).tabla = tabla;
                            ((combovalores)row).campo = COMBOVALORES_CAMPO;
                        }

                    }
                    else {
                        if (withFile) {
                            nombre = dgvValores.SelectedRows[0].Cells[1].Value.ToString();
                        }
                        else {
                            // Per-company rows are read from the store by id; the displayed value
                            // replaces the stored one. For estadocurso, the "bloqueado" cell
                            // becomes 1 or 0, and an empty cell keeps 0.
                            if (numEmpresa > 0) {
                                combovaloresusu elemento = new combovaloresusu();
                                elemento = ServicioComun.buscarCombovaloresUsu(instancia,numEmpresa, (int)((DataRowView)dgvValores.SelectedRows[0].DataBoundItem).Row["id"]);
                                elemento.valor = (String)((DataRowView)dgvValores.SelectedRows[0].DataBoundItem).Row["valor"];
                                row = elemento;
                                nombre = elemento.valor;
                                if (esEstadoCurso) {
                                    tipo = elemento.tipo;
                                    var value = ((DataRowView)dgvValores.SelectedRows[0].DataBoundItem).Row["bloqueado"];
                                    if (!string.IsNullOrEmpty(value.ToString())) {
                                        var x = (bool?)value;
                                        nActivo = (x.HasValue ? x.Value : false) ? 1 : 0;
                                    }
                                }
                            }
                            else {
                                // Shared rows also bring their type and state. With the check
                                // enabled, the "selec2" cell supplies the check value when not
                                // empty.
                                combovalores elemento = new combovalores();
                                elemento = ServicioComun.buscarCombovalores(instancia, (int)((DataRowView)dgvValores.SelectedRows[0].DataBoundItem).Row["id"]);
                                elemento.valor = (String)((DataRowView)dgvValores.SelectedRows[0].DataBoundItem).Row["valor"];
                                row = elemento;
                                nombre = elemento.valor;
                                tipo = elemento.tipo;
                                estado = elemento.estado;
                                if (MostrarCheck) {
                                    var mn = ((DataRowView)dgvValores.SelectedRows[0].DataBoundItem).Row["selec2"];
                                    if (!string.IsNullOrEmpty(mn.ToString()))
                                        nActivo = (int)mn;
                                }
                            }
                        }
                    }

                    // When the form manages automatic tabs, the check shows the row's
                    // pestañaDinamica flag instead.
                    if (checkPestañaAuto)
                        nActivo = Convert.ToInt16(((DataRowView)dgvValores.SelectedRows[0].DataBoundItem).Row["pestañaDinamica"]);

                    #region Modificar combovalores
                    // Splits the stored text back into the dialog's two inputs: "De 01/01 a 31/01"
                    // gives "01/01" and "31/01", and "A - B" gives "A" and "B". Text without the
                    // separator goes whole into the first input.
                    String nombre_antiguo = "";
                    String nombre2_antiguo = "";
                    if (!mostrar2Campos.Value) nombre_antiguo = nombre;
                    else {
                        if (campotipo == Modelo.Configuracion.Visualizacion.TipoCampo.FECHA) {
                            string[] valores = nombre.Replace("De ", "").Split(new string[] { " a " }, StringSplitOptions.None);
                            if (valores.Count() > 1) {
                                nombre_antiguo = valores[0];
                                nombre2_antiguo = valores[1];
                            }
                            else nombre_antiguo = nombre;

                        }
                        else {
                            string[] valores = nombre.Split(new string[] { CAMPO_SEPARADOR }, StringSplitOptions.None);
                            if (valores.Count() > 1) {
                                nombre_antiguo = valores[0];
                                nombre2_antiguo = valores[1];
                            }
                            else nombre_antiguo = nombre;
                        }
                    }

                    // Fixed or in-use values are passed to the dialog with editing not allowed,
                    // instead of being refused before it opens.
                    var noPermitirEditar = (!permitirEliminarModificar(nombre, "Editar")||esValorFijo(nombre));
                    var _etiqCheck = EsComboEtapaTarea ? "Medir Tiempo" : null;
                    var _hayCheck = MostrarCheck || checkPestañaAuto || EsComboEtapaTarea;
                    DataRow dr = ((DataRowView)dgvValores.SelectedRows[0].DataBoundItem)?.Row;
                    int? _valCheck = nActivo ?? 0;
                    // Etapa tasks show the stored mideTiempo in the check rather than nActivo.
                    if (EsComboEtapaTarea)
                        _valCheck = dr?.Field<short?>("mideTiempo");
                    int? color = null;
                    // Only a positive integer color string is passed to the dialog; an empty,
                    // non-numeric or zero value leaves color null.
                    if (EsComboEtapa) {
                        var clr = dr?.Field<string>("color");
                        if (!string.IsNullOrWhiteSpace(clr) && int.TryParse(clr, out var colorInt) && colorInt > 0)
                            color = colorInt;
                    }
                    f = new frmNombre(textoFormularioAlta, "Valor", nombre_antiguo, _valCheck, _hayCheck, longitudMaxima, noPermitirEditar, mostrar2Campos, etiquetaNombre, etiquetaNombre2, nombre2_antiguo, campotipo, campotipo2, mostrarFiltroTipo, ListaTipos, tipo, etiquetaTipo, mostrarFiltroEstado, lstEstados, estado, checkPestañaAuto, _etiqCheck, EsComboEtapa, color);
                    if (f.ShowDialog() != DialogResult.OK) {
                        return false;
                    }
                    //Se obtiene el nuevo valor del combo:
                    if (!mostrar2Campos.Value) { 
                        nombre_nuevo = f.Nombre;
                        if (mostrarFiltroTipo) tipo_nuevo = f.Tipo;
                        if (mostrarFiltroEstado) estado_nuevo = f.Estado;
                    }
                    else {
                        if ( campotipo == Modelo.Configuracion.Visualizacion.TipoCampo.FECHA){
                            nombre_nuevo = "De " + f.Nombre + " a " + f.Nombre2;
                        }
                        else {
                            nombre_nuevo = f.Nombre + CAMPO_SEPARADOR + f.Nombre2;
                        }
                    }
                    

                  #endregion

                    // Overwrites the grid cell first so the rewritten file holds the new text,
                    // then reloads from the file.
                    if (withFile) {
                        dgvValores.SelectedRows[0].Cells[1].Value = nombre_nuevo;
                        ActualizaValoresFicheroParametr();
                        cargarValores(fileName);
                        return false;
                    }

                    // Renames the client-type counters from the old name to the new one before the
                    // value row itself is updated below.
                    if (estiposcli) {
                        ServicioClientes.modificarNombreContadoresTiposCliente( instancia, numEmpresa, tabla, nombre_nuevo, nombre);
                    }
                    if (checkPestañaAuto) {
                        crearPestaña = Convert.ToBoolean(f.Check);
                    }
                    // Per-company rows update only the value, plus the blocked flag and type code
                    // for states by type. Shared rows also get the dynamic-tab flag, check, type,
                    // state, mideTiempo for etapa tasks, and color as text for etapas.
                    if (numEmpresa > 0) {
                        ((combovaloresusu)row).valor = nombre_nuevo;
                        if (EstadoCursoPorTipo) {
                            ((combovaloresusu)row).bloqueado = f?.Check == 1 ? true : false;
                            CargarEstadoMatricula((combovaloresusu)row, tipo_nuevo);
                        }
                        ServicioComun.actualizarCombovaloresUsu(instancia,numEmpresa, (combovaloresusu)row);
                    }
                    else {
                        ((combovalores)row).valor = nombre_nuevo;
                        ((combovalores)row).pestañaDinamica = Convert.ToInt16(crearPestaña);
                        ((combovalores)row).selec2 = f.Check;
                        ((combovalores)row).tipo = tipo_nuevo;
                        ((combovalores)row).estado = estado_nuevo;
                        if (EsComboEtapaTarea)
                            ((combovalores)row).mideTiempo = (short?)f.Check;
                        if (EsComboEtapa)
                            ((combovalores)row).color = f.Color?.ToString();
                        ServicioComun.actualizarCombovalores(instancia, (combovalores)row);
                        if (EsComboEtapaTarea)
                            ServicioHistorialEtapa.GenerarFicheroSQL(instancia, numEmpresa, null);
                    }
                }
            }
            // All non-tab, non-file edits end here with the same cache clear, reload and filter
            // pass as DoAlta.
            LimpiarCache(tabla);
            cargarValores();
            AplicarFiltroTipo();
            return false;
        }

        /// <summary>
        /// Overridden by derived forms to return the chosen object; Seleccion stores whatever it
        /// returns in ObjectSeleccionado.
        /// </summary>
        public virtual Object Seleccionar() {
            return null;
        }

        /// <summary>
        /// The "Ocupa Plaza" check applies only to estadocurso values in plain combo mode with
        /// checks enabled and automatic tabs off.
        /// </summary>
        private bool MostrarCheck { get => habilitarCheck && !_esPerso && !_esRamo && !checkPestañaAuto && esEstadoCurso; }

        /// <summary>
        /// Column order is relied on elsewhere: the optional selection checkbox comes first, then
        /// id, then the value ("valor", or "etiqueta" for tabs), so DoBaja reads the value at index
        /// 1 or 2.
        /// </summary>
        public virtual List<IColumnaGrid> CrearListadoColumnas() {
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            if (MostrarBotonSeleccionar) {
                columnas.Add(new ColumnaGridCheckBox("", COLUMNA_SELECCION_MULTIPLE, 35, true, true, true, true));
            }
            columnas.Add(new ColumnaGridTexto("", "id", 75, false));
            ClavePrincipal = "id";
            if (!_esPerso) columnas.Add(new ColumnaGridTexto((!string.IsNullOrWhiteSpace(etiquetaNombre) ? etiquetaNombre : "Valor"), "valor", 75));
            if (_esPerso) columnas.Add(new ColumnaGridTexto("Nombre", "etiqueta", 75));
            if (checkPestañaAuto) columnas.Add(new ColumnaGridCheckBox("Crear pestaña", "pestañaDinamica", 100, true));
            if (mostrarFiltroTipo) columnas.Add(new ColumnaGridTexto(etiquetaTipo, "tipo", 75));
            if (mostrarFiltroEstado) columnas.Add(new ColumnaGridTexto("Estado", "estado", 75));
            if (MostrarCheck) {
                // With states filtered by type the check is stored as "bloqueado"; otherwise as
                // "selec2".
                columnaCheck = mostrarFiltroTipo && EstadoCursoPorTipo ? "bloqueado" : "selec2";
                columnas.Add(new ColumnaGridTexto("Ocupa Plaza", columnaCheck, 100));
            }
            if (EsComboEtapaTarea)
                columnas.Add(new ColumnaGridCheckBox("Medir Tiempo", "mideTiempo", 80, true, false, true, true, false));
            if (EsComboEtapa)
                columnas.Add(new ColumnaGridImagen("Color", "color", 40, true, ColumnaGridImagen.DelegadoColumnaCirculoColor));
            return columnas;
        }

        /// <summary>
        /// Carga los datos del datagridview de búsquedas con generales
        /// </summary>
        public virtual DataTable CargarDatos() {
            // Derived forms override this to supply rows for CargarValores; the base version
            // yields an empty table.
            return new DataTable();
        }

        /// <summary>
        /// modificado is set before the action runs, so it stays true even if the user cancels.
        /// </summary>
        private void btnAlta_Click(object sender, EventArgs e) {
            this.modificado = true;
            if (!Altas()) return;
            if (ventanaHeradada) this.CargarValores(true);
        }

        private void btnBaja_Click(object sender, EventArgs e) {
            modificado = true;
            if (!Bajas()) return;
            if (ventanaHeradada) this.CargarValores(false);
        }

        private void btnModificar_Click(object sender, EventArgs e) {
            modificado = true;
            if (!Modificar()) return;
            if (ventanaHeradada) this.CargarValores(true);
        }

        private void btnSeleccionar_Click(object sender, EventArgs e) {
            this.Seleccion();
        }

        private void btnSalir_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Renders the check column as "Sí" only when the cell converts to 1, and "No" otherwise,
        /// including empty. For states by type, the numeric type code is turned into its name from
        /// cacheTipo, or fetched once and cached. A non-numeric code shows as empty.
        /// </summary>
        private void dgvValores_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            if (habilitarCheck && !checkPestañaAuto && esEstadoCurso)
                if (e.ColumnIndex == dgvValores.Columns[columnaCheck].Index)
                    e.Value = (e.Value != null && e.Value.ToString() != "" && Convert.ToInt32(e.Value) == 1) ? "Sí" : "No";
            if (esEstadoCurso && AppContext.AppContext.configuracion.bEstadoCursoPorTipo && e.ColumnIndex == dgvValores.Columns["tipo"].Index) {
                int Key = -1;
                if (Int32.TryParse(e.Value?.ToString(), out Key)) {
                    if (cacheTipo.ContainsKey(Key)) e.Value = cacheTipo[Key];
                    else {
                        tipoexp tipo = ServicioExpedientes.obtenerTipoExpediente(instancia, AppContext.AppContext.numEmpresa, Key);
                        if (tipo != null) { cacheTipo.Add(Key, tipo.tipoexp1); e.Value = tipo.tipoexp1; }
                    }
                }
                else e.Value = "";
            }
        }

        /// <summary>
        /// Header double-clicks are ignored; derived forms with a select button choose the row, and
        /// every other form opens the editor.
        /// </summary>
        private void dgvValores_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            if (e.RowIndex == -1) return;
            if (ventanaHeradada && btnSeleccionar.Visible) this.Seleccion();
            else Modificar();
        }

        /// <summary>
        /// Picks a width of 525 or 425 to fit the designer's size limits with or without the select
        /// button. It applies the first type filter and disables Baja for the special tab kinds;
        /// derived forms then build their grid and load their rows.
        /// </summary>
        private void frmSeleccionarComboValores_Load(object sender, EventArgs e) {
            if (btnSeleccionar.Visible)
                this.Size = new Size(525, Height);
            else
                this.Size = new Size(425, Height);
            this.CenterToParent();
            if (mostrarFiltroTipo) this.Filtrar();
            if (esPestañaFechaClave() || esPestañaTipo(ServicioPerso.TipoPestañaPerso.PESTANATIPO) || esPestañaTipo(ServicioPerso.TipoPestañaPerso.SINESTADO) || esPestañaTipo(ServicioPerso.TipoPestañaPerso.SINTIPO)) btnBaja.Enabled = false;
            if (!ventanaHeradada) return;

            this.CrearRejilla();
            this.CargarValores();
        }

        /// <summary>
        /// Toggles the filter panel from the right-click menu and keeps the menu check in step.
        /// </summary>
        private void mnuBuscador_Click(object sender, EventArgs e) {
            pnlFiltro.Visible = !pnlFiltro.Visible;
            mnuBuscador.Checked = pnlFiltro.Visible;
        }

        private void btnConfiguracion_Click(object sender, EventArgs e) {
            // Opens the order menu below the gear icon, extending to the left.
            mnuConfiguracion.Show(btnConfiguracion, new Point(0, btnConfiguracion.Height), ToolStripDropDownDirection.Left);
        }

        private void mnuOrdenAlfabetico_Click(object sender, EventArgs e) {
            cambiarConfigCombos(true);
        }

        private void mnuOrdenPersonalizado_Click(object sender, EventArgs e) {
            cambiarConfigCombos(false);
        }

        private void btnSubir_Click(object sender, EventArgs e) {
            Subir();
        }

        private void btnBajar_Click(object sender, EventArgs e) {
            Bajar();
        }

        private void btnSubirTodo_Click(object sender, EventArgs e) {
            SubirTodo();
        }

        private void btnBajarTodo_Click(object sender, EventArgs e) {
            BajarTodo();
        }

        void InicializarFiltros() {
            AjustarEtiquetaTipo();
            if (lstTipos != null) {
                List<string> _tipos = new List<string>(lstTipos);
                if (añadirOpcionTodos && !_tipos.Contains("Todos")) _tipos.Insert(0, "Todos");
                cmbFiltroTipo.DataSource = _tipos;
                if (!string.IsNullOrEmpty(textoTipoFiltro)) cmbFiltroTipo.Text = textoTipoFiltro;
            }
            else if (esEstadoCurso) {
                var array = ServicioExpedientes.obtenerTiposExpediente(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, false);
                cacheTipo = new Dictionary<int, string>() { { -1, "Todos" } };
                foreach (var item in array) cacheTipo.Add(item.codigo, item.tipoexp1);
                cmbFiltroTipo.DataSource = new BindingSource(cacheTipo, null);
                cmbFiltroTipo.DisplayMember = "Value";
                cmbFiltroTipo.ValueMember = "Key";
            }

            FiltroInicializado = true;
        }

        /// <summary>
        /// Se actualiza el label del filtro con la etiqueta correspondiente y se redimensiona el combo
        /// </summary>
        void AjustarEtiquetaTipo() {
            // The label auto-sizes, so the change in its width, measured from anchoDespues taken
            // before the new text, moves the combo right and narrows it by the same amount. A
            // label going from 28 to 40 pixels turns a 161-wide combo at x 35 into a 149-wide
            // combo at x 47, keeping its right edge.
            int anchoDespues = lblFiltroConsulta.Width;
            lblFiltroConsulta.Text = etiquetaTipo;
            cmbFiltroTipo.Width = cmbFiltroTipo.Width - (lblFiltroConsulta.Width - anchoDespues);
            cmbFiltroTipo.Location = new Point(cmbFiltroTipo.Location.X+(lblFiltroConsulta.Width - anchoDespues), cmbFiltroTipo.Location.Y);
        }

        void Filtrar(DataTable datos = null) {
            if (!FiltroInicializado) return;
            // Stopping the timer cancels any pending keystroke filter, so one change is not
            // filtered twice.
            tmrFiltrar.Stop();

            // Uses freshly loaded data when given; otherwise refilters whatever the grid is bound
            // to.
            DataTable tablaParametros = datos ?? (DataTable)dgvValores.DataSource;
            string filtroTexto = txtFiltro.Text != "" ? string.Format("valor LIKE '%{0}%'", txtFiltro.Text.Replace("'", "''")) : "";
            if (cmbFiltroTipo.Text != "Todos") //Todos significa que no se aplica nada --> todo pasa el filtro
                filtroTexto += $"{(!string.IsNullOrEmpty(filtroTexto) ? " AND" : "")}" +
                    $"{(esEstadoCurso ? (cmbFiltroTipo.SelectedValue?.ToString() == "-1" ? $"(tipo LIKE '{cmbFiltroTipo.SelectedValue}' OR tipo IS NULL)" :$"(tipo LIKE '{cmbFiltroTipo.SelectedValue}')") :$"(tipo LIKE '{cmbFiltroTipo.Text}' OR tipo LIKE '{"Todos"}')" )}";

            dgvValores.FiltrarYAsignarDataSource(tablaParametros, filtroTexto, MostrarBotonSeleccionar);
        }

        private void cmbFiltroTipo_SelectedIndexChanged(object sender, EventArgs e) {
            Filtrar();
        }

        #region Timer filtrado
        /// <summary>
        /// Each keystroke restarts the timer, so filtering waits until typing pauses for one
        /// interval.
        /// </summary>
        private void txtFiltro_TextChanged(object sender, EventArgs e) {
            ResetTimer();
        }
        void ResetTimer() {
            if (!FiltroInicializado) return;
            tmrFiltrar.Stop();
            tmrFiltrar.Start();
        }
        private void tmrFiltrar_Tick(object sender, EventArgs e) {
            Filtrar();
        }

        #endregion

        private void dgvValores_MouseClick(object sender, MouseEventArgs e) {
            // A right-click opens the search menu at the pointer. Every click then re-evaluates
            // whether Baja is allowed for the newly selected tab kind.
            if (e.Button == MouseButtons.Right)
                menuContextual.Show(Cursor.Position);

            if (esPestañaFechaClave() || esPestañaTipo(ServicioPerso.TipoPestañaPerso.PESTANATIPO) || esPestañaTipo(ServicioPerso.TipoPestañaPerso.SINESTADO) || esPestañaTipo(ServicioPerso.TipoPestañaPerso.SINTIPO)) btnBaja.Enabled = false;
            else btnBaja.Enabled = true;
        }
    }
}
