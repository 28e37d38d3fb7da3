/*
 * Manages one shared, filterable and sortable list of document images for a client, a file
 * (expediente) or a generic context. GetInstancia hands out the single instance and sets its
 * context, and the first read of ImagesList loads every image through the adapter chosen from that
 * context. fullImageList holds everything that was loaded; FilterImages, CurrentGroup and
 * SortField rebuild or reorder the visible imageList from it, then raise ImagesListChanged and
 * reset the selection. An index into the visible list tracks the current image for navigation,
 * deletion, printing and mailing, and SelectedImageChanged reports selection changes.
 */
using Comun.Auxiliar;
using Controles.Images.Auxiliar;
using Modelo.Entidades;
using Modelo.Gestor.Imagenes;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Comun.GestorImagenes.DataLayer
{
    public class FileManager
    {
        /// <summary>
        /// The single shared instance; GetInstancia creates it on the first call and reuses it
        /// afterwards.
        /// </summary>
        private static FileManager manager;

        /// <summary>
        /// Raw records from the last loadImages call; search reads only this list, and AddImage
        /// does not refresh it.
        /// </summary>
        private List<ImageData> filesList;
        /// <summary>
        /// Every loaded image, before filtering; filterImages always rebuilds the visible list from
        /// this one.
        /// </summary>
        private List<ImageFile> fullImageList;
        private List<ImageFile> imageList;

        private string currentGroup;

        private string textField;
        private string filterValue;

        private string dateField;
        private DateTime? startDate;
        private DateTime? endDate;

        private string sortField;

        private Operador operador;
        private string instancia;
        private int numEmpresa;
        /// <summary>
        /// Position in the visible list, or -1 when nothing is selected.
        /// </summary>
        private int index = -1;

        /// <summary>
        /// Set after the first load; GetInstancia does not clear it, so a change of context does
        /// not reload images until loadImages is called.
        /// </summary>
        private bool initialized = false;

        private int icodcli = 0;
        private int inumexp = 0;
        private int iyear = 0;

        public event ImageEventHandler ImageDeleted;
        public event EventHandler ImagesListChanged;
        public event EventHandler SelectedImageChanged;

        public int ICodCli
        {
            get => icodcli;

            set
            {
                icodcli = value;
            }
        }
        public int INumExp
        {
            get => inumexp;

            set
            {
                inumexp = value;
            }
        }
        public int IYear
        {
            get => iyear;

            set
            {
                iyear = value;
            }
        }
        /// <summary>
        /// A client code above zero takes priority over a file number, and when both are zero the
        /// generic adapter is used; each read builds a new adapter.
        /// </summary>
        public FilesAdapter CurrentFileAdapter
        {
            get
            {
                if (ICodCli > 0)
                    return new ClienteFilesAdapter(instancia, numEmpresa, ICodCli);
                else if (INumExp > 0)
                    return new ExpedienteFilesAdapter(instancia, numEmpresa, INumExp, IYear);
                else
                    return new GenericFilesAdapter(instancia, numEmpresa);
            }
        }
        public string CurrentGroup
        {
            set
            {
                if (currentGroup != value)
                {
                    currentGroup = value;
                    // Rebuilds the visible list at once, because checkGroup and the "recientes"
                    // limit both depend on the group.
                    filterImages();
                }
            }
            get
            {
                return currentGroup;
            }
        }
        public string SortField
        {
            set
            {
                if (sortField != value)
                {
                    sortField = value;
                    // Sorts the visible list in place, so reading ImagesList here triggers the
                    // first load if it has not happened yet.
                    sortImages(ImagesList, sortField);
                    ImagesListChanged?.Invoke(this, EventArgs.Empty);
                    CurrentImageIndex = ImagesList.Count != 0 ? 0 : -1;
                }
            }
            get
            {
                return sortField;
            }
        }
        public int CurrentImageIndex
        {
            get
            {
                return index;
            }
            // Every assignment raises SelectedImageChanged, even when the value is unchanged; the
            // Move methods write the field directly and so raise nothing.
            set
            {
                index = value;                
                SelectedImageChanged?.Invoke(this, EventArgs.Empty);                
            }
        }
        public ImageFile CurrentImage
        {
            get
            {
                if (index < 0 || index >= ImagesList.Count)
                    return null;
                return ImagesList[index];
            }
            // Looks for the image by reference in the visible list; when it is not found the
            // selection stays as it was.
            set
            {
                int i = 0;
                foreach (ImageFile image in ImagesList)
                {
                    if (image == value)
                    {
                        CurrentImageIndex = i;
                        break;
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Lazy: the first read loads the images and selects index 0, or -1 when there are none.
        /// </summary>
        public List<ImageFile> ImagesList
        {

            get
            {
                if (!initialized)
                {
                    loadImages();
                    initialized = true;
                }
                return imageList;
            }
        }

        /// <summary>
        /// Overwrites the context of the shared instance on every call, so the most recent caller
        /// decides which adapter later loads use.
        /// </summary>
        public static FileManager GetInstancia(string instancia, int numEmpresa, int icodcli, int inumexp, int iyear, Operador operador)
        {
            if (manager == null)
                manager = new FileManager();

            manager.instancia = instancia;
            manager.numEmpresa = numEmpresa;
            manager.icodcli = icodcli;
            manager.inumexp = inumexp;
            manager.iyear = iyear;
            manager.operador = operador;

            return manager;
        }

        private FileManager()
        {
            filesList = new List<ImageData>();
            imageList = new List<ImageFile>();
            fullImageList = new List<ImageFile>();
        }

        /// <summary>
        /// Reloads everything from the current adapter, and after this both list fields point at
        /// the same list object until filterImages replaces the visible one. The group, text and
        /// date filters are not reapplied here, and no event is raised.
        /// </summary>
        public void loadImages()
        {
            filesList = ImageFileManager.getImageFiles(CurrentFileAdapter);
            Dictionary<object, string> files = getFiles(filesList);
            ImageFolder folder = new ImageFolder(files);
            fullImageList = imageList = new List<ImageFile>(folder.ImagesList);

            // Runs on a separate thread, so the lists are returned before the image properties
            // have been read.
            Thread thread = new Thread(calculateImageData);
            thread.Start();

            if (files.Count > 0)
                index = 0;
            else
                index = -1;
        }

        /// <summary>
        /// Reloads every record from the adapter and keeps only the images whose full file name
        /// equals path. Any whose record Code already appears in fullImageList are skipped, and the
        /// rest are appended and the filters reapplied. The returned list holds only the images
        /// that were actually new, so it is empty when nothing was added.
        /// </summary>
        public List<ImageFile> AddImage(string path)
        {
            List<ImageData> imageList = ImageFileManager.getImageFiles(CurrentFileAdapter);
            Dictionary<object, string> files = getFiles(imageList);
            ImageFolder folder = new ImageFolder(files);            
            List<ImageFile> newImages = new List<ImageFile>();
            List<ImageFile> addedImages = new List<ImageFile>();
            foreach (ImageFile img in folder.ImagesList)
            {
                if (img.LongFileName == path)
                    newImages.Add(img);
            }

            foreach(ImageFile img in newImages)
            {
                bool addImage = true;
                foreach(ImageFile img2 in fullImageList)
                {
                    if (((ImageData)img.Tag).Code == ((ImageData)img2.Tag).Code)
                    {
                        addImage = false;
                        break;
                    }
                }
                if (addImage)
                    addedImages.Add(img);
            }

            if (addedImages.Count != 0)
            {
                foreach(ImageFile img in addedImages)
                    fullImageList.Add(img);
                filterImages();
            }

            return addedImages;
        }

        /// <summary>
        /// Maps each record to its absolute path, the form ImageFolder expects; Dictionary.Add
        /// throws when a record appears twice.
        /// </summary>
        public Dictionary<object, string> getFiles(List<ImageData> imagesDataList)
        {
            Dictionary<object, string> files = new Dictionary<object, string>();

            foreach (ImageData imageData in imagesDataList)
            {
                files.Add(imageData, imageData.AbsolutePath);
            }

            

            return files;
        }

        /// <summary>
        /// Case-insensitive exact match between the chosen field and any of the values. "todas"
        /// returns every record, an unknown field name leaves the value empty and so matches
        /// nothing, and empty values never match.
        /// </summary>
        public List<object> search(string campo, List<string> valores)
        {
            List<object> result = new List<object>();
            foreach (ImageData data in filesList)
            {
                string valorDato = "";
                switch (campo)
                {
                    case "todas":
                        result.Add(data);
                        // continue skips the value loop below, so a record is never added twice.
                        continue;
                    case "tipodocumento":
                        valorDato = data.DocType;
                        break;
                    case "campo1":
                        valorDato = data.Category1;
                        break;
                    case "campo2":
                        valorDato = data.Category2;
                        break;
                    case "campo3":
                        valorDato = data.Category3;
                        break;
                    case "campo4":
                        valorDato = data.Category4;
                        break;
                }
                foreach (string valor in valores)
                {
                    if (!string.IsNullOrEmpty(valorDato) && !string.IsNullOrEmpty(valor) && valorDato.ToUpper().Equals(valor.ToUpper()))
                    {
                        result.Add(data);
                        break;
                    }
                }
            }

            return result;
        }
        public ImageFile GetImage(int position)
        {
            if (position >= 0 && position < ImagesList.Count)
                return ImagesList[position];
            return null;
        }

        public void MoveToNextImage()
        {
            MoveToNextImage(1);
        }

        public void MoveToPrevImage()
        {
            MoveToPrevImage(1);
        }

        /// <summary>
        /// Moves only when the target stays inside the list; a step that would pass the end leaves
        /// the index where it was. With 3 images, index 1 and step 5, the index stays at 1.
        /// </summary>
        public void MoveToNextImage(int step)
        {
            if (ImagesList.Count > 0)
            {
                int index2 = index;
                index2 += step;
                if (index2 < ImagesList.Count)
                {
                    index = index2;
                }
            }
            else
                index = -1;
        }

        /// <summary>
        /// Same as the forward case: a step that would go below zero leaves the index unchanged.
        /// </summary>
        public void MoveToPrevImage(int step)
        {
            if (ImagesList.Count > 0)
            {
                int index2 = index;
                index2 -= step;
                if (index2 >= 0)
                    index = index2;
            }
            else
                index = -1;
        }

        /// <summary>
        /// Asks for confirmation, deletes the file on disk, then drops every visible entry that
        /// shares its path, from both lists and through the adapter's deleteImageInfo. Returns
        /// false only when nothing is selected or the user answers No.
        /// </summary>
        public bool DeleteImage()
        {
            if (CurrentImage == null)
                return false;

            if (MessageBox.Show("Desea eliminar la imagen seleccionada?", "Eliminar imagen", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return false;

            string path = GetInstancia(instancia, numEmpresa, icodcli, inumexp, iyear, operador).CurrentImage.LongFileName;
            try
            {
                if (File.Exists(path))
                    File.Delete(path);
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                MessageBox.Show("Ha ocurrido un error al intentar eliminar el fichero " + path, "Eliminar Imagen", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            List<ImageFile> images = new List<ImageFile>();
            foreach (ImageFile image in ImagesList)
            {
                if (image.LongFileName == path)
                    images.Add(image);
            }
            foreach (ImageFile image in images)
            {
                CurrentFileAdapter.deleteImageInfo((ImageData)image.Tag);
                ImagesList.Remove(image);
                fullImageList.Remove(image);
            }
                
            // When the old index now falls past the end, the selection wraps to the first image.
            // With 5 images and index 4 deleted, the count becomes 4 and the index is reset to 0;
            // a lower index is kept and now points at the image that followed the deleted one.
            if (!(CurrentImageIndex < ImagesList.Count))
                CurrentImageIndex = ImagesList.Count > 0 ? 0 : -1;

            ImageDeleted?.Invoke(this, new ImageEventArgs(images));
            return true;
        }

        /// <summary>
        /// Opens a print preview whose single page is drawn by printdoc_PrintPage from the current
        /// image.
        /// </summary>
        public void PrintImage()
        {
            PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
            PrintDocument printdoc = new PrintDocument();
            printdoc.PrintPage += new PrintPageEventHandler(printdoc_PrintPage);
            printPreviewDialog.Document = printdoc;
            printPreviewDialog.ShowDialog();
        }

        /// <summary>
        /// Sends the file only when it exists on disk; otherwise the call does nothing.
        /// </summary>
        public void SendEmail(string subject, string email, string path)
        {
            if (File.Exists(path))
            {
                EnviarDatos.EnviarCorreo(numEmpresa, operador, email, subject, path, false, null);
            }
        }

        /// <summary>
        /// Stores all criteria before the rebuild, because checkFilter reads them from fields
        /// rather than from parameters.
        /// </summary>
        public void FilterImages(string textField, string filterValue, string dateField, DateTime? startDate, DateTime? endDate)
        {
            this.textField = textField;
            this.filterValue = filterValue;
            this.dateField = dateField;
            this.startDate = startDate;
            this.endDate = endDate;
            filterImages();
        }

        /// <summary>
        /// Raises the selection event without changing the index, which suits the Move methods that
        /// update the index silently.
        /// </summary>
        public void updateCurrentIndex()
        {
            SelectedImageChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Each image's Tag must hold a distinct ImageData, because the dictionary maps the sorted
        /// records back to their images and Add throws on a repeated key. Lists of 0 or 1 items are
        /// left untouched.
        /// </summary>
        private void sortImages(List<ImageFile> list, string field)
        {
            if (list.Count < 2)
                return;

            Dictionary<ImageData, ImageFile> dict = new Dictionary<ImageData, ImageFile>();
            ImageData[] array = new ImageData[list.Count];
            int i = 0;
            foreach (ImageFile imageFile in list)
            {
                ImageData img = (ImageData)imageFile.Tag;
                dict.Add(img, imageFile);
                array[i] = img;
                i++;
            }
            FilesAdapter.QuickSort(array, 0, list.Count, field);
            list.Clear();
            foreach(ImageData data in array)
            {
                list.Add(dict[data]);
            }
        }

        /// <summary>
        /// A new list object replaces the visible list, so callers holding the old reference will
        /// not see the change.
        /// </summary>
        private void filterImages()
        {
            imageList = new List<ImageFile>();
            foreach (ImageFile img in fullImageList)
            {
                if (checkFilter(img) && checkGroup(img))
                    imageList.Add(img);
            }

            // The "recientes" group keeps at most the first 50 images after a sort on "fecha". The
            // result is then sorted again by SortField, so the 50 are chosen by date while their
            // order follows SortField.
            if(currentGroup== "recientes")
            {
                List<ImageFile> sortedImages = new List<ImageFile>(ImagesList);
                sortImages(sortedImages, "fecha");
                ImagesList.Clear();
                for (int i = 0; i < Math.Min(sortedImages.Count, 50); i++)
                {
                    ImagesList.Add(sortedImages[i]);
                }
            }

            sortImages(ImagesList, sortField);
            ImagesListChanged?.Invoke(this, EventArgs.Empty);
            CurrentImageIndex = ImagesList.Count != 0 ? 0 : -1;
        }

        private bool checkFilter(ImageFile img)
        {
            // Shortcut for an explicitly empty text filter with no dates; a null filterValue falls
            // through, but with no dates it still ends up valid.
            if (filterValue == "" && startDate == null && endDate == null)
                return true;
            bool valid = true;
            ImageData imageData =(ImageData) img.Tag;

            string valueToCompare = "";
            // An unknown textField leaves the value empty, so any non-empty filter rejects every
            // image.
            switch (textField)
            {
                case "ficha":
                    valueToCompare = imageData.ElementName;
                    break;
                case "titulo":
                    valueToCompare = imageData.Title;
                    break;
                case "titulo2":
                    valueToCompare = imageData.Title2;
                    break;
                case "titulo3":
                    valueToCompare = imageData.Title3;
                    break;
                case "titulo4":
                    valueToCompare = imageData.Title4;
                    break;
                case "tipo":
                    valueToCompare = imageData.DocType;
                    break;
                case "fase":
                    valueToCompare = imageData.Fase;
                    break;
                case "campo1":
                    valueToCompare = imageData.Category1;
                    break;
                case "campo2":
                    valueToCompare = imageData.Category2;
                    break;
                case "campo3":
                    valueToCompare = imageData.Category3;
                    break;
                case "campo4":
                    valueToCompare = imageData.Category4;
                    break;
            }
            if (!string.IsNullOrEmpty(filterValue))
                valid = !string.IsNullOrEmpty(valueToCompare) && valueToCompare.ToUpper().Contains(filterValue.ToUpper());

            // Dates are compared by day only. Start is inclusive, and end is tested as earlier
            // than the day after it, so the whole end day counts: with an end on day 5, a time on
            // day 5 at 23:00 passes. Images with no date in the chosen field pass the date test.
            if (valid && (startDate != null || endDate != null))
            {
                DateTime? d = null;
                switch (dateField)
                {
                    case "creacion":
                        d = imageData.Property.CreationDate;
                        break;
                    case "alta":
                        d = imageData.Date;
                        break;
                    case "modificacion":
                        d = imageData.Property.ModificationDate;
                        break;
                    case "capura":
                        d = imageData.Property.CapturedDate;
                        break;
                }

                if (d != null)
                {
                    if (startDate != null) valid = startDate.Value.Date <= d.Value.Date;
                    if (valid && endDate != null) valid = d.Value.Date < endDate.Value.Date.AddDays(1);
                }

            }
            return valid;
        }

        /// <summary>
        /// Star groups keep only images whose Clasification matches; any other group, null or
        /// "recientes", keeps every image.
        /// </summary>
        private bool checkGroup(ImageFile img)
        {
            ImageData imageData = (ImageData)img.Tag;
            switch (currentGroup)
            {
                case "estrella1": return imageData.Clasification == 1; 
                case "estrella2": return imageData.Clasification == 2;
                case "estrella3": return imageData.Clasification == 3;
                case "estrella4": return imageData.Clasification == 4;
                case "estrella5": return imageData.Clasification == 5;
            }

            return true;

        }

        /// <summary>
        /// Each side is clamped on its own to the page size minus 50 and the image is then centred.
        /// For an 850×1100 page and a 1000×600 image, the width becomes 800, left is 25 and top is
        /// 250.
        /// </summary>
        private void printdoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (CurrentImage == null)
                return;
            Rectangle page = e.PageBounds;
            Image image = CurrentImage.FullSizeImage;
            int width = image.Width;
            int height = image.Height;
            if (width + 50 > page.Width) width = page.Width - 50;
            if (height + 50 > page.Height) height = page.Height - 50;
            int left = (page.Width - width) / 2;
            int top = (page.Height - height) / 2;
            if (CurrentImage != null)
                e.Graphics.DrawImage(image, left, top, width, height);
        }

        /// <summary>
        /// Copies the records first, then reads each one's Property on this background thread; the
        /// value is discarded, so only the read itself has an effect.
        /// </summary>
        private void calculateImageData()
        {
            List<ImageData> imageList = new List<ImageData>();
            foreach (ImageFile img in fullImageList)
                imageList.Add((ImageData)img.Tag);
            foreach (ImageData img in imageList)
            {
                ImageProperty prop = img.Property;
            }
        }

        /// <summary>
        /// Returns an empty string, and logs the exception, when the client lookup or reading its
        /// email throws.
        /// </summary>
        public string getEmailAddress(int icodcli)
        {
            string email;
            try
            {
                clientes cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, true);
                email = cliente.email;
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                email = "";
            }
            return email;
        }

        public string getEmailAddress(int inumexp, int iyear)
        {
            string email;
            try
            {
                expedien expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexp, iyear, true);
                // A file with no client code passes 0 to the client lookup; any failure there also
                // returns an empty string.
                int icodcli = expediente.codcliente.HasValue ? expediente.codcliente.Value : 0;
                email = getEmailAddress(icodcli);
                
            }
            catch (Exception e)
            {
                LogManager.RecordError(e.ToString());
                email = "";
            }
            return email;
        }

        /// <summary>
        /// Signature of ImageDeleted, whose arguments carry the images removed by DeleteImage.
        /// </summary>
        public delegate void ImageEventHandler(object sender, ImageEventArgs args);

    }
}
