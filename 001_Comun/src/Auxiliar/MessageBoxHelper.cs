/*
 * Shows standard Windows Forms message boxes with a fixed Spanish caption for each kind
 * (information, warning, error, question), formatting the text only when arguments are passed.
 * Confirm reduces a Yes/No question to a bool. ConfirmarBajaConCheck uses its own dialog that also
 * requires a ticked checkbox.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Auxiliar
{
    public static class MessageBoxHelper
    {
        private const string TITULO_INFO = "Información";
        private const string TITULO_AVISO = "Atención";
        private const string TITULO_ERROR = "Error";
        private const string TITULO_PREGUNTA = "Confirmar";

        /// <summary>
        /// string.Format runs only when arguments are given, so a message containing literal braces
        /// and no arguments is shown unchanged instead of throwing FormatException.
        /// </summary>
        private static string Formatear(string mensaje, object[] args)
        {
            return args != null && args.Length > 0 ? string.Format(mensaje, args) : mensaje;
        }

        public static void ShowInfo(string mensaje, params object[] args)
        {
            MessageBox.Show(Formatear(mensaje, args), TITULO_INFO, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowWarning(string mensaje, params object[] args)
        {
            MessageBox.Show(Formatear(mensaje, args), TITULO_AVISO, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowError(string mensaje, params object[] args)
        {
            MessageBox.Show(Formatear(mensaje, args), TITULO_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowError(string mensaje, Exception ex)
        {
            // The exception's message goes on a new line under the text; with a null exception
            // only the text is shown.
            MessageBox.Show(ex == null ? mensaje : mensaje + Environment.NewLine + ex.Message, TITULO_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult ShowQuestion(string mensaje, params object[] args)
        {
            return MessageBox.Show(Formatear(mensaje, args), TITULO_PREGUNTA, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult ShowQuestion(string mensaje, string titulo, MessageBoxButtons botones, MessageBoxIcon icono)
        {
            // Unlike the other overload, this one never formats the text and lets the caller pick
            // caption, buttons and icon.
            return MessageBox.Show(mensaje, titulo, botones, icono);
        }

        public static bool Confirm(string mensaje, params object[] args)
        {
            return ShowQuestion(mensaje, args) == DialogResult.Yes;
        }

        public static void ShowMetodoNoImplementado()
        {
            ShowInfo("Esta opción no está disponible.");
        }

        /// <summary> Confirmación de baja que exige marcar una casilla antes de aceptar </summary>
        public static bool ConfirmarBajaConCheck(string elemento, string demostrativo, string complemento = "")
        {
            // With demostrativo "El", elemento "cliente" and no complemento, the text reads "El
            // cliente se eliminará definitivamente. ¿Deseas continuar?", and the checkbox text
            // below lowercases the demonstrative: "Confirmo que deseo eliminar el cliente".
            string texto = string.Format("{0} {1} se eliminará definitivamente{2}. ¿Deseas continuar?", demostrativo, elemento, complemento);
            using (frmMessageBoxAuxiliar frm = new frmMessageBoxAuxiliar(TITULO_AVISO, texto, SystemIcons.Warning, MessageBoxButtons.YesNo))
            {
                frm.TextoCheck = string.Format("Confirmo que deseo eliminar {0} {1}", demostrativo.ToLower(), elemento);
                frm.DeshabilitarAceptarSinCheckSeleccionado = true;
                // Both conditions must hold: the dialog has to end with Yes and the checkbox has
                // to be ticked at that moment.
                return frm.ShowDialog() == DialogResult.Yes && frm.CheckSeleccionado();
            }
        }
    }
}
