using Modelo.CentralitaVirtual.Zadarma.Modelo.Eventos;
using Modelo.Entidades;
using Modelo.Entidades.Generic.CloudClienteServidor;
using Modelo.Servicios.ServicioCloudClienteServidor;
using Modelo.Servicios.ServicioComun;
using Modelo.Servicios.ServicioHistorial;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Modelo.CentralitaVirtual.Zadarma
{
    public class GestorDeEventos
    {
        /// <Summary>
        /// Permite procesar un evento recibido desde la plataforma Zadarma.
        /// </Summary>
        /// <param name="eventoMapeado">Evento recibido en Zadarma</param>
        public void ProcesarEvento(EventoZadarma eventoMapeado)
        {
            // Event names other than these two are ignored without error.
            switch (eventoMapeado.Nombre)
            {
                case "NotifyStart":
                    ProcesarLlamadaRecibida(eventoMapeado);
                    break;
                case "NotifyOutEnd":
                    ProcesarFinDeLlamada(eventoMapeado);
                    break;
            }
        }

        /// <Summary>
        /// Permite realizar el tratamiento de un evento de fin de llamada.
        /// </Summary>
        /// <param name="eventoMapeado">Evento recibido en Zadarma</param>
        private void ProcesarFinDeLlamada(EventoZadarma eventoMapeado)
        {
            NotifyOutEnd notifyOutEnd = Adaptador.EventoZadarmaANotifyOutEnd(eventoMapeado.Parametros);
            // Finding the switchboard by caller_id comes first because the secret key needed to
            // check the signature belongs to that company.
            if (!string.IsNullOrEmpty(notifyOutEnd.caller_id))
            {
                centralitavirtualempresas datosCentralita = ObtenerDatosCentralita(notifyOutEnd.caller_id);
                // An unknown number leaves the event unprocessed.
                if (datosCentralita == null)
                {
                    return;
                }
                string emple = datosCentralita.IdEmpresa.ToString();
                int numEmpresa = datosCentralita.NumEmpresa;
                ConfigCentralitaVirtual configCentralita = new ServicioComun().ObtenerCentralitaVirtual(emple, numEmpresa);
                if (notifyOutEnd.EsFirmaValida(eventoMapeado.Firma, configCentralita.SecretKey))
                {
                    // The dates are parsed and formatted with the current culture, and the lookup
                    // below matches on those short date and time strings.
                    DateTime horaInicio = DateTime.Parse(notifyOutEnd.call_start);
                    string fecharealizacion = horaInicio.ToShortDateString();
                    string fechaInicio = horaInicio.ToShortTimeString();
                    double duracionLlamada = double.Parse(notifyOutEnd.duration);
                    string telefono = notifyOutEnd.destination;

                    ServicioHistorial servicioHistorial = new ServicioHistorial();
                    List<segcli> segclis = servicioHistorial.ObtenerActuacionesPorFecha(emple, numEmpresa, fecharealizacion, fechaInicio, telefono);
                    // The record is completed only when exactly one activity matches; zero or
                    // several matches leave everything unchanged.
                    if (segclis.Count == 1)
                    {
                        segcli segcli = segclis.First();
                        // horafinact is the start time parsed again from its short form, so
                        // seconds are dropped; with start 10:15 and duration 90 the result is
                        // today's date at 10:16:30.
                        segcli.horafinact = ObtenerHoraFin(fechaInicio, duracionLlamada);
                        segcli.fecharealizacion = ObtenerFechaFin(horaInicio, duracionLlamada);
                        // int.Parse of the double's text succeeds only for whole numbers such as
                        // "90"; a value like "90.5" throws FormatException.
                        segcli.tiempo = int.Parse(duracionLlamada.ToString());
                        segcli.acturealizada = 1;
                        servicioHistorial.actualizarActuacionCliente(emple, numEmpresa, segcli, null);
                    }
                }
            }
        }

        /// <Summary>
        /// Permite realizar el tratamiento de un evento de llamada recibida.
        /// </Summary>
        /// <param name="eventoMapeado">Evento recibido en Zadarma</param>
        private void ProcesarLlamadaRecibida(EventoZadarma eventoMapeado)
        {
            NotifyStart notifyStart = Adaptador.EventoZadarmaANotifyStart(eventoMapeado.Parametros);
            // A call-received event is mapped, so missing keys still throw, but nothing else is
            // done with it.
            if (!string.IsNullOrEmpty(notifyStart.caller_id))
            {

            }
        }

        /// <Summary>
        /// Permite obtener la fecha de finalización de la llamada.
        /// </Summary>
        /// <param name="fechaLlamada">Fecha de inicio de la llamada</param>
        /// <param name="duracionLlamada">Duración de la llamada en segundos</param>
        /// <returns>Fecha de finalización de llamada</returns>
        private DateTime ObtenerFechaFin(DateTime fechaLlamada, double duracionLlamada)
        {
            return fechaLlamada.AddSeconds(duracionLlamada);
        }

        /// <Summary>
        /// Permite obtener la hora de finalización de la llamada.
        /// </Summary>
        /// <param name="horaActuacion">Hora de inicio de la llamada</param>
        /// <param name="duracioLllamada">Duración de la llamada en segundos</param>
        /// <returns>Hora de finalización de llamada</returns>
        private DateTime ObtenerHoraFin(string horaActuacion, double duracioLllamada)
        {
            DateTime horaLlamada = DateTime.Parse(horaActuacion);
            return horaLlamada.AddSeconds(duracioLllamada);
        }

        /// <Summary>
        /// Permite obtener la empresa asociada a un número de teléfono
        /// </Summary>
        /// <param name="telefonoEmpresa">Teléfono de la empresa</param>
        private centralitavirtualempresas ObtenerDatosCentralita(string telefonoEmpresa)
        {
            ServicioCloudClienteServidor servicioCloudClienteServidor = new ServicioCloudClienteServidor();
            centralitavirtualempresas centralitavirtualempresas = servicioCloudClienteServidor.RecuperarCentralitaVirtual(telefonoEmpresa);
            // An Id of 0 is treated the same as not found.
            if (centralitavirtualempresas == null || centralitavirtualempresas.Id == 0)
            {
                // The retry drops the first two characters of the number, e.g. "34911222333"
                // becomes "911222333"; a number shorter than two characters throws here.
                telefonoEmpresa = telefonoEmpresa.Substring(2);
                centralitavirtualempresas = servicioCloudClienteServidor.RecuperarCentralitaVirtual(telefonoEmpresa);
            }
            return centralitavirtualempresas;
        }
    }
}
