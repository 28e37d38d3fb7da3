/*
 * Helps type semicolon-separated lists in a text box by appending a separator and putting the
 * caret at the end.
 */
using System;
using System.Windows.Forms;

namespace Comun.Auxiliar
{
    public static class NuevoMensajeHelper
    {

        public static void automcompletarPulsarEspacio(TextBox texto)
        {
            if (!string.IsNullOrEmpty(texto.Text.Trim()) && !texto.Text.Trim().EndsWith(";"))
            {
                texto.Text += "; ";
                texto.Text = texto.Text.Replace(";", "; ").Replace(";  ", "; ");
                texto.SelectionStart = texto.Text.Length;
                texto.Select(texto.Text.Length, 0);
            }
        }
    }
}
