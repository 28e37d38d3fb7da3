/*
 * Edits a working schedule for the record identified by icodcli, in one of two views chosen by the
 * bverhorariolab configuration flag. In the simple view it loads and saves a TimeEmployed with a
 * morning and an afternoon time range for one weekday. In the advanced view it loads a Turno and
 * saves it, either creating it for one date or for a date range and set of weekdays, or updating
 * it alone or as a series. When an existing Turno is updated, its linked actuación is given the
 * new hours as well. Both constructors set their fields before calling VisibilidadElementos,
 * because that method reads esAlta and the configuration. The save button and the form's OnAceptar
 * event both run validation and then the matching save routine, and they set DialogResult.OK only
 * when saving succeeds.
 */
#region Imports

using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Entidades;
using static Modelo.Servicios.ServicioComun.ServicioComun;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Comun.Auxiliar;
using Controles;
using AppContext = Comun.AppContext.AppContext;
using Modelo.Servicios;
using Comun.Pestañas;
using Comun.Seleccion;
using DevExpress.XtraEditors;
using Comun.Properties;
using Controles.IxraLix;

#endregion

namespace Comun.Clientes.Pestañas.HorarioLaboral
{
    using static Modelo.Factorias.Servicios;
    public partial class frmTurnoLaboral : LorreVik
    {
        #region Variables

        /// <summary>
        /// Simple-view record; when null, saving creates a new one for _icodcli and _idia instead
        /// of updating.
        /// </summary>
        private TimeEmployed _horario;
        /// <summary>
        /// Weekday index passed by the caller; _dia holds its name, which is shown in the
        /// simple-view title.
        /// </summary>
        private int _idia;
        private int _icodcli;
        private string _dia;
        /// <summary>
        /// Context values are read once when the form is built and are passed to every service
        /// call.
        /// </summary>
        private readonly string _instancia = AppContext.AppContext.instancia;
        private readonly int _numEmpresa = AppContext.AppContext.numEmpresa;
        private readonly Operador _operador = AppContext.AppContext.operador;
        private readonly config _configuracion = AppContext.AppContext.configuracion;
        /// <summary>
        /// Advanced-view shift; the second constructor replaces a null argument with a new Turno,
        /// so it is never null in that view.
        /// </summary>
        private Turno _turno;
        /// <summary>
        /// True only when the second constructor received no shift. It picks the title, shows the
        /// periodic and holiday checkboxes, forces the default availability and chooses create over
        /// update.
        /// </summary>
        private bool esAlta;
        /// <summary>
        /// Series-update range; _fecha_desde is moved forward one day at a time while saving.
        /// </summary>
        private bool _actualizarEnSerie;
        private DateTime? _fecha_desde;
        private DateTime? _fecha_hasta;

        /// <summary>
        /// The Description texts are what the availability combo shows, and saving compares the
        /// combo text against them.
        /// </summary>
        private enum Disponibilidad
        {
            [Description("Disponible")]
            Si,
            [Description("No Disponible")]
            No
        }

        #endregion

        #region Constructores

        /// <summary>
        /// Simple-view constructor: the layout is set before the hours are loaded into the time
        /// fields.
        /// </summary>
        public frmTurnoLaboral(TimeEmployed horario, int idia, int icodcli)
        {
            InitializeComponent();

            _idia = idia;
            _dia = Fechas.GetNombreDia(idia);
            _icodcli = icodcli;
            _horario = horario;

            VisibilidadElementos();
            CargarHorarioSimple();

        }

        /// <summary>
        /// Advanced-view constructor; actualizarEnSerie together with both dates selects the series
        /// update when an existing shift is saved.
        /// </summary>
        public frmTurnoLaboral(Turno turno, int icodcli, bool actualizarEnSerie = false, DateTime? fecha_desde = null,
            DateTime? fecha_hasta = null)
        {
            InitializeComponent();
            _icodcli = icodcli;
            _turno = turno;
            _actualizarEnSerie = actualizarEnSerie;
            _fecha_desde = fecha_desde;
            _fecha_hasta = fecha_hasta;

            // A missing shift means creation; this must happen before VisibilidadElementos, which
            // reads esAlta.
            if (_turno == null)
            {
                _turno = new Turno();
                esAlta = true;
            }

            VisibilidadElementos();

            CargarDatos();
        }

