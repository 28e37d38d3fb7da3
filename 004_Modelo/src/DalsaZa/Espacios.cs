// Namespaces that the files name in using directives and whose types they do not use.
namespace DalsaZa.Auxiliares { }
namespace Modelo.DocSign.Constantes { }
namespace ModeloServicios.DocumentosSign
{
    public static class ServiciosDocSign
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
