/*
 * Builds the form that creates or edits an actuación, through several constructors and one static
 * factory. The creation constructors take one or many clients, expedientes or opportunity-client
 * pairs, while the editing constructor loads an existing record from a key dictionary or from a
 * record passed in. Each path runs InicializarDatos first and calls
 * PermisosHistorial.GestionarPermisos. On refusal it calls InvalidarForm. Otherwise it selects the
 * owner, initializes the reports, reminders, costs and valuation panels, sets _entidad (1 client,
 * 2 expediente) and attaches the date-change handlers. The fields declared below the constructors
 * hold state that the rest of the partial class shares.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Comun.Auxiliar;
using Comun.Clientes.Auxiliar;
using Comun.Expedientes.Pestañas;
using Comun.Historial;
using Comun.Historial.Auxiliar;
using Comun.Historial.Pestañas;
using Comun.Pestañas;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTab;
using Modelo;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Plantillas;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Net.Mail;
using System.Runtime.Serialization.Json;

namespace Comun
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarActuacion : MNMultipleForm, IRefrescable
    {

        /// <summary>
        /// These panel fields all start as null here; the constructors work through the members
        /// without the underscore, such as recordatorios1 and pnlInformesAutomaticosActuacion.
        /// </summary>
        private pnlPestañaNotas _pnlPestañaNotas6 = null;
        private Comun.Contactos.pnlPestañaContactos _pnlPestañaContactos = null;
        private Comun.Historial.Pestañas.pnlPestañaConceptos _pnlPestañaConceptos = null;
        private Comun.Expedientes.Pestañas.pnlPestañaClientes _pnlPestañaAlumnos = null;
        private Comun.Expedientes.Pestañas.pnlPestañaClientes _pnlPestañaPacientes = null;
        private Comun.Expedientes.Pestañas.pnlPestañaClientes _pnlPestañaTerceros = null;
        private Comun.Expedientes.Pestañas.pnlPestañaExpedientes _pnlPestañaExpRelacionados = null;
        private Comun.Expedientes.Pestañas.pnlPestañaPersoX _pnlPestañaPersox1 = null;
        private Recordatorios _recordatorios1 = null;
        private Comun.Historial.Pestañas.pnlInformesAutomaticos _pnlInformesAutomaticosActuacion = null;
        private Comun.Expedientes.Pestañas.pnlPestañaClientes _pnlPestañaClientes = null;
        private SolicitudValoraciones _solicitudValoracionesActuacionCliente = null;
        private Comun.Historial.Pestañas.pnlCostes _pnlCostes = null;

        /// <summary>
        /// Starts as today; the editing constructor overwrites it with the "dfechaact" entry of the
        /// key dictionary.
        /// </summary>
        public DateTime dfechaact { get; set; } = DateTime.Today;
        frmEditarActuacion.módulo modulo = frmEditarActuacion.módulo.GestorConsultas;
        Dictionary<string,bool> condicionalesAuxiliares = new Dictionary<string,bool>();
        bool _fLoaded = false;

        public Modelo.Entidades.audioMetria audiometri = null;
        public bool esExpediente = false;
        public bool esOportunidad = false;

        /// <summary>
        /// Start and end months of the individual plan; they stay empty unless the editing
        /// constructor loads a client record whose tipoactu equals PLAN_INDIVIDUAL.
        /// </summary>
        private string _mesIniPIA = "";
        private string _mesFinPIA = "";

        int? _idctoTraspasar = null;
        bool flagRealizada = false;
        /// <summary>
        /// Every creation constructor sets this to true before InicializarDatos runs; the editing
        /// constructor never sets it, yet reads it for the owner button, the mail and document
        /// flags and the permission check.
        /// </summary>
        bool crearNueva = false;
        bool planTrabajo = false;
        bool mostrarDiagnostico = false;
        /// <summary>
        /// Set only by the editing constructor, and only when soloRecobros is true.
        /// </summary>
        bool onlyRecobros = false;

        private System.ComponentModel.IContainer components = null;

        [Obsolete("Si es posible intentar no referenciar más los constructores de frmEditarActuacion. Usar preferentement los métodos de AuxActuaciones (CrearNuevaActuacion, CrearFormEditarActu o ModificarActuacion), o al menos los métodos estáticos de esta clase que devuelven un formulario, para reducir el número y complejidad de los constructores actuales")]
        private frmEditarActuacion(Modelo.Contexto.ContextoUsu contexto, List<int> clientes, frmEditarActuacion.módulo modulo, bool esGrabarYSeguir = false, bool esPlanIndividual = false, bool mostrarAvisoActusCreadas = false, bool realizada = false)
        {
            // Creates new client records. The options are stored before InicializarDatos runs, and
            // right after it the plan flag toggles the two menus: a plan shows the PIA
            // configuration menu and hides the tabs menu.
            _mostrarAvisoActusCreadas = mostrarAvisoActusCreadas;
            this.realizada = realizada;
            this.planTrabajo = esPlanIndividual;
            this.crearNueva = true;
            InicializarDatos(contexto, modulo);
            mnuPestanas.Visible = !this.planTrabajo;
            mnuConfiguracionPIA.Visible = this.planTrabajo;

            // The check runs before actuacion is replaced by the new segcli below, with crearNueva
            // true; on refusal the form is invalidated and save-and-continue is switched off, so
            // none of the panel setup below happens.
            if (!PermisosHistorial.GestionarPermisos(this.instancia, this.numEmpresa, this.operador, actuacion, crearNueva, configuracion))
            {
                InvalidarForm();
                esGrabarYSeguir = false;
            }
            else
            {
                codigosCliente = clientes;

                actuacion = new segcli();
                Text = "Alta de actuación";
                // With exactly one client the owner is selected and its template type is handed to
                // the reminders panel; with several, or none, the owner panel is hidden and the
                // title shows the count, e.g. 3 clients give "Alta de actuación (3 fichas
                // seleccionadas)".
                if (clientes.Count == 1)
                {
                    seleccionarCliente(clientes[0]);
                    recordatorios1.tipoPlantilla = this.tipoPlantilla;
                }
                else
                {
                    pnlDueño.Visible = false;
                    Text = "Alta de actuación (" + clientes.Count.ToString() + " fichas seleccionadas)";
                }
                // The owner-select button is made visible only for GestorConsultas; for other
                // modules it is left as it was.
                if (modulo == módulo.GestorConsultas) this.btnSeleccionarDueño.Visible = true;

                pnlInformesAutomaticosActuacion.Inicializar(this.instancia, numEmpresa, configuracion, operador);
                recordatorios1.Inicializar(this.instancia, numEmpresa, configuracion, operador, null, actuacion is segexp);
                InicializarPanelCostes();
                solicitudValoracionesActuacionCliente.Inicializar(instancia, numEmpresa,operador, configuracion);

                // actuacion was just created as segcli, so this always yields 1 in this
                // constructor.
                _entidad = actuacion is segexp ? 2 : 1;
                // Save-and-continue needs both the caller's request and a form that was not
                // invalidated, while the button's visibility follows the request alone.
                grabarYSeguir = esGrabarYSeguir && !FormInvalidado;
                btnGrabarYSeguir.Visible = esGrabarYSeguir;
                // The predefined-description cache is reset only for non-expediente records when
                // either bonus option is on and the autocomplete list exists.
                if (!this.esExpediente && (configuracion.bverbonospestactuauto || configuracion.bveractuautobonofinal) && _DescripcionesAutocompletado != null) this.reiniciarCachePredefinidas();

                // Date-change handlers are attached only when all three date controls exist and
                // only on the permitted path, so an invalidated form does not react to date edits.
                if(this.mnDtActuacion != null && this.upDownDias != null && this.mnDtAlta != null)
                {
                    mnDtActuacion.CampoFecha.EditValueChanged += CampoFecha_DateTimeChanged;
                    mnDtAlta.CampoFecha.EditValueChanged += mnDtAlta_EditValueChanged;
                }
            }
        }

        [Obsolete("Si es posible intentar no referenciar más los constructores de frmEditarActuacion. Usar preferentement los métodos de AuxActuaciones (CrearNuevaActuacion, CrearFormEditarActu o ModificarActuacion), o al menos los métodos estáticos de esta clase que devuelven un formulario, para reducir el número y complejidad de los constructores actuales")]
        private frmEditarActuacion(Modelo.Contexto.ContextoUsu contexto, List<int[]> expedientes, frmEditarActuacion.módulo modulo, bool esGrabarYSeguir = false, bool mostrarAvisoActusCreadas = false, string tipoClase = null, string tipo = null)
        {
            // Creates new expediente records; each list item holds the expediente number at index
            // 0 and the year at index 1, which is how the single-item case reads them.
            _mostrarAvisoActusCreadas = mostrarAvisoActusCreadas;
            this.crearNueva = true;
            InicializarDatos(contexto, modulo);

            // Same permission gate as the client constructor; the segexp is created only after it
            // passes.
            if (!PermisosHistorial.GestionarPermisos(this.instancia, this.numEmpresa, this.operador, actuacion, crearNueva, configuracion))
            {
                InvalidarForm();
                esGrabarYSeguir = false;
            }
            else
            {
                this.codigosExp = expedientes;

                actuacion= new segexp();
                // tipoClase picks the title: null gives "Alta de actuación", any other value "Alta
                // de clase"; with several expedientes the count title below replaces either one.
                if(tipoClase == null) Text = "Alta de actuación";
                else Text = "Alta de clase";
                this.tipoAct = tipo;
                this.tipoClase = tipoClase;
                if (expedientes.Count == 1)
                {
                    seleccionarExpediente(expedientes[0][0], expedientes[0][1]);
                    // A class type other than "Curso" hides the owner panel; a null or empty type
                    // keeps it.
                    if (!string.IsNullOrEmpty(tipoClase) && tipoClase != "Curso") pnlDueño.Visible = false;
                }
                else
                {
                    pnlDueño.Visible = false;
                    Text = "Alta de actuación (" + expedientes.Count.ToString() + " fichas seleccionadas)";
                }
                if (modulo == módulo.GestorConsultas) this.btnSeleccionarDueño.Visible = true;
                // esExpediente and the expediente template type are set after
                // seleccionarExpediente returns and before the panels are initialized; the
                // reminders call also passes the expediente template type explicitly.
                this.esExpediente = true;
                tipoPlantilla = Modelo.Plantillas.tipoPlantilla.Expediente;

                pnlInformesAutomaticosActuacion.Inicializar(this.instancia, numEmpresa, configuracion, operador);
                recordatorios1.Inicializar(this.instancia, numEmpresa, configuracion, operador, Modelo.Plantillas.tipoPlantilla.Expediente, true);
                InicializarPanelCostes();
                solicitudValoracionesActuacionCliente.Inicializar(instancia, numEmpresa, operador, configuracion);

                // actuacion is a segexp here, so _entidad is always 2 in this constructor.
                _entidad = actuacion is segexp ? 2 : 1;
                grabarYSeguir = esGrabarYSeguir && !FormInvalidado;
                btnGrabarYSeguir.Visible = esGrabarYSeguir;

                if (this.mnDtActuacion != null && this.upDownDias != null && this.mnDtAlta != null)
                {
                    mnDtActuacion.CampoFecha.EditValueChanged += CampoFecha_DateTimeChanged;
                    mnDtAlta.CampoFecha.EditValueChanged += mnDtAlta_EditValueChanged;
                }
            }
        }

        [Obsolete("Si es posible intentar no referenciar más los constructores de frmEditarActuacion. Usar preferentement los métodos de AuxActuaciones (CrearNuevaActuacion, CrearFormEditarActu o ModificarActuacion), o al menos los métodos estáticos de esta clase que devuelven un formulario, para reducir el número y complejidad de los constructores actuales")]
        private frmEditarActuacion(Modelo.Contexto.ContextoUsu contexto, List<Tuple<int, int>> oportunidadesClientes, frmEditarActuacion.módulo modulo, bool esGrabarYSeguir = false, bool esPlanIndividual = false, bool mostrarAvisoActusCreadas = false, bool realizada = false)
        {
            // Creates client records from opportunity-client pairs; the pairs are stored in
            // codigosOportClient and esOportunidad is raised before InicializarDatos runs.
            esOportunidad = true;
            codigosOportClient = oportunidadesClientes;
            _mostrarAvisoActusCreadas = mostrarAvisoActusCreadas;
            this.realizada = realizada;
            this.planTrabajo = esPlanIndividual;
            this.crearNueva = true;
            InicializarDatos(contexto, modulo);
            mnuPestanas.Visible = !this.planTrabajo;
            mnuConfiguracionPIA.Visible = this.planTrabajo;
            
            if (!PermisosHistorial.GestionarPermisos(this.instancia, this.numEmpresa, this.operador, actuacion, crearNueva, configuracion))
            {
                InvalidarForm();
                esGrabarYSeguir = false;
            }
            else
            {
                actuacion = new segcli();
                if(oportunidadesClientes.Count == 1)
                {
                    // Only Item2 is read to select the owner; Item1 stays in codigosOportClient.
                    seleccionarCliente(oportunidadesClientes[0].Item2);
                    recordatorios1.tipoPlantilla = this.tipoPlantilla;
                    Text = "Alta de actuación";
                }
                else
                {
                    pnlDueño.Visible = false;
                    Text = "Alta de actuación (" + oportunidadesClientes.Count.ToString() + " fichas seleccionadas)";
                }
                if (modulo == módulo.GestorConsultas) this.btnSeleccionarDueño.Visible = true;

                pnlInformesAutomaticosActuacion.Inicializar(this.instancia, numEmpresa,configuracion, operador);
                // The reminders panel gets only the four common arguments here, while the other
                // creation constructors also pass the template type and the expediente flag.
                recordatorios1.Inicializar(this.instancia, numEmpresa,configuracion,operador);
                InicializarPanelCostes();
                solicitudValoracionesActuacionCliente.Inicializar(instancia, numEmpresa, operador, configuracion);

                // The record is always a client record in this constructor, so the kind is set
                // directly instead of being derived from actuacion.
                _entidad = 1;
                grabarYSeguir = esGrabarYSeguir && !FormInvalidado;
                btnGrabarYSeguir.Visible = esGrabarYSeguir;
                // Unlike the first client constructor, this reset does not test esExpediente.
                if((configuracion.bverbonospestactuauto || configuracion.bveractuautobonofinal) && _DescripcionesAutocompletado != null) this.reiniciarCachePredefinidas();

                if (this.mnDtActuacion != null && this.upDownDias != null && this.mnDtAlta != null)
                {
                    mnDtActuacion.CampoFecha.EditValueChanged += CampoFecha_DateTimeChanged;
                    mnDtAlta.CampoFecha.EditValueChanged += mnDtAlta_EditValueChanged;
                }
            }
        }

        /// <summary>
        /// Returns a new form for the record, or null when a form with the same window id is
        /// already open, in which case that form is brought to the front instead. The record comes
        /// from opciones.actuacionBD when it is a segcli or segexp; otherwise it is looked up with
        /// the keys in datos: icodcli, dfechaact and linea for clients, or inumexp, iyear,
        /// dfechaact and linea for expedientes.
        /// </summary>
        public static frmEditarActuacion CrearFormularioEditarActuacion(Modelo.Contexto.ContextoUsu contexto, Dictionary<string, object> datos, OpcionesEditarActuacion opciones)
        {
            //Buscamos la actuación en BD
            IActuacion actBD;
            string id_ventana;
            string entidad;

            if(opciones.actuacionBD != null && opciones.actuacionBD is segcli)
            {
                entidad = "cli";
                actBD = opciones.actuacionBD;
            }
            else if (opciones.actuacionBD != null && opciones.actuacionBD is segexp)
            {
                entidad = "exp";
                actBD= opciones.actuacionBD;
            }
            else if (datos.ContainsKey("icodcli"))
            {
                // Any dictionary that has icodcli is treated as a client key; without it the
                // expediente keys are read and must all be present, or the indexer throws
                // KeyNotFoundException.
                entidad = "cli";
                int icodcli = (int)datos["icodcli"];
                DateTime dfechaact = (DateTime)datos["dfechaact"];
                int linea = (int)datos["linea"];
                actBD = ServicioHistorial.buscarActuacionCliente(contexto.instancia, contexto.numEmpresa, icodcli, dfechaact, linea, throwIfNotExists: false);
            }
            else
            {
                entidad = "exp";
                int inumexp = (int)datos["inumexp"];
                int iyear = (int)datos["iyear"];
                DateTime dfechaact = (DateTime)datos["dfechaact"];
                int linea = (int)datos["linea"];
                actBD= ServicioHistorial.buscarActuacionExpediente(contexto.instancia, contexto.numEmpresa, inumexp, iyear, dfechaact, linea, throwIfNotExists: false);
            }

            // The window id combines company, entity code ("cli" or "exp"), record id and the
            // history window type, so two requests for the same record produce the same id.
            id_ventana = GetWindowIdHistorial(contexto.numEmpresa, entidad, actBD.id, TipoVentana.Historial);

            Form[] ventanas = GestionVentanas.BuscarVentanas(typeof(frmEditarActuacion));
            frmEditarActuacion actuAPreCargar = null;
            foreach (Form ventanaActu in ventanas)
            {
                // Every open form of this type is compared; if several match, the last one found
                // is the one brought forward.
                if ((ventanaActu as Comun.Clientes.Auxiliar.MNMultipleForm).MN_WINDOW_ID == id_ventana)
                    actuAPreCargar = ventanaActu as frmEditarActuacion;
            }

            if (actuAPreCargar != null)
            {
                actuAPreCargar.BringToFront();
                return null;
            }
            else
            {
                // The constructor receives opciones.actuacionBD, not actBD, so a record found by
                // lookup here is looked up again inside the constructor.
                frmEditarActuacion result = new frmEditarActuacion(contexto, datos, opciones.actuacionBD, opciones.soloRecobros, opciones.desdeAgenda);
                result.MN_WINDOW_ID = id_ventana;
                return result;
            }
        }

        [Obsolete("Si es posible intentar no referenciar más los constructores de frmEditarActuacion. Usar preferentement los métodos de AuxActuaciones (CrearNuevaActuacion, CrearFormEditarActu o ModificarActuacion), o al menos los métodos estáticos de esta clase que devuelven un formulario, para reducir el número y complejidad de los constructores actuales")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validar los argumentos de los métodos públicos", MessageId = "0#")]
        public frmEditarActuacion(Modelo.Contexto.ContextoUsu contexto, object parametros, IActuacion actuacionBD = null, bool soloRecobros = false, bool desdeAgenda = false)
        {
            // Opens an existing record for editing. parametros is cast to Dictionary<string,
            // object>, so another type throws InvalidCastException; the dictionary needs
            // dfechaact, linea and either icodcli or both inumexp and iyear, unless actuacionBD
            // supplies them through the step below.
            this._desdeAgenda = desdeAgenda;
            if (soloRecobros) this.onlyRecobros = true;
            InicializarDatos(contexto, módulo.GestorConsultas);

            // crearNueva is not set in this constructor, so the test sees the value
            // InicializarDatos leaves; with the field's default of false the owner button is
            // shown.
            if (!this.crearNueva)
            {
                btnSeleccionarDueño.Visible = true;
            }

            
            // The completed keys go into a copy, so the caller's dictionary is left unchanged;
            // e.g. a segcli with icodcli 15 and an empty datos yields a new dictionary with
            // icodcli 15 and the record's own dfechaact and linea.
            Dictionary<string, object> datos = (Dictionary<string, object>)parametros;
            // A record passed in gives the keys that datos may then lack.
            if (actuacionBD is segcli && !datos.ContainsKey("icodcli"))
                datos = new Dictionary<string, object>(datos) { ["icodcli"] = ((segcli)actuacionBD).icodcli, ["dfechaact"] = actuacionBD.dfechaact, ["linea"] = actuacionBD.linea };
            else if (actuacionBD is segexp && !datos.ContainsKey("inumexp"))
                datos = new Dictionary<string, object>(datos) { ["inumexp"] = ((segexp)actuacionBD).inumexp, ["iyear"] = ((segexp)actuacionBD).iyear, ["dfechaact"] = actuacionBD.dfechaact, ["linea"] = actuacionBD.linea };

            if (datos.ContainsKey("icodcli"))
            {
                int icodcli = (int)datos["icodcli"];
                dfechaact = (DateTime)datos["dfechaact"];
                linea = (int)datos["linea"];

                if (datos.ContainsKey("icodpro")) icodoporpredef = (int)datos["icodpro"];

                // A passed record is used only when its kind matches the key set; otherwise the
                // record is read from the store by its keys.
                if (actuacionBD != null && actuacionBD is segcli) actuacion = actuacionBD;
                else actuacion = ServicioHistorial.buscarActuacionCliente(this.instancia, numEmpresa, icodcli, dfechaact, linea, throwIfNotExists: false);
                // The client code is added and the owner selected before the plan check, which
                // reads the record loaded just above.
                this.codigosCliente.Add(icodcli);
                seleccionarCliente(icodcli);

                // The month range is copied from the record, and the cast to segcli holds because
                // this branch only ever loads client records.
                if (this.actuacion.tipoactu == PLAN_INDIVIDUAL) // Para mostrar la pestaña plan
                {
                    mnuPestanas.Visible = false;
                    mnuConfiguracionPIA.Visible = true;
                    _mesIniPIA = ((segcli)actuacion).mesiniciaPIA;
                    _mesFinPIA = ((segcli)actuacion).mesfinPIA;
                }
            }
            else
            {
                inumexp = (int)datos["inumexp"];
                iyear = (int)datos["iyear"];
                dfechaact = (DateTime)datos["dfechaact"];
                linea = (int)datos["linea"];

                if (actuacionBD != null && actuacionBD is segexp) actuacion = actuacionBD;
                else actuacion = ServicioHistorial.buscarActuacionExpediente(instancia, numEmpresa, inumexp , iyear, dfechaact, linea, throwIfNotExists: false);
                this.codigosExp.Add(new int[] { inumexp, iyear });
                seleccionarExpediente(inumexp, iyear);
                this.esExpediente = true;
                tipoPlantilla = Modelo.Plantillas.tipoPlantilla.Expediente;
                // tipoClase comes from the loaded record, and a class type other than "Curso"
                // hides the owner panel, as in the expediente creation constructor.
                tipoClase = ((segexp)actuacion).tipoClase;
                if (!string.IsNullOrEmpty(tipoClase) && tipoClase != "Curso") pnlDueño.Visible = false;
            }

            // Here the kind is derived and the permission check run only after the record is
            // loaded, so the check sees the actual record.
            _entidad = actuacion is segexp ? 2 : 1;

            if (!PermisosHistorial.GestionarPermisos(this.instancia, this.numEmpresa, this.operador, actuacion, crearNueva, configuracion))
            {
                InvalidarForm();
            }
            else
            {
                // A record of type "Aviso" that points to a main record through an idactuprincipal
                // above 0 is locked: the notice panel is hidden and the type selector and panel1
                // are disabled.
                if (actuacion.tipo == "Aviso" && actuacion.idactuprincipal > 0)
                {
                    pnlAviso.Visible = false;
                    mnCbxTipoActuacion.Enabled = false;
                    panel1.Enabled = false;
                }


                pnlInformesAutomaticosActuacion.Inicializar(this.instancia, numEmpresa, configuracion, operador);
                recordatorios1.Inicializar(this.instancia, numEmpresa, configuracion, operador, this.tipoPlantilla, actuacion is segexp);
                InicializarPanelCostes();
                solicitudValoracionesActuacionCliente.Inicializar(instancia, numEmpresa, operador, configuracion);

                // Mail, Outlook mail and document drops are accepted only when editing an existing
                // record; the chained assignment gives all three the same value.
                this.AceptaCorreos = this.AceptaCorreosOutlook = this.AceptaDocumentos = !this.crearNueva;
                this.CargarAudiometria();

                if (this.mnDtActuacion != null && this.upDownDias != null && this.mnDtAlta != null)
                {
                    mnDtActuacion.CampoFecha.EditValueChanged += CampoFecha_DateTimeChanged;
                    mnDtAlta.CampoFecha.EditValueChanged += mnDtAlta_EditValueChanged;
                }
            }
        }

        [Obsolete("Si es posible intentar no referenciar más los constructores de frmEditarActuacion. Usar preferentement los métodos de AuxActuaciones (CrearNuevaActuacion, CrearFormEditarActu o ModificarActuacion), o al menos los métodos estáticos de esta clase que devuelven un formulario, para reducir el número y complejidad de los constructores actuales")]
        private frmEditarActuacion(Modelo.Contexto.ContextoUsu contexto, string tipo, int codusu, DateTime fechaActuacion, string descripcion, bool realizada, bool agenda, bool esExpediente, int inumexp, int iyear, int icodcli, string horaInicio, string horaFin, string tiempo, bool esGrabarYSeguir, string aula = null, bool crearactualmostrar = false, int? icodopor = null)
        {
            // Builds a prefilled new record from separate values. An empty segexp or segcli
            // becomes actuacion, and a second object that carries only the keys becomes
            // actuacionalmostrar, which the agenda branch completes and may store.
            this.crearNueva = true;
            InicializarDatos(contexto, módulo.GestorConsultas);
            this.editarDesdeCorreo = true;
            this._desdeAgenda = agenda;

            if (esExpediente)
            {
                actuacion = new segexp();
                var expediente = new Modelo.Entidades.segexp();
                expediente.iyear = iyear;
                expediente.inumexp = inumexp;
                // actuacionalmostrar holds only inumexp and iyear at this point; date, hours and
                // description are added later, and only when agenda is true.
                actuacionalmostrar = expediente;
                this.codigosExp.Add(new int[] { inumexp, iyear });
                seleccionarExpediente(inumexp, iyear);
            }
            else
            {
                actuacion = new segcli();
                var cliente = new Modelo.Entidades.segcli();
                cliente.icodcli = icodcli;
                actuacionalmostrar = cliente;
                this.codigosCliente.Add(icodcli);
                seleccionarCliente(icodcli);
                recordatorios1.tipoPlantilla = this.tipoPlantilla;
                // Only the client branch passes the template type to reminders and stores
                // icodopor.
                this.Icodopor = icodopor;
            }

            // The kind is known from esExpediente, so it is set before the permission check.
            _entidad = actuacion is segexp ? 2 : 1;

            if (!PermisosHistorial.GestionarPermisos(this.instancia, this.numEmpresa, this.operador, actuacion, crearNueva, configuracion))
            {
                InvalidarForm();
                esGrabarYSeguir = false;
            }
            else
            {
                Text = "Alta de actuación";
                this.tipoAct = tipo;
                this.esExpediente = esExpediente;
                this.fechaActuacion = fechaActuacion;
                this.horaFin = horaFin;
                this.horaInicio = horaInicio;
                this.tiempoAct = tiempo;
                // A negative codusu leaves codigoUsuario as InicializarDatos set it; zero or above
                // replaces it.
                if (codusu >= 0) this.codigoUsuario = codusu;
                this.realizada = realizada;
                this.descripcion = descripcion;
                this.aula = aula;
                this.crearactualmostrar = crearactualmostrar;
                pnlInformesAutomaticosActuacion.Inicializar(this.instancia, numEmpresa,configuracion, operador);
                recordatorios1.Inicializar(this.instancia, numEmpresa, configuracion, operador, null, actuacion is segexp);
                InicializarPanelCostes();
                solicitudValoracionesActuacionCliente.Inicializar(instancia, numEmpresa, operador, configuracion);

                this.grabarYSeguir = esGrabarYSeguir && !FormInvalidado;
                btnGrabarYSeguir.Visible = esGrabarYSeguir;

                if (this.mnDtActuacion != null && this.upDownDias != null && this.mnDtAlta != null)
                {
                    mnDtActuacion.CampoFecha.EditValueChanged += CampoFecha_DateTimeChanged;
                    mnDtAlta.CampoFecha.EditValueChanged += mnDtAlta_EditValueChanged;
                }

                // Description, user, hours and date are written into actuacionalmostrar before the
                // overlap check, so the check sees the complete slot.
                if (agenda)
                {

                    actuacionalmostrar.agenda = 1;
                    actuacionalmostrar.sactuacion = descripcion;
                    actuacionalmostrar.subusu = codusu;
                    // Hours, minutes and seconds are read as two characters at offsets 0, 3 and 6,
                    // e.g. "09:30:00" gives 09, 30 and 00; a string shorter than eight characters
                    // makes Substring throw ArgumentOutOfRangeException.
                    actuacionalmostrar.horainiact = Convert.ToDateTime("30/12/1899 " + horaInicio.Substring(0, 2) + ":" + horaInicio.Substring(3, 2) + ":" + horaInicio.Substring(6, 2));
                    actuacionalmostrar.horafinact = Convert.ToDateTime("30/12/1899 " + horaFin.Substring(0, 2) + ":" + horaFin.Substring(3, 2) + ":" + horaFin.Substring(6, 2));
                    actuacionalmostrar.dfechaact = fechaActuacion;
                    // Close is called from inside the constructor when
                    // ActuacionAuxiliar.actuacionesSolapadas returns false; when it returns true,
                    // the keyed record is written to the store only if crearactualmostrar was
                    // requested.
                    if (!ActuacionAuxiliar.actuacionesSolapadas(actuacionalmostrar))
                    {
                        Close();
                    }
                    else if (crearactualmostrar)
                    {
                        // The cast matches the object built above, a segexp for expedientes and a
                        // segcli otherwise; both calls use the application-wide user context
                        // instead of the contexto argument.
                        if (esExpediente) ServicioHistorial.crearActuacionExpediente(this.instancia, this.numEmpresa, (segexp)actuacionalmostrar, Comun.AppContext.AppContext.ContextoUsu);
                        else ServicioHistorial.crearActuacionCliente(this.instancia, this.numEmpresa, (segcli)actuacionalmostrar, Comun.AppContext.AppContext.ContextoUsu);
                    }
                }
            }
        }

        [Obsolete("Si es posible intentar no referenciar más los constructores de frmEditarActuacion. Usar preferentement los métodos de AuxActuaciones (CrearNuevaActuacion, CrearFormEditarActu o ModificarActuacion), o al menos los métodos estáticos de esta clase que devuelven un formulario, para reducir el número y complejidad de los constructores actuales")]
        public frmEditarActuacion(Modelo.Contexto.ContextoUsu contexto, string tipo, int codusu, DateTime fechaActuacion, string descripcion, bool realizada, bool agenda, bool esExpediente, int inumexp, int iyear, int icodcli, string horaInicio, string horaFin, string tiempo, bool esGrabarYSeguir, DateTime dtAlta, int? backcolor = null, int? icodopor = null)
            : this(contexto, tipo, codusu, fechaActuacion, descripcion, realizada, agenda, esExpediente, inumexp, iyear, icodcli, horaInicio, horaFin, tiempo, esGrabarYSeguir, null, false, icodopor)
        {
            // The chained constructor gets aula as null and crearactualmostrar as false, so this
            // overload never stores the record in the agenda branch; the alta date and the color
            // are applied only after that constructor finishes.
            mnDtAlta.CampoFecha.DateTime = dtAlta;
            this.colorActuacion = backcolor;
        }

        Dictionary<int, XtraTabPage> historialPestanas = new Dictionary<int, XtraTabPage>();

        int subusuActual = 0;
        int _entidad = 0;
        int? colorActuacion = null;

        public bool VerTR { get; set; } = true;
        /// <summary>
        /// The creation constructors may replace these lists with the caller's, while the editing
        /// and prefilled constructors add a single entry.
        /// </summary>
        List<int> codigosCliente = new List<int>();
        List<int[]> codigosExp = new List<int[]>();
        List<Tuple<int, int>> codigosOportClient = new List<Tuple<int, int>>();
        List<int> listaUsuarios = null;
        Dictionary<int, Tuple<Int64, DateTime, int>> clavesActuCreadas = new Dictionary<int, Tuple<Int64, DateTime, int>>();
        bool _mostrarAvisoActusCreadas = false;
        string errorAdjuntos = String.Empty;
        public Dictionary<IActuacion, List<int>> actuacionesCreadas = new Dictionary<IActuacion, List<int>>();
        public bool multiPredefinidas = false;
        int? icodopor = null;
        bool desdePlaju = false;

        Dictionary<int, string> _cacheUsuariosLeido = new Dictionary<int, string>();
        private bool editarDesdeCorreo = false;
        bool crearactualmostrar = false;

        bool aceptarclick = false;

        bool guardando = false;
        /// <summary>
        /// The Mutex is unnamed and created per form, so it only coordinates threads within this
        /// process.
        /// </summary>
        Mutex mutex = new Mutex();
        string _tipoActControlAsistencia = null;

        IActuacion actuOriginal = null;

        int codusuOperador = -1;
        int codusuFicha = -1;
        int codusuEnlazada = -1;

        DateTime? dfechaact_clave = null;

        bool cancelar = true;

        bool primerGuardado = true;

        int? ultimoidctoTraspasar = null;
        bool primerTraspaso = true;
        bool primerAutoTraspaso = true;

        int icodPrevioTraspaso = -1;
        int iyearPrevioTraspaso = -1;
        int icodTrasTraspaso = -1;
        int iyearTrasTraspaso = -1;
        bool traspasoCruzado = false;

        bool autoguardadocorriendo = false;
        /// <summary>
        /// Equals the date part of DateTime.MinValue.
        /// </summary>
        DateTime fechaVacia = new DateTime(1, 1, 1).Date;
        bool autoGuardadoEnCurso = false;

        bool adjuntosPendientes = false;

        actuaci _actuacionPredefinida = null;
        string _ActuacionPredefHorarioClases = null;

        List<InformeAutomatico> informes = new List<InformeAutomatico>();

        List<IActuacion> actuacionesEnlazadas = new List<IActuacion>();
        List<int> diasFechaActEnlazadas = new List<int>();
        List<int> diasFechaAviEnlazadas = new List<int>();
        bool descartarEnlazadas = false;
        bool descartarLinks = false;

        int? codigoPredefinidaSeleccionada = null;
        short? autoimportecuentasSeleccionada = 0;
        short? conactuenlaceSeleccionada = null;
        int? actuenlaceSeleccionada = null;
        int ejercicioContable = -1;
        decimal? importe = null;
        decimal? unidad = null;
        int? idFaseActuacion = null;

        string estadoPostIt = "";

        /// <summary>
        /// Changes to a recurring record apply to the selected record only unless this default is
        /// replaced.
        /// </summary>
        frmOpcionesPeriodica.eResultado modificarPeriodica = frmOpcionesPeriodica.eResultado.soloActuacionSeleccionada;
        List<int> codTrabajadores1 = new List<int>();
        List<int> codTrabajadores2 = new List<int>();
        short modifactu = 0;

        

        List<segclider> _listaServiciosAlta = new List<segclider>();
        List<segclider> _listaConceptos = new List<segclider>();
        List<segclider> _listaConceptosEliminar = new List<segclider>();

      


        public int icontnumorden = 0;

        private string _textoAlerta = null;

        decimal preciocoste = 0;
        short autoimporte = 0;
        short origenimporte = 0;
        short tipotarifa = 0;
        bool cargaInicialActualizarImportes = false;
        bool modificadoDirecto = false;
        bool bloquearPrecio = false;
        public bool MostrarAlerta { get; set; } = true;

        Modelo.Visibilidad.visibilidadHisto _visibilidadHisto = null;

    }
}
