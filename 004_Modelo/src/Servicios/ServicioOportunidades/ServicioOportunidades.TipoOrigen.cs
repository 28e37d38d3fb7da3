namespace Modelo.Servicios.ServicioOportunidades
{
    public partial class ServicioOportunidades
    {
        /// <summary>
        /// Desde dónde se abre o se lista una oportunidad: la ficha o la pestaña que la contiene.
        /// </summary>
        public enum TipoOrigenOportunidad
        {
            Ninguno = 0,
            Cliente,
            Expediente,
            Presupuestos,
            Recobros,
            OportunidadesRelacionadas,
            Recordatorios,
            Factura,
            FacturaProveedor,
            Local,
            NoTienePresupuesto,
            PresupuestoClientes,
            PresupuestoProveedores,
            PresupuestoComun,
            PresupuestoWord,
            Ninguna = Ninguno,
            NoEspecificado = Ninguno
        }
    }
}
