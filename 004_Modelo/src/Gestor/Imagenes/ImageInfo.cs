using Microsoft.VisualBasic.FileIO;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Modelo.Gestor.Imagenes
{
    /// <summary>
    /// Static helpers for image files: shell properties dialog, format conversion, type names,
    /// size, dimensions, resolution, file dates, rename and delete, and the capture date.
    /// </summary>
    public class ImageInfo
    {
        /// <summary>
        /// Used with a count of 2 so that only the first two colons of the stored date text are
        /// replaced.
        /// </summary>
        static Regex r = new Regex(":");

        /// <summary>
        /// Sequential layout keeps the fields in the order shell32 expects. Reordering or removing
        /// a field breaks the call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct SHELLEXECUTEINFO
        {
            public int cbSize;
            public int fMask;
            public IntPtr hwnd;
            public string lpVerb;
            public string lpFile;
            public string lpParameters;
            public string lpDirectory;
            public int nShow;
            public IntPtr hInstApp;
            public IntPtr lpIDList;
            public string lpClass;
            public IntPtr hkeyClass;
            public int dwHotKey;
            public IntPtr hIcon;
            public IntPtr hProcess;
        }

        [DllImport("shell32.dll", EntryPoint = "ShellExecuteEx")]
        private static extern int ShellExecute(ref SHELLEXECUTEINFO s);
        public static void DisplayFileProperties(string fileName, IntPtr hwnd)
        {
            // Create execution information
            SHELLEXECUTEINFO s = new SHELLEXECUTEINFO();
            // The shell checks cbSize against the marshalled size of the structure, so it must be
            // set before the call.
            s.cbSize = System.Runtime.InteropServices.Marshal.SizeOf(s);
            s.lpFile = fileName;
            s.nShow = 5;  // SW_SHOW;
            s.fMask = 0x0000000C; // SEE_MASK_INVOKEIDLIST
            // The "properties" verb is served through the item's ID list, which is why the mask
            // flag above is set.
            s.lpVerb = "properties";
            s.hwnd = hwnd;

            // Fire the dialog
            ShellExecute(ref s);
        }

        /// <summary>
        /// Converts an image into another image type.
        /// </summary>
        /// <param name="pic">The image to save.</param>
        /// <param name="filename">The current file name of the image.</param>
        public static void ConvertImage(Image pic, string filename)
        {
            // The filter order fixes the FilterIndex values used in both switches below.
            // FilterIndex is 1-based.
            SaveFileDialog fd = new SaveFileDialog();
            fd.Filter = "BMP|*.BMP|EMF|*.EMF|EXIF|*.EXIF|GIF|*.GIF|ICO|*.ICO|JPG|*.JPG|PNG|*.PNG|TIFF|*.TIFF|WMF|*.WMF";
            fd.FileName = System.IO.Path.GetFileNameWithoutExtension(filename);
            // GetExtension returns "" for a name without extension, and Substring(1) then throws.
            string ext = System.IO.Path.GetExtension(filename).Substring(1);
            // Extensions not listed here, such as "jpeg" or "tif", keep the dialog's default
            // FilterIndex of 1.
            switch (ext.ToLower())
            {
                case "bmp":
                    fd.FilterIndex = 1; break;
                case "emf":
                    fd.FilterIndex = 2; break;
                case "exif":
                    fd.FilterIndex = 3; break;
                case "gif":
                    fd.FilterIndex = 4; break;
                case "ico":
                    fd.FilterIndex = 5; break;
                case "jpg":
                    fd.FilterIndex = 6; break;
                case "png":
                    fd.FilterIndex = 7; break;
                case "tiff":
                    fd.FilterIndex = 8; break;
                case "wmf":
                    fd.FilterIndex = 9; break;
            }
            if (fd.ShowDialog() == DialogResult.OK)
            {
                // The saved format follows the chosen filter index, not the extension typed in the
                // file name.
                switch (fd.FilterIndex)
                {
                    case 1:// bmp
                        pic.Save(fd.FileName, ImageFormat.Bmp);
                        break;
                    case 2:// emf
                        pic.Save(fd.FileName, ImageFormat.Emf);
                        break;
                    case 3:// exif
                        pic.Save(fd.FileName, ImageFormat.Exif);
                        break;
                    case 4:// gif
                        pic.Save(fd.FileName, ImageFormat.Gif);
                        break;
                    case 5:// ico
                        pic.Save(fd.FileName, ImageFormat.Icon);
                        break;
                    case 6:// jpg
                        pic.Save(fd.FileName, ImageFormat.Jpeg);
                        break;
                    case 7:// png
                        pic.Save(fd.FileName, ImageFormat.Png);
                        break;
                    case 8:// tiff
                        pic.Save(fd.FileName, ImageFormat.Tiff);
                        break;
                    case 9:// wmf
                        pic.Save(fd.FileName, ImageFormat.Wmf);
                        break;
                }
            }
        }

        /// <summary>
        /// Gets the file type of a file based on its extension. 
        /// </summary>
        /// <param name="filename">Gets the file type of a file based on its extension.</param>
        public static string GetImageFileType(string filename)
        {
            // Spanish label used in the open-file filter. Input such as "*.jpg" still works
            // because GetExtension returns ".jpg". An unknown extension gives "Imágenes " plus the
            // extension in upper case, e.g. ".xyz" becomes "Imágenes XYZ".
            string extlow = System.IO.Path.GetExtension(filename).Replace(".", "").ToLower();
            switch (extlow)
            {
                case "bmp":
                    return "Imágenes Bitmap";
                case "dib":
                    return "Imágenes DIB";
                case "jpg":
                    return "Imágenes JPG";
                case "jpeg":
                    return "Imágenes JPEG";
                case "jfif":
                    return "Imágenes JFIF";
                case "jpe":
                    return "Imágenes JPE";
                case "png":
                    return "Imágenes PNG";
                case "gif":
                    return "Imágenes GIF";
                case "ico":
                    return "Imágenes ICO";
                case "emf":
                    return "Imágenes EMF";
                case "exif":
                    return "Imágenes EXIF";
                case "wmf":
                    return "Windows Metafile";
                case "tif":
                    return "Imágenes TIF";
                case "tiff":
                    return "Imágenes TIFF";
                default:
                    return "Imágenes " + extlow.ToUpper();
            }
        }

        /// <summary>
        /// Gets the file filter built from a list of extensions.
        /// </summary>
        /// <param name="filter">The extensions, separated by ';'.</param>
        public static string GetImageFilter(string filter)
        {
            string[] filters = filter.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            string resultado = "";
            foreach (string fil in filters)
            {
                string desc = GetImageFileType(fil);
                resultado += (resultado != "" ? "|" : "") + desc + "|" + fil;
            }
            return resultado + "|Todos|*.*";
        }

        /// <summary>
        /// Gets the file type of a specified file extension in string format.
        /// </summary>
        /// <param name="extension">The file extension for which to retrieve the type information.</param>
        /// <param name="extensionOnly">Specifies whether the file is to be treated by its extension instead of attributes.</param>
        public static string GetImageFileType(string @extension, bool extensionOnly)
        {
            // FILE EXTENSIONS //
            string extlow = @extension.Replace(".", "").ToLower();
            // Replace removes every dot, not only the leading one. Unknown extensions give the
            // upper-case extension plus " File".
            switch (extlow)
            {
                case "bmp":
                    return "Bitmap Image File";
                case "dib":
                    return "Device Independent Bitmap File";
                case "jpg":
                    return "JPEG Image File";
                case "jpeg":
                    return "Joint Photographic Experts Group";
                case "jfif":
                    return "JPEG File Interchange Format";
                case "jpe":
                    return "JPEG Image File";
                case "png":
                    return "Portable Network Graphics";
                case "gif":
                    return "Graphics Interchange Format File";
                case "ico":
                    return "Icon File";
                case "emf":
                    return "Enhanced Windows Metafile";
                case "exif":
                    return "Exchangeable Image Information File";
                case "wmf":
                    return "Windows Metafile";
                case "tif":
                    return "Tagged Image File";
                case "tiff":
                    return "Tagged Image File Format";
                default:
                    return extlow.ToUpper() + " File";
            }
        }

        /// <summary>
        /// Gets the file size in KB of a file.
        /// </summary>
        /// <param name="filename">The filename to target.</param>
        public static decimal? GetFileSize(string filename)
        {
            try
            {
                FileInfo fi = new FileInfo(filename);
                // Size is bytes / 1024 rounded to two decimals, e.g. 1536 bytes gives 1.5. Any
                // failure, such as a missing file or a bad path, yields null.
                return Convert.ToDecimal(Math.Round(((fi.Length * 1.0) / 1024), 2));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the file size in a string formatted for KB or MB.
        /// </summary>
        /// <param name="Size">Formats the specified size and returns a string in KB/MB.</param>
        public static string GetFileSizeDescription(decimal? Size)
        {
            const int kbPorMb = 1024;
            try
            {
                // null gives a single space rather than an empty string.
                if (Size == null) return " ";
                // Size is taken as KB. At 1024 or more it is divided by 1024 and rounded to two
                // decimals, e.g. 1536 gives "1.5 MB". The decimal separator follows the current
                // culture.
                if (Size < kbPorMb)
                {
                    return System.Convert.ToString(Size) + " KB";
                }
                else
                {
                    return System.Convert.ToString(Math.Round((decimal)(Size / kbPorMb), 2)) + " MB";
                }
            }
            catch
            {
                return " ";
            }
        }

        /// <summary>
        /// Gets the width and height dimensions of a file.
        /// </summary>
        /// <param name="filename">The filename to target.</param>
        public static int[] GetWxHSize(string filename)
        {
            try
            {
                int[] resultado = new int[2]; ;
                // Icons are read through Icon, everything else through Image.FromFile. Any failure
                // returns null, which GetWxHSizeDescription turns into "".
                if (System.IO.Path.GetExtension(filename).ToLower() != ".ico")
                {
                    using (Image myImage = Image.FromFile(filename))
                    {
                        resultado[0] = myImage.Width;
                        resultado[1] = myImage.Height;
                    }
                }
                else
                {
                    Icon icono = new Icon(filename);
                    resultado[0] = icono.Width;
                    resultado[1] = icono.Height;
                }
                return resultado;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the width and height dimensions as a string.
        /// </summary>
        /// <param name="dimensions">The width and height to format.</param>
        public static string GetWxHSizeDescription(int[] dimensions)
        {
            // A non-null array must hold at least two entries, width then height.
            if (dimensions != null)
                return System.Convert.ToString(dimensions[0]) + " x " + System.Convert.ToString(dimensions[1]);
            else return "";
        }

        /// <summary>
        /// Gets the horizontal resolutions of a file.
        /// </summary>
        /// <param name="filename">The filename to target.</param>
        public static double GetHorizontalResolution(string filename)
        {
            try
            {
                Image myImage;
                // Resolution is rounded to two decimals. Any failure returns 0, so 0 stands for
                // unreadable.
                if (System.IO.Path.GetExtension(filename).ToLower() != ".ico")
                {
                    using (myImage = Image.FromFile(filename))
                        return Math.Round(myImage.HorizontalResolution, 2);
                }
                else
                {
                    Icon icono = new Icon(filename);
                    return Math.Round(icono.ToBitmap().HorizontalResolution, 2);
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets the vertical resolutions of a file.
        /// </summary>
        public static double GetVerticalResolution(string filename)
        {
            try
            {
                Image myImage;
                // Same path split and 0-on-failure rule as GetHorizontalResolution.
                if (System.IO.Path.GetExtension(filename).ToLower() != ".ico")
                {
                    using (myImage = Image.FromFile(filename))
                        return Math.Round(myImage.VerticalResolution, 2);
                }
                else
                {
                    Icon icono = new Icon(filename);
                    return Math.Round(icono.ToBitmap().VerticalResolution, 2);
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets the create date and time of a file.
        /// </summary>
        /// <param name="filename">Gets the create date and time of a file.</param>
        public static DateTime GetCreateTime(string filename)
        {
            // Unlike the size and resolution helpers, these date helpers have no catch, so
            // exceptions from FileInfo reach the caller.
            FileInfo fi = new FileInfo(filename);
            return fi.CreationTime;
        }

        /// <summary>
        /// Gets the last access date and time of a file.
        /// </summary>
        /// <param name="filename">Gets the last access date and time of a file.</param>
        public static DateTime GetLastAccess(string filename)
        {
            FileInfo fi = new FileInfo(filename);
            return fi.LastAccessTime;
        }

        /// <summary>
        /// Gets the last write date and time of a file.
        /// </summary>
        /// <param name="filename">Gets the last write date and time of a file.</param>
        public static DateTime GetWriteTime(string filename)
        {
            FileInfo fi = new FileInfo(filename);
            return fi.LastWriteTime;
        }

        /// <summary>
        /// Renames a file with a new filename.
        /// </summary>
        /// <param name="oldFileName">The current file name of the file selected.</param>
        /// <param name="newFileName">The new file name.</param>
        public static void RenameFile(string oldFileName, string newFileName)
        {
            // File.Move throws if newFileName already exists or oldFileName is missing.
            File.Move(oldFileName, newFileName);
        }

        /// <summary>
        /// Deletes the approriate file based on the parameter(s) passed.
        /// </summary>
        /// <param name="fileName">The full path of the file to be deleted.</param>
        public static void DeleteFile(string fileName)
        {
            // Default will delete the file.
            FileSystem.DeleteFile(fileName, UIOption.OnlyErrorDialogs, RecycleOption.DeletePermanently);
        }
        /// <summary>
        /// Sends the file to the Recycle Bin only when isMoveToRecycleBin is true. Otherwise the
        /// file is deleted permanently.
        /// </summary>
        public static void DeleteFile(string fileName, bool isMoveToRecycleBin)
        {
            if (isMoveToRecycleBin)
            {
                FileSystem.DeleteFile(fileName, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
            }
            else
            {
                // Default will delete the file.
                DeleteFile(fileName);
            }
        }

        /// <summary>
        /// Gets the date a photo was taken from the photo.
        /// </summary>
        /// <param name="path">The complete path of the photo to get the date and time the
        /// photo was taken from.</param>
        /// <returns>Date</returns>
        public static DateTime? GetDateTakenFromImage(string path)
        {
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    // validateImageData false avoids decoding the whole image, since only a
                    // property item is read.
                    using (System.Drawing.Image myImage = System.Drawing.Image.FromStream(fs, false, false))
                    {
                        var propItem = myImage.GetPropertyItem(36867);
                        // Turns text of the form "YYYY:MM:DD hh:mm:ss" into "YYYY-MM-DD hh:mm:ss"
                        // so DateTime.Parse, which uses the current culture, can read it. A
                        // missing property or unparseable text ends in the catch and returns null.
                        string dateTaken = r.Replace(System.Text.Encoding.UTF8.GetString(propItem.Value), "-", 2);
                        return DateTime.Parse(dateTaken);
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