        #endregion

        #region Métodos

        #region privados

        /// <summary>
        /// Fills the four time fields. Missing morning times fall back to the company defaults from
        /// ServicioAgenda, and missing afternoon times fall back to fechaCeroDelphi.
        /// </summary>
        private void CargarHorarioSimple()
        {
            TimeTextBox horaIni1 = mnHSTurno1Ini.CampoTiempo, horaFin1 = mnHSTurno1Fin.CampoTiempo;

            // Caps every simple-view time field at 24 hours.
            horaIni1.MaximoHoras = horaFin1.MaximoHoras = mnHSTurno2Ini.CampoTiempo.MaximoHoras =
                mnHSTurno2Fin.CampoTiempo.MaximoHoras = 24;
            horaIni1.Value = _horario == null || _horario.horaini1 == null
                ? ServicioAgenda.getHorarioLaboralDefaultIni(_instancia, _numEmpresa)
                : _horario.horaini1;
            horaFin1.Value = _horario == null || _horario.horafin1 == null
                ? ServicioAgenda.getHorarioLaboralDefaultFin(_instancia, _numEmpresa)
                : _horario.horafin1;

            // fechaCeroDelphi stands for an empty afternoon; Validaciones skips the afternoon
            // checks while the afternoon start is not later than it.
            mnHSTurno2Ini.CampoTiempo.Value = _horario == null || _horario.horaini2 == null
                ? Fechas.fechaCeroDelphi
                : _horario.horaini2;
            mnHSTurno2Fin.CampoTiempo.Value = _horario == null || _horario.horafin2 == null
                ? Fechas.fechaCeroDelphi
                : _horario.horafin2;
        }

        /// <summary>
        /// Copies the four times into _horario and then creates or updates it through
        /// ServicioClientes.
        /// </summary>
        private void GuardarDatosVistaSimple()
        {
            var alta = false;
            if (_horario == null)
            {
                _horario = new TimeEmployed()
                {
                    icodcli = _icodcli,
                    idia = _idia
                };
                alta = true;
            }

            _horario.horaini1 = mnHSTurno1Ini.CampoTiempo.Value;
            _horario.horafin1 = mnHSTurno1Fin.CampoTiempo.Value;
            _horario.horaini2 = mnHSTurno2Ini.CampoTiempo.Value;
            _horario.horafin2 = mnHSTurno2Fin.CampoTiempo.Value;

            if (alta)
                ServicioClientes.crearHorarioLaboral(_instancia, _numEmpresa, _horario);
            else
                ServicioClientes.actualizarHorarioLaboral(_instancia, _numEmpresa, _horario);
        }

        /// <summary>
        /// Loads the advanced view. Geographic and other combos are filled before any value is
        /// assigned, so the assigned values can be found in them.
        /// </summary>
        private void CargarDatos()
        {
            GestionGeografica.InicializarDatosGeograficos(_instancia, mnPoblacion, mnProvincia, null, null);

            mnHAHoraFin.CampoTiempo.MaximoHoras = mnHAHoraInicio.CampoTiempo.MaximoHoras = 24;
            RellenarCombos();

            mnRef.Valor = _turno.referencia;
            mnDescripcionTurno.Valor = _turno.descripcion;
            mnTipoTurno.Valor = _turno.tipoTurno;
            // An existing shift with a null or false availability shows "No Disponible". A new
            // shift always starts as "Disponible".
            mnDisponibilidad.Valor = (_turno.disponibilidad == null || !_turno.disponibilidad.Value) && !esAlta
                ? Disponibilidad.No.ToDescription()
                : Disponibilidad.Si.ToDescription();
            mnFechaTurno.Valor = _turno.fecha ?? DateTime.Today.Date;
            // With no centre id the field is blank; otherwise the centre's description is fetched.
            mnCentro.Valor = _turno.idCentros == null
                ? string.Empty
                : Modelo.Factorias.Servicios.ServicioCentros.ObtenerCentro(_instancia, _numEmpresa, _turno.idCentros ?? 0)
                    .sdescripcion;
            mnHAHoraInicio.CampoTiempo.Value = _turno.horaIni ?? Fechas.fechaCeroDelphi;
            mnHAHoraFin.CampoTiempo.Value = _turno.horaFin ?? Fechas.fechaCeroDelphi;
            // The stored duration is in seconds.
            mnTotalHoras.CampoTiempo.TotalSeconds = _turno.tiempo ?? 0;
            pnlPestañaNotas.CargarDatos(_turno.notas, false, false);
            // Both ends of the periodic range default to today.
            mnFechaDesde.Valor = DateTime.Today.Date;
            mnFechaHasta.Valor = DateTime.Today.Date;

            // Leaving the reference field looks up a predefined shift with that reference and
            // copies its data over the current fields.
            mnRef.CampoTexto.Leave += Ref_Leave;
            
        }

