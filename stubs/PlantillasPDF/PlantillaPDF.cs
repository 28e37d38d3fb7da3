// Stand-in for PlantillasPDF.PlantillaPDF, PaginasEncabezadoPDF and PlantillasPDF.OrigenesDatos
// (IOrigenDatos, FactoriaOrigenDatosPDF): a PDF document to which a header with the values of its
// "default" data source is added, one line at the top of the chosen pages.
extern alias LGPL;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PlantillasPDF.OrigenesDatos;
using L = LGPL::iTextSharp.text.pdf;

namespace PlantillasPDF
{
    public enum PaginasEncabezadoPDF
    {
        Primera = 0,
        Todas = 1
    }

    public partial class PlantillaPDF
    {
        private readonly string rutaDocumento;
        private PaginasEncabezadoPDF? paginasEncabezado;

        public PlantillaPDF(string rutaDocumento)
        {
            this.rutaDocumento = rutaDocumento;
            OrigenesDatos = new Dictionary<string, IOrigenDatos>();
        }

        public Dictionary<string, IOrigenDatos> OrigenesDatos { get; private set; }

        public void CrearEncabezado(PaginasEncabezadoPDF paginas, bool nuevoModelo)
        {
            paginasEncabezado = paginas;
        }

        public void GenerarDocumento(string rutaDestino)
        {
            byte[] original = File.ReadAllBytes(rutaDocumento);
            IOrigenDatos datos;
            if (paginasEncabezado == null || !OrigenesDatos.TryGetValue("default", out datos))
            {
                File.WriteAllBytes(rutaDestino, original);
                return;
            }

            string texto = string.Join(" ", datos.Valores.Select(x => Convert.ToString(x.Value)).Where(x => !string.IsNullOrWhiteSpace(x)));
            L.PdfReader lector = new L.PdfReader(original);
            using (MemoryStream ms = new MemoryStream())
            {
                L.PdfStamper estampador = new L.PdfStamper(lector, ms);
                L.BaseFont fuente = L.BaseFont.CreateFont(L.BaseFont.HELVETICA, L.BaseFont.WINANSI, L.BaseFont.NOT_EMBEDDED);
                int ultima = paginasEncabezado == PaginasEncabezadoPDF.Todas ? lector.NumberOfPages : Math.Min(1, lector.NumberOfPages);
                for (int pagina = 1; pagina <= ultima; pagina++)
                {
                    LGPL::iTextSharp.text.Rectangle tamaño = lector.GetPageSizeWithRotation(pagina);
                    L.PdfContentByte contenido = estampador.GetOverContent(pagina);
                    contenido.BeginText();
                    contenido.SetFontAndSize(fuente, 8);
                    contenido.ShowTextAligned(L.PdfContentByte.ALIGN_LEFT, texto, 20, tamaño.Height - 14, 0);
                    contenido.EndText();
                }
                estampador.Close();
                lector.Close();
                File.WriteAllBytes(rutaDestino, ms.ToArray());
            }
        }
    }
}

namespace PlantillasPDF.OrigenesDatos
{
    public interface IOrigenDatos
    {
        IEnumerable<KeyValuePair<string, object>> Valores { get; }
    }

    public static class FactoriaOrigenDatosPDF
    {
        private class OrigenDiccionario : IOrigenDatos
        {
            private readonly List<KeyValuePair<string, object>> valores;

            public OrigenDiccionario(Dictionary<string, object> datos)
            {
                valores = datos.ToList();
            }

            public IEnumerable<KeyValuePair<string, object>> Valores
            {
                get { return valores; }
            }
        }

        public static IOrigenDatos FromDict(Dictionary<string, object> datos)
        {
            return new OrigenDiccionario(datos);
        }
    }
}
