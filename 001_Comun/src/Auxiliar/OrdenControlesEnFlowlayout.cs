/*
 * Records the order of a FlowLayoutPanel's child controls keyed by each control's Text, then
 * restores it by moving each control back to its recorded index. The guardar methods fill the
 * shared dictionary, and the Array variant also returns it. recuperarOrdenControles reads that
 * same dictionary, so it needs a prior save on this instance, while recuperarOrdenControlesArray
 * takes the dictionary as an argument.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comun.Auxiliar
{
    class OrdenControlesEnFlowlayout
    {
        /// <summary>
        /// Maps control Text to child index; cleared and refilled by each save.
        /// </summary>
        Dictionary<string, int> dicOrdenControles = new Dictionary<string, int>();

        public void guardarOrdenControles(FlowLayoutPanel panelFlowLayout)
        {
            dicOrdenControles.Clear();
            foreach (Control ctrl in panelFlowLayout.Controls)
            {
                string aux = ctrl.Text;
                int y = panelFlowLayout.Controls.IndexOf(ctrl);
                // Only the first control with a given Text is recorded, so on restore every
                // control sharing that Text looks up the same index.
                if (!dicOrdenControles.ContainsKey(ctrl.Text))
                    dicOrdenControles.Add(ctrl.Text, y);
            }
        }

        public FlowLayoutPanel recuperarOrdenControles(FlowLayoutPanel panelFlowLayout)
        {
            Control[] controles = new Control[panelFlowLayout.Controls.Count];
            panelFlowLayout.Controls.CopyTo(controles, 0);
            // Sorting by recorded index first lets SetChildIndex place controls from lowest to
            // highest position without disturbing ones already placed; a control whose Text is
            // missing from the dictionary throws KeyNotFoundException.
            Array.Sort(controles, (a, b) => dicOrdenControles[a.Text].CompareTo(dicOrdenControles[b.Text]));
            foreach(Control ctrl in controles)
            {
                string aux = ctrl.Text;
                int y = dicOrdenControles[aux];
                panelFlowLayout.Controls.SetChildIndex(ctrl, y);
            }
            return panelFlowLayout;
        }
        public Dictionary<string, int> guardarOrdenControlesArray(FlowLayoutPanel panelFlowLayout)
        {
            dicOrdenControles.Clear();
            foreach (Control ctrl in panelFlowLayout.Controls)
            {
                string aux = ctrl.Text;
                int y = panelFlowLayout.Controls.IndexOf(ctrl);
                if (!dicOrdenControles.ContainsKey(ctrl.Text))
                    dicOrdenControles.Add(ctrl.Text, y);
            }
            return dicOrdenControles;
        }

        public FlowLayoutPanel recuperarOrdenControlesArray(FlowLayoutPanel panelFlowLayout, Dictionary<string,int> OrdenControles)
        {
            Control[] controles = new Control[panelFlowLayout.Controls.Count];
            panelFlowLayout.Controls.CopyTo(controles, 0);
            // Same ascending placement as above, but against the caller's dictionary, which must
            // hold every current control's Text.
            Array.Sort(controles, (a, b) => OrdenControles[a.Text].CompareTo(OrdenControles[b.Text]));
            foreach (Control ctrl in controles)
            {
                string aux = ctrl.Text;
                int y = OrdenControles[aux];
                panelFlowLayout.Controls.SetChildIndex(ctrl, y);
            }
            return panelFlowLayout;
        }



    }
}
