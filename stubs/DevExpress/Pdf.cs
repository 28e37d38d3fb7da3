// Stand-in for DevExpress: DevExpress.Pdf (a processor that holds the PDF files it is given, reads their plain text and writes them back).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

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

        public void CreateEmptyDocument(string fileName, PdfCreationOptions options)
        {
            sources.Clear();
            using (var fs = File.Create(fileName))
                XtraPrinting.Native.SimplePdf.Write(fs, new string[0]);
        }

        public void CloseDocument() => sources.Clear();

        public void AppendDocument(string fileName) => sources.Add(File.ReadAllBytes(fileName));

        public string Text => string.Join("\n", sources.Select(TextOf));

        public void SaveDocument(string fileName) => SaveDocument(fileName, null);

        public void SaveDocument(string fileName, PdfSaveOptions options)
        {
            using (var fs = File.Create(fileName))
                SaveDocument(fs);
        }

        public void SaveDocument(Stream stream)
        {
            if (sources.Count == 1)
                stream.Write(sources[0], 0, sources[0].Length);
            else
                XtraPrinting.Native.SimplePdf.Write(stream, sources.Select(TextOf));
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
