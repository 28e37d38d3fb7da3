/*
 * Shows a checklist of classrooms in a grid and reports which ones the user ticked. The
 * constructor stores the incoming selection and calls CargarDatos. On first use, CargarDatos
 * builds the columns, loads the classroom values, adds the int column mnsel and a leading SIN_AULA
 * row, then moves the ticked rows to the top with MarcarAulasSeleccionadas. Ticking a cell
 * rebuilds the selection from the table through ListaAulas and reorders the rows again. The arrow
 * buttons move rows and rebind through CargarDatos, passed as a callback.
 */
using DevExpress.Utils;
using Modelo.Configuracion;
using Modelo.Servicios.ServicioHistorial;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Controles.Auxiliar;
using Controles.Grid;
using Controles.IxraLix;

namespace Comun.Agenda.Forms
{
    using static Modelo.Factorias.Servicios;
    public partial class frmAulas : LorreVik
    {
        private DataTable _datos;

        public DataTable Datos { get { return _datos; } }
        /// <summary>
        /// Aulas seleccionadas
        /// </summary>
        private List<string> _aulasSeleccionadas;

        /// <summary>
        /// Reads the ticked rows in their current table order, so the caller gets the order the
        /// user arranged; rows whose mnsel is null or DBNull count as unticked.
        /// </summary>
        public List<string> ListaAulas
        {
            get
            {
                var lista = new List<string>();
                foreach (DataRow row in _datos.Rows)
                {
                    var oSel = row["mnsel"];

                    if (oSel == null || oSel is DBNull || Convert.ToInt32(oSel) != 1) continue;

                    lista.Add(row.Field<string>("valor"));
                }
                return lista;
            }
        }

        /// <summary>
        /// Set by CrearRejilla, so later CargarDatos calls, such as the move-button callbacks, only
        /// rebind _datos instead of reloading it and adding mnsel twice.
        /// </summary>
        private bool _rejillaInicializada = false;

        public frmAulas(List<string> aulasSeleccionadas)
        {
            InitializeComponent();
            this.Text = EtiquetasIni.EtiqAula(true);

            _aulasSeleccionadas = aulasSeleccionadas;

            if (AppContext.AppContext.BotoneraArriba)
            {
                Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior(pnlPrincipal, new System.Windows.Forms.Control[] { this.btnAceptar, this.btnCancelar }, null, false, null, pnlBotones);
            }

            CargarDatos();
        }

        private void MarcarAulasSeleccionadas()
        {
            if (_aulasSeleccionadas != null)
            {
                for (int i = 0; i <= _aulasSeleccionadas.Count - 1; i++)
                {
                    foreach (DataRow fila in _datos.Rows)
                    {
                        var oValor = fila["valor"];
                        if (oValor != null && !(oValor is DBNull) && (string)oValor == _aulasSeleccionadas[i])
                        {
                            fila["mnsel"] = true;
                            // The row is copied, removed and reinserted at index i, so selected
                            // classrooms end up first, in list order; the break stops the loop
                            // over the now changed Rows. Example: selecting B then A over rows
                            // SIN_AULA, A, B, C gives B, A, SIN_AULA, C.
                            DataRow otroTipoTarea = _datos.NewRow();
                            otroTipoTarea.ItemArray = fila.ItemArray;
                            _datos.Rows.Remove(fila);
                            _datos.Rows.InsertAt(otroTipoTarea, i);
                            break;
                        }
                    }
                }
            }
        }

        private void CargarDatos()
        {
            if (!_rejillaInicializada)
            {
                CrearRejilla();
                _datos = ServicioComun.obtenerDatosComboValores(AppContext.AppContext.instancia, "segexp", "aula", false, false);
                _datos.Columns.Add("mnsel", typeof(int));

                //Tiene que ponerse siempre en la parte de encima 
                DataRow da = _datos.NewRow();
                da["valor"] = ServicioHistorial.SIN_AULA;

                _datos.Rows.InsertAt(da, 0);

                MarcarAulasSeleccionadas();
            }

            this.dgvAulas.DataSource = _datos;
        }

        private void CrearRejilla()
        {
            var columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridCheckBox("Selecc", "mnsel", 20, true, true, true, true, false, false, false));
            columnas.Add(new ColumnaGridTexto(EtiquetasIni.EtiqAula(false), "valor", 340, true));

            this.dgvAulas.añadirColumnas(columnas);

            this.dgvAulas.AutoAdjustColumnsWidthToGridWidth = false;

            _rejillaInicializada = true;
        }

        private void btnBajar_Click(object sender, EventArgs e)
        {
            dgvAulas.MoverFila(false, _datos, "valor", CargarDatos);
        }

        private void btnSubir_Click(object sender, EventArgs e)
        {
            dgvAulas.MoverFila(true, _datos, "valor", CargarDatos);
        }

        private void dgvAulas_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (_datos != null && e.RowIndex != -1 && this.dgvAulas.Columns.Contains("mnsel") && e.ColumnIndex == this.dgvAulas.Columns["mnsel"].Index)
            {
                _aulasSeleccionadas = ListaAulas;
                // The edited row's value is kept before reordering because the row moves, and
                // SeleccionarFila finds it again by that value.
                string valor = this.dgvAulas.Rows[e.RowIndex].Cells["valor"].Value.ToString();
                MarcarAulasSeleccionadas();
                dgvAulas.SeleccionarFila("valor", valor);
            }
        }
    }
}
