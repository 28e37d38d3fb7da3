/*
 * Collects static layout helpers shared by forms: design-time detection, sizing of button panels
 * and field widths, gathering of field controls, view-mode buttons and their registry persistence,
 * tab and splitter state loading, context menu construction and tile view colours. The helpers
 * keep no per-form state. Persisted view choices live under a registry key that each caller
 * supplies.
 */
using Comun.AppContext;
using Comun.Properties;
using Controles;
using Controles.IxraLix;
using DevExpress.XtraGrid.Views.Tile;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Entidades;
using static Modelo.Auxiliar.ExcelExport;

namespace Comun.Auxiliar
{
    public class Disenho
    {
        public enum EstiloBotones { SoloTexto, SoloImagen, ImagenYTexto };
        public enum ETipoVista { SoloRejilla, RejillaYPestañas, SeleccionMultiple }
        public enum PosicionPnlBotones { Derecha, Inferior };

        public static bool IsInDesignMode()
        {
            // LicenseManager reports design time reliably only during construction, so the Visual
            // Studio process name is also checked for code that runs later inside the designer.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return true;
            if (Process.GetCurrentProcess().ProcessName.ToUpper().Equals("DEVENV"))
                return true;

            return false;
        }

        public const string SEPARADOR_MENU = "separador";
        public static void AjustarPanelBotones(EstiloBotones estilo,
            Panel pnlBotonera, Panel pnlBotonesGrid, int width)
        {
            // Image-only buttons take the caller's width; with text, the inner button panel is
            // pinned to the left edge and the outer panel matches its width.
            if (estilo == EstiloBotones.SoloImagen)
                pnlBotonera.Width = width;
            else {
                pnlBotonesGrid.Left = 0;
                pnlBotonera.Width = pnlBotonesGrid.Width;
            }
            // Checked after either branch sets the width, so the scroll bar allowance is added on
            // top.
            if (pnlBotonera.VerticalScroll.Visible)
                pnlBotonera.Width += 18; //Por la barra de scroll
        }

        /// <summary>
        /// Obtener controles del apartado
        /// </summary>
        /// <returns>Lista con los controles que tiene un apartado del expediente</returns>
        public static List<MNCampo> ObtenerListadoMnCampos(Panel panel)
        {
            var lista = new List<MNCampo>();

            // Depth-first over nested Panels only; an MNCampo is added whole and its own children
            // are not searched.
            foreach (Control c in panel.Controls)
            {
                if (c is MNCampo)
                {
                    lista.Add(c as MNCampo);
                }
                else if (c is Panel)
                {
                    lista.AddRange(ObtenerListadoMnCampos((Panel)c));
                }
            }

            return lista;
        }

        /// <param name="proporcion">Qué proporción de columna debe ocupar el campo</param>
        /// <param name="numColumnas">Cuantas columnas en total tenemos. Nº columnas: 1, 2, 3 ó 4</param>
        /// <param name="withPanel">Anchura del panel donde están colocados los controles</param>
        /// <param name="withMargin">Anchura de los márgenes sobrantes en la anchura del panel</param>
        public static int CalcularTamañoCampo(int proporcion, int numColumnas, int withPanel, int withMargin)
        {
            // Each column spanned beyond the first adds 6 pixels. Example: panel 1000, margins 100
            // and 3 columns give 300 per column, so proportion 2 returns 606 and proportion 3
            // returns 912. A numColumnas of 0 throws DivideByZeroException.
            int original = (withPanel - withMargin) / numColumnas;
            if (proporcion == 4)
                return original * proporcion + 18;
            else if (proporcion == 3)
                return original * proporcion + 12;
            else if (proporcion == 2)
                return original * proporcion + 6;
            else
                return original * proporcion;
        }

        private const string NOMBREREGISTROTIPOVISTA = "tipovistapestañas";
        public static ETipoVista CargarTipoVista(string ClaveRegistroBase)
        {
            string vista = Modelo.Configuracion.Registro.leerClave(ClaveRegistroBase, NOMBREREGISTROTIPOVISTA);
            // Only a stored "1" maps to tabs. A missing value or any other number, including the 2
            // that GuardarTipoVista writes for SeleccionMultiple, loads as SoloRejilla.
            return vista == "1" ? ETipoVista.RejillaYPestañas :ETipoVista.SoloRejilla;
        }

        public static void GuardarTipoVista(string ClaveRegistroBase, ETipoVista TipoVista)
        {
            Modelo.Configuracion.Registro.modificarClave(ClaveRegistroBase, NOMBREREGISTROTIPOVISTA, (int)TipoVista);
        }

