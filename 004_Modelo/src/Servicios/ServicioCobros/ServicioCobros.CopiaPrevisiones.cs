using Google.Apis.Util;
using ICSharpCode.SharpZipLib.Zip;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using static Modelo.Entidades.expModalidadesCobro;
using Modelo.Entidades.Generic.UsuX;
using static Modelo.Factorias.Servicios;
using Modelo.Logs;
using Modelo.Servicios.ServicioContabilidad;
using Modelo.Tuplas;
using Newtonsoft.Json;
using PdfiumViewer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Objects.SqlClient;
using System.IO;
using System.Linq;
using System.Web;

namespace Modelo.Servicios.ServicioCobros
{
    public partial class ServicioCobros
    {
        #region Gestión Cobros

        /// <summary>
        /// Toggles the to-invoice mark and returns false with a message when the change is refused.
        /// Any exception is logged and rethrown as a generic exception without the original as
        /// inner exception.
        /// </summary>
        public bool MarcarFacturarCobro(string instancia, int numEmpresa, int id, out string mensaje)
        {
            try
            {
                mensaje = "";

                //Controlamos que no esté facturada la previsión
                prevcobros prevision = this.buscarPrevisionCobro(instancia, numEmpresa, id, true);

                // Refused only when the forecast already has an invoice number and is currently
                // marked. An invoiced forecast can still be marked when it has no mark, or its
                // mark is null or zero.
                if ((prevision.factura ?? 0) == 0 || prevision.facturar == null || prevision.facturar == 0) // solo desmarca facturar si no está facturada
                {
                    // A null mark counts as unmarked, so it becomes 1.
                    prevision.facturar = prevision.facturar == 1 ? (short?)0 : (short?)1;

                    Factorias.Servicios.ServicioCobros.actualizarPrevisionCobro(instancia, numEmpresa, prevision, null, null, Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario, false, false, true);

                    return true;
                }

                mensaje = "No se puede cambiar la marca de facturar porque la previsión está facturada.";

                return false;
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                // The caller only sees this message; the details are in the log.
                throw new Exception("Error al Marcar/Desmarcar facturar de la previsión de cobro");
            }
        }

        /// <summary>
        /// Copiar una previsión de cobro
        /// </summary>
        /// <param name="instancia">Instancia</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="prevision">Previsión a copiar</param>
        /// <param name="ano">Año de la nueva prevision</param>
        /// <returns>bool => si se ha copiado o no </returns>
        public bool CopiarPrevCobro(string instancia, int numEmpresa, prevcobros prevision, int ano)
        {
            bool res = true;

            try
            {
                // The clone gets a new header, and its dates are moved so the day and month stay
                // the same in year `ano`.
                prevcobros prevCobro = this.clonarCabeceraPrevision(prevision, true);
                // AddYears keeps the day and month and clamps invalid dates. For example,
                // 29/02/2024 copied to 2025 becomes 28/02/2025.
                prevCobro.fecha = prevision.fecha.AddYears(ano - prevision.fecha.Year);
                // When there is no deposit date, the new deposit date is the shifted forecast
                // date, not null.
                prevCobro.fechaingreso = prevision.fechaingreso == null ? prevCobro.fecha : prevision.fechaingreso.Value.AddYears(ano - prevision.fechaingreso.Value.Year);

                List<Entidades.lineprevcobros> LlplasComingreso = new List<Entidades.lineprevcobros>();
                List<Entidades.lineprevcobros> llplas = new List<Entidades.lineprevcobros>(); //Líneas de lineprevcobrosmaestroproducto
                llplas = this.obtenerListaLineasPrevisionCobro(instancia, numEmpresa, prevision.id);

                PrevcobrosExpalumnos vprevcobrosexpalumnos = Factorias.Servicios.ServicioPrevcobrosExpalumnos.buscarPrevcobrosexpalumnosidprevcobros(instancia, numEmpresa, prevision.id);

                foreach (Entidades.lineprevcobros ll in llplas)
                {
                    //obtenemos una llpla clonada
                    Entidades.lineprevcobros llpla = this.ClonarCabeceraLinePrevCobros(ll);
                    // Cloned lines take the new header date so the lines stay in the same period
                    // as the header.
                    llpla.fecha = prevCobro.fecha;
                    LlplasComingreso.Add(llpla);
                }

                // The header insert and the link to the student record must commit together, so
                // they share one scope.
                using (MNTransactionScope scope = TransactionUtils.Create(new TuplaBD(instancia, numEmpresa))) // los métodos internos ya abren una transacción pero los que hay antes y después no
                {
                    // The id is assigned here, and the link record below needs it.
                    prevCobro.id = this.crearPrevisionCobro(instancia, numEmpresa, prevCobro, LlplasComingreso, false, true);

                    if (vprevcobrosexpalumnos != null)
                    {
                        // This reuses the record read from the source forecast and points it at
                        // the new id before inserting it.
                        vprevcobrosexpalumnos.idprevcobros = prevCobro.id;
                        Factorias.Servicios.ServicioPrevcobrosExpalumnos.crearPrevcobrosexpalumnos(instancia, numEmpresa, vprevcobrosexpalumnos);
                    }

                    // TransactionUtils.Create may return null. In that case there is nothing to
                    // complete.
                    if (scope != null)
                        scope.Complete();
                }
            }
            catch (Exception e)
            {
                res = false;
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al Copiar la previsión");
            }

            return res;
        }

