namespace Modelo.DAOs.AdjuntosClientesDao
{
    public static class Adjunto
    {
        /// <summary>
        /// Los de adjuntos y documentos son los valores de PropiedadesAdjun.idTablaOrigen de su tabla;
        /// AdjuntoFactura es el valor de la columna origen de cliadjun/expadjun (ver OrigenesAdjuntos.BuildSQLOrigen).
        /// </summary>
        public enum origenAdjuntos
        {
            AdjuntoExpediente = 1,
            AdjuntoHistorialExpediente = 2,
            DocumentoHistorialExpediente = 3,
            AdjuntoCliente = 5,
            AdjuntoHistorialCliente = 6,
            DocumentoHistorialCliente = 7,
            AdjuntoFactura = 6
        }
    }
}
