/*
 * Fills RTF or HTML template documents with values read from configurable data origins, and
 * supplies helpers that build field and folder trees, convert document formats and file results as
 * attachments. An instance is bound to one principal origin: the constructor loads its
 * lowercase-keyed field dictionary, and each transformation resolves the principal record from key
 * values, expands repeating table rows, then replaces every remaining field in header, footer and
 * body. Related origins are queried lazily through cargarDatosTabla and held in a cache that is
 * reset per transformation. Static members (the odontogram sort spec, lIdPlant, hashTipoFichero,
 * the resource images) are shared by all instances.
 */
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Printing;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraRichEdit.API.Native;
using Modelo.Auxiliar;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Documentos;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Entidades.Plantillas;
using Modelo.Gestor;
using Modelo.Informes;
using Modelo.Logs;
using Modelo.MicrosoftGraph.Context;
using Modelo.MicrosoftGraph.Servicios;
using Modelo.Odontogramas;
using Modelo.Odontogramas.Auxiliar;
using Modelo.Servicios.ServicioOdontogramas;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using static Modelo.Factorias.Servicios;

namespace Modelo.Plantillas
{
    /// <summary>
    /// Per-instance state covers one principal origin, so one object can render several templates
    /// of that origin in turn; cache, elemPrincipal and idRealOdontTMP are overwritten by each
    /// transformation, so one instance must not render two documents at the same time.
    /// </summary>
    public class GestorPlantilla
    {
        #region Public


        /// <summary>
        /// Opening marker of the readable labels that prepararPlantillaHtml writes into field
        /// results; recuperarCamposDesdeHtml builds its search pattern from this and FinalEtiqueta,
        /// so the two must change together.
        /// </summary>
        public static char InicioEtiqueta
        {
            get
            {
                return '«';
            }
        }

        public static char FinalEtiqueta
        {
            get
            {
                return '»';
            }
        }

        /// <summary>
        /// Sort spec for expanded table rows, shaped like "[column] rest", e.g. "[importe] DESC".
        /// Being static it is seen by every caller; the static transformarPlantilla copies it into
        /// campoOrdenPresupuestosOdontograma_instancia and clears it, so it must be set right
        /// before that call and affects only one rendering.
        /// </summary>
        public static string campoOrdenPresupuestosOdontograma { set; get; }

        /// <summary>
        /// Picture placed where a signature field stands; when null, reemplazarFirma writes the
        /// text [firma] into the field result instead.
        /// </summary>
        public Image Firma { set; get; }
        #endregion Public

        #region Private

        /// <summary>
        /// Values returned through obtenerTipoCRM's out parameter; ObtenerTipoPlantillaWeb reads
        /// itipo with the same meaning, 0 for the expedientes variants and 1 for the clientes
        /// variants.
        /// </summary>
        private const int ITIPO_EXP = 0;
        private const int ITIPO_CLI = 1;
        private const char inicioEtiq = '[';
        private const char finalEtiq = ']';

        /// <summary>
        /// Instance name passed to every service call and, through obtenerConsulta, spliced into
        /// table names inside SQL text.
        /// </summary>
        private string instancia;
        private int numEmpresa;
        private int idOrigenPrincipal;
        /// <summary>
        /// Field definitions by name. Lookups always use the lowercased field code, so a field is
        /// found only when its stored key is lowercase.
        /// </summary>
        private Dictionary<string, plantillacampo> campos;
        /// <summary>
        /// Data per origin id: a DataRow, a DataTable or another object such as the company record.
        /// Reset at the start of each transformation; the principal and parent origin ids map to
        /// elemPrincipal.
        /// </summary>
        private Dictionary<int, object> cache;
        /// <summary>
        /// Definition of the principal origin; its query, filters, parent and tipo drive
        /// obtenerElementoUnico, cargarActuacion and cargarOportunidad.
        /// </summary>
        private plantillaorigen origenPrincipal;
        private DatosPlantilla datos;
        /// <summary>
        /// Parent of the principal origin, or null; cargarDatosTabla treats it like the principal
        /// origin, and obtenerDatosGenerales also searches its associations.
        /// </summary>
        private int? idOrigenPadre = null;
        private tablaPlantilla tipoOrigen = tablaPlantilla.CONSULTA;
        private MNGraphContext GraphContext = null;
        /// <summary>
        /// Record the template is filled from: a DataRow from obtenerElementoUnico or any object
        /// passed in; obtenerValor reads it by column name or by public property.
        /// </summary>
        private object elemPrincipal = null;
        /// <summary>
        /// Odontogram id to draw, taken from the key idOdontogramaReal; -1 means the id of
        /// elemPrincipal is used.
        /// </summary>
        private int idRealOdontTMP = -1;
        private Modelo.Servicios.ServicioPlantillasHtml.ServicioPlantillasHtml servicioPlantillasHTML = ServicioPlantillasHtml;

        //para poder preparar una plantilla aunque origen no esté activo
        public string campoOrdenPresupuestosOdontograma_instancia;

        /// <summary>
        /// The principal origin must exist, since its origendatos and parent are read at once.
        /// Fields are loaded with soloVisibles false; access is then decided per field through
        /// tienePermisos when a tag is evaluated.
        /// </summary>
        public GestorPlantilla(string instancia, int numEmpresa, int idOrigen)
        {
            this.idOrigenPrincipal = idOrigen;
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.cache = new Dictionary<int, object>();
            this.datos = new DatosPlantilla(instancia);

            this.origenPrincipal = datos.buscarOrigen(instancia, idOrigenPrincipal);
            tipoOrigen = (tablaPlantilla)this.origenPrincipal.origendatos;
            idOrigenPadre = this.origenPrincipal.idOrigenPadre;

            this.campos = obtenerCampos(instancia, numEmpresa, idOrigenPrincipal, false);
        }

        /// <summary>
        /// Builds the name-to-field dictionary for an origin: the parent origin's fields first,
        /// then its own, both queried in the context of idOrigen. Because later duplicates are
        /// dropped, a parent field wins over a same-named own field. An unknown origin yields an
        /// empty dictionary rather than an error.
        /// </summary>
        public static Dictionary<string, plantillacampo> obtenerCampos(string instancia, int numEmpresa, int idOrigen, bool soloVisibles)
        {
            var origen = ServicioPlantillasHtml.buscarOrigen(instancia, idOrigen);
            var campos = new Dictionary<string, plantillacampo>();

            if (origen != null)
            {
                if (origen.idOrigenPadre != null)
                    obtenerCampos(instancia, numEmpresa, idOrigen, origen.idOrigenPadre.Value, ref campos, soloVisibles);

                obtenerCampos(instancia, numEmpresa, idOrigen, idOrigen, ref campos, soloVisibles);
            }

            return campos;
        }

        /// <summary>
        /// Adds to resultado the fields of idOrigenCampos, then the fields of each origin
        /// associated with it (and of that origin's parent) under the associated origin's prefix,
        /// then profile macro fields. Each field gets its permission flag and its display title
        /// from Metadatos; the first entry for a name is kept.
        /// </summary>
        private static void obtenerCampos(string instancia, int numEmpresa, int idOrigenPrincipal, int idOrigenCampos, ref Dictionary<string, plantillacampo> resultado, bool soloVisibles)
        {
            var dt = ServicioPlantillasHtml.obtenerCamposPorOrigen(instancia, idOrigenPrincipal, idOrigenCampos, soloVisibles);

            foreach (DataRow row in dt.Rows)
            {
                plantillacampo campo = ServicioPlantillasHtml.crearInstanciaCampo(row);

                // Visibility is stored, not used to filter: fields without permission stay in the
                // dictionary and later evaluate to an empty string.
                campo.tienePermisos = Metadatos.obtenerVisibilidad(instancia, numEmpresa, campo.permiso);
                campo.titulo = Metadatos.obtenerEtiqueta(instancia, numEmpresa, campo.tablatitulo, campo.titulo, campo.origentitulo);

                // Keys are lowercased here to match the lowercased field codes read from
                // documents; a second row with the same name is ignored.
                if (!resultado.ContainsKey(campo.nombre.ToLower()))
                    resultado.Add(campo.nombre.ToLower(), campo);
            }

            //Si la consulta tiene asociados añado sus campos
            DataTable tOrigenAsociados = ServicioPlantillasHtml.obtenerOrigenesAsociados(instancia, idOrigenCampos);
            foreach (DataRow origenAsociado in tOrigenAsociados.Rows)
            {
                int idOrigenAsoc = (int)origenAsociado["idOrigenAsociado"];
                plantillaorigen dOrigen = ServicioPlantillasHtml.buscarOrigen(instancia, idOrigenAsoc);
                if (dOrigen != null)
                {
                    string prefijoAsoc = dOrigen.prefijo;
                    // The prefix renames each field to prefix_column, so two associated origins
                    // with the same column names do not collide; e.g. prefix cli and column nombre
                    // give cli_nombre.
                    obtenerCampos(instancia, numEmpresa, idOrigenPrincipal, dOrigen, ref resultado, soloVisibles, prefijoAsoc);
                    if (dOrigen.idOrigenPadre != null)
                    {
                        plantillaorigen osup = ServicioPlantillasHtml.buscarOrigen(instancia, dOrigen.idOrigenPadre.Value);
                        // The associated origin's parent contributes fields under the same prefix
                        // as the associated origin itself.
                        obtenerCampos(instancia, numEmpresa, idOrigenPrincipal, osup, ref resultado, soloVisibles, prefijoAsoc);
                    }
                }
            }

            //Si el origen tiene carpeta de perfil, cargaré también los campos de las macros de los perfiles
            lIdPlant = ServicioPlantillasHtml.ObtenerIdPlantillasOrigenClientes(instancia, numEmpresa);
            // lIdPlant, refreshed just above, is static and shared by every caller. Only when the
            // origin has a folder named perfil with an integer id are profile macro fields added,
            // once for each plantilla id in that list.
            DataTable t = ServicioPlantillasHtml.buscarCampoCarpetaPorOrigen(instancia, idOrigenCampos, "perfil");

            int idperfil = -1;
            if (t != null && t.Rows.Count != 0 && int.TryParse(t.Rows[0]["id"].ToString(), out idperfil))
            {
                foreach (int idplantilla in lIdPlant)
                {
                    ServicioPlantillasHtml.AñadirCamposMacrosPerfil(instancia, numEmpresa, ref resultado, idplantilla, idperfil, null);
                }
            }
        }

        /// <summary>
        /// Returns folder nodes, not field nodes: every node that is a direct child of the first
        /// root, plus any other node that has no parent. The tree must have at least one root node,
        /// since Nodos[0] is read unchecked.
        /// </summary>
        public static List<NodoArbol> obtenerCamposOrigen(string instancia, int numEmpresa, tipoPlantilla tipo)
        {
            //1º -> Obtengo las carpetas
            Arbol arbol = obtenerArbolCarpetasPlantilla(instancia, numEmpresa, tipo);

            NodoArbol rootNodo = arbol.Nodos[0];

            //2º -> Cargo los campos sobre el arbol
            List<NodoArbol> resultado = new List<NodoArbol>();

            foreach (NodoArbol nodo in arbol.obtenerTodos())
            {
                if ((nodo != rootNodo && nodo.Padre == null) || nodo.Padre == rootNodo)
                {
                    resultado.Add(nodo);
                }
            }

            return resultado;
        }

        /// <summary>
        /// Variant for one associated origin: a field is usable only when both the origin's
        /// permission and its own permission pass. With a prefix the name becomes lowercase
        /// prefix_column; without one the name is kept as the row gives it.
        /// </summary>
        private static void obtenerCampos(string instancia, int numEmpresa, int idOrigenPrincipal, plantillaorigen origenAsociado, ref Dictionary<string, plantillacampo> resultado, bool soloVisibles, string prefijo)
        {
            bool verOrigenAsociado = Metadatos.obtenerVisibilidad(instancia, numEmpresa, origenAsociado.permiso);
            var dt2 = ServicioPlantillasHtml.obtenerCamposPorOrigen(instancia, idOrigenPrincipal, origenAsociado.id, soloVisibles);

            foreach (DataRow row in dt2.Rows)
            {
                var campo = ServicioPlantillasHtml.crearInstanciaCampo(row);
                campo.tienePermisos = verOrigenAsociado && Metadatos.obtenerVisibilidad(instancia, numEmpresa, campo.permiso);
                campo.titulo = Metadatos.obtenerEtiqueta(instancia, numEmpresa, campo.tablatitulo, campo.titulo, campo.origentitulo);

                if (!String.IsNullOrEmpty(prefijo))
                    campo.nombre = (prefijo + "_" + campo.campo).ToLower();

                if (!resultado.ContainsKey(campo.nombre))
                    resultado.Add(campo.nombre, campo);
            }
        }

        /// <summary>
        /// Maps each field name to a readable label made of its parent folder's text and its own
        /// text with spaces turned to underscores; e.g. folder Datos cliente and field Nombre give
        /// Datos_cliente_Nombre. The first node for a name wins; every field node needs a parent,
        /// as Padre.Texto is read directly.
        /// </summary>
        private static Dictionary<string, string> obtenerCamposArbol(string instancia, int numEmpresa, int idOrigen)
        {
            Dictionary<string, string> resultado = new Dictionary<string, string>();

            var arbol = new Arbol();
            cargarArbolCampos(instancia, numEmpresa, arbol, idOrigen, false);

            List<NodoArbol> nodos = arbol.obtenerTodos();
            foreach (NodoArbol nodo in nodos)
            {
                if (nodo.Tag != null && nodo.Tag is plantillacampo)
                {
                    plantillacampo campo = (plantillacampo)nodo.Tag;
                    if (!resultado.ContainsKey(campo.nombre))
                    {
                        string pathCampo = nodo.Padre.Texto + " " + nodo.Texto;
                        pathCampo = pathCampo.Replace(" ", "_");
                        resultado.Add(campo.nombre, pathCampo);
                    }
                }
            }
            return resultado;
        }

        /// <summary>
        /// Walks up from nodo to the first root, prepending each label; for root &gt; Clientes &gt;
        /// Cartas the node Cartas yields Clientes\Cartas, and the root itself yields an empty
        /// string.
        /// </summary>
        public static string obtenerRutaRelativa(Arbol arbolCarpetas, NodoArbol nodo)
        {
            var res = "";
            while (nodo != arbolCarpetas.Nodos[0])
            {
                res = Path.Combine(nodo.Texto, res);
                nodo = nodo.Padre;
            }
            return res;
        }
        /// <summary>
        /// Entry point by template id: loads the template record (a missing id is logged and
        /// thrown), builds a gestor for its origin, reads the template file and renders it with the
        /// given keys.
        /// </summary>
        public static Stream transformarPlantilla(string instancia, int numEmpresa, int idPlantilla, Dictionary<string, object> llaves, formatoPlantilla formato)
        {
            var plantilla = ServicioPlantillasHtml.buscarPlantilla(instancia, idPlantilla);
            if (plantilla == null)
            {
                //saltamos error, plantilla no encontrada
                string errorMessage = "Objeto plantillahtml no encontrado. Id: " + idPlantilla;
                LogManager.RecordError(errorMessage);
                throw new Exception(errorMessage);
            }

            GestorPlantilla gestor = new GestorPlantilla(instancia, numEmpresa, plantilla.idOrigen);
            //generamos una variable de instancia para poder preparar una plantilla de odontograma
            gestor.campoOrdenPresupuestosOdontograma_instancia = campoOrdenPresupuestosOdontograma;
            // Clearing the static right after copying it limits the sort to this one rendering;
            // later callers must set it again.
            campoOrdenPresupuestosOdontograma = null;


            var contenido = obtenerContenidoPlantilla(instancia, numEmpresa, idPlantilla);

            return gestor.transformarPlantilla(contenido, llaves, formato);
        }

        /// <summary>
        /// Reads a template file fully into a new MemoryStream positioned at 0. Without
        /// rutaPlantilla, the stored relative path is joined to the configured RTF template
        /// directory. Any failure, a missing file included, is logged with the template id and
        /// rethrown as a new Exception carrying the original message.
        /// </summary>
        public static Stream obtenerContenidoPlantilla(string instancia, int numEmpresa, int idPlantilla, string rutaPlantilla = null)
        {
            try
            {
                var ruta = rutaPlantilla;
                if (ruta == null)
                {
                    ruta = ServicioPlantillasHtml.obtenerRutaPlantilla(instancia, idPlantilla);
                    ruta = Path.Combine(ObtenerConfiguracion.directorioPlantillasRTF(instancia), ruta);
                }

                MemoryStream stream = new MemoryStream();
                var fs = new FileStream(ruta, FileMode.Open, FileAccess.Read);
                // Convert.ToInt32 throws OverflowException for files beyond Int32.MaxValue bytes;
                // the catch below turns that into the generic error.
                var fsLen = Convert.ToInt32(fs.Length);
                var by = new byte[fsLen];
                var bytesRead = fs.Read(by, 0, fsLen);
                fs.Close();

                stream.Write(by, 0, fsLen);
                // Rewound so the caller reads from the start.
                stream.Position = 0;

                return stream;
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error al obtener el contenido de la plantilla: " + idPlantilla + ". " + e.ToString());
                throw new Exception("Error al obtener el contenido de la plantilla. " + e.Message);
            }
        }

        /// <summary>
        /// Key-based rendering: resets the cache, reads the odontogram override, resolves
        /// elemPrincipal from the keys (preloading actuation and opportunity rows), then renders.
        /// The value under idOdontogramaReal must be a boxed int, as it is cast directly.
        /// </summary>
        public Stream transformarPlantilla(Stream plantilla, Dictionary<string, object> llaves, formatoPlantilla formato)
        {
            cache = new Dictionary<int, object>();


            if (llaves.ContainsKey("idOdontogramaReal"))
                idRealOdontTMP = (int)llaves["idOdontogramaReal"];
            else
                idRealOdontTMP = -1;

            // Must run after the cache reset above, because it stores preloaded rows in the new
            // cache.
            buscarElementoPrincipal(llaves);

            return transformarPlantilla(plantilla, formato);
        }

        /// <summary>
        /// Renders from an already-loaded record. The cache is not reset here, so origin data
        /// cached by an earlier call on this instance is used again.
        /// </summary>
        public Stream transformarPlantilla(Stream plantilla, object elem, formatoPlantilla formato)
        {
            elemPrincipal = elem;
            return transformarPlantilla(plantilla, formato);
        }

        /// <summary>
        /// Wraps template text in a stream encoded with Encoding.Default; whatever produced the
        /// text must agree with that encoding.
        /// </summary>
        public Stream transformarPlantilla(string plantilla, formatoPlantilla formato)
        {
            var mss = new MemoryStream(Encoding.Default.GetBytes(plantilla));
            return transformarPlantilla(mss, formato);
        }

        /// <summary>
        /// Core rendering: loads the stream as RTF for RTF and Rtf2Pdf, otherwise as HTML; fills
        /// the first section's header and footer, then the body; returns PDF for Rtf2Pdf and RTF
        /// for every other format, positioned at 0. Export errors are logged and rethrown; the
        /// document server is disposed either way.
        /// </summary>
        public Stream transformarPlantilla(Stream plantilla, formatoPlantilla formato)
        {
            using (var server = new DevExpress.XtraRichEdit.RichEditDocumentServer())
            {
                server.BeforeExport += server_BeforeExport;

                server.Document.LoadDocument(plantilla, formato == formatoPlantilla.RTF || formato == formatoPlantilla.Rtf2Pdf ? DevExpress.XtraRichEdit.DocumentFormat.Rtf : DevExpress.XtraRichEdit.DocumentFormat.Html);

                // Only Sections[0] is handled, so headers and footers of later sections keep their
                // fields.
                DevExpress.XtraRichEdit.API.Native.Section section = server.Document.Sections[0];

                DevExpress.XtraRichEdit.API.Native.SubDocument headerSd = section.BeginUpdateHeader();
                transformarDocumento(headerSd);
                section.EndUpdateHeader(headerSd);

                DevExpress.XtraRichEdit.API.Native.SubDocument footerSd = section.BeginUpdateFooter();
                transformarDocumento(footerSd);
                section.EndUpdateFooter(footerSd);

                // Body last; header, footer and body are separate SubDocuments, so each has its
                // own field list.
                transformarDocumento(server.Document);


                try
                {
                    var stream = new MemoryStream();

                    // To avoid 'Out of memory'
                    GC.Collect();

                    if (formato == formatoPlantilla.Rtf2Pdf)
                        server.ExportToPdf(stream);
                    else
                        server.Document.SaveDocument(stream, DevExpress.XtraRichEdit.DocumentFormat.Rtf);

                    stream.Position = 0;
                    return stream;
                }
                catch (Exception e)
                {
                    LogManager.RecordError("Error al transformar plantilla: " + e.ToString());
                    throw;
                }
                finally
                {
                    // To avoid 'Out of memory'
                    GC.Collect();
                }
            }
        }

