/*
 * Sends a newly created treatment entry to another running program. The client code, line and date
 * go into a fixed-layout struct, which is written out under a shared name, and then a custom
 * window message prompts the other program to act on it. Missing input or an absent target process
 * produce an information box instead, and a failed mapped-file write is reported in a message box.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Winterdom.IO.FileMap;

namespace Comun.Odontograma.Auxiliar
{
    public static class EnviarDatosTratamiento
    {
        const string NAME = "AltaTratamiento";
        const int PJ_ALTATRATAMIENTO = 33333;// identificador del mensaje "PJ_ALTATRATAMIENTO"

        /// <summary>
        /// Sequential layout with 4-byte packing fixes the byte layout: two 4-byte integers
        /// followed by ten characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct Documento
        {
            [MarshalAs(UnmanagedType.I4)]
            public int icodcli;

            [MarshalAs(UnmanagedType.I4)]
            public int linea;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public char[] fecha;
        }

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage", CharSet =
                    System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        static extern IntPtr SendMessage(IntPtr hwnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "FindWindow", CharSet =
                    System.Runtime.InteropServices.CharSet.Auto)]
        public static extern System.IntPtr FindWindow(string strClassName,
                    string strWindowName);

        /// <summary>
        /// Envia un mensaje al programa principal para que vaya a la nueva actuación creada.
        /// </summary>
        /// <param name="icodcli"></param>
        /// <param name="linea"></param>
        /// <param name="fecha"></param>
        public static void enviarMensajePrograma(int? icodcli, int? linea, DateTime? fecha)
        {
            // Any missing value stops the call before anything is written or sent.
            if (icodcli == null || linea == null || fecha == null)
			{
                MessageBox.Show("No se ha podido localizar la actuación del Historial.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
			}
			
            try
            {
                int tamano = 300;
                // The invariant culture keeps dd/MM/yyyy at exactly 10 characters, matching
                // SizeConst on fecha.
                var documento = new Documento() { icodcli = icodcli.Value, linea = linea.Value, fecha = fecha.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture).ToCharArray() };

                // Writing comes first so the data is in place before the message is sent.
                Comun.Auxiliar.EnvioDatos.AuxEnvioDatos.EscribirDatos(tamano, NAME, documento, true);

                // The message goes out only if a process with this name exists.
                Process[] notepads = Process.GetProcessesByName("PlaJuSQL");

                if (notepads.Length != 0)
                {
                    // The target window is then looked up by its title.
                    var calc = FindWindow("Plan Juridico SQL", null);

                    // Send a PJ_ALTATRATAMIENTO message to the window.
                    // set wPaarm to null and lParam to null
                    SendMessage(calc, Convert.ToUInt32(PJ_ALTATRATAMIENTO), IntPtr.Zero, IntPtr.Zero);
                }
                else
                {
                    MessageBox.Show("El programa WelleTo no se está ejecutando.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            catch (FileMapIOException fe)
            {
                MessageBox.Show("Failed Named MMF: " + fe.ToString());
            }
        }
    }
}
