using Modelo;
using Modelo.Conversores;
using Modelo.Correo;
using Modelo.DAOs.HistorialClientesDao;
using Modelo.DAOs.HistorialExpedientesDao;
using Modelo.Entidades;
using Modelo.Logs;
using Modelo.Servicios.ServicioTurnos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows;

namespace Modelo.Servicios.ServicioControlHorario
{
    /// <summary>
    /// Descripción resumida de ServicioControlHorario
    /// </summary>
    public class ServicioControlHorario
    {
        

        #region Constantes
        public const string CONTROLHORARIO_JORNADA = "Jornada Laboral";
        public const string CONTROLHORARIO_DESCANSO = "Descanso";
        public const string CONTROLHORARIO_TIPOACTU = "Control Horario";
        public const string CONTROLHORARIO_MACRO_DIARIO = "TotalDia";
        public const string CONTROLHORARIO_MACRO_TR = "TotalTR";
        public const string CONTROLHORARIO_MACRO_TABLA = "ControlHorario";
        public const string CONTROLHORARIO_INFORME_TOTAL_JORNADA = "Total Jornada Laboral";
        public const string CONTROLHORARIO_INFORME_TOTAL_DESCANSOS = "Total Descansos";
        public const string CONTROLHORARIO_INFORME_TOTAL_TR = "Total Time Report";
        public const string CONTROLHORARIO_INFORME_TAMANHO_CELDA = "190px";
        public const string CONTROLHORARIO_CONFIGVALORES_CUENTA = "ctrlhorariocuenta";
        public const string CONTROLHORARIO_MAIL_PATRONASUNTO = "Resumen Jornada Laboral - {0}";
        #endregion

        #region Atributos

        private Modelo.Servicios.ServicioHistorial.ServicioHistorial svcHistorial => Factorias.Servicios.ServicioHistorial;
        private readonly Modelo.DAOs.HistorialClientesDao.HistorialClientesDaoSqlServer HistorialClientesDao = Factorias.FactoriaDAOs.HistorialClientesDAO;
        private readonly Modelo.DAOs.HistorialExpedientesDao.HistorialExpedientesDaoSqlServer HistorialExpedientesDAO = Factorias.FactoriaDAOs.HistorialExpedientesDAO;

