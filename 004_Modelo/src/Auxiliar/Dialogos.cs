/*
 * Shows error and notice message boxes and logs errors through LogManager; the Obsolete attribute
 * points callers to MessageBoxHelper instead.
 */
using System;
using System.Security;
using System.Security.Cryptography;

#region Import DLL

using System.Windows.Forms;

using Modelo.Logs;

#endregion

namespace Modelo.Auxiliar
{
    [Obsolete("Usar en su lugar la clase Comun/Auxiliar/MessageBoxHelper")]
    public static class Dialogos
    {
        public static void mostrarError(string mensajeError)
        {
            mostrarError(mensajeError, null);
        }

        public static void mostrarError(string mensajeError, Exception ex)
        {
            MessageBox.Show(mensajeError, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // The user sees only the message. The log also gets ": " followed by the exception's
            // ToString() text; with no exception, appending null leaves the message unchanged.
            mensajeError += ((ex != null) ? ": "+ex.ToString() : null);
            LogManager.RecordError(mensajeError);
        }

        public static void mostrarAviso(string mensaje)
        {
            MessageBox.Show(mensaje, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
