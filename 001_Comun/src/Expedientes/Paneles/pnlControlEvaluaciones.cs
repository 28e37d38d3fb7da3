using DevExpress.XtraReports.UI;
using Comun.Auxiliar;
using Comun.Clientes;
using Comun.Evaluaciones;
using Comun.PlantillasWord;
using Controles;
using Controles.Grid;
using Modelo;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Gestor;
using static Modelo.Servicios.ServicioComun.ServicioComun;
using static Modelo.Servicios.ServicioEvaluaciones;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Modelo.GestionFormativa;
using Modelo.Plantillas;
using System.Globalization;
using Control = System.Windows.Forms.Control;
using Label = System.Windows.Forms.Label;
using Comun.PantillasWord;
using GestorConsultas.Auxiliar;

namespace Comun.Expedientes.Paneles
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Control donde se despliegan las evaluaciones de un expediente o los objetivos de un cliente
    /// </summary>
    public partial class pnlControlEvaluaciones : UserControl
    {
        #region Propiedades

        #region Admin

        #region Private

        /// <summary>
        /// Datos del contexto del usuario
        /// </summary>
        private ContextoUsu contexto;

        /// <summary>
        /// Variable auxiliar para saber cuando están inicializados los controles
        /// </summary>
        private bool controlesIniciados = true;

        /// <summary>
        /// Código del expediente en caso de que solo se quiera mostrar los registros de un cliente
        /// </summary>
        private int codigoExpCli;

        /// <summary>
        /// Año del expediente en caso de que solo se quiera mostrar los registros de un cliente
        /// </summary>
        private int iyear;

        /// <summary>
        /// Lista de evaluaciones
        /// </summary>
        private DataTable evaluaciones;

        /// <summary>
        /// Indica si se está en la vista de evaluaciones en formato apaisado o en formato grid
        /// </summary>
        private bool vistaRapida = false;

        /// <summary>
        /// True si se han reordenado las columnas
        /// </summary>
        private bool columnasReordenadas = false;

        /// <summary>
        /// True si se han redimensionado las columnas
        /// </summary>
        private bool columnasRedimensionadas = false;

        /// <summary>
        /// Define si se muestra el expediente completo (defecto) o sólo se muestra un alumno
        /// </summary>
        private TipoControlEvaluaciones tipoControl;

        /// <summary>
        /// Column names shared by the DataTable and the grid. A "Codigo" value of 0 marks the
        /// average row.
        /// </summary>
        private string columnaCodigoFila = "Codigo";
        private string columnaDescripcionFila = "Descripcion";

        /// <summary>
        /// Alto máximo que puede tener una fila en la rejilla en la vista avanzada
        /// </summary>
        private const short MAX_ALTO = 90;


        /// <summary>
        /// Elemento que indica si se están filtrando las fechas
        /// </summary>
        private string CLAVE_FECHAS = "fechas\\";

        /// <summary>
        /// Clave del registro donde se almacenará todo
        /// </summary>
        private string ClaveRegistro = "Comun\\Calificaciones\\Filtros\\";

        /// <summary>
        /// Filtro de los estados de los alumnos
        /// </summary>
        private string filtroEstados = "";

        /// <summary>
        /// Diccionario que contiene equivalencias para las imágenes situadas en onedrive
        /// </summary>
        private Dictionary<object, string> _equivalencias = null;

        /// <summary>
        /// Evaluaciones que tiene el alumno
        /// </summary>
        private List<EvaluacionesAlumnos> listaEvaluaciones = new List<EvaluacionesAlumnos>();

        /// <summary>
        /// Etiqueta PruebaEvaluable
        /// </summary>
        public etiquetasini _etiquetaPruebaEvaluable = null;

        /// <summary>
        /// Etiqueta Objetivo
        /// </summary>
        public etiquetasini _etiquetaObjetivo = null;

        /// <summary>
        /// Expediente de gestión
        /// </summary>
        private expedien _expediente = null;

        #endregion

        #region Public

        /// <summary>
        /// Instancia del operador
        /// </summary>
        private string instancia
        {
            get
            {
                return contexto.instancia;
            }
        }

        /// <summary>
        /// número de la empresa seleccionada
        /// </summary>
        private int numEmpresa
        {
            get
            {
                return contexto.numEmpresa;
            }
        }

        /// <summary>
        /// Operador logueado
        /// </summary>
        private Operador operador
        {
            get
            {
                return contexto.operador;
            }
        }

        /// <summary>
        /// Configuración del operador
        /// </summary>
        private config Config
        {
            get
            {
                return contexto.configuracion;
            }
        }

        /// <summary>
        /// Subusu del operador
        /// </summary>
        private int subusu
        {
            get
            {
                return contexto.Codusu;
            }
        }

        /// <summary>
        /// Configuración general del programa
        /// </summary>
        private configgenerales ConfigGenerales
        {
            get
            {
                return contexto.confGeneral;
            }
        }

        /// <summary>
        /// Diccionario que contiene equivalencias para las imágenes situadas en onedrive
        /// </summary>
        private Dictionary<object, string> equivalencias
        {
            get
            {
                // The dictionary is built once per instance on first use, and nothing here clears
                // it. Keys are boxed int client codes, so a lookup only matches a cell value that
                // is an int. Add throws if the query returns the same icodcli twice.
                if (_equivalencias == null)
                {
                    _equivalencias = new Dictionary<object, string>();
                    DataTable dtAdjuntosPrincipales = ServicioAdjuntos.obtenerAdjuntosPrincipalesCliente(instancia, numEmpresa);
                    foreach (DataRow drAdjuntoPrincipal in dtAdjuntosPrincipales.Rows)
                    {
                        propiedadesAdjun.ETipoRuta tipoRuta = propiedadesAdjun.tipoRutaFromDataRow(drAdjuntoPrincipal);
                        // The directory and the "imagen" field are joined by plain concatenation,
                        // with no separator added.
                        string ruta = ObtenerConfiguracion.directorio(instancia, numEmpresa,     //directorio local al que añadiremos la parte de onedrive
                            ObtenerConfiguracion.tipoDirectorio.Adjuntos, tipoRuta);

                        _equivalencias.Add(
                            drAdjuntoPrincipal.Field<int>("icodcli"),   //de momento siempre será un cliente
                            ruta + drAdjuntoPrincipal["imagen"].ToString());
                    }
                }
                return _equivalencias;
            }
        }

        /// <summary>
        /// Devuelve la etiqueta prueba evaluable
        /// </summary>
        internal etiquetasini etiquetaPruebaEvaluable
        {
            get
            {
                // The label is loaded lazily. Setting the field to null, as abrirFormularioEdicion
                // and mnuEtiquetas_Click do, forces a reload. If the service returns null it is
                // queried again on every access, and callers fall back to default text.
                if (_etiquetaPruebaEvaluable == null)
                {
                    _etiquetaPruebaEvaluable = ServicioEtiquetasIni.buscarEtiquetasini(instancia, "Calificaciones", "PruebasEvaluables");
                }
                return _etiquetaPruebaEvaluable;
            }
        }

        /// <summary>
        /// Devuelve la etiqueta objetivo
        /// </summary>
        internal etiquetasini etiquetaObjetivo
        {
            get
            {
                if (_etiquetaObjetivo == null)
                {
                    _etiquetaObjetivo = ServicioEtiquetasIni.buscarEtiquetasini(instancia, "Calificaciones", "Objetivo");
                }
                return _etiquetaObjetivo;
            }
        }

        /// <summary>
        /// Devuelve el expediente
        /// </summary>
        internal expedien expediente
        {
            get
            {
                // The cache depends on codigoExpCli and iyear. cargarTabla(int, int) nulls it
                // whenever they change.
                if (_expediente == null)
                {
                    _expediente = ServicioExpedientes.buscarExpediente(
                       instancia, numEmpresa, codigoExpCli, iyear, true);
                }
                return _expediente;
            }
        }

        /// <summary>
        /// tipobd
        /// </summary>
        private int tipobd = 0;

        #endregion

        #endregion

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public pnlControlEvaluaciones()
        {
            // The panel stays empty until one of the cargarControl methods is called.
            InitializeComponent();
        }

        #region Metodos

        /// <summary>
        /// Crea el control cargando las evaluaciones de estudios usando la tabla EvaluacionesExpedientes
        /// </summary>
        /// <param name="contexto">Contexto</param>
        /// <param name="tipoControl">Tipo de control que se quiere mostrar</param>
        public void cargarControl(ContextoUsu contexto, TipoControlEvaluaciones tipoControl)
        {
            this.contexto = contexto;

            //Protocolo que se ejecuta al entrar.
            this.codigoExpCli = -1;
            this.iyear = -1;
            this.tipoControl = tipoControl;

            // Expediente and Objetivo setup differ only inside inicializar and cargarTabla.
            inicializar();
        }

        /// <summary>
        /// Crea el control cargando las evaluaciones de la tabla EvaluacionesAlumnos
        /// El código de la tabla puede hacer referencia a varios expedientes
        /// </summary>
        /// <param name="contexto">Contexto</param> 
        /// <param name="inumexp">inumexp del expediente que nos interesa</param>
        /// <param name="iyear">iyear del expediente que nos interesa</param>
        public void cargarControlAlumnos(ContextoUsu contexto, int inumexp, int iyear)
        {
            this.contexto = contexto;

            //Protocolo que se ejecuta al entrar.
            this.codigoExpCli = inumexp;
            this.iyear = iyear;
            this.tipoControl = TipoControlEvaluaciones.ControlAlumnos;

            inicializar();
        }

        /// <summary>
        /// Crea el control cargando las evaluaciones de objetivos
        /// </summary>
        /// <param name="contexto">Contexto</param>
        /// <param name="icodcli">Código del cliente</param>
        public void cargarControlObjetivos(ContextoUsu contexto, int icodcli)
        {
            this.contexto = contexto;

            //Protocolo que se ejecuta al entrar.
            this.codigoExpCli = icodcli;
            this.iyear = -1;
            this.tipoControl = TipoControlEvaluaciones.ControlObjetivos;

            // Objetivo mode hides the configuration button. The other three buttons move right by
            // its width to close the gap, for example btnRefrescar from x 63 to 88.
            this.btnConfiguracion.Visible = false;
            this.btnRefrescar.Location = new Point(
                this.btnRefrescar.Location.X + this.btnConfiguracion.Width,
                this.btnRefrescar.Location.Y);
            this.btnVistaCompleta.Location = new Point(
                this.btnVistaCompleta.Location.X + this.btnConfiguracion.Width,
                this.btnVistaCompleta.Location.Y);
            this.btnVistaRapida.Location = new Point(
                this.btnVistaRapida.Location.X + this.btnConfiguracion.Width,
                this.btnVistaRapida.Location.Y);
            inicializar();
        }

        /// <summary>
        /// Protocolo a ejecutar al empezar la ventana
        /// </summary>
        private void inicializar()
        {
            controlesIniciados = false;

            if (ObtenerConfiguracion.versionPrograma == ObtenerConfiguracion.version.Admin_12)
            {
                // tipobd stays 0 unless this branch runs. Nothing else in the panel assigns it.
                tipobd = (int)Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno;
            }

            btnRefrescar.Image = Comun.Properties.Resources.refrescar;
            // inicializar can run again on the same instance, so old columns and grade entries are
            // dropped first.
            gridClientes.Columns.Clear();
            listaEvaluaciones.Clear();

            asignarEventos();

            this.toolTip.SetToolTip(this.btnVistaCompleta, "Vista avanzada");
            this.toolTip.SetToolTip(this.btnVistaRapida, "Vista rápida");
            cambiarImagenBotones();

            cargarFiltrosRapidos();

            // Today's dates are set first. In Objetivo mode CargarFiltroRegistro below may then
            // replace them with the values stored for this client.
            chkFiltrarFechas.CampoCheck.Checked = false;
            dtFechaInicio.Enabled = false;
            dtFechaFin.Enabled = false;

            dtFechaInicio.DateTime = DateTime.Now.Date;
            dtFechaFin.DateTime = DateTime.Now.Date;

            if (tipoControl == TipoControlEvaluaciones.ControlAlumnos)
            {
                // The state filter and its labels are only used in Expediente mode.
                cargarFiltroEstadosAlumnos();

                mnuObjetivos.Visible = false;
            }
            else
            {
                // The date filter is only restored and saved per client in Objetivo mode.
                this.CargarFiltroRegistro();

                // Without the state labels, the search panel moves to the top and the upper
                // splitter panel shrinks from the designer's 90 to 45.
                pnlFiltro.Location = new Point(pnlFiltros.Location.X, 0);

                lblEstados.Visible = lblValoresEstados.Visible = false;
                // The date panels are hidden in the designer and only shown here, in Objetivo
                // mode.
                pnlFiltroDerecha.Visible = true;
                pnlFechas.Visible = true;

                contenealsaTras.SplitterDistance = 45;
            }

            cargarTextoMenu();
            controlesIniciados = true;

            //Siempre y cuando haya un cliente seleccionado
            if (!codigoExpCli.Equals(-1))
                cargarTabla();
        }

        /// <summary>
        /// Carga la tabla de evaluaciones
        /// </summary>
        public void cargarTabla(int codigo, int iyear)
        {
            if (tipoControl == TipoControlEvaluaciones.ControlObjetivos && codigo != this.codigoExpCli)
            {
                // The date filter of the previous client is stored, and the new client's stored
                // one is loaded over today's defaults.
                this.GuardarFiltroRegistro();
                this.codigoExpCli = codigo;
                bool iniciados = controlesIniciados;
                controlesIniciados = false;
                chkFiltrarFechas.CampoCheck.Checked = false;
                dtFechaInicio.Enabled = false;
                dtFechaFin.Enabled = false;
                dtFechaInicio.DateTime = DateTime.Now.Date;
                dtFechaFin.DateTime = DateTime.Now.Date;
                this.CargarFiltroRegistro();
                controlesIniciados = iniciados;
            }
            this.codigoExpCli = codigo;
            // Objectives ignore the year, so it is always -1 in Objetivo mode.
            this.iyear = tipoControl == TipoControlEvaluaciones.ControlObjetivos ?
                -1 : iyear;

            // The cached record belongs to the previous code or year.
            _expediente = null;

            refrescarTabla();
        }

        /// <summary>
        /// Carga la tabla de evaluaciones
        /// </summary>
        private void cargarTabla()
        {
            // The menus are hidden for code 0, since there is no record to manage tests or
            // averages for.
            mnuNotasMedias.Visible = mnuPruebasEvaluables.Visible = codigoExpCli != 0;  //si es 0 son los expedientes estudios del cliente

            if (codigoExpCli == 0)
            {
                evaluaciones = new DataTable();
            }
            else
            {
                // Dates are only sent when the check box is ticked; otherwise null leaves the
                // range open.
                evaluaciones = ServicioEvaluaciones.obtenerEvaluaciones(instancia, numEmpresa, tipoControl, codigoExpCli, iyear,
                    vistaRapida, chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaInicio.DateTime : default(DateTime?),
                    chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaFin.DateTime : default(DateTime?),
                    this.filtroEstados, true, true,
                    tipobd, Config.bverPonderacion);

                this.evaluaciones = ServicioEvaluaciones.incluirMedia(evaluaciones, instancia, numEmpresa,
                    this.tipoControl, codigoExpCli, this.iyear, chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaInicio.DateTime : default(DateTime?),
                    chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaFin.DateTime : default(DateTime?),
                    this.filtroEstados);

                // crearRejilla reads the column names of evaluaciones, so it must run after both
                // queries.
                crearRejilla();
            }

            this.gridClientes.DataSource = evaluaciones;

            // The DataSource set above is replaced by filtrar with a filtered copy plus a
            // recalculated average.
            filtrar();
        }

        /// <summary>
        /// Se asignan los eventos necesarios a los controles
        /// </summary>
        private void asignarEventos()
        {
            //Eventos de pruebas evaluables
            gridClientes.ColumnHeaderMouseClick -= new DataGridViewCellMouseEventHandler(editarPruebasEvaluables);
            gridClientes.MouseClick -= new MouseEventHandler(gridClientes_MouseClick);
            chkFiltrarFechas.CampoCheck.CheckedChanged -= new EventHandler(chkFiltrarFechas_CheckedChanged);
            gridClientes.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(editarPruebasEvaluables);
            gridClientes.MouseClick += new MouseEventHandler(gridClientes_MouseClick);
            chkFiltrarFechas.CampoCheck.CheckedChanged += new EventHandler(chkFiltrarFechas_CheckedChanged);
        }

        /// <summary>
        /// Crea la rejilla
        /// </summary>
        private void crearRejilla()
        {
            // The grid is editable here, unlike the read-only default set in the designer.
            gridClientes.ReadOnly = false;
            // This clears the ClaveRegistro value set in the designer.
            gridClientes.ClaveRegistro = null;
            // New rows start 50 px tall before any view-specific resizing.
            gridClientes.RowTemplate.Height = 50;

            // Columns are collected first and added to the grid in one call.
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();

            if (this.tipoControl == TipoControlEvaluaciones.ControlAlumnos)
            {
                // The Expediente mode adds Foto, NIF and Nombre before the code column. Objetivo
                // mode adds Fecha and the objective label.
                columnas.Add(new ColumnaGridImagen("Foto", "foto", 100, true));
                columnas.Add(new ColumnaGridTexto("NIF", "snifcli", 75));
                columnas.Add(new ColumnaGridTexto("Nombre", columnaDescripcionFila, 200));
            }
            else
            {
                // Objetivo rows are dated and named by objective.
                columnas.Add(new ColumnaGridTexto("Fecha", "fecha", 75));
                columnas.Add(new ColumnaGridTexto(
                    this.etiquetaObjetivo == null ? "Objetivo" : this.etiquetaObjetivo.valor,
                    columnaDescripcionFila, 200));
            }
            columnas.Add(new ColumnaGridTexto("", this.columnaCodigoFila, 120, false));

            // i gives each grade cell a running orden, column by column. With two PruebaEvaluable
            // columns and three data rows, the first column gets 0 to 2 and the second 3 to 5.
            int i = 0;
            foreach (DataColumn dc in evaluaciones.Columns)
            {
                // Columns whose name contains '*' are assessment columns. The name needs at least
                // three '*'-separated parts. Part 0 is the header text and part 2 the weighting
                // tooltip.
                if (dc.ColumnName.Contains("*"))
                {
                    bool TipoA = ServicioEvaluaciones.devuelveTipoPruebaEvaluable(dc.ColumnName) == Modelo.Servicios.ServicioEvaluaciones.TipoPruebaEvaluable.PruebaEvaluable;

                    // The header shows part 0 of the name, escaped by GestionFormativa.
                    string nombreColumnaEscapado = dc.ColumnName.Split('*')[0];
                    // "\\r\\n" is the literal four-character text backslash-r-backslash-n, not a
                    // line break. It is turned into a real newline for the tooltip.
                    string Ponderacion = dc.ColumnName.Split('*')[2].Replace("\\r\\n", Environment.NewLine);

                    // The width comes from the column name.
                    int anchoColumna = ServicioEvaluaciones.devuelveAnchoColumna(dc.ColumnName);

                    ColumnaGridTexto col;
                    // The fifth constructor argument differs between views. In the quick view it
                    // is false for PruebaEvaluable columns and true for the rest. In the advanced
                    // view it is always true. The quick-view format "#,##0.##" shows 1234.5 as
                    // 1,234.5 and 7 as 7.
                    if (vistaRapida)
                    {
                        col = new ColumnaGridTexto(
                            GestionFormativa.escaparNombreColumnaCA(nombreColumnaEscapado) + Environment.NewLine,
                            dc.ColumnName, anchoColumna, true, !TipoA, "#,##0.##");
                    }
                    else
                    {
                        col = new ColumnaGridTexto(
                    GestionFormativa.escaparNombreColumnaCA(nombreColumnaEscapado) + Environment.NewLine,
                            dc.ColumnName, anchoColumna, true, true);
                    }
                    ((IColumnaGrid)col).ToolTip = Ponderacion;

                    // Assessment columns follow the fixed ones in table order.
                    columnas.Add(col);

                    if (TipoA)
                    {
                        foreach (DataRow dr in evaluaciones.Rows)
                        {
                            //Si es un objetivo que aun no se ha añadido no se añade a la lista
                            if (dr[this.columnaCodigoFila] != null && dr[this.columnaCodigoFila].ToString() != "0")
                            {
                                EvaluacionesAlumnos ev = new EvaluacionesAlumnos();
                                // The test id comes from the column name.
                                ev.idpruebaevaluable = ServicioEvaluaciones.devuelveIdPruebaEvaluable(dc.ColumnName);

                                if (tipoControl == TipoControlEvaluaciones.ControlAlumnos)
                                {
                                    // In Expediente mode each row is a client. In Objetivo mode
                                    // each row is an objective and the client is always
                                    // codigoExpCli.
                                    ev.icodcli = Convert.ToInt32(dr[this.columnaCodigoFila]);
                                }
                                else
                                {
                                    ev.icodcli = codigoExpCli;
                                    ev.idobjetivo = Convert.ToInt32(dr[this.columnaCodigoFila]);
                                }

                                // orden follows the column-then-row order of the loop.
                                ev.orden = i;
                                listaEvaluaciones.Add(ev);
                                i++;
                            }
                        }
                    }
                }
            }

            //Siempre se incluye la columna que añade nuevas pruebas evaluables
            columnas.Add(new ColumnaGridTexto("", "Añadir", 22, true, true));

            // añadirColumnas adds every collected column at once.
            gridClientes.añadirColumnas(columnas);
            // The description column is the grid's main column.
            gridClientes.NombreColumnaPrincipal = this.columnaDescripcionFila;
            // "Añadir" cannot be resized.
            gridClientes.Columns["Añadir"].Resizable = DataGridViewTriState.False;
            gridClientes.Columns["Añadir"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

            asignarToolTipCeldas();

            // The user may reorder columns; the new order is saved by reordenarColumnas.
            gridClientes.AllowUserToOrderColumns = true;
            gridClientes.AllowDrop = false;

            if (tipoControl == TipoControlEvaluaciones.ControlAlumnos)
                ((DataGridViewImageColumn)gridClientes.Columns["Foto"]).ImageLayout = DataGridViewImageCellLayout.Zoom;

            // Sorting is disabled on every column. filtrar and gridClientes_RowPostPaint both
            // expect the average row, code "0", to be the last row, and a sort would move it.
            // WrapMode lets headers built with Environment.NewLine span two lines.
            foreach (DataGridViewColumn col in gridClientes.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                col.CellTemplate.Style.WrapMode = DataGridViewTriState.True;
            }
        }

        /// <summary>
        /// Añade el ToolTip de las celdas
        /// </summary>
        private void asignarToolTipCeldas()
        {
            //Se añade el tooltip a las celdas
            gridClientes.Columns["Añadir"].HeaderCell.ToolTipText = "Nueva columna";

            if (tipoControl == TipoControlEvaluaciones.ControlAlumnos)
            {
                // The same tooltip is shared by photo, name and NIF.
                string textoToolTip = "Doble click para ir a la ficha";

                gridClientes.Columns["foto"].CellTemplate.ToolTipText = textoToolTip;
                gridClientes.Columns[columnaDescripcionFila].CellTemplate.ToolTipText = textoToolTip;
                // Column lookup by name here must match the names given in crearRejilla.
                gridClientes.Columns["snifcli"].CellTemplate.ToolTipText = textoToolTip;
            }

            foreach (DataGridViewColumn col in gridClientes.Columns)
            {
                if (col.Name.Contains('*'))
                {
                    bool TipoA = ServicioEvaluaciones.devuelveTipoPruebaEvaluable(col.Name) == TipoPruebaEvaluable.PruebaEvaluable;

                    // Only PruebaEvaluable columns open the editor on click, so only they get this
                    // tooltip.
                    if (TipoA)
                        col.CellTemplate.ToolTipText = "Haz un clic para incluir/ modificar los valores";
                }
            }
        }

        /// <summary>
        /// Carga el texto de la etiqueta en el menú
        /// </summary>
        public void cargarTextoMenu()
        {
            // The label text falls back to defaults when no label is stored.
            mnuPruebasEvaluables.Text = "Gestión de " + (this.etiquetaPruebaEvaluable == null ?
                "pruebas evaluables" : this.etiquetaPruebaEvaluable.valor);
            mnuObjetivos.Text = "Gestión de " + (this.etiquetaObjetivo == null ?
                "objetivos" : this.etiquetaObjetivo.valor);
        }

        #region Filtros

        /// <summary>
        /// Se encarga de cargar los filtros que se van a mostrar por defecto. 
        /// </summary>
        private void cargarFiltrosRapidos()
        {
            cmbTipoFiltro.Items.Clear();
            // Items show their Texto property.
            cmbTipoFiltro.DisplayMember = "Texto";
            if (tipoControl == TipoControlEvaluaciones.ControlAlumnos)
            {
                // Expediente mode can filter by name or NIF.
                cmbTipoFiltro.Items.Add(
               new Comun.Auxiliar.FiltroDataTable("Nombre", columnaDescripcionFila));
                cmbTipoFiltro.Items.Add(
                    new Comun.Auxiliar.FiltroDataTable("NIF", "snifcli"));
            }
            else
            {
                // Objetivo mode can filter by objective only.
                cmbTipoFiltro.Items.Add(
               new Comun.Auxiliar.FiltroDataTable(
                    this.etiquetaObjetivo == null ?
                    "Objetivo" : this.etiquetaObjetivo.valor,
                    columnaDescripcionFila));
            }
            // Setting the index raises cmbTipoFiltro_SelectedIndexChanged and so filtrar. On the
            // first load evaluaciones is still null, which filtrar skips.
            cmbTipoFiltro.SelectedIndex = 0;

        }

        /// <summary>
        /// Se encarga de cargar los filtros que se van a mostrar por defecto:
        /// Estados de los alumnos
        /// </summary>
        private void cargarFiltroEstadosAlumnos()
        {
            string tabla = "";
            // When tipobd matches neither case, tabla stays "".
            switch (tipobd)
            {
                case (int)Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente:
                    // Prodat reads states from "exclipro".
                    tabla = "exclipro";
                    break;

                case (int)Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno:
                    // Basindex reads states from "expalumnos".
                    tabla = "expalumnos";
                    break;
            }

            // The list is rebuilt from scratch, so reloading after a configuration change does not
            // append to the old one.
            filtroEstados = "";

            List<combovalores> estadosAlumnos = new List<combovalores>();
            // States come from the "estadocurso" values of the chosen table.
            estadosAlumnos.AddRange(ServicioComun.obtenerCombovalores(instancia, tabla, "estadocurso", ""));

            foreach (combovalores combovalor in estadosAlumnos)
            {
                // Config.bfiltrarestadoalum selects which flag is used: selec when true, selec2
                // when false.
                if ((combovalor.selec == 1 && Config.bfiltrarestadoalum) || (combovalor.selec2 == 1 && !Config.bfiltrarestadoalum))
                {
                    // Quotes are doubled for a SQL literal, so a'b becomes 'a''b'. The label shows
                    // the raw value. The result looks like 'A', 'B'.
                    string valorEscapado = (combovalor.valor ?? "").Replace("'", "''");
                    if (filtroEstados == "")
                    {
                        // The label is only written when at least one state matches. Otherwise it
                        // keeps its previous text.
                        lblValoresEstados.Text = combovalor.valor;
                        filtroEstados = "'" + valorEscapado + "'";
                    }
                    else
                    {
                        lblValoresEstados.Text += ", " + combovalor.valor;
                        // Each further state is appended after a comma.
                        filtroEstados += ", '" + valorEscapado + "'";
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Cambia la imagen de los botones rápidos
        /// </summary>
        private void cambiarImagenBotones()
        {
            //Si la vista es la rápida, se pinta el botón vista rapida encendido. Sino encendido el botón vista avanzada.
            btnVistaRapida.Image = vistaRapida ? Comun.Properties.Resources.vista_rejilla_verde : Comun.Properties.Resources.vista_rejilla;
            // The lit icon marks the current view.
            btnVistaCompleta.Image = vistaRapida ? Comun.Properties.Resources.vista_notas : Comun.Properties.Resources.vista_notas_on;
        }


        /// <summary>
        /// Pone el alias delante de un campo de un filtro
        /// </summary>
        /// <param name="filtro">Filtro</param>
        /// <param name="campo">Campo del filtro</param>
        /// <param name="alias">Alias a poner</param>
        /// <returns>Devuelve el filtro con el alias añadido</returns>
        private string PonerAliasFiltroConsulta(string filtro, string campo, string alias)
        {
            // Every occurrence of campo is prefixed. With campo "Descripcion" and alias "O",
            // "Descripcion LIKE '%x%'" becomes "O.Descripcion LIKE '%x%'".
            return filtro.Replace(campo, alias + "." + campo);
        }

        /// <summary>
        /// Filtrar con una cadena el resultado
        /// </summary>
        private void filtrar()
        {
            // Stopping the timer keeps a pending tick from filtering a second time when filtrar is
            // reached from the combo instead.
            tmrFiltrar.Stop();

            if (evaluaciones != null )
            {
                string filtroSQL = null;

                // Two filters are built from the same search. To is a DataView RowFilter for the
                // in-memory table. filtroSQL goes to incluirMedia so the average covers only
                // matching rows, with the first field prefixed by the alias "O".
                if (!string.IsNullOrEmpty(txtBuscar.Text) && cmbTipoFiltro.SelectedIndex != -1)
                {
                    FiltroDataTable filtro = (FiltroDataTable)cmbTipoFiltro.SelectedItem;
                    string To = FiltroDataTable.generarStringFiltro(filtro, txtBuscar.Text);

                    filtroSQL = FiltroDataTable.generarStringFiltro("", TipoFiltroRapido.Texto, filtro.Campos,
                        this.txtBuscar.Text, FiltroDataTable.eFiltro.SqlLike, eModoFiltro.Contiene);
                    // Only the first field of the filter gets the alias.
                    filtroSQL = PonerAliasFiltroConsulta(filtroSQL, filtro.Campos[0], "O");

                    // The RowFilter narrows the in-memory rows shown.
                    evaluaciones.DefaultView.RowFilter = To;
                }
                else
                {
                    //se quita la fila de las notas medias, que se vuelve a calcular
                    if (evaluaciones.Rows.Count > 0 && evaluaciones.Columns.Contains(this.columnaCodigoFila) &&
                        Convert.ToString(evaluaciones.Rows[evaluaciones.Rows.Count - 1][this.columnaCodigoFila]) == "0")
                        evaluaciones.Rows.RemoveAt(evaluaciones.Rows.Count - 1);
                    // Without search text every row is shown.
                    evaluaciones.DefaultView.RowFilter = "";
                }
                // ToTable gives the grid a copy. Grades edited in the quick view are copied back to
                // evaluaciones, whose DefaultView, search filter included, is what the print loops
                // iterate. filtroSQL is null when there is no search text, and incluirMedia then
                // averages without it.
                gridClientes.DataSource = ServicioEvaluaciones.incluirMedia(
                    evaluaciones.DefaultView.ToTable(),instancia, numEmpresa, this.tipoControl, codigoExpCli,
                    this.iyear, chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaInicio.DateTime : default(DateTime?),
                    chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaFin.DateTime : default(DateTime?),
                    this.filtroEstados,filtroSQL);
            }
        }

        /// <summary>
        /// Refresca la tabla
        /// </summary>
        public void refrescarTabla()
        {
            // Refreshing stays set while the grid is rebuilt.
            gridClientes.Refreshing = true;
            // Column order and widths are read from the current columns. guardarConfiguraciones
            // must therefore run before Columns.Clear, or the user's changes are lost.
            guardarConfiguraciones();

            // All columns are removed before they are rebuilt.
            gridClientes.Columns.Clear();
            // crearRejilla only appends to listaEvaluaciones, so it is emptied before each
            // rebuild.
            listaEvaluaciones.Clear();

            // cargarTabla rebuilds columns and data.
            cargarTabla();
            // Refreshing is cleared once the grid is rebuilt.
            gridClientes.Refreshing = false;
        }

        #region Eventos

        #region Eventos rejilla

        /// <summary>
        /// Guarda el orden de las columnas
        /// </summary>
        private void reordenarColumnas()
        {
            // Nothing is saved unless a column was moved.
            if (columnasReordenadas)
            {
                Dictionary<int, int> dcPruebas = new Dictionary<int, int>();
                foreach (DataGridViewColumn dvColumn in gridClientes.Columns)
                {
                    if (dvColumn.Name.Contains('*'))
                    {
                        // Dictionary.Add throws if two columns return the same id. DisplayIndex
                        // also counts the fixed columns added first in crearRejilla. Without
                        // reordering, the first assessment column in Expediente mode is at 4
                        // (Foto, NIF, Nombre, Codigo) and in Objetivo mode at 3.
                        dcPruebas.Add(ServicioEvaluaciones.devuelveIdPruebaEvaluable(dvColumn.Name), dvColumn.DisplayIndex);
                    }
                }
                // The new order is saved to the database and the flag is cleared, so the next
                // refresh does not save it again.
                ServicioEvaluaciones.ordenarPruebasEvaluables(instancia, numEmpresa, dcPruebas);
                columnasReordenadas = false;
            }
        }

        /// <summary>
        /// Guarda el nuevo ancho de las columnas
        /// </summary>
        private void redimensionarColumnas()
        {
            // Nothing is saved unless a column was resized.
            if (columnasRedimensionadas)
            {
                Dictionary<int, int> dcPruebas = new Dictionary<int, int>();
                foreach (DataGridViewColumn dvColumn in gridClientes.Columns)
                {
                    if (dvColumn.Name.Contains('*'))
                    {
                        // Widths are saved per test id. Fixed columns and "Añadir" are never
                        // stored.
                        dcPruebas.Add(ServicioEvaluaciones.devuelveIdPruebaEvaluable(dvColumn.Name), dvColumn.Width);
                    }
                }
                // New widths are saved to the database and the flag is cleared.
                ServicioEvaluaciones.redimensionarPruebasEvaluables(instancia, numEmpresa, dcPruebas);
                columnasRedimensionadas = false;
            }
        }

        #endregion

        /// <summary>
        /// Cuando se pulsa el botón derecho del ratón, situados sobre una columna de la rejilla
        /// </summary>
        private void gridClientes_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The export menu opens on a right click anywhere in the grid.
                mnuExportar.Show(Cursor.Position);
            }
        }

        /// <summary>
        /// Evento que salta cuando se hace click en la cabecera de la columna
        /// </summary>
        private void editarPruebasEvaluables(object sender, DataGridViewCellMouseEventArgs e)
        {


            // Only header clicks with the left or right button react.
            if ((e.Button == MouseButtons.Right || e.Button == MouseButtons.Left) && gridClientes.Columns[e.ColumnIndex].Name != null && gridClientes.Columns[e.ColumnIndex].Name.ToString().Contains("*") == true)
            {
                int idPrueba =
                    ServicioEvaluaciones.devuelveIdPruebaEvaluable(gridClientes.Columns[e.ColumnIndex].Name);
                TipoPruebaEvaluable Tipo =
                    ServicioEvaluaciones.devuelveTipoPruebaEvaluable(gridClientes.Columns[e.ColumnIndex].Name);

                // The label text falls back to "prueba evaluable".
                string textoPrueba = this.etiquetaPruebaEvaluable == null ?
                    "prueba evaluable" : this.etiquetaPruebaEvaluable.valor;
                ToolStripMenuItem mnuEditarPruebasEvaluables = new ToolStripMenuItem();
                mnuEditarPruebasEvaluables.Name = "editarPruebasEvaluables";
                mnuEditarPruebasEvaluables.Size = new Size(216, 22);
                // Average columns get "Nota Media" wording.
                mnuEditarPruebasEvaluables.Text = Tipo == TipoPruebaEvaluable.PruebaEvaluable ? "Editar " + textoPrueba : "Editar Nota Media";
                // The handlers capture the id and type of the column that was clicked.
                mnuEditarPruebasEvaluables.Click += delegate(object sender2, System.EventArgs args)
                {
                    Form frmEdicion;
                    if (Tipo == TipoPruebaEvaluable.PruebaEvaluable)
                        frmEdicion = new frmPruebaEvaluable(instancia, numEmpresa, idPrueba);
                    else
                        frmEdicion = new frmNotaMedia(instancia, numEmpresa, idPrueba);

                    abrirFormularioEdicion(frmEdicion);
                };
                ToolStripMenuItem mnuEliminarPruebasEvaluables = new ToolStripMenuItem();
                mnuEliminarPruebasEvaluables.Name = "eliminarPruebasEvaluables";
                mnuEliminarPruebasEvaluables.Size = new Size(216, 22);
                mnuEliminarPruebasEvaluables.Text = Tipo == TipoPruebaEvaluable.PruebaEvaluable ? "Eliminar " + textoPrueba : "Eliminar Nota Media";
                mnuEliminarPruebasEvaluables.Click += delegate(object sender2, System.EventArgs args)
                {
                    // Deleting asks for confirmation first.
                    if (MessageBox.Show("¿Desea borrar la " + textoPrueba + " seleccionada y todas sus calificaciones?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // This removes the test with all its grades, then reloads the grid.
                        ServicioEvaluaciones.eliminarPruebasEvaluables(instancia, numEmpresa, idPrueba, Tipo);
                        refrescarTabla();
                    }
                };

                ContextMenuStrip mnuEditarPE = new ContextMenuStrip();
                mnuEditarPE.SuspendLayout();
                mnuEditarPE.Items.AddRange(new ToolStripItem[] { mnuEditarPruebasEvaluables, mnuEliminarPruebasEvaluables });
                mnuEditarPE.Name = "mnuEditar";
                mnuEditarPE.Size = new System.Drawing.Size(217, 48);
                mnuEditarPE.Visible = true;
                mnuEditarPE.ResumeLayout();

                // The menu opens at the cursor.
                mnuEditarPE.Show(Cursor.Position);
            }
            else if (gridClientes.Columns[e.ColumnIndex].Name != null && gridClientes.Columns[e.ColumnIndex].Name.ToString().Equals("Añadir"))
            {
                // The second argument is true only in Objetivo mode.
                frmTipoPruebaEvaluable frmTipoPruebaEvaluable = new frmTipoPruebaEvaluable(instancia, this.tipoControl == TipoControlEvaluaciones.ControlObjetivos);
                if (frmTipoPruebaEvaluable.ShowDialog() == DialogResult.OK)
                {
                    Form frmEdicion;
                    // The chosen type decides which form opens.
                    if (frmTipoPruebaEvaluable.tipoSeleccionado() == TipoPruebaEvaluable.PruebaEvaluable)
                    {
                        frmEdicion = new frmPruebaEvaluable(instancia, numEmpresa, codigoExpCli, iyear);
                    }
                    else if (frmTipoPruebaEvaluable.tipoSeleccionado() == TipoPruebaEvaluable.Objetivo)
                    {
                        // Objetivo mode's personal objectives use their own form.
                        frmEdicion = new frmObjetivosPersonales(instancia, numEmpresa, codigoExpCli, -1);
                    }
                    else
                    {
                        // Averages use frmNotaMedia.
                        frmEdicion = new frmNotaMedia(instancia, numEmpresa, codigoExpCli, iyear);
                    }

                    abrirFormularioEdicion(frmEdicion);
                }
            }
        }

        /// <summary>
        /// Abre un formulario de edición de prueba evaluable
        /// </summary>
        private void abrirFormularioEdicion(Form formulario)
        {
            // The table is refreshed only when the form returns OK. The label is reset afterwards,
            // but cells read it lazily while painting, so the next paint picks up the new text.
            if (formulario.ShowDialog() == DialogResult.OK)
            {
                // The grid reloads only on OK.
                refrescarTabla();

                _etiquetaPruebaEvaluable = null;
                // Menu text is rebuilt from the reloaded label.
                cargarTextoMenu();
            }
        }

        /// <summary>
        /// Cambia entre la vista rápida y la vista avanzada
        /// </summary>
        private void cambiarVista()
        {
            // Both view buttons call this, so clicking the button of the view already shown also
            // switches view. The refresh rebuilds the columns because their format differs per
            // view.
            vistaRapida = !vistaRapida;
            cambiarImagenBotones();
            // The refresh rebuilds columns for the new view.
            refrescarTabla();
        }

        #region "Métodos picar/ impirmir"

        /// <summary>
        /// Permite la selección de prueba evaluable para el picado o el paso a nota media en concreto
        /// </summary>
        /// <returns>devuelve 'idpruebaevaluable' en formato string</returns>
        public string seleccionarPruebaEvaluable()
        {
            // "" means nothing was chosen, and every caller stops on it. listaEvaluaciones only
            // holds PruebaEvaluable cells of data rows.
            if (listaEvaluaciones.Count == 0)
            {
                // With no grades, the user is told and "" is returned.
                MessageBoxHelper.ShowInfo("No existen calificaciones disponibles.");
                return "";
            }
            else
            {
                // The form is built from the current record and year.
                frmSeleccionarPruebaEvaluable frmSel = new frmSeleccionarPruebaEvaluable(instancia, numEmpresa, codigoExpCli, iyear);
                // The selection form returns the chosen test id as a string.
                if (frmSel.ShowDialog() == DialogResult.OK)
                {
                    // pruebaSeleccionada is returned as chosen.
                    return frmSel.pruebaSeleccionada;
                }
                else
                    return "";
            }
        }

        /// <summary>
        /// Formatea la nota del valor que entra como parámetro.
        /// </summary>
        /// <param name="valor">Valor que contiene la nota</param>
        /// <returns>Devuelve el valor formateado</returns>
        private string formatearNotas(string valor)
        {
            // The value is parsed with the current culture and always shown with two decimals:
            // 7.456 gives 7.46 and 8 gives 8.00. Text that is not a number throws.
            return double.Parse(valor).ToString("0.00");
        }

        /// <summary>
        /// Crea una actuación acorde con la nota que se ha metido
        /// </summary>
        /// <param name="icodcli">Cliente al que se asocia la actuación</param>
        /// <param name="idPrueba">Prueba evaluable cuya nota se actualiza</param>
        /// <param name="nota">Valor de la nota</param>
        private void crearActuaciones(int icodcli, int idPrueba, decimal nota, int? idobjetivo)
        {
            // A new segcli is created for each grade saved.
            segcli segCli = new segcli();
            // The action is filled through IActuacion; only icodcli needs the concrete segcli.
            IActuacion actuacion = segCli;
            // now is read once, so every date and time field matches.
            DateTime now = DateTime.Now;

            // The grade is read back after saving to build the text, so it must already exist.
            EvaluacionesAlumnos evaluacionActualizada = ServicioEvaluaciones.buscarEvaluacionesAlumnos(instancia, numEmpresa, codigoExpCli, iyear, icodcli, idPrueba, tipoprueba: null, idobjetivo: idobjetivo);

            // The action is dated today, with the same start and end time.
            actuacion.fecharealizacion = actuacion.dfechanotificacion = actuacion.fechaaltar = now.Date;
            actuacion.dfechaact = now.Date;
            // Start and end hour are the same moment.
            actuacion.horainiact = actuacion.horafinact = Fechas.obtenerHoraEnDateTime(now);

            // icodcli is set on segcli directly, not through IActuacion.
            segCli.icodcli = icodcli;
            if (tipoControl == TipoControlEvaluaciones.ControlAlumnos)
            {
                // Expediente mode names the record's description. Objetivo mode names the
                // objective instead.
                actuacion.sactuacion = "Calificación " + this.expediente.descripcion + ": " + evaluacionActualizada.PruebaEvaluable +
                    " (" + evaluacionActualizada.PeriodoLectivo + "): " + evaluacionActualizada.Calificacion + " " + nota.ToString();
            }
            else
            {
                // The objective's name replaces the record description in Objetivo mode.
                actuacion.sactuacion = "Calificación " + evaluacionActualizada.Objetivo + ": " + evaluacionActualizada.PruebaEvaluable +
                   " (" + evaluacionActualizada.PeriodoLectivo + "): " + evaluacionActualizada.Calificacion + " " + nota.ToString();
            }
            // The action is recorded as already carried out.
            actuacion.acturealizada = 1;

            // The grade's notes are copied into the action.
            actuacion.notas = evaluacionActualizada.notas;
            // The action is attributed to the logged operator's subusu.
            actuacion.subusu = this.subusu;
            // The action type is always "Calificación".
            actuacion.tipo = "Calificación";
            // The action is marked done and is not put on the agenda.
            actuacion.agenda = 0;

            // The action is saved through ServicioHistorial once all fields are set.
            ServicioHistorial.crearActuacion(instancia, numEmpresa, actuacion);
        }

        #endregion

        /// <summary>
        /// Imprimir el expediente con las calificaciones del alumno, para poder imprimir todas las calificaciones del alumno.
        /// </summary>
        public void imprimirCalificacionesExpediente()
        {
            // "0" selects every test; any other value is a test id.
            String prueba = seleccionarPruebaEvaluable();

            // An empty string means the selection was cancelled or there were no grades.
            if (prueba.Equals("")) return;

            DataTable dtCalificaciones;
            // "0" means every test. The test id is then null and 1 is passed in its place.
            if (prueba.Equals("0"))
            {
                // The record and year come from expediente, not from codigoExpCli and iyear.
                dtCalificaciones = ServicioEvaluaciones.obtenerEvaluacionesAlumnos(instancia, numEmpresa, expediente.inumexp,
                    expediente.iyear, null, null, 1, null,
                    fechaini: chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaInicio.DateTime : default(DateTime?),
                    fechafin: chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaFin.DateTime : default(DateTime?),
                    filtroEstado: this.filtroEstados, tipobd: this.tipobd);
            }
            else
            {
                // The chosen test id replaces the null of the "0" branch.
                dtCalificaciones = ServicioEvaluaciones.obtenerEvaluacionesAlumnos(instancia, numEmpresa, expediente.inumexp,
                    expediente.iyear, null, Convert.ToInt32(prueba), null, null,
                    fechaini: chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaInicio.DateTime : default(DateTime?),
                    fechafin: chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaFin.DateTime : default(DateTime?),
                    filtroEstado: this.filtroEstados, tipobd: this.tipobd);
            }

            // The on-screen search filter is reused with its column renamed to match the report
            // table.
            dtCalificaciones.DefaultView.RowFilter = AplicarfiltroImpresion();

            // The false argument is passed for the whole-record report, and true in the
            // per-student loop.
            XtraReport report = new ListadoCalificaciones(
                instancia, numEmpresa,dtCalificaciones.DefaultView.ToTable(), expediente,
                false, ConfigGenerales.logoEmpresa);
            // The report gets the filtered copy, not dtCalificaciones itself.
            ExportTool.ImprimirReporte(report, true, "");
        }

        /// <summary>
        /// Aplica el filtro de impresión relacionado con el filtrado de pantalla pero teniendo en cuenta ciertas excepciones
        /// </summary>
        private string AplicarfiltroImpresion()
        {
            if (tipoControl == TipoControlEvaluaciones.ControlAlumnos)
            {
                // A filter on "Descripcion" becomes one on "snombrecli", or on "Objetivo" in the
                // other branch. An empty filter stays empty.
                return evaluaciones.DefaultView.RowFilter.Replace(columnaDescripcionFila, "snombrecli"); 
            }
            else
            {
                // The report table names the objective column "Objetivo".
                return evaluaciones.DefaultView.RowFilter.Replace(columnaDescripcionFila, "Objetivo");
            }
        }

        /// <summary>
        /// Imprimir cada expediente con sus calificaciones en un solo documento.
        /// </summary>
        public void imprimirCalificacionesExpedientePorAlumno()
        {
            string prueba = seleccionarPruebaEvaluable();

            // An empty string means the selection was cancelled or there were no grades.
            if (prueba.Equals("")) return;

             // The combined report is landscape with continuous page numbering.
             DevExpress.XtraReports.UI.XtraReport reportFinal = new DevExpress.XtraReports.UI.XtraReport();
            // CreateDocument on the empty report gives it a Pages collection before the pages of
            // each student's report are appended. The page numbering then runs across the merged
            // pages.
            reportFinal.CreateDocument();
            reportFinal.PrintingSystem.ContinuousPageNumbering = true;
            reportFinal.Landscape = true;

            // DefaultView carries the search filter set in filtrar, so only rows matching the
            // search are printed.
            foreach (DataRowView drv in evaluaciones.DefaultView)
            {
                //Se comprueba que sea un cliente
                if (drv.Row[this.columnaCodigoFila] != null && drv.Row[this.columnaCodigoFila].ToString() != "0")
                {
                    DataTable dtCalificaciones = null;
                    // "0" prints every test; otherwise only the chosen one.
                    if (prueba.Equals("0"))
                    {
                        // The row code is the student passed as client.
                        dtCalificaciones = ServicioEvaluaciones.obtenerEvaluacionesAlumnos(instancia, numEmpresa,
                            codigoExpCli, iyear, Convert.ToInt32(drv.Row[this.columnaCodigoFila]), null, 1, null,
                            fechaini: chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaInicio.DateTime : default(DateTime?),
                            fechafin: chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaFin.DateTime : default(DateTime?),
                            filtroEstado: this.filtroEstados, tipobd: this.tipobd);
                    }
                    else
                    {
                        // The row code is the student passed as client.
                        dtCalificaciones = ServicioEvaluaciones.obtenerEvaluacionesAlumnos(instancia, numEmpresa,
                            codigoExpCli, iyear, Convert.ToInt32(drv.Row[this.columnaCodigoFila]),
                            Convert.ToInt32(prueba), null, null,
                            fechaini: chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaInicio.DateTime : default(DateTime?),
                            fechafin: chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaFin.DateTime : default(DateTime?),
                            filtroEstado: this.filtroEstados, tipobd: this.tipobd);

                    }
                    // Students with no grades add no pages.
                    if (dtCalificaciones.Rows.Count != 0)
                    {
                        // The true argument marks a per-student report.
                        DevExpress.XtraReports.UI.XtraReport report = new ListadoCalificaciones(
                            instancia, numEmpresa, dtCalificaciones, expediente, true, ConfigGenerales.logoEmpresa);

                        using (MemoryStream ms = new MemoryStream())
                        {
                            // Exporting into a throwaway stream makes the report generate its
                            // pages, so report.Pages is filled before AddRange.
                            report.ExportToRtf(ms);
                        }

                        // Add pages to the combined report.
                        reportFinal.Pages.AddRange(report.Pages);
                    }
                }
            }
            // Students filtered out or without grades are simply absent from the combined report.
            ExportTool.ImprimirReporte(reportFinal, true, "");
        }

        /// <summary>
        /// Imprimir el expediente con las calificaciones del alumno, para poder imprimir todas las calificaciones del alumno.
        /// </summary>
        public void imprimirCalificacionesAlumno(string nombreAlumno, string nifAlumno, string direccionAlumno, string logo, string campo)
        {
            string prueba = seleccionarPruebaEvaluable();

            if (prueba.Equals("")) return;

            // The combined report is landscape with continuous page numbering.
            XtraReport reportFinal = new XtraReport();
            reportFinal.CreateDocument();
            reportFinal.PrintingSystem.ContinuousPageNumbering = true;
            reportFinal.Landscape = true;

            DataTable dtCalificaciones;
            // The fourth argument is -1 when campo is "Objetivo" and null otherwise.
            int? idObjetivo = campo == "Objetivo" ? -1 : default(int?);
            if (prueba.Equals("0"))
            {
                // "0" passes 1 and a null test id.
                dtCalificaciones = ServicioEvaluaciones.obtenerEvaluacionesAlumnos(instancia, numEmpresa, null,
                    idObjetivo, codigoExpCli, null, 1, null,
                    fechaini: chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaInicio.DateTime : default(DateTime?),
                    fechafin: chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaFin.DateTime : default(DateTime?),
                    filtroEstado: this.filtroEstados, tipobd: this.tipobd);
            }
            else
            {
                // The chosen test id replaces the null of the "0" branch.
                dtCalificaciones = ServicioEvaluaciones.obtenerEvaluacionesAlumnos(instancia, numEmpresa, null,
                    idObjetivo, codigoExpCli, Convert.ToInt32(prueba), null, null,
                    fechaini: chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaInicio.DateTime : default(DateTime?),
                    fechafin: chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaFin.DateTime : default(DateTime?),
                    filtroEstado: this.filtroEstados, tipobd: this.tipobd);

            }

            // The search filter is reused for the print.
            dtCalificaciones.DefaultView.RowFilter = evaluaciones.DefaultView.RowFilter.Replace(columnaDescripcionFila, "Objetivo");

            // When nothing matches, the empty combined report is still sent to print.
            if (dtCalificaciones.DefaultView.Count != 0)
            {
                // prueba == "0" tells the report whether every test is included.
                XtraReport report = new ListadoCalificacionesObjetivos(
                instancia, numEmpresa, dtCalificaciones.DefaultView.ToTable(),
                prueba == "0", nombreAlumno, nifAlumno, direccionAlumno, logo);

                using (MemoryStream ms = new MemoryStream())
                {
                    // Exporting makes the report generate its pages.
                    report.ExportToRtf(ms);
                }

                // Add pages to the combined report.
                reportFinal.Pages.AddRange(report.Pages);
            }

            // reportFinal is printed even when no page was added.
            ExportTool.ImprimirReporte(reportFinal, true, "");
        }

        /// <summary>
        /// Imprimir cada objetivo con sus calificaciones en un solo documento.
        /// </summary>
        public void imprimirCalificacionesAlumnoPorObjetivo(string nombreAlumno, string nifAlumno, string direccionAlumno, string logo)
        {
            string prueba = seleccionarPruebaEvaluable();

            if (prueba.Equals("")) return;

            // The combined report is landscape with continuous page numbering.
            XtraReport reportFinal = new XtraReport();
            reportFinal.CreateDocument();
            reportFinal.PrintingSystem.ContinuousPageNumbering = true;
            reportFinal.Landscape = true;

            // Each objective row gets its own query and report.
            DataTable dtCalificaciones;

            foreach (DataRowView drv in evaluaciones.DefaultView)
            {
                //Se comprueba que sea un objetivo
                if (drv.Row[this.columnaCodigoFila] != null && drv.Row[this.columnaCodigoFila].ToString() != "0")
                {
                    // "0" prints every test; otherwise only the chosen one.
                    if (prueba.Equals("0"))
                    {
                        // Objetivo mode passes codigoExpCli both as record and client, -1 as year,
                        // and the row code as objective.
                        dtCalificaciones = ServicioEvaluaciones.obtenerEvaluacionesAlumnos(instancia, numEmpresa,
                            codigoExpCli, -1, codigoExpCli,
                            null, 1, Convert.ToInt32(drv.Row[this.columnaCodigoFila]),
                            fechaini: chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaInicio.DateTime : default(DateTime?),
                            fechafin: chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaFin.DateTime : default(DateTime?),
                            filtroEstado: this.filtroEstados, tipobd: this.tipobd);
                    }
                    else
                    {
                        // The objective is the row code, taken from evaluaciones.DefaultView.
                        dtCalificaciones = ServicioEvaluaciones.obtenerEvaluacionesAlumnos(instancia, numEmpresa,
                            codigoExpCli, -1, codigoExpCli,
                            Convert.ToInt32(prueba), null, Convert.ToInt32(drv.Row[this.columnaCodigoFila]),
                            fechaini: chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaInicio.DateTime : default(DateTime?),
                            fechafin: chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaFin.DateTime : default(DateTime?),
                            filtroEstado: this.filtroEstados, tipobd: this.tipobd);

                    }
                    // Objectives with no grades add no pages.
                    if (dtCalificaciones.Rows.Count != 0)
                    {
                        // The false argument is always passed for per-objective reports.
                        XtraReport report = new ListadoCalificacionesObjetivos(
                            instancia, numEmpresa, dtCalificaciones, false, nombreAlumno, nifAlumno, direccionAlumno, logo);

                        using (MemoryStream ms = new MemoryStream())
                        {
                            // Exporting makes the report generate its pages.
                            report.ExportToRtf(ms);
                        }

                        // Add pages to the combined report.
                        reportFinal.Pages.AddRange(report.Pages);
                    }
                }
            }
            // The objective is the row code, so each objective prints on its own pages.
            ExportTool.ImprimirReporte(reportFinal, true, "");
        }

        /// <summary>
        /// Imprime las calificaciones del expediente seleccionado usando una determinada plantilla SQL
        /// </summary>
        public void ImprimirCalificacionExpConPlantilla()
        {
            // listaEvaluaciones is filled by crearRejilla, so it is empty before a table is
            // loaded.
            if (listaEvaluaciones.Count == 0)
            {
                MessageBoxHelper.ShowInfo("No existen calificaciones para imprimir");
                return;
            }

            int codPlantilla;
            // A template stored under "plantillaCalificacion" is used without asking. Otherwise
            // the user picks one, and cancelling stops the print.
            Modelo.Entidades.Plantillas.configplantillas configPlantilla = ServicioPlantillas.buscarConfigplantillas(instancia, this.numEmpresa, "plantillaCalificacion");
            if (configPlantilla == null)
            {
                // The template list is limited to ListadoCalificación.
                frmSelecPlantilla frmSelecPlantilla = null;

                frmSelecPlantilla = new frmSelecPlantilla(instancia, numEmpresa
                    , new string[] { tipoPlantilla.calificacion.ToString()},
                    
                   false);

                // Cancelling the selection dialog stops the print.
                if (frmSelecPlantilla.ShowDialog() != DialogResult.OK)
                    return;
                // SelectedId returns the chosen template id.
                codPlantilla = frmSelecPlantilla.SelectedId(true);
            }
            else
            {
                // The stored template value is used as the template id.
                codPlantilla = configPlantilla.valor;
            }

            // -1 means no template was found or chosen.
            if (codPlantilla != -1)
            {
                // Word printing is used only when the operator's setting is on and
                // ImpresionWord.ForzarDelphi is false. Otherwise EnviarDatos handles it.
                if (Config.busarplantillaswordnet && !ImpresionWord.ForzarDelphi())
                {
                    ImpresionWord impresionWord = new ImpresionWord();
                    // The Word path needs the record loaded through expediente.
                    impresionWord.ImprimirCalificacionesExp(this.contexto, expediente.inumexp, expediente.iyear,
                        codPlantilla, expediente.expediente);
                }
                else
                {
                    // The other print path passes the record and year, with -1 for the remaining
                    // id.
                    EnviarDatos.ImprimirPlantilla(new int?(expediente.inumexp), codPlantilla, new int?(expediente.iyear), new int?(-1), null,
                    null, null, null, 0, 0, -1, null, EnviarDatos.origenTipoImpresion.ImpCalificacionesExp, false, EnviarDatos.tipoAdjCorreo.Ninguno, false);
                }
            }
            else
            {
                // -1 is returned when no template was chosen in the list.
                MessageBoxHelper.ShowInfo("La plantilla no está registrada");
            }
        }

        /// <summary>
        /// Imprime los objetivos del cliente seleccionado usando una determinada plantilla
        /// </summary>
        public void ImprimirObjetivosAlumConPlantilla(int idPlantillaConfig = -1)
        {
            // DefaultView follows the search filter, so the count is of visible rows.
            if (evaluaciones.DefaultView.Count == 0)
            {
                // With no visible objectives the user is told and nothing prints.
                MessageBoxHelper.ShowInfo("No existen objetivos disponibles.");
                return;
            }

            // Objectives print with the grades templates.
            string[] tiposPlantilla = new string[] { tipoPlantilla.calificacion.ToString() };

            int codPlantilla = -1;
            // -1 means no template was given, so the user is asked.
            if (idPlantillaConfig == -1)
            {
                frmSelecPlantilla frmSelecPlantilla = null;

                // The template list is limited to the chosen types.
                frmSelecPlantilla = new frmSelecPlantilla(instancia, numEmpresa, tiposPlantilla, false);

                // Cancelling the selection dialog stops the print.
                if (frmSelecPlantilla.ShowDialog() != DialogResult.OK)
                    return;
                // SelectedId returns the chosen template id.
                codPlantilla = frmSelecPlantilla.SelectedId(true);
            }
            else
            {
                codPlantilla = idPlantillaConfig;
            }

            if (codPlantilla != -1)
            {
                // The list holds the visible objectives' ids as strings.
                List<string> idsObjetivos = new List<string>();
                foreach (DataRowView drv in evaluaciones.DefaultView)
                {
                    //Se comprueba que sea un objetivo
                    if (drv.Row[this.columnaCodigoFila] != null &&
                            drv.Row[this.columnaCodigoFila].ToString() != "0")
                    {
                        // The direct cast requires the code column to hold a boxed int.
                        int value = (int)drv.Row[this.columnaCodigoFila];
                        // Ids are formatted with string.Format.
                        idsObjetivos.Add(string.Format("{0}", value));
                    }
                }

                // Only the visible objectives' ids are sent to the template.
                EnviarDatos.ImprimirPlantilla(new int?(codigoExpCli), codPlantilla, new int?(-1), new int?(-1), null,
                    null, null, null, 0, 0, -1, idsObjetivos, EnviarDatos.origenTipoImpresion.ImpObjetivosAlum, false, EnviarDatos.tipoAdjCorreo.Ninguno, false);
            }
            else
            {
                // -1 is returned when no template was chosen in the list.
                MessageBoxHelper.ShowInfo("La plantilla no está registrada.");
            }
        }



        #endregion

        /// <summary>
        /// Guarda el orden y ancho de las columnas y los filtros
        /// </summary>
        public void guardarConfiguraciones()
        {
            // Only the '*' columns the user moved or resized are saved. The date filter is stored
            // per client, and only in Objetivo mode.
            reordenarColumnas();
            // Widths are saved after order, both before columns are cleared.
            redimensionarColumnas();

            if (tipoControl == TipoControlEvaluaciones.ControlObjetivos)
            {
                // The date filter is saved only in Objetivo mode.
                this.GuardarFiltroRegistro();
            }
        }

        #endregion

        #region Conceptos básicos para aplicar filtros vistos en general en los clientes            

        /// <summary>
        /// Cargar los datos desde los registros
        /// </summary>
        public void CargarFiltroRegistro()
        {

            // With an empty key nothing is read.
            if (ClaveRegistro == "") return;

            // The value name is the client code and the stored text is
            // "bool;dd/MM/yyyy;dd/MM/yyyy".
            string dato = Registro.leerClave(ClaveRegistro + CLAVE_FECHAS, this.codigoExpCli.ToString());
            // An empty stored value leaves the check box unticked.
            if (!String.IsNullOrEmpty(dato))
            {
                // Parts are split on ';'.
                string[] aValores = dato.Split(new char[] { ';' });

                // Three or four parts are accepted and a fourth is ignored. "hoy" keeps the date
                // set in inicializar.
                if (aValores.Length == 3 || aValores.Length == 4)
                {
                    // Convert.ToBoolean reads the "True" or "False" written by
                    // GuardarFiltroRegistro.
                    chkFiltrarFechas.CampoCheck.Checked = Convert.ToBoolean(aValores[0]);
                    // The date editors follow the stored check box state.
                    dtFechaInicio.Enabled = chkFiltrarFechas.CampoCheck.Checked;
                    dtFechaFin.Enabled = chkFiltrarFechas.CampoCheck.Checked;

                    // A stored start date replaces today's default.
                    if (aValores[1] != "hoy") dtFechaInicio.DateTime = Convert.ToDateTime(aValores[1]);
                    // The stored end date replaces today's default only when it is not "hoy".
                    if (aValores[2] != "hoy") dtFechaFin.DateTime = Convert.ToDateTime(aValores[2]);
                }
            }
            else
            {
                // With nothing stored, the date filter starts off.
                chkFiltrarFechas.CampoCheck.Checked = false;
            }
        }

        /// <summary>
        /// Guarda en el registro el filtro de fechas
        /// </summary>
        private void GuardarFiltroRegistro()
        {
            // With an empty key nothing is written.
            if (ClaveRegistro == "") return;

            // In a custom format "/" is the culture's date separator, so the stored text follows
            // the current culture.
            string txtFechaDesde = dtFechaInicio.DateTime.ToString("dd/MM/yyyy");
            // Both dates use the same pattern.
            string txtFechaHasta = dtFechaFin.DateTime.ToString("dd/MM/yyyy");

            // The value is keyed by client code under the same registry key read by
            // CargarFiltroRegistro.
            Registro.modificarClave(ClaveRegistro + CLAVE_FECHAS,
                this.codigoExpCli.ToString(),
                string.Format("{0};{1};{2}",
                chkFiltrarFechas.CampoCheck.Checked, txtFechaDesde, txtFechaHasta));
        }

        #endregion

        #region Handlers

        #region menú

        /// <summary>
        /// Al pulsar el botón de exportar la rejilla a excel
        /// </summary>
        private void mnuExportarAExcel_Click(object sender, EventArgs e)
        {
            // Export runs its own query with both flags set to false, so the search filter is not
            // applied. The date and state filters are.
            DataTable dt = ServicioEvaluaciones.obtenerEvaluaciones(instancia, numEmpresa, tipoControl, codigoExpCli, iyear,
                    vistaRapida, chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaInicio.DateTime : default(DateTime?),
                    chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaFin.DateTime : default(DateTime?),
                    this.filtroEstados, false, false,
                    tipobd, Config.bverPonderacion);
            // incluirMedia adds the average row to the exported table too.
            dt = ServicioEvaluaciones.incluirMedia(dt,instancia, numEmpresa, this.tipoControl, codigoExpCli, this.iyear, chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaInicio.DateTime : default(DateTime?),
                    chkFiltrarFechas.CampoCheck.Checked ? this.dtFechaFin.DateTime : default(DateTime?),
                    this.filtroEstados);

            // Only Expediente mode has the photo column to hide.
            if (tipoControl == TipoControlEvaluaciones.ControlAlumnos)
            {
                //quitamos la columna de las fotos
                gridClientes.Columnas[0].Visible = false;
            }

            // AuxExportadorExcel.Exportar uses the grid's columns with the re-queried table.
            AuxExportadorExcel.Exportar(gridClientes, dt);

            if (tipoControl == TipoControlEvaluaciones.ControlAlumnos)
            {
                // The photo column is shown again after export.
                gridClientes.Columnas[0].Visible = true;
            }
        }

        #endregion

        /// <summary>
        /// Evento cuando se modifica el texto del filtro
        /// </summary>
        private void txtBuscar_TextChanged(object sender, EventArgs e)
        {
            // The timer ticks after 1000 ms, and filtrar stops it.
            tmrFiltrar.Start();
        }

        /// <summary>
        /// Evento que salta cuando se cambia de filtro
        /// </summary>
        private void cmbTipoFiltro_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the filter field reapplies the current search text at once.
            filtrar();
        }

        /// <summary>
        /// Evento que salta por el timer mientras se escribe el valor del filtro
        /// </summary>
        private void tmrFiltrar_Tick(object sender, EventArgs e)
        {
            // The timer tick runs the same filter as the combo change.
            filtrar();
        }

        /// <summary>
        /// Al cambiar la fecha de inicio en los filtros de fecha
        /// </summary>
        private void dtFechaInicio_EditValueChanged(object sender, EventArgs e)
        {
            // The flag is cleared during the refresh so value changes made inside it do not
            // trigger another refresh. The designer buffers these events for 2000 ms.
            if (controlesIniciados)
            {
                // The flag is cleared before the refresh.
                controlesIniciados = false;
                // The start date is not checked against the end here; only the end-date handler
                // and the check box handler validate.
                refrescarTabla();
                // The flag is restored after the refresh.
                controlesIniciados = true;
            }
        }

        /// <summary>
        /// Al cambiar la fecha de fin en los filtros de fecha
        /// </summary>
        private void dtFechaFin_EditValueChanged(object sender, EventArgs e)
        {
            // The flag stops the refresh below from re-entering this handler.
            if (controlesIniciados)
            {
                // The flag is cleared before validating and refreshing.
                controlesIniciados = false;
                // The end date is moved up to the start date before reloading.
                validarFecha();
                // The refresh runs after validation, so the query uses the corrected end date.
                refrescarTabla();
                // The flag is restored after the refresh.
                controlesIniciados = true;
            }
        }

        /// <summary>
        /// Se mira que la fecha de fin no sea anterior a la fecha de inicio
        /// </summary>
        private void validarFecha()
        {
            // Only a start after the end is corrected.
            if (dtFechaInicio.DateTime > dtFechaFin.DateTime)
            {
                // For example, a start after the end leaves both dates equal to the start.
                dtFechaFin.DateTime = dtFechaInicio.DateTime;
            }
        }

        /// <summary>
        /// Al pulsar el botón de vista rápida
        /// </summary>
        private void btnVistaRapida_Click(object sender, EventArgs e)
        {
            // Both view buttons share cambiarVista.
            cambiarVista();
        }

        /// <summary>
        /// Al pulsar el botón de vista avanzada
        /// </summary>
        private void btnVistaCompleta_Click(object sender, EventArgs e)
        {
            // Both view buttons share cambiarVista.
            cambiarVista();
        }

        /// <summary>
        /// Al pulsar el botón de refrescar
        /// </summary>
        private void btnRefrescar_Click(object sender, EventArgs e)
        {
            // A manual refresh also saves column changes.
            refrescarTabla();
        }


        #region Eventos Rejilla

        /// <summary>
        /// Evento que saltar al pulsar click simple en una celda de la rejilla
        /// </summary>
        private void gridClientes_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks are handled by editarPruebasEvaluables, not here.
            String columnName = gridClientes.Columns[e.ColumnIndex].Name;
            // Only the advanced view opens the editor, and only for PruebaEvaluable cells of data
            // rows.
            if (!this.vistaRapida && e.RowIndex != -1 &&
                columnName != null && columnName.Contains("*") &&
                (int?)gridClientes.Rows[e.RowIndex].Cells[this.columnaCodigoFila].Value != 0 &&
                ServicioEvaluaciones.devuelveTipoPruebaEvaluable(columnName) == TipoPruebaEvaluable.PruebaEvaluable)
            {
                // The click handler only passes the indices; the editor works out client and
                // objective itself.
                editarCalificaciones(e.RowIndex, e.ColumnIndex);
            }
        }

        /// <summary>
        /// Evento que saltar al pulsar doble click en una celda de la rejilla
        /// </summary>
        private void gridClientes_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            //Se abre la ficha del cliente
            if (tipoControl == TipoControlEvaluaciones.ControlAlumnos)
            {
                // Photo, name and NIF open the client form. The average row, code "0", is skipped.
                if (e.RowIndex != -1 &&
                  (this.gridClientes.Columns[e.ColumnIndex].Name.Equals("foto") ||
                   this.gridClientes.Columns[e.ColumnIndex].Name.Equals(this.columnaDescripcionFila) ||
                   this.gridClientes.Columns[e.ColumnIndex].Name.Equals("snifcli")) &&
                   this.gridClientes[this.columnaCodigoFila, e.RowIndex].Value.ToString() != "0")
                {
                    // The client form is created for the row's code.
                    frmEditarCliente frmEditarCliente = frmEditarCliente.CrearFormularioEditarCliente(contexto,
                          (int)gridClientes[this.columnaCodigoFila, e.RowIndex].Value);
                    // The grid reloads only on OK.
                    if (frmEditarCliente.ShowDialog() == DialogResult.OK)
                    {
                        // The client form may change names or photos, so the grid reloads on OK.
                        refrescarTabla();
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Evento que se realiza al pulsar en el botón desplegable de las opciones del control
        /// </summary>
        private void btnConfiguracion_Click(object sender, EventArgs e)
        {
            // The menu opens from the button's bottom-right corner towards the left.
            this.mnuOpciones.Show(
                this.btnConfiguracion,
                new Point(this.btnConfiguracion.Width, this.btnConfiguracion.Height),
                ToolStripDropDownDirection.BelowLeft);
        }

        /// <summary>
        /// Evento que se realiza al pulsar sobre la opción de configuración del desplegable de configs
        /// </summary>
        private void mnuGlobales_Click(object sender, EventArgs e)
        {
            // The configuration only opens after a successful login, inside the callback.
            frmLoginWelleTo.MostrarLogin(
                instancia, numEmpresa,
                delegate(object send, LoggedInEventArgs args)
                {
                    // The configuration window differs between Expediente and Objetivo mode.
                    string ventana = tipoControl == TipoControlEvaluaciones.ControlAlumnos ? "Calificaciones" : "CalificacionesObjetivos";
                    EnviarDatos.AbrirConfigGenerales(operador, numEmpresa, ventana);
                    // The configuration is reloaded first. cargarFiltroEstadosAlumnos reads
                    // Config.bfiltrarestadoalum, so it must run before the refresh.
                    contexto.ForzarRecargaConfig();

                    // The state filter is only rebuilt in Expediente mode, where it is used.
                    if (tipoControl == TipoControlEvaluaciones.ControlAlumnos)
                        cargarFiltroEstadosAlumnos();
                    // The refresh picks up the new configuration and the rebuilt state filter.
                    refrescarTabla();
                },
                true, operador);
        }

        /// <summary>
        /// Evento que se realiza al pulsar en la opción de gestión de notas medias
        /// </summary>
        private void mnuNotasMedias_Click(object sender, EventArgs e)
        {
            // NotasMedias mode of the shared selection form.
            frmSeleccionarEvaluaciones formulario = new frmSeleccionarEvaluaciones(instancia,
                this.numEmpresa, codigoExpCli, iyear, frmSeleccionarEvaluaciones.Tipo.NotasMedias);

            // The dialog runs modally before the refresh.
            formulario.ShowDialog();
            // The table refreshes whatever the dialog returns.
            refrescarTabla();
        }

        /// <summary>
        /// Evento que se realiza al pulsar en la opción de gestión de objetivos
        /// </summary>
        private void mnuObjetivos_Click(object sender, EventArgs e)
        {
            // This constructor is for objectives and takes only the client code.
            frmSeleccionarEvaluaciones formulario = new frmSeleccionarEvaluaciones(instancia,
                this.numEmpresa, codigoExpCli);

            formulario.ShowDialog();
            // The table refreshes whatever the dialog returns.
            refrescarTabla();
        }

        /// <summary>
        /// Evento que se realiza al pulsar en la opción de gestión de etiquetas
        /// </summary>
        private void mnuEtiquetas_Click(object sender, EventArgs e)
        {
            //Se carga la nueva etiqueta
            frmEtiquetasCalificaciones frmEtiquetas = new frmEtiquetasCalificaciones(instancia, numEmpresa);
            // Labels are reloaded only on OK.
            if (frmEtiquetas.ShowDialog() == DialogResult.OK)
            {
                // Both labels are reset before refreshing, because the objective label is part of
                // the column headers.
                _etiquetaObjetivo = null;
                _etiquetaPruebaEvaluable = null;
                // The menu text is rebuilt from the reloaded labels.
                cargarTextoMenu();
                // The refresh rebuilds headers with the new objective label.
                refrescarTabla();
            }
        }

        /// <summary>
        /// Evento que se realiza al pulsar en la opción de gestión de pruebas evaluables
        /// </summary>
        private void mnuPruebasEvaluables_Click(object sender, EventArgs e)
        {
            // PruebasEvaluables mode of the shared selection form.
            frmSeleccionarEvaluaciones formulario = new frmSeleccionarEvaluaciones(instancia,
                this.numEmpresa, codigoExpCli, iyear,
                frmSeleccionarEvaluaciones.Tipo.PruebasEvaluables);

            formulario.ShowDialog();
            // The table refreshes whatever the dialog returns.
            refrescarTabla();
        }

        /// <summary>
        /// Evento al marcar o desmarcar los filtros por fecha
        /// </summary>
        private void chkFiltrarFechas_CheckedChanged(object sender, EventArgs e)
        {
            // The flag stops the refresh below from re-entering this handler.
            if (controlesIniciados)
            {
                // The date editors are enabled only while the check box is ticked.
                dtFechaInicio.Enabled = chkFiltrarFechas.CampoCheck.Checked;
                dtFechaFin.Enabled = chkFiltrarFechas.CampoCheck.Checked;

                // The flag is cleared before validating and refreshing.
                controlesIniciados = false;
                validarFecha();
                refrescarTabla();

                // The flag is restored after the refresh.
                controlesIniciados = true;
            }
        }

        #region Eventos de dibujado en la rejilla

        /// <summary>
        /// Se utiliza para cambiar la presentación de las filas y las columnas usando otro estilo de negrilla
        /// </summary>
        private void gridClientes_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (gridClientes.Columns[e.ColumnIndex].Name.Contains('*')
                && e.RowIndex == -1)//se añade en la fila de cabecera un icono que hace alusión a el-
            {                       // -la posibilidad de modificar los valores
                // Headers of assessment columns are drawn in regular weight.
                e.CellStyle.Font = new Font(e.CellStyle.Font, FontStyle.Regular);
                // Header of an assessment column: the default header is painted first, then the
                // edit icon to the right of the text. For a text 57.3 px wide, ceil gives 58 and
                // the icon starts at cell left + 63. With a 40 px header, y is 40 / 5 = 8.
                Image imagen = Controles.Properties.Resources.edicionCampoRejilla;

                // The background is cleared before painting to remove the previous icon.
                e.Graphics.FillRectangle(new SolidBrush(e.CellStyle.BackColor), e.CellBounds);
                int heigth = gridClientes.Columns[0].HeaderCell.Size.Height / 5;

                // The default header, text included, is painted first.
                e.Paint(e.ClipBounds, DataGridViewPaintParts.All);

                // No icon is drawn for an empty header.
                if (!string.IsNullOrEmpty(e.Value.ToString()) && imagen != null)
                {
                    SizeF stringSize = new SizeF();
                    stringSize = e.Graphics.MeasureString(e.Value.ToString(), e.CellStyle.Font);
                    // The icon's y position is taken from column 0's header, not from this cell.
                    PointF pointF = new PointF((float)(e.CellBounds.Location.X + (int)Math.Ceiling(stringSize.Width) + 5), (float)(heigth));
                    // The icon is drawn after the text so it sits on top.
                    e.Graphics.DrawImage(imagen, pointF);
                }
                // Handled stops the grid from painting the header again over the icon.
                e.Handled = true;
            }
            else if (gridClientes.Columns[e.ColumnIndex].Name == "Añadir" && e.RowIndex == -1)
            {
                // The background is cleared before painting to remove the previous icon.
                e.Graphics.FillRectangle(new SolidBrush(e.CellStyle.BackColor), e.CellBounds);
                Image imagen = Comun.Properties.Resources.anadir_rejilla;
                // The 12 px add icon is centred in the header. For a 22 px wide, 40 px tall
                // header, left is 11 - 6 = 5 and top is 20 - 6 = 14.
                int altura = 12;
                int CeldaHeigth = gridClientes.Columns[e.ColumnIndex].HeaderCell.Size.Height;
                int CeldaWidth = gridClientes.Columns[e.ColumnIndex].HeaderCell.Size.Width;
                // Integer division rounds down, so odd sizes shift the icon up or left by half a
                // pixel.
                int top = (CeldaHeigth / 2) - (altura / 2);
                int left = (CeldaWidth / 2) - (altura / 2);

                // The default header is painted before the icon.
                e.Paint(e.ClipBounds, DataGridViewPaintParts.All);

                if (imagen != null)
                {
                    // The icon is drawn at a fixed 12 x 12 size.
                    e.Graphics.DrawImage(imagen, e.CellBounds.Location.X + left, top, altura, altura);
                }

                // Handled stops the grid from painting the header again over the icon.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Evento a realizar antes de pintar una celda
        /// </summary>
        private void gridClientes_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Formatting runs for every painted cell, so the work below repeats on each repaint.
            string nombreColumna = gridClientes.Columns[e.ColumnIndex].Name;

            // Only the foto column is swapped for an image.
            if (nombreColumna == "foto")
            {
                // The foto cell value is the client code. It is swapped for the image found
                // through equivalencias, or null when none is found. The first access runs the
                // equivalencias query during painting.
                Image imagen = null;
                if (e.Value != null && equivalencias.ContainsKey(e.Value))
                {
                    // The path comes from the equivalencias cache built on first use.
                    string rutaFoto = equivalencias[e.Value];
                    // With the OneDrive API the image is only loaded when GestorDocumentacion
                    // reports the file exists. Otherwise the cell stays empty.
                    if (!ObtenerConfiguracion.ApiOneDrive || AppContext.AppContext.GestorDocumentacion.Existe(rutaFoto))//con onedrive solo se muestra si el fichero está disponible
                        imagen = AuxGrids.GetImagen(rutaFoto);
                }
                // A null value leaves the photo cell blank.
                e.Value = imagen;
            }
            else if (nombreColumna.Equals(this.columnaDescripcionFila) && this.gridClientes.Columns.Contains(this.columnaCodigoFila))
            {
                //Si el código es 0, es la fila donde se incluye la nota media de todas las pruebas evaluables
                if (gridClientes[this.columnaCodigoFila, e.RowIndex].Value.ToString() == "0")
                    e.Value = string.Concat("Nota Media " + (this.etiquetaPruebaEvaluable == null ?
                        "Prueba Evaluable" : this.etiquetaPruebaEvaluable.valor));
            }
            else if (nombreColumna.Contains('*') && e.RowIndex != -1) //ponemos *por si tenemos la misma 'pruebaevaluable' en otro periodolectivo 
            {
                // The average row shows values with two decimals through formatearNotas.
                if (Convert.ToString(gridClientes[this.columnaCodigoFila, e.RowIndex].Value) == "0"
                    && Convert.ToString(e.Value) != "")   //Se formatea el texto dado que la nota final a la vista en el grid no puede ser string.
                {
                    e.Value = formatearNotas(Convert.ToString(e.Value));
                }
                else if (!vistaRapida && e.Value != null)
                {
                    // In the advanced view a cell may hold "text Nota: rtf". The "Nota: " marker
                    // is dropped and the RTF part becomes plain text after a space. When nothing
                    // follows the marker, only the first part is kept.
                    string[] aValorObservacion = e.Value.ToString().Split(new string[] { "Nota: " }, StringSplitOptions.None);

                    // Only a non-empty part after the marker is converted.
                    if (aValorObservacion.Count() > 1 && aValorObservacion[1] != "")
                    {
                        e.Value = aValorObservacion[0] + " " +
                            RtfToText.convertirRtfToText(aValorObservacion[1]);
                    }
                    else
                    {
                        e.Value = aValorObservacion[0];
                    }
                }
            }
        }

        /// <summary>
        /// Evento a realizar sobre el control de la fila después de pintar la fila
        /// </summary>
        private void gridClientes_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // In the advanced view every row is forced to the same height. The loop writes the
            // literal 90 but compares against MAX_ALTO, so both must change together. Once every
            // row is 90, later paints skip the loop.
            if (!vistaRapida)
            {      //en la vista avanzada unificamos el tamaño de las filas a 90 si es posible
                // Only the painted row's height is checked.
                int alturaFila = gridClientes.Rows[e.RowIndex].Height;
                // Once every row is 90, later paints skip the loop.
                if (alturaFila != MAX_ALTO)
                {
                    // Autosize is switched off first. Otherwise the AllCells mode set in the
                    // designer would recompute the heights written below.
                    gridClientes.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                    // The loop covers every row, not just the painted one.
                    for (int i = 0; i < gridClientes.Rows.Count; i++)
                    {
                        // Every row gets the same height, including the average row.
                        gridClientes.Rows[i].Height = 90;
                    }
                }
            }

            // RowPostPaint only fires for an existing row, so Rows.Count is at least 1 here.
            // Appending "" turns a null value into an empty string before comparing with "0", the
            // code of the average row.
            if (this.gridClientes[this.columnaCodigoFila, this.gridClientes.Rows.Count - 1].Value + "" == "0")//ponemos en negrilla la última fila de notas medias
                this.gridClientes.Rows[this.gridClientes.Rows.Count - 1].DefaultCellStyle.Font = new Font(this.gridClientes.Font, FontStyle.Bold);
        }

        /// <summary>
        /// Evento a realizar después de reordenar las columnas
        /// </summary>
        private void gridClientes_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // The flag is read and cleared by reordenarColumnas on the next refresh.
            if (e.Column.Name.Contains('*'))
            {
                columnasReordenadas = true;
            }
        }

        /// <summary>
        /// Evento a realizar después de redimensionar las columnas
        /// </summary>
        private void gridClientes_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // The flag is read and cleared by redimensionarColumnas on the next refresh.
            if (e.Column.Name.Contains('*'))
            {
                columnasRedimensionadas = true;
            }
        }

        /// <summary>
        /// Evento a realizar antes de editar la celda
        /// </summary>
        private void gridClientes_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // DataGridView reuses the same editing TextBox for every cell. The handler is removed
            // first so it is never attached twice, and so it does not stay attached when a later
            // edit is in a column without '*'.
            e.Control.KeyPress -= new KeyPressEventHandler(gridClientes_KeyPress);
            DataGridViewCell celda = gridClientes.CurrentCell;
            // Only cells in '*' columns get the key filter.
            if (celda.RowIndex != -1 && gridClientes.Columns[celda.ColumnIndex].Name != null &&
                gridClientes.Columns[celda.ColumnIndex].Name.ToString().Contains("*") == true)
            {
                // Only TextBox editors get the key filter.
                TextBox tbe = e.Control as TextBox;
                if (tbe != null)
                {
                    tbe.KeyPress += new KeyPressEventHandler(gridClientes_KeyPress);
                }
            }
        }

        /// <summary>
        /// Evento cada vez que se presiona una tecla dentro del control 
        /// </summary>
        private void gridClientes_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The current cell decides which row's code is checked.
            DataGridViewCell celda = gridClientes.CurrentCell;

            //Solo se admiten números, el punto decimal y teclas de control, y nunca en la fila de las notas medias
            if ((char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || e.KeyChar == '.') &&
                ((int?)gridClientes.Rows[celda.RowIndex].Cells[this.columnaCodigoFila].Value) != 0)
            {
                return;
            }
            // Handled drops the key.
            e.Handled = true;
        }

        /// <summary>
        /// Evento a realizar justo antes de cambiar a modo edición la celda
        /// </summary>
        private void gridClientes_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // The average row, code 0, can never enter edit mode.
            if ((int?)gridClientes.Rows[e.RowIndex].Cells[this.columnaCodigoFila].Value == 0)
            {
                // Cancelling keeps the average row read-only.
                e.Cancel = true;
                return;
            }

            //Guardamos el valor para que en caso de errores lo podamos recuperar luego
            gridClientes.CurrentCell.Tag = gridClientes.CurrentCell.Value;
        }

        /// <summary>
        /// Evento a realizar justo después de modificar una celda
        /// </summary>
        private void gridClientes_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Grades are only written from the grid in the quick view. In the advanced view,
            // gridClientes_CellClick opens frmCalificacionesAlumnos instead. Rows whose code is 0
            // are the average row and are never saved.
            if ((int?)gridClientes.Rows[e.RowIndex].Cells[this.columnaCodigoFila].Value != 0 && vistaRapida)
            {
                // BeginInvoke posts the save to the message queue, so it runs only after this
                // end-edit handler has returned. The edited value is then read back from the cell.
                this.BeginInvoke((MethodInvoker)delegate()
                {
                    Decimal nota;
                    // The cell value is read after the edit has been committed.
                    string notaStrCelda = gridClientes.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                    // The parse uses en-US with only AllowDecimalPoint, matching the keys
                    // gridClientes_KeyPress lets through. "7.5" parses to 7.5. "7,5" and "-3" fail
                    // and take the restore branch below.
                    bool esDecimal = Decimal.TryParse(notaStrCelda, NumberStyles.AllowDecimalPoint, new CultureInfo("en-US"), out nota);

                    // In Expediente mode the row code is a client. Otherwise it is an objective,
                    // mapped by devuelveCliente and devuelveObjetivo.
                    int codigoFila = (int)gridClientes.Rows[e.RowIndex].Cells[this.columnaCodigoFila].Value;
                    // The test id comes from the column name.
                    int idprueba = ServicioEvaluaciones.devuelveIdPruebaEvaluable(gridClientes.Columns[e.ColumnIndex].Name);

                    // An empty cell deletes the stored grade instead of saving a value.
                    if (notaStrCelda == "")
                    {
                        // The deletion is keyed by test, client and, in Objetivo mode, objective.
                        ServicioEvaluaciones.eliminarEvaluacionesAlumnos(instancia, numEmpresa, idprueba, devuelveCliente(codigoFila), devuelveObjetivo(codigoFila));
                    }
                    else if (!esDecimal)
                    {
                        // Anything that does not parse gets back the value saved in Tag by
                        // gridClientes_CellBeginEdit.
                        gridClientes.Rows[e.RowIndex].Cells[e.ColumnIndex].Value =
                            gridClientes.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag;
                    }
                    else
                    {
                        // The grade is saved with client and, in Objetivo mode, objective.
                        ServicioEvaluaciones.crearActualizarEvaluacionesAlumnos(instancia, numEmpresa,
                             devuelveCliente(codigoFila), idprueba, nota, devuelveObjetivo(codigoFila));

                        // This must run after crearActualizarEvaluacionesAlumnos. crearActuaciones
                        // reads the saved grade back from the database to build its text.
                        if (Config.bactuacionescalificaciones) crearActuaciones(devuelveCliente(codigoFila), idprueba, nota, devuelveObjetivo(codigoFila));
                    }

                    // The in-memory table keeps the value shown, so later filtering rebuilds from it.
                    foreach (DataRow fila in evaluaciones.Select(this.columnaCodigoFila + " = " + codigoFila))
                        fila[gridClientes.Columns[e.ColumnIndex].Name] = gridClientes.Rows[e.RowIndex].Cells[e.ColumnIndex].Value ?? DBNull.Value;
                });
            }
        }

        /// <summary>
        /// Devuelve el cliente que ha sido seleccionado, dependiendo del tipo de rejilla
        /// </summary>
        /// <param name="codigoSeleccionado">Código de la fila seleccionada</param>
        /// <returns></returns>
        private int devuelveCliente(int codigoSeleccionado)
        {
            // Objetivo mode always grades the panel's client.
            if (tipoControl == TipoControlEvaluaciones.ControlAlumnos)
            {
                // Expediente rows are clients.
                return codigoSeleccionado;
            }
            else
            {
                // Objetivo rows all belong to the panel's client.
                return codigoExpCli;
            }
        }

        /// <summary>
        /// Devuelve el objetivo que ha sido seleccionado, dependiendo del tipo de rejilla
        /// </summary>
        /// <param name="codigoSeleccionado">Código de la fila seleccionada</param>
        /// <returns></returns>
        private int? devuelveObjetivo(int codigoSeleccionado)
        {
            // Expediente rows have no objective.
            if (tipoControl == TipoControlEvaluaciones.ControlAlumnos)
            {
                // Expediente rows carry no objective.
                return null;
            }
            else
            {
                // Objetivo rows are objectives.
                return codigoSeleccionado;
            }
        }

        #endregion

        #endregion

        #region Métodos de edición de celdas

        /// <summary>
        /// Editar calificaciones de un alumno concreto
        /// </summary>
        private void editarCalificaciones(int rowIndex, int columnIndex)
        {
            // The direct cast requires the code column to hold a boxed int.
            int codigoAlumno = (int)gridClientes.Rows[rowIndex].Cells[this.columnaCodigoFila].Value;
            // In Expediente mode the form gets the record's description, not the student's name.
            string nombre = tipoControl == TipoControlEvaluaciones.ControlAlumnos ? expediente.descripcion :
                gridClientes.Rows[rowIndex].Cells[this.columnaDescripcionFila].Value.ToString();

            // listaEvaluaciones is passed so the editor can move between grades in orden order.
            frmCalificacionesAlumnos frmCal = new frmCalificacionesAlumnos(
                Config, instancia, numEmpresa, codigoExpCli, iyear,
                devuelveCliente(codigoAlumno),
                ServicioEvaluaciones.devuelveIdPruebaEvaluable(gridClientes.Columns[columnIndex].Name),
                devuelveObjetivo(codigoAlumno), listaEvaluaciones,
                subusu,
                nombre);

            // The editor can ask the panel to refresh while it is still open.
            frmCal.refrescarVentanaPadre = () => refrescarTabla();  //refrescamos si se realiza un registro personal

            // The grid reloads only on OK.
            if (frmCal.ShowDialog() == DialogResult.OK)
            {
                // The refresh loses the selection, which is restored below.
                refrescarTabla();
            }
            // The refresh rebuilds every row, so the edited row is selected again by its code.
            gridClientes.SeleccionarFila(this.columnaCodigoFila, codigoAlumno);
        }

        #endregion
    }
}
