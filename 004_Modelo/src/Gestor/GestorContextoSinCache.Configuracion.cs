/*
 * Handles per-user and per-manager-type settings stored as rows of table, dato, llave and valor
 * through the service layer. It also seeds default opportunity tabs and filter buttons, works out
 * date ranges for periodic queries and decides which client-card modules are shown. Settings reads
 * and writes share a dato key built as "IdTipoGestor|codusu", and salvarConfiguracion updates a
 * row when it exists and creates one otherwise. The static comprobar method runs the table,
 * general version, data and own-version checks in that order and stops at the first failure. It
 * records each instance/manager pair that passes in a static set, so later calls return at once.
 */
#region Using

using Google.Apis.Calendar.v3.Data;
using Modelo;
using Modelo.Conversores;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Security;
using System.Windows;
#endregion


namespace Modelo.Gestor
{
    public partial class GestorContextoSinCache
    {
        /// <summary>
        /// Builds one saved query for the given opportunity tab and stores it with its filters.
        /// Every tab shares the defaults set first: descending order on the client-name column and
        /// order 0. The switch then sets the name, the date column, the period and the estado
        /// filter, plus an etapa filter for the last three tabs. The id returned by crearConsulta
        /// is needed before the columns, the user link and the filters can be saved, so the order
        /// of the calls in the try block matters.
        /// </summary>
        private void CrearConsultasOportunidad(pestanhasOpor pestanha)
        {
            Modelo.Entidades.consulta miConsulta = new Modelo.Entidades.consulta();
            Modelo.Entidades.filtrosalvado filtroEstado = new Modelo.Entidades.filtrosalvado();
            Modelo.Entidades.filtrosalvado filtroEtapa = new Modelo.Entidades.filtrosalvado();

            // The query row itself carries user 0, while the user link created further down uses
            // this instance's Codusu.
            miConsulta.Codusu = 0;
            miConsulta.tipoconsulta = (int)Modelo.Entidades.consulta.ETipoConsulta.Pestaña_Opor;
            miConsulta.fechaconsulta = DateTime.Now;
            miConsulta.tipoOrden = (int)System.Data.SqlClient.SortOrder.Descending;
            miConsulta.idgrupo = 4;//vendedor
            miConsulta.columnaOrden = "snombrecli";
            // The type id is the Oportunidades enum value plus one, cast to int.
            miConsulta.idtipogestor = (int)ModulosControl.Oportunidades + 1;
            miConsulta.orden = 0;     


            switch (pestanha)
            {
                case pestanhasOpor.oportunidadesAbiertas:
                    miConsulta.nombre = "Oportunidades Abiertas";
                    miConsulta.campoFecha = "dfecha";
                    miConsulta.periodo = (int)Modelo.Entidades.consulta.TipoPeriodo.EsteAño;
                    filtroEstado.nombrefiltro = "estado";
                    filtroEstado.datos = "estado like '%abierta%'";
                    break;

                // This tab is the only one with no period, so the query keeps a null periodo and
                // filters on the follow-up date field alone.
                case pestanhasOpor.cierresDia:
                    miConsulta.nombre = "Cierres día";
                    miConsulta.campoFecha = "fechaseguimiento";
                    miConsulta.periodo = null;
                    filtroEstado.nombrefiltro = "estado";
                    filtroEstado.datos = "estado like '%abierta%'";
                    break;

                case pestanhasOpor.presupuestosAbiertos:
                    miConsulta.nombre = "Presupuestos abiertos";
                    miConsulta.campoFecha = "fechapresupuesto";
                    miConsulta.periodo = (int)Modelo.Entidades.consulta.TipoPeriodo.EsteAño;
                    filtroEstado.nombrefiltro = "estado";
                    filtroEstado.datos = "estado like '%abierta%'";
                    filtroEtapa.nombrefiltro = "etapa";
                    filtroEtapa.datos = "etapa like '%presupuesto%'";
                    break;

                case pestanhasOpor.ventas:
                    miConsulta.nombre = "Ventas";
                    miConsulta.campoFecha = "fechacierre";
                    miConsulta.periodo = (int)Modelo.Entidades.consulta.TipoPeriodo.EsteMes;
                    filtroEstado.nombrefiltro = "estado";
                    filtroEstado.datos = "estado like '%cerrada%'";
                    filtroEtapa.nombrefiltro = "etapa";
                    filtroEtapa.datos = "etapa like '%ganada%'";
                    break;

                case pestanhasOpor.oportunidadesPerdidas:
                    miConsulta.nombre = "Oportunidades perdidas";
                    miConsulta.campoFecha = "fechacierre";
                    miConsulta.periodo = (int)Modelo.Entidades.consulta.TipoPeriodo.EsteMes;
                    filtroEstado.nombrefiltro = "estado";
                    filtroEstado.datos = "estado like '%cerrada%'";
                    filtroEtapa.nombrefiltro = "etapa";
                    filtroEtapa.datos = "etapa like '%perdida%'";
                    break;
            }

            // Any failure is logged with its message and stack trace, then replaced by a new
            // exception that carries only a fixed message and no inner exception.
            try
            {
                miConsulta.idconsulta = Modelo.Factorias.Servicios.ServicioGestorConsultas.crearConsulta(instancia, miConsulta);

                ConfigurarColumnasPorDefecto(miConsulta.idconsulta, Codusu, (int)miConsulta.idgrupo, true);
                Modelo.Factorias.Servicios.ServicioGestorConsultas.crearConsultaUsuario(instancia, miConsulta.idconsulta,
                miConsulta.guidConsulta, Codusu, miConsulta.orden);
                filtroEstado.idconsulta = miConsulta.idconsulta;
                Modelo.Factorias.Servicios.ServicioGestorConsultas.crearSalva(instancia, filtroEstado);

                // Only the budget, sales and lost tabs fill in filtroEtapa, so the first two tabs
                // save a single filter row.
                if (!string.IsNullOrEmpty(filtroEtapa.nombrefiltro))
                {
                    filtroEtapa.idconsulta = miConsulta.idconsulta;
                    Modelo.Factorias.Servicios.ServicioGestorConsultas.crearSalva(instancia, filtroEtapa);
                }               
            }
            catch (Exception ex)
            {
                Modelo.Logs.LogManager.RecordError("Error al crear pestaña MN de oportunidades: " + ex.Message + " Trace: " +  ex.StackTrace);
                throw new Exception("Error al crear pestaña MN de oportunidades");
            }
        }