        /// <summary>
        /// Copiar una previsión de cobro por períodos
        /// </summary>
        /// <param name="instancia">Instancia</param>
        /// <param name="numEmpresa">Número de empresa</param>
        /// <param name="configuracion">Configuración</param>
        /// <param name="prevision">Previsión a copiar</param>
        /// <param name="fechaCobro">Fecha desde</param>
        /// <param name="fechaVencimiento">Fecha vencimiento</param>
        /// <param name="fechaHasta">Fecha hasta</param>
        /// <param name="periodicidad">Periodicidad</param>
        /// <param name="numMesesOtro">Número de meses si es periodicidad otros</param>
        /// <returns>Se ha copiado o no</returns>
        public bool CopiarPrevCobroPeriodo(string instancia, int numEmpresa, config configuracion, prevcobros prevision, PeriodicidadesCobros periodicidad, DateTime fechaCobro,
            DateTime fechaVencimiento, DateTime fechaHasta, Int32 numMesesOtro)
        {
            bool res = true;

            try
            {
                // Each tuple holds a deposit date and a due date. An empty list means no copies
                // are made, and the method still returns true.
                List<Tuple<DateTime, DateTime>> fechasCalculadas = calcularFechas(instancia, fechaCobro, fechaVencimiento, fechaHasta, periodicidad, numMesesOtro);

                List<lineprevcobros> llplas = new List<lineprevcobros>();
                llplas = this.obtenerListaLineasPrevisionCobro(instancia, numEmpresa, prevision.id);

                // One link record is read once and re-inserted for every generated period, with
                // its id changed each time.
                PrevcobrosExpalumnos vprevcobrosexpalumnos = Factorias.Servicios.ServicioPrevcobrosExpalumnos.buscarPrevcobrosexpalumnosidprevcobros(instancia, numEmpresa, prevision.id);

                foreach (Tuple<DateTime, DateTime> tupla in fechasCalculadas)
                {
                    List<lineprevcobros> LlplasComingreso = new List<lineprevcobros>();
                    prevcobros cabeceraCobro = this.clonarCabeceraPrevision(prevision, true);
                    // Item1 comes from the start date series and Item2 from the due date series.
                    cabeceraCobro.fechaingreso = tupla.Item1;
                    cabeceraCobro.fecha = tupla.Item2;

                    foreach (Entidades.lineprevcobros ll in llplas)
                    {
                        //obtenemos una llpla clonada
                        Entidades.lineprevcobros llpla = this.ClonarCabeceraLinePrevCobros(ll);
                        // Lines share the header date of their own period, not the date of the
                        // source.
                        llpla.fecha = cabeceraCobro.fecha;
                        LlplasComingreso.Add(llpla);
                    }

                    //Creamos la prevision
                    cabeceraCobro.id = this.crearPrevisionCobro(instancia, numEmpresa, cabeceraCobro, LlplasComingreso, false, true);

                    //Creamos las exenciones
                    if (vprevcobrosexpalumnos != null)
                    {
                        vprevcobrosexpalumnos.idprevcobros = cabeceraCobro.id;

                        Factorias.Servicios.ServicioPrevcobrosExpalumnos.crearPrevcobrosexpalumnos(instancia, numEmpresa, vprevcobrosexpalumnos);
                    }

                    //Aumentamos el númerocobro si  no ponemos número cobrado y hay número de cobro
                    if (cabeceraCobro.inumcobro != null && cabeceraCobro.inumcobro > 0 && !configuracion.basignarnumcobrado)
                    {
                        cabeceraCobro.inumcobro = cabeceraCobro.inumcobro + 1;
                    }
                }
            }
            catch (Exception e)
            {
                res = false;
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al copiar la previsión en período");
            }

            return res;
        }

