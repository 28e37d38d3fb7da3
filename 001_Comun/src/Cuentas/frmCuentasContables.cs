/*
 * Shows the chart of accounts for one company and fiscal year in a grid, with filtering, a switch
 * between a plain list and a checkbox view, and buttons and menu entries for adding, editing,
 * deleting, importing and toggling the vigente flag. On load it builds the filter panel, then the
 * grid columns, then fetches the accounts into _datos and binds them through the current filter.
 * Switching views rebinds the cached table, while imports, edits, deletions and vigente changes
 * fetch it again. Balances and country names are not taken from the fetched rows:
 * grid_CellFormatting looks them up per cell in the lazily loaded SaldoCuentas and Paises tables.
 * Add, edit, delete and both imports do nothing when AuxContabilidad.EjercicioCerrado reports the
 * year as closed.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Comun.Auxiliar;
using Comun.AppContext;
using Controles.IxraLix;

using Modelo.Entidades;
using Modelo.Contexto;
using Modelo.Auxiliar;
#endregion

namespace Comun.Cuentas
{
	using static Modelo.Factorias.Servicios;
	public partial class frmCuentasContables : MNMainForm
	{
        #region Atributos
        /// <summary>
        /// Passed to the service calls, either whole or as its instancia and numEmpresa.
        /// </summary>
        private ContextoUsu _contexto;
		/// <summary>
		/// Fiscal year used as a key in every lookup and also to build the balance date range.
		/// </summary>
		private int _ejercicio;
        /// <summary>
        /// Accounts table from the last fetch; a view switch rebinds this same table without
        /// querying again.
        /// </summary>
        private DataTable _datos;
        private DataTable _saldoCuentas;
        /// <summary>
        /// Loaded on first access only. Nothing in this form clears _saldoCuentas, so the balances
        /// shown stay the ones from that first load even after CargarDatos fetches the accounts
        /// again.
        /// </summary>
        private DataTable SaldoCuentas
        {
            get
            {
                if (_saldoCuentas == null)
                {
                    DateTime desde = new DateTime(_ejercicio, 1, 1);
                    // For a past year the range runs to 23:59:59 on 31 December. For the current
                    // year, or a later one, it ends at the present moment, so balances cover
                    // movements to date.
                    DateTime hasta = _ejercicio < DateTime.Today.Year ? new DateTime(_ejercicio, 12, 31, 23, 59, 59) : DateTime.Now;
                    _saldoCuentas = ServicioContabilidad.ObtenerSaldoCuentas(_contexto, _ejercicio, desde, hasta);
                }
                return _saldoCuentas;
            }
        }

        private cueconta _configCuentas;
        /// <summary>
        /// Fetched on first use; in this form only btnBaja_Click reads it, passing it to the delete
        /// call.
        /// </summary>
        private cueconta ConfigCuentas
        {
            get
            {
                if (_configCuentas == null)
                    _configCuentas = ServicioFacturacion.obtenerConfiguracionCuentasContables(_contexto.instancia, _contexto.numEmpresa, _ejercicio);
                return _configCuentas;
            }
        }

        private DataTable _paises;
        /// <summary>
        /// Country table, loaded once, used to turn the pais codes in the grid into names.
        /// </summary>
        private DataTable Paises
        {
            get
            {
                if (_paises == null)
                    _paises = ServicioComun.ObtenerPaisesAEAT(_contexto.instancia);
                return _paises;
            }
        }
        /// <summary>
        /// Pairs each vigente filter expression with its label. The expressions match those given
        /// to the filter combo in CrearFiltros.
        /// </summary>
        private readonly Dictionary<string, string> DICIONARIO_COMBO_VIGENTE = new Dictionary<string, string>
        {
            { "", "Todos" },
            { "ISNULL(vigente, 1) = 1", "Vigentes" },
            { "vigente = 0", "No Vigentes" }
        };
        /// <summary>
        /// Starts in list mode, which matches the green list icon set in the designer.
        /// </summary>
        private GarraNix.ETipoSeleccion _tipoVista = GarraNix.ETipoSeleccion.L_Normal;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructores
        public frmCuentasContables(ContextoUsu contexto, int ejercicio)
        {
			// Controls are created before the context is stored; nothing reads _contexto or
			// _ejercicio until the Load event.
			InitializeComponent();
			_contexto = contexto;
            _ejercicio = ejercicio;
        }

      
        #endregion

        #region Metodos

        /// <summary>
        /// The second argument of each column is the data field it binds to. The saldo and pais
        /// cells have their displayed value replaced in grid_CellFormatting.
        /// </summary>
        private void CrearRejilla()
        {
            var columnas = new List<Controles.Grid.IColumnaGrid>();
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Núm. Cuenta", "numcta", 100, true));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Descripción", "descripcion", 200, true));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("NIF/CIF", "nif", 200, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Dirección", "domicilio", 200, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Población", "poblacion", 200, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Código Postal", "codpostal", 100, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Provincia", "provincia", 100, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Pais", "pais", 100, true, false));
            columnas.Add(new Controles.Grid.ColumnaGridMoneda("Saldo", "saldo", 100, true));
            columnas.Add(new Controles.Grid.ColumnaGridCheckBox("Vigente", "vigente", 60, false));

            grid.añadirColumnas(columnas);
        }

        /// <summary>
        /// The combo expressions use DataView RowFilter syntax. ISNULL(vigente, 1) = 1 counts a
        /// null vigente as current, so only an explicit 0 is listed as not current.
        /// </summary>
        private void CrearFiltros()
        {
            List<FiltroDataTable> filtroBuscar = new List<FiltroDataTable>();
            filtroBuscar.Add(new FiltroDataTable("Núm. Cuenta", "numcta"));
            filtroBuscar.Add(new FiltroDataTable("Descripción", "descripcion"));
            filtroBuscar.Add(new FiltroDataTable("NIF/CIF", "nif"));
            pnlFiltro.FiltrosBuscar = filtroBuscar;
            
            List<FiltroConsulta> filtroConsulta = new List<FiltroConsulta>
            {
                new FiltroConsulta("Todos", "", new string[0]),
                new FiltroConsulta("Vigente", "ISNULL(vigente, 1) = 1", new string[0]),
                new FiltroConsulta("No Vigente", "vigente = 0", new string[0])
            };
            pnlFiltro.AñadirFiltroCombo("Vigente", filtroConsulta, true);
            // Filter changes are applied as a RowFilter on the cached table, without querying
            // again.
            pnlFiltro.FiltroCambiado += pnlFiltro_FiltroCambiado;
        }

        /// <summary>
        /// With recargar false this rebinds the existing _datos, so it needs an earlier call with
        /// true; Load makes that call. The current filter and whether checkbox mode is active are
        /// passed to the grid on every call.
        /// </summary>
        private void CargarDatos(bool recargar = true)
        {
            if (recargar)
                _datos = ServicioContabilidad.ObtenerCuentasContable(_contexto.instancia, _contexto.numEmpresa, _ejercicio);
            grid.FiltrarYAsignarDataSource(_datos, pnlFiltro.FiltroSeleccionado, _tipoVista == GarraNix.ETipoSeleccion.Checks, null, null, null, true, false);
            grid.GestionarSeleccionMultiple(_tipoVista, "");
        }

      
        /// <summary>
        /// Only stores the mode and swaps the icons, with the green icon marking the active view.
        /// Callers follow it with CargarDatos so the grid picks up the new mode.
        /// </summary>
        private void EstablecerTipoVista(GarraNix.ETipoSeleccion tipoVista)
        {
            _tipoVista = tipoVista;
            if (_tipoVista == GarraNix.ETipoSeleccion.L_Normal)
            {
                btnVistaListado.Image = Properties.Resources.vista_rejilla_verde;
                btnVistaSeleccionMultiple.Image = Properties.Resources.vista_checks;
            }
            else
            {
                btnVistaListado.Image = Properties.Resources.vista_rejilla;
                btnVistaSeleccionMultiple.Image = Properties.Resources.vista_checks_verde;
            }
        }

        #endregion

        #region Eventos
        /// <summary>
        /// On a closed year this returns without any message. Otherwise it imports only after the
        /// user confirms.
        /// </summary>
        private void ImportarCuentasPGC()
        {
            bool cerrado = AuxContabilidad.EjercicioCerrado(_contexto.instancia, _contexto.numEmpresa, _ejercicio);
            if (!cerrado)
            {
                if (MessageBoxHelper.ShowQuestion("¿Quiere añadir las cuentas del Plan Contable que usted no tenga?") == DialogResult.Yes)
                    AuxContabilidad.ImportarCuentasPCG(_contexto, _ejercicio);
            }
        }

        /// <summary>
        /// The dialog selects the source year, and its accounts are imported into _ejercicio only
        /// when the dialog returns OK.
        /// </summary>
        private void ImportarCuentasEjercicio()
        {
            bool cerrado = AuxContabilidad.EjercicioCerrado(_contexto.instancia, _contexto.numEmpresa, _ejercicio);
            if (!cerrado)
            {
                using (frmSelEjercicioContable frm = new frmSelEjercicioContable(_contexto.numEmpresa, true))
                { 
                    if (frm.ShowDialog(this) == DialogResult.OK)
                        ServicioComun.ImportarCuentasDesdeEjercicio(_contexto, _ejercicio, frm.EjercicioSeleccionado, false, false);
                }
            }
        }

        #endregion

        #region Eventos formulario

        /// <summary>
        /// Order matters: CargarDatos reads pnlFiltro.FiltroSeleccionado and binds into the grid
        /// columns, so filters and columns must exist first. When BotoneraArriba is set, the bottom
        /// buttons are moved into a top bar inside pnlContenido.
        /// </summary>
        private void frmCuentasContables_Load(object sender, EventArgs e)
        {
            if (AppContext.AppContext.BotoneraArriba)
                AuxMNStyle.CrearBotoneraSuperior(pnlContenido, pnlBotones.Controls.Cast<Control>().ToArray(), null, false, this, new Panel[] { pnlBotones });
            CrearFiltros();
            CrearRejilla();
            CargarDatos(recargar: true);
        }

        /// <summary>
        /// Same cached data, shown again in list mode.
        /// </summary>
        private void btnVistaListado_Click(object sender, EventArgs e)
        {
            EstablecerTipoVista(GarraNix.ETipoSeleccion.L_Normal);
            CargarDatos(recargar: false);
        }

        private void btnVistaSeleccionMultiple_Click(object sender, EventArgs e)
        {
            EstablecerTipoVista(GarraNix.ETipoSeleccion.Checks);
            CargarDatos(recargar: false);
        }

        /// <summary>
        /// Refetches even when the import was declined or the year is closed.
        /// </summary>
        private void mnuImportarCuentasPGC_Click(object sender, EventArgs e)
        {
            ImportarCuentasPGC();
            CargarDatos(recargar: true);
        }

        private void mnuImportarCuentasOtroEjercicio_Click(object sender, EventArgs e)
        {
            ImportarCuentasEjercicio();
            CargarDatos(recargar: true);
        }
        #endregion

        #region Eventos Filtros

        /// <summary>
        /// Only changes the RowFilter of _datos.DefaultView; it neither fetches nor rebinds.
        /// </summary>
        private void pnlFiltro_FiltroCambiado(object sender, FiltroEventArgs args)
        {
            _datos.DefaultView.RowFilter = pnlFiltro.FiltroSeleccionado;
        }

        private void cmbVigente_SelectedIndexChanged(object sender, EventArgs e)
        {
            _datos.DefaultView.RowFilter = pnlFiltro.FiltroSeleccionado;
        }

        #endregion

        #region Eventos toolstrip

        /// <summary>
        /// Sends the account numbers of the selected rows; with no selection, nothing is called or
        /// reloaded.
        /// </summary>
        private void mnuDepurarCampoVigente_Click(object sender, EventArgs e)
        {
            if (grid.SelectedRows.Count > 0)
            {
                var cuentas = grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Cells["numcta"].Value.ToString()).ToArray();
                ServicioContabilidad.MarcarDesmarcarVigencia(_contexto, _ejercicio, cuentas);
                CargarDatos();
            }
        }

        #endregion

        #region Eventos toolbar

        /// <summary>
        /// Exports what the grid currently holds.
        /// </summary>
        private void btnExcel_Click(object sender, EventArgs e)
        {
            ExportadorExcel.Exportar(grid, true, false, null);
        }
        #endregion

        /// <summary>
        /// Runs for each cell as it is formatted, so every saldo cell does a linear search of
        /// SaldoCuentas. An account with no balance row shows 0, and a pais code missing from
        /// Paises shows an empty cell.
        /// </summary>
        private void grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (grid.Columns[e.ColumnIndex].Name == "saldo")
            {
                string cuenta = grid.Rows[e.RowIndex].Cells["numcta"].Value.ToString();
                DataRow fila = SaldoCuentas.AsEnumerable().FirstOrDefault(r => r["numcta"].ToString() == cuenta);
                if (fila == null)
                    e.Value = 0;
                else
                    e.Value = fila["saldo"];
            }
            if (grid.Columns[e.ColumnIndex].Name == "pais")
            {
                string codpais = grid.Rows[e.RowIndex].Cells["pais"].Value.ToString();
                DataRow fila = Paises.AsEnumerable().FirstOrDefault(r => r["codpais"].ToString() == codpais);
                if (fila == null)
                    e.Value = null;
                else
                    e.Value = fila["nombre"];
            }
        }

        /// <summary>
        /// Without an account number the editor creates a new account; the list is reloaded only
        /// when it returns OK.
        /// </summary>
        private void btnAlta_Click(object sender, EventArgs e)
        {
            bool cerrado = AuxContabilidad.EjercicioCerrado(_contexto.instancia, _contexto.numEmpresa, _ejercicio);
            if (!cerrado)
            {
                using (var frm = new frmEditarCuenta(_contexto, _ejercicio))
                {
                    if (frm.ShowDialog(this) == DialogResult.OK)
                        CargarDatos();
                }
            }
        }

        /// <summary>
        /// Requires exactly one selected row; otherwise it does nothing. Double-clicking a cell
        /// also comes through here.
        /// </summary>
        private void btnModificar_Click(object sender, EventArgs e)
        {
            bool cerrado = AuxContabilidad.EjercicioCerrado(_contexto.instancia, _contexto.numEmpresa, _ejercicio);
            if (!cerrado)
            {
                if (grid.SelectedRows.Count == 1)
                {
                    string numcta = grid.SelectedRows[0].Cells["numcta"].Value.ToString();
                    using (var frm = new frmEditarCuenta(_contexto, _ejercicio, numcta))
                    {
                        if (frm.ShowDialog(this) == DialogResult.OK)
                            CargarDatos();
                    }
                }
            }
        }

        /// <summary>
        /// A numerolargo of "T" marks the row as a grouping account, and that flag is passed to the
        /// delete call. The list is reloaded only when the delete reports success.
        /// </summary>
        private void btnBaja_Click(object sender, EventArgs e)
        {
            bool cerrado = AuxContabilidad.EjercicioCerrado(_contexto.instancia, _contexto.numEmpresa, _ejercicio);
            if (!cerrado)
            {
                if (grid.SelectedRows.Count == 1)
                {
                    DataRow fila = (grid.SelectedRows[0].DataBoundItem as DataRowView).Row;
                    bool cuentaAgrupadora = fila["numerolargo"]?.ToString() == "T";
                    string numcta = fila["numcta"].ToString();
                    bool eliminado = AuxContabilidad.EliminarCuentaContable(_contexto, _ejercicio, numcta, cuentaAgrupadora, ConfigCuentas);
                    if (eliminado)
                        CargarDatos();
                }
            }
        }

        /// <summary>
        /// Delegates to the edit handler, which ignores its sender and arguments, so passing nulls
        /// is enough.
        /// </summary>
        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            btnModificar_Click(null, null);
        }
    }
}
