/*
 * Starts other executables from the program's own folder and returns their window handle, brings
 * windows to the front, and talks to the desktop program through named data blocks written or read
 * by AuxEnvioDatos. A request to show a record writes a Compartido block under the window name and
 * then posts a message to that window, so the block must be written first. It also filters email
 * addresses against the communication block list and builds the key dictionaries used to fill
 * templates. The desktop program's window is found by title, and failing that by process name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Modelo.Entidades;
using Modelo.Logs;
using Comun.Auxiliar.EnvioDatos;

namespace Comun.Auxiliar
{
    using static Modelo.Factorias.Servicios;
    public enum ETipoApertura
    {
        def = 0
    }

    /// <summary> Envío de datos y apertura de los módulos del programa de escritorio </summary>
    public static partial class EnviarDatos
    {
        /// <summary> Nombre de la ventana principal del programa de escritorio </summary>
        private const string NAME = "PlaJuAbo";
        private const string NOMBRE_PROCESO_PLAJU = "PlaJuAbo";
        /// <summary>
        /// ShowWindow command that restores a minimized window, used by TraerVentanaAlFrente for
        /// windows of other processes.
        /// </summary>
        private const int SW_RESTORE = 9;
        private const int WM_CLOSE = 0x0010;
        /// <summary> Mensaje que indica al programa de escritorio que tiene datos que leer </summary>
        private const int PJ_COMPARTIDO = 77776;
        /// <summary>
        /// Not posted as a message here: it is concatenated into the name of the refresh block that
        /// RecibirDatosRefrescar reads.
        /// </summary>
        private const int PJ_REFRESCAR = 77779;
        /// <summary>
        /// Size passed to both the writer and the reader of the shared blocks, so every marshalled
        /// struct must fit in it.
        /// </summary>
        private const int TAM_BUFFER = 1000;

        /// <summary>
        /// Desktop program process that CerrarPlajuSiSeHaAbierto closes; null means there is
        /// nothing to close.
        /// </summary>
        private static Process _procesoPlaju = null;

        #region Tipos

        public enum tipoComunicacionMN
        {
            NotificarNuevo,
            NotificarAdjuntosFicha,
            NotificarAdjuntosActuacion,
            NotificarAdjuntosSeleccionados,
            TrasladarAdjuntosFicha,
            TrasladarAdjuntosActuacion
        }

        public enum tipoAdjCorreo
        {
            Ninguno = 0,
            /// <summary>
            /// Lowercase alias with the same value 0, so both names compare equal.
            /// </summary>
            ninguno = Ninguno,
            Ficha = 1,
            Actuacion = 2
        }

        public enum TipoEnvioPlantillaCorreo
        {
            Actuacion,
            Expediente,
            msgActu,
            ZalvaZa,
            Otros,
            Automatizaciones
        }

        public enum origenTipoImpresion
        {
            Ninguno,
            ImpBoletin,
            ImpBonos,
            ImpCalificacionesExp,
            ImpObjetivosAlum,
            ImpControlAsistencia,
            ImpAlumnosCurso
        }

        public enum tipoCobro
        {
            CrearCobroClienteDeAlumno
        }

        public enum ValoresInfo
        {
            EnviarCorreoWord,
            GenerarVariosWord,
            CorreoUsuariosWord
        }

        /// <summary> Bloque que lee el programa de escritorio para ir a una ficha </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct Compartido
        {
            /// <summary>
            /// The sequential layout with Pack = 4 and the marshalled sizes fix the byte layout the
            /// desktop program reads, so fields must not be reordered, resized or retyped.
            /// </summary>
            [MarshalAs(UnmanagedType.I4)]
            public int usuario;
            [MarshalAs(UnmanagedType.U1)]
            public byte tamOperador;
            /// <summary>
            /// Marshalled inline as exactly 40 chars.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] operador;
            [MarshalAs(UnmanagedType.U1)]
            public byte tamInfo;
            /// <summary>
            /// Marshalled inline as exactly 3 chars.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] info;
            [MarshalAs(UnmanagedType.I4)]
            public int iLinea;
            [MarshalAs(UnmanagedType.I4)]
            public int iYear;
            [MarshalAs(UnmanagedType.I4)]
            public int iNumDcto;
            [MarshalAs(UnmanagedType.I4)]
            public int origen;
        }

        /// <summary> Bloque con el fichero que el programa de escritorio deja para refrescar una lista de adjuntos </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4)]
        public struct DatosRefrescar
        {
            [MarshalAs(UnmanagedType.U1)]
            public byte tamRutaFichero;
            /// <summary>
            /// Marshalled inline as exactly 255 chars; the byte before it is read together with it.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)]
            public char[] RutaFichero;
        }

        public class ParametrosDocManager
        {
            public int NumEmpresa { get; set; }
            /// <summary>
            /// The -1 defaults are passed unchanged as arguments by AbrirDocManager when no case
            /// file is given.
            /// </summary>
            public int Inumexp { get; set; } = -1;
            public int Iyear { get; set; } = -1;
            public bool FiltroInicialCorreos { get; set; }
        }

        #endregion

        #region Apertura de módulos

        /// <summary>
        /// Folder of the entry assembly, or the application base directory when there is no entry
        /// assembly; executables and the working directory are resolved against it.
        /// </summary>
        private static string DirectorioPrograma => Path.GetDirectoryName(Assembly.GetEntryAssembly()?.Location ?? AppDomain.CurrentDomain.BaseDirectory);

        public static IntPtr AbrirNetApp(int CodOpe, string cNombreEnsamblado, string cModulo, int iParametro1, bool bActivarKeepAlive)
        {
            // Reuses the logged-in operator when the codes match, avoiding a lookup; otherwise the
            // operator is looked up, and a null result starts the module without login arguments.
            Operador operador = CodOpe == AppContext.AppContext.operador?.CodOpe ? AppContext.AppContext.operador : ServicioOperador.buscarOperador(AppContext.AppContext.instancia, CodOpe);
            return AbrirNetApp(operador, cNombreEnsamblado, cModulo, iParametro1, bActivarKeepAlive);
        }

        public static IntPtr AbrirNetApp(Operador operador, string cNombreEnsamblado, string cModulo, int iParametro1, bool bActivarKeepAlive, string cParametro2 = null, bool bUsarVersionLocal = false, bool bAbrirConAdmin = false, bool bModal = false)
        {
            string ruta = Path.Combine(DirectorioPrograma, cNombreEnsamblado);
            string argumentos = operador != null ? AppContext.AppContext.ConstruirParametrosLogin(operador) : string.Empty;
            // The extra arguments go after the login arguments, separated by one space.
            if (!string.IsNullOrEmpty(cParametro2))
                argumentos = string.Concat(argumentos, " ", cParametro2);

            // Shell execute is only turned on for elevation because the "runas" verb needs it;
            // otherwise the executable is started directly.
            ProcessStartInfo info = new ProcessStartInfo(ruta, argumentos)
            {
                WorkingDirectory = DirectorioPrograma,
                UseShellExecute = bAbrirConAdmin
            };
            if (bAbrirConAdmin) info.Verb = "runas";

            try
            {
                Process proceso = Process.Start(info);
                // Process.Start can return null when no new process is started; the caller then
                // gets a zero handle.
                if (proceso == null) return IntPtr.Zero;
                if (bModal)
                {
                    // Modal mode blocks the calling thread until the module exits and returns no
                    // window.
                    proceso.WaitForExit();
                    return IntPtr.Zero;
                }
                // iParametro1: segundos que se espera a que el módulo muestre su ventana
                DateTime limite = DateTime.Now.AddSeconds(Math.Max(iParametro1, 0));
                // Polls every 250 ms until the module has a main window, exits, or the time runs
                // out: with 30 this is up to about 120 checks, and with 0 or a negative value
                // there is no wait at all. Refresh is needed because Process caches
                // MainWindowHandle.
                while (proceso.MainWindowHandle == IntPtr.Zero && !proceso.HasExited && DateTime.Now < limite)
                {
                    Thread.Sleep(250);
                    proceso.Refresh();
                }
                // Zero when the module already exited, or when it still has no window at the
                // deadline.
                return proceso.HasExited ? IntPtr.Zero : proceso.MainWindowHandle;
            }
            catch (Exception e)
            {
                // Any start failure, including the user declining elevation, is logged in full
                // while the user only sees the module name.
                LogManager.RecordMessage(string.Format("Error al abrir {0}: {1}", cNombreEnsamblado, e), LogManager.MessageType.ERROR);
                MessageBoxHelper.ShowError(string.Format("No se ha podido abrir {0}", cModulo));
                return IntPtr.Zero;
            }
        }

        /// <summary> Proceso del programa con ese nombre que se ejecuta desde la carpeta del programa </summary>
        public static Process GetProcessByPath(string nombreProceso)
        {
            return AppContext.AppContext.PriorProcess(DirectorioPrograma, null, nombreProceso, null, Process.GetCurrentProcess().Id);
        }

        public static void TraerVentanaAlFrente(IntPtr hWnd, bool restaurar)
        {
            // A zero handle, as returned by a failed AbrirNetApp, is ignored.
            if (hWnd == IntPtr.Zero) return;
            // A window of this process is brought forward by WinForms itself; another process's through user32.
            if (System.Windows.Forms.Control.FromHandle(hWnd) is System.Windows.Forms.Form ventana)
            {
                if (restaurar && ventana.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                    ventana.WindowState = System.Windows.Forms.FormWindowState.Normal;
                ventana.Activate();
                return;
            }
            // Restores only a minimized window; a window that is not minimized keeps its size and
            // position.
            if (restaurar && Win32API.IsIconic(hWnd) != IntPtr.Zero)
                Win32API.ShowWindow(hWnd, SW_RESTORE);
            // Windows may refuse the foreground change when the calling process is not in the
            // foreground.
            SetForegroundWindow(hWnd);
        }

        /// <summary> Cierra el programa de escritorio si lo abrió este proceso </summary>
        public static void CerrarPlajuSiSeHaAbierto()
        {
            if (_procesoPlaju == null) return;
            try
            {
                // CloseMainWindow only asks the main window to close and does not wait for the
                // process to exit.
                if (!_procesoPlaju.HasExited)
                    _procesoPlaju.CloseMainWindow();
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Error al cerrar el programa de escritorio: " + e.Message, LogManager.MessageType.ERROR);
            }
            // Cleared even after an error, so a later call does nothing.
            _procesoPlaju = null;
        }

        #endregion

        #region Comunicación con el programa de escritorio

        /// <summary> Pide al programa de escritorio que muestre la ficha indicada en el bloque </summary>
        public static void irAFichaPrograma(Compartido datos, bool traerAlFrente = true)
        {
            // The block is written before the message so the desktop program finds it when it
            // reacts; if no window is found, the block is written but nobody is notified.
            AuxEnvioDatos.EscribirDatos(TAM_BUFFER, NAME, datos, false);
            IntPtr hWnd = VentanaPlaju();
            if (hWnd == IntPtr.Zero) return;
            // SendNotifyMessage does not wait for a window of another thread to process the
            // message.
            Win32API.SendNotifyMessage(hWnd, PJ_COMPARTIDO, IntPtr.Zero, IntPtr.Zero);
            if (traerAlFrente) TraerVentanaAlFrente(hWnd, true);
        }

        /// <summary> Lee el bloque que deja el programa de escritorio para refrescar la lista de adjuntos indicada </summary>
        public static DatosRefrescar RecibirDatosRefrescar(int idCarpetaTemporal)
        {
            // The name joins the window name, the message number and the folder id, for example
            // folder 12 gives "PlaJuAbo" + "77779" + "12".
            return AuxEnvioDatos.LeerDatos<DatosRefrescar>(TAM_BUFFER, NAME + PJ_REFRESCAR + idCarpetaTemporal, false);
        }

        public static void AbrirDocManager(Operador operador, ParametrosDocManager parametros)
        {
            // For company 3 with the default parameters the arguments are "Usu#3" "-1" "-1", plus
            // "Correos" when the mail filter is requested.
            string argumentos = string.Format("\"Usu#{0}\" \"{1}\" \"{2}\"", parametros.NumEmpresa, parametros.Inumexp, parametros.Iyear);
            if (parametros.FiltroInicialCorreos)
                argumentos = string.Concat(argumentos, " \"Correos\"");
            // Waits up to 30 seconds for the document manager's window.
            AbrirNetApp(operador, "Documentacion.exe", "DocManager", 30, true, argumentos);
        }

        private static IntPtr VentanaPlaju()
        {
            // Looks up by window title first; the fallback takes the first process with that name,
            // whose handle may still be zero.
            IntPtr hWnd = FindWindow(null, NAME);
            if (hWnd != IntPtr.Zero) return hWnd;
            Process proceso = Process.GetProcessesByName(NOMBRE_PROCESO_PLAJU).FirstOrDefault();
            return proceso?.MainWindowHandle ?? IntPtr.Zero;
        }

        [DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Auto)]
        private static extern IntPtr FindWindow(string strClassName, string strWindowName);

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        #endregion

        #region Correo

        /// <summary> Quita de la lista de direcciones (separadas por ';') las bloqueadas por LOPD; con avisar, informa de cada una </summary>
        public static string ComprobarCorreosBloqueados(int numEmpresa, string destinatarios, bool avisar)
        {
            List<string> correos = (destinatarios ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(c => c.Trim()).Where(c => c != string.Empty).ToList();
            return string.Join("; ", ComprobarCorreosBloqueados(numEmpresa, correos, avisar));
        }

        /// <summary>
        /// Keeps the order of the permitted addresses and checks each one separately; with avisar,
        /// one warning is shown for each blocked address, duplicates included.
        /// </summary>
        public static List<string> ComprobarCorreosBloqueados(int numEmpresa, List<string> correos, bool avisar)
        {
            string instancia = AppContext.AppContext.instancia;
            List<string> permitidos = new List<string>();
            foreach (string correo in correos)
            {
                if (Modelo.Factorias.Servicios.ServicioBloqueoComunicaciones.esValorBloqueado(instancia, numEmpresa, Modelo.Servicios.ServicioBloqueoComunicaciones.ServicioBloqueoComunicaciones.TipoBloqueoComunicaciones.E_Mail, correo))
                {
                    if (avisar)
                        MessageBoxHelper.ShowWarning(Modelo.Factorias.Servicios.ServicioBloqueoComunicaciones.TextoValorBloqueado(Modelo.Servicios.ServicioBloqueoComunicaciones.ServicioBloqueoComunicaciones.TipoBloqueoComunicaciones.E_Mail, correo, false));
                }
                else
                    permitidos.Add(correo);
            }
            return permitidos;
        }

        /// <summary> Escribe las líneas en un fichero temporal (o en el indicado) y devuelve su ruta </summary>
        public static string GenerarFicheroDesdeListaString(string nombreFichero, List<string> lineas, string directorio = null)
        {
            // Defaults to the user's temp folder; an existing file with that name is overwritten.
            string ruta = Path.Combine(string.IsNullOrEmpty(directorio) ? Path.GetTempPath() : directorio, nombreFichero);
            File.WriteAllLines(ruta, lineas);
            return ruta;
        }

        /// <summary> Dirección de correo de la ficha del cliente (vacía si no tiene) </summary>
        public static string ObtenerDireccionCorreoCliente(string instancia, int numEmpresa, int icodcli)
        {
            clientes cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, false);
            // Empty both when the client is not found and when it has no email.
            return cliente?.email ?? string.Empty;
        }

        #endregion

        #region Parámetros de plantillas

        /// <summary> Claves de la actuación de un expediente para rellenar una plantilla </summary>
        public static Dictionary<string, object> GenerateParameters(int inumexp, int iyear, int linea, DateTime fecha)
        {
            // Case file keys plus the action line and date; GenerateParameters for clients uses
            // "icodcli" instead of the case file pair.
            return new Dictionary<string, object>
            {
                { "inumexp", inumexp },
                { "iyear", iyear },
                { "fecha", fecha },
                { "linea", linea }
            };
        }

        /// <summary> Claves de la actuación de un cliente para rellenar una plantilla </summary>
        public static Dictionary<string, object> GenerateParameters(int icodcli, int linea, DateTime fecha)
        {
            return new Dictionary<string, object>
            {
                { "icodcli", icodcli },
                { "fecha", fecha },
                { "linea", linea }
            };
        }

        /// <summary> Claves de la actuación de un cliente con oportunidad para rellenar una plantilla </summary>
        public static Dictionary<string, object> GenerateParameters(int icodcli, int linea, DateTime fecha, int icodopor)
        {
            // Same keys as the client overload plus the opportunity code.
            Dictionary<string, object> parametros = GenerateParameters(icodcli, linea, fecha);
            parametros.Add("icodopor", icodopor);
            return parametros;
        }

        #endregion
    }
}