        /// <summary>
        /// Produces one document holding a rendered copy of the template for every key set, each
        /// copy after the first in a new section. The template is captured once as RTF text so
        /// every copy starts from the untouched template. Output follows the single-document rule:
        /// PDF for Rtf2Pdf, otherwise RTF.
        /// </summary>
        public Stream transformarPlantillaUnificada(Stream plantilla, List<Dictionary<string, object>> llaves, formatoPlantilla formato)
        {
            using (var serverNew = new DevExpress.XtraRichEdit.RichEditDocumentServer())
            {
                serverNew.BeforeExport += server_BeforeExport;
                serverNew.Document.LoadDocument(plantilla, formato == formatoPlantilla.RTF || formato == formatoPlantilla.Rtf2Pdf ? DevExpress.XtraRichEdit.DocumentFormat.Rtf : DevExpress.XtraRichEdit.DocumentFormat.Html);

                var sourceString = serverNew.Document.RtfText;



                for (var i = 0; i < llaves.Count; i++)
                {
                    using (var server = new DevExpress.XtraRichEdit.RichEditDocumentServer())
                    {
                        server.BeforeExport += server_BeforeExport;
                        // The stream was already read by serverNew; the RtfText assignment that
                        // follows is what gives this server the template content.
                        server.Document.LoadDocument(plantilla, formato == formatoPlantilla.RTF || formato == formatoPlantilla.Rtf2Pdf ? DevExpress.XtraRichEdit.DocumentFormat.Rtf : DevExpress.XtraRichEdit.DocumentFormat.Html);
                        server.Document.RtfText = sourceString;

                        // A fresh cache per key set forces related origins to be queried again for
                        // each record. idRealOdontTMP is not touched here and keeps whatever value
                        // it last had.
                        cache = new Dictionary<int, object>();
                        buscarElementoPrincipal(llaves[i]);

                        DevExpress.XtraRichEdit.API.Native.Section section = server.Document.Sections[0];

                        DevExpress.XtraRichEdit.API.Native.SubDocument headerSd = section.BeginUpdateHeader();
                        transformarDocumento(headerSd);
                        section.EndUpdateHeader(headerSd);

                        DevExpress.XtraRichEdit.API.Native.SubDocument footerSd = section.BeginUpdateFooter();
                        transformarDocumento(footerSd);
                        section.EndUpdateFooter(footerSd);

                        transformarDocumento(server.Document);

                        // The first copy replaces the template content of serverNew; later copies
                        // are appended after a new section, so each record starts its own section.
                        if (i == 0)
                        {
                            serverNew.Document.RtfText = server.Document.RtfText;
                        }
                        else
                        {
                            serverNew.Document.AppendSection();
                            serverNew.Document.AppendRtfText(server.Document.RtfText);
                        }
                    }
                }

                var stream = new MemoryStream();

                // With an empty key list, serverNew still holds the untouched template, and that
                // is what gets exported.
                if (formato == formatoPlantilla.Rtf2Pdf)
                    serverNew.ExportToPdf(stream);
                else
                    serverNew.Document.SaveDocument(stream, DevExpress.XtraRichEdit.DocumentFormat.Rtf);


                stream.Position = 0;
                return stream;
            }
        }

        // This function replaces all text present in the RichEditControl
        // with field results.
        void transformarDocumento(DevExpress.XtraRichEdit.API.Native.SubDocument doc)
        {
            // Fills one SubDocument: repeating table rows first, so fields inside them are filled
            // per data row and removed before the generic pass; then each remaining field is
            // replaced by a picture or by its evaluated value. The field list is copied with
            // ToList because fields are deleted during the loop.
            desplegarTablas(doc);

            List<DevExpress.XtraRichEdit.API.Native.Field> fields = doc.Fields.ToList();
            foreach (var f in fields)
            {
                // Judging by the field code, determine which information we should insert:
                string tag = doc.GetText(f.CodeRange).ToLower();

                // Fields whose code reads " page " are left alone so they keep updating.
                if (tag == " page ")
                    continue;

                // If the field's text contains "__", everything from the last "__" is appended to
                // the code; e.g. code cli_nombre with text ending __2» becomes cli_nombre__2»,
                // which evaluarEtiqueta reads as row 2.
                var EnTexto = doc.GetText(f.Range).ToLower();
                if (!String.IsNullOrEmpty(EnTexto))
                {
                    var lastdash = EnTexto.LastIndexOf("__");
                    if (lastdash > -1)
                    {
                        tag += EnTexto.Substring(lastdash);
                    }

                }

                // Picture fields (signature, odontogram, treatment, image file) are inserted by
                // the handlers, which return true. A suffixed code is never a key of campos, so
                // such fields always take the text path.
                if (transformacionEspecial(doc, f, tag))
                    continue;

                String final = evaluarEtiqueta(tag);

                // Replace the field with formatted text string.
                DevExpress.XtraRichEdit.API.Native.DocumentPosition pos = f.Range.Start;
                // The whole field is deleted and the value inserted at its former start, so the
                // output holds plain content instead of a field.
                doc.Delete(f.Range);

                var insertamos = false;
                // Values longer than 10 characters whose first ten contain "rtf" (such as text
                // starting {\rtf1) are tried as RTF; if that insert throws, the value goes in as
                // plain text.
                if (!String.IsNullOrEmpty(final) && final.Length > 10 && final.Substring(0, 10).ToLower().Contains("rtf"))
                {
                    try
                    {
                        doc.InsertRtfText(pos, final);
                        insertamos = true;
                    }
                    catch
                    {
                    }
                }
                if (!insertamos)
                    doc.InsertText(pos, final);
            }
        }

        bool transformacionEspecial(DevExpress.XtraRichEdit.API.Native.SubDocument doc, DevExpress.XtraRichEdit.API.Native.Field field, string tag)
        {
            return transformacionEspecial(doc, field, tag, null);
        }

        /// <summary>
        /// Dispatch by the field's formato in fixed order: signature, odontogram, treatment
        /// picture, image file. Returns false for codes missing from campos or of another format,
        /// which tells the caller to insert text instead. data is used only by the treatment
        /// handler.
        /// </summary>
        bool transformacionEspecial(DevExpress.XtraRichEdit.API.Native.SubDocument doc, DevExpress.XtraRichEdit.API.Native.Field field, string tag, string data)
        {
            if (!campos.ContainsKey(tag))
                return false;

            if (esCampoFirma(tag))
                return reemplazarFirma(doc, field);

            if (esCampoOdontograma(tag))
                return reemplazarOdontograma(doc, field);

            if (esCampoTratamiento(tag))
                return reemplazarTratamiento(doc, field, tag, data, null);

            if (esCampoImagen(tag))
                return reemplazarImagen(doc, field, tag);

            return false;
        }

        /// <summary>
        /// Without a Firma the field stays and its result shows [firma]. With one, the field is
        /// removed and the picture inserted at its old start; the start is saved as an int first
        /// because the field's own positions no longer apply once it is gone.
        /// </summary>
        private bool reemplazarFirma(DevExpress.XtraRichEdit.API.Native.SubDocument doc, DevExpress.XtraRichEdit.API.Native.Field field)
        {
            var img = Firma;

            if (img == null)
            {
                doc.Replace(field.ResultRange, "[firma]");
                return true;
            }

            //De esta manera no aparece el recuadro de campo de doc
            int pos = field.Range.Start.ToInt();
            doc.Replace(field.Range, "");
            DevExpress.XtraRichEdit.API.Native.DocumentPosition pos1 = doc.CreatePosition(pos);
            DevExpress.XtraRichEdit.API.Native.DocumentImage img1 = doc.InsertImage(pos1, img);

            return true;
        }

