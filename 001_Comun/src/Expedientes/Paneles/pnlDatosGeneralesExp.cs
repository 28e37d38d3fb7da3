/*
 * Shows and edits the general data of one expediente inside a WinForms user control. Inicializar
 * stores the user context and loads labels and stages. CargarDatos then decides which fields are
 * visible from the stored panel configuration, copies entity properties into MNCampo fields with
 * the same names by reflection, attaches the field handlers and starts a one-second timer. Lookup
 * fields (type, matter type, procedure, user, centre) are filled through selection dialogs that
 * keep the chosen code in pending properties, while the amounts, state changes, the main user and,
 * in the BELRATOR edition, the description are written to the database at once. GuardarDatos later
 * copies the visible fields back into an entity and records field history, and other panels
 * exchange refresh notices through an ActuNotificador.
 */
using Comun.Auxiliar;
using Comun.Expedientes.Formularios;
using Comun.Fichas;
using Comun.Historial.Auxiliar;
using Comun.Seleccion;
using Controles;
using Modelo;
using Modelo.Auxiliar.HistorialCampos;
using Modelo.Configuracion;
using static Modelo.Configuracion.Visualizacion;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.GestionFormativa;
using Modelo.Logs;
using Modelo.Plantillas;
using Modelo.Servicios.ServicioClientes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using Modelo.Servicios.ServicioOportunidades;
using Comun.AppContext;
using MNStyle = Controles.IxraLix;

