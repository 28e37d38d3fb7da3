/*
 * Packs a request to file a writ into a fixed-layout struct, writes it to the named shared-memory
 * block "Lexnet", and then opens LexNET.exe and posts it a custom window message so it reads the
 * block. When documents are supplied, they are first serialized to an XML file, and that file's
 * path travels in the struct. The struct is written before the application is opened and notified,
 * so the receiver finds the data already in place. recibirEnviarEscrito is the reading side: it
 * maps the same block by the same name and size and returns the struct.
 */
using Comun.Auxiliar.EnvioDatos;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using Winterdom.IO.FileMap;

namespace Comun.Auxiliar
{
    public class EnviarDatosLexnet
    {
        private const string NAME = "Lexnet";

        /// <summary>
        /// Message number posted to the LexNET window after the data is written; the receiving side
        /// must use the same value.
        /// </summary>
        public const int PJ_ENVIARESCRITO = 88888;
        /// <summary>
        /// Values are cast to int into tipoMensaje, so their order fixes the numbers sent:
        /// EscritoTramite is 0 and RecursoCasacionTS is 6.
        /// </summary>
        public enum ETipo { EscritoTramite, IniciadorAsunto, IniciadorEjecucion, RecursoQueja, Personacion, DefensaArt800LECr, RecursoCasacionTS };
        
        /// <summary>
        /// Sequential, 4-byte-packed layout shared by writer and reader; changing field order,
        /// types or SizeConst changes the bytes the other side reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct EnviarEscrito
        {
            [MarshalAs(UnmanagedType.I4)]
            public int operador;
            [MarshalAs(UnmanagedType.I4)]
            public int empresa;
            [MarshalAs(UnmanagedType.I4)]
            public int dcto;
            [MarshalAs(UnmanagedType.I4)]
            public int año;
            [MarshalAs(UnmanagedType.I4)]
            public int tipoMensaje;

            [MarshalAs(UnmanagedType.I4)]
            public int lineaseg;
            /// <summary>
            /// Set to the length of fechaseg before marshalling, so the reader knows how many
            /// characters of the fixed buffer are meaningful.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)]
            public byte tamFechaseg;
            /// <summary>
            /// ByValTStr reserves space for a terminator, so at most 10 characters fit; a
            /// dd/MM/yyyy short date exactly fills it.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string fechaseg;
            /// <summary>
            /// Full path of the XML list of attachments, or an empty string when no documents were
            /// given.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
            public string nombreArchivo;
        }

        /// <summary>
        /// Element type of the list written by XmlSerializer; its public properties become XML
        /// elements in listaEnviarLexnet.xml.
        /// </summary>
        public struct DocumentoEnviarLexnet
        {
            public DateTime? fechadcto { get; set; }
            public string titulo { get; set; }
            public string nombrecarta { get; set; }
            public string origen { get; set; }
            public Modelo.Entidades.propiedadesAdjun.ETipoRuta tipoRuta { get; set; }
        }

        /// <summary>
        /// Reads the struct back from the Kb100 block named NAME; on any exception it shows a
        /// message box and returns a default struct with zero numbers and null strings.
        /// </summary>
        public static EnviarDatosLexnet.EnviarEscrito recibirEnviarEscrito()
        {
            try
            {
                return AuxEnvioDatos.LeerDatos<EnviarDatosLexnet.EnviarEscrito>(
                  AuxEnvioDatos.Maximo.Kb100, NAME, false);
            }
            catch (Exception fmioe)
            {
                MessageBox.Show("Failed Named MMF: " + fmioe);
                EnviarDatosLexnet.EnviarEscrito r = default(EnviarDatosLexnet.EnviarEscrito);
                return r;
            }
        }

        /// <summary>
        /// Single-entry overload: passes no documents, so no XML file is written and nombreArchivo
        /// stays empty.
        /// </summary>
        public static void EnviarEscritoLexnet(int CodOpe, int numEmpresa, ETipo tipo, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            EnviarEscritoLexnet(CodOpe, numEmpresa, tipo, inumexp, iyear, dfechaact, linea, null);            
        }
        
        /// <summary>
        /// Document-list overload: uses the current date and -1 as the line, since no tracking line
        /// applies.
        /// </summary>
        public static void EnviarEscritoLexnet(int CodOpe, int numEmpresa, ETipo tipo, int dcto, int iyear, List<DocumentoEnviarLexnet> documentos)
        {
            EnviarEscritoLexnet(CodOpe, numEmpresa, tipo, dcto, iyear, DateTime.Now, -1, documentos);
        }

        private static void EnviarEscritoLexnet(int CodOpe, int numEmpresa, ETipo tipo, int dcto, int iyear, DateTime dfechaact, int linea, List<DocumentoEnviarLexnet> documentos)
        {
            string archivoadjuntos = "";

            if (documentos != null && documentos.Count > 0)
            {
                // Folder at the root of the system drive, e.g. C:\PlanJur.tmp\ when the system
                // directory is C:\Windows\System32.
                string directoriotmp = Path.Combine(Path.GetPathRoot(Environment.SystemDirectory), "PlanJur.tmp\\");
                if (!Directory.Exists(directoriotmp))
                    Directory.CreateDirectory(directoriotmp);

                // The file name is fixed and FileMode.Create truncates it, so each call overwrites
                // the previous list.
                archivoadjuntos = Path.Combine(directoriotmp, "listaEnviarLexnet.xml");
                var serializer = new XmlSerializer(typeof(List<DocumentoEnviarLexnet>));

                // The using block closes the file before LexNET is opened, so the receiver can
                // read it.
                using (var stream = new FileStream(archivoadjuntos, FileMode.Create))
                {
                    serializer.Serialize(stream, documentos);
                }  
            }

            

            // With ANSI strings the struct marshals to 292 bytes (24 + 1 + 11 + 255, padded to 4),
            // which fits in the Kb100 block that recibirEnviarEscrito maps.
            int uiBuffSize = AuxEnvioDatos.Maximo.Kb100;
            // ToShortDateString follows the current culture, so the format of fechaseg depends on
            // the machine's regional settings.
            string sfecha = dfechaact.ToShortDateString();

            EnviarEscrito escritoaeviar = new EnviarEscrito
            {
                operador = CodOpe,
                empresa = numEmpresa,
                dcto = dcto,
                año = iyear,
                tipoMensaje = (int)tipo,
                lineaseg = linea,
                fechaseg = sfecha,
                tamFechaseg = (byte)sfecha.Length,
                nombreArchivo = archivoadjuntos
            };
            // Must run before the notification below, because the message only tells LexNET to
            // read the block.
            AuxEnvioDatos.EscribirDatos(uiBuffSize, NAME, escritoaeviar, false);

            string commandline = string.Format("Lexnet WelleTo [\\Usu{0}]", numEmpresa);

            // A zero handle means no window was obtained; the data then stays in the block and no
            // message is sent.
            IntPtr hWnd = EnviarDatos.AbrirNetApp(CodOpe, "LexNET.exe", commandline, (int)ETipoApertura.def, false);
            // SendNotifyMessage does not wait for a window on another thread to process the
            // message.
            if (hWnd != IntPtr.Zero)
                Win32API.SendNotifyMessage(hWnd, (uint)PJ_ENVIARESCRITO, IntPtr.Zero, IntPtr.Zero);
        }
    }
}
