namespace Modelo.Servicios.ServicioOporResumen
{
    public partial class ServicioOporResumen
    {
        /// <summary>
        /// Guarda en el resumen de la oportunidad el saldo de sus previsiones de recobro.
        /// </summary>
        public void ActualizarSaldoRecobros(Modelo.Contexto.ContextoUsu contexto, string tipoPrevia, int icodopor)
        {
            decimal saldo = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerSaldosRecobros(contexto.instancia, contexto.numEmpresa, icodopor).saldo;
            OporResumenDao.actualizarValorResumen(contexto.instancia, contexto.numEmpresa, icodopor, "saldorecobros", saldo);
        }

        /// <summary>
        /// Guarda en el resumen de la oportunidad los ingresos reales (lo cobrado al cliente) que usa el Time Report.
        /// </summary>
        public void ActualizarIngresosRealesTR(string instancia, int numEmpresa, int icodopor, decimal ingresos)
        {
            OporResumenDao.actualizarValorResumen(instancia, numEmpresa, icodopor, "ingresosRealesTR", ingresos);
        }
    }
}
