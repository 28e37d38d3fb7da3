/*
 * Signs PDF bytes with a detached CAdES signature embedded in the PDF. SignPAdES opens an
 * append-mode signature stamper and applies a PDF/A output intent, metadata and an embedded font
 * when the XMP metadata declares conformance A or B. It places an optional visible rectangle in a
 * page corner and reserves a fixed hex placeholder. It then signs everything outside that
 * placeholder through CAdESSigner.SignCAdES and writes the result into it. The enums carry display
 * text for the corner and page choices.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Modelo.Conversores;
using Org.BouncyCastle.X509;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Linq;

namespace Modelo.CAdES
{
    public static class PAdESSigner
    {
        /// <summary>
        /// Name for Adobe Adbanced Electronic Signature according to ETSI TS 102 778
        /// </summary>
        const string PDF_NAME_CADES = "ETSI.CAdES.detached";

        /// <summary>
        /// None suppresses the visible rectangle; NoDefinido and its alias NoDefinida match no case
        /// in SetVisibleSignature, so they also leave the signature invisible.
        /// </summary>
        public enum SignaturePosition
        {
            [Description("Oculta")]
            None = 0,
            [Description("Esquina Superior Derecha")]
            TopRight = 1,
            [Description("Esquina Superior Izquierda")]
            TopLeft = 2,
            [Description("Esquina Inferior Derecha")]
            BottomRight = 3,
            [Description("Esquina Inferior Izquierda")]
            BottomLeft = 4,
            NoDefinido = -1,
            NoDefinida = NoDefinido
        };

        public enum SignaturePage
        {
            [Description("Primera página")]
            First = 0,
            [Description("Última página")]
            Last = 1,
            [Description("Todas las páginas")]
            All = 2,
            NoDefinido = -1,
            NoDefinida = NoDefinido
        }

        /// <summary>
        /// For debuggin purposes
        /// </summary>
        /// <param name="path"></param>
        /// <param name="bytes"></param>
        private static void bytesToFile(String path, byte[] bytes)
        {
            using (BinaryWriter Writer = new BinaryWriter(File.Open(path, FileMode.Create)))
            {
                Writer.Write(bytes);
            }
        }

        private static void SetVisibleSignature(PdfReader reader, PdfSignatureAppearance signatureAppearance, int pageNumber, SignaturePosition SignaturePosition, int width, int height)
        {
            bool visible = (SignaturePosition != SignaturePosition.None);
            if (!visible) return;

            // The rotated page size is used so the corners match the page as displayed.
            Rectangle PageSize = reader.GetPageSizeWithRotation(pageNumber);

            Rectangle posicion = null;

            int Xmargen = 10;
            int Ymargen = 10;

            // Each rectangle is width by height, inset 10 points from two page edges: for a 595 by
            // 842 page and a 250 by 30 box, TopRight spans x 335 to 585 and y 802 to 832, and
            // BottomLeft spans x 10 to 260 and y 10 to 40.
            int Xfinal = width + Xmargen;
            int Yfinal = height + Ymargen;

            switch (SignaturePosition)
            {
                case SignaturePosition.TopRight:
                    posicion = new Rectangle(PageSize.Width - Xfinal, PageSize.Height - Ymargen, PageSize.Width - Xmargen, PageSize.Height - Yfinal);
                    break;
                case SignaturePosition.TopLeft:
                    posicion = new Rectangle(Xmargen, PageSize.Height - Ymargen, Xfinal, PageSize.Height - Yfinal);
                    break;
                case SignaturePosition.BottomRight:
                    posicion = new Rectangle(PageSize.Width - Xfinal, Ymargen, PageSize.Width - Xmargen, Yfinal);
                    break;
                case SignaturePosition.BottomLeft:
                    posicion = new Rectangle(Xmargen, Ymargen, Xfinal, Yfinal);
                    break;
            }

            // set rectangle dimensions
            if(posicion != null)
                signatureAppearance.SetVisibleSignature(posicion, pageNumber, null);
        }
        
        /// <summary>
        /// Sign the PDF according to PAdES specification
        /// </summary>
        /// <param name="pdf">PDF to be signedas byte[]</param>
        /// <param name="cert">Signing certificate</param>
        /// <returns></returns>
        public static byte[] SignPAdES(byte[] pdf, X509Certificate2 cert, SignaturePosition signaturePosition)
        {
            // Defaults to the first page and to SHA-256, unless the FirmarEnSHA1 setting makes
            // CAdESSigner use SHA-1 anyway.
            return SignPAdES(pdf, cert, signaturePosition, 1, false);
        }

        public static byte[] SignPAdES(byte[] pdf, X509Certificate2 cert, SignaturePosition SignaturePosition, int pagina, bool usarSHA1)
        {
            int ancho = 250;
            int alto = 30;

            // convert bouncy certificate
            X509CertificateParser cp = new X509CertificateParser();
            // The certificate is converted to a BouncyCastle object for SetCrypto and for reading
            // the subject CN.
            Org.BouncyCastle.X509.X509Certificate[] CertList = new Org.BouncyCastle.X509.X509Certificate[1] {
                cp.ReadCertificate(cert.RawData)
            };

            MemoryStream msSignature = new MemoryStream();

            PdfReader reader = new PdfReader(pdf);
            // Append mode writes the signature as an incremental update, leaving the original
            // bytes and any earlier signatures intact; the '\0' keeps the PDF version.
            PdfStamper stp = PdfStamper.CreateSignature(reader, msSignature, '\0', null, true);
            PdfSignatureAppearance sap = stp.SignatureAppearance;

            // The PDF/A objects are added here, before PreClose writes out the document.
            if (isPDFA(reader))
                firmarPDFA(stp, sap);

            // set signature info
            SetVisibleSignature(reader, sap, pagina, SignaturePosition, ancho, alto);
            sap.SignDate = DateTime.Now; // add signing date
            // No private key is handed to iTextSharp; the signature is computed externally below.
            sap.SetCrypto(null, CertList, null, null);
            sap.Acro6Layers = true;
            sap.Render = PdfSignatureAppearance.SignatureRender.Description;

            PdfSignature dic = new PdfSignature(PdfName.ADOBE_PPKLITE, new PdfName(PDF_NAME_CADES));
            dic.Date = new PdfDate(sap.SignDate);
            // The signer name is the CN of the certificate subject.
            dic.Name = PdfPKCS7.GetSubjectFields(CertList[0]).GetField("CN");
            if (sap.Reason != null)
                dic.Reason = sap.Reason;
            if (sap.Location != null)
                dic.Location = sap.Location;

            sap.CryptoDictionary = dic;

            int csize = 10000;
            Hashtable exc = new Hashtable();
            // Each signature byte takes two hex digits, plus two angle brackets: 10000 * 2 + 2 =
            // 20002 reserved characters.
            exc[PdfName.CONTENTS] = csize * 2 + 2;

            sap.PreClose(exc);

            // ------- sign pdf ----------

            var rg = sap.RangeStream;
            // RangeStream yields the whole output except the reserved contents, which is exactly
            // what the detached signature must cover.
            MemoryStream stream1 = new MemoryStream();
            int b = 0;
            byte[] buffer = new byte[8192];

            while ((b = rg.Read(buffer, 0, 8192)) > 0)
            {
                stream1.Write(buffer, 0, b);
            }

            byte[] sg = CAdESSigner.SignCAdES(stream1.ToArray(), cert, true, usarSHA1);

            // The signature is zero-padded to csize so the hex string fills the reservation
            // exactly; a signature longer than 10000 bytes makes Array.Copy throw.
            byte[] bt = new byte[csize];

            PdfDictionary dic2 = new PdfDictionary();

            Array.Copy(sg, 0, bt, 0, sg.Length);

            dic2.Put(PdfName.CONTENTS, new PdfString(bt).SetHexWriting(true));
            // Close writes the hex signature into the placeholder and finishes msSignature.
            sap.Close(dic2);

            byte[] res = msSignature.ToArray();

            return res;
        }

        private static void firmarPDFA(PdfStamper stp, PdfSignatureAppearance sap)
        {
            // Declares PDF/A-1a conformance; the sRGB output intent, the ICC profile read from an
            // embedded resource and the XMP metadata below go with it.
            stp.Writer.PDFXConformance = PdfWriter.PDFA1A;

            /* ICC_COLOR Metada */
            PdfDictionary outi = new PdfDictionary(PdfName.OUTPUTINTENT);
            outi.Put(PdfName.OUTPUTCONDITIONIDENTIFIER, new PdfString("sRGB IEC61966-2.1"));
            outi.Put(PdfName.INFO, new PdfString("sRGB IEC61966-2.1"));
            outi.Put(PdfName.S, PdfName.GTS_PDFA1);

            ICC_Profile icc = ICC_Profile.GetInstance(Ficheros.ObtenerFicheroIncrustado("Modelo.CAdES.sRGB Color Space Profile.icm", null));
            PdfICCBased ib = new PdfICCBased(icc);
            ib.Remove(PdfName.ALTERNATE);
            outi.Put(PdfName.DESTOUTPUTPROFILE, stp.Writer.AddToBody(ib).IndirectReference);
            stp.Writer.ExtraCatalog.Put(PdfName.OUTPUTINTENTS, new PdfArray(outi));
            // The original trailer Info and the writer Info both get the same fixed author and
            // creator strings and the current date.
            ReplacePDFCreator(stp.Reader.Trailer.GetAsDict(PdfName.INFO));

            stp.Writer.Info.Put(PdfName.AUTHOR, new PdfString("WELLETO"));
            stp.Writer.Info.Put(PdfName.CREATORINFO, new PdfString("WELLETO"));
            stp.Writer.Info.Put(PdfName.CREATOR, new PdfString("WELLETO"));
            stp.Writer.Info.Put(PdfName.CREATIONDATE, new PdfDate(DateTime.Now));

            stp.Writer.CreateXmpMetadata();

            // The appearance font comes from getVerdana, which asks for it embedded.
            sap.Layer2Font = getVerdana();

        }

        public static iTextSharp.text.Font getVerdana()
        {
            string fontName = "Verdana";

            if (!iTextSharp.text.FontFactory.IsRegistered(fontName))
            {
                // The font file is looked up in the fonts folder under SystemRoot, and the
                // IsRegistered check means it is registered only once per process.
                string fontPath = Environment.GetEnvironmentVariable("SystemRoot") + "\\fonts\\verdana.ttf";

                iTextSharp.text.FontFactory.Register(fontPath);
            }

            return iTextSharp.text.FontFactory.GetFont(fontName, "Cp1252", true);
        }

        private static void ReplacePDFCreator(PdfDictionary writer)
        {
            // Returns quietly when the PDF has no Info dictionary.
            if (writer == null) return;
            writer.Put(PdfName.PRODUCER, new PdfString("WELLETO"));
            writer.Put(PdfName.CREATOR, new PdfString("WELLETO"));
            writer.Put(PdfName.AUTHOR, new PdfString("WELLETO"));
            writer.Put(PdfName.CREATORINFO, new PdfString("WELLETO"));
            writer.Put(PdfName.CREATIONDATE, new PdfDate(DateTime.Now));
        }

        private static bool isPDFA(PdfReader reader)
        {
            var asasd1 = reader.Metadata;

            try
            {
                XmlDocument xmldoc = new XmlDocument();
                // A null resolver stops the loader from fetching external entities or DTDs.
                xmldoc.XmlResolver = null;
                xmldoc.LoadXml(System.Text.Encoding.Default.GetString(asasd1));
                XmlNodeList elemList = xmldoc.GetElementsByTagName("pdfaid:conformance");
                // Only a pdfaid:conformance element whose text is A or B, in either case, counts;
                // missing metadata, malformed XML or no such element raises an exception that the
                // catch turns into false.
                if (elemList.Item(0).FirstChild.Value.ToUpper() == "A" || elemList.Item(0).FirstChild.Value.ToUpper() == "B")
                    return true;
                else
                    return false;
            }
            catch(Exception e)
            {
                return false;
            }
        }
    }
}
