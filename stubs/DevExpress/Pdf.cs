// Stand-in for DevExpress: DevExpress.Pdf (a processor that holds the PDF files it is given, reads their plain text and writes them back;
// documents appended to one another are written as one document holding all their pages, and a document saved with encryption
// options is written encrypted with their passwords, algorithm and permissions, both handed on to PDFsharp).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using PdfSharp.Pdf.IO;

namespace DevExpress.Pdf
{
    public enum PdfCompatibility { Pdf, PdfA1b, PdfA2b, PdfA3b }
    public enum PdfEncryptionAlgorithm { RC4, AES128, AES256 }
    public enum PdfDocumentPrintingPermissions { NotAllowed, LowQuality, Allowed }
    public enum PdfDocumentModificationPermissions { NotAllowed, DocumentAssembling, Allowed }
    public enum PdfDocumentInteractivityPermissions { NotAllowed, Allowed }

    public class PdfPrinterSettings { }

    public class PdfCreationOptions
    {
        public PdfCompatibility Compatibility { get; set; }
    }

    public class PdfEncryptionOptions
    {
        public PdfDocumentPrintingPermissions PrintingPermissions { get; set; }
        public PdfDocumentModificationPermissions ModificationPermissions { get; set; }
        public PdfDocumentInteractivityPermissions InteractivityPermissions { get; set; }
        public string OwnerPasswordString { get; set; }
        public string UserPasswordString { get; set; }
        public PdfEncryptionAlgorithm Algorithm { get; set; }
    }

    public class PdfSaveOptions
    {
        public PdfEncryptionOptions EncryptionOptions { get; set; }
    }

    public class PdfDocumentProcessor : IDisposable
    {
        private readonly List<byte[]> sources = new List<byte[]>();

        public void LoadDocument(string fileName)
        {
            sources.Clear();
            sources.Add(File.ReadAllBytes(fileName));
        }

        public void LoadDocument(Stream stream)
        {
            sources.Clear();
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            sources.Add(ms.ToArray());
        }

        public void CreateEmptyDocument() => sources.Clear();

        /// <summary>
        /// The options are ignored, and the file gets only a document with no pages. Unlike
        /// DevExpress, later appends reach that file only through SaveDocument, because
        /// CloseDocument and Dispose write nothing here.
        /// </summary>
        public void CreateEmptyDocument(string fileName, PdfCreationOptions options)
        {
            sources.Clear();
            // An empty document has no pages, so appending it adds none.
            File.WriteAllBytes(fileName, DocumentoSinPaginas());
        }

        public void CloseDocument() => sources.Clear();

        public void AppendDocument(string fileName) => sources.Add(File.ReadAllBytes(fileName));

        /// <summary>
        /// Only text shown with Tj in uncompressed content is found, with T* read as a line break;
        /// DevExpress also extracts text from compressed streams and other text operators.
        /// </summary>
        public string Text => string.Join("\n", sources.Select(TextOf));

        public void SaveDocument(string fileName) => SaveDocument(fileName, null);

        public void SaveDocument(string fileName, PdfSaveOptions options)
        {
            using (var fs = File.Create(fileName))
                SaveDocument(fs, options?.EncryptionOptions);
        }

        public void SaveDocument(Stream stream) => SaveDocument(stream, null);

        private void SaveDocument(Stream stream, PdfEncryptionOptions cifrado)
        {
            if (sources.Count == 1 && cifrado == null)
                stream.Write(sources[0], 0, sources[0].Length);
            else
            {
                // One document is written as it is (encrypted); several, the pages of each in turn, as AppendDocument appends them.
                using (var documento = sources.Count == 1 ? PdfReader.Open(new MemoryStream(sources[0]), PdfDocumentOpenMode.Modify) : new PdfSharp.Pdf.PdfDocument())
                {
                    if (sources.Count != 1)
                        foreach (byte[] pdf in sources)
                            using (var origen = PdfReader.Open(new MemoryStream(pdf), PdfDocumentOpenMode.Import))
                                foreach (PdfSharp.Pdf.PdfPage pagina in origen.Pages)
                                    documento.AddPage(pagina);
                    if (cifrado != null)
                        Cifrar(documento, cifrado);
                    documento.Save(stream, false);
                }
            }
        }

        /// <summary>The passwords, algorithm and permissions of the options, as PDFsharp's standard security handler writes them.</summary>
        private static void Cifrar(PdfSharp.Pdf.PdfDocument documento, PdfEncryptionOptions cifrado)
        {
            var seguridad = documento.SecuritySettings;
            seguridad.UserPassword = cifrado.UserPasswordString;
            seguridad.OwnerPassword = cifrado.OwnerPasswordString;
            if (cifrado.Algorithm == PdfEncryptionAlgorithm.RC4)
                documento.SecurityHandler.SetEncryptionToV2With128Bits();
            else if (cifrado.Algorithm == PdfEncryptionAlgorithm.AES128)
                documento.SecurityHandler.SetEncryptionToV4UsingAES();
            else
                documento.SecurityHandler.SetEncryptionToV5();
            seguridad.PermitPrint = cifrado.PrintingPermissions != PdfDocumentPrintingPermissions.NotAllowed;
            seguridad.PermitFullQualityPrint = cifrado.PrintingPermissions == PdfDocumentPrintingPermissions.Allowed;
            seguridad.PermitAssembleDocument = cifrado.ModificationPermissions != PdfDocumentModificationPermissions.NotAllowed;
            seguridad.PermitModifyDocument = cifrado.ModificationPermissions == PdfDocumentModificationPermissions.Allowed;
            seguridad.PermitAnnotations = seguridad.PermitFormsFill = cifrado.InteractivityPermissions == PdfDocumentInteractivityPermissions.Allowed;
        }

        private static byte[] DocumentoSinPaginas()
        {
            var pdf = new StringBuilder("%PDF-1.4\n");
            var posiciones = new List<int> { pdf.Length };
            pdf.Append("1 0 obj\n<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");
            posiciones.Add(pdf.Length);
            pdf.Append("2 0 obj\n<< /Type /Pages /Kids [] /Count 0 >>\nendobj\n");
            int xref = pdf.Length;
            pdf.Append("xref\n0 3\n0000000000 65535 f \n");
            foreach (int posicion in posiciones)
                pdf.Append(posicion.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size 3 /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        private static string TextOf(byte[] pdf)
        {
            string s = Encoding.GetEncoding(1252).GetString(pdf);
            var sb = new StringBuilder();
            foreach (Match m in Regex.Matches(s, @"\((?<t>(?:\\.|[^\\)])*)\)\s*Tj|(?<nl>T\*)"))
            {
                if (m.Groups["nl"].Success) sb.Append('\n');
                else sb.Append(Regex.Replace(m.Groups["t"].Value, @"\\(.)", "$1"));
            }
            return sb.ToString().TrimEnd('\n');
        }

        public void Dispose() { }
    }
}
