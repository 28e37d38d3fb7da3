/*
 * Lists the ledger accounts of one financial year whose numbers fall between two prefixes, using
 * the grid that frmSeleccionRejilla provides, and filters them as the user types. The constructor
 * loads the DataTable once and binds its DefaultView. Filtrar therefore only changes RowFilter on
 * that view. Elegir copies the number of the chosen row into CuentaSeleccionada. With
 * mantenerPrefijo the filter box starts with the lower prefix, and the user cannot edit it down
 * past that prefix.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Controles.Grid;
using Modelo.Entidades;

namespace Comun.Seleccion
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Selección de una cuenta contable del ejercicio entre los prefijos indicados.
    /// </summary>
    public class frmSeleccionCuenta : frmSeleccionRejilla
    {
        /// <summary>
        /// These names must match both the columns of the table from ObtenerCuentasContable and the
        /// grid columns built in the constructor.
        /// </summary>
        private const string COL_NUMERO = "numcta";
        private const string COL_DESCRIPCION = "descripcion";

        private readonly string prefijoMenor;
        private readonly bool mantenerPrefijo;
        private DataTable cuentas;

        /// <summary>
        /// Número de la cuenta elegida; null si no se elige ninguna.
        /// </summary>
        public string CuentaSeleccionada { get; private set; }

        public frmSeleccionCuenta(string instancia, int numEmpresa, int ejercicio, string prefijoMenor, string prefijoMayor, clientes cli, bool mantenerPrefijo)
            : base(cli != null && !string.IsNullOrEmpty(cli.snombrecli) ? "Cuenta Contable - " + cli.snombrecli : "Cuenta Contable", 460, 383, true, new List<IColumnaGrid>
            {
                new ColumnaGridTexto("Núm. Cuenta", COL_NUMERO, 110),
                new ColumnaGridTexto("Descripción", COL_DESCRIPCION, 300)
            })
        {
            // A null prefix becomes "", and since every text starts with "", the prefix check in
            // Filtrar then never fires.
            this.prefijoMenor = prefijoMenor ?? "";
            this.mantenerPrefijo = mantenerPrefijo;

            // The query gets the prefix as passed, which may be null, not the normalised field.
            cuentas = ServicioContabilidad.ObtenerCuentasContable(instancia, numEmpresa, ejercicio, false, prefijoMenor, prefijoMayor);
            grid.DataSource = cuentas.DefaultView;

            txtFiltro.Text = mantenerPrefijo ? this.prefijoMenor : "";
            // The cursor goes after the prefix so that typing adds to it.
            txtFiltro.SelectionStart = txtFiltro.Text.Length;
        }

        protected override void Filtrar(object sender, EventArgs e)
        {
            // With mantenerPrefijo the filter cannot drop the prefix.
            if (mantenerPrefijo && !txtFiltro.Text.StartsWith(prefijoMenor))
            {
                // For example, with prefix "43", deleting down to "4" puts "43" back and skips
                // filtering.
                txtFiltro.Text = prefijoMenor;
                txtFiltro.SelectionStart = txtFiltro.Text.Length;
                return;
            }
            // The escaped text fills both patterns: "430" keeps rows whose number starts with 430
            // or whose description contains 430.
            string texto = EscaparLike(txtFiltro.Text);
            cuentas.DefaultView.RowFilter = string.IsNullOrEmpty(texto) ? "" :
                string.Format("{0} LIKE '{2}%' OR {1} LIKE '%{2}%'", COL_NUMERO, COL_DESCRIPCION, texto);
        }

        protected override void Elegir(DataGridViewRow fila)
        {
            // Convert.ToString turns a DBNull cell into an empty string rather than null.
            CuentaSeleccionada = Convert.ToString(fila.Cells[COL_NUMERO].Value);
        }
    }
}
