/*
 * Declares the nested types of pnlConceptos: the public ETipo enum with five explicitly numbered
 * kinds, three event handler delegate signatures, and the private TipoSaldo enum, where each
 * balance kind carries a Spanish Description label.
 */
using Comun.Correo;
using Comun.Facturas;
using Comun.Facturas.Clases;
using Comun.Facturas.Pestañas;
using Controles.Grid;
using Controles.IxraLix;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using Modelo;
using Modelo.Entidades;
using Modelo.Servicios;
using Modelo.Servicios.ServicioFacturacion;
using System;
using System.ComponentModel;

using System.Windows.Forms;
namespace Comun.Facturas.Pestañas
{
    public partial class pnlConceptos : Controles.IxraLix.MNUserControl
    {
        /// <summary>
        /// Each member has an explicit value from 0 to 4, so stored or compared numbers stay the
        /// same if members are reordered.
        /// </summary>
        public enum ETipo
        {
            Emitidas = 0,
            Recibidas = 1,
            Prevcobros = 2,
            Pendiente = 3,
            Saldos = 4
        }

        public delegate void OnActualizarHandler(object sender, EventArgs e);

        public delegate void OnConfiguracionHandler(object sender, EventArgs e);

        /// <summary>
        /// Unlike the other two handlers, this one passes a ClaseCuenta instead of EventArgs.
        /// </summary>
        public delegate void OnFacturadoHandler(object sender, ClaseCuenta cc);

        /// <summary>
        /// Being private, only pnlConceptos code can use it; each label can be read back through
        /// System.ComponentModel's DescriptionAttribute.
        /// </summary>
        private enum TipoSaldo
        {
            [Description("Saldo Total")]
            GeneralConPendiente = 0,
            [Description("Saldo Facturado")]
            Facturado = 1,
            [Description("Saldo no Facturado")]
            NoFacturado = 2,
            [Description("Saldo Provisiones, Suplidos y Facturado")]
            ProvSupFacturado = 3,
            [Description("Saldo Provisiones")]
            Provisiones = 4,
            [Description("Saldo Suplidos")]
            Suplidos = 5,
            [Description("Saldo Provisiones y Suplidos")]
            ProvisionesSuplidos = 6,
            [Description("Saldo Cobros Cliente")]
            Cobros = 7,
            [Description("Saldo Previas")]
            Previas = 8,
            [Description("Saldo Cliente")]
            Previas_Cliente = 9,
            [Description("Saldo Contrario")]
            Previas_Contrario = 10
        }
    }
}
