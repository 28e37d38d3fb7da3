/*
 * Shows a client's profile as editable fields laid out in columns, loads their stored values,
 * saves changes and reports a completion percentage. CargarDatos is the entry point: it stores the
 * instance, company, configuration and client code in fields that every other method reads. It
 * then loads the column labels, builds or reuses the field controls, and fills them with values.
 * Each control is named with a prefix plus its field id, so getControl can find it again.
 * GuardarDatos compares each control's value with the values CargarValores loaded and writes only
 * the fields that differ. The field list and the combo values are cached on first use and cleared
 * whenever the structure is rebuilt.
 */
using Comun.Auxiliar;
using Comun.Clientes.Formularios;
using Comun.Pestañas.PersoCampos;
using Controles;
using Controles.IxraLix;
using Modelo;
using Modelo.Auxiliar.HistorialCampos;
using Modelo.Entidades;
using Modelo.Gestor;
using Modelo.Logs;
using Modelo.Servicios.ServicioPerfil;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Comun.Clientes.Pestañas
{
    public partial class pnlPestañaPerfil : UserControl
    {
        /// <summary>
        /// Joined with a field id to name each control, so field 7 becomes "cp7"; getControl
        /// searches by the same name.
        /// </summary>
        const string PREFIJO_CAMPOS = "cp";

        /// <summary>
        /// Profile service used for the field list, the stored values and the percentage
        /// calculation.
        /// </summary>
        private ServicioPerfil servicio = Modelo.Factorias.Servicios.ServicioPerfil;
        private List<campoPerfil> _camposPerfil = null;
        /// <summary>
        /// Field definitions for the current instance and company, fetched on first read and kept
        /// until ReiniciarEstructura clears them, so instancia and numEmpresa must be set before
        /// the first access.
        /// </summary>
        private List<campoPerfil> camposPerfil
        {
            get
            {
                if (_camposPerfil == null)
                    _camposPerfil = servicio.obtenerListaCamposPerfil(instancia, numEmpresa, true);
                return _camposPerfil;
            }
        }

        private string instancia;
        private int numEmpresa;
        private config configuracion;
        private int icodcli;
        /// <summary>
        /// Company whose controls are currently built; -1 means none yet, so the first
        /// CargarEstructura always builds them.
        /// </summary>
        private int numEmpresaInicializada = -1;
        public delegate void PorcentajeCambiadoHandler(object sender, int NuevoPorcentaje);
        public event PorcentajeCambiadoHandler PorcentajeCambiado;
        /// <summary>
        /// Values as loaded from storage, keyed by field id; GuardarDatos compares against these to
        /// skip unchanged fields.
        /// </summary>
        Dictionary<int, string> valoresCliente = null;
        private Operador operador;
        /// <summary>
        /// Set by CargarEtiquetasColumnas; ReiniciarEstructura builds one panel per column in
        /// panelesColumna using these titles.
        /// </summary>
        int maxColumnas;
        string[] titulosColumnas;
        System.Windows.Forms.FlowLayoutPanel[] panelesColumna;
        const string COMBOVALORES_PERFIL = "Perfil";

        [DefaultValue(false)]
        public bool ReadOnly { get; set; }

        /// <summary>
        /// Stays -1 until values have been loaded and a percentage calculated.
        /// </summary>
        int _Porcentaje = -1;
        [DefaultValue(-1)]
        public int Porcentaje
        {
            get
            {
                return _Porcentaje;
            }
            // The event fires only when the value actually changes, so setting the same percentage
            // twice raises it once.
            private set
            {
                if (value == _Porcentaje) return;
                _Porcentaje = value;
                if (PorcentajeCambiado != null) PorcentajeCambiado(this, _Porcentaje);
            }
        }

        [Browsable(false)]
        [DefaultValue(false)]
        public bool DatosCargados { get; set; }

        [Browsable(false)]
        [DefaultValue(false)]
        public bool TieneDatos { get; internal set; }

        public pnlPestañaPerfil()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters: the column count and labels must be known before the structure builds its
        /// column panels, and the controls must exist before values are written into them.
        /// </summary>
        public void CargarDatos(string instancia, int numEmpresa, config configuracion, int icodcli, Operador operador = null, bool forzarRecarga = false)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.configuracion = configuracion;
            this.icodcli = icodcli;
            this.operador = operador;
            CargarEtiquetasColumnas();
            CargarEstructura(forzarRecarga);
            CargarValores();
        }

        /// <summary>
        /// Searches nested controls; returns null when no control or more than one control has the
        /// name, so callers must allow null.
        /// </summary>
        private MNCampo getControl(int id)
        {
            var ctrls = flowGeneral.Controls.Find(PREFIJO_CAMPOS + id, true);
            if (ctrls.Length == 1) return ctrls[0] as MNCampo;
            return null;
        }

        /// <summary>
        /// A value from the custom actions takes precedence, and the raw value applies only when
        /// that returns null. When custom actions are enabled, field 19 keeps the null. Date fields
        /// parse the text and keep only the date part, so a time is dropped and unparseable text
        /// becomes null. Calls without an id pass -1.
        /// </summary>
        private void SetValor(MNCampo control, string valor, int id = -1)
        {
            if (control == null) return;
            string valorAccion = AccionesPerfilPerso.CargarValorAccion(id, valor);
            control.Valor = valorAccion;
            if (valorAccion != null) return;
            if (AccionesPerfilPerso.habilitar && id == 19) return;

            if (control.Tipo != Modelo.Configuracion.Visualizacion.TipoCampo.Fecha)
                control.Valor = valor;
            else
            {
                DateTime fecha;
                control.Valor = DateTime.TryParse(valor, out fecha) ? (object)fecha.Date : null;
            }
        }

        /// <summary>
        /// Returns null when no values were loaded or the field had no stored value; GuardarDatos
        /// then treats null as the previous value.
        /// </summary>
        private string GetValorAnterior(campoPerfil campo)
        {
            string valorAnterior = null;
            if (valoresCliente != null && valoresCliente.ContainsKey(campo.id))
                valorAnterior = valoresCliente[campo.id];
            return valorAnterior;
        }

        /// <summary>
        /// A client code of -1 means no client, so an empty dictionary is used and every field
        /// stays as reset. TieneDatos becomes true at the first non-empty value.
        /// </summary>
        private void CargarValores()
        {
            pnlBotones.Visible = !ReadOnly;

            valoresCliente = icodcli != -1 ? servicio.obtenerValoresPerfil(instancia, numEmpresa, icodcli, camposPerfil) : new Dictionary<int, string>();

            TieneDatos = false;

            foreach (var item in valoresCliente)
            {
                var ctrl = getControl(item.Key);
                SetValor(ctrl, item.Value, item.Key);
                if (!TieneDatos && !String.IsNullOrEmpty(item.Value)) TieneDatos = true;
            }

            // The percentage reflects stored values; setting it may raise PorcentajeCambiado.
            Porcentaje = servicio.calcularPorcentaje(camposPerfil, valoresCliente);
            DatosCargados = true;
        }

        private DataTable _combovalores = null;
        private List<string> GetComboValoresCache(string campo)
        {
            // The combo values are loaded once on first use. They are then shared by every field
            // until the cache is cleared.
            if (_combovalores == null) _combovalores = Modelo.Factorias.Servicios.ServicioComun.obtenerDatosComboValoresUsu(instancia, numEmpresa, COMBOVALORES_PERFIL);
            return Comun.Auxiliar.MNComboBoxEditable.GetValoresFromCombovalores(_combovalores, campo);
        }

        /// <summary>
        /// Builds one control for a field, adds it to its column panel and returns it. In read-only
        /// mode every field is plain text regardless of its type, so no combo or date editors are
        /// created.
        /// </summary>
        private MNCampo crearControlCampo(campoPerfil campo)
        {
            var ctrl = new MNCampo();
            ctrl.Name = PREFIJO_CAMPOS + campo.id;
            ctrl.SoloLectura = ReadOnly;
            ctrl.Etiqueta = campo.etiqueta;
            ctrl.Dock = DockStyle.Top;
            ctrl.MaxLength = 255;
            ctrl.Tag = campo.columna;
            if (ReadOnly)
                ctrl.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.texto;
            else
            {
                switch (campo.Tipo)
                {
                    case campoPerfil.TipoCampo.Texto:
                        ctrl.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.texto;
                        break;
                    case campoPerfil.TipoCampo.Desplegable:
                        ctrl.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Combo;
                        ctrl.CampoCombo.Name = campo.CampoComboValores;
                        // Options come from the shared cache, so many drop-down fields trigger
                        // only one combo values query.
                        MNComboBoxEditable.crearComboBoxEditable(instancia, numEmpresa, ctrl, COMBOVALORES_PERFIL, campo.CampoComboValores, GetComboValoresCache(campo.CampoComboValores), TipoComboEditable.ComboValores, null, icodcli.ToString());
                        break;
                    case campoPerfil.TipoCampo.Fecha:
                        ctrl.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.Fecha;
                        break;
                    case campoPerfil.TipoCampo.SeleccionMultiple:
                        ctrl.Tipo = Modelo.Configuracion.Visualizacion.TipoCampo.ComboseleccionMultiple;
                        ctrl.MNToolTip = toolTip1;
                        ctrl.tipoToolTip = MNCampo.TipoToolTip.valorCampo;
                        // Lets the user edit the option list. Afterwards the cache is cleared and
                        // the options reloaded so new entries appear, and the text shown before
                        // editing is put back.
                        ctrl.crearContextMenu("Modificar Selección", (sender, args) =>
                        {
                            string columna = ctrl.Valor?.ToString(); //Cojo el valor original
                            frmSeleccionarComboValores frmModificar = new frmSeleccionarComboValores(instancia, numEmpresa, COMBOVALORES_PERFIL, campo.CampoComboValores,
                                null, null, false, false, "", "", Modelo.Configuracion.Visualizacion.TipoCampo.texto, Modelo.Configuracion.Visualizacion.TipoCampo.texto, false, "", "Nuevo Valor",
                                null, false, false, null, "", "Tipo", false, null, "", true, false, false, false);
                            frmModificar.ShowDialog();
                            _combovalores = null;
                            IniciarlizarComboMultiple(ctrl, COMBOVALORES_PERFIL, campo.CampoComboValores);
                            ctrl.Valor = columna; //Dejo en el txt el valor inicial
                        });
                        IniciarlizarComboMultiple(ctrl, COMBOVALORES_PERFIL, campo.CampoComboValores);
                        break;
                }

            }

            // Tag ends up holding the field definition, replacing the column number stored
            // earlier.
            if (ctrl != null) ctrl.Tag = campo;

            AsignarControlAColumna(campo, ctrl);

            return ctrl;
        }

        /// <summary>
        /// Adding a control makes its column panel visible; columns that receive no field are
        /// hidden later by CargarEstructura.
        /// </summary>
        private void AsignarControlAColumna(campoPerfil campo, Control control)
        {
            int columna = ObtenerColumnaDeCampo(campo);
            Control contenedor = panelesColumna[columna];
            contenedor.Visible = true;
            contenedor.Controls.Add(control);
        }

        /// <summary>
        /// Out-of-range columns fall back to the first one; with 3 panels, a field with column 5 or
        /// -1 goes to column 0.
        /// </summary>
        private int ObtenerColumnaDeCampo(campoPerfil campo)
        {
            int columna = campo.columna;
            if (columna < 0 || columna >= panelesColumna.Length)
                columna = 0;
            return columna;
        }

        /// <summary>
        /// Used when the same company's controls are reused: it empties each control without
        /// touching the layout.
        /// </summary>
        private void ReiniciarValores()
        {
            foreach (var item in camposPerfil)
                SetValor(getControl(item.id), null);
            TieneDatos = false;
            DatosCargados = false;
        }

        /// <summary>
        /// Removes all controls and creates one empty panel per column. Both caches are cleared so
        /// the next access refetches the field list and combo values for the current company.
        /// </summary>
        private void ReiniciarEstructura()
        {
            flowGeneral.Controls.Clear();
            panelesColumna = new FlowLayoutPanel[maxColumnas];
            bool mostrarTitulo = configuracion?.bvernomcolumnasperfil ?? false;
            for (int i = 0; i < maxColumnas; i++)
            {
                var contenedor = PersoConfiguracion.CrearFlowLayoutColumna(i, mostrarTitulo, titulosColumnas[i], 266);
                flowGeneral.Controls.Add(contenedor);
                panelesColumna[i] = contenedor;
            }
            _camposPerfil = null;
            _combovalores = null;
        }

        void CargarEtiquetasColumnas()
        {
            maxColumnas = Modelo.Factorias.Servicios.ServicioPerfil.ObtenerMaxColumnasPerfil(instancia, numEmpresa);
            titulosColumnas = Modelo.Factorias.Servicios.ServicioPerfil.ObtenerEtiquetasColumnas(instancia, numEmpresa, maxColumnas);
        }

        /// <summary>
        /// Rebuilds only when the company changed or a reload is forced; otherwise the existing
        /// controls are just emptied. Columns left without any field are hidden after building.
        /// </summary>
        private void CargarEstructura(bool forzarRecarga = false)
        {
            if (numEmpresaInicializada == numEmpresa && !forzarRecarga)
            {
                ReiniciarValores();
                return;
            }

            ReiniciarEstructura();
            foreach (var item in camposPerfil)
                crearControlCampo(item);

            PersoConfiguracion.OcultarColumnasSinCampos(panelesColumna);

            numEmpresaInicializada = numEmpresa;
        }

        /// <summary>
        /// Converts a control's value back to stored text. Dates are written in the current
        /// culture's short date format, and drop-downs go through the custom actions when they are
        /// enabled. Other types use the value's string form, or null when the value is empty.
        /// </summary>
        private string ObtenerValorCampo(MNCampo ctrl, campoPerfil campo)
        {
            string nuevoValor = ctrl.Valor?.ToString();
            if (campo.Tipo == campoPerfil.TipoCampo.Fecha)
            {
                if (ctrl.Valor != null)
                {
                    DateTime fecha;
                    if (DateTime.TryParse(ctrl.Valor.ToString(), out fecha))
                        nuevoValor = fecha.ToShortDateString();
                }
            }
            else if (campo.Tipo == campoPerfil.TipoCampo.Desplegable && AccionesPerfilPerso.habilitar)
            {
                string valorString = AccionesPerfilPerso.ObtenerValorCampo(ctrl, campo.id);
                nuevoValor = valorString;
            }
            return nuevoValor;;
        }

        /// <summary>
        /// Walks every field and skips those whose value matches what was loaded.
        /// Multiple-selection fields are saved through the list-values service, and the rest
        /// through the profile service plus the custom actions. Each changed field is then passed
        /// with its old and new value to both history helpers.
        /// </summary>
        public void GuardarDatos()
        {
            CamposHistorialAux actHistorialCampos = new CamposHistorialAux(instancia, numEmpresa, Comun.AppContext.AppContext.configuracion, Comun.AppContext.AppContext.Codusu, ModulosControl.ControlClientes);
            foreach (campoPerfil campo in camposPerfil)
            {
                MNCampo ctrl = getControl(campo.id);

                string nuevoValor = ObtenerValorCampo(ctrl, campo);

                if (nuevoValor == GetValorAnterior(campo))
                    continue;

                if (ctrl != null)
                {
                    if (campo.Tipo != campoPerfil.TipoCampo.SeleccionMultiple)
                    {
                        Modelo.Factorias.Servicios.ServicioPerfil.actualizarCliValor(instancia, numEmpresa, icodcli, campo.id, nuevoValor, true);
                        AccionesPerfilPerso.GuardarDatos(icodcli, campo.id, nuevoValor);
                    }
                    else
                    {
                        Modelo.Factorias.Servicios.ServicioCliListaValores.ActualizarClilistavalores(instancia, numEmpresa, icodcli, campo.CampoComboValores, nuevoValor);
                    }
                    // ACTUALIZAMOS PREDEFINIDA Y HISTORIAL
                    Modelo.Configuracion.Visualizacion.IdCampos idCampo = Modelo.Configuracion.Visualizacion.relacionCamposPerfil[campo.id - 1];
                    // idCampo above is element id - 1 of the field map, so field id 1 reads
                    // element 0.
                    actHistorialCampos.CrearActuacionDesdePredefinida(idCampo, GetValorAnterior(campo), nuevoValor, icodcli, null, null);
                    actHistorialCampos.CrearActuacionHistorialCampo(idCampo, GetValorAnterior(campo), nuevoValor, icodcli, null);

                    // Only when this configuration flag is set does a change to field 19 ask
                    // whether to update the server.
                    if (Modelo.Configuracion.ObtenerConfiguracion.WelleToCRM)
                    {
                        if (campo.id == 19)
                        {
                            if (MessageBoxHelper.Confirm("Se han detectado cambios en el enlace \"One to One\". Los cambios no surtirán efecto hasta que se actualice el servidor ¿Deseas actualizar los cambios en el servidor ahora?"))
                                AccionesPerfilPerso.ActualizarJavaScript(Comun.AppContext.AppContext.instancia);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the multiple-selection list from the cached combo values for the field.
        /// </summary>
        private void IniciarlizarComboMultiple(MNCampo control, String tabla, String campo)
        {
            control.CampoComboSeleccionMultiple.AsignarDataSource(GetComboValoresCache(campo));
        }

        /// <summary>
        /// Saves pending edits first so they survive the structure being rebuilt, then reloads
        /// everything with a forced rebuild after the login step.
        /// </summary>
        private void btnConfigurar_Click(object sender, EventArgs e)
        {
            GuardarDatos();
            frmLoginWelleTo.MostrarLogin(instancia, numEmpresa, (send, args) =>
            {
                var frm = new FrmConfPerfil(instancia, numEmpresa, configuracion);
                if (frm.ShowDialog() == DialogResult.OK) CargarEstructura(true);
            }, true, operador);

            CargarDatos(instancia, numEmpresa, configuracion, icodcli, operador, true);
        }

        /// <summary>
        /// Reads the on-screen values for the given fields without saving, and recomputes
        /// TieneDatos along the way. Any error, such as a field with no control or a repeated id,
        /// is logged and rethrown with the client code in the message.
        /// </summary>
        public Dictionary<int, string> obtenerValoresPerfilActuales(List<campoPerfil> listaCampos)
        {
            try
            {
                Dictionary<int, string> listaValores = new Dictionary<int, string>();
                TieneDatos = false;
                foreach (campoPerfil campo in listaCampos)
                {
                    MNCampo ctrl = getControl(campo.id);
                    string valor = ctrl.Valor?.ToString();

                    listaValores.Add(campo.id, valor);
                    if (!TieneDatos && !String.IsNullOrEmpty(valor)) TieneDatos = true;
                }

                return listaValores;
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), Modelo.Logs.LogManager.MessageType.Critical);

                throw new Exception("Error al obtener el perfil del cliente: " + icodcli);
            }
        }

        /// <summary>
        /// Uses the on-screen values rather than the stored ones, so unsaved edits count toward the
        /// percentage.
        /// </summary>
        private void btnRecalcular_Click(object sender, EventArgs e)
        {
            Dictionary<int, string> valoresActuales = obtenerValoresPerfilActuales(camposPerfil);
            Porcentaje = servicio.calcularPorcentaje(camposPerfil, valoresActuales);
        }
    }
}