        /// <summary>
        /// Builds the pairs (deposit date, due date) from fechaDesde up to fechaHasta, inclusive at
        /// both ends. Both dates move by the same step, so the gap between them stays the same.
        /// </summary>
        private List<Tuple<DateTime, DateTime>> calcularFechas(string instancia, DateTime fechaDesde, DateTime fechaVencimiento, DateTime fechaHasta, PeriodicidadesCobros periodicidad, Int32 numMesesOtro)
        {
            List<Tuple<DateTime, DateTime>> fechasResult = new List<Tuple<DateTime, DateTime>>();

            DateTime dateDesde = fechaDesde;
            DateTime dateVencimiento = fechaVencimiento;
            DateTime dateHasta = fechaHasta;
            DateTime fechaDesdeCalculada;
            DateTime fechaVencimientoCalculada;

            switch (periodicidad)
            {
                case PeriodicidadesCobros.Mensual:
                case PeriodicidadesCobros.Bimestral:
                case PeriodicidadesCobros.Trimestral:
                case PeriodicidadesCobros.Cuatrimestral:
                case PeriodicidadesCobros.Semestral:
                case PeriodicidadesCobros.Otros:
                    // The starting dates are used as they are. The single-argument ObtenerDia call
                    // with the date's own day returns the same date.
                    Int32 diaDesde = dateDesde.Day;
                    Int32 diaVencimiento = dateVencimiento.Day;
                    // For these cases the enum's numeric value is used as the month step. For
                    // Otros the step comes from numMesesOtro instead. A step of zero or less
                    // produces no periods.
                    int numMeses = Convert.ToInt32(periodicidad);

                    if (periodicidad == PeriodicidadesCobros.Otros)
                        numMeses = numMesesOtro;

                    if (numMeses <= 0)
                        break;

                    fechaDesdeCalculada = ObtenerDia(dateDesde, diaDesde);
                    fechaVencimientoCalculada = ObtenerDia(dateVencimiento, diaVencimiento);

                    // Inclusive: a start date equal to fechaHasta still produces a period.
                    while (fechaDesdeCalculada <= dateHasta)
                    {
                        if (fechaDesdeCalculada >= dateDesde)
                            fechasResult.Add(new Tuple<DateTime, DateTime>(fechaDesdeCalculada, fechaVencimientoCalculada));

                        // AddMonths clamps to the end of the month, and later steps start from the
                        // clamped day. For example, 31/01 → 28/02 → 28/03, so the day can drift
                        // down.
                        fechaDesdeCalculada = fechaDesdeCalculada.AddMonths(numMeses);
                        fechaVencimientoCalculada = fechaVencimientoCalculada.AddMonths(numMeses);
                    }
                    break;
                case PeriodicidadesCobros.Anual:
                    Int32 diaDesdeCalend = dateDesde.Day;
                    Int32 diaVencimientoCalend = dateVencimiento.Day;
                    Int32 mesDesdeCalend = dateDesde.Month;
                    Int32 mesVencimientoCalend = dateVencimiento.Month;

                    fechaDesdeCalculada = ObtenerDia(dateDesde, diaDesdeCalend, mesDesdeCalend);
                    fechaVencimientoCalculada = ObtenerDia(dateVencimiento, diaVencimientoCalend, mesVencimientoCalend);

                    // The yearly series starts at the start date and advances by AddYears(1). A
                    // 29/02 start clamps to 28/02 in non-leap years.
                    while (fechaDesdeCalculada <= dateHasta)
                    {
                        if (fechaDesdeCalculada >= dateDesde)
                        {
                            //Comprobamos que no es día festivo ni fin de semana
                            if (!Factorias.Servicios.ServicioComun.esFestivoOFinDeSemana(instancia, fechaDesdeCalculada, 0, Servicios.ServicioComun.ServicioComun.TipoFestivo.Todos, false))
                                fechasResult.Add(new Tuple<DateTime, DateTime>(fechaDesdeCalculada, fechaVencimientoCalculada));
                        }

                        fechaDesdeCalculada = fechaDesdeCalculada.AddYears(1);
                        fechaVencimientoCalculada = fechaVencimientoCalculada.AddYears(1);
                    }
                    break;
                //El caso previsión no añade fechas ni hace nada
                default:
                    break;
            }

            //ordenamos el array por fecha ascendente
            fechasResult = fechasResult.OrderBy(x => x.Item1.Date).ToList();

            return fechasResult;
        }

