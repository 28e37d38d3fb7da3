/*
 * Edits the display names used on grading screens, stored as rows of the labels table under one
 * section. Three parallel arrays tie each stored key to its caption and to its text box by index.
 * The constructor reads each stored value into its box. Accept writes back only what changed,
 * creating a row only when none exists and a value was typed.
 */
using System;
using System.Windows.Forms;
using Modelo.Entidades;

namespace Comun.Evaluaciones
{
    using static Modelo.Factorias.Servicios;

    /// <summary>
    /// Etiquetas de las calificaciones (sección "Calificaciones" de etiquetasini): el nombre que reciben las pruebas evaluables,
    /// los objetivos y los periodos. Vacía, una etiqueta vuelve al texto por defecto.
    /// </summary>
    public class frmEtiquetasCalificaciones : Controles.IxraLix.BeltaLia
    {
        private const string SECCION = "Calificaciones";
        /// <summary>
        /// ETIQUETAS, TEXTOS and campos are read by the same index, so a new label must go into
        /// both arrays at the same position. The dialog height and the button row follow
        /// ETIQUETAS.Length.
        /// </summary>
        private static readonly string[] ETIQUETAS = { "PruebasEvaluables", "Objetivo", "Periodos" };
        private static readonly string[] TEXTOS = { "Prueba evaluable", "Objetivo", "Periodo" };

        private readonly string instancia;
        private readonly TextBox[] campos = new TextBox[ETIQUETAS.Length];

        public frmEtiquetasCalificaciones(string instancia, int numEmpresa)
        {
            this.instancia = instancia;
            Text = "Etiquetas de las calificaciones";
            // 50 pixels plus one 30-pixel row per label, so with three labels the client area is
            // 140 high.
            ClientSize = new System.Drawing.Size(360, 50 + 30 * ETIQUETAS.Length);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;

            for (int i = 0; i < ETIQUETAS.Length; i++)
            {
                Controls.Add(new Label() { Text = TEXTOS[i], AutoSize = true, Location = new System.Drawing.Point(10, 13 + 30 * i) });
                campos[i] = new TextBox();
                campos[i].SetBounds(130, 10 + 30 * i, 220, 22);
                // A missing row leaves the box empty.
                campos[i].Text = ServicioEtiquetasIni.buscarEtiquetasini(instancia, SECCION, ETIQUETAS[i])?.valor;
                Controls.Add(campos[i]);
            }

            // The buttons sit just below the last row; with three labels y is 105.
            int y = 15 + 30 * ETIQUETAS.Length;
            Button btnAceptar = new Button() { Text = "Aceptar", Location = new System.Drawing.Point(190, y) };
            btnAceptar.Click += btnAceptar_Click;
            Button btnCancelar = new Button() { Text = "Cancelar", Location = new System.Drawing.Point(275, y), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < ETIQUETAS.Length; i++)
            {
                // Blank or whitespace text becomes null, which is how a cleared label is saved.
                string valor = string.IsNullOrWhiteSpace(campos[i].Text) ? null : campos[i].Text.Trim();
                etiquetasini etiqueta = ServicioEtiquetasIni.buscarEtiquetasini(instancia, SECCION, ETIQUETAS[i]);
                // With no stored row and no value, nothing is written, so empty labels never
                // create rows.
                if (etiqueta == null)
                {
                    if (valor != null)
                        ServicioEtiquetasIni.crearEtiquetasini(instancia, new etiquetasini() { seccion = SECCION, etiqueta = ETIQUETAS[i], valor = valor });
                }
                else if (etiqueta.valor != valor)
                {
                    // An existing row is updated to null when its box is cleared, not deleted.
                    // Unchanged values cause no write.
                    etiqueta.valor = valor;
                    ServicioEtiquetasIni.actualizarEtiquetasini(instancia, etiqueta);
                }
            }
            DialogResult = DialogResult.OK;
        }
    }
}
