/*
 * Packs one file into a framed byte layout: a header, the file name, an optional detached CAdES
 * signature, then the content. One constructor reads an existing frame from a byte array and
 * re-signs its content. The other takes a file from disk or from supplied bytes and signs it.
 * Principal and document files get a PAdES signature inside the PDF; other kinds get a separate
 * CAdES signature. Both constructors fill Bytes with the result and BytesSoloContenido with the
 * content alone, and CabeceraFichero records the lengths needed to split the frame again.
 */
using iTextSharp.text.pdf;
using Modelo.Auxiliar;
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;

namespace Modelo.CAdES
{
    /// <summary>
    /// Fichero firmado con CADES o PADES
    /// </summary>
    public class CAdESFichero
    {
        /// <summary>
        /// Full output: the header, name, signature and content joined, or just the signed PDF for
        /// the Documento kind.
        /// </summary>
        private byte[] _ByteArray;
        /// <summary>
        /// Content only, without header, name or signature; after PAdES signing this is the signed
        /// PDF.
        /// </summary>
        private byte[] _ByteArrayContenido;

        public CAdESFichero()
        {

        }

        /// <summary>
        /// Lee un fichero de un ByteArray
        /// </summary>
        /// <param name="bytes">Bytes que contienen el fichero completo</param>
        /// <param name="offset">Byte por que comenzar a leer</param>
        /// <param name="version">Tipo de firma a aplicar: CAdES o PAdES</param>
        public CAdESFichero(byte[] bytes, int offset, VersionCades version, X509Certificate2 certificado)
        {
            // With Pack = 2 the seven fields take 4+2+4+2+2+2+4 = 20 bytes with no padding, so the
            // name starts 20 bytes after offset.
            int longitudCabeceraFichero = Marshal.SizeOf(typeof(CAdESFichero.CabeceraFichero));

            // The header is read from the first 20 bytes at offset; its lengths locate the name
            // and the content that follow.
            var persistedMessageAttachment = CAdESFichero.CabeceraFichero.Create(bytes, offset);

            //Obtenemos el contenido del fichero
            byte[] archivo = bytes.Skip(offset + longitudCabeceraFichero + persistedMessageAttachment.LongitudNombreFichero).Take(persistedMessageAttachment.LongitudFichero).ToArray();

            // The content is signed in decoded form: Base64-text content is decoded from UTF-8
            // first, while binary content is used as is.
            byte[] principal = archivo;
            if (persistedMessageAttachment.FormatoFichero == (int)FormatoFichero.TextoBase64)
                principal = Convert.FromBase64String(Encoding.UTF8.GetString(archivo));

            // Example: offset 0 and a name length of 8 put the name at bytes 20 to 27 and the
            // content from byte 28. The content is read straight after the name, so any signature
            // length in the input header plays no part in finding it.
            byte[] nombreArchivo = bytes.Skip(offset + longitudCabeceraFichero).Take(persistedMessageAttachment.LongitudNombreFichero).ToArray();
            byte[] firma = null;
            // CAdES leaves the content untouched and produces a separate signature. PAdES replaces
            // the content with the signed PDF and rewrites the header to a binary format and the
            // new length, so the frame describes what is stored.
            switch (version)
            {
                case VersionCades.CAdES: 
                    firma = CAdESSigner.SignCAdES(principal, certificado, true);
                    break;
                case VersionCades.PAdES:
                    archivo = PAdESSigner.SignPAdES(principal, certificado, PAdESSigner.SignaturePosition.TopLeft, 1, false);
                    persistedMessageAttachment.LongitudFichero = archivo.Length;
                    persistedMessageAttachment.FormatoFichero = (Int16)FormatoFichero.Binario;
                    break;
            }
            // The header must carry the real signature length, 0 when there is none, so a reader
            // can skip from the name to the content.
            persistedMessageAttachment.LongitudFirmaFichero = firma == null ? 0 : firma.Length;
            // Frame order is header, name, signature, content; the header is built first so it
            // already holds the final lengths.
            _ByteArray = AuxArrays.Join(persistedMessageAttachment.ToByteArray(), nombreArchivo, firma, archivo);
            _ByteArrayContenido = archivo;
        }

