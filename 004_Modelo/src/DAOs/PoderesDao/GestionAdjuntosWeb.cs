namespace Modelo.DAOs.PoderesDao
{
    public static class GestionAdjuntosWeb
    {
        public static class Adjuntos
        {
            /// <summary>
            /// Valores de PropiedadesAdjun.idTablaOrigen (los de ServicioPropiedadesAdjun.tablaOrigenAdjun).
            /// </summary>
            public enum TablaOrigenAdjun
            {
                Poderes = 24
            }
        }
    }
}
