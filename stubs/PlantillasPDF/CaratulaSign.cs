// Stand-in for PlantillasPDF.CaratulaSign (the signature cover sheet of a PDF template), its
// fields, OrigenesDatos.OrigenDatosDictionary and FuncionesPDF.InsertarImagenEnPDF. The cover
// sheet places the image fields on their page with their top left corner at X, Y (PDF units);
// the data fields are kept only in the template's data sources.
extern alias LGPL;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PlantillasPDF.OrigenesDatos;
using L = LGPL::iTextSharp.text.pdf;

namespace PlantillasPDF
{
    public class CampoCaratulaSign
    {
        public CampoCaratulaSign(string nombre, string origenDatos)
        {
            Nombre = nombre;
            OrigenDatos = origenDatos;
            Visible = true;
        }

        public string Nombre { get; private set; }
        public string OrigenDatos { get; private set; }
        public bool Visible { get; set; }
        public bool CalcularPosicion { get; set; }
        public bool imagen { get; set; }
        public float X { get; set; }
        public float Y { get; set; }
        public float Ancho { get; set; }
        public float Alto { get; set; }
        public int Pagina { get; set; }
    }

    public class CaratulaSign
    {
        internal CaratulaSign(PlantillaPDF plantilla)
        {
            Plantilla = plantilla;
            Campos = new List<CampoCaratulaSign>();
        }

        internal PlantillaPDF Plantilla { get; private set; }
        public List<CampoCaratulaSign> Campos { get; private set; }

        public CampoCaratulaSign CrearCampo(string nombre, string origenDatos)
        {
            var campo = new CampoCaratulaSign(nombre, origenDatos);
            Campos.Add(campo);
            return campo;
        }
    }

    public partial class PlantillaPDF
    {
        public CaratulaSign CrearCaratula()
        {
            return new CaratulaSign(this);
        }

        /// <summary>
        /// Writes the document with the cover sheet's image fields next to it ("nombre_sufijo.pdf")
        /// and returns that path.
        /// </summary>
        public string AgregarCaratulaSign(string rutaFichero, string sufijo, CaratulaSign caratula)
        {
            string rutaDestino = Path.Combine(Path.GetDirectoryName(rutaFichero), Path.GetFileNameWithoutExtension(rutaFichero) + "_" + sufijo + Path.GetExtension(rutaFichero));
            byte[] original = File.ReadAllBytes(rutaFichero);
            L.PdfReader lector = new L.PdfReader(original);
            using (MemoryStream ms = new MemoryStream())
            {
                L.PdfStamper estampador = new L.PdfStamper(lector, ms);
                foreach (var campo in caratula.Campos.Where(c => c.imagen && c.Visible))
                {
                    IOrigenDatos datos;
                    if (!OrigenesDatos.TryGetValue(campo.OrigenDatos, out datos)) continue;
                    object valor = datos.Valores.FirstOrDefault(v => v.Key == campo.Nombre).Value;
                    if (valor == null) continue;
                    int pagina = Math.Max(1, Math.Min(campo.Pagina, lector.NumberOfPages));
                    var img = LGPL::iTextSharp.text.Image.GetInstance(Convert.FromBase64String(Convert.ToString(valor)));
                    img.ScaleAbsolute(campo.Ancho, campo.Alto);
                    img.SetAbsolutePosition(campo.X, campo.Y - campo.Alto);
                    estampador.GetOverContent(pagina).AddImage(img);
                }
                estampador.Close();
                lector.Close();
                File.WriteAllBytes(rutaDestino, ms.ToArray());
            }
            return rutaDestino;
        }
    }

    public static class FuncionesPDF
    {
        /// <summary>
        /// Stamps the image on the page (counted from 0) with its lower left corner at x, y in PDF
        /// units, rewriting the file in place. The signature data is not embedded.
        /// </summary>
        public static void InsertarImagenEnPDF(string rutaFichero, string rutaImagen, int pagina, float x, float y, string datosFirma)
        {
            byte[] original = File.ReadAllBytes(rutaFichero);
            L.PdfReader lector = new L.PdfReader(original);
            using (MemoryStream ms = new MemoryStream())
            {
                L.PdfStamper estampador = new L.PdfStamper(lector, ms);
                var img = LGPL::iTextSharp.text.Image.GetInstance(File.ReadAllBytes(rutaImagen));
                img.SetAbsolutePosition(x, y);
                estampador.GetOverContent(Math.Max(1, Math.Min(pagina + 1, lector.NumberOfPages))).AddImage(img);
                estampador.Close();
                lector.Close();
                File.WriteAllBytes(rutaFichero, ms.ToArray());
            }
        }
    }
}

namespace PlantillasPDF.OrigenesDatos
{
    public class OrigenDatosDictionary : IOrigenDatos
    {
        private readonly Dictionary<string, object> datos;

        public OrigenDatosDictionary(Dictionary<string, object> datos)
        {
            this.datos = datos;
        }

        public IEnumerable<KeyValuePair<string, object>> Valores
        {
            get { return datos; }
        }
    }
}
