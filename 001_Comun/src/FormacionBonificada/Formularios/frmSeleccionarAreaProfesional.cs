/*
 * Lists in a two-column grid the professional areas that ServicioFormacionBonificada returns for
 * an instance and company number, and keeps the area text of the row handed to Elegir in
 * areaProfesional.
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
    /// Selección de el área profesional de la acción formativa. areaProfesional queda con el elegido si se acepta.
    /// </summary>
    public class frmSeleccionarAreaProfesional : frmSeleccionRejilla
    {
        public string areaProfesional { get; private set; }

        public frmSeleccionarAreaProfesional(string instancia, int numEmpresa)
            : base("Áreas profesionales", 584, 401, false, new List<IColumnaGrid>
            {
                new ColumnaGridTexto("Código", "codigo", 90),
                new ColumnaGridTexto("Área profesional", "areaprofesional", 400)
            })
        {
            grid.DataSource = ServicioFormacionBonificada.obtenerAreaProfesional(instancia, numEmpresa);
        }

        protected override void Elegir(DataGridViewRow fila)
        {
            // The cast needs rows bound from a DataTable or DataView; a DBNull area becomes an
            // empty string through Convert.ToString.
            areaProfesional = Convert.ToString(((DataRowView)fila.DataBoundItem)["areaprofesional"]);
        }
    }
}
