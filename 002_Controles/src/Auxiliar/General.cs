namespace Controles.Auxiliar
{
    public static class General
    {
        /// <summary>
        /// Proceso en curso de la aplicación; null cuando no hay ninguno.
        /// </summary>
        public static int? ProcesoActivo { get; set; }
    }
}
