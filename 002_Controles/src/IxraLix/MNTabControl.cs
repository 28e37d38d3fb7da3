/*
 * Tab control whose headers can be dragged to reorder pages. It saves each page's visibility and
 * position, and the selected page, under ClaveRegistro through Registro, and cargarTabRegistro
 * restores them. The cargando flag is set during drag reordering and loading, so selection changes
 * caused by those steps are not saved. The estado property starts as EsperandoCargaRegistro and
 * becomes Preparado after a successful load, and ObteniendoVisibilidad suppresses saving the
 * selection. Custom header buttons of XtraTabPageDescendant pages are shown only while their page
 * is selected.
 */
using Controles.Auxiliar;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using DevExpress.XtraTab.Buttons;
using DevExpress.XtraTab.ViewInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Security;
using System.Windows.Forms;
using XtraTabWithButtons;

namespace Controles.IxraLix
{
    public class MNTabControl : XtraTabControlDescendant
    {
        private bool cargando = false;
        /// <summary>
        /// p and page hold the mouse-down point and the header pressed there. dragging is true only
        /// while the button is down on a header.
        /// </summary>
        private Point p = Point.Empty;
        private XtraTabPage page = null;
        private bool dragging = false;

        public enum Estados
        {
            EsperandoCargaRegistro = 2,
            Preparado = 3,
            ObteniendoVisibilidad = 4,
            /// <summary>
            /// BordeVerde is an alias with the same value as EsperandoCargaRegistro.
            /// </summary>
            BordeVerde = EsperandoCargaRegistro
        }

        /// <summary>
        /// This is static, so it affects every instance, and it only takes effect for pages added
        /// after it is set.
        /// </summary>
        public static bool MejorarVisibilidadCabeceras { get; set; }

        private string _claveRegistro = "";
        [Browsable(true), DefaultValue("")]
        public string ClaveRegistro
        {
            get
            {
                // An empty key is replaced by AuxIxraLix's default for this control on first read
                // outside design mode, so assigning "" brings the default back on the next read.
                if (String.IsNullOrEmpty(_claveRegistro) && !DesignMode) _claveRegistro = AuxIxraLix.getClaveRegistroDefecto(this);
                return _claveRegistro;
            }
            set { _claveRegistro = value; }
        }

        /// <summary>
        /// When false, loading ignores the stored visibility flag, although saving still writes it.
        /// </summary>
        [Browsable(true), DefaultValue(false)]
        public bool GestionarVisibilidad { get; set; }

        /// <summary>
        /// Maps a page's Name to the name used as its registry value and for the saved selection.
        /// </summary>
        [DefaultValue(null)]
        public Dictionary<string, string> EquivalenciasNombrePestañas { get; set; }
        /// <summary>
        /// Filled once by GuardarOrden. It supplies positions for pages with no stored value.
        /// </summary>
        [DefaultValue(null)]
        public Dictionary<string, int> posicionesOriginales { get; set; }
        [DefaultValue(Estados.EsperandoCargaRegistro)]
        public Estados estado { get; set; } = Estados.EsperandoCargaRegistro;
        #region Inicializar

        /// <summary>
        /// Inicializa componentes
        /// </summary>
        public MNTabControl()
            : base()
        {
            InitializeComponent();

            // Adecuar a estilo MN
            this.Appearance.BackColor = Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.LookAndFeel.SkinName = "WelleToBotones";
            this.Appearance.Options.UseBackColor = true;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.BackColor = Color.Transparent;

            this.AllowDrop = true;
            this.ShowToolTips = DefaultBoolean.True;
        }

        #endregion Inicializar

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            p = new Point(e.X, e.Y);
            XtraTabHitInfo info = CalcHitInfo(p);
            page = info.Page;
            // Pressing outside any header clears the start point, so moving the mouse cannot start
            // a drag.
            if (info.Page != null) dragging = true;
            else
            {
                dragging = false;
                p = Point.Empty;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // The drag starts only once the pointer leaves the system drag rectangle in either
            // axis, so a plain click still selects a tab. The control itself is passed as drag
            // data.
            if (e.Button == MouseButtons.Left && dragging)
                if (p != Point.Empty && (Math.Abs(e.X - p.X) > SystemInformation.DragSize.Width || Math.Abs(e.Y - p.Y) > SystemInformation.DragSize.Height))
                    base.DoDragDrop(this, DragDropEffects.Move);
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            base.OnDragOver(drgevent);
            var tabPage = CalcHitInfo(PointToClient(new Point(drgevent.X, drgevent.Y)));

            if (tabPage.Page != null)
            {
                // Pages are reordered while hovering, but only for a drag from this same control
                // whose pressed page still belongs to it. Drags from other controls or instances
                // are ignored.
                if (tabPage.Page != page && page != null && TabPages.IndexOf(page) >= 0 &&
                    drgevent.Data != null && drgevent.Data.GetData(typeof(MNTabControl)) == this)
                {
                    // cargando is set during the move so that guardarSeleccionada doesn't write a
                    // selection change caused by reordering.
                    cargando = true;
                    // The move index is the target's index when the target is left of the dragged
                    // page, otherwise one past it. For example, dragging A (0) over C (2) calls
                    // Move(3, A).
                    if (TabPages.IndexOf(tabPage.Page) < TabPages.IndexOf(page))
                        TabPages.Move(TabPages.IndexOf(tabPage.Page), page);
                    else TabPages.Move(TabPages.IndexOf(tabPage.Page) + 1, page);
                    cargando = false;
                }

                drgevent.Effect = DragDropEffects.Move;
            }
            else
                drgevent.Effect = DragDropEffects.None;
        }

        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
            // The whole order is saved only after the drop, not on each reorder during hover.
            guardarTabRegistro();
        }