        /// <summary>
        /// Each button shows its green image only when it matches the current mode, so exactly one
        /// of the three appears selected.
        /// </summary>
        public static void SetBotonSeleccionadoPestañas(ETipoVista TipoVista, PictureBox btnSoloRejilla, PictureBox btnRejillaPestañas, PictureBox btnSelMultiple)
        {
            btnRejillaPestañas.Image = TipoVista == ETipoVista.RejillaYPestañas ? Resources.vista_rejilla_pestañas_verde : Resources.vista_rejilla_pestañas;
            SetBotonTipoSeleccion(TipoVista, btnSoloRejilla, btnSelMultiple);
        }
        public static void SetBotonTipoSeleccion(ETipoVista TipoVista, PictureBox btnSoloRejilla, PictureBox btnSelMultiple)
        {
            btnSoloRejilla.Image = TipoVista == ETipoVista.SoloRejilla ? Resources.vista_rejilla_verde : Resources.vista_rejilla;
            btnSelMultiple.Image = TipoVista == ETipoVista.SeleccionMultiple ? Resources.vista_checks_verde : Resources.vista_checks;
        }

        private static List<string> _nombresMenu = new List<string>();
        private static List<string> _nombresMenuItem = new List<string>();

        public static void MostrarPestañas(bool mostrar, MNSplitContainer split, MNTabControl tabPestañas, string ClaveRegistroBase = null)
        {
            split.PosicionPanel2 = mostrar ? MNSplitContainer.EPosicionPanel2.Superior : MNSplitContainer.EPosicionPanel2.Oculto;
            if (mostrar && !string.IsNullOrEmpty(ClaveRegistroBase))
            {
                // Cargar del registro las pestañas y el tamaño del splitter
                var newClaveTab = string.Format("{0}\\tabControl", ClaveRegistroBase);
                // Tab and splitter settings live in subkeys of the caller's key and are reloaded
                // only when that key changes, so repeated calls with the same key keep the current
                // on-screen state; hiding skips this entirely.
                if (tabPestañas.ClaveRegistro != newClaveTab)
                {
                    tabPestañas.ClaveRegistro = newClaveTab;
                    tabPestañas.cargarTabRegistro();
                }
                var newClaveSplit = string.Format("{0}\\split", ClaveRegistroBase);
                if (split.ClaveRegistro != newClaveSplit)
                {
                    split.ClaveRegistro = newClaveSplit;
                    split.CargarRegistroPosicionSplitter();
                }
            }
        }

        /// <summary>
        /// Menú desplegable en función de las opciones indicadas
        /// </summary>
        public static ContextMenuStrip CrearMenuDesplegable(
            string nombreMenu,
            Dictionary<string, KeyValuePair<string, EventHandler>> elementosMenu)
        {
            ContextMenuStrip menu = null;
            // An empty dictionary or name leaves menu null and ends in ArgumentException. Entries
            // with empty keys are skipped, so a dictionary of only empty keys still yields an
            // empty menu.
            if (elementosMenu.Count > 0 && !string.IsNullOrEmpty(nombreMenu))
            {
                menu = new ContextMenuStrip();
                menu.Name = nombreMenu;

                foreach (var elemento in elementosMenu)
                {
                    if (!string.IsNullOrEmpty(elemento.Key))
                    {
                        // Item names join menu and key, e.g. menu "mnu" and key "abrir" give
                        // "mnu_abrir".
                        string nombreMenuItem = string.Format("{0}_{1}", nombreMenu, elemento.Key);
                        // Any key containing the separator word, in any letter case, becomes a
                        // separator, and its text and handler are ignored.
                        if (!elemento.Key.ToLower().Contains(SEPARADOR_MENU))
                        {
                            var item = menu.Items.Add(elemento.Value.Key);
                            item.Click += elemento.Value.Value;
                            item.Name = nombreMenuItem;
                        }
                        else
                        {
                            var itemSeparador = new ToolStripSeparator();
                            itemSeparador.Name = nombreMenuItem;
                            menu.Items.Add(itemSeparador);
                        }
                    }
                }
            }
            if (menu == null)
                throw new System.ArgumentException("El parámetro nombreMenu y la clave del diccionario elementosMenu no pueden ser vacíos");
            return menu;
        }

        public static void UpdateColorTileView(TileView vista, bool marcarSeleccionada)
        {
            var color = AppContext.AppContext.colorSeleccionado;

            vista.Appearance.GroupText.ForeColor = System.Drawing.Color.Black;
            if (marcarSeleccionada)
                vista.Appearance.ItemFocused.BackColor = color;
            // Hover uses the selected colour at alpha 40, a faint tint of the focus colour; the
            // focused item is coloured only when marcarSeleccionada is true.
            vista.Appearance.ItemHovered.BackColor = System.Drawing.Color.FromArgb(40, color);
            vista.Appearance.EmptySpace.BackColor = System.Drawing.Color.White;
        }
    }
}
