/*
 * Reads the FileDrop path list from dropped data and sorts it. Every path goes to FileNames, the
 * paths naming an existing file go to Files, and the paths naming an existing directory go to
 * Folders.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Controles.DragDrop
{
    public class DragDropFicheros
    {
        public List<string> FileNames { get; set; } = new List<string>();

        public List<string> Files { get; set; } = new List<string>();

        public List<string> Folders { get; set; } = new List<string>();

        public DragDropFicheros(IDataObject data)
        {
            CrearListaFicheros(data);
        }

        private void CrearListaFicheros(IDataObject data)
        {
            // The data must carry the FileDrop format; without it the cast yields null and the
            // LINQ calls below throw ArgumentNullException.
            var files = (string[])data.GetData(DataFormats.FileDrop);
            
            // A path that exists as neither a file nor a directory appears only in FileNames.
            Files = files.Where(File.Exists).ToList();
            Folders = files.Where(Directory.Exists).ToList();
            FileNames = files.ToList();
        }
    }
}
