/*
 * Shows a list of notes as a strip of tabs over one shared rich editor, which displays whichever
 * note's tab is selected. Every CargarDatos overload ends in the list overload. That overload
 * raises a loading flag, compares the new list with the current one, swaps it in and rebuilds the
 * tabs. Changing tabs reloads the editor from NotasPanel. Leaving the editor writes its text back
 * into the selected note. Editor edits made outside a load raise NotasModificadas.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraRichEdit;
using DevExpress.Utils;
using DevExpress.XtraRichEdit.API.Native;

using Modelo.Contexto;
using Modelo.Notas;
using Modelo.Servicios.ServicioOportunidades;
using Modelo.Entidades;
using Modelo.Entidades.Generic.UsuX;

using Comun.AppContext;

namespace Comun
{
    public partial class pnlNotas : Controles.IxraLix.MNUserControl
    {
        /// <summary>
        /// True only while CargarDatos(List&lt;NotaMN&gt;) runs, so text the code itself puts in
        /// the editor does not raise NotasModificadas.
        /// </summary>
        private bool cargandoDatos = false;

        /// <summary>
        /// Holds every note, hidden ones included, and stays null until the first CargarDatos call.
        /// </summary>
        public List<NotaMN> NotasPanel { get; private set; }

        /// <summary>
        /// Raised with this panel and EventArgs.Empty when the editor text changes outside a load.
        /// </summary>
        public EventHandler NotasModificadas;

        private bool _ModoEscritura = true;

        [DefaultValue(true)]
        public bool ModoEscritura
        {
            get { return _ModoEscritura; }
            set
            {
                // Runs only on a real change. It then reapplies both toolbar setters, because each
                // one shows its toolbar only in write mode while keeping the requested value for
                // when write mode returns.
                if (_ModoEscritura != value)
                {
                    _ModoEscritura = value;

                    txtDatos.ReadOnly = !value;
                    MostrarBarraHerramientas = _MostrarBarraHerramientas;
                    MostrarBarraHerramientasExtra = _MostrarBarraHerramientasExtra;
                }
            }
        }

        private bool _MostrarBarraHerramientas = true;

        [DefaultValue(true)]
        public bool MostrarBarraHerramientas
        {
            get { return _MostrarBarraHerramientas; }
            set
            {
                _MostrarBarraHerramientas = value;
                // The stored flag keeps the requested value, but the editor toolbar appears only
                // when write mode is also on.
                txtDatos.MostrarBarraHerramientas = value && ModoEscritura;
            }
        }

        private bool _MostrarBarraHerramientasExtra = false;

        [DefaultValue(false)]
        public bool MostrarBarraHerramientasExtra
        {
            get { return _MostrarBarraHerramientasExtra; }
            set
            {
                _MostrarBarraHerramientasExtra = value;
                txtDatos.MostrarBarraHerramientasExtra = value && ModoEscritura;
            }
        }


        private bool _HabilitarHtml = true;

        [DefaultValue(true)]
        public bool HabilitarHtml
        {
            get { return _HabilitarHtml; }
            set
            {
                _HabilitarHtml = value;
                // Setting the editor flag here keeps the getter in step. setRtf and the IFactura
                // overload of CargarDatos set the editor directly and leave this backing field
                // unchanged.
                txtDatos.HabilitarHtml = value;
            }
        }

        /// <summary>
        /// When true, GuardarNota stores the editor's plain text instead of its RTF.
        /// </summary>
        public bool GuardarComoTextoPlano { get; set; }

        private bool _MostrarTabUnica = false;

        /// <summary>
        /// Read only by OcultarTabs: when true, the tab header stays visible even when there is one
        /// tab or none.
        /// </summary>
        [DefaultValue(false)]
        public bool MostrarTabUnica
        {
            get { return _MostrarTabUnica; }
            set
            {
                _MostrarTabUnica = value;
            }
        }

        /// <summary>
        /// Height of the tab strip when its header is shown. It matches the 35-pixel height the
        /// control gets at design time.
        /// </summary>
        private const int TABSIZE = 35;

        public pnlNotas()
        {
            InitializeComponent();
        }

        public void setRtf(bool formato)
        {
            txtDatos.HabilitarHtml = formato;
        }



        public void CargarDatos(string[] notas)
        {
            List<NotaMN> notasNuevas = null;

            if (notas != null)
            {
                notasNuevas = new List<NotaMN>();

                for (int i = 0; i < notas.Length; i++)
                {
                    // The first note is always visible, and later ones only if they have text. For
                    // example, {"a", "", "c"} gives visibility true, false, true and the labels
                    // "Notas", "Notas 2", "Notas 3".
                    bool visible = (i != 0 && string.IsNullOrEmpty(notas[i])) ? false : true;

                    notasNuevas.Add(new NotaMN(notas[i], visible, i != 0 ? "Notas " + (i + 1).ToString() : "Notas", 0));
                }
            }

            // A null array passes null on, and asignarNotasAPanel then swaps it for a single empty
            // visible "Notas" note.
            CargarDatos(notasNuevas);
        }

    


        public enum PosicionCursor { Inicio, Fin }


        public void posicionarCursor(PosicionCursor posicion)
        {
            // Only Fin moves the cursor; Inicio leaves it where it is.
            if(posicion == PosicionCursor.Fin)
                txtDatos.posicionarCursorFinal();
        }

        public void CargarDatos(ContextoUsu contexto, articulos articulo)
        {
            CargarDatos(GestorNotas.obtenerNotasMN(contexto, articulo));
        }

        public void CargarDatos(ContextoUsu contexto, contagastos factura)
        {
            CargarDatos(GestorNotas.obtenerNotasMN(contexto, factura));
        }

        public void CargarDatos(ContextoUsu contexto, IFactura factura)
        {
            // Turns off the editor's HTML mode before loading, without updating the HabilitarHtml
            // backing field.
            txtDatos.HabilitarHtml = false;
            CargarDatos(GestorNotas.obtenerNotasMN(contexto, factura));
        }

        public void CargarDatos(ContextoUsu contexto, clientes cliente)
        {
            CargarDatos(GestorNotas.obtenerNotasMN(contexto, cliente));
        }

        public void CargarDatos(ContextoUsu contexto, prevcobros prevcobro)
        {
            CargarDatos(GestorNotas.obtenerNotasMN(contexto, prevcobro));
        }

        public void CargarDatos(ContextoUsu contexto, actuaci predefinida)
        {
            CargarDatos(GestorNotas.obtenerNotasMN(contexto, predefinida));
        }

        public void CargarDatos(ContextoUsu contexto, clientesobligdetalles obligacion)
        {
            CargarDatos(GestorNotas.obtenerNotasMN(contexto, obligacion));
        }

        public void CargarDatos(ContextoUsu contexto, config configuracion, proforma proforma)
        {
            CargarDatos(GestorNotas.obtenerNotasMN(contexto, proforma));
        }

        public void CargarDatos(ContextoUsu contexto, oporcli opor)
        {
            CargarDatos(GestorNotas.obtenerNotasMN(contexto, opor));
        }

        public void CargarDatos(ContextoUsu contexto, IActuacion actuacion)
        {
            CargarDatos(GestorNotas.obtenerNotasMN(contexto, actuacion));
        }

        public void CargarDatos(ContextoUsu contexto, serviciosCli servicioCli)
        {
            CargarDatos(GestorNotas.obtenerNotasMN(contexto, servicioCli));
        }

        public void CargarDatos(List<NotaMN> notasPanel)
        {
            try
            {
                cargandoDatos = true;

                // The finally block clears the flag even if loading throws, so later user edits
                // are still reported.
                asignarNotasAPanel(notasPanel);
            }
            finally
            {
                cargandoDatos = false;
            }
        }

        private void OcultarTab(int index)
        {
            // Indexes beyond the current tab count are ignored.
            if (tabDetalles.TabPages.Count > index)
            {
                tabDetalles.TabPages.RemoveAt(index);
            }
        }

        private void GenerarTabs()
        {
            tabDetalles.TabPages.Clear();

            // One tab per note, in list order, visible or not; OcultarTabs removes the hidden ones
            // afterwards.
            for (int i = 0; i < NotasPanel.Count; i++)
            {
                DevExpress.XtraTab.XtraTabPage tabPag = new DevExpress.XtraTab.XtraTabPage();
                tabPag.Name = "tabNota" + (i + 1).ToString();
                tabPag.Size = new System.Drawing.Size(543, 0);
                tabPag.Text = NotasPanel[i].Etiqueta;

                tabDetalles.TabPages.Add(tabPag);
            }

            if (tabDetalles.TabPages.Count > 0)
                tabDetalles.SelectedTabPageIndex = 0;
        }

        private void EtiquetarTab(int index, string etiqueta)
        {
            if (tabDetalles.TabPages.Count > index)
            {
                tabDetalles.TabPages[index].Text = etiqueta.Trim();
            }
        }

        private void OcultarTabs()
        {
            var NotasOcultas = NotasPanel.Where(x => !x.Visible);

            foreach (NotaMN notaOculta in NotasOcultas)
            {
                // Counts the tabs already removed in this loop, so the note's list position can be
                // turned into its current tab position. With three notes and notes 1 and 2 hidden,
                // tab 1 is removed first, then desfase is 1 and note 2 removes tab 2 - 1 = 1.
                int desfase = NotasPanel.Count - tabDetalles.TabPages.Count;

                this.OcultarTab(NotasPanel.IndexOf(notaOculta) - desfase);
            }

            // With one tab or none, the header is collapsed to zero height unless MostrarTabUnica
            // asks to keep it.
            if (tabDetalles.TabPages.Count() <= 1)
            {
                if (!MostrarTabUnica)
                {
                    tabDetalles.ShowTabHeader = DefaultBoolean.False;
                    tabDetalles.Size = new System.Drawing.Size(tabDetalles.Size.Width, 0);
                    tabDetalles.LayoutChanged();
                }
            }

            else
            {
                // The header is restored to TABSIZE only if it was collapsed before.
                if (tabDetalles.ShowTabHeader.Equals(DefaultBoolean.False))
                {
                    tabDetalles.ShowTabHeader = DefaultBoolean.Default;
                    tabDetalles.Size = new System.Drawing.Size(tabDetalles.Size.Width, TABSIZE);
                    tabDetalles.LayoutChanged();
                }
            }
        }

        private void EtiquetarTabs()
        {
            var NotasVisibles = NotasPanel.Where(x => x.Visible);

            foreach (NotaMN notaVisible in NotasVisibles)
            {
                // Uses the note's position in NotasPanel as the tab index.
                this.EtiquetarTab(NotasPanel.IndexOf(notaVisible), notaVisible.Etiqueta);
            }
        }

        public void GuardarNota()
        {
            // Does nothing in read-only mode, with no tab selected, or before any notes are
            // loaded.
            if (ModoEscritura && tabDetalles.SelectedTabPage != null && NotasPanel != null)
            {
                // The selected page's TabIndex is used as the position in NotasPanel, so the two
                // must match.
                if(GuardarComoTextoPlano)
                    NotasPanel[tabDetalles.SelectedTabPage.TabIndex].Texto = txtDatos.TextoPlano;
                else
                    NotasPanel[tabDetalles.SelectedTabPage.TabIndex].Texto = txtDatos.TextoRtf;
            }
        }

        private void CargarNotas()
        {
            if (tabDetalles.SelectedTabPage == null)
            {
                txtDatos.TextoPlano = string.Empty;
            }
            else
            {
                try
                {
                    // Notes are tried as RTF first. If assigning the text as RTF throws, the same
                    // text is shown as plain text instead.
                    txtDatos.TextoRtf = NotasPanel[tabDetalles.SelectedTabPage.TabIndex].Texto;
                }
                catch
                {
                    txtDatos.TextoPlano = NotasPanel[tabDetalles.SelectedTabPage.TabIndex].Texto;
                }
            }
        }

        public string[] ObtenerNotas()
        {
            // Returns the texts in list order, hidden notes included. It throws if called before
            // any CargarDatos, because NotasPanel is still null.
            return NotasPanel.Select(i => i.Texto).ToArray();
        }

        public string ObtenerNota(int posNota)
        {
            // A posNota outside the list throws IndexOutOfRangeException.
            return NotasPanel.Select(i => i.Texto).ToArray()[posNota];
        }



        private void txtDatos_Leave(object sender, EventArgs e)
        {
            // Stores the editor text into the note of whichever tab is selected at that moment.
            GuardarNota();
        }

        
        private void asignarNotasAPanel(List<NotaMN> nuevas)
        {
            if (nuevas == null)
                nuevas = new List<NotaMN> { new NotaMN(string.Empty, true, "Notas", 0) };

            // Compares against the previous list before it is replaced, since the result decides
            // which partial refresh is needed.
            GestorNotas.GradoIgualdadNotas gradoIgualdad = GestorNotas.compararNotas(NotasPanel, nuevas);

            NotasPanel = nuevas;

            // Each case does only the refresh its comparison result requires, and the default case
            // rebuilds tabs, hides them and reloads the editor.
            switch (gradoIgualdad)
            {
                case GestorNotas.GradoIgualdadNotas.TextoYVisiblidad:
                    break;

                case GestorNotas.GradoIgualdadNotas.Texto:
                    CargarNotas();
                    break;

                case GestorNotas.GradoIgualdadNotas.Visiblidad:
                    EtiquetarTabs();
                    break;

                case GestorNotas.GradoIgualdadNotas.Etiqueta:
                    EtiquetarTabs();
                    CargarNotas();
                    break;

                default:
                    GenerarTabs();
                    OcultarTabs();
                    CargarNotas();
                    break;

            }
            // Runs after every case, so the tab strip always matches the new list whatever the
            // comparison returned.
            GenerarTabs();
            OcultarTabs();
        }

        #region Eventos

        private void tabDetalles_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Loads the editor from the note of the newly selected tab.
            CargarNotas();
        }

        private void txtNotas_TextoModificado(object sender, EventArgs e)
        {
            if (!cargandoDatos && NotasModificadas != null)
                NotasModificadas(this, EventArgs.Empty);
        }

        #endregion

        /// <summary>
        /// Copies the editor's current RTF into a document server and asks the user for a target
        /// file, starting in the Personal folder. If the user confirms, it exports the document as
        /// PDF and opens the new file. Cancelling exports nothing.
        /// </summary>
        private void Imprimir_event(object sender, EventArgs e)
        {
            using (RichEditDocumentServer srv = new RichEditDocumentServer())
            {
                srv.RtfText = txtDatos.TextoRtf;
              

                SaveFileDialog guarda = new SaveFileDialog();
                guarda.Filter = "pdf files (*.pdf)|*.pdf";
                guarda.FilterIndex = 2;
                guarda.AddExtension = true;
              
                guarda.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);


                if( guarda.ShowDialog() == DialogResult.OK) {
                    srv.ExportToPdf(guarda.FileName);
                    AppContext.AppContext.GestorDocumentacion.Abrir(guarda.FileName);
                }
            }
        }

        private void txtDatos_Load(object sender, EventArgs e)
        {
            // Checked once, when the editor loads: a panel that is read-only at that point never
            // gets print/export, even if ModoEscritura changes later.
            if(!txtDatos.ReadOnly)
                txtDatos.Imprimir += Imprimir_event;
        }
    }
}
