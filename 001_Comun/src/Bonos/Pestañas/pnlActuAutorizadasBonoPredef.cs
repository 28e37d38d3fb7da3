/*
 * A user-control tab that lists the actuaciones authorised for one predefined bono in a grid. The
 * user can add actuaciones through a selection dialog, delete the selected row, and edit a
 * sessions cell ("unidades"). inicializar must run before cargarDatos or any button, because every
 * service call reads contexto and bonoPredef. Adds and deletes are saved through ServicioBonos,
 * then the grid reloads and, for TipoBono 0, the sessions are recalculated. A unit edit is saved
 * once the edit has finished and may raise recalcularSesiones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Servicios.ServicioHistorial;
using static Controles.AuxGrids;

namespace Comun.Bonos.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlActuAutorizadasBonoPredef : UserControl
    {
        private ContextoUsu contexto { get; set; }
        /// <summary>
        /// The cast means a ContextoUsu that is not a ContextoCom throws here, and each of these
        /// read-through properties throws while contexto is still null.
        /// </summary>
        private string instancia { get { return ((ContextoCom)contexto).instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Operador operador { get { return contexto.operador; } }
        private config configuracion { get { return contexto.configuracion; } }
        private bonopredef bonoPredef { get; set; }

        /// <summary>
        /// Ensures crearRejilla adds the columns only once.
        /// </summary>
        private bool rejillaInicializada = false;
        /// <summary>
        /// Only altas sets this, to the id returned by the last save, so cargarDatos(true) can
        /// reselect that row; 0 means nothing to reselect.
        /// </summary>
        private int idSeleccionado = 0;
        #region Propiedades
        private string campoClave { get; set; } = "id";
        #endregion Propiedades

        #region Eventos
        /// <summary>
        /// Raised from actualizarUnidades with the session count returned by the service, or 0.
        /// </summary>
        public event recalcularSesionesHandler recalcularSesiones;
        public delegate void recalcularSesionesHandler(object sender, int sesiones);
        #endregion Eventos

        #region Constructores
        public pnlActuAutorizadasBonoPredef()
        {
            InitializeComponent();
        }
        #endregion Constructores

        #region Métodos
        public void inicializar(ContextoUsu contexto, bonopredef bonoPredef, EventHandler actualizarUnidades)
        {
            this.contexto = contexto;
            this.bonoPredef = bonoPredef;
            // The caller's handler is added after the ones wired in InitializeComponent, alongside
            // altas and bajas.
            btnAltas.Click += actualizarUnidades;
            btnBajas.Click += actualizarUnidades;
            // The units column is shown only for TipoBono 0.
            crearRejilla((this.bonoPredef.TipoBono == 0));
        }

        public void cargarDatos(bool mantenerFilaSeleccionada = false)
        {
            // Replacing the DataSource drops the current selection, hence the optional reselect by
            // key.
            gridActuAutorizadas.DataSource = ServicioBonos.obtenerActuaAutorizadasBonoPredefinidos(instancia, numEmpresa, bonoPredef.id);
            if (mantenerFilaSeleccionada && idSeleccionado > 0)
                gridActuAutorizadas.SeleccionarFila(campoClave, idSeleccionado);
        }

        private void crearRejilla(bool crearUnidades)
        {
            if (rejillaInicializada) return;

            gridActuAutorizadas.ClaveRegistro = "Comun\\bonos\\gridActuAutorizadasBonosPredef";

            // The designer marks the grid read-only; this lets the units cell be edited.
            gridActuAutorizadas.ReadOnly = false;
            var listaColumnas = new List<Controles.Grid.IColumnaGrid>();
            // Key column whose name, campoClave, is used to read row ids and to reselect rows.
            listaColumnas.Add(new Controles.Grid.ColumnaGridNumero("", campoClave, 100, false));
            listaColumnas.Add(new Controles.Grid.ColumnaGridTexto("Tipo Actuación", "tipo", 100));
            listaColumnas.Add(new Controles.Grid.ColumnaGridTexto("Descripción", "descripcion", 200));
            gridActuAutorizadas.añadirColumnas(listaColumnas);
            // getIdActuacionAutorizada, tieneUnidadesEnRegilla and visualizarColumnaUnidades look
            // this column up by the name "unidades".
            crearColumnaNumeroEntero(gridActuAutorizadas, "Sesiones", "unidades", "100", true);

            visualizarColumnaUnidades(crearUnidades);
            rejillaInicializada = true;
        }
        
        private void altas()
        {
            var frm = new frmActuacionesPredefinidas(contexto, default(int?), false, true, true, tipoLista: TipoListaActuaciones.Todas);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                var listaActuaciones = frm.obtenerActuacionesSeleccionadas();
                // Each selection is saved separately; if three are picked, idSeleccionado ends as
                // the id of the third, and an empty selection leaves it unchanged.
                foreach (var actu in listaActuaciones)
                {
                    idSeleccionado = ServicioBonos.guardarActuaAutorizadasBonoPredefinido(instancia, numEmpresa, bonoPredef.id, actu.indice, actu.Orden, actu.descripcion);
                }
                cargarDatos(true);

                // Unlike a unit edit, this path does not raise recalcularSesiones.
                actualizarSesiones();
            }            
        }


        private void bajas()
        {
            if (gridActuAutorizadas.SelectedRows.Count == 0) return;
            if (MessageBox.Show("¿Desea borrar la actuación autorizada seleccionada?", "Atención",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

            ServicioBonos.eliminarActuaAutorizadaBonoPredefinido(instancia, numEmpresa, getIdActuacionAutorizada());
            // No reselect, since the selected row was just deleted.
            cargarDatos();

            actualizarSesiones();
        }

        private void actualizarSesiones()
        {
            // Sessions are recalculated only for TipoBono 0 and only when the service reports
            // stored units; otherwise they are left as they are.
            if (bonoPredef.TipoBono == 0 && ServicioBonos.tieneUnidadesBonoPredefinidoAutorizados(instancia, numEmpresa, bonoPredef.id))
                ServicioBonos.actualizarSesionesBonosPredefinidos(instancia, numEmpresa, bonoPredef.id);
        }


        private int getIdActuacionAutorizada()
        {
            if (gridActuAutorizadas.SelectedRows.Count == 0) return -1;
            return Convert.ToInt32(gridActuAutorizadas.SelectedRows[0].Cells[campoClave].Value);
        }
        #endregion Métodos

        #region Eventos
        private void btnAltas_Click(object sender, EventArgs e)
        {
            altas();
        }

        private void btnBajas_Click(object sender, EventArgs e)
        {
            bajas();
        }

        private void gridActuAutorizadas_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            object val = (sender as GarraNix).Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            // A typed 0 becomes DBNull, so actualizarUnidades reads "" and saves null rather than
            // zero units.
            if (val != System.DBNull.Value && Convert.ToInt32(val) == 0)
                (sender as GarraNix).Rows[e.RowIndex].Cells[e.ColumnIndex].Value = System.DBNull.Value;
            // BeginInvoke defers the save until the edit has finished, using the row and column
            // captured here.
            BeginInvoke((MethodInvoker)delegate {
                actualizarUnidades(e.RowIndex, e.ColumnIndex);
            });
        }


        private void actualizarUnidades(int row, int column)
        {
            // The row may be gone by the time the deferred call runs.
            if (row >= gridActuAutorizadas.Rows.Count) return;
            string unidades = gridActuAutorizadas.Rows[row].Cells[column].Value.ToString();
            // A direct cast, so the key cell must hold a boxed int.
            int id = (int)gridActuAutorizadas.Rows[row].Cells[campoClave].Value;
            ServicioBonos.actualizarUnidadesActuaAutorizadaBonosPredefinidos(
                instancia,
                numEmpresa,
                id,
                string.IsNullOrEmpty(unidades) ? (int?)null : Convert.ToInt32(unidades));

            if (bonoPredef.TipoBono == 0)
            {
                int sesiones = 0;
                if (ServicioBonos.tieneUnidadesBonoPredefinidoAutorizados(instancia, numEmpresa, bonoPredef.id))
                    sesiones = ServicioBonos.actualizarSesionesBonosPredefinidos(instancia, numEmpresa, bonoPredef.id);

                // The event fires only if some row still shows units; sesiones stays 0 when the
                // service reports none.
                if (tieneUnidadesEnRegilla())
                    recalcularSesiones?.Invoke(this, sesiones);
            }
            
        }

        private bool tieneUnidadesEnRegilla()
        {
            foreach (DataGridViewRow row in gridActuAutorizadas.Rows)
            {
                // DBNull cells give an empty string here, so they count as no units.
                if (!string.IsNullOrEmpty(row.Cells["unidades"].Value.ToString())) return true;
            }
            return false;
        }


        #endregion Eventos

        public void visualizarColumnaUnidades(bool visualizar)
        {
            DataGridViewColumn col = gridActuAutorizadas.Columns["unidades"];
            // Nothing happens if the column does not exist yet, for example before crearRejilla.
            if (col == null) return;

            if (visualizar) hacerVisible(col);
            else hacerInvisible(col);
        }
    }
}
