/*
 * Supplies the support routines behind the scheduler control: it builds the caption text for each
 * appointment, shows the information panel, checks privacy levels, drives the resource scrollbar
 * and navigator buttons, and runs the context-menu actions such as mail, WhatsApp, printing,
 * copy/cut/paste, billing and opening related windows. Most actions start the same way. They
 * return when nothing is selected, then call ObtenerDatosActuacion to get a dictionary with
 * numEmpresa, dfechaact and linea, plus either iyear and inumexp for a case-file entry or icodcli
 * for a client entry. Whether the "iyear" key is present decides which branch each action takes.
 * The copy/cut buffers, the information panel, the locked field-configuration dictionary and the
 * per-company user lists are shared between these methods. Actions that create charges, invoices
 * or transfers raise RecargarAgenda when they succeed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraScheduler;
using Modelo.Conversores;
using Modelo.Gestor;
using System.Linq;
using DevExpress.XtraScheduler.Services;
using Modelo.Configuracion;
using Comun.Correo;
using Comun.AppContext;
using Modelo.Entidades;
using System.ComponentModel.Design;
using System.Text.RegularExpressions;
using Controles.IxraLix;
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;
using Comun.Informes;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;

namespace Comun.Agenda
{
    using static Modelo.Factorias.Servicios;
    public partial class SchedulerControlPanel : UserControl
    {
        /**
            MÉTODOS DE APOYO INTERNOS       
        **/

        #region MÉTODOS AUXILIARES ACTUALIZAR EL PANEL ADICIONAL DE DATOS

        //Método que define la composición del rótulo que aparece en la cita de la agenda (CustomRotulo)
        //en la que se muestra la información adicional configurada para dicha cita.
        private string MostrarDescripcionConfigurada(Appointment cita)
        {
            // The caption starts empty and is always reassigned at the end, from whichever list of
            // parts the chosen branch builds.
            String descripcion = String.Empty;
            // Convert.ToInt32 turns a null empresaBD field into 0, so an appointment without a
            // company is handled as company 0 in the lookups below.
            int numEmpresa = Convert.ToInt32(cita.CustomFields["empresaBD"]);

            List<String> datos;

            // The class-control view uses a fixed set of parts in a fixed order: attendance ratio,
            // worker, activity type, classroom and time range. The other view takes its parts and
            // their order from the per-field display configuration.
            if (VistaControlClases)
            {
                datos = new List<String>();

                // Aforo
                if (cita.CustomFields["inumexp"] != null)
                {
                    // The full actuation record is fetched from the service. Only case-file
                    // actuations (segexp) carry numPlazas, so client actuations add no attendance
                    // ratio.
                    Modelo.Entidades.IActuacion actuacion = ObtenerActuacion(cita);

                    if (actuacion is segexp actuacionClase)
                    {
                        // Attendance is counted for the actuation's id among clients of type
                        // Alumno. With 12 attendance rows and numPlazas 15, the part reads
                        // "12/15".
                        var asistenciasActuacion = ServicioHistorial.ObtenerAsistenciaActuacion(Instancia, numEmpresa, actuacion.id, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno, null);
                        // Count comes from the list the service returns, so an empty list gives
                        // "0/15".
                        datos.Add($"{asistenciasActuacion.Count}/{actuacionClase.numPlazas}");
                    }
                }

                // Trabajador 
                if ((_tipoRecursoAgrupado == SchedulerControlPanel.EnumTipoRecurso.Aula && Configuracion.bPermitirAgruparPorAula) || _tipoAgrupacion == SchedulerGroupType.None) datos.Add(ObtenerNombreUsuario(numEmpresa, Convert.ToInt32(cita.CustomFields["subusu"])));

                /* Tipo actividad */
                string valor = string.Concat(cita.CustomFields["sactuacion"]);
                // string.Concat on an object yields an empty string for null, so this single check
                // rejects both a missing value and a blank one before the raw field is added.
                if (!string.IsNullOrWhiteSpace(valor)) datos.Add(cita.CustomFields["sactuacion"]?.ToString());

                // Aula
                valor = string.Concat(cita.CustomFields["aula"]);
                // Uses the same null-or-blank filter as the activity type, so a missing classroom
                // adds no empty segment.
                if (!string.IsNullOrWhiteSpace(valor)) datos.Add(cita.CustomFields["aula"]?.ToString());

                // Hora de la cita
                if (cita.CustomFields["horainiact"] != null || cita.CustomFields["horafinact"] != null) datos.Add($"{Convert.ToDateTime(cita.Start).ToString("HH:mm")} - {Convert.ToDateTime(cita.End).ToString("HH:mm")}");

            }
            else
            {
                // When no field configuration is loaded, this list stays empty and the caption
                // becomes an empty string.
                datos = new List<string>();
                //Solo se añaden campos si existe la configuración de visualización de campos.
                if (DiccionarioActuCampos != null)
                {
                    // The lock serialises this read with any other code that locks the same
                    // dictionary instance, so the visibility and order entries are read
                    // consistently while the caption is built.
                    lock (DiccionarioActuCampos)
                    {
                        // The dictionary is only an accumulator keyed by field id. The final order
                        // comes from each field's configured orden, not from key order. Each id is
                        // added at most once per call, so Add cannot hit a duplicate key here.
                        SortedDictionary<String, String> dicAcumuladorOrder = new SortedDictionary<String, String>();

                        //Para identificar si es una tarea o una cita, comprobamos si el código de cliente es un trabajador de la agenda y además el nº de expediente es 0
                        int icodcli = (cita.CustomFields["icodcli"] == null ? 0 : Convert.ToInt32(cita.CustomFields["icodcli"]));
                        // An entry counts as a task when its client code belongs to one of this
                        // company's agenda workers and its case number is 0. A null inumexp
                        // converts to 0, so a worker's entry with no case number is a task.
                        bool esTarea = TrabajadoresAgenda.Contains(new TuplaTrabajadorEmpresa(icodcli, numEmpresa)) && (Convert.ToInt32(cita.CustomFields["inumexp"]) == 0);

                        // These two locals are reused by every field block below. Each block
                        // checks, in order, that the field id exists in the configuration, that it
                        // is visible, and that the appointment has a value.
                        String idValorConfiguracion = "";
                        bool mostarCampoConfiguracion = false;

                        //Añadimos el nombre del paciente si está así configurado.
                        idValorConfiguracion = ((Int32)Modelo.Configuracion.Visualizacion.IdCamposAgendaActuCampos.Paciente).ToString();
                        // Every lookup converts the enum value to its numeric string, because the
                        // configuration dictionary is keyed by strings such as the Paciente id.
                        if (DiccionarioActuCampos.ContainsKey(idValorConfiguracion))
                        {
                            mostarCampoConfiguracion = DiccionarioActuCampos[((int)Modelo.Configuracion.Visualizacion.IdCamposAgendaActuCampos.Paciente).ToString()].visible;
                            if (mostarCampoConfiguracion)
                            {
                                // For tasks the client code belongs to a worker, so the patient
                                // name is left out even when the field is configured as visible.
                                if (!esTarea && cita.CustomFields["snombrecli"] != null)
                                {
                                    dicAcumuladorOrder.Add(((int)Modelo.Configuracion.Visualizacion.IdCamposAgendaActuCampos.Paciente).ToString(), cita.CustomFields["snombrecli"]?.ToString());
                                }
                                
                            }
                        }

                        // The activity text is added whenever the field is visible and not null.
                        // Unlike phone and mobile, an empty string still adds an empty line.
                        idValorConfiguracion = ((Int32)Modelo.Configuracion.Visualizacion.IdCamposAgendaActuCampos.Actuacion).ToString();
                        if (DiccionarioActuCampos.ContainsKey(idValorConfiguracion))
                        {
                            mostarCampoConfiguracion = DiccionarioActuCampos[((int)Modelo.Configuracion.Visualizacion.IdCamposAgendaActuCampos.Actuacion).ToString()].visible;
                            if (mostarCampoConfiguracion && cita.CustomFields["sactuacion"] != null)
                            {
                                dicAcumuladorOrder.Add(((int)Modelo.Configuracion.Visualizacion.IdCamposAgendaActuCampos.Actuacion).ToString(), cita.CustomFields["sactuacion"]?.ToString());
                            }
                                
                        }

                        // The file code is added under the same rule as the activity: visible and
                        // non-null.
                        idValorConfiguracion = ((Int32)Modelo.Configuracion.Visualizacion.IdCamposAgendaActuCampos.CodigoFicha).ToString();
                        if (DiccionarioActuCampos.ContainsKey(idValorConfiguracion))
                        {
                            mostarCampoConfiguracion = DiccionarioActuCampos[((int)Modelo.Configuracion.Visualizacion.IdCamposAgendaActuCampos.CodigoFicha).ToString()].visible;
                            if (mostarCampoConfiguracion && cita.CustomFields["codigoficha"] != null)
                            {
                                dicAcumuladorOrder.Add(((int)Modelo.Configuracion.Visualizacion.IdCamposAgendaActuCampos.CodigoFicha).ToString(), cita.CustomFields["codigoficha"]?.ToString());
                            }
                        }

                        // The phone needs a non-null and non-empty value. It is prefixed "Tlf: ",
                        // so 600000000 appears as "Tlf: 600000000".
                        idValorConfiguracion = ((Int32)Modelo.Configuracion.Visualizacion.IdCamposAgendaActuCampos.Telefono).ToString();
                        if (DiccionarioActuCampos.ContainsKey(idValorConfiguracion))
                        {
                            mostarCampoConfiguracion = DiccionarioActuCampos[((int)Modelo.Configuracion.Visualizacion.IdCamposAgendaActuCampos.Telefono).ToString()].visible;
                            if (mostarCampoConfiguracion && cita.CustomFields["stelefonocli"] != null)
                            {
                                if (!String.IsNullOrEmpty(cita.CustomFields["stelefonocli"].ToString()))
                                {
                                    dicAcumuladorOrder.Add(((int)Modelo.Configuracion.Visualizacion.IdCamposAgendaActuCampos.Telefono).ToString(), "Tlf: " + cita.CustomFields["stelefonocli"]?.ToString());
                                }
                            }
                                
                        }

                        // The mobile follows the phone rules but uses the "Mvl: " prefix.
                        idValorConfiguracion = ((Int32)Modelo.Configuracion.Visualizacion.IdCamposAgendaActuCampos.Movil).ToString();
                        if (DiccionarioActuCampos.ContainsKey(idValorConfiguracion))
                        {
                            mostarCampoConfiguracion = DiccionarioActuCampos[((int)Modelo.Configuracion.Visualizacion.IdCamposAgendaActuCampos.Movil).ToString()].visible;
                            if (mostarCampoConfiguracion && cita.CustomFields["smovilcli"] != null)
                            {
                                if (!String.IsNullOrEmpty(cita.CustomFields["smovilcli"].ToString()))
                                {
                                    dicAcumuladorOrder.Add(((int)Modelo.Configuracion.Visualizacion.IdCamposAgendaActuCampos.Movil).ToString(), "Mvl: " + cita.CustomFields["smovilcli"]?.ToString());
                                }
                            }
                        }

                        idValorConfiguracion = ((Int32)Modelo.Configuracion.Visualizacion.IdCamposAgendaActuCampos.Horario).ToString();
                        if (DiccionarioActuCampos.ContainsKey(idValorConfiguracion))
                        {
                            mostarCampoConfiguracion = DiccionarioActuCampos[((int)Modelo.Configuracion.Visualizacion.IdCamposAgendaActuCampos.Horario).ToString()].visible;
                            // The time range is shown when either start or end hour field is
                            // present. The text itself always comes from the appointment's Start
                            // and End, so a 9:30 to 10:15 entry reads "09:30 - 10:15".
                            if (mostarCampoConfiguracion && (cita.CustomFields["horainiact"] != null || cita.CustomFields["horafinact"] != null))
                            {
                                dicAcumuladorOrder.Add(((int)Modelo.Configuracion.Visualizacion.IdCamposAgendaActuCampos.Horario).ToString(), $"{Convert.ToDateTime(cita.Start).ToString("HH:mm")} - {Convert.ToDateTime(cita.End).ToString("HH:mm")}");
                            }
                        }

                        // COMPROBAR QUE LA MUTUA ESTÁ PERMITIDA EN LA CONFIGURACIÓN GENERAL
                        if (AppContext.AppContext.configuracion.bvermutua == 1)
                        {
                            // The insurer field is considered only when the global configuration
                            // flag bvermutua equals 1. Otherwise it is skipped even if it is
                            // configured as visible.
                            idValorConfiguracion = ((Int32)Modelo.Configuracion.Visualizacion.IdCamposAgendaActuCampos.Mutua).ToString();
                            if (DiccionarioActuCampos.ContainsKey(idValorConfiguracion))
                            {
                                mostarCampoConfiguracion = DiccionarioActuCampos[((int)Modelo.Configuracion.Visualizacion.IdCamposAgendaActuCampos.Mutua).ToString()].visible;
                                if (mostarCampoConfiguracion && cita.CustomFields["snombremutua"] != null)
                                {
                                    if (cita.CustomFields["snombremutua"] != null && !String.IsNullOrEmpty(cita.CustomFields["snombremutua"].ToString()))
                                    {
                                        dicAcumuladorOrder.Add(((int)Modelo.Configuracion.Visualizacion.IdCamposAgendaActuCampos.Mutua).ToString(), cita.CustomFields["snombremutua"]?.ToString());
                                    }
                                }
                            }
                        }

                        //Recoremos todos los campos y los ordenamos
                        datos = dicAcumuladorOrder.OrderBy(p => DiccionarioActuCampos[p.Key].orden).Select(p => p.Value).ToList();
                    }
                }
            }

            // The height is the number of time-scale slots the appointment spans, and all-day
            // entries count as 1. A 60-minute entry on a 15-minute scale gives 4. A 50-minute
            // entry gives 3.33, which Convert.ToInt32 rounds to 3.
            int altura = cita.AllDay ? 1 : Convert.ToInt32(cita.Duration.TotalMinutes / schAgenda.DayView.TimeScale.TotalMinutes);
            // When the parts fit within the slots, they are joined one per line; otherwise they
            // are joined with ". ". With 4 slots, 3 parts go on separate lines and 5 parts share
            // one line. The class-control view always uses ". ".
            if (datos.Count <= altura && !VistaControlClases)
                descripcion = string.Join("\n", datos);
            else
                descripcion = string.Join(". ", datos);

            return descripcion;
        }

        //Método que muestra en pantalla (pnlInformativo) la información general de la cita de la agenda seleccionada.
        private void MostrarPanelFijo()
        {
            // The fixed panel is rebuilt only when the panel is enabled and not in floating mode.
            // The previous instance is disposed first, and no new one is created when the user
            // lacks permission on the appointment.
            if (MostrarPanelInformativo && _posicionPanelInformativo != EnumPosicionPanel.Emergente)
            {
                // The old panel is disposed before the field is replaced, so its window handle is
                // released rather than left attached to a split panel.
                _pnlInformativo?.Dispose();
                if (TienePermisosCita) _pnlInformativo = new pnlDatosGeneralesAgenda(CitaSeleccionada, Convert.ToInt32(CitaSeleccionada.CustomFields["subusu"]), schAgenda.Width, MenuConfigPanel, 4, true, VistaControlClases);
                else _pnlInformativo = null;
            }

            // Layout is updated even when nothing was rebuilt, so switching to floating mode still
            // collapses both hosts.
            MostrarOcultarPanelInformativo();
        }

        /// <summary>
        /// Places the current information panel in the split container that matches the configured
        /// position, and collapses the host that is not used.
        /// </summary>
        private void MostrarOcultarPanelInformativo()
        {
            // Both hosts are cleared first, so the panel never stays in its old host when the
            // position changes between top and bottom.
            splitSuperior.Panel1.Controls.Clear();
            splitInferior.Panel2.Controls.Clear();
            switch (_posicionPanelInformativo)
            {
                // Floating mode shows nothing inline, so both hosts are collapsed and the panel is
                // not added anywhere.
                case EnumPosicionPanel.Emergente:
                    splitSuperior.Panel1Collapsed = true;
                    splitInferior.Panel2Collapsed = true;
                    break;
                case EnumPosicionPanel.Arriba:
                    // The top host is collapsed when the panel is disabled. The panel is still
                    // added, so turning the flag back on only needs the collapse state to change.
                    splitSuperior.Panel1Collapsed = !MostrarPanelInformativo;
                    splitInferior.Panel2Collapsed = true;
                    splitSuperior.Panel1.Controls.Add(_pnlInformativo);
                    break;
                case EnumPosicionPanel.Abajo:
                    splitSuperior.Panel1Collapsed = true;
                    // The bottom position mirrors the top one, using the second panel of the lower
                    // split container.
                    splitInferior.Panel2Collapsed = !MostrarPanelInformativo;
                    splitInferior.Panel2.Controls.Add(_pnlInformativo);
                    break;
            }
        }
        #endregion

        #region MÉTODOS AUXILIARES DARARIOS

        //Método que obtiene los niveles de privacidad de la cita (cliente y ficha) a los que el usuario no tiene permisos
        //y por tanto debemos ocultar la cita o tarea.
        private List<int> ObtenerNivelesPrivacidadSinPermiso(Appointment cita)
        {
            // An empty list means the appointment may be shown. The list stays empty whenever
            // privacy validation is disabled in the configuration.
            List<int> lstNiveles = new List<int>();
            if (Configuracion.bValidarPrivacidadAgenda)
            {
                int numEmpresa = Convert.ToInt32(cita.CustomFields["empresaBD"]);
                // A company of 0 or below falls back to the company currently active in the
                // application context.
                numEmpresa = (numEmpresa > 0 ? numEmpresa : (AppContext.AppContext.numEmpresa));
                int? nivelPrivacidad = null;
                int? nivelPrivacidadFicha = null;

                // Database nulls leave the level unset, and the permission checks below treat an
                // unset level as level 0.
                if (cita.CustomFields["inivelprivacidad"] != DBNull.Value)
                    nivelPrivacidad = Convert.ToInt32(cita.CustomFields["inivelprivacidad"]);

                if (cita.CustomFields["inivelprivacidadficha"] != DBNull.Value)
                    nivelPrivacidadFicha = Convert.ToInt32(cita.CustomFields["inivelprivacidadficha"]);

                // Permissions are checked against the class-control module or the agenda module,
                // depending on the current view.
                var tipo = VistaControlClases ? ModulosControl.PalantirControlClases : ModulosControl.Agenda;

                // The client-level privacy is checked first and the file-level privacy second.
                // Each level the operator may not access is appended, so the list holds at most
                // two entries.
                if (!Comun.Seguridad.AuxNivelesPrivacidad.TengoPermisoNivel(AppContext.AppContext.instancia, numEmpresa, AppContext.AppContext.operador, (short)(nivelPrivacidad ?? 0), tipo, false))
                    lstNiveles.Add(nivelPrivacidad.Value);

                if (!Comun.Seguridad.AuxNivelesPrivacidad.TengoPermisoNivel(AppContext.AppContext.instancia, numEmpresa, AppContext.AppContext.operador, (short)(nivelPrivacidadFicha ?? 0), tipo, false))
                    lstNiveles.Add(nivelPrivacidadFicha.Value);
            }

            return lstNiveles;
        }
        #endregion

        #region MÉTODOS AUXILIARES OBTENER INFORMACION, CARGAR Y MODIFICAR FICHAS

        //Método para cargar el cliente y la actuación a partir de la cita en la que el usuario hizo clic con el botón derecho del ratón.
        //Además determina si el cliente es a facturar.
        private bool CargarDatosCobros(out segcli actu, out clientes cli, out int iempresa, out bool clifactu, out controlmutua mutua, out DataTable segclidere, bool noFacturarCliente = false, bool esAseguradora = false)
        {
            // All out values are set before any early return, so callers that get false still
            // receive nulls and false rather than unassigned values.
            actu = null;
            cli = null;
            clifactu = false;
            segclidere = null;
            mutua = null;
            int icodcli = 0;

            // This reads the selected appointment's keys. Company, date and line are read before
            // branching because every service lookup below needs them.
            Dictionary<string, object> datosCita = ObtenerDatosActuacion();
            iempresa = Convert.ToInt32(datosCita["numEmpresa"]);
            DateTime dfechaact = Convert.ToDateTime(datosCita["dfechaact"]);
            int linea = Convert.ToInt32(datosCita["linea"]);

            // A missing "iyear" key means a client entry. Case-file entries only reach the insurer
            // warning, and otherwise end with actu and cli still null, so the method returns
            // false.
            if (datosCita.ContainsKey("iyear") == false)
            {
                icodcli = Convert.ToInt32(datosCita["icodcli"]);
                // Insurer billing: cli becomes the insurer while actu is still the patient's
                // actuation, looked up by the patient code icodcli.
                if (esAseguradora)
                {
                    DataTable dMutuas = ServicioClientes.obtenerMutuasPaciente(Instancia, iempresa, icodcli);
                    // With exactly one insurer on file it is used directly. With none or several,
                    // the user picks one.
                    if (dMutuas.Rows.Count == 1)
                    {
                        int icodaseg = (int)dMutuas.Rows[0]["icodcli"];
                        cli = ServicioClientes.buscarCliente(Instancia, iempresa, icodaseg);
                        actu = ServicioHistorial.buscarActuacionCliente(Instancia, iempresa, icodcli, dfechaact, linea);
                    }
                    else
                    {
                        frmSeleccionarFicha frm = null;
                        // With no insurers the picker receives 0 instead of the patient code, so
                        // any insurer can be chosen. With several, it receives the patient code.
                        if (dMutuas.Rows.Count == 0)
                            frm = new frmSeleccionarFicha(AppContext.AppContext.GetContextoEmpresa(iempresa), Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Mutua, 0); //si no hay mutuas, pongo 0 para asignar un paciente cualquiera a la mutua seleccionada
                        else
                            frm = new frmSeleccionarFicha(AppContext.AppContext.GetContextoEmpresa(iempresa), Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Mutua, icodcli);

                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            // Only the first selected client is used. If the dialog is cancelled,
                            // the method returns false and nothing is loaded.
                            cli = ServicioClientes.buscarCliente(Instancia, iempresa, frm.clientesSeleccionados[0]);
                            actu = ServicioHistorial.buscarActuacionCliente(Instancia, iempresa, icodcli, dfechaact, linea);
                        }
                        else return false;
                    }
                }
                else
                {

                    // Normal billing: if the patient has a separate client to invoice, that client
                    // becomes cli and clifactu is set; otherwise the patient itself is used.
                    if (!noFacturarCliente)
                    {
                        clientes cliente = ServicioClientes.BuscarClienteAFacturar(Instancia, iempresa, icodcli);
                        if (cliente != null)
                            clifactu = true;

                        cli = cliente ?? ServicioClientes.buscarCliente(Instancia, iempresa, icodcli);

                        actu = ServicioHistorial.buscarActuacionCliente(Instancia, iempresa, icodcli, dfechaact, linea);
                        // Besides the actuation, this loads the services of that actuation that
                        // are marked for charging, for callers that need the line detail.
                        segclidere = ServicioSegCliDer.getServiciosActuacionMarcaCobro(Instancia, iempresa, icodcli, dfechaact, linea);
                    }
                    else
                    {
                        // When the billing-client lookup is skipped, cli is always the patient and
                        // no service table is loaded.
                        cli = ServicioClientes.buscarCliente(Instancia, iempresa, icodcli);
                        actu = ServicioHistorial.buscarActuacionCliente(Instancia, iempresa, icodcli, dfechaact, linea);
                    }
                }
            }
            else
            {
                if (esAseguradora)
                {
                    // Insurer charging is refused for case-file entries with a message, and the
                    // method returns false.
                    MessageBox.Show("No es posible cobrar a aseguradora una actuación de Expedientes.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            // Success requires both the actuation and the client. Either lookup returning null
            // makes callers abort.
            return actu != null && cli != null;
        }
                        
        #endregion

        #region MÉTODO AGENDA Y CONTROL

        //Método que configura los botones y el ScrollBar situados debajo de los recursos.
        private void ConfigurarResourcesScrollBar()
        {
            // The scrollbar is active only when paging is on (ResourcePerPage not 0) and more
            // resources are selected than fit on one page.
            hScrollBar1.Enabled = ResourceNavigator.ResourcePerPage != 0 && ListaRecursosSeleccionados.Count > ResourceNavigator.ResourcePerPage;

            if (ResourceNavigator.ResourcePerPage > 0)
            {
                // With 10 resources and 4 per page, diffToMax is 6. The step is 100 / 7 = 14 and
                // Maximum is 98, giving seven scroll positions. When the counts are equal, the
                // divisor falls back to 1, so the step is 50 and Maximum is 100.
                int diffToMax = ListaRecursosSeleccionados.Count - ResourceNavigator.ResourcePerPage;
                int devider = diffToMax == 0 ? 1 : diffToMax;

                // Integer division keeps the step whole, so Maximum is recomputed as step times
                // positions rather than left at 100.
                int change = 100 / (devider + 1);

                hScrollBar1.Minimum = 0;
                hScrollBar1.Maximum = change * (devider + 1);
                hScrollBar1.LargeChange = hScrollBar1.SmallChange = change;
            }
            else
            {
                // When ResourcePerPage is 0 all resources are visible, so a single step spans the
                // whole current range.
                hScrollBar1.LargeChange = hScrollBar1.SmallChange = hScrollBar1.Maximum;
            }
        }
                
        //Método que configura los botones que permiten navegar por los recursos seleccionados en la agenda.
        //Navegar por recursos significa mirar los recursos mediante el ScrollBar, y los botones de navegador.
        private void ConfigurarBotonesNavegador()
        {
            // Each navigation button mirrors whether the resource navigator can move in that
            // direction from its current position.
            dataNavigator1.Buttons.First.Enabled = ResourceNavigator.CanNavigateFirst();
            dataNavigator1.Buttons.PrevPage.Enabled = ResourceNavigator.CanNavigatePageBackward();
            dataNavigator1.Buttons.Prev.Enabled = ResourceNavigator.CanNavigateBackward();
            dataNavigator1.Buttons.Last.Enabled = ResourceNavigator.CanNavigateLast();
            dataNavigator1.Buttons.NextPage.Enabled = ResourceNavigator.CanNavigatePageForward();
            dataNavigator1.Buttons.Next.Enabled = ResourceNavigator.CanNavigateForward();

            // Append is enabled only while paging is active and fewer resources are shown than are
            // selected. Remove is enabled when all are shown or more than two per page are shown.
            dataNavigator1.Buttons.Append.Enabled = ResourceNavigator.ResourcePerPage != 0 && ResourceNavigator.ResourcePerPage < ListaRecursosSeleccionados.Count;
            dataNavigator1.Buttons.Remove.Enabled = ResourceNavigator.ResourcePerPage == 0 || ResourceNavigator.ResourcePerPage > 2;
        }

        //Métdodo que resetea los el ScrollBar y los botos (navegador) de los recursos.
        private void ResetResourcesNavigator()
        {
            // The scrollbar, the navigator position and the first page are reset before
            // ResourcePerPage is set to 0. The scrollbar and buttons are recomputed last because
            // both read the new page size.
            hScrollBar1.Value = 0;
            dataNavigator1.Position = 0;
            ResourceNavigator.NavigateFirst();
            ResourceNavigator.ResourcePerPage = 0;
            ConfigurarResourcesScrollBar();
            ConfigurarBotonesNavegador();
        }
        #endregion

        #region MÉTODOS CORREO ENVIO E INVITACIONES

        #region CorreoPlantillasEnvioCita

        /// <summary>
        /// The configuration key depends on whether the selected entry is a client appointment or a
        /// case-file appointment.
        /// </summary>
        private int ObtenerIdPlantilla(int numEmpresa)
        {
            Modelo.Entidades.Plantillas.configplantillas config;
            if (EsCitaCliente)
                config = ServicioPlantillas.buscarConfigplantillas(Instancia, numEmpresa, Modelo.Servicios.ServicioPlantillas.ServicioPlantillas.plantillaDef.CITA_CLIENTE.ToString(), null);
            else
                config = ServicioPlantillas.buscarConfigplantillas(Instancia, numEmpresa, Modelo.Servicios.ServicioPlantillas.ServicioPlantillas.plantillaDef.CITA_EXPEDIENTE.ToString(), null);
            // A missing configuration or empty value yields 0, which callers read as "no template
            // configured".
            return config?.valor ?? 0;
        }

        #endregion

        //Método que obtiene y concatena en un string la dirección de correo de un cliente que depende de una actuación que ha disparado la notificación de email
        private string ObtenerDireccionesCorreo(Dictionary<string, object> datosCita)
        {
            // Builds a string of the client's principal email addresses, each followed by "; ".
            // Two addresses A and B give "A; B; ". Entries without icodcli, such as case files,
            // give an empty string.
            var direccionesNotificaciones = string.Empty;
            DataTable dCorreos = null;
            int iClaveCli = -1;
            // A direct cast is used here, so numEmpresa and icodcli must be stored as boxed int
            // values in the dictionary.
            var numEmpresa = (int)datosCita["numEmpresa"];
            if (datosCita.ContainsKey("icodcli"))
            {
                iClaveCli = (int)datosCita["icodcli"];
                dCorreos = ServicioClientes.obtenerDireccionesCorreo(Instancia, numEmpresa, iClaveCli);
            }
            if (dCorreos != null)
            {
                // Only rows whose principal column equals 1 are used. Secondary addresses of the
                // client are ignored.
                var correoPrincipal = dCorreos.Select("principal = 1");
                foreach (var correo in correoPrincipal)
                    direccionesNotificaciones = direccionesNotificaciones + correo["email"] + "; ";
            }
            return direccionesNotificaciones;
        }
        #endregion

        #region Comunicaciones de la cita

        /// <summary>
        /// Correo de la cita seleccionada al cliente de la ficha o del expediente.
        /// </summary>
        public void EnviarCorreo(bool conAdjuntos = false, string nombreAdjunto = null, int tipoenvioadjuntos = 0)
        {
            // Every public action below starts with this guard, so a menu click with nothing
            // selected does nothing.
            if (!TieneCitaSeleccionada) return;
            var datosCita = ObtenerDatosActuacion();
            int numEmpresa = Convert.ToInt32(datosCita["numEmpresa"]);
            DateTime dfechaact = Convert.ToDateTime(datosCita["dfechaact"]);
            int linea = Convert.ToInt32(datosCita["linea"]);

            // With attachments, the code is the case number or the client code, and iyear is -1
            // for clients. The actuation's attachments and documents are gathered and their paths
            // passed to the attachment mail sender.
            if (conAdjuntos)
            {
                int codigo = datosCita.ContainsKey("iyear") ? Convert.ToInt32(datosCita["inumexp"]) : Convert.ToInt32(datosCita["icodcli"]);
                int iyear = datosCita.ContainsKey("iyear") ? Convert.ToInt32(datosCita["iyear"]) : -1;
                var adjuntos = datosCita.ContainsKey("iyear")
                    ? ServicioAdjuntos.obtenerAdjuntosYDocumentosActuacionExpediente(Instancia, numEmpresa, codigo, iyear, dfechaact, linea)
                    : ServicioAdjuntos.obtenerAdjuntosYDocumentosActuacionCliente(Instancia, numEmpresa, codigo, dfechaact, linea);
                var correo = new Comun.EnviarAdjuntosCorreo(Instancia, numEmpresa, codigo, iyear, AppContext.AppContext.operador, codigo, datosCita.ContainsKey("iyear"), true, dfechaact, linea, -1, CitaSeleccionada.Subject);
                correo.EnviarCorreo(correo.ObtenerRutas(adjuntos), "");
            }
            else if (datosCita.ContainsKey("iyear"))
                Comun.Auxiliar.AuxCorreos.EnviarCorreo(numEmpresa, linea, dfechaact, Convert.ToInt32(datosCita["inumexp"]), Convert.ToInt32(datosCita["iyear"]), nombreAdjunto: nombreAdjunto, tipoenvioadjuntos: tipoenvioadjuntos);
            else
                Comun.Auxiliar.AuxCorreos.EnviarCorreo(numEmpresa, linea, dfechaact, icodcli: Convert.ToInt32(datosCita["icodcli"]), nombreAdjunto: nombreAdjunto, tipoenvioadjuntos: tipoenvioadjuntos);
        }

        /// <summary>
        /// Correo de la cita seleccionada con una plantilla de correo: la indicada, la de citas
        /// configurada (PLANTILLA_DEFECTO) o la que elija el usuario.
        /// </summary>
        public void EnviarCorreoConPlantilla(bool conAdjuntos, Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla tipoPlantilla, bool autoEnviar = false, int idPlantilla = -1, string nombreAdjunto = null, int tipoenvioadjuntos = 0)
        {
            if (!TieneCitaSeleccionada) return;
            var datosCita = ObtenerDatosActuacion();
            int numEmpresa = Convert.ToInt32(datosCita["numEmpresa"]);

            // The template is resolved in this order: an explicit id above 0, then the configured
            // one for PLANTILLA_DEFECTO, then a user selection. Any result of 0 or below at the
            // end aborts the send.
            if (idPlantilla <= 0)
            {
                if (tipoPlantilla == Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.PLANTILLA_DEFECTO)
                    idPlantilla = ObtenerIdPlantilla(numEmpresa);
                if (idPlantilla <= 0)
                    idPlantilla = Comun.Auxiliar.AuxCorreos.SeleccionarPlantillaCorreo(tipoPlantilla, "Historial");
            }
            if (idPlantilla <= 0) return;

            // Recipients are the principal addresses, and the parameters identify the actuation.
            // conAdjuntos is passed as 1 or 0, and autoEnviar controls whether the mail is sent
            // without further user action.
            Comun.Auxiliar.EnviarDatos.EnviarCorreoConPlantilla(numEmpresa, AppContext.AppContext.operador.CodOpe, ObtenerDireccionesCorreo(datosCita), idPlantilla, ObtenerParametrosPlantilla(datosCita),
                Comun.Auxiliar.EnviarDatos.TipoEnvioPlantillaCorreo.Actuacion, nombreAdjunto, tipoenvioadjuntos, CitaSeleccionada.Subject, conAdjuntos ? 1 : 0, autoSend: autoEnviar);
        }

        /// <summary>
        /// Confirmación de la cita por correo con la plantilla de citas configurada; sin ella, el
        /// usuario elige la plantilla.
        /// </summary>
        public void ConfirmacionCorreo()
        {
            EnviarCorreoConPlantilla(false, Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.PLANTILLA_DEFECTO);
        }

        /// <summary>
        /// Confirmación de la cita por WhatsApp con la plantilla predeterminada.
        /// </summary>
        public void ConfirmacionWhatsApp()
        {
            EnviarWhatsApp(true);
        }

        /// <summary>
        /// WhatsApp al cliente de la cita seleccionada. Con aceptacion, envía el enlace de
        /// aceptación del documento indicado.
        /// </summary>
        public void EnviarWhatsApp(bool enviarConPredeterminada, string guidDocumento = null, bool aceptacion = false)
        {
            if (!TieneCitaSeleccionada) return;
            var datosCita = ObtenerDatosActuacion();
            int numEmpresa = Convert.ToInt32(datosCita["numEmpresa"]);
            DateTime dfechaact = Convert.ToDateTime(datosCita["dfechaact"]);
            int linea = Convert.ToInt32(datosCita["linea"]);

            // For a case file, the WhatsApp recipient is the case's client. If the case is not
            // found, code 0 is passed. The acceptance link option applies only to client entries.
            if (datosCita.ContainsKey("iyear"))
            {
                int inumexp = Convert.ToInt32(datosCita["inumexp"]);
                int iyear = Convert.ToInt32(datosCita["iyear"]);
                var expediente = ServicioExpedientes.buscarExpediente(Instancia, numEmpresa, inumexp, iyear);
                Comun.WhatsApp.WhatsApp.EnviarWhatsApp(Instancia, numEmpresa, expediente?.codcliente ?? 0, linea, dfechaact, inumexp, iyear, enviarConpredeterminada: enviarConPredeterminada);
            }
            else if (aceptacion)
                Comun.WhatsApp.WhatsApp.EnviarWhatsAppAceptacion(Instancia, numEmpresa, Convert.ToInt32(datosCita["icodcli"]), linea, dfechaact, guidDocumento ?? "", operador: AppContext.AppContext.operador);
            else
                Comun.WhatsApp.WhatsApp.EnviarWhatsApp(Instancia, numEmpresa, Convert.ToInt32(datosCita["icodcli"]), linea, dfechaact, enviarConpredeterminada: enviarConPredeterminada);
        }

        /// <summary>
        /// Correo de aceptación de la cita seleccionada.
        /// </summary>
        public void MailAcceptCorreo()
        {
            if (!TieneCitaSeleccionada) return;
            var datosCita = ObtenerDatosActuacion();
            int numEmpresa = Convert.ToInt32(datosCita["numEmpresa"]);
            bool esExpediente = datosCita.ContainsKey("iyear");
            int codigo = esExpediente ? Convert.ToInt32(datosCita["inumexp"]) : Convert.ToInt32(datosCita["icodcli"]);
            int iyear = esExpediente ? Convert.ToInt32(datosCita["iyear"]) : -1;
            // The same CONFIGURABLE signing type is given to the attachment sender and to the mail
            // helper, so both build an acceptance mail.
            var portfirma = Modelo.DocSign.Entidades.configDocSign.tipoElementoFirmado.CONFIGURABLE;

            var eAdjuntos = new Comun.EnviarAdjuntosCorreo(Instancia, numEmpresa, codigo, iyear, AppContext.AppContext.operador, esExpediente ? -1 : codigo, false, true,
                Convert.ToDateTime(datosCita["dfechaact"]), Convert.ToInt32(datosCita["linea"]), tipoAccept: portfirma);
            // Attachment selection is turned off, so the acceptance mail goes out without asking
            // which actuation files to attach.
            eAdjuntos.SeleccionarAdjuntosActuacion = false;
            Comun.Auxiliar.AuxCorreos.EnviarCorreo(esExpediente ? Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Expediente : Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.Cliente, AppContext.AppContext.operador, null, eAdjuntos,
                AppContext.AppContext.configuracion, tipoAccept: portfirma);
        }

        /// <summary>
        /// Cobro con tarjeta de la cita seleccionada: envía la plantilla de cobro por correo o por
        /// WhatsApp. Solo en el producto Cloud.
        /// </summary>
        public void CobrarConTarjeta(bool enviarCobroCorreo)
        {
            // Card charging is offered only when the client-server cloud configuration flag is
            // set. Otherwise a warning is shown and nothing is sent.
            if (!Modelo.Configuracion.ObtenerConfiguracion.CloudClienteServidor)
                Comun.Auxiliar.MessageBoxHelper.ShowWarning("Esta opción solo está disponible en nuestro producto Cloud.");
            else if (enviarCobroCorreo)
                EnviarCorreoConPlantilla(false, Modelo.Correo.AuxiliarCorreo.TipoSeleccionPlantilla.AntesFirma);
            else
                EnviarWhatsApp(false);
        }

        /// <summary>
        /// Imprime una plantilla Word con la cita seleccionada; con imprimirYCorreoDoc y
        /// correoPlantilla, envía además el documento por correo.
        /// </summary>
        public void Imprimir(bool correoPlantilla = false, Comun.PlantillasWord.Auxiliar.WordHelper.accionImprimir accionImprimir = Comun.PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimir, bool enPdf = false)
        {
            if (!TieneCitaSeleccionada) return;
            var datosCita = ObtenerDatosActuacion();
            int numEmpresa = Convert.ToInt32(datosCita["numEmpresa"]);
            bool esExpediente = datosCita.ContainsKey("iyear");

            bool blinea;
            // The user picks a Word template. blinea returns whether the template works on a
            // single actuation line, and the last flag limits the choice to client templates when
            // the entry is not a case file.
            var plantilla = Comun.PlantillasWord.Auxiliar.WordHelper.SeleccionarPlantillaWord(Instancia, numEmpresa, out blinea, true, !esExpediente);
            // A null template or id -1 means the selection was cancelled.
            if (plantilla == null || plantilla.id == -1) return;
            string ruta = ImprimirPlantillaCita(datosCita, plantilla, blinea, accionImprimir, enPdf);

            // The printed document is mailed only when mail was requested, the action is
            // print-and-mail, and printing returned a path.
            if (correoPlantilla && accionImprimir == Comun.PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimirYCorreoDoc && !string.IsNullOrEmpty(ruta))
            {
                int codigo = esExpediente ? Convert.ToInt32(datosCita["inumexp"]) : Convert.ToInt32(datosCita["icodcli"]);
                int iyear = esExpediente ? Convert.ToInt32(datosCita["iyear"]) : -1;
                var enviarCorreo = new Comun.EnviarAdjuntosCorreo(Instancia, numEmpresa, codigo, iyear, AppContext.AppContext.operador, esExpediente ? -1 : codigo, false, true,
                    Convert.ToDateTime(datosCita["dfechaact"]), Convert.ToInt32(datosCita["linea"]), -1);
                enviarCorreo.SeleccionarAdjuntosActuacion = false;
                var tipoAdjunto = esExpediente ? Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente : Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente;
                Comun.Auxiliar.AuxCorreos.EnviarCorreo(tipoAdjunto, AppContext.AppContext.operador, new List<string> { ruta }, enviarCorreo, AppContext.AppContext.GetContextoEmpresa(numEmpresa).configuracion);
            }
        }

        /// <summary>
        /// Imprime la plantilla de un atajo RPA con la cita seleccionada y devuelve la ruta del documento.
        /// </summary>
        public string ImprimirAtajosRPA(Modelo.Entidades.Plantillas.linedcto plantilla)
        {
            // Returns null when there is no selection or no template. RPA shortcuts never pass
            // line data, because blinea is false here.
            if (!TieneCitaSeleccionada || plantilla == null) return null;
            return ImprimirPlantillaCita(ObtenerDatosActuacion(), plantilla, false, Comun.PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimir, false);
        }

        private string ImprimirPlantillaCita(Dictionary<string, object> datosCita, Modelo.Entidades.Plantillas.linedcto plantilla, bool blinea,
            Comun.PlantillasWord.Auxiliar.WordHelper.accionImprimir accionImprimir, bool enPdf)
        {
            int numEmpresa = Convert.ToInt32(datosCita["numEmpresa"]);
            DateTime dfechaact = Convert.ToDateTime(datosCita["dfechaact"]);
            int linea = Convert.ToInt32(datosCita["linea"]);
            bool esExpediente = datosCita.ContainsKey("iyear");
            int codigo = esExpediente ? Convert.ToInt32(datosCita["inumexp"]) : Convert.ToInt32(datosCita["icodcli"]);
            int iyear = esExpediente ? Convert.ToInt32(datosCita["iyear"]) : -1;

            var contexto = AppContext.AppContext.GetContextoEmpresa(numEmpresa);
            var datosImprimir = new List<string>();
            // Line data is encoded as "code,year,date,line", for example "1520,-1,<date>,3" for a
            // client entry. The date uses DateTime's default culture formatting.
            if (blinea) datosImprimir.Add(string.Format("{0},{1},{2},{3}", codigo, iyear, dfechaact, linea));
            var tipoAdjunto = esExpediente ? Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ActuacionExpediente : Comun.Adjuntos.AdjuntosAuxiliar.TipoAdjunto.ActuacionCliente;
            // Output is PDF when requested or when the company configuration sets bImpDocpdf to 1.
            return Comun.PlantillasWord.Auxiliar.WordHelper.imprimirPlantilla(contexto, plantilla.plantilla, plantilla.id, esExpediente ? Modelo.Plantillas.tipoPlantilla.Actuacion : Modelo.Plantillas.tipoPlantilla.Cliente,
                codigo, iyear, tipoAdjunto, datosImprimir, dfechaact, linea, "", enPdf || contexto.configuracion.bImpDocpdf == 1, accion: accionImprimir);
        }

        /// <summary>
        /// Guarda las citas seleccionadas para pegarlas como copias.
        /// </summary>
        public void Copiar()
        {
            if (!TieneCitaSeleccionada) return;
            // The selection is snapshotted into an array, and the cut buffer is cleared, so only
            // one pending paste mode exists at a time.
            _citasCopiadas = schAgenda.SelectedAppointments.ToArray();
            _citasCortadas = null;
        }

        /// <summary>
        /// Guarda las citas seleccionadas para moverlas al pegar.
        /// </summary>
        public void Cortar()
        {
            if (!TieneCitaSeleccionada) return;
            // Cutting clears the copy buffer, so the next paste moves these appointments instead
            // of duplicating them.
            _citasCortadas = schAgenda.SelectedAppointments.ToArray();
            _citasCopiadas = null;
        }

        /// <summary>
        /// Pega en el intervalo seleccionado las citas copiadas (como copias) o cortadas (se mueven
        /// una sola vez).
        /// </summary>
        public void Pegar()
        {
            // Pasting needs a selected time interval, which supplies the target start and
            // resource.
            if (!TieneIntervaloSeleccionado) return;
            // Copies take precedence. The copy buffer is not cleared, so the same appointments can
            // be pasted repeatedly.
            if (_citasCopiadas != null)
            {
                foreach (Appointment cita in _citasCopiadas)
                    CopiarCita(cita);
            }
            else if (_citasCortadas != null)
            {
                // Every cut appointment goes to the same start and resource and keeps its
                // duration, so a 30-minute entry pasted at 10:00 ends at 10:30. Several cut
                // entries end up overlapping.
                DateTime inicio = schAgenda.SelectedInterval.Start;
                object recurso = schAgenda.SelectedResource.Id;
                foreach (Appointment cita in _citasCortadas)
                    MoverCita(cita, inicio, inicio.Add(cita.Duration), recurso);
                // The cut buffer is cleared after one paste, so a second paste does nothing until
                // something is cut or copied again.
                _citasCortadas = null;
            }
            schAgenda.Refresh();
        }

        public void IrAFicha()
        {
            if (!TieneCitaSeleccionada) return;
            var datosCita = ObtenerDatosActuacion();
            // The whole appointment dictionary is passed, so the helper can tell client entries
            // from case files.
            Comun.Auxiliar.AuxActuaciones.IrAFicha(datosCita, Convert.ToInt32(datosCita["numEmpresa"]));
        }

        public void IrAHistorial()
        {
            if (!TieneCitaSeleccionada) return;
            Comun.Auxiliar.AuxActuaciones.IrAHistorial(ObtenerDatosActuacion());
        }

        public void IrADocManager()
        {
            if (!TieneCitaSeleccionada) return;
            var datosCita = ObtenerDatosActuacion();
            var parametros = new Comun.Auxiliar.EnviarDatos.ParametrosDocManager();
            parametros.NumEmpresa = Convert.ToInt32(datosCita["numEmpresa"]);
            // Case files pass the case number and year. Client entries put the client code into
            // Inumexp and leave Iyear unset.
            if (datosCita.ContainsKey("iyear"))
            {
                parametros.Inumexp = Convert.ToInt32(datosCita["inumexp"]);
                parametros.Iyear = Convert.ToInt32(datosCita["iyear"]);
            }
            else
                parametros.Inumexp = Convert.ToInt32(datosCita["icodcli"]);
            Comun.Auxiliar.EnviarDatos.AbrirDocManager(AppContext.AppContext.operador, parametros);
        }

        public void IrAEconomico()
        {
            if (!TieneCitaSeleccionada) return;
            var datosCita = ObtenerDatosActuacion();
            int numEmpresa = Convert.ToInt32(datosCita["numEmpresa"]);
            var contexto = AppContext.AppContext.GetContextoEmpresa(numEmpresa);
            if (datosCita.ContainsKey("iyear"))
            {
                int inumexp = Convert.ToInt32(datosCita["inumexp"]);
                int iyear = Convert.ToInt32(datosCita["iyear"]);
                // When the app setting TempActivarEconomicoDELPHI equals "1", the accounts are
                // opened through irACuentas. Otherwise the economic form is opened as a
                // single-instance window.
                if (System.Configuration.ConfigurationManager.AppSettings["TempActivarEconomicoDELPHI"] == "1")
                    Comun.Auxiliar.EnviarDatos.irACuentas(AppContext.AppContext.operador, inumexp, numEmpresa, iyear);
                else
                    Comun.Clientes.Auxiliar.GestionVentanas.AbrirVentanaUnica(Comun.Facturas.frmEconomico.CrearFormEconomico(contexto, inumexp, iyear));
            }
            else
            {
                int icodcli = Convert.ToInt32(datosCita["icodcli"]);
                if (System.Configuration.ConfigurationManager.AppSettings["TempActivarEconomicoDELPHI"] == "1")
                    Comun.Auxiliar.EnviarDatos.irACuentas(AppContext.AppContext.operador, icodcli, numEmpresa);
                else
                    Comun.Clientes.Auxiliar.GestionVentanas.AbrirVentanaUnica(Comun.Facturas.frmEconomico.CrearFormEconomico(contexto, icodcli, false));
            }
        }

        public void IrAOdontograma()
        {
            // The odontogram applies only to client appointments, so case-file entries are
            // ignored.
            if (!TieneCitaSeleccionada || !EsCitaCliente) return;
            var datosCita = ObtenerDatosActuacion();
            Comun.Auxiliar.EnviarDatos.AbrirOdontograma(AppContext.AppContext.operador, Convert.ToInt32(datosCita["numEmpresa"]), Convert.ToInt32(datosCita["icodcli"]), "odont");
        }

        /// <summary>
        /// Mensaje interno sobre la cita seleccionada.
        /// </summary>
        public void EnviarMensajeInterno()
        {
            if (!TieneCitaSeleccionada) return;
            var datosCita = ObtenerDatosActuacion();
            // The code is the case number or the client code, and the year is -1 for clients. No
            // message id is given (-1), and the actuation's line and date are passed.
            int codigo = datosCita.ContainsKey("iyear") ? Convert.ToInt32(datosCita["inumexp"]) : Convert.ToInt32(datosCita["icodcli"]);
            int year = datosCita.ContainsKey("iyear") ? Convert.ToInt32(datosCita["iyear"]) : -1;
            Comun.Correo.Mensajes_Internos.AuxMensajesInternos.EnviarNuevoMensaje(codigo, year, -1, Convert.ToInt32(datosCita["linea"]), Convert.ToDateTime(datosCita["dfechaact"]));
        }

        /// <summary>
        /// Correo con la cita seleccionada: con la plantilla de citas configurada o, sin ella, un
        /// correo con la descripción de la cita como asunto.
        /// </summary>
        public void EnviarActuacion()
        {
            if (!TieneCitaSeleccionada) return;
            var datosCita = ObtenerDatosActuacion();
            int numEmpresa = Convert.ToInt32(datosCita["numEmpresa"]);
            // With a configured appointment template, the mail uses it. Otherwise a plain mail is
            // opened with the appointment subject as its text.
            int idPlantilla = ObtenerIdPlantilla(numEmpresa);
            if (idPlantilla > 0)
                Comun.Auxiliar.EnviarDatos.EnviarCorreoConPlantilla(numEmpresa, AppContext.AppContext.operador.CodOpe, ObtenerDireccionesCorreo(datosCita), idPlantilla,
                    ObtenerParametrosPlantilla(datosCita), Comun.Auxiliar.EnviarDatos.TipoEnvioPlantillaCorreo.Actuacion);
            else
            {
                int codigo = datosCita.ContainsKey("iyear") ? Convert.ToInt32(datosCita["inumexp"]) : Convert.ToInt32(datosCita["icodcli"]);
                int year = datosCita.ContainsKey("iyear") ? Convert.ToInt32(datosCita["iyear"]) : -1;
                Comun.Auxiliar.EnviarDatos.EnviarCorreo(numEmpresa, AppContext.AppContext.operador, codigo, year, -1, ObtenerDireccionesCorreo(datosCita), CitaSeleccionada.Subject, null, -1,
                    Convert.ToDateTime(datosCita["dfechaact"]), Convert.ToInt32(datosCita["linea"]), -1, 1);
            }
        }

        public void ImprimirPlantillaPDF()
        {
            // Prints with the default print action and PDF output forced.
            Imprimir(false, Comun.PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimir, true);
        }

        public void ImprimirWacom()
        {
            // Uses the firmaWacom action with PDF output.
            Imprimir(false, Comun.PlantillasWord.Auxiliar.WordHelper.accionImprimir.firmaWacom, true);
        }

        /// <summary>
        /// Vista previa de impresión de la agenda tal como se ve.
        /// </summary>
        public void ImprimirVistaAgenda()
        {
            // The scheduler's own display-text and view-customising handlers are passed, so the
            // printed view shows the same captions as the screen.
            new Comun.Agenda.Imprimir.ImprimirVistaControlador(schAgenda, schAgenda_InitAppointmentDisplayText, schAgenda_AppointmentViewInfoCustomizing, this);
        }

        /// <summary>
        /// SMS al cliente de la cita seleccionada.
        /// </summary>
        public void EnviarSMS()
        {
            if (!TieneCitaSeleccionada) return;
            // The SMS helper takes a data row built from the selected appointment instead of the
            // dictionary used elsewhere.
            Comun.Auxiliar.AuxActuaciones.EnviarSMS(ObtenerDataRowEquivalente());
        }

        /// <summary>
        /// Marca como realizadas las citas seleccionadas que no lo están, y como no realizadas las
        /// que sí, guardando cada actuación.
        /// </summary>
        public async System.Threading.Tasks.Task MarcarRzdNoRzd()
        {
            // Each selected entry is toggled on its own: a value of 1 becomes 0 and any other
            // value becomes 1. Entries whose actuation is not found are skipped.
            if (!TieneCitaSeleccionada) return;
            foreach (Appointment cita in CitasSeleccionadas)
            {
                var datosCita = ObtenerDatosActuacion(cita);
                int numEmpresa = Convert.ToInt32(datosCita["numEmpresa"]);
                IActuacion actuacion = ObtenerActuacion(cita);
                if (actuacion == null) continue;
                actuacion.acturealizada = (short)(actuacion.acturealizada == 1 ? 0 : 1);
                // The save runs on a worker thread but is awaited before the next entry, so saves
                // happen one at a time in selection order.
                await System.Threading.Tasks.Task.Run(() =>
                {
                    if (actuacion is segcli actuCliente)
                        ServicioHistorial.actualizarActuacionCliente(Instancia, numEmpresa, actuCliente);
                    else
                        ServicioHistorial.actualizarActuacionExpediente(Instancia, numEmpresa, (segexp)actuacion);
                });
                // The appointment's field is updated only after the save returns, so the display
                // matches what was stored.
                cita.CustomFields["acturealizada"] = actuacion.acturealizada;
            }
            schAgenda.Refresh();
        }

        /// <summary>
        /// Traspasa la cita seleccionada a otra ficha, que elige el usuario.
        /// </summary>
        public void Traspasar()
        {
            if (!TieneCitaSeleccionada) return;
            // The selected rows feed the copy routine, and the first row is passed as the
            // reference actuation. An empty table ends the transfer.
            DataTable datos = ObtenerDataTableSeleccionados();
            if (datos.Rows.Count == 0) return;
            int numEmpresa = Convert.ToInt32(ObtenerDatosActuacion()["numEmpresa"]);
            var opciones = new Modelo.Servicios.ServicioHistorial.opcionesMoverActuacion() { Traspasar = true };
            var creados = Comun.Historial.Auxiliar.MoverHistorial.CopiarActuaciones(AppContext.AppContext.GetContextoEmpresa(numEmpresa), Modelo.Gestor.ModulosControl.Agenda,
                datos, datos.Rows[0], null, opciones, origenCliente: EsCitaCliente, seleccionMultiple: false, esAgenda: true, graphContext: AppContext.AppContext.GraphContext);
            // The agenda is reloaded only when at least one actuation was created at the
            // destination.
            if (creados.Count > 0) RecargarAgenda?.Invoke(null, null);
        }

        /// <summary>
        /// Alta del cobro de la cita seleccionada (de cliente), al cliente a facturar si lo tiene;
        /// con pendiente, el cobro queda pendiente.
        /// </summary>
        public void CobrarAgenda(bool pendiente)
        {
            if (!TieneCitaSeleccionada) return;
            // When loading fails or is cancelled, nothing is charged. The charge goes to the
            // invoicing client when one exists, and clifactu tells the charge form so.
            if (!CargarDatosCobros(out segcli actu, out clientes cli, out int iempresa, out bool clifactu, out controlmutua mutua, out DataTable segclidere)) return;
            var cobro = new Comun.Facturas.Clases.AuxCobros(AppContext.AppContext.GetContextoEmpresa(iempresa)).Alta(cli, null, actuacion: actu, esAgenda: true, clifactu: clifactu, pendiente: pendiente);
            if (cobro != null) RecargarAgenda?.Invoke(null, null);
        }

        /// <summary>
        /// Alta del cobro de la cita seleccionada a la aseguradora del paciente.
        /// </summary>
        public void CobraraAseguradora()
        {
            if (!TieneCitaSeleccionada) return;
            if (!CargarDatosCobros(out segcli actu, out clientes cli, out int iempresa, out bool clifactu, out controlmutua mutua, out DataTable segclidere, esAseguradora: true)) return;
            // cli is the insurer chosen in CargarDatosCobros, so its code is passed as the insurer
            // while actu stays the patient's actuation.
            var cobro = new Comun.Facturas.Clases.AuxCobros(AppContext.AppContext.GetContextoEmpresa(iempresa)).Alta(cli, null, actuacion: actu, esAgenda: true, icodcliAseguradora: cli.icodcli);
            if (cobro != null) RecargarAgenda?.Invoke(null, null);
        }

        /// <summary>
        /// Imprime una plantilla Word con la cita seleccionada: con plantillas .NET, como Imprimir;
        /// si no, la imprime el programa de escritorio con el origen indicado.
        /// </summary>
        public void ImprimirPlantillaWord(bool enPdf = false, bool imprimirEnEmail = false, Comun.Auxiliar.EnviarDatos.origenTipoImpresion origen = Comun.Auxiliar.EnviarDatos.origenTipoImpresion.Ninguno,
            Comun.PlantillasWord.Auxiliar.WordHelper.accionImprimir accion = Comun.PlantillasWord.Auxiliar.WordHelper.accionImprimir.imprimir, bool lineaSeleccionada = false)
        {
            if (!TieneCitaSeleccionada) return;
            // With .NET Word templates enabled, the print goes through Imprimir. The origin and
            // email flags then have no effect.
            if (Configuracion.busarplantillaswordnet)
            {
                Imprimir(false, accion, enPdf);
                return;
            }
            var datosCita = ObtenerDatosActuacion();
            int numEmpresa = Convert.ToInt32(datosCita["numEmpresa"]);
            bool esExpediente = datosCita.ContainsKey("iyear");
            bool blinea;
            var plantilla = Comun.PlantillasWord.Auxiliar.WordHelper.SeleccionarPlantillaWord(Instancia, numEmpresa, out blinea, true, !esExpediente);
            if (plantilla == null || plantilla.id == -1) return;
            int codigo = esExpediente ? Convert.ToInt32(datosCita["inumexp"]) : Convert.ToInt32(datosCita["icodcli"]);
            int iyear = esExpediente ? Convert.ToInt32(datosCita["iyear"]) : -1;
            DateTime dfechaact = Convert.ToDateTime(datosCita["dfechaact"]);
            int linea = Convert.ToInt32(datosCita["linea"]);
            // Email and line flags are passed as 1 or 0. The line flag is set when the template
            // works on a line or the caller asks for it, and the line data string is always
            // included.
            Comun.Auxiliar.EnviarDatos.ImprimirPlantilla(codigo, plantilla.id, iyear, linea, dfechaact, null, null, null, imprimirEnEmail ? 1 : 0, (blinea || lineaSeleccionada) ? 1 : 0, -1,
                new List<string> { string.Format("{0},{1},{2},{3}", codigo, iyear, dfechaact, linea) }, origen);
        }

        /// <summary>
        /// Videoconferencia Zoom con el cliente de la cita seleccionada (en expedientes, el cliente del
        /// expediente; -1 sin cliente).
        /// </summary>
        public void CrearConferenciaZoom()
        {
            if (!TieneCitaSeleccionada) return;
            var datosCita = ObtenerDatosActuacion();
            int numEmpresa = Convert.ToInt32(datosCita["numEmpresa"]);
            int icodcli = -1;
            // For a case file, the conference client is the case's client, or -1 when the case is
            // not found.
            if (datosCita.ContainsKey("iyear"))
                icodcli = ServicioExpedientes.buscarExpediente(Instancia, numEmpresa, Convert.ToInt32(datosCita["inumexp"]), Convert.ToInt32(datosCita["iyear"]))?.codcliente ?? -1;
            else
                icodcli = Convert.ToInt32(datosCita["icodcli"]);
            Comun.VideoConferencia.FactoriaConferencias.CrearConferencia(Comun.VideoConferencia.FactoriaConferencias.TipoConferencia.Zoom, numEmpresa, icodcli);
        }

        /// <summary>
        /// Cobro de los tratamientos del último odontograma del paciente de la cita seleccionada.
        /// </summary>
        public void CobrarTratamientos()
        {
            if (!TieneCitaSeleccionada || !EsCitaCliente) return;
            var datosCita = ObtenerDatosActuacion();
            int numEmpresa = Convert.ToInt32(datosCita["numEmpresa"]);
            // Only client entries apply, because the patient code drives the odontogram treatment
            // lookup.
            Comun.Facturas.Clases.AuxCobros.CobrarTratamientos(AppContext.AppContext.GetContextoEmpresa(numEmpresa), numEmpresa, Convert.ToInt32(datosCita["icodcli"]));
        }

        /// <summary>
        /// Alta de la factura de la cita seleccionada (de cliente), al cliente a facturar si lo tiene,
        /// con la opción de cobrarla.
        /// </summary>
        public void CobrarConFactura()
        {
            if (!TieneCitaSeleccionada) return;
            if (!CargarDatosCobros(out segcli actu, out clientes cli, out int iempresa, out bool clifactu, out controlmutua mutua, out DataTable segclidere)) return;
            // The invoice is for cli, which may be the invoicing client, while icodcliActuacion
            // keeps the patient who owns the actuation. A charge checkbox is shown on the form.
            using (var frm = Comun.Facturas.frmEditarFactura.CrearFormAltaFactura(AppContext.AppContext.GetContextoEmpresa(iempresa), AppContext.AppContext.ejercicio,
                Modelo.Servicios.ServicioFacturacion.ClaseCuenta.OFICIAL, false, cli.icodcli, "", icodcliActuacion: actu.icodcli, verCheckCobrar: true, actuacion: actu))
            {
                // The agenda is reloaded only when the invoice form closes with OK.
                if (frm.ShowDialog(this) == DialogResult.OK) RecargarAgenda?.Invoke(null, null);
            }
        }

        private Dictionary<string, object> ObtenerParametrosPlantilla(Dictionary<string, object> datosCita)
        {
            DateTime dfechaact = Convert.ToDateTime(datosCita["dfechaact"]);
            int linea = Convert.ToInt32(datosCita["linea"]);
            // Case files build parameters from case number, year, line and date; client entries
            // use client code, line and date.
            if (datosCita.ContainsKey("iyear"))
                return Comun.Auxiliar.EnviarDatos.GenerateParameters(Convert.ToInt32(datosCita["inumexp"]), Convert.ToInt32(datosCita["iyear"]), linea, dfechaact);
            return Comun.Auxiliar.EnviarDatos.GenerateParameters(Convert.ToInt32(datosCita["icodcli"]), linea, dfechaact);
        }

        #endregion

        #region Recordatorio

        /// <summary>
        /// Turns a reminder option into a TimeSpan by parsing its description as a number, one
        /// whitespace character and a unit word. "2 días" gives 2 days, "1 sem" gives 7 days, "30
        /// min" gives 30 minutes.
        /// </summary>
        private TimeSpan ObtenerTiempoRecordatorio(Modelo.Servicios.ServicioHistorial.TipoAvisoActuacion tiempoAvisoActuacion)
        {
            TimeSpan tiempoRecordatorio = new TimeSpan(0);
            var opcion = Regex.Match(tiempoAvisoActuacion.ToDescription(), @"(\d+)\s(\w+)");
            // If the description does not match, or the unit word is not one of the listed ones
            // exactly, the result stays zero.
            if (opcion.Success)
            {
                var numero = int.Parse(opcion.Groups[1].ToString());
                switch (opcion.Groups[2].ToString())
                {
                    case "min":
                        tiempoRecordatorio = TimeSpan.FromMinutes(numero);
                        break;
                    case "hor":
                        tiempoRecordatorio = TimeSpan.FromHours(numero);
                        break;
                    case "día":
                    case "días":
                        tiempoRecordatorio = TimeSpan.FromDays(numero);
                        break;
                    case "sem":
                        tiempoRecordatorio = TimeSpan.FromDays(numero * 7); // 1 semana = 7 días
                        break;
                }
            }
            return tiempoRecordatorio;
        }


        #endregion

        #region MÉTODOS SYSTEM
        /// <summary>
        /// Returns null when nothing is selected or when the selected entry's actuation cannot be
        /// found.
        /// </summary>
        private IActuacion ObtenerActuacionSeleccionada()
        {
            IActuacion actuacion = null;

            if (TieneCitaSeleccionada)
                actuacion = ObtenerActuacion(CitaSeleccionada);

            return actuacion;
        }

        /// <summary>
        /// Looks up the stored actuation behind an appointment: client history when there is no
        /// "iyear" key, and case-file history with the extra flag set otherwise.
        /// </summary>
        private IActuacion ObtenerActuacion(Appointment appointment)
        {
            IActuacion actuacion = null;
            Dictionary<string, object> datosCita = ObtenerDatosActuacion(appointment);
            int iempresa = Convert.ToInt32(datosCita["numEmpresa"]);                        
            DateTime dfechaact = Convert.ToDateTime(datosCita["dfechaact"]);
            int linea = Convert.ToInt32(datosCita["linea"]);

            if (datosCita.ContainsKey("iyear") == false)
            {
                int icodcli = Convert.ToInt32(datosCita["icodcli"]);
                actuacion = ServicioHistorial.buscarActuacionCliente(Instancia, iempresa, icodcli, dfechaact, linea);                
            }
            else
            {
                int inumexp = Convert.ToInt32(datosCita["inumexp"]);
                int iyear = Convert.ToInt32(datosCita["iyear"]);
                actuacion = ServicioHistorial.buscarActuacionExpediente(AppContext.AppContext.instancia, iempresa, inumexp, iyear, dfechaact, linea, true);                
            }

            return actuacion;
        }

        private string ObtenerNombreUsuario(int? iempresa, int icodsubusu)
        {
            List<subusu> lstUsuarios = new List<subusu>();

            // Code 0 stands for the office itself and always maps to NOMBRE_DESPACHO, without
            // searching the user lists.
            if (icodsubusu == 0)
                return NOMBRE_DESPACHO;

            // With a company, only that company's users are searched, and an unknown company gives
            // an empty list. Without one, all companies are flattened and the first matching code
            // wins.
            if (iempresa.HasValue)
            {
                if (DicUsuarios.ContainsKey(iempresa.Value))
                    lstUsuarios = DicUsuarios[iempresa.Value];
            }
            else
                lstUsuarios = DicUsuarios.SelectMany(k => k.Value).ToList();

            // Returns null when no user has that code.
            return lstUsuarios.FirstOrDefault(u => u.icodsubusu == icodsubusu)?.nombre;
        }

        private int? ObtenerCodigoUsuario(int iempresa, string nombre)
        {
            // Reverse of ObtenerNombreUsuario: NOMBRE_DESPACHO maps back to 0, and an unknown name
            // gives null.
            if (nombre == NOMBRE_DESPACHO)
                return 0;

            // The indexer requires iempresa to be a key in DicUsuarios and throws
            // KeyNotFoundException otherwise.
            return DicUsuarios[iempresa].FirstOrDefault(u => u.nombre == nombre)?.icodsubusu;
        }

        #endregion

        #region AULA

        /// <summary>
        /// Función de apoyo para obtener el nombre del Aula en caso de no tenerlo asignado le pone el nombre predeterminado de sin aula
        /// </summary>
        /// <param name="aula">Nombre del aula</param>
        /// <returns>Nombre del aula o Sin aula</returns>
        public static string ObtenerNombreAula(string aula)
        {
            return String.IsNullOrEmpty(aula) ? Modelo.Servicios.ServicioHistorial.ServicioHistorial.SIN_AULA : aula;
        }
        #endregion
    }
}
