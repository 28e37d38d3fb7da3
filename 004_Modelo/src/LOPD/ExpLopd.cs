/*
 * Finds or builds the company's data-protection case and fills it with predefined actions and
 * attached documents. ObtenerExpedienteLopd is the entry point. When no case exists, it resolves
 * or creates the "Protección de Datos" case type and creates the case. CrearActuacionesLOPD then
 * walks the ActuPredefLopd list, and each item can become a reusable predefined action under a new
 * tab, an entry in the case, or both. Attachment files are copied from the PlanJuridico\LOPD
 * folder into the configured attachment folders and registered in the database. Most helpers log
 * exceptions and return false, and their callers ignore that result.
 */
using Modelo.Auxiliar;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using System.Windows;

namespace Modelo.LOPD
{
    public class ExpLopd
    {
        /// <summary>
        /// Actions are generated only when the case is created here; an existing case is returned
        /// as found, without adding or checking its actions. The type is resolved first because the
        /// new case stores it in itipoexp, and the case needs its number before any action can
        /// point at it.
        /// </summary>
        public static async Task<expedien> ObtenerExpedienteLopd(string instancia, int numEmpresa)
        {
            var expLopd = ServicioExpedientes.BuscarExpedienteLOPD(instancia, numEmpresa);
            if (expLopd == null)
            {
                int tipoExp = ObtenerTipoExpedienteLOPD(instancia, numEmpresa);
                expLopd = CrearExpedienteLOPD(instancia, numEmpresa, tipoExp);
                await CrearActuacionesLOPD(instancia, numEmpresa, expLopd);
            }
            return expLopd;
        }

        private const string DESCRIPCION = "Guía de ayuda para el cumplimiento del RGPD y la LOPD";
        private const string PROTECCION_DATOS = "Protección de Datos";
        private const string NOTAS_EXP = "Recuerda que el uso de esta herramienta no garantiza el cumplimiento de la normativa de protección de datos, pero aumentará las garantías de una adaptación correcta, exenta de errores legales y olvidos.";

        private static int ObtenerTipoExpedienteLOPD(string instancia, int numEmpresa)
        {
            // The match is exact and case-sensitive against PROTECCION_DATOS, and the first
            // matching row wins. If no row matches, a new type with that name is created and the
            // id from crearTipoExpediente is returned, so a later call finds it in the table.
            DataTable dtTiposExp = ServicioExpedientes.obtenerTiposExpedienteDataTable(instancia, numEmpresa, false);
            foreach (DataRow fila in dtTiposExp.Rows)
            {
                string tipo = Convert.ToString(fila["tipoexp"]);
                if (tipo == PROTECCION_DATOS)
                    return Convert.ToInt32(fila["codigo"]);
            }
            tipoexp tipoExp = new tipoexp();
            tipoExp.tipoexp1 = PROTECCION_DATOS;
            tipoExp.tbexpedien = "CLIEPROP,CLIPOTEN,TRABAJADORES,CLIOTROS,CLIECONT,PROCPRO,ABOGCONT,ABOGPROP,PROCCONT,ORGANISMO,JUZGADOS,COLABORA,OTROS,tspacientes,tsALUMNOS,tsMUTUAS,tsPROVEEDOR,tsMASCOTAs,tsCOMPANIAs,tsCOMPANIAsSEGUROS,tsSesionesFormativas,tsVOLUNTARIOS,tsFinancieras,tsterceraedad,CONTACTOS,PERSOD1,PERSOD2,PERSOD8,PERSOD9,RECOBROS,TSPERITOS,BANCOS,Ampliada,tsLinks,tsEmplazamientos,TSFase,pgTR,pgEmbargos,pgColitigantes";
            tipoExp.tbprevexpedien = "tsbancos";
            return ServicioExpedientes.crearTipoExpediente(instancia, numEmpresa, tipoExp);
        }

