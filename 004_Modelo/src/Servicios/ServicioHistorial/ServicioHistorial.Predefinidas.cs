/*
 * Manages predefined actions ("actuaci" records) for the history service. The public methods
 * create, update, delete and look up templates, mostly by wrapping one HistorialExpedientesDao
 * call in a try/catch that logs the exception and rethrows it. Creation and update also
 * synchronise the template's reminders through ServicioRecordatorios with
 * OrigenRecordatorio.Predefinida, and deletion removes those reminders before the DAO row.
 * AsignarValoresPredefinida applies a template to a concrete IActuacion (segexp or segcli): it
 * copies fixed fields, computes start and end times, and then calls AsignarCamposOtrosDatos to
 * copy the numbered free fields by reflection. CopiarAdjuntosPredef copies the template's
 * attachment files into the history attachments directory and creates one attachment record for
 * each file it copies.
 */
using Modelo.Conversores;
using Modelo.DAOs.HistorialExpedientesDao;
using Modelo.Entidades;
using Modelo.Entidades.Adjuntos;
using Modelo.Entidades.KeyManager;
using Modelo.Factorias;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using Modelo.MicrosoftGraph.Context;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

namespace Modelo.Servicios.ServicioHistorial
{
    public partial class ServicioHistorial
    {
        #region metodos privados

        /// <summary>
        /// Copia los adjuntos de una actuación predefinida en el adjunto del historial de la actuación o en un nuevo adjunto
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="adjuntos"></param>
        /// <param name="actuacion"></param>
        /// <param name="esExpediente"></param>
        /// <returns></returns>
        private bool CopiarAdjuntosPredef(string instancia, int numEmpresa, List<AdjuntosGeneral> adjuntos, IActuacion actuacion, bool esExpediente)
        {
            // The destination root is resolved once, with the instance's default route type. Each
            // source directory is resolved inside the loop from that attachment's own tipoRuta, so
            // sources and destination can use different route types.
            var tipoRutaHistorial = Configuracion.ObtenerConfiguracion.TipoRutaDefecto(instancia);
            var directorioHistorial = Configuracion.ObtenerConfiguracion.directorio(instancia, numEmpresa, Configuracion.ObtenerConfiguracion.tipoDirectorio.AdjuntosHistorial, tipoRutaHistorial);
            string rutaOrigen, rutaDestino;
            // Every destination path chosen in this call is added here and passed back into
            // calcularNombreFichero. Each later name is therefore computed knowing the names
            // already taken by earlier attachments of the same call, not only the files already on
            // disk.
            List<string> ListaNombresFicheros = new List<string>();

            // Attachments are handled in list order. The first copy that fails makes the method
            // return false at once, so files and records already created stay in place and later
            // attachments are not processed. An empty list skips the loop and returns true.
            foreach (var adjunto in adjuntos)
            {
                // adjunto.ruta is treated as relative to the predefined-attachments directory, and
                // only its file name part is reused at the destination.
                var directorioActuPredef = Configuracion.ObtenerConfiguracion.directorio(instancia, numEmpresa, Configuracion.ObtenerConfiguracion.tipoDirectorio.AdjuntosActuPredef, adjunto.tipoRuta);
                rutaOrigen = Path.Combine(directorioActuPredef, adjunto.ruta);

                if (esExpediente)
                {
                    var expediente = (segexp)actuacion;
                    // The subdirectory depends on the expediente number and year. It is used
                    // twice: once under directorioHistorial for the physical copy, and once as the
                    // prefix of the relative path stored in the record.
                    string subdirectorio = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerSubdirectorioExpediente(instancia, numEmpresa, expediente.inumexp, expediente.iyear);
                    // The record's imagen path is set below to the name that calcularNombreFichero
                    // picks, so the record and the copy on disk match.
                    expimage imagen = new expimage()
                    {
                        inumexp = expediente.inumexp,
                        iyear = expediente.iyear,
                        dfechaactuacion = expediente.dfechaact,
                        lineaactu = expediente.linea,
                        fecha = System.DateTime.Today,
                        fechaFTP = System.DateTime.Now,
                        enviar = (short)0,
                        descripcion = adjunto.titulo,
                        idcarpeta = adjunto.idcarpeta,
                        publicarweb = adjunto.publicarweb
                    };

                    // The full destination path is built in two steps. The folder is
                    // directorioHistorial joined with the subdirectory, and calcularNombreFichero
                    // then returns the complete path to write, which is also the path handed to
                    // CopyFileIfExist.
                    rutaDestino = Path.Combine(directorioHistorial, subdirectorio);
                    rutaDestino = Ficheros.calcularNombreFichero(Path.GetFileName(adjunto.ruta), rutaDestino, true, true, ListaNombresFicheros);
                    ListaNombresFicheros.Add(rutaDestino);
                    // The record stores a path relative to the history directory. For example,
                    // subdirectorio "S" and a chosen path ".../S/doc.pdf" give imagen "S/doc.pdf",
                    // not the absolute path.
                    imagen.imagen = Path.Combine(subdirectorio, Path.GetFileName(rutaDestino));

                    // The history record is created only after CopyFileIfExist reports success. A
                    // failed copy leaves no record for that attachment and ends the method with
                    // false.
                    if (Modelo.Factorias.Servicios.ServicioAdjuntos.CopyFileIfExist(rutaOrigen, rutaDestino))
                        Modelo.Factorias.Servicios.ServicioAdjuntos.crearAdjuntoHistorialExpedientes(instancia, numEmpresa, imagen);
                    else
                        return false;

                }
                else
                {
                    var cliente = (segcli)actuacion;
                    // The client branch mirrors the expediente branch. Its subdirectory is keyed
                    // only by the client code, and the record carries no year.
                    var subdirectorio = Modelo.Factorias.Servicios.ServicioAdjuntos.obtenerSubdirectorioCliente(instancia, numEmpresa, cliente.icodcli);
                    var cliimage = new cliimage()
                    {
                        icodcli = cliente.icodcli,
                        dfechaactuacion = cliente.dfechaact,
                        lineaactu = cliente.linea,
                        fecha = System.DateTime.Today,
                        fechaFTP = System.DateTime.Now,
                        enviar = (short)0,
                        descripcion = adjunto.titulo,
                        idcarpeta = adjunto.idcarpeta,
                        publicarweb = adjunto.publicarweb
                    };

                    // Destination naming is the same as in the expediente branch and shares the
                    // same ListaNombresFicheros. A call therefore never reuses a name within
                    // itself, whichever branch produced the earlier name.
                    rutaDestino = Path.Combine(directorioHistorial, subdirectorio);
                    rutaDestino = Ficheros.calcularNombreFichero(Path.GetFileName(adjunto.ruta), rutaDestino, true, true, ListaNombresFicheros);
                    ListaNombresFicheros.Add(rutaDestino);
                    cliimage.imagen = Path.Combine(subdirectorio, Path.GetFileName(rutaDestino));

                    if (Modelo.Factorias.Servicios.ServicioAdjuntos.CopyFileIfExist(rutaOrigen, rutaDestino))
                        Modelo.Factorias.Servicios.ServicioAdjuntos.crearAdjuntoHistorialClientes(instancia, numEmpresa, cliimage);
                    else
                        return false;
                }

            }

            // Reached only when every attachment was copied and registered, or when the list was
            // empty.
            return true;
        }

