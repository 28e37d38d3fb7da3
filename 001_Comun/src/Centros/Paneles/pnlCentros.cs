/*
 * Lists the centres linked to one client in a grid and lets the user link a centre, unlink one,
 * make one the principal, open its edit form, and filter by name. CargarDatos must run first: it
 * stores the context that every service call reads, resolves the principal centre id, builds the
 * columns once and loads the table. Every change goes through ServicioCentros and then reloads
 * with CargarTabla(true), which re-reads the principal id and sends "centros" to the notifier.
 * grid_CellFormatting writes "Si" into the principal cell of the row whose id matches
 * _idCentroPrincipal, and CentroSeleccionado reads that cell back to learn whether the selected
 * row is the principal.
 */
using Comun.Auxiliar;
using Comun.Expedientes;
using Comun.Seleccion;
using Controles.Grid;
using Controles.IxraLix;
using Modelo;
using Modelo.Contexto;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static Comun.Auxiliar.Disenho;


namespace Comun.Centros.Paneles
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlCentros : UserControl, IActuNotificable
    {
        /// <summary>
        /// Null until CargarDatos runs, so the computed properties below, and every action that
        /// uses them, throw if used before that call.
        /// </summary>
        private ContextoUsu contexto;
        private int _icodcli;
        private int _idCentroPrincipal;
        private Auxiliar.Disenho.EstiloBotones _estiloBotonesGrid = EstiloBotones.SoloImagen;
        private bool _mostrarBotonesGrid = true;
        private int _idCentro = -1;

        /// <summary>
        /// Keeps CrearRejilla from adding the columns a second time when CargarDatos is called
        /// again.
        /// </summary>
        private bool _rejillaInicializada;
        /// <summary>
        /// Null means nothing has been loaded yet, which is the only case in which
        /// CargarTabla(false) queries the service.
        /// </summary>
        private DataTable _tabla;
        private string _filtroRapido;
        /// <summary>
        /// Holds the single handler attached through SetHandlerForCambioPrincipal, so it can be
        /// detached when replaced.
        /// </summary>
        private EventHandler _oldHandler = null;
        private ActuNotificador notificador;

        private string _instancia => contexto.instancia;
        private int _numEmpresa => contexto.numEmpresa;
        private config configuracion => contexto.configuracion;
        private Operador _operador => contexto.operador;

        private bool fInitialized = false;

        [DefaultValue(EstiloBotones.SoloImagen)]
        public EstiloBotones EstiloBotonesGrid
        {
            get
            {
                return _estiloBotonesGrid;
            }
            set
            {
                if (value != _estiloBotonesGrid)
                {
                    _estiloBotonesGrid = value;
                    // Re-applying the current visibility moves it onto the panel that matches the
                    // new style.
                    this.MostrarBotonesGrid = _mostrarBotonesGrid;
                }
            }
        }

        [DefaultValue(true)]
        public bool MostrarBotonesGrid
        {
            get
            {
                return _mostrarBotonesGrid;
            }
            set
            {
                // At most one of the two button panels is visible: SoloImagen uses the icon panel,
                // every other style uses the text panel, and the other panel is hidden whatever
                // the value.
                switch (_estiloBotonesGrid)
                {
                    case EstiloBotones.SoloImagen:
                        pnlBotonesGridImagen.Visible = value;
                        pnlBotonesGrid.Visible = false;
                        break;

                    default:
                        pnlBotonesGrid.Visible = value;
                        pnlBotonesGridImagen.Visible = false;
                        break;
                }

                _mostrarBotonesGrid = value;
            }
        }

        public int idCentro
        {
            get { return (_idCentro); }
            set { _idCentro = value; }
        }


        public string filtroRapido
        {
            get
            {
                // Null becomes "", which as a RowFilter shows every row.
                if (string.IsNullOrEmpty(_filtroRapido))
                    return "";
                else
                    return _filtroRapido;
            }
            set
            {
                _filtroRapido = value;
            }
        }


        public pnlCentros()
        {
            InitializeComponent();
        }
        public void CargarDatos(ContextoUsu contexto, int icodcli, bool forzarRecarga, int idCentroPrincipal = -1)
        {
            this.contexto = contexto;
            this._icodcli = icodcli;
            this._idCentroPrincipal = idCentroPrincipal;
            // -1 means the caller did not pass a principal; the client's idcentros is used
            // instead, and -1 again if that is null.
            if (idCentroPrincipal == -1)
            {
                this._idCentroPrincipal = ServicioClientes.buscarCliente(this._instancia, this._numEmpresa, this._icodcli, true).idcentros ?? -1;
            }

            CrearRejilla();
            CargarTabla(forzarRecarga);
            pnlFiltro.FiltroCambiado += pnlFiltro_EventoFiltroCambiado;

            var filtrarPor = new List<FiltroDataTable> { };
            filtrarPor.Add(new FiltroDataTable("Nombre", "sdescripcion"));
            // A single search option, shown as Nombre, over the sdescripcion column.
            pnlFiltro.FiltrosBuscar = filtrarPor;
            fInitialized = true;
        }

        public void SetHandlerForCambioPrincipal(EventHandler newHandler, bool sobreescribirManejador)
        {
            // When a handler is already set and sobreescribirManejador is false, the new handler
            // is not attached, so this method never leaves more than one handler attached.
            if (_oldHandler != null)
            {
                if (sobreescribirManejador)
                {
                    CambioPrincipal -= _oldHandler;
                    CambioPrincipal += newHandler;
                    _oldHandler = newHandler;
                }
            }
            else
            {
                CambioPrincipal += newHandler;
                _oldHandler = newHandler;
            }
        }

        private event EventHandler CambioPrincipal;

        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells arrive with RowIndex -1.
            if (e.RowIndex < 0) return;

            // Relies on CrearRejilla having added the "principal" column.
            if (e.ColumnIndex == grid.Columns["principal"].Index)
            {
                // With _idCentroPrincipal = 7, the row whose id is 7 gets "Si", which the image
                // column maps to its icon; every other row gets null and shows no image.
                if ((int)grid.Rows[e.RowIndex].Cells["id"].Value == _idCentroPrincipal)
                {
                    grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "Si";
                }
                else
                    grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = null;
            }
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the column header does not open the edit form.
            if (e.RowIndex == -1)
                return;

            IrAFicha();
        }
        private void btnAltas_Click(object sender, EventArgs e)
        {
            Alta();
        }
        private void Alta()
        {
            // Only an OK result with a non-null Centro links anything; the principal id is re-read
            // because linking can change it.
            frmSeleccionarCentro selector = new frmSeleccionarCentro(this._instancia, this._numEmpresa, "", true, this._icodcli, false);

            if (selector.ShowDialog(this) == DialogResult.OK)
            {
                if (selector.Centro != null)
                {
                    ServicioCentros.AsociarCentroACliente(this._instancia, this._numEmpresa, this._icodcli, selector.Centro.id, configuracion.GenerarActuacionCambioCentro);
                    this._idCentroPrincipal = (int)ServicioCentros.ObtenerCentroPrincipalCliente(this._instancia, this._numEmpresa, this._icodcli);

                    CargarTabla(true);
                }
            }
        }
        private void btnBajas_Click(object sender, EventArgs e)
        {
            Baja();
        }
        private void Baja()
        {
            // Key is the selected id or -1 for none; Value is true when the selected row is the
            // principal.
            var idCentroSel = CentroSeleccionado();

            if (idCentroSel.Key != -1)
            {
                int? nuevoPrincipal = null;

                if (MessageBox.Show("¿Estás seguro de que desea desvincular el centro del cliente indicado?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ServicioCentros.DesvincularCentroDeCliente(this._instancia, this._numEmpresa, this._icodcli, idCentroSel.Key, configuracion.GenerarActuacionCambioCentro);

                    // Unlinking the principal: if centres remain, the first row returned becomes
                    // principal, passing the removed id as the previous one; if none remain, the
                    // client's idcentros is set to null and _idCentro to -1. CambioPrincipal is
                    // raised in both cases.
                    if (idCentroSel.Value)
                    {
                        var centros = ServicioCentros.ObtenerCentrosCliente(this._instancia, this._numEmpresa, this._icodcli);

                        if (centros.Rows.Count > 0)
                        {
                            nuevoPrincipal = FactoriaConexionSqlServer.getNullableInt(centros.Rows[0]["id"]);

                            this._idCentroPrincipal = (int)nuevoPrincipal;

                            ServicioCentros.HacerCentroPrincipal(this._instancia, this._numEmpresa, this._icodcli, this._idCentroPrincipal, idCentroSel.Key, configuracion.GenerarActuacionCambioCentro);
                        }
                        else
                        {
                            ServicioClientes.actualizarCampoClienteNumerico(this._instancia, this._numEmpresa, "idcentros", nuevoPrincipal, this._icodcli);

                            _idCentro = -1;
                        }

                        CambioPrincipal?.Invoke(this, EventArgs.Empty);
                    }

                    CargarTabla(true);
                }
            }
            else
            {
                MessageBox.Show("No hay ningún centro seleccionado.", "Aviso Centro", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void btnPrincipal_Click(object sender, EventArgs e)
        {
            Principal();
        }
        private void Principal()
        {
            var idCentroSel = CentroSeleccionado();

            // With no selection this returns silently, whereas Baja shows a message.
            if (idCentroSel.Key == -1) return;

            if (idCentroSel.Value)
            {
                MessageBox.Show("El centro ya es el principal de este cliente.", "Aviso Centro", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The new principal is passed first, then the one it replaces.
                ServicioCentros.HacerCentroPrincipal(this._instancia, this._numEmpresa, this._icodcli, idCentroSel.Key, this._idCentroPrincipal, configuracion.GenerarActuacionCambioCentro);

                _idCentro = idCentroSel.Key;
                this._idCentroPrincipal = idCentroSel.Key;
                // The row position, not the id, is captured before the reload and selected again
                // afterwards.
                int posActual = grid.SelectedRows[0].Index;

                CargarTabla(true);

                grid.Rows[posActual].Selected = true;
            }
        }

        private void mnBuscar_Click(object sender, EventArgs e)
        {
            Buscar();
        }
        private void Buscar()
        {
            // Toggling the filter bar changes the space beside the buttons, so the same adjustment
            // as on Resize is run.
            pnlFiltros.Visible = !pnlFiltros.Visible;

            AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }

        private void pnlFiltro_EventoFiltroCambiado(object sender, FiltroEventArgs args)
        {
            // The text is used unchanged as a DataView RowFilter expression.
            filtroRapido = args.NuevoFiltro;
            aplicarFiltro();
        }
        private void pnlCentros_Resize(object sender, EventArgs e)
        {
            AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }

        private void CrearRejilla()
        {
            if (_rejillaInicializada)
                return;

            // A fixed ClaveRegistro, and ReadOnly false overrides the designer's true.
            grid.ClaveRegistro = string.Format("Comun\\EditarClientes\\gridCentros");
            grid.ReadOnly = false;

            List<Controles.Grid.IColumnaGrid> ctrls = new List<IColumnaGrid>();

            // "Si" is the exact value grid_CellFormatting writes, so the key must stay in step
            // with it.
            ctrls.Add(new ColumnaGridImagen("Principal", "principal",
                                       60,
                                       new Dictionary<object, Image>()
           { { "Si", Comun.Properties.Resources.importante }},
                                       null, true));

            ctrls.Add(new ColumnaGridTexto("ID", "id", 50, false));
            ctrls.Add(new ColumnaGridTexto("Nombre", "sdescripcion", 350));
            

            grid.añadirColumnas(ctrls);
            grid.NombreColumnaPrincipal = "sdescripcion";
            grid.AutoAdjustColumnsWidthToGridWidth = true;


            _rejillaInicializada = true;
            // Runs only on the first build, because of the early return above.
            OpcionesVisualizacion();
        }
        private void OpcionesVisualizacion()
        {
            // When buttons are hidden the whole side panel is hidden, not just the inner flow
            // panels.
            if (!MostrarBotonesGrid)
            {
                pnlBotonera.Visible = false;
            }
            else
                AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }

        private KeyValuePair<int, bool> CentroSeleccionado()
        {
            // Also reports no selection when the "id" column is absent, as before CrearRejilla has
            // run.
            if (grid.SelectedRows.Count == 0 || !grid.Columns.Contains("id"))
                return new KeyValuePair<int, bool>(-1, false);
            else
            {
                var id = grid.SelectedRows[0].Cells["id"].Value;
                var principal = grid.SelectedRows[0].Cells["principal"].Value;
                
                // The principal flag is only whether the cell is non-null, which depends on
                // grid_CellFormatting having filled it; an id that cannot be read becomes -1.
                return new KeyValuePair<int, bool>(FactoriaConexionSqlServer.getNullableInt(id) ?? -1, principal != null);
            }
        }
        private void IrAFicha()
        {
            if (grid.SelectedRows.Count == 0)
            {
                return;
            }

            var idCentro = CentroSeleccionado().Key;
            centrospredef centro = ServicioCentros.buscarCentro(this._instancia, this._numEmpresa, (int)idCentro);

            // The grid is reloaded only when the edit form closes with OK.
            frmEditarCentro editar = new frmEditarCentro(this._instancia, this._numEmpresa, (int)idCentro);

            if (((MNInvalidableForm)editar).ShowDialog(this) == DialogResult.OK)
            {
                CargarTabla(true);
            }
        }

        private void aplicarFiltro()
        {
            // Requires _tabla to be loaded; it filters the table's default view.
            _tabla.DefaultView.RowFilter = filtroRapido;
        }

        public void CargarTabla(bool forzarRecarga)
        {
            // Without forzarRecarga an already loaded table is kept and no notification is sent.
            if (_tabla != null && !forzarRecarga)
                return;

            _tabla = ServicioCentros.ObtenerCentrosCliente(this._instancia, this._numEmpresa, this._icodcli);
            // A null principal becomes -1, so no row is marked.
            this._idCentroPrincipal = ServicioCentros.ObtenerCentroPrincipalCliente(this._instancia, this._numEmpresa, this._icodcli) ?? -1;

            try
            {
                // Refreshing is reset in finally even if binding throws, and the notification in
                // finally is sent after every load that reaches the try.
                grid.Refreshing = true;

                grid.DataSource = _tabla;
            }
            finally
            {
                grid.Refreshing = false;
                notificarAvisoActualizacion();
            }
        }

        public void establecerNotificador(ActuNotificador notificador)
        {
            this.notificador = notificador;
        }

        public void recibirAvisoActualizacion(string tipoActualizacion)
        {
            // Only "centros" triggers a reload; other types are ignored.
            switch (tipoActualizacion)
            {
                case "centros":
                    CargarTabla(true);
                    break;
                default:
                    break;
            }
        }

        public void notificarAvisoActualizacion()
        {
            // Nothing is sent until establecerNotificador has supplied a notifier.
            if (notificador != null)
                notificador.notificarAvisoActualizacion(this, "centros");
        }

        /// <summary>
        /// El pnl se carga en el método CargarDatos. Si no se ha inicializado
        /// el valor es false.
        /// </summary>
        public bool Initialized()
        {
            // True only once CargarDatos has finished.
            return fInitialized;
        }
    }
}
