namespace Modelo.Servicios.ServicioHistorial
{
    using Modelo.Entidades.Adjuntos;
    using Modelo.Plantillas;
    using Modelo.Servicios.ServicioAdjuntos;
    using System;
    using System.Collections.Generic;

    public partial class ServicioHistorial
    {
        /// <summary>
        /// Crear una actuación a partir de la actuación predefinida pasada como parámetro
        /// </summary>
        /// <param name="actuacionesCreadas">Las actuaciones que ya se han creado se le pasan por aquí y sobre este mismo diccionario guardamos las creadas. Los id que se 
        /// devuelvan para la actuación pasada como key de diccionario son las que se han creado desde esta actuación</param> 
        /// <param name="instancia">Instancia</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="configuracion">configuración en la que se guardan las actividades predeterminadas</param>
        /// <param name="icod">código del cliente o expediente</param>
        /// <param name="iyear">año del expediente, si es expediente</param>
        /// <param name="fecha">fecha de la actuación</param>
        /// <param name="predefinidas">las actuaciones predefinidas seleccionadas para las que se quiere generar las actuaciones</param>
        /// <param name="usuario">Código de usuario que crea la actuación, si se pasa 0 se calcula del campoexplibre que tiene asignado el tipo de usuario</param>
        /// <param name="icodopor">
        /// Usuario del cliente que actúa
        /// </param>
        /// <param name="marcarRealizada">Si es true la actuación se marca como actuación realizada</param>
        /// <param name="esExpediente">Si es true se generan actuaciones de expediente, si no de cliente</param>
        public async System.Threading.Tasks.Task<
            Tuple<List<InformeAutomatico>,
                  Dictionary<Entidades.IActuacion, List<int>>,
                  string
        >> CrearActuacionesDesdePredefinidas(Dictionary<Entidades.IActuacion, List<int>> actuacionesCreadas, string instancia, int numEmpresa, Entidades.config configuracion,
            int icod, int iyear, DateTime fecha, List<Entidades.actuaci> predefinidas, int usuario = 0, int? icodopor = null, bool marcarRealizada = false, bool esExpediente = false,
            Entidades.Operador operador = null, string destinatarios = null, int subusucre = 0, bool esAgenda = false, DateTime? horaInicio = null, int? duracion = null)
        {
            try
            {
                List<InformeAutomatico> informesAutomaticos = new List<InformeAutomatico>();
                DateTime dfechaact = fecha.Date;
                String errorAdjuntos = "";
                // A null dictionary is replaced so the returned result always holds the created
                // ids.
                if (actuacionesCreadas == null) actuacionesCreadas = new Dictionary<Entidades.IActuacion, List<int>>();

                foreach (Entidades.actuaci predefinida in predefinidas)
                {
                    List<int> actuacionesCreadas_local = new List<int>();
                    List<Entidades.IActuacion> actuacionesEnlazadas = new List<Entidades.IActuacion>();
                    Entidades.IActuacion actuacion;
                    if (esExpediente) actuacion = new Entidades.segexp(); else actuacion = new Entidades.segcli();
                    // The time of day is taken from horaInicio when supplied, otherwise from the
                    // current clock; a duration is passed only for diary entries.
                    AsignarValoresPredefinida(actuacion, predefinida, dfechaact, false, Modelo.Conversores.Fechas.obtenerHoraEnDateTime(horaInicio != null ? horaInicio.Value : DateTime.Now), esAgenda ? duracion : null);
                    //lista de adjuntos
                    List<AdjuntosGeneral> adjuntos = Factorias.Servicios.ServicioAdjuntos.ObtenerListaAdjuntosActuPredef(instancia, numEmpresa, predefinida.codigo, AdjuntosGeneral.TipoEntidad.ActuacionesPredefinidas);
                    actuacion.acturealizada = (short?)(marcarRealizada ? 1 : 0);
                    actuacion.fecharealizacion = marcarRealizada ? fecha : (DateTime?)null;
                    actuacion.diashabiles = configuracion.diashabiles;
                    actuacion.notificada = 0;
                    if (esAgenda)
                    {
                        actuacion.agenda = 1;
                        actuacion.subusu = usuario;
                    } else actuacion.subusu = (predefinida.codsubusu != null && predefinida.codsubusu > 0) ? predefinida.codsubusu.Value : usuario;
                    actuacion.subusucre = subusucre;

                    if (esExpediente)
                    {
                        Entidades.segexp actuacionExp = (Entidades.segexp)actuacion;
                        actuacionExp.inumexp = icod;
                        actuacionExp.iyear = iyear;
                        // Calculated fields are worked out before the record is created so they
                        // are stored with it; the last argument differs from the linked-activity
                        // path, which passes false.
                        RealizarOperacionesActuCalculadas(instancia, numEmpresa, configuracion, actuacionExp, actuacionExp.subusu, true);

                        ObtenerRecordatorios(instancia, numEmpresa, actuacion, predefinida, esExpediente);

                        // The record must be created before the id is read and before the link is
                        // attached, since both rely on the saved activity.
                        actuacionExp.linea = crearActuacionExpediente(instancia, numEmpresa, actuacionExp);

                        actuacionesCreadas_local.Add(actuacionExp.id);

                        if (predefinida.link != null) Factorias.Servicios.ServicioAdjuntos.CrearLink(instancia, numEmpresa, actuacionExp, predefinida.link, predefinida.titulolink, predefinida.tipodocumentolink);

                        if (predefinida.conactuenlace == 1 && predefinida.actuenlace != null)
                        {
                            // The first linked activity is dated diasfechaact days after this
                            // activity's date; each further level adds its own template's offset
                            // to the previous one.
                            CargarActuacionesEnlazadas(instancia, numEmpresa, configuracion, esExpediente, predefinida.actuenlace.Value, actuacionExp.inumexp, actuacionExp.iyear,
                                dfechaact.AddDays(predefinida.diasfechaact), actuacionesEnlazadas);
                        }
                    }
                    else
                    {
                        Entidades.segcli actuacionCli = (Entidades.segcli)actuacion;
                        actuacionCli.icodcli = icod;
                        actuacionCli.icodopor = icodopor;
                        RealizarOperacionesActuCalculadas(instancia, numEmpresa, configuracion, actuacionCli, actuacionCli.subusu, true);

                        ObtenerRecordatorios(instancia, numEmpresa, actuacion, predefinida, esExpediente);

                        actuacionCli.linea = crearActuacionCliente(instancia, numEmpresa, actuacionCli);

                        actuacionesCreadas_local.Add(actuacionCli.id);

                        if (predefinida.link != null) Factorias.Servicios.ServicioAdjuntos.CrearLink(instancia, numEmpresa, actuacionCli, predefinida.link, predefinida.titulolink, predefinida.tipodocumentolink);

                        if (predefinida.conactuenlace == 1 && predefinida.actuenlace != null)
                        {
                            // Client activities have no year, so -1 is passed in its place.
                            CargarActuacionesEnlazadas(instancia, numEmpresa, configuracion, esExpediente, predefinida.actuenlace.Value, actuacionCli.icodcli,
                                -1, dfechaact.AddDays(predefinida.diasfechaact), actuacionesEnlazadas, icodopor);
                        }

                        // The rating email is sent only for client activities and only when an
                        // operator is given; the error from the send is read but does not stop
                        // creation or reach the result.
                        if (predefinida.emailCliRealizarActuacion == 1 && predefinida.emailCliRealizarActuacionPlantillaID != null
                            && operador != null)
                        {
                            actuacionCli.emailCliRealizarActuacion = predefinida.emailCliRealizarActuacion;
                            actuacionCli.emailCliRealizarActuacionPlantillaID = predefinida.emailCliRealizarActuacionPlantillaID;

                            Tuple<int, Modelo.Servicios.ServicioValoracionesCliente.ErrorMailValoracion> tuplaRetorno
                                = await Modelo.Factorias.Servicios.ServicioValoracionesActuacionCliente.enviarMailValoracionActuacion(instancia, numEmpresa, operador, actuacionCli, destinatarios);
                            Modelo.Servicios.ServicioValoracionesCliente.ErrorMailValoracion error = tuplaRetorno.Item2;
                        }
                    }
                    // The flag passed as done comes from the stored acturealizada, which is 1 only
                    // when marcarRealizada was true, so reports tied to completion are produced
                    // only in that case.
                    informesAutomaticos.AddRange(ObtenerInformesAutomaticos(instancia, numEmpresa, actuacion, Convert.ToInt32(actuacion.acturealizada) == 1));

                    // Linked activities are saved only when the template links them at creation,
                    // or when the main activity is already marked done; otherwise they stay loaded
                    // in memory and are not recorded, and their ids never reach the result.
                    if (predefinida.conactuenlace == 1 && (predefinida.actuenaltas == 1 || Convert.ToInt32(actuacion.acturealizada) == 1))
                        informesAutomaticos.AddRange(GuardarActuacionesEnlazadas(ref actuacionesCreadas_local, ref errorAdjuntos, instancia, numEmpresa, actuacionesEnlazadas, DateTime.Today, actuacion.horainiact, usuario));
                    // A failed attachment copy does not stop the run; the activity name is added
                    // to the returned error text so the caller can report every failure together.
                    if (!CopiarAdjuntosPredef(instancia, numEmpresa, adjuntos, actuacion, esExpediente))
                        errorAdjuntos = errorAdjuntos + " - " + actuacion.sactuacion + System.Environment.NewLine;
                    // Keyed by the activity object itself, so each created activity adds a new
                    // entry holding its own id first, then the ids of its saved linked activities.
                    actuacionesCreadas[actuacion] = actuacionesCreadas_local;
                }
                return new Tuple<List<InformeAutomatico>, Dictionary<Entidades.IActuacion, List<int>>, string>(informesAutomaticos, actuacionesCreadas, errorAdjuntos);
            }
            catch (Exception exc)
            {
                Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");

                // The original exception is logged in full and replaced by a generic message, so
                // callers do not receive its type or stack.
                throw new Exception("Error al generar las actuaciones");
            }
        }

