using System.Linq;
using System.Windows.Forms;

namespace Controles.Auxiliar.Extensiones
{
    public static class ContextMenuStripExt
    {
        /// <summary>
        /// Oculta los separadores que se quedan solos en un menú, al ocultar sus ToolStripItem padre
        /// </summary>
        public static void OcultarSeparadoresHuerfanos(this ContextMenuStrip menu)
        {
            // Any exception while hiding separators is swallowed, so the menu still opens.
            try
            {
                if (menu.Items.Count > 0) OcultarSeparadoresPegados(menu.Items);
            }
            catch
            {
            }
        }

        public static void borrarSeparadoresMenu(this ContextMenuStrip menu)
        {
            // ToList copies the items first, so removing from menu.Items does not break the
            // enumeration.
            foreach (ToolStripItem item in menu.Items.Cast<ToolStripItem>().ToList())
            {
                if (item.Name.Contains("Separador"))
                {
                    menu.Items.Remove(item);
                }
            }
        }

        /// <summary>
        /// Recursive: a separator is hidden when no available item precedes it or the nearest
        /// available item before it is another separator.
        /// </summary>
        private static void OcultarSeparadoresPegados(ToolStripItemCollection stripItems)
        {
            if (stripItems.Count > 0)
            {
                ToolStripItem itemOrigen;

                for (int i = 0; i < stripItems.Count; i++)
                {
                    itemOrigen = stripItems[i];

                    // Available reflects the item's own setting even while the menu is closed,
                    // whereas Visible is false for every item of an unshown menu.
                    if (itemOrigen.Available)
                    {
                        if (itemOrigen is ToolStripMenuItem)
                        {
                            OcultarSeparadoresPegados(((ToolStripMenuItem)itemOrigen).DropDownItems);
                        }
                        else if (itemOrigen is ToolStripSeparator)
                        {
                            // Hidden items are skipped, so a separator preceded only by hidden
                            // items counts as leading.
                            int indiceAnterior = i - 1;
                            while (indiceAnterior >= 0 && !stripItems[indiceAnterior].Available)
                                indiceAnterior--;

                            if (indiceAnterior < 0 || stripItems[indiceAnterior] is ToolStripSeparator)
                                itemOrigen.Visible = false;
                        }
                    }
                }

                //validamos el último para no dejar separadores colgando al ocultar elementos del final               
                //si el último ítem es un separador sí o sí no debe aparecer
                int indiceUltimo = stripItems.Count - 1;

                // Count is above zero here, so the last index is valid.
                ToolStripItem itemUltimo = stripItems[indiceUltimo];
                if (itemUltimo is ToolStripSeparator)
                    itemUltimo.Visible = false;
                //los separadores de los menús no son ToolStripSeparator son ToolStripMenuItem cuyo nombre contiene "Separador"
                //los ToolStripSepararor se agregan en tiempo de ejecución y no se cargan en el formulario.
                else if (itemUltimo.Name.Contains("Separador"))
                    itemUltimo.Visible = false;
                else if (!itemUltimo.Available)
                {
                    //si el último ítem no es visible tampoco aparecen los separadores de los anteriores 
                    //(no lo hacemos también con ellos en el for para hacer menos operaciones y mayor perfomance)
                    indiceUltimo--;
                    // Walks backwards, hiding available separators until the first available
                    // non-separator item; setting the index to 0 ends the loop.
                    while (indiceUltimo > 0)
                    {
                        ToolStripItem item = stripItems[indiceUltimo];

                        if (item is ToolStripSeparator && item.Available)
                            item.Available = false;
                        else if (item.Available)
                            indiceUltimo = 0;

                        indiceUltimo--;
                    }
                }
            }
        }

        /// <summary>
        /// Unavailable items move their Text into ToolTipText and show empty text; once available
        /// again the text comes back from the tooltip.
        /// </summary>
        public static void AjustarAncho(this ContextMenuStrip menu)
        {
            foreach (ToolStripItem item in menu.Items)
            {
                if (item is ToolStripMenuItem)
                {
                    if (item.Available)
                    {
                        if (item.Text == "" && item.ToolTipText != "")
                            item.Text = item.ToolTipText;
                    }
                    else
                    {
                        if (item.Text != "")
                        {
                            item.ToolTipText = item.Text;
                            item.Text = "";
                        }
                    }
                }
            }
        }
    }
}