        /// <summary>
        /// Asigna los valores de la predefinida a la actuación
        /// </summary>
        /// <param name="actuacion"></param>
        /// <param name="predefinida"></param>
        /// <param name="fecha"></param>
        /// <param name="esActuEnlazada"></param>
        /// <param name="horaInicio"></param>
        /// <param name="duracion"></param>
        private void AsignarValoresPredefinida(IActuacion actuacion, actuaci predefinida, DateTime fecha, bool esActuEnlazada = false, System.DateTime? horaInicio = null, int? duracion = null)
        {

            #region codsubusu

            // The user is overwritten only when the template carries a positive codsubusu. A null,
            // zero or negative value leaves the action's current subusu untouched.
            if (predefinida.codsubusu != null && predefinida.codsubusu > 0)
                actuacion.subusu = predefinida.codsubusu.Value;
            #endregion
            // linea is forced to -1 on every call, whatever value the action had before.
            actuacion.linea = -1;

            // tipoactu comes from the template's tipoplazoseg, not from its tipoactu field.
            actuacion.tipoactu = predefinida.tipoplazoseg;
            actuacion.icodigoactupredef = predefinida.codigo;
            actuacion.sactuacion = predefinida.descripcion;
            actuacion.importe = predefinida.importe;
            actuacion.origenimporte = predefinida.origenimporte;
            actuacion.campo = predefinida.campo;
            actuacion.tipohistotr = predefinida.tipoHistoTR;
            actuacion.tipocuenta = predefinida.tipocuenta;
            // A missing tipotarifa becomes 0 here. cubrirValoresPorDefectoPredefinida stores -1
            // instead for templates created through crearActuacionPredefinida, so those templates
            // arrive here with -1.
            actuacion.tipotarifa = predefinida.tipotarifa ?? 0;
            actuacion.plantilladcto = predefinida.plantilladcto;
            actuacion.dctoenaltas = predefinida.dctoenaltas;
            actuacion.plantillaemail = predefinida.plantillaemail;
            actuacion.actuenlace = predefinida.actuenlace;
            actuacion.unidad = predefinida.unidad;
            actuacion.tipo = predefinida.tipo;
            actuacion.codopeemail = predefinida.codopeemail;
            actuacion.notas = predefinida.notas;
            actuacion.notas2 = predefinida.notas2;
            actuacion.notas3 = predefinida.notas3;
            actuacion.notas4 = predefinida.notas4;
            actuacion.notas5 = predefinida.notas5;
            actuacion.notas6 = predefinida.notas6;
            // The colour is converted only when the template has one. Otherwise the action keeps
            // its existing backcolor. Convert.ToInt32 throws if the stored value cannot be
            // converted.
            if (predefinida.backcolor != null)
                actuacion.backcolor = Convert.ToInt32(predefinida.backcolor);
            actuacion.incluirlineasel = predefinida.incluirlineasel;
            actuacion.plantillaemailusu = predefinida.plantillaemailusu;

            // The template's indexal feeds the action's indexalven field.
            actuacion.indexalven = predefinida.indexal;

            actuacion.IndexTiempoRecordaCli = predefinida.IndexTiempoRecordaCli;
            actuacion.IndexIncluirRecordaCli = predefinida.IndexIncluirRecordaCli;
            actuacion.IndexTimeRecWordCli = predefinida.IndexTimeRecWordCli;

            actuacion.IndexTimeRecUsu = predefinida.IndexTimeRecUsu;
            actuacion.IndexTimeRecWordUsu = predefinida.IndexTimeRecWordUsu;
            actuacion.RecPlantillaWordCli = predefinida.RecPlantillaWordCli;
            actuacion.RecPlantillaWordUsu = predefinida.RecPlantillaWordUsu;

            actuacion.RecPlantillaCli = predefinida.RecPlantillaCli;
            actuacion.RecPlantillaWordUsu = predefinida.RecPlantillaWordUsu;

            actuacion.InfPlantillaEmailCli = predefinida.InfPlantillaEmailCli;
            actuacion.InfIdPlantillaEmailCli = predefinida.InfIdPlantillaEmailCli;

            actuacion.InfEmailCorreoenaltas = predefinida.InfEmailCorreoenaltas;

            actuacion.infPlantillaEmailUsu = predefinida.infPlantillaEmailUsu;

            actuacion.id_plantillasms = predefinida.id_plantillasms;

            actuacion.IndexTimeRecSmsCli = predefinida.IndexTimeRecSmsCli;

            actuacion.aula = predefinida.aula;

            #region actuaciones enlazadas

            // The cost and free numeric fields are copied as they are, with no null handling or
            // recalculation.
            actuacion.fcostemateriales = predefinida.fcostemateriales;
            actuacion.fcosteamortizacion = predefinida.fcosteamortizacion;
            actuacion.fcosteterceros = predefinida.fcosteterceros;
            actuacion.fcosteotros = predefinida.fcosteotros;
            actuacion.fcampolibre6 = predefinida.fcampolibre6;
            actuacion.fcampolibre7 = predefinida.fcampolibre7;
            actuacion.fcampolibre8 = predefinida.fcampolibre8;
            actuacion.fcampolibre9 = predefinida.fcampolibre9;
            actuacion.fcampolibre10 = predefinida.fcampolibre10;

            #region Beneficio

            // The benefit figures (coste, total coste, total beneficio, porcentaje) are taken from
            // the template unchanged. They are not recomputed from importe.
            actuacion.aplicarcoste = predefinida.aplicarcoste;
            actuacion.preciocoste = predefinida.preciocoste;
            actuacion.fcostetotalcoste = predefinida.fcostetotalcoste;
            actuacion.fcostetotalbeneficio = predefinida.fcostetotalbeneficio;
            actuacion.fcosteporbeneficio = predefinida.fcosteporbeneficio;

            #endregion

            // facturable is taken from the template's actufacturada flag.
            actuacion.facturable = predefinida.actufacturada;

            #endregion
            //expediente
            if (actuacion.GetType() == typeof(segexp))
            {
                ((segexp)actuacion).RecConSMSAbo = predefinida.RecConSMSAbo;
                ((segexp)actuacion).id_plantillaSMSAbo = predefinida.id_plantillaSMSAbo;
                ((segexp)actuacion).IndexTimeRecSMSAbo = predefinida.IndexTimeRecSMSAbo;
                ((segexp)actuacion).RecConWordAbo = predefinida.RecConWordAbo;
                ((segexp)actuacion).RecPlantillaWordAbo = predefinida.RecPlantillaWordAbo;
                ((segexp)actuacion).IndexTimeRecWordAbo = predefinida.IndexTimeRecWordAbo;
                ((segexp)actuacion).RecConSMSPro = predefinida.RecConSMSPro;
                ((segexp)actuacion).id_plantillaSMSPro = predefinida.id_plantillaSMSPro;
                ((segexp)actuacion).IndexTimeRecSMSPro = predefinida.IndexTimeRecSMSPro;
                ((segexp)actuacion).RecConWordPro = predefinida.RecConWordPro;
                ((segexp)actuacion).RecPlantillaWordPro = predefinida.RecPlantillaWordPro;
                ((segexp)actuacion).IndexTimeRecWordPro = predefinida.IndexTimeRecWordPro;
            }



            // dfechaact keeps the full date and time passed in. The notification date is always
            // set to today, whatever fecha is.
            actuacion.dfechaact = fecha;
            actuacion.dfechanotificacion = DateTime.Today;
            actuacion.tiempoprevisto = predefinida.tiempoprevisto;

            // Without an explicit horaInicio, the start time is taken from fecha's time of day. It
            // is formatted as HH:mm:ss and converted back to a DateTime by obtenerHoraEnDateTime.
            actuacion.horainiact = horaInicio == null ? fecha.ToString("HH:mm:ss").obtenerHoraEnDateTime() : horaInicio;

            // An explicit duracion overrides the template's tiempo. For example, duracion null and
            // tiempo 1800 make horafinact equal horainiact plus 1800 seconds, that is 30 minutes
            // later.
            var dur = duracion ?? predefinida.tiempo;

            if (dur != null)
            {
                actuacion.tiempo = dur.Value;
                actuacion.horafinact = actuacion.horainiact.Value.AddSeconds(actuacion.tiempo);
            }
            else
            {
                // With no duration from either source, tiempo keeps its previous value and the end
                // time equals the start time.
                actuacion.horafinact = actuacion.horainiact;
            }

            actuacion.conactuenlace = predefinida.conactuenlace;
            actuacion.publicar = predefinida.publicar;
            actuacion.agenda = predefinida.agenda;
            actuacion.conlink = predefinida.conlink;
            actuacion.conlinkaltas = predefinida.conlinkaltas;
            actuacion.alertas = predefinida.alertas;
            actuacion.autoimporte = predefinida.autoimporte;
            actuacion.autoimportecuentas = predefinida.autoimportecuentas;
            actuacion.condcto = predefinida.condcto;
            actuacion.conemail = predefinida.conemail;
            actuacion.emailenaltas = predefinida.emailenaltas;
            actuacion.condcto = predefinida.condcto;
            actuacion.honogasto = predefinida.honogasto;
            // Both alarm fields, aviso and vencimiento, receive the same template alarma value.
            actuacion.alarmaavi = predefinida.alarma;
            actuacion.alarmaven = predefinida.alarma;
            //informaci_1_n_autom_tica
            actuacion.concodopeemail = predefinida.concodopeemail;
            actuacion.codopeemailenaltas = predefinida.codopeemailenaltas;
            actuacion.actuenaltas = predefinida.actuenaltas;
            actuacion.concodopeemailword = predefinida.concodopeemailword;
            actuacion.emailwordenaltas = predefinida.emailwordenaltas;
            //dfechatipo=>incluiractufechatipo
            actuacion.incluiractufechatipo = predefinida.incluiractufechatipo;
            actuacion.RecConWordCli = predefinida.RecConWordCli;
            actuacion.RecConUsu = predefinida.RecConUsu;
            actuacion.RecConWordUsu = predefinida.RecConWordUsu;
            actuacion.RecConSmsCli = predefinida.RecConSmsCli;
            actuacion.RecConPlantillaCli = predefinida.RecConPlantillaCli;

            actuacion.infEmailUsu = predefinida.infEmailUsu;
            actuacion.InfConEmailCli = predefinida.InfConEmailCli;
            actuacion.InfIdPlantillaEmailUsu = predefinida.InfIdPlantillaEmailUsu;
            actuacion.infEmailUsuRealizarActu = predefinida.infEmailUsuRealizarActu;


            // Only linked actions get a computed aviso date. With confechaavi equal to PONER_DIAS,
            // the date is fecha minus diasfechaavi days; for example, 3 days gives a date three
            // days before fecha. Any other setting leaves dfechaavi unchanged.
            if (esActuEnlazada)
            {
                if (predefinida.confechaavi == (int)ConfFechaAviso.PONER_DIAS)
                    actuacion.dfechaavi = fecha.AddDays(-(predefinida.diasfechaavi));
                actuacion.tipoactu = predefinida.tipoplazoseg;
            }
            // The numbered free fields are copied last, after all fixed fields have been assigned.
            AsignarCamposOtrosDatos(actuacion, predefinida);
        }