        /// <summary>
        /// The case is dated today and belongs to the current year. The number from CrearExpLOPD is
        /// written back into inumexp, which later steps use together with iyear to link actions and
        /// attachments to this case.
        /// </summary>
        private static expedien CrearExpedienteLOPD(string instancia, int numEmpresa, int itipoexp)
        {
            expedien expLopd = new expedien();
            expLopd.iyear = DateTime.Today.Year;
            expLopd.descripcion = DESCRIPCION;
            expLopd.estado = "Abierto";
            expLopd.dfechaalta = DateTime.Today;
            expLopd.itipoexp = itipoexp;
            expLopd.notas = NOTAS_EXP;

            int numexp = ServicioExpedientes.CrearExpLOPD(instancia, numEmpresa, expLopd);
            expLopd.inumexp = numexp;
            return expLopd;
        }

        private static async Task CrearActuacionesLOPD(string instancia, int numEmpresa, expedien expLopd)
        {
            int indiceTipo;
            // The tab's index drives every Orden value. If the tab cannot be created, a warning is
            // shown and no actions are made, which leaves the new case empty.
            actuaciPestana tabLOPD = CrearTabLOPD(instancia, out indiceTipo);
            if (tabLOPD == null)
            {
                MessageBox.Show("No se ha podido crear el grupo de actuaciones predefinidas del expediente LOPD.", "Aviso",  MessageBoxButton.OK,  MessageBoxImage.Warning);
                return;
            }

            // Counts only the predefined actions actually created, starting at 1, so items with
            // crearPredefinida false leave no gap in the numbering.
            int orden = 1;

            config configuracion = ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);

            var lstActuaciones = ActuPredefLopd.ObtenerListaActuacionesLOPD();
            foreach (ActuPredefLopd actuacion in lstActuaciones)
            {
                actuaci actuPredef = null;
                if (actuacion.crearPredefinida)
                {
                    actuPredef = new actuaci();
                    actuPredef.descripcion = actuacion.descripcion;
                    actuPredef.itabClase = 0;
                    actuPredef.tipoactu = (short)indiceTipo;
                    actuPredef.indice = 0;
                    actuPredef.tipo = PROTECCION_DATOS;
                    // Tab index followed by the counter, zero-padded below 10: with indiceTipo 3,
                    // orden 7 gives "307" and orden 12 gives "312".
                    actuPredef.Orden = $"{indiceTipo.ToString()}{ (orden < 10 ? "0" : "")}{Convert.ToString(orden)}";
                    actuPredef.notas = actuacion.notasRtf; //notas en .rtf                  
                    // The returned codigo must be set before attaching files, since
                    // CrearAdjuntoActuPredef uses it as the destination subfolder and as the
                    // attachment's entity.
                    actuPredef.codigo = ServicioHistorial.crearActuacionPredefinida(instancia, numEmpresa, actuPredef);
                    orden++;

                    if (actuacion.documentos != null && actuacion.documentos.Count>0)
                    {
                        foreach (string documento in actuacion.documentos)
                            CrearAdjuntoActuPredef(instancia, numEmpresa, actuPredef, documento);
                    }
                }
                // With a predefined action, one case entry is created from it for each offset in
                // diasFechaAct, dated today plus that many days. Otherwise plain segexp rows are
                // written directly with their own attachments. An empty diasFechaAct yields no
                // entries.
                if (actuacion.crearEnExpLOPD)
                {
                    if (actuPredef != null)
                    {
                        foreach (int diasExtra in actuacion.diasFechaAct)
                            await CrearActuPredefEnExp(instancia, numEmpresa, configuracion, expLopd, actuPredef, DateTime.Today.AddDays(diasExtra));
                    }
                    else
                        CrearSegexpConAdjuntos(instancia, numEmpresa, expLopd, actuacion);
                }
                actuPredef = null;
            }

            
        }

        /// <summary>
        /// The new tab goes under the first root type returned, and null is returned only when
        /// there is no root. indice receives the number of subtypes already under that root before
        /// the new one is added; for example, 4 existing subtypes give indice 4.
        /// </summary>
        private static actuaciPestana CrearTabLOPD(string instancia, out int indice)
        {
            indice = 0;
            //Obtener tipos actuaciones raiz
            List<actuaciPestana> lstTiposActuacion = ServicioHistorial.obtenerListaTiposActuacionPredefinida(instancia, 0); 
            if (lstTiposActuacion.Count == 0) return null;
            int raiz = lstTiposActuacion[0].id;

            //Obtener tipos actuaciones dentro de la primera raíz
            List<actuaciPestana> lstSubtipos = ServicioHistorial.obtenerListaTiposActuacionPredefinida(instancia, raiz);
            indice = lstSubtipos.Count;

            //Crear el tipo de actuación
            actuaciPestana tabLOPD = new actuaciPestana();
            tabLOPD.padre = raiz;
            tabLOPD.snombre = "Protección de Datos";
            tabLOPD.id = ServicioHistorial.crearTipoActuacionPredefinida(instancia, tabLOPD, Modelo.Servicios.ServicioHistorial.ServicioHistorial.NivelActuaciPestana.Tipo);
            return tabLOPD; 
        }

