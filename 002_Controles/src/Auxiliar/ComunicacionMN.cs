namespace Controles.Auxiliar
{
    public static class ComunicacionMN
    {
        /// <summary>
        /// Ningún proceso de esta aplicación se cancela desde fuera, así que ninguno consta como
        /// cancelado.
        /// </summary>
        public static bool isProcesoCancelado(int? proceso)
        {
            return false;
        }
    }
}