        /// <summary>
        /// Obtener los informes automáticos para la actuación
        /// </summary>
        /// <param name="esRealizada">Si está marcada como realizada es true</param>
        public List<InformeAutomatico> ObtenerInformesAutomaticos(string instancia, int numEmpresa, Entidades.IActuacion actuacion, bool esRealizada, bool esNueva = true)
        {
            List<InformeAutomatico> informesAutomaticos = new List<InformeAutomatico>();
            // Each automatic output fires either at creation or at completion, never both: the "en
            // altas" flag of 1 means at creation, 0 means at completion.
            if (actuacion.condcto == 1 && !String.IsNullOrEmpty(actuacion.plantilladcto) && ((esNueva && actuacion.dctoenaltas == 1) || (esRealizada && actuacion.dctoenaltas == 0)))
            {
                informesAutomaticos.Add(new InformeAutomatico(actuacion, InformeAutomatico.TipoInforme.GenerarWord, InformeAutomatico.TipoDestinatario.Todos, actuacion.plantilladcto));
            }
            if (actuacion.InfConEmailCli == 1 && (actuacion.InfIdPlantillaEmailCli ?? 0) > 0 //Enviar mail a cliente
                && ((esNueva && actuacion.InfEmailCorreoenaltas == 1) || (esRealizada && actuacion.InfEmailCorreoenaltas == 0)))
            {
                informesAutomaticos.Add(new InformeAutomatico(actuacion, InformeAutomatico.TipoInforme.EnviarEmailConPlantillaWord, InformeAutomatico.TipoDestinatario.Cliente, actuacion.InfIdPlantillaEmailCli.ToString()));
            }
            if (actuacion.conemail == 1 && !String.IsNullOrEmpty(actuacion.plantillaemail)
                    && ((esNueva && actuacion.emailenaltas == 1) || (esRealizada && actuacion.emailenaltas == 0)))
            {
                informesAutomaticos.Add(new InformeAutomatico(actuacion, InformeAutomatico.TipoInforme.EnviarEmailConPlantillaWord, InformeAutomatico.TipoDestinatario.Cliente, actuacion.plantillaemail));
            }

            // Email al usuario: al crearla si no se envía al realizarla, o al realizarla si se envía al realizarla
            if (actuacion.infEmailUsu == 1 && ((esNueva && actuacion.infEmailUsuRealizarActu == 0) || (esRealizada && actuacion.infEmailUsuRealizarActu == 1)))
            {
                // Assumes a user email template id is set whenever infEmailUsu is 1; a null value
                // throws here.
                informesAutomaticos.Add(new InformeAutomatico(actuacion, InformeAutomatico.TipoInforme.EnviarEmailConPlantillaWord, InformeAutomatico.TipoDestinatario.Usuario, Convert.ToString(actuacion.InfIdPlantillaEmailUsu.Value)));
            }

            if (actuacion.concodopeemail == 1 && ((esNueva && actuacion.codopeemailenaltas == 1) || (esRealizada && actuacion.codopeemailenaltas == 0)))
            {
                informesAutomaticos.Add(new InformeAutomatico(actuacion, InformeAutomatico.TipoInforme.Notificacion, InformeAutomatico.TipoDestinatario.Usuario));
            }

            if (actuacion.concodopeemailword == 1 && !String.IsNullOrEmpty(actuacion.plantillaemailusu)
                        && ((esNueva && actuacion.emailwordenaltas == 1) || (esRealizada && actuacion.emailwordenaltas == 0)))
            {
                informesAutomaticos.Add(new InformeAutomatico(actuacion, InformeAutomatico.TipoInforme.EnviarEmailConPlantillaWord, InformeAutomatico.TipoDestinatario.Usuario, actuacion.plantillaemailusu));
            }

            return informesAutomaticos;
        }