        /// <summary>
        /// Copies campo1 to campo27 and campofecha1 to campofecha18 from the template to the action
        /// by property name, using reflection. Only values whose string form is non-empty are
        /// copied, so a null or empty template field leaves the action's value in place. Each of
        /// these properties must exist on actuaci and on the target type, otherwise GetProperty
        /// returns null and the access throws NullReferenceException.
        /// </summary>
        public void AsignarCamposOtrosDatos(IActuacion actuacion, actuaci predef)
        {
            Type tipoPredefinida = typeof(actuaci);

            PropertyInfo propiedad;
            string NombreCampo = "";


            #region campos
            // 27 text fields are handled, named "campo" followed by 1 to 27, for example campo1 up
            // to campo27.
            for (int i = 1; i <= 27; i++)
            {
                NombreCampo = "campo" + i.ToString();
                propiedad = tipoPredefinida.GetProperty(NombreCampo);

                // Convert.ToString turns null into an empty string, so a null template field is
                // skipped by the next check.
                var valorCampo = Convert.ToString(propiedad.GetValue(predef, null));
                if (!string.IsNullOrEmpty(valorCampo))
                {
                    Type tipoActuacion;
                    // The target type is chosen by exact type. Anything that is not exactly segexp
                    // is looked up as segcli, so another IActuacion type would fail at SetValue.
                    if (actuacion.GetType() == typeof(segexp))
                        tipoActuacion = typeof(segexp);
                    else
                        tipoActuacion = typeof(segcli);

                    PropertyInfo propiedadActuacion = tipoActuacion.GetProperty(NombreCampo);
                    // The text fields receive the string form of the template value.
                    propiedadActuacion.SetValue(actuacion, valorCampo, null);
                }

            }

            #endregion

            #region camposfecha
            // 18 date fields are handled, campofecha1 to campofecha18.
            for (int i = 1; i <= 18; i++)
            {
                NombreCampo = "campofecha" + i.ToString();
                propiedad = tipoPredefinida.GetProperty(NombreCampo);
                propiedad = tipoPredefinida.GetProperty(NombreCampo);

                var valorCampo = Convert.ToString(propiedad.GetValue(predef, null));
                if (!string.IsNullOrEmpty(valorCampo))
                {
                    Type tipoActuacion;
                    if (actuacion.GetType() == typeof(segexp))
                        tipoActuacion = typeof(segexp);
                    else
                        tipoActuacion = typeof(segcli);

                    PropertyInfo propiedadActuacion = tipoActuacion.GetProperty(NombreCampo);
                    propiedadActuacion.SetValue(actuacion, propiedad.GetValue(predef, null), null);
                }

            }
            #endregion


        }

