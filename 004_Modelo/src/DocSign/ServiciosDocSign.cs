namespace ModeloServicios.DocumentosSign
{
    public static partial class ServiciosDocSign
    {
        /// <summary>
        /// Tabla de origen de un adjunto (idTablaOrigen de PropiedadesAdjun).
        /// </summary>
        public enum OrigenAdjunto
        {
            CorreoEnviado = Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.correo
        }
    }
}
