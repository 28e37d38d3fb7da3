using System;
using System.Security.Cryptography;
using Modelo.Entidades;
using Modelo.Lexnet.AccesoServicios;
using Modelo.Lexnet.Entidades;

namespace Modelo.Lexnet.Servicios
{
    /// <summary>
    /// Servicio de LexNET: los datos guardados (ServicioDatos) y lo que se pide a los servicios web de LexNET.
    /// </summary>
    public class ServicioLexnet : ServicioDatos
    {
        public void crearAdjuntoLexnet(PropiedadesLexnet propiedades, int idAdjunto, string nombreAdjunto, long idLexnet, bool esPrincipal)
        {
            LexnetAdjunto adjunto = new LexnetAdjunto();
            adjunto.idAdjunto = idAdjunto;
            adjunto.nombreAdjunto = nombreAdjunto;
            adjunto.idLexnet = idLexnet;
            adjunto.esPrincipal = (short)(esPrincipal ? 1 : 0);
            crearAdjuntoLexnet(propiedades, adjunto);
        }

        public void actualizarNigExpediente(PropiedadesLexnet propiedades, expedien expediente, string nig)
        {
            actualizarNigExpediente(propiedades, expediente.inumexp, expediente.iyear, nig);
        }

        /// <summary>
        /// Hash de un documento en hexadecimal, como lo muestra el justificante de LexNET (SHA-256 o SHA-1).
        /// </summary>
        public string calcularHash(byte[] datos, bool sha256)
        {
            using (HashAlgorithm algoritmo = sha256 ? (HashAlgorithm)SHA256.Create() : SHA1.Create())
            {
                return BitConverter.ToString(algoritmo.ComputeHash(datos)).Replace("-", "").ToLower();
            }
        }

        /// <summary>
        /// Descarga de LexNET los adjuntos de un mensaje.
        /// </summary>
        public void recuperarAdjuntos(PropiedadesLexnet propiedades, long idLexnet)
        {
            throw new AccesoServiciosException(String.Format("No se pueden descargar los adjuntos del mensaje {0}: no hay conexión con los servicios de LexNET.", idLexnet));
        }
    }
}
