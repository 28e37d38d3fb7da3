/*
 * Lists every file from the given adapter and keeps those the predicate accepts; a null predicate
 * yields an empty list, not all files.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace Modelo.Gestor.Imagenes
{
    public class FileFinder
    {
        public static List<ImageData> FindFiles(FilesAdapter adapter, Predicate<ImageData> Filter)
        {
            List<ImageData> ret = new List<ImageData>();
            List<ImageData> files = adapter.listFiles();
            foreach (ImageData i in files)
            {
                if (Filter != null && Filter(i)) ret.Add(i);
            }
            return ret;
        }

    }
}