        #region Sugerencias
        /// <summary>
        /// Passes this manager's IdTipoGestor to the query service and returns its list of
        /// suggestion queries unchanged.
        /// </summary>
        public List<Entidades.consulta> BuscarConsultasSugerencia()
        {
            return Factorias.Servicios.ServicioGestorConsultas.ObtenerConsultasSugerencia(instancia, IdTipoGestor);
        }


        #endregion

        #region Auxiliares
        /// <summary>
        /// Metodo para calclular fechas en las consultas periodicas, y que no se de el caso de mostrar mal 
        /// la informacion sobre las fechas de las consultas
        /// </summary> 
        public static void ObtenerFechasPeriodicidad(Entidades.consulta.TipoPeriodo periodo, DateTime desdeDefecto, DateTime hastaDefecto, out DateTime fechaDesde, out DateTime fechaHasta)
        {
            // Each named period yields an inclusive pair of dates with the time at midnight. Any
            // period not listed here falls back to the caller's default dates.
            switch (periodo)
            {
                case Modelo.Entidades.consulta.TipoPeriodo.Hoy:
                    fechaDesde = DateTime.Today;
                    fechaHasta = DateTime.Today;                    
                    break;

                case Modelo.Entidades.consulta.TipoPeriodo.Ayer:                    
                    fechaDesde = DateTime.Today.AddDays(-1);
                    fechaHasta = DateTime.Today.AddDays(-1);
                    break;

                case Modelo.Entidades.consulta.TipoPeriodo.Mañana:
                    fechaDesde = DateTime.Today.AddDays(1);
                    fechaHasta = DateTime.Today.AddDays(1);
                    break;

                // Monday plus 4 gives Monday to Friday. The EstaSemana case below adds 6 to reach
                // Sunday.
                case Modelo.Entidades.consulta.TipoPeriodo.SemanaLaboral:
                    fechaDesde = ObtenerLunesSemana();
                    fechaHasta = fechaDesde.AddDays(4);
                    break;

                case Modelo.Entidades.consulta.TipoPeriodo.EstaSemana:
                    fechaDesde = ObtenerLunesSemana();                    
                    fechaHasta = fechaDesde.AddDays(6);
                    break;

                // The "last N days" cases include today, so they step back N-1 days. For example,
                // Ultimos7Dias on the 10th gives the 4th through the 10th.
                case Modelo.Entidades.consulta.TipoPeriodo.Ultimos7Dias:
                    fechaDesde = DateTime.Today.AddDays(-6);
                    fechaHasta = DateTime.Today;
                    break;

                case Modelo.Entidades.consulta.TipoPeriodo.Proximos7Dias:
                    fechaDesde = DateTime.Today;
                    fechaHasta = DateTime.Today.AddDays(6);
                    break;

                case Modelo.Entidades.consulta.TipoPeriodo.Ultimos15Dias:
                    fechaDesde = DateTime.Today.AddDays(-14);
                    fechaHasta = DateTime.Today;
                    break;

                case Modelo.Entidades.consulta.TipoPeriodo.Proximos15Dias:
                    fechaDesde = DateTime.Today;
                    fechaHasta = DateTime.Today.AddDays(14);
                    break;

                // Sets the first of the month, moves one month forward and steps back one day to
                // get the last day. For example, any day in February 2024 gives 1 Feb to 29 Feb.
                case Modelo.Entidades.consulta.TipoPeriodo.EsteMes:
                    fechaDesde = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                    fechaHasta = fechaDesde.AddMonths(1).AddDays(-1);
                    break;

                // Steps back one month from the first of the current month, then adds the month's
                // length minus one. For example, 15 Mar 2023 gives 1 Feb, DaysInMonth is 28,
                // adding 27 gives 28 Feb.
                case Modelo.Entidades.consulta.TipoPeriodo.MesAnterior:
                    fechaDesde = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                    fechaDesde = fechaDesde.AddMonths(-1);
                    fechaHasta = fechaDesde.AddDays(DateTime.DaysInMonth(fechaDesde.Year, fechaDesde.Month) - 1);
                    break;

                case Modelo.Entidades.consulta.TipoPeriodo.ProximoMes:
                    fechaDesde = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
                    fechaDesde = fechaDesde.AddMonths(1);
                    fechaHasta = fechaDesde.AddDays(DateTime.DaysInMonth(fechaDesde.Year, fechaDesde.Month) - 1);
                    break;

                case Modelo.Entidades.consulta.TipoPeriodo.Ultimos30Dias:
                    fechaDesde = DateTime.Today.AddDays(-29);
                    fechaHasta = DateTime.Today;
                    break;

                case Modelo.Entidades.consulta.TipoPeriodo.Proximos30Dias:
                    fechaDesde = DateTime.Today;
                    fechaHasta = DateTime.Today.AddDays(29);
                    break;

                // Runs from 1 January to the day before next 1 January, which is 31 December.
                case Modelo.Entidades.consulta.TipoPeriodo.EsteAño:
                    fechaDesde = new DateTime(DateTime.Today.Year, 1, 1);
                    fechaHasta = fechaDesde.AddYears(1).AddDays(-1);
                    break;

                default:
                    fechaDesde = desdeDefecto;
                    fechaHasta = hastaDefecto;
                    break;
            }
        }

