/*
 * Runs a modal dialog that records the outcome of a phone call to a client: the client's phone
 * numbers, a description and one result (call back at a date and time, interested with an optional
 * scheduled activity, or not interested). The Load handler fetches the client and any activity
 * already linked to the call, then fills the controls. Aceptar validates the choices, offers to
 * save edited phone numbers, copies the controls into the call record, creates, updates or deletes
 * that record, and logs a completed "Llamada" activity in the client history. The field
 * actuacionAgendada is shared by scheduling, unscheduling and saving. _estadoAnterior remembers
 * the last chosen result so that switching results can clear the description.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Modelo.Entidades;
using Modelo.Contexto;
using Modelo.Conversores;

namespace Comun.Llamadas
{
    using static Modelo.Factorias.Servicios;
    public class frmGestionLlamada : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Passed unchanged to every service call made by this form.
        /// </summary>
        private string instancia;
        private Modelo.Entidades.Operador operador;

        /// <summary>
        /// Activity linked to this call, or null. It is loaded from the call's
        /// dfechaactuagendada/lineaactuagendada, replaced by Agendar and cleared by Desagendar, and
        /// GuardarUI writes its date and line back into the call.
        /// </summary>
        private segcli actuacionAgendada;

        private clientes cliente;
        private consultaLlamada consultaLlamada;

        /// <summary>
        /// Last result the user moved to. Each result handler compares against it to decide whether
        /// to clear txtDescrip, then overwrites it.
        /// </summary>
        private consultaLlamada.EstadoLlamada _estadoAnterior;

        private System.Windows.Forms.Panel panelDatosCliente;
        private System.Windows.Forms.Label lbNombreCliente;
        private System.Windows.Forms.Panel panelLlamada;
        private System.Windows.Forms.Panel panelResultado;
        private System.Windows.Forms.Panel panelBotones;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtMovil;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtTelefono1;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtTelefono3;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtTelefono2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDescrip;
        private Controles.IxraLix.MNGroupBox groupBox1;
        private System.Windows.Forms.PictureBox pictureBoxVolver;
        private System.Windows.Forms.Panel panelVolver;
        private Controles.MNDateEdit txtVolverFecha;
        private System.Windows.Forms.RadioButton rbVolver;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private Controles.TimeTextBox txtVolverHora;
        private System.Windows.Forms.PictureBox pictureBoxInteresa;
        private System.Windows.Forms.Panel panelEtiqAgendar;
        private System.Windows.Forms.RadioButton rbInteresa;
        private System.Windows.Forms.Label lbAgendada;
        private Controles.IxraLix.DaltaVia_WinForms btnAgendar;
        private System.Windows.Forms.PictureBox pictureBoxNoInteresa;
        private System.Windows.Forms.RadioButton rbNoInteresa;
        private System.Windows.Forms.Label lbNoAgendada;
        private Controles.IxraLix.DaltaVia_WinForms btnCancelar;
        private Controles.IxraLix.DaltaVia_WinForms btnAceptar;
        private System.Windows.Forms.RadioButton rbNoLlamado;
        private Controles.IxraLix.DaltaVia_WinForms btnEditarTelfs;
        private System.Windows.Forms.Panel panelSeparador;
        private Controles.IxraLix.DaltaVia_WinForms btnGuardarTelfs;
        private System.Windows.Forms.CheckBox chkAgendar;
        private Controles.IxraLix.DaltaVia_WinForms btnDesagendar;
        private System.Windows.Forms.PictureBox pictureBoxAgendar;
        private System.Windows.Forms.Panel panelAg;

        /// <summary>
        /// Read only by Agendar, where just an explicit false skips the pending-activities
        /// question.
        /// </summary>
        private bool? _tieneActusPend = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only stores the arguments. The client and the scheduled activity are loaded later, in
        /// the Load handler.
        /// </summary>
        public frmGestionLlamada(string instancia, Modelo.Entidades.Operador operador, consultaLlamada llamada)
        {
            InitializeComponent();

            this.instancia = instancia;
            this.operador = operador;

            this.consultaLlamada = llamada;
            // Starting from the stored state means the radio button CargarUI checks for that same
            // state does not clear the description it has just loaded.
            _estadoAnterior = llamada.Estado;
        }

        /// <summary>
        /// Steps run in order and any failed validation returns before anything is saved. Service
        /// exceptions are not caught here, so the form stays open if one is thrown.
        /// </summary>
        private void Aceptar()
        {
            if (ValidarCampos() == false) return;

            ActualizarTelefonosCliente();

            // CrearActuacionLlamada reads the state, next-call date and time and description that
            // GuardarUI (inside GuardarLlamada) has just copied into consultaLlamada, so this
            // order matters.
            GuardarLlamada();
            CrearActuacionLlamada();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Builds a completed activity for today with start and end both set to the current time.
        /// Its text is the result description, an optional detail and the call description.
        /// </summary>
        private void CrearActuacionLlamada()
        {
            segcli nuevaActuacion = new segcli();

            ((IActuacion)nuevaActuacion).subusu = (consultaLlamada.codusu.HasValue) ? consultaLlamada.codusu.Value : 0;
            nuevaActuacion.icodcli = consultaLlamada.icodcli;
            ((IActuacion)nuevaActuacion).dfechaact = DateTime.Today;
            ((IActuacion)nuevaActuacion).dfechanotificacion = ((IActuacion)nuevaActuacion).dfechaact;
            ((IActuacion)nuevaActuacion).horainiact = Modelo.Conversores.Fechas.obtenerHoraEnDateTime(DateTime.Now);
            ((IActuacion)nuevaActuacion).horafinact = ((IActuacion)nuevaActuacion).horainiact;
            ((IActuacion)nuevaActuacion).fecharealizacion = DateTime.Today;
            ((IActuacion)nuevaActuacion).acturealizada = 1;

            ((IActuacion)nuevaActuacion).tipo = "Llamada";

            // Text form of the current state, as given by ToDescription.
            string resultado = consultaLlamada.Estado.ToDescription();
            string sdetalle = string.Empty;

            switch (consultaLlamada.Estado)
            {
                case consultaLlamada.EstadoLlamada.Volver:
                    // For Volver with both values set, the detail reads "El <date> a las <time>
                    // horas" in the current culture's short formats. Either part is dropped when
                    // its value is null.
                    sdetalle = consultaLlamada.fechaproxllamada.HasValue ? string.Format("El {0}", consultaLlamada.fechaproxllamada.Value.ToShortDateString()) : string.Empty;
                    sdetalle += consultaLlamada.horaproxllamada.HasValue ? string.Format(" a las {0} horas", consultaLlamada.horaproxllamada.Value.ToShortTimeString()) : string.Empty;
                    break;

                case consultaLlamada.EstadoLlamada.Interesa:
                    if (actuacionAgendada != null)
                    {
                        // For Interesa the detail comes from the linked activity's date and start
                        // time, and stays empty when no activity is linked.
                        sdetalle += string.Format("Agendada el {0}", ((IActuacion)actuacionAgendada).dfechaact.ToShortDateString());
                        sdetalle += ((IActuacion)actuacionAgendada).horainiact.HasValue ? string.Format(" a las {0} horas", ((IActuacion)actuacionAgendada).horainiact.Value.ToShortTimeString()) : string.Empty;
                    }
                    break;

                default:
                    break;
            }

            // With result R, detail D and description X the text becomes "R. D. X". With no detail
            // and no description it is "R. " trimmed to "R.".
            if (string.IsNullOrEmpty(sdetalle) == false) sdetalle += ". ";
            ((IActuacion)nuevaActuacion).sactuacion = (resultado + ". " + sdetalle + consultaLlamada.descripcion).Trim();

            ServicioHistorial.crearActuacionCliente(instancia, consultaLlamada.numempresa, nuevaActuacion, null);
        }

        private void GuardarLlamada()
        {
            GuardarUI();


            if (consultaLlamada.Estado == consultaLlamada.EstadoLlamada.NoLlamado)
            {
                if (consultaLlamada.id != 0) ServicioGestorConsultas.eliminarConsultaLlamada(instancia, consultaLlamada.id);
            }

            // An id of 0 marks a call not yet stored, so it is created. Any other id is updated.
            if (consultaLlamada.id == 0)
            {
                ServicioGestorConsultas.crearConsultaLlamada(instancia, consultaLlamada);
            }
            else
            {
                ServicioGestorConsultas.actualizarConsultaLlamada(instancia, consultaLlamada);
            }
        }

        private void CargarEntidadesRelacionadas()
        {
            // Must run before CargarUI, which reads cliente without a null check.
            cliente = ServicioClientes.buscarCliente(instancia, consultaLlamada.numempresa, consultaLlamada.icodcli, true);

            // The activity is looked up only when both parts of its key, date and line, are stored
            // on the call.
            if (consultaLlamada.dfechaactuagendada.HasValue && consultaLlamada.lineaactuagendada.HasValue)
                actuacionAgendada = ServicioHistorial.buscarActuacionCliente(instancia, consultaLlamada.numempresa, consultaLlamada.icodcli,
                    consultaLlamada.dfechaactuagendada.Value, consultaLlamada.lineaactuagendada.Value, true, false);
        }

        /// <summary>
        /// Fills the controls from cliente, consultaLlamada and actuacionAgendada. Setting Checked
        /// values here raises the same CheckedChanged handlers a user click would.
        /// </summary>
        private void CargarUI()
        {
            lbNombreCliente.Text = cliente.snombrecli;

            txtTelefono1.Text = cliente.stelefonocli;
            txtTelefono2.Text = cliente.telefono2;
            txtTelefono3.Text = cliente.telefono3;
            txtMovil.Text = cliente.smovilcli;

            txtDescrip.Text = consultaLlamada.descripcion;

            if (actuacionAgendada != null)
            {
                lbAgendada.Text = string.Format("Agendada: {0} a las {1} horas", ((IActuacion)actuacionAgendada).dfechaact.ToShortDateString(), (((IActuacion)actuacionAgendada).horainiact.HasValue) ? ((IActuacion)actuacionAgendada).horainiact.Value.ToShortTimeString() : "--:--");
                // Checking this raises chkAgendar_CheckedChanged, which shows the agenda panel and
                // the "Agendada" label because actuacionAgendada is already set.
                chkAgendar.Checked = true;
            }

            switch (consultaLlamada.Estado)
            {
                case consultaLlamada.EstadoLlamada.NoLlamado:
                    rbNoLlamado.Checked = true;
                    break;

                case consultaLlamada.EstadoLlamada.Volver:
                    rbVolver.Checked = true;
                    txtVolverFecha.NullableDateTime = consultaLlamada.fechaproxllamada;
                    // HH:mm matches the "00:00" mask of txtVolverHora.
                    txtVolverHora.Text = (consultaLlamada.horaproxllamada.HasValue) ? consultaLlamada.horaproxllamada.Value.ToString("HH:mm") : string.Empty;
                    break;

                case consultaLlamada.EstadoLlamada.Interesa:
                    rbInteresa.Checked = true;

                    if (actuacionAgendada != null)
                    {
                        // For Interesa with a linked activity, the activity's text replaces the
                        // call description loaded above.
                        txtDescrip.Text = ((IActuacion)actuacionAgendada).sactuacion;
                    }

                    break;

                case consultaLlamada.EstadoLlamada.NoInteresa:
                    rbNoInteresa.Checked = true;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Maps the radio buttons to estadollamada codes 0 to 3. They share groupBox1, so at most
        /// one is checked.
        /// </summary>
        private void GuardarUI()
        {
            if (rbNoLlamado.Checked) consultaLlamada.estadollamada = 0;

            if (rbVolver.Checked)
            {
                consultaLlamada.estadollamada = 1;
                consultaLlamada.fechaproxllamada = txtVolverFecha.NullableDateTime;

                // An empty hour box leaves the previous horaproxllamada untouched.
                if (string.IsNullOrEmpty(txtVolverHora.Text) == false)
                    consultaLlamada.horaproxllamada = Modelo.Conversores.Fechas.obtenerHoraEnDateTime(txtVolverHora.Text, null);
            }

            if (rbInteresa.Checked)
            {
                consultaLlamada.estadollamada = 2;
                // For Interesa the next-call date and time mirror the linked activity, and both
                // become null when none is linked.
                consultaLlamada.horaproxllamada = ((IActuacion)actuacionAgendada)?.horainiact;
                consultaLlamada.fechaproxllamada = ((IActuacion)actuacionAgendada)?.dfechaact;
            }

            if (rbNoInteresa.Checked)
            {
                consultaLlamada.estadollamada = 3;
            }

            // If the user answers No, the activity stays linked even though the result is not
            // Interesa.
            if (actuacionAgendada != null && consultaLlamada.Estado != consultaLlamada.EstadoLlamada.Interesa)
            {
                Desagendar(true, "Ha agendado previamente una actuación para esta llamada pero en el resultado actual de la llamada no es 'Interesa', ¿desea eliminar la actuación previamente agendada?");
            }

            // Same question when the result is Interesa but the Agendar box has been unticked.
            if (actuacionAgendada != null && consultaLlamada.Estado == consultaLlamada.EstadoLlamada.Interesa && chkAgendar.Checked == false)
            {
                Desagendar(true, "Ha agendado previamente una actuación para esta llamada pero en el resultado actual de la llamada no está seleccionada la opción de 'Agendar', ¿desea eliminar la actuación previamente agendada?");
            }

            consultaLlamada.descripcion = txtDescrip.Text.Trim();
            // Runs after any Desagendar above, so a deleted activity leaves both link fields null.
            consultaLlamada.dfechaactuagendada = ((IActuacion)actuacionAgendada)?.dfechaact;
            consultaLlamada.lineaactuagendada = ((IActuacion)actuacionAgendada)?.linea;
        }

        /// <summary>
        /// Shows a warning and returns false on the first rule broken. There are three rules: a
        /// result must be chosen, Agendar needs a scheduled activity, and Volver needs a date and
        /// an hour.
        /// </summary>
        private bool ValidarCampos()
        {
            if (rbNoLlamado.Checked)
            {
                MessageBox.Show(this, "Debe seleccionar un resultado de la llamada antes de aceptar", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (rbInteresa.Checked && chkAgendar.Checked && actuacionAgendada == null)
            {
                MessageBox.Show(this, "Si la opción 'Agendar' está seleccionada, debe haber al menos una actuación agendada.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                btnAgendar.Focus();
                return false;
            }

            // An hour box holding only the unfilled mask may not count as empty here, depending on
            // what TimeTextBox.Text returns.
            if (rbVolver.Checked && (txtVolverFecha.NullableDateTime.HasValue == false || string.IsNullOrEmpty(txtVolverHora.Text)))
            {
                MessageBox.Show(this, "Si la opción 'Volver a llamar' está seleccionada, debe tener una fecha y una hora asignadas.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtVolverFecha.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each trimmed box is compared with the stored value and copied into cliente in memory
        /// even if the user later declines. Only a Yes persists it. A null stored value against an
        /// empty box counts as a change.
        /// </summary>
        private void ActualizarTelefonosCliente()
        {
            bool modificado = false;

            if (txtTelefono1.Text.Trim() != cliente.stelefonocli)
            {
                cliente.stelefonocli = txtTelefono1.Text.Trim();
                modificado = true;
            }

            if (txtTelefono2.Text.Trim() != cliente.telefono2)
            {
                cliente.telefono2 = txtTelefono2.Text.Trim();
                modificado = true;
            }

            if (txtTelefono3.Text.Trim() != cliente.telefono3)
            {
                cliente.telefono3 = txtTelefono3.Text.Trim();
                modificado = true;
            }

            if (txtMovil.Text.Trim() != cliente.smovilcli)
            {
                cliente.smovilcli = txtMovil.Text.Trim();
                modificado = true;
            }

            if (modificado)
            {
                if (MessageBox.Show(this, "Los teléfonos del cliente han sido modificados, ¿desea actualizarlos?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    ServicioClientes.actualizarCliente(instancia, consultaLlamada.numempresa, cliente);
            }
        }

        /// <summary>
        /// With C# precedence the test is (flag explicitly false) OR (an activity is already
        /// shown). Otherwise the user is asked whether to continue despite pending activities.
        /// </summary>
        private void Agendar()
        {
            bool datosEstanCorrectos = false;
            if (_tieneActusPend != null && _tieneActusPend == false || lbAgendada.Visible)
            {
                datosEstanCorrectos = true;
            }
            else
            {
                datosEstanCorrectos = MessageBox.Show(this, "Esta Ficha tiene actuaciones pendientes,  ¿desea continuar?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            }
            if (datosEstanCorrectos == false) return;

            // Context for the call's company, handed to the activity editor.
            ContextoUsu contexto = AppContext.AppContext.GetContextoEmpresa(consultaLlamada.numempresa);
            frmEditarActuacion frmAct;
            // crear nueva actuación
            if (actuacionAgendada == null)
            {   
                DateTime actual = DateTime.Now;
                // New activity: today, start and end at the current hh:mm:00, zero duration,
                // prefilled with the typed description.
                frmAct = frmEditarActuacion.CrearFrmEditarActuacion(this, contexto, "Llamada", consultaLlamada.codusu ?? 0, DateTime.Today, txtDescrip.Text, false, true, false, 0, 0,
                    consultaLlamada.icodcli, actual.ToString("HH:mm") + ":00", actual.ToString("HH:mm") + ":00", "00:00:00", false, null, null, false);
            }
            // cargar actuación ya existente
            else
            {
                // Existing activity is reopened by its key: date, line and client code.
                Dictionary<string, object> valoresLlave = new Dictionary<string, object>();
                valoresLlave.Add("dfechaact", ((IActuacion)actuacionAgendada).dfechaact);
                valoresLlave.Add("linea", ((IActuacion)actuacionAgendada).linea);
                valoresLlave.Add("icodcli", actuacionAgendada.icodcli);

                frmAct = new frmEditarActuacion(contexto, valoresLlave, null, false, false);
            }

            if (frmAct.ShowDialog() == DialogResult.OK)
            {
                // Only an OK replaces the linked activity. Its text overwrites txtDescrip, and
                // making lbAgendada visible relabels btnAgendar to "Editar".
                actuacionAgendada = (segcli)frmAct.actuacion;

                txtDescrip.Text = ((IActuacion)actuacionAgendada).sactuacion;

                lbAgendada.Text = string.Format("Agendada: {0} a las {1} horas", ((IActuacion)actuacionAgendada).dfechaact.ToShortDateString(), (((IActuacion)actuacionAgendada).horainiact.HasValue) ? ((IActuacion)actuacionAgendada).horainiact.Value.ToShortTimeString() : "--:--");

                lbNoAgendada.Visible = false;
                lbAgendada.Visible = true;
                btnDesagendar.Visible = true;
            }
        }

        /// <summary>
        /// With preguntar false the activity is deleted without asking. If the deletion throws, the
        /// error is shown and the link and labels stay as they were.
        /// </summary>
        private void Desagendar(bool preguntar, string dialogText)
        {
            if (actuacionAgendada != null)
            {
                if (preguntar == false || (preguntar && MessageBox.Show(this, dialogText, "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
                {
                    try
                    {
                        ServicioHistorial.borrarActuacionCliente(instancia, consultaLlamada.numempresa, actuacionAgendada.icodcli, ((IActuacion)actuacionAgendada).dfechaact, ((IActuacion)actuacionAgendada).linea, false, false);
                        // Cleared only after the service call succeeds.
                        actuacionAgendada = null;

                        lbAgendada.Visible = false;
                        lbNoAgendada.Visible = true;

                        this.btnDesagendar.Visible = false;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// True when the service returns at least one row for the client.
        /// </summary>
        private bool TieneActuacionesPendientes()
        {
            DataTable actusPend = ServicioHistorial.obtenerActuacionesCliente(instancia, consultaLlamada.numempresa, consultaLlamada.icodcli, true, true);
            return actusPend.Rows.Count > 0;
        }

        #region Manejadores de Eventos

        /// <summary>
        /// Runs on both checking and unchecking. Unchecking just disables the date and hour inputs.
        /// </summary>
        private void rbVolver_CheckedChanged(object sender, EventArgs e)
        {
            if (rbVolver.Checked == false)
            {
                panelVolver.Enabled = false;
                txtVolverFecha.Enabled = false;
                txtVolverHora.Enabled = false;

                return;
            }

            DateTime actual = DateTime.Now;
            // inicializar hora
            if (string.IsNullOrEmpty(txtVolverHora.Text) || txtVolverHora.Text == txtVolverHora.Mask)
            {
                // Rounds up to the next quarter hour. At 10:07, 15 - 7 = 8 gives 10:15. At 10:15,
                // 15 - 0 = 15 gives 10:30, so the result is always later. At 23:50 it gives 00:00
                // while the date below stays today.
                int minRestantes = 15 - actual.Minute % 15;
                txtVolverHora.Text = actual.AddMinutes((double)minRestantes).ToString("HH:mm");
            }

            // inicializar fecha
            if (txtVolverFecha.NullableDateTime == null) txtVolverFecha.NullableDateTime = actual.Date;

            panelVolver.Enabled = true;
            txtVolverFecha.Enabled = true;
            txtVolverHora.Enabled = true;

            // The description is cleared when moving from one real result to another, but kept
            // when coming from NoLlamado or re-choosing Volver.
            if (_estadoAnterior != consultaLlamada.EstadoLlamada.Volver && _estadoAnterior != consultaLlamada.EstadoLlamada.NoLlamado) txtDescrip.Text = string.Empty;

            _estadoAnterior = consultaLlamada.EstadoLlamada.Volver;

            txtVolverFecha.Focus();
        }

        /// <summary>
        /// Agendar can only be ticked while Interesa is selected. Unchecking disables the box
        /// without unticking it.
        /// </summary>
        private void rbInteresa_CheckedChanged(object sender, EventArgs e)
        {
            if (rbInteresa.Checked == false)
            {
                chkAgendar.Enabled = false;
                return;
            }

            chkAgendar.Enabled = true;

            if (_estadoAnterior != consultaLlamada.EstadoLlamada.Interesa && _estadoAnterior != consultaLlamada.EstadoLlamada.NoLlamado) txtDescrip.Text = string.Empty;

            _estadoAnterior = consultaLlamada.EstadoLlamada.Interesa;

            chkAgendar.Focus();

        }

        private void rbNoInteresa_CheckedChanged(object sender, EventArgs e)
        {
            if (rbNoInteresa.Checked == false) return;

            // Same clearing rule as the other result handlers, keyed on NoInteresa.
            if (_estadoAnterior != consultaLlamada.EstadoLlamada.NoInteresa && _estadoAnterior != consultaLlamada.EstadoLlamada.NoLlamado) txtDescrip.Text = string.Empty;

            _estadoAnterior = consultaLlamada.EstadoLlamada.NoInteresa;

            txtDescrip.Focus();
        }

        /// <summary>
        /// Button reads "Editar" while an activity is shown and "Alta" otherwise.
        /// </summary>
        private void lbAgendada_VisibleChanged(object sender, EventArgs e)
        {
            if (lbAgendada.Visible)
            {
                btnAgendar.Text = "Editar";
            }
            else
            {
                btnAgendar.Text = "Alta";
            }
        }

        private void frmGestionLlamada_Load(object sender, EventArgs e)
        {
            // The designer creates these boxes read-only. Load makes them editable and hides the
            // edit toggle.
            txtTelefono3.ReadOnly = txtTelefono2.ReadOnly = txtTelefono1.ReadOnly = txtMovil.ReadOnly = false;     // para resetearlos a 'editable'
            btnEditarTelfs.Visible = false;

            // Entities must be loaded before CargarUI reads them.
            CargarEntidadesRelacionadas();
            CargarUI();
        }

        private void btnAgendar_Click(object sender, EventArgs e)
        {
            Agendar();
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            Aceptar();
        }

        private void btnEditarTelfs_Click(object sender, EventArgs e)
        {
            // True when the boxes are currently editable, so a click locks them, hides Guardar and
            // widens the name label. Otherwise it unlocks them and narrows the label to make room
            // for Guardar.
            bool editMode = !txtTelefono1.ReadOnly;

            txtTelefono3.ReadOnly = txtTelefono2.ReadOnly = txtTelefono1.ReadOnly = txtMovil.ReadOnly = editMode;

            if (editMode)
            {
                btnEditarTelfs.Text = "Editar";
                lbNombreCliente.MaximumSize = new Size(305, 16);
                btnGuardarTelfs.Visible = false;
            }
            else
            {
                btnEditarTelfs.Text = "Cancelar";
                lbNombreCliente.MaximumSize = new Size(235, 16);
                btnGuardarTelfs.Visible = true;
            }
        }

        private void btnGuardarTelfs_Click(object sender, EventArgs e)
        {
            ActualizarTelefonosCliente();
        }

        /// <summary>
        /// Phone changes may still be saved here, while the call record is not. The designer gives
        /// this button DialogResult.Cancel.
        /// </summary>
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            ActualizarTelefonosCliente();
        }

        /// <summary>
        /// Ticking shows the agenda controls and picks the "Agendada" or "No Agendada" label from
        /// actuacionAgendada. It also counts as choosing Interesa for the description-clearing
        /// rule. Unticking hides the controls but keeps any linked activity until GuardarUI asks.
        /// </summary>
        private void chkAgendar_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAgendar.Checked)
            {
                panelEtiqAgendar.Visible = true;
                btnAgendar.Visible = true;

                if (actuacionAgendada != null)
                {
                    btnDesagendar.Visible = true;

                    lbNoAgendada.Visible = false;
                    lbAgendada.Visible = true;
                }
                else
                {
                    btnDesagendar.Visible = false;

                    lbNoAgendada.Visible = true;
                    lbAgendada.Visible = false;
                }

                if (_estadoAnterior != consultaLlamada.EstadoLlamada.Interesa && _estadoAnterior != consultaLlamada.EstadoLlamada.NoLlamado) txtDescrip.Text = string.Empty;

                _estadoAnterior = consultaLlamada.EstadoLlamada.Interesa;

                btnAgendar.Focus();

            }
            else
            {
                btnDesagendar.Visible = false;

                panelEtiqAgendar.Visible = false;
                btnAgendar.Visible = false;
            }
        }

        private void btnDesagendar_Click(object sender, EventArgs e)
        {
            // Always asks before deleting.
            Desagendar(true, "Va a eliminar la actuación agendada, ¿desea continuar?");
        }

        #endregion

        #region Métodos autogenerados por Visual Studio

        /// <summary>
        /// Disposes the designer's component container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Phone boxes start read-only, and chkAgendar, the call-back date and the
        /// call-back hour start disabled until their handlers enable them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGestionLlamada));
            this.panelDatosCliente = new System.Windows.Forms.Panel();
            this.lbNombreCliente = new System.Windows.Forms.Label();
            this.btnGuardarTelfs = new Controles.IxraLix.DaltaVia_WinForms();
            this.panelSeparador = new System.Windows.Forms.Panel();
            this.btnEditarTelfs = new Controles.IxraLix.DaltaVia_WinForms();
            this.label14 = new System.Windows.Forms.Label();
            this.txtMovil = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtTelefono1 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtTelefono3 = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtTelefono2 = new System.Windows.Forms.TextBox();
            this.panelLlamada = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDescrip = new System.Windows.Forms.TextBox();
            this.panelResultado = new System.Windows.Forms.Panel();
            this.groupBox1 = new Controles.IxraLix.MNGroupBox();
            this.rbNoInteresa = new System.Windows.Forms.RadioButton();
            this.rbNoLlamado = new System.Windows.Forms.RadioButton();
            this.pictureBoxNoInteresa = new System.Windows.Forms.PictureBox();
            this.rbInteresa = new System.Windows.Forms.RadioButton();
            this.pictureBoxInteresa = new System.Windows.Forms.PictureBox();
            this.pictureBoxVolver = new System.Windows.Forms.PictureBox();
            this.panelAg = new System.Windows.Forms.Panel();
            this.pictureBoxAgendar = new System.Windows.Forms.PictureBox();
            this.chkAgendar = new System.Windows.Forms.CheckBox();
            this.btnDesagendar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAgendar = new Controles.IxraLix.DaltaVia_WinForms();
            this.panelEtiqAgendar = new System.Windows.Forms.Panel();
            this.lbNoAgendada = new System.Windows.Forms.Label();
            this.lbAgendada = new System.Windows.Forms.Label();
            this.panelVolver = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtVolverHora = new Controles.TimeTextBox();
            this.txtVolverFecha = new Controles.MNDateEdit();
            this.rbVolver = new System.Windows.Forms.RadioButton();
            this.panelBotones = new System.Windows.Forms.Panel();
            this.btnCancelar = new Controles.IxraLix.DaltaVia_WinForms();
            this.btnAceptar = new Controles.IxraLix.DaltaVia_WinForms();
            this.panelDatosCliente.SuspendLayout();
            this.panelLlamada.SuspendLayout();
            this.panelResultado.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNoInteresa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInteresa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVolver)).BeginInit();
            this.panelAg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAgendar)).BeginInit();
            this.panelEtiqAgendar.SuspendLayout();
            this.panelVolver.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtVolverFecha.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVolverFecha.Properties)).BeginInit();
            this.panelBotones.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDatosCliente
            // 
            this.panelDatosCliente.BackColor = System.Drawing.Color.White;
            this.panelDatosCliente.Controls.Add(this.lbNombreCliente);
            this.panelDatosCliente.Controls.Add(this.btnGuardarTelfs);
            this.panelDatosCliente.Controls.Add(this.panelSeparador);
            this.panelDatosCliente.Controls.Add(this.btnEditarTelfs);
            this.panelDatosCliente.Controls.Add(this.label14);
            this.panelDatosCliente.Controls.Add(this.txtMovil);
            this.panelDatosCliente.Controls.Add(this.label13);
            this.panelDatosCliente.Controls.Add(this.txtTelefono1);
            this.panelDatosCliente.Controls.Add(this.label16);
            this.panelDatosCliente.Controls.Add(this.txtTelefono3);
            this.panelDatosCliente.Controls.Add(this.label15);
            this.panelDatosCliente.Controls.Add(this.txtTelefono2);
            this.panelDatosCliente.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDatosCliente.Location = new System.Drawing.Point(9, 9);
            this.panelDatosCliente.Name = "panelDatosCliente";
            this.panelDatosCliente.Size = new System.Drawing.Size(398, 84);
            this.panelDatosCliente.TabIndex = 3;
            // 
            // lbNombreCliente
            // 
            this.lbNombreCliente.AutoEllipsis = true;
            this.lbNombreCliente.AutoSize = true;
            this.lbNombreCliente.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbNombreCliente.Location = new System.Drawing.Point(8, 10);
            this.lbNombreCliente.MaximumSize = new System.Drawing.Size(390, 16);
            this.lbNombreCliente.Name = "lbNombreCliente";
            this.lbNombreCliente.Size = new System.Drawing.Size(135, 16);
            this.lbNombreCliente.TabIndex = 0;
            this.lbNombreCliente.Text = "<Nombre_Cliente>";
            // 
            // btnGuardarTelfs
            // 
            this.btnGuardarTelfs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnGuardarTelfs.FlatAppearance.BorderSize = 0;
            this.btnGuardarTelfs.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnGuardarTelfs.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnGuardarTelfs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGuardarTelfs.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGuardarTelfs.ForeColor = System.Drawing.Color.White;
            this.btnGuardarTelfs.Location = new System.Drawing.Point(244, 8);
            this.btnGuardarTelfs.Name = "btnGuardarTelfs";
            this.btnGuardarTelfs.Size = new System.Drawing.Size(70, 23);
            this.btnGuardarTelfs.TabIndex = 35;
            this.btnGuardarTelfs.Text = "Guardar";
            this.btnGuardarTelfs.UseVisualStyleBackColor = true;
            this.btnGuardarTelfs.Visible = false;
            this.btnGuardarTelfs.Click += new System.EventHandler(this.btnGuardarTelfs_Click);
            // 
            // panelSeparador
            // 
            this.panelSeparador.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panelSeparador.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSeparador.Location = new System.Drawing.Point(0, 81);
            this.panelSeparador.Name = "panelSeparador";
            this.panelSeparador.Size = new System.Drawing.Size(398, 3);
            this.panelSeparador.TabIndex = 34;
            // 
            // btnEditarTelfs
            // 
            this.btnEditarTelfs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnEditarTelfs.FlatAppearance.BorderSize = 0;
            this.btnEditarTelfs.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnEditarTelfs.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnEditarTelfs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEditarTelfs.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnEditarTelfs.ForeColor = System.Drawing.Color.White;
            this.btnEditarTelfs.Location = new System.Drawing.Point(320, 8);
            this.btnEditarTelfs.Name = "btnEditarTelfs";
            this.btnEditarTelfs.Size = new System.Drawing.Size(70, 23);
            this.btnEditarTelfs.TabIndex = 5;
            this.btnEditarTelfs.Text = "Editar";
            this.btnEditarTelfs.UseVisualStyleBackColor = true;
            this.btnEditarTelfs.Click += new System.EventHandler(this.btnEditarTelfs_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(107, 38);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(58, 13);
            this.label14.TabIndex = 26;
            this.label14.Text = "Teléfono 2";
            // 
            // txtMovil
            // 
            this.txtMovil.Location = new System.Drawing.Point(305, 54);
            this.txtMovil.MaxLength = 20;
            this.txtMovil.Name = "txtMovil";
            this.txtMovil.ReadOnly = true;
            this.txtMovil.Size = new System.Drawing.Size(85, 20);
            this.txtMovil.TabIndex = 4;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 38);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(58, 13);
            this.label13.TabIndex = 24;
            this.label13.Text = "Teléfono 1";
            // 
            // txtTelefono1
            // 
            this.txtTelefono1.Location = new System.Drawing.Point(8, 54);
            this.txtTelefono1.MaxLength = 20;
            this.txtTelefono1.Name = "txtTelefono1";
            this.txtTelefono1.ReadOnly = true;
            this.txtTelefono1.Size = new System.Drawing.Size(85, 20);
            this.txtTelefono1.TabIndex = 0;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(305, 38);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(32, 13);
            this.label16.TabIndex = 32;
            this.label16.Text = "Móvil";
            // 
            // txtTelefono3
            // 
            this.txtTelefono3.Location = new System.Drawing.Point(206, 54);
            this.txtTelefono3.MaxLength = 20;
            this.txtTelefono3.Name = "txtTelefono3";
            this.txtTelefono3.ReadOnly = true;
            this.txtTelefono3.Size = new System.Drawing.Size(85, 20);
            this.txtTelefono3.TabIndex = 3;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(206, 38);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(58, 13);
            this.label15.TabIndex = 28;
            this.label15.Text = "Teléfono 3";
            // 
            // txtTelefono2
            // 
            this.txtTelefono2.Location = new System.Drawing.Point(107, 54);
            this.txtTelefono2.MaxLength = 20;
            this.txtTelefono2.Name = "txtTelefono2";
            this.txtTelefono2.ReadOnly = true;
            this.txtTelefono2.Size = new System.Drawing.Size(85, 20);
            this.txtTelefono2.TabIndex = 2;
            // 
            // panelLlamada
            // 
            this.panelLlamada.BackColor = System.Drawing.Color.White;
            this.panelLlamada.Controls.Add(this.label1);
            this.panelLlamada.Controls.Add(this.txtDescrip);
            this.panelLlamada.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLlamada.Location = new System.Drawing.Point(9, 93);
            this.panelLlamada.Name = "panelLlamada";
            this.panelLlamada.Size = new System.Drawing.Size(398, 54);
            this.panelLlamada.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 13);
            this.label1.TabIndex = 26;
            this.label1.Text = "Descripción de la llamada";
            // 
            // txtDescrip
            // 
            this.txtDescrip.Location = new System.Drawing.Point(8, 25);
            this.txtDescrip.Name = "txtDescrip";
            this.txtDescrip.Size = new System.Drawing.Size(382, 20);
            this.txtDescrip.TabIndex = 0;
            // 
            // panelResultado
            // 
            this.panelResultado.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.panelResultado.Controls.Add(this.groupBox1);
            this.panelResultado.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelResultado.Location = new System.Drawing.Point(9, 147);
            this.panelResultado.Name = "panelResultado";
            this.panelResultado.Size = new System.Drawing.Size(398, 233);
            this.panelResultado.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Controls.Add(this.rbNoInteresa);
            this.groupBox1.Controls.Add(this.rbNoLlamado);
            this.groupBox1.Controls.Add(this.pictureBoxNoInteresa);
            this.groupBox1.Controls.Add(this.rbInteresa);
            this.groupBox1.Controls.Add(this.pictureBoxInteresa);
            this.groupBox1.Controls.Add(this.pictureBoxVolver);
            this.groupBox1.Controls.Add(this.panelAg);
            this.groupBox1.Controls.Add(this.panelVolver);
            this.groupBox1.Controls.Add(this.rbVolver);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.HeaderHeight = 29;
            this.groupBox1.HeaderText = "Resultado de llamada";
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(398, 233);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // rbNoInteresa
            // 
            this.rbNoInteresa.AutoSize = true;
            this.rbNoInteresa.Location = new System.Drawing.Point(35, 203);
            this.rbNoInteresa.Name = "rbNoInteresa";
            this.rbNoInteresa.Size = new System.Drawing.Size(79, 17);
            this.rbNoInteresa.TabIndex = 2;
            this.rbNoInteresa.TabStop = true;
            this.rbNoInteresa.Text = "No interesa";
            this.rbNoInteresa.UseVisualStyleBackColor = true;
            this.rbNoInteresa.CheckedChanged += new System.EventHandler(this.rbNoInteresa_CheckedChanged);
            // 
            // rbNoLlamado
            // 
            this.rbNoLlamado.AutoSize = true;
            this.rbNoLlamado.Location = new System.Drawing.Point(35, 28);
            this.rbNoLlamado.Name = "rbNoLlamado";
            this.rbNoLlamado.Size = new System.Drawing.Size(172, 17);
            this.rbNoLlamado.TabIndex = 0;
            this.rbNoLlamado.TabStop = true;
            this.rbNoLlamado.Text = "No llamado (no visible NUNCA)";
            this.rbNoLlamado.UseVisualStyleBackColor = true;
            this.rbNoLlamado.Visible = false;
            // 
            // pictureBoxNoInteresa
            // 
            this.pictureBoxNoInteresa.Image = global::Comun.Properties.Resources.perdida;
            this.pictureBoxNoInteresa.Location = new System.Drawing.Point(11, 204);
            this.pictureBoxNoInteresa.Name = "pictureBoxNoInteresa";
            this.pictureBoxNoInteresa.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxNoInteresa.TabIndex = 7;
            this.pictureBoxNoInteresa.TabStop = false;
            // 
            // rbInteresa
            // 
            this.rbInteresa.AutoSize = true;
            this.rbInteresa.Location = new System.Drawing.Point(35, 132);
            this.rbInteresa.Name = "rbInteresa";
            this.rbInteresa.Size = new System.Drawing.Size(63, 17);
            this.rbInteresa.TabIndex = 1;
            this.rbInteresa.TabStop = true;
            this.rbInteresa.Text = "Interesa";
            this.rbInteresa.UseVisualStyleBackColor = true;
            this.rbInteresa.CheckedChanged += new System.EventHandler(this.rbInteresa_CheckedChanged);
            // 
            // pictureBoxInteresa
            // 
            this.pictureBoxInteresa.Image = global::Comun.Properties.Resources.estrella;
            this.pictureBoxInteresa.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxInteresa.InitialImage")));
            this.pictureBoxInteresa.Location = new System.Drawing.Point(11, 133);
            this.pictureBoxInteresa.Name = "pictureBoxInteresa";
            this.pictureBoxInteresa.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInteresa.TabIndex = 5;
            this.pictureBoxInteresa.TabStop = false;
            // 
            // pictureBoxVolver
            // 
            this.pictureBoxVolver.Image = global::Comun.Properties.Resources.llamar;
            this.pictureBoxVolver.Location = new System.Drawing.Point(11, 52);
            this.pictureBoxVolver.Name = "pictureBoxVolver";
            this.pictureBoxVolver.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxVolver.TabIndex = 2;
            this.pictureBoxVolver.TabStop = false;
            // 
            // panelAg
            // 
            this.panelAg.BackColor = System.Drawing.Color.Transparent;
            this.panelAg.Controls.Add(this.pictureBoxAgendar);
            this.panelAg.Controls.Add(this.chkAgendar);
            this.panelAg.Controls.Add(this.btnDesagendar);
            this.panelAg.Controls.Add(this.btnAgendar);
            this.panelAg.Controls.Add(this.panelEtiqAgendar);
            this.panelAg.Location = new System.Drawing.Point(74, 149);
            this.panelAg.Name = "panelAg";
            this.panelAg.Size = new System.Drawing.Size(302, 52);
            this.panelAg.TabIndex = 1;
            // 
            // pictureBoxAgendar
            // 
            this.pictureBoxAgendar.Image = global::Comun.Properties.Resources.agendar;
            this.pictureBoxAgendar.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxAgendar.InitialImage")));
            this.pictureBoxAgendar.Location = new System.Drawing.Point(0, 3);
            this.pictureBoxAgendar.Name = "pictureBoxAgendar";
            this.pictureBoxAgendar.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxAgendar.TabIndex = 6;
            this.pictureBoxAgendar.TabStop = false;
            // 
            // chkAgendar
            // 
            this.chkAgendar.AutoSize = true;
            this.chkAgendar.Enabled = false;
            this.chkAgendar.Location = new System.Drawing.Point(22, 4);
            this.chkAgendar.Name = "chkAgendar";
            this.chkAgendar.Size = new System.Drawing.Size(66, 17);
            this.chkAgendar.TabIndex = 0;
            this.chkAgendar.Text = "Agendar";
            this.chkAgendar.UseVisualStyleBackColor = true;
            this.chkAgendar.CheckedChanged += new System.EventHandler(this.chkAgendar_CheckedChanged);
            // 
            // btnDesagendar
            // 
            this.btnDesagendar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnDesagendar.FlatAppearance.BorderSize = 0;
            this.btnDesagendar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnDesagendar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnDesagendar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDesagendar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDesagendar.ForeColor = System.Drawing.Color.White;
            this.btnDesagendar.Location = new System.Drawing.Point(196, 1);
            this.btnDesagendar.Name = "btnDesagendar";
            this.btnDesagendar.Size = new System.Drawing.Size(70, 23);
            this.btnDesagendar.TabIndex = 2;
            this.btnDesagendar.Text = "Eliminar";
            this.btnDesagendar.UseVisualStyleBackColor = true;
            this.btnDesagendar.Visible = false;
            this.btnDesagendar.Click += new System.EventHandler(this.btnDesagendar_Click);
            // 
            // btnAgendar
            // 
            this.btnAgendar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAgendar.FlatAppearance.BorderSize = 0;
            this.btnAgendar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAgendar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAgendar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAgendar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAgendar.ForeColor = System.Drawing.Color.White;
            this.btnAgendar.Location = new System.Drawing.Point(120, 1);
            this.btnAgendar.Name = "btnAgendar";
            this.btnAgendar.Size = new System.Drawing.Size(70, 23);
            this.btnAgendar.TabIndex = 1;
            this.btnAgendar.Text = "Alta";
            this.btnAgendar.UseVisualStyleBackColor = true;
            this.btnAgendar.Visible = false;
            this.btnAgendar.Click += new System.EventHandler(this.btnAgendar_Click);
            // 
            // panelEtiqAgendar
            // 
            this.panelEtiqAgendar.Controls.Add(this.lbNoAgendada);
            this.panelEtiqAgendar.Controls.Add(this.lbAgendada);
            this.panelEtiqAgendar.Location = new System.Drawing.Point(22, 28);
            this.panelEtiqAgendar.Name = "panelEtiqAgendar";
            this.panelEtiqAgendar.Size = new System.Drawing.Size(280, 23);
            this.panelEtiqAgendar.TabIndex = 4;
            // 
            // lbNoAgendada
            // 
            this.lbNoAgendada.AutoSize = true;
            this.lbNoAgendada.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbNoAgendada.ForeColor = System.Drawing.Color.Maroon;
            this.lbNoAgendada.Location = new System.Drawing.Point(3, 5);
            this.lbNoAgendada.Name = "lbNoAgendada";
            this.lbNoAgendada.Size = new System.Drawing.Size(84, 13);
            this.lbNoAgendada.TabIndex = 2;
            this.lbNoAgendada.Text = "No Agendada";
            this.lbNoAgendada.Visible = false;
            // 
            // lbAgendada
            // 
            this.lbAgendada.AutoSize = true;
            this.lbAgendada.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAgendada.ForeColor = System.Drawing.Color.Green;
            this.lbAgendada.Location = new System.Drawing.Point(3, 5);
            this.lbAgendada.Name = "lbAgendada";
            this.lbAgendada.Size = new System.Drawing.Size(176, 13);
            this.lbAgendada.TabIndex = 1;
            this.lbAgendada.Text = "Agendada: {0} a las {1} horas";
            this.lbAgendada.Visible = false;
            this.lbAgendada.VisibleChanged += new System.EventHandler(this.lbAgendada_VisibleChanged);
            // 
            // panelVolver
            // 
            this.panelVolver.Controls.Add(this.label3);
            this.panelVolver.Controls.Add(this.label2);
            this.panelVolver.Controls.Add(this.txtVolverHora);
            this.panelVolver.Controls.Add(this.txtVolverFecha);
            this.panelVolver.Location = new System.Drawing.Point(54, 70);
            this.panelVolver.Name = "panelVolver";
            this.panelVolver.Size = new System.Drawing.Size(175, 44);
            this.panelVolver.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(102, 4);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Hora";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Fecha";
            // 
            // txtVolverHora
            // 
            this.txtVolverHora.Enabled = false;
            this.txtVolverHora.Location = new System.Drawing.Point(105, 20);
            this.txtVolverHora.Mask = "00:00";
            this.txtVolverHora.Name = "txtVolverHora";
            this.txtVolverHora.Size = new System.Drawing.Size(64, 20);
            this.txtVolverHora.TabIndex = 2;
            this.txtVolverHora.TotalSeconds = new int?(0);
            this.txtVolverHora.Value = null;
            // 
            // txtVolverFecha
            // 
            this.txtVolverFecha.AllowNull = true;
            this.txtVolverFecha.EditValue = null;
            this.txtVolverFecha.Enabled = false;
            this.txtVolverFecha.Location = new System.Drawing.Point(0, 20);
            this.txtVolverFecha.Name = "txtVolverFecha";
            this.txtVolverFecha.NullableDateTime = null;
            this.txtVolverFecha.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.txtVolverFecha.Properties.EditValueChangedDelay = 2000;
            this.txtVolverFecha.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.txtVolverFecha.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.txtVolverFecha.Properties.NullText = "  /  /    ";
            this.txtVolverFecha.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtVolverFecha.Size = new System.Drawing.Size(97, 20);
            this.txtVolverFecha.TabIndex = 1;
            // 
            // rbVolver
            // 
            this.rbVolver.AutoSize = true;
            this.rbVolver.Location = new System.Drawing.Point(35, 51);
            this.rbVolver.Name = "rbVolver";
            this.rbVolver.Size = new System.Drawing.Size(94, 17);
            this.rbVolver.TabIndex = 0;
            this.rbVolver.TabStop = true;
            this.rbVolver.Text = "Volver a llamar";
            this.rbVolver.UseVisualStyleBackColor = true;
            this.rbVolver.CheckedChanged += new System.EventHandler(this.rbVolver_CheckedChanged);
            // 
            // panelBotones
            // 
            this.panelBotones.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.panelBotones.Controls.Add(this.btnCancelar);
            this.panelBotones.Controls.Add(this.btnAceptar);
            this.panelBotones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBotones.Location = new System.Drawing.Point(9, 380);
            this.panelBotones.Name = "panelBotones";
            this.panelBotones.Padding = new System.Windows.Forms.Padding(9);
            this.panelBotones.Size = new System.Drawing.Size(398, 55);
            this.panelBotones.TabIndex = 2;
            // 
            // btnCancelar
            // 
            this.btnCancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancelar.FlatAppearance.BorderSize = 0;
            this.btnCancelar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnCancelar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnCancelar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancelar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelar.ForeColor = System.Drawing.Color.White;
            this.btnCancelar.Location = new System.Drawing.Point(206, 13);
            this.btnCancelar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(90, 40);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.UseVisualStyleBackColor = false;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // btnAceptar
            // 
            this.btnAceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.btnAceptar.FlatAppearance.BorderSize = 0;
            this.btnAceptar.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(210)))), ((int)(((byte)(60)))));
            this.btnAceptar.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.btnAceptar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAceptar.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.White;
            this.btnAceptar.Location = new System.Drawing.Point(103, 13);
            this.btnAceptar.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(90, 40);
            this.btnAceptar.TabIndex = 0;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = false;
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // frmGestionLlamada
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(416, 444);
            this.Controls.Add(this.panelBotones);
            this.Controls.Add(this.panelResultado);
            this.Controls.Add(this.panelLlamada);
            this.Controls.Add(this.panelDatosCliente);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGestionLlamada";
            this.Padding = new System.Windows.Forms.Padding(9);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Gestión de Llamada";
            this.Load += new System.EventHandler(this.frmGestionLlamada_Load);
            this.panelDatosCliente.ResumeLayout(false);
            this.panelDatosCliente.PerformLayout();
            this.panelLlamada.ResumeLayout(false);
            this.panelLlamada.PerformLayout();
            this.panelResultado.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNoInteresa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInteresa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVolver)).EndInit();
            this.panelAg.ResumeLayout(false);
            this.panelAg.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAgendar)).EndInit();
            this.panelEtiqAgendar.ResumeLayout(false);
            this.panelEtiqAgendar.PerformLayout();
            this.panelVolver.ResumeLayout(false);
            this.panelVolver.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtVolverFecha.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVolverFecha.Properties)).EndInit();
            this.panelBotones.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