        private const string contenidoPlantillaControlHorario = @"<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd""><html xmlns=""http://www.w3.org/1999/xhtml"" ><head><meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" /><title></title><style type=""text/css"" >.cs95E872D0{text-align:left;text-indent:0pt;margin:0pt 0pt 0pt 0pt}.csB59941D2{color:#000000;background-color:transparent;font-family:'Microsoft Sans Serif';font-size:10pt;font-weight:normal;font-style:normal;}.cs80D9435B{text-align:justify;text-indent:0pt;margin:0pt 0pt 0pt 0pt}.csE4B54F4E{color:#000000;background-color:transparent;font-family:'Microsoft Sans Serif';font-size:10pt;font-weight:bold;font-style:normal;}.cs2D2816FE{}.csEBC589E4{width:569.25pt;padding:14.4pt 14.4pt 7.2pt 14.4pt;background-color:#F5F5F5;border-top:none;border-right:none;border-bottom:none;border-left:none}.csF1751C7F{text-align:justify;text-indent:0pt;margin:0pt 0pt 0pt 0pt;line-height:1.5;background-color:#F5F5F5}.csA16174BA{color:#000000;background-color:transparent;font-family:Arial;font-size:10pt;font-weight:normal;font-style:normal;}.cs6A659D0F{text-align:justify;text-indent:0pt;margin:0pt 0pt 0pt 0pt;background-color:#F5F5F5}.csE64BFF3A{text-align:left;text-indent:0pt;margin:0pt 0pt 0pt 0pt;background-color:#F5F5F5}</style></head><body><p class=""cs95E872D0""><span class=""csB59941D2"">&nbsp;</span></p><p class=""cs80D9435B""><span class=""csB59941D2"">&nbsp;</span></p><p class=""cs95E872D0""><span class=""csB59941D2"">&nbsp;</span></p><p class=""cs80D9435B""><span class=""csB59941D2"">[0:ControlHorario:TotalDia]</span></p><p class=""cs80D9435B""><span class=""csB59941D2"">&nbsp;</span></p><p class=""cs80D9435B""><span class=""csB59941D2"">&nbsp;&nbsp;</span></p><p class=""cs95E872D0""><span class=""csE4B54F4E"">&nbsp;</span></p><table class=""cs2D2816FE"" border=""0"" cellspacing=""0"" cellpadding=""0"" style=""border-collapse:collapse;""><tr><td class=""csEBC589E4"" valign=""top"" width=""759""><p class=""csF1751C7F""><span class=""csA16174BA"">A trav&eacute;s de este correo, la empresa pone en tu conocimiento el registro horario de la jornada que has realizado el[103:FechaImpresion:FormatoLargo:12].</span></p><p class=""csF1751C7F""><span class=""csB59941D2"">&nbsp;</span></p><p class=""csF1751C7F""><span class=""csA16174BA"">La recepci&oacute;n de este correo verifica tu conformidad con la informaci&oacute;n contenida en el mismo.Ante cualquier error o disconformidad contesta a este mail en un plazo m&aacute;ximo de 48 horas.</span></p><p class=""cs6A659D0F""><span class=""csA16174BA"">&nbsp;</span></p><p class=""csF1751C7F""><span class=""csA16174BA"">Tal y como exige la normativa actual, los datos relativos a tu Control Horario est&aacute;n siempre a tu disposici&oacute;n.Puedes acceder a ellos a trav&eacute;s del m&oacute;dulo Time Report o solicitarlos al departamento de Recursos Humanos.</span></p><p class=""csE64BFF3A""><span class=""csB59941D2"">&nbsp;</span></p></td></tr></table><p class=""cs80D9435B""><span class=""csB59941D2"">&nbsp;</span></p><p class=""cs80D9435B""><span class=""csE4B54F4E"">&nbsp;</span></p></body></html>";

        #endregion

        #region Métodos

        public bool RegistroJornada(string instancia, int numEmpresa, int icodOpe, out string msg,
            locControlHoras datos, bool evitarDuplicados = true)
        {
            // The punch type is taken from datos.tpo, and the location is turned into the notes
            // text before registering.
            return RegistroJornada(instancia, numEmpresa, icodOpe, datos.tpo, out msg, NotasCoordenadas(datos), evitarDuplicados);
        }
        /// <summary>
        /// Función que permite registrar el inicio o final de jornada laboral y/o descanso
        /// </summary>
        /// <param name="instancia">Instancia origen de los datos</param>
        /// <param name="numEmpresa">Número de empresa en la que nos encontramos</param>
        /// <param name="codOpe">Código del operador origen del registro</param>
        /// <param name="tipoRegistro">Indica qué operación de actuación laboral que se quiere realizar</param>
        /// <param name="msg">Mensaje resultante de la llamada a este método</param>
        /// <param name="coordenadas">Coordenadas de la localización del origen del registro</param>
        /// <param name="evitarDuplicados">Indica si se han de evitar duplicados o no</param>
        /// <param name="verificarHora">Indica si se debe verificar la hora de entrada/salida o no</param>
        /// <param name="fechaRegistro">Fecha del registro. Si no se especifica se toma la fecha del momento de ejecución de este método</param>
        /// <param name="horaRegistro">Hora del registro. Si no se especifica se toma la hora del momento de ejecución de este método</param>
        public bool RegistroJornada(string instancia, int numEmpresa, int codOpe, tRegistroHorario tipoRegistro,
            out string msg, string coordenadas = null, bool evitarDuplicados = true, bool verificarHora = true, DateTime? fechaRegistro = null, DateTime? horaRegistro = null)
        {
            // Establece valores por defecto
            fechaRegistro ??= DateTime.Now.Date;
            // The default keeps only the time of day, unlike RegistroFinJornada, which defaults to
            // the full current moment.
            horaRegistro ??= DateTime.Now.obtenerHoraEnDateTime();

            // Validaciones entrada de parámetros
            msg = "";
            int icodcli = Factorias.Servicios.ServicioOperador.obtenerCodTrabajadorOperador(instancia, codOpe, numEmpresa);
            int subusu = Factorias.Servicios.ServicioOperador.obtenerCodUsuarioDelOperador(instancia, numEmpresa, codOpe);
            // Both codes must be found; a negative value from either lookup stops the punch before
            // anything is written.
            if (icodcli < 0 || subusu < 0)
            {
                msg = "No se ha podido recuperar el trabajador asociado al usuario actual";
                return false;
            }

            // Registrar Jornada
            segcli actuacion = null;
            bool reajustado = false;
            switch (tipoRegistro)
            {
                case tRegistroHorario.InicioJornada:
                case tRegistroHorario.InicioDescanso:
                    var esDescanso = tipoRegistro == tRegistroHorario.InicioDescanso;

                    // Evitar duplicados
                    if (evitarDuplicados && HistorialClientesDao.ObtenerActuacionControlHorario(instancia, numEmpresa, icodcli, tipoRegistro, fechaRegistro.Value) != null)
                    {
                        var tipoTxt = tipoRegistro == tRegistroHorario.InicioDescanso ? "del tiempo de descanso" : "de la jornada laboral";
                        msg = $"Ya se ha registrado el inicio {tipoTxt}";
                        return false;
                    }

                    // Crear Actuación
                    actuacion = new segcli()
                    {
                        icodcli = icodcli,
                        subusu = subusu,
                        sactuacion = tipoRegistro == tRegistroHorario.InicioJornada ? CONTROLHORARIO_JORNADA : CONTROLHORARIO_DESCANSO,
                        tipo = CONTROLHORARIO_TIPOACTU,
                        dfechaact = fechaRegistro.Value,
                        dfechanotificacion = fechaRegistro.Value,
                        horainiact = horaRegistro,
                        notas = coordenadas
                    };

                    // Validar horario laboral trabajador
                    if (!esDescanso & verificarHora)
                        VerificarHorarioTrabajador(instancia, numEmpresa, actuacion);

                    // Comprobar hora de jornada y tiempo en el que se realiza el otro tipo de registro horario
                    if (!esDescanso)
                    {
                        // Only the start of a work day is snapped; break starts keep the punched
                        // time.
                        var horaFichaje = HoraFichajeTrasReajustesAutomaticos(instancia, numEmpresa, icodcli, horaFichaje: horaRegistro.Value, esEntrada: true);

                        // Asignar hora de ajuste calculada
                        if (horaFichaje.HasValue)
                        {
                            actuacion.horainiact = horaFichaje;
                            reajustado = true;
                        }
                    }
                    Factorias.Servicios.ServicioHistorial.crearActuacion(instancia, numEmpresa, actuacion);
                    var mensajeRegistro = $"Se ha realizado el registro de {(esDescanso ? "Inicio Descanso" : "Inicio Jornada Laboral")} a las {actuacion.horainiact.Value.FormatearTextoFecha()}";
                    // The suffix is appended with no separating space.
                    if (reajustado) mensajeRegistro += "Recuerde que no puede empezar a trabajar hasta la hora de inicio de su horario laboral.";
                    msg = mensajeRegistro;

                    if (esDescanso)
                    {
                        // Se ha de cerrar la actuación de la jornada laboral
                        actuacion = RegistroFinJornada(instancia, numEmpresa, icodcli, false, coordenadas, false, fechaRegistro, horaRegistro);
                        if (actuacion == null)
                        {
                            msg = $"Error al registrar Descanso. No se ha encontrado ninguna Jornada Laboral en curso";
                            LogManager.RecordWarning($"[{CONTROLHORARIO_TIPOACTU}] {msg} (cod.trabajador: {icodcli})");
                        }
                    }

                    break;
                case tRegistroHorario.FinDescanso:
                    // Se ha de cerrar la actuación del descanso en curso
                    actuacion = RegistroFinJornada(instancia, numEmpresa, icodcli, true, coordenadas, false, fechaRegistro, horaRegistro);
                    if (actuacion == null)
                    {
                        msg = $"No se ha podido registrar el final del tiempo de descanso";
                        return false;
                    }

                    msg = $"Se ha realizado el registro de Fin Descanso. El tiempo de descanso ha sido de {actuacion.tiempo.FormatearSegundosEnHoras(descartarDias: true)}";

                    // Iniciar jornada laboral trás el registro de descanso  
                    if (!RegistroJornada(instancia, numEmpresa, codOpe, tRegistroHorario.InicioJornada, out string msgJornada, coordenadas, true, false, fechaRegistro, horaRegistro))
                    {
                        msg = $"Error al registrar Fin Descanso. Ha ocurrido un error al iniciar una nueva Jornada Laboral";
                        LogManager.RecordWarning($"[{CONTROLHORARIO_TIPOACTU}] {msg}:{msgJornada} (cod.trabajador: {icodcli})");
                    }
                    break;
                case tRegistroHorario.FinJornada:
                    // The exit time is adjusted before the open record is looked up, so the stored
                    // end and the elapsed time use the snapped value.
                    var horaFichajeAjustada = HoraFichajeTrasReajustesAutomaticos(instancia, numEmpresa, icodcli, horaFichaje: horaRegistro.Value, esEntrada: false);

                    // Asignar hora de ajuste calculada
                    if (horaFichajeAjustada.HasValue)
                    {
                        horaRegistro = horaFichajeAjustada;
                        reajustado = true;
                    }
                    actuacion = RegistroFinJornada(instancia, numEmpresa, icodcli, false, coordenadas, true, fechaRegistro, horaRegistro);
                    if (actuacion == null)
                    {
                        msg = $"No se ha podido registrar el final de la jornada laboral";
                        LogManager.RecordWarning($"[{CONTROLHORARIO_TIPOACTU}] {msg} (cod.trabajador: {icodcli})");
                        return false;
                    }
                    var tiempoTotal = ObtenerTotalJornadaLaboral(instancia, numEmpresa, icodcli, fechaRegistro.Value);
                    // -1 is the failure value from ObtenerTotalJornadaLaboral; the end was already
                    // saved, so this only changes the message.
                    if (tiempoTotal == -1)
                    {
                        msg = $"Error al registrar Fin Jornada. No se ha podido calcular el tiempo total del la jornada laboral";
                        LogManager.RecordWarning($"[{CONTROLHORARIO_TIPOACTU}] {msg} (cod.trabajador: {icodcli})");
                    }
                    else
                    {
                        msg = $"Se ha realizado el registro de Fin Jornada Laboral.El tiempo de jornada laboral de hoy ha sido de {tiempoTotal.FormatearSegundosEnHoras(descartarDias: true)}";
                        if(reajustado) msg += "Recuerde que no puede trabajar tras la hora de fin de su horario laboral.";
                    }
                    break;
                default:
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Función que permite registrar el final de la jornada laboral o del tiempo de descanso en curso
        /// </summary>
        /// <param name="instancia">Instancia origen de los datos</param>
        /// <param name="numEmpresa">Número de empresa en la que nos encontramos</param>
        /// <param name="icodcli">Código del orígen del registro</param>
        /// <param name="descanso">Indica si se debe registrar fin de descanso o el de la jornada laboral</param>
        /// <param name="coordenadas">Indica las coordenadas que se pueden llegar a pasar directamente al campo notas desde otro método</param>
        /// <param name="correo">Indica si se debe generar un correo resumen</param>
        /// <param name="fechaRegistro">Fecha del registro. Si no se especifica se toma la fecha del momento de ejecución de este método</param>
        /// <param name="horaRegistro">Hora del registro. Si no se especifica se toma la hora del momento de ejecución de este método</param>
        private segcli RegistroFinJornada(string instancia, int numEmpresa, int icodcli, bool descanso = false, string coordenadas = null, bool correo = false, DateTime? fechaRegistro = null, DateTime? horaRegistro = null)
        {
            // Establece valores por defecto
            fechaRegistro ??= DateTime.Now.Date;
            horaRegistro ??= DateTime.Now;

            // Cerrar actuación jornada laboral o descanso en curso
            var actuacion = HistorialClientesDao.ObtenerActuacionControlHorario(instancia, numEmpresa, icodcli, descanso ? tRegistroHorario.InicioDescanso : tRegistroHorario.InicioJornada, fechaRegistro.Value);

            if (actuacion != null)
            {
                actuacion.acturealizada = 1;
                // La hora de fin de una jornada/descanso no puede ser menor que la hora de inicio
                actuacion.horafinact = horaRegistro < actuacion.horainiact ? actuacion.horainiact : horaRegistro;
                actuacion.fecharealizacion = fechaRegistro;
                actuacion.tiempo = Fechas.calcularTiempo(actuacion.horainiact ?? DateTime.Now, actuacion.horafinact ?? DateTime.Now);
                // Coordinates of the closing punch are appended to the notes of the opening punch,
                // so one record holds both locations.
                actuacion.notas += coordenadas;

                Factorias.Servicios.ServicioHistorial.actualizarActuacionCliente(instancia, numEmpresa, actuacion);
                // The summary mail is started without awaiting it; any failure inside is only
                // logged, and the method returns before the mail is built.
                if (correo) CrearCorreoFinJornada(instancia, numEmpresa, actuacion);
                return actuacion;
            }

            // Null here means no open record of that type exists for the date; every caller
            // reports that as a failure.
            return actuacion;
        }
        /// <summary>
        /// Recupera el tiempo total de la jornada laboral
        /// </summary>
        private int ObtenerTotalJornadaLaboral(string instancia, int numEmpresa, int codTrabajador, DateTime fechaRegistro)
        {
            try
            {
                return HistorialClientesDao.ObtenerTotalJornadaLaboral(instancia, numEmpresa, codTrabajador, fechaRegistro);
            }
            catch (Exception e)
            {
                LogManager.RecordWarning($"Excepción no contemplada: {e.ToString()}");
                return -1;
            }
        }
        /// <summary>
        /// Crear correo a partir de los datos del registro de final de jornada laboral
        /// </summary>
        public async Task<bool> CrearCorreoFinJornada(string instancia, int numEmpresa, segcli actuacion)
        {
            var msgError = "No se ha podido generar el correo resumen de la Jornada Laboral.";

            try
            {
                // Obtener datos de la cuenta origen configurada
                var cuentaOrigen = ObtenerCuentaOrigen(instancia, numEmpresa);
                if (cuentaOrigen == null)
                {
                    LogManager.RecordWarning(msgError + $"La cuenta de correo origen configurada no es válida.");
                    return false;
                }

                // Recuperar plantilla configurada
                var plantilla = await PlantillaControlHorario(instancia, numEmpresa);
                if (plantilla == null)
                {
                    LogManager.RecordWarning(msgError + $"No se ha configurado ninguna plantilla para el Control Horario.");
                    return false;
                }

                // Recuperar ficha del trabajador origen
                var trabajador = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, actuacion.icodcli);
                if (trabajador == null)
                {
                    LogManager.RecordWarning(msgError + $"Error al recuperar el trabajador (icodcli:{actuacion.icodcli}).");
                    return false;
                }

                // Recuperar correos principales trabajador destino
                var correos = Factorias.Servicios.ServicioClientes.obtenerListaDireccionesCorreoPrincipales(instancia, numEmpresa, actuacion.icodcli);
                // The client's own email is used only when no main addresses are listed.
                if (correos.Count == 0 && !String.IsNullOrWhiteSpace(trabajador.email)) correos.Add(trabajador.email);
                if (correos.Count == 0)
                {
                    LogManager.RecordWarning(msgError + $"El trabajador seleccionado no tiene ninguna cuenta de correo principal ({trabajador.icodcli} - {trabajador.snombrecli})");
                    return false;
                }

                // Crear nuevo objeto de correo
                var mail = new mail()
                {
                    remitente = cuentaOrigen.CuentaMail,
                    asunto = string.Format(CONTROLHORARIO_MAIL_PATRONASUNTO, trabajador.snombrecli),
                    destinatario = string.Join(";", correos),
                    fecha = DateTime.Now,
                    html = 1,
                    Node = -1,
                    operador = -1,
                    tipo = 3,
                    origen = 5,
                    texto = "",
                    leido = -1,
                    adjuntos = 0,
                    iLinea = cuentaOrigen.iLinea,
                    iCodOpe = cuentaOrigen.iCodOpe,
                    usuario = numEmpresa,
                    dcto = actuacion.icodcli,
                    ano = -1,
                    fechaseg = actuacion.dfechaact,
                    lineaseg = actuacion.linea
                };

                // Reemplazar contenido predeterminado por el de la plantilla
                mail.texto = AuxiliarCorreo.ReemplazarCamposPlantilla(instancia, numEmpresa, plantilla.texto, new Dictionary<AuxiliarCorreo.EntidadPlantilla, object>()
                {
                    {AuxiliarCorreo.EntidadPlantilla.FechaImpresion, DateTime.Now},
                    {AuxiliarCorreo.EntidadPlantilla.FichaCliente, trabajador},
                    { AuxiliarCorreo.EntidadPlantilla.Historial,actuacion },
                });

                // Crear Mensaje a partir de los datos obtenidos
                Factorias.Servicios.ServicioCorreo.crearMensaje(instancia, mail, null);
            }
            catch (Exception e)
            {
                LogManager.RecordWarning($"Excepción no controlada: {e}");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Añadir fila tiempo total
        /// </summary>
        private void TiempoTotal(DataTable tabla)
        {
            // Añadir fila total
            var fila = tabla.NewRow();
            // Each row's "tiempo" is read as a date-time and only its time of day is summed; empty
            // cells count as zero. The new total row is not yet in the table, so it does not count
            // itself.
            var totalSegundos = tabla.Rows.Cast<DataRow>().Sum(x => (!String.IsNullOrEmpty(Convert.ToString(x["tiempo"]))) ? Convert.ToDateTime(x["tiempo"]).TimeOfDay.TotalSeconds : 0);
            var totalTiempo = TimeSpan.FromSeconds(totalSegundos);

            // Only hours, minutes and seconds are printed, so a total of 24 hours or more loses
            // the whole days. Example: 25:30:00 is shown as 01:30:00.
            fila["tiempo"] = string.Format("{0:D2}:{1:D2}:{2:D2}", totalTiempo.Hours, totalTiempo.Minutes, totalTiempo.Seconds);
            tabla.Rows.Add(fila);
        }

        public DataTable ObtenerResumenDiario(string instancia, int numEmpresa, int codTrabajador, bool descanso = false)
        {
            try
            {
                var table = HistorialClientesDao.ObtenerResumenDiarioControlHorario(instancia, numEmpresa, codTrabajador, descanso: descanso);
                TiempoTotal(table);
                return table;
            }
            catch (Exception e)
            {
                LogManager.RecordError($"Excepción no contemplada: {e.ToString()}");
                throw new Exception("Error al obtener Resumen Diario de Control Horario.");
            }
        }

        public DataTable ObtenerResumenDiarioTR(string instancia, int numEmpresa, int codUsuario)
        {
            try
            {
                var table = HistorialClientesDao.ObtenerResumenDiarioTR(instancia, numEmpresa, codUsuario);
                TiempoTotal(table);
                return table;
            }
            catch (Exception e)
            {
                LogManager.RecordError($"Excepción no contemplada: {e.ToString()}");
                throw new Exception("Error al obtener Resumen Diario de Control Horario.");
            }
        }

        public segcli ObtenerActuacionControlHorario(
            string instancia, int numEmpresa, int codTrabajador,
            ServicioControlHorario.tRegistroHorario tipoRegistro = ServicioControlHorario.tRegistroHorario.InicioJornada, bool realizada = false)
        {
            try
            {
                // The realizada argument is not passed on, and no date is sent, so the lookup uses
                // the DAO's own default.
                return HistorialClientesDao.ObtenerActuacionControlHorario(instancia, numEmpresa, codTrabajador, tipoRegistro);
            }
            catch (Exception e)
            {
                LogManager.RecordError($"Excepción no contemplada: {e.ToString()}");
                throw new Exception("Error al obtener Actuación de Control Horario.");
            }
        }

        /// <summary>
        /// Actuación de inicio de jornada del trabajador en la fecha del turno; con horaIni, solo si su hora de
        /// entrada es la de inicio del turno. Null si no la hay.
        /// </summary>
        public segcli ObtenerActuacionAsociadaATurno(string instancia, int numEmpresa, int icodcli, DateTime? fecha, DateTime? horaIni)
        {
            if (fecha == null)
                return null;
            segcli actuacion = HistorialClientesDao.ObtenerActuacionControlHorario(instancia, numEmpresa, icodcli, tRegistroHorario.InicioJornada, fecha.Value.Date);
            if (actuacion == null)
                return null;
            if (horaIni != null && actuacion.horaEntrada != null && actuacion.horaEntrada.Value.TimeOfDay != horaIni.Value.TimeOfDay)
                return null;
            return actuacion;
        }

        public bool EsActuacionRegistroHorario(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            var actuacion = svcHistorial.buscarActuacionCliente(instancia, numEmpresa, icodcli, dfechaact, linea);
            if (actuacion != null)
                return (actuacion.tipo == CONTROLHORARIO_TIPOACTU && Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, throwIfNotExists: false)?.tipobd == 1);
            else
                return false;
        }

        /// <summary>
        /// Crear localización de notas en Control Horario (añadir coordenadas)
        /// </summary>
        public string NotasCoordenadas(locControlHoras coords)
        {
            string textoNotas;
            // A missing latitude or longitude records the device error text instead of a map link;
            // the text is HTML-encoded because it is embedded in HTML.
            if (string.IsNullOrWhiteSpace(coords.lat) || string.IsNullOrWhiteSpace(coords.lon))
                textoNotas = string.Format("<p>COORDENADAS NO DISPONIBLES</p> <p>{0}</p>", WebUtility.HtmlEncode(coords.err));
            else
            {
                var urlGmaps = string.Format("https://www.google.com/maps/search/?api=1&query={0},{1}", Uri.EscapeDataString(coords.lat), Uri.EscapeDataString(coords.lon));
                textoNotas = "________________________________________________________________<br/>" +
                             string.Format("COORDENADAS {0} REGISTRADAS <br/><br/>", coords.tpo.ToDescription()) +
                             string.Format("<a href=\"{0}\">Mostrar Ubicación</a> <br/>", WebUtility.HtmlEncode(urlGmaps));
            }
            // Notes are stored as RTF, so the HTML built here is converted before saving.
            return RtfToText.convertirHtmlToRtf(textoNotas);
        }
        /// <summary>
        /// Obtiene el estado actual de la jornada laboral del usuario actual y los registros disponibles
        /// </summary>
        public List<tRegistroHorario> ObtenerRegistrosDisponibles(string instancia, int numEmpresa, int? codTrabajador)
        {
            var disponibles = new List<tRegistroHorario>();
            // A null or -1 worker code returns an empty list, so no punch is offered.
            if ((codTrabajador ?? -1) == -1)
                return disponibles;

            // Comprobar si hay jornada activa sin cerrar
            var enCursoJornada = ObtenerActuacionControlHorario(instancia, numEmpresa, codTrabajador.Value, tRegistroHorario.InicioJornada, realizada: false) != null;
            var enCursoDescanso = ObtenerActuacionControlHorario(instancia, numEmpresa, codTrabajador.Value, tRegistroHorario.InicioDescanso, realizada: false) != null;

            if (enCursoJornada)
            {
                // Si hay jornada en curso se pueden realizar estos registros asociados
                if (!enCursoDescanso)
                {
                    disponibles.Add(tRegistroHorario.FinJornada);
                    disponibles.Add(tRegistroHorario.InicioDescanso);
                }
            }
            else
            {
                // With no work day and no break open, only starting a work day is offered.
                if (!enCursoDescanso) disponibles.Add(tRegistroHorario.InicioJornada);
            }
            // En caso de descanso no se comprueba la actuación jornada abierta porque 
            // no es posible crear un descanso si la jornada esta vacía
            if (enCursoDescanso)
                disponibles.Add(tRegistroHorario.FinDescanso);

            return disponibles;
        }

        /// <summary>
        /// Recuperar cuenta configurada (control horario)
        /// </summary>
        public cuencorreo ObtenerCuentaOrigen(string instancia, int numEmpresa)
        {
            var configValor = Factorias.Servicios.ServicioConfigValores.buscarConfigValores(instancia, numEmpresa, CONTROLHORARIO_CONFIGVALORES_CUENTA)?.valorstring;
            if (String.IsNullOrWhiteSpace(configValor)) return null;

            // Obtener datos entidad remitente seleccionada
            var ids = configValor.Split('|').Select(x => Convert.ToInt32(x)).ToList();
            return Factorias.Servicios.ServicioCorreo.buscarCuentaCorreo(instancia, ids[1], ids[0]);
        }

        /// <summary>
        /// Indica si el texto pasado por parámetro es una campaña de tipo Control Horario
        /// </summary>
        public bool esPlantillaControlHorario(string texto)
        {
            var campos = AuxiliarCorreo.ObtenerCamposPlantilla(texto);
            // A template counts as a control-hours template only when one of its fields uses the
            // ControlHorario entity with the ControlHorario table.
            var macroCampanha = campos.FirstOrDefault(x => x.Entidad == AuxiliarCorreo.EntidadPlantilla.ControlHorario && x.Tabla == CONTROLHORARIO_MACRO_TABLA);

            return macroCampanha != null;
        }

        /// <summary>
        /// Recuperar la plantilla configurada (o crearla)
        /// </summary>
        public async Task<mailplantillas> PlantillaControlHorario(string instancia, int numEmpresa)
        {
            // Recuperar plantilla configurada
            var predeterminada = Factorias.Servicios.ServicioPlantillas.buscarConfigplantillas(instancia, numEmpresa, Servicios.ServicioPlantillas.ServicioPlantillas.plantillaDef.plantillaCorreoCtrHoras.ToString());
            // -1 is used when no template is configured, so the lookup is made with a value that
            // finds none.
            var plantilla = Factorias.Servicios.ServicioCorreo.obtenerPlantilla(instancia, predeterminada?.valor ?? -1);

            if (plantilla == null)
            {
                // Comprobar si existe el grupo de plantillas para el Control Horario
                var grupo = Factorias.Servicios.ServicioCorreo.obtenerGruposPlantillasCorreo(instancia, false).FirstOrDefault(x => x.nombre == CONTROLHORARIO_TIPOACTU);

                if (grupo == null)
                {
                    // Crear grupo predeterminado
                    grupo = Factorias.Servicios.ServicioCorreo.crearGrupoPlantillas(instancia, CONTROLHORARIO_TIPOACTU, true);
                    // Without a group no template can be created, so null is returned; callers
                    // then skip the mail.
                    if (grupo == null) return null;
                }

                // Crear plantilla si no existe
                plantilla = new mailplantillas()
                {
                    nombre = CONTROLHORARIO_TIPOACTU,
                    asunto = CONTROLHORARIO_TIPOACTU,
                    texto = contenidoPlantillaControlHorario,
                    operador = -1,
                    grupo = grupo.ruta
                };
                plantilla = await Factorias.Servicios.ServicioCorreo.crearPlantilla(instancia, plantilla, false, null);
            }

            return plantilla;
        }
        #endregion

        #region Verificar Horario Trabajador

        /// <summary>
        /// Verificar si el trabajador tiene un horario laboral
        /// </summary>
        /// <param name="actuacion"></param>
        public bool VerificarHorarioTrabajador(string instancia, int numEmpresa, segcli actuacion)
        {
            if (actuacion == null) return false;

            // horainiact must be set beforehand, since .Value throws on null.
            actuacion.horaEntrada = ObtenerHoraEntradaSalida(instancia, numEmpresa, actuacion.icodcli, actuacion.horainiact.Value, esEntrada: true);
            return actuacion.horaEntrada.HasValue;  // Es false cuando el usuario no tiene horario laboral o Ha habido algún error
        }

        /// <summary>
        /// Obtener las ausencias del día
        /// </summary>
        public DataTable ObtenerAusenciasDia(string instancia, int numEmpresa)
        {
            try
            {
                return HistorialClientesDao.ObtenerAusenciasDia(instancia, numEmpresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage($"Excepción no contemplada: {e.ToString()}");
                throw new Exception("Error al obtener ausencias del día");
            }
        }
        #endregion

        #region Horario

        /// <summary>
        /// Obtiene Hora de inicio y fin disponibles en un registro (horario laboral del trabajador o turno)
        /// Parsea los datos en TimeSpan de horaFichaje y calcula -> | horaFichaje - horasLaborables |
        /// </summary>
        /// <param name="icodcli">Cliente del registro</param>
        /// <param name="horaFichaje">Hora del registro</param>
        /// <param name="esEntrada">Indica <<es hora de entrada o de salida>></param>
        /// <returns>Hora de entrada o de salida más cercano</returns>
        private DateTime? ObtenerHoraEntradaSalida(string instancia, int numEmpresa, int icodcli, DateTime horaFichaje, bool esEntrada)
        {
            try
            {
                var fichaje = horaFichaje.TimeOfDay.TotalSeconds;

                // Comprobar si en la empresa la hora se tiene que comparar con el Horario Laboral del Trabajador
                var config = Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
                var bverhorariolab = config.bverhorariolab;
                if (bverhorariolab)
                {
                    // Recuperar horario Lab del trabajador
                    var dayOfWeek = DateTime.Today.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)DateTime.Today.DayOfWeek;
                    var horario = Factorias.Servicios.ServicioClientes.obtenerHorarioLaboral(instancia, numEmpresa, icodcli, dayOfWeek);

                    if (horario != null)
                    {
                        // Obtener TimeSpans ajenos al día de fecha
                        var ini1 = (horario.horaini1 ?? DateTime.Today).TimeOfDay.TotalSeconds;
                        var fin1 = (horario.horafin1 ?? DateTime.Today).TimeOfDay.TotalSeconds;
                        var ini2 = (horario.horaini2 ?? DateTime.Today).TimeOfDay.TotalSeconds;
                        var fin2 = (horario.horafin2 ?? DateTime.Today).TimeOfDay.TotalSeconds;

                        // Calcular restas y obtener el valor menor de cada horario
                        var resta1 = esEntrada ? (ini1 - fichaje) : (fin1 - fichaje);
                        var resta2 = esEntrada ? (ini2 - fichaje) : (fin2 - fichaje);

                        // Obtener la hora del horario más cercana
                        return Math.Abs(resta1) < Math.Abs(resta2) ? (esEntrada ? horario.horaini1 : horario.horafin1) : (esEntrada ? horario.horaini2 : horario.horafin2);
                    }
                    return null;
                }
                else
                {

                    // Obtener turno sin restricción de tiempos y desencadenar todos los turnos del día
                    var turnos = Factorias.Servicios.ServicioTurnos.obtenerTurnosDisponibles(instancia, numEmpresa, icodcli, DateTime.Today, (DateTime.Today.AddDays(1)).AddHours(-1));

                    if (turnos.Count == 0) return null;

                    // Recorrer listado de turnos
                    double factorAnterior = -1;
                    Turno turnoFinal = null;
                    foreach (var turno in turnos)
                    {
                        // Shifts without the needed start or end time are skipped; if all are
                        // skipped the result is null.
                        if ((esEntrada && !turno.horaIni.HasValue) || (!esEntrada && !turno.horaFin.HasValue)) continue;

                        // Obtener el tiempo del turno
                        var timeSpanOriginal = (esEntrada ? turno.horaIni.Value : turno.horaFin.Value).TimeOfDay.TotalSeconds;

                        // Aplicar valor absoluto a horaFichaje y valorOriginal
                        var diferencia = Math.Abs(timeSpanOriginal - fichaje);

                        // Guardar como referencia el turno cuyo tiempo es más cercano al importado
                        if (factorAnterior == -1)
                        {
                            turnoFinal = turno;
                            factorAnterior = diferencia;
                        }
                        else
                        {
                            // Si la diferencia de segundos entre la hora fichaje y el turno obtenido es menor que la guardada, guardar este turno obtenido
                            if (diferencia < factorAnterior)
                            {
                                factorAnterior = diferencia;
                                turnoFinal = turno;
                            }
                        }
                    }
                    // Null when no shift had the needed time, which callers treat as no
                    // adjustment.
                    return esEntrada ? turnoFinal?.horaIni : turnoFinal?.horaFin;
                }
            }
            catch (Exception e)
            {
                LogManager.RecordError("Error al obtener hora de " + (esEntrada ? "Inicio" : "Fin") + " de Jornada en Control Horario.", e);
                throw new Exception("Error revisando el horario laboral.");
            }
        }

        /// <summary>
        /// Revisa la hora de fichaje y la reajusta con el margen configurado en la empresa
        /// </summary>
        /// <param name="horaFichaje">Hora actual en la que se ha producido el registro</param>
        /// <param name="esEntrada">Indica si se tiene que usar como no la configuración que varía en función de iniJornada y finJornada</param>
        private DateTime? HoraFichajeTrasReajustesAutomaticos(string instancia, int numEmpresa, int icodcli, DateTime horaFichaje, bool esEntrada)
        {
            var config = Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
            if (config.bReajustarFichajeMinutos)
            {
                // Obtener horario al que se van a ajustar los fichajes 
                var timeSpanReferencia = ObtenerHoraEntradaSalida(instancia, numEmpresa, icodcli, horaFichaje, esEntrada);
                // Null means no schedule or shift was found for the worker, and callers treat null
                // as "do not adjust".
                if (!timeSpanReferencia.HasValue) return null;

                // Obtener margen configurado aplicando inverso en caso de ser entrada en el día
                var margenMinutos = Factorias.Servicios.ServicioComun.obtenerConfiguracion<int>(instancia,
                    CONTROLHORARIO_MACRO_TABLA, "ReajustarFichajeMinutos");
                // Entry subtracts the margin and exit adds it, so the same configured value widens
                // the window on both sides of the schedule. Example: entry 09:00 with margin 10
                // gives 08:50.
                if (esEntrada) margenMinutos *= -1;

                var horaFichajeAjustada = timeSpanReferencia.Value.AddMinutes(margenMinutos);

                // Filtrar hora fichaje recibida con las posibles horas de fichaje
                return esEntrada ? (horaFichaje < horaFichajeAjustada ? (DateTime?)horaFichajeAjustada : null) : (horaFichaje >= horaFichajeAjustada ? (DateTime?)horaFichajeAjustada : null);
            }

            return null;
        }
        #endregion

        public class locControlHoras
        {
            public ServicioControlHorario.tRegistroHorario tpo { get; set; }
            public string lat { get; set; }
            public string lon { get; set; }
            public string alt { get; set; }
            public string acc { get; set; }
            public string err { get; set; }
        }

        public enum tRegistroHorario
        {
            [Description("INICIO DE JORNADA LABORAL")]
            InicioJornada = 0,
            [Description("FIN DE JORNADA LABORAL")]
            FinJornada = 1,
            [Description("INICIO DE DESCANSO")]
            InicioDescanso = 2,
            [Description("FIN DE DESCANSO")]
            FinDescanso = 3,
        }
    }
}
