/*
 * Prepares and signs documents that belong to a client, a case file (expediente) or an
 * opportunity, and reports how many were signed. A session is built from a list of DocumentoFirma.
 * Non-PDF files can first be converted to PDF. The conversion runs on a ProgressForm worker, saves
 * the PDF under the document-manager folders and registers it as a new attachment. From there the
 * documents are signed with an X.509 certificate the user picks, shown in a signing viewer form,
 * opened in an external program, or uploaded for online acceptance followed by a WhatsApp message.
 * Conversion results reach the signing code through shared fields (FicheroPdfConvertido,
 * idAdjunto) and through the ConversionPDFArgs object passed to the worker. A static helper also
 * builds the attachment table for the emailer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using Comun.Auxiliar;
using Comun.CAdES;
using Comun.DocManager.Forms;
using Comun.WhatsApp;
using Modelo.CAdES;
using Modelo.Conversores;
using Modelo.DocSign;
using Modelo.DocSign.Entidades;
using static Modelo.DocSign.Servicios.Servicios;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Logs;
using Comun.PlantillasWord.Auxiliar;
using Modelo.Configuracion;
using Comun.Certificados;
using Modelo.PDF;

namespace Comun.Firma_Electronica
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// One instance is one signing session. The document list, the chosen certificate and the last
    /// converted file stay on the instance between calls, so a second signing call on the same
    /// object reuses the certificate and sees the documents as left by the first.
    /// </summary>
    public class FirmaElectronica
    {
        /// <summary>
        /// The constructor stores the caller's list itself, so firmado flags and ruta changes show
        /// through it. ConvertirAPDF later replaces this field with a new filtered list, and from
        /// then on the caller's list is no longer the one being updated.
        /// </summary>
        private List<DocumentoFirma> _documentos = new List<DocumentoFirma>();
        public List<DocumentoFirma> Documentos
        {
            get
            {
                return _documentos;
            }
        }

        /// <summary>
        /// Each read builds a new list filtered on the firmado flag. Callers get a snapshot, and
        /// adding to it does not change the session.
        /// </summary>
        public List<DocumentoFirma> DocumentosFirmados
        {
            get
            {
                return _documentos?.Where(x => x.firmado).ToList();
            }
        }

        public List<DocumentoFirma> DocumentosSinFirmar
        {
            get
            {
                return _documentos?.Where(x => !x.firmado).ToList();
            }
        }

        /// <summary>
        /// Builds the user-facing summary from the current list. An empty list gives the generic
        /// error text, and a fully signed list gives a success line. Otherwise it gives a heading
        /// followed by one line for the signed documents and one for the unsigned ones.
        /// </summary>
        private string MensajeEstado
        {
            get
            {
                if (Documentos?.Count == 0)
                    return "Ha ocurrido un error durante la firma";
                else
                {
                    // With one document the success text names it, for example "El documento
                    // acta.pdf con éxito". With two or more it uses the plural sentence and lists
                    // no names.
                    if (Documentos?.Count == DocumentosFirmados?.Count)
                        return string.Format("{0} con éxito",
                                             Documentos.Count > 1 ? "Los documentos se han firmado " : string.Format("El documento {0}", Documentos[0].NombreFichero));
                    else
                    {
                        // Example with three documents, two signed: "El proceso ha terminado:",
                        // then "Se han firmado 2 documentos: a.pdf,b.pdf." and then "El documento
                        // c.pdf no se ha firmado.", each on its own line.
                        string mensajefirmado = "El proceso ha terminado:";
                        if (DocumentosFirmados?.Count > 0)
                        {
                            mensajefirmado += Environment.NewLine
                                            + string.Format("{0}.", DocumentosFirmados?.Count > 1 ? string.Format("Se han firmado {0} documentos: ", DocumentosFirmados.Count)
                                                                                                             + string.Join(",", DocumentosFirmados?.Select(x => x.NombreFichero).ToList()) :
                                                                                                                  string.Format("El documento {0} se ha firmado", DocumentosFirmados[0].NombreFichero));
                        }

                        if (DocumentosSinFirmar?.Count > 0)
                        {
                            mensajefirmado += Environment.NewLine
                                            + string.Format("{0}.", DocumentosSinFirmar?.Count > 1 ? string.Format("No se han podido firmar {0} documentos: ", DocumentosSinFirmar?.Count)
                                                                                                         + string.Join(",", DocumentosSinFirmar?.Select(x => x.NombreFichero).ToList()) :
                                                                                                                  string.Format("El documento {0} no se ha firmado", DocumentosSinFirmar[0].NombreFichero));
                        }

                        return mensajefirmado;
                    }
                }
            }
        }

        /// <summary>
        /// Context of the session, copied from the constructor arguments and passed on to every
        /// ConversionPDFArgs so that a converted PDF is filed under the same client, case file or
        /// opportunity.
        /// </summary>
        private string _instancia;
        private int _numEmpresa;
        private Operador _operador;
        private System.Security.Cryptography.X509Certificates.X509Certificate2 certificado;
        /// <summary>
        /// Only the identifiers for the chosen origin are set. Expediente fills inumexp and iyear,
        /// Cliente fills icodcli, and any other origin fills icodopor. The rest stay null.
        /// </summary>
        private int?    inumexp;
        private int?    iyear;
        private int?    icodcli;
        private int?    icodopor;
        /// <summary>
        /// Id of the attachment used when recording the signature state and when opening the
        /// signing viewer. Within this class only ConversionProgreso assigns it, with the id of the
        /// attachment it creates for the converted PDF.
        /// </summary>
        private int idAdjunto;
        /// <summary>
        /// Invoice data (year, number, sub-user, series) used as path keys when the origin text is
        /// "Adjunto Proforma".
        /// </summary>
        private int?    inumfact;
        private int?    iyearfact;
        private int?    subusufact;
        private string  seriefact;
        /// <summary>
        /// fechaorigen and lineaorigen identify the source line for the "Adjunto Cuentas" and
        /// "Adjunto Previas*" origins, and idprevcobros does the same for "Adjunto Previsión
        /// Cobro". Only the main constructor receives them.
        /// </summary>
        private DateTime? fechaorigen;
        private int?      lineaorigen;
        private int?      idprevcobros;

        /// <summary>
        /// Full path of the PDF produced by the most recent successful conversion. It is written by
        /// ConversionProgreso before the attachment record is created, and read afterwards to
        /// replace a document's ruta.
        /// </summary>
        public string FicheroPdfConvertido { get; set; }
        /// <summary>
        /// Id of the attachment created for the last conversion. ComprobarFicheroParaFirmar sets it
        /// to null before converting and then checks whether it was filled, because convertirAPDF
        /// returns no result.
        /// </summary>
        public int? IdAdjuntoPdfConvertido { get; set; }
        /// <summary>
        /// Page choice and stamp position for certificate signatures. The main constructor copies
        /// them from the configuration form, while the parameterless constructor leaves them at
        /// their defaults.
        /// </summary>
        public Modelo.CAdES.PAdESSigner.SignaturePage paginasFirma { get; internal set; }
        public Modelo.CAdES.PAdESSigner.SignaturePosition posicionFirma { get; internal set; }
        private TipoOrigen tipoOrigen;
        /// <summary>
        /// Created only to read the stored signing configuration. It stays null for instances made
        /// with the parameterless constructor.
        /// </summary>
        private readonly frmConfiguracion _configDocManager;

        /// <summary>
        /// The aliases share values with the three base members, so Adjunta compares equal to
        /// Expediente, Ficha and Busqueda to Cliente, and Oportunidades to Oportunidad. Every
        /// branch in this class tests only the base members.
        /// </summary>
        public enum TipoOrigen
        {
            Cliente, Expediente, Oportunidad, Adjunta = Expediente, Ficha = Cliente, Busqueda = Cliente, Oportunidades = Oportunidad
        }

        /// <summary>
        /// Pasar en la lista de documentos aquellos pdfs que han sido convertidos por el usuario, no los pdf originales.
        /// </summary>
        public FirmaElectronica(string instancia, int numEmpresa, Operador operador, List<DocumentoFirma> documentos, int codigo, int anho, TipoOrigen tipoOrigen, int? yearfact = null, int? numfact = null, string seriefact = null, int? subusufact = null
                               , DateTime? fechaorigen = null
                               , int? lineaorigen = null
                               , int? idprevcobros = null)
        {
            _instancia = instancia;
            _numEmpresa = numEmpresa;
            _operador = operador;
            // The list is kept by reference, not copied.
            _documentos = documentos;
            this.tipoOrigen = tipoOrigen;
            this.inumfact = numfact;
            this.iyearfact = yearfact;
            this.subusufact = subusufact;
            this.seriefact = seriefact;
            this.fechaorigen = fechaorigen;
            this.lineaorigen = lineaorigen;
            this.idprevcobros = idprevcobros;
            // codigo means a case-file number for Expediente, with anho as its year, and a client
            // code for Cliente. For every other origin it is an opportunity code, and anho is
            // ignored.
            if (tipoOrigen == TipoOrigen.Expediente)
            {
                inumexp = codigo;
                iyear   = anho;
            }
            else if(tipoOrigen==TipoOrigen.Cliente)
                icodcli = codigo;
            else
                icodopor= codigo;
            // Building the configuration form loads the saved page and position settings, which
            // are copied into the signing properties right after.
            _configDocManager = new frmConfiguracion(_operador, instancia, numEmpresa, Comun.AppContext.AppContext.configuracion);
            this.paginasFirma = _configDocManager.paginasFirma;
            this.posicionFirma = _configDocManager.posicionFirma;
        }

        /// <summary>
        /// Pasar en la lista de documentos aquellos pdfs que han sido convertidos por el usuario, no los pdf originales.
        /// </summary>
        public FirmaElectronica(string instancia, int numEmpresa, Operador operador, string rutaFichero, string textoOrigen, DateTime dfechaact, int linea, int inumexp, int iyear, int idAdjunto, 
                                TipoOrigen origen,
                                int? yearfact = null, int? numfact = null, string seriefact = null, int? subusufact = null
                               ) : this(instancia,numEmpresa,operador
                                       , new List<DocumentoFirma> { new DocumentoFirma { idAdjunto = idAdjunto, ruta = rutaFichero, dfechaact = dfechaact, linea = linea, origen = textoOrigen } }
                                       , inumexp, iyear, origen, yearfact, numfact, seriefact, subusufact)
        { }

        /// <summary>
        /// Single-document overload for a client origin. It passes -1 as the year, and the main
        /// constructor ignores that value unless the origin is Expediente.
        /// </summary>
        public FirmaElectronica(string instancia, int numEmpresa, Operador operador, string rutaFichero, string textoOrigen, DateTime dfechaact, int linea, int icodcli, int idAdjunto, 
                                TipoOrigen origen,
                                int? yearfact = null, int? numfact = null, string seriefact = null, int? subusufact = null
                               ) : this(instancia, numEmpresa, operador
                                       , new List<DocumentoFirma> { new DocumentoFirma { idAdjunto =idAdjunto, ruta = rutaFichero, dfechaact = dfechaact, linea = linea, origen = textoOrigen } }
                                       , icodcli
                                       , -1
                                       , origen,
                                         yearfact, numfact, seriefact, subusufact)
        { }

        #region Firmas Particulares

        /// <summary>
        /// Leaves every field at its default: an empty document list, origin Cliente (the first
        /// enum member) and no configuration form.
        /// </summary>
        public FirmaElectronica() { }

        /// <summary>
        /// Handles only the first document. A non-PDF file is offered for conversion first, and
        /// then the PDF is shown in the signing viewer form. The return value is the document's
        /// firmado flag. An empty list returns false.
        /// </summary>
        public bool FirmarWacom()
        {
            if (_documentos?.Count == 0)
                return false;

            DocumentoFirma documento = _documentos[0];
            string tipoDocumento = Path.GetExtension(documento.ruta).ToLower();
            string nombreDocumento = Path.GetFileName(documento.ruta);
            if (tipoDocumento != ".pdf")
            {
                ConvertirPDFA conversionPdfA = new ConvertirPDFA(string.Format("El documento {0} no es un pdf.{1}¿Deseas convertirlo a pdf y firmarlo?", nombreDocumento, Environment.NewLine));
                if (conversionPdfA.ShowDialog() == DialogResult.OK)
                {
                    // The PDF/A choice comes from the conversion dialog, and the invoice and
                    // source-line context is forwarded so the new attachment is filed like the
                    // original.
                    ConversionPDFArgs argumentos = new ConversionPDFArgs(documento.ruta, documento.dfechaact, documento.linea, inumexp, iyear, icodcli, tipoOrigen, documento.origen,
                                                                         false, conversionPdfA.devolverpdfa, null, iyearfact, inumfact, subusufact, seriefact
                                                                         , fechaorigen, lineaorigen, idprevcobros);
                    DialogResult result = ProgressForm.EjecutarConProgreso(ConversionProgreso, argumentos, "Convirtiendo");
                    // The flag is cleared before the outcome is checked, so a failed conversion
                    // leaves the document marked unsigned.
                    _documentos[0].firmado = false;
                    if (result != DialogResult.OK || !Cadenas.strVacio(argumentos.error))
                    {
                        if (!Cadenas.strVacio(argumentos.error))
                            MessageBoxHelper.ShowError(argumentos.error);
                        return false;
                    }
                    else
                    {
                        // From here the session refers to the converted PDF, not the original
                        // file.
                        _documentos[0].ruta = FicheroPdfConvertido;
                    }
                }
                else
                    return false;
            }

            // The viewer receives the attachment id held in the idAdjunto field. After a
            // conversion in this call, that is the id of the new PDF attachment.
            Controles.IxraLix.LorreVik frmVisorwacom = new Wacom.FormVisor(_documentos[0].ruta,idAdjunto, _instancia, _numEmpresa);
            // Only an OK result from the viewer counts as a signature. Any other result leaves
            // firmado as it was.
            if (frmVisorwacom.ShowDialog() == DialogResult.OK)
                _documentos[0].firmado = true;

            return _documentos[0].firmado;
        }

        /// <summary>
        /// Opens the first document in the external program whose path is configured in
        /// EtiquetasIni. Nothing is checked or marked as signed, and it does nothing when either
        /// path is empty or the list is empty.
        /// </summary>
        public void FirmaNaturalsign()
        {
            if (_documentos?.Count > 0)
            {
                if (!string.IsNullOrEmpty(EtiquetasIni.ruta_eSignatureOffice) && !string.IsNullOrEmpty(_documentos[0].ruta))
                    Ficheros.AbrirFicheroEnOtroPrograma(EtiquetasIni.ruta_eSignatureOffice, _documentos[0].ruta);
            }
        }

        /// <summary>
        /// Agrega la firma electrónica al pdf del expediente. Si el documento original no era un pdf, se guarda una copia de este en formato pdf en las carpetas del expediente y a esta se le agrega la firma.
        /// </summary>
        /// <param name="nombreFichero">ruta del documento si se ha convertido a pdf.</param>
        /// <param name="msg">mensaje con el estado de la firma.</param>
        /// <returns>devuelve si se ha firmado el documento o no.</returns>
        public bool FirmaDigital(out string nombreFichero, out string msg)
        {
            // The inner call overwrites msg, and msg is overwritten again below with
            // MensajeEstado. nombreFichero is the last converted PDF, or null when no conversion
            // happened in this session.
            if (_documentos?.Count > 0)
            {
                //Se firma el documento seleccionado
                FirmaDigital(out msg);
                nombreFichero = FicheroPdfConvertido;
            }
            else
                nombreFichero = null;

            msg = this.MensajeEstado;
            // The result is true only when every document still in the list is signed. Documents
            // that ConvertirAPDF dropped no longer count.
            return Documentos != null ? Documentos.Count == DocumentosFirmados?.Count : false;
        }

        /// <summary>
        /// Checks each non-PDF document. Word, RTF and text files are converted after the user
        /// agrees, and every other extension is rejected. Documents that end without a PDF are
        /// removed from the session. error holds only the outcome of the last non-PDF document
        /// processed.
        /// </summary>
        private void ConvertirAPDF(out string error)
        {
            List<DocumentoFirma> eliminarlistado = new List<DocumentoFirma>();
            error = "";
            // Changing documento.ruta inside the loop is allowed. Removing items is not, so
            // removals are collected and applied after the loop.
            foreach (DocumentoFirma documento in _documentos)
            {
                string tipoDocumento = Path.GetExtension(documento.ruta).ToLower();
                if (tipoDocumento == ".pdf")
                    continue;

                string nombreDocumento = Path.GetFileName(documento.ruta);
                switch (tipoDocumento)
                {
                    case ".doc":
                    case ".docx":
                    case ".rtf":
                    case ".txt":
                        ConvertirPDFA conversionPdfA = new ConvertirPDFA(string.Format("El documento {0} no es un pdf. ¿Deseas convertirlo a pdf y firmarlo?", nombreDocumento));
                        if (conversionPdfA.ShowDialog() == DialogResult.OK)
                        {
                            ConversionPDFArgs argumentos = new ConversionPDFArgs(documento.ruta, documento.dfechaact, documento.linea, inumexp, iyear, icodcli, tipoOrigen, documento.origen,
                                                                                 false, conversionPdfA.devolverpdfa, null, iyearfact, inumfact, subusufact, seriefact
                                                                                 , fechaorigen, lineaorigen, idprevcobros);
                            // The dialog result is not checked here. Success is read from
                            // argumentos.realizada, which the worker sets only at the end of a
                            // full conversion.
                            ProgressForm.EjecutarConProgreso(ConversionProgreso, argumentos, "Convirtiendo");
                            error = argumentos.error;
                            if (argumentos.realizada)
                            {
                                documento.ruta = FicheroPdfConvertido;
                                continue;
                            }
                        }
                        break;
                    default:
                        error = string.Format("No se puede firmar el documento {0}. Para poder firmarlo debe ser un formato pdf, doc, docx, txt o rtf", nombreDocumento);
                        break;
                }
                // Reached when the user declines the conversion, the conversion fails or the extension is not supported.
                // In each case the document is removed from the list to sign.
                eliminarlistado.Add(documento);
            }

            // Except also removes duplicate entries, so a document listed twice leaves one entry.
            // The result is a new list, which the session uses from then on.
            _documentos = _documentos.Except(eliminarlistado).ToList();
        }

        /// <summary>
        /// Signs every document and returns the status summary in error. With an empty or null
        /// list, error is set to an empty string and signing is skipped.
        /// </summary>
        public bool FirmaDigital(out string error)
        {
            if (Documentos?.Count > 0)
            {
                firmar(out error);
                error = this.MensajeEstado;
            }
            else
                error = "";

            return Documentos != null ? Documentos.Count == DocumentosFirmados?.Count : false;
        }
        #endregion

        /// <summary>
        /// Returns the path keys the document manager needs for the current origin, and sets tipo
        /// to the code of the storage area matching argumentos.origen. ConversionProgreso and
        /// DuplicarAdjunto both call it, so the PDF and its attachment record land in the same
        /// place.
        /// </summary>
        private Dictionary<string, object> ObtenerLlaves(ConversionPDFArgs argumentos, ref string tipo)
        {
            Dictionary<string, object> llavesRuta = new Dictionary<string, object>();
            llavesRuta.Add("fechaActuacion", argumentos.dfechaact.ToString());
            llavesRuta.Add("lineaActuacion", argumentos.linea.ToString());

            // The branch follows the session's tipoOrigen field. All callers build argumentos from
            // that same field, so it matches argumentos.tipoOrigen.
            if (tipoOrigen == TipoOrigen.Expediente)
            {
                llavesRuta.Add("inumexp", argumentos.inumexp.ToString());
                llavesRuta.Add("iyear", argumentos.iyear.ToString());
                // Example: origin "Adjunto del Historial" on a case file gives tipo "5", with
                // date, line, inumexp and iyear keys. Any text not listed falls back to "3".
                switch (argumentos.origen.ToString())
                {
                    case "Adjunto":
                        tipo = "3";
                        break;
                    case "Documento del Historial":
                        tipo = "4";
                        break;
                    case "Adjunto del Historial":
                        tipo = "5";
                        break;
                    case "Adjunto Proforma":
                        tipo = "16";
                        // These keys keep their nullable or object values, while the earlier keys
                        // are stored as strings. Dictionary.Add would throw on a repeated key, but
                        // each branch adds distinct names.
                        llavesRuta.Add("yearfact", argumentos.yearfact);
                        llavesRuta.Add("inumfactura", argumentos.numfact);
                        llavesRuta.Add("codsubusu", argumentos.subusufact);
                        llavesRuta.Add("serie", argumentos.seriefact);
                        llavesRuta.Add("tipoprof", Modelo.Servicios.ServicioFacturacion.ClaseCuenta.PROFORMA);
                        break;
                    default:
                        tipo = "3";
                        break;
                }
            }
            else if (tipoOrigen == TipoOrigen.Oportunidad)
            {
                // An opportunity is filed under its client, so the opportunity is read from the
                // database to obtain icodcli.
                oporcli op = ServicioOportunidades.buscarOportunidad(_instancia, _numEmpresa, icodopor.Value);
                llavesRuta.Add("icodcli", op.icodcli);
                llavesRuta.Add("icodopor", icodopor);
                switch (argumentos.origen.ToString())
                {
                    case "Adjunto Oportunidad":
                        tipo = "12";
                        break;
                    default:
                        tipo = "0";
                        break;
                }
            }
            else
            {
                // Client origins use a wider set of codes. "Adjunto" gives "0", the history
                // origins give "1" and "2", the invoice and accounts origins give "16" and "38",
                // the five "Adjunto Previas*" texts give "39" to "42", and "Adjunto Previsión
                // Cobro" gives "43".
                llavesRuta.Add("icodcli", argumentos.icodcli.ToString());
                switch (argumentos.origen.ToString())
                {
                    case "Adjunto":
                        tipo = "0";
                        break;
                    case "Documento del Historial":
                        tipo = "1";
                        break;
                    case "Adjunto del Historial":
                        tipo = "2";
                        break;
                    case "Adjunto Proforma":
                        tipo = "16";
                        llavesRuta.Add("yearfact", argumentos.yearfact);
                        llavesRuta.Add("inumfactura", argumentos.numfact);
                        llavesRuta.Add("codsubusu", argumentos.subusufact);
                        llavesRuta.Add("serie", argumentos.seriefact);
                        llavesRuta.Add("tipoprof", Modelo.Servicios.ServicioFacturacion.ClaseCuenta.PROFORMA);
                        break;
                    case "Adjunto Cuentas":
                        tipo = "38";
                        llavesRuta.Add("lineaorigen", argumentos.lineaorigen);
                        llavesRuta.Add("fechaorigen", argumentos.fechaorigen);
                        break;
                    case "Adjunto Previas":
                        tipo = "39";
                        llavesRuta.Add("lineaorigen", argumentos.lineaorigen);
                        llavesRuta.Add("fechaorigen", argumentos.fechaorigen);
                        break;
                    case "Adjunto Previas1":
                        tipo = "40";
                        llavesRuta.Add("lineaorigen", argumentos.lineaorigen);
                        llavesRuta.Add("fechaorigen", argumentos.fechaorigen);
                        break;
                    case "Adjunto Previas2":
                        tipo = "41";
                        llavesRuta.Add("lineaorigen", argumentos.lineaorigen);
                        llavesRuta.Add("fechaorigen", argumentos.fechaorigen);
                        break;
                    case "Adjunto Previas3":
                        tipo = "42";
                        llavesRuta.Add("lineaorigen", argumentos.lineaorigen);
                        llavesRuta.Add("fechaorigen", argumentos.fechaorigen);
                        break;
                    case "Adjunto Previsión Cobro":
                        tipo = "43";
                        llavesRuta.Add("idprevcobros", argumentos.idprevcobros);
                        break;
                    default:
                        tipo = "0";
                        break;
                }
            }
            return llavesRuta;
        }

        /// <summary>
        /// Worker run by ProgressForm.EjecutarConProgreso. It never lets an exception out. Callers
        /// learn the outcome only from argumentos.error and argumentos.realizada, which start as
        /// null and false.
        /// </summary>
        private void ConversionProgreso(ProgressForm progreso, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                ConversionPDFArgs argumentos = (ConversionPDFArgs)e.Argument;
                // The PDF requirements are checked here only when templates use interop.
                // convertirAPDF checks them every time before starting the worker.
                if (Modelo.Configuracion.ObtenerConfiguracion.PlantillasUsarInterop && !PDFConverter.ComprobarGuardarPDF())
                {
                    argumentos.error = "No se cumplen los requisitos para convertir a PDF";
                    return;
                }

                string tipoOrigen = "0";
                Dictionary<string, object> llavesRuta = ObtenerLlaves((ConversionPDFArgs)e.Argument, ref tipoOrigen);
                string path = argumentos.path;
                // The file name is nombreArchivo, when given, or else the source name. Example: a
                // source "C:\tmp\contrato.docx" with no nombreArchivo gives "contrato.pdf".
                string nombreDoc = (string.IsNullOrWhiteSpace(argumentos.nombreArchivo) ? Path.GetFileNameWithoutExtension(path) : argumentos.nombreArchivo) + ".pdf";

                // The destination is the default root for the storage type, joined with the
                // relative folder derived from the path keys. The relative part is kept apart
                // because the attachment record stores it.
                Modelo.Entidades.propiedadesAdjun.ETipoRuta tipoRuta = Modelo.Configuracion.ObtenerConfiguracion.TipoRutaDefecto(_instancia);
                string directorioPrincipal = GestorDocumentos.calcularDirectorioPrincipal(_instancia, _numEmpresa, tipoOrigen, tipoRuta);
                string directorioRelativo = GestorDocumentos.calcularDirectorioRelativo(_instancia, _numEmpresa, tipoOrigen, llavesRuta);
                string directorioDestino = Path.Combine(directorioPrincipal, directorioRelativo);

                if (!Directory.Exists(directorioDestino))
                    try
                    {
                        Directory.CreateDirectory(directorioDestino);
                    }
                    catch (Exception)
                    {
                        argumentos.error = string.Format("No existe la carpeta destino: {0}", directorioDestino);
                        return;
                    }

                directorioDestino           = Path.Combine(directorioDestino, nombreDoc);
                bool PDFA                   = argumentos.PDFA;
                // The Replace covers a nombreArchivo ending in a dot. Example: "acta." becomes
                // "acta..pdf" and then "acta.pdf".
                directorioDestino           = Ficheros.calcularNombreFichero(directorioDestino.Replace("..pdf", ".pdf"));
                // The Word conversion writes to a temporary location first, and the file is then
                // moved to the destination.
                string rutaProvisional  = WordHelper.ConvertirAPdfDesdeRutaFicheroWord(path, PDFA);

                if (string.IsNullOrEmpty(directorioDestino) || string.IsNullOrEmpty(rutaProvisional))
                {
                    argumentos.error = "Error al convertir a PDF";
                    return;
                }

                // File.Move throws when the destination already exists. That exception is caught
                // below and reported as the generic conversion error.
                File.Move(rutaProvisional, directorioDestino);
                //Se guarda en la bbdd
                FicheroPdfConvertido = directorioDestino;
                // The attachment is registered with the name without extension and with the path
                // relative to the root folder.
                int idAdjuntoPdfConvertido = DuplicarAdjunto(argumentos, Path.GetFileNameWithoutExtension(directorioDestino), Path.Combine(directorioRelativo, Path.GetFileName(directorioDestino)));
                idAdjunto = idAdjuntoPdfConvertido;
                IdAdjuntoPdfConvertido = idAdjuntoPdfConvertido;

                // error and realizada are changed only after every step has succeeded.
                argumentos.error = null;
                argumentos.realizada = true;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.Message, LogManager.MessageType.Error);
                ((ConversionPDFArgs)e.Argument).error = "Error inesperado convirtiendo";
            }
        }

        /// <summary>
        /// Recomputes the same keys and storage code as the conversion, then creates a PDF
        /// attachment titled with the file name and dated today. Returns the id of the new record.
        /// </summary>
        private int DuplicarAdjunto(ConversionPDFArgs argumentos, string nombreArchivo, string directorioRelativo)
        {
            string tipoOrigen = "0";
            Dictionary<string, object> llavesRuta = ObtenerLlaves(argumentos, ref tipoOrigen);
            docAttributos attributos = new docAttributos();
            attributos.nombrefichero = nombreArchivo;
            attributos.extension = "pdf";
            attributos.titulo = nombreArchivo;
            attributos.fecha = DateTime.Today;

            return GestorDocumentos.crearAdjunto(_instancia, _numEmpresa, tipoOrigen, directorioRelativo, llavesRuta, attributos, false);
        }

        /// <summary>
        /// Public entry for converting the first document. Errors from the conversion itself are
        /// shown by convertirAPDF, and anything thrown outside it is only logged.
        /// </summary>
        public void ConversionPDF(string nuevaRuta = null)
        {
            try
            {
                convertirAPDF(nuevaRuta);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.Message, LogManager.MessageType.Error);
            }
        }

        /// <summary>
        /// Asks for a certificate only once per instance, and later calls reuse the cached one.
        /// Cancelling returns false with error null, so firmar stops and all documents stay
        /// unsigned.
        /// </summary>
        private bool SelCertificado(out string error)
        {
            error = null;
            if (certificado == null)
            {
                frmCertificados seleccionCertificado = new frmCertificados(true);
                seleccionCertificado.TextoInformativo = "Por favor, seleccione un certificado";
                if (seleccionCertificado.ShowDialog() == DialogResult.OK)
                {
                    certificado = seleccionCertificado.certificadoSeleccionado;
                    return true;
                }
                else
                {
                    error = null;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Order matters: first the certificate, then conversion of non-PDF files, which can shrink
        /// the list, then one signing pass per remaining document. Exceptions are logged and turned
        /// into a generic error, leaving the remaining documents unsigned.
        /// </summary>
        private void firmar(out string error)
        {
            try
            {
                if (!SelCertificado(out error)) return;
                // The conversion error is not checked here. Dropped documents have already left
                // the list, and error is reset below.
                ConvertirAPDF(out error);                

                foreach (DocumentoFirma documento in _documentos)
                {
                    // AsyncFirmar reads this list by position: [0] is the file path and [1] is the
                    // SignaturePage. Both the order and the types must be kept.
                    List<object> datosfirma = new List<object>();
                    datosfirma.Add(documento.ruta);
                    int numPaginas;
                    // With all pages the user picks the pages only when firmarSinProblema
                    // returns false. numPaginas comes from that call.
                    if (this.paginasFirma == Modelo.CAdES.PAdESSigner.SignaturePage.All && !(CAdESFichero.firmarSinProblema(documento.ruta, out numPaginas)))
                    {
                        frmFirmaMultiplesPaginas frmfirmaMultiplesPaginas = new frmFirmaMultiplesPaginas(numPaginas);
                        frmfirmaMultiplesPaginas.ShowDialog();
                        // The page selection is read after the dialog closes, whatever button
                        // closed it.
                        datosfirma.Add(frmfirmaMultiplesPaginas.seleccionado);
                    }
                    else
                        datosfirma.Add(this.paginasFirma);

                    // With several documents the title names the file, for example "Firmando
                    // documento acta.pdf ...". With one document it reads "Firmando documento...".
                    ProgressForm progressDialog = new ProgressForm(string.Format("Firmando documento{0}...", _documentos.Count > 1 ? string.Format(" {0} ", System.IO.Path.GetFileName(documento.ruta)) : ""));
                    progressDialog.DoWork += AsyncFirmar;
                    progressDialog.Argument = datosfirma;

                    // A failed or cancelled document shows its error and stays unsigned, and the
                    // loop goes on to the next one.
                    if (progressDialog.ShowDialog() != DialogResult.OK)
                        progressDialog.ShowErrorMessage();
                    else
                    {
                        documento.firmado = true;
                        // The signature state is recorded against the idAdjunto field, not against
                        // the document's own attachment id.
                        ServicioDocSign.actualizarEstadoFirma(_instancia, _numEmpresa, idAdjunto, "Firmado con Certificado Digital");
                    }
                }
                // Reaching this point clears any conversion error. FirmaDigital builds the
                // user-facing message from the firmado flags.
                error = null;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.Message, LogManager.MessageType.Error);
                error = "Error inesperado firmando";
            }
        }

        /// <summary>
        /// Runs on the progress worker. It builds the signed document with the session certificate,
        /// the configured stamp position and the chosen pages, then writes the result over the
        /// original file.
        /// </summary>
        private void AsyncFirmar(ProgressForm sender, System.ComponentModel.DoWorkEventArgs e)
        {
            List<object> datosfirma = (List<object>)e.Argument;
            string ruta = (string)datosfirma[0];
            Modelo.CAdES.PAdESSigner.SignaturePage paginasFirmar = (Modelo.CAdES.PAdESSigner.SignaturePage)datosfirma[1];
            CAdESFichero cAdESFichero = new CAdESFichero(ruta, (short)0, CAdESFichero.TipoFichero.Documento, certificado, this.posicionFirma, paginasFirmar, false);
            // FileMode.Create truncates the existing file, so the original content is replaced by
            // the signed bytes at the same path.
            using (Stream file = File.Open(ruta, FileMode.Create))
            {
                file.Write(cAdESFichero.Bytes, 0, cAdESFichero.Bytes.Length);
                file.Close();
            }
        }

        //Obtiene una lista con la información de los adjuntos que se van a enviar mediante el emailer.
        public static DataTable obtenerListaEmailerFirmaOnline(string instancia, int numEmpresa, List<object[]> listaRegistros, List<int> icodclis)
        {
            // Static, so it does not depend on any session state. Each record is an object array
            // in which [2] is the attachment id, [3] is the origin table code and [4] is the
            // client code.
            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("rutaAdjunto");
                dt.Columns.Add("nombreAdjunto");
                dt.Columns.Add("idAdjun");
                dt.Columns.Add("idAdjunOrigen");
                dt.Columns.Add("idTablaOrigen");

                IAdjunto adj;
                foreach (object[] item in listaRegistros)
                {
                    // Merging the client table adds its rows, and any missing columns, to dt. The
                    // attachment data below is written into the table's last row, which is taken
                    // as this record's client row.
                    dt.Merge(Modelo.Factorias.Servicios.ServicioClientes.ObtenerCliente(instancia, numEmpresa, (int)item[4]));
                    // The catch logs any exception and rethrows it.
                    int idAdjun = Convert.ToInt32(item[2]);
                    // The numeric table code chooses both the lookup used by ObtenerAdjunto and
                    // the root folder used to build the full path.
                    Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun tablaOrigen = ServicioPropiedadesAdjun.obtenerTablaOrigenAdjun(Convert.ToInt16(item[3]));
                    adj = ObtenerAdjunto(instancia, numEmpresa, idAdjun, tablaOrigen);                   
                    // When no attachment is found, the client row stays in the table with its
                    // attachment columns empty.
                    if (adj != null)
                    {
                        string dirPrincipal = GestorDocumentos.calcularDirectorioPrincipal(instancia, numEmpresa, Convert.ToInt16(item[3]).ToString(), ((propiedadesAdjun)adj).tipoRuta);
                        // The full path joins the root folder for the attachment's own route type
                        // with its stored relative path, while the name column keeps the relative
                        // path only.
                        dt.Rows[dt.Rows.Count - 1]["rutaAdjunto"] = Path.Combine(dirPrincipal, adj.ruta);
                        dt.Rows[dt.Rows.Count - 1]["nombreAdjunto"] = adj.ruta;
                        dt.Rows[dt.Rows.Count - 1]["idAdjun"] = ((propiedadesAdjun)adj).idPropAdjun;
                        dt.Rows[dt.Rows.Count - 1]["idAdjunOrigen"] = ((propiedadesAdjun)adj).idAdjun;
                        dt.Rows[dt.Rows.Count - 1]["idTablaOrigen"] = ((propiedadesAdjun)adj).idTablaOrigen;
                    }
                }

                return dt;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.Error, instancia);
                throw;
            }
        }

        /// <summary>
        /// Maps each origin table to the lookup for that table and returns its result. The result
        /// can be null when nothing matches.
        /// </summary>
        private static IAdjunto ObtenerAdjunto(string instancia, int numEmpresa, int idAdjun, Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun tablaOrigen)
        {
            IAdjunto adj = null;
            switch (tablaOrigen)
            {
                case Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.expadjun:
                    adj = ServicioAdjuntos.buscarAdjuntoExpediente(instancia, numEmpresa, idAdjun);
                break;
                case Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.expimage:
                    adj = ServicioAdjuntos.buscarAdjuntoHistorialExpediente(instancia, numEmpresa, idAdjun);
                break;
                case Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.expedcto:
                    adj = ServicioAdjuntos.buscarDocumentoHistorialExpediente(instancia, numEmpresa, idAdjun);
                break;
                case Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.docs:
                    adj = ServicioDocumentos.buscarDocumento(instancia, numEmpresa, idAdjun);
                break;
                case Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.cliadjun:
                    adj = ServicioAdjuntos.buscarAdjuntoCliente(instancia, numEmpresa, idAdjun);
                break;
                case Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.cliimage:
                    adj = ServicioAdjuntos.buscarAdjuntoHistorialClientes(instancia, numEmpresa, idAdjun);
                break;
                case Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.clidcto:
                    adj = ServicioAdjuntos.buscarDocumentoHistorialClientes(instancia, numEmpresa, idAdjun);
                break;
                case Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.podeadj:
                    adj = ServicioPoderes.buscarAdjuntoPoder(instancia, numEmpresa, idAdjun);
                break;
                case Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.attach:
                    adj = ServicioAdjuntos.buscarAdjuntoTablaAttach(instancia, numEmpresa, idAdjun);
                break;
                case Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.cliVenAdj:
                    adj = ServicioAdjuntos.buscarClivenadj(instancia, numEmpresa, idAdjun);
                break;
                case Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.socieAdjuntos:
                    adj = ServicioAdjuntos.buscarAdjuntoDatSociales(instancia, numEmpresa, idAdjun);
                break;
                case Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.cliobligdetailadj:
                    adj = ServicioAdjuntos.buscarAdjuntoObligaciones(instancia, numEmpresa, idAdjun);
                break;
                case Modelo.Servicios.ServicioPropiedadesAdjun.ServicioPropiedadesAdjun.tablaOrigenAdjun.AdjuntosGeneral:
                    adj = ServicioAdjuntos.BuscarAdjuntosGeneral(instancia, numEmpresa, idAdjun);
                break;
                // Table codes not listed use the general attachment lookup, the same one used for
                // AdjuntosGeneral.
                default:
                    adj = ServicioAdjuntos.BuscarAdjuntosGeneral(instancia, numEmpresa, idAdjun);
                    break;
            }
            return adj;
        }

        /// <summary>
        /// Uploads the first document for online confirmation and then sends the WhatsApp
        /// acceptance message. Both use the same confirmation key, so the upload and the message
        /// refer to one request.
        /// </summary>
        public void AceptacionWhatsapp(bool seleccionarPlantilla = false)
        {
            string ruta = _documentos?[0].ruta;
            if (string.IsNullOrWhiteSpace(ruta))
                return;

            // ruta is passed by reference because a converted PDF replaces it. From here on the
            // upload uses the PDF path.
            if (!ComprobarFicheroParaFirmar(ref ruta)) return;
            
            // The logged-in operator's first mail account is the sender. Without an account the
            // process stops before anything is uploaded.
            List<cuencorreo> listaCorreos = ServicioCorreo.obtenerCuentasCorreo(_instancia, ((OperadorLogin)_operador).CodOpe);
            if (listaCorreos.Count == 0)
            {
                MessageBoxHelper.ShowWarning("No se ha encontrado cuenta de correo para la confirmación del documento");
                return;
            }
            
            string remitente = listaCorreos[0].CuentaMail;
            List<string> destinatarios = new List<string>();
            // A fresh GUID for each call, so every acceptance request has its own key.
            string claveConfirmacion = Guid.NewGuid().ToString();

            string respOK;
            // idCliente starts from icodcli, which the constructor sets only for the Cliente
            // origin. For a case file it stays null unless the case file has a client.
            int? idCliente = icodcli;
            if (tipoOrigen == TipoOrigen.Expediente)
            {
                expedien exp = ServicioExpedientes.buscarExpediente(_instancia, _numEmpresa, inumexp.Value, iyear.Value);
                // Example: a case file with no client uploads with an empty recipient list.
                // idCliente stays null, so no WhatsApp is sent and "No se ha encontrado el
                // cliente" is shown.
                if (exp?.codcliente != null)
                {
                    clientes cli = ServicioClientes.buscarCliente(_instancia, _numEmpresa, exp.codcliente.Value);
                    destinatarios.Add(cli.email);
                    idCliente = cli.icodcli;
                }
                respOK = AuxDocSign.subirDocumento(_instancia, _numEmpresa, remitente, claveConfirmacion, destinatarios, ruta, inumexp.Value, iyear.Value);
            }
            else if (tipoOrigen == TipoOrigen.Oportunidad)
            {
                oporcli oportunidad = ServicioOportunidades.buscarOportunidad(_instancia, _numEmpresa, icodopor.Value);
                if (oportunidad != null)
                {
                    clientes cliOportunidad = ServicioClientes.buscarCliente(_instancia, _numEmpresa, oportunidad.icodcli);
                    destinatarios.Add(cliOportunidad.email);
                    idCliente = cliOportunidad.icodcli;
                }
                respOK = AuxDocSign.subirDocumento(_instancia, _numEmpresa, remitente, claveConfirmacion, destinatarios, ruta, icodcli: idCliente.Value);
            }
            else
            {                
                clientes cliClientes = ServicioClientes.buscarCliente(_instancia, _numEmpresa, idCliente.Value);
                if (cliClientes != null)
                {
                    destinatarios.Add(cliClientes.email);
                }
                respOK = AuxDocSign.subirDocumento(_instancia, _numEmpresa, remitente, claveConfirmacion, destinatarios, ruta, icodcli: idCliente.Value);
            }
            // Any text other than "OK" from the upload is treated as an error message and shown as
            // is, and no WhatsApp is sent.
            if (respOK != "OK")
            {
                MessageBoxHelper.ShowError(respOK);
                return;
            }

            //Envía el WhatsApp (plantilla de aceptación)
            if (idCliente != null)
                WhatsApp.WhatsApp.EnviarWhatsAppAceptacion(_instancia, _numEmpresa, idCliente.Value, null, null, claveConfirmacion, seleccionarPlantilla);
            else
                MessageBoxHelper.ShowError("No se ha encontrado el cliente");
        }

        /// <summary>
        /// Returns false, having already informed the user, when the file is missing, has an
        /// unsupported extension, is a Word file the user does not want converted, or fails to
        /// convert. On success ruta may point to the new PDF.
        /// </summary>
        private bool ComprobarFicheroParaFirmar(ref string ruta)
        {
            bool convertirAPdf = false;

            if (!ComprobarExisteFicheroParaFirmar(ruta))
            {
                return false;
            }

            string tipoDocumento = Path.GetExtension(ruta).ToLower();
            // Only .doc and .docx get the conversion prompt here. No and Cancel both end the check
            // with false.
            if (tipoDocumento == ".doc" || tipoDocumento == ".docx")
            {
                DialogResult dr = MessageBox.Show("El documento '" + Path.GetFileName(ruta) + "' no es un pdf. ¿Deseas convertirlo a pdf y firmarlo?",
                    "Atención", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (dr == DialogResult.Yes)
                    convertirAPdf = true;
                else
                    return false;
            }
            else if (!ComprobarExtensionFicheroParaFirmar(ruta))
            {
                return false;
            }

            if (convertirAPdf)
            {
                // convertirAPDF reports nothing back. Clearing this first lets a non-null value
                // afterwards prove that this conversion created an attachment.
                IdAdjuntoPdfConvertido = null;
                convertirAPDF();
                if (IdAdjuntoPdfConvertido == null)
                    return false;
                ruta = FicheroPdfConvertido;
            }

            return true;
        }

        /// <summary>
        /// Shows its own warning, so callers only need the boolean result.
        /// </summary>
        public bool ComprobarExisteFicheroParaFirmar(string ruta)
        {
            if (!File.Exists(ruta))
            {
                MessageBox.Show("El fichero '" + ruta + "' no existe o se encuentra inaccesible.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Accepts .pdf, .doc and .docx, compared case-insensitively through ToLower. Any other
        /// extension shows a warning and returns false.
        /// </summary>
        public bool ComprobarExtensionFicheroParaFirmar(string ruta)
        {
            string tipoDocumento = Path.GetExtension(ruta).ToLower();
            if (tipoDocumento != ".pdf" && tipoDocumento != ".doc" && tipoDocumento != ".docx")
            {
                MessageBox.Show("No se puede enviar para firmar el documento '" + Path.GetFileName(ruta) + "'. Para poder enviarlo debe ser un formato .pdf, .doc o .docx.",
                        "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Converts one document, by default the first in the list, through the progress worker.
        /// nuevaRuta is passed as the output file name. The result is visible only through
        /// FicheroPdfConvertido and IdAdjuntoPdfConvertido, and errors are shown to the user.
        /// </summary>
        private void convertirAPDF(string nuevaRuta = null, DocumentoFirma documento = null)
        {
            DocumentoFirma documentoConvertir = documento == null ? _documentos?[0] : documento;            
            if (documentoConvertir == null)
                return;
            // This check runs whether or not templates use interop, so the worker's own check adds
            // nothing on this path.
            if (!PDFConverter.ComprobarGuardarPDF())
            {
                MessageBox.Show("No se cumplen los requisitos para convertir a PDF", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // PDF/A is off here and the source-line context is not forwarded. Only the invoice
                // data travels with the document.
                ConversionPDFArgs argumentos = new ConversionPDFArgs(documentoConvertir.ruta, documentoConvertir.dfechaact, documentoConvertir.linea, inumexp, iyear, icodcli, tipoOrigen, documentoConvertir.origen, false, false, nuevaRuta
                                                                    ,iyearfact, inumfact, subusufact, seriefact);
                DialogResult result = ProgressForm.EjecutarConProgreso(ConversionProgreso, argumentos, "Convirtiendo");
                if (result != DialogResult.OK || !Cadenas.strVacio(argumentos.error))
                {
                    if (!Cadenas.strVacio(argumentos.error))
                        MessageBoxHelper.ShowError(argumentos.error);
                }
            }
        }

        /// <summary>
        /// Carries the input of one conversion to the worker and brings the outcome back. error and
        /// realizada are the only fields the worker writes for the caller.
        /// </summary>
        public class ConversionPDFArgs
        {
            public string path;
            public string error;
            public DateTime dfechaact;
            public int linea;
            public int inumexp;
            public int iyear;
            public int icodcli;
            public TipoOrigen tipoOrigen;
            public bool esExpediente;
            public string origen;
            public string nombreArchivo;
            public int? yearfact;
            public int? numfact;
            public int? subusufact;
            public string seriefact;
            public int? lineaorigen;
            public DateTime? fechaorigen;
            public int? idprevcobros;


            public bool firmarArchivo;
            public bool PDFA;
            /// <summary>
            /// Set to true only by ConversionProgreso after the file has been moved and the
            /// attachment created.
            /// </summary>
            public bool realizada;

            public ConversionPDFArgs(string path, DateTime dfechaact, int linea, int? inumexp, int? iyear, int? icodcli, TipoOrigen tipoOrigen, string origen, bool firmarArchivo, bool PDFA, string nombreArchivo = null
                                    , int? yearfact = null, int? numfact = null, int? subusufact = null, string seriefact = null
                                    , DateTime? fechaorigen = null
                                    , int? lineaorigen = null
                                    , int? idprevcobros = null)
            {
                this.path = path;
                this.error = null;
                this.dfechaact = dfechaact;
                this.linea = linea;
                this.tipoOrigen = tipoOrigen;
                // Derived from tipoOrigen and used to decide which identifiers are copied.
                this.esExpediente = tipoOrigen == TipoOrigen.Expediente;
                // Expediente requires inumexp and iyear. For any other origin a missing icodcli is
                // stored as 0; an opportunity takes its client from the opportunity itself.
                if (esExpediente)
                {
                    this.inumexp = inumexp.Value;
                    this.iyear = iyear.Value;
                }
                else
                    this.icodcli = icodcli.GetValueOrDefault();
                this.origen = origen;
                this.firmarArchivo = firmarArchivo;
                this.PDFA = PDFA;
                this.realizada = false;
                this.nombreArchivo = nombreArchivo;

                this.numfact = numfact;
                this.yearfact = yearfact;
                this.subusufact = subusufact;
                this.seriefact = seriefact;
                this.fechaorigen = fechaorigen;
                this.lineaorigen = lineaorigen;
                this.idprevcobros = idprevcobros;
            }
        }
    }
}
