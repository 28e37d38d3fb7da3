/*
 * Creates new appointments from the scheduler's selected interval and resource, and runs
 * context-menu actions on the selected appointments. Both creation paths pick the operator the
 * same way. The empty resource means the logged-in user's code, and any other resource id is
 * mapped to a user code through ObtenerCodigoUsuario. AltaTratamiento goes through a client
 * picker, finds or creates the client's odontogram, lets the user edit a treatment history entry,
 * then reads the saved entry back and hands it to CrearCita. AltaClase builds the appointment
 * directly. The bonus toggle and the state change first update the stored data and then either the
 * in-memory appointment or the whole agenda.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Comun;
using Comun.Auxiliar;
using Comun.AppContext;
using Comun.Agenda;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Drawing;
using Modelo;
using Modelo.Agenda.Auxiliar;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Servicios;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioHistorial;
using Modelo.Configuracion;
using Modelo.Contexto;
using Comun.Odontograma;
using LumiSoft.Net.IMAP.Client;

namespace Comun.Agenda
{
    using static Modelo.Factorias.Servicios;
    /// <summary>
    /// Se encarga de las acciones relacionadas con los contextuales en la agenda y la creación
    /// de nuevas actuaciones.
    /// </summary>
    public partial class SchedulerControlPanel : UserControl
    {
        #region Creación de nuevas actuaciones

        /// <summary>
        /// Nothing is created unless both the client picker and the history editor close with OK;
        /// cancelling either one leaves the agenda unchanged.
        /// </summary>
        public void AltaTratamiento()
        {
            DateTime fechaAct = schAgenda.SelectedInterval.Start;
            DateTime horaFin = schAgenda.SelectedInterval.End;

            // The empty resource stands for no specific user, so the logged-in user's code is
            // taken. Any other resource id is turned into a user code, and .Value throws if that
            // lookup returns null.
            int codOperador = schAgenda.SelectedResource.Id == EmptyResourceId.Id
                                ? AppContext.AppContext.Codusu
                                : ObtenerCodigoUsuario(this.NumEmpresa, schAgenda.SelectedResource.Id.ToString()).Value;
            #region Seleccion del cliente

            clientes cliente = null;
            if (cliente == null)
            {
                using (frmSeleccionarFicha frm = new frmSeleccionarFicha(this.contexto, frmSeleccionarFicha.tipoSeleccion.SoloClientes, frmSeleccionarFicha.desdeModulo.Agenda, true, false, ServicioClientes.tipoCliente.Todos , false))
                {
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        List<int> clientesSeleccionados = frm.clientesSeleccionados;
                        // Only the first selected client is used. A result of -1 means the client
                        // has no odontogram yet, so one is created before the history editor
                        // opens.
                        int? idOdontogramaSeleccionado = ServicioOdontogramas.buscarUltimoOdontograma(this.Instancia, this.NumEmpresa , clientesSeleccionados[0]);

                        // GUARDAMOS UN HISTORIAL DE ACTUACIÓN DE TIPO TRATAMIENTO

                        if (idOdontogramaSeleccionado == -1)
                            idOdontogramaSeleccionado = ServicioOdontogramas.crearNuevoOdontograma(this.Instancia, this.NumEmpresa, clientesSeleccionados[0]);

                        // The editor opens in treatment mode, preset to the selected start time
                        // and to the operator resolved above.
                        using (var frmEditarHistorialOdontologico = new frmEditarHistorial(this.contexto, idOdontogramaSeleccionado.Value, false, false, false,
                                                                                            Modelo.Servicios.ServicioOdontogramas.TipoHistorialOdont.Tratamiento, true, fechaAct, codOperador))
                        {
                            if (frmEditarHistorialOdontologico.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                            {
                                segodont odontGuardado = frmEditarHistorialOdontologico.odont;
                                // The saved odontogram entry supplies client, date and line, and
                                // these are used to look up the client actuation that is passed to
                                // CrearCita.
                                segcli clienteOdontologicoModificado = Modelo.Factorias.Servicios.ServicioHistorial.buscarActuacionCliente(this.Instancia, NumEmpresa, odontGuardado.icodcli.Value, odontGuardado.dfechaact.Value, odontGuardado.linea.Value ,true, false);

                                this.CrearCita(clienteOdontologicoModificado, this.NumEmpresa);
                            }
                        }
                    }
                }
            }

            #endregion 

        }

        /// <summary>
        /// Creates a class appointment over the selected interval without any dialog. If there is
        /// no selected interval, null start and end are passed on.
        /// </summary>
        private void AltaClase()
        {
            DateTime? fechaActuacion = schAgenda.SelectedInterval?.Start;
            DateTime? horaFin = schAgenda.SelectedInterval?.End;

            int codigoOperador = schAgenda.SelectedResource.Id != EmptyResourceId.Id
                                    ? ObtenerCodigoUsuario(this.NumEmpresa, schAgenda.SelectedResource.Id.ToString()).Value
                                    : AppContext.AppContext.Codusu;
            // A configured class-timetable type is used when set; a null or empty value falls back
            // to the literal name.
            string tipoActuacion = !string.IsNullOrEmpty(TipoActuHorarioDeClases) ? TipoActuHorarioDeClases : "Horario de Clases";
            string tipoClase = AppContext.AppContext.TipoClasePorDefecto;
            // The new appointment is private only when the RealizarSeg setting equals 1.
            bool esPrivada = AppContext.AppContext.configuracion.RealizarSeg == 1;

            IActuacion nuevaCita = Auxiliar.AuxActuaciones.CrearActuacion(this, null, fechaActuacion, horaFin, false, codigoOperador, null, tipoActuacion, esPrivada, tipoClase);
            CrearCita(nuevaCita, this.NumEmpresa);
        }
        #endregion

        #region Contextuales

        /// <summary>
        /// Asocia un bono a la actuación seleccionada o lo desasocia si ya tenía uno.
        /// </summary>
        public void AsociarDesasociarBono()
        {
            // Runs only when exactly one client appointment is selected; the actuation key is
            // taken from that appointment's custom fields.
            if (TieneCitaSeleccionada && schAgenda.SelectedAppointments.Count == 1 && EsCitaCliente)
            {
                Appointment cita = schAgenda.SelectedAppointments[0];
                Dictionary<string, object> datosActuacion = this.ObtenerDatosActuacion(cita);
                int numEmpresa = Convert.ToInt32(datosActuacion["numEmpresa"]);
                int icodcli = Convert.ToInt32(datosActuacion["icodcli"]);
                DateTime dfechaact = Convert.ToDateTime(datosActuacion["dfechaact"]);
                int nlinea = Convert.ToInt32(datosActuacion["linea"]);
                // A missing idbono field becomes null. Null, or a value of zero or less, counts as
                // no bonus, so the else branch associates one.
                int? idbono = cita.CustomFields["idbono"] == null ? new Nullable<int>() : Convert.ToInt32(cita.CustomFields["idbono"]);

                if (idbono != null && idbono.Value > 0)
                {
                    Auxiliar.AuxActuaciones.DesasociarBono(icodcli, dfechaact, nlinea, idbono, numEmpresa);
                    cita.CustomFields["idbono"] = null;
                }
                else
                {
                    // Association may return null or a non-positive value; in that case the
                    // appointment's idbono field is left as it was.
                    int? bono = Auxiliar.AuxActuaciones.AsociarBono(icodcli, dfechaact, nlinea, null, numEmpresa);
                    if (bono != null && bono.Value > 0)
                        cita.CustomFields["idbono"] = bono.Value;
                }
                // Repaints the view so the changed idbono shows without reloading the data.
                schAgenda.Refresh();
            }
        }

        /// <summary>
        /// Applies the state to each selected appointment through the per-appointment overload,
        /// then raises RecargarAgenda once, after all changes. With no selection nothing happens
        /// and the event is not raised.
        /// </summary>
        public void CambiarEstadoCita(short idEstado)
        {
            if (schAgenda.SelectedAppointments.Count > 0)
            {
                foreach (Appointment cita in schAgenda.SelectedAppointments)
                    CambiarEstadoCita(idEstado, cita);
                if (this.RecargarAgenda != null)
                    this.RecargarAgenda(null, new EventArgs());
            }
        }
        #endregion
    }
}
