/*
 * Imports court notification packages, read from a ZIP archive or a folder, into the Lexnet
 * message store. Every file is first loaded into memory. The files are then grouped into
 * notifications, using a key taken from the file names by the rules of the import type chosen at
 * construction. Each group creates or updates one message, saves its files to the message's
 * attachment directory and registers them through GlobalesLexnet.servicioLexnet. Every group adds
 * one success or failure entry to the shared `resultados` list, and a failing group does not stop
 * the others. For Lexnet packages, a receipt PDF parsed by PdfJustificanteLexnet supplies the
 * message data, the attachment names and the senders and recipients.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Data;
using System.Text.RegularExpressions;
using Modelo;
using Modelo.Conversores;
using System.Globalization;

namespace Modelo.Lexnet.ImportarZIP {
    /// <summary>
    /// One instance serves one import type, and it keeps accumulating results across calls to
    /// Importar and ImportarCarpeta.
    /// </summary>
    public class ImportarZIP {

        /// <summary>
        /// The import type decides how file names are grouped, which fields are read from them and
        /// which duplicate check applies.
        /// </summary>
        public enum tipoImportacion : int {
            Avantius,
            Lexnet,
            Vereda,
            JustiziaSip
        }

        /// <summary>
        /// This is fixed at construction and is read by both GetNotificaciones and
        /// ImportarNotificacion to pick their branch.
        /// </summary>
        private tipoImportacion tipo;
        /// <summary>
        /// This separator is also used to split JustiziaSip file names, even though its name
        /// mentions only two of the types.
        /// </summary>
        private const char SEPARADOR_AVANTIUS_VEREDA = '_';
        /// <summary>
        /// The list is created once and never cleared. Both import methods return this same list,
        /// so a second call returns the earlier results as well as its own.
        /// </summary>
        private List<Resultado> resultados = null;
        private PropiedadesLexnet propiedades = null;

        public ImportarZIP(PropiedadesLexnet propiedades, tipoImportacion tipo = tipoImportacion.Lexnet) {
            this.propiedades = propiedades;
            this.tipo = tipo;
            resultados = new List<Resultado>();
        }

        /// <summary>
        /// A null or empty code is ignored. A missing procedure type is created with the given
        /// description, which may be empty.
        /// </summary>
        private void comprobarExisteTipoProcedimiento(string codigo, string texto) {
            if (String.IsNullOrEmpty(codigo))
                return;            
            if (!GlobalesLexnet.servicioLexnet.existeTipoProcedimiento(propiedades, codigo))
                GlobalesLexnet.servicioLexnet.crearTipoProcedimiento(propiedades, codigo, texto, false);
        }

        /// <summary>
        /// Each stored name is the second-to-last '_' field plus the extension. For example,
        /// "123-19_Auto_Notif_00.pdf" splits into four fields and is stored as "Notif.pdf". It is
        /// marked principal because its last field, lowercased, equals "00.pdf". A name with no '_'
        /// throws IndexOutOfRange, which ImportarNotificacion records as a failure.
        /// </summary>
        private void crearAdjuntosAvantiusVereda(Entidades.LexnetMensajes mensaje, List<Adjunto> adjuntos) {
            int idAdjunto = 1;
            foreach (Adjunto adjunto in adjuntos) {
                string[] campos = adjunto.nombre.Split(SEPARADOR_AVANTIUS_VEREDA);
                string ext = Path.GetExtension(adjunto.nombre);
                Entidades.LexnetAdjunto dest = new Entidades.LexnetAdjunto();
                // Attachment ids run 1, 2, 3… in the order the files were grouped.
                dest.idAdjunto = idAdjunto++;
                dest.nombreAdjunto = campos[campos.Count() - 2] + ext;                
                dest.esPrincipal = (short)((campos[campos.Count() - 1].ToLower() == String.Format("00{0}", ext)) ? 1 : 0);
                dest.idLexnet = mensaje.idLexnet;
                guardarFichero(mensaje.idLexnet, dest.nombreAdjunto, adjunto.datos.ToArray());
                GlobalesLexnet.servicioLexnet.crearAdjuntoLexnet(propiedades, dest);
            }
        }

        /// <summary>
        /// The full original name is kept. A sixth field (index 5) equal to "1" marks the principal
        /// document, so every file in the group needs at least six '_' fields.
        /// </summary>
        private void crearAdjuntosJustiziaSIP(Entidades.LexnetMensajes mensaje, List<Adjunto> adjuntos) {
            int idAdjunto = 1;
            foreach (Adjunto adjunto in adjuntos) {
                string[] campos = adjunto.nombre.Split(SEPARADOR_AVANTIUS_VEREDA);
                Entidades.LexnetAdjunto dest = new Entidades.LexnetAdjunto();
                dest.idAdjunto = idAdjunto++;
                dest.nombreAdjunto = adjunto.nombre;
                dest.esPrincipal = (short)((campos[5].ToLower() == "1") ? 1 : 0);
                dest.idLexnet = mensaje.idLexnet;
                guardarFichero(mensaje.idLexnet, dest.nombreAdjunto, adjunto.datos.ToArray());
                GlobalesLexnet.servicioLexnet.crearAdjuntoLexnet(propiedades, dest);
            }
        }

        /// <summary>
        /// The first file, the receipt PDF, is saved as the print cover with the fixed id 1111 and
        /// is not counted. Every later file must be matched to an attachment listed in the receipt,
        /// first by hash and then by name. Files that match nothing are neither saved nor
        /// registered. The return value counts only the matched files.
        /// </summary>
        private int crearAdjuntosLexnet(Entidades.LexnetMensajes mensaje, List<Adjunto> adjuntos, List<PdfJustificanteLexnet.PdfAdjunto> adjuntosJustificante) {
            int numAdjuntos = 0;

            //Crear la carátula de impresión
            string nombreCaratula = GlobalesLexnet.ObtenerNombreFicheroCaratulaImpresion(mensaje);
            guardarFichero(mensaje.idLexnet, nombreCaratula, adjuntos[0].datos.ToArray());
            GlobalesLexnet.servicioLexnet.crearAdjuntoLexnet(propiedades, 1111, nombreCaratula, mensaje.idLexnet, false);

            //Crear el resto de adjuntos (desde el 2º)
            for (int i = 1; i < adjuntos.Count; i++) {
                byte[] datos = adjuntos[i].datos.ToArray();
                // The content hash is compared against the hash values of the attachments the
                // receipt lists.
                string hash = GlobalesLexnet.servicioLexnet.calcularHash(datos, false);                
                PdfJustificanteLexnet.PdfAdjunto adjuntoJustificante = adjuntosJustificante.FirstOrDefault(x => x.hash == hash);
                if (adjuntoJustificante == null) {
                    // Name fallback: the principal's base name plus one separator character is
                    // stripped. For example, with principal "ABC.pdf" the base is "ABC", so
                    // "ABC_doc1.pdf" becomes "doc1.pdf". That name is then compared with each
                    // entry's nombre or nombreAlternativo.
                    string nombreAdjuntoPrincipal = Path.GetFileNameWithoutExtension(adjuntos[0].nombre);
                    if (adjuntos[i].nombre.Length > (nombreAdjuntoPrincipal.Length + 1)) {
                        string nombreAdjunto = adjuntos[i].nombre.Substring(nombreAdjuntoPrincipal.Length + 1);
                        adjuntoJustificante = adjuntosJustificante.FirstOrDefault(x => (x.nombre == nombreAdjunto) || (x.nombreAlternativo == nombreAdjunto));
                    }
                }
                if (adjuntoJustificante != null) {
                    //Adjunto asociado a la comunicación
                    Entidades.LexnetAdjunto dest = new Entidades.LexnetAdjunto();
                    // The id is the file's position in the group, so unmatched files leave gaps in
                    // the numbering.
                    dest.idAdjunto = i;
                    dest.nombreAdjunto = adjuntoJustificante.nombre;
                    dest.esPrincipal = (short)((adjuntoJustificante.principal) ? 1 : 0);
                    dest.idLexnet = mensaje.idLexnet;
                    guardarFichero(mensaje.idLexnet, dest.nombreAdjunto, datos);
                    GlobalesLexnet.servicioLexnet.crearAdjuntoLexnet(propiedades, dest);
                    numAdjuntos++;
                }
            }
            return numAdjuntos;
        }

        /// <summary>
        /// A duplicate Avantius id throws, and the whole notification is recorded as failed before
        /// anything is saved.
        /// </summary>
        private long crearMensajeAvantius(Entidades.LexnetMensajes mensaje) {
            if (GlobalesLexnet.servicioLexnet.existeMensajeIdAvantius(propiedades, mensaje.idAvantius))
                throw new Exception(String.Format("El mensaje ya existe (id: {0})", mensaje.idAvantius));
            return GlobalesLexnet.servicioLexnet.crearMensaje(propiedades, mensaje);
        }

        /// <summary>
        /// This applies the same duplicate rule to the Vereda id.
        /// </summary>
        private long crearMensajeVereda(Entidades.LexnetMensajes mensaje) {
            if (GlobalesLexnet.servicioLexnet.existeMensajeIdVereda(propiedades, mensaje.idVereda))
                throw new Exception(String.Format("El mensaje ya existe (id: {0})", mensaje.idVereda));
            return GlobalesLexnet.servicioLexnet.crearMensaje(propiedades, mensaje);
        }

        /// <summary>
        /// This applies the same duplicate rule to the composed JustiziaSIP id.
        /// </summary>
        private long crearMensajeJustiziaSIP(Entidades.LexnetMensajes mensaje) {
            if (GlobalesLexnet.servicioLexnet.existeMensajeIdJustiziaSIP(propiedades, mensaje.idJustiziaSIP))
                throw new Exception(String.Format("El mensaje ya existe (id: {0})", mensaje.idJustiziaSIP));
            return GlobalesLexnet.servicioLexnet.crearMensaje(propiedades, mensaje);
        }

        /// <summary>
        /// Two existence checks differ only in their last flag. If the first reports the message,
        /// it is rejected as a duplicate. If only the second reports it, the stored record is
        /// updated in place and its idLexnet is reused. Otherwise a new message is created.
        /// </summary>
        private long crearMensajeLexnet(Entidades.LexnetMensajes mensaje) {
            if (GlobalesLexnet.servicioLexnet.existeMensajeIdExterna(propiedades, (long)mensaje.idLexnetReal, false))
                throw new Exception(String.Format("El mensaje ya existe (id: {0})", mensaje.idLexnetReal));

            //Comprobar que existen los códigos de tipo de procedimiento y si no existen se crean con el texto descriptivo si dispomemos de ellos
            comprobarExisteTipoProcedimiento(mensaje.codigoTipoProcedimiento, mensaje.descTipoProcedimiento);
            // Both procedure types are ensured before the message is saved, so the codes it stores
            // can be resolved.
            comprobarExisteTipoProcedimiento(mensaje.codigoTipoProcedimientoOrigen, mensaje.descTipoProcedimientoOrigen);

            //Comprobar que el mensaje recibido no sea consecuencia de una actualización de estado de un mensaje ya existente.
            //Si es así, se actualizará únicamente los datos.                                                            
            if (GlobalesLexnet.servicioLexnet.existeMensajeIdExterna(propiedades, (long)mensaje.idLexnetReal, true)) {
                // The stored record supplies only its internal idLexnet. Every other field is
                // overwritten by the data parsed from the receipt.
                Entidades.LexnetMensajes msgOld = GlobalesLexnet.servicioLexnet.buscarMensajeIdExterna(propiedades, (long)mensaje.idLexnetReal);
                mensaje.idLexnet = msgOld.idLexnet;
                GlobalesLexnet.servicioLexnet.actualizarMensaje(propiedades, mensaje);
                return mensaje.idLexnet;
            }
            else
                return GlobalesLexnet.servicioLexnet.crearMensaje(propiedades, mensaje);
        }

        /// <summary>
        /// Each subject is resolved to a dn. Organo_Judicial uses its prefixed code. Every other
        /// subject type goes through the lookup by colegiado code. The sender's dn becomes the
        /// message's dnOrigen. Every other resolved subject is linked as a destination, flagged
        /// when its role is Traslado_Copias. Subjects without a dn are skipped.
        /// </summary>
        private void crearSujetos(Entidades.LexnetMensajes mensaje, List<PdfJustificanteLexnet.PdfSujeto> sujetos) {
            foreach (var sujeto in sujetos) {
                string dn = null;
                switch (sujeto.tipoSujeto) {
                    case PdfJustificanteLexnet.PdfSujeto.ESujeto.Procurador:
                    case PdfJustificanteLexnet.PdfSujeto.ESujeto.Abogado:
                    case PdfJustificanteLexnet.PdfSujeto.ESujeto.Graduado_Social:
                    // The default label shares this branch, so any subject type other than
                    // Organo_Judicial is looked up by colegiado code.
                    default:
                        DataTable entidad = GlobalesLexnet.servicioLexnet.buscarSujetosPorCodigoColegiado(propiedades, sujeto.codigo);
                        // The dn is kept only from a row whose subtype matches the subject's type.
                        // If several rows qualify, the last one wins.
                        foreach (DataRow row in entidad.Rows) {
                            //En el caso de tener más de una, controlar el que se ajuste al 100% el nombre y los apellidos
                            //Se ha capturado un caso en el que se trataba de agregar un remitente que, a pesar de tener el mismo número de colegiado, no coincidían el nombre y los apellidos
                            if (entidad.Rows.Count > 1)
                                if (!(sujeto.nombre.Contains(row["nombre"].ToString()) && sujeto.nombre.Contains(row["apellido1"].ToString()) && sujeto.nombre.Contains(row["apellido2"].ToString())))
                                    continue;
                            string _dn = row["dn"].ToString();
                            // A subtype that cannot be parsed becomes Nula, which never sets a dn.
                            Datos.CatalogosLexnet.TipoEntidad tipoEntidad = ExtensionMethods.EnumFromString(row["subtipo"].ToString(), Datos.CatalogosLexnet.TipoEntidad.Nula);
                            switch (tipoEntidad) {
                                case Datos.CatalogosLexnet.TipoEntidad.procuradores:
                                    if (sujeto.tipoSujeto == PdfJustificanteLexnet.PdfSujeto.ESujeto.Procurador)
                                        dn = _dn;
                                    break;
                                case Datos.CatalogosLexnet.TipoEntidad.abogados:
                                    if (sujeto.tipoSujeto == PdfJustificanteLexnet.PdfSujeto.ESujeto.Abogado)
                                        dn = _dn;
                                    break;
                                case Datos.CatalogosLexnet.TipoEntidad.graduadoSocial:
                                    if (sujeto.tipoSujeto == PdfJustificanteLexnet.PdfSujeto.ESujeto.Graduado_Social)
                                        dn = _dn;
                                    break;
                                default: break;
                            }
                        }
                        break;
                    case PdfJustificanteLexnet.PdfSujeto.ESujeto.Organo_Judicial:
                        // The court code gets a "5" prefix, so code "28079" becomes "528079". It
                        // is used only if a subject with that identifier already exists.
                        string n = "5" + sujeto.codigo;
                        if (GlobalesLexnet.servicioLexnet.existeSujeto(propiedades, n)) {
                            dn = n;
                        }
                        break;                    
                }
                if (!string.IsNullOrEmpty(dn)) {
                    // The sender changes the message itself, so it is saved again with the new
                    // origin. The loop then continues, so the sender is never also linked as a
                    // destination.
                    if (sujeto.tipoRol == PdfJustificanteLexnet.PdfSujeto.ERol.Remitente) {
                        mensaje.dnOrigen = dn;
                        GlobalesLexnet.servicioLexnet.actualizarMensaje(propiedades, mensaje);
                        continue;
                    }
                    GlobalesLexnet.servicioLexnet.asociarDestinoAMensaje(propiedades, dn, mensaje.idLexnet, (sujeto.tipoRol == PdfJustificanteLexnet.PdfSujeto.ERol.Traslado_Copias));
                }
            }
        }

        /// <summary>
        /// The check needs the leading dot and ignores case using the current culture.
        /// </summary>
        private bool tieneExtension(Adjunto adjunto, string extension) {
            return adjunto.nombre.EndsWith("." + extension, StringComparison.CurrentCultureIgnoreCase);
        }

        private bool esPdf(Adjunto adjunto) {
            return tieneExtension(adjunto, "pdf");
        }

        private bool esRtf(Adjunto adjunto) {
            return tieneExtension(adjunto, "rtf");
        }

        /// <summary>
        /// Holds a file name with any directory part removed, plus its full content in memory,
        /// rewound to position 0.
        /// </summary>
        private struct Adjunto {
            public string nombre { get; set; }
            public MemoryStream datos { get; set; }
        }

        /// <summary>
        /// Entries are read sequentially in archive order, and that order matters for Lexnet
        /// grouping. Directory entries are skipped. Each name keeps only the text after its last
        /// '/', so equal names in different folders become separate entries with the same name.
        /// </summary>
        private List<Adjunto> ExtraerFicherosZip(string ruta) {
            List<Adjunto> ficheros = new List<Adjunto>();
            using (ZipInputStream s = new ZipInputStream(File.OpenRead(ruta))) {
                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null) {
                    if (theEntry.IsDirectory)
                        continue;
                    Adjunto file = new Adjunto();
                    file.nombre = theEntry.Name;
                    file.datos = new MemoryStream();
                    string[] campos = file.nombre.Split('/');
                    file.nombre = campos[campos.Count() - 1];
                    int size = 2048;
                    byte[] data = new byte[2048];
                    // The entry is copied in 2048-byte chunks until Read returns zero, which marks
                    // the end of the current entry.
                    while (true) {
                        size = s.Read(data, 0, data.Length);
                        if (size <= 0)
                            break;
                        file.datos.Write(data, 0, size);
                    }
                    // The stream is rewound so that later readers start at the first byte.
                    file.datos.Position = 0;
                    ficheros.Add(file);
                }
            }
            return ficheros;
        }

        /// <summary>
        /// Only the top-level files of the folder are read, in the order Directory.GetFiles returns
        /// them.
        /// </summary>
        private List<Adjunto> ExtraerFicherosCarpeta(string ruta) {
            List<Adjunto> ficheros = new List<Adjunto>();
            string[] entries = Directory.GetFiles(ruta);
            foreach (var entry in entries) {
                if (((File.GetAttributes(entry)) & FileAttributes.Directory) == FileAttributes.Directory)
                    continue;
                Adjunto file = new Adjunto();
                file.nombre = Path.GetFileName(entry);
                file.datos = new MemoryStream();
                using (var fstr = new FileStream(entry, FileMode.Open, FileAccess.Read)) {
                    fstr.CopyTo(file.datos);
                }
                file.datos.Position = 0;
                ficheros.Add(file);
            }
            return ficheros;
        }

        /// <summary>
        /// Avantius and Vereda: the key is every '_' field except the last two. JustiziaSip: the
        /// key is the first field up to its first '.'. Lexnet: a file joins the first existing key
        /// its name starts with. Otherwise it must be a PDF, and it opens a new group keyed by its
        /// name without extension. A non-PDF file with no group throws, which aborts the whole
        /// package.
        /// </summary>
        private Dictionary<string, List<Adjunto>> GetNotificaciones(List<Adjunto> ficheros) {
            Dictionary<string, List<Adjunto>> notificaciones = new Dictionary<string, List<Adjunto>>();
            foreach (Adjunto fichero in ficheros) {
                string clave = null;
                switch (tipo) {
                    case tipoImportacion.Avantius:
                    case tipoImportacion.Vereda:
                        string[] campos = fichero.nombre.Split(SEPARADOR_AVANTIUS_VEREDA);
                        clave = campos[0];
                        // Example: "123-19_Auto_Notif_00.pdf" gives the key "123-19_Auto". A name
                        // with one or two fields keeps just its first field.
                        for (int i = 1; i < (campos.Count() - 2); i++)
                            clave = clave + SEPARADOR_AVANTIUS_VEREDA + campos[i];
                        if (!notificaciones.Keys.Contains(clave))
                            notificaciones[clave] = new List<Adjunto>();
                        notificaciones[clave].Add(fichero);
                        break;
                    case tipoImportacion.JustiziaSip:
                        campos = fichero.nombre.Split(SEPARADOR_AVANTIUS_VEREDA);
                        clave = campos[0].Split('.')[0];
                        if (!notificaciones.Keys.Contains(clave))
                            notificaciones[clave] = new List<Adjunto>();
                        notificaciones[clave].Add(fichero);
                        break;
                    case tipoImportacion.Lexnet:
                        // A Lexnet file can only join a group that already exists, so an
                        // attachment listed before its principal PDF makes the whole import fail.
                        clave = notificaciones.Keys.FirstOrDefault(x => fichero.nombre.StartsWith(x));
                        if (clave == null) {
                            if (esPdf(fichero))
                                notificaciones.Add(Path.GetFileNameWithoutExtension(fichero.nombre), new List<Adjunto> { fichero });
                            else
                                throw new Exception("No es un fichero Lexnet válido");
                        }
                        else
                            notificaciones[clave].Add(fichero);
                        break;
                    default: break;
                }
            }
            return notificaciones;
        }

        /// <summary>
        /// The target directory comes from the configuration for this message. The resolved path
        /// must stay inside that directory, or the method throws, so names with ".." or a root are
        /// rejected. An existing file with the same name is overwritten.
        /// </summary>
        private void guardarFichero(long idLexnet, string nombre, byte[] datos) {
            string temp = ConfiguracionLexnet.getDirectorioAdjuntos(propiedades, idLexnet, true);
            string rutaFichero = Path.Combine(temp, nombre);
            // An empty directory falls back to the current directory.
            string directorioBase = Path.GetFullPath(String.IsNullOrEmpty(temp) ? "." : temp);
            // The trailing separator stops a base such as "/data/adj" from accepting
            // "/data/adj2/file".
            if (!directorioBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
                directorioBase += Path.DirectorySeparatorChar;
            if (!Path.GetFullPath(rutaFichero).StartsWith(directorioBase, StringComparison.OrdinalIgnoreCase))
                throw new Exception(String.Format("Nombre de adjunto no válido: {0}", nombre));
            using (Stream s = File.Open(rutaFichero, FileMode.Create)) {
                s.Write(datos, 0, datos.Length);
            }
        }

        /// <summary>
        /// fichero is the imported ZIP or folder path, not the individual file. idLexnet and
        /// numFicheros stay null on failure. numFicheros counts the principal plus the attachments.
        /// </summary>
        public struct Resultado {
            public string fichero { get; set; }
            public long? idLexnet { get; set; }
            public bool importado { get; set; }
            public int? numFicheros { get; set; }
            public string mensaje { get; set; }
        }

        /// <summary>
        /// Imports one group: it validates the first file, creates the message and attachments for
        /// the type, and records the result. Any exception becomes a failure entry for this group
        /// only. Steps already done before the exception are not undone here.
        /// </summary>
        private void ImportarNotificacion(string ruta, string clave, List<Adjunto> adjuntos) {
            try {
                // Los documentos de LexNet no traen extensión .pdf en el nombre
                if (adjuntos == null || adjuntos.Count == 0 || adjuntos[0].datos.Length == 0 || String.IsNullOrEmpty(adjuntos[0].nombre) || (tipo == tipoImportacion.Lexnet && !esPdf(adjuntos[0])))
                    throw new Exception(string.Format("No es un fichero {0} válido", tipo.ToString()));

                Entidades.LexnetMensajes mensaje = null;
                int numAdjuntos = 0;
                int numCampos = 0;
                string[] campos = null;
                switch (tipo) {
                    case tipoImportacion.Avantius:
                    case tipoImportacion.Vereda:
                        // The split uses the group key, not a file name. Avantius keys must have 3
                        // or 4 fields, while Vereda keys are not checked.
                        campos = clave.Split(SEPARADOR_AVANTIUS_VEREDA);
                        numCampos = campos.Count();
                        if (numCampos != 3 && numCampos != 4 && tipo == tipoImportacion.Avantius)
                            throw new Exception("¿Fichero Avantius válido? El nombre del PDF principal no parece correcto.");
                        mensaje = new Entidades.LexnetMensajes();
                        mensaje.asociado = 0;
                        mensaje.estado = 0;
                        mensaje.fechaDescarga = DateTime.Now;
                        mensaje.leido = false;
                        mensaje.pendienteImprimir = false;
                        mensaje.subusu = propiedades.subusu;
                        mensaje.asunto = clave;
                        // The procedure number "123-19" becomes "123/2019", and "123-2019" becomes
                        // "123/2019". Any other shape is kept as it is.
                        string procedimiento = campos[0];                        
                        string[] campos_procedimiento = procedimiento.Split('-');
                        if (campos_procedimiento.Count() == 2) {
                            procedimiento = campos_procedimiento[0] + "/";
                            if (campos_procedimiento[1].Length == 2)
                                campos_procedimiento[1] = "20" + campos_procedimiento[1];
                            procedimiento += campos_procedimiento[1];
                        }                        
                        mensaje.numeroProcedimiento = procedimiento;
                        string nomFichero = campos[1];
                        if (numCampos == 4)
                            nomFichero = nomFichero + SEPARADOR_AVANTIUS_VEREDA + campos[2];
                        if (tipo == tipoImportacion.Vereda) {
                            mensaje.idVereda = clave;
                            mensaje.tipoMensaje = Datos.CatalogosLexnet.TipoMensaje.Vereda.ToDescription();
                            mensaje.idCarpeta = "VEREDA";
                            mensaje.idLexnet = crearMensajeVereda(mensaje);
                        }
                        else {
                            mensaje.idAvantius = clave;
                            mensaje.tipoMensaje = Datos.CatalogosLexnet.TipoMensaje.Avantius.ToDescription();
                            mensaje.idCarpeta = "AVANTIUS";
                            mensaje.idLexnet = crearMensajeAvantius(mensaje);
                        }
                        crearAdjuntosAvantiusVereda(mensaje, adjuntos);
                        // Every file after the first is counted, whichever one is marked
                        // principal.
                        numAdjuntos = adjuntos.Count - 1;
                        break;
                    case tipoImportacion.JustiziaSip:
                        // Every field comes from the first file's name. That name needs a '-' in
                        // its first field and at least four '_' fields, or IndexOutOfRange is
                        // recorded instead of the validation message below.
                        campos = adjuntos[0].nombre.Split(SEPARADOR_AVANTIUS_VEREDA);
                        string nom = campos[3];
                        numCampos = campos.Count();
                        string key = campos[0].Split('-')[1].Trim();
                        if (numCampos != 7)
                            throw new Exception("¿Fichero JustiziaSIP válido? El nombre del PDF principal no parece correcto.");
                        mensaje = new Entidades.LexnetMensajes();
                        mensaje.asociado = 0;
                        mensaje.estado = 0;
                        mensaje.fechaDescarga = DateTime.Now;
                        mensaje.leido = false;
                        mensaje.pendienteImprimir = false;
                        mensaje.subusu = propiedades.subusu;
                        mensaje.asunto = Path.GetFileNameWithoutExtension(campos[6]);
                        try {
                            // Example: "20190000123" gives "123/2019", with the first four
                            // characters as the year and leading zeros trimmed from the rest.
                            // Names shorter than four characters leave the number null.
                            mensaje.numeroProcedimiento = nom.Substring(4).TrimStart(new char[] { '0' }) + "/" + nom.Substring(0, 4);
                        }
                        catch {
                            mensaje.numeroProcedimiento = null;
                        }
                        // When the key contains 14 digits, it is parsed as yyyyMMddHHmmss. For
                        // example, "20190315103000" gives 15 March 2019, 10:30:00.
                        if (Regex.IsMatch(key, "[0-9]{14}")) {
                            mensaje.fechaEnvio = DateTime.ParseExact(key, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                        }
                        // This composed id is the value the duplicate check compares.
                        mensaje.idJustiziaSIP = campos[1] + "_" + campos[2] + "_" + campos[3] + "_" + campos[4];
                        mensaje.tipoMensaje = Datos.CatalogosLexnet.TipoMensaje.JustiziaSIP.ToDescription();
                        mensaje.idCarpeta = "JUSTIZIASIP";
                        mensaje.idLexnet = crearMensajeJustiziaSIP(mensaje);
                        crearAdjuntosJustiziaSIP(mensaje, adjuntos);
                        numAdjuntos = adjuntos.Count - 1;
                        break;
                    case tipoImportacion.Lexnet:
                        // The receipt PDF must yield a message with a positive idLexnetReal and at
                        // least one listed attachment, or the group fails before anything is
                        // stored.
                        PdfJustificanteLexnet pdf = new PdfJustificanteLexnet(adjuntos[0].datos, adjuntos[0].nombre, propiedades);
                        mensaje = pdf.Mensaje;
                        if (mensaje == null || mensaje.idLexnetReal == null || mensaje.idLexnetReal <= 0 || pdf.Adjuntos == null || pdf.Adjuntos.Count == 0)
                            throw new Exception("¿Fichero Lexnet válido? No se ha podido extraer información del PDF principal");                        
                        // The message is created first because the attachments and subjects both
                        // need its idLexnet.
                        mensaje.idLexnet = crearMensajeLexnet(mensaje);
                        numAdjuntos = crearAdjuntosLexnet(mensaje, adjuntos, pdf.Adjuntos);
                        crearSujetos(mensaje, pdf.Sujetos);
                        break;
                    default: break;
                }
                // The summary text combines the procedure number, the subject and the message
                // type.
                resultados.Add(new Resultado() { fichero = ruta, idLexnet = mensaje.idLexnet, importado = true, numFicheros = numAdjuntos + 1, mensaje = Cadenas.ToFullName(mensaje.numeroProcedimiento, mensaje.asunto, "(" + mensaje.tipoMensaje + ")") });
            }
            catch (Exception ex) {                
                resultados.Add(new Resultado() { fichero = ruta, importado = false, mensaje = ex.Message });
            }
        }

        /// <summary>
        /// If reading the archive or grouping its files fails, the whole archive gets a single
        /// failure entry. Otherwise each group adds its own entry. The returned list is the shared
        /// field.
        /// </summary>
        public List<Resultado> Importar(string ruta) {
            try {
                List<Adjunto> ficheros = ExtraerFicherosZip(ruta);
                Dictionary<string, List<Adjunto>> notificaciones = GetNotificaciones(ficheros);
                foreach (string key in notificaciones.Keys)
                    ImportarNotificacion(ruta, key, notificaciones[key]);
            }
            catch (Exception ex) {                
                resultados.Add(new Resultado() { fichero = ruta, importado = false, mensaje = ex.Message });
            }
            return resultados;
        }

        /// <summary>
        /// Behaves the same as Importar, but reads the top-level files of a folder instead of an
        /// archive.
        /// </summary>
        public List<Resultado> ImportarCarpeta(string ruta) {
            try {
                List<Adjunto> ficheros = ExtraerFicherosCarpeta(ruta);
                Dictionary<string, List<Adjunto>> notificaciones = GetNotificaciones(ficheros);
                foreach (string key in notificaciones.Keys)
                    ImportarNotificacion(ruta, key, notificaciones[key]);
            }
            catch (Exception ex) {
                resultados.Add(new Resultado() { fichero = ruta, importado = false, mensaje = ex.Message });
            }
            return resultados;
        }

    }
}
