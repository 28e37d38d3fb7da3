/*
 * Lets the user go through groups of duplicate client records one at a time and merge them. On
 * load the grid columns are built and group 0 is loaded. CargarDatos fills _datosFusion for the
 * current group, sorted by fechaAlta, and the row order of that table is the prevalence order
 * shown in the grid; MoverFila changes that order from the right-click menu. CargarDatos also sets
 * _datosEconomicos and _icodcliDatosEconomicos, which MoverFila and btnFusionar read to keep a
 * single record with economic data in first place and to refuse merges where several records have
 * it. Merging the selection or every group is handed to AuxFusionFichas, and its completion comes
 * back through callbacks that use Invoke to return to the form's thread.
 */
using Comun.Auxiliar;
using Comun.Fichas;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Contexto;
using Modelo.LOPD;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Fichas.Formularios
{
    using static Modelo.Factorias.Servicios;
    public partial class frmFusionarFichasDuplicadas : LorreVik
    {
        /// <summary>
        /// The member names are written straight into the sort expression "fechaAlta ASC" or
        /// "fechaAlta DESC" in CargarDatos and passed as text by btnFusionarTodos, so they must
        /// stay valid sort keywords.
        /// </summary>
        public enum tipoOrdenPrevalencia
        {
            ASC,
            DESC
        }

        /// <summary>
        /// Clave-valor: id grupo - lista de ids clientes del grupo
        /// </summary>
        private Dictionary<int, List<int>> _gruposDuplicados;

        /// <summary>
        /// Filled with the 1-based current group and the group count; with 5 groups, showing the
        /// first gives "1/5 Grupos de Fichas Duplicadas".
        /// </summary>
        private const string TEXTO_GRUPOS = "{0}/{1} Grupos de Fichas Duplicadas";
        /// <summary>
        /// -1 means no group is loaded yet. CargarDatos only fetches data when asked for a group
        /// other than this one, so setting -1 forces the same group to be fetched again.
        /// </summary>
        private int _grupoActual = -1;
        private Modelo.Contexto.ContextoUsu _contexto;
        private tipoOrdenPrevalencia _orden;
        private Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente _tipoCliente;

        /// <summary>
        /// Rows of the current group in display order; MoverFila reorders rows in this table
        /// directly by index.
        /// </summary>
        private DataTable _datosFusion;
        /// <summary>
        /// One row per client of the current group, with icodcli and contador; a contador above
        /// zero is treated as that client having economic data.
        /// </summary>
        private DataTable _datosEconomicos;
        /// <summary>
        /// Set only when exactly one client in the group has economic data; that row is kept at
        /// index 0 and can neither be moved nor displaced.
        /// </summary>
        private int? _icodcliDatosEconomicos;

        private Action _callback;

        /// <summary>
        /// Only stores the arguments; nothing is loaded until the Load event.
        /// </summary>
        public frmFusionarFichasDuplicadas(Modelo.Contexto.ContextoUsu contexto, Dictionary<int, List<int>> gruposDuplicados, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipoCliente, tipoOrdenPrevalencia orden, Action callback = null)
        {
            InitializeComponent();
            _contexto = contexto;
            _gruposDuplicados = gruposDuplicados;
            _orden = orden;
            _tipoCliente = tipoCliente;
            _callback = callback;
        }

        private void frmFusionarFichasDuplicadas_Load(object sender, EventArgs e)
        {
            if (Comun.AppContext.AppContext.BotoneraArriba)
                AuxMNStyle.CrearBotoneraSuperior(this, new Control[] { btnFusionar, btnFusionarTodos, btnSalir }, null, false, this, new Panel[] { this.pnlBotones });
            // Columns must exist before CargarDatos binds the first group's table.
            CrearRejilla();
            CargarDatos(0);
        }

        private void CrearRejilla()
        {
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridNumero(string.Empty, "icodcli", 10, false));
            columnas.Add(new ColumnaGridNumero("Prevalece", null, 20, true));
            columnas.Add(new ColumnaGridFecha("Fecha Alta", "fechaAlta", 150, true));
            columnas.Add(new ColumnaGridTexto("Nombre", "snombrecli", 250));
            columnas.Add(new ColumnaGridTexto("NIF", "snifcli", 100));
            columnas.Add(new ColumnaGridTexto("Telefono 1", "stelefonocli", 100));
            columnas.Add(new ColumnaGridTexto("Móvil", "smovilcli", 100));
            columnas.Add(new ColumnaGridTexto("Telefono 2", "telefono2", 100));
            columnas.Add(new ColumnaGridTexto("Telefono 3", "telefono3", 100));
            columnas.Add(new ColumnaGridTexto("Correo Electónico Principal", "email", 250));
            columnas.Add(new ColumnaGridTexto("Tipo Fichero", "tipoFichero", 100));
            gridDatos.añadirColumnas(columnas);
        }

        private void CargarDatos(int idGrupo)
        {
            // For the group already loaded, only the navigation buttons are refreshed. This is
            // what happens on Siguiente at the last group or Anterior at the first, because both
            // clicks clamp to the current index.
            if (idGrupo == _grupoActual)
            {
                btnGrupoSiguiente.Enabled = idGrupo + 1 <= _gruposDuplicados.Count;
                btnGrupoAnterior.Enabled = idGrupo > 0;
            }
            else
            {
                _grupoActual = idGrupo;
                lblGrupos.Text = string.Format(TEXTO_GRUPOS, idGrupo + 1, _gruposDuplicados.Count);

                // The dictionary is read by position, so its keys are expected to run from 0 to
                // Count-1; a missing key throws KeyNotFoundException.
                List<int> listaIdClientes = _gruposDuplicados[idGrupo];
                _datosFusion = Modelo.Factorias.Servicios.ServicioClientes.ObtenerListaClientesCamposEspecíficos(_contexto.instancia, _contexto.numEmpresa, _tipoCliente, listaIdClientes, "clientes.icodcli, fechaAlta, snombrecli, snifcli, stelefonocli, telefono2, telefono3, email, tipoFichero");

                // Sorting the DefaultView and copying it with ToTable makes the physical row order
                // follow fechaAlta. Later code works with row indexes rather than with the view.
                _datosFusion.DefaultView.Sort = $"fechaAlta {_orden}";
                _datosFusion = _datosFusion.DefaultView.ToTable();

                _datosEconomicos = ServicioFacturacion.ObtenerContaalsaTrasEconomicosCliente(_contexto.instancia, _contexto.numEmpresa, _gruposDuplicados[_grupoActual]);

                //Si hay algún cliente con datos económicos, sólo dejamos fusionar ese cliente, así que lo ordenamos en la primera posición que será la que prevalezca
                _icodcliDatosEconomicos = null;

                // Exactly one match is required: with none there is nothing to pin, and with two
                // or more btnFusionar refuses the merge anyway.
                if (_datosEconomicos.AsEnumerable().Count(r => r.Field<int>("contador") > 0) == 1)
                    _icodcliDatosEconomicos = Convert.ToInt32(_datosEconomicos.AsEnumerable().FirstOrDefault(r => r.Field<int>("contador") > 0)["icodcli"]);

                if (_icodcliDatosEconomicos != null)
                {
                    // The row's values are copied into a new row before the original is removed,
                    // and the copy is inserted at index 0. For rows A, B, C where C has economic
                    // data, the result is C, A, B.
                    DataRow[] registroSeleccionado = _datosFusion.Select($"icodcli = {_icodcliDatosEconomicos.Value}");
                    DataRow registroNuevo = _datosFusion.NewRow();
                    registroNuevo.ItemArray = registroSeleccionado[0].ItemArray;
                    _datosFusion.Rows.Remove(registroSeleccionado[0]);
                    _datosFusion.Rows.InsertAt(registroNuevo, 0);
                }

                gridDatos.FiltrarYAsignarDataSource(_datosFusion, null, true, null, null, null, true, true);

                btnGrupoSiguiente.Enabled = idGrupo + 1 <= _gruposDuplicados.Count;
                btnGrupoAnterior.Enabled = idGrupo > 0;
            }
        }

        private void gridDatos_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Cells in column 2 show their row position plus one instead of the bound value, so
            // the first row shows 1 and reordering _datosFusion renumbers the rows.
            if (e.ColumnIndex == 2)
            {
                e.Value = e.RowIndex + 1;
                gridDatos.Columns[e.ColumnIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            //Hacemos tooltip
            gridDatos.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = "Doble clic para ir a la ficha";
        }

        private void btnGrupoAnterior_Click(object sender, EventArgs e)
        {
            // Clamped at 0, so on the first group this gives the current index, which CargarDatos
            // treats as a refresh only.
            int idGrupo = _grupoActual - 1;

            if (idGrupo < 0)
                idGrupo = 0;

            CargarDatos(idGrupo);
        }

        private void btnGrupoSiguiente_Click(object sender, EventArgs e)
        {
            // Clamped to the last index; with 3 groups, pressing next on index 2 stays on 2.
            int idGrupo = _grupoActual + 1;

            if (idGrupo > _gruposDuplicados.Count - 1)
                idGrupo = _gruposDuplicados.Count - 1;

            CargarDatos(idGrupo);
        }

        private void mnuSubir_Click(object sender, EventArgs e)
        {
            MoverFila(true);
        }
        private void mnuBajar_Click(object sender, EventArgs e)
        {
            MoverFila(false);
        }

        private void MoverFila(bool subir)
        {
            // MoverFila acts only when exactly one row is selected, which gridDatos_MouseClick
            // ensures before showing the menu.
            if (gridDatos.SelectedRows.Count == 1)
            {
                DataRow registroClienteSeleccionado = ((DataRowView)gridDatos.SelectedRows[0].DataBoundItem).Row;

                bool puedesMoverRegistro = true;

                if (_icodcliDatosEconomicos != null && registroClienteSeleccionado.Field<int>("icodcli") == _icodcliDatosEconomicos.Value)
                    puedesMoverRegistro = false;

                if (puedesMoverRegistro)
                {
                    DataRow registro = _datosFusion.NewRow();
                    registro.ItemArray = registroClienteSeleccionado.ItemArray;
                    int indiceActual = _datosFusion.Rows.IndexOf(registroClienteSeleccionado);
                    // Moving up subtracts one and moving down adds one; the bounds check below
                    // silently ignores moves past either end.
                    int indiceNuevo = indiceActual + (subir ? -1 : 1);

                    if ((subir && indiceNuevo >= 0) || (!subir && indiceNuevo < _datosFusion.Rows.Count))
                    {
                        bool puedesCambiarRegistro = true;

                        // The pinned row sits at index 0, so this stops any other row from moving
                        // up into its place.
                        if (_icodcliDatosEconomicos != null)
                        {
                            if (Convert.ToInt32(_datosFusion.Rows[indiceNuevo]["icodcli"]) == _icodcliDatosEconomicos.Value)
                            {
                                puedesCambiarRegistro = false;

                                MessageBoxHelper.ShowWarning($"No se puede cambiar el orden de prevalencia porque la ficha que tiene datos económicos debe tener prevalencia 1");
                            }
                        }

                        if (puedesCambiarRegistro)
                        {
                            // Removing first and then inserting at the new index swaps the row
                            // with its neighbour: moving B down in A, B, C leaves A, C and inserts
                            // B at 2, giving A, C, B.
                            _datosFusion.Rows.Remove(registroClienteSeleccionado);
                            _datosFusion.Rows.InsertAt(registro, indiceNuevo);

                            gridDatos.FiltrarYAsignarDataSource(_datosFusion, null, true, null, null, null, true, false);
                            // Selecting the moved row again lets repeated menu use keep acting on
                            // the same client.
                            gridDatos.SeleccionarFilaConcreta(indiceNuevo, true);
                        }
                    }
                }
                else
                {
                    MessageBoxHelper.ShowWarning($"No se puede cambiar el orden de prevalencia porque la ficha que tiene datos económicos debe tener prevalencia 1");
                }
            }
        }

        private void btnFusionar_Click(object sender, EventArgs e)
        {
            if (gridDatos.SelectedRows.Count < 2)
                MessageBoxHelper.ShowWarning("Debes seleccionar al menos dos fichas para fusionar");
            else
            {
                // Counted over every client of the group, not only the selected rows. The merge is
                // refused while two or more clients in the group have economic data, even if only
                // one of them is selected.
                int clientesConDatosEconomicos = _datosEconomicos.AsEnumerable().Count(r => r.Field<int>("contador") > 0);

                if (clientesConDatosEconomicos > 1)
                {
                    MessageBoxHelper.ShowWarning($"Varias de las fichas a fusionar tienen conceptos económicos. No es posible fusionar conceptos económicos de varias fichas. Revísalos antes de realizar la fusión");
                }
                else
                {
                    // Null when no client has economic data; otherwise its icodcli is passed to
                    // the merge.
                    DataRow fichaConDatosEconomicos = _datosEconomicos.AsEnumerable().FirstOrDefault(r => r.Field<int>("contador") > 0);

                    bool genereLog = GestorLopd.GestionLogsActivada(_contexto.instancia, _contexto.numEmpresa);

                    // Only the selected rows are merged. The record with billing data, if there is
                    // one, is passed so that it prevails.
                    // The merge runs in the background. On the last group the current group is
                    // kept and reloaded once the merge has finished.
                    bool ultimoGrupo = _grupoActual >= _gruposDuplicados.Count - 1;
                    Action callback = _callback;
                    if (ultimoGrupo)
                        callback = () =>
                        {
                            // Invoke moves the reload onto the form's thread; the check skips it
                            // if the form was closed while the merge ran.
                            if (!IsDisposed)
                                Invoke(new Action(() =>
                                {
                                    int grupoRecargar = _grupoActual;
                                    // Setting -1 keeps CargarDatos out of its refresh-only branch,
                                    // so the group is fetched again after the merge.
                                    _grupoActual = -1;
                                    CargarDatos(grupoRecargar);
                                }));
                            _callback?.Invoke();
                        };

                    // Only the data of the rows selected in the grid is passed to the merge.
                    AuxFusionFichas.FusionarClientes(_contexto, Controles.AuxGrids.FiltrarDatosPorSeleccion(gridDatos, false), _tipoCliente, genereLog, fichaConDatosEconomicos != null ? (int?)fichaConDatosEconomicos.Field<int>("icodcli") : null, callback);

                    // Moves on after a merge.
                    if (!ultimoGrupo)
                        btnGrupoSiguiente_Click(null, null);
                }
            }
        }

        private void btnFusionarTodos_Click(object sender, EventArgs e)
        {
            // The merge of every group starts only if the user answers Yes.
            bool aceptar = MessageBoxHelper.ShowQuestion($"Se van a fusionar {_gruposDuplicados.Count} grupos de fichas. ¿Deseas continuar?") == DialogResult.Yes;

            // Receives whether the merge succeeded. On the form's thread it closes the form on
            // success or brings it to the front otherwise, then runs the caller's callback in both
            // cases.
            Action<bool> accionFinGrupo = (exito) =>
            {
                Invoke(new Action(() =>
                {
                    if (exito)
                        Close();
                    else
                        BringToFront();

                    _callback?.Invoke();
                }));
            };

            // The whole dictionary and the sort keyword are passed, not _datosFusion, so manual
            // reordering in the grid is not part of this call.
            if (aceptar) AuxFusionFichas.FusionarClientes(_contexto, _gruposDuplicados, _tipoCliente, GestorLopd.GestionLogsActivada(_contexto.instancia, _contexto.numEmpresa), _orden.ToString(), accionFinGrupo);

        }

        private void gridDatos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 when a header is double-clicked.
            if (e.RowIndex < 0)
                return;

            var icodcli = Convert.ToInt32(gridDatos.Rows[e.RowIndex].Cells["icodcli"].Value);
            AuxActuaciones.IrAFicha(new Dictionary<String, Object>() { { "icodcli", icodcli } }, _contexto.numEmpresa);
        }

        private void gridDatos_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hit = gridDatos.HitTest(e.X, e.Y);

                // Selecting only the clicked row before showing the menu gives MoverFila the
                // single selected row it requires.
                if (hit != null && hit.RowIndex >= 0)
                {
                    gridDatos.ClearSelection();
                    gridDatos.Rows[hit.RowIndex].Selected = true;
                    mnuOrden.Show(Cursor.Position);
                }
            }
        }

        private void btnSalir_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
