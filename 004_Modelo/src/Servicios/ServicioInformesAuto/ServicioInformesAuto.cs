/*
 * Manages automatic reports for an instancia and numEmpresa: creating, updating, deleting, finding
 * and listing them, and linking clients to them, each through a single call to InformesAutoDao.
 * Those wrappers log the original exception to LogManager as an ERROR and rethrow a new Exception
 * with a fixed Spanish message. obtenerFechaProximoEnvio is calculation only, apart from one call
 * to ServicioExpedientes: from a report's start date, time of day and frequency fields it works
 * out when the report is next to be sent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Entidades;
using static Modelo.Factorias.FactoriaDAOs;
using Modelo.Logs;
using Modelo.Factorias;
using static Modelo.Factorias.Servicios;

namespace Modelo.Servicios.ServicioInformesAuto
{
    public class ServicioInformesAuto 
    {
        public int crearInformesauto(string instancia, int numEmpresa, informesauto informesauto)
        {

            try
            {
                return InformesAutoDao.crearInformesauto(instancia, numEmpresa, informesauto);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear informesauto");
            }
        }

        public void actualizarInformesauto(string instancia, int numEmpresa, informesauto informesauto)
        {

            try
            {
                InformesAutoDao.actualizarInformesauto(instancia, numEmpresa, informesauto);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar informesauto");
            }

        }
        public void eliminarInformesauto(string instancia, int numEmpresa, int id)
        {

            try
            {
                InformesAutoDao.eliminarInformesauto(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar informesauto");
            }

        }
        public informesauto buscarInformesauto(string instancia, int numEmpresa, int id)
        {

            try
            {
                return InformesAutoDao.buscarInformesauto(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar informesauto");
            }
        }

        public DataTable obtenerInformesAuto(string instancia, int numEmpresa)
        {
            try
            {
                return InformesAutoDao.obtenerInformesAuto(instancia, numEmpresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los Informes Automáticos");
            }
        }
        /// <summary>
        /// Returns the clients linked to report id as entities, whereas obtenerInformesAuto returns
        /// all reports for the company as a DataTable.
        /// </summary>
        public List<clientes> obtenerListaClientesDeInforme(string instancia, int numEmpresa, int id)
        {

            try
            {
                return InformesAutoDao.obtenerListaClientesDeInforme(instancia, numEmpresa, id);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los Trabajadores asociados al Informe Automático");
            }
        }


        /// <summary>
        /// Links client icodcli to report idInforme; borrarClienteDelInforme below removes the same
        /// pair.
        /// </summary>
        public void anhadirClienteAlInforme(string instancia, int numEmpresa, int idInforme, int icodcli)
        {

            try
            {
                InformesAutoDao.anhadirClienteAlInforme(instancia, numEmpresa, idInforme, icodcli);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al añadir un Trabajador al Informe Automático");
            }
        }

        public void borrarClienteDelInforme(string instancia, int numEmpresa, int idInforme, int icodcli)
        {

            try
            {
                InformesAutoDao.borrarClienteDelInforme(instancia, numEmpresa, idInforme, icodcli);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al borrar un Trabajador al Informe Automático");
            }
        }


        public DateTime obtenerFechaProximoEnvio(string instancia, Modelo.Entidades.informesauto informeauto)
        {
            DateTime FProximoEnvio = new DateTime();
            // The base is fechainicio plus hora's time of day while that moment is still ahead,
            // and otherwise today at hora; the date part of hora is never used. Example: it is
            // 10:00 now, hora is 09:00 and fechainicio is in the past, so the base is today at
            // 09:00, which has already passed.
            if (informeauto.fechainicio + informeauto.hora.TimeOfDay > DateTime.Now)
            {
                FProximoEnvio = informeauto.fechainicio + informeauto.hora.TimeOfDay;
            }
            else
            {
                FProximoEnvio = DateTime.Now.Date + informeauto.hora.TimeOfDay;
            }

            // A base that is still ahead is returned as is; only a base that has passed goes
            // through the frequency rules.
            if (FProximoEnvio>DateTime.Now)
            {
                return FProximoEnvio;
            }
            else
            {
                switch (informeauto.frecuencia)
                {
                    case (int)Modelo.Entidades.informesauto.Enfrecuencia.diario:
                        // With no repeat interval, the next send is the first working day from
                        // buscarDiasLaborables (searched from the base up to fechafin, which is
                        // cast and so must be set) whose date plus hora is later than the base. If
                        // the list is empty or no day qualifies, the base that has passed is
                        // returned.
                        if (informeauto.repetircada == null || informeauto.repetircada == 0)
                        {
                            List<DateTime> FEnvio = new List<DateTime>();
                            List<DateTime> FEnvioConFaltas = new List<DateTime>();
                            Modelo.Factorias.Servicios.ServicioExpedientes.buscarDiasLaborables(instancia, FProximoEnvio, (DateTime)informeauto.fechafin, out FEnvio, out FEnvioConFaltas);
                            if (FEnvio.Count > 0)
                            {
                                foreach (DateTime i in FEnvio)
                                {
                                    if ((i + informeauto.hora.TimeOfDay) > FProximoEnvio)
                                    {
                                        FProximoEnvio = i + informeauto.hora.TimeOfDay;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Otherwise the base moves on by repetircada days: a base of today
                            // 09:00 with repetircada 2 gives the day after tomorrow at 09:00.
                            // Working days are not checked on this path.
                            FProximoEnvio = FProximoEnvio.AddDays((double)informeauto.repetircada);
                        }
                        break;
                    case (int)Modelo.Entidades.informesauto.Enfrecuencia.semanal:
                        // repetircada is cast, so it must not be null for weekly schedules; the
                        // next ticked weekday after the base in its week, or else, on reaching
                        // Monday, a jump of N-1 more weeks and forward to the first ticked weekday.
                        FProximoEnvio = FProximoEnvio.AddDays(1);
                        bool seguir = true;
                        while (seguir)
                        {
                            // Example: the base is Wednesday 09:00, repetircada is 2 and only
                            // lunes is ticked. Thursday to Sunday are stepped past one day at a
                            // time, the Monday reached is pushed 7 more days, and the loop stops
                            // on the Monday after that. With repetircada 1 the jump is zero days.
                            if (FProximoEnvio.DayOfWeek == DayOfWeek.Monday)
                                FProximoEnvio = FProximoEnvio.AddDays(((double)informeauto.repetircada - 1) * 7);
                            switch (FProximoEnvio.DayOfWeek)
                            {
                                case DayOfWeek.Monday:
                                    if (informeauto.lunes) seguir = false;
                                    break;
                                case DayOfWeek.Tuesday:
                                    if (informeauto.martes) seguir = false;
                                    break;
                                case DayOfWeek.Wednesday:
                                    if (informeauto.miercoles) seguir = false;
                                    break;
                                case DayOfWeek.Thursday:
                                    if (informeauto.jueves) seguir = false;
                                    break;
                                case DayOfWeek.Friday:
                                    if (informeauto.viernes) seguir = false;
                                    break;
                                case DayOfWeek.Saturday:
                                    if (informeauto.sabado) seguir = false;
                                    break;
                                case DayOfWeek.Sunday:
                                    if (informeauto.domingo) seguir = false;
                                    break;
                            }
                            if (seguir) FProximoEnvio = FProximoEnvio.AddDays(1);
                        }
                        break;
                    case (int)Modelo.Entidades.informesauto.Enfrecuencia.mensual:

                        // Both fields are required; if either is null, the base that has passed is
                        // returned. repetirmeses moves the month forward and repetircada gives the
                        // day of the month, at hora.
                        if (informeauto.repetircada != null && informeauto.repetirmeses != null)
                        {
                            DateTime FEnvioTemp = FProximoEnvio.AddMonths((int)informeauto.repetirmeses);
                            bool seguirbucle = true;
                            int contador = 0;
                            while (seguirbucle)
                            {
                                try
                                {
                                    // A day the month does not have throws
                                    // ArgumentOutOfRangeException, which is caught below, and the
                                    // day is tried again one lower, so the date falls back to the
                                    // month's last day. Example: repetircada 31 with a target of
                                    // February 2023 fails for 31, 30 and 29, then succeeds with
                                    // 28.
                                    FProximoEnvio = new DateTime(FEnvioTemp.Year, FEnvioTemp.Month, (int)informeauto.repetircada-contador)+informeauto.hora.TimeOfDay;
                                    seguirbucle = false;
                                }
                                catch (ArgumentOutOfRangeException)
                                {
                                    seguirbucle = true;
                                    contador++;
                                }
                            }
                        }
                        
                        break;
                    // mesrepeticion is treated as zero-based, so 0 means January; a result not
                    // later than now moves on to the same date in the following year.
                    case (int)Modelo.Entidades.informesauto.Enfrecuencia.cadaX:

                        if ( informeauto.repetircada != null && informeauto.mesrepeticion != null)
                        {
                            bool seguirbucle = true;
                            int contador = 0;
                            int anho = FProximoEnvio.Year;
                            while (seguirbucle)
                            {
                                try
                                {
                                    // Uses the same step-down as the monthly case. Example:
                                    // mesrepeticion 1 (February) with repetircada 30 gives 28
                                    // February 2023; if that is not later than now, the year
                                    // becomes 2024, contador resets to 0, and retrying from 30
                                    // lands on 29 February.
                                    FProximoEnvio = new DateTime(anho, ((int)informeauto.mesrepeticion+1), (int)informeauto.repetircada - contador) + informeauto.hora.TimeOfDay;
                                    seguirbucle = false;
                                    if (FProximoEnvio <= DateTime.Now) { anho++; contador = 0; seguirbucle = true; }
                                }
                                catch (ArgumentOutOfRangeException)
                                {
                                    seguirbucle = true;
                                    contador++;
                                }
                            }
                        }

                        break;
                }
                // A frequency that matches none of the cases returns the base, which has already
                // passed, unchanged.
                return FProximoEnvio;
            }
        }
    }
}
