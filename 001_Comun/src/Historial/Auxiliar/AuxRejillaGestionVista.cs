/*
 * Lets the user pick how a grid hosted in a tab page is displayed, saves that choice in the
 * registry and tells listeners about changes. The constructor builds a context menu of view modes.
 * EjecutarOnLoad must run once the control sits inside its tab page: it finds the tab and its tab
 * control, which the registry key needs, hooks the tab header's custom button to open the menu,
 * and restores a saved mode. Every mode change, from a menu click or from restoring, goes through
 * LanzarEventoModoVistaCambiado, which updates the check marks, saves the mode and then raises
 * VistaCambiada.
 */
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using System.Windows.Forms;
using XtraTabWithButtons;

namespace Comun.Historial.Auxiliar
{
    public class AuxRejillaGestionVista
    {
        public enum EModoVista { Grid, Notas, ListadoNotas, NotasImagenes }

        public delegate void VistaCambiadaHandler(EModoVista NuevoModoVista);
        public event VistaCambiadaHandler VistaCambiada;

        private const string NombreClave = "ModoVista";

        private ContextMenuStrip menuBotonTab;
        private ToolStripMenuItem mnuVistaListado;
        private ToolStripMenuItem mnuVistaNotas;
        private ToolStripMenuItem mnuVistaNotasImagenes;
        private ToolStripMenuItem mnuVistaListadoNotas;

        private EModoVista ModoVistaDefecto;

        /// <summary>
        /// Registry path built from the parent tab control's key plus the tab's Name, so each tab
        /// keeps its own mode. For example, a control key "K" and a tab named "tabHistorial" give
        /// "K\tabHistorial". It reads ParentTabControl and ParentTab, so both must already be set
        /// by EjecutarOnLoad.
        /// </summary>
        private string claveRegistro
        {
            get
            {
                return string.Format("{0}\\{1}", ParentTabControl.ClaveRegistro, ParentTab.Name);
            }
        }
        
        /// <summary>
        /// The default mode sets which menu entry starts checked. It is also the value used when
        /// nothing is saved, and restoring a saved mode equal to it raises no event.
        /// </summary>
        public AuxRejillaGestionVista(EModoVista ModoVistaDefecto, bool crearVistaListadoNotas = false, bool crearVistaNotasImagenes = false)
        {
            this.ModoVistaDefecto = ModoVistaDefecto;

            crearMenu(crearVistaListadoNotas, crearVistaNotasImagenes);
        }

        /// <summary>
        /// The Grid and Notas entries are always created. ListadoNotas is created only on request,
        /// so mnuVistaListadoNotas can stay null. The NotasImagenes item is always instantiated,
        /// but it is only added to the menu on request.
        /// </summary>
        private void crearMenu(bool crearVistaListadoNotas, bool crearVistaNotasImagenes)
        {
            menuBotonTab = new ContextMenuStrip();
            mnuVistaListado = new ToolStripMenuItem();
            mnuVistaNotas = new ToolStripMenuItem();
            mnuVistaNotasImagenes = new ToolStripMenuItem();
            // Layout is suspended while items are added, and the later ResumeLayout(false) applies
            // it without forcing an immediate layout pass.
            menuBotonTab.SuspendLayout();

            // 
            // menuBotonTab
            // 
            this.menuBotonTab.Name = "menuHistorial";
            this.menuBotonTab.Size = new System.Drawing.Size(186, 70);

            // 
            // mnuVistaListado
            // 
            this.mnuVistaListado.Name = "mnuVistaListado";
            this.mnuVistaListado.Size = new System.Drawing.Size(185, 22);
            this.mnuVistaListado.Text = "Vista Listado";
            this.mnuVistaListado.Click += new System.EventHandler(this.mnuVistaListado_Click);
            // The initial check mark comes from the default mode. A saved mode that differs is
            // applied later, in EjecutarOnLoad.
            this.mnuVistaListado.Checked = ModoVistaDefecto == EModoVista.Grid;
            menuBotonTab.Items.Add(this.mnuVistaListado);

            if (crearVistaListadoNotas)
            {
                mnuVistaListadoNotas = new ToolStripMenuItem();
                this.mnuVistaListadoNotas.Name = "mnuVistaListadoNotas";
                this.mnuVistaListadoNotas.Size = new System.Drawing.Size(185, 22);
                this.mnuVistaListadoNotas.Text = "Vista Listado + Notas";
                this.mnuVistaListadoNotas.Click += new System.EventHandler(this.mnuVistaListadoNotas_Click);
                this.mnuVistaListadoNotas.Checked = ModoVistaDefecto == EModoVista.ListadoNotas;
                menuBotonTab.Items.Add(this.mnuVistaListadoNotas);
            }

            // 
            // mnuVistaNotas
            // 
            this.mnuVistaNotas.Name = "mnuVistaNotas";
            this.mnuVistaNotas.Size = new System.Drawing.Size(185, 22);
            this.mnuVistaNotas.Text = "Vista Notas";
            this.mnuVistaNotas.Click += new System.EventHandler(this.mnuVistaNotas_Click);
            this.mnuVistaNotas.Checked = ModoVistaDefecto == EModoVista.Notas;
            menuBotonTab.Items.Add(this.mnuVistaNotas);

            if (crearVistaNotasImagenes)
            {
                // 
                // mnuVistaNotasImagenes
                // 
                this.mnuVistaNotasImagenes.Name = "mnuVistaNotasImagenes";
                this.mnuVistaNotasImagenes.Size = new System.Drawing.Size(185, 22);
                this.mnuVistaNotasImagenes.Text = "Vista Notas + Imágenes";
                this.mnuVistaNotasImagenes.Click += new System.EventHandler(this.mnuVistaNotasImagenes_Click);
                this.mnuVistaNotasImagenes.Checked = ModoVistaDefecto == EModoVista.NotasImagenes;
                menuBotonTab.Items.Add(this.mnuVistaNotasImagenes);
            }

            menuBotonTab.ResumeLayout(false);
        }

