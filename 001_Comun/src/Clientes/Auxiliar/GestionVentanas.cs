using Comun.Auxiliar;
using Comun.Auxiliar.WinApi;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System;
using System.Windows.Forms;

namespace Comun.Clientes.Auxiliar
{
    public static class GestionVentanas
    {
        // ***** ESTÁTICOS PARA MODO MÚLTIPLE *****
        static Dictionary<string, Form> VentanasAbiertas = new Dictionary<string, Form>();
        /// <summary>
        /// Only processes with these names are searched for an already open window. A process with
        /// any other name is never checked, even in the same session.
        /// </summary>
        static string[] NetProcessNames = new string[] { "Correo", "GestorConsultas", "Odontogramas", "WelleTo", "LexNET", "Documentacion" };

        #region Buscar otros procesos
        // En modo multiple, buscaremos por proceso; pero restringido a nuestra aplicación!
        public static bool PermitirAbrirMultiplesFichas
        {
            get
            {
                // Only the exact value "0" turns multiple mode off. A missing key gives null,
                // which is not "0", so the mode is on by default.
                return System.Configuration.ConfigurationManager.AppSettings["AbrirMultiplesFichas"] != "0";
            }
        }
        public static int NumVentanas
        {
            get
            {
                // Disposed forms are not removed from the dictionary here, so they are filtered
                // out of the count.
                return VentanasAbiertas.Select(x => x.Value).Where(f => !f.IsDisposed).Count();
            }
        }
        /// <summary>
        /// The callback reads the id and writes its result through these static fields, so only one
        /// search can run at a time.
        /// </summary>
        static IntPtr _MNWindowIdOtherProcess = IntPtr.Zero;
        static string _MNWindowId_current = null;
        static bool EnumWindowsCallback(IntPtr hWnd, IntPtr IParam)
        {            
            // The property name is the prefix plus the id, e.g. "MN_WID3-0:125". A window without
            // that property yields 0; the setter of MN_WINDOW_ID stores 1.
            int idwindow = Win32API.GetProp(hWnd, MNMultipleForm.PROP_MN_WINDOW_ID + _MNWindowId_current).ToInt32();
            if (idwindow == 1) // Es la ventana
                _MNWindowIdOtherProcess = hWnd;            
            // Returning true keeps the enumeration going, so if several windows match, the last
            // one found wins.
            return true;
        }                
        //****Buscar si el proceso está abierto
        private static IntPtr GetHandlerByMNWindowId(Process p, string id)
        {
            // This reset keeps a handle found by an earlier search from being returned.
            _MNWindowIdOtherProcess = IntPtr.Zero;
            _MNWindowId_current = id;
            foreach (ProcessThread thread in p.Threads)
                User32.EnumThreadWindows(thread.Id, EnumWindowsCallback, IntPtr.Zero);                        
            return _MNWindowIdOtherProcess;
        }
        private static IntPtr BuscarVentanaAbiertaOtrosProcesos(string id)
        {
            Process currentProcess = Process.GetCurrentProcess();
            IntPtr winHandler = IntPtr.Zero;
            foreach (string name in NetProcessNames)
            {
                Process[] inProcs = Process.GetProcessesByName(name);
                foreach (Process p in inProcs)
                {
                    // Windows of the current process are checked through the dictionary instead.
                    // Only processes in the same session as this one are searched.
                    if (p.Id != currentProcess.Id)
                        if (p.SessionId == currentProcess.SessionId)
                        {
                            winHandler = GetHandlerByMNWindowId(p, id);
                            if (winHandler != IntPtr.Zero)
                                return winHandler;
                        }
                }
            }
            return IntPtr.Zero;
        }
        public static bool ComprobarVentanaAbierta(string id, bool forzarCheck=false)
        {
            // forzarCheck runs the check even when multiple mode is off.
            if (PermitirAbrirMultiplesFichas || forzarCheck)
            {
                // 1. Ventanas de este proceso?
                if (VentanasAbiertas.ContainsKey(id))
                {
                    Form winOpen = VentanasAbiertas[id];
                    // A disposed entry stays in the dictionary and falls through to the search in
                    // other processes.
                    if (!winOpen.IsDisposed)
                    {
                        // La activamos
                        if (winOpen.WindowState == FormWindowState.Minimized)
                            Win32API.ShowWindow(winOpen.Handle, 9); // SW_RESTORE
                        winOpen.BringToFront();
                        return true;
                    }
                }

                // 2. Ventanas abiertas en otros procesos
                IntPtr hOtherProcess = BuscarVentanaAbiertaOtrosProcesos(id);
                if (hOtherProcess != IntPtr.Zero)
                {
                    EnviarDatos.TraerVentanaAlFrente(hOtherProcess, true);
                    return true; // Ya estaba abierto en otro proceso
                }
            }            
            // Returns false when the check is disabled or nothing was found, and the caller then
            // opens a new window.
            return false;
        }
        #endregion
        /// <summary>
        /// UTILIDADES
        /// </summary>  
        public static Form[] BuscarVentanas(Type t)
        {
            // The type must match exactly; forms of derived types are not returned.
            return VentanasAbiertas.Values.Where(x => !x.IsDisposed && x.GetType() == t).ToArray();
        }
        public static void CerrarVentanas(params Type[] tipos)
        {
            foreach (Type t in tipos)
            {
                Form[] forms = BuscarVentanas(t);
                foreach (Form f in forms)
                    f.Close();
            }
        }
        private static void AñadirReferenciaVentana(MNMultipleForm form)
        {
            // Registramos la ventana para los múltiples protocolos de apertura
            if (form?.MN_WINDOW_ID != null)
                VentanasAbiertas[form.MN_WINDOW_ID] = form;
        }
        /// <summary>
        /// *Abrir ventana** en modo único.
        /// 
        /// 1. Si la ventana no es única y no se permite abrir múltiples fichas, o se fuerza, se muestra modal y se devuelve su resultado.
        /// 2. En caso contrario, se registra la ventana, se muestra y se trae al frente.
        /// 
        /// Cómo recuperar una ventana existente:
        ///
        /// 1. Comprobar la ventana existente: bool ComprobarVentanaAbierta(string id)
        /// 2. Obtener la ventana existente: VentanasAbiertas[id] que se incorpora al llamar a AbrirVentanaUnica
        ///    Ej: GestionVentanas.ObtenerVentanaUnica(new frmImportExportaDatos("EXPORT", tabla, factory, "actuaciones_completo",datosConsulta)).Show();
        ///
        /// También existe:
        ///
        /// 3. ObtenerVentanaUnica(MNMultipleForm form): Crea la referencia a la ventana y la muestra.
        /// </summary>        
        public static DialogResult AbrirVentanaUnica(MNMultipleForm form, bool forzarShowDialog = false)
        {
            DialogResult res = DialogResult.None;
            if (form == null)
                return res;
            // In this case the form is shown modally and never registered.
            if ((!form.esVentanaUnica && !PermitirAbrirMultiplesFichas) ||
                forzarShowDialog)
                return form.ShowDialog();
            AñadirReferenciaVentana(form);
            form.Show();
            // The form may already be closed during Show, and reading Handle on a disposed form
            // throws.
            if (!form.IsDisposed) EnviarDatos.TraerVentanaAlFrente(form.Handle, true); // por si la ventana no se activa, la forzamos
            return res;
        }
        /// <summary>
        /// Solo obtener y mostrar una ventana de referencia/String.
        /// </summary>        
        public static MNMultipleForm ObtenerVentanaUnica(MNMultipleForm form)
        {
            if (form == null)
                return null;
            // When multiple mode is off, the form is shown modally, as AbrirVentanaUnica does, and
            // returned. Otherwise it is shown here and null is returned.
            if (!PermitirAbrirMultiplesFichas)
            {
                form.ShowDialog();
                return form;
            }
            AñadirReferenciaVentana(form);
            form.Show();
            EnviarDatos.TraerVentanaAlFrente(form.Handle, true);
            return null;
        }
    }

