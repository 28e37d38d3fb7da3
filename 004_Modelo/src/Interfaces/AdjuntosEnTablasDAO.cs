namespace Modelo.Interfaces
{
    public static class AdjuntosEnTablasDAO
    {
        /// <summary>
        /// Valores de PropiedadesAdjun.idTablaOrigen (los de ServicioPropiedadesAdjun.tablaOrigenAdjun).
        /// </summary>
        public enum TablaAdjunta
        {
            Attach = 22
        }
    }
}
