/*
 * Shows the powers of attorney linked to one client in a read-only grid, with add, edit, delete
 * and pick-existing actions and an optional quick-filter bar. The caller must call inicializar
 * first: it stores the context and client code, builds the columns, sets up the filters, then
 * loads the table. Every action opens a dialog and then calls cargarDatos, which refetches the
 * whole table and reapplies the current filter. Filtering only changes the RowFilter of the loaded
 * DataTable, so it never queries again. The fields cod and tipo are shared between the handlers
 * that set and read them.
 */
using Comun.Auxiliar;
using Comun.Poderes;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Servicios.ServicioComun;
using Modelo.Servicios.ServicioFicheros;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comun.Clientes.Pestañas
{
    public partial class pnlPestañaPoderes : UserControl
    {
        #region "Propiedades"
        /// <summary>
        /// Stays null until inicializar runs, so the properties below fail if read before that
        /// call.
        /// </summary>
        private ContextoUsu contexto;
        /// <summary>
        /// The cast throws if the context passed in is not a ContextoCom.
        /// </summary>
        private string instancia { get { return ((ContextoCom)contexto).instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Operador operador { get { return contexto.operador; } }
        private config configuracion { get { return contexto.configuracion; } }
        /// <summary>
        /// Client whose powers are listed; the initial -1 is passed as is if inicializar was never
        /// called.
        /// </summary>
        int icodcli = -1;

        /// <summary>
        /// Id of the power last acted on; set by the double-click and delete handlers and read by
        /// Modificar to reselect the row.
        /// </summary>
        private int cod;

        /// <summary>
        /// Maps the stored class code to its label: (short)0 shows as "Apud Acta" and (short)1 as
        /// "Notarial". The same map is shared by the Clase column and the Clase filter.
        /// </summary>
        private Dictionary<object, string> _equivalenciasCampoClasePoder;

        /// <summary>
        /// Makes the saved filter settings load from the registry only once per control.
        /// </summary>
        private bool guardarRegistroIni = false;
        public ServicioFicheros.TipoFichero tipo;

        /// <summary>
        /// Texto introducido por el usuario en el botón principal de búsqueda de una ventana padre,
        /// donde se tiene un filtro rápido y un botón de pestañas, de forma que el primero siempre
        /// apunta a la pestaña activa.
        /// </summary>
        public string txtIniTecleado { get; set; }
        #endregion

        /// <summary>
        /// Indicar si ya esta iniciada la rejilla para no rehacer todo de nuevo
        /// </summary>
        private bool rejillaInicializada = false;

        /// <summary>
        /// Ignores its parameters and only reloads, using the context and client already stored by
        /// inicializar.
        /// </summary>
        public void inicializarDesdeBoton(string instancia, int numEmpresa, Operador operador, int icodcli, config configuracion)
        {
            cargarDatos();
        }

        public void inicializar(ContextoUsu contexto, int icodcli)
        {
            this.contexto = contexto;
            this.icodcli = icodcli;

            // Order matters: the grid must be built first because it creates the class map the
            // filter setup reuses.
            crearRejillaPoderes();
            inicializarPanelFiltrosPoderes();
            cargarDatos();
        }

        public pnlPestañaPoderes()
        {
            InitializeComponent();
            // The filter bar starts hidden; btnBuscar2 toggles it.
            pnlSuperior.Visible = false;
        }

        /// <summary>
        /// Reads inumpoder from the DataRowView behind the first selected row, or returns -1 when
        /// no row is selected.
        /// </summary>
        private int getIDPorTipo()
        {
            if (gridDatos.SelectedRows.Count > 0)
                return Convert.ToInt32(((System.Data.DataRowView)gridDatos.SelectedRows[0].DataBoundItem)["inumpoder"]);
            else
                return -1;
        }

        private void crearRejillaPoderes()
        {
            // Guards against adding the columns twice when inicializar is called again.
            if (rejillaInicializada) return;                       

            _equivalenciasCampoClasePoder = new Dictionary<object, string>
            {
                { (short)0, "Apud Acta" },
                { (short)1, "Notarial" },
            };

            // Each entry gives a header text, the source column in the table and a width; Clase
            // shows the label from the class map instead of the raw code.
            List<Controles.Grid.IColumnaGrid> listaCabeceras = new List<Controles.Grid.IColumnaGrid>();
            listaCabeceras.Add(new Controles.Grid.ColumnaGridTexto("", "inumpoder", 10, false));
            listaCabeceras.Add(new Controles.Grid.ColumnaGridTexto("Núm. Poder", "codigo", 75));
            listaCabeceras.Add(new Controles.Grid.ColumnaGridTexto("Clase", "notarial", 65, _equivalenciasCampoClasePoder));
            listaCabeceras.Add(new Controles.Grid.ColumnaGridTexto("Fecha Poder", "dfechapoder", 110));
            listaCabeceras.Add(new Controles.Grid.ColumnaGridTexto("Tipo Poder", "stipopoder", 80));
            listaCabeceras.Add(new Controles.Grid.ColumnaGridTexto("Cliente", "cliente", 220));
            listaCabeceras.Add(new Controles.Grid.ColumnaGridTexto("Notario", "snotario", 220));
            listaCabeceras.Add(new Controles.Grid.ColumnaGridTexto("Núm. Protocolo", "numproto", 100));
            listaCabeceras.Add(new Controles.Grid.ColumnaGridTexto("Abogado", "abogado", 220));
            listaCabeceras.Add(new Controles.Grid.ColumnaGridTexto("Procurador", "procurador", 220));
            listaCabeceras.Add(new Controles.Grid.ColumnaGridTexto("Ubicación", "ubicacionpoder", 95, false));
            listaCabeceras.Add(new Controles.Grid.ColumnaGridTexto("Notas", "notas", 250, false));
            listaCabeceras.Add(new Controles.Grid.ColumnaGridTexto("F. Recepción Original", "persofecha1", 120, false));
            listaCabeceras.Add(new Controles.Grid.ColumnaGridTexto("F. Recepción Fotocopia", "persofecha2", 120, false));
            listaCabeceras.Add(new Controles.Grid.ColumnaGridTexto("F. Devolución Original", "persofecha3", 120, false));
            listaCabeceras.Add(new Controles.Grid.ColumnaGridTexto("Devuelto A", "perso4", 220, false));
            gridDatos.añadirColumnas(listaCabeceras);

            gridDatos.NombreColumnaPrincipal = "inumpoder";
            gridDatos.AutoAdjustColumnsWidthToGridWidth = true;
            // Applies the current selection mode, which starts as single selection.
            activarSeleccionMultiple(_seleccionMultiple);
            rejillaInicializada = true;
        }

        private bool _seleccionMultiple = false;
        private void activarSeleccionMultiple(bool activar)
        {
            _seleccionMultiple = activar;
            gridDatos.GestionarSeleccionMultiple((activar) ? Controles.IxraLix.GarraNix.ETipoSeleccion.Multiple : Controles.IxraLix.GarraNix.ETipoSeleccion.Simple, "");
        }


        private void inicializarPanelFiltrosPoderes()
        {
            var filtros = new List<FiltroDataTable>();
            // The third argument is a SQL condition where {0} stands for the typed text. It
            // matches the main client name or any power linked to a matching client through
            // podecli, so a power shared by several clients is still found.
            filtros.Add(new FiltroDataTable("Cliente", "cliente", (" cli.snombrecli like '%{0}%' OR pod.inumpoder in (select podecli.inumpoder from podecli, clientes where podecli.icodcliente = clientes.icodcli and clientes.snombrecli like '%{0}%' )")));
            filtros.Add(new FiltroDataTable("Notario", "snotario"));
            filtros.Add(new FiltroDataTable("Abogado", "abogado", (" abo.snombreabo like '%{0}%' OR pod.inumpoder in (select podeabog.iNumPoder from podeabog, abogados where podeabog.iCodAbo = abogados.icodabo and abogados.snombreabo like '%{0}%' )")));
            filtros.Add(new FiltroDataTable("Procurador", "procurador", (" pro.snombrepro like '%{0}%' OR pod.inumpoder in (select podeproc.iNumPoder from podeproc, procurad where podeproc.iCodPro = procurad.icodpro and procurad.snombrepro like '%{0}%' )")));
            filtros.Add(new FiltroDataTable("Ubicación", "ubicacionpoder"));
            filtros.Add(new FiltroDataTable("Núm. Poder", "codigo"));
            filtros.Add(new FiltroDataTable("Núm. Protocolo", "numproto", ServicioComun.TipoFiltroRapido.Texto));
            filtros.Add(new FiltroDataTable("Tipo Poder", "stipopoder"));
            filtros.Add(new FiltroDataTable("Clase", "notarial", _equivalenciasCampoClasePoder, ServicioComun.TipoFiltroRapido.Texto));
            filtros.Add(new FiltroDataTable("Notas", "pod.notas", ServicioComun.TipoFiltroRapido.Texto));
            // Passing "Poderes" gives the registry key GestorConsultas\Ficheros\Poderes\Filtro and
            // the label "Buscar en Poderes".
            CargarFiltroRápido(filtros, "Poderes");

        }

        private void CargarFiltroRápido(List<FiltroDataTable> filtros, string tipo)
        {
            pnlFiltroRapido.Instancia = instancia;
            pnlFiltroRapido.FiltrosBuscar = filtros;
            pnlFiltroRapido.Visible = true;

            pnlFiltroRapido.ClaveRegistro = string.Format(@"GestorConsultas\Ficheros\{0}\Filtro", tipo);
            pnlFiltroRapido.FiltrosBuscarEtiqueta = string.Format("Buscar en {0}", tipo);
            // Later calls only refresh the key, label and filter list; they skip reloading from
            // the registry.
            if (guardarRegistroIni)
                return;

            // GUARDAR_TEXTOS_FILTRO_RAPIDO is false, so the search text is not kept in the
            // registry.
            pnlFiltroRapido.CargarFiltroRegistro(new OpcionesGuardarRegistro { GuardarTextoBusqueda = GUARDAR_TEXTOS_FILTRO_RAPIDO });
            guardarRegistroIni = true;
        }

        public void cargarDatos()
        {
            // Refetches the full list on every call, so all handlers can reload after any change.
            tabla = Modelo.Factorias.Servicios.ServicioPoderes.obtenerPoderesDeUnCliente(instancia, numEmpresa, icodcli);

            // Uses the filter bar's selection directly, even while pnlSuperior is hidden, unlike
            // aplicarFiltro.
            gridDatos.FiltrarYAsignarDataSource(tabla, pnlFiltroRapido.FiltroSeleccionado, _seleccionMultiple);
        }

        private bool GUARDAR_TEXTOS_FILTRO_RAPIDO = false;
        private string UltimoFiltroRapidoIndependiente = string.Empty;

        /// <summary>
        /// Header double-clicks give RowIndex -1 and are ignored.
        /// </summary>
        private void DobleClick(int RowIndex, int ColumnIndex)
        {
            if (RowIndex < 0) return;

            cod = getIDPorTipo();
            Modificar(cod);
        }

        /// <summary>
        /// Null until the first cargarDatos; aplicarFiltro does nothing while it stays null.
        /// </summary>
        private System.Data.DataTable tabla = null;

        /// <summary>
        /// Filtro a aplicar: el seleccionado en el filtro rápido si está visible, o ninguno.
        /// </summary>
        private string FILTRO_SELECCIONADO
        {
            // Visible reads false while pnlSuperior is hidden, so hiding the bar gives an empty
            // filter and shows every row.
            get
            {
                return
                    !pnlFiltroRapido.Visible
                        ? ""
                        : pnlFiltroRapido.FiltroSeleccionado;
            }
        }

        private void aplicarFiltro()
        {
            if (tabla == null) return;
            // Refreshing brackets the RowFilter change so the grid can treat the change as one
            // refresh.
            gridDatos.Refreshing = true;
            tabla.DefaultView.RowFilter = FILTRO_SELECCIONADO;
            gridDatos.Refreshing = false;
        }

        private void btnPoderes2_Click(object sender, EventArgs e)
        {
            // Opens the selector for poderesClientes scoped to this client; the list reloads
            // whatever the dialog result.
            Seleccion.frmSeleccionarFichero fs = new Comun.Seleccion.frmSeleccionarFichero(contexto, ServicioFicheros.TipoFichero.poderesClientes, false, icodcli);
            fs.TipoFicheroQueHaceLaPeticion = ServicioFicheros.TipoFichero.poderesClientes2;
            fs.ShowDialog();

            cargarDatos();
        }

        /// <summary>
        /// A confirmed new power is opened at once in the editor with esAlta set, and the list
        /// reloads afterwards.
        /// </summary>
        private void btnAltas2_Click(object sender, EventArgs e)
        {
            Poderes.frmAltaPoder f = new Poderes.frmAltaPoder(instancia, numEmpresa, configuracion, operador, icodcli);
            f.TipoFicheroQueHaceLaPeticion = ServicioFicheros.TipoFichero.poderesClientes2;
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                Modificar(f.inumpoder, true);

                cargarDatos();
            }
        }

        /// <summary>
        /// The using block disposes the editor after it closes. On OK the list reloads and the row
        /// with id cod is selected again.
        /// </summary>
        private void Modificar(int icod = -1, bool esAlta = false)
        {
            using (frmEditarPoder f = new frmEditarPoder(contexto, icod, esAlta))
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    cargarDatos();

                    gridDatos.SeleccionarFila("Poderes", cod);
                }
            }
        }

        private void btnBajas2_Click(object sender, EventArgs e)
        {
            // Does nothing without a selected row, and nothing if the user answers No.
            if (gridDatos.SelectedRows.Count == 0) return;

            DialogResult res;
            res = MessageBox.Show("¿Estás seguro de que deseas eliminar el elemento seleccionado?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (res == DialogResult.No) return;

            tipo = ServicioFicheros.TipoFichero.poderesClientes;
            cod = getIDPorTipo();

            // A power with attachments is not deleted; the user gets the service's message
            // instead.
            if (Modelo.Factorias.Servicios.ServicioAdjuntos.ContieneAdjuntos(instancia, numEmpresa, cod, tipo))
            {
                string msg = Modelo.Servicios.ServicioAdjuntos.ServicioAdjuntos.GetMsgNoBorrarAdjunto(tipo);
                MessageBox.Show(msg, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            Modelo.Factorias.Servicios.ServicioPoderes.borrarPoder(instancia, numEmpresa, cod);

            cargarDatos();
        }

        /// <summary>
        /// Each click shows or hides the filter bar and then reapplies the filter, so hiding the
        /// bar shows all rows again.
        /// </summary>
        private void btnBuscar2_Click(object sender, EventArgs e)
        {
            // Quitar o poner el filtro solo.
            if (!pnlSuperior.Visible) pnlSuperior.Visible = true;
            else pnlSuperior.Visible = false;

            aplicarFiltro();
        }

        /// <summary>
        /// Wired to VisibleChanged, so it runs both when the tab is shown and when it is hidden,
        /// passing the text typed in the parent window to the search box.
        /// </summary>
        private void pnlPestañaPoderes_Shown(object sender, EventArgs e)
        {
            pnlFiltroRapido.AnhadirCadenaTextoBuscador(
                txtIniTecleado);
        }

        private void pnlPestañaPoderes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Marks Enter as handled so it goes no further at this control.
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// The Down arrow moves focus from the filter to the grid.
        /// </summary>
        private void pnlFiltroRapido_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down) this.ActiveControl = gridDatos;
        }

        /// <summary>
        /// Cambia el filtro de datos según el combo asociado cada vez que se seleccione uno distinto.
        /// </summary>
        private void pnlFiltroRapido_FiltroCambiado(object sender, FiltroEventArgs e)
        {
            // Only the loaded table is filtered again; no new query is made.
            aplicarFiltro();
        }

        private void gridDatos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DobleClick(e.RowIndex, e.ColumnIndex);
        }

        /// <summary>
        /// Muestra u oculta la botonera según el valor indicado.
        /// </summary>
        public void ocultarBotoneraPoderes(bool ocultar)
        {
            // The parameter is written straight to Visible, so passing true shows the buttons.
            pnlBotonesGridImagen.Visible = ocultar;
        }
    }
}
