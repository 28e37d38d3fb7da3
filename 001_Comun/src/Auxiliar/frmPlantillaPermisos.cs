/*
 * Lets the user choose which operators may use one export template. The form shows two lists,
 * filled once when the form is built from two service queries keyed by the instance and the
 * template code. Double-clicking an item, or pressing the arrow buttons, moves the selected
 * operator between the lists, but these moves only change the lists. Nothing is written until
 * Aceptar, which makes the stored permissions equal to the right-hand list. Cancelling leaves the
 * stored permissions as they were.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Modelo.Entidades;

namespace Comun.Auxiliar
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Operadores que pueden usar una plantilla de exportación: los de la derecha tienen permiso.
    /// </summary>
    public class frmPlantillaPermisos : Controles.IxraLix.BeltaLia
    {
        /// <summary>
        /// The template and the instance key every service call, both when the lists are loaded and
        /// when they are saved.
        /// </summary>
        private readonly plantilla objPlantilla;
        private readonly string instancia;
        private readonly ListBox lbxSinPermiso = new ListBox();
        private readonly ListBox lbxConPermiso = new ListBox();

        public frmPlantillaPermisos(plantilla objPlantilla, string instancia)
        {
            this.objPlantilla = objPlantilla;
            this.instancia = instancia;

            Text = "Permisos de la plantilla " + objPlantilla.modelo;
            ClientSize = new System.Drawing.Size(520, 360);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;

            Controls.Add(new Label() { Text = "Sin permiso", Location = new System.Drawing.Point(10, 10), AutoSize = true });
            Controls.Add(new Label() { Text = "Con permiso", Location = new System.Drawing.Point(290, 10), AutoSize = true });
            lbxSinPermiso.SetBounds(10, 30, 220, 270);
            lbxConPermiso.SetBounds(290, 30, 220, 270);
            // Both lists display the Operador1 property, but each item stays an Operador object,
            // so CodOpe can be read back when saving.
            lbxSinPermiso.DisplayMember = lbxConPermiso.DisplayMember = "Operador1";
            lbxSinPermiso.DoubleClick += (s, e) => Mover(lbxSinPermiso, lbxConPermiso);
            lbxConPermiso.DoubleClick += (s, e) => Mover(lbxConPermiso, lbxSinPermiso);
            Controls.Add(lbxSinPermiso);
            Controls.Add(lbxConPermiso);

            Button btnDer = new Button() { Text = ">", Location = new System.Drawing.Point(240, 120), Width = 40 };
            btnDer.Click += (s, e) => Mover(lbxSinPermiso, lbxConPermiso);
            Button btnIzq = new Button() { Text = "<", Location = new System.Drawing.Point(240, 160), Width = 40 };
            btnIzq.Click += (s, e) => Mover(lbxConPermiso, lbxSinPermiso);
            Button btnAceptar = new Button() { Text = "Aceptar", Location = new System.Drawing.Point(340, 320), DialogResult = DialogResult.OK };
            btnAceptar.Click += btnAceptar_Click;
            Button btnCancelar = new Button() { Text = "Cancelar", Location = new System.Drawing.Point(430, 320), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { btnDer, btnIzq, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;

            // Operators go to the left or the right list according to whether they already hold a
            // permission for this template code.
            foreach (Operador ope in ServicioGestorConsultas.obtenerOperadoresSinPermisos(instancia, objPlantilla.codigo))
                lbxSinPermiso.Items.Add(ope);
            foreach (Operador ope in ServicioGestorConsultas.obtenerOperadoresConPermisos(instancia, objPlantilla.codigo))
                lbxConPermiso.Items.Add(ope);
        }

        private void Mover(ListBox origen, ListBox destino)
        {
            // With no item selected, the move does nothing. Otherwise the item leaves the source
            // list and is appended at the end of the target list.
            if (origen.SelectedItem == null) return;
            object item = origen.SelectedItem;
            origen.Items.Remove(item);
            destino.Items.Add(item);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // Every permission is deleted first and then one is created for each operator on the
            // right, so the saved set matches that list exactly. An empty right-hand list leaves
            // the template with no permitted operators.
            ServicioGestorConsultas.borrarPermisosOperadores(instancia, objPlantilla.codigo);
            foreach (Operador ope in lbxConPermiso.Items)
                ServicioGestorConsultas.crearPermisoOperador(instancia, objPlantilla.codigo, ope.CodOpe);
        }
    }
}
