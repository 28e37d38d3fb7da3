/*
 * Shows one client's custom records of a single kind, chosen by numCliPers, in a grid with add,
 * delete and modify buttons. CargarDatos stores the context, client code and kind, then
 * Inicializar builds the columns once, loads the table and sizes the button panel. Kind 6 uses its
 * own column layout and opens frmDirecciones for edits. Every other kind goes through a
 * program-version check and opens EnviarDatos.AbrirClavesMN. After an add, a delete or a completed
 * edit, CargarTabla(true) queries again and rebinds the grid, so the grid always shows what the
 * service returns.
 */
using Controles.Grid;
using Controles.IxraLix;
using Modelo;
using Modelo.CloudClienteServidor;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Comun.Auxiliar;
using static Comun.Auxiliar.Disenho;
using Comun.Clientes.Formularios;
using Comun.CloudClienteServidor.Interno;
using ModeloCloudClienteServidor.ActualizacionEscritorio;
using ModeloCloudClienteServidor.Entidades;
using Comun.AppContext;
using Comun.Properties;
using Controles;
using Controles.Grid;
using Modelo;
using Modelo.CloudClienteServidor;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Entidades;

namespace Comun.Clientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class PnlPestañaClipersX : UserControl
    {
        #region Atributos
        /// <summary>
        /// Supplies instancia, numEmpresa, configuracion and operador to every service call and
        /// dialog below; it is null until CargarDatos runs.
        /// </summary>
        private ContextoUsu contexto;
        /// <summary>
        /// Cached DataTable bound to the grid; while it is non-null, CargarTabla skips the query
        /// unless a reload is forced.
        /// </summary>
        private DataTable tabla = null;
        /// <summary>
        /// Selects the record kind: 6 gets the alternate columns and frmDirecciones, and every
        /// other value goes through the key path; it also indexes the EtiquetasIni label arrays.
        /// </summary>
        private int numCliPers;
        private int icodcli;
        /// <summary>
        /// Guards CrearRejilla so columns are added only once, even if CargarDatos is called again
        /// for another client.
        /// </summary>
        private bool rejillaInicializada = false;

        /// <summary>
        /// Chooses which of the two button panels MostrarBotonesGrid toggles.
        /// </summary>
        private EstiloBotones _estiloBotonesGrid = EstiloBotones.SoloImagen;
        private bool _mostrarBotonesGrid = true;
        [DefaultValue(EstiloBotones.SoloImagen)]
        public EstiloBotones EstiloBotonesGrid {
            get => _estiloBotonesGrid;
            set {
                // Changing the style reapplies the current visibility: for example, going from
                // SoloImagen to SoloTexto with visibility true shows pnlBotonesGrid and hides
                // pnlBotonesGridImagen.
                if (value != _estiloBotonesGrid) {
                    _estiloBotonesGrid = value;
                    MostrarBotonesGrid = _mostrarBotonesGrid;
                }
            }
        }
        [DefaultValue("Elemento")]
        public string elementoEliminar { get; set; } = "Elemento";
        [DefaultValue(true)]
        public bool MostrarBotonesGrid {
            get => _mostrarBotonesGrid;
            set {
                // Only one panel can be visible at a time; any style other than SoloImagen falls
                // to the text panel, and the inactive panel is hidden whatever the value.
                switch (_estiloBotonesGrid) {
                    case EstiloBotones.SoloImagen:
                        pnlBotonesGridImagen.Visible = value;
                        pnlBotonesGrid.Visible = false;
                        break;

                    case EstiloBotones.SoloTexto:
                    default:
                        pnlBotonesGrid.Visible = value;
                        pnlBotonesGridImagen.Visible = false;
                        break;
                }
                _mostrarBotonesGrid = value;
            }
        }

        /// <summary>
        /// Passed as forzarRecarga from Inicializar, so when true each CargarDatos queries again
        /// even if a table is cached.
        /// </summary>
        [DefaultValue(false)]
        public bool RecargarSiempre { get; set; }

        /// <summary>
        /// Set to true by CargarTabla after binding; nothing in this control sets it back to false.
        /// </summary>
        public bool DatosCargados { get; set; }

        /// <summary>
        /// Decides which confirmation dialog btnBajas_Click shows before deleting.
        /// </summary>
        private bool _MsgBoxBajaConCheck = false;
        [DefaultValue(false)]
        [Description("Muestra el mensaje de confirmación de baja con un check")]
        public bool MsgBoxBajaConCheck { get => _MsgBoxBajaConCheck; set { if (_MsgBoxBajaConCheck != value) _MsgBoxBajaConCheck = value; } }

        #endregion Atributos
        public PnlPestañaClipersX()
        {
            InitializeComponent();
        }

        
        /// <summary>
        /// Columns are defined before the table is bound, and the button panel is sized last.
        /// </summary>
        private void Inicializar()
        {
            CrearRejilla();
            CargarTabla(RecargarSiempre);
            OpcionesVisualizacion();
        }

        /// <summary>
        /// With buttons hidden, the whole pnlBotonera is hidden; otherwise AjustarPanelBotones
        /// sizes it from the image panel's width.
        /// </summary>
        private void OpcionesVisualizacion() {
            if (!MostrarBotonesGrid) {
                pnlBotonera.Visible = false;
                return;
            }
            AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }

        /// <summary>
        /// Header texts come from EtiquetasIni arrays indexed by numCliPers, so numCliPers must be
        /// a valid index into each of them.
        /// </summary>
        private void CrearRejilla()
        {
            if (rejillaInicializada)
                return;
            gridClipersX.ReadOnly = false;
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            // Every kind except 6 gets ten text columns of width 50 and saves its column layout
            // under the garraNix1 registry key.
            if (numCliPers != 6) {
                gridClipersX.ClaveRegistro = "devenv\\Form\\garraNix1";
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.ClipersX_PERSOFECHA1[numCliPers], "PERSOFECHA1", 50));
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.ClipersX_PERSOFECHA2[numCliPers], "PERSOFECHA2", 50));
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.ClipersX_PERSO1[numCliPers], "PERSO1", 50));
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.ClipersX_PERSO2[numCliPers], "PERSO2", 50));
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.ClipersX_PERSO3[numCliPers], "PERSO3", 50));
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.ClipersX_PERSO8[numCliPers], "PERSO8", 50));
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.ClipersX_PERSO9[numCliPers], "PERSO9", 50));
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.ClipersX_PERSO4[numCliPers], "PERSO4", 50));
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.ClipersX_PERSO5[numCliPers], "PERSO5", 50));
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.ClipersX_PERSO6[numCliPers], "PERSO6", 50));
            }
            else {
                // Kind 6 uses a different order and widths, two date columns, and its own registry
                // key, so its column layout is saved apart from the other kinds.
                gridClipersX.ClaveRegistro = "Comun\\EditarCliente\\gridDirecciones";
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.ClipersX_PERSO7[numCliPers], "PERSO7", 30));
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.ClipersX_PERSO1[numCliPers], "PERSO1", 150));
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.ClipersX_PERSO3[numCliPers], "PERSO3", 30));
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.ClipersX_PERSO4[numCliPers], "PERSO4", 70));
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.ClipersX_PERSO2[numCliPers], "PERSO2", 70));
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.ClipersX_PERSO8[numCliPers], "PERSO8", 70));
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.ClipersX_PERSO6[numCliPers], "PERSO6", 70));
                columnas.Add(new ColumnaGridFecha(AppContext.AppContext.EtiquetasIni.ClipersX_PERSOFECHA1[numCliPers], "PERSOFECHA1", 60, false, true));
                columnas.Add(new ColumnaGridFecha(AppContext.AppContext.EtiquetasIni.ClipersX_PERSOFECHA2[numCliPers], "PERSOFECHA2", 60, false, true));
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.ClipersX_PERSO16[numCliPers], "PERSO16", 70, false));
                columnas.Add(new ColumnaGridTexto(AppContext.AppContext.EtiquetasIni.ClipersX_PERSO5[numCliPers], "PERSO5", 100, false));
            }
            // Added for every kind with empty headers; linea is read back to identify the record
            // that an edit or delete targets.
            columnas.Add(new ColumnaGridTexto("", "codcli", 50, false));
            columnas.Add(new ColumnaGridTexto("", "linea", 50, false));

            gridClipersX.añadirColumnas(columnas);
            // PERSO1 exists in both layouts, so it is valid as the main column whichever branch
            // ran.
            gridClipersX.NombreColumnaPrincipal = "PERSO1";
            gridClipersX.AutoAdjustColumnsWidthToGridWidth = true;
            rejillaInicializada = true;
        }


        /// <summary>
        /// Returns -1 when nothing is selected; EditarDatos passes this value straight on to the
        /// dialogs.
        /// </summary>
        private int getLineaSeleccionada()
        {
            if (gridClipersX.SelectedRows.Count == 0)
                return -1;
            return getLineaSeleccionada(gridClipersX.SelectedRows[0].Index);
        }

        private int getLineaSeleccionada(int row)
        {
            // Reads the hidden linea cell of the given row index and converts it to an int.
            return Convert.ToInt32(gridClipersX.Rows[row].Cells["linea"].Value);
        }

        /// <summary>
        /// Returns the PERSO6 text of the selected row, or null with no selection; callers compare
        /// it with "Cloud" to block changes.
        /// </summary>
        private string getTipoProductoSeleccionado()
        {
            if (gridClipersX.SelectedRows.Count == 0)
                return null;
            return gridClipersX.SelectedRows[0].Cells["PERSO6"].Value.ToString();
        }

        /// <summary>
        /// The query is filtered by empresa, client code and numCliPers, with "persofecha1" passed
        /// as the last argument.
        /// </summary>
        private void CargarTabla(bool forzarRecarga)
        {

            if (tabla != null && !forzarRecarga)
                return;

            tabla = ServicioCliPersX.obtenerCliPersX(contexto.instancia, contexto.numEmpresa, icodcli, numCliPers, "persofecha1");
            gridClipersX.DataSource = tabla;

            DatosCargados = true;
        }

        /// <summary>
        /// True when at least one loaded row has Perso6 equal to 'Analytics'; it reads tabla, so a
        /// table must already be loaded.
        /// </summary>
        private bool TieneAnalytics()
        {
            var filas = tabla.Select("Perso6='Analytics'");
            if (filas.Length == 0)
                return false;
            return true;
        }

        /// <summary>
        /// Passes elementoEliminar as the item name shown in the check dialog.
        /// </summary>
        private bool ConfirmarBajaConCheck() {
            return MessageBoxHelper.ConfirmarBajaConCheck(elementoEliminar, "Este");
        }
        
        #region Public Methods

        /// <summary>
        /// The fields must be set before Inicializar, because CrearRejilla
        /// reads numCliPers. Call this before any button is used, since contexto is null until
        /// then.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int icodcli, int numCliPers)
        {
            this.contexto = contexto;
            this.numCliPers = numCliPers;
            this.icodcli = icodcli;
            Inicializar();
        }

        /// <summary>
        /// Reached from the modify button and from a grid double-click. Kind 6 opens frmDirecciones
        /// on the selected line. Other kinds refuse Cloud rows and require profile value 13 to be
        /// non-empty before opening the key editor on that line.
        /// </summary>
        public void EditarDatos()
        {
            int linea = getLineaSeleccionada();

           if (numCliPers == 6)
            {
                frmDirecciones w = new frmDirecciones(contexto.instancia, contexto.numEmpresa, contexto.configuracion, contexto.operador, numCliPers, icodcli, linea);
                w.ShowDialog();
            }
            else
            {
                if (getTipoProductoSeleccionado() == "Cloud")
                {
                    MessageBox.Show("Esta clave no se puede modificar", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                //Cuando la versión es en blanco esque no se han cumplimentado los datos de los clientes, en ese casos es necesario
                //obligar al usuario a rellenar dicho campo, en versiones anteriores, si la versión estaba en blanco, se pasaba la versión a NULL y en los web services,
                //en el listado que genera la base de datos asigna el registro a la versión 8.08 teniendo esta como defecto.
                //ahora en la tarea 9146 no se asigna el defecto y no se puede pasar null
                cliValoresPerfil cliValorVersion = ServicioPerfil.buscarCliValor(contexto.instancia, contexto.numEmpresa, icodcli, 13);
                if (cliValorVersion == null || string.IsNullOrEmpty(cliValorVersion.valor))
                {
                    MessageBox.Show("Para generar una clave es necesario cubrir la versión del programa (Pestaña Perfil -> Campo Versión).");
                    return;
                }
                EnviarDatos.AbrirClavesMN(contexto.operador, contexto.numEmpresa, icodcli, linea);
            }

            // Runs only when the dialog path completes; the two error returns above leave the grid
            // untouched.
            CargarTabla(true);
        }

        #endregion Public Methods

        #region Eventos de Botones

        /// <summary>
        /// Kind 6 opens frmDirecciones with linea -1 for a new record; other kinds go through
        /// abrirClavesCRMInterno. The table is reloaded either way, even after a cancel or a failed
        /// version check.
        /// </summary>
        private void btnAltas_Click(object sender, EventArgs e)
        {
            if (numCliPers == 6)
            {
                frmDirecciones w = new frmDirecciones(contexto.instancia, contexto.numEmpresa, contexto.configuracion, contexto.operador, numCliPers, icodcli, -1); //-1 no edita
                w.ShowDialog();
            }
            else
            {
                abrirClavesCRMInterno();
            }
            CargarTabla(true);
        }

        /// <summary>
        /// Opens the key editor for a new key, with no line argument, only when profile value 13 is
        /// filled in. Before that, it syncs the desktop-client record with the client's current
        /// estadoCli, updating it when it exists or creating it otherwise.
        /// </summary>
        private void abrirClavesCRMInterno() {
            cliValoresPerfil cliValorVersion = ServicioPerfil.buscarCliValor(contexto.instancia, contexto.numEmpresa, icodcli, 13);
            if (cliValorVersion == null || string.IsNullOrEmpty(cliValorVersion.valor))
                MessageBox.Show("Para generar una clave es necesario cubrir la versión del programa (Pestaña Perfil -> Campo Versión).");
            else {
                    var cliente = ServicioClientes.buscarCliente(contexto.instancia, contexto.numEmpresa, icodcli, true);
                    if (ClientesEscritorioDAO.BuscarClienteEscritorio(icodcli) != null)
                        ClientesEscritorioDAO.ActualizarEstado(icodcli, cliente.estadoCli);
                    else {
                        clienteescritorio clienteescritorio = new clienteescritorio();
                        clienteescritorio.icodcli = icodcli;
                        clienteescritorio.estado = cliente.estadoCli;
                        ClientesEscritorioDAO.CrearClienteEscritorio(clienteescritorio);
                    }
                EnviarDatos.AbrirClavesMN(contexto.operador, contexto.numEmpresa, icodcli);
            }
        }

        /// <summary>
        /// Needs a selected row and refuses Cloud rows, then confirms with either the check dialog
        /// or a Yes/No box before deleting by linea and reloading.
        /// </summary>
        private void btnBajas_Click(object sender, EventArgs e)
        {
            if (gridClipersX.SelectedRows.Count == 0)
                return;
            if (getTipoProductoSeleccionado() == "Cloud") {
                MessageBox.Show("Esta clave no se puede eliminar", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (_MsgBoxBajaConCheck) {
                if (!ConfirmarBajaConCheck()) return;
            } else {
                DialogResult res = MessageBox.Show("¿Está seguro de que desea eliminar el elemento seleccionado?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (res != DialogResult.Yes)
                    return;
            }
            // The selection was checked above, so this is a real line number and never -1.
            int linea = getLineaSeleccionada();
            ServicioCliPersX.borrarCliPersX(contexto.instancia, contexto.numEmpresa, icodcli, linea, numCliPers);
            CargarTabla(true);
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            if (gridClipersX.SelectedRows.Count == 0)
                return;
            EditarDatos();
        }

        #endregion Eventos de Botones

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 means the header row was double-clicked, so nothing is edited.
            if (e.RowIndex == -1)
                return;
            EditarDatos();
        }

        /// <summary>
        /// Resizes the button panel on every resize of the control, using the same call as
        /// OpcionesVisualizacion.
        /// </summary>
        private void pnlPestañaClipersX_Resize(object sender, EventArgs e) {
            AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }
    }
}
