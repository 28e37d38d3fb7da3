/*
 * Its members cover opening a Word document and listing its CampoWord fields. They then replace
 * those fields with text, table rows or images, insert tables and images, merge files, and close
 * the document, with an optional HTML output path.
 */
using System.Collections.Generic;

namespace Modelo.PlantillasWord
{
    public interface IDocumentoWord
    {
        bool Abrir();
        void ReemplazarCampo(CampoWord campo, string valor);
        List<CampoWord> ObtenerCampos();
        void ReemplazarTabla(int itabla, List<CampoWord> listacampos, List<List<string>> valores);
        void ReemplazarImagen(CampoWord campo, string ruta_imagen);
        void ReemplazarImagen(CampoWord campo, System.Drawing.Image imagen);
        void Cerrar(bool html = false, string ruta = "");
        void MergeDocs(List<string> filePaths);
        void InsertarTabla(bool crearCabeceraTabla, bool esImagen);
        void InsertarImagen(System.Drawing.Image imagen);
        int NumeroDeCampos { get; }

    }
}