    public class MNMultipleForm : Controles.IxraLix.LorreVik
    {
        public MNMultipleForm() {}
        public const string PROP_MN_WINDOW_ID = "MN_WID";

        string _ID = null;
        /// <summary>
        /// Identificador de la ventana; se registra como propiedad de la ventana para poder localizarla también desde otros procesos.
        /// </summary>
        [DefaultValue(null)]
        public string MN_WINDOW_ID 
        {
            get { return _ID; }
            set
            {
                // An id that is null or empty is ignored, so the setter can never clear an id once
                // it is set.
                if (_ID == value || string.IsNullOrEmpty(value))
                    return;
                _ID = value;
                // Reading Handle creates the window handle if it does not exist yet. The value 1
                // is what EnumWindowsCallback looks for.
                Win32API.SetProp(Handle, PROP_MN_WINDOW_ID + _ID, new IntPtr(1));
            }
        }
        [DefaultValue(false)]
        public bool esVentanaUnica { get; set; } // Una ventana no puede abrirse dos veces. Úsese esta propiedad para las ventanas generales...

        // Eliminamos la propiedad del identificador de ventana
        protected override void Dispose(bool disposing)
        {
            // The property is only removed when disposing is true.
            if (disposing)
                if (!string.IsNullOrEmpty(_ID))
                    Win32API.RemoveProp(Handle, PROP_MN_WINDOW_ID + _ID);
            try
            {
                // Errors from the base Dispose are logged rather than thrown.
                base.Dispose(disposing);
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordError(ex);
            }
        }

