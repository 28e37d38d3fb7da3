/*
 * Builds a tab of configurable fields in columns, loads the values saved for the record in
 * `codigo` and writes edits back through ServicioPerso. Inicializar stores the context and tab
 * settings, then ReiniciarEstructura creates one panel per column and CargarDatos creates one
 * MNCampo per field and places it in its column. On FechasClaves tabs, date fields in column 0
 * save on every edit and may create a predefined action, while fields in columns 1 and 2 are
 * registered as age or counter indicators and recomputed from those dates. GuardarDatos compares
 * each control with the loaded values and saves only the fields that changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Comun.Pestañas.PersoCampos;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting.Native;
using Modelo;
using Modelo.Auxiliar.HistorialCampos;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Entidades.Generic.UsuX;
using Modelo.Factorias;
using Modelo.Gestor;
using Modelo.Servicios;
using Modelo.Servicios.ServicioGestorConsultas;
using Modelo.Servicios.ServicioPerso;
using Modelo.Servicios.ServicioComun;
using Controles;
using Controles.IxraLix;
using Comun.Auxiliar;
using static Modelo.Configuracion.Visualizacion;
using Comun.Pestañas.FechasClave;
using Comun.Pestañas;
using Comun.Clientes.Formularios;
using Factorias = Modelo.Factorias;

namespace Comun.Clientes.Pestañas
{
    public partial class pnlPestañaPerso : UserControl
    {
        /// <summary>
        /// Guards Inicializar: the first call always builds the control, and later calls rebuild it
        /// only while ReadOnly is true.
        /// </summary>
        private bool _inicializada;
        /// <summary>
        /// Each field control is named with this prefix plus the field id (field 42 becomes
        /// "mn42"). getControl searches by that name, and ComprobarSiCrearActuacion strips the
        /// prefix to get the id back.
        /// </summary>
        private const string PREFIJO_CAMPOS = "mn";

        /// <summary>
        /// Holds the context. The properties below read instance, company, operator and
        /// configuration from it on every access, so they only work after Inicializar has set it.
        /// </summary>
        private Modelo.Contexto.ContextoUsu contexto;

        private persoPestanas _pestana;
        private ServicioPerso servicio = Factorias.Servicios.ServicioPerso;
        private ModulosControl _modulo;

        /// <summary>
        /// The explicit cast throws InvalidCastException if the context passed in is not a
        /// ContextoCom.
        /// </summary>
        private string _instancia => ((Modelo.Contexto.ContextoCom)contexto).instancia;
        private int _numEmpresa => contexto.numEmpresa;
        private Operador _operador => contexto.operador;
        private config configuracion  => contexto.configuracion;

        /// <summary>
        /// Copy of the list as it was loaded. GetValorAnterior reads the previous value from it, so
        /// GuardarDatos can tell which fields changed.
        /// </summary>
        private List<persoCampos> _camposOriginal = null;
        /// <summary>
        /// Fields of the tab together with their loaded values, in the order the service returns
        /// them. GuardarDatos iterates this list.
        /// </summary>
        private List<persoCampos> campos = new List<persoCampos>();

        /// <summary>
        /// TipoPestaña: si es de clientes, de oportunidades o de tareas
        /// </summary>
        public ServicioPerso.TipoPestañaPerso _tipoPestaña { get; private set; }

        /// <summary>
        /// Must be set before Inicializar. It decides the editor type of every field, hides the
        /// options button and allows Inicializar to rebuild again.
        /// </summary>
        [DefaultValue(false)]
        public bool ReadOnly { get; set; }

        /// <summary>
        /// Key of the record whose values are shown. For Expediente tabs it is split into a client
        /// id and an opportunity id with parseIdExpediente.
        /// </summary>
        [DefaultValue(-1)]
        public long codigo { get; set; } = -1;

        /// <summary>
        /// Indicator fields of a FechasClaves tab, keyed by field id, holding the id, the field's
        /// pipe-separated info and its control. For an age, info[0] starts with Días, Meses or
        /// Años, and info[1] and info[2] name the start and end dates. For a counter, every
        /// non-empty part is a field id.
        /// </summary>
        private Dictionary<int, Tuple<int, string, MNCampo>> infoEdadesYContadores;
        /// <summary>
        /// Opportunity dates pushed in through ActualizarEdadesConFechasOpor. ObtenerFecha prefers
        /// these over the values stored on the opportunity.
        /// </summary>
        private Dictionary<string, DateTime> valoresFechasOpor;

        private int maxColumnas;
        private string[] titulosColumnas;
        /// <summary>
        /// One panel per column, indexed by the field's column number. ReiniciarEstructura fills
        /// it.
        /// </summary>
        private FlowLayoutPanel[] panelesColumna;
                
        private Panel pnlScroll;
        private FlowLayoutPanel flowGeneral;
        private ToolTip toolTip1;
        private FlowLayoutPanel flowOpciones;
        private PictureBox btnOpciones;

        public pnlPestañaPerso()
        {
            // Builds the designer controls. No fields exist until Inicializar is called.
            InitializeComponent();
            _inicializada = false;
        }
        
        /// <summary>
        /// En este método se:;
        /// Crea la estructura de la UC en función de los parámetros de personalización de la pestaña
        /// Carga los datos que pudieran estar guardados para el codigo del cliente
        /// </summary>
        /// <param name="contexto"></param>
        /// <param name="pestana"></param>
        public void Inicializar(Modelo.Contexto.ContextoUsu contexto, persoPestanas pestana, ModulosControl modulo)
        {
            // Only the first call builds the control, unless ReadOnly is set, in which case every
            // call rebuilds it from the given context and tab.
            if (!_inicializada || ReadOnly)
            {
                // These assignments must come first, because CargarEstructura and CargarDatos read
                // the instance, company and tab through them.
                this.contexto = contexto;
                _pestana = pestana;
                _tipoPestaña = (ServicioPerso.TipoPestañaPerso) pestana.tipoPestaña.Value;
                _modulo = modulo;
                
                // Fresh dictionaries, so indicators and cached dates from an earlier build are not
                // recalculated against controls that have been removed.
                infoEdadesYContadores = new Dictionary<int, Tuple<int, string, MNCampo>>();
                valoresFechasOpor = new Dictionary<string, DateTime>();

                // The structure must be built before the data, because CrearControlCampo places
                // each control in panelesColumna.
                CargarEstructura();
                CargarDatos();

                _inicializada = true;
            }
        }

        private void CargarEstructura()
        {
            ReiniciarEstructura();

            btnOpciones.Image = Comun.Properties.Resources.configuración;
            // The configuration button is shown only on editable FechasClaves tabs.
            flowOpciones.Visible = _tipoPestaña == ServicioPerso.TipoPestañaPerso.FechasClaves && !ReadOnly;
        }
        
        /// <summary>
        /// Caches an opportunity date by field name and then recalculates the ages that depend on
        /// opportunity dates.
        /// </summary>
        public void ActualizarEdadesConFechasOpor(object sender, EventArgs e, string campo, string valor)
        {
            // Text that does not parse becomes 01/01/0001, which ObtenerFecha also uses for a
            // missing date. For example, "abc" is stored as 01/01/0001.
            DateTime fecha = DateTime.TryParse(valor, out fecha) ? Convert.ToDateTime(valor) : new DateTime(1, 1, 1);

            // Inserts the field's date the first time and overwrites it on later calls, so only
            // the latest value is kept.
            if (!valoresFechasOpor.Keys.Contains(campo))
                valoresFechasOpor.Add(campo, fecha);
            else valoresFechasOpor[campo] = fecha;

            ActualizarEdadesConFechasEspecificas();
        }

        //Crea actuaciones predefinidas a operador pendiente o historial campo en función de configuración
        private void ComprobarSiCrearActuacion(object sender, EventArgs e)
        {
            // Only date editors are handled. The field id comes from the editor's parent, which is
            // expected to be the MNCampo named by CrearControlCampo.
            if (!(sender is MNDateEdit)) return;
            MNDateEdit txt = (MNDateEdit)sender;
            DateTime Valor = txt.DateTime;
            // A parent named "mn17" gives field id 17.
            int idCampo = Convert.ToInt32((txt.Parent.Name.Substring(PREFIJO_CAMPOS.Length)));

            // The date is saved at once as dd/MM/yyyy, without waiting for GuardarDatos. A cleared
            // date is saved as 01/01/0001.
            persoValores campoSeleccionado = new persoValores();
            campoSeleccionado.codigo = codigo;
            campoSeleccionado.idCampo = idCampo;
            campoSeleccionado.valor = Valor.ToString("dd/MM/yyyy");

            Factorias.Servicios.ServicioPerso.ActualizarValor(_instancia, _numEmpresa, campoSeleccionado);

            // Recomputes the ages and counters that read this date, before the checks below can
            // return early.
            ComprobarSiActualizarEdadesYContadores(idCampo);

            // The 01/01/0001 value marks an empty date, so no action is created for it.
            if (Valor.Year == 1 && Valor.Month == 1 && Valor.Day == 1) return;

            // Continues only if the field has a linked predefined action with a positive id and
            // that action is found.
            PersoCampoActuaci pca = Factorias.Servicios.ServicioPerso.buscarPersocampoactuaciFromPersoCampo(_instancia, _numEmpresa, idCampo);
            if (pca is null || pca.idActuaci <= 0) return;

            actuaci predefinida = Factorias.Servicios.ServicioHistorial.buscarActuacionPredefinida(_instancia, _numEmpresa, pca.idActuaci);
            if (predefinida is null) return;

            // By default `codigo` is used as the client id and no opportunity is passed.
            int codcli = (int)codigo;
            int idoportunidad = 0;
            // For Expediente tabs `codigo` holds both a client id and an opportunity id, and the
            // action is created only when both are positive.
            if (_pestana.entidad == (int)ServicioPerso.PersoEntidades.Expediente)
            {
                Modelo.Servicios.ServicioExpedientes.ServicioExpedientes.parseIdExpediente(codigo, out codcli, out idoportunidad);
                if (codcli > 0 && idoportunidad > 0)
                    Factorias.Servicios.ServicioHistorial.CrearActuacionDesdePredefinida(_instancia, _numEmpresa, configuracion, codcli, idoportunidad, Valor, new List<actuaci> { predefinida }, 0, null, true, true, null, null, 0);
            }
            else if (_pestana.entidad == (int)ServicioPerso.PersoEntidades.Cliente)
            {
                // For Cliente tabs `codigo` is looked up as an opportunity. Its client id is used,
                // and `codigo` is passed as the opportunity code.
                codcli = ((IOpor)Factorias.Servicios.ServicioOportunidades.buscarOportunidad(_instancia, _numEmpresa, (int)codigo, true)).icodcli;
                Factorias.Servicios.ServicioHistorial.CrearActuacionDesdePredefinida(_instancia, _numEmpresa, configuracion, codcli, -1, Valor, new List<actuaci> { predefinida }, icodopor: (int)codigo);

            }
            else
            { 
                // Any other entity creates the action for client `codigo` with -1 as the
                // opportunity.
                Factorias.Servicios.ServicioHistorial.CrearActuacionDesdePredefinida(_instancia, _numEmpresa, configuracion, codcli, -1, Valor, new List<actuaci> { predefinida });
            }
        }

        //Calcula última fecha
        private DateTime CalcularUltimaFecha()
        {
            // Reads the stored values of all column 0 date fields again from the service, so dates
            // saved on edit are included.
            var camposGeneralList = Factorias.Servicios.ServicioPerso.ObtenerPersoValores(_instancia, _numEmpresa, _pestana, codigo).Where(x => x.columna == 0).ToList();
            DateTime fecha;
            if (camposGeneralList.Count < 0) return DateTime.Today;

            // 01/01/0001 is used as a starting value that every real date exceeds.
            fecha = new DateTime(1, 1, 1);

            foreach (var campo in camposGeneralList)
            {
                // Convert.ToDateTime turns a null value into DateTime.MinValue and throws
                // FormatException for text that is not a date.
                DateTime fechaAux = Convert.ToDateTime(campo.valor);
                // Keeps the latest date that is not in the future. For example, 10/03, a future
                // 25/12 and 01/02 give 10/03.
                if (fechaAux > fecha && fechaAux <= DateTime.Today)
                    fecha = fechaAux;
            }

            // If no field holds a past or current date, today is returned.
            return fecha == new DateTime(1, 1, 1) ? DateTime.Today : fecha;
        }

        /// <summary>
        /// A field is an age when its info starts with a unit name. Null or empty info counts as
        /// not an age.
        /// </summary>
        private bool esCampoEdad(string info)
        {
            if (!string.IsNullOrEmpty(info) && (info.StartsWith("Días") || info.StartsWith("Meses") || info.StartsWith("Años")))
                return true;

            return false;
        }

        /// <summary>
        /// Recomputes only ages with exactly four info parts whose start or end date comes from an
        /// opportunity date. It is triggered when one of those dates is cached.
        /// </summary>
        private void ActualizarEdadesConFechasEspecificas()
        {
            if (infoEdadesYContadores.Count > 0)
            {
                foreach (int idCampo in infoEdadesYContadores.Keys)
                {
                    // Info without a '|' carries no date sources, so the entry is skipped.
                    if (!infoEdadesYContadores[idCampo].Item2.Contains("|")) continue;

                    string[] info = infoEdadesYContadores[idCampo].Item2.Split('|');

                    if (esCampoEdad(infoEdadesYContadores[idCampo].Item2) && info.Length == 4)
                    {
                        if (ServicioPerso.CAMPOS_FECHA_OPOR_TAREAS.Keys.Contains(info[1]) || ServicioPerso.CAMPOS_FECHA_OPOR_TAREAS.Keys.Contains(info[2]))
                            ActualizarEdad(idCampo, info, infoEdadesYContadores[idCampo].Item3);
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes every registered indicator once the controls exist. The unit prefix decides
        /// between age and counter.
        /// </summary>
        private void RecalcularIndicadores()
        {
            if (infoEdadesYContadores.Count > 0)
            {
                foreach (int idCampo in infoEdadesYContadores.Keys)
                {
                    if (!infoEdadesYContadores[idCampo].Item2.Contains("|")) continue;

                    string[] info = infoEdadesYContadores[idCampo].Item2.Split('|');

                    // Unlike the check in ActualizarEdadesConFechasEspecificas, the length is not
                    // checked here, so an age's info must have at least three parts.
                    if (esCampoEdad(infoEdadesYContadores[idCampo].Item2))
                        ActualizarEdad(idCampo, info, infoEdadesYContadores[idCampo].Item3);
                    else
                        ActualizarContador(idCampo, info, infoEdadesYContadores[idCampo].Item3);
                }
            }
        }

        /// <summary>
        /// After a column 0 date changes, finds the indicators that depend on it and recomputes
        /// them.
        /// </summary>
        private void ComprobarSiActualizarEdadesYContadores(int idCampoFechaModificada)
        {
            if (infoEdadesYContadores.Count > 0)
            {
                foreach (int idCampo in infoEdadesYContadores.Keys)
                {
                    if (!infoEdadesYContadores[idCampo].Item2.Contains("|")) continue;

                    string[] info = infoEdadesYContadores[idCampo].Item2.Split('|');

                    int indice = 0;
                    bool esEdad = esCampoEdad(infoEdadesYContadores[idCampo].Item2);
                    // For ages, index 0 is the unit, so the scan starts at the date sources.
                    if (esEdad) indice = 1;

                    for (; indice < info.Length; indice++)
                    {
                        // An age that uses "Última fecha" or an opportunity date is recomputed
                        // whatever date changed, because those sources do not name a single field.
                        // This may run more than once per field, but ActualizarEdad saves only
                        // when the shown value changes.
                        if (!string.IsNullOrEmpty(info[indice]) & esEdad && (info[indice].Contains("Última fecha") || ServicioPerso.CAMPOS_FECHA_OPOR_TAREAS.Keys.Contains(info[indice])))
                            ActualizarEdad(idCampo, info, infoEdadesYContadores[idCampo].Item3);
                        else if (!string.IsNullOrEmpty(info[indice]) && !info[indice].Contains("Hoy") && Convert.ToInt32(info[indice]) == idCampoFechaModificada)
                        {
                            if (esEdad)
                                ActualizarEdad(idCampo, info, infoEdadesYContadores[idCampo].Item3);
                            else ActualizarContador(idCampo, info, infoEdadesYContadores[idCampo].Item3);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes a counter from the field ids listed in its info and saves the result if it
        /// differs from what is shown.
        /// </summary>
        private void ActualizarContador(int idCampo, string[] info, MNCampo mnCampo)
        {
            // culturaparalate collects the field ids taken from info. Empty parts are skipped, and
            // non-numeric parts throw.
            List<int> culturaparalate = new List<int>();
            for (int i = 0; i < info.Length; i++)
            {
                if (!string.IsNullOrEmpty(info[i]))
                    culturaparalate.Add(Convert.ToInt32(info[i]));
            }

            var camposGeneralList = Factorias.Servicios.ServicioPerso.ObtenerPersoValores(_instancia, _numEmpresa, _pestana, codigo).Where(x => x.columna == 0).ToList();

            // FrmEditarContador.CalcularValorIndicador does the calculation over the stored column
            // 0 values.
            int valor = FrmEditarContador.CalcularValorIndicador(idCampo, codigo, camposGeneralList, culturaparalate);

            // Comparing with the shown text avoids saving a value that has not changed.
            if (mnCampo.Text != valor.ToString())
            {
                mnCampo.Text = valor.ToString();
                ActualizarPersoValorCalculado(idCampo, valor);
            }
        }

        /// <summary>
        /// Resolves one date source from an indicator's info into a date. It returns 01/01/0001
        /// when nothing is found.
        /// </summary>
        private DateTime ObtenerFecha(string info)
        {
            DateTime fecha = new DateTime(1, 1, 1);

            // "Hoy" resolves to the current date and time, and "Última fecha" to the latest past
            // date in column 0.
            if (info == "Hoy")
                fecha = DateTime.Now;
            else if (info == "Última fecha")
                fecha = CalcularUltimaFecha();
            else if (ServicioPerso.CAMPOS_FECHA_OPOR_TAREAS.Keys.Contains(info))
            {
                // A date pushed through ActualizarEdadesConFechasOpor takes precedence over the
                // stored opportunity.
                if (valoresFechasOpor.Keys.Contains(info))
                    fecha = valoresFechasOpor[info];
                else
                {
                    // Reads the opportunity property whose name equals the source token, by
                    // reflection, with `codigo` used as the opportunity id. First throws if no
                    // property has that name.
                    oporcli oporActual = Factorias.Servicios.ServicioOportunidades.obtenerOporcliPorId(_instancia, _numEmpresa, (int)codigo);
                    var campoFecha = oporActual.GetType().GetProperties().ToList().Where(x => x.Name == info).First().GetValue(oporActual);
                    // A null property value converts to DateTime.MinValue.
                    fecha = Convert.ToDateTime(campoFecha);
                }
            }
            else
            {
                // Any other token is read as a field id in column 0. The Convert.ToInt32 inside
                // the filter throws if the token is not numeric.
                List<persoCampos> campos = Factorias.Servicios.ServicioPerso.ObtenerPersoValores(_instancia, _numEmpresa, _pestana, codigo).Where(x => x.columna == 0 && x.id == Convert.ToInt32(info)).ToList();
                // Only a single match with a non-empty value gives a date. Otherwise the default
                // stays.
                if (campos.Count == 1 && !string.IsNullOrEmpty(campos[0].valor)) fecha = Convert.ToDateTime(campos[0].valor);
            }

            return fecha;
        }

        /// <summary>
        /// info[0] is the unit and info[1] and info[2] are the start and end sources.
        /// FrmEditarEdad.CalcularValorEdad computes the number, and a changed result is shown and
        /// saved.
        /// </summary>
        private void ActualizarEdad(int idCampo, string[] info, MNCampo mnCampo)
        {
            DateTime fechaInicial = ObtenerFecha(info[1]);
            DateTime fechaFinal = ObtenerFecha(info[2]);

            int valor = FrmEditarEdad.CalcularValorEdad(idCampo, codigo, info[0], fechaInicial, fechaFinal);

            if (mnCampo.Text != valor.ToString())
            {
                mnCampo.Text = valor.ToString();
                ActualizarPersoValorCalculado(idCampo, valor);
            }
        }

        /// <summary>
        /// Saves a computed indicator value immediately, through the same ActualizarValor call used
        /// for dates edited in column 0.
        /// </summary>
        private void ActualizarPersoValorCalculado(int idCampo, object nuevoValor)
        {
            Modelo.Entidades.persoValores campoSeleccionado = new persoValores();
            campoSeleccionado.codigo = codigo;
            campoSeleccionado.idCampo = idCampo;
            campoSeleccionado.valor = Cadenas.limpiar(Convert.ToString(nuevoValor));

            Factorias.Servicios.ServicioPerso.ActualizarValor(_instancia, _numEmpresa, campoSeleccionado);
        }

        /// <summary>
        /// A partir un campo de perso, se crea el control que le corresponde y se asigna a su flowpanel
        /// </summary>
        /// <param name="campo"></param>
        /// <returns></returns>
        private MNCampo CrearControlCampo(persoCampos campo)
        {
            // The name is what getControl and ComprobarSiCrearActuacion rely on to map a control
            // back to its field id.
            MNCampo campoPerso = new MNCampo();
            campoPerso.Name = PREFIJO_CAMPOS + campo.id;
            campoPerso.SoloLectura = ReadOnly;
            campoPerso.Etiqueta = campo.etiqueta;
            campoPerso.Dock = DockStyle.Top;
            campoPerso.MaxLength = 255;

            // The column number is stored here only for a moment. After the type is set, the Tag
            // is replaced with the field itself.
            campoPerso.Tag = campo.columna;

            // In read-only mode every type except Notas is shown as plain text, so combos,
            // dates and checkboxes get no editors, menus or handlers.
            if (ReadOnly)
            {
                if(campo.Tipo != ServicioPerso.TipoPersoCampo.Notas)
                    campoPerso.Tipo = TipoCampo.Texto;
                else
                {
                    // Notes keep a multi-line box even when read-only, at the same size they have
                    // in edit mode.
                    campoPerso.Tipo = TipoCampo.textoGrande;
                    campoPerso.Height = 146;
                    campoPerso.Width = 180;
                    campoPerso.SoloLectura = true;
                }
            }
            else
            {
                // Maps the stored field type to an editor. A type not listed here leaves the
                // editor type unset.
                switch (campo.Tipo)
                {
                    case ServicioPerso.TipoPersoCampo.Texto:
                        campoPerso.Tipo = TipoCampo.Texto;
                        break;
                    // Decimal fields also get a combo, but only Desplegable fields are limited to
                    // the values in the list.
                    case ServicioPerso.TipoPersoCampo.Decimal:
                    case ServicioPerso.TipoPersoCampo.Desplegable:
                        campoPerso.Tipo = TipoCampo.Combo;
                        // The combo takes the field name because CampoCombo_OnAnhadirElementoCombo
                        // uses the combo's Name as the key of its values.
                        campoPerso.CampoCombo.Name = campo.Nombre;
                        rellenarCombo(campo, campoPerso);
                        if (campo.Tipo == ServicioPerso.TipoPersoCampo.Desplegable)
                            campoPerso.CampoCombo.DropDownStyle = ComboBoxStyle.DropDownList;
                        break;
                    case ServicioPerso.TipoPersoCampo.Fecha:
                        campoPerso.Tipo = TipoCampo.Fecha;
                        break;
                    case ServicioPerso.TipoPersoCampo.Multiple:
                        campoPerso.Tipo = TipoCampo.ComboseleccionMultiple;
                        campoPerso.MNToolTip = toolTip1;
                        campoPerso.tipoToolTip = MNCampo.TipoToolTip.valorCampo;
                        // Only operators allowed to change combo values get the context menu for
                        // editing the list.
                        if (_operador.PuedeModificarCombosPerso)
                        {
                            campoPerso.crearContextMenu("Modificar Selección", (object sender, EventArgs args) =>
                            {
                                // The selection is read before the dialog opens and assigned back
                                // once the list of options has been reloaded.
                                string valorInicial = campoPerso.Valor?.ToString();

                                frmSeleccionarComboValores frmCombo = new frmSeleccionarComboValores(_instancia, _numEmpresa, persoCampos.TABLA_COMBOVALORES, campo.Nombre, null, null, false, false,
                                                                                         "", "", TipoCampo.Texto, TipoCampo.Texto, false, "", string.Format("Nuevo Valor"));
                                frmCombo.ShowDialog();

                                IniciarlizarComboMultiple(campoPerso, persoCampos.TABLA_COMBOVALORES, campo.Nombre);

                                campoPerso.Valor = valorInicial;
                            });
                        }

                        // Loads the options for the multi-select list when the control is created.
                        IniciarlizarComboMultiple(campoPerso, persoCampos.TABLA_COMBOVALORES, campo.Nombre);
                        break;
                    case ServicioPerso.TipoPersoCampo.Notas:
                        campoPerso.Tipo = TipoCampo.textoGrande;
                        campoPerso.Height = 146;
                        campoPerso.Width = 180;
                        break;
                }
            }

            if (campoPerso != null) campoPerso.Tag = campo;

            //Otros valores
            SetValor(campoPerso, campo.valor);

            // On FechasClaves tabs, column 0 dates save on every edit. Fields in columns 1 and 2
            // that have info become indicators.
            if (_tipoPestaña == ServicioPerso.TipoPestañaPerso.FechasClaves)
            {
                if (campo.columna == 0 && campoPerso.CampoFecha != null)
                {
                    campoPerso.CampoFecha.EditValueChanged += new EventHandler(ComprobarSiCrearActuacion);
                }
                else
                {
                    if ((campo.columna == 1 || campo.columna == 2) && !string.IsNullOrEmpty(campo.info))
                    {
                        // If a field id is already registered, the first registration is kept.
                        if (!infoEdadesYContadores.ContainsKey(campo.id))
                            infoEdadesYContadores.Add(campo.id, Tuple.Create(campo.id, campo.info, campoPerso));
                    }
                }
            }
            AsignarControlAColumna(campo, campoPerso);

            return campoPerso;
        }

        private void AsignarControlAColumna(Modelo.Entidades.persoCampos campo, Control control)
        {
            // Places the control in its column panel, falling back to column 0.
            int columna = ObtenerColumnaDeCampo(campo);
            FlowLayoutPanel panel = panelesColumna[columna];
            panel.Visible = true; // En este momento se asume que hay al menos un campo por columna

            panel.Controls.Add(control);
        }

        /// <summary>
        /// Me aseguro de que la columna esté en el índice de columnas disponibles
        /// </summary>
        /// <param name="campo"></param>
        /// <returns></returns>
        private int ObtenerColumnaDeCampo(persoCampos campo)
        {
            // A column outside the panels created goes to column 0. For example, columna 5 with
            // three panels gives 0.
            int col = campo.columna;
            if (col < 0 || col >= panelesColumna.Length)
                col = 0;

            return col;
        }

        /// <summary>
        /// Devuelve el control de un página en particular a partir de su id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private MNCampo getControl(int id)
        {
            // Searches all nested column panels. Anything other than exactly one control with that
            // name returns null.
            Control[] res = flowGeneral.Controls.Find(PREFIJO_CAMPOS + id, true);
            return (res.Length == 1 ? res[0] as MNCampo : null);
        }

        private void SetValor(MNCampo control, string valor)
        {
            if (control == null) return;

            // Date fields get a date with the time removed. Empty text or text that is not a date
            // gives null, which leaves the date blank.
            if (control.Tipo != TipoCampo.Fecha)
                control.Valor = valor;
            else
            {
                DateTime dt;
                control.Valor = DateTime.TryParse(valor, out dt) ? dt.Date : (DateTime?)null;
            }
        }

        /// <summary>
        /// Recupera el valor original del campo (habrá mucos que no tendrá valor
        /// </summary>
        /// <param name="campo"></param>
        /// <returns></returns>
        private string GetValorAnterior(persoCampos campo)
        {
            // Returns the value as it was loaded, or null when the field is not in the loaded
            // list.
            string ret = null;
            if (campos != null && _camposOriginal.Contains(campo))
                ret = _camposOriginal[_camposOriginal.IndexOf(campo)].valor;

            return ret;
        }

        #region Inicializar control

        /// <summary>
        /// Rebuilds the empty column panels from the tab settings and removes every existing field
        /// control.
        /// </summary>
        private void ReiniciarEstructura()
        {
            //Cuento con cuantas columans hay que crear
            maxColumnas = _pestana.columnas;
            flowGeneral.Controls.Clear();
            panelesColumna = new FlowLayoutPanel[maxColumnas];

            //Flags
            bool mostrarEtiquetas = (_pestana.verEtiqColumnas ?? 0) == 1;
            // The service provides one title per configured column.
            titulosColumnas = Factorias.Servicios.ServicioPerso.ObtenerEtiquetasColumnasPestana(_instancia, _pestana, _pestana.columnas);

            // FechasClaves tabs use fixed titles for their first three columns, so their titles
            // array must have at least three entries.
            if (_tipoPestaña == ServicioPerso.TipoPestañaPerso.FechasClaves)
            {
                titulosColumnas[0] = "Fechas";
                titulosColumnas[1] = "Edades";
                titulosColumnas[2] = "Número";
            }

            // Each column is created with a width of 266 and shows its title only when the tab's
            // setting equals 1.
            for (int col = 0; col < maxColumnas; col++)
            {
                FlowLayoutPanel flowCol =
                    PersoConfiguracion.CrearFlowLayoutColumna(col, mostrarEtiquetas, titulosColumnas[col], 266);

                flowGeneral.Controls.Add(flowCol);
                panelesColumna[col] = flowCol;
            }
        }

        /// <summary>
        /// Fills a multi-select list with the values stored for the field name in the combo values
        /// table.
        /// </summary>
        private void IniciarlizarComboMultiple(MNCampo control, string tabla, string campo)
        {
            List<string> valoresExistentes = Factorias.Servicios.ServicioComun.obtenerComboValores(_instancia, _numEmpresa, tabla, campo, false);
            control.CampoComboSeleccionMultiple.AsignarDataSource(valoresExistentes);
        }

        /// <summary>
        /// Handles both the combo's own add event and the context menu item, and reloads the
        /// combo's values after the editing dialog closes.
        /// </summary>
        private void CampoCombo_OnAnhadirElementoCombo(object sender, EventArgs e)
        {
            if (!(sender is MNComboBox) && !(sender is MenuItem)) return;

            // When the sender is a menu item, the combo is the menu's SourceControl. The cast
            // throws if that control is not an MNComboBox.
            MNComboBox cmb = sender is MNComboBox ? (MNComboBox)sender : 
                (MNComboBox) (((sender as MenuItem).Parent as ContextMenu).SourceControl);

            frmSeleccionarComboValores frmCombo = new frmSeleccionarComboValores(_instancia, _numEmpresa, persoCampos.TABLA_COMBOVALORES, cmb.Name, null, null, false, false,
                                                                                 "", "", TipoCampo.Texto, TipoCampo.Texto, false, "", string.Format("Nuevo Valor"));
            frmCombo.ShowDialog();

            cmb.AsignarDataSource(Factorias.Servicios.ServicioComun.obtenerComboValores(_instancia, _numEmpresa, persoCampos.TABLA_COMBOVALORES, cmb.Name, false));
        }

        private void rellenarCombo(persoCampos campo, MNCampo mnCampo)
        {
            var valores = Factorias.Servicios.ServicioComun.obtenerComboValores(_instancia, _numEmpresa, persoCampos.TABLA_COMBOVALORES, campo.Nombre, false);

            // A Contratos tab with no stored values fills its fixed periodicity fields from enums.
            // Other fixed fields stay empty. In every other case the stored values are used.
            if (_pestana.tipoPestaña == (int)ServicioPerso.TipoPestañaPerso.Contratos && valores.Count == 0)
                switch (campo.EsCampoFijo)
                {
                    case persoCampos.TipoCampoFijo.CONTRATOS_PERIOCIDAD_RENOVACION:
                        AuxCombos.rellenarComboConEnumerado<ServicioPerso.TipoPeriocidadRenovacionContrato>(mnCampo.CampoCombo, false);
                        break;
                    case persoCampos.TipoCampoFijo.CONTRATOS_PERIOCIDAD_COBRO:
                        AuxCombos.rellenarComboConEnumerado<ServicioPerso.TipoPeriocidadCobroContrato>(mnCampo.CampoCombo, false);
                        break;
                }
            else
                mnCampo.CampoCombo.AsignarDataSource(valores);

            //añadir menú contextual
            if (campo.EsCampoFijo == persoCampos.TipoCampoFijo.NO_FIJO && _operador.PuedeModificarCombosPerso)
            {
                mnCampo.CampoCombo.OnAnhadirElementoCombo += CampoCombo_OnAnhadirElementoCombo;
                mnCampo.crearContextMenu("Modificar Selección", new EventHandler(CampoCombo_OnAnhadirElementoCombo));
            }
        }
        #endregion

        #region Cargar Datos

        private void CargarDatos()
        {
            // The loaded list is copied into _camposOriginal, so GuardarDatos can compare each
            // value with the one that was loaded.
            campos = servicio.ObtenerPersoValores(_instancia, _numEmpresa, _pestana, this.codigo);
            _camposOriginal = new List<persoCampos>(campos);

            // Sorting by order and then id decides each control's position inside its column.
            foreach (var campo in campos.OrderBy(x => x.orden).ThenBy(y => y.id))
            {
                CrearControlCampo(campo);
            }

            // Columns that received no fields are hidden after all fields are placed.
            PersoConfiguracion.OcultarColumnasSinCampos(panelesColumna);

            // Indicators are computed only after every field has been created and registered.
            if (_tipoPestaña == ServicioPerso.TipoPestañaPerso.FechasClaves) RecalcularIndicadores();
    }
        #endregion

        #region Guardar Datos
        /// <summary>
        /// Saves every field whose control value differs from the loaded value. Age fields are
        /// skipped here, since ActualizarEdad already saves them.
        /// </summary>
        public void GuardarDatos()
        {
            int codcli = -1;
            int idoportunidad = -1;
            CamposHistorialAux camposHistorialAux = null;

            // Client submodules are treated as the client perso module when history is recorded.
            ModulosControl _moduloAux = _modulo.EsSubmoduloClientes() ? ModulosControl.ModuloClientesPerso : _modulo;

            // History records are created only for the client and opportunity perso modules. For
            // Expediente tabs the client and opportunity ids come from `codigo`.
            if (_moduloAux == ModulosControl.ModuloClientesPerso || _moduloAux == ModulosControl.ModuloOportunidadesPerso)
            {
                camposHistorialAux = new CamposHistorialAux(_instancia, _numEmpresa, configuracion, AppContext.AppContext.Codusu, _moduloAux);
                if (_pestana.entidad == (int)ServicioPerso.PersoEntidades.Expediente) Modelo.Servicios.ServicioExpedientes.ServicioExpedientes.parseIdExpediente(codigo, out codcli, out idoportunidad);
            }

            foreach (persoCampos campo in campos)
            {
                MNCampo ctrl = getControl(campo.id);
                if (ctrl == null) continue;

                // Dates are turned into the short date string of the current culture before the
                // comparison.
                string valor = ctrl.Valor?.ToString();
                if (campo.Tipo == ServicioPerso.TipoPersoCampo.Fecha)
                {
                    if (ctrl.Valor != null)
                    {
                        if(DateTime.TryParse(ctrl.Valor.ToString(), out DateTime fecha))
                            valor = fecha.ToShortDateString();
                    }
                }

                // Unchanged values and age fields are not saved.
                if (valor == GetValorAnterior(campo) || esCampoEdad(campo.info)) continue;

                if (ctrl != null)
                {
                    if (camposHistorialAux != null)
                    {
                        // The history field id is built from the module value plus one and the
                        // field id.
                        int idCampoDinamico = ServicioGestorConsultas.GetIdCampoDinamico(ServicioGestorConsultas.TipoCampoDinamico.PersoCampo, (int)_modulo + 1, campo.id);
                        // The client is the one parsed from the expediente when it is positive,
                        // and `codigo` otherwise. The opportunity is null unless it is positive.
                        camposHistorialAux.CrearActuacionDesdePredefinida(
                            (IdCampos)idCampoDinamico, GetValorAnterior(campo), valor,
                            (codcli > 0 ? codcli : (int)codigo), 
                            (idoportunidad <= 0 ? null : (int?)idoportunidad));
                        camposHistorialAux.CrearActuacionHistorialCampo(
                            (IdCampos)idCampoDinamico, GetValorAnterior(campo), valor,
                            (codcli > 0 ? codcli : (int)codigo),
                            (idoportunidad <= 0 ? null : (int?)idoportunidad));
                    }

                    persoValores campoSeleccionado = new persoValores();
                    campoSeleccionado.idCampo = campo.id;
                    campoSeleccionado.codigo = codigo;
                    campoSeleccionado.valor = valor;                    

                    // A multi-select value is stored as one row per item: existing rows are
                    // deleted, then one row is created per ';'-separated part after trimming. For
                    // example, "A; B" gives the rows "A" and "B".
                    if (campo.Tipo != ServicioPerso.TipoPersoCampo.Multiple)
                        Factorias.Servicios.ServicioPerso.ActualizarValor(_instancia, _numEmpresa, campoSeleccionado);
                    else
                    {
                        string[] valoresLista = valor.Split(';');                        

                        Factorias.Servicios.ServicioPerso.EliminarValor(_instancia, _numEmpresa, campoSeleccionado, true);
                        foreach (string valorLista in valoresLista)
                        {
                            campoSeleccionado.valor = valorLista.Trim();
                            Factorias.Servicios.ServicioPerso.CrearValor(_instancia, _numEmpresa, campoSeleccionado, true);
                        }
                    }                    
                }
            }
        }
        #endregion

        /// <summary>
        /// Opens the key dates configuration. On OK it regenerates the generated SQL if anything
        /// was modified, then rebuilds the whole tab.
        /// </summary>
        private void btnOpciones_Click(object sender, EventArgs e)
        {
            FrmConfigFechasClave frmConfig = new FrmConfigFechasClave(contexto, _pestana.id, codigo, _modulo);
            if (frmConfig.ShowDialog() == DialogResult.OK)
            {                
                if (frmConfig.modificado) Factorias.Servicios.ServicioPerso.GenerarPersoCamposSQL(_instancia, _numEmpresa, _modulo, (ServicioPerso.PersoEntidades)_pestana.entidad, ServicioPerso.TipoPestañaPerso.FechasClaves);

                // The indicator list is reset before the rebuild, so controls that have been
                // removed are not recalculated.
                infoEdadesYContadores = new Dictionary<int, Tuple<int, string, MNCampo>>();
                ReiniciarEstructura();
                CargarDatos();
            }
        }
    }
}