        /// <summary>
        /// Copies the file into the predefined-action attachment folder under a subfolder named
        /// after codigo, overwriting any existing file, and records the relative path. For example,
        /// codigo 57 with "Guia.pdf" gives "57\Guia.pdf" and the title "Guia". A missing source
        /// returns false before anything is written.
        /// </summary>
        private static bool CrearAdjuntoActuPredef(string instancia, int numEmpresa, actuaci actuacion, string nomFichero)
        {
            try
            {
                //Comprobar que existe el fichero origen
                string rutaOrigen;
                if (!ComprobarExisteFichero(instancia, nomFichero, out rutaOrigen))
                    return false;

                //Componer el destino: directorio de adjuntos de actuaciones predefinidas\actuacion.codigo\nomFichero
                propiedadesAdjun.ETipoRuta tipoRuta = Modelo.Configuracion.ObtenerConfiguracion.TipoRutaDefecto(instancia);
                string rutaDestino = Modelo.Configuracion.ObtenerConfiguracion.directorio(instancia, numEmpresa, Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.AdjuntosActuPredef, tipoRuta);

                string pathParcial = Path.Combine(Convert.ToString(actuacion.codigo), nomFichero);
                rutaDestino = Path.Combine(rutaDestino, pathParcial);
                
                //Copia del fichero
                FileHelper.Copy(rutaOrigen, rutaDestino, true);

                //Crear el adjunto en base de datos
                Modelo.Entidades.Adjuntos.AdjuntosGeneral adjunto = new Modelo.Entidades.Adjuntos.AdjuntosGeneral();
                adjunto.entidad = actuacion.codigo;
                adjunto.tipoEntidad = 0;
                adjunto.fecha = DateTime.Today;
                adjunto.titulo = Path.GetFileNameWithoutExtension(pathParcial);
                adjunto.ruta = pathParcial;
                adjunto.idcarpeta = null;
                adjunto.publicarweb = null;

                ServicioAdjuntos.CrearAdjuntosGeneral(instancia, numEmpresa, adjunto);

                return true;
            }
            catch(Exception ex)
            {
                LogManager.RecordError("ExpLopd: adjuntos de actuaci: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Wraps the single predefined action in a list and dates it dfechaact. An exception is
        /// logged and becomes false, so one failing date does not stop the remaining offsets.
        /// </summary>
        private static async Task<bool> CrearActuPredefEnExp(string instancia, int numEmpresa, config configuracion, expedien expLopd, actuaci predefinida, DateTime dfechaact)
        {
            try
            {
                await ServicioHistorial.CrearActuacionDesdePredefinida(instancia, numEmpresa, configuracion, expLopd.inumexp, expLopd.iyear,
                    dfechaact, new List<actuaci>() { predefinida }, 0, null, false, true, null,  null, 0); 
                return true;
            } catch (Exception ex)
            {
                LogManager.RecordError("ExpLopd CrearActuPredefEnExp: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Writes one segexp per offset, each notified today, assigned to the case's codsubusu and
        /// marked not done. An exception stops the remaining offsets but keeps the entries already
        /// created.
        /// </summary>
        private static bool CrearSegexpConAdjuntos(string instancia, int numEmpresa, expedien expLopd, ActuPredefLopd actuLopd)
        {
            try
            {
                foreach (int diasExtra in actuLopd.diasFechaAct)
                {
                    segexp actuacion = new segexp();
                    actuacion.inumexp = expLopd.inumexp;
                    actuacion.iyear = expLopd.iyear;
                    actuacion.sactuacion = actuLopd.descripcion;
                    actuacion.tipo = PROTECCION_DATOS;
                    actuacion.dfechaact = DateTime.Today.AddDays(diasExtra);
                    actuacion.dfechanotificacion = DateTime.Today;
                    DateTime ahora = DateTime.Now;
                    // Only the time of day is kept: it is stored on the fixed date 1900-01-01 with
                    // the seconds dropped, and the end time equals the start time.
                    actuacion.horainiact = new DateTime(1900, 1, 1, ahora.Hour, ahora.Minute, 0);
                    actuacion.horafinact = actuacion.horainiact;
                    actuacion.subusu = expLopd.codsubusu;
                    actuacion.acturealizada = 0;
                    actuacion.notas = actuLopd.notasRtf;
                    // The returned linea identifies this entry within the case. CrearAdjuntoSegexp
                    // copies it into lineaactu, so it must be set before any attachments are
                    // created.
                    actuacion.linea = ServicioHistorial.crearActuacionExpediente(instancia, numEmpresa, actuacion);

                    if (actuLopd.documentos != null && actuLopd.documentos.Count>0)
                    {
                        foreach (string documento in actuLopd.documentos)
                            CrearAdjuntoSegexp(instancia, numEmpresa, actuacion, documento);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                LogManager.RecordError("ExpLopd CrearSegexpConAdjuntos: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Copies the file into the history attachment folder under the case's own subdirectory. It
        /// then registers an expimage row tied to the case, the action date and the line, using the
        /// action text as the description and a path relative to the attachment root.
        /// </summary>
        private static bool CrearAdjuntoSegexp(string instancia, int numEmpresa, segexp actuacion, string nomFichero)
        {
            try
            {
                //Comprobar que existe el fichero origen
                string rutaOrigen;
                if (!ComprobarExisteFichero(instancia, nomFichero, out rutaOrigen))
                    return false;

                //Componer el destino: directorio de adjuntos del historial\subdirectorio del expediente\nomFichero
                propiedadesAdjun.ETipoRuta tipoRuta = Modelo.Configuracion.ObtenerConfiguracion.TipoRutaDefecto(instancia);
                string rutaDestino = Modelo.Configuracion.ObtenerConfiguracion.directorio(instancia, numEmpresa, Modelo.Configuracion.ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial, tipoRuta);

                string pathParcial = ServicioAdjuntos.obtenerSubdirectorioExpediente(instancia, numEmpresa, actuacion.inumexp, actuacion.iyear);
                pathParcial = Path.Combine(pathParcial, nomFichero);
                rutaDestino = Path.Combine(rutaDestino, pathParcial);
                
                //Copia del fichero
                FileHelper.Copy(rutaOrigen, rutaDestino, true);

                //Crear la imagen del expediente en base de datos
                expimage imagen = new expimage();
                imagen.inumexp = actuacion.inumexp;
                imagen.iyear = actuacion.iyear;
                imagen.dfechaactuacion = actuacion.dfechaact;
                imagen.lineaactu = actuacion.linea;
                imagen.fecha = DateTime.Today;
                imagen.imagen = pathParcial;
                imagen.descripcion = actuacion.sactuacion;
                imagen.fechaFTP = DateTime.Today;

                ServicioAdjuntos.crearAdjuntoHistorialExpedientes(instancia, numEmpresa, imagen); 

                return true;
            }
            catch (Exception ex)
            {
                LogManager.RecordError("ExpLopd: adjuntos de actuaci: " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// rutaOrigen is assigned on every path. When false is returned, it holds the missing
        /// folder or the missing file path, and each of the two cases logs its own message.
        /// </summary>
        private static bool ComprobarExisteFichero(string instancia, string nomFichero, out string rutaOrigen)
        {
            //Crear el path: directorio PlanJuridico\LOPD\nomFichero
            rutaOrigen = Path.Combine(Modelo.Configuracion.ObtenerConfiguracion.DirectorioPlanJuridico(instancia), "LOPD");
            if (!Directory.Exists(rutaOrigen))
            {
                LogManager.RecordError("ExpLopd: no existe la carpeta: " + rutaOrigen);
                return false;
            }
            rutaOrigen = Path.Combine(rutaOrigen, nomFichero);
            if (!File.Exists(rutaOrigen))
            {
                LogManager.RecordError("ExpLopd: no existe el fichero: " + rutaOrigen);
                return false;
            }

            return true;
        }
    }
}