        #region Events

        protected override void OnTagPagesCollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            try
            {
                // Any exception from recoloring or base handling is discarded here and doesn't
                // propagate.
                if (MejorarVisibilidadCabeceras && e.Action == CollectionChangeAction.Add)
                    CambiarColorXtraTabHeader(e.Element as XtraTabPage);

                base.OnTagPagesCollectionChanged(sender, e);
            }
            catch { }
        }

        private const string CLAVE_SELECCIONADA = "Seleccionada";

        protected override void OnSelectedPageChanged(object sender, DevExpress.XtraTab.ViewInfo.ViewInfoTabPageChangedEventArgs e)
        {
            base.OnSelectedPageChanged(sender, e);
            // The selection isn't saved while visibility is being obtained.
            if (estado == Estados.ObteniendoVisibilidad) return;
            guardarSeleccionada();
        }

        protected override void OnTabPageAdded(XtraTabPage page)
        {
            XtraTabPageDescendant tabWithButtons = page as XtraTabPageDescendant;
            // A newly added page starts with its custom buttons hidden until it becomes selected.
            if (tabWithButtons != null && tabWithButtons.CustomButtons.Count > 0)
                MostrarOcultarBotones(false, tabWithButtons);

            if (MejorarVisibilidadCabeceras)
                CambiarColorXtraTabHeader(page);

            base.OnTabPageAdded(page);
        }

        /// <summary>
        /// Both the changed and the changing paths switch button visibility, hiding them on the
        /// previous page and showing them on the new one.
        /// </summary>
        protected override void RaiseSelectedPageChanged(DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            GestionarBotonesPestaña(e);

            base.RaiseSelectedPageChanged(e);
        }

        protected override void RaiseSelectedPageChanging(DevExpress.XtraTab.TabPageChangingEventArgs e)
        {
            GestionarBotonesPestaña(e);

            base.RaiseSelectedPageChanging(e);
        }

        private void GestionarBotonesPestaña(DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            XtraTabPageDescendant tabEliminar = e.PrevPage as XtraTabPageDescendant;
            XtraTabPageDescendant tabMostrar = e.Page as XtraTabPageDescendant;

            if (tabEliminar != null && tabEliminar.CustomButtons.Count > 0)
                MostrarOcultarBotones(false, tabEliminar);

            if (tabMostrar != null && tabMostrar.CustomButtons.Count > 0)
                MostrarOcultarBotones(true, tabMostrar);
        }

        private void MostrarOcultarBotones(bool mostrar, XtraTabPageDescendant tab)
        {
            foreach (CustomHeaderButton btn in tab.CustomButtons)
                btn.Visible = mostrar;
        }



        /// <summary>
        /// Only the first call records positions, and later calls do nothing. Pages without a Name
        /// are skipped. It must run before cargarTabRegistro for those positions to be used as a
        /// fallback.
        /// </summary>
        public void GuardarOrden()
        {
            if (posicionesOriginales == null)
            {
                posicionesOriginales = new Dictionary<string, int>();
                for (int i = 0; i < TabPages.Count; i++)
                {
                    if (string.IsNullOrEmpty(TabPages[i].Name)) continue;
                    posicionesOriginales[TabPages[i].Name] = i;
                }
            }
        }
        #endregion Events

        /// <summary>
        /// Returns the mapped name when there is one, otherwise the page Name, and null for a null
        /// page.
        /// </summary>
        private string GetName(XtraTabPage page)
        {
            if (EquivalenciasNombrePestañas != null && page != null && EquivalenciasNombrePestañas.ContainsKey(page.Name))
            {
                return EquivalenciasNombrePestañas[page.Name];
            }
            else return page?.Name;
        }

        /// <summary>
        /// Writes the selected page's name under the "Seleccionada" value. It is skipped when there
        /// is no key, no pages or cargando is set, and a SecurityException is ignored.
        /// </summary>
        private void guardarSeleccionada()
        {
            if (String.IsNullOrEmpty(ClaveRegistro) || TabPages.Count == 0) return;
            try
            {
                if (!cargando && SelectedTabPage != null)
                    Controles.Auxiliar.Registro.modificarClave(ClaveRegistro, CLAVE_SELECCIONADA, GetName(SelectedTabPage));
            }
            catch (SecurityException) { }
        }

        /// <summary>
        /// Guarda en registro de Windows
        /// </summary>
        public void guardarTabRegistro()
        {
            // A registry key is required. Every page is written, whether visible or not.
            if (String.IsNullOrEmpty(ClaveRegistro)) return;
            for (int i = 0; i < TabPages.Count; i++)
                guardarTabRegistro(i, TabPages[i]);
        }

        /// <summary>
        /// Guarda en registro de Windows
        /// </summary>
        private void guardarTabRegistro(int index, XtraTabPage tab)
        {
            try
            {
                // Each value is "visible,index". For example, a hidden page at index 2 is stored
                // as "0,2".
                Controles.Auxiliar.Registro.modificarClave(ClaveRegistro, GetName(tab), string.Format("{0},{1}", tab.PageVisible ? 1 : 0, index));
            }
            catch (UnauthorizedAccessException) { }
            catch (SecurityException) { }
        }

        /// <summary>
        /// Carga desde registro de Windows
        /// </summary>
        public void cargarTabRegistro()
        {
            // The guard stops a nested call while loading is in progress. Selection changes made
            // during loading are then not saved back.
            if (cargando) return;
            cargando = true;

            try
            {
                var ordenadas = new List<Tuple<XtraTabPage, int>>();
                foreach (XtraTabPage tab in TabPages)
                {
                    tab.Tooltip = "Arrastra para cambiar el orden de las pestañas";
                    string claveTab = null;
                    try { claveTab = Registro.leerClave(ClaveRegistro, GetName(tab)); }
                    catch (SecurityException) { }

                    if (!String.IsNullOrEmpty(claveTab))
                    {
                        string[] split = claveTab.Split(',');
                        int res;
                        // The first part sets visibility only when GestionarVisibilidad is on, and
                        // the position is used only when the value has exactly two parts.
                        if (GestionarVisibilidad && split.Length > 0 && int.TryParse(split[0], out res))
                            tab.PageVisible = res != 0;

                        if (split.Length == 2 && int.TryParse(split[1], out res))
                            ordenadas.Add(new Tuple<XtraTabPage, int>(tab, res));
                    }
                    else if (posicionesOriginales != null && posicionesOriginales.Count > 0 && posicionesOriginales.ContainsKey(tab.Name))
                        ordenadas.Add(new Tuple<XtraTabPage, int>(tab, posicionesOriginales[tab.Name]));
                }

                try
                {
                    // BeginUpdate and EndUpdate let all the moves and the selection change repaint
                    // once.
                    BeginUpdate();

                    // Nuevo ordenamiento:
                    ordenadas = ordenadas.OrderByDescending(x => x.Item2).ToList();
                    foreach (var tab in ordenadas)
                        TabPages.Move(tab.Item2, tab.Item1);

                    string seleccionada = Registro.leerClave(ClaveRegistro, CLAVE_SELECCIONADA);
                    if (!String.IsNullOrEmpty(seleccionada))
                    {
                        // The saved name matches a page either directly through GetName, or
                        // through the mapping when the saved name is a key whose mapped value
                        // equals GetName.
                        XtraTabPage encontrada = TabPages.FirstOrDefault(x => GetName(x) == seleccionada ||
                         (EquivalenciasNombrePestañas != null && EquivalenciasNombrePestañas.ContainsKey(seleccionada) &&
                         GetName(x) == EquivalenciasNombrePestañas[seleccionada]));
                        if (encontrada != null) SelectedTabPage = encontrada;
                        else if (TabPages.Count > 0 && SelectedTabPageIndex != 0) SelectedTabPageIndex = 0;
                    }
                    // The header strip is scrolled back to the first page after reordering.
                    FirstVisiblePageIndex = 0;
                }
                finally { EndUpdate(); }

                // Preparado is reached only when loading finishes without an exception, while
                // cargando is always cleared.
                estado = Estados.Preparado;
            }
            finally { cargando = false; }
        }

        private void CambiarColorXtraTabHeader(XtraTabPage page)
        {
            if (page != null)
            {
                page.Appearance.Header.BackColor = Color.LightGray;
                page.Appearance.Header.ForeColor = Color.Black;
                page.Appearance.Header.Options.UseBackColor = true;
            }
        }

        #region Designer

        /// <summary>
        /// Container created by InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #endregion Designer
    }
}
