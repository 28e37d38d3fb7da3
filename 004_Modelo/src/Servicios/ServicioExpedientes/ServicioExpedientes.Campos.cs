namespace Modelo.Servicios.ServicioExpedientes
{
    public partial class ServicioExpedientes
    {
        /// <summary>
        /// Guarda solo el contador de tiempo (tiempo) del expediente.
        /// </summary>
        public void actualizarTiempoExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int tiempo)
        {
            actualizarExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "tiempo", tiempo);
        }

        /// <summary>
        /// Guarda el ingreso previsto (fpreciopresupuesto) del expediente, del que parten sus indicadores de rentabilidad.
        /// </summary>
        public void actualizarIngresoPrevistoRentabilidad(string instancia, int numEmpresa, int inumexp, int iyear, double ingresoPrevisto)
        {
            actualizarExpedienteCampo(instancia, numEmpresa, inumexp, iyear, "fpreciopresupuesto", ingresoPrevisto);
        }
    }
}
