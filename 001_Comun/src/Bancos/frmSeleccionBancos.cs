/*
 * Shows the company's banks in a grid, narrows them by the text typed in the filter box, and
 * records the id of the row the user picks. The rows are loaded once into a DataTable whose
 * default view feeds the grid, so filtering only changes the view's RowFilter and never queries
 * again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Controles.Grid;
using Modelo.Contexto;

namespace Comun.Seleccion
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Selección de un banco de la tabla de bancos.
    /// </summary>
    public class frmSeleccionBancos : frmSeleccionRejilla
    {
        private const string COL_ID = "id";
        private const string COL_BANCO = "banco";
        private const string COL_CUENTA = "cuenta";

        private DataTable bancos;

        /// <summary>
        /// Id del banco elegido; 0 si no se elige ninguno.
        /// </summary>
        public int CodBanco { get; private set; }

        public frmSeleccionBancos(ContextoUsu contexto)
            : base("Bancos", 500, 383, true, new List<IColumnaGrid>
            {
                new ColumnaGridTexto("Id", COL_ID, 50, false),
                new ColumnaGridTexto("Banco", COL_BANCO, 250),
                new ColumnaGridTexto("Cuenta", COL_CUENTA, 200)
            })
        {
            bancos = ServicioBancos.obtenerListaBancos(((ContextoCom)contexto).instancia, contexto.numEmpresa);
            grid.DataSource = bancos.DefaultView;
        }

        protected override void Filtrar(object sender, EventArgs e)
        {
            string texto = EscaparLike(txtFiltro.Text);
            // An empty filter clears RowFilter. Otherwise the text from EscaparLike is matched
            // anywhere in either column; for example, "Norte" gives banco LIKE '%Norte%' OR cuenta
            // LIKE '%Norte%'.
            bancos.DefaultView.RowFilter = string.IsNullOrEmpty(texto) ? "" :
                string.Format("{0} LIKE '%{2}%' OR {1} LIKE '%{2}%'", COL_BANCO, COL_CUENTA, texto);
        }

        protected override void Elegir(DataGridViewRow fila)
        {
            // Each row is bound to a DataRowView of the filtered view, so the id is read from the
            // bound row rather than from a grid cell.
            CodBanco = Convert.ToInt32(((DataRowView)fila.DataBoundItem)[COL_ID]);
        }
    }
}
