namespace Modelo.LOPD
{
    /// <summary>
    /// Objeto con los datos del visor LOPD.
    /// </summary>
    public struct LogConFormato
    {
        /// <summary>
        /// Both fields are plain strings.
        /// </summary>
        public string tipoLog;
        public string descripcion;
    }
}
