/*
 * Grid picker over the bank table returned by ServicioBicBancos, listing the entity code, bank
 * name and BIC/SWIFT. Typing in the filter box narrows the rows through the DataTable's default
 * view. Choosing a row stores its BIC/SWIFT in BicSwift for the caller to read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.Seleccion;
using Controles.Grid;

namespace Comun.Facturas.Forms
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Selección del BIC/SWIFT de un banco de la tabla de códigos de entidad (bicbancos).
    /// </summary>
    public class frmSelBicSwift : frmSeleccionRejilla
    {
        private const string COL_BIC = "bicswift";
        private const string COL_BANCO = "banco";
        private const string COL_NRBE = "nrbe";

        private readonly DataTable bancos;

        /// <summary>
        /// BIC/SWIFT elegido; null si no se elige ninguno.
        /// </summary>
        public string BicSwift { get; private set; }

        public frmSelBicSwift(string instancia)
            : base("BIC / SWIFT", 560, 420, true, new List<IColumnaGrid>
            {
                new ColumnaGridTexto("Entidad", COL_NRBE, 60),
                new ColumnaGridTexto("Banco", COL_BANCO, 300),
                new ColumnaGridTexto("BIC/SWIFT", COL_BIC, 120)
            })
        {
            // The table's DefaultView is both the grid's source and what Filtrar narrows, so
            // filtering never reloads from the service.
            bancos = ServicioBicBancos.obtenerListaBicBancos(instancia);
            grid.DataSource = bancos.DefaultView;
        }

        protected override void Filtrar(object sender, EventArgs e)
        {
            // The typed text goes through EscaparLike before it is placed inside the filter
            // expression, and an empty result clears the filter. The same text is matched as a
            // substring against the bank name, the BIC and the entity code.
            string texto = EscaparLike(txtFiltro.Text);
            bancos.DefaultView.RowFilter = string.IsNullOrEmpty(texto) ? "" :
                string.Format("{0} LIKE '%{3}%' OR {1} LIKE '%{3}%' OR {2} LIKE '%{3}%'", COL_BANCO, COL_BIC, COL_NRBE, texto);
        }

        protected override void Elegir(DataGridViewRow fila)
        {
            // The bound item is a DataRowView because the grid shows the table's DefaultView.
            // Convert.ToString turns a DBNull BIC into an empty string rather than null.
            BicSwift = Convert.ToString(((DataRowView)fila.DataBoundItem)[COL_BIC]);
        }
    }
}