        private void ObtenerRecordatorios(string instancia, int numEmpresa, Entidades.IActuacion actuacion, Entidades.actuaci predefinida, bool esExpediente)
        {
            actuacion.Recordatorios = Factorias.Servicios.ServicioRecordatorios.BuscarListaRecordatoriosDeActuacion(instancia, numEmpresa, predefinida.codigo, Entidades.OrigenRecordatorio.Predefinida);

            actuacion.UsuariosRecordatorios = new List<Entidades.segtrab>();
            foreach (Entidades.actuoperadores aop in Factorias.Servicios.ServicioRecordatorios.obtenerRecordatorioUsuarioActuaci(instancia, numEmpresa, predefinida.codigo))
            {
                if (!aop.CodSubUsu.HasValue) continue;
                actuacion.UsuariosRecordatorios.Add(Factorias.Servicios.ServicioRecordatorios.crearRecordatorio((int)aop.codoperador, (int)aop.itipo, 0, esExpediente ? 0 : (int?)null, 0, actuacion.dfechaact));
            }
        }

        /// <summary>
        /// Cargar la actuación predefinida y la actuaciones enlazadas pasada como parámetro
        /// </summary>
        /// <param name="instancia">Instancia</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="configuracion">Configuración</param>
        /// <param name="esExpediente">Si es true es actuación de expediente, si es false es de cliente</param>
        /// <param name="codigoActuPredef">Código de la actuación predefinida</param>
        /// <param name="codigo">Número del cliente o expediente</param>
        /// <param name="iyear">Si es actuación de expediente es el año del expediente</param>
        /// <param name="fechaActuacion">Fecha de la actuación</param>
        /// <param name="actEnlazadas">Cargar la lista de actuaciones enlazadas</param>
        /// <param name="icodopor">Código del usuario de cliente, si es actuación de cliente</param>
        public void CargarActuacionesEnlazadas(string instancia, int numEmpresa, Entidades.config configuracion, bool esExpediente, int codigoActuPredef, int codigo, int iyear, DateTime fechaActuacion, List<Entidades.IActuacion> actEnlazadas, int? icodopor = null)
        {
            // Scales the profit ratio to a percentage.
            int porcentaje = 100;
            Entidades.actuaci predefinida = Factorias.Servicios.ServicioHistorial.buscarActuacionPredefinida(instancia, numEmpresa, codigoActuPredef);
            // An unknown template code ends the chain quietly, adding nothing.
            if (predefinida == null) return;
            Entidades.IActuacion actuacion = null;
            if (esExpediente) actuacion = new Entidades.segexp(); else actuacion = new Entidades.segcli();
            AsignarValoresPredefinida(actuacion, predefinida, fechaActuacion, true);
            if (esExpediente)
            {
                Entidades.segexp actuacionExp = (Entidades.segexp)actuacion;
                actuacionExp.inumexp = codigo;
                actuacionExp.iyear = iyear;
                RealizarOperacionesActuCalculadas(instancia, numEmpresa, configuracion, actuacionExp, actuacionExp.subusu, false);
            }
            else
            {
                Entidades.segcli actuacionCli = (Entidades.segcli)actuacion;
                actuacionCli.icodopor = icodopor;
                actuacionCli.icodcli = codigo;
                RealizarOperacionesActuCalculadas(instancia, numEmpresa, configuracion, actuacionCli, actuacionCli.subusu, false);
            }
            /// Estos campos al tener el valor en la BD
            /// a null obtiene un error en el cálculo porque se está
            /// haciendo con el valor null y no sabe hacer el cálculo
            actuacion.preciocoste = actuacion.preciocoste ?? 0;
            // Null prices are set to zero on the activity itself, so they are stored as zero
            // rather than null.
            actuacion.precio = actuacion.precio ?? 0;

            // Calculo del precio
            decimal precioTotal = actuacion.precio ?? 0;

            decimal costePorCampos = 0;
            costePorCampos = costePorCampos + (actuacion.preciocoste ?? 0);
            costePorCampos = costePorCampos + (actuacion.fcostemateriales ?? 0);
            costePorCampos = costePorCampos + (actuacion.fcosteamortizacion ?? 0);
            costePorCampos = costePorCampos + (actuacion.fcosteterceros ?? 0);
            costePorCampos = costePorCampos + (actuacion.fcosteotros ?? 0);
            costePorCampos = costePorCampos + (actuacion.fcampolibre6 ?? 0);
            costePorCampos = costePorCampos + (actuacion.fcampolibre7 ?? 0);
            costePorCampos = costePorCampos + (actuacion.fcampolibre8 ?? 0);
            costePorCampos = costePorCampos + (actuacion.fcampolibre9 ?? 0);
            costePorCampos = costePorCampos + (actuacion.fcampolibre10 ?? 0);

            // Total cost is the sum of all cost fields with nulls counted as zero; profit is price
            // minus that total.
            actuacion.fcostetotalcoste = costePorCampos;
            actuacion.fcostetotalbeneficio = precioTotal - costePorCampos;
            // Profit as a share of price; a zero price gives 0 instead of dividing by zero.
            // Example: price 200 and cost 150 give profit 50 and 25.
            actuacion.fcosteporbeneficio = (precioTotal == 0 ? 0 : (actuacion.fcostetotalbeneficio / precioTotal) * porcentaje);

            actEnlazadas.Add(actuacion);
            // Recursion follows the chain of templates only while each one links at creation; a
            // chain that points back to an earlier template never ends.
            if (predefinida.actuenlace != null && predefinida.conactuenlace == 1 && predefinida.actuenaltas == 1)
                CargarActuacionesEnlazadas(instancia, numEmpresa, configuracion, esExpediente, predefinida.actuenlace.Value, codigo, iyear, fechaActuacion.AddDays(predefinida.diasfechaact), actEnlazadas, icodopor);
        }