        /// <summary>
        /// Draws the odontogram of the principal record; id and idPaciente must be int values on
        /// elemPrincipal. The history graphic comes from the override id when set, otherwise from
        /// the record's own id. The picture is inserted at the field start with the scale of any
        /// picture already inside the field, and the field is then removed. Any exception is logged
        /// and false returned, so the caller falls back to text.
        /// </summary>
        private bool reemplazarOdontograma(DevExpress.XtraRichEdit.API.Native.SubDocument doc, DevExpress.XtraRichEdit.API.Native.Field field)
        {
            try
            {
                var idodont = (int)obtenerValor(elemPrincipal, "id");
                var idodontReal = idRealOdontTMP == -1 ? idodont : idRealOdontTMP;

                var codpaciente = (int)obtenerValor(elemPrincipal, "idPaciente");

                Historial historial = new Historial(instancia, numEmpresa, 0, idodont, codpaciente, TipoHistorialOdont.Tratamiento);
                var hist = historial.obtenerHistorialGrafico(idodontReal, "");
                Odontograma odont;

                odont = new Odontograma(instancia, numEmpresa, 0, idodont, codpaciente, TipoHistorialOdont.Tratamiento, hist, false);



                int pos = field.Range.Start.ToInt();
                // Pictures inside the field are collected before inserting, so the template's
                // placeholder picture sets the scale of the drawn odontogram; with several, the
                // last one's scale is kept.
                ReadOnlyDocumentImageCollection imgcoll = doc.Images.Get(field.Range);
                DevExpress.XtraRichEdit.API.Native.DocumentPosition pos1 = doc.CreatePosition(pos);
                DevExpress.XtraRichEdit.API.Native.DocumentImage img1 = doc.Images.Insert(pos1, odont.ImagenActual);

                foreach (DevExpress.XtraRichEdit.API.Native.DocumentImage img in imgcoll)
                {
                    img1.ScaleY = img.ScaleY;
                    img1.ScaleX = img.ScaleX;
                }
                doc.Replace(field.Range, "");



                return true;
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Error obteniendo la imagen del odontograma." + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Replaces an image field by a file: the field's value is a file name looked up in the
        /// attachment directory of each ETipoRuta in enum order, the first existing file winning.
        /// With no value or no file, the field's result is emptied and true returned. When the
        /// field holds exactly one placeholder picture, the new picture is scaled to the
        /// placeholder's displayed size.
        /// </summary>
        private bool reemplazarImagen(DevExpress.XtraRichEdit.API.Native.SubDocument doc, DevExpress.XtraRichEdit.API.Native.Field field, string tag)
        {
            var adj = evaluarEtiqueta(tag);
            Image img = null;

            if (!String.IsNullOrEmpty(adj))
            {
                foreach (propiedadesAdjun.ETipoRuta tipoRuta in Enum.GetValues(typeof(propiedadesAdjun.ETipoRuta)))
                {
                    var path = Path.Combine(ObtenerConfiguracion.directorio(instancia, numEmpresa, ObtenerConfiguracion.tipoDirectorio.Adjuntos, tipoRuta), adj);
                    if (System.IO.File.Exists(path))
                    {
                        img = Image.FromFile(path);
                        break;
                    }
                }
            }

            if (img == null)
            {
                doc.Replace(field.ResultRange, "");
                return true;
            }

            var escalax = 1f;
            var escalay = 1f;

            DevExpress.XtraRichEdit.API.Native.DocumentImageCollection imgcoll = doc.GetImages(field.Range);
            if (imgcoll.Count == 1)
            {
                var size = imgcoll[0].Image.SizeInPixels;
                // Scale is placeholder pixels times placeholder scale divided by new image pixels;
                // e.g. a 200×100 placeholder at scale 1 and a 400×400 file give 0.5 and 0.25.
                escalax = ((float)size.Width * imgcoll[0].ScaleX) / img.Size.Width;
                escalay = ((float)size.Height * imgcoll[0].ScaleY) / img.Size.Height;
            }

            // The start is saved as an int before the field is removed, then turned back into a
            // position for the insert.
            var startpos = field.Range.Start.ToInt();
            doc.Replace(field.Range, "");

            DevExpress.XtraRichEdit.API.Native.DocumentPosition pos = doc.CreatePosition(startpos);
            DevExpress.XtraRichEdit.API.Native.DocumentImage img2 = doc.InsertImage(pos, img);
            img2.ScaleX = escalax;
            img2.ScaleY = escalay;

            return true;
        }

        /// <summary>
        /// Only codes starting with lineprof are handled, and only when the row has a codgrafico
        /// column. An empty codgrafico passes "-1", which leaves the cell without a picture; any
        /// other value draws that treatment's picture at pos.
        /// </summary>
        private bool reemplazarImagenVirtual(DevExpress.XtraRichEdit.API.Native.SubDocument doc, DevExpress.XtraRichEdit.API.Native.Field field, string tag, DataRow data, DevExpress.XtraRichEdit.API.Native.DocumentPosition pos)
        {
            if (tag.StartsWith("lineprof"))
            {
                if (!data.Table.Columns.Contains("codgrafico"))
                    return false;

                if (String.IsNullOrEmpty(data["codgrafico"].ToString()))
                    return reemplazarTratamiento(doc, field, tag, "-1", pos);

                return reemplazarTratamiento(doc, field, tag, data["codgrafico"].ToString(), pos);
            }

            return false;
        }

        /// <summary>
        /// Draws the picture of an action code. The code comes from data, or from evaluating the
        /// tag when data is empty, and must parse as an int, otherwise false is returned. With pos
        /// null the field is removed and the picture goes at its old start; with a pos (a table
        /// cell) the field is left and the picture goes at pos. The code -1 inserts no picture.
        /// Failures are logged and return false.
        /// </summary>
        private bool reemplazarTratamiento(DevExpress.XtraRichEdit.API.Native.SubDocument doc, DevExpress.XtraRichEdit.API.Native.Field field, string tag, string data, DevExpress.XtraRichEdit.API.Native.DocumentPosition pos)
        {
            if (String.IsNullOrEmpty(data))
                data = evaluarEtiqueta(tag);

            var actuacion = 0;
            if (!Int32.TryParse(data, out actuacion))
                return false;

            try
            {
                Accion act = (Accion)actuacion;
                Image img = Globales.obtenerImagenAccion(act);

                if (pos == null)
                {
                    int pos2 = field.Range.Start.ToInt();
                    doc.Replace(field.Range, "");
                    pos = doc.CreatePosition(pos2);
                }

                if (data != "-1")
                {
                    DevExpress.XtraRichEdit.API.Native.DocumentImage img1 = doc.InsertImage(pos, img);
                    // Every treatment picture gets the same fixed 64 by 64 size, whatever its
                    // source size.
                    img1.Size = new SizeF(64, 64);
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Error obteniendo la imagen del tratamiento." + ex.ToString());
                return false;
            }

            return true;

        }
        /// <summary>
        /// Compares the field's formato with tipo exactly and case-sensitively; codes missing from
        /// campos are never of any type.
        /// </summary>
        private bool esCampoTipo(string tipo, string etiqueta)
        {
            if (!campos.ContainsKey(etiqueta))
                return false;

            return campos[etiqueta].formato == tipo;
        }

        public bool esCampoImagen(string etiqueta)
        {
            return esCampoTipo("imagen", etiqueta);
        }

        /// <summary>
        /// Virtual image fields are recognised by their source column, which must contain V_IMAGEN
        /// in any case.
        /// </summary>
        public bool esCampoImagenVirtual(string etiqueta)
        {
            if (!campos.ContainsKey(etiqueta))
                return false;

            return campos[etiqueta].campo.IndexOf("V_IMAGEN", StringComparison.CurrentCultureIgnoreCase) >= 0;
        }

        /// <summary>
        /// Decided by name alone: any code containing perfil is treated as a profile field, and
        /// evaluarEtiqueta then reads it from the client's profile values instead of origin data.
        /// </summary>
        public bool esCampoPerfil(string etiqueta)
        {
            return etiqueta.ToLower().Contains("perfil");
        }

        public bool esCampoFirma(string etiqueta)
        {
            return esCampoTipo("firma", etiqueta);
        }

        public bool esCampoOdontograma(string etiqueta)
        {
            return esCampoTipo("odontograma", etiqueta);
        }

        public bool esCampoTratamiento(string etiqueta)
        {
            return esCampoTipo("graficoodontograma", etiqueta);
        }

        /// <summary>
        /// Finds repeating tables: a field counts when it sits in a table cell and its code is a
        /// multi-value field of the principal origin. For each table it records the lowest and
        /// highest row holding such fields and the origin of the first one found, then expands each
        /// table. Each cell may hold only one such field, since a second makes the dictionary Add
        /// throw.
        /// </summary>
        private void desplegarTablas(DevExpress.XtraRichEdit.API.Native.SubDocument document)
        {
            //Diccionario que almacena la posición de cada campo para poder modificarlos cuando se rellene la tabla
            Dictionary<TableCell, DevExpress.XtraRichEdit.API.Native.Field> dicCellCampos = new Dictionary<TableCell, DevExpress.XtraRichEdit.API.Native.Field>();
            //Diccionario que almacena la fila inicial de la tabla
            Dictionary<DevExpress.XtraRichEdit.API.Native.Table, int> dicTablasFilaInicio = new Dictionary<DevExpress.XtraRichEdit.API.Native.Table, int>();
            //Diccionario que almacena la fila final de la tabla
            Dictionary<DevExpress.XtraRichEdit.API.Native.Table, int> dicTablasFilaFinal = new Dictionary<DevExpress.XtraRichEdit.API.Native.Table, int>();
            //Diccionario que almacena el id del origen de cada tabla
            Dictionary<DevExpress.XtraRichEdit.API.Native.Table, int> dicTablasOrigen = new Dictionary<DevExpress.XtraRichEdit.API.Native.Table, int>();

            List<DevExpress.XtraRichEdit.API.Native.Field> fields = document.Fields.ToList();
            foreach (var f in fields)
            {
                TableCell tc = null;
                try
                {
                    // Positions outside any table make GetTableCell throw or return null; both
                    // count as not in a table.
                    tc = document.GetTableCell(f.Range.Start);
                }
                catch { }
                if (tc != null)
                {
                    var tag = document.GetText(f.CodeRange);
                    tag = tag.ToLower();
                    if (campos.ContainsKey(tag) && datos.esCampoMultiple(idOrigenPrincipal, tag))
                    {
                        dicCellCampos.Add(tc, f);
                        //Introducir información de la tabla en los diccionarios
                        if (dicTablasOrigen.ContainsKey(tc.Table))
                        {
                            if (dicTablasFilaInicio[tc.Table] > tc.Row.Index)
                                dicTablasFilaInicio[tc.Table] = tc.Row.Index;
                            if (dicTablasFilaFinal[tc.Table] < tc.Row.Index)
                                dicTablasFilaFinal[tc.Table] = tc.Row.Index;
                        }
                        else
                        {
                            dicTablasFilaInicio.Add(tc.Table, tc.Row.Index);
                            dicTablasFilaFinal.Add(tc.Table, tc.Row.Index);
                            // The table's origin is fixed by its first counted field; fields of
                            // other origins in the same table are evaluated against their own data
                            // during expansion.
                            dicTablasOrigen.Add(tc.Table, campos[tag].idorigen);
                        }
                    }                        
                }
            }
            foreach (DevExpress.XtraRichEdit.API.Native.Table k in dicTablasOrigen.Keys)
                desplegarTabla(document, k, dicTablasOrigen[k], dicTablasFilaInicio[k], dicTablasFilaFinal[k], dicCellCampos);
        }
        /// <summary>
        /// Sorts treatment rows by the instance sort spec. For "[importe] DESC" the part from the
        /// last ] is "] DESC", so the column is read as importe; only when that column exists is
        /// the DataView sorted by the full spec and copied into a new table. An empty spec returns
        /// the rows unchanged.
        /// </summary>
        private DataTable ordenarTratamientosPresupuestosOdontograma(DataTable datos)
        {
            string campoOrdenar = null;
            if (!String.IsNullOrEmpty(campoOrdenPresupuestosOdontograma_instancia))
            {
                var dof = campoOrdenPresupuestosOdontograma_instancia.Substring(campoOrdenPresupuestosOdontograma_instancia.LastIndexOf(']'));
                campoOrdenar = campoOrdenPresupuestosOdontograma_instancia.Substring(1, campoOrdenPresupuestosOdontograma_instancia.Length - dof.Length - 1);

                if (campoOrdenar != null && datos.Columns.Contains(campoOrdenar))
                {
                    DataView dv = datos.DefaultView;
                    dv.Sort = campoOrdenPresupuestosOdontograma_instancia;
                    datos = dv.ToTable();
                }
            }
            return datos;
        }
        /// <summary>
        /// Expands one table: for each data row, every template row from filaInicio to filaFinal is
        /// copied into a new row appended at the table end and its field cells filled; afterwards
        /// the template rows are removed. Tables whose origin gives no DataTable are left as they
        /// are.
        /// </summary>
        private void desplegarTabla(DevExpress.XtraRichEdit.API.Native.SubDocument document, DevExpress.XtraRichEdit.API.Native.Table tPlantilla, int idOrigen, int filaInicio, int filaFinal, Dictionary<TableCell, DevExpress.XtraRichEdit.API.Native.Field> dicCellCampos)
        {
            object datos = cargarDatosTabla(idOrigen);
            if (datos == null || !(datos is DataTable))
                return;

            DataTable dt = (DataTable)datos;

            if (dt == null)
            {
                LogManager.RecordError("No se encontró el origen de datos: " + idOrigen);
                return;
            }

            // Template block height; e.g. rows 1 and 2 give 2, so 3 data rows append 6 rows.
            var numrows = filaFinal - filaInicio + 1;

            int startPos = tPlantilla.Range.Start.ToInt();
            if (!(startPos > 0)) startPos = 1;
            DevExpress.XtraRichEdit.API.Native.DocumentPosition pos = document.CreatePosition(startPos - 1);

            Dictionary<DevExpress.XtraRichEdit.API.Native.Field, string> campoCache = new Dictionary<DevExpress.XtraRichEdit.API.Native.Field, string>();

            try
            {
                tPlantilla.BeginUpdate();
                // Only origin 63 shown inside principal origin 190 is reordered by the instance
                // sort spec.
                if (idOrigen == 63 && idOrigenPrincipal == 190)
                {
                    dt = ordenarTratamientosPresupuestosOdontograma(dt);
                }

                for (var row = 0; row < dt.Rows.Count; row++)
                {
                    for (int fila = filaInicio; fila < filaInicio + (numrows); fila++)
                    {

                        TableRow originalrow = tPlantilla.Rows[fila];
                        // Rows.Append adds after the last row, so generated rows follow every
                        // existing row, including any below the template block.
                        TableRow newrow = tPlantilla.Rows.Append();



                        foreach (TableCell cell in originalrow.Cells)
                        {

                            try
                            {
                                var texto = document.GetText(cell.Range);

                                // The new cell with the same index as the template cell receives
                                // the content.
                                TableCell tc = newrow[cell.Index];
                                // Only cells holding a counted field are filled; other cells of
                                // the new row stay as Append created them.
                                if (dicCellCampos.ContainsKey(cell))
                                {
                                    var camp = dicCellCampos[cell];

                                    // Field codes are read once per field and cached, since the
                                    // same template cell is visited once per data row.
                                    var etiqueta = "";
                                    if (campoCache.ContainsKey(camp))
                                        etiqueta = campoCache[camp];
                                    else
                                    {
                                        etiqueta = document.GetText(camp.CodeRange).ToLower();
                                        campoCache.Add(camp, etiqueta);
                                    }

                                    if (esCampoImagenVirtual(etiqueta))
                                        reemplazarImagenVirtual(document, camp, etiqueta, dt.Rows[row], tc.Range.Start);
                                    else
                                    {
                                        // Fields of the table's origin take values from the
                                        // current data row; fields of other origins use their own
                                        // data, row 1 by default.
                                        if (campos[etiqueta].idorigen == idOrigen)
                                            texto = evaluarEtiqueta(etiqueta, dt.Rows[row]);
                                        else
                                            texto = evaluarEtiqueta(etiqueta);

                                        if (esCampoTratamiento(etiqueta))
                                            reemplazarTratamiento(document, camp, etiqueta, texto, tc.Range.Start);


                                        else
                                        {
                                            // The template field's character formatting is copied
                                            // to the new cell before the text goes in, so repeated
                                            // rows keep the template's look; RTF insertion is
                                            // allowed only for fields whose formato is rtf.
                                            DevExpress.XtraRichEdit.API.Native.CharacterProperties cpr = document.BeginUpdateCharacters(camp.ResultRange);
                                            CloneRange(document, tc.Range, cpr);
                                            copiarContenidoCelda(document, cpr, tc, texto, campos[etiqueta].formato == "rtf");
                                            document.EndUpdateCharacters(cpr);
                                        }
                                    }
                                }
                            }
                            catch (InvalidOperationException e)
                            {
                                // An InvalidOperationException only skips this cell; the other
                                // cells and rows continue.
                                LogManager.RecordMessage(e.ToString());
                            }
                        }

                    }
                }
                // Template rows are removed last; RemoveAt(filaInicio) is repeated because each
                // removal shifts the next template row up to that index. With no data rows, the
                // table just loses its template rows.
                for (int r = 0; r < numrows; r++)
                    tPlantilla.Rows.RemoveAt(filaInicio);
            }
            catch (Exception e)
            {
                // Any other error stops the expansion and is only logged, leaving the table as far
                // as it got.
                LogManager.RecordMessage(e.ToString());
            }
            finally
            {
                try
                {
                    // EndUpdate is always attempted; an InvalidOperationException from it is
                    // ignored.
                    tPlantilla.EndUpdate();
                }
                catch (InvalidOperationException)
                {

                }
            }
        }

       

        /// <summary>
        /// Copies style, font, colours, emphasis, hidden, strikeout, sub/superscript and underline
        /// settings from cpr onto rng; properties not listed keep the values rng had.
        /// </summary>
        private static void CloneRange(DevExpress.XtraRichEdit.API.Native.SubDocument doc, DevExpress.XtraRichEdit.API.Native.DocumentRange rng, DevExpress.XtraRichEdit.API.Native.CharacterProperties cpr)
        {
            DevExpress.XtraRichEdit.API.Native.CharacterProperties chrng = doc.BeginUpdateCharacters(rng);

            chrng.Style = cpr.Style;
            chrng.AllCaps = cpr.AllCaps;
            chrng.FontName = cpr.FontName;
            chrng.FontSize = cpr.FontSize;
            chrng.ForeColor = cpr.ForeColor;
            chrng.BackColor = cpr.BackColor;
            chrng.Bold = cpr.Bold;
            chrng.Italic = cpr.Italic;
            chrng.Hidden = cpr.Hidden;
            chrng.Strikeout = cpr.Strikeout;
            chrng.Subscript = cpr.Subscript;
            chrng.Superscript = cpr.Superscript;
            chrng.Underline = cpr.Underline;
            chrng.UnderlineColor = cpr.UnderlineColor;

            doc.EndUpdateCharacters(chrng);
        }

        private void copiarContenidoCelda(DevExpress.XtraRichEdit.API.Native.SubDocument document, DevExpress.XtraRichEdit.API.Native.TableCell cellOrigen, DevExpress.XtraRichEdit.API.Native.TableCell cellDestino, string texto, bool rtf)
        {
            DevExpress.XtraRichEdit.API.Native.CharacterProperties cpr = document.BeginUpdateCharacters(cellOrigen.Range);
            copiarContenidoCelda(document, cpr, cellDestino, texto, rtf);
            document.EndUpdateCharacters(cpr);
        }

        /// <summary>
        /// Applies the formatting, then inserts at the cell start. RTF is used only when the caller
        /// allows it and the text parses as RTF; otherwise the text goes in literally.
        /// </summary>
        private void copiarContenidoCelda(DevExpress.XtraRichEdit.API.Native.SubDocument document, DevExpress.XtraRichEdit.API.Native.CharacterProperties cpr, DevExpress.XtraRichEdit.API.Native.TableCell cellDestino, string texto, bool rtf)
        {
            CloneRange(document, cellDestino.Range, cpr);

            rtf = rtf && esRTF(texto);
            if (rtf)
                document.InsertRtfText(cellDestino.Range.Start, texto);
            else
                document.InsertText(cellDestino.Range.Start, texto);
        }

       

        /// <summary>
        /// Rewrites field codes of an RTF file on disk and saves it back over the same path.
        /// Clientes, Pacientes and Alumnos templates get the client renaming, Expedientes the
        /// expediente renaming; other types are loaded and saved unchanged. A null or empty path
        /// does nothing.
        /// </summary>
        public static void sustituirPrefijos(string strDestino, tipoPlantilla tipo)
        {
            if (String.IsNullOrEmpty(strDestino))
                return;

            using (DevExpress.XtraRichEdit.RichEditDocumentServer server = obtenerDocumento(strDestino))
            {
                switch (tipo)
                {
                    case tipoPlantilla.Clientes:
                    case tipoPlantilla.Pacientes:
                    case tipoPlantilla.Alumnos:
                        parsearPrefijoCampoClientes(server);
                        break;
                    case tipoPlantilla.Expedientes:
                        parsearPrefijoCampoExpedientes(server);
                        break;
                }

                server.Document.SaveDocument(strDestino, DevExpress.XtraRichEdit.DocumentFormat.Rtf);
            }
        }

        /// <summary>
        /// Loads an RTF file into a new document server that the caller owns and must dispose. A
        /// load failure is logged and replaced by a generic exception.
        /// </summary>
        public static DevExpress.XtraRichEdit.RichEditDocumentServer obtenerDocumento(string strDestino)
        {
            try
            {
                DevExpress.XtraRichEdit.RichEditDocumentServer server = new DevExpress.XtraRichEdit.RichEditDocumentServer();
                server.BeforeExport += server_BeforeExport;
                server.Document.LoadDocument(strDestino, DevExpress.XtraRichEdit.DocumentFormat.Rtf);

                return server;
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                throw new Exception("Error al obtener el documento");
            }
        }

        /// <summary>
        /// Renames codes starting with alumexp_ to start with alumno_, e.g. alumexp_nombre becomes
        /// alumno_nombre; the rewritten code is lowercase. ShowCodes is on only while the code text
        /// is replaced.
        /// </summary>
        public static void parsearPrefijoCampoExpedientes(DevExpress.XtraRichEdit.RichEditDocumentServer server)
        {
            List<DevExpress.XtraRichEdit.API.Native.Field> fields = server.Document.Fields.ToList();
            foreach (var f in fields)
            {
                string tag = server.Document.GetText(f.CodeRange).ToLower();
                if (tag.StartsWith("alumexp_"))
                {
                    tag = tag.Substring("alumexp_".Length);
                    tag = "alumno_" + tag;

                    f.ShowCodes = true;
                    server.Document.Replace(f.CodeRange, tag);
                    f.ShowCodes = false;
                    tag = server.Document.GetText(f.CodeRange);
                }
            }
        }

        /// <summary>
        /// Renames codes of client templates: clientes_x becomes cligeneral_x, and tratamientopac_x
        /// becomes segodont_x followed by at most one column rename, the first match in the order
        /// listed.
        /// </summary>
        public static void parsearPrefijoCampoClientes(DevExpress.XtraRichEdit.RichEditDocumentServer server)
        {
            List<DevExpress.XtraRichEdit.API.Native.Field> fields = server.Document.Fields.ToList();
            foreach (var f in fields)
            {
                string tag = server.Document.GetText(f.CodeRange).ToLower();
                if (tag.StartsWith("clientes_"))
                {
                    tag = tag.Substring("clientes_".Length);
                    tag = "cligeneral_" + tag;

                    f.ShowCodes = true;
                    server.Document.Replace(f.CodeRange, tag);
                    f.ShowCodes = false;
                    tag = server.Document.GetText(f.CodeRange);
                }
                else if (tag.StartsWith("tratamientopac_"))
                {
                    // Example: tratamientopac_importetratamiento becomes
                    // segodont_importetratamiento, then segodont_importe. Any match lies after the
                    // segodont_ prefix, so the > 0 tests hold for every match.
                    tag = tag.Substring("tratamientopac_".Length);
                    tag = "segodont_" + tag;

                    if (tag.IndexOf("dctotratamiento", StringComparison.OrdinalIgnoreCase) > 0)
                        tag = tag.Replace("dctotratamiento", "descuento");
                    else if (tag.IndexOf("fechatratamiento", StringComparison.OrdinalIgnoreCase) > 0)
                        tag = tag.Replace("fechatratamiento", "fechaAlta");
                    else if (tag.IndexOf("horafintratamiento", StringComparison.OrdinalIgnoreCase) > 0)
                        tag = tag.Replace("horafintratamiento", "horaFinal");
                    else if (tag.IndexOf("horainitratamiento", StringComparison.OrdinalIgnoreCase) > 0)
                        tag = tag.Replace("horainitratamiento", "horaInicio");
                    else if (tag.IndexOf("importetratamiento", StringComparison.OrdinalIgnoreCase) > 0)
                        tag = tag.Replace("importetratamiento", "importe");
                    else if (tag.IndexOf("piezas", StringComparison.OrdinalIgnoreCase) > 0)
                        tag = tag.Replace("piezas", "dientes");
                    else if (tag.IndexOf("preciotratamiento", StringComparison.OrdinalIgnoreCase) > 0)
                        tag = tag.Replace("preciotratamiento", "importeBase");
                    else if (tag.IndexOf("tiempotratamiento", StringComparison.OrdinalIgnoreCase) > 0)
                        tag = tag.Replace("tiempotratamiento", "tiempo");
                    else if (tag.IndexOf("usuariotratam", StringComparison.OrdinalIgnoreCase) > 0)
                        tag = tag.Replace("usuariotratam", "usuario");
                    f.ShowCodes = true;
                    server.Document.Replace(f.CodeRange, tag);
                    f.ShowCodes = false;
                }
            }
        }

        //Devuelven el html con las tablas desplegadas
        private String desplegarTablas(String html)
        {
            // HTML variant of table expansion for bracket tags. For every <table ... table> span
            // it scans each <tr ... tr> row for [tag] pairs that close within that row, splitting
            // rows into literal pieces and tag pieces. Rows from the first to the last row holding
            // a known tag are replaced by repetirSeccionTabla output, keeping the table text
            // around them. Tags are HTML-decoded before lookup.
            StringBuilder resultado = new StringBuilder();

            int tableStart = -1; //posición del principio de la tabla
            int tableEnd = -1; //posición del fin de la tabla
            int tableOrigin = -1; //origen de la tabla

            List<string> filas = new List<string>(); //contiene las filas y los campos (intercalados) que componen una tabla

            int curPos = 0; //comienzo de la búsqueda -> primer caracter
            int lastPos = 0; //indica la posición final de la última tabla desplegada
            int tableFind = 0; //indica la posición a partir de la cual se deba empezar a buscar etiquetas

            // Lets a table at offset 0 be found once; otherwise the search always starts after
            // curPos and would pass over it.
            bool ini = true;

            //para cada tabla
            while (curPos >= 0)
            {
                //Si se encontró el fin de la tabla, empiezo a buscar dentro de la siguiente
                if (curPos == 0 && ini && html.StartsWith("<table"))
                {
                    ini = false;
                }
                else
                {
                    // IndexOf returns -1 when no table is left, which ends the outer loop.
                    curPos = html.IndexOf("<table", curPos + 1);
                }
                // tableFind is the index just after the table's closing table>.
                if (curPos >= 0)
                    tableFind = html.IndexOf("table>", curPos + 6) + 6; //final de la tabla

                int start = curPos;
                int end = curPos;
                //para cada linea de la tabla
                while (start >= 0)
                {
                    start = html.IndexOf("<tr", start + 1);
                    // A row found past the table's end belongs to a later table, so row scanning
                    // stops.
                    if (start > tableFind)
                    {
                        break;
                    }
                    if (start >= 0)
                        end = html.IndexOf("tr>", start + 3) + 3;

                    //Empiezo a buscar etiquetas por cada fila
                    int pos = start;
                    int posEt = start;
                    int firstPos = start;
                    bool encontrada = false;

                    //Para cada etiqueta de la fila
                    while (pos >= 0)
                    {
                        // Example row <tr><td>[cli_nombre]</td></tr>: pieces <tr><td>,
                        // [cli_nombre] and, once the row has no more tags, </td></tr>.
                        pos = html.IndexOf('[', pos + 1);
                        if (pos >= 0)
                            posEt = html.IndexOf(']', pos);

                        //Si he encontrado tanto una como otra, y además están en la misma línea
                        if (pos >= 0 && posEt >= 0 && posEt > pos && posEt < end)
                        {
                            //Añado lo encontrado hasta el principio de la etiqueta
                            if (firstPos < pos)
                                filas.Add(html.Substring(firstPos, pos - firstPos));

                            //Actualizo la posición de partida para la siguiente búsqueda
                            firstPos = posEt + 1;


                            String etiqueta = HttpUtility.HtmlDecode(html.Substring(pos + 1, posEt - pos - 1));
                            // Only known tags mark the repeating block; unknown bracket text is
                            // still kept as a piece, and evaluarEtiqueta later returns it as its
                            // bare name without the brackets.
                            if (campos.ContainsKey(etiqueta))
                            {
                                if (tableStart < 0)
                                    tableStart = start;
                                tableEnd = end;
                                // The origin of the last known tag found decides which data
                                // repeats the block.
                                tableOrigin = campos[etiqueta].idorigen;
                                encontrada = true;
                            }

                            //Añado la etiqueta encontrada
                            filas.Add(html.Substring(pos, posEt - pos + 1));
                        }
                        else
                        {
                            //Si he encontrado etiquetas, me aseguro de añadir el resto del texto al final
                            if (encontrada)
                                filas.Add(html.Substring(firstPos, end - firstPos));

                            break;
                        }
                    }
                }

                //Si he encontrado etiquetas en los campos
                if (tableEnd >= 0 && curPos >= 0)
                {
                    // Output is the text from the previous table's end to the block start, the
                    // repeated block, then the rest of the table up to its end.
                    String trozoDestino = repetirSeccionTabla(filas, tableOrigin);
                    resultado.Append(html.Substring(lastPos, tableStart - lastPos));
                    resultado.Append(trozoDestino);
                    resultado.Append(html.Substring(tableEnd, tableFind - tableEnd));
                    lastPos = tableFind + 1;
                    // Resetting tableStart and tableEnd makes the next table start a fresh block.
                    tableStart = -1;
                    tableEnd = -1;
                    filas.Clear();
                }
            }

            //Añado el resto de la plantilla
            resultado.Append(html.Substring(lastPos, html.Length - lastPos));

            return resultado.ToString();
        }

        /// <summary>
        /// Repeats the pieces once per row of the origin's data, replacing each [tag] piece with
        /// its value for that row; e.g. 3 rows write the block three times. The origin's data must
        /// be a DataTable or null, since it is cast directly.
        /// </summary>
        private String repetirSeccionTabla(List<String> trozos, int idOrigen)
        {
            StringBuilder resultado = new StringBuilder();
            DataTable datos = (DataTable)cargarDatosTabla(idOrigen);
            if (datos == null) //si no tengo datos para sustituir, recupero lo que habia
            {
                foreach (String s in trozos)
                    resultado.Append(s);
                return resultado.ToString();
            }

            foreach (DataRow r in datos.Rows)
            {
                foreach (String s in trozos)
                {
                    if (s[0] == '[')
                        resultado.Append(evaluarEtiqueta(s.Substring(1, s.Length - 2), r));
                    else
                        resultado.Append(s);
                }
            }
            return resultado.ToString();
        }


        /// <summary>
        /// Evaluates a tag against its origin's own data. A suffix __n selects row n (1-based): the
        /// digits are read from after __ up to the last character, which is left out, so
        /// cli_fecha__3» gives row 3; an unreadable or zero number selects row 1. Unknown tags are
        /// logged and come back as their own text.
        /// </summary>
        private string evaluarEtiqueta(string etiqueta)
        {
            var fila = 0;
            Object datos = null;
            etiqueta = HttpUtility.HtmlDecode(etiqueta);
            var lastdash = etiqueta.LastIndexOf("__");
            if (lastdash > 0)
            {
                int.TryParse(etiqueta.Substring(lastdash + 2, etiqueta.Length - (lastdash + 1) - 2), out fila);
                
                etiqueta = etiqueta.Substring(0, lastdash);
            }
            if (campos.ContainsKey(etiqueta))
            {
                plantillacampo campo = campos[etiqueta];

                // Fields without permission print nothing, even when data exists.
                if (!campo.tienePermisos)
                    return "";

                // icodcli is read from the principal record; a missing column or property yields
                // null and skips the profile branch.
                Object idCli = obtenerValor(elemPrincipal, "icodcli");

                if (esCampoPerfil(etiqueta) && idCli != null)
                {
                    // Profile values are looked up by client id and field id; an absent or empty
                    // value prints nothing.
                    cliValoresPerfil valor = ServicioPerfil.buscarCliValor(instancia, numEmpresa, (int)idCli, campo.id);
                    if (valor != null && !String.IsNullOrEmpty(valor.valor))
                        return valor.valor;
                    else
                        return "";
                }

                // Loads the origin on demand; a null result is not cached, so datos stays null and
                // the tag's own text is returned.
                if (!cache.ContainsKey(campo.idorigen))
                    cargarDatosTabla(campo.idorigen);

                if (cache.ContainsKey(campo.idorigen))
                {
                    datos = cache[campo.idorigen];

                    if (fila == 0)
                        fila = 1;

                    // A DataTable yields the selected row, or an empty string when it has fewer
                    // rows; e.g. __3» on a 2-row table prints nothing. A single DataRow or object
                    // is used whatever row was asked for.
                    if (datos is DataTable && fila > 0)
                    {
                        DataTable dt = (DataTable)datos;
                        if (dt.Rows.Count >= fila)
                            datos = dt.Rows[fila - 1];
                        else
                            return "";

                    }
                }
            }
            else
            {
                LogManager.RecordError("Módulo Plantillas. La etiqueta no está en el diccionario: " + etiqueta);
            }
            return evaluarEtiqueta(etiqueta, datos);
        }

        /// <summary>
        /// Formats one field of a given record: the column or property named by campo.campo is read
        /// and passed to Metadatos.formatearValor with the field's formato. Null or DBNull gives an
        /// empty string; an unknown tag or a null record returns the decoded tag text unchanged.
        /// </summary>
        private string evaluarEtiqueta(string etiqueta, Object dato)
        {
            var resultado = etiqueta = HttpUtility.HtmlDecode(etiqueta);
            if (campos.ContainsKey(etiqueta) && dato != null)
            {
                plantillacampo campo = campos[etiqueta];

                if (!campo.tienePermisos)
                    return "";

                Object res = obtenerValor(dato, campo.campo);
                if (!(res is DBNull) && res != null)
                    resultado = Metadatos.formatearValor(res, campo.formato);
                else
                    resultado = "";
            }
            return resultado;
        }

        /// <summary>
        /// Reads a value by name from a DataRow column or a public property. Enclosing brackets are
        /// stripped first when the name is longer than 2 characters ([icodcli] becomes icodcli);
        /// the name empresa always yields numEmpresa. Any failure, such as a missing column,
        /// missing property or null record, is logged and gives null.
        /// </summary>
        private Object obtenerValor(Object obj, String campo)
        {
            if (campo.Length > 2 && campo[0] == '[' && campo[campo.Length - 1] == ']')
                campo = campo.Substring(1, campo.Length - 2);

            Object res;
            if (campo == "empresa")
                res = numEmpresa;
            else
            {
                try
                {
                    if (obj is DataRow)
                    {
                        DataRow d = (DataRow)obj;
                        res = d[campo];
                    }
                    else
                        res = obj.GetType().GetProperty(campo).GetValue(obj, null);
                }
                catch (Exception e)
                {
                    LogManager.RecordError("Módulo Plantillas. No se obtuvo el valor del campo " + campo + " a partir de los datos: " + e.ToString());
                    res = null;
                }
            }
            return res;
        }

        /// <summary>
        /// Substitutes each [name] in a filter or link clause with the principal record's value;
        /// e.g. icodcli = [icodcli] with icodcli 25 becomes icodcli = 25. String values have single
        /// quotes doubled. A name that resolves to null, DBNull or exactly its bracketed text is
        /// written as -1.
        /// </summary>
        private string reemplazarValores(string str)
        {
            Regex reg = new Regex(@"\[[^\]]*\]");
            var col = reg.Matches(str);
            foreach (Match m in col)
            {
                Object res = obtenerValor(elemPrincipal, m.Value);
                var campo = "-1";
                if (!(res is DBNull) && res != null && res.ToString() != m.Value) //si es el nombre del campo, no modifico porque no es un campo sino una constante de texto
                {
                    campo = res.ToString();
                    if (res is string)
                        campo = campo.Replace("'", "''");
                }
                // String.Replace changes every occurrence of the same [name] at once.
                str = str.Replace(m.Value, campo);
            }
            return str;
        }

        /// <summary>
        /// Joins two SQL conditions: blank or null parts are dropped, and two real parts become (a)
        /// AND (b); e.g. x = 1 and y = 2 give (x = 1) AND (y = 2).
        /// </summary>
        private string combinarFiltros(String filtro1, string filtro2)
        {
            if (filtro1 == null || filtro1.Trim() == "")
            {
                if (filtro2 == null || filtro2.Trim() == "")
                    return "";
                else
                    return filtro2;
            }
            else
            {
                if (filtro2 == null || filtro2.Trim() == "")
                    return filtro1;
                else
                    return "(" + filtro1 + ") AND (" + filtro2 + ")";
            }
        }

        /// <summary>
        /// Text counts as RTF only when it starts with {\rtf in any case and a WinForms RichTextBox
        /// accepts it without throwing.
        /// </summary>
        private bool esRTF(String texto)
        {
            if (String.IsNullOrEmpty(texto) || !texto.StartsWith("{\\rtf", StringComparison.CurrentCultureIgnoreCase))
                return false;

            using (RichTextBox r = new RichTextBox())
            {
                try
                {
                    r.Rtf = texto;
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns an origin's data, caching non-null results. The principal and parent origins
        /// both return elemPrincipal, cached even when null. Other origins follow their
        /// origendatos: EMPRESA gives the company record, CONSULTA runs the origin query, HISTORIAL
        /// and any other kind give null. Null results are not cached, so they are tried again on
        /// every call.
        /// </summary>
        private object cargarDatosTabla(int idOrigen)
        {
            if (cache.ContainsKey(idOrigen))
                return cache[idOrigen];

            if (idOrigen == idOrigenPrincipal)
            {
                cache.Add(idOrigen, elemPrincipal);
                return elemPrincipal;
            }

            if (idOrigen == idOrigenPadre)
            {
                cache.Add(idOrigen, elemPrincipal);
                return elemPrincipal;
            }

            //1º -> Obtener la información del origen
            tablaPlantilla tipo = tablaPlantilla.CONSULTA;
            plantillaorigen origen = ServicioPlantillasHtml.buscarOrigen(instancia, idOrigen);

            tipo = (tablaPlantilla)origen.origendatos;

            Object datos = null;
            switch (tipo)
            {
                case tablaPlantilla.EMPRESA:
                    datos = buscarEmpresa();
                    break;
                case tablaPlantilla.HISTORIAL:
                    break;
                case tablaPlantilla.CONSULTA:
                    datos = obtenerDatosGenerales(origen);
                    break;
            }
            if (datos != null)
                cache.Add(idOrigen, datos);

            return datos;
        }

        /// <summary>
        /// The principal record is resolved before the actuation and opportunity rows, which are
        /// written into the cache that callers reset just before this call; resetting after it
        /// would discard them.
        /// </summary>
        private void buscarElementoPrincipal(Dictionary<string, object> llaves)
        {
            elemPrincipal = obtenerElementoUnico(origenPrincipal, llaves);
            cargarActuacion(llaves);
            cargarOportunidad(llaves);
        }

        /// <summary>
        /// Builds and runs a query for one record: parent query text before the origin's own, the
        /// parent filter ANDed with the origin's filtroPropio and filtroEntidad, each [key]
        /// replaced by its key value, then the parent's and own closing text. Returns the first
        /// row, or null when nothing matches or the query fails, which is logged.
        /// </summary>
        private DataRow obtenerElementoUnico(plantillaorigen origen, Dictionary<string, object> llaves)
        {
            var consulta = obtenerConsulta(origen.consultasql);

            String filtro = combinarFiltros(origen.filtroPropio, origen.filtroEntidad);

            var postconsulta = origen.finalConsulta;

            if (origen.idOrigenPadre != null)
            {
                plantillaorigen origenSup = ServicioPlantillasHtml.buscarOrigen(instancia, origen.idOrigenPadre.Value);
                consulta = obtenerConsulta(origenSup.consultasql) + consulta;
                String filtroSup = combinarFiltros(origenSup.filtroPropio, origenSup.filtroEntidad);
                filtro = combinarFiltros(filtroSup, filtro);
                postconsulta = origenSup.finalConsulta + postconsulta;
            }

            if (filtro.Trim() != "")
            {
                foreach (String key in llaves.Keys)
                {
                    var valor = llaves[key];
                    // Strings get single quotes doubled, DateTime values are written as dd/MM/yyyy
                    // and anything else uses ToString; e.g. keys {icodcli: 42} turn icodcli =
                    // [icodcli] into icodcli = 42. Placeholders without a matching key stay in the
                    // filter.
                    String cad = valor.ToString();
                    if (valor is string)
                        cad = cad.Replace("'", "''");
                    if (valor is DateTime)
                        cad = ((DateTime)valor).ToString("dd/MM/yyyy");

                    {
                        filtro = filtro.Replace("[" + key + "]", cad);
                    }
                }
                filtro = " WHERE " + filtro;
            }
            consulta += filtro;

            consulta += postconsulta; //order by e inner join

            try
            {
                DataTable datos = ServicioGestorConsultas.obtenerDatos(instancia, false, numEmpresa, consulta);
                if (datos.Rows.Count > 0)
                    return datos.Rows[0];
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
            }

            return null;
        }

        /// <summary>
        /// Preloads the actuation row when the keys carry both linea and dfechaact: Expedientes
        /// templates use the HistorialExpediente origin, everything else HistorialCliente. The row
        /// replaces any cache entry for that origin, so its fields later read this single row
        /// instead of running that origin's own query.
        /// </summary>
        private void cargarActuacion(Dictionary<string, object> llaves)
        {
            tipoPlantilla idPlant = origenPrincipal.tipo.EnumFromString<tipoPlantilla>(tipoPlantilla.Ninguno);
            plantillaorigen origenAct = null;
            if (llaves.ContainsKey("linea") && llaves.ContainsKey("dfechaact"))
            {
                if (idPlant == tipoPlantilla.Expedientes)
                    origenAct = ServicioPlantillasHtml.buscarOrigenPorTipo(instancia, tipoPlantilla.HistorialExpediente.ToString());
                else
                    origenAct = ServicioPlantillasHtml.buscarOrigenPorTipo(instancia, tipoPlantilla.HistorialCliente.ToString());
            }
            //No plantilla encontrada
            if (origenAct == null)
            {
                return;
            }

            DataRow d = obtenerElementoUnico(origenAct, llaves);
            if (d != null)
                cache[origenAct.id] = d;
        }

        /// <summary>
        /// Same pattern for opportunities: with dfecha and linea in the keys, the Oportunidades
        /// origin's row is cached under its id.
        /// </summary>
        private void cargarOportunidad(Dictionary<string, object> llaves)
        {
            tipoPlantilla idPlant = origenPrincipal.tipo.EnumFromString<tipoPlantilla>(tipoPlantilla.Ninguno);
            plantillaorigen origenOporCli = null;
            if (llaves.ContainsKey("dfecha") && llaves.ContainsKey("linea"))
            {
                origenOporCli = ServicioPlantillasHtml.buscarOrigenPorTipo(instancia, tipoPlantilla.Oportunidades.ToString());
            }
            //No plantilla encontrada
            if (origenOporCli == null)
            {
                return;
            }

            DataRow d = obtenerElementoUnico(origenOporCli, llaves);
            if (d != null)
                cache[origenOporCli.id] = d;
        }

        /// <summary>
        /// Query for a secondary origin: its own query with the parent's prepended, plus filter and
        /// link from the association between the principal (or its parent) and this origin. Without
        /// a direct association, the principal's and then the parent's associations are searched
        /// for a child of this origin, whose filters and link are used. [name] placeholders are
        /// filled from the principal record; failures log the query and return null.
        /// </summary>
        private Object obtenerDatosGenerales(plantillaorigen origen)
        {
            Object res = null;
            String consulta = obtenerConsulta(origen.consultasql);
            //Filtro de la consulta
            String filtro = origen.filtroPropio;
            String postconsulta = origen.finalConsulta;

            String vinculo = "";
            // Results are multi-row unless a direct association says otherwise.
            var multiple = true;

            if (origen.idOrigenPadre != null)
            {
                plantillaorigen origenSup = ServicioPlantillasHtml.buscarOrigen(instancia, origen.idOrigenPadre.Value);
                consulta = obtenerConsulta(origenSup.consultasql) + consulta;
                String filtroSup = combinarFiltros(origenSup.filtroPropio, origenSup.filtroPropio);
                filtro = combinarFiltros(filtroSup, filtro);
                postconsulta = origenSup.finalConsulta + postconsulta;
            }

            //Si no tengo vinculo, puede que no esté primero en la lista de asociados, hay que buscar con el filtro
            plantillaorigenasociado asoc = ServicioPlantillasHtml.buscarOrigenAsociado(instancia, idOrigenPrincipal, origen.id);
            if (asoc == null && this.idOrigenPadre != null)
                asoc = ServicioPlantillasHtml.buscarOrigenAsociado(instancia, idOrigenPadre.Value, origen.id);
            if (asoc == null) // busco por filtro
            {
                var asociados = ServicioPlantillasHtml.obtenerOrigenesAsociados(instancia, idOrigenPrincipal);
                var encontrado = false;
                foreach (DataRow row in asociados.Rows)
                {
                    var idorigenasoc = (int)row["idOrigenAsociado"];
                    String filtroRel = FactoriaConexionSqlServer.getNullableString(row["filtro"]);
                    String vinculoRel = FactoriaConexionSqlServer.getNullableString(row["vinculo"]);

                    plantillaorigen origenAsoc = ServicioPlantillasHtml.buscarOrigen(instancia, idorigenasoc);
                    // A match is an associated origin whose parent is the origin being loaded; its
                    // own filter and the association row's filter are ANDed in, and that row's
                    // link is used.
                    if (origenAsoc.idOrigenPadre == origen.id)
                    {
                        filtro = combinarFiltros(filtro, origenAsoc.filtroPropio);
                        filtro = combinarFiltros(filtro, filtroRel);
                        vinculo = vinculoRel;
                        encontrado = true;
                        break;
                    }
                }

                if (!encontrado && this.idOrigenPadre != null)
                {
                    var asociadosPadre = ServicioPlantillasHtml.obtenerOrigenesAsociados(instancia, this.idOrigenPadre.Value);
                    foreach (DataRow row in asociadosPadre.Rows)
                    {
                        var idorigenasoc = (int)row["idOrigenAsociado"];
                        String filtroRel = FactoriaConexionSqlServer.getNullableString(row["filtro"]);
                        String vinculoRel = FactoriaConexionSqlServer.getNullableString(row["vinculo"]);

                        plantillaorigen origenAsoc = ServicioPlantillasHtml.buscarOrigen(instancia, idorigenasoc);
                        if (origenAsoc.idOrigenPadre == origen.id)
                        {
                            filtro = combinarFiltros(filtro, origenAsoc.filtroPropio);
                            filtro = combinarFiltros(filtro, filtroRel);
                            vinculo = vinculoRel;
                            encontrado = true;
                            break;
                        }
                    }
                }
            }
            // A direct association adds its filter and supplies the link and the single or
            // multiple choice.
            if (asoc != null)
            {
                filtro = combinarFiltros(filtro, asoc.filtro);
                vinculo = asoc.vinculo;
                multiple = asoc.multiple;
            }

            // WHERE is added only for a non-empty filter; the link text is placed between the
            // query and the WHERE.
            if (filtro.Trim() != "")
                filtro = " WHERE " + reemplazarValores(filtro);

            if (vinculo != "")
                vinculo = reemplazarValores(vinculo);

            //Añado el filtro de la consulta
            consulta += vinculo;
            consulta += filtro;

            consulta += postconsulta; //Se añade en último lugar para que vinculos y filtros se añadan correctamente (por el where entre otras cosas)

            try
            {
                DataTable dt = ServicioGestorConsultas.obtenerDatos(instancia, false, numEmpresa, consulta);

                // A single-value origin with no match gives an empty DataTable rather than null,
                // so the result is cached and its fields print nothing instead of their tag text.
                if (!multiple)
                {
                    if (dt.Rows.Count != 0)
                        res = dt.Rows[0];
                    else
                        res = new DataTable();
                }
                else
                    res = dt;
            }
            catch (Exception e)
            {
                LogManager.RecordError("Módulo de Plantillas. " + e.ToString());
                LogManager.RecordError("Módulo Plantillas. Consulta que falló: " + consulta);
            }

            return res;

        }

        /// <summary>
        /// Company record plus today's date as dd/MM/yyyy and as dd, MMMM, yyyy; the month name
        /// follows the current culture.
        /// </summary>
        director buscarEmpresa()
        {
            director empresa = ServicioComun.buscarEmpresa(instancia, numEmpresa);
            empresa.fechaimpresion = DateTime.Now.ToString("dd/MM/yyyy");
            empresa.fechaimpresionlarga = DateTime.Now.ToString("dd, MMMM, yyyy");
            return empresa;
        }
        public static Arbol obtenerArbolCarpetasPlantilla(string instancia, int numEmpresa, tipoPlantilla tipoInicial, bool nuevaFact = false)
        {
            Arbol tree = new Arbol();
            cargarCarpetasPlantilla(instancia, numEmpresa, tree, tipoInicial, nuevaFact);
            return tree;
        }
        /// <summary>
        /// Builds the template folder tree. Folders without permission are skipped; the rest get a
        /// node titled through Metadatos and, in a second pass, are linked under their parent when
        /// the parent was loaded, or made roots. Roots with a subtipo are then wrapped in nodes for
        /// each ancestor that also has a subtipo. Duplicate folder ids make the dictionary Add
        /// throw.
        /// </summary>
        public static void cargarCarpetasPlantilla(string instancia, int numEmpresa, Arbol tree, tipoPlantilla tipoInicial, bool nuevaFact = false)
        {
            Dictionary<int, NodoArbol> dicCarpetas = new Dictionary<int, NodoArbol>(); //Me guardo los nodos de un id de carpeta
            List<plantillacarpeta> carpetas = new List<plantillacarpeta>();
            List<plantillacarpeta> superiores = new List<plantillacarpeta>();
            ServicioPlantillasHtml.inicializarDatos(instancia);

            int? idCarpetaOrig = null;
            int variasCarpetas = -1;

            if (tipoInicial != tipoPlantilla.Ninguno)
            {
                carpetas = ServicioPlantillasHtml.obtenerCarpetasPorTipo(instancia, tipoInicial.ToString(), nuevaFact);

                // Formularios also shows folder 1, fetched by id.
                if (tipoInicial == tipoPlantilla.Formularios)
                {
                    var fform = ServicioPlantillasHtml.buscarCarpeta(instancia, 1);
                    carpetas.Add(fform);
                }
            }
            else
                carpetas = ServicioPlantillasHtml.obtenerCarpetas(instancia, nuevaFact);


            // Folders whose ids are in this list are remembered with their parent for the
            // nuevaFact rearrangement at the end; the last one met wins.
            var tiposVariasCarpetas = new List<int>() { 8, 14, 17, 20, 22, 26 };

            foreach (plantillacarpeta carpeta in carpetas)
            {
                if (!Metadatos.obtenerVisibilidad(instancia, numEmpresa, carpeta.permiso))
                    continue;//No se añade la carpeta

                if (tiposVariasCarpetas.Contains(carpeta.idCarpeta) && tipoInicial != tipoPlantilla.Ninguno)
                {
                    variasCarpetas = carpeta.idCarpeta;
                    idCarpetaOrig = carpeta.idCarpetaPadre;
                }

                String titulo = Metadatos.obtenerEtiqueta(instancia, numEmpresa, carpeta.tablatitulo, carpeta.titulo, carpeta.origentitulo != null ? carpeta.origentitulo.Value : 0);
                NodoArbol nodo = new NodoArbol(carpeta.idCarpeta, titulo);
                nodo.Tag = carpeta;
                dicCarpetas.Add(carpeta.idCarpeta, nodo);
            }

            foreach (plantillacarpeta carpeta in carpetas)
            {
                if (!Metadatos.obtenerVisibilidad(instancia, numEmpresa, carpeta.permiso))
                    continue;//No se añade la carpeta

                NodoArbol nodo = dicCarpetas[carpeta.idCarpeta];
                // A parent filtered out by permission or absent from the list leaves the child as
                // a root.
                if (carpeta.idCarpetaPadre != null && dicCarpetas.ContainsKey(carpeta.idCarpetaPadre.Value))
                {
                    NodoArbol padre = dicCarpetas[carpeta.idCarpetaPadre.Value];
                    padre.crearNodo(nodo);

                }
                else
                {
                    tree.crearNodo(nodo);
                    superiores.Add(carpeta);
                }
            }

            //Añado los nodos padre de las carpetas temporales
            foreach (plantillacarpeta c in superiores)
            {
                // Walks up from a root folder while the current folder has a subtipo. Each
                // ancestor that also has a subtipo becomes a new root wrapping the previous node,
                // which is removed from the roots; the first ancestor without a subtipo ends the
                // walk. A folder with a subtipo must have a parent id.
                var cActual = c;
                NodoArbol parent = dicCarpetas[c.idCarpeta];
                while (!String.IsNullOrEmpty(cActual.subtipo))
                {
                    //Obtengo el id de la carpeta superior y creo el nodo 

                    cActual = ServicioPlantillasHtml.buscarCarpeta(instancia, cActual.idCarpetaPadre.Value);
                    if (!String.IsNullOrEmpty(cActual.subtipo))
                    {
                        // The wrapper's label uses the starting folder's tablatitulo with the
                        // ancestor's own title.
                        var et = Metadatos.obtenerEtiqueta(instancia, numEmpresa, c.tablatitulo, cActual.titulo, cActual.origentitulo != null ? cActual.origentitulo.Value : 0);
                        NodoArbol nuevoPadre = new NodoArbol(cActual.idCarpeta, et);
                        nuevoPadre.crearNodo(parent);
                        tree.quitarNodo(parent, false);
                        tree.crearNodo(nuevoPadre);
                        parent = nuevoPadre;
                    }
                }
            }

            // With nuevaFact, the remembered folder takes its parent folder's text and place: the
            // parent is removed and the folder is inserted first under the grandparent. Nothing
            // moves when either node is missing or the parent has no parent.
            if (tipoInicial != tipoPlantilla.Ninguno && nuevaFact && variasCarpetas != -1)
            {
                var varCarpNodo = tree.buscarNodo(variasCarpetas.ToString());
                var padreNodo = tree.buscarNodo(idCarpetaOrig.ToString());

                if (varCarpNodo != null && padreNodo != null)
                {
                    varCarpNodo.Texto = padreNodo.Texto;
                    varCarpNodo.Padre = padreNodo.Padre;
                    if (varCarpNodo.Padre != null)
                    {
                        tree.quitarNodo(padreNodo, true);
                        varCarpNodo.Padre.quitarNodo(padreNodo, false);
                        varCarpNodo.Padre.insertarNodo(0, varCarpNodo);
                    }
                }
            }
        }
        //solo obtiene campos de mensajes pero no de sus asociados de forma recursiva
        public static void cargarArbolCarpetas(string instancia, int numEmpresa, Arbol treeCampos, int idOrigen, bool admin, bool agruparListados)
        {

            // Adds the field folders of one origin as root nodes, without loading fields or
            // associated origins.
            cargarArbolCarpetasAux(instancia, numEmpresa, treeCampos, idOrigen, admin, agruparListados);

        }

        private static void cargarArbolCarpetasAux(string instancia, int numEmpresa, Arbol treeCampos, int idOrigen, bool admin, bool agruparListados)
        {
            List<NodoArbol> nodos = obtenerNodosArbolCarpetas(instancia, numEmpresa, idOrigen, admin, agruparListados);
            foreach (NodoArbol nodo in nodos)
                    treeCampos.crearNodo(nodo);
        }

        /// <summary>
        /// Builds the field folder nodes of one origin and returns those with no idPadre. Folders
        /// of tipo 2 are skipped unless agruparListados. In admin mode labels are raw names and no
        /// permission checks apply; otherwise a folder is dropped when it or its field origin lacks
        /// permission, and heredartitulo takes the origin's title. A second pass links children to
        /// loaded parents; with agruparListados, LISTADO folders go under the last tipo 2 folder.
        /// </summary>
        private static List<NodoArbol> obtenerNodosArbolCarpetas(string instancia, int numEmpresa, int idOrigen, bool admin, bool agruparListados)
        {
            var resultado = new List<NodoArbol>();

            DataTable t = ServicioPlantillasHtml.obtenerCampoCarpetas(instancia, idOrigen);

            Dictionary<int, NodoArbol> dicCarpetas = new Dictionary<int, NodoArbol>(); //Me guardo los nodos de un id de carpeta
            var idListado = -1;
            foreach (DataRow row in t.Rows)
            {
                plantillacampocarpeta carpeta = ServicioPlantillasHtml.crearInstanciaCampoCarpeta(row);

                if (carpeta.tipo == 2 && !agruparListados)
                    continue;

                String etiqueta = admin ? carpeta.nombre : Metadatos.obtenerEtiqueta(instancia, numEmpresa, carpeta.tablatitulo, carpeta.titulo, carpeta.origentitulo);

                if (!admin)
                {
                    if (!Metadatos.obtenerVisibilidad(instancia, numEmpresa, carpeta.permiso))
                        continue;

                    if (carpeta.idOrigenCampos != null)
                    {
                        plantillaorigen origen = ServicioPlantillasHtml.buscarOrigen(instancia, carpeta.idOrigenCampos.Value);
                        if (!Metadatos.obtenerVisibilidad(instancia, numEmpresa, origen.permiso))
                            continue;

                        if (carpeta.heredartitulo)
                            etiqueta = Metadatos.obtenerEtiqueta(instancia, numEmpresa, origen.tablatitulo, origen.titulo, origen.origentitulo);
                    }
                }

                NodoArbol nodo = new NodoArbol(carpeta.id, etiqueta);
                nodo.Tag = carpeta;
                dicCarpetas.Add(carpeta.id, nodo);

                if (carpeta.tipo == 2)
                    idListado = carpeta.id;

                if(carpeta.idPadre == null)
                    resultado.Add(nodo);
            }
            foreach (DataRow row in t.Rows)
            { 
                int id = (int)row["id"];
                int? idPadre = FactoriaConexionSqlServer.getNullableInt(row["idPadre"]);
                tipoCarpeta tipo = (tipoCarpeta)row["tipo"];

                if (agruparListados && idListado > 0 && tipo == tipoCarpeta.LISTADO)
                    idPadre = idListado;

                // Folders skipped in the first pass, and children whose parent was skipped, stay
                // out of the tree.
                if (!dicCarpetas.ContainsKey(id))
                    continue;

                if (idPadre != null)
                {
                    if (!dicCarpetas.ContainsKey(idPadre.Value))
                        continue;

                    NodoArbol nodo = dicCarpetas[id];
                    NodoArbol padre = dicCarpetas[idPadre.Value];
                    padre.crearNodo(nodo);
                }
            }

            return resultado;
        }

        /// <summary>
        /// Fills a field tree for an origin: folders first, then the parent origin's fields, then
        /// the origin's own, each placed under its folder; folders left without children are then
        /// pruned. An unknown origin leaves the tree unchanged.
        /// </summary>
        public static void cargarArbolCampos(string instancia, int numEmpresa, Arbol treeCampos, int idOrigen, bool agruparListados)
        {
            plantillaorigen origen = ServicioPlantillasHtml.buscarOrigen(instancia, idOrigen);
            if (origen != null)
            {
                cargarArbolCarpetasAux(instancia, numEmpresa, treeCampos, idOrigen, false, agruparListados);
                if (origen.idOrigenPadre != null)
                    cargarArbolCamposInterno(instancia, numEmpresa, treeCampos, idOrigen, origen.idOrigenPadre.Value);

                cargarArbolCamposInterno(instancia, numEmpresa, treeCampos, idOrigen, idOrigen);

                foreach (NodoArbol nodo in treeCampos.Nodos)
                    comprobarListados(nodo);
            }
        }

        private static void cargarArbolCamposInterno(string instancia, int numEmpresa, Arbol treeCampos, int idOrigenPrincipal, int idOrigenCampos)
        {
            // hashTipoFichero is static and cleared here, so client file settings are cached only
            // for the length of this call.
            hashTipoFichero.Clear();
            // The origin's own fields carry no prefix; each associated origin that passes its
            // permission adds its fields with the association's prefix.
            obtenerNodosArbolCamposAux(instancia, numEmpresa, treeCampos, idOrigenPrincipal, idOrigenCampos, "");

            //Si es un mensaje y tiene asociados cargo los campos asociados
            DataTable tOrigenAsociados = ServicioPlantillasHtml.obtenerOrigenesAsociados(instancia, idOrigenCampos);
            foreach (DataRow origenAsociado in tOrigenAsociados.Rows)
            {
                int idOrigenAsoc = (int)origenAsociado["idOrigenAsociado"];
                String nombre = origenAsociado["nombreasociado"].ToString();
                String permiso = origenAsociado["permisoasociado"].ToString();
                int? idCarpeta = FactoriaConexionSqlServer.getNullableInt(origenAsociado["idCarpeta"]);
                String prefijo = FactoriaConexionSqlServer.getNullableString(origenAsociado["prefijo"]);

                if (!Metadatos.obtenerVisibilidad(instancia, numEmpresa, permiso))
                    continue;

                plantillaorigen origen = ServicioPlantillasHtml.buscarOrigen(instancia, idOrigenAsoc);

                obtenerNodosArbolCamposAux(instancia, numEmpresa, treeCampos, idOrigenPrincipal, idOrigenAsoc, prefijo);
            }
        }

        /// <summary>
        /// Removes child folder nodes that have no children, then recurses. Removal at a level
        /// happens before its children are visited, so a folder emptied only by that deeper pruning
        /// stays.
        /// </summary>
        private static void comprobarListados(NodoArbol treeCampos)
        {
            NodoArbol[] carpetasVacias = treeCampos.Nodos.Where(x => x.Nodos.Count == 0 && x.Tag is plantillacampocarpeta).ToList().ToArray();
            foreach (NodoArbol carpeta in carpetasVacias)
                carpeta.Padre.quitarNodo(carpeta, false);

            foreach (NodoArbol nodo in treeCampos.Nodos)
                comprobarListados(nodo);
        }

        /// <summary>
        /// Only for fields of origin 11: a non-empty property etiotrodatos&lt;column&gt; on the
        /// client file settings replaces the title (column campo3 reads etiotrodatoscampo3);
        /// otherwise an empty title becomes the column name. A missing property leaves the title as
        /// it was.
        /// </summary>
        private static void parsearTituloCampoCli(plantillacampo campo, tipoficherocli tipo)
        {

            if (campo.idorigen != 11)
                return;

            Type t = typeof(tipoficherocli);
            String propEt = "etiotrodatos" + campo.campo.Trim();
            PropertyInfo etiqueta = t.GetProperty(propEt);

            if (etiqueta == null)
                return;

            String et = "" + etiqueta.GetValue(tipo, null);

            if (!String.IsNullOrEmpty(et))
                campo.titulo = et;
            else if (String.IsNullOrEmpty(campo.titulo))
                campo.titulo = campo.campo;
        }

        /// <summary>
        /// Maps an origin id to the tipobd of its client file settings; unlisted origins give null
        /// and skip the client-file checks. Origins 34 and 36 share a value.
        /// </summary>
        private static int? origenToTipoBD(int origen)
        {
            switch (origen)
            {
                case 9:
                    return 4;
                case 11:
                    return 0;
                case 34:
                    return 2;
                case 36:
                    return 2;
                case 37:
                    return 3;
                case 38:
                    return 5;
                case 45:
                    return 12;
            }

            return null;
        }

        /// <summary>
        /// Tab of the extended client sheet a column belongs to: 1, 2 or 3 by list membership, 0
        /// when in none. The name is stripped of bverotrosdatos and lowercased first; e.g.
        /// campofecha3 gives 2.
        /// </summary>
        private static int pestanaOtrosDatosCli(String nombrecampo)
        {
            String nc = nombrecampo.Replace("bverotrosdatos", "").ToLower();
            List<String> ficha2 = new List<String>() { "pasaporte", "tarjetaresidencia", "campo21", "campo22", "campo23", "campo24", "origen", "zona", "empresa", "departamento", "numempleados", "sector", "fechanacimiento", "fechapermiso", "campofecha9", "campofecha10", "campofecha11", "campofecha12", "campofecha13" };
            List<String> ficha3 = new List<String>() { "campo1", "campo2", "campo3", "campo4", "campo7", "campo8", "campo9", "campo10", "campo6", "campo5", "perso88", "perso85", "perso86", "perso87", "perso83", "perso84", "campofecha1", "campofecha2", "campofecha3", "campofecha4", "persofecha2", "persofecha3", "persofecha4", "persofecha5" };
            List<String> ficha4 = new List<String>() { "perso74", "perso75", "perso76", "perso77", "perso78", "perso79", "campo11", "campo12", "campo13", "campo14", "campo15", "campo16", "campo17", "campo18", "campo19", "campo20", "campofecha5", "campofecha6", "campofecha7", "campofecha8", "persofecha6", "persofecha7", "persofecha8", "persofecha9" };



            if (ficha2.Contains(nc))
                return 1;

            if (ficha3.Contains(nc))
                return 2;

            if (ficha4.Contains(nc))
                return 3;

            return 0;
        }

        /// <summary>
        /// Decides whether a client-file column is offered. Switches are read by reflection from
        /// the company configuration for Cliente, Tercero and Potencial, and from the client file
        /// settings for other kinds. A tab switch of 0 hides every column of that tab; then the
        /// column switch decides: missing or unparsable means visible, otherwise only 1 is visible.
        /// </summary>
        private static bool visibleCampo(tipoficherocli tipofichero, plantillacampo campo, config configuracion)
        {
            object configCFiltro = configuracion;
            // Switch name is bverotrosdatos plus the column, with campofechaN shortened to fechaN,
            // plus cli, otro or pot; e.g. campofecha3 for Cliente gives bverotrosdatosfecha3cli.
            var verCampo = "bverotrosdatos" + (campo.campo.StartsWith("campofecha") ? campo.campo.Replace("campo", "") : campo.campo).Trim();
            String tipo = "";
            Servicios.ServicioClientes.ServicioClientes.tipoCliente tc = (Servicios.ServicioClientes.ServicioClientes.tipoCliente)tipofichero.tipobd;
            switch (tc)
            {
                //Permiso a pestañas de filtros en nueva ficha
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente: tipo = "cli"; break;
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero: tipo = "otro"; break;
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Potencial: tipo = "pot"; break;
                // Other kinds read their switches from the client file settings and add no suffix.
                default: configCFiltro = tipofichero; break; //En caso de tipos personalizados, le permito ver todo
            }

            verCampo += tipo;

            //Primero sin el convenio chequeo si le da permiso a ver toda la pestaña
            int pestana = pestanaOtrosDatosCli(campo.campo.Trim());
            Type tipoConfig = configCFiltro.GetType();
            if (pestana > 0)
            {
                String verPestana = "";

                if (pestana == 1)
                {
                    switch (tc)
                    {
                        case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador: verPestana = "verFichaAmpliadatrab"; break;
                        case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Potencial: verPestana = "verFichaAmpliadaclipot"; break;
                        case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero: verPestana = "verFichaAmpliadaotros"; break;
                        case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor: verPestana = "verfichaampliadaotros"; break;
                        default: verPestana = "verfichaampliada"; break;
                    }
                }
                else
                {
                    verCampo = verCampo.ToLower();
                    switch (tc)
                    {
                        case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Potencial: verPestana = "verotrosdatos{0}clipot"; break;
                        case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador: verPestana = "verotrosdatos{0}trab"; break;
                        case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero: case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor: verPestana = "verotrosdatos{0}otros"; break;
                        default: verPestana = "verotrosdatos{0}cli"; break;
                    }
                    // Tabs 2 and 3 use numbered switches; e.g. tab 2 for Cliente gives
                    // verotrosdatos2cli.
                    verPestana = String.Format(verPestana, pestana);
                }

                // Property names are tried as built, then lowercased.
                var verbonopestana = tipoConfig.GetProperty(verPestana) ?? tipoConfig.GetProperty(verPestana.ToLower()); 
                if (verbonopestana != null)
                {
                    String verBonoPestana = "" + verbonopestana.GetValue(configCFiltro, null);
                    short i = -1;
                    if (!String.IsNullOrEmpty(verBonoPestana) && short.TryParse(verBonoPestana, out i))
                        if (i == 0)
                            return false;
                }
            }


            var verbono = tipoConfig.GetProperty(verCampo) ?? tipoConfig.GetProperty(verCampo.ToLower());
            if (verbono == null)
                return true;

            String verBono = "" + verbono.GetValue(configCFiltro, null);
            
            short v = -1;

            if (!String.IsNullOrEmpty(verBono) && short.TryParse(verBono, out v))
                return v == 1;

            return true;
        }


        /// <summary>
        /// Places the fields of one origin into the tree. Names in listaCampoOcultar are skipped;
        /// client-file fields must also pass visibleCampo and take their configured title; every
        /// field needs its own permission. Grouped fields get a title joined with " - " from their
        /// visible members; others get their own title and, with a prefix, the name prefix_column.
        /// Each node goes under the tree node whose code is its folder id; fields with no such node
        /// are dropped.
        /// </summary>
        private static void obtenerNodosArbolCamposAux(string instancia, int numEmpresa, Arbol treeCampos, int idOrigenPrincipal, int idOrigenCampos, string prefijo)
        {
            DataTable dt = ServicioPlantillasHtml.obtenerCamposPorOrigen(instancia, idOrigenPrincipal, idOrigenCampos,true);
            List<DataRow> filas = new List<DataRow>();
            var tablaOrigenCampo = ServicioPlantillasHtml.buscarOrigen(instancia, idOrigenCampos).tabla;

            Dictionary<int, NodoArbol> dicCarpetas = new Dictionary<int, NodoArbol>(); //Me guardo los nodos de un id de carpeta
            Dictionary<String, plantillacampo> cacheCampos = new Dictionary<string, plantillacampo>(); //Me guardo los campos de un origen

            config configuracion = ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
            plantillaorigen origen = ServicioPlantillasHtml.buscarOrigen(instancia, idOrigenPrincipal);

            lIdPlant = ServicioPlantillasHtml.ObtenerIdPlantillasOrigenClientes(instancia, numEmpresa);
            // For origins listed in lIdPlant that have a perfil folder, the field table is
            // replaced by one extended with profile macro fields.
            if (lIdPlant.Contains(idOrigenCampos))
            {
                DataTable t = ServicioPlantillasHtml.buscarCampoCarpetaPorOrigen(instancia, idOrigenCampos, "perfil");

                int idperfil = -1;
                if (t != null && t.Rows.Count != 0 && int.TryParse(t.Rows[0]["id"].ToString(), out idperfil))
                {
                    ServicioPlantillasHtml.buscarCampoCarpetaPorOrigen(instancia, idOrigenPrincipal, null);

                    Dictionary<string, plantillacampo> tmp2 = null;
                    dt = ServicioPlantillasHtml.AñadirCamposMacrosPerfil(instancia, numEmpresa, ref tmp2, idOrigenCampos, idperfil, dt);
                }
                
            }

            foreach (DataRow row in dt.Rows)
            {
                plantillacampo campo = ServicioPlantillasHtml.crearInstanciaCampo(row);

                if (listaCampoOcultar != null && listaCampoOcultar.Exists(p => p.Equals(campo.nombre, StringComparison.CurrentCultureIgnoreCase)))
                    continue;


                int? tbbdd = origenToTipoBD(campo.idorigen);
                tipoficherocli tipofichero = null;
                if (tbbdd != null)
                {

                    // Client file settings are fetched once per tipobd and kept in
                    // hashTipoFichero; a null result is not kept and is fetched again for the next
                    // field.
                    if (hashTipoFichero.ContainsKey(tbbdd.Value))
                        tipofichero = hashTipoFichero[tbbdd.Value];
                    else
                    {
                        tipofichero = ServicioClientes.obtenerTipoFicheroCli(instancia, numEmpresa, tbbdd.Value);
                        if (tipofichero != null)
                            hashTipoFichero.Add(tbbdd.Value, tipofichero);
                    }

                    if (tipofichero != null)
                    {
                        //datos del ficheroCli, recorro campos y compruebo filtros 
                        if (!visibleCampo(tipofichero, campo, configuracion))
                            continue;


                        parsearTituloCampoCli(campo, tipofichero);
                    }
                }

                if (!Metadatos.obtenerVisibilidad(instancia, numEmpresa, campo.permiso))
                    continue;//No se añade el campo

                String titulo = "";
                if (!String.IsNullOrEmpty(campo.camposAgrupados))
                {
                    // camposAgrupados lists member names separated by |, looked up as <origin
                    // prefix>_<name> among the fields of the associated origin, or of the
                    // principal one when none is set.
                    String[] nombres = campo.camposAgrupados.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    var plantilla = campo.idOrigenAsociado != null ? campo.idOrigenAsociado.Value : idOrigenPrincipal;

                    plantillaorigen o = ServicioPlantillasHtml.buscarOrigen(instancia, plantilla);
                    foreach (String nombre in nombres)
                    {

                        // The member origin's fields are loaded once into cacheCampos; a name
                        // still absent after loading is skipped.
                        if (!cacheCampos.ContainsKey(o.prefijo + "_" + nombre))
                        {
                            DataTable tmp = ServicioPlantillasHtml.obtenerCamposPorOrigen(instancia, idOrigenPrincipal, plantilla, true);
                            foreach (DataRow drow in tmp.Rows)
                            {
                                plantillacampo c = ServicioPlantillasHtml.crearInstanciaCampo(drow);

                                if (!String.IsNullOrEmpty(prefijo))
                                    c.nombre = prefijo + "_" + c.campo;

                                String n = c.nombre;
                                if (!cacheCampos.ContainsKey(n))
                                    cacheCampos.Add(n, c);
                            }
                        }
                        if (!cacheCampos.ContainsKey(o.prefijo + "_" + nombre))
                            continue;


                        plantillacampo c2 = cacheCampos[o.prefijo + "_" + nombre];
                        
                        if (!Metadatos.obtenerVisibilidad(instancia, numEmpresa, c2.permiso))
                            continue;

                        titulo += (titulo != "") ? " - " + Metadatos.obtenerEtiqueta(instancia, numEmpresa, c2.tablatitulo, c2.titulo, c2.origentitulo) : Metadatos.obtenerEtiqueta(instancia, numEmpresa, c2.tablatitulo, c2.titulo, c2.origentitulo);
                    }
                }

                else
                {
                    titulo = Metadatos.obtenerEtiqueta(instancia, numEmpresa, campo.tablatitulo, campo.titulo, campo.origentitulo);
                    if (!String.IsNullOrEmpty(prefijo))
                        campo.nombre = prefijo + "_" + campo.campo;
                }

                NodoArbol nodo = new NodoArbol(campo.id, titulo);
                nodo.Tag = campo;

                NodoArbol nodoPadre = null;
                if (dicCarpetas.ContainsKey(campo.idCarpeta))
                    nodoPadre = dicCarpetas[campo.idCarpeta];
                else
                {
                    // Folder nodes are found by code anywhere in the tree and remembered for later
                    // fields of the same folder.
                    nodoPadre = treeCampos.obtenerNodoPorCodigo(campo.idCarpeta, true);
                    if (nodoPadre != null)
                        dicCarpetas.Add(campo.idCarpeta, nodoPadre);
                }

                if (nodoPadre != null)
                    colocarCampo(nodoPadre, nodo);
            }
        }

        /// <summary>
        /// Keeps fields ahead of subfolders: scanning children from the end, if the last child is a
        /// field the node is appended; if the last field is at index i with folders after it, the
        /// node is inserted at index i; with no field children it goes to index 0.
        /// </summary>
        private static void colocarCampo(NodoArbol nodoPadre, NodoArbol nodo)
        {
            var nodos = nodoPadre.Nodos.ToArray();

            for (var i = nodos.Length - 1; i >= 0; i--)
            {
                if (nodos[i].Tag != null && nodos[i].Tag is plantillacampo)
                {
                    if (i == nodos.Length - 1)
                        nodoPadre.crearNodo(nodo);
                    else
                        nodoPadre.insertarNodo(i, nodo);

                    return;
                }
            }

            nodoPadre.insertarNodo(0, nodo);
        }

        //Configuracion de devexpress
        private static void server_BeforeExport(object sender, DevExpress.XtraRichEdit.BeforeExportEventArgs e)
        {
            // Runs before each export of a server it is attached to: paragraph formatting is
            // required, and for RTF output objects are not duplicated as metafiles.
            DevExpress.XtraRichEdit.RichEditDocumentServer server = (DevExpress.XtraRichEdit.RichEditDocumentServer)sender;

            DevExpress.XtraRichEdit.DocumentExportCapabilities capabilities = server.Document.RequiredExportCapabilities;
            capabilities.ParagraphFormatting = true;

            if (e.DocumentFormat == DevExpress.XtraRichEdit.DocumentFormat.Rtf)
                server.Options.Export.Rtf.Compatibility.DuplicateObjectAsMetafile = false;
        }

        /// <summary>
        /// Renders text to PDF into streamOut. Only formatoPlantilla.RTF loads as RTF; every other
        /// value, Rtf2Pdf included, loads as HTML. The text is encoded with Encoding.Default.
        /// Returns false after logging on any failure; streamOut is not rewound here.
        /// </summary>
        public static bool exportarPDF(String html, Stream streamOut, formatoPlantilla formato)
        {
            try
            {
                using (DevExpress.XtraRichEdit.RichEditDocumentServer server = new DevExpress.XtraRichEdit.RichEditDocumentServer())
                {
                    MemoryStream mss = new MemoryStream(Encoding.Default.GetBytes(html));
                    server.Document.LoadDocument(mss, formato == formatoPlantilla.RTF ? DevExpress.XtraRichEdit.DocumentFormat.Rtf : DevExpress.XtraRichEdit.DocumentFormat.Html);

                    server.ExportToPdf(streamOut);
                }
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stream variant; streamOut is rewound after export, so it must be seekable.
        /// </summary>
        public static bool exportarPDF(Stream streamIn, Stream streamOut, formatoPlantilla formato)
        {
            try
            {
                using (DevExpress.XtraRichEdit.RichEditDocumentServer server = new DevExpress.XtraRichEdit.RichEditDocumentServer())
                {
                    server.Document.LoadDocument(streamIn, formato == formatoPlantilla.RTF ? DevExpress.XtraRichEdit.DocumentFormat.Rtf : DevExpress.XtraRichEdit.DocumentFormat.Html);

                    server.ExportToPdf(streamOut);
                    streamOut.Position = 0;
                }
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// docx selects OpenXml input, otherwise the binary Doc format; the result is RTF at
        /// position 0. The export handler is attached after loading, still before the save it
        /// affects.
        /// </summary>
        public static Stream convertirWordEnRTF(Stream contenido, bool docx)
        {
            using (DevExpress.XtraRichEdit.RichEditDocumentServer server = new DevExpress.XtraRichEdit.RichEditDocumentServer())
            {
                server.Document.LoadDocument(contenido, docx ? DevExpress.XtraRichEdit.DocumentFormat.OpenXml : DevExpress.XtraRichEdit.DocumentFormat.Doc);
                server.BeforeExport += server_BeforeExport;

                var stream = new MemoryStream();
                server.Document.SaveDocument(stream, DevExpress.XtraRichEdit.DocumentFormat.Rtf);
                stream.Position = 0;

                return stream;
            }
        }

        /// <summary>
        /// docx true saves as OpenXml; false saves RTF again.
        /// </summary>
        public static Stream convertirRTFEnWord(Stream contenido, bool docx)
        {
            using (DevExpress.XtraRichEdit.RichEditDocumentServer server = new DevExpress.XtraRichEdit.RichEditDocumentServer())
            {
                server.Document.LoadDocument(contenido, DevExpress.XtraRichEdit.DocumentFormat.Rtf);
                server.BeforeExport += server_BeforeExport;

                var stream = new MemoryStream();
                server.Document.SaveDocument(stream, docx ? DevExpress.XtraRichEdit.DocumentFormat.OpenXml : DevExpress.XtraRichEdit.DocumentFormat.Rtf);
                stream.Position = 0;

                return stream;
            }
        }

        /// <summary>
        /// RTF stream in, HTML stream out at position 0.
        /// </summary>
        public static Stream convertirRTFEnHtml(Stream contenido)
        {
            using (DevExpress.XtraRichEdit.RichEditDocumentServer server = new DevExpress.XtraRichEdit.RichEditDocumentServer())
            {
                server.Document.LoadDocument(contenido, DevExpress.XtraRichEdit.DocumentFormat.Rtf);
                server.BeforeExport += server_BeforeExport;

                var stream = new MemoryStream();
                server.Document.SaveDocument(stream, DevExpress.XtraRichEdit.DocumentFormat.Html);
                stream.Position = 0;

                return stream;
            }
        }

        /// <summary>
        /// String wrapper that encodes and decodes with Encoding.Default, so input and output text
        /// use the same code page.
        /// </summary>
        public static string convertirRTFEnHtml(string contenido)
        {
            MemoryStream s1 = new MemoryStream();
            var b1 = System.Text.Encoding.Default.GetBytes(contenido);
            s1.Write(b1, 0, b1.Length);
            s1.Position = 0;
            Stream s2 = convertirRTFEnHtml(s1);
            s1.Close();

            var filelength = Convert.ToInt32(s2.Length);

            b1 = new byte[filelength];
            s2.Read(b1, 0, filelength);

            String resultado = Encoding.Default.GetString(b1);
            s2.Close();

            return resultado;
        }

        /// <summary>
        /// Generic conversion; getDocumentFormat maps HTML and MHT and treats any other value as
        /// RTF.
        /// </summary>
        public static Stream Convertir(Stream contenido, formatoPlantilla desde, formatoPlantilla hasta)
        {
            using (DevExpress.XtraRichEdit.RichEditDocumentServer server = new DevExpress.XtraRichEdit.RichEditDocumentServer())
            {
                DevExpress.XtraRichEdit.DocumentFormat docFrom = getDocumentFormat(desde);
                DevExpress.XtraRichEdit.DocumentFormat docTo = getDocumentFormat(hasta);

                server.Document.LoadDocument(contenido, docFrom);
                server.BeforeExport += server_BeforeExport;

                var stream = new MemoryStream();
                server.Document.SaveDocument(stream, docTo);
                stream.Position = 0;

                return stream;
            }
        }

        /// <summary>
        /// Sets every table to autofit layout inside one update batch before returning the RTF
        /// text.
        /// </summary>
        public static String obtenerRtf(Stream stream)
        {
            using (DevExpress.XtraRichEdit.RichEditDocumentServer server = new DevExpress.XtraRichEdit.RichEditDocumentServer())
            {
                server.BeforeExport += server_BeforeExport;
                server.Document.LoadDocument(stream, DevExpress.XtraRichEdit.DocumentFormat.Rtf);

                server.Document.BeginUpdate();
                ajustarTablas(server.Document);
                server.Document.EndUpdate();

                return server.Document.RtfText;
            }
        }

        /// <summary>
        /// Prepares a template for HTML editing: every field whose code is a known field gets its
        /// result replaced by a readable label such as «Datos_cliente_Nombre» from
        /// obtenerCamposArbol, or keeps its current text when that text contains __. Codes stay in
        /// the fields; unknown codes are logged and left alone. The template record must exist.
        /// </summary>
        public static Stream prepararPlantillaHtml(string instancia, int numEmpresa, int idPlantilla)
        {
            var plantilla = ServicioPlantillasHtml.buscarPlantilla(instancia, idPlantilla);

            Dictionary<String, String> campos = obtenerCamposArbol(instancia, numEmpresa, plantilla.idOrigen);


            var contenido = GestorPlantilla.obtenerContenidoPlantilla(instancia, numEmpresa, idPlantilla);

            using (DevExpress.XtraRichEdit.RichEditDocumentServer server = new DevExpress.XtraRichEdit.RichEditDocumentServer())
            {
                server.BeforeExport += server_BeforeExport;
                server.Document.LoadDocument(contenido, DevExpress.XtraRichEdit.DocumentFormat.Rtf);
                // The input stream is closed once loaded; the result is a new RTF stream at
                // position 0.
                contenido.Close();
                List<DevExpress.XtraRichEdit.API.Native.Field> fields = server.Document.Fields.ToList();
                foreach (var f in fields)
                {
                    // Judging by the field code, determine which information we should insert:
                    string tag = server.Document.GetText(f.CodeRange).ToLower();


                    // Read without lowercasing, so a kept label keeps its case.
                    String enTexto = server.Document.GetText(f.Range);

                    if (campos.ContainsKey(tag))
                    {
                        
                        String nuevoTag = InicioEtiqueta + campos[tag] + FinalEtiqueta;
                        //Si tenía formato, utilizo el nuevo tag
                        if (enTexto.LastIndexOf("__") > -1)
                        {
                            // Text already carrying a __ suffix is written back unchanged instead
                            // of the default label.
                            nuevoTag = enTexto;
                            server.Document.Replace(f.ResultRange, nuevoTag);
                        }
                        //No tenía formato, aplico el formato por defecto
                        server.Document.Replace(f.ResultRange, nuevoTag);
                    }
                    else
                        LogManager.RecordError("Plantillas RTF, no se encuentra el campo: " + tag);
                }

                MemoryStream stream = new MemoryStream();
                server.Document.SaveDocument(stream, DevExpress.XtraRichEdit.DocumentFormat.Rtf);
                stream.Position = 0;
                return stream;
            }
        }

        /// <summary>
        /// Reverses prepararPlantillaHtml: each «label» whose label, without any __ suffix, belongs
        /// to a field becomes a real field with that field's name as code and the full label as
        /// result, keeping the label's character formatting. Pictures whose PNG size matches a
        /// bundled resource image become fields coded with that resource's name.
        /// </summary>
        public static Stream recuperarCamposDesdeHtml(String instancia, int numEmpresa, int idOrigen, Stream contenido)
        {
            Dictionary<String, String> campos = obtenerCamposArbol(instancia, numEmpresa, idOrigen);
            Dictionary<String, String> camposInv = new Dictionary<string, string>();
            foreach (String key in campos.Keys)
            {
                String val = campos[key];
                // Several fields may share a label; the first name keeps it.
                if (!camposInv.ContainsKey(val))
                    camposInv.Add(val, key);
            }

            using (DevExpress.XtraRichEdit.RichEditDocumentServer server = new DevExpress.XtraRichEdit.RichEditDocumentServer())
            {
                server.BeforeExport += server_BeforeExport;
                server.Document.LoadDocument(contenido, DevExpress.XtraRichEdit.DocumentFormat.Rtf);

                String regexText = string.Format("{0}[^{1}]*{1}", InicioEtiqueta, FinalEtiqueta);
                Regex r = new Regex(regexText);
                var frange = server.Document.FindAll(r);
                // Matches are handled from the end of the document backwards, so inserting fields
                // does not shift the ranges still to be processed.
                frange = frange.OrderByDescending(t => t.End.ToInt()).ToArray();
                foreach (var field in frange)
                {
                    var etiqueta = server.Document.GetText(field);
                    var textoetiq = etiqueta.Substring(1, etiqueta.Length - 2);

                    // e.g. «Datos_cliente_Nombre__2» looks up Datos_cliente_Nombre.
                    var idxundo = textoetiq.LastIndexOf("__");

                    if(idxundo > -1)
                    {
                        textoetiq = textoetiq.Substring(0, idxundo);
                    }

                    if (camposInv.ContainsKey(textoetiq))
                    {
                        //ref del campo original
                        string campoReal = camposInv[textoetiq];

                        //Aplico los formatos de carácter de la etiqueta al campo
                        DevExpress.XtraRichEdit.API.Native.CharacterProperties cpr = server.Document.BeginUpdateCharacters(field);

                        var campo = server.Document.Fields.Add(field);
                        
                        CloneRange(server.Document, campo.ResultRange, cpr);
                        CloneRange(server.Document, campo.Range, cpr);
                        // The label text, delimiters and suffix included, becomes the field
                        // result.
                        server.Document.InsertText(campo.ResultRange.Start, etiqueta);

                        //Le asigno el nombre de Word original
                        server.Document.Replace(campo.CodeRange, campoReal);

                    }
                }

                DevExpress.XtraRichEdit.API.Native.DocumentImageCollection imgcoll = server.Document.GetImages(server.Document.Range);
                foreach (DevExpress.XtraRichEdit.API.Native.DocumentImage img in imgcoll)
                {
                    // A picture counts as a resource image when its PNG bytes have the same length
                    // as that resource's; the resource picture is inserted with the original's
                    // scale.
                    var nfirma = esImagenFirma(img);
                    if (nfirma != null)
                    {
                        var imgrange = img.Range;

                        DevExpress.XtraRichEdit.API.Native.CharacterProperties cpr = server.Document.BeginUpdateCharacters(imgrange);

                        var campo = server.Document.Fields.Add(imgrange);
                        CloneRange(server.Document, campo.ResultRange, cpr);
                        CloneRange(server.Document, campo.Range, cpr);

                        Image firma = Image.FromStream(typeof(GestorPlantilla).Assembly.GetManifestResourceStream(String.Format("Modelo.Plantillas.imagen.{0}.png", nfirma)));
                        DevExpress.XtraRichEdit.API.Native.DocumentImage newImg = server.Document.InsertImage(campo.ResultRange.Start, firma);
                        newImg.ScaleX = img.ScaleX;
                        newImg.ScaleY = img.ScaleY;
                        server.Document.Replace(campo.CodeRange, nfirma);
                    }
                }

                MemoryStream stream = new MemoryStream();
                server.Document.SaveDocument(stream, DevExpress.XtraRichEdit.DocumentFormat.Rtf);
                stream.Position = 0;
                return stream;
            }
        }

        /// <summary>
        /// True when any field code of the RTF stream is a signature field of this instance's
        /// origin.
        /// </summary>
        public bool contieneFirma(Stream contenido)
        {
            using (DevExpress.XtraRichEdit.RichEditDocumentServer server = new DevExpress.XtraRichEdit.RichEditDocumentServer())
            {
                server.BeforeExport += server_BeforeExport;
                server.Document.LoadDocument(contenido, DevExpress.XtraRichEdit.DocumentFormat.Rtf);

                List<DevExpress.XtraRichEdit.API.Native.Field> fields = server.Document.Fields.ToList();
                foreach (var f in fields)
                {
                    string tag = server.Document.GetText(f.CodeRange).ToLower();

                    if (esCampoFirma(tag))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Passes a resource picture through a document so its bytes are PNG-encoded the same way
        /// as document pictures, which keeps the length comparison in esImagenFirma consistent.
        /// Returns null when the resource is missing.
        /// </summary>
        private static byte[] getResourceBytePng(Assembly assembly, String resourceName)
        {
            using (DevExpress.XtraRichEdit.RichEditDocumentServer server = new DevExpress.XtraRichEdit.RichEditDocumentServer())
            {
                server.Document.LoadDocument(new MemoryStream(), DevExpress.XtraRichEdit.DocumentFormat.Rtf);

                System.IO.Stream stream = assembly.GetManifestResourceStream(resourceName);
                if (stream != null)
                {
                    Image img = Image.FromStream(stream);
                    server.Document.InsertImage(server.Document.CreatePosition(0), img);
                    DevExpress.XtraRichEdit.API.Native.DocumentImageCollection imgcoll = server.Document.GetImages(server.Document.Range);
                    byte[] x = imgcoll[0].Image.GetImageBytes(DevExpress.Office.Utils.OfficeImageFormat.Png);

                    img.Dispose();

                    return x;

                }
                return null;
            }
        }

        /// <summary>
        /// Loads every resource under Modelo.Plantillas.imagen. once, under a lock, and keeps the
        /// list for the life of the process; later calls return the same list.
        /// </summary>
        private static List<KeyValuePair<String, byte[]>> getTemplateResourceImages()
        {
            lock (_resourcesLock)
            {
                if (_templateResourcesImages == null)
                {
                    _templateResourcesImages = new List<KeyValuePair<string, byte[]>>();

                    Assembly assembly = Assembly.GetExecutingAssembly();
                    String[] resources = assembly.GetManifestResourceNames();
                    foreach (String resource in resources)
                    {
                        if (resource.StartsWith("Modelo.Plantillas.imagen."))
                        {
                            _templateResourcesImages.Add(new KeyValuePair<string, byte[]>(resource, getResourceBytePng(assembly, resource)));
                        }
                    }
                }
            }

            return _templateResourcesImages;
        }

        /// <summary>
        /// Returns the raw bytes of Modelo.Plantillas.imagen.&lt;name&gt;.png, or null when absent;
        /// unlike getResourceBytePng the bytes are not re-encoded.
        /// </summary>
        public static byte[] GetResourceImage(string imageName)
        {
            string resourcePath = string.Format("Modelo.Plantillas.imagen.{0}.png", imageName);
            System.IO.Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourcePath);

            if (stream != null)
            {
                byte[] output = new byte[stream.Length];
                stream.Read(output, 0, (int)stream.Length);
                return output;
            }

            return null;
        }

        /// <summary>
        /// Returns the name between the last two dots of the first resource whose PNG length equals
        /// the picture's, e.g. X from Modelo.Plantillas.imagen.X.png; null when no length matches.
        /// </summary>
        private static string esImagenFirma(DevExpress.XtraRichEdit.API.Native.DocumentImage img)
        {
            var x = img.Image.GetImageBytes(DevExpress.Office.Utils.OfficeImageFormat.Png);
            foreach (var pair in getTemplateResourceImages())
            {
                if (pair.Value != null && pair.Value.Length == x.Length)
                {
                    String[] splitted = pair.Key.Split('.');
                    return splitted[splitted.Length - 2];
                }
            }

            return null;
        }

        /// <summary>
        /// HTML and MHT map to their formats; every other value means RTF.
        /// </summary>
        private static DevExpress.XtraRichEdit.DocumentFormat getDocumentFormat(formatoPlantilla propio)
        {
            DevExpress.XtraRichEdit.DocumentFormat res = DevExpress.XtraRichEdit.DocumentFormat.Rtf;

            switch (propio)
            {
                case formatoPlantilla.HTML:
                    res = DevExpress.XtraRichEdit.DocumentFormat.Html;
                    break;
                case formatoPlantilla.MHT:
                    res = DevExpress.XtraRichEdit.DocumentFormat.Mht;
                    break;
            }

            return res;
        }

        /// <summary>
        /// Maps a template type to the document type label used in linedcto and, for billing types,
        /// to itipo through ITIPO_CLI or ITIPO_EXP. Other types return the listed label or their
        /// enum name, with tipo null.
        /// </summary>
        public static String obtenerTipoCRM(out int? tipo, tipoPlantilla origen)
        {
            tipo = null;

            String res = origen.ToString();
            switch (origen)
            {
                case tipoPlantilla.OficialClientes:
                    res = "Facturas";
                    tipo = ITIPO_CLI;
                    break;
                case tipoPlantilla.OficialExpedientes:
                    res = "Facturas";
                    tipo = ITIPO_EXP;
                    break;
                case tipoPlantilla.AlbaranClientes:
                    res = "Albaranes";
                    tipo = ITIPO_CLI;
                    break;
                case tipoPlantilla.AlbaranExpedientes:
                    res = "Albaranes";
                    tipo = ITIPO_EXP;
                    break;
                case tipoPlantilla.OrdenTrabajoClientes:
                    res = "Partes de Trabajo";
                    tipo = ITIPO_CLI;
                    break;
                case tipoPlantilla.OrdenTrabajoExpedientes:
                    res = "Partes de Trabajo";
                    tipo = ITIPO_EXP;
                    break;
                case tipoPlantilla.PedidosClientes:
                    res = "Pedidos";
                    tipo = ITIPO_CLI;
                    break;
                case tipoPlantilla.PedidosExpedientes:
                    res = "Pedidos";
                    tipo = ITIPO_EXP;
                    break;
                case tipoPlantilla.PresupuestosClientes:
                    res = "Presupuestos";
                    tipo = ITIPO_CLI;
                    break;
                case tipoPlantilla.PresupuestosExpedientes:
                    res = "Presupuestos";
                    tipo = ITIPO_EXP;
                    break;
                case tipoPlantilla.ProformasClientes:
                    res = "Proformas";
                    tipo = ITIPO_CLI;
                    break;
                case tipoPlantilla.ProformasExpedientes:
                    res = "Proformas";
                    tipo = ITIPO_EXP;
                    break;
                case tipoPlantilla.FicheroLibre1:
                    res = "Libre1";
                    break;
                case tipoPlantilla.FicheroLibre2:
                    res = "Libre2";
                    break;
                case tipoPlantilla.FicheroLibre3:
                    res = "Libre3";
                    break;
                case tipoPlantilla.HistorialCliente:
                    res = "Clientes";
                    break;
                case tipoPlantilla.HistorialExpediente:
                    res = "Expedientes";
                    break;
            }

            return res;
        }

        /// <summary>
        /// Inverse of obtenerTipoCRM for a linedcto record: billing labels use itipo 0 or 1 to pick
        /// the variant. Otherwise the label is parsed as an enum name, case-sensitively, and
        /// anything else yields Ninguno.
        /// </summary>
        public static tipoPlantilla ObtenerTipoPlantillaWeb(linedcto plantillaWord)
        {
            switch (plantillaWord.tipodocumento)
            {
                case "Facturas":
                    if (plantillaWord.itipo == 0)
                    {
                        return tipoPlantilla.OficialExpedientes;
                    }
                    else if (plantillaWord.itipo == 1)
                    {
                        return tipoPlantilla.OficialClientes;
                    }
                    break;
                case "Proformas":
                    if (plantillaWord.itipo == 0)
                    {
                        return tipoPlantilla.ProformasExpedientes;
                    }
                    else if (plantillaWord.itipo == 1)
                    {
                        return tipoPlantilla.ProformasClientes;
                    }
                    break;
                case "Presupuestos":
                    if (plantillaWord.itipo == 0)
                    {
                        return tipoPlantilla.PresupuestosExpedientes;
                    }
                    else if (plantillaWord.itipo == 1)
                    {
                        return tipoPlantilla.PresupuestosClientes;
                    }
                    break;
                case "Albaranes":
                    if (plantillaWord.itipo == 0)
                    {
                        return tipoPlantilla.AlbaranExpedientes;
                    }
                    else if (plantillaWord.itipo == 1)
                    {
                        return tipoPlantilla.AlbaranClientes;
                    }
                    break;
                case "Facturas Recibidas":
                        return tipoPlantilla.FacturasRecibidas;
                case "Pedidos":
                    if (plantillaWord.itipo == 0)
                    {
                        return tipoPlantilla.PedidosExpedientes;
                    }
                    else if (plantillaWord.itipo == 1)
                    {
                        return tipoPlantilla.PedidosClientes;
                    }
                    break;
                case "Gestión de Cobros":
                    return tipoPlantilla.CobrosGeneral;
            }

            if (Enum.IsDefined(typeof(tipoPlantilla), plantillaWord.tipodocumento))
                return (tipoPlantilla)Enum.Parse(typeof(tipoPlantilla), plantillaWord.tipodocumento);

            return tipoPlantilla.Ninguno;
        }

        private static void ajustarTablas(DevExpress.XtraRichEdit.API.Native.Document doc)
        {
            foreach (DevExpress.XtraRichEdit.API.Native.Table tabla in doc.Tables)
            {
                tabla.BeginUpdate();
                tabla.TableLayout = DevExpress.XtraRichEdit.API.Native.TableLayoutType.Autofit;
                tabla.EndUpdate();
            }
        }

        /// <summary>
        /// Prefixes every advAboCom in a query with the instance name inside brackets; e.g.
        /// instance abc gives [abcadvAboCom]. Null or empty queries are returned as they are.
        /// </summary>
        private String obtenerConsulta(String consulta)
        {
            if (String.IsNullOrEmpty(consulta))
                return consulta;

            return consulta.Replace("advAboCom", String.Format("[{0}advAboCom]", instancia));
        }

        /// <summary>
        /// Lists linedcto templates of a type, optionally filtered by description text, ordered by
        /// description. A null search text still adds a like '%%' clause. Errors are logged and
        /// return null.
        /// </summary>
        public static DataTable obtenerPlantillasPrograma(string instancia, int numEmpresa, tipoPlantilla origen, string strBusqueda)
        {
            try
            {
                int? tipoCta;
                String tipoDocCRM = obtenerTipoCRM(out tipoCta, origen);

                String consulta =
                    String.Format("select id, descripcion, plantilla from linedcto where tipodocumento = '{0}' ",
                                  tipoDocCRM);

                if (tipoCta != null)
                    consulta += "and itipo = " + tipoCta.Value.ToString();

                // Single quotes in the search text are doubled to keep it a literal.
                if (strBusqueda != "")
                    consulta += "and descripcion like '%" + (strBusqueda ?? "").Replace("'", "''") + "%'";

                consulta += " order by descripcion";

                return ServicioGestorConsultas.obtenerDatos(instancia, numEmpresa, consulta);
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error al obtener las plantillas del programa. " + e.ToString());
                return null;
            }
        }

        public static tipoPlantilla obtenerTipoPlantillaCliente(Servicios.ServicioClientes.ServicioClientes.tipoCliente tipocli)
        {
            switch (tipocli)
            {
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente:
                    return tipoPlantilla.Clientes;
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente:
                    return tipoPlantilla.Pacientes;
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno:
                    return tipoPlantilla.Alumnos;
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Compañía:
                    return tipoPlantilla.Compañias;
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Financiador:
                    return tipoPlantilla.Financieras;
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.MascotaTutor:
                    return tipoPlantilla.Mascotas;
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Mutua:
                    return tipoPlantilla.Mutuas;
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Potencial:
                    return tipoPlantilla.Potenciales;
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Proveedor:
                    return tipoPlantilla.Proveedores;
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.TerceraEdad:
                    return tipoPlantilla.TerceraEdad;
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero:
                    return tipoPlantilla.Terceros;
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Trabajador:
                    return tipoPlantilla.Trabajadores;
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Voluntario:
                    return tipoPlantilla.Voluntarios;
                // Unlisted client kinds map to Clientes.
                default:
                    return tipoPlantilla.Clientes;
            }
        }

        /// <summary>
        /// Computes the full path for a new attachment and its path relative to the base directory.
        /// Each template type picks a code, exercise, line, date and document type code from the
        /// keys; required keys are read directly, so missing ones throw. When no document type code
        /// is chosen both paths are empty. Otherwise the base directory follows the type code, the
        /// subfolder comes from calcularDirectorio, and the file name is the sanitized title plus
        /// extension, adjusted by Ficheros.calcularNombreFichero.
        /// </summary>
        public static String CalcularRutaCompletaFichero(string instancia, int numEmpresa, tipoPlantilla tipo, Dictionary<String, Object> llaves, String titulo, String extension, out String rutaRelativa, MNGraphContext graphContext = null)
        {
            var codigocliente = 0;
            // -1 means no exercise, which calcularDirectorio reads as a client folder rather than
            // an expediente folder.
            int? codigoejercicio = -1;
            var linea = -1;
            var fechaActuacion = DateTime.Now;
            String subdirectorio = "";
            rutaRelativa = "";

            String tipodocumento = "";

            //Obtengo el código de la actuación / expediente / ...
            switch (tipo) // CLIENTES
            {
                case tipoPlantilla.Clientes:
                case tipoPlantilla.Pacientes:
                case tipoPlantilla.Alumnos:
                case tipoPlantilla.Formularios:
                case tipoPlantilla.OportunidadesGeneral:
                case tipoPlantilla.Potenciales:
                case tipoPlantilla.Trabajadores:
                case tipoPlantilla.Terceros:
                case tipoPlantilla.Compañias:
                case tipoPlantilla.Mascotas:
                case tipoPlantilla.Mutuas:
                case tipoPlantilla.Proveedores:
                case tipoPlantilla.Voluntarios:
                case tipoPlantilla.Financieras:
                case tipoPlantilla.TerceraEdad:
                    codigocliente = Convert.ToInt32(llaves["icodcli"]);

                    // With linea and dfechaact the document belongs to an actuation and takes type
                    // 2; otherwise type 0.
                    if (llaves.ContainsKey("linea") && llaves.ContainsKey("dfechaact"))
                    {
                        tipodocumento = "2";
                        linea = Convert.ToInt32(llaves["linea"]);
                        fechaActuacion = Convert.ToDateTime(llaves["dfechaact"]);
                    }
                    else
                        tipodocumento = "0";

                    break;
                case tipoPlantilla.Oportunidades: //Oportunidades
                    codigocliente = Convert.ToInt32(llaves["icodcli"]);
                    fechaActuacion = Convert.ToDateTime(llaves["dfecha"]);
                    linea = Convert.ToInt32(llaves["linea"]);
                    tipodocumento = "19";
                    break;
                case tipoPlantilla.Expedientes: //Expedientes
                    codigocliente = Convert.ToInt32(llaves["inumexp"]);
                    codigoejercicio = Convert.ToInt32(llaves["iyear"]);

                    if (llaves.ContainsKey("linea") && llaves.ContainsKey("dfechaact"))
                    {
                        tipodocumento = "5";
                        linea = Convert.ToInt32(llaves["linea"]);
                        fechaActuacion = Convert.ToDateTime(llaves["dfechaact"]);
                    }
                    else
                        tipodocumento = "3";

                    break;
                case tipoPlantilla.OficialClientes:
                case tipoPlantilla.AlbaranClientes:
                case tipoPlantilla.OrdenTrabajoClientes:
                case tipoPlantilla.PedidosClientes:
                case tipoPlantilla.PresupuestosClientes:
                case tipoPlantilla.ProformasClientes:
                    if (llaves.ContainsKey("icodcli"))
                        codigocliente = Convert.ToInt32(llaves["icodcli"]);

                    tipodocumento = "16";//Facturas y presupuestos

                    break;
                case tipoPlantilla.OficialExpedientes:
                case tipoPlantilla.AlbaranExpedientes:
                case tipoPlantilla.OrdenTrabajoExpedientes:
                case tipoPlantilla.PedidosExpedientes:
                case tipoPlantilla.PresupuestosExpedientes:
                case tipoPlantilla.ProformasExpedientes:
                    if (llaves.ContainsKey("iyear") && llaves.ContainsKey("inumexp"))
                    {
                        //En caso de expedientes, llaves tiene iyear e inumexp
                        codigocliente = (int)llaves["inumexp"];
                        codigoejercicio = (int)llaves["iyear"];
                    }
                    else if (llaves.ContainsKey("icodcli"))
                    {
                        //En caso de clientes, llaves es icodcli
                        codigocliente = Convert.ToInt32(llaves["icodcli"]);
                        tipodocumento = "16";//Facturas y presupuestos
                    }
                    break;
                case tipoPlantilla.PedidosRecibidos:   // FACTURAS DE PROVEEDORES
                    codigocliente = Convert.ToInt32(llaves["id"]);
                    tipodocumento = "20";//Facturas de compra
                    break;
                case tipoPlantilla.CobrosGeneral:   // GESTION DE COBROS
                    codigocliente = Convert.ToInt32(llaves["inumexp"]);
                    if (llaves.ContainsKey("iyear"))
                        codigoejercicio = (int)llaves["iyear"];
                    tipodocumento = "21";//Cobros
                    break;
            }

            //Caso en el que se encuentra información correcta en las llaves
            if (tipodocumento != "")
            {
                //Obtengo el directorio de la plantilla
                ObtenerConfiguracion.tipoDirectorio tipoDir = obtenerSubcarpetaPorTipo(tipodocumento);
                propiedadesAdjun.ETipoRuta tipoRuta = ObtenerConfiguracion.TipoRutaDefecto(instancia);
                String directorioPlan = ObtenerConfiguracion.directorio(instancia, numEmpresa, tipoDir, tipoRuta);

                //Calculo el directorio comprobando si existe o creando uno nuevo
                subdirectorio = calcularDirectorio(instancia, numEmpresa, tipodocumento, codigocliente, codigoejercicio.Value, directorioPlan, -1, fechaActuacion.ToShortDateString(), linea.ToString());


                //Corrijo el nombre
                var nombre = Ficheros.corregirNombre(titulo) + extension;
                nombre = Ficheros.calcularNombreFichero(nombre, subdirectorio, false, false, graphContext);
                subdirectorio = Path.Combine(subdirectorio, nombre);
                // The base directory prefix is cut off, so when the base has no trailing separator
                // the relative path starts with one; e.g. base X:\Base and full
                // X:\Base\C\Carta.rtf give \C\Carta.rtf.
                rutaRelativa = subdirectorio.Substring(directorioPlan.Length, subdirectorio.Length - directorioPlan.Length);
            }

            return subdirectorio;
        }

        /// <summary>
        /// Short overload: extension .rtf, crearEnAdjuntos false, and publicarweb passed on as
        /// false.
        /// </summary>
        public static String adjuntarDocumento(string instancia, int numEmpresa, tipoPlantilla tipo, Dictionary<String, Object> llaves, Stream documento, String titulo, bool publicarweb = false)
        {
            return adjuntarDocumento(instancia, numEmpresa, tipo, llaves, documento, titulo, ".rtf", false, false);
        }

        public static String adjuntarDocumento(string instancia, int numEmpresa, tipoPlantilla tipo, Dictionary<String, Object> llaves, Stream documento, String titulo, bool crearEnAdjuntos, bool publicarweb = false)
        {
            return adjuntarDocumento(instancia, numEmpresa, tipo, llaves, documento, titulo, ".rtf", crearEnAdjuntos, false);
        }

        public static String adjuntarDocumento(string instancia, int numEmpresa, tipoPlantilla tipo, Dictionary<String, Object> llaves, Stream documento, String titulo, String extension)
        {
            return adjuntarDocumento(instancia, numEmpresa, tipo, llaves, documento, titulo, extension, false, false);
        }

        /// <summary>
        /// Writes the document under the computed path and registers it. CobrosGeneral is always
        /// registered through crearAdjuntoEnAdjuntos. A failed save returns an empty string without
        /// registering; an empty computed path skips both steps and is returned. Exceptions are
        /// logged and rethrown with the original message.
        /// </summary>
        public static String adjuntarDocumento(string instancia, int numEmpresa, tipoPlantilla tipo, Dictionary<String, Object> llaves, Stream documento, String titulo, String extension, bool crearEnAdjuntos, bool publicarweb = false)
        {
            try
            {
                String rutaRelativa;
                String subdirectorio = CalcularRutaCompletaFichero(instancia, numEmpresa, tipo, llaves, titulo, extension, out rutaRelativa);
                if (tipo == tipoPlantilla.CobrosGeneral) crearEnAdjuntos = true;

                if (!String.IsNullOrEmpty(subdirectorio) && !String.IsNullOrEmpty(rutaRelativa))
                {
                    if (!guardarFichero(documento, subdirectorio))
                    {
                        return "";
                    }

                    crearAdjunto(instancia, numEmpresa, tipo, rutaRelativa, titulo, llaves, crearEnAdjuntos, publicarweb);
                }
                return subdirectorio;
            }
            catch (Exception ex)
            {
                LogManager.RecordError("Error al adjuntar un documento desde el Módulo de Plantillas. " + ex.Message);
                throw new Exception("Error al adjuntar un documento desde el Módulo de Plantillas. " + ex.Message);
            }
        }

        /// <summary>
        /// Picks the base directory kind from the document type code; e.g. 2 and 5 use
        /// AdjuntosHistorial, 13 Formularios, and unknown codes DocumentoMN.
        /// </summary>
        private static ObtenerConfiguracion.tipoDirectorio obtenerSubcarpetaPorTipo(String tipo)
        {
            ObtenerConfiguracion.tipoDirectorio subcarpetaDocumentos;

            switch (tipo)
            {
                case "-1": case "0": case "3": case "6": case "7": case "8": case "9": case "10": case "12": case "14": case "15": case "16": case "17": case "18": case "20": case "21":
                    subcarpetaDocumentos = ObtenerConfiguracion.tipoDirectorio.Adjuntos;
                    break;
                case "13":
                    subcarpetaDocumentos = ObtenerConfiguracion.tipoDirectorio.Formularios;
                    break;
                case "1": case "4": case "11": case "19":
                    subcarpetaDocumentos = ObtenerConfiguracion.tipoDirectorio.DocumentosHistorial;
                    break;
                case "2": case "5":
                    subcarpetaDocumentos = ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial;
                    break;
                default:
                    subcarpetaDocumentos = ObtenerConfiguracion.tipoDirectorio.DocumentoMN;
                    break;
            }

            return subcarpetaDocumentos;
        }

        /// <summary>
        /// Subfolder for a document type code. Client and actuation codes use the client folder, or
        /// the expediente folder when ano is not -1; 3, 4 and 5 always use the expediente folder.
        /// Codes 6 to 10 add a year-month folder and the sanitized name read from that code's
        /// record, with a trailing backslash only when the name is not empty; 14, 17 and 20 add
        /// only the year-month folder; anything else returns the base.
        /// </summary>
        private static String calcularDirectorio(string instancia, int numEmpresa, String tipo, int codigo, int ano, String rutaPlan, int numFicheroPerso, String fechaActuacion, String lineaActuacion)
        {
            String directorio = "";
            switch (tipo)
            {
                case "-1": case "0": // Ficha general
                case "1": case "2": case "11": case "12": case "13": case "15": case "16": case "21": // Actuaciones
                    return ((ano == -1) ? Path.Combine(rutaPlan, ServicioAdjuntos.obtenerSubdirectorioCliente(instancia, numEmpresa, codigo)) : Path.Combine(rutaPlan, ServicioAdjuntos.obtenerSubdirectorioExpediente(instancia, numEmpresa, codigo, ano)));

                case "19"://Oportunidades
                    return Path.Combine(rutaPlan, ServicioAdjuntos.obtenerSubdirectorioCliente(instancia, numEmpresa, codigo));

                case "3": case "4": case "5": // Actuaciones expedientes
                    return Path.Combine(rutaPlan, ServicioAdjuntos.obtenerSubdirectorioExpediente(instancia, numEmpresa, codigo, ano));

                case "6": // Oficina
                    contacto contacto1 = ServicioContactos.buscarContacto(instancia, numEmpresa, codigo, true);
                    directorio = rutaPlan + "\\" + String.Format("{0}", ServicioAdjuntos.obtenerSubdirectorioAnhoMes()) + "\\" + Ficheros.corregirNombre(contacto1.nombre) +
                                 ((String.IsNullOrEmpty(Ficheros.corregirNombre(contacto1.nombre))) ? "" : "\\");
                    break;
                case "7": // Colaborador
                    colabora colab = ServicioColaboradores.buscarColaborador(instancia, numEmpresa, codigo);
                    directorio = rutaPlan + @"\" + String.Format("{0}", ServicioAdjuntos.obtenerSubdirectorioAnhoMes()) + @"\" + Ficheros.corregirNombre(colab.snombrecol) +
                                 ((String.IsNullOrEmpty(Ficheros.corregirNombre(colab.snombrecol))) ? "" : "\\");
                    break;
                case "8": // Entidad
                    organism organismo = ServicioOrganismos.buscarOrganismo(instancia, numEmpresa, codigo);
                    directorio = rutaPlan + "\\" + String.Format("{0}", ServicioAdjuntos.obtenerSubdirectorioAnhoMes()) + "\\" + Ficheros.corregirNombre(organismo.nombre) +
                                 ((String.IsNullOrEmpty(Ficheros.corregirNombre(organismo.nombre))) ? "" : "\\");
                    break;
                case "9": // Datos personales
                    persoX persox1 = ServicioFicherosPersonales.buscarFicheroPersonal(instancia, numEmpresa, codigo, numFicheroPerso);
                    directorio = rutaPlan + "\\" + String.Format("{0}", ServicioAdjuntos.obtenerSubdirectorioAnhoMes()) + "\\" + Ficheros.corregirNombre(persox1.Perso1) +
                                 ((String.IsNullOrEmpty(Ficheros.corregirNombre(persox1.Perso1))) ? "" : "\\");
                    break;
                case "10": // Contrario
                    cliecont clicont = ServicioContrarios.buscarContrario(instancia, numEmpresa, codigo);
                    directorio = rutaPlan + "\\" + String.Format("{0}", ServicioAdjuntos.obtenerSubdirectorioAnhoMes()) + "\\" + Ficheros.corregirNombre(clicont.snombreclicon) +
                                 ((String.IsNullOrEmpty(Ficheros.corregirNombre(clicont.snombreclicon))) ? "" : "\\");
                    break;
                case "14": case "17": case "20": // Oficial factura
                    directorio = rutaPlan + @"\" + String.Format("{0}", ServicioAdjuntos.obtenerSubdirectorioAnhoMes()) + @"\";
                    break;
                default:
                    return rutaPlan;
            }

            return directorio;
        }

        /// <summary>
        /// Creates or overwrites the file and copies the stream from its current position, so the
        /// stream should be at 0 as the rendering methods return it. Returns false after logging on
        /// any error.
        /// </summary>
        public static bool guardarFichero(Stream stream, String path)
        {
            try
            {
                FileStream fs = File.Create(path);
                // The size must fit in an Int32; Convert.ToInt32 throws otherwise, which the catch
                // turns into false.
                var filelength = Convert.ToInt32(stream.Length);
                var by = new byte[filelength];
                stream.Read(by, 0, filelength);
                fs.Write(by, 0, filelength);
                fs.Close();

                return true;
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                return false;
            }
        }

        public static void crearAdjunto(string instancia, int numEmpresa, tipoPlantilla tipo, String ruta, String titulo, Dictionary<String, Object> llaves, bool publicarweb = false)
        {
            crearAdjunto(instancia, numEmpresa, tipo, ruta, titulo, llaves, false, publicarweb);
        }

        /// <summary>
        /// crearEnAdjuntos chooses between the two registration paths.
        /// </summary>
        public static void crearAdjunto(string instancia, int numEmpresa, tipoPlantilla tipo, String ruta, String titulo, Dictionary<String, Object> llaves, bool crearEnAdjuntos, bool publicarweb = false)
        {
            if (crearEnAdjuntos)
            {
                crearAdjuntoEnAdjuntos(instancia, numEmpresa, tipo, ruta, titulo, llaves, publicarweb);
                return;
            }

            crearAdjuntoEnDocsMN(instancia, numEmpresa, tipo, ruta, titulo, llaves, publicarweb);
        }

        /// <summary>
        /// Creates a docs record through ServicioDocumentos, filled per template type: client types
        /// as segcli with line and actuation date or as clientes; opportunities as oporcli;
        /// expedientes as segexp or expedien; official invoices as facturas; other billing
        /// documents as proforma. Keys for each branch are required. Nothing is created when
        /// tipoEntidad is an empty string.
        /// </summary>
        public static void crearAdjuntoEnDocsMN(string instancia, int numEmpresa, tipoPlantilla tipo, String ruta, String titulo, Dictionary<String, Object> llaves, bool publicarweb = false)
        {
            docs nuevodoc = new docs();
            nuevodoc.titulo = titulo;
            nuevodoc.ruta = ruta;
            nuevodoc.fechaAlta = DateTime.Now.Date;
            nuevodoc.fecha = DateTime.Now.Date;
            nuevodoc.publicarweb = publicarweb;
            switch (tipo) // CLIENTES
            {
                case tipoPlantilla.Clientes:
                case tipoPlantilla.Pacientes:
                case tipoPlantilla.Alumnos:
                case tipoPlantilla.Formularios:
                case tipoPlantilla.Potenciales:
                case tipoPlantilla.Trabajadores:
                case tipoPlantilla.Terceros:
                case tipoPlantilla.Compañias:
                case tipoPlantilla.Mascotas:
                case tipoPlantilla.Mutuas:
                case tipoPlantilla.Proveedores:
                case tipoPlantilla.Voluntarios:
                case tipoPlantilla.Financieras:
                case tipoPlantilla.TerceraEdad:
                        
                    nuevodoc.icodcli = Convert.ToInt32(llaves["icodcli"]);

                    if (llaves.ContainsKey("linea") && llaves.ContainsKey("dfechaact"))
                    {
                        nuevodoc.linea = Convert.ToInt32(llaves["linea"]);
                        nuevodoc.fecha = Convert.ToDateTime(llaves["dfechaact"]);
                        nuevodoc.tipoEntidad = "segcli";
                    }
                    else
                    {
                        nuevodoc.tipoEntidad = "clientes";
                        nuevodoc.fecha = DateTime.Now.Date;
                    }

                    break;
                case tipoPlantilla.Oportunidades: case tipoPlantilla.OportunidadesGeneral:
                    nuevodoc.icodcli = Convert.ToInt32(llaves["icodcli"]);
                    nuevodoc.fecha = Convert.ToDateTime(llaves["dfecha"]);
                    nuevodoc.linea = Convert.ToInt32(llaves["linea"]);
                    nuevodoc.tipoEntidad = "oporcli";
                    break;
                case tipoPlantilla.Expedientes:
                    nuevodoc.inumexp = Convert.ToInt32(llaves["inumexp"]);
                    nuevodoc.iyear = Convert.ToInt32(llaves["iyear"]);
                    if (llaves.ContainsKey("linea") && llaves.ContainsKey("dfechaact"))
                    {
                        nuevodoc.linea = Convert.ToInt32(llaves["linea"]);
                        nuevodoc.fecha = Convert.ToDateTime(llaves["dfechaact"]);
                        nuevodoc.tipoEntidad = "segexp";
                    }
                    else
                        nuevodoc.tipoEntidad = "expedien";
                    break;
                case tipoPlantilla.OficialClientes:
                case tipoPlantilla.OficialExpedientes:
                    nuevodoc.inumfactura = Convert.ToInt32(llaves["inumfactura"]);
                    nuevodoc.yearfact = Convert.ToInt32(llaves["yearfact"]);
                    nuevodoc.codsubusu = Convert.ToInt32(llaves["codsubusu"]);
                    // A null serie stays null instead of becoming text.
                    nuevodoc.serie = llaves["serie"] != null ? llaves["serie"].ToString() : null;
                    nuevodoc.tipoEntidad = "facturas";
                    break;
                case tipoPlantilla.AlbaranClientes:
                case tipoPlantilla.AlbaranExpedientes:
                case tipoPlantilla.OrdenTrabajoClientes:
                case tipoPlantilla.OrdenTrabajoExpedientes:
                case tipoPlantilla.PedidosClientes:
                case tipoPlantilla.PedidosExpedientes:
                case tipoPlantilla.PresupuestosClientes:
                case tipoPlantilla.PresupuestosExpedientes:
                case tipoPlantilla.ProformasClientes:
                case tipoPlantilla.ProformasExpedientes:
                    nuevodoc.inumfactura = Convert.ToInt32(llaves["inumfactura"]);
                    nuevodoc.yearfact = Convert.ToInt32(llaves["yearfact"]);
                    nuevodoc.codsubusu = Convert.ToInt32(llaves["codsubusu"]);
                    // clase takes precedence over tipoprof when both are present.
                    nuevodoc.tipoprof = llaves.ContainsKey("clase") ? Convert.ToInt32(llaves["clase"]) : Convert.ToInt32(llaves["tipoprof"]);
                    nuevodoc.tipoEntidad = "proforma";
                    break;
            }

            if (nuevodoc.tipoEntidad == "")
                return;
            else
                ServicioDocumentos.crearDocumento(instancia, numEmpresa, nuevodoc);
        }

        /// <summary>
        /// Account class as int for a billing template type; official invoices give -1, and any
        /// other type the value of ClaseCuenta.OFICIAL.
        /// </summary>
        public static int tipoProfFromPlantilla(tipoPlantilla tipoPlant)
        {
            Servicios.ServicioFacturacion.ClaseCuenta cuentaTipo = Servicios.ServicioFacturacion.ClaseCuenta.OFICIAL;
            switch (tipoPlant)
            {
                case tipoPlantilla.OficialClientes:
                case tipoPlantilla.OficialExpedientes:
                    return -1;
                case tipoPlantilla.AlbaranClientes:
                case tipoPlantilla.AlbaranExpedientes:
                    cuentaTipo = Servicios.ServicioFacturacion.ClaseCuenta.ALBARAN;
                    break;
                case tipoPlantilla.OrdenTrabajoClientes:
                case tipoPlantilla.OrdenTrabajoExpedientes:
                    cuentaTipo = Servicios.ServicioFacturacion.ClaseCuenta.PARTE_TRABAJO;
                    break;
                case tipoPlantilla.PedidosClientes:
                case tipoPlantilla.PedidosExpedientes:
                    cuentaTipo = Servicios.ServicioFacturacion.ClaseCuenta.PEDIDO;
                    break;
                case tipoPlantilla.PresupuestosClientes:
                case tipoPlantilla.PresupuestosExpedientes:
                    cuentaTipo = Servicios.ServicioFacturacion.ClaseCuenta.PRESUPUESTO;
                    break;
                case tipoPlantilla.ProformasClientes:
                case tipoPlantilla.ProformasExpedientes:
                    cuentaTipo = Servicios.ServicioFacturacion.ClaseCuenta.PROFORMA;
                    break;
            }
            return (int)cuentaTipo;
        }

        /// <summary>
        /// Registers through GestorDocumentos with a document type code per template type, changing
        /// the caller's keys in place: actuation documents get fechaActuacion and lineaActuacion
        /// copied from dfechaact and linea, added or overwritten, and billing documents get
        /// tipoprof when it is missing. Unlisted types pass an empty code.
        /// </summary>
        public static void crearAdjuntoEnAdjuntos(string instancia, int numEmpresa, tipoPlantilla tipoPlant, String ruta, String titulo, Dictionary<String, Object> llaves, bool publicarweb = false)
        {
            docAttributos attrs = new docAttributos();
            attrs.fecha = DateTime.Today;
            attrs.titulo = titulo;

            String tipodocumento = string.Empty;

            //Obtengo el código de la actuación / expediente / ...
            switch (tipoPlant)
            { 
                    // CLIENTES
                case tipoPlantilla.Clientes:
                case tipoPlantilla.Pacientes:
                case tipoPlantilla.Alumnos:
                case tipoPlantilla.Potenciales:
                case tipoPlantilla.Trabajadores:
                case tipoPlantilla.Terceros:
                case tipoPlantilla.Compañias:
                case tipoPlantilla.Mascotas:
                case tipoPlantilla.Mutuas:
                case tipoPlantilla.Proveedores:
                case tipoPlantilla.Voluntarios:
                case tipoPlantilla.Financieras:
                case tipoPlantilla.TerceraEdad:
                    
                    tipodocumento = "0";

                    if (llaves.ContainsKey("linea") && llaves.ContainsKey("dfechaact"))
                    {
                        // The caller's dictionary keeps these entries after the call.
                        if (!llaves.ContainsKey("fechaActuacion"))
                            llaves.Add("fechaActuacion", llaves["dfechaact"]);
                        else
                            llaves["fechaActuacion"] = llaves["dfechaact"];

                        if (!llaves.ContainsKey("lineaActuacion"))
                            llaves.Add("lineaActuacion", llaves["linea"]);
                        else
                            llaves["lineaActuacion"] = llaves["linea"];

                        tipodocumento = "2";
                    }

                    break;
                case tipoPlantilla.Formularios:
                    tipodocumento = "13";
                    break;
                case tipoPlantilla.Oportunidades: case tipoPlantilla.OportunidadesGeneral:
                    tipodocumento = "12";
                    break;
                case tipoPlantilla.Expedientes: //Expedientes
                    tipodocumento = "3";

                    if (llaves.ContainsKey("linea") && llaves.ContainsKey("dfechaact"))
                    {
                        if (!llaves.ContainsKey("fechaActuacion"))
                            llaves.Add("fechaActuacion", llaves["dfechaact"]);
                        else
                            llaves["fechaActuacion"] = llaves["dfechaact"];

                        if (!llaves.ContainsKey("lineaActuacion"))
                            llaves.Add("lineaActuacion", llaves["linea"]);
                        else
                            llaves["lineaActuacion"] = llaves["linea"];

                        tipodocumento = "5";
                    }

                    break;
                case tipoPlantilla.OficialClientes:
                case tipoPlantilla.OficialExpedientes:
                case tipoPlantilla.AlbaranClientes:
                case tipoPlantilla.AlbaranExpedientes:
                case tipoPlantilla.OrdenTrabajoClientes:
                case tipoPlantilla.OrdenTrabajoExpedientes:
                case tipoPlantilla.PedidosClientes:
                case tipoPlantilla.PedidosExpedientes:
                case tipoPlantilla.PresupuestosClientes:
                case tipoPlantilla.PresupuestosExpedientes:
                case tipoPlantilla.ProformasClientes:
                case tipoPlantilla.ProformasExpedientes:
                    tipodocumento = "16";
                    // tipoprof is added as text from tipoProfFromPlantilla; an existing value is
                    // kept.
                    if(!llaves.ContainsKey("tipoprof"))
                        llaves.Add("tipoprof", tipoProfFromPlantilla(tipoPlant) + "");
                    break;
                case tipoPlantilla.PedidosRecibidos: // FACTURAS DE PROVEEDOR
                    tipodocumento = "35";
                    break;
                case tipoPlantilla.CobrosGeneral: // GESTION DE COBROS
                    tipodocumento = "36";
                    break;
            }

            GestorDocumentos.crearAdjunto(instancia, numEmpresa, tipodocumento, ruta, llaves, attrs, publicarweb);
        }

        /// <summary>
        /// Field names never shown in the field tree, compared ignoring case.
        /// </summary>
        private static List<String> listaCampoOcultar = new List<string>() {"subusu_numcolegiadotra"};
        /// <summary>
        /// Shared by every caller and overwritten by obtenerCampos and obtenerNodosArbolCamposAux,
        /// so concurrent callers see each other's list.
        /// </summary>
        private static List<int> lIdPlant = new List<int>();
        /// <summary>
        /// Client file settings by tipobd; cleared at the start of each cargarArbolCamposInterno
        /// call.
        /// </summary>
        private static Dictionary<int, tipoficherocli> hashTipoFichero = new Dictionary<int, tipoficherocli>();

        /// <summary>
        /// Guards the lazy fill of _templateResourcesImages.
        /// </summary>
        private static object _resourcesLock = new object();
        /// <summary>
        /// Null until the first getTemplateResourceImages call; then the PNG bytes of every bundled
        /// template image, keyed by resource name.
        /// </summary>
        private static List<KeyValuePair<String, byte[]>> _templateResourcesImages = null;
        #endregion Private
    }
}