        /// <summary>
        /// Returns the Monday that starts the current week, treating Sunday as the week's last day.
        /// DayOfWeek counts Sunday as 0, so Sunday gives dias = 1, which is reset to -6 to reach
        /// the previous Monday. Monday gives 0, and Saturday (6) gives -5.
        /// </summary>
        private static DateTime ObtenerLunesSemana()
        {
            int dias = -1 * ((int)DateTime.Today.DayOfWeek - 1);

            if (dias > 0)
                dias = -6;

            return DateTime.Today.AddDays(dias);
        }

        #region
        /// <summary>
        /// Reads one general setting for a user under the "IdTipoGestor|codusu" key. For example,
        /// type 3 and user 12 look up dato "3|12". Returns null when no row exists.
        /// </summary>
        public string obtenerConfiguracion(int codusu, string llave)
        {
            string dato = IdTipoGestor.ToString() + "|" + codusu.ToString();
            Modelo.Entidades.gestorvalores valor = servicio.buscarValor(instancia, CONFIGURACION_GENERAL, dato, llave);            
            return valor != null ? valor.valor : null;
        }

        /// <summary>
        /// Reads a setting from any table by an explicit dato and llave, with the same
        /// null-when-missing result.
        /// </summary>
        public string obtenerConfiguracion(string tabla, string dato, string llave)
        {
            Modelo.Entidades.gestorvalores valor = servicio.buscarValor(instancia, tabla, dato, llave);            
            return valor != null ? valor.valor : null;
        }

        /// <summary>
        /// Searches a list that was loaded beforehand instead of calling the service. It ignores
        /// entries whose llave is null, matches llave case-insensitively with the invariant culture
        /// and returns the first match's value. It returns null for a null list or when nothing
        /// matches.
        /// </summary>
        public string obtenerConfiguracion(List<Entidades.gestorvalores> valores, string llave)
        {
            if (valores == null)
                return null;

            Modelo.Entidades.gestorvalores valor = valores.FirstOrDefault(x => x.llave != null && x.llave.Equals(llave, StringComparison.InvariantCultureIgnoreCase));            

            return valor != null ? valor.valor : null;
        }

        public List<Modelo.Entidades.gestorvalores> obtenerConfiguraciones(int codusu)
        {
            // This looks the settings up by the same "<IdTipoGestor>|<codusu>" key used by the
            // single-value read and by the save.
            return servicio.obtenerValores(instancia, CONFIGURACION_GENERAL, IdTipoGestor.ToString() + "|" + codusu.ToString());
        }

        /// <summary>
        /// Saves a general setting, using the same key format as the single-value read above.
        /// </summary>
        public void salvarConfiguracion(int codusu, string llave, string valor)
        {
            salvarConfiguracion(CONFIGURACION_GENERAL, codusu, llave, valor);
        }

