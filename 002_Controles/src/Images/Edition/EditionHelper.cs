/*
 * Coordinates interactive editing of one image file between an edition toolbar and a picture box,
 * which it reaches through the IEditionToolbar and IPictureBox interfaces and, for coordinate and
 * scroll work, through casts to ImageView.ImageBox. Setting ImagePath loads the file, builds a
 * reduced working bitmap and a thumbnail, and clears the undo history. Toolbar actions go into an
 * ActionsHelper list and are replayed on a copy of the working bitmap for display, while saving
 * reloads the full file and replays them with the reduction ratio. Mouse, key and paint events are
 * routed by the current edition mode to the crop, calibration and measure helpers, whose results
 * go out as events carrying image-space points. The small EventArgs classes at the end carry the
 * data for those events.
 */
using System;
using System.Drawing;
using Controles.Images.Auxiliar;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Controles.Images.Edition
{
    public class EditionHelper
    {
        #region ' Atributos '
        /// <summary>
        /// Source of edition mode, zoom, thumbnail, measure list and calibration state; its events
        /// drive most of the work here.
        /// </summary>
        private IEditionToolbar toolbar;
        private IPictureBox pictureBox;
        /// <summary>
        /// Working copy of the loaded file, possibly scaled down; refreshImage copies it and
        /// replays the action list, so it must never be changed in place.
        /// </summary>
        private Bitmap initialImage;
        /// <summary>
        /// The bitmap shown in the picture box, always rebuilt from initialImage plus the recorded
        /// actions.
        /// </summary>
        private Bitmap currentImage;
        private Bitmap initialPreviewImage;
        private Bitmap currentPreviewImage;
        private Brush brushDimCrop;
        /// <summary>
        /// The crop, calibration and measure helpers each receive the current image bounds through
        /// the ImageBounds property.
        /// </summary>
        private CropHelper cropHelper;
        private CalibrationHelper calibrationHelper;
        private MeassureHelper meassureHelper;
        private ActionsHelper actionsHelper = null;
        /// <summary>
        /// Ratio of the source image's longest side to the working size, or 0 when the source
        /// already fits and was copied at full size; savingImage and getImageWithChanges pass it to
        /// ActionsHelper.Apply, while refreshImage passes 0.
        /// </summary>
        private float escala = 0;

        //Indica el tamaño relativo de la imagen que sale del escaner respecto de la imagen de trabajo.
        //En este caso indica que la imagen que salga del escaner será un 65% mas grande que la pantalla en cuanto a ancho o alto se refiere.
        //La imagen trabajo será de este tamaño.
        private float WorkingScale = 0.65f;

        //Tamaño de la imagen original
        private Size orgImageSize;

        //Dimensiones actuales de la imagen
        private Rectangle imageBounds;

        /// <summary>
        /// Alpha 100 of 255 gives a translucent gray used to dim the area outside the crop
        /// selection.
        /// </summary>
        private Color CropDimColor = Color.FromArgb(100, Color.Gray);
        private string imagePath;

        /// <summary>
        /// Longest side in pixels of the toolbar thumbnail.
        /// </summary>
        private const int THUMBNAIL_SIZE = 120;
        #endregion

        #region ' eventos '

        /// <summary>
        /// Raised whenever the action list reports a change, so subscribers can track unsaved
        /// edits.
        /// </summary>
        public event EventHandler ImageModified;

        /// <summary>
        /// Raised while crop data changes and when measuring starts.
        /// </summary>
        public event EventHandler ActionRequiered;

        #endregion

        #region ' Delegados '

        /// <summary>
        /// Both segment events report points already converted to image coordinates.
        /// </summary>
        public delegate void CalibrationPerformedEventHandler(object sender, SegmentEventArgs e);
        public event CalibrationPerformedEventHandler CalibrationPerformed;

        public delegate void MeassurePerformedEventHandler(object sender, SegmentEventArgs e);
        public event MeassurePerformedEventHandler MeassurePerformed;

        #endregion

        #region ' Propiedades '
        private Rectangle ImageBounds
        {
            get { return imageBounds; }
            // Each assignment is pushed to all three helpers, so they must exist before the first
            // set; the constructor sets this last for that reason. Assigning Rectangle.Empty makes
            // the next paint re-read the viewport.
            set
            {
                imageBounds = value;
                cropHelper.ImagenBounds = imageBounds;
                calibrationHelper.ImagenBounds = imageBounds;
                meassureHelper.ImagenBounds = imageBounds;
            }
        }

        public string ImagePath
        {
            get
            {
                return imagePath;
            }
            // Changing the path leaves any edit mode, drops the crop selection and current measure
            // and clears the undo history before the new file is loaded, so no action recorded for
            // the old image is replayed on the new one.
            set
            {
                imagePath = value;
                pictureBox.EditionMode = ImageEditionMode.Normal;
                toolbar.EditionMode = ImageEditionMode.Normal;
                cropHelper.clearCrop();
                meassureHelper.Clear();
                clearActions();
                createImage();
            }
        }

        public bool HasChanges
        {
            get
            {
                return actionsHelper.HasChanges;
            }
        }

        private CalibrationInfo calibrationInfo;
        public CalibrationInfo Calibration
        {
            get
            {
                return calibrationInfo;
            }
            // The value is dereferenced at once, so assigning null throws. The toolbar receives
            // the table form of the measures and the picture box the MeassureInfo list.
            set
            {
                calibrationInfo = value;

                toolbar.Calibrated = calibrationInfo.Calibrated;
                pictureBox.Calibrated = calibrationInfo.Calibrated;

                toolbar.Meassures = calibrationInfo.MeassuresTable;
                pictureBox.Meassures = calibrationInfo.MeassuresInfo;
            }
        }

        public int CurrentMeassureIndex
        {
            get
            {
                return toolbar.CurrentMeassureIndex;
            }
        }

        /// <summary>
        /// Toggled by the toolbar's show/hide command and forced on by startMeassuring;
        /// drawMeassureLines draws nothing while it is false.
        /// </summary>
        public bool ShowLines;

        public int Zoom
        {
            get
            {
                return toolbar.Zoom;
            }
            // The toolbar is only written when the value differs from its current zoom.
            set 
            {
                if (toolbar.Zoom != value)
                    toolbar.Zoom = value;
            }
        }

        #endregion

        #region ' constructor '
        /// <summary>
        /// Wires every toolbar and picture box event to this helper, so both collaborators must be
        /// fully built before construction and are held for the helper's lifetime.
        /// </summary>
        public EditionHelper(IEditionToolbar toolbar, IPictureBox pictureBox)
        {
            this.toolbar = toolbar;
            this.pictureBox = pictureBox;

            actionsHelper = new ActionsHelper();
            actionsHelper.ListChanged += new EventHandler(actionsHelper_ListChanged);

            cropHelper = new CropHelper(pictureBox.Control);
            calibrationHelper = new CalibrationHelper(pictureBox.Control);
            meassureHelper = new MeassureHelper(pictureBox.Control);

            toolbar.ActionPerformed += new EventHandler<ActionEventArgs>(toolbar_ActionPerformed);
            toolbar.UndoAction += new EventHandler(toolbar_UndoAction);
            toolbar.RedoAction += new EventHandler(toolbar_RedoAction);
            toolbar.ZoomLocationChanged += new EventHandler(toolbar_ZoomLocationChanged);
            toolbar.ZoomChanged += new EventHandler(toolbar_ZoomChanged);
            toolbar.EditionModeChanged += new EventHandler(toolbar_EditionModeChanged);
            toolbar.SaveAction += new EventHandler(toolbar_SaveAction);
            toolbar.CreateMeassure += new EventHandler(toolbar_CreateMeassure);
            toolbar.DeleteMeassure += new EventHandler(toolbar_DeleteMeassure);
            toolbar.ShowHideMeassure += new EventHandler(toolbar_ShowHideMeassure);
            toolbar.EditMeassure += new EventHandler(toolbar_EditMeassure);
            toolbar.MeassureVisibilityChanged += new EventHandler<SelectionEventArgs>(toolbar_MeassureVisibilityChanged);

            brushDimCrop = new SolidBrush(CropDimColor);

            pictureBox.OnEditionMouseDown += new MouseEventHandler(Control_MouseDown);
            pictureBox.OnEditionMouseUp += new MouseEventHandler(Control_MouseUp);
            pictureBox.OnEditionMouseMove += new MouseEventHandler(Control_MouseMove);
            pictureBox.Painting += new PaintEventHandler(pictureBox_Painting);
            pictureBox.Control.Resize += new EventHandler(Control_Resize);
            pictureBox.Control.KeyDown += new KeyEventHandler(Control_KeyDown);
            pictureBox.ZoomChanged += new EventHandler(pictureBox_ZoomChanged);

            // Done after the helpers exist because the ImageBounds setter writes to all three of
            // them.
            ImageBounds = Rectangle.Empty;
        }
        
        #endregion
        
        #region ' Eventos de los Helpers '

        private void actionsHelper_ListChanged(object sender, EventArgs e)
        {
            if (ImageModified != null) ImageModified(this, EventArgs.Empty);
        }

        /// <summary>
        /// Records the action and rebuilds the displayed image from the untouched working copy, so
        /// the new action is applied after all earlier ones. Also called from the Enter key in crop
        /// mode.
        /// </summary>
        private void toolbar_ActionPerformed(object sender, ActionEventArgs e)
        {
            actionsHelper.addAction(e.ActionItem);
            refreshImage();
        }

        private void toolbar_RedoAction(object sender, EventArgs e)
        {
            redo();
        }

        private void toolbar_UndoAction(object sender, EventArgs e)
        {
            undo();
        }

        /// <summary>
        /// Scrolls the image box so the toolbar's outer zoom rectangle location, scaled to the
        /// current zoom, becomes the visible origin.
        /// </summary>
        private void toolbar_ZoomLocationChanged(object sender, EventArgs e)
        {
            Rectangle outerRect = toolbar.OuterZoomRect;
            Point location = outerRect.Location;
            Point imageLocation = ((ImageView.ImageBox)pictureBox.Control).PointToImage(location);
            Point scrolledLocation = ((ImageView.ImageBox)pictureBox.Control).GetScaledPoint(outerRect.Location);
            ((ImageView.ImageBox)pictureBox.Control).ScrollTo(scrolledLocation.X, scrolledLocation.Y);
        }

        /// <summary>
        /// Entering crop mode discards any previous selection and re-reads the viewport so the crop
        /// helper works against the bounds currently on screen.
        /// </summary>
        private void toolbar_EditionModeChanged(object sender, EventArgs e)
        {
            pictureBox.EditionMode = toolbar.EditionMode;
            
            if (pictureBox.EditionMode == ImageEditionMode.Crop)
            {
                cropHelper.clearCrop();
                ImageBounds = ((ImageView.ImageBox)pictureBox.Control).GetImageViewPort();
            }
            repaint();
        }

        private void toolbar_SaveAction(object sender, EventArgs e)
        {
            saveImage();
        }

        /// <summary>
        /// Applies the toolbar zoom to the picture box and then re-scrolls, since the scaled
        /// location depends on the new zoom.
        /// </summary>
        private void toolbar_ZoomChanged(object sender, EventArgs e)
        {
            pictureBox.Zoom = toolbar.Zoom;
            toolbar_ZoomLocationChanged(sender, e);
        }

        /// <summary>
        /// Subscribers run before the in-progress measure is cleared and the control repainted.
        /// </summary>
        private void toolbar_DeleteMeassure(object sender, EventArgs e)
        {
            if (DeleteMeassure != null)
                DeleteMeassure(this, EventArgs.Empty);
            meassureHelper.Clear();
            repaint();
        }

        public event EventHandler CreateMeassure;
        private void toolbar_CreateMeassure(object sender, EventArgs e)
        {
            if (CreateMeassure != null)
                CreateMeassure(this, EventArgs.Empty);
        }

        private void toolbar_ShowHideMeassure(object sender, EventArgs e)
        {
            ShowLines = !ShowLines;
            repaint();
        }

        public event EventHandler DeleteMeassure;
        public event EventHandler EditMeassure;
        public event EventHandler<SelectionEventArgs> MeassureVisibilityChanged;

        /// <summary>
        /// After subscribers have handled the edit, the toolbar list is reloaded from
        /// calibrationInfo so it reflects their changes.
        /// </summary>
        private void toolbar_EditMeassure(object sender, EventArgs e)
        {
            if (EditMeassure != null)
                EditMeassure(this, EventArgs.Empty);
            repaint();
            toolbar.Meassures = calibrationInfo.MeassuresTable;
        }

        /// <summary>
        /// Same order as editing: forward to subscribers, repaint, then reload the toolbar's
        /// measure table.
        /// </summary>
        private void toolbar_MeassureVisibilityChanged(object sender, SelectionEventArgs e)
        {
            if (MeassureVisibilityChanged != null)
                MeassureVisibilityChanged(this, e);
            repaint();
            toolbar.Meassures = calibrationInfo.MeassuresTable;
        }

        /// <summary>
        /// Control.MouseButtons is the static set of buttons held now, not e.Button, so any press
        /// that is not exactly the left button alone takes the first branch and never captures the
        /// mouse.
        /// </summary>
        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            Control ctrl = (Control) sender;
            if (Control.MouseButtons != MouseButtons.Left)
            {
                // Only measure mode reacts to other buttons; a right click ends measuring and
                // returns both the picture box and the toolbar to Normal.
                if (pictureBox.EditionMode == ImageEditionMode.Meassure)
                {
                    meassureHelper.MouseDown(e.X, e.Y, e.Button);
                    if (e.Button == MouseButtons.Right)
                    {
                        pictureBox.EditionMode = ImageEditionMode.Normal;
                        toolbar.EditionMode = ImageEditionMode.Normal;
                    }
                }
                return;
            }
            // Capturing the mouse keeps move and up events coming to the control while dragging,
            // and MouseMove uses the capture flag to tell a drag from a hover.
            ctrl.Capture = true;

            switch (pictureBox.EditionMode)
            {
                case ImageEditionMode.Normal:
                    break;
                case ImageEditionMode.Crop:
                    cropHelper.MouseDown(e.X, e.Y);
                    break;
                case ImageEditionMode.Calibration:
                    calibrationHelper.MouseDown(e.X, e.Y);
                    break;
                case ImageEditionMode.Meassure:
                    meassureHelper.MouseDown(e.X, e.Y, e.Button);
                    // A measure segment is reported on a left click once the helper already holds
                    // a start point.
                    if (e.Button == MouseButtons.Left)
                    {
                        if (meassureHelper.StartPoint != Point.Empty)
                            performMeassure();
                    }
                    break;
                case ImageEditionMode.Selection:
                    break;
                default:
                    break;
            }
        }

        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            Control ctrl = (Control)sender;
            switch (pictureBox.EditionMode)
            {
                case ImageEditionMode.Normal:
                    break;
                // While dragging, the selection is resized and ActionRequiered raised; without
                // capture only the cursor shape is updated for the position under the mouse.
                case ImageEditionMode.Crop:
                    if (ctrl.Capture)
                    {
                        cropHelper.MouseMove(e.X, e.Y);
                        OnCropDataChanged();
                    }
                    else
                        cropHelper.SetCursor(e.X, e.Y);
                    break;
                case ImageEditionMode.Calibration:
                    if (ctrl.Capture)
                        calibrationHelper.MouseMove(e.X, e.Y);
                    break;
                // Measure moves are forwarded with or without capture so the helper can follow the
                // pointer between clicks.
                case ImageEditionMode.Meassure:
                    meassureHelper.MouseMove(e.X, e.Y);
                    break;
                case ImageEditionMode.Selection:
                    break;
                default:
                    break;
            }
        }
        
        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            Control ctrl = (Control) sender;
            // Capture is released first for every mode.
            ctrl.Capture = false;

            switch (pictureBox.EditionMode)
            {
                case ImageEditionMode.Normal:
                    break;
                case ImageEditionMode.Crop:
                    this.cropHelper.MouseUp(e.X, e.Y);
                    ctrl.Invalidate();
                    break;
                // Only a left-button release completes a calibration; the segment ends are
                // converted from control to image coordinates, reported, and the editor returns to
                // Normal with both views marked as calibrated.
                case ImageEditionMode.Calibration:
                    if (e.Button != MouseButtons.Left)
                        break;
                    this.calibrationHelper.MouseUp(e.X, e.Y);

                    Point point1 = ((ImageView.ImageBox)pictureBox).PointToImage(this.calibrationHelper.StartPoint);
                    Point point2 = ((ImageView.ImageBox)pictureBox).PointToImage(this.calibrationHelper.EndPoint);
                    if (CalibrationPerformed != null)
                        CalibrationPerformed(this, new SegmentEventArgs(point1,point2));

                    pictureBox.EditionMode = ImageEditionMode.Normal;
                    toolbar.EditionMode = ImageEditionMode.Normal;
                    pictureBox.Calibrated = true;
                    toolbar.Calibrated = true;
                    break;
                case ImageEditionMode.Meassure:
                    this.meassureHelper.MouseUp(e.X, e.Y);
                    break;
                case ImageEditionMode.Selection:
                    break;
                default:
                    break;
            }
        }

        public event EventHandler ImageChanged;
        

        /// <summary>
        /// A zoom change moves the image on screen, so the helpers get the new viewport.
        /// </summary>
        private void pictureBox_ZoomChanged(object sender, EventArgs e)
        {
            ImageBounds = ((ImageView.ImageBox)pictureBox.Control).GetImageViewPort();
        }

        /// <summary>
        /// Runs on every paint: refreshes the toolbar zoom indicator and, if the bounds were reset,
        /// reads the viewport again before drawing the overlay for the current mode.
        /// </summary>
        private void pictureBox_Painting(object sender, PaintEventArgs e)
        {
            Size imageSize = pictureBox.Image != null ? pictureBox.Image.Size : Size.Empty;
            toolbar.updateZoom(pictureBox.Zoom, e.ClipRectangle, imageSize);

            if (ImageBounds.IsEmpty)
                ImageBounds = ((ImageView.ImageBox)pictureBox.Control).GetImageViewPort();
            
            switch (pictureBox.EditionMode)
            {
                case ImageEditionMode.Normal:
                    drawMeassureLines(e.Graphics);
                    break;
                case ImageEditionMode.Crop:
                    OnCropDataChanged();
                    DrawCrop(e.Graphics);
                    break;
                case ImageEditionMode.Calibration:
                    break;
                case ImageEditionMode.Meassure:
                    drawMeassureLines(e.Graphics);
                    break;
                case ImageEditionMode.Selection:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Keys matter only in crop and measure modes.
        /// </summary>
        private void Control_KeyDown(object sender, KeyEventArgs e)
        {
            if (pictureBox.EditionMode == ImageEditionMode.Normal)
                return;
            if (pictureBox.EditionMode == ImageEditionMode.Crop)
            {
                // The selection's top-left and bottom-right corners are converted to image
                // coordinates before clearCrop is called; a selection at (100,50) of size 200x100
                // maps the corners (100,50) and (300,150), and the rectangle's size is their
                // difference.
                Point relLocation = new Point(cropHelper.SelectedArea.X - imageBounds.X, cropHelper.SelectedArea.Y - imageBounds.Y);
                Point imageLocation = ((ImageView.ImageBox)pictureBox.Control).PointToImage(cropHelper.SelectedArea.Location);
                Point imageLocation2 = ((ImageView.ImageBox)pictureBox.Control).PointToImage(cropHelper.SelectedArea.Location.X + cropHelper.SelectedArea.Width, cropHelper.SelectedArea.Location.Y + cropHelper.SelectedArea.Height);
                Rectangle newRectangle = new Rectangle(imageLocation.X, imageLocation.Y, imageLocation2.X - imageLocation.X, imageLocation2.Y - imageLocation.Y);

                // Enter and Escape both drop the selection, and only Enter then records a Cortar
                // action with the image-space rectangle.
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape) 
                    clearCrop();
                if (e.KeyCode == Keys.Return)
                    toolbar_ActionPerformed(this, new ActionEventArgs(new ActionItem(ImageAction.Cortar, newRectangle)));

                // Any key other than the ones above also leaves crop mode without recording an
                // action.
                pictureBox.EditionMode = ImageEditionMode.Normal;
                toolbar.EditionMode = ImageEditionMode.Normal;
            }
            if (pictureBox.EditionMode == ImageEditionMode.Meassure)
            {
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
                {
                    pictureBox.EditionMode = ImageEditionMode.Normal;
                    toolbar.EditionMode = ImageEditionMode.Normal;
                    ((Control)pictureBox).Capture = false;
                    meassureHelper.Clear();
                }
            }
        }

        /// <summary>
        /// Emptying the bounds defers the recalculation to the next paint, when the new viewport is
        /// known.
        /// </summary>
        private void Control_Resize(object sender, EventArgs e)
        {
            ImageBounds = Rectangle.Empty;
        }
        
        #endregion

        #region ' Métodos '

        /// <summary>
        /// Nothing happens until an image has been loaded.
        /// </summary>
        private void refreshImage()
        {
            if (initialImage == null)
                return;

            currentImage = new Bitmap(initialImage);
            // Actions are replayed on the working image with a ratio of 0.
            actionsHelper.Apply(ref currentImage, 0);
            pictureBox.Image = currentImage;

            //Handle preview
            if ((currentImage.Width > THUMBNAIL_SIZE) && (currentImage.Height > THUMBNAIL_SIZE))
                currentPreviewImage = (Bitmap) ImageResizer.CreateThumbnailFromImage(currentImage, THUMBNAIL_SIZE);
            else
                currentPreviewImage = currentImage;
            toolbar.Thumbnail = currentPreviewImage;
        }

        /// <summary>
        /// Any load or processing exception is swallowed, so a failed load raises no error to the
        /// caller. The loaded source is disposed in every case, after onNewImage has copied what it
        /// needs.
        /// </summary>
        private void createImage()
        {
            Bitmap srcImage = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                srcImage = ImageHelper.ToImage(ImagePath);
                onNewImage(srcImage,srcImage.RawFormat);
            }
            catch (Exception)
            {
            }
            finally
            {
                if (srcImage!=null) srcImage.Dispose();
            }
        }

        private void clearActions()
        {
            actionsHelper.clearActions();
        }

        /// <summary>
        /// Builds the working image before clearing actions and records the full source size, which
        /// the crop helper receives for its original-image coordinates.
        /// </summary>
        private void onNewImage(Bitmap srcImage, ImageFormat format)
        {
            createWorkingImage(srcImage);
            clearActions();
            orgImageSize = srcImage.Size;
            cropHelper.OriginalImagenSize = orgImageSize;
        }

        /// <summary>
        /// Releases the previous working, displayed and preview bitmaps before building new ones.
        /// </summary>
        private void createWorkingImage(Image srcImage)
        {
            if (initialImage != null)
            {
                initialImage.Dispose();
                initialImage = null;
            }
            if (currentImage != null)
            {
                currentImage.Dispose();
                currentImage = null;
                currentPreviewImage.Dispose();
                currentPreviewImage = null;
            }

            //Creamos el bitmap de trabajo
            int maxSize = Convert.ToInt32(Math.Max(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height) * WorkingScale);
            // Non-short-circuit AND of two bools; both sides must be within the cap for a plain
            // copy.
            if ((srcImage.Width <= maxSize) & (srcImage.Height <= maxSize))
            {
                escala = 0;
                initialImage = new Bitmap(srcImage);
            }
            else
            {
                escala = Convert.ToSingle(Math.Max(srcImage.Width, srcImage.Height)) / Convert.ToSingle(maxSize);
                int WorkingImgWidth = Convert.ToInt32(Convert.ToSingle(srcImage.Width) / escala);
                int WorkingImgHeight = Convert.ToInt32(Convert.ToSingle(srcImage.Height) / escala);
                initialImage = new Bitmap(WorkingImgWidth, WorkingImgHeight);
                Graphics wImgGraphics = Graphics.FromImage(initialImage);
                try
                {
                    // Bilinear interpolation is used when drawing the full source into the smaller
                    // working bitmap.
                    wImgGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
                    Rectangle r = new Rectangle(0, 0, WorkingImgWidth, WorkingImgHeight);
                    wImgGraphics.DrawImage(srcImage, r, 0, 0, srcImage.Width, srcImage.Height, GraphicsUnit.Pixel);               
                }
                finally
                {
                    wImgGraphics.Dispose();
                }
            }

            currentImage = new Bitmap(initialImage);

            // The thumbnail is always made from the working image here, and the toolbar gets a
            // separate copy of it.
            initialPreviewImage = (Bitmap) ImageResizer.CreateThumbnailFromImage(initialImage, THUMBNAIL_SIZE);
            currentPreviewImage = new Bitmap(initialPreviewImage);
            toolbar.Thumbnail = currentPreviewImage;
            pictureBox.Image = currentImage;

            //Set the image viewport
            ImageBounds = ((ImageView.ImageBox)pictureBox.Control).GetImageViewPort();
        }

        /// <summary>
        /// Fits the current image inside the control's display rectangle while keeping its aspect
        /// ratio, then centres it.
        /// </summary>
        private void drawImage(Graphics g)
        {
            Rectangle drop = pictureBox.Control.DisplayRectangle;

            //Cuanto más peque?a se ve la imagen en pantalla, mayor 
            //es el factor de interpolación para obtener una imagen de 
            //mayor calidad.
            float imgViewWidth = Math.Max(drop.Width, 0);
            float imgViewHeigth = Math.Max(drop.Height, 0);
            float wImageWidth = currentImage.Width;
            float wImageHeight = currentImage.Height;
            // The larger of the two ratios decides the factor; a 1600x900 image in an 800x600 area
            // gives max(2, 1.5) = 2 and a 800x450 target, centred with top = (600 - 450) / 2 = 75
            // on an 800x600 control.
            float intFactor = Math.Max(Convert.ToSingle(wImageWidth / imgViewWidth), Convert.ToSingle(wImageHeight / imgViewHeigth));
            int imgWidth = Convert.ToInt32(Convert.ToSingle(wImageWidth) / intFactor);
            int imgHeight = Convert.ToInt32(Convert.ToSingle(wImageHeight) / intFactor);

            //Se calcula la posición del punto de inicio de la imagen 
            //en pantalla para que aparezca justo en el centro.
            int left = (pictureBox.Control.Width - imgWidth) / 2;
            int top = (pictureBox.Control.Height - imgHeight) / 2;

            Rectangle target = new Rectangle(left, top, imgWidth, imgHeight);
        }

        /// <summary>
        /// Called on every crop drag move and every crop-mode paint, so subscribers hear about
        /// selection changes often.
        /// </summary>
        private void OnCropDataChanged()
        {
            Rectangle OriginalCroppedArea = this.cropHelper.OriginalImagenSelectedArea;
            if (ActionRequiered != null) ActionRequiered(this, EventArgs.Empty);
        }

        /// <summary>
        /// Resets the bounds so the next paint re-reads the viewport, drops the selection and
        /// returns both views to Normal.
        /// </summary>
        private void clearCrop()
        {
            ImageBounds = Rectangle.Empty;
            cropHelper.clearCrop();
            pictureBox.EditionMode = ImageEditionMode.Normal;
            toolbar.EditionMode = ImageEditionMode.Normal;
        }

        /// <summary>
        /// Nothing is drawn while the control holds the mouse and the toolbar is in Normal mode, or
        /// while there is no selection.
        /// </summary>
        private void DrawCrop(Graphics g)
        {
            if ((pictureBox.Control.Capture) && (toolbar.EditionMode == ImageEditionMode.Normal))
                return;

            if (!cropHelper.Empty)
            {
                Rectangle c = cropHelper.SelectedArea;
                // The region is the image bounds minus the selection, so only the part outside the
                // crop is dimmed.
                Region r = new Region(imageBounds);
                r.Exclude(c);
                g.FillRegion(this.brushDimCrop, r);
                r.Dispose();

                using (Font f = new Font("Verdana",10,FontStyle.Regular))
                {
                    ControlPaint.DrawFocusRectangle(g, cropHelper.SelectedArea, Color.White, Color.Black);
                    // The hint is placed 5 pixels below the selection in a fixed 400x20 box.
                    Rectangle textBounds = new Rectangle(cropHelper.SelectedArea.X, cropHelper.SelectedArea.Y + cropHelper.SelectedArea.Height + 5, 400, 20);
                    ControlPaint.DrawStringDisabled(g, "Debe presionar la tecla Enter para realizar la operación.",f, Color.Red, textBounds, StringFormat.GenericDefault);
                }
            }
        }

        /// <summary>
        /// Converts the helper's segment ends from control to image coordinates before raising
        /// MeassurePerformed, then repaints.
        /// </summary>
        private void performMeassure()
        {
            Point point1 = ((ImageView.ImageBox)pictureBox).PointToImage(this.meassureHelper.StartPoint);
            Point point2 = ((ImageView.ImageBox)pictureBox).PointToImage(this.meassureHelper.EndPoint);

            if (MeassurePerformed != null)
                MeassurePerformed(this, new SegmentEventArgs(point1, point2));

            repaint();      
        }

        /// <summary>
        /// Draws every visible measure from the calibration data as a polyline with a dot at each
        /// point, in image coordinates mapped back to the screen.
        /// </summary>
        private void drawMeassureLines(Graphics g)
        {
            if (!ShowLines)
                return;

            // Above 70% zoom lines are 2 pixels wide with 6-pixel dots; otherwise 1 pixel and 4
            // pixels.
            int width = pictureBox.Zoom > 70 ? 2 : 1;
            int size = pictureBox.Zoom > 70 ? 6 : 4;
            Point point = Point.Empty, point2 = Point.Empty;
            foreach (MeassureInfo meassure in this.Calibration.MeassuresInfo)
            {
                if (!meassure.Visible)
                    continue;
                Point fills1 = Point.Empty;
                
                Pen extraPen = new Pen(meassure.LineColor, width);
                Brush extraBrush = new SolidBrush(meassure.LineColor);
                Image imageBoxImage = ((ImageView.ImageBox)pictureBox).Image;
                bool dibujar = true;
                // A measure with any point beyond the current image's width or height is skipped
                // entirely, which can happen after a crop makes the image smaller.
                foreach (Point p in meassure.Points)
                {
                    if (p.X > imageBoxImage.Width || imageBoxImage.Height < p.Y)
                    {
                        dibujar = false;
                        break;
                    }
                }
                if (!dibujar)
                {
                    extraPen.Dispose();
                    extraBrush.Dispose();
                    continue;
                }
                // Each segment is drawn from the previous point to the current one with a dot at
                // its start; the dot for the final point is added after the loop.
                foreach (Point p in meassure.Points)
                {                    
                    if (fills1 != Point.Empty)
                    {
                        point = ((ImageView.ImageBox)pictureBox).GetOffsetPoint(fills1);
                        point2 = ((ImageView.ImageBox)pictureBox).GetOffsetPoint(p);

                        g.DrawLine(extraPen, point, point2);
                        g.FillEllipse(extraBrush, point.X - size / 2, point.Y - size / 2, size, size);
                    }
                    fills1 = p;
                }
                point = ((ImageView.ImageBox)pictureBox).GetOffsetPoint(fills1);
                g.FillEllipse(extraBrush, point.X - size / 2, point.Y - size / 2, size, size);

                extraPen.Dispose();
                extraBrush.Dispose();
            }
        }

        /// <summary>
        /// Only invalidates; drawing happens later in pictureBox_Painting.
        /// </summary>
        private void repaint()
        {
            pictureBox.Control.Invalidate();
        }

        /// <summary>
        /// Makes up to 10 attempts, sleeping 500 ms after each failure, so a save that never
        /// succeeds blocks the calling thread for about 5 seconds before returning false.
        /// </summary>
        public bool saveImage()
        {
            for (int i = 0; i < 10; i++)
            {
                if (savingImage())
                    return true;
                System.Threading.Thread.Sleep(500);
            }
            return false;
        }
        /// <summary>
        /// Reloads the full-resolution file, replays the actions with escala, writes it back to the
        /// same path in its original format, then rebuilds the working image, which also clears the
        /// undo history.
        /// </summary>
        private bool savingImage()
        {
            bool result = true;
            Bitmap bitmap = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                bitmap = ImageHelper.ToImage(ImagePath);
                // A null load counts as success and nothing is written.
                if (bitmap == null)
                    return true;
                ImageFormat format = bitmap.RawFormat;
                Cursor.Current = Cursors.Default;
                actionsHelper.Apply(ref bitmap, escala);
                bitmap.Save(ImagePath, format);

                onNewImage(bitmap, format);

                //Invocamos el evento para avisar que la imagen fue cambiada y es necesario refrescar.
                if (ImageChanged != null) ImageChanged(this, EventArgs.Empty);
            }
            catch (Exception)
            {
                // Any exception turns into a failed attempt so saveImage can retry.
                result = false;
            }
            finally
            {
                if (bitmap != null) bitmap.Dispose();
            }
            Cursor.Current = Cursors.Default;
            return result;
        }

        /// <summary>
        /// Undo and redo move within the action list and then rebuild the displayed image from the
        /// working copy.
        /// </summary>
        public void undo()
        {
            actionsHelper.undoAction();
            refreshImage();
        }

        public void redo()
        {
            actionsHelper.redoAction();
            refreshImage();
        }

        /// <summary>
        /// Zoom moves in steps of 10 and stops once it reaches 300 or more; from 295 it goes to
        /// 305.
        /// </summary>
        public void zoomIn()
        {
            if (toolbar.Zoom < 300)
                toolbar.Zoom += 10;
        }

        /// <summary>
        /// The lower limit is checked before stepping down, so 35 becomes 25.
        /// </summary>
        public void zoomOut()
        {
            if (toolbar.Zoom > 30)
                toolbar.Zoom -= 10;
        }

        /// <summary>
        /// Clears any previous measure and turns line drawing on before the toolbar enters
        /// measuring.
        /// </summary>
        public void startMeassuring()
        {
            meassureHelper.Clear();
            ShowLines = true;
            repaint();
            if (ActionRequiered != null) ActionRequiered(this, EventArgs.Empty);
            toolbar.startMeassuring();
        }

        /// <summary>
        /// Returns the full-resolution file with all recorded actions applied, without saving it.
        /// The bitmap is not disposed here, so the caller owns it; exceptions are swallowed and
        /// whatever bitmap was loaded so far is returned.
        /// </summary>
        public Bitmap getImageWithChanges()
        {
            bool result = true;
            Bitmap bitmap = null;
            try
            {
                bitmap = ImageHelper.ToImage(ImagePath);
                if (bitmap == null)
                    return null;
                ImageFormat format = bitmap.RawFormat;
                Cursor.Current = Cursors.Default;
                actionsHelper.Apply(ref bitmap, escala);
            }
            catch (Exception)
            {
                result = false;
            }
            return bitmap;
        }
        #endregion
    }

    /// <summary>
    /// Carries the action a toolbar command asks to record; the second constructor builds an
    /// ActionItem from the action alone.
    /// </summary>
    public class ActionEventArgs : EventArgs
    {
        private ActionItem _actionItem;
        public ActionItem ActionItem { get { return _actionItem; } }

        public ActionEventArgs(ActionItem actionItem)
        {
            _actionItem = actionItem;
        }

        public ActionEventArgs(ImageAction action)
        {
            _actionItem = new ActionItem(action);
        }
    }

    /// <summary>
    /// Immutable data describing a crop: the original size, the resulting size and the crop
    /// rectangle.
    /// </summary>
    public class CropDataChangedEventArgs : EventArgs
    {
        private Size _orgSize;
        public Size OrgSize { get { return _orgSize; } }

        private Size _newSize;
        public Size NewSize { get { return _newSize; } }

        private Rectangle _cropBounds;
        public Rectangle CropBounds { get { return _cropBounds; } }

        public CropDataChangedEventArgs(Size orgSize, Size newSize, Rectangle cropBounds)
        {
            _orgSize = orgSize; _newSize = newSize; _cropBounds = cropBounds;
        }
    }

    /// <summary>
    /// Holds the two ends of a segment; as raised here, both are in image coordinates.
    /// </summary>
    public class SegmentEventArgs : EventArgs
    {
        private Point _point1;
        public Point Point1 { get { return _point1; } }
        private Point _point2;
        public Point Point2 { get { return _point2; } }
        
        public SegmentEventArgs(Point point1, Point point2)
        {
            _point1 = point1;
            _point2 = point2;
        }
    }

    /// <summary>
    /// Identifies a measure by index together with its new selected state, as passed on by
    /// MeassureVisibilityChanged.
    /// </summary>
    public class SelectionEventArgs : EventArgs
    {
        private int _index;
        public int Index { get { return _index; } }

        private bool _selected;
        public bool Selected { get { return _selected; } }

        public SelectionEventArgs(int index, bool selected)
        {
            _index = index;
            _selected = selected;
        }
    }
}