        #region Propiedades de control de ventanas
        protected static string GetWindowId(int numEmpresa, TipoVentana tipo)
        {
            // Starting with the company and window type keeps ids distinct across companies and
            // types. For example, company 3 with Ficha (0) gives "3-0".
            return string.Format("{0}-{1}", numEmpresa, (int)tipo);
        }

        protected static string GetWindowIdClientes(int numEmpresa, int icodcli, TipoVentana tipo)
        {
            // For example, company 3, client 125 and Ficha give "3-0:125".
            return string.Format("{0}-{1}:{2}", numEmpresa, (int)tipo, icodcli);
        }

        protected static string GetWindowIdExpedientes(int numEmpresa, int inumexp, int iyear, TipoVentana tipo)
        {
            return string.Format("{0}-{1}:{2}/{3}", numEmpresa, (int)tipo, inumexp, iyear);
        }

        protected static string GetWindowIdFacturas(int numEmpresa, int inumfactura, int yearfact, string serie, TipoVentana tipo)
        {
            // The series is appended only when it is non-empty. Company 1, invoice 7, year 30,
            // series "A" and Facturas (5) give "1-5:7/30/A"; without a series the result is
            // "1-5:7/30".
            return $"{numEmpresa}-{(int)tipo}:{inumfactura}/{yearfact}{(!string.IsNullOrEmpty(serie) ? "/" + serie : "")}";
        }

        protected static string GetWindowIdProformas(int numEmpresa, int inumfactura, int yearfact, int tipoprof, TipoVentana tipo)
        {
            return string.Format("{0}-{1}:{2}/{3}/{4}", numEmpresa, (int)tipo, inumfactura, yearfact, tipoprof);
        }

        protected static string GetWindowIdArticulos(int numEmpresa, int idarticulo, TipoVentana tipo)
        {
            return string.Format("{0}-{1}:{2}", numEmpresa, (int)tipo, idarticulo);
        }

        protected static string GetWindowIdHistorial(int numEmpresa, string origen, int idactuacion, TipoVentana tipo)
        {
            return string.Format("{0}-{1}:{2}_{3}", numEmpresa, (int)tipo, origen, idactuacion);
        }
        #endregion

        /// <summary>
        /// The numeric values are part of the ids seen by other processes. Add new members only at
        /// the end, and never reorder the existing ones.
        /// </summary>
        protected enum TipoVentana : int
        {
            Ficha,
            Historial,
            Oportunidades,
            ControlDocumentos,
            Economico,
            Facturas,
            Articulos,
            HistoriaClinica
        }
    }
}
