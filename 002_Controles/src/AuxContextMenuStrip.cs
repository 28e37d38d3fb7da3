using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Controles
{
    /// <summary>
    /// Utilidades para los menús contextuales y sus elementos.
    /// </summary>
    public static class AuxContextMenuStrip
    {
        /// <summary>
        /// Pasa los elementos al menú destino a partir de la posición dada, en el mismo orden.
        /// </summary>
        public static void InsertarToolStripItemMenu(ToolStripItemCollection elementos, int posicion, ToolStrip menuDestino)
        {
            List<ToolStripItem> lista = elementos.Cast<ToolStripItem>().ToList();
            foreach (ToolStripItem elemento in lista)
            {
                menuDestino.Items.Insert(posicion, elemento);
                posicion++;
            }
        }

        /// <summary>
        /// Los submenús de los elementos se despliegan hacia la izquierda.
        /// </summary>
        public static void DesplegarMenuItemIzquierda(ToolStripItemCollection elementos)
        {
            foreach (ToolStripMenuItem menu in elementos.OfType<ToolStripMenuItem>())
            {
                menu.DropDownDirection = ToolStripDropDownDirection.Left;
                DesplegarMenuItemIzquierda(menu.DropDownItems);
            }
        }

        /// <summary>
        /// Marca el elemento pulsado y desmarca los demás de su mismo menú.
        /// </summary>
        public static void ManejarCheckedToolStrip(object sender)
        {
            ToolStripMenuItem pulsado = sender as ToolStripMenuItem;
            if (pulsado == null) return;
            if (pulsado.Owner != null)
            {
                foreach (ToolStripMenuItem menu in pulsado.Owner.Items.OfType<ToolStripMenuItem>())
                {
                    if (menu != pulsado) menu.Checked = false;
                }
            }
            pulsado.Checked = true;
        }

        /// <summary>
        /// Añade al destino una copia del elemento y de sus submenús; pulsar la copia pulsa el original.
        /// </summary>
        public static void ClonarToolStripMenuItem(ToolStripItem elemento, ToolStripItemCollection destino)
        {
            if (elemento is ToolStripSeparator)
            {
                destino.Add(new ToolStripSeparator() { Name = elemento.Name, Visible = elemento.Available });
                return;
            }

            ToolStripMenuItem copia = new ToolStripMenuItem(elemento.Text, elemento.Image)
            {
                Name = elemento.Name,
                Enabled = elemento.Enabled,
                Visible = elemento.Available,
                ToolTipText = elemento.ToolTipText,
                Tag = elemento.Tag
            };
            ToolStripMenuItem original = elemento as ToolStripMenuItem;
            if (original != null)
            {
                copia.Checked = original.Checked;
                foreach (ToolStripItem hijo in original.DropDownItems)
                    ClonarToolStripMenuItem(hijo, copia.DropDownItems);
            }
            if (original == null || original.DropDownItems.Count == 0)
                copia.Click += (s, e) => elemento.PerformClick();
            destino.Add(copia);
        }
    }
}
