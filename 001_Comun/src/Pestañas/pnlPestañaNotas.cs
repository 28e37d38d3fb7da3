/*
 * A notes tab that pairs a rich text editor with a column of action buttons, drawn as image
 * buttons or as text buttons depending on EstiloBotonesGrid. Hosts load text with CargarDatos,
 * read it back with getTextoNotas, and poll NotasModificadas, which turns true once the editor
 * reports a content change after loading. The maximize and archive clicks are raised to the host
 * as events. If no handler is attached to Maximizar, the control opens its own dialog and reloads
 * the text on OK. Printing exports the editor's RTF to a PDF the user picks.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using static Comun.Auxiliar.Disenho;
using Controles.IxraLix;
using System;
using System.Windows.Forms;
using System.ComponentModel;
namespace Comun.Pestañas
{
    public partial class pnlPestañaNotas : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Set only by Texto_Modificado, and nothing here sets it back to false.
        /// </summary>
        bool _notasModificadas;

        /// <summary>
        /// Eventos
        /// </summary>
        public event EventHandler LeaveFocus;
        public event EventHandler ArchivarNota;
        public event EventHandler Maximizar;
        /// <summary>
        /// Matches the designer, where both print buttons start hidden.
        /// </summary>
        bool _mostrarBtnImprimir = false;
        [DefaultValue(false)]
        public bool mostrarBtnImprimir
        {
            get { return _mostrarBtnImprimir; }
            set
            {
                if (_mostrarBtnImprimir != value)
                {
                    _mostrarBtnImprimir = value;
                    // Keeps the text button and the image button in step, whichever style is
                    // showing.
                    mnImprimir.Visible = mnImprimir2.Visible = value;
                }
            }
        }
        /// <summary>
        /// Matches the designer, where both archive buttons start visible.
        /// </summary>
        bool _mostrarBtnArchivar = true;
        [DefaultValue(true)]
        public bool mostrarBtnArchivar
        {
            get { return _mostrarBtnArchivar; }
            set
            {
                if (_mostrarBtnArchivar != value)
                {
                    _mostrarBtnArchivar = value;
                    btnArchivar.Visible = btnArchivar2.Visible = value;
                }
            }
        }

        /// <summary>
        /// si deseas añadir un titulo a las notas maximizadas, sino se valor por defecto el titulo es "Notas"
        /// </summary>
        public string TituloNotasMaximizda { get; set; } = "";

        EstiloBotones _estiloBotonesGrid = EstiloBotones.SoloImagen;
        [DefaultValue(EstiloBotones.SoloImagen)]
        public EstiloBotones EstiloBotonesGrid
        {
            get { return _estiloBotonesGrid; }
            set
            {
                if (value != _estiloBotonesGrid)
                {
                    _estiloBotonesGrid = value;
                    // Reapplies the current visibility so that the panel for the new style is
                    // shown and the other one is hidden.
                    MostrarBotonesGrid = _mostrarBotonesGrid;
                }
            }
        }
        bool _mostrarBotonesGrid = true;
        [DefaultValue(true)]
        public bool MostrarBotonesGrid
        {
            get { return _mostrarBotonesGrid; }
            set
            {
                // With SoloImagen only the image column can be visible. Any other style uses the
                // text button panel, and the unused panel is always hidden.
                switch (_estiloBotonesGrid)
                {
                    case EstiloBotones.SoloImagen:
                        pnlBotonesGridImagen.Visible = value;
                        pnlBotonesGrid.Visible = false;
                        break;
                    default:
                        pnlBotonesGrid.Visible = value;
                        pnlBotonesGridImagen.Visible = false;
                        break;
                }
                _mostrarBotonesGrid = value;
            }
        }

        bool _ReadOnly = false;
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return _ReadOnly; }
            set
            {
                if (_ReadOnly != value)
                {
                    _ReadOnly = value;
                    txtNotas.ReadOnly = _ReadOnly;
                }
                // Making the control read-only also hides the archive buttons and the toolbar
                // toggle. Setting the property back to false does not show them again.
                if (ReadOnly) mostrarBtnArchivar = btnHerramientas.Visible = false;
            }
        }

        bool _MostrarBarraHerramientas = true;
        [DefaultValue(true)]
        public bool MostrarBarraHerramientas
        {
            get { return _MostrarBarraHerramientas; }
            set { if (_MostrarBarraHerramientas != value) { _MostrarBarraHerramientas = value; txtNotas.MostrarBarraHerramientas = _MostrarBarraHerramientas; } }
        }

        public bool NotasModificadas
        {
            get { return _notasModificadas; }
        }

        /// <summary>
        /// Constructor del control
        /// </summary>
        public pnlPestañaNotas()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Método que se encarga de gestionar la visualización del panel de botones de la pestaña
        /// de las fichas, según las opciones de visualización activas
        /// </summary>
        void OpcionesVisualizacion()
        {
            //Cargar la botonera en el panel que le corresponda
            if (!MostrarBotonesGrid) { pnlBotonera.Visible = false; return; }
            // Only runs when the buttons are shown. It passes the image column's width so the
            // helper can size the button area for the active style.
            AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }

        /// <summary>
        /// Metodo para cargar datos en las notas
        /// </summary>
        /// <param name="notasTxt"></param>
        public void CargarDatos(string notasTxt, bool forzarfoco = false, bool usaFuentePersonalizada = false)
        {
            ManualBindings.asignarNota(txtNotas, notasTxt);
            // When the caller asks for the custom font and the incoming note is empty RTF, the
            // editor is given the RTF template from AppContext instead.
            if (usaFuentePersonalizada && Modelo.Conversores.RtfToText.esRtfVacio(notasTxt))
                txtNotas.TextoRtf = AppContext.AppContext.NotasFuentePersonalizada;
            // The handler is attached after the text has been assigned. Every call to this method
            // attaches it once more.
            txtNotas.ContenidoCambiado += Texto_Modificado;
            PosicionarCursorAlFinal(forzarfoco);
        }

        void PosicionarCursorAlFinal(bool forzarfoco)
        {
            // The caret is moved only when the editor is editable, while focus is given whenever
            // it is forced, even when the editor is read-only.
            if (!ReadOnly)
                txtNotas.posicionarCursorFinal();
            if (forzarfoco)
                txtNotas.Focus();
        }

        /// <summary>
        /// Método para obtener las notas de la pestaña
        /// </summary>
        /// <returns></returns>
        public string getTextoNotas()
        {
            return ManualBindings.getNota(txtNotas);
        }

        /// <summary>
        /// *****  EVENTOS GRID  *****
        /// </summary>
        private void pnlPestañaNotas_Resize(object sender, EventArgs e)
        {
            // Runs on every size change, whether or not the buttons are visible.
            AjustarPanelBotones(_estiloBotonesGrid, pnlBotonera, pnlBotonesGrid, pnlBotonesGridImagen.Width);
        }

        private void btnHerramientas_Click(object sender, EventArgs e)
        {
            txtNotas.MostrarOcultarHerramientas();
        }

        private void btnMax_Click(object sender, EventArgs e)
        {
            // A host handler takes over completely. Without one, the control shows its own
            // NotaMaximizada dialog with the current text, the read-only state and the title.
            if (Maximizar != null)
            {
                Maximizar(this, e);
            }
            else
            {
                NotaMaximizada nMax = new NotaMaximizada(new string[] { getTextoNotas() }, ReadOnly, TituloNotasMaximizda);
                if (nMax.ShowDialog() == DialogResult.OK)
                {
                    // Reloads with the default arguments, so no focus is forced and no custom font
                    // is applied.
                    CargarDatos(nMax.getTxtNota());
                }
            }
        }

        private void btnArchivar_Click(object sender, EventArgs e)
        {
            if (ArchivarNota != null)
            {
                ArchivarNota(this, e);
            }
        }

        private void txtNotas_Leave(object sender, EventArgs e)
        {
            if (LeaveFocus != null)
            {
                // Forwards the editor as the sender, unlike the other events, which pass this
                // control.
                LeaveFocus(sender, e);
            }
        }

        private void mnImprimir_Click(object sender, EventArgs e)
        {
            // Loads the editor's RTF into a document server so it can be written out as a PDF. The
            // server is disposed when the block ends.
            using (DevExpress.XtraRichEdit.RichEditDocumentServer reds = new DevExpress.XtraRichEdit.RichEditDocumentServer())
            {
                reds.RtfText = txtNotas.TextoRtf;
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "pdf files (*.pdf)|*.pdf";
                sfd.FilterIndex = 2;
                sfd.AddExtension = true;
                sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // The PDF is written and opened only when the user confirms the save dialog.
                    reds.ExportToPdf(sfd.FileName);
                    AppContext.AppContext.GestorDocumentacion.Abrir( sfd.FileName);

                }
            }
        }

        private void txtNotas_Load(object sender, EventArgs e)
        {
            // The editor's own print command goes through the same PDF export. Button layout is
            // first applied here, once the editor has loaded.
            txtNotas.Imprimir += mnImprimir_Click;
            OpcionesVisualizacion();
        }

        public void Texto_Modificado(object sender, EventArgs e)
        {
            _notasModificadas = true;
        }

        private void pnlPestañaNotas_VisibleChanged(object sender, EventArgs e)
        {
            // Each time the tab becomes visible and is editable, the caret returns to the end of
            // the text without taking focus.
            if (!ReadOnly && Visible)
                PosicionarCursorAlFinal(false);
        }
    }
}
