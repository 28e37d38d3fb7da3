/*
 * Lets the user pick which tab pages of a tab control are shown and in what order, using two list
 * boxes that hold the XtraTabPage objects themselves. The constructor splits the pages by their
 * current PageVisible value; the arrow buttons and double-clicks move pages between the lists, and
 * the up/down buttons reorder the visible list. When the user saves, GuardarDatos writes one
 * registry value per page name under the key passed in. The tab control itself is not changed
 * here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace Comun.Auxiliar
{
    /// <summary>
    /// Permite escoger qué pestañas se muestran y en qué orden
    /// </summary>
    public partial class frmOrdenPestañas : Controles.IxraLix.MNAdjustableForm
    {
        private string _claveRegistro;
        public frmOrdenPestañas(string claveRegistro, Controles.IxraLix.MNTabControl pestanhas)
        {
            InitializeComponent();

            _claveRegistro = claveRegistro;
            lbxVisibles.DisplayMember = lbxDisponibles.DisplayMember = "Text";
            lbxVisibles.ValueMember = lbxDisponibles.ValueMember = "Name";

            // Items are the page objects, shown by their Text, so the moves and the save below
            // work with those same page instances.
            foreach (XtraTabPage pgn in pestanhas.TabPages)
            {
                if (pgn.PageVisible)
                    lbxVisibles.Items.Add(pgn);
                else
                    lbxDisponibles.Items.Add(pgn);
                
            }
        }
        #region Métodos privados
        /// <summary>
        /// Mueve los campos de la columna de disponibles a visibles
        /// </summary>
        private void MoverCampoDerecha()
        {

            if (lbxDisponibles.SelectedItems.Count == 0)
                return;

            lbxVisibles.Sorted = false;

            // The selection is copied to a list first because removing an item from lbxDisponibles
            // changes its SelectedItems while it is being looped over.
            List<XtraTabPage> camposTraspasar = lbxDisponibles.SelectedItems.Cast<XtraTabPage>().ToList();

            foreach (XtraTabPage camp in camposTraspasar)
            {
                lbxDisponibles.Items.Remove(camp);
                lbxVisibles.Items.Add(camp);
            }
        }
        /// <summary>
        /// Mueve los campos de la columna de visibles a disponibles
        /// </summary>
        private void MoverCampoIzquierda()
        {

            if (lbxVisibles.SelectedItems.Count == 0)
                return;

            // Unsorting keeps the current order and makes later additions go to the end instead of
            // to their alphabetical place.
            lbxVisibles.Sorted = false;

            // lbxVisibles keeps the default single selection, so at most one page moves here,
            // while lbxDisponibles allows multiple selection.
            List<XtraTabPage> camposTraspasar = lbxVisibles.SelectedItems.Cast<XtraTabPage>().ToList();

            foreach (XtraTabPage camp in camposTraspasar)
            {
                lbxVisibles.Items.Remove(camp);
                lbxDisponibles.Items.Add(camp);
            }
        }

        private void GuardarDatos()
        {
            try
            {
                // Each value is "visible flag,position". Visible pages get 1 and their index;
                // available pages get 0 and an index offset by the visible count, so positions
                // stay unique: with 3 visible and 2 available, the values run "1,0" to "1,2", then
                // "0,3" and "0,4".
                foreach (DevExpress.XtraTab.XtraTabPage tabPage in lbxVisibles.Items)
                {
                    Controles.Auxiliar.Registro.modificarClave(_claveRegistro, tabPage.Name, string.Format("{0},{1}", 1, lbxVisibles.Items.IndexOf(tabPage)));
                }

                foreach (DevExpress.XtraTab.XtraTabPage tabPage in lbxDisponibles.Items)
                {
                    Controles.Auxiliar.Registro.modificarClave(_claveRegistro, tabPage.Name, string.Format("{0},{1}", 0, lbxDisponibles.Items.IndexOf(tabPage) + lbxVisibles.Items.Count));
                }
            }
            catch (UnauthorizedAccessException) { }
            catch (System.Security.SecurityException) { }
        }

        #endregion

        #region Eventos Interfaz
        private void btnder_Click(object sender, EventArgs e)
        {
            MoverCampoDerecha();
        }

        private void btnizq_Click(object sender, EventArgs e)
        {
            MoverCampoIzquierda();
        }

        private void btndertodos_Click(object sender, EventArgs e)
        {
            // The source list is only cleared after the loop, because changing it while it is
            // being enumerated would fail.
            foreach (XtraTabPage camp in lbxDisponibles.Items)
                lbxVisibles.Items.Add(camp);

            lbxDisponibles.Items.Clear();
        }

        private void btntodosizq_Click(object sender, EventArgs e)
        {
            foreach (XtraTabPage camp in lbxVisibles.Items)
                lbxDisponibles.Items.Add(camp);

            lbxVisibles.Items.Clear();
        }

        private void btnsubir1_Click(object sender, EventArgs e)
        {
            // An index of -1 (nothing selected) or 0 (already at the top) leaves the list
            // unchanged.
            if (lbxVisibles.SelectedIndex <= 0)
                return;

            // Sorted is cleared before Items.Insert, because a WinForms ListBox rejects Insert
            // while it is sorted.
            lbxVisibles.Sorted = false;
            XtraTabPage seleccionarPgn = (XtraTabPage)lbxVisibles.SelectedItem;
            int indice = lbxVisibles.SelectedIndex - 1;
            lbxVisibles.Items.Remove(seleccionarPgn);
            lbxVisibles.Items.Insert(indice, seleccionarPgn);
            lbxVisibles.SelectedIndex = indice;
        }

        private void btnbajar_Click(object sender, EventArgs e)
        {
            if (lbxVisibles.SelectedIndex < 0 || lbxVisibles.SelectedIndex >= lbxVisibles.Items.Count - 1)
                return;

            lbxVisibles.Sorted = false;
            XtraTabPage seleccionarPgn = (XtraTabPage)lbxVisibles.SelectedItem;
            int indice = lbxVisibles.SelectedIndex + 1;
            // After the removal, inserting at the old index plus one places the page after its
            // former successor: selecting A in A,B,C gives B,A,C.
            lbxVisibles.Items.Remove(seleccionarPgn);
            lbxVisibles.Items.Insert(indice, seleccionarPgn);
            lbxVisibles.SelectedIndex = indice;
        }

        private void btnOrdAlfabSel_Click(object sender, EventArgs e)
        {
            lbxVisibles.Sorted=true;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Both dialog buttons set a DialogResult, so the form closes after this runs.
            GuardarDatos();
        }
       
        #endregion
    }
}
