/*
 * Builds a signed message from a base64 block whose leading bytes form a fixed binary header. The
 * constructor decodes the block and parses that header, and AñadirFichero collects one principal
 * file and any number of secondary ones. ToByteArray appends the file bytes to the original block,
 * patches counts and lengths into the header, signs the result with a detached CAdES signature and
 * splices the signature in right after the header. ActualizarCabecera and InsertarFirma are static
 * so CAdESRecibi can reuse the same patch, sign and insert sequence.
 */
using Modelo.Auxiliar;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

namespace Modelo.CAdES
{
    public class CAdESMensaje
    {
        /// <summary>
        /// Pack=2 gives field offsets 0, 4, 12, 14, 18, 20 and 22 and a 26-byte size, which is the
        /// length Create reads and the header size InsertarFirma uses.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack =2)]
        public struct CabeceraPrincipal
        {
            [MarshalAs(UnmanagedType.I4)]
            public Int32 LongitudFirma;
            [MarshalAs(UnmanagedType.I8)]
            public Int64 FechaMod;
            [MarshalAs(UnmanagedType.I2)]
            public Int16 NumFicheros;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 LongitudCades;
            [MarshalAs(UnmanagedType.I2)]
            public Int16 SinUso;
            [MarshalAs(UnmanagedType.I2)]
            public Int16 VersionCades;
            [MarshalAs(UnmanagedType.I4)]
            public Int32 FirmaCabecera;

            public static CAdESMensaje.CabeceraPrincipal Create(byte[] arr)
            {
                CAdESMensaje.CabeceraPrincipal str = new CAdESMensaje.CabeceraPrincipal();
                int Tamanio = Marshal.SizeOf<CAdESMensaje.CabeceraPrincipal>(str);
                IntPtr ptr = Marshal.AllocHGlobal(Tamanio);
                // Reversing the whole block flips both byte order and field order, so on a
                // little-endian host LongitudFirma comes from the last four header bytes read
                // big-endian; an input shorter than the struct makes Marshal.Copy throw.
                byte[] bytes = arr.Take(Tamanio).Reverse().ToArray();
                Marshal.Copy(bytes, 0, ptr, Tamanio);
                str = (CAdESMensaje.CabeceraPrincipal)Marshal.PtrToStructure(ptr, str.GetType());
                Marshal.FreeHGlobal(ptr);
                return str;
            }

            public byte[] ToByteArray()
            {
                return AuxArrays.ToByteArrayReversed(this);
            }
        }

        CabeceraPrincipal Cabecera;

        byte[] DatosOriginalesCabeceraLexnet;

        CAdESFichero FicheroPrincipal = null;
        List<CAdESFichero> Ficheros = new List<CAdESFichero>();

        X509Certificate2 certificado;
        private PAdESSigner.SignaturePosition posicionFirma;
        private PAdESSigner.SignaturePage paginaFirma;

        public CAdESMensaje(X509Certificate2 certificado, PAdESSigner.SignaturePosition posicionFirma, PAdESSigner.SignaturePage paginaFirma, string mimeBytes)
        {
            DatosOriginalesCabeceraLexnet = Convert.FromBase64String(mimeBytes);

            Cabecera = CabeceraPrincipal.Create(DatosOriginalesCabeceraLexnet);
            this.certificado = certificado;
            this.posicionFirma = posicionFirma;
            this.paginaFirma = paginaFirma;
        }

        public CAdESFichero AñadirFichero(string ruta, bool esPrincipal, byte[] contenido)
        {
            // The conditional binds looser than the addition, so the principal file gets order 2
            // and secondary files get 3, 4 and so on in the order they are added.
            int orden = esPrincipal ? 2 : 3 + Ficheros.Count;
            CAdESFichero.TipoFichero tipo = esPrincipal ? CAdESFichero.TipoFichero.Secundario : CAdESFichero.TipoFichero.Secundario_Directo;

            CAdESFichero f = new CAdESFichero(ruta, (short)orden, tipo, certificado, posicionFirma, paginaFirma, noFirmar: false, contenido: contenido);

            // A second principal file replaces the first, while secondary files accumulate.
            if (esPrincipal) FicheroPrincipal = f;
            else Ficheros.Add(f);

            return f;
        }

        /// <summary>
        /// Overwrites the first bytes of the caller's array in place; the array must be at least as
        /// long as the serialized header.
        /// </summary>
        public static void ActualizarCabecera(byte[] MensajeSinFirma, CabeceraPrincipal Cabecera)
        {
            byte[] CabeceraMensaje = Cabecera.ToByteArray();

            for (int i = 0; i < CabeceraMensaje.Length; i++)
            {
                MensajeSinFirma[i] = CabeceraMensaje[i];
            }
        }

        /// <summary>
        /// The result is header, then signature, then the rest: a 100-byte message with a 2000-byte
        /// signature yields 2100 bytes, with the signature at offsets 26 to 2025.
        /// </summary>
        public static byte[] InsertarFirma(byte[] MensajeSinFirma, byte[] Firma)
        {
            int TamañoCabecera = Marshal.SizeOf(typeof(CabeceraPrincipal));

            byte[] Combined = new byte[MensajeSinFirma.Length + Firma.Length];
            
            Array.Copy(MensajeSinFirma, Combined, TamañoCabecera); // copia la cabecera

            Array.Copy(Firma, 0, Combined, TamañoCabecera, Firma.Length); // pega la firma

            Array.Copy(MensajeSinFirma, TamañoCabecera, Combined, TamañoCabecera + Firma.Length, MensajeSinFirma.Length - TamañoCabecera); // copia el resto

            return Combined;
        }

        public byte[] ToByteArray()
        {
            if (FicheroPrincipal == null)
                throw new Exception("El Fichero Principal es obligatorio");

            List<byte[]> list = new List<byte[]>() { DatosOriginalesCabeceraLexnet, FicheroPrincipal.Bytes };
            list.AddRange(Ficheros.Select(x => x.Bytes).ToArray());

            byte[] MensajeSinFirma = AuxArrays.Join(list.ToArray());

            // One secondary file gives NumFicheros 3; this header write happens before signing so
            // that the signed bytes carry the counts and the total length.
            Cabecera.NumFicheros = (short)(2 + Ficheros.Count);
            Cabecera.LongitudCades = MensajeSinFirma.Length;
            Cabecera.VersionCades = 2;

            ActualizarCabecera(MensajeSinFirma, Cabecera);

            byte[] Firma = CAdESSigner.SignCAdES(MensajeSinFirma, certificado, true);

            // The signature length is only known after signing, so the header is written a second
            // time.
            Cabecera.LongitudFirma = Firma.Length;

            ActualizarCabecera(MensajeSinFirma, Cabecera);

            return InsertarFirma(MensajeSinFirma, Firma);
        }
    }
}