        public void salvarConfiguracion(string tabla, int codusu, string llave, string valor)
        {
            string dato = IdTipoGestor.ToString() + "|" + codusu.ToString();
            salvarConfiguracion(tabla, dato, llave, valor);
        }

        /// <summary>
        /// Upserts a setting: an existing row for tabla, dato and llave gets its value replaced,
        /// and otherwise a new row is created with all four fields.
        /// </summary>
        public void salvarConfiguracion(string tabla, string dato, string llave, string valor)
        {
            Modelo.Entidades.gestorvalores configuracion = servicio.buscarValor(instancia, tabla, dato, llave);

            if (configuracion != null) {
                configuracion.valor = valor;
                servicio.actualizarValor(instancia, configuracion);
            }
            else
            {
                configuracion = new Modelo.Entidades.gestorvalores();
                configuracion.tabla = tabla;
                configuracion.dato = dato;
                configuracion.llave = llave;
                configuracion.valor = valor;
                servicio.crearValor(instancia, configuracion);
            }
        }

        /// <summary>
        /// The presence of any "inicializado" row for the user and manager type counts as
        /// initialised; the stored value is not read.
        /// </summary>
        public bool usuarioInicializado(int codusu, int idtipogestor)
        {
            Modelo.Entidades.gestorvalores valor =
                this.servicio.buscarValor(instancia, "inicializado", codusu.ToString(), idtipogestor.ToString());

            return valor != null;
        }

        /// <summary>
        /// Writes the marker row that usuarioInicializado looks for, with dato set to the user
        /// code, llave set to the manager type and valor "1". It creates the row without first
        /// looking for an existing one.
        /// </summary>
        public void inicializaUsuario(int codusu, int idtipogestor)
        {
            Modelo.Entidades.gestorvalores valor = new Modelo.Entidades.gestorvalores();
            valor.tabla = "inicializado";
            valor.dato = codusu.ToString();
            valor.llave = idtipogestor.ToString();
            valor.valor = "1";
            servicio.crearValor(instancia, valor);
        }
        #endregion

        /// <summary>
        /// True only when all three conditions hold: the group is the time-control group, the
        /// operator is not a supervisor and the company configuration enables showing one's own
        /// time control.
        /// </summary>
        public bool esControlHorarioPersonal(int numEmpresa, Modelo.Entidades.Operador operador, int? idGrupo)
        {
            var config = Factorias.Servicios.ServicioComun.obtenerConfiguracionEmpresa(instancia, numEmpresa);
            return idGrupo == IDGRUPO_CONTROL_HORARIO && !operador.EsSupervisor && config.bMostrarControlHorarioPropio;

        }
        /// <summary>
        /// Returns the user code whose personal data should be shown, or null for shared data. In
        /// the time-control group, a non-personal case returns null at once. Otherwise the
        /// operator's sub-user is asked from the service, using -1 as the operator code when
        /// Operador is null. A result of -1 falls back to the "DatosPersonales" setting for this
        /// manager type: "1" returns codusu, and anything else returns null. Any other service
        /// result is returned as it came.
        /// </summary>
        public int? configuracionPersonal(int idEmpresa, Modelo.Entidades.Operador Operador, int codusu, int? idGrupo = null)
        {
            if (idGrupo == IDGRUPO_CONTROL_HORARIO)
            {
                if (!esControlHorarioPersonal(this.numEmpresa, Operador, idGrupo))
                {
                    return null;
                }
            }

            int codOperador = Operador?.CodOpe ?? -1;
            int? codUsuAux = Factorias.Servicios.ServicioOperador.obtenerSubUsuarioOperador(instancia, codOperador, idEmpresa);

            if (codUsuAux == -1)
            {
                string dato = IdTipoGestor.ToString() + "|" + codusu.ToString();
                bool bConfiguracionPorOperador = this.obtenerConfiguracion("DatosPersonales", dato, IdTipoGestor.ToString()) == "1";

                if (bConfiguracionPorOperador)
                    codUsuAux = codusu;
                else
                    codUsuAux = null;
            }

            return codUsuAux;
        }
        #endregion


        /// <summary>
        /// Only the filter setup runs here; the idTipoGestor argument selects which general filter
        /// set is copied to the user.
        /// </summary>
        public void AsignarValoresConfig(int Codusu, int idTipoGestor)
        {
            ConfigurarFiltros(Codusu, idTipoGestor);
        }


