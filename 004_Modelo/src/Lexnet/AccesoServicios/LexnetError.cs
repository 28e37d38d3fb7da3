/*
 * Error record for LexNET service calls. Both short constructors chain to the full one, which
 * stamps the local time and leaves codigo null; the second constructor also keeps the request and
 * response that were exchanged.
 */
using System;

namespace Modelo.Lexnet.AccesoServicios
{
    /// <summary>
    /// Error de acceso a los servicios de LexNET: código, mensaje y, si la hubo, la solicitud y la respuesta intercambiadas.
    /// </summary>
    public class LexnetError
    {
        public DateTime fecha { get; set; }
        public string codigo { get; set; }
        public string mensaje { get; set; }
        public string solicitud { get; set; }
        public string respuesta { get; set; }

        public LexnetError(string mensaje) : this(DateTime.Now, null, mensaje) { }

        public LexnetError(string mensaje, string solicitud, string respuesta) : this(DateTime.Now, null, mensaje)
        {
            this.solicitud = solicitud;
            this.respuesta = respuesta;
        }

        public LexnetError(DateTime fecha, string codigo, string mensaje)
        {
            this.fecha = fecha;
            this.codigo = codigo;
            this.mensaje = mensaje;
        }

        public static void aplicacionNoTienePermisos(PropiedadesLexnet.TipoApli tipoApli)
        {
            // Always throws AccesoServiciosException with the application type in its message; it
            // never returns and never builds a LexnetError.
            throw new AccesoServiciosException(String.Format("La aplicación ({0}) no tiene permisos para realizar esta operación.", tipoApli));
        }

        public override string ToString()
        {
            // Without a code the text is just the message; with code "E1" and message "m" it is
            // "E1: m".
            return String.IsNullOrEmpty(codigo) ? mensaje : String.Format("{0}: {1}", codigo, mensaje);
        }
    }
}
