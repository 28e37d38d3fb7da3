// Stand-in for iTextSharp.text.pdf's reader, stamper, writer and signature types (PdfReader,
// PdfStamper, PdfWriter, PdfSignatureAppearance, PdfPKCS7, PRTokeniser, RandomAccessFileOrArray):
// wrappers of iTextSharp.LGPLv2.Core's; certificates are carried over from the parts' BouncyCastle.
extern alias LGPL;
extern alias BC2;
using System;
using System.Collections;
using System.IO;
using System.Linq;
using L = LGPL::iTextSharp.text.pdf;

namespace iTextSharp.text.pdf
{
    internal static class Certificados
    {
        internal static BC2::Org.BouncyCastle.X509.X509Certificate Convertir(Org.BouncyCastle.X509.X509Certificate cert)
        {
            return new BC2::Org.BouncyCastle.X509.X509CertificateParser().ReadCertificate(cert.GetEncoded());
        }
    }

    public class PdfReader
    {
        internal readonly L.PdfReader lector;

        internal PdfReader(L.PdfReader lector)
        {
            this.lector = lector;
        }

        public PdfReader(byte[] pdfIn)
        {
            lector = new L.PdfReader(pdfIn);
        }

        public PdfReader(string filename)
        {
            lector = new L.PdfReader(filename);
        }

        public PdfReader(Stream isp)
        {
            lector = new L.PdfReader(isp, false);
        }

        public int NumberOfPages
        {
            get { return lector.NumberOfPages; }
        }

        public byte[] Metadata
        {
            get { return lector.Metadata; }
        }

        public PdfDictionary Trailer
        {
            get { return lector.Trailer == null ? null : new PdfDictionary(lector.Trailer); }
        }

        public Rectangle GetPageSizeWithRotation(int index)
        {
            return new Rectangle(lector.GetPageSizeWithRotation(index));
        }

        public PdfDictionary GetPageN(int pageNum)
        {
            L.PdfDictionary d = lector.GetPageN(pageNum);
            return d == null ? null : new PdfDictionary(d);
        }

        public PdfObject GetPdfObject(int idx)
        {
            return PdfObject.Envolver(lector.GetPdfObject(idx));
        }

        public static byte[] GetStreamBytes(PRStream stream)
        {
            return L.PdfReader.GetStreamBytes((L.PrStream)stream.obj);
        }

        public void Close()
        {
            lector.Close();
        }
    }

    public class PdfWriter
    {
        public const int PDFA1A = L.PdfWriter.PDFA1A;

        private readonly L.PdfWriter escritor;

        internal PdfWriter(L.PdfWriter escritor)
        {
            this.escritor = escritor;
        }

        public int PDFXConformance
        {
            get { return escritor.PdfxConformance; }
            set { escritor.PdfxConformance = value; }
        }

        public PdfDictionary ExtraCatalog
        {
            get { return new PdfDictionary(escritor.ExtraCatalog); }
        }

        public PdfDictionary Info
        {
            get { return new PdfDictionary(escritor.Info); }
        }

        public PdfIndirectObject AddToBody(PdfObject objecto)
        {
            return new PdfIndirectObject(escritor.AddToBody(objecto.obj));
        }

        public void CreateXmpMetadata()
        {
            escritor.CreateXmpMetadata();
        }
    }

    public class PdfStamper
    {
        private readonly L.PdfStamper estampador;
        private readonly PdfReader lector;

        private PdfStamper(L.PdfStamper estampador, PdfReader lector)
        {
            this.estampador = estampador;
            this.lector = lector;
        }

        public static PdfStamper CreateSignature(PdfReader reader, Stream os, char pdfVersion, string tempFile, bool append)
        {
            return new PdfStamper(L.PdfStamper.CreateSignature(reader.lector, os, pdfVersion, tempFile, append), reader);
        }

        public PdfSignatureAppearance SignatureAppearance
        {
            // Each read wraps the same underlying appearance in a new object, so two reads are not
            // reference-equal as in iTextSharp, though settings made through either one reach the
            // same signature.
            get { return new PdfSignatureAppearance(estampador.SignatureAppearance); }
        }

        public PdfWriter Writer
        {
            // As with SignatureAppearance, every read gives a new wrapper over the same writer.
            get { return new PdfWriter(estampador.Writer); }
        }

        public PdfReader Reader
        {
            get { return lector; }
        }
    }