        /// <summary>
        /// Guardar las actuaciones que se han enlazado (desde actuaciones predefinidas)
        /// </summary>
        /// <param name="actuacionesCreadas">Las actuaciones que ya se han creado se le pasan por aquí y sobre este mismo diccionario guardamos las creadas</param>
        /// <param name="instancia">Instancia</param>
        /// <param name="numEmpresa">Número de empresa</param>
        public List<InformeAutomatico> GuardarActuacionesEnlazadas(ref List<int> actuacionesCreadas, ref String errorAdjuntos, string instancia, int numEmpresa, List<Entidades.IActuacion> actuacionesEnlazadas, DateTime dfechaact, DateTime? horaInicio = null, int? codsubusu = null)
        {
            List<InformeAutomatico> informesAutomaticos = new List<InformeAutomatico>();
            List<Entidades.Adjuntos.AdjuntosGeneral> lAdjuntos = new List<Entidades.Adjuntos.AdjuntosGeneral>();
            // Reads the "inumordenseg" counter once for the whole batch; each linked activity that
            // carries a sequence number takes the current value and advances it, and the counter
            // is written back only after the loop, so an exception part way leaves the stored
            // counter unchanged while earlier records already hold numbers.
            var inumordenseg = Factorias.Servicios.ServicioConfigContadores.ObtenerContadorConfigContadores(instancia, numEmpresa, "inumordenseg");

            foreach (Entidades.IActuacion act in actuacionesEnlazadas)
            {
                // The linked activity was dated during loading relative to the base date passed to
                // CargarActuacionesEnlazadas; this offset is measured from today and reapplied to
                // dfechaact. Example: loaded for today plus 3 days, with dfechaact 10 March, it
                // becomes 13 March.
                int diffDate = (act.dfechaact - DateTime.Today).Days;
                act.dfechaact = dfechaact.AddDays(diffDate).Date; //Modificar fecha de la actuación

                if (horaInicio.HasValue)
                {
                    act.horainiact = horaInicio;
                    // The end time is the start plus tiempo taken as seconds; a start of 09:00
                    // with tiempo 1800 ends at 09:30.
                    act.horafinact = act.horainiact.Value.AddSeconds(act.tiempo);
                }

                // The creating user is only a fallback, used when the template left no positive
                // user on the activity.
                if (act.subusu <= 0 && codsubusu.HasValue) act.subusu = codsubusu.Value;

                //que recalcule el contador
                if (act.inumordenseg != null)
                {
                    act.inumordenseg = inumordenseg;
                    inumordenseg++;
                }

                //creamos el registro
                if (act.GetType() == typeof(Entidades.segexp)) crearActuacionExpediente(instancia, numEmpresa, (Entidades.segexp)act);
                else crearActuacionCliente(instancia, numEmpresa, (Entidades.segcli)act);

                //creamos link
                if (act.icodigoactupredef != null)
                {
                    Entidades.actuaci predefinida = buscarActuacionPredefinida(instancia, numEmpresa, act.icodigoactupredef.Value);
                    if (predefinida != null)
                    {
                        // The link is created only when the activity asks for it at creation,
                        // unlike the main activity, whose link is created whenever the template
                        // has one.
                        if (act.conlink == 1 && act.conlinkaltas == 1)
                            Factorias.Servicios.ServicioAdjuntos.CrearLink(instancia, numEmpresa, act, predefinida.link, predefinida.titulolink, predefinida.tipodocumentolink);
                        // Only documents marked for creation are produced here; the other
                        // automatic outputs of linked activities are not listed.
                        if (predefinida.condcto == 1 && predefinida.dctoenaltas == 1 && !String.IsNullOrEmpty(predefinida.plantilladcto))
                            informesAutomaticos.Add(new InformeAutomatico(act, InformeAutomatico.TipoInforme.GenerarWord, InformeAutomatico.TipoDestinatario.Todos, predefinida.plantilladcto));
                        lAdjuntos = Factorias.Servicios.ServicioAdjuntos.ObtenerListaAdjuntosActuPredef(instancia, numEmpresa, act.icodigoactupredef.Value, AdjuntosGeneral.TipoEntidad.ActuacionesPredefinidas);
                        if (!CopiarAdjuntosPredef(instancia, numEmpresa, lAdjuntos, act, act.GetType() == typeof(Entidades.segexp)))
                            errorAdjuntos = errorAdjuntos + " - " + act.sactuacion + System.Environment.NewLine;
                    }
                }

                //añadimos id a la lista de ids creados
                actuacionesCreadas.Add(act.id);
            }

            // Saves the counter as the next free number after the batch; if no activity used a
            // number, the value read is written back unchanged.
            Factorias.Servicios.ServicioConfigContadores.ActualizarContadorConfigContadores(instancia, numEmpresa, "inumordenseg", inumordenseg);

            return informesAutomaticos;
        }

