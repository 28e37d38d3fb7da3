/*
 * Builds a menu of RPA email shortcuts for one module and, when an entry is clicked, collects its
 * attachments and passes them to the caller's send-email callback. Every shortcut row is read once
 * into a shared lazy table and filtered by module on each call. The filtered shortcuts become menu
 * entries, grouped into one submenu per folder name. A click resolves the linked Word template,
 * then adds the stored attachments that exist locally, then sends either a single path or a
 * generated list file.
 */
using Comun.AppContext;
using Modelo.Contexto;
using Modelo.Entidades.Generic;
using Modelo.Entidades.Generic.Comun;
using Modelo.Entidades.Plantillas;
using Modelo.Gestor;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Correo.Forms.RPA
{
    using static Modelo.Factorias.Servicios;
    public static class RPAHelper
    {
        /// <summary>
        /// The query runs only on first access, and later calls for every module reuse the same
        /// table.
        /// </summary>
        private static Lazy<DataTable> AtajosRpaCorreo = new Lazy<DataTable>(
           () => ServicioRpaCorreo.obtenerListaRpaCorreo(AppContext.AppContext.ContextoCom));

        public static void InicializarMenu(ToolStripMenuItem mnuAtajosRpa, ToolStripSeparator mnuSeparadorAtajosRpa, ModulosControl modulo, Func<linedcto, string> ImprimirPlantillaWord, Action<int?, string, int> EnviarCorreo)
        {
            // The HasDropDownItems check stops a repeated call from adding the entries a second
            // time to a menu that was already filled.
            if (mnuAtajosRpa != null && EnviarCorreo != null && !mnuAtajosRpa.HasDropDownItems && AppContext.AppContext.configuracion.MostrarRpaAtajosEnvioCorreo)
            {
                RpaCorreo[] atajosRpa = AtajosRpaCorreoPorModulo(modulo);

                // When the module is not among the RPA modules or has no shortcuts, the item and
                // its separator are hidden instead of being left empty.
                if (!modulo.EsModulo(ServicioRpaCorreo.Modulos) || atajosRpa.Length == 0)
                {
                    mnuAtajosRpa.Available = false;
                    if (mnuSeparadorAtajosRpa != null) mnuSeparadorAtajosRpa.Available = false;
                }
                else
                {
                    //Cargamos las diferentes carpetas para los atajos Rpa
                    Dictionary<string, ToolStripMenuItem> carpetas = new Dictionary<string, ToolStripMenuItem>();

                    // Empty folder names and "General" stay at the top level. Every other distinct
                    // name gets one submenu, in order of first appearance.
                    foreach (string carpeta in atajosRpa.Where(o => !string.IsNullOrEmpty(o.Carpeta) && o.Carpeta != "General").Select(o => o.Carpeta).Distinct().ToList())
                    {
                        ToolStripMenuItem mnuToolStripMenuItem = new ToolStripMenuItem { Text = carpeta };
                        mnuAtajosRpa.DropDownItems.Add(mnuToolStripMenuItem);
                        carpetas.Add(carpeta, mnuToolStripMenuItem);
                    }

                    //Creamos las diferentes Carpetas y Atajos Rpa
                    foreach (RpaCorreo rpa in atajosRpa)
                    {
                        ToolStripMenuItem mnuToolStripMenuItem = new ToolStripMenuItem { Text = rpa.nombre };
                        // Each handler is bound to the shortcut it was created for, so clicking an
                        // item sends that shortcut's own template.
                        mnuToolStripMenuItem.Click += (s, e) => AtajosRpaClick(rpa, ImprimirPlantillaWord, EnviarCorreo);

                        ToolStripMenuItem carpeta;

                        // The dictionary was built from this same array, so any other folder name
                        // finds its submenu. The top-level menu is the fallback.
                        if (!string.IsNullOrEmpty(rpa.Carpeta) && rpa.Carpeta != "General" && carpetas.ContainsKey(rpa.Carpeta))
                            carpeta = carpetas[rpa.Carpeta];
                        else
                            carpeta = mnuAtajosRpa;

                        carpeta.DropDownItems.Add(mnuToolStripMenuItem);
                    }
                }
            }
        }

        private static void AtajosRpaClick(RpaCorreo rpa, Func<linedcto, string> ImprimirPlantillaWord, Action<int?, string, int> EnviarCorreo)
        {
            ContextoUsu contextoUsu = AppContext.AppContext.ContextoUsu;
            List<string> adjuntos = new List<string>();

            //Le añadimos el adjunto de la plantilla Word si la tiene vinculada
            if (!string.IsNullOrWhiteSpace(rpa.rutaPlantillaWord) && ImprimirPlantillaWord != null)
            {
                int idPlantilla = ServicioPlantillas.ObtenerIdPlantilla(contextoUsu.instancia, contextoUsu.numEmpresa, rpa.rutaPlantillaWord);

                // A result of -1 means no template matched the path, so no Word attachment is
                // added.
                if (idPlantilla != -1)
                {
                    linedcto plantillaWord = ServicioPlantillas.buscarLinedcto(contextoUsu.instancia, contextoUsu.numEmpresa, idPlantilla);
                    // Whatever string the callback returns is added to the attachments as a path.
                    adjuntos.Add(ImprimirPlantillaWord(plantillaWord));
                }
            }

            //Le añadimos los adjunto generales, anteriormente eliminando los que no existen
            List<RpaCorreoAdjuntos> listaRpaCorreoAdjuntos = ServicioRpaCorreo.obtenerListaRpaCorreoAdjuntos(contextoUsu, rpa.id);

            foreach (RpaCorreoAdjuntos rpaCorreoAdjuntos in listaRpaCorreoAdjuntos)
            {
                string rutaLocal = pnlAtajoRPAAdjuntos.RutaLocal(contextoUsu, rpaCorreoAdjuntos.ruta);

                // Attachments missing on disk are skipped without notice.
                if (AppContext.AppContext.GestorDocumentacion.Existe(rutaLocal, true, false))
                    adjuntos.Add(rutaLocal);
            }

            //Creamos fichero con todas las rutas o solo mandamos la ruta localizada en igual posición que la plantilla del atajo Rpa
            string documentoTemporal = string.Empty;
            int ventana = 0;

            // With zero attachments, the callback gets an empty string and 0. With one, it gets
            // that path and 0. With three, it gets a text file listing all three paths and 6.
            if (adjuntos.Count > 0)
            {
                if (adjuntos.Count > 1)
                {
                    ventana = 6;
                    documentoTemporal = Comun.Auxiliar.EnviarDatos.GenerarFicheroDesdeListaString("AdjuntosEnvioRpa.txt", adjuntos);
                }
                else
                    documentoTemporal = adjuntos[0];
            }

            EnviarCorreo(rpa.idPlantillaCorreo, documentoTemporal, ventana);
        }

        private static RpaCorreo[] AtajosRpaCorreoPorModulo(ModulosControl Modulo)
        {
            // Every row is converted again on each call and kept when its module byte equals the
            // enum cast to byte.
            return AtajosRpaCorreo.Value.AsEnumerable().Select(x => x.FromDataRow<RpaCorreo>()).Where(x => x.modulo == (byte)Modulo).ToArray();
        }
    }
}
