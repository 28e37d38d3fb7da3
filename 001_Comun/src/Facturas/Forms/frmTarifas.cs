/*
 * Grid of tariffs from ServicioHistorial that doubles as a picker. With seleccion false the
 * Aceptar button is hidden and the list serves for viewing. With seleccion true, choosing a row
 * copies its id and name into IdTarifaSeleccionada and NombreTarifaSeleccionada. The filter box
 * narrows the rows by tariff name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.Seleccion;
using Controles.Grid;
using Modelo.Contexto;

namespace Comun.Facturas.Forms
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Lista de tarifas; con seleccion, Aceptar elige la marcada.
    /// </summary>
    public class frmTarifas : frmSeleccionRejilla
    {
        private const string COL_ID = "idTarifa";
        private const string COL_NOMBRE = "nombre";

        private readonly DataTable tarifas;

        public int IdTarifaSeleccionada { get; private set; }
        public string NombreTarifaSeleccionada { get; private set; }

        public frmTarifas(ContextoUsu contexto, bool seleccion)
            : base("Tarifas", 420, 380, true, new List<IColumnaGrid>
            {
                new ColumnaGridTexto("Id", COL_ID, 50, false),
                new ColumnaGridTexto("Tarifa", COL_NOMBRE, 360)
            })
        {
            // In this class, the visibility of Aceptar is the only thing that seleccion changes.
            btnAceptar.Visible = seleccion;
            tarifas = ServicioHistorial.ObtenerTarifas(contexto.instancia, contexto.numEmpresa);
            grid.DataSource = tarifas.DefaultView;
        }

        protected override void Filtrar(object sender, EventArgs e)
        {
            string texto = EscaparLike(txtFiltro.Text);
            // Only the name column is matched, as a substring of the escaped text; an empty filter
            // shows every tariff again.
            tarifas.DefaultView.RowFilter = string.IsNullOrEmpty(texto) ? "" : string.Format("{0} LIKE '%{1}%'", COL_NOMBRE, texto);
        }

        protected override void Elegir(DataGridViewRow fila)
        {
            DataRowView tarifa = (DataRowView)fila.DataBoundItem;
            // Convert.ToInt32 throws when idTarifa is DBNull, so every listed tariff must carry an
            // id.
            IdTarifaSeleccionada = Convert.ToInt32(tarifa[COL_ID]);
            NombreTarifaSeleccionada = Convert.ToString(tarifa[COL_NOMBRE]);
        }
    }
}
