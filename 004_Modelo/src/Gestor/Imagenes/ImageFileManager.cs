using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Modelo.Gestor.Imagenes
{
    public class ImageFileManager
    {
        /// <summary>
        /// Entries take the form "*.ext" and are separated by ';', so the list can also be split
        /// into a dialog filter.
        /// </summary>
        public static string supportedExtensions = "*.jpg;*.jpe;*.jfif;*.jpeg;*.png;*.gif;*.ico;*.bmp;*.dib;*.tif;*.tiff;*.exif;*.wmf;*.emf;";    // List of file extensions supported by the file manager

        static public List<ImageData> getImageFiles(FilesAdapter adapter)
        {
            // Keeps only files that have an extension and whose lowercase extension occurs in
            // supportedExtensions. The test is a substring search on that string.
            return FileFinder.FindFiles(adapter, file =>
            {
                // Get the current file's extension and determine whether it is supported
                if (System.IO.Path.GetExtension(file.RelativePath).ToLower() != "" && supportedExtensions.Contains(System.IO.Path.GetExtension(file.RelativePath).ToLower()))
                {
                    // This file's extension is supported
                    return true;
                }
                else return false;
            });
        }
    }
}
