namespace Modelo.Auxiliar
{
    /// <summary>
    /// Valores de los ajustes numéricos de la configuración
    /// </summary>
    public static class GlobalEnumerados
    {
        public enum SINO
        {
            NO = 0,
            SI = 1
        }

        /// <summary>
        /// Numeración de la referencia propia del expediente por cliente
        /// </summary>
        public enum ConfiguracionExpedientePorCliente
        {
            Global = 1
        }
    }
}
