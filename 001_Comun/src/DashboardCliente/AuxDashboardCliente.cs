/*
 * Launches the separate dashboard executable from the configured local mail directory and waits
 * for its window to appear. The parameters go on the process command line as escaped JSON. The
 * public overloads build or take a DashboardParams, serialize it and hand it to the private
 * launcher, which starts the process and polls for the window by its title. A separate check
 * combines a configuration flag with the operator's flags to decide whether the dashboard may be
 * offered.
 */
using Modelo.Entidades;
using Modelo.Logs;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Comun.Auxiliar;
using System.Text.RegularExpressions;

namespace DashboardCliente
{
    public class AuxDashboardCliente
    {
        private const int GC_NUEVA_CAMP_EMAILER = 88889;

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool PostMessage(IntPtr hwnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// With a null class name, FindWindow matches any top-level window whose title equals the
        /// given text, and returns IntPtr.Zero when none matches.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr FindWindow(string strClassName, string strWindowName);

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Abre el dashboard de cliente
        /// </summary>
        /// <param name="parametros">Parametros codificados en JSON</param>
        private static IntPtr AbrirDashboardCliente(string parametros, string loginParams = null)
        {
            // Up to 20 polls one second apart, so the launcher waits at most about 20 seconds for
            // the window.
            int resetCounter = 20;
            IntPtr hWndDashboard = IntPtr.Zero;

            try
            {
                //Inicia la aplicacion Dashboard de cliente
                Process dashboardCliente = new Process();
                dashboardCliente.StartInfo.FileName = Path.Combine(Modelo.Configuracion.ObtenerConfiguracion.directorioLocalCorreo, "DashboardCliente.exe");
                dashboardCliente.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                // When loginParams is given, it is appended after a single space as further
                // arguments; null adds nothing.
                dashboardCliente.StartInfo.Arguments = parametros + (loginParams == null ? "" : " " + loginParams);
                dashboardCliente.Start();

                // The sleep comes before each lookup, so even a window that opens quickly is found
                // only after at least one second; the loop stops at the first non-zero handle.
                while (resetCounter > 0 && hWndDashboard == IntPtr.Zero)
                {
                    System.Threading.Thread.Sleep(1000);
                    resetCounter--;

                    hWndDashboard = FindWindow(null, "Dashboard cliente");
                }

                // A zero handle here means the process started but no window titled "Dashboard
                // cliente" appeared within the polls.
                return hWndDashboard;
            }
            catch (Exception ex)
            {
                // Any failure, such as the executable missing from the directory, is logged in
                // full, shown to the user as a warning and turned into a zero handle instead of
                // being thrown.
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.error);
                MessageBox.Show("Error al abrir el Dashboard del cliente: " + ex.Message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Abre el dashboard de cliente con los parametros recibidos
        /// </summary>
        /// <param name="parameters">Parametros del dashboard</param>
        /// <param name="loginParams">Parametros de inicio de sesion</param>
        public static void AbrirDashboardCliente(DashboardParams parameters, string loginParams = null)
        {
            IntPtr hWndDashboard = IntPtr.Zero;
            string strmessage = string.Empty;

            strmessage = JsonHelper<DashboardParams>.Serialize(parameters);
            // Each double quote gets a backslash in front so that the quotes reach the dashboard
            // as part of the argument and are not taken as delimiters; {"Instancia":"x"} becomes
            // {\"Instancia\":\"x\"}.
            strmessage = Regex.Replace(strmessage, "\"", "\\\"");
            hWndDashboard = AbrirDashboardCliente(strmessage, loginParams);
        }

        /// <summary>
        /// Packs the five identifiers into a DashboardParams and opens the dashboard without login
        /// parameters.
        /// </summary>
        public static void AbrirDashboardCliente(string instancia, int numEmpresa, int codOpe, int codsubusu, int icodcli)
        {
            DashboardParams parameters = new DashboardParams();
            parameters.Instancia = instancia;
            parameters.NumEmpresa = numEmpresa;
            parameters.CodOpe = codOpe;
            parameters.Codsubusu = codsubusu;
            parameters.icodcli = icodcli;
            AbrirDashboardCliente(parameters);
        }

        public static bool TienePermisosDashboardFicha(config configuracion, Operador operador)
        {
            // True only when the configuration enables the dashboard and the operator has at least
            // one of the five dashboard view flags.
            return configuracion.bverdashboardcliente && (operador.bverPerfilDashboard ||
                operador.bverAlertasDashboard || operador.bverIndicaDashboard ||
                operador.bverHistorialDashboard || operador.bverDatosGenerales);
        }
    }

    [DataContract()]
    public class DashboardParams
    {
        [DataMemberAttribute()]
        public string Instancia { get; set; }

        [DataMemberAttribute()]
        public int NumEmpresa { get; set; }

        [DataMemberAttribute()]
        public int CodOpe { get; set; }

        [DataMemberAttribute()]
        public int Codsubusu { get; set; }

        [DataMemberAttribute()]
        public int icodcli { get; set; }


        public DashboardParams() { }

        /// <summary>
        /// Copies all five serialized members from the other instance.
        /// </summary>
        public DashboardParams(DashboardParams other)
        {
            this.Instancia = other.Instancia;
            this.NumEmpresa = other.NumEmpresa;
            this.CodOpe = other.CodOpe;
            this.Codsubusu = other.Codsubusu;
            this.icodcli = other.icodcli;
        }

        /// <summary>
        /// Resets only icodcli to 0, keeping instance, company and operator values so the object
        /// can be reused.
        /// </summary>
        public void Clean()
        {
            this.icodcli = 0;
        }
    }
}
