namespace Modelo.DAOs.FacturasDao
{
    public static class Propiedades
    {
        /// <summary>
        /// Valores de PropiedadesAdjun.idTablaOrigen (los de ServicioPropiedadesAdjun.tablaOrigenAdjun).
        /// </summary>
        public enum tablaPropiedadesAdjuntos
        {
            cliadjun = 5
        }
    }
}