        /// <summary>
        /// Fills defaults into null fields of the template before it is inserted. It mutates the
        /// caller's object, and non-null values are kept as they are. For example, tipocuenta null
        /// becomes "HONORARIO" and unidad null becomes 1.
        /// </summary>
        private void cubrirValoresPorDefectoPredefinida(actuaci predefinida)
        {
            if (predefinida.tipocuenta == null)
                predefinida.tipocuenta = "HONORARIO";

            if (predefinida.tipotarifa == null)
                predefinida.tipotarifa = -1;

            if (predefinida.unidad == null)
                predefinida.unidad = 1;

            if (predefinida.dias == null)
                predefinida.dias = 0;

            if (predefinida.tipoactu == null)
                predefinida.tipoactu = 0;

            if (predefinida.itabClase == null)
                predefinida.itabClase = 0;

            if (predefinida.emailCliRealizarActuacion == null)
                predefinida.emailCliRealizarActuacion = 0;
        }
        #endregion
        #region metodos publicos

        /// <summary>
        /// Applies the defaults, inserts the template, and returns the codigo of the entity the DAO
        /// returns. Any exception is logged and rethrown with "throw;", which keeps the original
        /// stack trace.
        /// </summary>
        public int crearActuacionPredefinida(string instancia, int numEmpresa, actuaci predefinida)
        {
            try
            {
                cubrirValoresPorDefectoPredefinida(predefinida);
                var codigoCreado = HistorialExpedientesDao.crearActuacionPredefinida(instancia, numEmpresa, predefinida).codigo;
                // Reminders are synchronised only when the list has items. A null list makes the
                // null-conditional comparison false, so it is skipped just like an empty one.
                if (predefinida.Recordatorios?.Count > 0)
                    Modelo.Factorias.Servicios.ServicioRecordatorios.SincronizarRecordatoriosActuacion(instancia, numEmpresa, predefinida, predefinida.Recordatorios, null, OrigenRecordatorio.Predefinida);
                return codigoCreado;
            }
            catch (Exception exe)
            {
                LogManager.RecordError("Error al crear actuaci", exe);
                throw;
            }
        }

