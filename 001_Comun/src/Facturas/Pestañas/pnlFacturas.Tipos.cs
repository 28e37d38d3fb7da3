/*
 * Declares the private enums and public delegates that this part of the pnlFacturas user control
 * adds; the other parts of the class use them.
 */
using System;
using System.Windows.Forms;

using Controles.IxraLix;

using Comun.Auxiliar;

using Modelo;
using Modelo.Auxiliar;
using Modelo.Entidades;
using Modelo.Factorias;

using Controles.Grid;




namespace Comun.Facturas.Pestañas
{
    public partial class pnlFacturas : UserControl
    {
        #region enums

        /// <summary>
        /// Notas is pinned to 0, so Conceptos is 1 and Cobros is 2, following declaration order.
        /// </summary>
        private enum EPestañas { Notas = 0, Conceptos, Cobros }

        enum EOrigen { Cliente, Oportunidad, Facturacion, PrevCobros, Expediente }

        #endregion
        #region Miembros

        #region Variables

        public delegate void OnActualizarHandler(object sender, EventArgs e);
        public delegate void OnConfiguracionHandler(object sender, EventArgs e);

        #endregion

        #endregion
    }
}
