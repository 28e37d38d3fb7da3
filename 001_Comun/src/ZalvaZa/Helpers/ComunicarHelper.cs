extern alias ModeloAsm;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management.Instrumentation;
using InstanceNotFoundException = ModeloAsm::System.Management.Instrumentation.InstanceNotFoundException;
using Modelo;
using Modelo.Entidades.Plantillas;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using DevExpress.XtraRichEdit;
using DevExpress.XtraPrinting;
using DevExpress.XtraSpellChecker;
using DevExpress.SpellChecker;
using DevExpress.XtraScheduler.Reporting;
using DevExpress.Pdf.Native;
using System.Security.Principal;
using ICSharpCode.SharpZipLib.Zip;
using System.Security;
using QRCoder;
using ModeloCloudClienteServidor;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraSpellChecker.Native;
using DevExpress.XtraScheduler;
using Google.Apis.Calendar.v3;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Services;
 
namespace Comun.ZalvaZa.Helpers
{
    using static Modelo.Factorias.Servicios;
    public static class ComunicarHelper
    {
         


 



        /// <summary>
        /// An empty list returns true before the template is looked at. Otherwise the result is
        /// true only for a non-null template whose valor is above zero.
        /// </summary>
        public static Boolean CumpleRequisitosPlantillas(String _instancia, List<DataRow> lista, configplantillas plantilla, Boolean esCorreo = false)
        {
            //comprobamos si la plantilla existe en el servidor y si posee todos los campos rellenos, en caso contrario se ha borrado y no clonamos
            if (!lista.Any()) return true;
            try
            {
                // The returned template is discarded. The call is made only so that a missing
                // e-mail template throws InstanceNotFoundException and the method returns false.
                // Other exceptions propagate to the caller.
                if (esCorreo && plantilla != null) ServicioCorreo.obtenerPlantilla(_instancia, plantilla.valor, false, true);

                return (lista.Any() && plantilla != null && plantilla.valor > 0);
            }
            catch (InstanceNotFoundException)
            {
                return false;
            }
        }

         
        #region Métodos Helper

 

        /// <summary>
        /// Este método creo un fichero que contiene las rutas de los ficheros que se van a adjuntar en el correo electrónico
        /// </summary>
        /// <param name="rutasAdjuntos">Lista con las rutas de los fichero a adjuntar</param>
        public static void CrearFicheroRutaAdjuntos(List<string> rutasAdjuntos)
        {
            // A null list writes an empty file, so a list from an earlier send does not stay
            // behind.
            if (rutasAdjuntos == null)
                rutasAdjuntos = new List<string>();

            // The folder is at the root of the system drive. For example, with the system
            // directory on C:, this gives C:\PlanJur.tmp\.
            string rutaTmp = Path.Combine(Path.GetPathRoot(Environment.SystemDirectory), "PlanJur.tmp\\");
            if (!Directory.Exists(rutaTmp))
                Directory.CreateDirectory(rutaTmp);

            string rutaDestino = Path.Combine(rutaTmp, "AdjuntosEnvioCorreo.txt");
            // The file is overwritten on each call, with one path per line.
            File.WriteAllLines(rutaDestino, rutasAdjuntos.ToArray());
        }
        #endregion

 
    }
 
}
