/*
 * Creates an empty temporary file with the given extension. It creates a .tmp file and then
 * renames it to the new extension, and File.Move throws if a file with that name already exists.
 */
using System.IO;

namespace Modelo.Auxiliar.Extensiones
{
    // http://stackoverflow.com/questions/2646484/get-temporary-filename-with-custom-extension-in-c-sharp
    public static class PathExt
    {
        public static string GetTempFileName(string extension)
        {
            string tempFile =  Path.GetTempFileName();
            string fullPath = Path.ChangeExtension(tempFile, extension);
            File.Move(tempFile, fullPath);
            return fullPath;
        }
    }
}
