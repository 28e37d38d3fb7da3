using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.Seleccion;
using Controles.Grid;

namespace Comun.CuentaBanco
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Selección de una de las cuentas bancarias de una ficha.
    /// </summary>
    public class frmSeleccionarCuentaBanco : frmSeleccionRejilla
    {
        /// <summary>
        /// Línea de la cuenta elegida; -1 si no se elige ninguna.
        /// </summary>
        public int LineaSeleccionada { get; private set; } = -1;

        public frmSeleccionarCuentaBanco(string instancia, int numEmpresa, int icodcli)
            : base("Cuentas bancarias", 540, 277, false, new List<IColumnaGrid>
            {
                new ColumnaGridTexto("", "linea", 50, false),
                new ColumnaGridTexto("Cuenta", "CuentaBanco", 180),
                new ColumnaGridTexto("IBAN", "IBAN", 220),
                new ColumnaGridTexto("BIC/SWIFT", "BicSwift", 100)
            })
        {
            grid.DataSource = ServicioClientes.obtenerBancos(instancia, numEmpresa, icodcli);
        }

        protected override void Elegir(DataGridViewRow fila)
        {
            LineaSeleccionada = Convert.ToInt32(((DataRowView)fila.DataBoundItem)["linea"]);
        }
    }
}
