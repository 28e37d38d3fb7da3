using Microsoft.Office.Interop.Word;
using Modelo.PlantillasWord.Auxiliar;
using System;
using System.Data;
using System.Drawing;
using System.IO;

namespace Modelo.PlantillasWord
{
    public partial class DocumentoWordInterop
    {
        /// <summary>
        /// Rango vacío al final del documento, tras dos saltos de párrafo.
        /// </summary>
        private Range RangoFinalDocumento()
        {
            wordDoc.Content.InsertParagraphAfter();
            wordDoc.Content.InsertParagraphAfter();
            Range final = wordDoc.Content;
            object direccion = WdCollapseDirection.wdCollapseEnd;
            final.Collapse(ref direccion);
            return final;
        }

        /// <summary>
        /// Tabla al final del documento con una fila de cabecera más una por cada fila de datos; las de imágenes, sin bordes.
        /// </summary>
        private Table CrearTabla(DataTable datos, bool esImagen)
        {
            int numero_filas = datos.Rows.Count + 1;
            int numero_columnas = datos.Columns.Count;

            Table tabla = wordDoc.Tables.Add(RangoFinalDocumento(), numero_filas, numero_columnas);
            tabla.Borders.Enable = esImagen ? 0 : 1;
            return tabla;
        }

        public void InsertarImagen(Image imagen)
        {
            Range final = RangoFinalDocumento();
            string ruta = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".png");
            using (Image redimensionada = ImagenHelper.RedimensionarConImagen(imagen, 200, 0))
            {
                redimensionada.Save(ruta, System.Drawing.Imaging.ImageFormat.Png);
            }
            final.InlineShapes.AddPicture(ruta, false, true, final);
        }
    }
}