        /// <summary>
        /// Copies each system-wide color entry (dato "-1") to the user when the user has no entry
        /// with the same llave. It does this by rewriting the fetched entry's dato to the user code
        /// before creating it.
        /// </summary>
        private void ConfigurarColores(int Codusu, int idTipoGestor)
        {
            List<Modelo.Entidades.gestorvalores> valoressi = servicio.obtenerValores(instancia, RANGO_COLORES, "-1"); //configuracion general

            List<Modelo.Entidades.gestorvalores> valoresuser = servicio.obtenerValores(instancia, RANGO_COLORES, Codusu.ToString()); //configuracion por operador

            foreach (Modelo.Entidades.gestorvalores t in valoressi)
            {
                bool existecolor = this.obtenerConfiguracion(valoresuser, t.llave) != null;

                if (existecolor)
                    continue;
                //Crea el color para el usuario sobre la configuracion del sistema                
                t.dato = Codusu.ToString();
                servicio.crearValor(instancia, t);
            }
        }

        /// <summary>
        /// Gives the user a personal copy of each general filter setting for this manager type that
        /// the user does not have yet. The llave must parse to a positive filter id. The valor is
        /// read as "verfiltro|orden", and a missing part stays 0; for example, "1|3" gives
        /// verfiltro 1 and orden 3. A filter button row is created first. Then the entry is stored
        /// under the personal table, so the next run finds it and skips it.
        /// </summary>
        private void ConfigurarFiltros(int Codusu, int idTipoGestor)
        {

            List<Modelo.Entidades.gestorvalores> valoressi = servicio.obtenerValores(instancia, FILTRO_CONFIG, idTipoGestor.ToString()); //configuracion general
            List<Modelo.Entidades.gestorvalores> valoresuser = servicio.obtenerValores(instancia, FILTRO_CONFIG_PERSONAL, Codusu.ToString()); //configuracion por operador

            foreach (Modelo.Entidades.gestorvalores filtro in valoressi)
            {
                // Errors are swallowed per entry, so a bad row, such as one with a null valor, is
                // skipped and the loop goes on.
                try
                {
                    if (this.obtenerConfiguracion(valoresuser, filtro.llave) != null)
                        continue;

                    int idfiltro = 0;
                    int.TryParse(filtro.llave, out idfiltro);
                    if (idfiltro <= 0)
                        continue;

                    int verfiltro = 0;
                    int orden = 0;
                    string[] valores = filtro.valor.Split('|');

                    if (valores.Length > 0)
                        int.TryParse(valores[0], out verfiltro);
                    if (valores.Length > 1)
                        int.TryParse(valores[1], out orden);

                    Modelo.Entidades.filtroconfig filtroconfig = new Modelo.Entidades.filtroconfig();
                    filtroconfig.idfiltro = idfiltro;
                    filtroconfig.verfiltro = verfiltro;
                    filtroconfig.orden = orden;
                    filtroconfig.Codusu = Codusu;
                    servicio.crearBotonConfig(instancia, filtroconfig);

                    filtro.tabla = FILTRO_CONFIG_PERSONAL;
                    filtro.dato = Codusu.ToString();
                    servicio.crearValor(instancia, filtro);
                }
                catch
                {
                }

            }

        }

        /// <summary>
        /// Returns the stored program version for this manager type, or 0 when there is no row or
        /// its value is not an integer.
        /// </summary>
        public int obtenerVersionActual() {
            Modelo.Entidades.gestorvalores valor = servicio.buscarValor(instancia, VERSION_PROGRAMA, IdTipoGestor.ToString());
            int version = 0;
            if (valor != null) int.TryParse(valor.valor, out version);
            return version;
        }

        /// <summary>
        /// Runs the update SQL first and records the version only afterwards, so an exception from
        /// the script leaves the old version in place. The version is replaced by deleting the row
        /// under its llave and creating a new one, and only when the version is positive.
        /// </summary>
        public void actualizarVersion(string consulta, int version) {
            servicio.modificarDatos(instancia, true, numEmpresa, consulta);
            if (version > 0)
            {
                servicio.borrarValorPorLlave(instancia, VERSION_PROGRAMA, IdTipoGestor.ToString());
                Modelo.Entidades.gestorvalores valor = new Modelo.Entidades.gestorvalores();
                valor.tabla = VERSION_PROGRAMA;
                valor.llave = IdTipoGestor.ToString();
                valor.valor = version.ToString();
                servicio.crearValor(instancia, valor);
            }
        }

        /// <summary>
        /// Reads the user's tab order through the general settings key, with 0 when it is unset or
        /// not an integer. SalvarTabOrder writes it back through the upsert.
        /// </summary>
        public int ObtenerTabOrder(int codUsu)
        {
            int orden = 0;
            string valor = obtenerConfiguracion(codUsu, TAB_ORDER);
            if (valor != null) int.TryParse(valor, out orden);
            return orden;
        }

        public void SalvarTabOrder(int codUsu, int order)
        {
            salvarConfiguracion(codUsu, TAB_ORDER, order.ToString());
        }

