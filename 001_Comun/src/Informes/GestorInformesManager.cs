/*
 * Opens the policy or commission listing forms as modal dialogs owned by a window handle passed in
 * from outside .NET. The constructor registers the skin assembly, calls the configuration loader
 * and enables visual styles, so an instance must exist before any form is shown. Both public entry
 * points dispatch on the report type to a private routine, and only the policy routine reads the
 * external data. Each routine wraps the handle as the dialog's owner and releases it afterwards.
 */
using Comun.Informes.Formularios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using Comun.Informes;

namespace Comun.Informes
{
    public class GestorInformesManager
    {
        public GestorInformesManager()
        {
            SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.WelleToSkin).Assembly);

            Modelo.Configuracion.ObtenerConfiguracion.leerConfiguracion();
            Application.EnableVisualStyles();
        }

        public void ShowForm(long hwnd, int numEmpresa, TipoInforme tipo_informe)
        {
            // Report types other than these two fall through and show nothing.
            switch (tipo_informe)
            {
                case TipoInforme.Comisiones:
                    DoComisiones(hwnd, numEmpresa, null);
                    break;

                case TipoInforme.Polizas:
                    DoPolizas(hwnd, numEmpresa, null);
                    break;
            }
        }

        public void ShowFormExternalData(long hwnd, int numEmpresa, Dictionary<string, object> datos, TipoInforme tipo_informe)
        {
            switch (tipo_informe)
            {
                case TipoInforme.Comisiones:
                    DoComisiones(hwnd, numEmpresa, datos);
                    break;

                case TipoInforme.Polizas:
                    DoPolizas(hwnd, numEmpresa, datos);
                    break;
            }
        }

        private void DoPolizas(long hwnd, int numEmpresa, Dictionary<string, object> datos)
        {
            frmListadosPolizas frm = null;
            // External data must hold the keys "tabla", "fechaIni" and "fechaFin"; a missing key
            // or a non-DateTime date throws before any form appears.
            if (datos == null)
                frm = new frmListadosPolizas(numEmpresa);
            else
                frm = new frmListadosPolizas(numEmpresa, datos["tabla"] as DataTable, (DateTime)datos["fechaIni"], (DateTime)datos["fechaFin"]);

            NativeWindow win = GetWindow(hwnd);
            try
            {
                frm.ShowDialog(win);
            }
            finally
            {
                // Releasing in finally detaches the wrapper from the caller's window without
                // destroying it, even if the dialog throws.
                win.ReleaseHandle();
            }

        }

        private void DoComisiones(long hwnd, int numEmpresa, Dictionary<string, object> datos)
        {
            frmListadosComisiones frm = new frmListadosComisiones(numEmpresa);
            NativeWindow win = GetWindow(hwnd);
            try
            {
                frm.ShowDialog(win);
            }
            finally
            {
                win.ReleaseHandle();
            }
        }

        private NativeWindow GetWindow(long hwnd)
        {
            NativeWindow win = new NativeWindow();
            // In a 32-bit process, a handle value beyond 32 bits makes the IntPtr constructor
            // throw an OverflowException.
            win.AssignHandle(new IntPtr(hwnd));
            return win;
        }
    }
}