    public class PdfSignatureAppearance
    {
        public enum SignatureRender
        {
            Description,
            NameAndDescription,
            GraphicAndDescription
        }

        private readonly L.PdfSignatureAppearance apariencia;

        internal PdfSignatureAppearance(L.PdfSignatureAppearance apariencia)
        {
            this.apariencia = apariencia;
        }

        public void SetVisibleSignature(Rectangle pageRect, int page, string fieldName)
        {
            apariencia.SetVisibleSignature(pageRect.rect, page, fieldName);
        }

        public DateTime SignDate
        {
            get { return apariencia.SignDate; }
            set { apariencia.SignDate = value; }
        }

        public void SetCrypto(Org.BouncyCastle.Crypto.ICipherParameters privKey, Org.BouncyCastle.X509.X509Certificate[] certChain, object[] crlList, PdfName filter)
        {
            // Only external signing is possible here: a non-null private key throws, whereas
            // iTextSharp keeps the key and signs internally for filters such as ADOBE_PPKLITE, so
            // callers must pass null and fill Contents themselves through PreClose and Close.
            if (privKey != null) throw new NotSupportedException("Only external signing is available.");
            apariencia.SetCrypto(null, certChain.Select(Certificados.Convertir).ToArray(), crlList, filter == null ? null : filter.Nombre);
        }

        public bool Acro6Layers
        {
            get { return apariencia.Acro6Layers; }
            set { apariencia.Acro6Layers = value; }
        }

        public SignatureRender Render
        {
            get { return (SignatureRender)(int)apariencia.Render; }
            set { apariencia.Render = (L.PdfSignatureAppearance.SignatureRender)(int)value; }
        }

        public string Reason
        {
            get { return apariencia.Reason; }
            set { apariencia.Reason = value; }
        }

        public string Location
        {
            get { return apariencia.Location; }
            set { apariencia.Location = value; }
        }

        public PdfDictionary CryptoDictionary
        {
            get { return apariencia.CryptoDictionary == null ? null : new PdfDictionary(apariencia.CryptoDictionary); }
            set { apariencia.CryptoDictionary = value == null ? null : value.Dic; }
        }

        public Font Layer2Font
        {
            get { return apariencia.Layer2Font == null ? null : new Font(apariencia.Layer2Font); }
            set { apariencia.Layer2Font = value == null ? null : value.font; }
        }

        public void PreClose(Hashtable exclusionSizes)
        {
            LGPL::System.util.NullValueDictionary<L.PdfName, int> exclusiones = new LGPL::System.util.NullValueDictionary<L.PdfName, int>();
            foreach (DictionaryEntry e in exclusionSizes)
                exclusiones[((PdfName)e.Key).Nombre] = (int)e.Value;
            apariencia.PreClose(exclusiones);
        }

        public Stream RangeStream
        {
            get { return apariencia.RangeStream; }
        }

        public void Close(PdfDictionary update)
        {
            apariencia.Close(update.Dic);
        }
    }

    public class PdfPKCS7
    {
        public class X509Name
        {
            private readonly L.PdfPkcs7.X509Name nombre;

            internal X509Name(L.PdfPkcs7.X509Name nombre)
            {
                this.nombre = nombre;
            }

            public string GetField(string name)
            {
                return nombre.GetField(name);
            }

            public override string ToString()
            {
                return nombre.ToString();
            }
        }

        public static X509Name GetSubjectFields(Org.BouncyCastle.X509.X509Certificate cert)
        {
            return new X509Name(L.PdfPkcs7.GetSubjectFields(Certificados.Convertir(cert)));
        }
    }

    public class RandomAccessFileOrArray
    {
        internal readonly L.RandomAccessFileOrArray archivo;

        public RandomAccessFileOrArray(byte[] arrayIn)
        {
            archivo = new L.RandomAccessFileOrArray(arrayIn);
        }

        public void Close()
        {
            archivo.Close();
        }
    }

    public class PRTokeniser
    {
        public const int TK_STRING = L.PrTokeniser.TK_STRING;

        private readonly L.PrTokeniser tokeniser;

        public PRTokeniser(RandomAccessFileOrArray file)
        {
            tokeniser = new L.PrTokeniser(file.archivo);
        }

        public bool NextToken()
        {
            return tokeniser.NextToken();
        }

        public int TokenType
        {
            get { return tokeniser.TokenType; }
        }

        public string StringValue
        {
            get { return tokeniser.StringValue; }
        }

        public void Close()
        {
            tokeniser.Close();
        }
    }
}
