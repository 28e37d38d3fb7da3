/*
 * Gives each ClaveFiltrosRapidos member a number and, on most members, a Description holding a key
 * text that usually repeats the member name. Values run implicitly from 0 to 23, then restart at
 * the explicit 2000 of SeleccionarFicha and climb by one to FrmSeleccionarFicha at 2021. Key text
 * read from a Description therefore differs from ToString only where the two strings differ.
 */
using System.ComponentModel;

namespace Modelo.Gestor
{
    public enum ClaveFiltrosRapidos
    {
        [Description("ControlClientes")]
        ControlClientes,

        [Description("ControlExpedientes")]
        ControlExpedientes,

        [Description("ControlFinanciadores")]
        ControlFinanciadores,

        [Description("ControlHistorial")]
        ControlHistorial,

        [Description("ControlValoraciones")]
        ControlValoraciones,

        [Description("ControlFacturasRecibidas")]
        ControlFacturasRecibidas,

        [Description("FacturasRecibidas")]
        FacturasRecibidas,

        [Description("PIAS")]
        PIAS,

        [Description("PrevisionCobros")]
        PrevisionCobros,

        [Description("Stock")]
        Stock,

        [Description("Vencimientos")]
        Vencimientos,

        [Description("ControlOportunidades")]
        ControlOportunidades,

        [Description("ControlTratamientos")]
        ControlTratamientos,

        [Description("ControlObligaciones")]
        ControlObligaciones,

        [Description("ControlFacturas")]
        ControlFacturas,

        [Description("TimeReport")]
        TimeReport,

        [Description("ControlArticulos")]
        ControlArticulos,

        [Description("AtencionCliente")]
        AtencionCliente,

        /// <summary>
        /// PrevCobros, DocManager and ControlAdjuntos carry no Description, so a description lookup
        /// finds nothing for them.
        /// </summary>
        PrevCobros,

        DocManager,

        ControlAdjuntos,

        [Description("ControlPresupuestos")]
        ControlPresupuestos,

        [Description("Pedidos")]
        Pedidos,

        /// <summary>
        /// DUMMY is 23, the last value of the first block. Inserting a member above it shifts only
        /// that block, while inserting after SeleccionarFicha shifts the 2000s.
        /// </summary>
        DUMMY,

        /// <summary>
        /// SeleccionarFicha fixes 2000; every later member counts up from it, so Aseguradoras is
        /// 2001.
        /// </summary>
        [Description("frmSeleccionarFicha")]
        SeleccionarFicha = 2000,

        [Description("aseguradoras")]
        Aseguradoras,

        [Description("ControlAlumnos")]
        ControlAlumnos,

        [Description("ControlCompañias")]
        ControlCompañias,

        [Description("ControlPacientes")]
        ControlPacientes,

        [Description("ControlPotenciales")]
        ControlPotenciales,

        [Description("ControlProveedores")]
        ControlProveedores,

        [Description("ControlTrabajadores")]
        ControlTrabajadores,

        [Description("Terceros")]
        Terceros,

        [Description("Tutores")]
        Tutores,

        [Description("Voluntarios")]
        Voluntarios,

        /// <summary>
        /// The two PrevisionCobros keys put a colon inside their text, which ToString of the member
        /// name never yields.
        /// </summary>
        [Description("PrevisionCobros:Conceptos")]
        PrevisionCobrosConceptos,

        [Description("PrevisionCobros:Remesas")]
        PrevisionCobrosRemesas,

        [Description("Lotes")]
        Lotes,

        [Description("ControlComisiones")]
        Comisiones,

        /// <summary>
        /// docManager (2015) carries the text "DocManager", the same spelling as the name of member
        /// DocManager (19); they remain distinct values.
        /// </summary>
        [Description("DocManager")]
        docManager,

        [Description("FiltroContacto")]
        FiltroContacto,

        [Description("FiltroTipoContacto")]
        FiltroTipoContacto,

        [Description("FiltroTipoContactoPedido")]
        FiltroTipoContactoPedido,

        [Description("FiltrosBuscadorDocumentos")]
        FiltrosBuscadorDocumentos,

        [Description("Comun")]
        Comun,

        /// <summary>
        /// FrmSeleccionarFicha (2021) has text that differs from SeleccionarFicha's
        /// "frmSeleccionarFicha" only in the case of its first letter.
        /// </summary>
        [Description("FrmSeleccionarFicha")]
        FrmSeleccionarFicha
    }
}
