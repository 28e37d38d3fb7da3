namespace Modelo.DAOs.AdjuntosClientesDao
{
    public static class Propiedad
    {
        public static class Servicios
        {
            /// <summary>
            /// Valores de PropiedadesAdjun.idTablaOrigen (los de ServicioPropiedadesAdjun.tablaOrigenAdjun).
            /// </summary>
            public enum TablasRegistros
            {
                EXPIMAGE = 2,
                EXPEDCTO = 3
            }
        }
    }
}
