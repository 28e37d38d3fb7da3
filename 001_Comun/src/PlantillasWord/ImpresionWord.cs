/*
 * Prints Word templates for course files ("expedientes") and their students through WordHelper.
 * Most methods follow the same steps: find or receive a template, fill it once per student or
 * parameter set, collect the resulting paths, merge them, and import the result as an attachment.
 * Every method takes its session context, which supplies the instance, company and configuration,
 * such as the bImpDocpdf flag that becomes bMerge. The bulk student print can run on a
 * ProgressForm worker, which saves a follow-up action for each student before printing that
 * student's document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Comun.Adjuntos;
using Comun.Auxiliar;
using Comun.PlantillasWord.Auxiliar;
using Modelo;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Entidades.Plantillas;
using Modelo.Plantillas;
using Modelo.PlantillasWord.Auxiliar;

namespace Comun.PlantillasWord
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Has no fields, so every call depends only on the context and arguments passed in.
    /// </summary>
    public class ImpresionWord
    {
        /// <summary>
        /// Only the exact string "1" gives true; a missing key yields null and any other value
        /// gives false.
        /// </summary>
        public static Boolean ForzarDelphi()
        {
            return (ConfigurationManager.AppSettings["ForzarImprimirDelphi"] == "1");
        }

        /// <summary>
        /// Fills the template once for each evaluated student with [inumexp, iyear, icodcli] and
        /// saves each document as that student's grade. It then merges all of them, saves the
        /// merged file as the file's grade and imports it into the file's attachments. Any
        /// exception ends the whole sequence with one generic message, and the method does not undo
        /// documents already created for earlier students.
        /// </summary>
        public void ImprimirCalificacionesExp(ContextoUsu contexto, Int32 inumexp, Int32 iyear, Int32 idplantilla, int? numexpedientevisual)
        {
            try {
            linedcto linedcto = ServicioPlantillas.buscarLinedcto(contexto.instancia, contexto.numEmpresa, idplantilla);
            if (linedcto == null) {
                MessageBoxHelper.ShowInfo("No se ha podido encontrar la plantilla seleccionada");
                return;
            }
            string sPlantilla = linedcto.plantilla;
            string sDesPlantilla = linedcto.descripcion;
            // True only when bImpDocpdf is set and greater than zero; a null setting counts as 0.
            bool bMerge = ((contexto.configuracion.bImpDocpdf ?? 0) > 0);

            List<string> parametros = new List<string>();
            parametros.Add(inumexp.ToString());
            parametros.Add(iyear.ToString());
            // The same three-slot list is reused for every student, and only slot 2 is overwritten
            // inside the loop, so it must hold three entries before the loop starts.
            parametros.Add(string.Empty);
            List<string> rutasSolas = new List<string>();
            DataTable dtAlumnos = ServicioEvaluaciones.ObtenerAlumnosEvaluados(contexto, inumexp, iyear);
            foreach (DataRow drAlumno in dtAlumnos.Rows)
            {
                // Example: file 15, year 2023, student 842 gives ["15", "2023", "842"].
                parametros[2] = Convert.ToString(drAlumno["icodcli"]);
                string sRuta = WordHelper.imprimirPlantilla(contexto, sPlantilla, idplantilla,
                                                            tipoPlantilla.calificacion, inumexp, iyear, AdjuntosAuxiliar.TipoAdjunto.Expediente,
                                                            parametros, null, -1, String.Empty, bMerge, null, true, WordHelper.accionImprimir.imprimir);

                rutasSolas.Add(sRuta);
                Comun.Evaluaciones.AuxEvaluaciones.CrearCalifiacionAlumno(contexto, sRuta, Convert.ToInt32(parametros[2]), iyear, numexpedientevisual);
            }
            // If no students are evaluated, an empty path list reaches the merge.
            string resultDoc = WordHelper.MergeDocumentosPlantillas(rutasSolas, bMerge, true);
            //Subir el documento final como calificación del expediente
            Comun.Evaluaciones.AuxEvaluaciones.CrearCalifiacionExpediente(contexto, resultDoc, inumexp, iyear, numexpedientevisual);

            AdjuntoHelper.RealizarImportacionFicha(contexto, inumexp, iyear, new string[] { resultDoc }, null,
                                                            AdjuntosAuxiliar.TipoAdjunto.Expediente);
                                                       }
            catch {
                MessageBoxHelper.ShowInfo("Se ha producido un error durante la impresión");
            }
        }

        /// <summary>
        /// Expects listaDatos as [merge flag, numexp, iyear, student codes...], and needs more than
        /// two entries to do anything. Flag "1" prints through a progress dialog with a saved
        /// action per student. Any other flag builds temporary documents and merges them with
        /// bMerge forced to false.
        /// </summary>
        public void ImprimirAlumnosCurso(ContextoUsu contexto, Int32 idplantilla, String sPlantilla, List<string> listaDatos)
        {
            //El orden de los parámetros es 0=ImprimirMerge(SI o NO) 1=numexp 2=iyear 3=icodcli
            if (listaDatos.Count > 2)
            {
                // Example: ["1", "15", "2023", "842", "915"] gives [842, 915]; a non-numeric code
                // throws FormatException from Convert.ToInt32.
                List<int> alumnos = ObtenerListaAlumnosCurso(listaDatos);
                if (alumnos.Count > 0)
                {
                    bool bMerge = ((contexto.configuracion.bImpDocpdf ?? 0) > 0);
                     if (listaDatos[0] == "1")
                    {
                        // The order and types here must match the casts in AsyncImprimirAlumnos,
                        // or unpacking fails with InvalidCastException.
                        List<object> args = new List<object>() { contexto, alumnos, idplantilla, sPlantilla, bMerge };
                        ProgressForm frm = new ProgressForm("Imprimiendo", "Generando documentos..", ProgressBarStyle.Marquee);
                        frm.DoWork += AsyncImprimirAlumnos;
                        frm.Argument = args;
                        // Any result other than OK, including an exception raised in the worker,
                        // shows the form's stored error message instead of the success notice.
                        if (frm.ShowDialog() != DialogResult.OK)
                        {
                            frm.ShowErrorMessage();
                        }
                        else
                        {
                            MessageBoxHelper.ShowInfo("Impresión finalizada");
                        }
                    }
                    else
                    {
                        List<String> rutasSolas = new List<string>();
                        foreach (int icodcli in alumnos)
                        {
                            string sRuta = WordHelper.imprimirPlantillaTemporal(contexto.instancia, contexto.numEmpresa, contexto.configuracion, sPlantilla, idplantilla, tipoPlantilla.cliente, icodcli, -1, null, false);
                            rutasSolas.Add(sRuta);
                        }
                        string resultDoc = WordHelper.MergeDocumentosPlantillas(rutasSolas, false, true);
                    }
                }
            }
        }

        private List<int> ObtenerListaAlumnosCurso(List<string> listaDatos)
        {
            List<int> alumnos = new List<int>();
            if (listaDatos.Count > 3) // No quitar esta comprobación, por algún motivo salió una vez un error de que no existía la posición 3
            {
                for (int i = 3; i < listaDatos.Count; i++)
                    alumnos.Add(Convert.ToInt32(listaDatos[i]));
            }

            return alumnos;
        }

        /// <summary>
        /// Runs on the ProgressForm worker. For each student it saves a completed "Documento"
        /// action dated today and lasting one minute, updates progress, and then prints the
        /// template as an ActuacionCliente attachment. The print receives the action's dfechaact
        /// and linea, read after crearActuacion, so the action must be saved first.
        /// </summary>
        private void AsyncImprimirAlumnos(ProgressForm sender, DoWorkEventArgs e)
        {
            List<object> args = (List<object>)e.Argument;
            ContextoUsu contexto = (ContextoUsu)args[0];
            List<int> alumnos = (List<int>)args[1];
            Int32 idplantilla = (Int32)args[2];
            string sPlantilla = (string) args[3];
            bool bMerge = (bool)args[4];
            int nNum = 0;
            foreach (int icodcli in alumnos)
            {
                // Crear comunicación por cada alumno
                segcli segcli = new segcli();
                segcli.icodcli = icodcli;
                segcli.dfechaact = DateTime.Today;
                // Example: template path "Carta.docx" gives "Impresión de plantilla Carta".
                segcli.sactuacion = String.Format("Impresión de plantilla {0}", Path.GetFileNameWithoutExtension(sPlantilla));
                segcli.subusu = 0;
                segcli.acturealizada = 1;
                segcli.fecharealizacion = segcli.dfechaact;
                segcli.horainiact = DateTime.Now;
                // The start time is DateTime.Now, so the end time is always one minute after it.
                segcli.horafinact = segcli.horainiact.Value.AddMinutes(1);
                segcli.tipoactu = "Actuación";
                segcli.tipo = "Documento";
                segcli.agenda = 0;
                segcli.facturable = 0;
                segcli.unidad = 1;
                segcli.importe = 0;
                segcli.precio = 0;
                segcli.tipohistotr = 0;

                ServicioHistorial.crearActuacion(contexto.instancia, contexto.numEmpresa, segcli, contexto);

                // nNum is incremented before use, so the text reads "Generando documento 1/3" for
                // the first of three students.
                sender.SetProgress(++nNum / alumnos.Count, String.Format("Generando documento {0}/{1}", nNum, alumnos.Count), false);

                string sNConsNumdocnum = WordHelper.imprimirPlantilla(contexto, sPlantilla, idplantilla, tipoPlantilla.cliente, icodcli, -1 , AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente,
                                                                        null, segcli.dfechaact,segcli.linea, "", bMerge,null, true, WordHelper.accionImprimir.imprimir);
                // Pauses two seconds after each student on the worker thread, so n students take
                // at least 2n seconds.
                Thread.Sleep(2000);
            }
        }

        /// <summary>
        /// Prints once with the whole listaDatos as parameters, attached to the student; nothing
        /// happens if the list is empty or no template path is given.
        /// </summary>
        public void ImprimirCursosAlumno(ContextoUsu contexto, Int32 icodcli, Int32 idplantilla, string rutaPlantilla, List<string> listaDatos)
        {
            //El orden de los parámetros es numexp, iyear, icodcli
            if (listaDatos.Count > 0)
            {
                if (!String.IsNullOrEmpty(rutaPlantilla))
                {
                    bool bMerge = ((contexto.configuracion.bImpDocpdf ?? 0) > 0);
                    string sArchivo = WordHelper.imprimirPlantilla(contexto, rutaPlantilla, idplantilla, tipoPlantilla.cliente, icodcli, -1, 
                                                                    AdjuntosAuxiliar.TipoAdjunto.Cliente, listaDatos, null, -1,"",bMerge,null,false);
                }
            }
        }

        /// <summary>
        /// Always runs the objective branch of ImprimirCalificacionesAlumno, passing codigoExpCli
        /// in the student-code position.
        /// </summary>
        public void ImprimirObjetivosAlumno(ContextoUsu contexto, Int32 codigoExpCli, Int32 idplantilla, List<string> listaDatos, bool esObjetivo = false)
        {
            ImprimirCalificacionesAlumno(contexto, codigoExpCli, idplantilla, listaDatos, true);
        }

        /// <summary>
        /// In grade mode, each listaDatos entry starts with "numexp,iyear". One document is printed
        /// per distinct pair, then all are merged and imported into the student's attachments with
        /// year -1. In objective mode, the list is passed through unchanged in a single print, with
        /// no merge or import.
        /// </summary>
        public void ImprimirCalificacionesAlumno(ContextoUsu contexto, Int32 icodcli, Int32 idplantilla, List<string> listaDatos, bool esObjetivo=false)
        {
            linedcto linedcto = ServicioPlantillas.buscarLinedcto(contexto.instancia, contexto.numEmpresa, idplantilla);
            if (linedcto == null) {
                MessageBoxHelper.ShowInfo("No se ha podido encontrar la plantilla seleccionada");
                return;
            }
            bool bMerge = ((contexto.configuracion.bImpDocpdf ?? 0) > 0);
            string objArchivoEncriptado=string.Empty;
            List<string> muchasRutas = new List<string>();
            if (listaDatos.Count > 0)
            {
                if (!esObjetivo)
                {
                    string icodcliTxt = Convert.ToString(icodcli);
                    List<string> listaParametrosEval = new List<string>();
                    List<string> asignados = new List<string>();
                    foreach (string p in listaDatos)
                    {
                        // Example: "15,2023" and "15,2023,x" share the key "15_2023", so only the
                        // first is printed, while "16,2023" prints separately. An entry without a
                        // comma throws IndexOutOfRangeException.
                        string[] datosParametros = p.Split(',');
                        string unParam = string.Format("{0}_{1}", datosParametros[0], datosParametros[1]);
                        if (!asignados.Contains(unParam))
                        {
                            asignados.Add(unParam);
                            List<string> parametros = new List<string>();
                            parametros.Add(datosParametros[0]);
                            parametros.Add(datosParametros[1]);
                            parametros.Add(icodcliTxt);

                            objArchivoEncriptado = WordHelper.imprimirPlantilla(contexto, linedcto.plantilla, idplantilla, tipoPlantilla.cliente, icodcli, -1,
                                                                                    AdjuntosAuxiliar.TipoAdjunto.Cliente, parametros, null, -1, "", bMerge, null, true, WordHelper.accionImprimir.imprimir);
                            muchasRutas.Add(objArchivoEncriptado);
                        }
                    }
                    string auxResult = WordHelper.MergeDocumentosPlantillas(muchasRutas, bMerge, true);
                    AdjuntoHelper.RealizarImportacionFicha(contexto, icodcli, -1, new string[] { auxResult }, null,
                                                                AdjuntosAuxiliar.TipoAdjunto.Cliente);
                }
                else
                {
                    string parametros = string.Join(",", listaDatos);

                    // Here listaDatos itself goes to the template as its parameter list.
                    objArchivoEncriptado = WordHelper.imprimirPlantilla(contexto, linedcto.plantilla, idplantilla, tipoPlantilla.cliente, icodcli, -1,
                                                                        AdjuntosAuxiliar.TipoAdjunto.Cliente, listaDatos, null, -1,"",bMerge,null,false);
                }
            }

            string strListaParametrosEval = string.Empty;
            if (muchasRutas.Count > 0)
                strListaParametrosEval = String.Join(",", muchasRutas);
        }

        /// <summary>
        /// Expects at least four entries in the order noted below, plus a file that returns a
        /// client table and a non-empty template name.
        /// </summary>
        public void ImprimirControlAsistencia(ContextoUsu contexto, Int32 inumexp, Int32 iyear, Int32 idplantilla, string plantillaSel, List<string> listaDatos)
        {
            //El orden de los parámetros es 0=fDesde 1=fHasta 2=NumClases 3=Eliminar1°?1:2-
            if (listaDatos.Count > 3)
            {
                DataTable dtDatos = ObtenerExpedienteConcliente(contexto, inumexp, iyear);
                if (dtDatos != null)
                {
                    if (!string.IsNullOrEmpty(plantillaSel))
                    {
                        // Convert.ToDateTime parses with the current culture, so a text like
                        // "01/02/2024" is read as day/month or month/day depending on the
                        // machine's locale, and invalid text throws FormatException.
                        DateTime fDesde = Convert.ToDateTime(listaDatos[0]);
                        DateTime fHasta = Convert.ToDateTime(listaDatos[1]);
                        string sNumClases = listaDatos[2];

                        string sEliminar = string.Empty;
                        if (!String.IsNullOrEmpty(listaDatos[3]))
                            sEliminar = listaDatos[3];
                    }
                }
            }
        }

        /// <summary>
        /// Returns one row per distinct client linked through the file's students. The left joins
        /// keep the file row even with no students, which then gives a single row with a null
        /// icodcli. The group by removes duplicates when several students map to the same client.
        /// Both values are bound as named Int32 parameters rather than placed into the SQL text.
        /// </summary>
        private DataTable ObtenerExpedienteConcliente(ContextoUsu contexto, Int32 inumexp, Int32 iyear)
        {
            string cSql = @"select e.inumexp,e.iyear,ec.icodcli as icodcli from expedien e 
left join expalumnos ea on e.inumexp=ea.inumexp and e.iyear=ea.iyear 
left join clialumnos on ea.icodcli = clialumnos.icodalumnos 
left join exclipro ec on ec.inumexp=e.inumexp and ec.iyear=e.iyear and ec.icodcli=clialumnos.icodcli 
where  e.inumexp = @inumexp and e.iyear = @iyear
group by e.inumexp,e.iyear,ec.icodcli";

            List<Modelo.DAOs.Factorias.Parametro> parametros = new List<Modelo.DAOs.Factorias.Parametro>();
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Modelo.DAOs.Factorias.Parametro(DbType.Int32, "iyear", iyear));

            return ServicioConsultas.Obtener(contexto.instancia, contexto.numEmpresa, cSql, parametros);
        }
    }
}
