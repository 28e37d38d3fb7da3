/*
 * Lists the predefined actions linked to one predefined opportunity code and lets the user add or
 * remove links. Inicializar stores the code and builds the grid. The overridden hooks CargarDatos,
 * Altas and EliminarElemento then read, add and remove links through ServicioProductos using that
 * stored code.
 */
using System.Collections.Generic;
using System.Data;
using Comun.Auxiliar;
using Controles.Grid;

namespace Comun.Oportunidades.Formularios
{
    /// <summary>
    /// Actuaciones predefinidas (trabajos) vinculadas a una oportunidad predefinida (BonosOporPredefActu).
    /// </summary>
    public class pnlActuacionesVinculadas : MNElementList
    {
        public pnlActuacionesVinculadas()
        {
            // Filters, attachments and modification are switched off for this list.
            this.MostrarFiltros = EMostrarFiltros.Nunca;
            this.VerAdjuntos = false;
            this.PermiteModificar = false;
        }

        /// <summary>
        /// Sin oportunidad predefinida (null) la lista queda vacía y no se pueden añadir trabajos.
        /// </summary>
        public void Inicializar(int? icodproducto)
        {
            // A null code becomes -1. CargarDatos and Altas treat any code of zero or less as
            // none: the list is empty and adding does nothing.
            this._codigo = icodproducto ?? -1;
            // PK_UNO names icodactu as the key column, the same column EliminarElemento reads from
            // the selected row.
            this.PK_UNO = "icodactu";
            this.CrearRejilla(this.CrearColumnas(), "Comun\\Oportunidades\\actuacionesVinculadas", "Descripción");
        }

        protected override DataTable CargarDatos()
        {
            if (this._codigo <= 0)
                return new DataTable();
            return Modelo.Factorias.Servicios.ServicioProductos.obtenerActuacionesVinculadas(this._instancia, this._numEmpresa, this._codigo);
        }

        protected override void Altas()
        {
            if (this._codigo <= 0)
                return;

            using (frmActuacionesPredefinidas frm = new frmActuacionesPredefinidas(Comun.AppContext.AppContext.ContextoUsu))
            {
                // The link is created only when the dialog returns OK with a chosen action, and
                // the grid is then reloaded to show it.
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK && frm.CodigoActuacionSeleccionada != null)
                {
                    Modelo.Factorias.Servicios.ServicioProductos.CrearActuacionVinculada(this._instancia, this._numEmpresa, this._codigo, frm.CodigoActuacionSeleccionada.Value);
                    this.CargarTabla(true);
                }
            }
        }

        protected override void EliminarElemento()
        {
            // With no row selected the default -1 comes back and nothing is deleted.
            int icodactu = this.getElementoGrid<int>("icodactu", -1);
            if (icodactu > 0)
                Modelo.Factorias.Servicios.ServicioProductos.EliminarActuacionVinculada(this._instancia, this._numEmpresa, this._codigo, icodactu);
        }

        private List<IColumnaGrid> CrearColumnas()
        {
            List<IColumnaGrid> res = new List<IColumnaGrid>();
            res.Add(new ColumnaGridTexto("", "icodactu", 5, false));
            res.Add(new ColumnaGridTexto("Descripción", "descripcion", 40));
            res.Add(new ColumnaGridTexto("Tipo", "tipo", 20));
            return res;
        }
    }
}
