/*
 * Edits one automatic task-distribution record: which task types and stages it covers, which users
 * receive the tasks, and how many open tasks in chosen stages a user may hold before getting
 * another. The caller sets the record id through Inicializar before the form loads; Load then
 * builds the grid, fills the type list and, for an existing record, checks its saved types,
 * rebuilds the stage lists and loads its users. Selected users live only as codes in usuarios, and
 * the grid is rebuilt from that list on every change. Guardar writes the checked values as
 * comma-separated quoted strings and the users as pipe-joined codes, then creates or updates.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Properties;
using Modelo;
using Modelo.Entidades;
using Modelo.Entidades.Generic.UsuX;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Oportunidades.Formularios
{
    using static Modelo.Factorias.Servicios;

    public partial class frmEditarRepartoAutomaticoTareas : Controles.IxraLix.MNAdjustableForm
    {
        #region Propiedades

        /// <summary>
        /// Cache of every stage row from the "oporcliserv" combo values; filled on first use and
        /// reused unless a reload is forced.
        /// </summary>
        private DataTable tEtapas;
        /// <summary>
        /// Zero or less means a new record; Load and Guardar both branch on it.
        /// </summary>
        private int IdSeleccionado;

        /// <summary>
        /// Stays null for a new record; CargarEtapas uses it to restore saved stage checks.
        /// </summary>
        private repartoAutomaticoTareas reparto;
        /// <summary>
        /// User codes shown in the grid; null until users are added or loaded, and Guardar refuses
        /// to save while it is null.
        /// </summary>
        private List<int> usuarios;

        private List<string> listaUsuariosStr;

        #endregion

        #region Constructores

        public frmEditarRepartoAutomaticoTareas()
        {
            InitializeComponent();


            // Checking task types and closing the popup reloads both stage lists, since the stages
            // offered depend on the checked types.
            cbxchkTiposTarea.ItemsCheckedOnClose += CbxchkTiposTarea_ItemsCheckedOnClose;
        }
        #endregion

        #region Metodos

        /// <summary>
        /// Both stage combos are cleared and refilled from the stages of the checked types, so
        /// stage checks made since the last reload are dropped; only the checks stored in the
        /// loaded record are reapplied.
        /// </summary>
        private void CargarEtapas()
        {
            cbxchkEtapas.Properties.Items.Clear();
            cbxchkEtapasLimite.Properties.Items.Clear();

            List<String> Lcampanas = ObtenerValoresPorTipo("etapa");
            foreach (String nom in Lcampanas)
            {
                if (!cbxchkEtapas.Properties.Items.Contains(nom))
                    cbxchkEtapas.Properties.Items.Add(nom);

                if (!cbxchkEtapasLimite.Properties.Items.Contains(nom))
                    cbxchkEtapasLimite.Properties.Items.Add(nom);
            }


            if (reparto != null)
            {
                if (reparto.etapas != null)
                {
                    if (!String.IsNullOrEmpty(reparto.etapas))
                    {
                        // Saved text such as "\"A\",\"B\"" loses its quotes, becoming "A,B", and
                        // splits into ["A","B"], which is matched against each item's value.
                        List<String> etapas = new List<string>(reparto.etapas.Replace("\"", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                        foreach (var item in cbxchkEtapas.Properties.Items)
                        {
                            if (etapas.Contains(Convert.ToString(item.Value)))
                                item.CheckState = CheckState.Checked;
                        }
                    }
                }
                if (reparto.etapasMaxTareas != null)
                {
                    if (!String.IsNullOrEmpty(reparto.etapasMaxTareas))
                    {
                        List<String> etapas = new List<string>(reparto.etapasMaxTareas.Replace("\"", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                        foreach (var item in cbxchkEtapasLimite.Properties.Items)
                        {
                            if (etapas.Contains(Convert.ToString(item.Value)))
                                item.CheckState = CheckState.Checked;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The "codusu" column has an empty header but carries the user code that btnBajas reads
        /// back from the selected row.
        /// </summary>
        private void CrearRejilla()
        {
            List<Controles.Grid.IColumnaGrid> columnas = new List<Controles.Grid.IColumnaGrid>();
            columnas.Add(new Controles.Grid.ColumnaGridNumero("", "codusu"));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Usuario", "usuario", 180));


            mngvRepAutoUsu.añadirColumnas(columnas);
            mngvRepAutoUsu.AutoAdjustColumnsWidthToGridWidth = true;
        }

        /// <summary>
        /// Must run before the form loads, because Load reads the id to decide whether to fetch an
        /// existing record.
        /// </summary>
        internal void Inicializar(int id)
        {
            IdSeleccionado = id;

        }

        private void CargarControles()
        {

            // Fetches the task types from the "oporcliserv" combo values; each row's "valor"
            // becomes one checkable item. Items are appended, not cleared, so this runs once, from
            // Load.
            DataTable _tDatos = ServicioComun.obtenerDatosComboValores(AppContext.AppContext.instancia, "oporcliserv", "tipo", false, false);
            List<string> resultados = new List<string>();

            foreach (DataRow row in _tDatos.Rows)
                resultados.Add(Convert.ToString(row["valor"]));

            cbxchkTiposTarea.Properties.Items.AddRange(resultados.ToArray());

            InicializarFiltro();
        }
        private void InicializarFiltro()
        {
            List<FiltroDataTable> _filtrosBuscar = new List<FiltroDataTable>();

            _filtrosBuscar.Add(new FiltroDataTable("Usuario", "usuario"));

            pnlFiltroUsuariosTareas.FiltrosBuscar = _filtrosBuscar;

            pnlFiltroUsuariosTareas.FiltroCambiado += pnlFiltroUsuariosTareas_FiltroCambiado;
        }
        private List<string> ObtenerValoresPorTipo(string campo, bool forzarRecarga = false)
        {
            if (tEtapas == null || forzarRecarga)
                tEtapas = ServicioComun.obtenerDatosComboValores(AppContext.AppContext.instancia, "oporcliserv", "etapa", false, false);

            List<string> tiposseleccionados = new List<string>();
            foreach (var item in cbxchkTiposTarea.Properties.Items)
            {
                if (item.CheckState == CheckState.Checked)
                {
                    tiposseleccionados.Add(item.Value.ToString());
                }
            }

            if (!tiposseleccionados.Contains("Todos"))
                tiposseleccionados.Add("Todos");

            List<string> result = new List<string>();
            foreach (DataRow dr in tEtapas.Rows)
            {
                // A non-string "campo" or "tipo" becomes null through the cast and simply fails
                // the match.
                if (campo.Equals(dr["campo"] as string, StringComparison.CurrentCultureIgnoreCase))
                    if (tiposseleccionados.Contains(dr["tipo"] as string))
                        result.Add(dr["valor"].ToString());
            }

            return result;
        }
        /// <summary>
        /// Lists every user of the company plus a pseudo-user "DESPACHO" with code 0, keeps only
        /// those whose code is in usuarios, and shows them in the service's order, not the order of
        /// selection.
        /// </summary>
        private void CargarGrid()
        {
            DataTable result = new DataTable();
            result.Columns.Add("codusu");
            result.Columns.Add("usuario");

            List<subusu> listaUsuarios = ServicioUsuarios.obtenerListaUsuarios(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa);
            subusu despacho = new subusu();
            despacho.icodsubusu = 0;
            despacho.nombre = "DESPACHO";
            listaUsuarios.Add(despacho);

            // A null list yields an empty grid rather than an error.
            int[] usuariosSeleccionados = (usuarios ?? new List<int>()).Select(u => Convert.ToInt32(u)).ToArray();
            List<subusu> usuariosMostrar = new List<subusu>();
            usuariosMostrar = listaUsuarios.Where(u => usuariosSeleccionados.Contains(u.icodsubusu)).ToList();

            foreach (subusu u in usuariosMostrar)
            {
                result.Rows.Add(new object[]
                {
                    u.icodsubusu, u.nombre
                });
            }


            // The grid applies the filter panel's current filter, so search text survives every
            // rebuild.
            mngvRepAutoUsu.FiltrarYAsignarDataSource(result, pnlFiltroUsuariosTareas.FiltroSeleccionado);
        }



        #endregion

        #region Manejadores de Eventos
        private void CbxchkTiposTarea_ItemsCheckedOnClose(object sender, EventArgs args)
        {
            CargarEtapas();
        }

        private void pnlFiltroUsuariosTareas_FiltroCambiado(object sender, FiltroEventArgs args)
        {
            CargarGrid();
        }

        private void btnAltas_Click(object sender, EventArgs e)
        {
            // Opens the user picker; on OK its chosen codes and names are merged into the existing
            // lists without duplicates.
            using (frmUsuarios f = new frmUsuarios(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, (int?)null, false, true))
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    if (usuarios == null)
                        usuarios = new List<int>();
                    if (listaUsuariosStr == null)
                        listaUsuariosStr = new List<string>();

                    foreach (int i in f.listaUsuarios)
                    {
                        if (!usuarios.Contains(i))
                            usuarios.Add(i);
                    }
                    foreach (string s in f.listaNombresUsuario)
                    {
                        if (!listaUsuariosStr.Contains(s))
                            listaUsuariosStr.Add(s);
                    }

                    CargarGrid();
                }
            }
        }

        /// <summary>
        /// The order matters: the grid's columns must exist before CargarGrid, the type items must
        /// exist before saved types are checked, and types must be checked before CargarEtapas
        /// because stages are filtered by them.
        /// </summary>
        private void frmEditarRepartoAutomaticoTareas_Load(object sender, EventArgs e)
        {

            CrearRejilla();
            CargarControles();
            if (IdSeleccionado > 0)
            {
                reparto = ServicioRepartoAutomaticoTareas.BuscarRepartoAutomaticoTarea(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, IdSeleccionado);

                // Concatenating with an empty string turns the stored count into the text the
                // numeric field expects.
                txtEtapasLimite.CampoNumero.Text = reparto.numMaxTareas + "";
                if (reparto.tipos != null)
                {
                    if (!String.IsNullOrEmpty(reparto.tipos))
                    {
                        List<String> tipos = new List<string>(reparto.tipos.Replace("\"", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                        foreach (var item in cbxchkTiposTarea.Properties.Items)
                        {
                            if (tipos.Contains(Convert.ToString(item.Value)))
                                item.CheckState = CheckState.Checked;
                        }
                    }
                }

                CargarEtapas();

                if (reparto.usuarios != null)
                {
                    if (!String.IsNullOrEmpty(reparto.usuarios))
                    {
                        // Reverses the join done on save: "3|0|7" becomes [3, 0, 7]. A non-numeric
                        // piece makes Convert.ToInt32 throw.
                        usuarios = reparto.usuarios.Split(new char[] { '|' }).Select(u => Convert.ToInt32(u)).ToList();

                        CargarGrid();
                    }
                }
            }

        }

        /// <summary>
        /// Builds a fresh entity from the controls instead of changing the loaded record; for an
        /// update only the id is carried over.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (usuarios != null)
            {
                repartoAutomaticoTareas dato = new repartoAutomaticoTareas();
                string tiposPSep = "";
                foreach (var item in cbxchkTiposTarea.Properties.Items)
                {
                    if (item.CheckState == CheckState.Checked)
                    {
                        if (tiposPSep != "")
                            tiposPSep += ",";
                        // Items "A" and "B" checked give the string "\"A\",\"B\"", the format
                        // CargarEtapas and Load parse back.
                        tiposPSep += "\"" + item.Value + "\"";
                    }
                }

                dato.tipos = tiposPSep;

                string etapasPSep = "";
                foreach (var item in cbxchkEtapas.Properties.Items)
                {
                    if (item.CheckState == CheckState.Checked)
                    {
                        if (etapasPSep != "")
                            etapasPSep += ",";
                        etapasPSep += "\"" + item.Value + "\"";
                    }
                }
                dato.etapas = etapasPSep;
                string etapasMaxTareasPSep = "";
                foreach (var item in cbxchkEtapasLimite.Properties.Items)
                {
                    if (item.CheckState == CheckState.Checked)
                    {
                        if (etapasMaxTareasPSep != "")
                            etapasMaxTareasPSep += ",";
                        etapasMaxTareasPSep += "\"" + item.Value + "\"";
                    }
                }
                dato.etapasMaxTareas = etapasMaxTareasPSep;
                short numMaxTareas = 0;
                // If the text is not a valid short, such as empty or above 32767, the entity keeps
                // its own default count.
                if (short.TryParse(txtEtapasLimite.CampoNumero.Text, out numMaxTareas))
                {
                    dato.numMaxTareas = numMaxTareas;
                }

                // Codes [3, 0, 7] are stored as "3|0|7"; code 0 is the DESPACHO pseudo-user.
                String usuariosstr = String.Join<int>("|", usuarios);
                dato.usuarios = usuariosstr;

                if (IdSeleccionado <= 0)
                {
                    ServicioRepartoAutomaticoTareas.CrearRepartoAutomaticoTareas(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, dato);

                }
                else
                {
                    dato.id = this.IdSeleccionado;
                   
                    ServicioRepartoAutomaticoTareas.ActualizarRepartoAutomaticoTareas(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, dato);
                }
                // Setting OK before closing lets the caller tell a save from a cancel.
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show("Debe seleccionar algún usuario");
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnBajas_Click(object sender, EventArgs e)
        {
            // Reads the user code from the selected row's hidden "codusu" cell, drops it from
            // usuarios and rebuilds the grid; with no selected row nothing changes.
            int indice = mngvRepAutoUsu.GetFilaSeleccionada();
            int usuario = -1;

            if (indice != -1)
            {
                if (mngvRepAutoUsu.SelectedRows.Count > 0)
                {
                    if (int.TryParse(mngvRepAutoUsu.Rows[indice].Cells["codusu"]?.Value?.ToString(), out usuario))
                    {
                        // Remove drops the first matching code, which is enough because btnAltas
                        // never adds a code twice.
                        usuarios.Remove(usuario);
                        CargarGrid();
                    }

                }
            }
        }

        #endregion
    }
}
