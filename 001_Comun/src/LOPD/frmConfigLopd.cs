/*
 * Lets the user choose which tables and fields are audited and saves only the choices that
 * changed. On load it binds every audit table and field for the instance and company to two grids
 * and hides every field row; picking an audited table and pressing "Ver campos" filters the field
 * grid to that table. Checkbox edits, made by double-click or by the mark/unmark buttons, raise
 * CellValueChanged and are recorded in two pending-change dictionaries. Aceptar saves the table
 * changes and then the field changes, each inside its own progress dialog, through GestorLopd, and
 * logs which fields were left audited.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Controles.IxraLix;
using Modelo.Logs;
using Modelo.LOPD;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.LOPD
{
    using static Modelo.Factorias.Servicios;
    public partial class frmConfigLopd : LorreVik
    {
        #region Variables y enums
        private const string MENSAJE_AVISO_RENDIMIENTO = "¡ADVERTENCIA! Tenga en cuenta que si habilita el seguimiento de demasiados elementos puede AFECTARSE seriamente el RENDIMIENTO de la aplicación. Cuanto mayor sea el número de tablas y campos auditados más operaciones serán necesarias sobre los datos para seguir su evolución.";

        /// <summary>
        /// Pending table changes, keyed by id plus "C" (common) or "E" (company); an entry exists
        /// only while the element differs from its loaded state.
        /// </summary>
        private Dictionary<string, Estado> listaCambiosTablas = new Dictionary<string, Estado>();
        /// <summary>
        /// Pending field changes, keyed the same way as listaCambiosTablas.
        /// </summary>
        private Dictionary<string, Estado> listaCambiosCampos = new Dictionary<string, Estado>();
        /// <summary>
        /// True while the grids are being bound in the Load handler, so
        /// gridCampos_DataBindingComplete skips label lookups for rows nobody sees yet.
        /// </summary>
        private bool primeraCargaCampos = true;        

        /// <summary>
        /// Created in the constructor from the user context; the two save handlers use it to
        /// persist each state change.
        /// </summary>
        private GestorLopd gestor;
        /// <summary>
        /// Instance and company passed to the audit service on load and to the label lookup for
        /// field names.
        /// </summary>
        private string instancia;
        private int numEmpresa;

        private enum TipoDato { Tabla, Campo }

        /// <summary>
        /// One pending change: the element's id, whether it is common or company-level, the name
        /// used for progress text and logging, and the audit state to apply.
        /// </summary>
        private struct Estado
        {
            public int idElemento;
            public bool esComun;
            public string nomElemento;
            public bool auditar;
        }
        #endregion

        #region Constructores
        /// <summary>
        /// Only stores the context and wires the filter; the data is loaded later in
        /// frmConfiguracion_Load.
        /// </summary>
        public frmConfigLopd(string instancia, int numEmpresa)
        {
            InitializeComponent();
            Icon = Properties.Resources.lopd;
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;

            InicializarFiltro();
            gestor = new GestorLopd(AppContext.AppContext.ContextoUsu);
        }
        #endregion

        #region Restantes métodos
        /// <summary>
        /// Offers a single search over the "nomTabla" column of the table grid; every filter change
        /// is applied through FiltrarTablas.
        /// </summary>
        private void InicializarFiltro()
        {
            List<FiltroDataTable> lista = new List<FiltroDataTable>();
            lista.Add(new FiltroDataTable("Tabla", "nomTabla"));
            pnlFiltro1.FiltrosBuscar = lista;
            pnlFiltro1.FiltrosConsultaEtiqueta = "En";
            pnlFiltro1.FiltroCambiado += new pnlFiltro.FiltroCambiadoHandler(pnlFiltro_FiltroCambiado);
        }

        /// <summary>
        /// The grid is bound to a DataTable, so setting RowFilter on its DefaultView hides
        /// non-matching table rows without reloading data.
        /// </summary>
        private void FiltrarTablas(string filtro)
        {
            DataTable tabla = (DataTable)gridTablas.DataSource;
            DataView dataView = tabla.DefaultView;
            dataView.RowFilter = filtro;
        }

        /// <summary>
        /// Only rows whose value actually flips are written, so each write is a real change for
        /// AnotarCambio, which treats a repeat for the same key as a reversal.
        /// </summary>
        private void SetEstadoTablas(bool estado)
        {
            foreach (DataGridViewRow fila in gridTablas.Rows)
            {
                if (fila.Visible && Convert.ToBoolean(fila.Cells["esAuditada"].Value) != estado)
                    fila.Cells["esAuditada"].Value = estado;                
            }
        }

        /// <summary>
        /// Does nothing when no row is selected or the selected table is not audited; the field
        /// grid then keeps its previous filter.
        /// </summary>
        private void VerCamposTabla()
        {
            if (gridTablas.SelectedRows.Count > 0)
            {
                DataGridViewRow fila = gridTablas.SelectedRows[0];

                if (Convert.ToBoolean(fila.Cells["esAuditada"].Value))
                {
                    string nomTabla = Convert.ToString(fila.Cells["nomTabla"].Value);
                    short esComun = Convert.ToInt16(fila.Cells["esComun"].Value);

                    DataTable tabla = (DataTable)gridCampos.DataSource;
                    DataView dataView = tabla.DefaultView;
                    // Matches both the common flag and the table name, so a common table and a
                    // company table with the same name show separately.
                    dataView.RowFilter = string.Format("esCampoComun = {0} AND  nomTabla = '{1}'", esComun, nomTabla);
                }
            }
        }

        private void SetEstadoCampos(bool estado)
        {
            foreach (DataGridViewRow fila in gridCampos.Rows)
            {
                if (fila.Visible && Convert.ToBoolean(fila.Cells["esAuditado"].Value) != estado)
                    fila.Cells["esAuditado"].Value = estado;                
            }
        }

        /// <summary>
        /// Toggles the pending entry: the first change adds it, a second change to the same key
        /// removes it, because with booleans that second change restores the loaded value. Example:
        /// table id 5, common, unchecked then rechecked gives key "5C" added and then removed, so
        /// nothing is saved for it.
        /// </summary>
        private void AnotarCambio(Dictionary<string, Estado> listaCambios, int idElemento, string nomElemento, bool comun, bool estado)
        {
            string clave = idElemento + (comun ? "C" : "E");

            if (!listaCambios.ContainsKey(clave))
                listaCambios.Add(clave, new Estado()
                {
                    idElemento = idElemento,
                    nomElemento = nomElemento,
                    esComun = comun,
                    auditar = estado
                });
            else
                listaCambios.Remove(clave);
        }

        /// <summary>
        /// Runs one save handler modally in a ProgressForm, passing the matching dictionary as its
        /// argument; a result other than OK shows the form's error message.
        /// </summary>
        private void GuardarEstadoConfig(TipoDato tipo)
        {
            ProgressForm form = new ProgressForm();
            form.Style = ProgressBarStyle.Blocks;

            if (tipo == TipoDato.Tabla)
            {
                form.Text = "Guardando estado de las tablas...";
                form.DoWork += new ProgressForm.DoWorkEventHandler(GuardarEstadoTablas);
                form.Argument = listaCambiosTablas;
            }
            else
            {
                form.Text = "Guardando estado de los campos...";
                form.DoWork += new ProgressForm.DoWorkEventHandler(GuardarEstadoCampos);
                form.Argument = listaCambiosCampos;
            }

            if (form.ShowDialog() != DialogResult.OK)
                form.ShowErrorMessage();
            else
                form.Close();
        }

        /// <summary>
        /// Progress is progresoActual * 100 / Count, so with 4 entries it reports 0, 25, 50 and 75.
        /// An empty dictionary skips the loop, so there is no division by zero.
        /// </summary>
        private void GuardarEstadoTablas(ProgressForm sender, DoWorkEventArgs e)
        {
            Dictionary<string, Estado> diccionario = (Dictionary<string, Estado>)e.Argument;
            sender.SetProgress(0, false);
            int progresoActual = 0;

            foreach (string clave in diccionario.Keys)
            {
                try
                {
                    int idElemento = diccionario[clave].idElemento;
                    string nomElemento = diccionario[clave].nomElemento;
                    bool estado = diccionario[clave].auditar;
                    sender.SetProgress(Convert.ToInt32(Convert.ToDecimal(progresoActual) * new decimal(100) / diccionario.Count),
                        "Tabla " + nomElemento, false);

                    if (diccionario[clave].esComun)
                    {
                        gestor.CambiarEstadoTablaComun(idElemento, nomElemento, estado);
                    }
                    else
                    {
                        gestor.CambiarEstadoTablaEmpresa(idElemento, nomElemento, estado);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.RecordError("Error al guardar el estado de una tabla: " + ex.ToString());
                }

                progresoActual++;
            }
        }

        /// <summary>
        /// Same loop as GuardarEstadoTablas, but for fields, followed by a single audit-log entry
        /// for the whole save.
        /// </summary>
        private void GuardarEstadoCampos(ProgressForm sender, DoWorkEventArgs e)
        {            
            Dictionary<string, Estado> diccionario = (Dictionary<string, Estado>)e.Argument;
            sender.SetProgress(0, false);
            int progresoActual = 0;            

            foreach (string clave in diccionario.Keys)
            {
                try
                {
                    int idElemento = diccionario[clave].idElemento;
                    string nomElemento = diccionario[clave].nomElemento;
                    bool estado = diccionario[clave].auditar;

                    sender.SetProgress(Convert.ToInt32(Convert.ToDecimal(progresoActual) * new decimal(100) / diccionario.Count),
                        "Campo " + nomElemento, false);

                    if (diccionario[clave].esComun)
                        gestor.CambiarEstadoCampoComun(idElemento, estado);
                    else
                        gestor.CambiarEstadoCampoEmpresa(idElemento, estado);
                }
                catch (Exception ex)
                {
                    LogManager.RecordError("Error al guardar el estado de un campo: " + ex.ToString());
                }
                
                progresoActual++;
            }

            // Guardar registro de acción de auditoría
            string todosCampos = string.Join(",", (from c in diccionario.ToList() where c.Value.auditar select c.Value.nomElemento).ToList());
            RegistroAccionesLopd.RegistrarCambioConfiguracion(AppContext.AppContext.ContextoUsu,
                RegistroAccionesLopd.TipoAccion.ConfigCampos, todosCampos);
        }
        #endregion

        #region Eventos
        private void pnlFiltro_FiltroCambiado(object sender, FiltroEventArgs e)
        {
            FiltrarTablas(e.NuevoFiltro);
        }

        /// <summary>
        /// If the table query returns null or no rows, neither grid is bound and no change handlers
        /// are attached.
        /// </summary>
        private void frmConfiguracion_Load(object sender, EventArgs e)
        {
            DataTable tabla = ServicioAuditoria.ObtenerTodasLasAuditTablas(instancia, numEmpresa);

            if (tabla != null && tabla.Rows.Count > 0)
            {
                primeraCargaCampos = true;
                gridTablas.DataSource = tabla;

                DataTable tabla2 = ServicioAuditoria.ObtenerTodosLosAuditCampos(instancia, numEmpresa);
                gridCampos.DataSource = tabla2;

                // Handlers are attached only after binding, so the loaded values are not recorded
                // as changes.
                gridTablas.CellValueChanged += gridTablas_CellValueChanged;
                gridCampos.CellValueChanged += gridCampos_CellValueChanged;

                DataView dataView = tabla2.DefaultView;
                // A filter that is never true hides every field row until VerCamposTabla picks a
                // table.
                dataView.RowFilter = "1 = 2";

                primeraCargaCampos = false;
            }
        }

        private void btnMarcarTablas_Click(object sender, EventArgs e)
        {
            SetEstadoTablas(true);            
        }

        private void btnDesmarcarTablas_Click(object sender, EventArgs e)
        {
            SetEstadoTablas(false);
        }

        private void btnVerCampos_Click(object sender, EventArgs e)
        {
            VerCamposTabla();
        }

        private void btnMarcarCampos_Click(object sender, EventArgs e)
        {
            SetEstadoCampos(true);
        }

        private void btnDesmarcarCampos_Click(object sender, EventArgs e)
        {
            SetEstadoCampos(false);
        }

        /// <summary>
        /// Shows the performance warning as information only, then saves tables before fields;
        /// btnAceptar also carries DialogResult.OK.
        /// </summary>
        private void btnAceptar_Click(object sender, EventArgs e)
        {
            MessageBoxHelper.ShowInfo(MENSAJE_AVISO_RENDIMIENTO);

            GuardarEstadoConfig(TipoDato.Tabla);
            GuardarEstadoConfig(TipoDato.Campo);
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The grid is read-only, so double-clicking the checkbox cell is how a single table is
        /// toggled; RowIndex -1 is the header row and is ignored. The write raises
        /// CellValueChanged, which records the change.
        /// </summary>
        private void gridTablas_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == gridTablas.Columns["esAuditada"].Index)
                gridTablas.Rows[e.RowIndex].Cells["esAuditada"].Value = !Convert.ToBoolean(gridTablas.Rows[e.RowIndex].Cells["esAuditada"].Value);
        }

        private void gridCampos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == gridCampos.Columns["esAuditado"].Index)
                gridCampos.Rows[e.RowIndex].Cells["esAuditado"].Value = !Convert.ToBoolean(gridCampos.Rows[e.RowIndex].Cells["esAuditado"].Value);
        }

        /// <summary>
        /// Takes id, name, new state and the common flag from the row; the flag counts as common
        /// when its value is greater than 0.
        /// </summary>
        private void gridTablas_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == gridTablas.Columns["esAuditada"].Index)
            {
                int id = Convert.ToInt32(gridTablas.Rows[e.RowIndex].Cells["id"].Value);
                string nomTabla = Convert.ToString(gridTablas.Rows[e.RowIndex].Cells["nomTabla"].Value);
                bool estado = Convert.ToBoolean(gridTablas.Rows[e.RowIndex].Cells["esAuditada"].Value);
                bool comun = Convert.ToInt16(gridTablas.Rows[e.RowIndex].Cells["esComun"].Value) > 0;

                AnotarCambio(listaCambiosTablas, id, nomTabla, comun, estado);
            }
        }

        /// <summary>
        /// Edits to other columns, such as the label written into nombreCampo, fail the column test
        /// and are never recorded.
        /// </summary>
        private void gridCampos_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == gridCampos.Columns["esAuditado"].Index)
            {
                int id = Convert.ToInt32(gridCampos.Rows[e.RowIndex].Cells["idCampo"].Value);
                string nomCampo = Convert.ToString(gridCampos.Rows[e.RowIndex].Cells["nomCampo"].Value);
                bool estado = Convert.ToBoolean(gridCampos.Rows[e.RowIndex].Cells["esAuditado"].Value);
                bool comun = Convert.ToInt16(gridCampos.Rows[e.RowIndex].Cells["esCampoComun"].Value) > 0;

                AnotarCambio(listaCambiosCampos, id, nomCampo, comun, estado);
            }
        }

        /// <summary>
        /// Runs each time the field view is rebound, for example when the filter changes, and fills
        /// the unbound nombreCampo column with the label for each table and field pair.
        /// </summary>
        private void gridCampos_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (primeraCargaCampos)
                return;

            foreach (DataGridViewRow fila in gridCampos.Rows)
            {
                string nomTabla = Convert.ToString(fila.Cells["nomTabla2"].Value);
                string nomCampo = Convert.ToString(fila.Cells["nomCampo"].Value);

                fila.Cells["nombreCampo"].Value = Modelo.Gestor.Etiquetas.ObtenerEtiqueta(
                    instancia, numEmpresa, nomTabla, nomCampo, 2);
            }
        }
        #endregion
    }
}