        /// <summary>
        /// Para mostrar controles en la ficha del cliente
        /// </summary>
        /// <returns></returns>
        public static bool obtenerVisibilidad(Entidades.config configuracion, ModulosControl modulo)
        {
            if (modulo.ToDescription() == "N/D")
                return false; //de momento nunca mostramos el control nd

            switch (modulo)
            {
                case ModulosControl.Historial:
                    return Configuracion.EtiquetasIni.mod6dat == "1"; //Habilita el historia de llamadas de una cuenta
                case ModulosControl.Oportunidades:
                    return configuracion.bvercontroloportunidad;
                case ModulosControl.Ventas:
                    return configuracion.bvercontrolventas;
                case ModulosControl.ControlExpedientes:
                    return configuracion.VerExpedientes;
                case ModulosControl.ControlPotenciales:
                    return Configuracion.EtiquetasIni.clipot == "1"; //clientes potenciales
                case ModulosControl.Cuentas:
                    return configuracion.vermodcuentas == 1;
                case ModulosControl.Obligaciones:
                    return configuracion.bverficobligaciones == 1;
                case ModulosControl.Vencimientos:
                    return configuracion.bverficvencimientos == 1;
                case ModulosControl.PrevisionCobros:
                    return Configuracion.EtiquetasIni.ver_factu == "1"; //facturacion
                case ModulosControl.PIAS:
                    return Configuracion.EtiquetasIni.mod6dat == "1" && configuracion.bVerPlanesTrabajo; //Planes individuales de accion
                case ModulosControl.CobrosPólizas:
                    return configuracion.bversegven == 1; //Pólizas de seguros
                case ModulosControl.Camas:
                    return configuracion.bvercamas; //Camas de residencias
                case ModulosControl.ControlesMedicos:
                    return configuracion.bverControlesMedicos; // Control de mediciones de pacientes
                case ModulosControl.Proyectos:
                    return Configuracion.ObtenerConfiguracion.WelleToCRM; // proyectos
                case ModulosControl.ControlServiciosArticulos:
                    return configuracion.bvercontrolserviciosarticulos; // control de consumos servicio por artículo
                case ModulosControl.ControlBonos_2:
                    return configuracion.VerSistemaBonos; //Bonos
                case ModulosControl.ControlCompras:
                    return configuracion.bvercontrolcompras; //Compras
                case ModulosControl.ControlCorreos:
                    return Configuracion.ObtenerConfiguracion.WelleToCRM; //Correos
                case ModulosControl.ControlPacientes:
                    return configuracion.bverpaciente == 1; //pacientes
                case ModulosControl.Compañias:
                    return configuracion.bvercompania == 1; // Compañías aseguradoras
                case ModulosControl.ControlAlumnos:
                    return configuracion.bveralumno == 1; // Alumnos en convenio
                case ModulosControl.ControlTrabajadores:
                    return configuracion.bvertrabajador == 1; // Trabajadores
                case ModulosControl.Terceros:    //Otros Números
                    return Configuracion.EtiquetasIni.ver_otros == "1"; //Se permite ver otros números (Terceros, laboral, citas, etc)
                case ModulosControl.ControlFinanciadores:
                    return configuracion.bVerFinancieras; // Financiadores
                case ModulosControl.Voluntarios:
                    return configuracion.bvervoluntarios == 1; // Voluntarios
                case ModulosControl.Tutores:
                    return configuracion.bvermascota == 1;  // Tutores
                case ModulosControl.Valoraciones:
                    return configuracion.moduloValoracionesServicio; // Valoraciones
                case ModulosControl.AtencionCliente:
                    return configuracion.bVerAtencionCliente; // Atención al cliente
                case ModulosControl.TimeReport:
                    return configuracion.bVerTimeReport;
                case ModulosControl.Comisiones:
                    return configuracion.bVerComisiones;
                case ModulosControl.Compras:
                    return configuracion.bVerModuloCompra;
            }

            return true;
        }

        /// <summary>
        /// Each of these five helpers builds a custom pull report of one fixed type from the given
        /// table and returns the report's resulting data table.
        /// </summary>
        public static DataTable obtenerReportePullCuota(string instancia, int numEmpresa, DataTable datos)
        {
            Auxiliar.ReportePersonalizado reportePull = Auxiliar.ReportePersonalizado.crearReportePull(instancia, numEmpresa, Auxiliar.TipoReportePersonalizado.CUOTA, datos);
            return reportePull.Datos;
        }

        public static DataTable obtenerReportePullFueraDeCuota(string instancia, int numEmpresa, DataTable datos)
        {
            Auxiliar.ReportePersonalizado reportePull = Auxiliar.ReportePersonalizado.crearReportePull(instancia, numEmpresa, Auxiliar.TipoReportePersonalizado.FUERA_CUOTA, datos);
            return reportePull.Datos;
        }

        public static DataTable obtenerReportePullMaterial(string instancia, int numEmpresa, DataTable datos)
        {
            Auxiliar.ReportePersonalizado reportePull = Auxiliar.ReportePersonalizado.crearReportePull(instancia, numEmpresa, Auxiliar.TipoReportePersonalizado.MATERIAL, datos);
            return reportePull.Datos;
        }