        /// <summary>
        /// Método para obtener el día de la semana de una fecha
        /// </summary>
        /// <param name="fecha">Fecha origen</param>
        /// <param name="diaSemana">Día de la semana a buscar</param>
        /// <returns>Devuelve la próxima fecha situada en el día de la semana pasado</returns>
        private DateTime ObtenerDia(DateTime fecha, DayOfWeek diaSemana)
        {
            int d = fecha.DayOfWeek - diaSemana;

            if (d < 0)
            {
                d += 7;
            }

            return fecha.AddDays(-1 * d).Date;
        }

        /// <summary>
        /// Método para obtener el día de un mes pasado por parámetro
        /// </summary>
        /// <param name="fecha">Día/Mes origen</param>
        /// <param name="diaMes">Día del mes</param>
        /// <returns>Devuelve el próximo día del mes de la fecha</returns>
        private DateTime ObtenerDia(DateTime fecha, int diaMes)
        {
            // Moves within the same month to day diaMes. A day past the month's end rolls into the
            // next month through AddDays. For example, 15/02 with day 31 gives 03/03 in a non-leap
            // year.
            int d = diaMes - fecha.Day;
            return fecha.AddDays(d);
        }

        /// <summary>
        /// Método para obtener el día de un mes y mes pasados por parámetro
        /// </summary>
        /// <param name="fecha">Día/Mes origen</param>
        /// <param name="dia">Día</param>
        /// <param name="mes">Mes</param>
        /// <returns>Devuelve el próximo día del mes/mes</returns>
        private DateTime ObtenerDia(DateTime fecha, int dia, int mes)
        {
            int m = mes - fecha.Month;
            int d = dia - fecha.Day;
            // Days are moved before months, so the month shift can clamp the day. For example,
            // 31/01 with day 31 and month 2 gives 29/02 or 28/02.
            return fecha.AddDays(d).AddMonths(m);
        }

        #endregion Gestión Cobros

        #region Importe base

