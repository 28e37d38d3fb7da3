/*
 * Rebuilds a received message for re-signing. It keeps the decoded block up to the end of its
 * first file and re-encodes the entry that follows as a CAdESFichero. It then patches the header
 * length, signs detached and inserts the signature with the static helpers from CAdESMensaje.
 */
using Modelo.Auxiliar;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

namespace Modelo.CAdES
{
    public class CAdESRecibi
    {
        CAdESMensaje.CabeceraPrincipal Cabecera;

        byte[] DatosOriginalesCabeceraLexnet;

        X509Certificate2 certificado;

        public CAdESRecibi(X509Certificate2 certificado, string mimeBytes)
        {
            DatosOriginalesCabeceraLexnet = Convert.FromBase64String(mimeBytes);

            Cabecera = CAdESMensaje.CabeceraPrincipal.Create(DatosOriginalesCabeceraLexnet);
            this.certificado = certificado;
        }

        public byte[] ToByteArray()
        {
            int TamañoCabeceraMensajePrincipal = Marshal.SizeOf(typeof(CAdESMensaje.CabeceraPrincipal));
            int TamañoCabeceraFichero = Marshal.SizeOf(typeof(CAdESFichero.CabeceraFichero));

            int OffsetCabecera = TamañoCabeceraMensajePrincipal;

            CAdESFichero.CabeceraFichero CabeceraFichero = CAdESFichero.CabeceraFichero.Create(DatosOriginalesCabeceraLexnet, OffsetCabecera);

            // The first file ends after both headers, its name and its content: with a 26-byte
            // main header, a 12-byte name and 300 bytes of data, it ends 338 bytes plus the file
            // header size into the block.
            int OffsetDatosLexnet = TamañoCabeceraMensajePrincipal +
                TamañoCabeceraFichero +
                CabeceraFichero.LongitudNombreFichero +
                CabeceraFichero.LongitudFichero;

            CAdESFichero FicheroActa = new CAdESFichero(DatosOriginalesCabeceraLexnet, OffsetDatosLexnet, (CAdESFichero.VersionCades)Cabecera.VersionCades, certificado);

            byte[] MensajeSinFirma = DatosOriginalesCabeceraLexnet.Take(OffsetDatosLexnet).Concat(FicheroActa.Bytes).ToArray();

            // Only LongitudCades and LongitudFirma are refreshed; NumFicheros and VersionCades
            // keep the values parsed from the block.
            Cabecera.LongitudCades = MensajeSinFirma.Length;

            CAdESMensaje.ActualizarCabecera(MensajeSinFirma, Cabecera);

            byte[] Firma = CAdESSigner.SignCAdES(MensajeSinFirma, certificado, true);

            Cabecera.LongitudFirma = Firma.Length;

            CAdESMensaje.ActualizarCabecera(MensajeSinFirma, Cabecera);

            return CAdESMensaje.InsertarFirma(MensajeSinFirma, Firma);
        }
    }
}
