/*
 * Builds and restyles the grid submenus for selection colour and font size. The colour submenu is
 * filled from stored combo values sorted by their numeric campo, each converted from a Delphi
 * integer colour. When the current colour is not among them, an extra "Seleccionado" item carries
 * it. An "add new" item is appended when its handler is given. The Cargar methods clear and refill
 * a menu, while the Marcar methods only restyle the items already in it, bolding the one that
 * matches and setting every other to regular.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Conversores;
using Modelo;
using Controles;
using Controles.IxraLix;
using Modelo.Entidades;

namespace Comun.Auxiliar.Colores
{
    public class Auxiliar
    {
        public static void CargarSubMenusColoresSeleccionGrid(string instancia, ToolStripMenuItem mnuConfigurarColor, Color colorSelecGrid,
                                                       EventHandler mnuColorSelecionGrid_Click, EventHandler mnuNuevoColor_Click)
        {
            mnuConfigurarColor.DropDownItems.Clear();

            // campo must parse as an integer for the sort, because Convert.ToInt32 throws
            // FormatException on other text.
            var combovalores = Modelo.Factorias.Servicios.ServicioComun.obtenerCombovalores(instancia, "icbSeleccionGrid").OrderBy(x => Convert.ToInt32(x.campo));

            bool colorSelecionado = false;
            foreach (var color in combovalores)
            {
                var item = new ColorMenuItem();
                
                // The flag turns true as soon as the current colour equals any stored colour, and
                // that suppresses the fallback item added below.
                if (colorSelecGrid == Modelo.Conversores.Colores.DelphiIntColorToColor(Convert.ToInt32(color.color))) colorSelecionado = true;

                item.Text = color.valor;
                item.color = Modelo.Conversores.Colores.DelphiIntColorToColor(Convert.ToInt32(color.color));
                item.Click += mnuColorSelecionGrid_Click;
                mnuConfigurarColor.DropDownItems.Add(item);
            }

            // Without this item a colour chosen earlier but absent from the stored list would have
            // no entry to show it as active.
            if (!colorSelecionado)
            {
                var item = new ColorMenuItem();
                item.Text = "Seleccionado";
                item.color = colorSelecGrid;
                item.Click += mnuColorSelecionGrid_Click;
                mnuConfigurarColor.DropDownItems.Add(item);
            }

            // Passing null for the handler leaves the menu with only colour entries.
            if(mnuNuevoColor_Click != null)
            {
                var item = new ColorMenuItem();
                item.Text = "<Añadir nuevo>";
                item.Click += mnuNuevoColor_Click;
                mnuConfigurarColor.DropDownItems.Add(item);
            }
        }

        public static void MarcarColorMenuItemActivo(ToolStripMenuItem mnuConfigurarColor, Color colorSeleccionar)
        {
            // Every drop-down entry must be a ToolStripMenuItem, because the foreach cast throws
            // on separators or other item types.
            foreach (ToolStripMenuItem item in mnuConfigurarColor.DropDownItems)
            {
                if (item is ColorMenuItem mnuItem)
                {
                    // Comparing ToArgb values makes a named colour and the same ARGB value count
                    // as equal.
                    FontStyle estilo = mnuItem.color.ToArgb() == colorSeleccionar.ToArgb() ? FontStyle.Bold : FontStyle.Regular;

                    item.Font = new Font(item.Font, estilo);
                }
            }
        }

        public static void CargarSubMenusTamaniosLetraGrid(ToolStripMenuItem mnuConfigurarLetra, EventHandler mnuConfigurarTamanioLetra_Click)
        {
            var arrayLetras = new List<string> { "8", "10", "12", "14", "16", "18" };

            mnuConfigurarLetra.DropDownItems.Clear();

            foreach (var letra in arrayLetras)
            {
                ToolStripMenuItem item = new ToolStripMenuItem {
                    Size = new System.Drawing.Size(86, 22),
                    Text = letra
                };

                item.Click += mnuConfigurarTamanioLetra_Click;
                mnuConfigurarLetra.DropDownItems.Add(item);
            }
        }

        public static void MarcarMenuItemTamanioLetraActivo(ToolStripMenuItem mnuConfigurarLetra)
        {
            // The item text must match this string exactly, so a size of 12 bolds the item "12",
            // and a size not in the list bolds nothing.
            string textoTamanhoFuente = Convert.ToString(AppContext.AppContext.TamanhoFuenteGrids);
            foreach (ToolStripMenuItem item in mnuConfigurarLetra.DropDownItems)
            {
                FontStyle estilo = item.Text == textoTamanhoFuente ? FontStyle.Bold : FontStyle.Regular;
                item.Font = new Font(item.Font, estilo);
            }
        }
    }
}