        /// <summary>
        /// The template is identified by indice, Orden and descripcion. Its reminders are deleted
        /// first, so if that step throws, the template row is not deleted.
        /// </summary>
        public void borrarActuacionPredefinida(string instancia, int numEmpresa, int indice, string Orden, string descripcion)
        {
            try
            {
                Modelo.Factorias.Servicios.ServicioRecordatorios.EliminarRecordatoriosPredefinida(instancia, numEmpresa, indice, Orden, descripcion);
                HistorialExpedientesDao.borrarActuacionPredefinida(instancia, numEmpresa, indice, Orden, descripcion);
            }
            catch (Exception exe)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exe.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }

        }

        /// <summary>
        /// Unpacks the composite key into indice, Orden and descripcion and delegates to the
        /// overload that takes them separately.
        /// </summary>
        public actuaci buscarActuacionPredefinida(string instancia, int numEmpresa, Key<actuaci> key)
        {
            return buscarActuacionPredefinida(instancia, numEmpresa, key.getInt("indice"), key.getString("Orden"), key.getString("descripcion"));
        }

        /// <summary>
        /// This lookup and the next ones are thin wrappers: they return the DAO result unchanged
        /// and log and rethrow on error.
        /// </summary>
        public actuaci buscarActuacionPredefinida(string instancia, int numEmpresa, int indice, string orden, string descripcion)
        {
            try
            {
                return HistorialExpedientesDao.buscarActuacionPredefinida(instancia, numEmpresa, indice, orden, descripcion);
            }
            catch (Exception exe)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exe.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        public actuaci buscarActuacionPredefinida(string instancia, int numEmpresa, string descripcion)
        {
            try
            {
                return HistorialExpedientesDao.buscarActuacionPredefinida(instancia, numEmpresa, descripcion);
            }
            catch (Exception exe)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exe.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }

        }