namespace Comun.Expedientes.Paneles
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlDatosGeneralesExp : UserControl, ICambioValorNotificable, IActuNotificable
    {
        /// <summary>
        /// Signature of ParentResizing; its only argument is the panel whose minimum height
        /// redimensionarInterfaz has just changed.
        /// </summary>
        public delegate void ParentResizingHandler(Object sender);
        /// <summary>
        /// User context set by Inicializar; instancia, numEmpresa, operador and configuracion are
        /// all read through it, so any of them used before Inicializar throws
        /// NullReferenceException.
        /// </summary>
        private Modelo.Contexto.ContextoUsu contexto;
        /// <summary>
        /// Entity currently shown, set by CargarDatos; lookup handlers, the timer and the immediate
        /// database writes use its inumexp and iyear as the key.
        /// </summary>
        private Modelo.Entidades.expedien expedien;
        /// <summary>
        /// Panel identifier passed to the configuration load in recargarInterfaz; it defaults to
        /// ExpDatosgenerales.
        /// </summary>
        private Modelo.Configuracion.Visualizacion.IdPaneles _idPaneles;
        /// <summary>
        /// Last text copied or pasted by campo_KeyDown.
        /// </summary>
        private string texto;

        private string instancia { get { return contexto.instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }
        private Modelo.Entidades.Operador operador { get { return contexto.operador; } }
        private Modelo.Entidades.config configuracion { get { return contexto.configuracion; } }

        /// <summary>
        /// Snapshot of field values keyed by field Name, taken when data is loaded or a lookup is
        /// chosen; expedienteHaCambiado compares the current values against it. Entries are added
        /// or overwritten by addAtributoExpediente and never removed.
        /// </summary>
        private Dictionary<string, Object> atributosExpediente = new Dictionary<string, Object>();

        /// <summary>
        /// Opening and closing dates kept apart from the date fields; the state combo changes them,
        /// and guardarCamposCalculadosNoVisibles writes them to the entity when the state or
        /// assignment-date field is not shown.
        /// </summary>
        private DateTime? fechaBaja = null;
        private DateTime? fechaAlta = null;

        /// <summary>
        /// False until the first CargarDatos finishes; from the second call on, CargarDatos
        /// captures the values on screen and restores them after the reload.
        /// </summary>
        private bool fInitialized = false;

        /// <summary>
        /// Codes chosen in the lookup dialogs but not yet saved; null means calcularValor falls
        /// back to the entity's current code.
        /// </summary>
        private int? itipoexpNewValue { get; set; }
        private int? itipoasuntoNewValue { get; set; }
        /// <summary>
        /// Setting the code also notifies other panels. A cleared value is sent as -1, so Notificar
        /// takes the value-change path rather than the plain refresh path used for null. Example:
        /// pressing Delete in codproce sends ("tipoprocedi", -1).
        /// </summary>
        private int? codproceNewValue { get { return _codproceNewValue; } set { _codproceNewValue = value; Notificar("tipoprocedi", value ?? -1); } }
        private int? codsubusuNewValue { get; set; }

        /// <summary>
        /// Visible-field configuration loaded by recargarInterfaz. Because it is static it is
        /// shared by every instance of this panel and replaced on each reload, so GuardarDatos and
        /// guardarCamposCalculadosNoVisibles read whatever was loaded last.
        /// </summary>
        public static Dictionary<VisualizacionFichaExp.CamposFichaExp, CampoFicha> datosGenerales;
        /// <summary>
        /// The user field, kept by inicializarCampos so a renamed label can be applied to it later.
        /// </summary>
        private MNCampo campoUsuario = null;
        /// <summary>
        /// Ids returned when tasks are copied from an expediente type, accumulated across type
        /// changes for the owning form to read; the next list holds each type whose tasks were
        /// copied.
        /// </summary>
        public List<int> icodOporPorTipoExp = new List<int>();
        public List<int> tiposExpTareasVinculadas = new List<int>();


        // ---
        // EVENTS
        // ---

        public ParentResizingHandler ParentResizing;


        // -----
        // PROPIEDADES
        // -----

        /// <summary>
        /// Devuelve el tipo del expediente cargado.
        /// </summary>
        private Modelo.Entidades.tipoexp tipoexp { get { return contexto.TipoExp(expedien.itipoexp); } }



        //PUBLIC METHODS

        public pnlDatosGeneralesExp()
        {
            // Builds only the designer controls; Inicializar and then CargarDatos must follow
            // before the panel holds any data.
            this.InitializeComponent();
        }

        /// <summary>
        /// Must run before CargarDatos. It sets the context that every service call reads, then
        /// sets the labels and loads the stage list, which already needs instancia.
        /// </summary>
        public void Inicializar(Modelo.Contexto.ContextoUsu contexto, Modelo.Configuracion.Visualizacion.IdPaneles idPaneles = Modelo.Configuracion.Visualizacion.IdPaneles.ExpDatosgenerales, frmEditarExpediente.TipoExpCambiadoHandler tipoExpCambiado = null)
        {
            this.contexto = contexto;
            _idPaneles = idPaneles;
            // Callback raised around copying type tasks in itipoexp_DoubleClick; it may be null.
            this.tipoExpCambiado = tipoExpCambiado;
            // The historic reference is made editable here, overriding the read-only setting from
            // the designer.
            this.refhisto.SoloLectura = false;

            CargarEtiquetas();
            cargarEtapas();
        }

        /// <summary>
        /// Loads an entity into the panel. On a repeat call the values currently on screen are
        /// captured first; then the interface and combos are rebuilt, the entity's values are
        /// written, and the captured values are put back, so unsaved edits survive a reload.
        /// </summary>
        public void CargarDatos(Modelo.Entidades.expedien expediente)
        {
            this.expedien = expediente;
            // The opening and closing dates are copied so state changes can adjust them without
            // touching the date fields directly.
            this.fechaAlta = expediente.dfechaalta;
            this.fechaBaja = expediente.dfechacierre;

            Dictionary<string, object> keys = new Dictionary<string, object>();

            // Only visible fields are captured. Panel children are cast to MNCampo, so a panel
            // inside pnlFilasDatos may hold only MNCampo controls, and Dictionary.Add throws if
            // two captured fields share a Name.
            if (fInitialized)
            {
                foreach (Control control in pnlFilasDatos.Controls)
                {
                    if (!control.Visible)
                    {
                        continue;
                    }
                    else
                    {
                        if (control is MNCampo)
                        {
                            MNCampo panel = (MNCampo)control;
                            keys.Add(panel.Name, panel.Valor);
                        }
                        else if (control is Panel)
                        {
                            foreach (Control item in control.Controls)
                            {
                                MNCampo panel = (MNCampo)item;
                                keys.Add(panel.Name, panel.Valor);
                            }
                        }
                    }
                }
            }

            // Order matters: the configuration must set visibility before the loop below skips
            // hidden fields, and the combos need their data sources before values are assigned to
            // them.
            recargarInterfaz();
            rellenarCombos();

            // Starts the tick that counts time in expedien.tiempo; calling Start on a timer that
            // is already running leaves it running.
            timer1.Start();

            // Each control is either a single MNCampo or a Panel grouping several, and the
            // children of a panel are handled like standalone fields.
            foreach (var control in pnlFilasDatos.Controls)
            {
                List<MNCampo> camposNormales = new List<MNCampo>();
                if (control is MNCampo)
                {
                    camposNormales.Add((MNCampo)control);
                }
                else if (control is Panel)
                {
                    foreach (Control item in ((Panel)control).Controls)
                        camposNormales.Add((MNCampo)item);
                }

                // A control whose name does not match a configured field is hidden, on top of the
                // visibility set by recargarInterfaz.
                if (!datosGenerales.ContainsKey(Modelo.Configuracion.Visualizacion.VisualizacionFichaExp.ParseEnum<VisualizacionFichaExp.CamposFichaExp>(((Control)control).Name)))
                    ((Control)control).Visible = false;

                foreach (MNCampo campo in camposNormales)
                {
                    if (!campo.Visible)
                        continue;

                    // Four amount labels come from the configured label texts; the other fields
                    // keep their current label.
                    campo.Etiqueta = devuelveValorEtiquetasIni(campo);

                    // Percent-type fields get the clipboard key handler on their integer editor.
                    if (campo.Tipo == TipoCampo.Porcentaje)
                    {
                        campo.CampoNumero.KeyDown += new KeyEventHandler(campo_KeyDown);
                    }


                    // Field names double as entity property names; a field with no matching
                    // property stays on screen but is never loaded from the entity.
                    PropertyInfo propertyInfo = expediente.GetType().GetProperty(campo.Name.ToString());

                    if (propertyInfo == null)
                    {
                        continue;
                    }

                    Object value = propertyInfo.GetValue(expediente, null);
                    // Handlers are removed before being added again, so repeated CargarDatos calls
                    // leave one subscription per event instead of stacking them. Removing with a
                    // freshly built delegate works because delegates compare equal by target and
                    // method.
                    eliminarEventosCampo(campo);
                    inicializarCampos(campo);

                    // The centre field shows the centre description but keeps its numeric id in
                    // ValorInterno, which calcularValor later saves.
                    if (campo.Name == "idcentros")
                    {
                        campo.CampoTexto.ValorInterno = value;
                        if (value != null)
                            campo.Valor = Modelo.Factorias.Servicios.ServicioCentros.buscarCentro(instancia, numEmpresa, (int)value).sdescripcion;
                    }
                    else if (campo.Name == "etapaexpedien")
                    {
                        // The flag stops Etapa_SelectedIndexChanged from overwriting the state or
                        // opening the add-stage dialog while the stored stage is loaded.
                        inicializandoEtapa = true;
                        campo.Valor = value;
                        inicializandoEtapa = false;
                    }
                    else
                    {
                        campo.Valor = value;
                    }

                    // Siempre calculamos los valores de forma visible:
                    if (VisualizacionFichaExp.CamposFichaExp.codsubusu != VisualizacionFichaExp.ParseEnum<VisualizacionFichaExp.CamposFichaExp>(((Control)control).Name))
                        addAtributoExpediente(campo.Name, campo.Valor);
                }
            }

            var versionPrograma = Modelo.Configuracion.ObtenerConfiguracion.versionPrograma;

            // In the BELRATOR edition the description is written to the database as soon as the
            // field loses focus, apart from GuardarDatos.
            if (versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.BELRATOR && descripcion.Visible)
                descripcion.CampoTexto.LostFocus += new System.EventHandler(this.GuardarDescripcion);


            // Lookup fields hold codes on the entity but show names, so the names are resolved
            // here after the raw values were copied; the total is filled here as well.
            cargarDatosCalculados();

            // The client-access box is checked only when publicar equals 1.
            this.publicar.Checked = expediente.publicar == 1;

            // Restores the captured values. A key is skipped unless exactly one control with that
            // name is found, and the search includes nested panels.
            if (fInitialized)
                foreach (var key in keys.Keys)
                {
                    Control[] controls = pnlFilasDatos.Controls.Find(key, true);

                    if (controls.Length == 1)
                    {
                        MNCampo panel = (MNCampo)controls[0];
                        panel.Valor = keys[key];
                    }
                }

            // Resizing runs last so the minimum height reflects the final visibility of the
            // fields.
            redimensionarInterfaz();


            fInitialized = true;
        }

        /// <summary>
        /// Clipboard handling for numeric editors. Ctrl+C puts the editor's whole text on the
        /// clipboard, and Ctrl+V replaces the whole text with the clipboard text instead of
        /// inserting it. The sender must be an MNNumEdit or the cast throws.
        /// </summary>
        private void campo_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.Control && e.KeyCode == Keys.C)
            {
                Controles.IxraLix.MNNumEdit num = (Controles.IxraLix.MNNumEdit)sender;
                texto = num.Text;
                System.Windows.Forms.Clipboard.SetData(DataFormats.Text, texto);
            }

            if (e.Control && e.KeyCode == Keys.V)
            {
                texto = System.Windows.Forms.Clipboard.GetText();
                Controles.IxraLix.MNNumEdit num = (Controles.IxraLix.MNNumEdit)sender;
                num.Text = texto;
            }

        }

        /// <summary>
        /// Handler attached to the description editor's LostFocus in the BELRATOR edition. It
        /// writes the single column through actualizarExpedienteCampo and also updates the loaded
        /// entity, so the next comparison sees the saved text.
        /// </summary>
        private void GuardarDescripcion(object sender, System.EventArgs args)
        {
            var versionPrograma = Modelo.Configuracion.ObtenerConfiguracion.versionPrograma;

            // Writes only in the BELRATOR edition and only when the text differs from the entity.
            if (versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.BELRATOR && (string)descripcion.Valor != expedien.descripcion)
            {
                expedien.descripcion = (string)descripcion.Valor;
                Modelo.Factorias.Servicios.ServicioExpedientes.actualizarExpedienteCampo(instancia, numEmpresa, expedien.inumexp, expedien.iyear, "descripcion", descripcion.Valor);
            }
        }

        /// <summary>
        /// Walks every control under pnlFilasDatos depth-first with an explicit stack and stops at
        /// the first tracked field whose value differs from the snapshot. Fields absent from
        /// atributosExpediente are ignored, and null counts as an empty string on both sides, so
        /// null against "" is unchanged.
        /// </summary>
        public Boolean expedienteHaCambiado()
        {
            Boolean cambiado = false;

            Stack<Control> pendientes = new Stack<Control>();
            pendientes.Push(pnlFilasDatos);

            while (pendientes.Count > 0)
            {
                Control control = pendientes.Pop();
                if (control.HasChildren)
                {
                    foreach (Control hijo in control.Controls)
                        pendientes.Push(hijo);
                }

                if (control is MNCampo)
                {
                    MNCampo campo = (MNCampo)control;
                    // cambiado is reassigned for each field, but the loop breaks as soon as it
                    // becomes true, so the result means at least one field differs.
                    if (atributosExpediente.ContainsKey(campo.Name))
                        cambiado = (!Object.Equals(campo.Valor ?? string.Empty, atributosExpediente[campo.Name] ?? string.Empty));
                }

                if (cambiado)
                    break;
            }


            return cambiado;
        }


        /// <summary>
        /// Inserts or overwrites, so repeated loads or lookup choices keep a single entry per
        /// field.
        /// </summary>
        private void addAtributoExpediente(string key, object value)
        {
            if (atributosExpediente.ContainsKey(key))
                atributosExpediente[key] = value;
            else atributosExpediente.Add(key, value);
        }

        public bool Initialized()
        {
            return fInitialized;
        }

        /// <summary>
        /// Maps four amount fields to configured label texts; any other field returns its current
        /// Etiqueta unchanged.
        /// </summary>
        private string devuelveValorEtiquetasIni(MNCampo campo)
        {
            switch (campo.Name)
            {
                case "fcuantia": return AppContext.AppContext.EtiquetasIni.ExpCuantiaPral;
                case "intereses": return AppContext.AppContext.EtiquetasIni.ExpInter;
                case "costas": return AppContext.AppContext.EtiquetasIni.ExpCostas;
                case "cuantiaTotal": return AppContext.AppContext.EtiquetasIni.ExpCuantiaTotal;
                default: return campo.Etiqueta;
            };
        }
        /// <summary>
        /// Adds principal, costs and interest after converting each with ObjectToDecimal, so
        /// missing or unparsable values count as 0. Example: 1000.50, null and 200 give 1200.50.
        /// When all three fields show empty text the total is cleared instead of showing 0. The
        /// recognised total is not summed here but reloaded from the stored expediente.
        /// </summary>
        private void CalcularCuantiaTotal()
        {
            decimal fcuantia = ObjectToDecimal(this.fcuantia.Valor);
            decimal costas = ObjectToDecimal(this.costas.Valor);
            decimal intereses = ObjectToDecimal(this.intereses.Valor);

            decimal total = fcuantia + costas + intereses;

            if (string.IsNullOrEmpty(this.fcuantia.Text) && (string.IsNullOrEmpty(this.costas.Text) && string.IsNullOrEmpty(this.intereses.Text)))
            {
                cuantiaTotal.CampoNumeroNoEntero.DoubleValueNullable = null;
            }
            else
            {
                this.cuantiaTotal.Valor = total;
            }

            if (CuantiaTotalReconocida.Visible)
            {
                Modelo.Entidades.expedien vExpediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, expedien.inumexp, expedien.iyear, true);
                this.CuantiaTotalReconocida.Valor = vExpediente.CuantiaTotalReconocida;
            }
        }

        /// <summary>
        /// Reloads only the recognised total from the stored expediente; it does nothing while that
        /// field is hidden.
        /// </summary>
        private void CalcularCuantiaTotalReconocida()
        {
            if (CuantiaTotalReconocida.Visible)
            {
                Modelo.Entidades.expedien vExpediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, expedien.inumexp, expedien.iyear, true);
                this.CuantiaTotalReconocida.Valor = vExpediente.CuantiaTotalReconocida;
            }
        }

        /// <summary>
        /// Converts a field value to decimal, returning 0 for null or for text that cannot be
        /// parsed.
        /// </summary>
        private decimal ObjectToDecimal(object objValor)
        {
            if (objValor == null)
            {
                return 0;
            }

            string valor = objValor.ToString();
            try
            {
                // A value with a dot but no comma has the dot turned into a comma before parsing
                // with the current culture. Example: "12.5" becomes "12,5"; "1,234.5" keeps its
                // text because it has a comma, and ".5" keeps it because the dot sits at index 0.
                if (valor.IndexOf(",") == -1 && valor.IndexOf(".") > 0)
                {
                    valor = valor.Replace(".", ",");
                }
                return Convert.ToDecimal(valor);
            }
            catch { return 0; }
        }


        /// <summary>
        /// Resolves each visible lookup field's stored code into its display name and records that
        /// name in the snapshot, so expedienteHaCambiado compares names with names.
        /// </summary>
        private void cargarDatosCalculados()
        {
            CalcularCuantiaTotal();


            if (codsubusu.Visible)
            {
                string nombre = null;
                // A code of 0 or less, or a user that is not found, leaves the field empty.
                if (expedien.codsubusu > 0)
                {
                    var subusu = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerUsuario(instancia, numEmpresa, expedien.codsubusu);
                    if (subusu != null)
                        nombre = subusu.nombre;
                }
                codsubusu.Valor = nombre;

                addAtributoExpediente(codsubusu.Name, codsubusu.Valor);
            }

            if (itipoexp.Visible)
            {
                // tipoexp reads the type from the context by the entity's itipoexp; a null type
                // leaves the field empty.
                string tipoexp = this.tipoexp?.tipoexp1;
                itipoexp.Valor = tipoexp;

                addAtributoExpediente(itipoexp.Name, itipoexp.Valor);
            }

            if (itipoasunto.Visible)
            {
                // The lookup is skipped for null or non-positive codes, since a null int? compares
                // false with 0.
                var tipoAsunto = expedien.itipoasunto > 0 ? Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTipoAsunto(instancia, numEmpresa, (int)expedien.itipoasunto) : null;
                itipoasunto.Valor = tipoAsunto?.tipoasunto;

                addAtributoExpediente(itipoasunto.Name, itipoasunto.Valor);
            }

            if (codproce.Visible)
                CargarTipoProcedimiento();

        }

        /// <summary>
        /// A positive procedure code is resolved to its name, otherwise the field is cleared, and
        /// the name enters the snapshot. It also runs when a courts notice reloads the code.
        /// </summary>
        private void CargarTipoProcedimiento()
        {

            Modelo.Entidades.procedi vProcedimiento = expedien.codproce > 0 ? Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTipoProcedimiento(instancia, numEmpresa, (int)expedien.codproce) : null;
            string procedimiento = vProcedimiento?.procedimiento;

            codproce.Valor = procedimiento;
            addAtributoExpediente(codproce.Name, codproce.Valor);
        }

        /// <summary>
        /// Reloads the field configuration for this panel and the loaded type. Then, for each
        /// configured field that exists as a direct child of pnlFilasDatos, it sets visibility and
        /// a consecutive tab order.
        /// </summary>
        private void recargarInterfaz()
        {
            datosGenerales = VisualizacionFichaExp.cargarConfiguracion(instancia, numEmpresa, _idPaneles, configuracion, tipoexp);

            int? indice = new int?();
            foreach (VisualizacionFichaExp.CamposFichaExp campoID in datosGenerales.Keys)
            {
                CampoFicha campo = datosGenerales[campoID];
                Control control = null;

                // A configured field without a direct child of the same name is skipped, so fields
                // inside sub-panels are not matched here by their own names.
                if (!pnlFilasDatos.Controls.ContainsKey(campoID.ToString()))
                    continue;

                control = pnlFilasDatos.Controls[campoID.ToString()];

                // The first matched control keeps its designer TabIndex and each later one gets
                // the next number. Example: if the first configured field is expediente (TabIndex
                // 0), the next three get 1, 2 and 3.
                indice = indice.HasValue ? indice.Value + 1 : control.TabIndex;//han de estar ordenados secuencialmente
                control.Visible = (campo.visible);
                control.TabIndex = indice.Value;
                // SendToBack moves the control to the end of the parent's collection. Done in
                // configuration order, it leaves the configured fields at the end in that order,
                // and the FlowLayoutPanel lays them out in collection order.
                control.SendToBack();//necesario para los tabindex
            }

            // Client access is offered only when the web plan label is "1" and the operator may
            // publish.
            publicar.Visible = (AppContext.AppContext.EtiquetasIni.plan_web == "1" && operador.publicacionWeb == 1);
        }

        /// <summary>
        /// Sets the minimum height to the lowest bottom edge among visible fields plus the header
        /// and a 20-pixel margin, then raises ParentResizing. Example: a bottom edge at 309 with
        /// the 54-pixel header gives 383. Max throws if no field is visible.
        /// </summary>
        private void redimensionarInterfaz()
        {

            int alturamaxima = pnlFilasDatos.Controls.OfType<Control>().Where(control => control.Visible).Max(control => control.Location.Y + control.Height) + pnlCabecera.Height + 20;
            this.MinimumSize = new System.Drawing.Size(this.MinimumSize.Width, alturamaxima);

            ParentResizing?.Invoke(this);
        }

        private void rellenarCombos()
        {
            // The list is kept in listaEstados for CambiarEstadoSinEvento and the stage dialog;
            // the colour combo is loaded only when the colour field is shown.
            listaEstados = Modelo.Factorias.Servicios.Estados.ObtenerListaEstados(instancia, numEmpresa, "Expedientes");
            estado.CampoCombo.DataSource = listaEstados;

            if (backcolor.Visible)
                frmEditarActuacion.CargarComboColor(instancia, backcolor.CampoColor, false, true);
        }
        /// <summary>
        /// Offers the stages plus the add-stage entry as the last item, so that entry's index
        /// equals the number of stages. Example: three stages sit at indexes 0 to 2 and the entry
        /// at 3.
        /// </summary>
        private void asignarDataSourceEtapa()
        {
            var etapas = etapasEstadosExpedien.Keys.ToList();
            etapas.Add(NUEVA_ETAPA);
            // Desuscribimos el evento para reasignar el DataSource y volvemos a suscribir
            etapa.CampoCombo.SelectedIndexChanged -= Etapa_SelectedIndexChanged;
            etapa.CampoCombo.DataSource = etapas;
            etapa.CampoCombo.SelectedIndexChanged += Etapa_SelectedIndexChanged;
        }

        /// <summary>
        /// Opens the combo-values dialog for the stage column, passing the current stages and the
        /// state list so a new stage can be tied to a state. The stages are reloaded afterwards
        /// whatever the dialog result.
        /// </summary>
        private void añadirEtapa()
        {
            var titulo = "Seleccionar Etapa";
            var etiquetaTipo = "Nueva Etapa";
            frmSeleccionarComboValores frmComboValores = new frmSeleccionarComboValores
            (
                instancia, 0, "expedien", "etapaexpedien", null, null, false, false, "Etapa",
                "", TipoCampo.Texto, TipoCampo.Texto, false, titulo, etiquetaTipo, null, false, false, etapasEstadosExpedien.Keys.ToList(), "", "Tipo",
                true, listaEstados.ToList(), "Estado", false, true, false, false
            );

            frmComboValores.ShowDialog();

            cargarEtapas();
        }

        /// <summary>
        /// Rebuilds the stage-to-state map from the combo values of the stage column; each row's
        /// estado is the state that choosing that stage sets. Dictionary.Add throws if two rows
        /// share the same valor.
        /// </summary>
        private void cargarEtapas()
        {
            etapasEstadosExpedien = new Dictionary<string, string>();
            ComboValores = Modelo.Factorias.Servicios.ServicioComun.obtenerDatosComboValores(instancia, "expedien", "etapaexpedien", false, false);

            foreach (DataRow dr in ComboValores.Rows)
            {
                etapasEstadosExpedien.Add(dr["valor"].ToString(), dr["estado"].ToString());
            }
            asignarDataSourceEtapa();
        }

        /// <summary>
        /// Attaches per-field handlers by field name; eliminarEventosCampo mirrors these
        /// subscriptions and runs first in CargarDatos. The state field's context menu and the user
        /// field's label are set only here.
        /// </summary>
        private void inicializarCampos(MNCampo campo)
        {
            switch (campo.Name)
            {
                case "srefabogado":
                    // In the BELRATOR edition these two fields get fixed colours.
                    if (Modelo.Configuracion.ObtenerConfiguracion.BELRATOR)
                        campo.CambiarColores(System.Drawing.Color.Black, System.Drawing.Color.White);
                    break;
                case "descripcion":
                    if (Modelo.Configuracion.ObtenerConfiguracion.BELRATOR)
                        campo.CambiarColores(System.Drawing.Color.Yellow);
                    break;
                case "itipoexp":
                    campo.CampoTexto.DoubleClick += new System.EventHandler(this.itipoexp_DoubleClick);
                    campo.CampoTexto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.itipoexp_KeyPress);
                    campo.CampoTexto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.itipoexp_keyDown);
                    break;
                case "itipoasunto":
                    campo.CampoTexto.DoubleClick += new System.EventHandler(this.itipoasunto_DoubleClick);
                    campo.CampoTexto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.itipoasunto_KeyPress);
                    campo.CampoTexto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.itipoasunto_keyDown);
                    break;
                case "codproce":
                    campo.CampoTexto.DoubleClick += new System.EventHandler(this.codproce_DoubleClick);
                    campo.CampoTexto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.codproce_KeyPress);
                    campo.CampoTexto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.codproce_keyDown);
                    break;
                // The user field opens the user picker on double-click and on typing, and a click
                // on the field itself can open the label menu.
                case "codsubusu":
                    campo.CampoTexto.DoubleClick += new System.EventHandler(this.codsubusu_DoubleClick);
                    campo.CampoTexto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.codsubusu_DoubleClick);
                    campo.Click += labelUsuario_Click;
                    // The label comes from the stored user label text and falls back to Usuario.
                    campo.Etiqueta = Modelo.Factorias.Servicios.ServicioEtiquetasIni.buscarEtiquetasini(instancia, "CodPerso", "cliUsuario")?.valor ?? "Usuario";
                    campoUsuario = campo;
                    break;
                case "estado":
                    campo.CampoCombo.SelectionChangeCommitted += new System.EventHandler(this.ComboEstado_SelectionChangeCommitted);
                    campo.crearContextMenu("Gestión de Estados...", gestionDeEstados);
                    campo.CampoCombo.OnAnhadirElementoCombo += new System.EventHandler(gestionDeEstados);
                    break;
                case "idcentros":
                    campo.CampoTexto.DoubleClick += new System.EventHandler(this.centro_DoubleClick);
                    campo.CampoTexto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.centro_DoubleClick);
                    break;
                // The key fields are shaded grey.
                case "iyear":
                case "expediente":
                    campo.CampoTexto.BackColor = Color.LightGray;
                    break;
                case "dfechaalta":
                    campo.CampoFecha.BackColor = Color.LightGray;
                    break;
                // The amount fields become editable despite the designer's read-only setting.
                // Leaving one recalculates the total, and every text change writes the amounts to
                // the database at once through GuardarCuantias.
                case "fcuantia":
                case "intereses":
                case "costas":
                case "fcuantiaReconocidas":
                case "interesesReconocidos":
                case "costasReconocidas":
                    campo.SoloLectura = false;
                    campo.CampoNumeroNoEntero.Leave += new System.EventHandler(this.CalcularCuantiaTotal_Leave);
                    campo.CampoNumeroNoEntero.TextChanged += new System.EventHandler(this.Cuantias_TextChanged);
                    campo.CampoNumeroNoEntero.KeyDown += new System.Windows.Forms.KeyEventHandler(this.campo_KeyDown);
                    break;
                case "etapaexpedien":
                    campo.CampoCombo.SelectedIndexChanged += new System.EventHandler(this.Etapa_SelectedIndexChanged);
                    break;
            }
        }

        /// <summary>
        /// Detaches the handlers that inicializarCampos attaches to the fields.
        /// </summary>
        private void eliminarEventosCampo(MNCampo campo)
        {
            // Only the subscriptions listed here are removed; the colours and labels set by
            // inicializarCampos are simply set again.
            switch (campo.Name)
            {
                case "itipoexp":
                    campo.CampoTexto.DoubleClick -= new System.EventHandler(this.itipoexp_DoubleClick);
                    campo.CampoTexto.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.itipoexp_KeyPress);
                    campo.CampoTexto.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.itipoexp_keyDown);
                    break;
                case "itipoasunto":
                    campo.CampoTexto.DoubleClick -= new System.EventHandler(this.itipoasunto_DoubleClick);
                    campo.CampoTexto.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.itipoasunto_KeyPress);
                    campo.CampoTexto.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.itipoasunto_keyDown);
                    break;
                case "codproce":
                    campo.CampoTexto.DoubleClick -= new System.EventHandler(this.codproce_DoubleClick);
                    campo.CampoTexto.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.codproce_KeyPress);
                    campo.CampoTexto.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.codproce_keyDown);
                    break;
                case "codsubusu":
                    campo.CampoTexto.DoubleClick -= new System.EventHandler(this.codsubusu_DoubleClick);
                    campo.CampoTexto.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.codsubusu_DoubleClick);
                    campo.Click -= labelUsuario_Click;
                    break;
                case "estado":
                    campo.CampoCombo.SelectionChangeCommitted -= new System.EventHandler(this.ComboEstado_SelectionChangeCommitted);
                    campo.CampoCombo.OnAnhadirElementoCombo -= new System.EventHandler(gestionDeEstados);
                    break;
                case "idcentros":
                    campo.CampoTexto.DoubleClick -= new System.EventHandler(this.centro_DoubleClick);
                    campo.CampoTexto.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.centro_DoubleClick);
                    break;
                case "fcuantia":
                case "intereses":
                case "costas":
                case "fcuantiaReconocidas":
                case "interesesReconocidos":
                case "costasReconocidas":
                    campo.CampoNumeroNoEntero.Leave -= new System.EventHandler(this.CalcularCuantiaTotal_Leave);
                    campo.CampoNumeroNoEntero.TextChanged -= new System.EventHandler(this.Cuantias_TextChanged);
                    campo.CampoNumeroNoEntero.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.campo_KeyDown);
                    break;
                case "etapaexpedien":
                    campo.CampoCombo.SelectedIndexChanged -= new System.EventHandler(this.Etapa_SelectedIndexChanged);
                    break;
            }
        }

        /// <summary>
        /// Returns the width for a field spanning proporcion columns: the panel width less up to 80
        /// pixels of margin, split into six units, plus 6 pixels for two columns and 18 for four.
        /// Example: a width of 747 gives a unit of 111 (667 divided by 6 with integer division), so
        /// 1 column is 111, 2 are 228 and 4 are 462; 0 columns give 0.
        /// </summary>
        private int calcularTamañoCampo(int proporcion)
        {
            int tamañoElemento = (pnlFilasDatos.Width - (Math.Min(pnlFilasDatos.Width, 80))) / 6; //elige 6 porque es el divisor comun de todas las proporciones {2, 4}
            if (proporcion == 4)
                return tamañoElemento * proporcion + 18;
            else if (proporcion == 2)
                return tamañoElemento * proporcion + 6;
            else return tamañoElemento * proporcion;
        }

        /// <summary>
        /// Copies visible fields back into the given entity by matching each field Name to a
        /// writable property. Lookup fields take their code from calcularValor. Other fields are
        /// converted to the property's type and, when different from the entity, recorded as a
        /// predefined activity and a field-history entry before being set. Nothing is saved to the
        /// database here.
        /// </summary>
        public void GuardarDatos(Modelo.Entidades.expedien expediente)
        {
            var histCampos = new CamposHistorialAux(instancia, numEmpresa, AppContext.AppContext.configuracion, AppContext.AppContext.Codusu, Modelo.Gestor.ModulosControl.ControlExpedientes);

            foreach (var control in pnlFilasDatos.Controls)
            {
                // The time field is skipped because the timer keeps expedien.tiempo up to date and
                // GuardarTiempoExpiente saves it separately.
                if (!((Control)control).Visible || ((Control)control).Name == "tiempo")
                {
                    continue;
                }
                List<MNCampo> camposNormales = new List<MNCampo>();
                if (control is MNCampo)
                {
                    camposNormales.Add((MNCampo)control);
                }
                else if (control is Panel)
                {
                    foreach (Control item in ((Panel)control).Controls)
                        camposNormales.Add((MNCampo)item);
                }

                foreach (MNCampo campo in camposNormales)
                {
                    PropertyInfo propertyInfo = expediente.GetType().GetProperty(campo.Name);

                    if (propertyInfo == null)
                    {
                        continue;
                    }

                    if (!propertyInfo.CanWrite)
                    {
                        continue;
                    }

                    // For a nullable property the conversion target is the underlying type, for
                    // example int for int?.
                    Type type = Nullable.GetUnderlyingType(propertyInfo.PropertyType) ?? propertyInfo.PropertyType;

                    object valor = campo.Valor;

                    object auxValorA = null;
                    // Text is converted leniently: empty text and text that fails to convert both
                    // become null. Example: "2023" into an int? gives 2023, and "abc" gives null.
                    // Non-text values are converted without a catch, so a failing conversion
                    // throws out of GuardarDatos.
                    if (valor is string)
                    {
                        try
                        {
                            auxValorA = string.IsNullOrEmpty(campo.Valor as string) ? null : Convert.ChangeType(campo.Valor, type);
                        }
                        catch
                        {
                            auxValorA = null;
                        }
                    }
                    else
                    {
                        auxValorA = campo.Valor == null ? null : Convert.ChangeType(campo.Valor, type);
                    }
                    // These fields show names but must save codes, so their displayed value is
                    // ignored and no history entry is written for them here.
                    if (new List<string>{
                            "codsubusu",
                            "itipoexp",
                            "itipoasunto",
                            "codproce",
                            "idcentros"
                        }.Contains(campo.Name))
                        propertyInfo.SetValue(expediente, calcularValor(campo), null);
                    else
                    {
                        // History is recorded only on a real change; both calls receive the old
                        // value as text and the new one as text or null. The field id is parsed
                        // from the outer control's name, which for a field inside a panel is the
                        // panel's name.
                        if (!Object.Equals(auxValorA, propertyInfo.GetValue(expediente)))
                        {
                            VisualizacionFichaExp.CamposFichaExp campoID = VisualizacionFichaExp.ParseEnum<VisualizacionFichaExp.CamposFichaExp>(((Control)control).Name);
                            histCampos.CrearActuacionDesdePredefinida((Modelo.Configuracion.Visualizacion.IdCampos)campoID, propertyInfo.GetValue(expediente)?.ToString(), auxValorA != null ? auxValorA.ToString() : null, expediente.inumexp, expediente.iyear, null);
                            histCampos.CrearActuacionHistorialCampo((Modelo.Configuracion.Visualizacion.IdCampos)campoID, propertyInfo.GetValue(expediente)?.ToString(), auxValorA != null ? auxValorA.ToString() : null, expediente.inumexp, expediente.iyear, null);
                        }


                        propertyInfo.SetValue(expediente, auxValorA, null);
                    }

                    // Runs after the property is set, so for dfechacierre the dates held by the
                    // panel can replace what was just copied.
                    guardarCamposCalculadosNoVisibles(VisualizacionFichaExp.ParseEnum<VisualizacionFichaExp.CamposFichaExp>(((Control)control).Name), expediente);

                    // publicar is written on each pass, with the same result every time.
                    expediente.publicar = (short)(publicar.Checked ? 1 : 0);
                }
            }
        }

        /// <summary>
        /// Saves only the time counter of the loaded expediente.
        /// </summary>
        public void GuardarTiempoExpiente()
        {
            Modelo.Factorias.Servicios.ServicioExpedientes.actualizarTiempoExpediente(instancia, numEmpresa, expedien.inumexp, expedien.iyear, expedien.tiempo);
        }

        /// <summary>
        /// When the closing-date field is processed and the state field is missing or hidden, the
        /// closing date held by the panel is written; likewise the opening date when the
        /// assignment-date field is missing or hidden.
        /// </summary>
        private void guardarCamposCalculadosNoVisibles(VisualizacionFichaExp.CamposFichaExp campo, Modelo.Entidades.expedien expedien)
        {

            switch (campo)
            {
                case VisualizacionFichaExp.CamposFichaExp.dfechacierre:
                    if (!datosGenerales.ContainsKey(VisualizacionFichaExp.CamposFichaExp.estado) || datosGenerales.ContainsKey(VisualizacionFichaExp.CamposFichaExp.estado) && !datosGenerales[VisualizacionFichaExp.CamposFichaExp.estado].visible)
                        expedien.dfechacierre = fechaBaja;
                    if (!datosGenerales.ContainsKey(VisualizacionFichaExp.CamposFichaExp.ValorFechaAsignacion) || datosGenerales.ContainsKey(VisualizacionFichaExp.CamposFichaExp.ValorFechaAsignacion) && !datosGenerales[VisualizacionFichaExp.CamposFichaExp.ValorFechaAsignacion].visible)
                        expedien.dfechaalta = fechaAlta;

                    break;
            }
        }

        /// <summary>
        /// Returns the pending lookup code if one was chosen, otherwise the entity's current code;
        /// a cleared lookup sets both to null, so null is saved. The centre returns the id kept in
        /// ValorInterno, and any other name returns null.
        /// </summary>
        private Object calcularValor(MNCampo campo)
        {
            switch (campo.Name)
            {
                case "itipoexp":
                    return itipoexpNewValue ?? expedien.itipoexp;
                case "itipoasunto":
                    return itipoasuntoNewValue ?? expedien.itipoasunto;
                case "codproce":
                    return codproceNewValue ?? expedien.codproce;
                case "codsubusu":
                    return codsubusuNewValue ?? expedien.codsubusu;
                case "idcentros":
                    return campo.CampoTexto.ValorInterno;
            }

            return null;
        }
        /// <summary>
        /// Sets the state text from code; SelectionChangeCommitted is raised only by a user
        /// selection, so this does not re-enter the state handler. The data source is restored
        /// first if it was cleared.
        /// </summary>
        private void CambiarEstadoSinEvento(string nuevo)
        {
            if (estado.CampoCombo.DataSource == null)
                estado.CampoCombo.DataSource = listaEstados;

            estado.CampoCombo.Text = nuevo;
        }

        /// <summary>
        /// The assignment-date id writes the opening date field; every other id, including estado
        /// as the state handler passes it, writes the closing date field.
        /// </summary>
        private void asignarFechaEstado(VisualizacionFichaExp.CamposFichaExp fecha, DateTime? valor)
        {
            if (fecha == VisualizacionFichaExp.CamposFichaExp.ValorFechaAsignacion)
                dfechaalta.CampoFecha.EditValue = valor;
            else
                dfechacierre.CampoFecha.EditValue = valor;
        }

        /// <summary>
        /// Sets the privacy level and saves the whole entity immediately.
        /// </summary>
        private void cambiarNivelSeguridad(short? valor)
        {
            expedien.inivelprivacidad = (int?)valor;
            Modelo.Factorias.Servicios.ServicioExpedientes.actualizarExpediente(instancia, numEmpresa, expedien);
        }

        // -----
        // Cargar Etiquetas
        // -----
        private void CargarEtiquetas()
        {
            // Keeps the gap between the title and the client-access box after the title changes
            // length. Example: a title at 3 that is 119 wide and a box at 137 leave a gap of 15;
            // if the new title is 150 wide, the box moves to 168.
            string titulo = (AppContext.AppContext.EtiquetasIni.ExpTitulo);
            int espacioPrePublicar = publicar.Left - (lblExpediente.Left + lblExpediente.Width);

            lblExpediente.Text = titulo;
            publicar.Left = lblExpediente.Left + lblExpediente.Width + espacioPrePublicar;

            // The field labels come from the configured label texts.
            expediente.Etiqueta = (AppContext.AppContext.EtiquetasIni.ExpNumExp);
            itipoexp.Etiqueta = (AppContext.AppContext.EtiquetasIni.TipExpTitulo);
            itipoasunto.Etiqueta = (AppContext.AppContext.EtiquetasIni.TituloFormTipAsu);
            codproce.Etiqueta = (AppContext.AppContext.EtiquetasIni.TituloFormProced);
            srefcliente.Etiqueta = (AppContext.AppContext.EtiquetasIni.ExpRefCli);
            srefabogado.Etiqueta = (AppContext.AppContext.EtiquetasIni.ExpRefProp);
            descripcion.Etiqueta = (AppContext.AppContext.EtiquetasIni.ExpDescripcionExp);

			estado.Etiqueta = (AppContext.AppContext.EtiquetasIni.ExpEstado);
        }


        /// <summary>
        /// Reloads the stored expediente, overwrites principal, costs, interest and the
        /// indeterminate flag from the fields, and saves it at once. Unparsable amounts are saved
        /// as 0, and the flag becomes 1 for true and 0 for false or null.
        /// </summary>
        private void GuardarCuantias()
        {
            Modelo.Entidades.expedien vExpediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, expedien.inumexp, expedien.iyear, true);
            decimal valNuevaCuantia = ObjectToDecimal(fcuantia.Valor);
            decimal valCuantiaCostas = ObjectToDecimal(costas.Valor);
            decimal valCuantiaIntereses = ObjectToDecimal(intereses.Valor);

            vExpediente.fcuantia = valNuevaCuantia;
            vExpediente.costas = valCuantiaCostas;
            vExpediente.intereses = valCuantiaIntereses;
            vExpediente.bindeterminada = Convert.ToInt16(bindeterminada.Valor);

            Modelo.Factorias.Servicios.ServicioExpedientes.actualizarExpediente(instancia, numEmpresa, vExpediente);
        }

        /// <summary>
        /// Actualiza los datos de formacion bonificada del expediente seleccionado, se usa cuando se cambia el tipo de expediente.
        /// </summary>
        private void actuDatosFBonificada(tipoexp tipoExpediente)
        {

            expedien.codigobonificacion = tipoExpediente.codigobonificacion;
            expedien.horaspresencial = tipoExpediente.horaspresencial;
            expedien.horaspromocion = tipoExpediente.horaspromocion;
            expedien.horastotal = tipoExpediente.horastotal;
            expedien.tipo = tipoExpediente.tipo;
            expedien.tipoaccion = tipoExpediente.tipoaccion;
            expedien.grupo = tipoExpediente.grupo;
            expedien.nivel = tipoExpediente.nivel;
            expedien.codigoespecialidad = tipoExpediente.codigoespecialidad;

            expedien.modalidad = tipoExpediente.modalidad;
            expedien.areaprofesional = tipoExpediente.areaprofesional;
            expedien.objetivos = tipoExpediente.objetivos;
            expedien.observaciones = tipoExpediente.observaciones;
            expedien.contenidos = tipoExpediente.contenidos;
            expedien.bexportarxml = tipoExpediente.bexportarxml;
            expedien.promocion = tipoExpediente.promocion;
            expedien.horasformacion = tipoExpediente.horasformacion;

            expedien.url = tipoExpediente.url;
            expedien.usuario = tipoExpediente.usuario;
            expedien.clave = tipoExpediente.clave;

            // Saved immediately, apart from GuardarDatos.
            Modelo.Factorias.Servicios.ServicioExpedientes.actualizarExpediente(instancia, numEmpresa, expedien);
        }


        // -----
        // EVENTOS
        // -----

        private void labelUsuario_Click(object sender, EventArgs e)
        {
            // A click on the field arrives with MouseEventArgs; only the right button opens the
            // menu for renaming the user label.
            if (((MouseEventArgs)e).Button == MouseButtons.Right)
            {
                ContextMenu menuContextual = new ContextMenu();
                menuContextual.MenuItems.Add(new MenuItem("Modificar Etiqueta", modificarEtiquetaUsuarioClick));
                menuContextual.Show((Control)sender, ((MouseEventArgs)e).Location);
            }
        }

        private void modificarEtiquetaUsuarioClick(object sender, EventArgs e)
        {

            // Renames the user label everywhere: the stored label texts, the spreadsheet labels
            // and the cached display labels change from the old text to the new one, and so does
            // the field label on this panel. The old text is taken as Usuario when no label is
            // stored.
            Modelo.Entidades.etiquetasini vEtiqUsuarioVigente = Modelo.Factorias.Servicios.ServicioEtiquetasIni.buscarEtiquetasini(instancia, "CodPerso", "cliUsuario");

            frmCambiarLabel frmCambiarLabel = new frmCambiarLabel(vEtiqUsuarioVigente?.valor ?? "Usuario");
            if (frmCambiarLabel.ShowDialog() == DialogResult.OK)
            {
                string valorAnt = vEtiqUsuarioVigente?.valor ?? "Usuario";
                Modelo.Factorias.Servicios.ServicioEtiquetasIni.actualizarEtiquetasUsuarios(instancia, valorAnt, frmCambiarLabel.Texto);
                Modelo.Factorias.Servicios.ServicioComun.actualizarEtiexcelCompletoUsuarios(instancia, valorAnt, frmCambiarLabel.Texto);
                Modelo.Configuracion.Visualizacion.actualizarEtiquetasUsuario(instancia);

                if (campoUsuario != null)
                    campoUsuario.Etiqueta = frmCambiarLabel.Texto;
            }
        }
        #region Etapa

        /// <summary>
        /// Sentinel item appended after the stages; choosing it opens the add-stage dialog.
        /// </summary>
        const string NUEVA_ETAPA = "<Añadir etapa>";
        private frmEditarExpediente.TipoExpCambiadoHandler tipoExpCambiado;
        private string[] listaEstados;
        private System.Nullable<int> _codproceNewValue;
        private Dictionary<string, string> etapasEstadosExpedien;
        /// <summary>
        /// Combo values of the stage column, refreshed by cargarEtapas.
        /// </summary>
        private DataTable ComboValores;

        private bool inicializandoEtapa = false;

        /// <summary>
        /// Choosing the sentinel, whose index equals the stage count, opens the add dialog; any
        /// other stage sets the state combo text to the state mapped to it. The lookup throws if
        /// the combo text is not a known stage.
        /// </summary>
        private void Etapa_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (inicializandoEtapa)
                return;

            if (etapa.CampoCombo.SelectedIndex == etapasEstadosExpedien.Count)
            {
                añadirEtapa();
            }
            else
            {
                estado.Text = etapasEstadosExpedien[etapa.Text];
            }
        }
        /// <summary>
        /// Handles a state picked by the user. Closing and reopening each ask for confirmation, and
        /// declining puts the combo back. Closing writes the state and today's date to the database
        /// immediately, may create automatic activities and may move enrolled people to the
        /// end-of-course state. Other states change only the combo. Errors, including those after
        /// the await, are shown and logged here, because an async void handler has no caller to
        /// receive them.
        /// </summary>
        private async void ComboEstado_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                string nuevo = (string)((MNStyle.MNComboBox)sender).SelectedItem;
                string anterior = ((MNStyle.MNComboBox)sender).SelectedText;
                // Reselecting the same text does nothing.
                if (nuevo == anterior) return;

                if (nuevo == "Cerrado")
                {
                    if (MessageBoxHelper.Confirm(string.Format("¿Quieres traspasar este {0} {1} a {2}?", Modelo.Configuracion.EtiquetasIni.GetInstance(instancia, false).EtiqExpedientes(false), anterior, nuevo)))
                    {
                        // Today becomes the closing date, and the entity returned by the update
                        // supplies the new historic reference.
                        fechaBaja = (DateTime?)DateTime.Today;
                        Modelo.Entidades.expedien Expediente = Modelo.Factorias.Servicios.ServicioExpedientes.actualizarEstadoExpediente(instancia, numEmpresa, nuevo, DateTime.Today, expedien.inumexp, expedien.iyear, configuracion);
                        refhisto.Text = Expediente.refhisto;
                        // The await lets the UI keep running while the automatic activities are
                        // created; their reports are processed afterwards.
                        if (configuracion.bcreaActuCierreExp)
                        {
                            List<InformeAutomatico> informes = await Modelo.Factorias.Servicios.ServicioHistorial.crearActuacionAutomaticaExp(instancia, numEmpresa, configuracion, expedien.inumexp, expedien.iyear, (DateTime)Expediente.dfechacierre, false, AppContext.AppContext.ContextoUsu);
                            Comun.Historial.Auxiliar.ActuacionAuxiliar.RealizarOperacionesAutomaticas(informes);
                        }

                        // Builds the list of groups named in the question. Example: with students
                        // and patients enabled the text reads "los alumnos y de los pacientes";
                        // with none enabled the text is empty.
                        if (configuracion.bcambiarestadoalum)
                        {
                            List<string> textoClientes = new List<string>();
                            if (configuracion.bveralumno == 1) textoClientes.Add("los alumnos");
                            if (configuracion.bverpaciente == 1) textoClientes.Add("los pacientes");
                            if (configuracion.bVerBaseDatosClientes && configuracion.bVerCursosPorClientes) textoClientes.Add(AppContext.AppContext.EtiquetasIni.PalabrasPorGeneroPorTipoCliente(ServicioClientes.tipoCliente.Cliente)["los"] + " " + AppContext.AppContext.EtiquetasIni.EtiqClientes(true).ToLower());
                            string mensajeClientes = "";
                            switch (textoClientes.Count)
                            {
                                case 1:
                                    mensajeClientes = textoClientes[0];
                                    break;
                                case 2:
                                    mensajeClientes = textoClientes[0] + " y de " + textoClientes[1];
                                    break;
                                case 3:
                                    mensajeClientes = textoClientes[0] + ", de " + textoClientes[1] + " y de " + textoClientes[2];
                                    break;
                                default:
                                    break;
                            }

                            string mensaje = string.Format("¿Deseas cambiar el estado de {0} de este {1} a Fin de Curso?",
                                mensajeClientes,
                                Modelo.Configuracion.EtiquetasIni.GetInstance(instancia, false).EtiqExpedientes(false)
                            );

                            if (MessageBoxHelper.Confirm(mensaje))
                            {
                                // Target course state for every affected person; in each column
                                // the combo value is created first if it does not exist.
                                string estadoFinCurso = "Matriculado. Fin de Curso";

                                // Client enrolments are handled only when courses per client are
                                // shown; the student enrolments below are handled whenever the
                                // user confirms.
                                if (configuracion.bVerCursosPorClientes)
                                {
                                    //comprobamos si existe el valor del combo
                                    if (Modelo.Factorias.Servicios.ServicioComun.obtenerCombovalores(instancia, "exclipro", "estadocurso", estadoFinCurso).Count == 0)
                                    {
                                        Modelo.Factorias.Servicios.ServicioComun.crearComboValores(instancia, "exclipro", "estadocurso",
                                            estadoFinCurso, "");
                                    }
                                    //obtenemos la lista de estados de cursos 
                                    var estadosCliente = Modelo.Factorias.Servicios.ServicioComun.BuscarEstadosCursoConOcupacion(instancia, ServicioClientes.tipoCliente.Cliente);
                                    //obtenemos los exclipro del expediente
                                    List<exclipro> expclientes = Modelo.Factorias.Servicios.ServicioExpedientes.BuscarExcliproPorExpediente(instancia, numEmpresa, expedien.inumexp, expedien.iyear);
                                    //comprobamos si hay que modificar el estado del cliente
                                    foreach (exclipro expcliente in expclientes)
                                    {
                                        // An activity is recorded only for people whose course
                                        // state is non-null and contained in one of the states
                                        // that count as occupying a place; the bulk update
                                        // afterwards sets the final state.
                                        if (expcliente.estadocurso != null)
                                            if (estadosCliente.Where(x => x.valor.Contains(expcliente.estadocurso)).Count() > 0)
                                            {
                                                GestionFormativa.CrearActuacion(instancia, numEmpresa, expcliente.inumexp, expcliente.iyear, ServicioClientes.tipoCliente.Cliente, expcliente.estadocurso, estadoFinCurso, expcliente.icodcli, configuracion);
                                            }
                                    }

                                    Modelo.Factorias.Servicios.ServicioExpedientes.ActualizarExcliproEstadosConOcupacion(instancia, numEmpresa, expedien.inumexp, expedien.iyear, estadoFinCurso);
                                }
                                //comprobamos si existe el valor del combo
                                if (Modelo.Factorias.Servicios.ServicioComun.obtenerCombovalores(instancia, "expalumnos", "estadocurso", estadoFinCurso).Count == 0)
                                {
                                    Modelo.Factorias.Servicios.ServicioComun.crearComboValores(instancia, "expalumnos", "estadocurso",
                                        estadoFinCurso, "");
                                }

                                //obtenemos la lista de estados de cursos 
                                var estadosAlumno = Modelo.Factorias.Servicios.ServicioComun.BuscarEstadosCursoConOcupacion(instancia, ServicioClientes.tipoCliente.Alumno);
                                //obtenemos los expalumnos del expediente
                                List<expalumnos> expalumnos = Modelo.Factorias.Servicios.ServicioExpedientes.BuscarExpalumnosPorCurso(instancia, numEmpresa, expedien.inumexp, expedien.iyear);
                                //comprobamos si hay que modificar el estado del alumno
                                foreach (expalumnos expalumno in expalumnos)
                                {
                                    if (expalumno.estadocurso != null)
                                        if (estadosAlumno.Where(x => x.valor.Contains(expalumno.estadocurso)).Count() > 0)
                                        {
                                            GestionFormativa.CrearActuacion(instancia, numEmpresa, expalumno.inumexp, expalumno.iyear, ServicioClientes.tipoCliente.Alumno, expalumno.estadocurso, estadoFinCurso, expalumno.icodcli, configuracion);
                                        }
                                }

                                
                                Modelo.Factorias.Servicios.ServicioExpedientes.ActualizarExpAlumnosEstadosConOcupacion(instancia, numEmpresa, expedien.inumexp, expedien.iyear, estadoFinCurso);
                            }
                        }

                    }
                    else
                        CambiarEstadoSinEvento("Abierto");
                }
                else if (nuevo == "Abierto")
                {
                    // Reopening changes only the dates held by the panel; nothing is written to
                    // the database here.
                    if (MessageBoxHelper.Confirm(string.Format("¿Quieres traspasar este {0} {1} a {2}?", Modelo.Configuracion.EtiquetasIni.GetInstance(instancia, false).EtiqExpedientes(false), anterior, nuevo)))
                    {
                        fechaBaja = null;
                        fechaAlta = DateTime.Today;
                    }
                    else
                        CambiarEstadoSinEvento("Cerrado");
                }
                else
                    return;

                // Runs after both closing and reopening, even after a declined prompt, so the
                // closing date field shows fechaBaja: today, null or its unchanged value.
                asignarFechaEstado(Modelo.Configuracion.Visualizacion.VisualizacionFichaExp.CamposFichaExp.estado, fechaBaja);
            }
            catch (Exception exc)
            {

                // The message box shows the error text, and the log gets the full exception.
                MessageBoxHelper.ShowError("Se ha producido un error: " + exc.Message);
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), Modelo.Logs.LogManager.MessageType.Error, instancia);
            }
        }
        #endregion
        /// <summary>
        /// Opens the state values dialog, then reloads the combos so added or removed states
        /// appear.
        /// </summary>
        protected void gestionDeEstados(object sender, EventArgs args)
        {
            using (frmSeleccionarComboValores frm = new frmSeleccionarComboValores(instancia, numEmpresa, "Expedientes", "estado"))
            {
                frm.ShowDialog();
            }
            rellenarCombos();
        }
        /// <summary>
        /// Opens the centre picker. A missing selection or an id of 0 leaves the field as it was;
        /// otherwise the id goes to ValorInterno and the description to the text.
        /// </summary>
        protected void editarCentro(object sender, EventArgs args)
        {
            MNStyle.MNTextEdit textEdit = idcentros.CampoTexto;

            frmSeleccionarCentro frmSeleccionarCentro = new frmSeleccionarCentro(instancia, numEmpresa);
            frmSeleccionarCentro.ShowDialog();
            int miCentro = frmSeleccionarCentro.Centro == null ? 0 : frmSeleccionarCentro.Centro.id;

            if (miCentro != 0)
            {
                textEdit.ValorInterno = frmSeleccionarCentro.Centro.id;
                textEdit.Text = frmSeleccionarCentro.Centro.sdescripcion;

            }

        }
        private void CalcularCuantiaTotal_Leave(object sender, System.EventArgs e)
        {
            CalcularCuantiaTotal();
        }

        /// <summary>
        /// Every text change in an amount field triggers a full reload and save of the expediente.
        /// </summary>
        private void Cuantias_TextChanged(object sender, System.EventArgs e)
        {
            GuardarCuantias();
        }

        /// <summary>
        /// Adds one to the counter on each tick (the designer interval is 1000 ms) and shows it;
        /// the counter lives on the entity and is saved by GuardarTiempoExpiente.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            expedien.tiempo++;
            tiempo.Valor = expedien.tiempo;
        }

        /// <summary>
        /// Recomputes each field's width from its column count. A panel takes its width from its
        /// first child's column count, so every panel needs an MNCampo as its first child.
        /// </summary>
        private void pnlFilasDatos_Resize(object sender, EventArgs e)
        {
            foreach (Control control in pnlFilasDatos.Controls)
            {
                if (control is MNCampo)
                {
                    control.Width = calcularTamañoCampo(((MNCampo)control).ColumnasQueOcupa);
                }
                else if (control is Panel)
                {
                    control.Width = calcularTamañoCampo(((MNCampo)control.Controls[0]).ColumnasQueOcupa);

                    // Two-field panels split their width into halves with a 3-pixel gap. Example:
                    // a panel 228 wide gives each field 111, and the second starts 114 pixels
                    // after the first's left edge.
                    if (control.Name == "pnlinterescosta" || control.Name == "pnlinterescostaReconocidos")
                    {
                        MNCampo primero = (MNCampo)control.Controls[0];
                        MNCampo segundo = (MNCampo)control.Controls[1];
                        primero.Width = control.Width / 2 - 3;
                        segundo.Width = control.Width / 2 - 3;
                        segundo.Left = primero.Left + primero.Width + 3;
                    }
                }
                control.Invalidate();
            }
            // Refresh repaints the panel after the widths change.
            this.Refresh();
        }

        // -----
        // EVENTOS DE    TIPO EXPEDIENTE[ ]
        // -----

        #region Tipo Expediente



        /// <summary>
        /// Evento saltado al tecla. Si se ha teclado Delete, borra el tipo y cambia el valor para el nuevo tipo.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void itipoexp_keyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            //Borramos el valor y cambiamos la propiedad.
            if (e.KeyCode == System.Windows.Forms.Keys.Delete)
            {
                // Clears the pending choice and the entity's type, so calcularValor saves null.
                itipoexpNewValue = null;
                itipoexp.Valor = string.Empty;
                expedien.itipoexp = null;
            }
        }

        #endregion


        // -----
        // ITIPOEXP
        // -----
        #region itipoexp
        private void itipoexp_DoubleClick(object sender, EventArgs e)
        {
            // Opens the predefined-type picker. On OK the new code is kept as pending, its name is
            // shown and snapshotted, and the colour follows the type's colour. Depending on
            // configuration it then offers to replace the training data and to copy the type's
            // tasks.
            using (Comun.Expedientes.Formularios.frmExpedienPredefinidos frmExpedienPredefinidos = new Comun.Expedientes.Formularios.frmExpedienPredefinidos(contexto, configuracion, false))
            {


                DialogResult dialog = frmExpedienPredefinidos.ShowDialog();
                if (dialog == DialogResult.OK)
                {
                    itipoexpNewValue = frmExpedienPredefinidos.itipoexp;

                    tipoexp vTipoExpediente = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTipoExpediente(instancia, numEmpresa, (int)itipoexpNewValue);

                    itipoexp.Valor = vTipoExpediente.tipoexp1;
                    addAtributoExpediente(itipoexp.Name, itipoexp.Valor);

                    // The colour is reassigned only when it differs from the type's colour.
                    if (vTipoExpediente.backcolor != (int?)backcolor.Valor)
                    {
                        backcolor.Valor = vTipoExpediente.backcolor;
                    }

                    if (configuracion.bverBonificacion == 1)
                    {
                        dialog = MessageBox.Show("¿Desea sustituir los datos de la pestaña de formación bonificada del expediente por los correspondientes al nuevo predefinido elegido?", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dialog == DialogResult.Yes)
                        {
                            // The training data are copied and saved at once, then other panels
                            // are told to refresh that tab.
                            actuDatosFBonificada(vTipoExpediente);
                            Notificar("fbonificada");
                        }
                    }

                    if (configuracion.bTareasRelacionadasExp)
                    {
                        if (Modelo.Factorias.Servicios.ServicioExpedientes.tieneTareasAsociadasTipoExpedien(instancia, numEmpresa, (int)itipoexpNewValue))
                        {
                            DialogResult dialogResult = MessageBox.Show
                                (
                                String.Format("¿Deseas volcar en este {0} las tareas configuradas para este tipo de {0}?", AppContext.AppContext.EtiquetasIni.EtiqExpedientes(false)),
                                "Pregunta", MessageBoxButtons.YesNo, MessageBoxIcon.Question
                                );

                            if (dialogResult == DialogResult.Yes)
                            {
                                // The owning form is called with true before the tasks are copied
                                // and with false afterwards.
                                if (tipoExpCambiado != null)
                                    tipoExpCambiado(this, true);

                                // A missing client is passed as 0. The returned ids are added to
                                // icodOporPorTipoExp and the type is recorded, so both lists grow
                                // with every type whose tasks are copied.
                                icodOporPorTipoExp.AddRange(Modelo.Factorias.Servicios.ServicioExpedientes.añadirTareasDesdeTipo(instancia, numEmpresa, (int)itipoexpNewValue, AppContext.AppContext.configuracion.bMostrarConceptosEnTareas, (expedien.codcliente != null) ? (int)expedien.codcliente : 0, expedien.inumexp, expedien.iyear, AppContext.AppContext.Codusu));
                                tiposExpTareasVinculadas.Add((int)itipoexpNewValue);

                                if (tipoExpCambiado != null)
                                    tipoExpCambiado(this, false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A printable key opens the same picker seeded with that character; this path does not
        /// offer the training-data or task steps of the double-click path. Backspace clears the
        /// type the same way Delete does in itipoexp_keyDown.
        /// </summary>
        private void itipoexp_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                using (Comun.Expedientes.Formularios.frmExpedienPredefinidos frmExpedienPredefinidos = new Comun.Expedientes.Formularios.frmExpedienPredefinidos(contexto, configuracion, false))
                {

                    frmExpedienPredefinidos.txtIniTecleado = e.KeyChar.ToString();

                    if (frmExpedienPredefinidos.ShowDialog() == DialogResult.OK)
                    {
                        itipoexpNewValue = frmExpedienPredefinidos.itipoexp;

                        itipoexp.Valor = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTipoExpediente(instancia, numEmpresa, (int)itipoexpNewValue).tipoexp1;
                        tipoexp vTipoExpediente = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTipoExpediente(instancia, numEmpresa, (int)itipoexpNewValue);

                        if (vTipoExpediente != null && vTipoExpediente.backcolor != (int?)backcolor.Valor)
                        {
                            backcolor.Valor = vTipoExpediente.backcolor;
                        }

                        addAtributoExpediente(itipoexp.Name, itipoexp.Valor);
                    }
                }
            }
            else
            {
                if (e.KeyChar == Convert.ToChar(Keys.Back))
                {
                    itipoexpNewValue = null;
                    itipoexp.Valor = string.Empty;
                    expedien.itipoexp = null;
                }
            }
        }

        #endregion
        #region centro

        /// <summary>
        /// Shared by DoubleClick and KeyPress, which are told apart by the EventArgs type.
        /// Character code 8 clears the centre, other control characters are ignored, and a
        /// printable key opens the picker seeded with it.
        /// </summary>
        private void centro_DoubleClick(object sender, EventArgs e)
        {
            frmSeleccionarCentro frmSeleccionarCentro = null;

            MNStyle.MNTextEdit textEdit = idcentros.CampoTexto;

            if (e.GetType() == typeof(KeyPressEventArgs))
            {
                KeyPressEventArgs keyPress = (KeyPressEventArgs)e;
                if (keyPress.KeyChar == 8)
                {
                    textEdit.ValorInterno = null;
                    textEdit.Text = "";
                    return;
                }
                if (!char.IsControl(keyPress.KeyChar))
                {
                    frmSeleccionarCentro = new frmSeleccionarCentro(instancia, numEmpresa, keyPress.KeyChar.ToString());
                }
                else
                {
                    return;
                }
            }
            else
            {
                frmSeleccionarCentro = new frmSeleccionarCentro(instancia, numEmpresa);
            }

            // The picker is shown modal to this panel; on OK the id and description replace the
            // field's values.
            if (frmSeleccionarCentro.ShowDialog(this) == DialogResult.OK)
            {
                textEdit.ValorInterno = frmSeleccionarCentro.Centro.id;
                textEdit.Text = frmSeleccionarCentro.Centro.sdescripcion;
            }
        }


        #endregion

        #region itipoasunto
        /// <summary>
        /// On OK the pending code is kept and its name shown. The name also goes into the snapshot,
        /// so expedienteHaCambiado does not count this choice as a change.
        /// </summary>
        private void itipoasunto_DoubleClick(object sender, EventArgs e)
        {
            using (frmAsuntosPredefinidos frmAsuntosPredefinidos = new frmAsuntosPredefinidos(instancia, numEmpresa))
            {
                frmAsuntosPredefinidos.verSeleccionar();
                DialogResult result = frmAsuntosPredefinidos.ShowDialog();
                if (result == DialogResult.OK)
                {
                    itipoasuntoNewValue = frmAsuntosPredefinidos.itipoasunto;
                    itipoasunto.Valor = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTipoAsunto(instancia, numEmpresa, (int)itipoasuntoNewValue).tipoasunto;
                    addAtributoExpediente(itipoasunto.Name, itipoasunto.Valor);
                }
            }
        }

        /// <summary>
        /// Printable keys open the picker seeded with the key; Backspace clears the pending code,
        /// the display and the entity's value.
        /// </summary>
        private void itipoasunto_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                using (frmAsuntosPredefinidos frmAsuntosPredefinidos = new frmAsuntosPredefinidos(instancia, numEmpresa))
                {
                    frmAsuntosPredefinidos.verSeleccionar();
                    frmAsuntosPredefinidos.txtIniTecleado = e.KeyChar.ToString();

                    if (frmAsuntosPredefinidos.ShowDialog() == DialogResult.OK)
                    {
                        itipoasuntoNewValue = frmAsuntosPredefinidos.itipoasunto;
                        itipoasunto.Valor = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTipoAsunto(instancia, numEmpresa, (int)itipoasuntoNewValue).tipoasunto;
                        addAtributoExpediente(itipoasunto.Name, itipoasunto.Valor);
                    }
                }
            }
            else
            {
                if (e.KeyChar == Convert.ToChar(Keys.Back))
                {
                    itipoasuntoNewValue = null;
                    itipoasunto.Valor = string.Empty;
                    expedien.itipoasunto = null;
                }
            }
        }


        #endregion

        #region codproce
        /// <summary>
        /// Setting codproceNewValue also notifies other panels through its setter.
        /// </summary>
        private void codproce_DoubleClick(object sender, EventArgs e)
        {
            using (frmProcedimientosPredefinidos frmProcedimientosPredefinidos = new frmProcedimientosPredefinidos(instancia, numEmpresa, configuracion))
            {
                frmProcedimientosPredefinidos.verSeleccionar();
                DialogResult result = frmProcedimientosPredefinidos.ShowDialog();
                if (result == DialogResult.OK)
                {
                    codproceNewValue = frmProcedimientosPredefinidos.codproce;

                    codproce.Valor = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTipoProcedimiento(instancia, numEmpresa, (int)codproceNewValue).procedimiento;
                    addAtributoExpediente(codproce.Name, codproce.Valor);
                }
            }
        }

        private void codproce_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                using (frmProcedimientosPredefinidos frmProcedimientosPredefinidos = new frmProcedimientosPredefinidos(instancia, numEmpresa, configuracion))
                {
                    frmProcedimientosPredefinidos.verSeleccionar();
                    frmProcedimientosPredefinidos.txtIniTecleado = e.KeyChar.ToString();

                    if (frmProcedimientosPredefinidos.ShowDialog() == DialogResult.OK)
                    {
                        codproceNewValue = frmProcedimientosPredefinidos.codproce;
                        codproce.Valor = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTipoProcedimiento(instancia, numEmpresa, (int)codproceNewValue).procedimiento;
                        addAtributoExpediente(codproce.Name, codproce.Valor);
                    }
                }
            }
            else
            {
                if (e.KeyChar == Convert.ToChar(Keys.Back) || e.KeyChar == Convert.ToChar(Keys.Delete))
                {
                    // Clearing through the setter sends the -1 notice described on
                    // codproceNewValue.
                    codproceNewValue = null;
                    codproce.Valor = string.Empty;
                    expedien.codproce = null;
                }
            }
        }

        /// <summary>
        /// Delete clears the procedure the same way as the key-press path.
        /// </summary>
        private void codproce_keyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                codproceNewValue = null;
                codproce.Valor = string.Empty;
                expedien.codproce = null;
            }
        }


        /// <summary>
        /// Delete clears the matter type, the pending code and the entity's value.
        /// </summary>
        private void itipoasunto_keyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                itipoasuntoNewValue = null;
                itipoasunto.Valor = string.Empty;
                expedien.itipoasunto = null;
            }
        }
        #endregion

        /// <summary>
        /// Opens the user picker, seeded with a typed printable key or empty on double-click; other
        /// control characters do nothing. On OK the main user is changed in the database at once,
        /// the name is shown and snapshotted, and other panels are told that the workers changed.
        /// </summary>
        private void codsubusu_DoubleClick(object sender, EventArgs e)
        {
            frmUsuarios frmUsuarios = null;

            if (e.GetType() == typeof(KeyPressEventArgs))
            {
                KeyPressEventArgs keyPress = (KeyPressEventArgs)e;
                if (!char.IsControl(keyPress.KeyChar))
                {
                    frmUsuarios = new frmUsuarios(
                        instancia
                        , numEmpresa
                        , null
                        , false
                        , false
                        , null
                        , false
                        , keyPress.KeyChar.ToString()
                        , true
                        , false
                        , false
                        , true
                        , false
                        , false
                        , false
                        , false
                        , false);
                }
                else
                {
                    return;
                }
            }
            else
            {
                frmUsuarios = new frmUsuarios(
                        instancia
                        , numEmpresa
                        , null
                        , false
                        , false
                        , null
                        , false
                        , ""
                        , true
                        , false
                        , false
                        , true
                        , false
                        , false
                        , false
                        , false
                        , false);
            }

            if (frmUsuarios.ShowDialog(this) == DialogResult.OK)
            {

                codsubusuNewValue = frmUsuarios.CodigoUsuario;
                // The last argument adds the user to the workers tab unless configuration says not
                // to.
                Modelo.Factorias.Servicios.ServicioExpedientes.cambiarUsuarioPrincipalExpediente(instancia, numEmpresa, expedien.inumexp, expedien.iyear, (int)codsubusuNewValue, !configuracion.bNoAnhadirUsuAPestanhaTrab);
                codsubusu.Valor = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerNombreUsuario(instancia, numEmpresa, (int)codsubusuNewValue);
                addAtributoExpediente(codsubusu.Name, codsubusu.Valor);
                Notificar("trabajadores");
            }
        }







        /// <summary>
        /// Stores the notifier that Notificar sends through; until it is set, notices go nowhere.
        /// </summary>
        public void establecerNotificador(ActuNotificador notificador)
        {
            this.notificador = notificador;
        }

        /// <summary>
        /// Refreshes parts of the panel when another panel reports a change. For workers, the
        /// stored main user is reread and shown by name. For courts, the amounts, the indeterminate
        /// flag and the procedure are reread and the totals recomputed. Other notice types are
        /// ignored.
        /// </summary>
        public void recibirAvisoActualizacion(String tipoActualizacion)
        {
            if (tipoActualizacion == "trabajadores")
            {
                if (codsubusu.Visible)
                {
                    expedien.codsubusu = (int)Modelo.Factorias.Servicios.ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, expedien.inumexp, expedien.iyear, "codsubusu");

                    string nombre = null;
                    if (expedien.codsubusu > 0)
                    {
                        var subusu = Modelo.Factorias.Servicios.ServicioUsuarios.obtenerUsuario(instancia, numEmpresa, expedien.codsubusu);
                        if (subusu != null)
                            nombre = subusu.nombre;
                    }
                    codsubusu.Valor = nombre;
                }
            }

            if (tipoActualizacion == "juzgados")
            {
                if (fcuantia.Visible) fcuantia.Valor = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, expedien.inumexp, expedien.iyear, "fcuantia");
                if (intereses.Visible) intereses.Valor = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, expedien.inumexp, expedien.iyear, "intereses");
                if (costas.Visible) costas.Valor = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, expedien.inumexp, expedien.iyear, "costas");
                if (bindeterminada.Visible) bindeterminada.Valor = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, expedien.inumexp, expedien.iyear, "bindeterminada");

                if (codproce.Visible)
                {
                    expedien.codproce = (int?)Modelo.Factorias.Servicios.ServicioExpedientes.obtenerExpedienteCampo(instancia, numEmpresa, expedien.inumexp, expedien.iyear, "codproce");
                    CargarTipoProcedimiento();
                }
                if (cuantiaTotal.Visible)
                    CalcularCuantiaTotal();

                if (CuantiaTotalReconocida.Visible)
                    CalcularCuantiaTotalReconocida();
            }
        }

        /// <summary>
        /// Value-change notices from other panels are accepted and ignored.
        /// </summary>
        public void recibirAvisoCambioValor(String tipoCambio, Object nuevoValor)
        {

        }

        #region IActuNotificable
        /// <summary>
        /// Type and value of the notice in progress; Notificar sets them before calling the public
        /// methods that read them.
        /// </summary>
        private ActuNotificador notificador;
        private string tipoNotificacion;
        private object nuevoValor;

        /// <summary>
        /// A null value sends a refresh notice; any other value, including the -1 from
        /// codproceNewValue, sends a value-change notice.
        /// </summary>
        private void Notificar(string tipo, Object valor = null)
        {
            tipoNotificacion = tipo;
            nuevoValor = valor;

            if (nuevoValor == null)
                notificarAvisoActualizacion();
            else notificarAvisoCambioValor();
        }

        /// <summary>
        /// The null-conditional call does nothing before establecerNotificador has run.
        /// </summary>
        public void notificarAvisoActualizacion()
        {
            notificador?.notificarAvisoActualizacion(this, tipoNotificacion);
        }

        public void notificarAvisoCambioValor()
        {
            notificador?.notificarAvisoCambioValor(this, tipoNotificacion, nuevoValor);
        }
        #endregion

    }
}
