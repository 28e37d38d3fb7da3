/*
 * Window that hosts an EditableImageBox and implements the toolbar interface for an EditionHelper
 * built with this form and that box. Toolbar buttons only raise the interface events (save, undo,
 * redo, image actions, zoom changes). The helper is handed the image path. Closing with pending
 * changes asks whether to save: Yes raises SaveAction before closing, Cancel keeps the window
 * open, No discards. The measurement members only hold values.
 */
using Controles.Images.Edition;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Images.Edition
{
    /// <summary>
    /// Edición de una imagen de plantilla: giros, volteos, filtros de color, zoom, deshacer/rehacer
    /// y guardado sobre el mismo fichero. La propia ventana hace de barra de herramientas del
    /// EditionHelper.
    /// </summary>
    public class frmImageEdition : Form, IEditionToolbar
    {
        private readonly EditionHelper editor;
        private ToolStrip barra;
        private EditableImageBox imageBox;
        /// <summary>
        /// Zoom percentage, starting at 100. The buttons change it in steps of 10, and updateZoom
        /// overwrites it.
        /// </summary>
        private int zoom = 100;

        public event EventHandler<ActionEventArgs> ActionPerformed;
        public event EventHandler UndoAction;
        public event EventHandler RedoAction;
        public event EventHandler SaveAction;
        public event EventHandler ZoomLocationChanged;
        public event EventHandler ZoomChanged;
        public event EventHandler EditionModeChanged;
        public event EventHandler CreateMeassure;
        public event EventHandler DeleteMeassure;
        public event EventHandler EditMeassure;
        public event EventHandler ShowHideMeassure;
        public event EventHandler<SelectionEventArgs> MeassureVisibilityChanged;

        public frmImageEdition(string ruta)
        {
            InitializeComponent();
            // InitializeComponent must run first so that imageBox exists when it is passed to the
            // helper.
            editor = new EditionHelper(this, imageBox);
            editor.ImagePath = ruta;
            this.Text = System.IO.Path.GetFileName(ruta);
        }

        public Image Thumbnail { get; set; }
        public Rectangle OuterZoomRect { get; set; }
        public ImageEditionMode EditionMode { get; set; }
        public bool Calibrated { get; set; }
        public DataTable Meassures { get; set; }
        /// <summary>
        /// Always -1, so no measure is ever reported as current.
        /// </summary>
        public int CurrentMeassureIndex { get { return -1; } }
        public bool ShowMeassuresPanel { get; set; }

        public int Zoom
        {
            get { return zoom; }
            set { zoom = value; }
        }

        /// <summary>
        /// Stores the zoom and outer rectangle without raising ZoomChanged, unlike CambiarZoom.
        /// </summary>
        public void updateZoom(int zoom, Rectangle rect, Size originalSize)
        {
            this.zoom = zoom;
            OuterZoomRect = rect;
        }

        public void startMeassuring()
        {
        }

        private void Accion(ImageAction accion)
        {
            ActionPerformed?.Invoke(this, new ActionEventArgs(accion));
        }

        private void CambiarZoom(int incremento)
        {
            // There is a floor of 10 but no ceiling; for example, 10 + (-10) = 0 is clamped back
            // to 10.
            zoom = Math.Max(10, zoom + incremento);
            ZoomChanged?.Invoke(this, EventArgs.Empty);
        }

        private void frmImageEdition_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Without pending changes in the helper, the form closes with no prompt.
            if (!editor.HasChanges) return;
            var resultado = MessageBox.Show("Desea guardar los cambios realizados?", "Guardar imagen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (resultado == DialogResult.Yes)
                SaveAction?.Invoke(this, EventArgs.Empty);
            else if (resultado == DialogResult.Cancel)
                e.Cancel = true;
        }

        /// <summary>
        /// Builds a text-only toolbar button wired to the given handler.
        /// </summary>
        private ToolStripButton Boton(string texto, EventHandler click)
        {
            var boton = new ToolStripButton(texto) { DisplayStyle = ToolStripItemDisplayStyle.Text };
            boton.Click += click;
            return boton;
        }

        private void InitializeComponent()
        {
            this.barra = new ToolStrip();
            this.imageBox = new EditableImageBox();
            this.SuspendLayout();
            // 
            // barra
            // 
            this.barra.Items.AddRange(new ToolStripItem[]
            {
                Boton("Guardar", (s, e) => SaveAction?.Invoke(this, EventArgs.Empty)),
                Boton("Deshacer", (s, e) => UndoAction?.Invoke(this, EventArgs.Empty)),
                Boton("Rehacer", (s, e) => RedoAction?.Invoke(this, EventArgs.Empty)),
                new ToolStripSeparator(),
                Boton("Girar izquierda", (s, e) => Accion(ImageAction.RotarIzquierda)),
                Boton("Girar derecha", (s, e) => Accion(ImageAction.RotarDerecha)),
                Boton("Voltear horizontal", (s, e) => Accion(ImageAction.EjeHorizontal)),
                Boton("Voltear vertical", (s, e) => Accion(ImageAction.EjeVertical)),
                new ToolStripSeparator(),
                Boton("Gris", (s, e) => Accion(ImageAction.Gris)),
                Boton("Sepia", (s, e) => Accion(ImageAction.Sepia)),
                Boton("Negativo", (s, e) => Accion(ImageAction.Negative)),
                new ToolStripSeparator(),
                Boton("Ampliar", (s, e) => CambiarZoom(10)),
                Boton("Reducir", (s, e) => CambiarZoom(-10))
            });
            this.barra.Name = "barra";
            this.barra.TabIndex = 0;
            // 
            // imageBox
            // 
            this.imageBox.Dock = DockStyle.Fill;
            this.imageBox.Name = "imageBox";
            this.imageBox.TabIndex = 1;
            // 
            // frmImageEdition
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.imageBox);
            this.Controls.Add(this.barra);
            this.Name = "frmImageEdition";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormClosing += new FormClosingEventHandler(this.frmImageEdition_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
