/*
 * Shows in a read-only grid the commission conditions that the commissions service returns for an
 * optional commission type, and lets the caller read the selected condition ids or open an edit
 * dialog for the selected one. CargarDatos(contexto, idComisionTipo) must be called first: it
 * stores the context and type id, builds the columns on the first call only, fills the grid and
 * then sets the started flag. ModificarCondicion reuses the stored context and reloads the grid
 * once the dialog closes.
 */
using Modelo;
using Modelo.Contexto;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Comun.Comisiones.Paneles
{
    public partial class pnlCondicionesTipoOpor : UserControl
    {
        private const string campoClave = "id";

        private ContextoUsu contexto;
        private int? idComisionTipo;
        //Indica si ya se ha iniciado
        private bool iniciado = false;

        /// <summary>
        /// Reads the key of each selected row through its bound DataRowView; with no selection the
        /// list is empty.
        /// </summary>
        public List<int> CondicionesSeleccionadas
        {
            get
            {
                List<int> condiciones = new List<int>();
                foreach (System.Windows.Forms.DataGridViewRow registro in this.gridDatos.SelectedRows)
                {
                    System.Data.DataRow drCondicion = ((System.Data.DataRowView)registro.DataBoundItem).Row;
                    condiciones.Add(Convert.ToInt32(drCondicion[campoClave]));
                }
                // Sorting returns the ids in ascending order whatever the selection order, e.g.
                // rows 7 then 3 give [3, 7].
                condiciones.Sort();
                return condiciones;
            }
        }

        //Constructor
        public pnlCondicionesTipoOpor()
        {
            InitializeComponent();
        }

        public void CargarDatos(ContextoUsu contexto, int? idComisionTipo)
        {
            this.contexto = contexto;
            this.idComisionTipo = idComisionTipo;

            // CrearRejilla returns at once after the first call, so later calls only reload the
            // data.
            CrearRejilla();

            //Cargar los datos de la tabla
            CargarDatos();

            iniciado = true;
        }

        #region Métodos públicos

        public void ModificarCondicion()
        {
            int id = IdSeleccionado();
            // No selection gives -1, and ids below 1 are skipped, so the dialog opens only for a
            // row with a real key.
            if (id < 1) return;

            using (frmModifCondicionOpor formulario = new frmModifCondicionOpor(contexto, id))
            {
                formulario.ShowDialog();
            }

            // Reloads whatever the dialog result, so changes made in it appear in the grid.
            CargarDatos();
        }
        #endregion

        #region Métodos privados

        /// <summary>
        /// Crea las columnas de la rejilla que va a mostrar al usuario
        /// </summary>
        private void CrearRejilla()
        {
            if (iniciado) return;

            List<Controles.Grid.IColumnaGrid> columnas = new List<Controles.Grid.IColumnaGrid>();
            columnas.Add(new Controles.Grid.ColumnaGridTexto(campoClave, campoClave, 10, false));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Campo", "descripcion", 250));
            columnas.Add(new Controles.Grid.ColumnaGridTexto("Comisión", "rango", 100));

            gridDatos.ClaveRegistro = @"Comun\Oportunidades\CondicionesTipoOpor";
            gridDatos.GestionarSeleccionMultiple(Controles.IxraLix.GarraNix.ETipoSeleccion.OnlyOne);
            gridDatos.añadirColumnas(columnas);
            gridDatos.AutoAdjustColumnsWidthToGridWidth = true;
            gridDatos.NombreColumnaPrincipal = "descripcion";
        }

        /// <summary>
        /// Carga los datos de la tabla que se le indica en la rejilla de resultados
        /// </summary>
        private void CargarDatos()
        {
            // A null idComisionTipo is passed to the service as it is.
            DataTable datos = Factorias.Servicios.ServicioComisiones.CondicionesAplicablesComisionOportunidad(contexto, idComisionTipo);

            gridDatos.FiltrarYAsignarDataSource(datos);
        }

        /// <summary>
        /// Devuelve el ID de la fila seleccionada en la rejilla
        /// </summary>
        /// <returns></returns>
        private int IdSeleccionado()
        {
            // Returns -1 when nothing is selected, otherwise the key of the first selected row.
            if (this.gridDatos.SelectedRows.Count < 1) return -1;

            DataRow drFila = ((DataRowView)this.gridDatos.SelectedRows[0].DataBoundItem).Row;
            return Convert.ToInt32(drFila[campoClave]);
        }
        #endregion
    }
}
