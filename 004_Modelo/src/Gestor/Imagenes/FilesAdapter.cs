/*
 * Abstract base for a source of image attachments, bound to an instance name and company number
 * that every call passes along. Subclasses list their files, update or delete file metadata, and
 * choose the destination type and parameters used when attaching. addImage reads a file from disk
 * into memory, copies the ImageData fields into a docAttributos and hands both to
 * GestorDocumentos.adjuntarDocumento, returning the relative path that call gives back.
 * getAbsolutePath joins a configured base directory with a relative path. A static in-place
 * quicksort orders ImageData arrays by a named field using ImageData.Compare.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;

namespace Modelo.Gestor.Imagenes
{
    public abstract class FilesAdapter
    {
        protected string Instancia { get; set; }
        protected int NumEmpresa { get; set; }

        public FilesAdapter(string instancia, int numEmpresa)
        {
            Instancia = instancia;
            NumEmpresa = numEmpresa;
        }

        public abstract List<ImageData> listFiles();

        /// <summary>
        /// Asks ObtenerConfiguracion for the base directory of this instance and company for the
        /// given directory and route type, then joins the relative path onto it.
        /// </summary>
        protected virtual string getAbsolutePath(string relativePath, ObtenerConfiguracion.tipoDirectorio tipoDirectorio, propiedadesAdjun.ETipoRuta tipoRuta)
        {
            string origen = ObtenerConfiguracion.directorio(Instancia, NumEmpresa, tipoDirectorio, tipoRuta);
            return System.IO.Path.Combine(origen, relativePath);
        }

        /// <summary>
        /// Método para añadir una imagen al gestor
        /// </summary>
        /// <param name="info">Datos de la imagen, con la ruta absoluta desde la que cogeremos la imagen a añadir</param>
        /// <returns>Ruta relativa asignada a la imagen en el gestor</returns>
        public string addImage(ImageData info)
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            System.IO.FileStream fs = new System.IO.FileStream(info.AbsolutePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            // Files longer than int.MaxValue bytes make ToInt32 throw an OverflowException before
            // anything is read.
            int Largo = System.Convert.ToInt32(fs.Length);
            byte[] DatosImagen = new byte[Largo];
            fs.Read(DatosImagen, 0, Largo);
            fs.Close();
            stream.Write(DatosImagen, 0, Largo);
            // Write leaves the position at the end of the stream, so it is rewound here; otherwise
            // the overload would read zero bytes.
            stream.Position = 0;
            // For "C:\fotos\boca.jpg" this gives "boca" and ".jpg"; the extension keeps its
            // leading dot.
            string filename = System.IO.Path.GetFileNameWithoutExtension(info.AbsolutePath);
            string ext = System.IO.Path.GetExtension(info.AbsolutePath);
            return addImage(info, stream, filename, ext);
        }

        public string addImage(ImageData info, System.IO.Stream stream, string filename, string ext)
        {
            Dictionary<string, object> parametros = new Dictionary<string, object>();
            // The subclass replaces the dictionary built above through the out parameter; an empty
            // type string means it declines the image, so nothing is attached and "" is returned.
            string type = getType(out parametros, info);
            if (type == "") return "";

            docAttributos attributes = new docAttributos();
            attributes.nombrefichero = filename;
            attributes.extension = ext;
            attributes.titulo = info.Title;
            attributes.titulo2 = info.Title2;
            attributes.titulo3 = info.Title3;
            attributes.titulo4 = info.Title4;
            attributes.campo1 = info.Category1;
            attributes.campo2 = info.Category2;
            attributes.campo3 = info.Category3;
            attributes.campo4 = info.Category4;
            attributes.fase = info.Fase;
            attributes.tipodocumento = info.DocType;
            attributes.fecha = info.Date;
            attributes.clasificacion = info.Clasification;
            attributes.principal = info.principal;
            return GestorDocumentos.adjuntarDocumento(Instancia, NumEmpresa, type, parametros, stream, attributes,false,null);
        }
               

        protected abstract string getType(out Dictionary<string, object> paramenters, ImageData info);

        public abstract void updateImageInfo(ImageData image);
        public abstract void deleteImageInfo(ImageData image);

        /// <summary>
        /// Partitions numbers[left..right) around numbers[left], treating right as exclusive:
        /// smaller or equal elements end on the left, greater ones on the right, and the pivot
        /// lands at the returned index minus one.
        /// </summary>
        private static int Partition(ImageData[] numbers, int left, int right, string field)
        {
            var pivot = numbers[left];
            var leftBound = left;
            left++;
            right--;

            while (true)
            {
                while (left <= right && numbers[left].Compare(pivot, field) <= 0) left++;
                while (left <= right && numbers[right].Compare(pivot, field) > 0) right--;

                if (left > right)
                {
                    numbers[leftBound] = numbers[left - 1];
                    numbers[left - 1] = pivot;
                    return left;
                }
                var data = numbers[left];
                numbers[left] = numbers[right];
                numbers[right] = data;
            }
        }


        /// <summary>
        /// Sorts arr[left..right) ascending by field, so pass the array length as right to sort it
        /// all. Example [3,1,2] with 0 and 3: the first partition gives [2,1,3] and returns 3, and
        /// sorting [0,2) then gives [1,2,3].
        /// </summary>
        public static void QuickSort(ImageData[] arr, int left, int right, string field)
        {
            if (left < right)
            {
                var pivot = Partition(arr, left, right, field);

                QuickSort(arr, left, pivot - 1, field);
                QuickSort(arr, pivot, right, field);
            }
        }
    }
}
