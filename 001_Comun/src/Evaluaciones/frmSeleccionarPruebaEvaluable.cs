/*
 * Lets the user pick one ordinary test of a course record, or all of them, from a list. Row 0 is
 * always "(Todas)" with id "0", and each following row keeps its id as text in ids at the same
 * index. Double-click, the accept button or Enter set pruebaSeleccionada and close with OK. Cancel
 * leaves it as the empty string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TipoPruebaEvaluable = Modelo.Servicios.ServicioEvaluaciones.TipoPruebaEvaluable;

namespace Comun.Evaluaciones
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Elige una prueba evaluable del expediente, o todas: pruebaSeleccionada es su id como texto ("0" para todas).
    /// </summary>
    public class frmSeleccionarPruebaEvaluable : Controles.IxraLix.BeltaLia
    {
        private readonly ListBox lstPruebas = new ListBox();
        /// <summary>
        /// Parallel to the list rows, and held as text because that is what pruebaSeleccionada
        /// exposes.
        /// </summary>
        private readonly List<string> ids = new List<string>();

        /// <summary>
        /// Stays empty until accepted, so callers can tell a cancelled choice.
        /// </summary>
        public string pruebaSeleccionada { get; private set; } = "";

        public frmSeleccionarPruebaEvaluable(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            Text = "Seleccionar prueba evaluable";
            ClientSize = new System.Drawing.Size(340, 280);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;

            lstPruebas.SetBounds(10, 10, 320, 225);
            ids.Add("0");
            lstPruebas.Items.Add("(Todas)");
            foreach (DataRow fila in ServicioEvaluaciones.obtenerPruebasEvaluables(instancia, numEmpresa, inumexp, iyear, (int)TipoPruebaEvaluable.PruebaEvaluable).Rows)
            {
                ids.Add(Convert.ToString(fila["id"]));
                lstPruebas.Items.Add(Convert.ToString(fila["descripcion"]));
            }
            // Starts on "(Todas)", so accepting straight away selects "0".
            lstPruebas.SelectedIndex = 0;
            lstPruebas.DoubleClick += (s, e) => Aceptar();

            Button btnAceptar = new Button() { Text = "Aceptar", Location = new System.Drawing.Point(170, 245) };
            btnAceptar.Click += (s, e) => Aceptar();
            Button btnCancelar = new Button() { Text = "Cancelar", Location = new System.Drawing.Point(255, 245), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { lstPruebas, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
        }

        private void Aceptar()
        {
            // With no row selected the dialog stays open.
            if (lstPruebas.SelectedIndex < 0) return;
            pruebaSeleccionada = ids[lstPruebas.SelectedIndex];
            DialogResult = DialogResult.OK;
        }
    }
}