        /// <summary>
        /// Cálculos automáticos de la actuación antes de guardarla. Con "Coste/Hora del Trabajador" el coste es el coste/hora
        /// (el del tipo de coste del trabajador indicado o, sin él, el del usuario o el de la configuración) por el tiempo.
        /// Con calcularTotales se calculan además el coste total, el beneficio y el porcentaje de beneficio.
        /// </summary>
        /// <param name="usuario">Usuario de la actuación</param>
        /// <param name="calcularTotales">Si es true se calculan los totales de coste y beneficio</param>
        /// <param name="idTipoCoste">Tipo de coste/hora del trabajador, -1 si no hay</param>
        public void RealizarOperacionesActuCalculadas(string instancia, int numEmpresa, Entidades.config configuracion, Entidades.IActuacion actuacion, int usuario, bool calcularTotales, int idTipoCoste = -1)
        {
            if (actuacion.aplicarcoste == COSTE_HORA_TRABAJADOR || actuacion.aplicarcoste == ACTO_COSTEHORA)
            {
                decimal costeHora;
                if (idTipoCoste > 0)
                {
                    costeHora = Factorias.Servicios.ServicioClientes.ObtenerCosteTrabajador(instancia, numEmpresa, idTipoCoste);
                    actuacion.idCosteTrabajador = idTipoCoste;
                }
                else
                {
                    Entidades.subusu usu = Factorias.Servicios.ServicioUsuarios.obtenerUsuario(instancia, numEmpresa, usuario);
                    costeHora = usu?.costehora ?? configuracion.costehora ?? 0;
                }
                // tiempo está en segundos: 1 h 30 min a 20 la hora da 30.
                actuacion.preciocoste = Decimal.Round(costeHora * actuacion.tiempo / 3600, 2);
            }

            if (calcularTotales)
            {
                decimal precio = actuacion.precio ?? 0;
                decimal coste = (actuacion.preciocoste ?? 0) + (actuacion.fcostemateriales ?? 0) + (actuacion.fcosteamortizacion ?? 0)
                    + (actuacion.fcosteterceros ?? 0) + (actuacion.fcosteotros ?? 0) + (actuacion.fcampolibre6 ?? 0) + (actuacion.fcampolibre7 ?? 0)
                    + (actuacion.fcampolibre8 ?? 0) + (actuacion.fcampolibre9 ?? 0) + (actuacion.fcampolibre10 ?? 0);
                actuacion.fcostetotalcoste = coste;
                actuacion.fcostetotalbeneficio = precio - coste;
                actuacion.fcosteporbeneficio = precio == 0 ? 0 : (actuacion.fcostetotalbeneficio / precio) * 100;
            }
        }
    }
}