        /// <summary>
        /// Lee un fichero de una ruta o de su contenido
        /// </summary>
        /// <param name="ruta">Ruta del fichero</param>
        /// <param name="NumeroFichero">Identificador del fichero, si es 1 se considera el principal</param>
        public CAdESFichero(string ruta, short NumeroFichero, TipoFichero TipoFichero, X509Certificate2 certificado, PAdESSigner.SignaturePosition posicion, PAdESSigner.SignaturePage pagina, bool usarSHA1, byte[] contenido = null)
        {
            // Supplied content lets the file be missing from disk, but the name is still taken
            // from the path.
            if (!File.Exists(ruta) && contenido == null) throw new Exception("Fichero no encontrado: " + ruta);

            //Construimos la cabecera del fichero
            string nombre = ObtenerNombreFicheroValido(ruta);
            // The cleaned name is encoded as ISO-8859-1, one byte per character, so the header's
            // short name length equals the character count.
            byte[] nombreBytes = Encoding.GetEncoding("ISO-8859-1").GetBytes(nombre);

            //Leemos el fichero a subir y lo firmamos si fuera necesario (el principal)
            byte[] bytes = contenido ?? File.ReadAllBytes(ruta);
            byte[] firma=null;

            // These two kinds are parsed as PDF and signed inside the document; every other kind
            // keeps its bytes and gets a detached CAdES signature in firma.
            if (TipoFichero == TipoFichero.Principal || TipoFichero == TipoFichero.Documento)
            {
                PdfReader readerPrincipal = new PdfReader(bytes);
                switch (pagina)
                {
                    case PAdESSigner.SignaturePage.NoDefinido:
                    case PAdESSigner.SignaturePage.First:
                        bytes = PAdESSigner.SignPAdES(bytes, certificado, posicion, 1, usarSHA1);
                        break;
                    case PAdESSigner.SignaturePage.Last:
                        bytes = PAdESSigner.SignPAdES(bytes, certificado, posicion, readerPrincipal.NumberOfPages, usarSHA1);
                        break;
                    // Each pass signs the output of the previous one. The page count comes from
                    // the unsigned original: a 3-page PDF is signed on pages 1, 2 and 3 in turn.
                    case PAdESSigner.SignaturePage.All:
                        for (int i = 1; i <= readerPrincipal.NumberOfPages; i++)
                            bytes = PAdESSigner.SignPAdES(bytes, certificado, posicion, i, usarSHA1);
                        break;
                }
                
            }    
            else firma = CAdESSigner.SignCAdES(bytes, certificado, true,usarSHA1);


            //Montamos los bytes del fichero y obtenemos el número total de bytes
            if (TipoFichero != TipoFichero.Documento)
            {
                // Only non-Documento kinds are framed; Documento output is the signed PDF with no
                // header or name.
                CAdESFichero.CabeceraFichero persistedMessageAttachment = new CAdESFichero.CabeceraFichero(NumeroFichero, TipoFichero, FormatoFichero.Binario, bytes.Length, (short)nombreBytes.Length, firma == null ? 0 : firma.Length);
                _ByteArray = AuxArrays.Join(persistedMessageAttachment.ToByteArray(), nombreBytes, firma, bytes);
            }else _ByteArray = bytes;
            
            //Almacenamos los bytes del principal
            _ByteArrayContenido = bytes;
        }

        /// <summary>
        /// Reports whether a path can be signed without trouble. Only a path ending in .pdf (in any
        /// letter case) whose PDF has fewer than 100 pages returns true. numPags stays -1 for
        /// non-PDF paths and otherwise holds the page count, even when the result is false.
        /// </summary>
        public static bool firmarSinProblema(string ruta,out int numPags)
        {
            numPags = -1;
            if (Path.GetExtension(ruta).ToLower()==".pdf")
            {
                PdfReader readerPrincipal = new PdfReader(ruta);
                if (readerPrincipal!=null)
                {
                    numPags = readerPrincipal.NumberOfPages;
                    return (numPags < 100);
                }
            }
            return false;
        }

        /// <summary>
        /// Bytes reales del fichero
        /// </summary>
        public byte[] Bytes { get { return _ByteArray; } set { _ByteArray = value; } }

        /// <summary>
        /// Content only, kept so callers can use the signed principal without parsing the frame.
        /// </summary>
        public byte[] BytesSoloContenido { get { return _ByteArrayContenido; } set { _ByteArrayContenido = value; } }

