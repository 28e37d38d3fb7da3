/*
 * Saves each file carried by an Outlook drag to the temp folder and records the mail's date. The
 * constructor wraps the data in OutlookDataObject. It takes names from FileGroupDescriptorW and
 * bytes from FileContents, and writes each name and stream at the same index to one temp file
 * whose path is added to FileNames. It then reads the UnicodeText format and keeps the first
 * tab-separated field that parses as a date, falling back to today.
 */
using Modelo.Conversores;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Controles.DragDrop
{
    public class DragDropOutlook
    {
        private DateTime fechaMail;
        public DateTime FechaCorreo { get => fechaMail; }
        public List<string> FileNames { get; } = new List<string>();

        public DragDropOutlook(IDataObject data)
        {
            var dataObject = new OutlookDataObject(data);
            CrearFicherosCorreo(dataObject);
           
            ObtenerFechaCorreo(dataObject);
        }


        private void CrearFicherosCorreo(OutlookDataObject dataObject)
        {
            // Create name for temporary eml filename
            string[] filenames = (string[])dataObject.GetData("FileGroupDescriptorW");
            MemoryStream[] filestreams = (MemoryStream[])dataObject.GetData("FileContents");
            
            // Names and streams are paired by index, so both arrays must have the same length and
            // order.
            for (int fileCount = 0; fileCount < filenames.Length; fileCount++)
            {
                //nombre de fichero a guardar
                string fullFilename = Path.Combine(Path.GetTempPath(), Path.GetFileName(filenames[fileCount]));

                //to avoid longer filenames, fullfilename is shortened to 150 chars
                if (fullFilename.Length > 150)
                    fullFilename = Ficheros.RecortarNombreFichero(fullFilename, 150);

                FileNames.Add(fullFilename);

                // An existing temp file with the same name is replaced. If two dropped items share
                // a name, only the last one's content remains, while FileNames lists the path
                // twice.
                if (File.Exists(fullFilename))
                    File.Delete(fullFilename);

                // put it all in a file
                MemoryStream filecontent = filestreams[fileCount];
                FileStream outputStream = File.Create(fullFilename);
                filecontent.WriteTo(outputStream);
                outputStream.Close();
                filecontent.Close();
            }
        }

        private void ObtenerFechaCorreo(OutlookDataObject dataObject)
        {
            DateTime? fecha = ObtenerFechaDesdeUnicodeText(dataObject);
            // DateTime.Today is midnight of the current date, not the current time.
            fechaMail = fecha ?? DateTime.Today;
        }

        private DateTime? ObtenerFechaDesdeUnicodeText(OutlookDataObject dataObject)
        {
            DateTime? fecha = null;
            // Any exception while reading or converting the text leaves fecha null, so the caller
            // uses today.
            try
            {
                var unicodeText = dataObject.GetData("UnicodeText");
                if (unicodeText != null)
                {
                    var texto = Convert.ToString(unicodeText);
                    var splittedTexto = texto.Split('\t');

                    if (splittedTexto.Length != 0)
                    {
                        DateTime fechaUnicode;
                        // The first field that DateTime.TryParse accepts under the current culture
                        // wins, and the remaining fields are ignored.
                        foreach (var elem in splittedTexto)
                            if (DateTime.TryParse(elem, out fechaUnicode))
                            {
                                fecha = fechaUnicode;
                                break;
                            }
                    }
                }
            }
            catch
            {
                //no success obtaining date from email
            }

            return fecha;
        }

    }
}
