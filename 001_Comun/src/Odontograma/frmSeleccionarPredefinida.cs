/*
 * Shows the predefined treatments, priced for the session's patient, in a filterable grid, and
 * loads the full predefined treatment once one is chosen. The table is loaded once in the
 * constructor, and Filtrar only changes its view's RowFilter. Elegir reads the row's id and
 * fetches the entity again with the same patient id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.Odontograma.Auxiliar;
using Comun.Seleccion;
using Controles.Grid;
using Modelo.Contexto;
using Modelo.Entidades;

namespace Comun.Odontograma
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Elección de un tratamiento predefinido, con el precio de la tarifa del paciente de la sesión.
    /// </summary>
    public class frmSeleccionarPredefinida : frmSeleccionRejilla
    {
        private const string COL_ID = "id";
        private const string COL_REFERENCIA = "referencia";
        private const string COL_DESCRIPCION = "descripcion";

        private readonly ContextoUsu contexto;
        private readonly int idPaciente;
        /// <summary>
        /// Loaded once; filtering narrows its DefaultView and never reloads it.
        /// </summary>
        private readonly DataTable datos;

        public predodont Predefinida { get; private set; }

        public frmSeleccionarPredefinida(ContextoUsu contexto, SesionOdontograma sesion)
            : base("Tratamientos predefinidos", 620, 420, true, new List<IColumnaGrid>
            {
                new ColumnaGridTexto("Id", COL_ID, 40, false),
                new ColumnaGridTexto("Referencia", COL_REFERENCIA, 90),
                new ColumnaGridTexto("Descripción", COL_DESCRIPCION, 380),
                new ColumnaGridMoneda("Importe", "importefinal", 90)
            })
        {
            this.contexto = contexto;
            idPaciente = sesion.IdPaciente;
            datos = ServicioOdontogramas.obtenerPredefinidas(contexto.instancia, contexto.numEmpresa, idPaciente);
            grid.DataSource = datos.DefaultView;
        }

        protected override void Filtrar(object sender, EventArgs e)
        {
            string texto = EscaparLike(txtFiltro.Text);
            // Empty text clears the filter; otherwise the escaped text "cor" gives "referencia
            // LIKE '%cor%' OR descripcion LIKE '%cor%'", which matches anywhere in either column.
            datos.DefaultView.RowFilter = string.IsNullOrEmpty(texto) ? "" :
                string.Format("{0} LIKE '%{2}%' OR {1} LIKE '%{2}%'", COL_REFERENCIA, COL_DESCRIPCION, texto);
        }

        protected override void Elegir(DataGridViewRow fila)
        {
            int id = Convert.ToInt32(((DataRowView)fila.DataBoundItem)[COL_ID]);
            // Fetched with idPaciente, so the price is worked out for the same patient as in the
            // listing.
            Predefinida = ServicioOdontogramas.buscarPredefinida(contexto.instancia, contexto.numEmpresa, id, idPaciente);
        }
    }
}
