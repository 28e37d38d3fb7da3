/*
 * Shows a dialog that creates or edits one telework exception record for a group of users,
 * applying either to screen captures or to inactivity depending on `_tipo`. The parameterized
 * constructor stores the context, adapts texts and layout to the type, then loads the record when
 * an id is given. `btnUsuarios` fills `_codsUsuario`. `btnAceptar` validates the input, copies the
 * form into the record, updates or creates it through `ServicioConfigTeletrabajo`, and closes with
 * OK. The parameterless constructor skips configuration and loading.
 */
using Comun.Auxiliar;
using Comun.AppContext;
using Modelo.Entidades.Generic;
using System;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;
using System.Drawing;


namespace Comun.Teletrabajo.Forms
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarExcepcionTeletrabajo : Controles.IxraLix.LorreVik
    {
        string _instancia = null;
        int _numEmpresa = 0;
        int? _id = null;
        configTeletrabajo.TipoConfigTeletrabajo _tipo = default(configTeletrabajo.TipoConfigTeletrabajo);

        /// <summary>
        /// `_excepcion` stays null for a new record until accept builds one. `_codsUsuario` holds
        /// the selected user codes that accept validates and saves.
        /// </summary>
        configTeletrabajo _excepcion = null;
        int[] _codsUsuario = null;

        /// <summary>
        /// The run of spaces leaves room for `mnMinutos`, which is drawn over the text at the X
        /// offsets below, so changing these texts means moving those offsets too.
        /// </summary>
        const string TEXTO_CAPTURAS_MINUTOS = "Realizar Capturas de Pantalla cada            minutos";
        const string TEXTO_INACTIVIDAD_MINUTOS = "Actuación de inactividad si el equipo está inactivo            minutos";

        const string TEXTO_CAPTURAS_DESACTIVAR = "No realizar capturas de pantalla a estos usuarios";
        const string TEXTO_INACTIVIDAD_DESACTIVAR = "No registrar actuaciones de Inactividad a estos usuarios";

        const int X_MINUTOS_CAPTURAS = 195;
        const int X_MINUTOS_INACTIVIDAD = 265;

        public frmEditarExcepcionTeletrabajo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// `ConfigVisualizacion` and `CargarDatos` run after `InitializeComponent` because they
        /// write to the designer-created controls and read `_tipo` and `_id`.
        /// </summary>
        public frmEditarExcepcionTeletrabajo(string instancia, int numEmpresa, configTeletrabajo.TipoConfigTeletrabajo tipo, int? id)
        {
            this._instancia = instancia;
            this._numEmpresa = numEmpresa;
            this._tipo = tipo;
            this._id = id;

            InitializeComponent();
            ConfigVisualizacion();
            CargarDatos();
        }

        void ConfigVisualizacion()
        {
            switch (_tipo)
            {
                case configTeletrabajo.TipoConfigTeletrabajo.Captura:
                    chkDesactivar.Text = TEXTO_CAPTURAS_DESACTIVAR;
                    chkMinutos.Text = TEXTO_CAPTURAS_MINUTOS;
                    // Only X moves; Y keeps the designer value so the box stays on the
                    // `chkMinutos` line.
                    mnMinutos.Location = new Point(X_MINUTOS_CAPTURAS, mnMinutos.Location.Y);
                    break;
                case configTeletrabajo.TipoConfigTeletrabajo.Inactividad:
                    chkDesactivar.Text = TEXTO_INACTIVIDAD_DESACTIVAR;
                    chkMinutos.Text = TEXTO_INACTIVIDAD_MINUTOS;
                    mnMinutos.Location = new Point(X_MINUTOS_INACTIVIDAD, mnMinutos.Location.Y);
                    break;
            }

            // Outside the designer, when the app puts buttons on top, the `pnlBotones` buttons are
            // passed in reverse order to build a top button bar.
            if (!Disenho.IsInDesignMode() && AppContext.AppContext.BotoneraArriba) AuxMNStyle.CrearBotoneraSuperior(this, pnlBotones.Controls.Cast<Control>().Reverse().ToArray(), null, false, this, pnlBotones);
        }

        void CargarDatos()
        {
            if (_id.HasValue)
            {
                _excepcion = ServicioConfigTeletrabajo.BuscarConfigTeletrabajo(_instancia, _numEmpresa, _id.Value);
                txtDescripcion.Text = _excepcion.descripcion;
                // Expects `usuarios` to be integer codes separated by ';', e.g. "3;7" gives [3,
                // 7].
                _codsUsuario = _excepcion.usuarios.Split(';').Select(u => Convert.ToInt32(u)).ToArray();

                var listaUsu = ServicioUsuarios.obtenerListaUsuarios(_instancia, _numEmpresa);
                // Names are shown only for codes found in the company user list. A code with no
                // match is left out of the text but kept in `_codsUsuario`.
                txtUsusarios.Text = string.Join(";", listaUsu.Where(u => _codsUsuario.Contains(u.icodsubusu)).Select(u => u.nombre).ToArray());

                // Reads the minutes field for the current type. 20 checks `chkMinutos` and shows
                // 20. Null or 0 checks `chkDesactivar` and shows the raw value.
                int? minInactividad = _tipo == configTeletrabajo.TipoConfigTeletrabajo.Captura ? _excepcion.minutosCaptura : _excepcion.minutosInactividad;
                chkDesactivar.Checked = minInactividad == null || minInactividad <= 0;
                // A null value compares as false here, so it leaves `chkMinutos` unchecked.
                chkMinutos.Checked = minInactividad > 0;
                mnMinutos.IntValueNullable = minInactividad;
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtDescripcion.Text))
            {
                MessageBoxHelper.ShowWarning("Debes introdocir una descripción");
            }
            else if (_codsUsuario == null || _codsUsuario.Length == 0)
            {
                MessageBoxHelper.ShowWarning("Debes seleccionar algún usuario");
            }
            else
            {
                // Only the minutes field of the current type is overwritten; the other keeps its
                // loaded value.
                if (_excepcion == null) _excepcion = new configTeletrabajo();
                _excepcion.descripcion = txtDescripcion.Text;
                _excepcion.usuarios = string.Join(";", _codsUsuario);

                switch (this._tipo)
                {
                    case configTeletrabajo.TipoConfigTeletrabajo.Captura:
                        // Disabling stores null; otherwise the box value is cast to short, within
                        // its 1–999 range.
                        _excepcion.minutosCaptura = chkDesactivar.Checked ? default(short?) : (short)mnMinutos.IntValue;
                        break;
                    case configTeletrabajo.TipoConfigTeletrabajo.Inactividad:
                        _excepcion.minutosInactividad = chkDesactivar.Checked ? default(short?) : (short)mnMinutos.IntValue;
                        break;
                }
                _excepcion.tipo = (short)this._tipo;

                // A record with `id` > 0 is updated; any other is created.
                if (_excepcion.id > 0) ServicioConfigTeletrabajo.ActualizarConfigTeletrabajo(_instancia, _numEmpresa, _excepcion);
                else ServicioConfigTeletrabajo.CrearConfigTeletrabajo(_instancia, _numEmpresa, _excepcion);

                // Setting `DialogResult` closes the modal dialog; after a warning the dialog stays
                // open.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void btnUsuarios_Click(object sender, EventArgs e)
        {
            using (frmUsuarios f = new frmUsuarios(_instancia, _numEmpresa, null, false, true, null, false, "", true, false, false, true, false, false, false, true, false))
            {
                if (f.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // Runs only on OK, so cancelling the picker keeps the previous selection.
                    txtUsusarios.Text = string.Join(";", f.listaNombresUsuario);
                    _codsUsuario = f.listaUsuarios.ToArray();
                }
            }
        }
    }
}
