/*
 * Edits a one-page template as a panel of movable image, logo and text boxes, each backed by a
 * gesimagSeccion record, and renders it to a PDF attachment. Setting IdPlantilla loads the stored
 * sections through ServicioGestorImagenes and builds one child control per section. Every edit
 * then appends a TemplateActionItem to actionList and writes the change into the shared
 * dicSecciones map. Undo and redo rebuild all boxes by replaying the remaining actions over
 * freshly loaded sections. Save walks the child controls and creates, updates or deletes rows
 * through TemplateDataManager. Section coordinates are kept in 100% zoom, 96-DPI units and
 * converted to screen pixels by the static ToViewPort/ToStandardPort pairs; instancia and
 * numEmpresa must be set before IdPlantilla, since loading uses them.
 */
using Comun.AppContext;
using Controles;
using Controles.Images.Auxiliar;
using Modelo;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Logs;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Comun.Templates
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Every child control is created by this class, implements ITemplateBox and carries in Tag the
    /// string key of its section in dicSecciones; selection, arrangement, saving and drawing all
    /// cast and look up on that basis.
    /// </summary>
    public class TemplatePanel : Panel
    {
        public delegate void OpenImageEventHandler(object source, OpenImageEventArgs e);
        /// <summary>
        /// Raised with a box's image path when an image box is double-clicked or its context menu
        /// asks to open the image.
        /// </summary>
        public event OpenImageEventHandler ImageOpened;

        public delegate void ImageAddedEventHandler(object source, OpenImageEventArgs e);
        /// <summary>
        /// Forwarded unchanged from a box context menu's ImageAdded.
        /// </summary>
        public event ImageAddedEventHandler ImageAdded;

        public delegate void TextStyleChangedEventHandler(object source, TextStyleEventArgs e); 
        /// <summary>
        /// Raised with the selected text box's parsed style, or with a null style when a non-text
        /// box is selected or a text box selection is cleared by clicking the panel.
        /// </summary>
        public event TextStyleChangedEventHandler TextStyleChanged;

        /// <summary>
        /// Raised whenever actionList reports a change.
        /// </summary>
        public event EventHandler TemplateModified;

        private int idPlantilla;
        /// <summary>
        /// Setting a positive id discards the pending action history and reloads the boxes for that
        /// template; zero or negative values are ignored and leave the current template in place.
        /// </summary>
        public int IdPlantilla {
            get { return idPlantilla; }
            set
            {
                if (value > 0)
                {
                    actionList.Clear();
                    idPlantilla = value;
                    createTemplateBoxes();
                }
            }
        }

        public int numEmpresa;
        public string instancia;

        /// <summary>
        /// True between a left-button press on the panel itself and the next mouse up or leave;
        /// while set, mouse moves resize the rubber-band frame.
        /// </summary>
        public bool mouseDown = false;
        /// <summary>
        /// Drag start in client coordinates, used as the location of the box created on mouse up.
        /// </summary>
        private Point puntoInicial;
        /// <summary>
        /// Rubber-band rectangle in screen coordinates, as ControlPaint.DrawReversibleFrame
        /// expects; Rectangle.Empty means no frame is currently drawn.
        /// </summary>
        private Rectangle selectedAreaRect = Rectangle.Empty;

        /// <summary>
        /// Zoom as a percentage; at 100 on a 96 DPI display, sections show at their stored size.
        /// </summary>
        private int zoom = 100;
        public int Zoom {
            get {
                return zoom;
            }
            // Re-lays every box from its stored section rather than from its previous pixel
            // layout, so rounding does not accumulate across zoom changes.
            set {
                zoom = value;
                arrangeTemplateBoxes();
            }
        }

        /// <summary>
        /// True while actionList holds at least one action; loading a template and saving both
        /// clear it.
        /// </summary>
        public bool HasChanges {
            get {
                return actionList.Count > 0;
            }
        }

        /// <summary>
        /// Passed on to each box context menu; nothing else here reads it.
        /// </summary>
        public bool ShowImages { get; set; }
        /// <summary>
        /// Ordered edit history, replayed by createTemplateBoxes over the stored sections; its
        /// changes drive TemplateModified.
        /// </summary>
        private TemplateActionsList actionList = null;
        /// <summary>
        /// One-shot repaint timer, started after boxes are rebuilt or a text format changes and
        /// stopped on its first tick.
        /// </summary>
        private Timer timer = null;
        /// <summary>
        /// Last box that raised SelectionChanged, cleared by a click on the empty panel; setStyle
        /// acts on it.
        /// </summary>
        private ITemplateBox selected = null;
        /// <summary>
        /// Current section state, keyed by the database id as text for stored sections or by a new
        /// Guid string for boxes created in this session; entries persist across rebuilds so
        /// replayed Crear actions find their section.
        /// </summary>
        private Dictionary<string, gesimagSeccion> dicSecciones = null;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region " Windows Form Designer generated code "

        // Required by the Windows Form Designer
        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion

        public TemplatePanel() : base()
        {
            //Componente necesario para el diseñador.
            InitializeComponent();
            // Double buffering reduces flicker while boxes are moved and repainted; AllowDrop lets
            // ImageFile data be dropped onto the panel.
            this.DoubleBuffered = true;
            this.AllowDrop = true;
            // Sizes the panel to an A4 page, 8.27 by 11.69 inches, at the screen DPI; at 96 DPI
            // that is 794 by 1122 pixels (793.92 and 1122.24 rounded).
            this.Width = Convert.ToInt32(TemplateDataManager.DpiX * 8.27f);
            this.Height = Convert.ToInt32(TemplateDataManager.DpiY * 11.69f);
            actionList = new TemplateActionsList();
            actionList.ListChanged += new EventHandler(actionList_ListChanged);
            dicSecciones = new Dictionary<string, gesimagSeccion>();
            timer = new Timer();
            // 100 ms delay between a rebuild and the follow-up repaint in timer_Tick.
            timer.Interval = 100;
            timer.Tick += new EventHandler(timer_Tick);
        }

        /// <summary>
        /// Rebuilds every box from scratch. Stored sections are reloaded and refreshed in
        /// dicSecciones under their id, each action in actionList is applied in order to produce
        /// the resulting set, and one control is created per resulting section. Because the stored
        /// rows are reread each time, undo works by dropping the last action and calling this
        /// again.
        /// </summary>
        private void createTemplateBoxes()
        {
            //secciones originales de plantilla
            List<gesimagSeccion> secciones = ServicioGestorImagenes.obtenerSecciones(instancia, numEmpresa, IdPlantilla);

            //secciones de la plantilla, resultado de aplicar las acciones
            Dictionary<gesimagSeccion, string> dicSeccionesResultado = new Dictionary<gesimagSeccion, string>();
            //pasar secciones originales a diccionario para pdoer eliminar de él
            foreach (gesimagSeccion seccion in secciones)
            {
                // Overwriting rather than keeping the old entry replaces any copy edited by an
                // earlier replay with the freshly stored row, so undone edits do not survive.
                if (!dicSecciones.ContainsKey(seccion.id.ToString()))
                    dicSecciones.Add(seccion.id.ToString(), seccion);
                else
                    dicSecciones[seccion.id.ToString()] = seccion;
                // Maps each section object to its key; applyAction adds created sections and
                // re-adds moved ones here.
                dicSeccionesResultado.Add(seccion, seccion.id.ToString());
            }

            // Order matters because later actions on the same key overwrite earlier ones; two
            // Mover items leave the section at the second position.
            for (int i = 0; i < actionList.Count; i++)
            {
                //aplicar cada acción de la lista de modificaciones
                TemplateActionItem item = actionList.GetAt(i);
                applyAction(item, dicSeccionesResultado);
            }

            //eliminar secciones visuales
            Controls.Clear();

            //crear secciones visuales resultado
            foreach (gesimagSeccion seccion in dicSeccionesResultado.Keys)
            {
                Control box = null;
                if (seccion.tipoVisual == "imagen")
                {
                    box = new TemplateImageBox();
                    // Image sections store a path relative to the company's image store, which is
                    // made absolute before loading.
                    if (!string.IsNullOrEmpty(seccion.valor))
                    {
                        //Section viene inicializado con la ruta sin guardar en la BD
                        string imagenPath = Modelo.Servicios.ServicioGestorImagenes.ServicioGestorImagenes.obtenerRutaAbsoluta(instancia, numEmpresa, seccion.valor);
                        ((TemplateImageBox)box).ImagePath = imagenPath;
                        // A missing or unreadable image file is logged and the box stays empty
                        // instead of aborting the rebuild.
                        try
                        {
                            ((TemplateImageBox)box).Image = ImageHelper.ToImage(imagenPath);
                        }
                        catch (Exception ex)
                        {
                            LogManager.RecordError("Imagen no encontada. " + imagenPath + ". " + ex.Message);
                        }
                        
                    }
                    ((TemplateImageBox)box).ImageDropped += new EventHandler(box_ImageDropped);
                    ((TemplateImageBox)box).ImageDoubleClicked += new EventHandler(box_ImageDoubleClicked);
                }
                else if (seccion.tipoVisual == "logo") box = new TemplateLogoBox();
                else if (seccion.tipoVisual == "texto")
                {
                    box = new TemplateTextBox();
                    ((TemplateTextBox)box).TextValue = seccion.valor;
                    ((TemplateTextBox)box).Format = seccion.formato;
                    ((TemplateTextBox)box).TextValueChanged += new EventHandler(box_TextValueChanged);
                    ((TemplateTextBox)box).FormatChanged += new EventHandler(box_FormatChanged);
                }
                // Stored coordinates are in standard units and are scaled to the current zoom for
                // display.
                box.Location = ToViewPort(new Point(seccion.posX, seccion.posY), Zoom);
                box.Size = ToViewPort(new Size(seccion.ancho, seccion.alto), Zoom);
                ((ITemplateBox)box).LocationInfoChanged += new EventHandler(box_LocationInfoChanged);
                ((ITemplateBox)box).SelectionChanged += new EventHandler(box_SelectionChanged);
                ((ITemplateBox)box).Seccion = seccion;
                ((ITemplateBox)box).RightMouseClick += new MouseEventHandler(box_RightMouseClick);
                box.AllowDrop = true;
                // Tag carries the dictionary key so handlers can reach the section; it is the
                // database id text or a Guid string.
                box.Tag = dicSeccionesResultado[seccion];
                // Sections with an Eliminar action stay in the set but are hidden, so save can
                // delete their stored row and undo can bring them back.
                box.Visible = !estaEliminada(dicSeccionesResultado[seccion]);

                box.Parent = this;
                this.Controls.Add(box);
                // Each box is brought to front as it is added, so sections enumerated later sit
                // above earlier ones.
                box.BringToFront();
            }
            timer.Start();
        }

        /// <summary>
        /// Returns true if any Eliminar action in the list targets the key; once undo removes that
        /// action, the next rebuild shows the box again.
        /// </summary>
        private bool estaEliminada(string key)
        {
            for (int i = 0; i < actionList.Count; i++)
            {
                TemplateActionItem item = actionList.GetAt(i);
                if (item.Action == TemplateAction.Eliminar && item.Id == key) return true;
            }
            return false;
        }

        /// <summary>
        /// Applies one action to the section stored under item.Id in dicSecciones, changing that
        /// shared object and adjusting the result set. Crear adds a section that has no stored row,
        /// Mover and Focus remove and re-add the entry, and value and format actions only change
        /// fields.
        /// </summary>
        private void applyAction(TemplateActionItem item, Dictionary<gesimagSeccion, string> secciones)
        {
            gesimagSeccion seccion = null;
            if (dicSecciones.ContainsKey(item.Id))
                seccion = dicSecciones[item.Id];
            switch (item.Action)
            {
                // Coordinates in the action are in standard units, as recorded by
                // box_LocationInfoChanged and createTemplateBox.
                case TemplateAction.Mover:
                    seccion.posX = item.X;
                    seccion.posY = item.Y;
                    seccion.ancho = item.Width;
                    seccion.alto = item.Height;

                    //actualizar la clave del diccionario
                    secciones.Remove(seccion);
                    secciones.Add(seccion, item.Id);
                    break;
                case TemplateAction.Crear:
                    seccion.valor = item.Path;
                    seccion.posX = item.X;
                    seccion.posY = item.Y;
                    seccion.ancho = item.Width;
                    seccion.alto = item.Height;
                    secciones.Add(seccion, item.Id);
                    break;
                case TemplateAction.Eliminar:
                    // Kept in both dictionaries. createTemplateBoxes hides its box, so save() can
                    // still delete the stored row.
                    break;
                // item.Path is written as given; box_ImageDropped records the box's ImagePath
                // here.
                case TemplateAction.AsignarImagen:
                    seccion.valor = item.Path;
                    break;
                case TemplateAction.Focus:
                    secciones.Remove(seccion);
                    secciones.Add(seccion, item.Id);
                    break;
                // Emptying valor makes the rebuilt box show no image.
                case TemplateAction.QuitarImagen:
                    seccion.valor = "";
                    break;
                case TemplateAction.CambiarTexto:
                    seccion.valor = item.Text;
                    break;
                case TemplateAction.CambiarFormato:
                    seccion.formato = item.Format;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Creates an image box from the rubber-band drag, using the client drag start and the
        /// frame size. A drag up or left is clamped to zero size, equals Size.Empty and yields no
        /// box.
        /// </summary>
        private ITemplateBox createTemplateBox(string tipoVisual)
        {
            return createTemplateBox(puntoInicial, selectedAreaRect.Size, tipoVisual, null);
        }

        /// <summary>
        /// Adds a new unsaved box. It converts the viewport point and size to standard units,
        /// creates a section under a fresh Guid key, builds the matching control and records a
        /// Crear action carrying the same values. It returns null when size is empty or tipoVisual
        /// is not imagen, logo or texto.
        /// </summary>
        private ITemplateBox createTemplateBox(Point startPoint, Size size, string tipoVisual, string path)
        {
            if (size == Size.Empty) return null;
            // At DpiX 96 and Zoom 50, the viewport point (100, 40) becomes (200, 80) in standard
            // units.
            Point viewPortPoint = ToStandardPort(startPoint, Zoom);
            Size viewPortSize = ToStandardPort(size, Zoom);

            gesimagSeccion info = new gesimagSeccion();
            info.idPlantilla = idPlantilla;
            info.posX = viewPortPoint.X;
            info.posY = viewPortPoint.Y;
            info.ancho = viewPortSize.Width;
            info.alto = viewPortSize.Height;
            info.tipoVisual = tipoVisual;
            // path is absolute here; the section stores the relative form and the box keeps the
            // absolute one for loading.
            if (!string.IsNullOrEmpty(path))
            {
                //se guarda la ruta relativa
                info.valor = Modelo.Servicios.ServicioGestorImagenes.ServicioGestorImagenes.obtenerRutaRelativa(instancia, numEmpresa, path);
            }
            // The section's id is not set here, and save creates a row for sections whose id is 0;
            // the Guid key keeps new boxes apart from the numeric keys of stored sections.
            string key = System.Guid.NewGuid().ToString();
            dicSecciones.Add(key.ToString(), info);
            Control box = null;
            if (tipoVisual == "imagen")
            {
                box = new TemplateImageBox();
                ((TemplateImageBox)box).ImageDropped += new EventHandler(box_ImageDropped);
                ((TemplateImageBox)box).ImageDoubleClicked += new EventHandler(box_ImageDoubleClicked);
                if (!string.IsNullOrEmpty(path))
                {                    
                    //el path que le pasamos es la ruta absoluta
                    ((TemplateImageBox)box).ImagePath = path;
                    try
                    {
                        ((TemplateImageBox)box).Image = ImageHelper.ToImage(path);
                    }
                    catch (Exception ex)
                    {
                        LogManager.RecordError("Imagen no encontada. " + path + ". " + ex.Message);
                    }
                    

                }
            }
            else if (tipoVisual == "logo") box = new TemplateLogoBox();
            else if (tipoVisual == "texto")
            {
                box = new TemplateTextBox();
                ((TemplateTextBox)box).Format = info.formato;
                ((TemplateTextBox)box).TextValue = info.valor;
                ((TemplateTextBox)box).TextValueChanged += new EventHandler(box_TextValueChanged);
                ((TemplateTextBox)box).FormatChanged += new EventHandler(box_FormatChanged);
            }
            else return null;

            // The control keeps the viewport values as given; only the section and the action hold
            // standard units.
            box.Location = startPoint;
            box.Size = size;
            box.Tag = key;
            box.AllowDrop = true;
            ((ITemplateBox)box).LocationInfoChanged += new EventHandler(box_LocationInfoChanged);
            ((ITemplateBox)box).RightMouseClick += new MouseEventHandler(box_RightMouseClick);
            ((ITemplateBox)box).SelectionChanged += new EventHandler(box_SelectionChanged);
            ((ITemplateBox)box).Seccion = info;

            box.Parent = this;
            this.Controls.Add(box);
            box.BringToFront();
            // Recording Crear lets a rebuild recreate this box, since it has no stored row to
            // reload.
            TemplateActionItem item = new TemplateActionItem(key, TemplateAction.Crear);
            item.X = viewPortPoint.X;
            item.Y = viewPortPoint.Y;
            item.Width = viewPortSize.Width;
            item.Height = viewPortSize.Height;
            //info.valor trae ruta relativa
            item.Path = info.valor;
            actionList.Add(item);
            return (ITemplateBox)box;
        }

        /// <summary>
        /// DrawReversibleFrame inverts screen pixels, so drawing the same rectangle twice erases
        /// it; callers draw the old frame to erase it before drawing a new one.
        /// </summary>
        private void drawTemporalFrame()
        {
            ControlPaint.DrawReversibleFrame(selectedAreaRect, Color.Gray, FrameStyle.Thick);
        }

        /// <summary>
        /// Repositions every box from its stored section at the current zoom; each child's Tag must
        /// be a key of dicSecciones.
        /// </summary>
        private void arrangeTemplateBoxes()
        {
            foreach (Control box in this.Controls)
            {
                gesimagSeccion info = dicSecciones[box.Tag.ToString()];
                box.Location = ToViewPort(new Point(info.posX, info.posY), Zoom);
                box.Size = ToViewPort(new Size(info.ancho, info.alto), Zoom);
            }
            this.Update();
            this.Refresh();
            this.Invalidate();
        }

        /// <summary>
        /// Renders the panel to an A4 bitmap, places it on one PDF page and saves it in the
        /// attachments folder of the template's client or, failing that, of its expediente. Returns
        /// the saved path, or an empty string when the template has neither.
        /// </summary>
        public string createPdf(){


            gesimagPlantilla gesimagPlantilla = ServicioGestorImagenes.buscarPlantilla(instancia, numEmpresa, idPlantilla);
            MemoryStream stream = new MemoryStream();
            Image image = getImage();
            PdfDocument document = new PdfDocument();
            PdfPage page = new PdfPage();
            // The bitmap goes through an in-memory PNG because the XImage is created from a
            // stream.
            image.Save(stream, ImageFormat.Png);
            stream.Position = 0;
            XImage ximage = XImage.FromStream(stream);
            document.AddPage(page);
            XGraphics graphics = XGraphics.FromPdfPage(page);
            
            // The image is stretched to the full page size in points.
            graphics.DrawImage(ximage, 0, 0, page.Width.Point, page.Height.Point);
            string path = "";
            string directorioPlanJuridico = Modelo.Configuracion.ObtenerConfiguracion.DirectorioPlanJuridico(instancia, numEmpresa);

            var carpetaPath = "";

            var direccionTemporalParaGenerarPdf = "";

            path = "Adjuntos";

            directorioPlanJuridico = Path.Combine(directorioPlanJuridico, path);

            // A client takes precedence over an expediente when both are set; the expediente
            // branch also reads iyear.
            if (gesimagPlantilla.icodcli.HasValue)
                carpetaPath = Path.Combine(directorioPlanJuridico, ServicioAdjuntos.obtenerSubdirectorioCliente(instancia, numEmpresa, gesimagPlantilla.icodcli.Value));
            else if (gesimagPlantilla.inumexp.HasValue)
                carpetaPath = Path.Combine(directorioPlanJuridico, ServicioAdjuntos.obtenerSubdirectorioExpediente(instancia, numEmpresa, gesimagPlantilla.inumexp.Value, gesimagPlantilla.iyear.Value)); 
            else
                return "";

            // The file name is the template description passed through Ficheros.corregirNombre,
            // with .pdf appended.
            string fileName = Ficheros.corregirNombre(gesimagPlantilla.descripcion) + ".pdf";
            string filePath = Path.Combine(carpetaPath, fileName);
            // existed records that a file of this name was already there, and it is used below to
            // skip registering the attachment again.
            bool existed = false;
            // A failed delete is logged and saving still goes ahead.
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                    existed = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.RecordError(ex.ToString());                
            }

            direccionTemporalParaGenerarPdf = carpetaPath;
           
            // The path returned by Ficheros.calcularNombreFichero is where the document is saved
            // and what this method returns.
            direccionTemporalParaGenerarPdf = Ficheros.calcularNombreFichero(fileName, direccionTemporalParaGenerarPdf, true, false, AppContext.AppContext.GraphContext);

            document.Save(direccionTemporalParaGenerarPdf);

            if (!existed)
            {
                // Cuts the Adjuntos folder and its following separator off the front; for base
                // R\Adjuntos and saved file R\Adjuntos\C1\plan.pdf it yields C1\plan.pdf.
                var rutaRelativa = direccionTemporalParaGenerarPdf.Substring(directorioPlanJuridico.Length + 1, direccionTemporalParaGenerarPdf.Length - directorioPlanJuridico.Length - 1);


                Dictionary<String, Object> objetosTabla = new Dictionary<string, Object>();

                docAttributos attr = new docAttributos();

                attr.nombrefichero = gesimagPlantilla.descripcion; 
                attr.extension = "pdf"; 
                attr.titulo = gesimagPlantilla.descripcion;
                attr.fecha = System.DateTime.Today;
                // The attachment is linked by icodcli to a client, or by inumexp and iyear to an
                // expediente; esLocal is 0 for the first and 3 for the second.
                string esLocal = "0";
                if (gesimagPlantilla.icodcli.HasValue)
                    objetosTabla.Add("icodcli", gesimagPlantilla.icodcli.Value);
                else
                {
                    objetosTabla.Add("inumexp", gesimagPlantilla.inumexp.Value);
                    objetosTabla.Add("iyear", gesimagPlantilla.iyear.Value);
                    //Aqui es adjunto de expediente
                    esLocal = "3";

                }

                GestorDocumentos.crearAdjunto(instancia, numEmpresa, esLocal, rutaRelativa, objetosTabla, attr, false);
            }

            return direccionTemporalParaGenerarPdf;
        }

        /// <summary>
        /// Builds the PDF and passes its path to Process.Start; nothing happens when createPdf
        /// returned an empty path.
        /// </summary>
        public void print() 
        {
            String direccionTemporalPdf = createPdf();
            if (string.IsNullOrEmpty(direccionTemporalPdf)) return;

            Process p = Process.Start(direccionTemporalPdf);
        }

        /// <summary>
        /// Drops the most recent action and rebuilds everything from the stored sections plus the
        /// remaining actions.
        /// </summary>
        public void undo()
        {
            actionList.RemoveLast();
            createTemplateBoxes();
        }

        /// <summary>
        /// Re-appends actionList.RedoItem when ContainsRedo reports one, then rebuilds.
        /// </summary>
        public void redo()
        {
            if (actionList.ContainsRedo) 
            {
                actionList.Add(actionList.RedoItem);
                createTemplateBoxes();
            }
        }

        /// <summary>
        /// Writes every child's section to storage. Visible boxes with id 0 are created and other
        /// visible ones updated, hidden ones with a stored id are deleted, and hidden unsaved ones
        /// are skipped. Clearing actionList afterwards resets HasChanges and makes the saved state
        /// the base for undo.
        /// </summary>
        public void save()
        {

            foreach (Control otros in this.Controls)
            {
                String id = otros.Tag.ToString();
                gesimagSeccion seccion = dicSecciones[id];
                // Sections are stamped with the current template id before they are written.
                seccion.idPlantilla = idPlantilla; 
                if (otros.Visible)
                {
                    if (seccion.id == 0)
                        TemplateDataManager.crearSeccionPlantilla(instancia, numEmpresa, seccion);
                    else
                        TemplateDataManager.actualizarSeccionPlantilla(instancia, numEmpresa, seccion);
                }
                else
                {
                    if (seccion.id > 0)
                        TemplateDataManager.eliminarSeccionPlantilla(instancia, numEmpresa, seccion.id);
                }
            }
            actionList.Clear();
        }
        /// <summary>
        /// Hides every selected box and records one Eliminar action per box; the rows are deleted
        /// only at save.
        /// </summary>
        public void delete()
        {
            // Selected boxes are gathered first and processed in a second pass.
            List<Control> selecteds = new List<Control>();
            foreach (Control control in this.Controls)
            {
                if (((ITemplateBox)control).Selected)
                    selecteds.Add(control);
            }
            foreach (Control control in selecteds)
            {
                String key = control.Tag.ToString();
                TemplateActionItem item = new TemplateActionItem(key, TemplateAction.Eliminar);
                actionList.Add(item);
                control.Visible = false;
            }
        }
        /// <summary>
        /// Reloads each image box's picture from its ImagePath, logging and skipping files that
        /// fail to load; other boxes are left unchanged.
        /// </summary>
        public void reloadImages()
        {
            foreach (Control control in this.Controls)
            {
                if (control is TemplateImageBox)
                {
                    TemplateImageBox imageBox = (TemplateImageBox)control;
                    String key = control.Tag.ToString();
                    try
                    {
                        imageBox.Image = ImageHelper.ToImage(imageBox.ImagePath);
                        imageBox.Invalidate();
                    }
                    catch (Exception ex)
                    {                        
                        LogManager.RecordError("Imagen no encontada. " + imageBox.ImagePath + ". "  + ex.Message);
                    }
                    
                }
            }
        }

        /// <summary>
        /// The Size and Point overloads apply the int conversion to each component.
        /// </summary>
        public static Size ToViewPort(Size size, int zoom)
        {
            int width = ToViewPort(size.Width, zoom);
            int height = ToViewPort(size.Height, zoom);

            return new Size(width, height);
        }

        public static Size ToStandardPort(Size size, int zoom)
        {
            int width = ToStandardPort(size.Width, zoom);
            int height = ToStandardPort(size.Height, zoom);

            return new Size(width, height);
        }

        public static Point ToViewPort(Point point, int zoom)
        {
            int x = ToViewPort(point.X, zoom);
            int y = ToViewPort(point.Y, zoom);

            return new Point(x, y);
        }

        public static Point ToStandardPort(Point point, int zoom)
        {
            int x = ToStandardPort(point.X, zoom);
            int y = ToStandardPort(point.Y, zoom);

            return new Point(x, y);
        }

        /// <summary>
        /// Converts standard units to pixels as value × DpiX × zoom / 9600, where 9600 is 96 DPI
        /// times 100 percent; 200 at DpiX 144 and zoom 50 gives 150. DpiX is used for both axes.
        /// </summary>
        public static int ToViewPort(int value, int zoom)
        {
            return Convert.ToInt32(value * TemplateDataManager.DpiX * zoom / 9600f);
        }

        /// <summary>
        /// Inverse of ToViewPort, value × 9600 / (DpiX × zoom), so 150 at DpiX 144 and zoom 50
        /// gives back 200. Results are rounded, so a round trip can differ by one unit; zoom 0
        /// returns 0 instead of dividing by zero.
        /// </summary>
        public static int ToStandardPort(int value, int zoom)
        {
            if (zoom == 0) return 0;
            return Convert.ToInt32((value * 96f * 100f) / (TemplateDataManager.DpiX * zoom));
        }

        /// <summary>
        /// Paints the boxes onto a new A4 bitmap at the screen DPI; the caller owns the returned
        /// image.
        /// </summary>
        public Image getImage()
        {
            int ancho = Convert.ToInt32(TemplateDataManager.DpiX * 8.27f);
            int alto = Convert.ToInt32(TemplateDataManager.DpiY * 11.69f);
            Rectangle pagearea = new Rectangle(0, 0, ancho, alto);
            Image image = new Bitmap(ancho, alto);
            using (Graphics g = Graphics.FromImage(image))
            {
                drawImage(pagearea, g);
            }

            return image;
        }

        /// <summary>
        /// Adds a square box of the given type at (20, 20) in viewport pixels, each side one fifth
        /// of the panel width; a 794-pixel-wide panel gives 158 by 158.
        /// </summary>
        public void addPanel(String tipo)
        {
            createTemplateBox(new Point(20, 20), new Size(this.Width / 5, this.Width / 5), tipo, null);
        }

        /// <summary>
        /// Applies a style to the selected text box only. It records a CambiarFormato action and
        /// stores the style's ToString form as the format, which box_SelectionChanged later reads
        /// back through TextStyle.Parse.
        /// </summary>
        public void setStyle(TextStyle textStyle)
        {
            if (selected != null)
            {
                if (selected is TemplateTextBox)
                {
                    string key = ((Control)selected).Tag.ToString();
                    TemplateActionItem item = new TemplateActionItem(key, TemplateAction.CambiarFormato);
                    string format = ((object)textStyle).ToString();
                    item.Format = format;
                    actionList.Add(item);
                    dicSecciones[key].formato = format;
                    ((TemplateTextBox)selected).Format = format;
                    ((Control)selected).Invalidate();
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Starts a rubber-band drag on the empty panel with the left button only and clears the
        /// selection in every box. If a text box had been selected, TextStyleChanged listeners are
        /// told there is no text style.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (Control.MouseButtons != MouseButtons.Left) return;
            base.OnMouseDown(e);
            mouseDown = true;
            // Kept in client coordinates and converted to screen coordinates when the frame is
            // drawn.
            puntoInicial = e.Location;
            Cursor.Current = Cursors.SizeNWSE;
            foreach (Control box in this.Controls)
            {
                ((ITemplateBox)box).Selected = false;
                box.Invalidate();
            }
            if (selected != null)
            {
                if ((selected is TemplateTextBox) && TextStyleChanged != null) TextStyleChanged(this, new TextStyleEventArgs(null));
                selected = null;
            }
            this.Invalidate();
        }

        /// <summary>
        /// On release, a drawn frame becomes a new image box and is then erased; a drag that never
        /// drew a frame creates nothing.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            Cursor.Current = Cursors.Cross;
            mouseDown = false;
            if (selectedAreaRect != Rectangle.Empty)
            {
                // Must run before selectedAreaRect is reset, since createTemplateBox reads its
                // size.
                createTemplateBox("imagen");
                drawTemporalFrame();
                selectedAreaRect = Rectangle.Empty;
                // DoEvents lets pending paint messages for the new box run right away.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// While dragging, tracks the frame from the drag start to the cursor; moving up or left of
        /// the start collapses it to zero size.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (mouseDown)
            {
                int actualWidth = e.Location.X - puntoInicial.X;
                int actualHeight = e.Location.Y - puntoInicial.Y;
                if ((actualWidth < 0) || (actualHeight < 0))
                {
                    actualWidth = 0;
                    actualHeight = 0;
                }
                Size actualSize = new Size(actualWidth, actualHeight);
                Point startPointScreen = this.PointToScreen(puntoInicial);
                // Redraws when no frame exists yet or when the width or height has changed by more
                // than 5 pixels; with a 100 by 80 frame, moving to 103 by 82 keeps the old frame,
                // while 103 by 90 redraws.
                if (!((selectedAreaRect != Rectangle.Empty) && (Math.Abs(actualWidth - selectedAreaRect.Width) <= 5)) || (Math.Abs(actualHeight - selectedAreaRect.Height) > 5))
                {
                    // Erases the old frame before drawing the new rectangle, because drawing
                    // inverts pixels.
                    drawTemporalFrame();
                    selectedAreaRect = new Rectangle(startPointScreen, actualSize);
                    if (mouseDown) drawTemporalFrame();
                }
            }
            else
            {
                // With the button up, any leftover frame is erased.
                if (selectedAreaRect != Rectangle.Empty)
                {
                    drawTemporalFrame();
                    selectedAreaRect = Rectangle.Empty;
                }
            }
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            drgevent.Effect = DragDropEffects.Move;
            base.OnDragOver(drgevent);
        }

        /// <summary>
        /// Turns a dropped ImageFile into a new image box at the drop point; other data goes to the
        /// base handler.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            ImageFile imageFile = (ImageFile)(drgevent.Data.GetData(typeof(ImageFile)));
            if (imageFile == null)
            {
                base.OnDragDrop(drgevent);
                return;
            }
            Size imageSize = imageFile.FullSizeImage.Size;
            // Wide images are scaled to a third of the panel width with the aspect ratio kept, and
            // the height is computed first because it needs the original width; a 794-wide panel
            // and an 800 by 600 image give 264 by 198.
            if (imageSize.Width > this.Width / 3)
            {
                imageSize.Height = this.Width / 3 * imageSize.Height / imageSize.Width;
                imageSize.Width = this.Width / 3;
            }
            Point drawLocation = this.PointToClient(new Point(drgevent.X, drgevent.Y));
            // Shifts the drop point so the box's right and bottom edges stay inside the panel.
            if (drawLocation.X + imageSize.Width > this.Width)
            {
                drawLocation.X = this.Width - imageSize.Width;
            }
            if (drawLocation.Y + imageSize.Height > this.Height)
            {
                drawLocation.Y = this.Height - imageSize.Height;
            }
            TemplateImageBox box = (TemplateImageBox)createTemplateBox(drawLocation, imageSize, "imagen", imageFile.LongFileName);
            // The in-memory full-size image replaces whatever was loaded from the file path.
            box.Image = imageFile.FullSizeImage;
            base.OnDragDrop(drgevent);
        }

        /// <summary>
        /// Ctrl+Z undoes, Ctrl+Y redoes and Ctrl+Delete hides the selected boxes.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Control && (e.KeyCode == Keys.Z)) undo();
            if (e.Control && (e.KeyCode == Keys.Y)) redo();
            if (e.Control && (e.KeyCode == Keys.Delete)) delete();
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Leaving the panel erases any frame and cancels the drag, so a later mouse up creates no
        /// box.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            if (selectedAreaRect != Rectangle.Empty)
            {
                drawTemporalFrame();
                selectedAreaRect = Rectangle.Empty;
                Application.DoEvents();
            }
            mouseDown = false;
            base.OnMouseLeave(e);
        }

        #region "Events"
        /// <summary>
        /// Makes the sender the selection and deselects every other box. It reports the sender's
        /// text style, parsed from its section format, or null for image and logo boxes.
        /// </summary>
        void box_SelectionChanged(object sender, EventArgs e)
        {
            selected = (ITemplateBox)sender;
            foreach (Control box in this.Controls)
            {
                ITemplateBox afilData = (ITemplateBox)box;
                if (afilData.Selected && ((object)afilData != sender))
                {
                    afilData.Selected = false;
                    box.Invalidate();
                }
            }
            if (TextStyleChanged != null)
            {
                TextStyle style = null;
                if (sender is TemplateTextBox)
                {

                    TemplateTextBox box = (TemplateTextBox)sender;
                    string key = box.Tag.ToString();
                    gesimagSeccion info = dicSecciones[key];
                    style = TextStyle.Parse(info.formato );
                }
                TextStyleChanged(this, new TextStyleEventArgs(style));
            }
        }

        /// <summary>
        /// Records a Mover action in standard units for a box that was moved or resized and copies
        /// the values into its section. It then brings the box to front and renumbers every
        /// section's orden from the z-order.
        /// </summary>
        void box_LocationInfoChanged(object sender, EventArgs e)
        {
            Control box = (Control)sender;
            // Events from boxes no longer on the panel, such as those discarded by a rebuild, are
            // ignored.
            if (!this.Controls.Contains(box)) return;
            String key = box.Tag.ToString();
            Point viewPortPoint = ToStandardPort(box.Location, Zoom);
            Size viewPortSize = ToStandardPort(box.Size, Zoom);
            TemplateActionItem item = new TemplateActionItem(key, TemplateAction.Mover);
            item.X = viewPortPoint.X;
            item.Y = viewPortPoint.Y;
            item.Width = viewPortSize.Width;
            item.Height = viewPortSize.Height;
            actionList.Add(item);
            gesimagSeccion info = dicSecciones[key];
            info.posX = viewPortPoint.X;
            info.posY = viewPortPoint.Y;
            info.ancho = viewPortSize.Width;
            info.alto = viewPortSize.Height;
            box.BringToFront();
            foreach (Control otros in this.Controls)
            {
                otros.Invalidate();
                String idOtros = otros.Tag.ToString();
                // Child index 0 is the front of the z-order, so the front box gets orden equal to
                // the box count and the back one gets 1; with three boxes the values are 3, 2 and
                // 1.
                dicSecciones[idOtros].orden = this.Controls.Count - this.Controls.GetChildIndex(otros);
            }
            this.Update();
            this.Invalidate();
        }

        /// <summary>
        /// Records the new image path as an AsignarImagen action and stores its relative form in
        /// the section.
        /// </summary>
        void box_ImageDropped(object sender, EventArgs e)
        {
            TemplateImageBox box = (TemplateImageBox)sender;
            string key = box.Tag.ToString();
            TemplateActionItem item = new TemplateActionItem(key, TemplateAction.AsignarImagen);
            item.Path = box.ImagePath;
            actionList.Add(item);
            //se guarda la ruta relativa
            if (!string.IsNullOrEmpty(item.Path)) dicSecciones[key].valor = Modelo.Servicios.ServicioGestorImagenes.ServicioGestorImagenes.obtenerRutaRelativa(instancia, numEmpresa, item.Path);
        }

        /// <summary>
        /// Forwards the box's image path to ImageOpened listeners.
        /// </summary>
        void box_ImageDoubleClicked(object sender, EventArgs e)
        {
            TemplateImageBox box = (TemplateImageBox)sender;
            if (ImageOpened != null) ImageOpened(this, new OpenImageEventArgs(box.ImagePath));
        }

        /// <summary>
        /// Records the edited text as a CambiarTexto action and copies it into the section.
        /// </summary>
        void box_TextValueChanged(object sender, EventArgs e)
        {
            TemplateTextBox box = (TemplateTextBox)sender;
            string key = box.Tag.ToString();
            TemplateActionItem item = new TemplateActionItem(key, TemplateAction.CambiarTexto);
            item.Text = box.TextValue;
            actionList.Add(item);
            dicSecciones[key].valor = box.TextValue;
        }

        /// <summary>
        /// Copies the box's new format into its section and restarts the repaint timer.
        /// </summary>
        void box_FormatChanged(object sender, EventArgs e)
        {
            TemplateTextBox box = (TemplateTextBox)sender;
            string key = box.Tag.ToString();
            TemplateActionItem item = new TemplateActionItem(key, TemplateAction.CambiarFormato);
            item.Format = box.Format;
            dicSecciones[key].formato = box.Format;
            timer.Start();
        }

        /// <summary>
        /// Opens a context menu for the box, passing the template's client and expediente ids,
        /// which are looked up from storage on each right click.
        /// </summary>
        void box_RightMouseClick(object sender, MouseEventArgs e)
        {
            ITemplateBox viewBox = (ITemplateBox)sender;
            Control box = (Control)viewBox;
            gesimagPlantilla plant = ServicioGestorImagenes.buscarPlantilla(instancia, numEmpresa, IdPlantilla);
            TemplateBoxContextMenu menu = new TemplateBoxContextMenu(instancia, numEmpresa, plant.icodcli, plant.inumexp, plant.iyear, 
                viewBox, dicSecciones[box.Tag.ToString()], ShowImages);
            menu.ImageOpened += new EventHandler(menu_ImageOpened);
            menu.TemplateBoxDeleted += new EventHandler(menu_TemplateBoxDeleted);
            menu.ImageAdded += new TemplateBoxContextMenu.ImageAddedEventHandler(menu_ImageAdded);
            menu.Display();
        }

        void menu_ImageAdded(object sender, OpenImageEventArgs e)
        {
            if (ImageAdded != null) ImageAdded(this, e);
        }

        /// <summary>
        /// Removes the box from the panel; save, arrangeTemplateBoxes and drawImage only walk
        /// Controls, so the box no longer takes part in them.
        /// </summary>
        void menu_TemplateBoxDeleted(object sender, EventArgs e)
        {
            TemplateBoxContextMenu menu = (TemplateBoxContextMenu)sender;
            this.Controls.Remove((Control)menu.box);
        }

        /// <summary>
        /// Raises ImageOpened with the image path of the menu's box, which is cast to
        /// TemplateImageBox.
        /// </summary>
        void menu_ImageOpened(object sender, EventArgs e)
        {
            TemplateBoxContextMenu menu = (TemplateBoxContextMenu)sender;
            if (ImageOpened != null) ImageOpened(this, new OpenImageEventArgs(((TemplateImageBox)menu.box).ImagePath));
        }

        /// <summary>
        /// Draws the template into the page bounds of a printed page.
        /// </summary>
        void printdoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            Rectangle pagearea = e.PageBounds;
            drawImage(pagearea, e.Graphics);
        }

        /// <summary>
        /// Paints each visible box that has content into pagearea with a 20-pixel margin, scaling
        /// from panel pixels with integer division; with pagearea and panel both 794 wide, a box at
        /// X 100 is drawn at 20 + 100 × 754 / 794 = 114.
        /// </summary>
        void drawImage(Rectangle pagearea, Graphics g)
        {
            g.Clear(Color.White);
            int gap = 20;
            Pen greenDottedPen = new Pen(Estilos.verde, 2f);
            foreach (Control box in this.Controls)
            {
                int left = gap + box.Location.X * (pagearea.Width - 2 * gap) / this.Width;
                int top = gap + box.Location.Y * (pagearea.Height - 2 * gap) / this.Height;
                int width = box.Size.Width * (pagearea.Width - 2 * gap) / this.Width;
                int height = box.Size.Height * (pagearea.Height - 2 * gap) / this.Height;

                if (box is TemplateImageBox)
                {
                    TemplateImageBox image = (TemplateImageBox)box;
                    if (image.Visible && image.Image != null)
                        g.DrawImage(image.Image, left, top, width, height);
                }
                else if (box is TemplateTextBox)
                {
                    TemplateTextBox text = (TemplateTextBox)box;
                    // Text is drawn with the panel's Font in black and wraps inside the box
                    // rectangle; the section format is not applied here.
                    if (text.Visible && text.TextValue != null)
                        g.DrawString(text.TextValue, this.Font, new SolidBrush(Color.Black), new RectangleF(left, top, width, height));
                }
                else if (box is TemplateLogoBox)
                {
                    TemplateLogoBox logo = (TemplateLogoBox)box;
                    if (logo.Visible && logo.Image != null)
                        g.DrawImage(logo.Image, left, top, width, height);
                }
            }

        }

        /// <summary>
        /// Stops first so each Start gives a single delayed repaint.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();
            this.Update();
            this.Refresh();
            this.Invalidate();
        }

        void actionList_ListChanged(object sender, EventArgs e) {
            if (TemplateModified != null) TemplateModified(this, EventArgs.Empty);
        }
        
        #endregion
    }
}