        private XtraTabPageDescendant ParentTab { get; set; }
        private Controles.IxraLix.MNTabControl ParentTabControl { get; set; }

        /// <summary>
        /// The guard makes setup run at most once after a parent tab is found. If the parent is not
        /// an XtraTabPageDescendant, ParentTab stays null and a later call tries again. If the tab
        /// has no custom buttons, ParentTab is set but ParentTabControl stays null, so later calls
        /// do nothing.
        /// </summary>
        public void EjecutarOnLoad(Control pestaña)
        {
            if (ParentTab == null && ParentTabControl == null)
            {
                ParentTab = pestaña.Parent as XtraTabPageDescendant;

                // The menu is wired and a saved mode is restored only when the tab header has at
                // least one custom button.
                if (ParentTab?.CustomButtons?.Count > 0)
                {
                    ParentTab.CustomPageButtonClick += ParentTab_CustomPageButtonClick;
                    ParentTabControl = ((Control)ParentTab).Parent as Controles.IxraLix.MNTabControl;

                    EModoVista ModoVista = ObtenerModoVista();
                    // The event fires, and the registry is written, only when the saved mode
                    // differs from the default.
                    if (ModoVista != ModoVistaDefecto)
                        LanzarEventoModoVistaCambiado(ModoVista);
                }
            }
        }

        void ParentTab_CustomPageButtonClick(object sender, CustomHeaderButtonEventArgs e)
        {
            // Opens the menu at the mouse's screen position, whichever custom header button was
            // clicked.
            menuBotonTab.Show(Cursor.Position);
        }
        
        /// <summary>
        /// Order matters: check marks first, then the registry write, then listeners, so handlers
        /// see the mode already saved.
        /// </summary>
        private void LanzarEventoModoVistaCambiado(EModoVista NuevoModoVista)
        {
            MarcarOpcionesMenuBotonTab(NuevoModoVista);
            GuardarModoVista(NuevoModoVista);            
            VistaCambiada?.Invoke(NuevoModoVista);
        }

        /// <summary>
        /// Stores the enum name as text, which ObtenerModoVista parses back.
        /// </summary>
        public void GuardarModoVista(EModoVista ModoVista)
        {
            Modelo.Configuracion.Registro.modificarClave(claveRegistro, NombreClave, ModoVista.ToString());
        }

        /// <summary>
        /// An empty or whitespace value returns the default. Otherwise the stored name is parsed
        /// with Enum.Parse, which throws ArgumentException for a name that is not an EModoVista
        /// member.
        /// </summary>
        public EModoVista ObtenerModoVista()
        {
            EModoVista ModoVista = ModoVistaDefecto;

            string ModoVistaGuardado = Modelo.Configuracion.Registro.leerClave(claveRegistro, NombreClave);
            if (!string.IsNullOrWhiteSpace(ModoVistaGuardado))
                ModoVista = (EModoVista)System.Enum.Parse(typeof(EModoVista), ModoVistaGuardado);

            return ModoVista;
        }

        private void mnuVistaListado_Click(object sender, System.EventArgs e)
        {
            LanzarEventoModoVistaCambiado(EModoVista.Grid);
        }

        private void mnuVistaNotas_Click(object sender, System.EventArgs e)
        {
            LanzarEventoModoVistaCambiado(EModoVista.Notas);
        }

        private void mnuVistaListadoNotas_Click(object sender, System.EventArgs e)
        {
            LanzarEventoModoVistaCambiado(EModoVista.ListadoNotas);
        }

        private void mnuVistaNotasImagenes_Click(object sender, System.EventArgs e)
        {
            LanzarEventoModoVistaCambiado(EModoVista.NotasImagenes);
        }

        /// <summary>
        /// Exactly one item ends up checked among those that exist. The ListadoNotas item is
        /// checked for null because it exists only when that view was requested.
        /// </summary>
        private void MarcarOpcionesMenuBotonTab(EModoVista NuevoModoVista)
        {
            mnuVistaNotas.Checked = NuevoModoVista == EModoVista.Notas;
            mnuVistaListado.Checked = NuevoModoVista == EModoVista.Grid;
            if (mnuVistaListadoNotas != null)
                mnuVistaListadoNotas.Checked = NuevoModoVista == EModoVista.ListadoNotas;
            mnuVistaNotasImagenes.Checked = NuevoModoVista == EModoVista.NotasImagenes;
        }
    }
}
