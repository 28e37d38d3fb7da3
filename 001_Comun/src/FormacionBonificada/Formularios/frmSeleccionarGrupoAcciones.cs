/*
 * Shows a company's action groups from the bonified training service in a two-column grid. Elegir
 * takes the chosen row and keeps its "grupo" value in grupoAcciones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.Seleccion;
using Controles.Grid;

namespace Comun.FormacionBonificada
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Selección de el grupo de acciones de la acción formativa. grupoAcciones queda con el elegido si se acepta.
    /// </summary>
    public class frmSeleccionarGrupoAcciones : frmSeleccionRejilla
    {
        public string grupoAcciones { get; private set; }

        public frmSeleccionarGrupoAcciones(string instancia, int numEmpresa)
            : base("Grupos de acciones", 584, 401, false, new List<IColumnaGrid>
            {
                new ColumnaGridTexto("Código", "codigo", 90),
                new ColumnaGridTexto("Grupo de acciones", "grupo", 400)
            })
        {
            // The columns bind to "codigo" and "grupo", so the returned data must have both names.
            grid.DataSource = ServicioFormacionBonificada.obtenerGrupoAcciones(instancia, numEmpresa);
        }

        protected override void Elegir(DataGridViewRow fila)
        {
            // The cast needs DataRowView rows, as from a DataTable. A DBNull grupo becomes an
            // empty string.
            grupoAcciones = Convert.ToString(((DataRowView)fila.DataBoundItem)["grupo"]);
        }
    }
}