        public actuaci buscarActuacionPredefinida(string instancia, int numEmpresa, string descripcion, string tipo)
        {
            try
            {
                return HistorialExpedientesDao.buscarActuacionPredefinida(instancia, numEmpresa, descripcion,tipo);
            }
            catch (Exception exe)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exe.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Unlike the other lookups, this overload replaces the exception with a new one carrying a
        /// fixed message and no inner exception. The original detail goes only to the log.
        /// </summary>
        public actuaci buscarActuacionPredefinida(string instancia, int numEmpresa, int codigoactuaci)
        {
            try
            {
                return HistorialExpedientesDao.buscarActuacionPredefinida(instancia, numEmpresa, codigoactuaci);
            }
            catch (Exception exe)
            {
                LogManager.RecordMessage(exe.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar una actuación predefinida");
            }
        }

        /// <summary>
        /// Asks the DAO for a single named field and returns the first element of the result, or
        /// null when the DAO returns null.
        /// </summary>
        public object buscarActuacionPredefinidaCampo(string instancia, int numEmpresa, int codigo, string campo)
        {
            try
            {
                var camposFinales = HistorialExpedientesDao.buscarActuacionPredefinidaCampos(instancia, numEmpresa, codigo, new string[] { campo });
                return camposFinales == null ? null : camposFinales[0];
            }
            catch (Exception exe)
            {
                LogManager.RecordMessage(exe.ToString(), LogManager.MessageType.ERROR, instancia, "");
                // This wrapper keeps the original exception as the inner exception and adds the
                // field name to the message.
                throw new Exception(string.Format("Error al obtener el campo '{0}' de la actuación predefinida", campo), exe);
            }
        }

        /// <summary>
        /// The row is updated first and the reminders are synchronised afterwards. The sync runs on
        /// every update, even with a null or empty list, and it receives the caller's predefinida
        /// rather than the returned pred.
        /// </summary>
        public actuaci actualizarActuacionPredefinida(string instancia, int numEmpresa, int indice, string orden, string descripcion, actuaci predefinida)
        {
            try
            {
                actuaci pred = HistorialExpedientesDao.actualizarActuacionPredefinida(instancia, numEmpresa, indice, orden, descripcion, predefinida);
                Modelo.Factorias.Servicios.ServicioRecordatorios.SincronizarRecordatoriosActuacion(instancia, numEmpresa, predefinida, predefinida.Recordatorios, null, OrigenRecordatorio.Predefinida);
                return pred;
            }
            catch (Exception exe)
            {
                LogManager.RecordError("Error al actualizar actuaci", exe);
                throw;
            }
        }

        /// <summary>
        /// Passes the old and new codsubusu codes straight to the DAO. Errors are logged with the
        /// instance and rethrown.
        /// </summary>
        public void ActualizarActuacionPredefinidaUsuario(string instancia, int numEmpresa, int codsubusuold, int codsubusunew)
        {
            try
            {
                HistorialExpedientesDao.ActualizarActuacionPredefinidaUsuario(instancia, numEmpresa, codsubusuold, codsubusunew);
            }
            catch (Exception exe)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exe.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Delegates with codsubusu -1 and an empty tipoActu.
        /// </summary>
        public DataTable obtenerActuacionesPredefinidas(string instancia, int numEmpresa, int tipo, int numPestana, int itabClase)
        {
            return obtenerActuacionesPredefinidas(instancia, numEmpresa, tipo, numPestana, itabClase, -1);
        }
        /// <summary>
        /// Unlike its neighbours, this method has no try/catch, so DAO exceptions reach the caller
        /// without being logged here.
        /// </summary>
        public DataTable obtenerTodasLasActuacionesPredefinidas(string instancia, int numEmpresa)
        {
            return HistorialExpedientesDao.obtenerTodasLasActuacionesPredefinidas(instancia, numEmpresa);
        }

        /// <summary>
        /// Filters by tipoActu instead of the numeric tipo, which is passed as -1, and uses
        /// codsubusu -1.
        /// </summary>
        public DataTable obtenerActuacionesPredefinidas(string instancia, int numEmpresa, string tipoActu, int numPestana, int itabClase)
        {
            return obtenerActuacionesPredefinidas(instancia, numEmpresa, -1, numPestana, itabClase, -1, tipoActu);
        }

        /// <summary>
        /// obtiene las actuaciones predefinidas que no estan autorizadas para algun usuario o con codsubusu = codsubusuLogin. No coge ausencias.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="tipo"></param>
        /// <param name="numPestana"></param>
        /// <param name="itabClase"></param>
        /// <param name="codsubusu">subusu logado</param>
        /// <param name="tipoActu"></param>
        /// <returns></returns>
        public DataTable obtenerActuacionesPredefinidas(string instancia, int numEmpresa, int tipo, int numPestana, int itabClase, int codsubusu, string tipoActu = "")
        {
            // All the obtenerActuacionesPredefinidas overloads end here, so this is the single
            // place where their DAO errors are logged.
            try
            {
                return HistorialExpedientesDao.obtenerActuacionesPredefinidas(instancia, numEmpresa, tipo, numPestana, itabClase, codsubusu, tipoActu);
            }
            catch (Exception exe)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exe.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Passes codsubusu -1 and an empty tipoActu to the DAO's reminder variant.
        /// </summary>
        public DataTable obtenerActuacionesPredefinidasConRecordatorio(string instancia, int numEmpresa, int tipo, int numPestana, int itabClase)
        {
            try
            {
                return HistorialExpedientesDao.obtenerActuacionesPredefinidasConRecordatorio(instancia, numEmpresa, tipo, numPestana, itabClase, -1, "");
            }
            catch (Exception exe)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exe.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Same fixed arguments (codsubusu -1, empty tipoActu), but calls the automatic-report
        /// variant.
        /// </summary>
        public DataTable obtenerActuacionesPredefinidasConInformeAutomatico(string instancia, int numEmpresa, int tipo, int numPestana, int itabClase)
        {
            try
            {
                return HistorialExpedientesDao.obtenerActuacionesPredefinidasConInformeAutomatico(instancia, numEmpresa, tipo, numPestana, itabClase, -1, "");
            }
            catch (Exception exe)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exe.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Same fixed arguments for the automatic-options variant. Errors are logged through
        /// RecordError rather than RecordMessage.
        /// </summary>
        public DataTable obtenerActuacionesPredefinidasConOpcionesAutomaticas(string instancia, int numEmpresa, int tipo, int numPestana, int itabClase)
        {
            try
            {
                return HistorialExpedientesDao.obtenerActuacionesPredefinidasConOpcionesAutomaticas(instancia, numEmpresa, tipo, numPestana, itabClase, -1, "");
            }
            catch (Exception exe)
            {
                LogManager.RecordError("obtenerActuacionesPredefinidasConOpcionesAutomaticas", exe);
                throw;
            }
        }

        /// <summary>
        /// Same fixed arguments for the valuations variant, also logged through RecordError.
        /// </summary>
        public DataTable obtenerActuacionesPredefinidasConValoraciones(string instancia, int numEmpresa, int tipo, int numPestana, int itabClase)
        {
            try
            {
                return HistorialExpedientesDao.obtenerActuacionesPredefinidasConValoraciones(instancia, numEmpresa, tipo, numPestana, itabClase, -1, "");
            }
            catch (Exception exe)
            {
                LogManager.RecordError("obtenerActuacionesPredefinidasConValoraciones", exe);
                throw;
            }
        }

        /// <summary>
        /// The authorised variants pass codsubusu and idBono through to the DAO unchanged.
        /// </summary>
        public DataTable obtenerActuacionesPredefinidasAutorizadas(string instancia, int numEmpresa, int tipo, int numPestana, int itabClase, int codsubusu, int idBono)
        {
            try
            {
                return HistorialExpedientesDao.obtenerActuacionesPredefinidasAutorizadas(instancia, numEmpresa, tipo, numPestana, itabClase, codsubusu, idBono);
            }
            catch (Exception exe)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exe.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Authorised variant restricted to templates with reminders. The arguments are forwarded
        /// unchanged.
        /// </summary>
        public DataTable obtenerActuacionesPredefinidasAutorizadasConRecordatorio(string instancia, int numEmpresa, int tipo, int numPestana, int itabClase, int codsubusu, int idBono)
        {
            try
            {
                return HistorialExpedientesDao.obtenerActuacionesPredefinidasAutorizadasConRecordatorio(instancia, numEmpresa, tipo, numPestana, itabClase, codsubusu, idBono);
            }
            catch (Exception exe)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exe.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Authorised variant for automatic reports. The arguments are forwarded unchanged.
        /// </summary>
        public DataTable obtenerActuacionesPredefinidasAutorizadasConInformeAutomatico(string instancia, int numEmpresa, int tipo, int numPestana, int itabClase, int codsubusu, int idBono)
        {
            try
            {
                return HistorialExpedientesDao.obtenerActuacionesPredefinidasAutorizadasConInformeAutomatico(instancia, numEmpresa, tipo, numPestana, itabClase, codsubusu, idBono);
            }
            catch (Exception exe)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exe.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Authorised variant for automatic options. Errors are logged through RecordError.
        /// </summary>
        public DataTable obtenerActuPredefinidasAutorizadasConOpcionesAutomaticas(string instancia, int numEmpresa, int tipo, int numPestana, int itabClase, int codsubusu, int idBono)
        {
            try
            {
                return HistorialExpedientesDao.obtenerActuPredefinidasAutorizadasConOpcionesAutomaticas(instancia, numEmpresa, tipo, numPestana, itabClase, codsubusu, idBono);
            }
            catch (Exception exe)
            {
                LogManager.RecordError("obtenerActuPredefinidasAutorizadasConOpcionesAutomaticas", exe);
                throw;
            }
        }

        /// <summary>
        /// Authorised variant for valuations. Errors are logged through RecordError.
        /// </summary>
        public DataTable obtenerActuPredefinidasAutorizadasConValoracion(string instancia, int numEmpresa, int tipo, int numPestana, int itabClase, int codsubusu, int idBono)
        {
            try
            {
                return HistorialExpedientesDao.obtenerActuPredefinidasAutorizadasConValoracion(instancia, numEmpresa, tipo, numPestana, itabClase, codsubusu, idBono);
            }
            catch (Exception exe)
            {
                LogManager.RecordError("obtenerActuPredefinidasAutorizadasConValoracion", exe);
                throw;
            }
        }

        /// <summary>
        /// Retorna una lista con las actuaciones predefinidas.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="tipo"></param>
        /// <param name="numPestana"></param>
        /// <param name="itabClase"></param>
        /// <returns></returns>
        public List<actuaci> obtenerActuacionesPredefinidasList(string instancia, int numEmpresa, int tipo, int numPestana, int itabClase)
        {
            try
            {
                // Builds one actuaci per row, in table order, through the DAO's row mapper. An
                // empty table gives an empty list.
                List<actuaci> actuaciones = new List<actuaci>();

                // Goes through the five-argument overload, so codsubusu is -1 and tipoActu is
                // empty.
                DataTable dtActPredef = obtenerActuacionesPredefinidas(instancia, numEmpresa, tipo, numPestana, itabClase);
                foreach (DataRow dr in dtActPredef.Rows)
                {
                    actuaciones.Add(HistorialExpedientesDao.obtenerInstanciaActuacionPredefinida(dr));
                }

                return actuaciones;
            }
            catch (Exception exe)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exe.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// The string-type version. tipo defaults to -1 and codsubusu is always -1.
        /// </summary>
        public List<actuaci> obtenerActuacionesPredefinidasList(string instancia, int numEmpresa, string tipoactu, int numPestana, int itabClase, int tipo = -1)
        {
            try
            {
                List<actuaci> actuaciones = new List<actuaci>();

                DataTable dtActPredef = obtenerActuacionesPredefinidas(instancia, numEmpresa, tipo, numPestana, itabClase, -1, tipoactu);
                foreach (DataRow dr in dtActPredef.Rows)
                {
                    actuaciones.Add(HistorialExpedientesDao.obtenerInstanciaActuacionPredefinida(dr));
                }

                return actuaciones;
            }
            catch (Exception exe)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exe.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// idBono must have a value, because .Value is read before the query runs. codsubusu is
        /// fixed at -1.
        /// </summary>
        public List<actuaci> obtenerActuacionesPredefinidasAutorizadasList(string instancia, int numEmpresa, int tipo, int numPestana, int itabClase, int? idBono)
        {
            try
            {
                List<actuaci> actuaciones = new List<actuaci>();

                DataTable dtActPredef = obtenerActuacionesPredefinidasAutorizadas(instancia, numEmpresa, tipo, numPestana, itabClase, -1, idBono.Value);
                foreach (DataRow dr in dtActPredef.Rows)
                {
                    // Rows are mapped with the same DAO helper as the other list builders.
                    actuaciones.Add(HistorialExpedientesDao.obtenerInstanciaActuacionPredefinida(dr));
                }

                return actuaciones;
            }
            catch (Exception exe)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exe.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        /// <summary>
        /// Looks a template up by its reference string. Errors are logged and rethrown.
        /// </summary>
        public actuaci buscarActuacionPredefinidaPorReferencia(string instancia, int numEmpresa, string referencia)
        {
            try
            {
                return HistorialExpedientesDao.buscarActuacionPredefinidaPorReferencia(instancia, numEmpresa, referencia);
            }
            catch (Exception exe)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exe.ToString(), LogManager.MessageType.ERROR, instancia, "");
                throw;
            }
        }

        #endregion
    }
}
