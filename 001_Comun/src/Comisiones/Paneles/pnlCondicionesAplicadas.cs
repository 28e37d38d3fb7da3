/*
 * Shows the conditions linked to one commission type in a read-only grid, and lets the user add
 * and remove them. CargarDatos stores the context and type id, and the data load, the add and the
 * delete all reuse them. It builds the grid columns only on the first call and forces a reload.
 * Additions go through a selection dialog and deletions use the selected row's id; both reload the
 * grid afterwards.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.Auxiliar;
using Controles.Grid;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.Entidades.Generic.UsuX;


namespace Comun.Comisiones.Paneles
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlCondicionesAplicadas : MNElementList
    {
        /// <summary>
        /// Key column name, used for the hidden grid column and for reading or reselecting the
        /// current row.
        /// </summary>
        const string campoClave = "id";

        private ContextoUsu contexto;
        private int idComisionTipo;
        /// <summary>
        /// Set after the first CargarDatos, so later calls reload the rows without building the
        /// columns again.
        /// </summary>
        private bool iniciado;
              
        public pnlCondicionesAplicadas()
        {
            InitializeComponent();
            HabilitarEdicion = false;
            MostrarFiltros = EMostrarFiltros.Nunca;
            MostrarBotonModificar = false;
            MostrarBotonesAsociar = false;
            _ignorarValidacionPKs = true;
        }
        
        public void CargarDatos(ContextoUsu contexto, int idComisionTipo)
        {
            this.contexto = contexto;
            this.idComisionTipo = idComisionTipo;
            
            CrearRejilla();
            CargarTabla(true);

            iniciado = true;
        }

        private void CrearRejilla()
        {
            if (iniciado) return;
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();
            columnas.Add(new ColumnaGridTexto("", campoClave, 10, false));
            columnas.Add(new ColumnaGridTexto("Campo", "descripcion", 300));

            CrearRejilla(columnas, "Comun\\Oportunidades\\ComisionesAplicadas", "descripcion");
        }
        protected override DataTable CargarDatos()
        {
            return  ServicioComisiones.ObtenerCondicionesComisionTipoOpor(contexto, idComisionTipo);
        }

        private void CargarTabla(bool forzarRecarga = false, bool mantenerSeleccion = false)
        {
            // Read before the reload, because the reload replaces the rows and with them the
            // current selection.
            int idSeleccionado = IdSeleccionado();
            try
            {
                // GridRefreshing stays true only during the base load; the finally block clears it
                // even if the load throws.
                GridRefreshing = true;
                base.CargarTabla(forzarRecarga);
            }
            finally
            {
                GridRefreshing = false;
            }

            // -1 is the fallback that IdSeleccionado passes to getElementoGrid, and here it means
            // no row was selected.
            if (mantenerSeleccion && idSeleccionado != -1)
                SetFilaSeleccionada(campoClave, idSeleccionado);
        }

        private int IdSeleccionado()
        {
            return getElementoGrid(campoClave, -1);
        }

        protected override void Altas()
        {
            using (frmCondicionesTipoOpor frm = new frmCondicionesTipoOpor(contexto, idComisionTipo))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // Nothing is written or reloaded when the dialog is cancelled or returns an
                    // empty list.
                    List<int> condiciones = frm.CondicionesSeleccionadas;
                    if (condiciones.Count > 0)
                    {
                        comisionCondicionesTipoOpor condicion = new comisionCondicionesTipoOpor();
                        condicion.idComisionTipo = idComisionTipo;
                        // One record is written per selected condition id, reusing the same entity
                        // instance with only idCondicion changing between calls.
                        foreach (int idCondicion in condiciones)
                        {
                            condicion.idCondicion = idCondicion;
                            ServicioComisiones.CrearCondicionComisionTipoOpor(contexto, condicion);
                        }
                        CargarTabla(true);
                    }
                }
            }
        }

        protected override void EliminarElemento()
        {
            int id = IdSeleccionado();
            ServicioComisiones.BorrarCondicionComisionTipoOpor(contexto, id);
            CargarTabla(true);
        }

        protected override void ModificarElemento()
        {
        }
    }
}