        /// <summary>
        /// Saves the advanced view. It returns false only when the service reports overlapping
        /// shifts; any other exception propagates to the caller.
        /// </summary>
        private bool GuardarDatosVistaAvanzada()
        {
            // The start time is captured before it is overwritten, because the linked actuación is
            // searched for by the old start time.
            var hora_ini = _turno.horaIni;
            _turno.referencia = mnRef.Valor.ToString();
            _turno.descripcion = mnDescripcionTurno.Valor.ToString();
            _turno.tipoTurno = mnTipoTurno.Valor.ToString();
            // Availability is true only when the combo text equals the "Disponible" description.
            _turno.disponibilidad = mnDisponibilidad.Valor.ToString() == Disponibilidad.Si.ToDescription();
            _turno.fecha = (DateTime?)mnFechaTurno.Valor ?? DateTime.Today.Date;
            _turno.horaIni = mnHAHoraInicio.CampoTiempo.Value;
            _turno.horaFin = mnHAHoraFin.CampoTiempo.Value;
            _turno.tiempo = mnTotalHoras.CampoTiempo.TotalSeconds;
            _turno.notas = pnlPestañaNotas.getTextoNotas();
            _turno.icodCli = _icodcli;
            TipoFestivo? tipoFestivo = null;
            var codigo_pos = string.Empty;
            // Holiday data is gathered only when the checkbox is ticked. Otherwise tipoFestivo
            // stays null and codigo_pos stays empty.
            if (chkFestivos.Checked)
            {
                // Index 1 is national and 2 is local; anything else, including 0, is all holidays.
                // When only that choice is offered, index 0 falls into the default.
                switch (mnTipoFestivo.CampoCombo.SelectedIndex)
                {
                    case 1:
                        tipoFestivo = TipoFestivo.Nacionales;
                        break;
                    case 2:
                        tipoFestivo = TipoFestivo.Poblacion;
                        break;
                    default:
                        tipoFestivo = TipoFestivo.Todos;
                        break;
                }
                // The postal code is read from the "codpostal" column of the selected population
                // row.
                if (mnPoblacion.CampoCombo.SelectedItem != null)
                    codigo_pos = ((DataRowView)mnPoblacion.CampoCombo.SelectedItem).Row["codpostal"].ToString();
            }

            // Stays empty unless periodic creation is ticked; weekdays are added in
            // Monday-to-Sunday order.
            var repeticion = new List<DayOfWeek>();
            var desde = (DateTime?)mnFechaDesde.Valor ?? DateTime.Today.Date;
            var hasta = (DateTime?)mnFechaHasta.Valor ?? DateTime.Today.Date;
            if (chkAltaPeriodica.Checked)
            {
                
                if (chkLunes.Checked) 
                    repeticion.Add(DayOfWeek.Monday);
                if (chkMartes.Checked) 
                    repeticion.Add(DayOfWeek.Tuesday);
                if (chkMiercoles.Checked) 
                    repeticion.Add(DayOfWeek.Wednesday);
                if (chkJueves.Checked) 
                    repeticion.Add(DayOfWeek.Thursday);
                if (chkViernes.Checked) 
                    repeticion.Add(DayOfWeek.Friday);
                if (chkSabado.Checked) 
                    repeticion.Add(DayOfWeek.Saturday);
                if (chkDomingo.Checked) 
                    repeticion.Add(DayOfWeek.Sunday);
            }

            try
            {
                // A new periodic shift is created over desde..hasta on the chosen weekdays;
                // otherwise it is created only on its own date.
                if (esAlta)
                {
                    if (chkAltaPeriodica.Checked)
                        ServicioTurnos.crear(_instancia, _numEmpresa, _turno, desde, hasta, repeticion, codigo_pos,
                        tipoFestivo);
                    else
                        ServicioTurnos.crear(_instancia, _numEmpresa, _turno, _turno.fecha.Value, codigo_pos, tipoFestivo);
                }
                else
                {
                    // Walks from _fecha_desde to _fecha_hasta but stops after today. Example:
                    // Monday to Wednesday with today Tuesday processes Monday and Tuesday. If
                    // either date is null, the comparison is false and the loop does not run.
                    if (_actualizarEnSerie)
                    {
                        ServicioTurnos.actualizarSerie(_instancia, _numEmpresa, _turno, _fecha_desde, _fecha_hasta);
                        while (_fecha_desde <= _fecha_hasta && _fecha_desde <= DateTime.Now)
                        {
                            // Finds the actuación that matches this day and the old start time,
                            // and copies the new start and end hours onto it.
                            var actuacion = ServicioControlHorario.ObtenerActuacionAsociadaATurno(_instancia,
                                _numEmpresa, _turno.icodCli.Value, _fecha_desde, hora_ini);

                            if (actuacion != null)
                            {
                                actuacion.horaEntrada = _turno.horaIni;
                                actuacion.horafinact = _turno.horaFin;
                                
                                ServicioHistorial.actualizarActuacionCliente(_instancia, _numEmpresa, actuacion);
                            }
                            _fecha_desde = _fecha_desde.Value.AddDays(1);
                        }
                    }
                    else
                    {
                        // Single update: after the shift is saved, the actuación on the shift's
                        // date at the old start time gets the new hours.
                        ServicioTurnos.actualizar(_instancia, _numEmpresa, _turno, codigo_pos, tipoFestivo);

                        var actuacion = ServicioControlHorario.ObtenerActuacionAsociadaATurno(_instancia,
                            _numEmpresa, _turno.icodCli.Value, _turno.fecha, hora_ini);

                        if (actuacion != null)
                        {
                            actuacion.horaEntrada = _turno.horaIni;
                            actuacion.horafinact = _turno.horaFin;

                            ServicioHistorial.actualizarActuacionCliente(_instancia, _numEmpresa, actuacion);
                        }
                    }
                }
            }
            catch (Modelo.Servicios.ServicioTurnos.ExcepcionTurnosSolapados)
            {
                // The warning keeps the dialog open, because btnGuardar_Click sets no DialogResult
                // on false.
                MessageBox.Show("Ya existe un turno en la franja seleccionada", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows one of the two view panels and sets the title and size to match.
        /// </summary>
        private void VisibilidadElementos()
        {
            if (_configuracion.bverhorariolab)
            {
                pnlVistaSimple.Visible = true;
                pnlVistaAvanzada.Visible = false;
                Text = string.Format("Horario Laboral - {0}", _dia);
                // A 1x1 size is raised to the form's MinimumSize by WinForms, which shrinks the
                // window for the small simple view.
                Size = new System.Drawing.Size(1, 1);
            }
            else
            {
                pnlVistaAvanzada.Visible = true;
                pnlVistaSimple.Visible = false;
                Text = esAlta ? "Alta Horario" : "Modificación del Horario";
                // Periodic creation and holiday checking are offered only when creating.
                chkAltaPeriodica.Visible = chkFestivos.Visible = esAlta;
                // The centre panel is shown only when bvercentros equals 1.
                pnlCentros.Visible = _configuracion.bvercentros != null && _configuracion.bvercentros == 1;
                Size = new System.Drawing.Size(800, 600);
            }
                
        }

        private void RellenarCombos()
        {
            MNComboBoxEditable.crearComboBoxEditable(_instancia, 0, mnTipoTurno, "turnospredef", "tipoturno", null,
                TipoComboEditable.ComboValores, null, null);

            if (_configuracion.bdiashabilesjuzga)
                mnTipoFestivo.CampoCombo.AsignarEnum<TipoFestivo>();
            else
                mnTipoFestivo.CampoCombo.AsignarValores(TipoFestivo.Todos);

            // The handler is attached before index 0 is selected, so the initial selection can
            // already set the enabled state of population and province.
            mnTipoFestivo.CampoCombo.SelectedValueChanged += Festivo_Changed;
            mnTipoFestivo.CampoCombo.SelectedIndex = 0;

            mnDisponibilidad.CampoCombo.AsignarEnum<Disponibilidad>();
        }

        /// <summary>
        /// Returns true when no error was found; otherwise it shows the first failing rule.
        /// </summary>
        private bool Validaciones()
        {
            var error = string.Empty;
            if (_configuracion.bverhorariolab)
            {
                if (mnHSTurno1Ini.CampoTiempo.Value > mnHSTurno1Fin.CampoTiempo.Value)
                    error = "La hora de inicio de la mañana es mayor a la de fin de la mañana";
                else
                {
                    // Example: morning 09:00–14:00 with afternoon 13:00–18:00 fails here, because
                    // the morning ends after the afternoon begins.
                    if (mnHSTurno2Ini.CampoTiempo.Value > Fechas.fechaCeroDelphi &&
                        mnHSTurno1Fin.CampoTiempo.Value > mnHSTurno2Ini.CampoTiempo.Value)
                        error = "La hora de fin de la mañana es mayor a la de inicio de la tarde";
                    else if (mnHSTurno2Ini.CampoTiempo.Value > Fechas.fechaCeroDelphi &&
                             mnHSTurno2Ini.CampoTiempo.Value > mnHSTurno2Fin.CampoTiempo.Value)
                        error = "La hora de inicio de la tarde es mayor a la de fin de la tarde";
                }
            }
            else if (string.IsNullOrEmpty(mnDescripcionTurno.Valor.ToString()))
                error = "El turno no tiene descripción.";
            else if (mnHAHoraInicio.CampoTiempo.Value > mnHAHoraFin.CampoTiempo.Value)
                error = "La hora de inicio es mayor a la de fin.";

            if (!string.IsNullOrEmpty(error))
                MessageBoxHelper.ShowInfo(error);

            return string.IsNullOrEmpty(error);
        }

        /// <summary>
        /// Editing the total sets end = start + total. Editing the start or the end sets total =
        /// end − start. Example: start 08:00 with a total of 8h gives an end of 16:00.
        /// </summary>
        private void CalculaTiempoTotal(TimeTextBox tiempoBox)
        {
            if (tiempoBox == mnTotalHoras.CampoTiempo && mnHAHoraInicio.CampoTiempo.Value != null)
                mnHAHoraFin.CampoTiempo.Value =
                    mnHAHoraInicio.CampoTiempo.Value.Value.AddSeconds(mnTotalHoras.CampoTiempo.TotalSeconds ?? 0);
            else if (mnHAHoraFin.CampoTiempo.Value != null &&
                     (tiempoBox == mnHAHoraInicio.CampoTiempo || tiempoBox == mnHAHoraFin.CampoTiempo))
                mnTotalHoras.CampoTiempo.Value =
                    mnHAHoraFin.CampoTiempo.Value.Value.AddSeconds(-(mnHAHoraInicio.CampoTiempo.TotalSeconds ?? 0));
        }
        /// <summary>
        /// A null predefined shift, for example when a reference lookup finds nothing, leaves the
        /// fields unchanged.
        /// </summary>
        private void VolcarInformacion(TurnoPredefinido turno)
        {
            if (turno != null)
            {
                mnHAHoraInicio.CampoTiempo.Value = turno.horaIni;
                mnHAHoraFin.CampoTiempo.Value = turno.horaFin;
                mnTipoTurno.Valor = turno.tipoTurno;
                mnRef.Valor = turno.referencia;
                mnDescripcionTurno.Valor = turno.descripcion;
            }
        }
        #endregion

        #region Eventos

        /// <summary>
        /// Runs only outside the designer, and only the advanced view gets these handlers.
        /// </summary>
        private void frmTurnoLaboral_Load(object sender, EventArgs e)
        {
            if (Disenho.IsInDesignMode())
                return;

            if (!_configuracion.bverhorariolab)
            {
                mnHAHoraInicio.CampoTiempo.TextChanged += Hora_TextChanged;
                mnHAHoraFin.CampoTiempo.TextChanged += Hora_TextChanged;

                mnFechaDesde.CampoFecha.TextChanged += Fecha_TextChanged;
                mnFechaHasta.CampoFecha.TextChanged += Fecha_TextChanged;
                // Both panels start hidden. chkFestivos toggles visibility instead of reading
                // Checked, so it depends on this starting state.
                pnlFestivos.Visible = false;
                pnlPeriodicidad.Visible = false;
            }

        }

        /// <summary>
        /// Also runs on the form's OnAceptar event.
        /// </summary>
        private void btnGuardar_Click(object sender, EventArgs e)
        {
            if (Validaciones())
            {
                if (_configuracion.bverhorariolab)
                {
                    GuardarDatosVistaSimple();
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    if (GuardarDatosVistaAvanzada())
                        DialogResult = DialogResult.OK;
                }
            }
        }

        private void chkFestivos_CheckedChanged(object sender, EventArgs e)
        {
            pnlFestivos.Visible = !pnlFestivos.Visible;
        }

        private void btnTurnosPredefinidos_Click(object sender, EventArgs e)
        {
            // On OK, the selected object is cast to TurnoPredefinido and its data is copied into
            // the fields.
            frmSeleccionTurnosPredef frm = new frmSeleccionTurnosPredef();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                frm.ClavePrincipal = "descripcion";
                VolcarInformacion((TurnoPredefinido) frm.ObjectSeleccionado);
            }
        }

        /// <summary>
        /// The "Nacional" entry disables the population and province fields; any other entry
        /// enables them.
        /// </summary>
        private void Festivo_Changed(object sender, EventArgs e)
        {
            switch (mnTipoFestivo.CampoCombo.SelectedItem.ToString())
            {
                case "Nacional":
                    mnPoblacion.Enabled = mnProvincia.Enabled = false;
                    break;
                default:
                    mnPoblacion.Enabled = mnProvincia.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// A periodic range replaces the single date, so the date field is switched off while the
        /// period panel shows.
        /// </summary>
        private void chkAltaPeriodica_CheckedChanged(object sender, EventArgs e)
        {
            pnlPeriodicidad.Visible = chkAltaPeriodica.Checked;
            mnFechaTurno.Enabled = !mnFechaTurno.Enabled;
        }

        /// <summary>
        /// The chosen centre id goes straight into _turno, and its description is shown in the
        /// field.
        /// </summary>
        private void btnSelecCentro_Click(object sender, EventArgs e)
        {
            frmSeleccionarCentro frm = new frmSeleccionarCentro(_instancia, _numEmpresa, "", true, _icodcli, true);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                if (frm.Centro != null)
                {
                    _turno.idCentros = frm.Centro.id;
                    mnCentro.Valor = frm.Centro.sdescripcion;
                }
            }
        }

        private void chkTodos_CheckedChanged(object sender, EventArgs e)
        {
            chkLunes.Checked = chkMartes.Checked = chkMiercoles.Checked = chkJueves.Checked = chkViernes.Checked = chkSabado.Checked =
                chkDomingo.Checked = chkTodos.Checked;
        }

        private void Hora_TextChanged(object sender, EventArgs e)
        {
            CalculaTiempoTotal((TimeTextBox) sender);
        }

        /// <summary>
        /// Keeps the range ordered. Example: desde the 10th and hasta the 5th sets hasta to the
        /// 10th. If either date is null, nothing changes.
        /// </summary>
        private void Fecha_TextChanged(object sender, EventArgs e)
        {
            DateTime? hasta = (DateTime?)mnFechaHasta.Valor, desde = (DateTime?)mnFechaDesde.Valor;
            if (hasta < desde)
                mnFechaHasta.Valor = mnFechaDesde.Valor;
        }
        /// <summary>
        /// Looks up a predefined shift by the typed reference and copies it into the fields.
        /// </summary>
        private void Ref_Leave(object sender, EventArgs e)
        {
            VolcarInformacion(ServicioTurnosPredefinidos.buscarPorReferencia(_instancia, _numEmpresa, mnRef.Valor.ToString()));
        }
        #endregion

        #endregion
    }
}
