/*
 * Builds the signed byte output for a message and for an acknowledgement of receipt.
 * crearMensajeFirmadoCADES starts a CAdESMensaje from the MIME bytes and adds each attachment in
 * list order. It returns the serialized message and, through the out parameter, the attachment
 * flagged as principal. crearRecibiFirmadoCADES wraps the same MIME bytes in a CAdESRecibi.
 */
using Modelo.Auxiliar;
using Modelo.Lexnet.Entidades;
using System.Collections.Generic;
using System.Net.Mail;
using System.Security.Cryptography.X509Certificates;

namespace Modelo.CAdES
{
    public static class CAdESHelper
    {
        public static byte[] crearMensajeFirmadoCADES(X509Certificate2 certificado, PAdESSigner.SignaturePosition posicionFirma, PAdESSigner.SignaturePage paginaFirma, LexnetDetalleEnvio detalleEnvio, List<LexnetAdjunto> adjuntos,out CAdESFichero ficheroPrincipal)
        {
            CAdESMensaje cAdESMensaje = new CAdESMensaje(certificado, posicionFirma, paginaFirma, detalleEnvio.bytesMIME);
            
            ficheroPrincipal = null;

            //Vamos añadiendo ficheros
            foreach (var adjunto in adjuntos)
            {
                // The flag is a short and only the value 1 counts. If several attachments have it,
                // the last one is returned; if none do, ficheroPrincipal stays null.
                bool PrincipalDemandado = adjunto.esPrincipal==(short)1;
                CAdESFichero ficheroAux = cAdESMensaje.AñadirFichero(adjunto.ruta, PrincipalDemandado, adjunto.contenido);
                if (PrincipalDemandado)
                    ficheroPrincipal = ficheroAux;
            }

            return cAdESMensaje.ToByteArray();
        }


        public static byte[] crearRecibiFirmadoCADES(X509Certificate2 certificado, LexnetDetalleEnvio detalleEnvio)
        {
            CAdESRecibi cAdESMensaje = new CAdESRecibi(certificado, detalleEnvio.bytesMIME);

            return cAdESMensaje.ToByteArray();
        }
    }
}