        public static DataTable obtenerReportePullMaterialElectrico(string instancia, int numEmpresa, DataTable datos)
        {
            Auxiliar.ReportePersonalizado reportePull = Auxiliar.ReportePersonalizado.crearReportePull(instancia, numEmpresa, Auxiliar.TipoReportePersonalizado.MATERIAL_ELECTRICO, datos);
            return reportePull.Datos;
        }

        public static DataTable obtenerReportePullDetalleMaterialElectrico(string instancia, int numEmpresa, DataTable datos)
        {
            Auxiliar.ReportePersonalizado reportePull = Auxiliar.ReportePersonalizado.crearReportePull(instancia, numEmpresa, Auxiliar.TipoReportePersonalizado.DETALLE_MATERIAL_ELECTRICO, datos);
            return reportePull.Datos;
        }

        /// <summary>
        /// Picks the settings table that holds the last update date: the dashboard origin uses its
        /// own table, the two manager origins share one, and every other origin uses the
        /// suggestions table.
        /// </summary>
        public static string obtenerClaveActualizacion(origenScript origen)
        {
            if (origen == origenScript.cuadroMandos)
                return CUADROS_DEFECTO;
            else if (origen == origenScript.gestorGeneral || origen == origenScript.gestor)
                return ULTIMA_ACTUALIZACION;
            else
                return ULTIMA_ACTUALIZACION_SUGERENCIAS;
        }

        /// <summary>
        /// General origins share llave "0", and the others use the manager type as text. For
        /// example, type 7 with origin gestor gives "7".
        /// </summary>
        public static string obtenerLlaveActualizacion(origenScript origen, int idTipoGestor)
        {
            return esGeneral(origen) ? "0" : idTipoGestor + "";
        }

        /// <summary>
        /// Maps each script origin to the folder its SQL files are read from; the manager origins
        /// fall to the default scripts folder.
        /// </summary>
        public static string obtenerCarpetaScripts(origenScript origen)
        {
            switch (origen)
            {
                case origenScript.sugerencias:
                    return dirSugGeneral;
                case origenScript.sugerenciasGeneral:
                    return dirSugGestor;
                case origenScript.cuadroMandos:
                    //pillar la version del programa, para dar flexibilidad a los scrips de actualización de la estructura
                    return Path.Combine(FOLDER_SCRIPTS_CUADRO_MANDOS, Configuracion.ObtenerConfiguracion.versionPrograma.ToString().ToLower());
                default:
                    return FOLDER_SCRIPTS;
            }
        }

        /// <summary>
        /// Builds the file search pattern from the manager id. For example, id 5 gives "5.0*.sql"
        /// for manager origins and "S5.*.sql" for suggestion origins. For the dashboard the pattern
        /// has no placeholder, so the result is "*.sql" whatever the id.
        /// </summary>
        public static string ObtenerPatronFicheros(origenScript origen, int idGestor)
        {
            string patron = "{0}.0*.sql";
            if (esSugerencias(origen))
                patron = "S{0}.*.sql";
            else if (origen == origenScript.cuadroMandos)
                patron = "*.sql";
            return string.Format(patron, idGestor);
        }

        public static bool esGeneral(origenScript origen)
        {
            return origen == origenScript.sugerenciasGeneral || origen == origenScript.gestorGeneral;
        }
        public static bool esSugerencias(origenScript origen)
        {
            return origen == origenScript.sugerenciasGeneral || origen == origenScript.sugerencias;
        }
        /// <summary>
        /// General indicator dates are kept under llave "0" and per-type ones under the type id,
        /// the same way ActualizarFechaUltimaActualizacionIndicadores writes them.
        /// </summary>
        public static DateTime ObtenerFechaUltimaActualizacionIndicadores(string instancia, int idTipoGestor, bool general)
        {
            string llave = general ? "0" : idTipoGestor.ToString();
            return ObtenerFechaUltimaActualizacion(instancia, idTipoGestor, ULTIMA_ACTUALIZACION_INDICADORES, llave);
        }

        public static DateTime obtenerFechaUltimaActualizacion(string instancia, int idTipoGestor, origenScript origen)
        {
            string tabla = obtenerClaveActualizacion(origen);
            string llave = obtenerLlaveActualizacion(origen, idTipoGestor);
            return ObtenerFechaUltimaActualizacion(instancia, idTipoGestor, tabla, llave);
        }

        /// <summary>
        /// Returns DateTime.MinValue when no row exists or its value does not parse, so a missing
        /// date reads as older than any real date. Parsing uses the current culture, matching the
        /// DateTime.Now.ToString() used when the date is written.
        /// </summary>
        private static DateTime ObtenerFechaUltimaActualizacion(string instancia, int IdTipoGestor, string tabla, string llave)
        {
            Modelo.Entidades.gestorvalores configuracion = Factorias.Servicios.ServicioGestorConsultas.buscarValor(instancia, tabla, llave);            
            DateTime fecha = DateTime.MinValue;
            if (configuracion != null) DateTime.TryParse(configuracion.valor, out fecha);           
            return fecha;
        }

