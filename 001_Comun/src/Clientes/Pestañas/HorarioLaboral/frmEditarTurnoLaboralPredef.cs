/*
 * Creates or edits one predefined work shift in a modal dialog. The constructor picks create or
 * update mode from the code, sets up the shift-type combo and the three time boxes, then fills the
 * fields from the stored shift or a blank one. Each text change in a time box recomputes either
 * the end time or the total. Saving runs from the Guardar button or the OnAceptar event. It
 * validates, copies the fields into turno, creates or updates it, and closes with OK only when
 * validation passes.
 */
using System;
using System.Windows.Forms;
using Comun.AppContext;
using Controles;
using Modelo.Configuracion;
using AppContextWELSANIA = Comun.AppContext.AppContext;

namespace Comun.Clientes.Pestañas.HorarioLaboral
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarTurnoLaboralPredef : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Set only in the constructor, before CargarDatos and GuardarDatos read it to choose
        /// between loading and creating, or between creating and updating.
        /// </summary>
        bool esAlta = false;
        string _instancia = AppContextWELSANIA.instancia;
        int _numEmpresa = AppContextWELSANIA.numEmpresa;
        /// <summary>
        /// Holds the loaded or blank shift, and after a successful save holds the values sent to
        /// the service.
        /// </summary>
        public Modelo.Entidades.TurnoPredefinido turno;

        #region Propiedades

        #endregion

        public frmEditarTurnoLaboralPredef(int codigo = -1)
        {
            InitializeComponent();

            // The default -1 means create; any other code is loaded as an existing shift.
            if (codigo == -1)
            {
                esAlta = true;
                this.Text = "Alta Turno Predefinido";
            }

            CargarCombosYEventos();
            CargarDatos(codigo);
        }

        #region Métodos

        /// <summary>
        /// Cargamos los combos y los eventos.
        /// </summary>
        private void CargarCombosYEventos()
        {
            //Combo Tipo Turno
            Comun.Auxiliar.MNComboBoxEditable.crearComboBoxEditable(_instancia, 0, mnTipoTurno, "turnospredef", "tipoturno");

            // Despite the handler's name, these handlers run on every text change, so each edit
            // recalculates at once.
            mnHoraIni.CampoTiempo.TextChanged += Hora_Leave;
            mnHoraFin.CampoTiempo.TextChanged += Hora_Leave;
            mnTotalHoras.CampoTiempo.TextChanged += Hora_Leave;
        }

        /// <summary>
        /// Cargamos los datos del objeto.
        /// </summary>
        /// <param name="codigo"></param>
        private void CargarDatos(int codigo)
        {
            //En caso de modificar cargamos el turno.
            if (!esAlta)
                turno = ServicioTurnosPredefinidos.obtener(_instancia, _numEmpresa, codigo);

            // Covers create mode and a code the service did not return. A blank shift gets the
            // company's default working hours as its start and end times.
            if (turno == null)
                turno = new Modelo.Entidades.TurnoPredefinido();

            //Rellenamos los controles.
            mnDescripcion.Valor = turno.descripcion;
            mnRef.Valor = turno.referencia;
            mnHoraIni.CampoTiempo.Value = turno.horaIni ?? ServicioAgenda.getHorarioLaboralDefaultIni(_instancia, _numEmpresa);
            mnHoraFin.CampoTiempo.Value = turno.horaFin ?? ServicioAgenda.getHorarioLaboralDefaultFin(_instancia, _numEmpresa);
            mnTipoTurno.Valor = turno.tipoTurno;
        }

        private void GuardarDatos()
        {
            if (Validar())
            {
                turno.descripcion = mnDescripcion.Valor.ToString();
                turno.referencia = mnRef.Valor.ToString();
                turno.horaIni = mnHoraIni.CampoTiempo.Value;
                turno.horaFin = mnHoraFin.CampoTiempo.Value;
                // The total is stored as seconds from the total box.
                turno.tiempo = mnTotalHoras.CampoTiempo.TotalSeconds;
                turno.tipoTurno = mnTipoTurno.Valor.ToString();

                if (esAlta)
                    ServicioTurnosPredefinidos.crearTurnoPredefinido(_instancia, _numEmpresa, turno);
                else
                    ServicioTurnosPredefinidos.actualizar(_instancia, _numEmpresa, turno);

                // Closing with OK happens only here, after the service call.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                // btnGuardar has DialogResult.OK, which WinForms sets on the form before Click
                // runs. Resetting it to None keeps the dialog open after a failed validation.
                this.DialogResult = DialogResult.None;
            }
        }

        private bool Validar()
        {
            string camposVacios = string.Empty;

            // Only one message is kept. If both fields are blank, the reference message wins
            // because it is assigned last.
            if (string.IsNullOrEmpty(mnDescripcion.Valor.ToString())) camposVacios = "No puedes dejar la descripción en blanco";
            if (string.IsNullOrEmpty(mnRef.Valor.ToString())) camposVacios = "No puedes dejar la referencia en blanco";

            if (!string.IsNullOrEmpty(camposVacios))
            {
                MessageBox.Show(camposVacios, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Calculamos el tiempo
        /// </summary>
        /// <param name="tiempoBox"></param>
        private void CalculaTiempoTotal(TimeTextBox tiempoBox)
        {
            //La caja del tiempo total tiene el foco
            if (tiempoBox == mnTotalHoras.CampoTiempo && mnHoraIni.CampoTiempo.Value.HasValue)
            {
                // The end time is the start plus the total. For example, 08:00 plus 28800 seconds
                // gives 16:00. If the start is empty, editing the total changes nothing.
                mnHoraFin.CampoTiempo.Value = mnHoraIni.CampoTiempo.Value.Value.AddSeconds(mnTotalHoras.CampoTiempo.TotalSeconds ?? 0);
            }
            else if (mnHoraFin.CampoTiempo.Value.HasValue && (tiempoBox == mnHoraIni.CampoTiempo || tiempoBox == mnHoraFin.CampoTiempo))
            {
                // The total is the end minus the start box's seconds. For example, an end of 17:00
                // minus 32400 seconds gives 08:00.
                mnTotalHoras.CampoTiempo.Value = mnHoraFin.CampoTiempo.Value.Value.AddSeconds(-1 * (mnHoraIni.CampoTiempo.TotalSeconds ?? 0));
            }
        }
        #endregion

        #region Eventos

        private void Hora_Leave(object sender, EventArgs e)
        {
            // The sender is always one of the three time boxes wired in CargarCombosYEventos.
            CalculaTiempoTotal((TimeTextBox)sender);
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            // Also reached through the form's OnAceptar event.
            GuardarDatos();
        }

        #endregion
    }
}