        /// <summary>
        /// Actualizar importe de la prevision de cobros
        /// </summary>
        /// <param name="instancia">instancia</param>
        /// <param name="prev">Prevision</param>
        /// <param name="valor">Importe</param>
        /// <param name="porcentaje">Porcentaje</param>
        /// <returns>Cierto o falso</returns>
        public bool ActualizarImportePrevision(string instancia, int numEmpresa, prevcobros prev, decimal valor, decimal porcentaje)
        {
            try
            {
                using (MNTransactionScope scope = TransactionUtils.Create(new TuplaBD(instancia, numEmpresa)))
                {
                    //Obtenemos las líneas de la prevision
                    List<Entidades.lineprevcobros> llplas = new List<Entidades.lineprevcobros>(); //Líneas de lineprevcobrosmaestroproducto
                    llplas = Factorias.Servicios.ServicioCobros.obtenerListaLineasPrevisionCobro(instancia, numEmpresa, prev.id);
                    decimal unidades;

                    // When the forecast has lines, only the lines are recalculated. The header
                    // totals are recalculated only when there are no lines.
                    if (llplas.Count > 0)
                    {
                        //Actualizamos en todas las líneas de prevision
                        foreach (Entidades.lineprevcobros li in llplas)
                        {
                            //Actualizmos el importe base de la prevision
                            if (valor > 0)
                                li.baseimp = (li.baseimp ?? 0) + valor;

                            if (porcentaje > 0)
                                li.baseimp = (li.baseimp ?? 0) + ((li.baseimp ?? 0) * (porcentaje / 100));

                            //Actualizamos los importes de la prevision
                            unidades = Convert.ToDecimal(li.unidades == 0 || li.unidades == null ? 1 : li.unidades);

                            li.fpreciounitario = (li.baseimp / unidades);
                            // The line discount is taken off before tax and withholding. The
                            // surcharge is added to the VAT rate.
                            li.fimportedcto = li.baseimp * ((li.pordctolinea ?? 0) / 100);
                            li.iva = ((li.baseimp - li.fimportedcto) * (((li.poriva ?? 0) + (li.porrecargo ?? 0)) / 100));
                            li.irpf = ((li.baseimp - li.fimportedcto) * ((li.porirpf ?? 0) / 100));
                            // Total = net of discount + VAT and surcharge - withholding.
                            li.total = ((li.baseimp - li.fimportedcto) + li.iva - li.irpf);

                            //Actualizamos la linea de prevision
                            Factorias.Servicios.ServicioCobros.actualizarLineaPrevisionCobro(instancia, numEmpresa, li, true, true);
                        }
                    }
                    else //Actualizamos la cabecera
                    {
                        prevcobros OldPrev = new prevcobros();
                        OldPrev = prev;

                        //Actualizgamos el importe base de la prevision
                        if (valor > 0)
                            prev.baseimp = (prev.baseimp ?? 0) + valor;

                        if (porcentaje > 0)
                            prev.baseimp = (prev.baseimp ?? 0) + ((prev.baseimp ?? 0) * (porcentaje / 100));

                        //Actualizamos los importes de la prevision
                        unidades = Convert.ToDecimal(prev.unidades == 0 || prev.unidades == null ? 1 : prev.unidades);

                        prev.fpreciounitario = prev.baseimp / unidades;
                        // The header path has no discount term, so tax is taken on the full base.
                        prev.iva = (prev.baseimp * (((prev.poriva ?? 0) + (prev.porrecargo ?? 0)) / 100));
                        prev.irpf = (prev.baseimp * ((prev.porirpf ?? 0) / 100));
                        prev.total = ((prev.baseimp) + prev.iva - prev.irpf);

                        //Actualizmos la cabecera de la prevision
                        Factorias.Servicios.ServicioCobros.actualizarPrevisionCobro(instancia, numEmpresa, prev, OldPrev, null, Servicios.ServicioContabilidad.ServicioContabilidad.ModificarDiario.NoDiario, true, false, true);
                    }

                    if (scope != null)
                        scope.Complete();
                }

                return true;
            }
            catch (Exception e)
            {
                Modelo.Logs.LogManager.RecordError("Error al Actualizar Importe Prevision ", e);

                Modelo.Logs.LogManager.RecordError("Prevision con id " + prev.id);

                return false;
            }
        }

        #endregion Importe base

        #region Gestión del Cobro de Impagados

        /// <summary>
        /// Loads the forecast by id, including the same flag used by the other lookups, and
        /// delegates to the overload that takes the entity.
        /// </summary>
        public void CrearImpagadoFactura(string instancia, int numEmpresa, int id, string tipoimpago)
        {
            prevcobros prevision = this.buscarPrevisionCobro(instancia, numEmpresa, id, true);

            this.CrearImpagadoFactura(instancia, numEmpresa, prevision, tipoimpago);
        }

        #endregion Gestión del Cobro de Impagados
    }
}
