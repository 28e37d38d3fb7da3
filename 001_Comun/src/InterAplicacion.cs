/*
 * Sends an email through the first mail account configured for an instance and operator code,
 * after running a non-empty recipient through a blocked-address check, and declares Win32
 * window-messaging imports, message-type constants and a fixed-layout struct for data exchanged
 * with another window. EnviarCorreo fetches the accounts, filters the recipient, converts the RTF
 * body to HTML and hands a mail entity to the sender. The struct's field order and sizes define a
 * byte layout, so they must stay in step with whatever reads it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Modelo.Entidades;
using System.Runtime.InteropServices;

namespace Comun
{
    public class InterAplicacion 
    {
        /// <summary>
        /// tipo de mensaje para enviar a la aplicación desktop para que envie el correo automáticamente como fue programado en la aplicación web
        /// </summary>
        private const int PJ_CORREO = 77778;

        private const int PJ_NUEVO_CORREO = 77777;
        /// <summary>
        /// Nombre de la ventana de la aplicación destino
        /// </summary>
        private const string NAME = "PlaJuAbo";

        /// <summary>
        ///  Api para enviar un mensaje a otra ventana
        /// </summary>
        /// <param name="hwnd">Ventana destino</param>
        /// <param name="Msg">Tipo de mensaje</param>
        /// <param name="wParam">0</param>
        /// <param name="lParam"></param>
        /// <returns></returns>
        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern System.IntPtr SendMessage(System.IntPtr hwnd, uint Msg, System.IntPtr wParam, System.IntPtr lParam);

        /// <summary>
        /// With CharSet.Auto this binds to the Unicode FindWindow on current Windows; it returns
        /// IntPtr.Zero when no top-level window matches, and a null argument matches any class or
        /// title.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Auto)]
        public static extern System.IntPtr FindWindow(string strClassName, string strWindowName);

        /// <summary>
        /// Returns without error or result when no account exists or the blocked-address check
        /// leaves no recipient; a null or empty destinatario skips that check and is passed on
        /// unchanged.
        /// </summary>
        public static void EnviarCorreo(string instancia, int numEmpresa, int CodOpe, string destinatario, string asunto, string mensaje)
        {
            List<cuencorreo> cuentas = Modelo.Factorias.Servicios.ServicioCorreo.obtenerCuentasCorreo(instancia, CodOpe);

            // Only cuentas[0] is used below, so with several accounts the rest are ignored.
            if (cuentas.Count == 0)
                return;

            if (!string.IsNullOrEmpty(destinatario))
            {
                // The filtered string replaces the recipient; if it comes back null or empty the
                // mail is dropped instead of being sent with no address.
                destinatario = Comun.Auxiliar.EnviarDatos.ComprobarCorreosBloqueados(numEmpresa, destinatario, true);

                if (string.IsNullOrEmpty(destinatario))
                    return;
            }

            Modelo.Correo.EnvioCorreos correoGes = new Modelo.Correo.EnvioCorreos(cuentas[0]);
            mail correo = new mail();
            correo.asunto = asunto;
            correo.destinatario = destinatario;
            correo.fecha = DateTime.Now; ;
            // mensaje is taken as RTF; html = 1 marks the converted body as HTML, so the two
            // settings go together.
            correo.texto = Modelo.Plantillas.GestorPlantilla.convertirRTFEnHtml(mensaje);
            correo.html = 1;
            correoGes.enviarCorreo(correo);
        }

        /// <summary>
        /// Sequential layout with Pack = 4 fixes field order and alignment; each ByValTStr string
        /// is stored inline as a fixed buffer of SizeConst ANSI characters including the
        /// terminator, so longer text is truncated. The tam fields are filled by the caller.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct NuevoMensaje
        {
            [MarshalAs(UnmanagedType.I4)]
            public Int32 operador;
            [MarshalAs(UnmanagedType.I4)] 
            public Int32 empresa;
            [MarshalAs(UnmanagedType.I4)] 
            public Int32 dcto;
            [MarshalAs(UnmanagedType.I4)] 
            public Int32 año;
            [MarshalAs(UnmanagedType.U1)] 
            public Byte tamDestinatario;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)] 
            public string destinatario;
            [MarshalAs(UnmanagedType.I4)] 
            public int tipoAdjunto;
            [MarshalAs(UnmanagedType.U1)] 
            public Byte tamNombreAdjunto;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)] 
            public string nombreAdjunto;
            [MarshalAs(UnmanagedType.U1)] 
            public Byte tamEventid;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 200)] 
            public string eventid;
            [MarshalAs(UnmanagedType.U1)] 
            public Byte tamRutaFicheroPlantilla;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)] 
            public string rutaFicheroPlantilla;
            [MarshalAs(UnmanagedType.I4)] 
            public int tipoCorreoActuacion;
            [MarshalAs(UnmanagedType.I4)] 
            public int cargarVentanaDeAdjuntosEnElLoad;
            [MarshalAs(UnmanagedType.I4)] 
            public int lineaseg;
            [MarshalAs(UnmanagedType.U1)] 
            public Byte tamFechaseg;
            /// <summary>
            /// Holds at most ten characters plus the terminator.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)] 
            public string fechaseg;
            /// <summary>
            /// Without MarshalAs an int field still marshals as four bytes, matching its I4
            /// neighbours.
            /// </summary>
            public int enviarMensajeAutomaticamente;
            [MarshalAs(UnmanagedType.I4)] 
            public int icodopor;
        }
    }
}