        /// <summary>
        /// Replaces the indicator date by deleting the row under its llave, then creating a new one
        /// that holds the current local time as text.
        /// </summary>
        public static void ActualizarFechaUltimaActualizacionIndicadores(string instancia, int IdTipoGestor, bool general)
        {
            string llave = general ? "0" : IdTipoGestor.ToString();
            Factorias.Servicios.ServicioGestorConsultas.borrarValorPorLlave(instancia, ULTIMA_ACTUALIZACION_INDICADORES, llave);
            Entidades.gestorvalores valor = new Entidades.gestorvalores();
            valor.tabla = ULTIMA_ACTUALIZACION_INDICADORES;
            valor.llave = llave;
            valor.valor = DateTime.Now.ToString();
            Factorias.Servicios.ServicioGestorConsultas.crearValor(instancia, valor);
        }

        /// <summary>
        /// When a plan path is configured, scripts live in the "Correo" subfolder of the plan
        /// directory; otherwise they live in the folder of the entry executable.
        /// </summary>
        internal static string GetDirectorioRaizScripts()
        {
            return Configuracion.ObtenerConfiguracion.rutaPlanAppSettings != null ?
                Path.Combine(Modelo.Configuracion.ObtenerConfiguracion.DirectorioPlanJuridico(), "Correo") :
                 Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
        }

        /// <summary>
        /// Busca los scripts sql de un determinado TipoGestor que estén en la carpeta Sripts y los ejecuta,
        /// despues guarda en la base de datos la fecha de la última vez que fueron ejecutados.
        /// </summary>
        /// <param name="idGestor"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="instancia"></param>
        public static bool comprobar(string instancia, int numEmpresa, int idGestor)
        {
            // The cache key is the instance text followed by the manager id. Only fully successful
            // checks are added, so a failed check is tried again on the next call.
            if (comprobado.Contains(instancia + idGestor))
                return true;

            // Each step runs only if every earlier one passed: tables must exist before the
            // version scripts, and the manager type data before its own version scripts.
            bool comprobadoOk = false;
            comprobadoOk = VerificarTablas(instancia, numEmpresa, idGestor);
            if (comprobadoOk)
                comprobadoOk = VerificarVersionGeneral(instancia, numEmpresa, idGestor);
            if (comprobadoOk)
                comprobadoOk = VerificarDatos(instancia, numEmpresa, idGestor);
            if (comprobadoOk)
                comprobadoOk = VerificarVersionPropia(instancia, numEmpresa, idGestor, origenScript.gestor);

            if(comprobadoOk)
                comprobado.Add(instancia + idGestor);

            return comprobadoOk;
        }
        /// <summary>
        /// Si no existe la tabla de TipoGestor comprueba la existencia de tablas y columnas a través de tablas.sql
        /// </summary>
        /// <param name="idGestor"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="instancia"></param>
        public static bool VerificarTablas(string instancia, int numEmpresa, int IdTipoGestor)
        {                
            // Returns true at once when the main table already exists. Otherwise it reads
            // "tablas.sql" for the general manager origin and runs it. An empty script or any
            // exception, which is logged, returns false.
            try
            {                
                bool existeTablas = Factorias.Servicios.ServicioGestorConsultas.ExisteTabla(instancia, TABLA_PRINCIPAL);
                if (existeTablas)
                    return true;

                string datos_sql = obtenerDatosScript(instancia, "tablas.sql", false, IdTipoGestor, origenScript.gestorGeneral);
                if (datos_sql != "")
                    Factorias.Servicios.ServicioGestorConsultas.modificarDatos(instancia, true, numEmpresa, datos_sql);
                else
                    return false;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordError(ex.ToString());
                return false;
            }

            return true; 
        }

        public static bool VerificarDatos(string instancia, int numEmpresa, int idGestor)
        {
            // Returns true when the manager type row already exists. Otherwise it reads and runs
            // the script named after the id; for example, id 5 reads "5.sql". An empty script or a
            // logged exception returns false.
            try
            {
                bool existeDatos = Factorias.Servicios.ServicioGestorConsultas.buscarTipoGestor(instancia, idGestor) != null;
                if (existeDatos)
                    return true;

                string datos_sql = obtenerDatosScript(instancia, idGestor + ".sql", false, idGestor, origenScript.gestorGeneral);
                if (datos_sql != "")
                    Factorias.Servicios.ServicioGestorConsultas.modificarDatos(instancia, true, numEmpresa, datos_sql);
                else
                    return false;
            }
            catch (Exception ex)
            {
                Logs.LogManager.RecordError(ex.ToString());
                return false;
            }
            return true;
        }

    }
}