        /// <summary>
        /// Construye el nombre de fichero asegurandose de que sea válido
        /// </summary>
        public static string ObtenerNombreFicheroValido(string ruta)
        {
            // The extension is kept as is and is not filtered; only the base name is cleaned.
            string nombre = Path.GetFileNameWithoutExtension(ruta).Trim();
            string extension = Path.GetExtension(ruta).Trim();

            // FormD splits accented letters into a base letter plus combining marks, and the loop
            // drops those marks, so "año" becomes "ano".
            string normalizedString = nombre.Normalize(NormalizationForm.FormD);
            StringBuilder stringBuilder = new StringBuilder();

            for (int i = 0; i < normalizedString.Length; i++)
            {
                Char c = normalizedString[i];
                if (System.Globalization.CharUnicodeInfo.GetUnicodeCategory(c) != System.Globalization.UnicodeCategory.NonSpacingMark)
                {
                    stringBuilder.Append(c);
                }
            }
            string blank = stringBuilder.ToString().Normalize(NormalizationForm.FormC);

            // Any character left that is not an ASCII letter, digit, underscore, space or hyphen
            // becomes "_". For example, "Escrito (v2).pdf" becomes "Escrito _v2_.pdf".
            string pattern = @"[^a-zA-Z0-9_ \-]";
            return new Regex(pattern).Replace(blank, "_") + extension;
        }

        /// <summary>
        /// Representa los campos de la cabecera de un fichero
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        public struct CabeceraFichero
        {
            /// <summary>
            /// Fields are laid out in declaration order with 2-byte packing, 20 bytes in all. The
            /// constructor leaves FirmaCabeceraFichero at offset 16.
            /// </summary>
            [MarshalAs(UnmanagedType.I4)]
            public Int32 LongitudFirmaFichero;

            [MarshalAs(UnmanagedType.I2)]
            public Int16 LongitudNombreFichero;

            [MarshalAs(UnmanagedType.I4)]
            public Int32 LongitudFichero;

            [MarshalAs(UnmanagedType.I2)]
            public Int16 FormatoFichero;

            [MarshalAs(UnmanagedType.I2)]
            public Int16 TipoFichero;

            [MarshalAs(UnmanagedType.I2)]
            public Int16 NumeroFichero;

            [MarshalAs(UnmanagedType.I4)]
            public Int32 FirmaCabeceraFichero;

            public CabeceraFichero(Int16 NumeroFichero, TipoFichero TipoFichero, FormatoFichero FormatoFichero, Int32 LongitudFichero, Int16 LongitudNombreFichero, Int32 LongitudFirmaFichero)
            {
                // The constructor always writes this fixed constant; Create does not check it when
                // reading.
                this.FirmaCabeceraFichero = 1280837384;
                this.NumeroFichero = NumeroFichero;
                this.TipoFichero = (Int16)TipoFichero;
                this.FormatoFichero = (Int16)FormatoFichero;
                this.LongitudFichero = LongitudFichero;
                this.LongitudNombreFichero = LongitudNombreFichero;
                this.LongitudFirmaFichero = LongitudFirmaFichero;
            }


            /// <summary>
            /// Reverses the 20-byte slice before marshalling. The last field, FirmaCabeceraFichero,
            /// therefore comes first in the stream, and each integer is read with its bytes in
            /// reverse order. A slice shorter than 20 bytes makes Marshal.Copy throw.
            /// </summary>
            public static CabeceraFichero Create(byte[] arr, int startIndex)
            {
                CabeceraFichero persistedMessageAttachment = new CabeceraFichero();
                int size = Marshal.SizeOf(persistedMessageAttachment);

                IntPtr Buffer = Marshal.AllocHGlobal(size);
                byte[] arrReversed = arr.Skip(startIndex).Take(size).Reverse().ToArray();

                Marshal.Copy(arrReversed, 0, Buffer, size);

                persistedMessageAttachment = (CabeceraFichero)Marshal.PtrToStructure(Buffer, persistedMessageAttachment.GetType());
                Marshal.FreeHGlobal(Buffer);
                return persistedMessageAttachment;
            }

            /// <summary>
            /// Serializes through the reversed helper, to match the reversed reading in Create.
            /// </summary>
            public byte[] ToByteArray()
            {
                return AuxArrays.ToByteArrayReversed(this);
            }
        }

        public enum TipoFichero
        {
            XmlLexnet = 1,
            AcuseRecibo = 2,
            Principal = 3,
            Anexo = 5,
            Documento = 10,
            /// <summary>
            /// Alias of Documento with the same value 10, so both take the Documento path in the
            /// file constructor.
            /// </summary>
            automatico = Documento
        };

        public enum FormatoFichero
        {
            Binario = 1,
            TextoBase64 = 2
        };

        public enum VersionCades
        {
            CAdES = 1,
            PAdES = 2
        }
    }
}
