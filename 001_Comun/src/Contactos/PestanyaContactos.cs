/*
 * Lists the contacts linked to one owner, which is a case file (number and year), an action on a
 * case file or on a client (also keyed by date/time and line), a client, or a record of a
 * reference file such as courts, lawyers or banks, and lets the user add, remove, edit and mark a
 * main contact. A CargarDatos overload stores the context, mode and keys, builds the grid, reads
 * the current main contact and loads the table. The add, remove and main-contact actions then
 * dispatch on the stored `_modo` to the matching ServicioContactos, ServicioHistorial,
 * ServicioExpedientes or ServicioClientes call. With `_esAlta` set, the grid shows the in-memory
 * `_listaContactosAlta` instead of querying, while additions and removals still go through the
 * same service calls. Cell formatting marks the row whose code equals `icodprincipal`, and after
 * each load an attached ActuNotificador is told "contactos".
 */
using Comun.Auxiliar;
using Comun.Expedientes;
using Comun.Properties;
using Comun.Seleccion;
using Controles.Grid;
using Controles.IxraLix;
using Modelo.Contexto;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Servicios.ServicioFicheros;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Contactos
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlPestañaContactos : MNElementList, IActuNotificable
    {
        /// <summary>
        /// Projects the codes into a new list on every read, so changing the returned list leaves
        /// `_listaContactosAlta` untouched.
        /// </summary>
        public List<int> ListaIdContactosAlta => _listaContactosAlta.Select(c => c.codcontacto).ToList();

        /// <summary>
        /// Raised after an addition with the contacto entity as sender, and after a removal with
        /// the boxed int code as sender, so handlers must check the sender's type.
        /// </summary>
        public EventHandler CambiosRealizados;
        public bool Initialized() { return fInitialized; }

        /// <summary>
        /// Date/time and line of an action; with the case file or client keys they identify one
        /// action. CargarDatos stores null for out-of-range values, and a null here makes every
        /// action-mode operation do nothing.
        /// </summary>
        private DateTime? dfechaact = null;
        private int? linea = null;

        private bool _esAlta;
        private ModoVisualizacionContactos _modo;
        /// <summary>
        /// Case file number, year and owner code; CargarDatos keeps each only when positive, so
        /// null means "not set" everywhere below.
        /// </summary>
        private int? inumexp = null;
        private int? iyear = null;
        private int? icod = null;
        private bool _rejillaInicializada = false;

        /// <summary>
        /// Code of the main contact, -1 when there is none; GridCellFormatting compares each row's
        /// codcontacto against it.
        /// </summary>
        public int icodprincipal { get; set; } = -1;
        private bool fInitialized = false;

        /// <summary>
        /// Contacts added in this session. In alta mode this list is the grid's data source;
        /// gestionarAnadirContacto and gestionarEliminarContacto keep it in step with the service
        /// calls.
        /// </summary>
        private List<contacto> _listaContactosAlta = new List<contacto>();

        /// <summary>
        /// Set through establecerNotificador; while null, notificarAvisoActualizacion sends
        /// nothing.
        /// </summary>
        private ActuNotificador notificador;

        /// <summary>
        /// DefaultValue only tells the designer which value to leave out of serialization; the
        /// field initializer gives the real default. The value is passed to CargarTabla at the end
        /// of CargarDatos.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool forzarRecarga
        {
            get { return _forzarRecarga; }
            set { _forzarRecarga = value; }
        }
        private bool _forzarRecarga = true;
        [System.ComponentModel.DefaultValue(true)]
        public bool HabilitarEdicion
        {
            get { return _habilitarEdicion; }
            set { _habilitarEdicion = value; }
        }
        private bool _habilitarEdicion = true;

        #region Constructores

        /// <summary>
        /// InitializeComponent must run first because it creates the menu items that
        /// ConfigurarMenuContextual subscribes to; with the calls swapped the subscriptions would
        /// throw NullReferenceException.
        /// </summary>
        public pnlPestañaContactos()
        {
            InitializeComponent();

            // Filters and the modify button are hidden; editing stays reachable through the
            // context menu's Modificar item.
            this.MostrarFiltros = EMostrarFiltros.Nunca;
            this.MostrarBotonModificar = false;
            this.ConfigurarMenuContextual();
            this._ignorarValidacionPKs = true;
        }

        /// <summary>
        /// Depends on `_modo`, so it runs only from CrearRejilla, which CargarDatos calls after
        /// assigning the mode.
        /// </summary>
        private void OpcionesVisualizacion()
        {
            // The main-contact button appears only in modes that also get the Principal grid
            // column.
            this.MostrarBotonPrincipal = EsEntidadConColumnaPrincipal();
            this.DeshabilitarEdicion();
        }

        /// <summary>
        /// Shares its name with the base method, and the call in OpcionesVisualizacion resolves
        /// here; editing is switched off only for the Expediente and ActuacionExpediente modes, and
        /// every other mode keeps the base's current state.
        /// </summary>
        private void DeshabilitarEdicion()
        {
            if (_modo == ModoVisualizacionContactos.Expediente || _modo == ModoVisualizacionContactos.ActuacionExpediente)
            {
                base.DeshabilitarEdicion();
            }
        }

        #endregion

        #region Datos
        /// <summary>
        /// Muestra los contactos de una actuación.
        /// </summary>
        /// <param name="contexto">Contexto de usuario.</param>
        /// <param name="esAlta">True si es estamos en modo alta (permite cargar los contactos de aquí).</param>
        /// <param name="inumexp">Número de expediente de la actuación.</param>
        /// <param name="iyear">Año del expediente de la actuación.</param>
        /// <param name="dfechaact">Fecha/Hora de la actuación.</param>
        /// <param name="linea">Código de línea de la actuación.</param>
        public void CargarDatos(ContextoUsu contexto, bool esAlta, int? inumexp, int? iyear, DateTime? dfechaact, int? linea)
        {
            // Each of these overloads fixes the mode and passes null for the keys that mode does
            // not use, before delegating to the full CargarDatos.
            this.CargarDatos(contexto, esAlta, ModoVisualizacionContactos.ActuacionExpediente, null, inumexp, iyear, dfechaact, linea);
        }

        /// <summary>
        /// Muestra los contactos de una actuación de cliente.
        /// </summary>
        /// <param name="contexto">Contexto de usuario.</param>
        /// <param name="esAlta">True si es estamos en modo alta (permite cargar los contactos de aquí).</param>
        /// <param name="icodcli">Código de cliente de la actuación de cliente.</param>
        /// <param name="dfechaact">Fecha/Hora de la actuación de cliente.</param>
        /// <param name="linea">Código de línea de la actuación de cliente.</param>
        public void CargarDatos(ContextoUsu contexto, bool esAlta, int? icodcli, DateTime? dfechaact, int? linea)
        {
            this.CargarDatos(contexto, esAlta, ModoVisualizacionContactos.ActuacionCliente, icodcli, null, null, dfechaact, linea);
        }

        /// <summary>
        /// Muestra los contactos de un expediente.
        /// </summary>
        /// <param name="contexto">Contexto de usuario.</param>
        /// <param name="esAlta">True si es estamos en modo alta (permite cargar los contactos de aquí).</param>
        /// <param name="inumexp">Número de expediente.</param>
        /// <param name="iyear">Año del expediente.</param>
        public void CargarDatos(ContextoUsu contexto, bool esAlta, int? inumexp, int? iyear)
        {
            this.CargarDatos(contexto, esAlta, ModoVisualizacionContactos.Expediente, null, inumexp, iyear, null, null);
        }

        /// <summary>
        /// Muestra los contactos de un cliente.
        /// </summary>
        /// <param name="contexto">Contexto de usuario.</param>
        /// <param name="esAlta">True si es estamos en modo alta (permite cargar los contactos de aquí).</param>
        /// <param name="icodcli">Código de cliente.</param>
        public void CargarDatos(ContextoUsu contexto, bool esAlta, int? icodcli)
        {
            this.CargarDatos(contexto, esAlta, ModoVisualizacionContactos.Cliente, icodcli, null, null, null, null);
        }

        /// <summary>
        /// Muestra los contactos de un fichero.
        /// </summary>
        /// <param name="contexto">Contexto de usuario.</param>
        /// <param name="esAlta">True si es estamos en modo alta (permite cargar los contactos de aquí).</param>
        /// <param name="tipoFichero">Tipo de fichero.</param>
        /// <param name="icod">Código de fichero.</param>
        public void CargarDatosFichero(ContextoUsu contexto, bool esAlta, ServicioFicheros.TipoFichero tipoFichero, int? icod)
        {
            // Maps the reference-file type to the display mode; any type not listed falls to
            // GenericoFicheros.
            ModoVisualizacionContactos modo;
            switch (tipoFichero)
            {
                case ServicioFicheros.TipoFichero.Organismo:
                    modo = ModoVisualizacionContactos.Organismo;
                    break;
                case ServicioFicheros.TipoFichero.Juzgados:
                    modo = ModoVisualizacionContactos.Juzgado;
                    break;
                case ServicioFicheros.TipoFichero.Contrarios:
                    modo = ModoVisualizacionContactos.Contrario;
                    break;
                case ServicioFicheros.TipoFichero.Abogados:
                    modo = ModoVisualizacionContactos.Abogado;
                    break;
                case ServicioFicheros.TipoFichero.Notarías:
                    modo = ModoVisualizacionContactos.Notaría;
                    break;
                case ServicioFicheros.TipoFichero.Colaboradores:
                    modo = ModoVisualizacionContactos.Colaborador;
                    break;
                case ServicioFicheros.TipoFichero.Procuradores:
                    modo = ModoVisualizacionContactos.Procurador;
                    break;
                case ServicioFicheros.TipoFichero.Peritos:
                    modo = ModoVisualizacionContactos.Perito;
                    break;
                case ServicioFicheros.TipoFichero.Bancos:
                    modo = ModoVisualizacionContactos.Banco;
                    break;
                default:
                    modo = ModoVisualizacionContactos.GenericoFicheros;
                    break;
            }

            // Only mapped file types reach CargarDatos; for GenericoFicheros the control's stored
            // mode, keys and table stay as they were.
            if (modo == ModoVisualizacionContactos.GenericoFicheros)
            {

            }
            else this.CargarDatos(contexto, esAlta, modo, icod, null, null, null, null);
        }

        /// <summary>
        /// Full entry point. It stores the context, mode and keys, then builds the grid, fixes the
        /// main contact and loads the table, in that order.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, bool esAlta, ModoVisualizacionContactos modo, int? icod, int? inumexp, int? iyear, DateTime? dfechaact, int? linea)
        {
            // Copies the user context into the base list's fields used by every service call. The
            // cast makes a context that is not a ContextoCom throw InvalidCastException here,
            // before any state below changes.
            this.bco = contexto;
            this._instancia = ((ContextoCom)contexto).instancia;
            this._numEmpresa = contexto.numEmpresa;
            this._operador = contexto.operador;
            this._configuracion = contexto.configuracion;

            this._esAlta = esAlta;

            this._modo = modo;

            // Non-positive keys become null, e.g. icod 0 or -5 is stored as null, so the null
            // checks in the dispatch methods skip the service call instead of sending a bad key.
            this.icod = icod != null && icod > 0 ? icod : null;
            this.inumexp = inumexp != null && inumexp > 0 ? inumexp : null;
            this.iyear = iyear != null && iyear > 0 ? iyear : null;
            // Dates outside the range SQL Server datetime accepts become null, e.g.
            // default(DateTime) is below SqlDateTime.MinValue and is dropped, which then disables
            // all action-mode operations.
            this.dfechaact = dfechaact != null && dfechaact >= SqlDateTime.MinValue.Value && dfechaact <= SqlDateTime.MaxValue.Value ? dfechaact : null;
            this.linea = linea != null && linea > 0 ? linea : null;

            // The grid needs the mode set above; the main contact is read before loading so the
            // first formatting pass already marks the right row.
            this.CrearRejilla();

            this.EstablecerCodigoPrincipal();

            this.CargarTabla(_forzarRecarga);
        }

        /// <summary>
        /// Builds the column list for the current mode and hands it to the base grid together with
        /// a layout key that depends on the mode.
        /// </summary>
        private void CrearRejilla()
        {
            // `_rejillaInicializada` is the only check that would skip the build; it is read here
            // and is not assigned in this class.
            if (_rejillaInicializada)
                return;

            // The enum value's name goes into the key, e.g. mode Cliente gives
            // "Comun\Cliente\gridContactos", so each mode keeps its own column layout.
            string xml = string.Format(@"Comun\{0}\gridContactos", _modo);

            List<IColumnaGrid> columnas = new List<IColumnaGrid>();

            // This hidden codcontacto column must stay first: getIdContactoSeleccionado reads
            // column 0 to find the selected contact.
            columnas.Add(new ColumnaGridTexto(cabecera: "", enlace: "codcontacto", ancho: 5, visible: false));
            // The image column shows Resources.importante only when the cell value is "Si", which
            // GridCellFormatting writes for the main contact's row; other values show no image.
            if (EsEntidadConColumnaPrincipal()) columnas.Add(new ColumnaGridImagen("Principal", "principal", 60, new Dictionary<object, Image>() { { "Si", Resources.importante } }));
            columnas.Add(new ColumnaGridTexto(cabecera: "Nombre", enlace: "nombre", ancho: 140));
            columnas.Add(new ColumnaGridTexto(cabecera: "Teléfono 1", enlace: "telefono1", ancho: 75));
            columnas.Add(new ColumnaGridTexto(cabecera: "Móvil", enlace: "movil", ancho: 75));
            columnas.Add(new ColumnaGridTexto(cabecera: "Correo Electrónico", enlace: "email1", ancho: 125));
            columnas.Add(new ColumnaGridTexto("Cargo", "cargo", 75));
            // The trailing false, like the named visible: false on the first column, leaves these
            // extra columns hidden at start.
            columnas.Add(new ColumnaGridTexto("Empresa", "empresa", 75, false));
            columnas.Add(new ColumnaGridTexto("Teléfono 2", "telefono2", 75, false));
            columnas.Add(new ColumnaGridTexto("Teléfono 3", "telefono3", 75, false));
            columnas.Add(new ColumnaGridTexto("Fax", "fax", 75, false));
            columnas.Add(new ColumnaGridTexto("NIF/CIF", "nif", 75, false));
            columnas.Add(new ColumnaGridTexto("Tipo", "tipo", 75, false));
            columnas.Add(new ColumnaGridTexto("Población", "poblacion", 75, false));
            columnas.Add(new ColumnaGridTexto("Código Postal", "codpostal", 75, false));
            columnas.Add(new ColumnaGridTexto("Provincia", "provincia", 75, false));
            columnas.Add(new ColumnaGridTexto("País", "snombrepais", 75, false));

            // Applies the main-contact button and the editing restriction before the base builds
            // the grid from the columns.
            this.OpcionesVisualizacion();

            this.CrearRejilla(columnas, xml, "nombre");
        }

        /// <summary>
        /// Data hook for the base list. Outside alta mode it queries through ObtenerContactos,
        /// which may return null; in alta mode it turns the session list into a table.
        /// </summary>
        protected override System.Data.DataTable CargarDatos()
        {
            return !this._esAlta ? ObtenerContactos() : _listaContactosAlta.ToDataTable();
        }

        /// <summary>
        /// Runs after a load, so every reload, including those triggered by other panels, sends a
        /// "contactos" notice.
        /// </summary>
        protected override void ExecDespuesDeCarga()
        {
            notificarAvisoActualizacion();
        }

        /// <summary>
        /// Queries the contacts of the current owner. It returns null when the mode is
        /// GenericoFicheros or any key that mode needs is null; action modes need all four of their
        /// keys.
        /// </summary>
        private System.Data.DataTable ObtenerContactos()
        {
            switch (_modo)
            {
                case ModoVisualizacionContactos.ActuacionExpediente:
                    if (inumexp != null && iyear != null && linea != null && dfechaact != null)
                        return ServicioContactos.obtenerContactosDeActuacionExpediente(this._instancia, this._numEmpresa, inumexp.Value, iyear.Value, dfechaact.Value, linea.Value);
                    break;
                case ModoVisualizacionContactos.Expediente:
                    if (inumexp != null && iyear != null)
                        return ServicioContactos.obtenerContactosDeExpediente(this._instancia, this._numEmpresa, inumexp.Value, iyear.Value, null);
                    break;
                case ModoVisualizacionContactos.ActuacionCliente:
                    if (icod != null && linea != null && dfechaact != null)
                        return ServicioContactos.obtenerContactosDeActuacionCliente(this._instancia, this._numEmpresa, icod.Value, dfechaact.Value, linea.Value);
                    break;
                case ModoVisualizacionContactos.Cliente:
                    if (icod != null)
                        return ServicioContactos.obtenerContactosCliente(this._instancia, this._numEmpresa, icod.Value, null);
                    break;
                case ModoVisualizacionContactos.Juzgado:
                    if (icod != null && icod != -1)
                        return ServicioContactos.obtenerContactosJuzgado(this._instancia, this._numEmpresa, icod.Value);
                    break;
                case ModoVisualizacionContactos.Contrario:
                    if (icod != null && icod != -1)
                        return ServicioContactos.ObtenerContactosDeContrario(this._instancia, this._numEmpresa, icod.Value);
                    break;
                case ModoVisualizacionContactos.Abogado:
                    if (icod != null && icod != -1)
                        return ServicioContactos.ObtenerContactosDeAbogado(this._instancia, this._numEmpresa, icod.Value);
                    break;
                case ModoVisualizacionContactos.Notaría:
                    if (icod != null && icod != -1)
                        return ServicioContactos.ObtenerContactosDePersoX(this._instancia, this._numEmpresa, 2, icod.Value);
                    break;
                case ModoVisualizacionContactos.Colaborador:
                    if (icod != null && icod != -1)
                        return ServicioContactos.ObtenerContactosDeColaborador(this._instancia, this._numEmpresa, icod.Value);
                    break;
                case ModoVisualizacionContactos.Organismo:
                    if (icod != null && icod != -1)
                        return ServicioContactos.ObtenerContactosDeOrganismo(this._instancia, this._numEmpresa, icod.Value);
                    break;
                case ModoVisualizacionContactos.Procurador:
                    if (icod != null && icod != -1)
                        return ServicioContactos.ObtenerContactosDeProcurador(this._instancia, this._numEmpresa, icod.Value);
                    break;
                case ModoVisualizacionContactos.Perito:
                    if (icod != null && icod != -1)
                        return ServicioContactos.ObtenerContactosDePerito(this._instancia, this._numEmpresa, icod.Value);
                    break;
                case ModoVisualizacionContactos.Banco:
                    if (icod != null && icod != -1)
                        return ServicioContactos.ObtenerContactosDeBanco(this._instancia, this._numEmpresa, icod.Value);
                    break;
            }
            return null;
        }

        /// <summary>
        /// Unlinks one contact from the current owner and does nothing when a required key is null.
        /// Watch the argument order: the Cliente, Juzgado and Organismo calls pass the contact
        /// before the owner code, and the others pass the owner first.
        /// </summary>
        private void EliminarContacto(int idcontacto)
        {
            switch (_modo)
            {
                case ModoVisualizacionContactos.ActuacionExpediente:
                    if (inumexp != null && iyear != null && linea != null && dfechaact != null)
                        EstablecerCodigoPrincipal(ServicioContactos.eliminarContactoDeActuacionExpediente(this._instancia, this._numEmpresa, inumexp.Value, iyear.Value, dfechaact.Value, linea.Value, idcontacto));
                    break;
                case ModoVisualizacionContactos.Expediente:
                    if (inumexp != null && iyear != null)
                        EstablecerCodigoPrincipal(ServicioContactos.eliminarContactoDeExpediente(this._instancia, this._numEmpresa, inumexp.Value, iyear.Value, idcontacto));
                    break;
                case ModoVisualizacionContactos.ActuacionCliente:
                    if (icod != null && linea != null && dfechaact != null)
                        EstablecerCodigoPrincipal(ServicioContactos.eliminarContactoDeActuacionCliente(this._instancia, this._numEmpresa, icod.Value, dfechaact.Value, linea.Value, idcontacto));
                    break;
                case ModoVisualizacionContactos.Cliente:
                    if (icod != null)
                        EstablecerCodigoPrincipal(ServicioContactos.eliminarContactoCliente(this._instancia, this._numEmpresa, idcontacto, icod.Value));
                    break;
                case ModoVisualizacionContactos.Juzgado:
                    // Reference-file modes leave `icodprincipal` unchanged, since they have no
                    // main contact.
                    if (icod != null)
                        ServicioContactos.eliminarContactoJuzgado(this._instancia, this._numEmpresa, idcontacto, icod.Value);
                    break;
                case ModoVisualizacionContactos.Contrario:
                    if (icod != null)
                        ServicioContactos.EliminarContactoDeContrario(this._instancia, this._numEmpresa, icod.Value, idcontacto);
                    break;
                case ModoVisualizacionContactos.Abogado:
                    if (icod != null)
                        ServicioContactos.EliminarContactoDeAbogado(this._instancia, this._numEmpresa, icod.Value, idcontacto);
                    break;
                case ModoVisualizacionContactos.Notaría:
                    if (icod != null)
                        ServicioContactos.EliminarContactoDePersoX(this._instancia, this._numEmpresa, 2, icod.Value, idcontacto);
                    break;
                case ModoVisualizacionContactos.Colaborador:
                    if (icod != null)
                        ServicioContactos.EliminarContactoDeColaborador(this._instancia, this._numEmpresa, icod.Value, idcontacto);
                    break;
                case ModoVisualizacionContactos.Organismo:
                    if (icod != null)
                        ServicioContactos.EliminarContactoDeOrganismo(this._instancia, this._numEmpresa, idcontacto, icod.Value);
                    break;
                case ModoVisualizacionContactos.Procurador:
                    if (icod != null)
                        ServicioContactos.EliminarContactoDeProcurador(this._instancia, this._numEmpresa, icod.Value, idcontacto);
                    break;
                case ModoVisualizacionContactos.Perito:
                    if (icod != null)
                        ServicioContactos.EliminarContactoDePerito(this._instancia, this._numEmpresa, icod.Value, idcontacto);
                    break;
                case ModoVisualizacionContactos.Banco:
                    if (icod != null)
                        ServicioContactos.EliminarContactoDeBanco(this._instancia, this._numEmpresa, icod.Value, idcontacto);
                    break;
            }
        }

        /// <summary>
        /// Links a contact to the current owner through the call for each mode; when a key is null,
        /// or the mode is GenericoFicheros, nothing is saved and nothing is reported.
        /// </summary>
        private void CrearContacto(int codcontacto)
        {
            switch (_modo)
            {
                case ModoVisualizacionContactos.ActuacionExpediente:
                    if (inumexp != null && iyear != null && linea != null && dfechaact != null)
                        ServicioContactos.anhadirContactoAActuacionExpediente(this._instancia, this._numEmpresa, inumexp.Value, iyear.Value, dfechaact.Value, linea.Value, codcontacto);
                    break;
                case ModoVisualizacionContactos.Expediente:
                    if (inumexp != null && iyear != null)
                        ServicioContactos.anhadirContactoAExpediente(this._instancia, this._numEmpresa, inumexp.Value, iyear.Value, codcontacto);
                    break;
                case ModoVisualizacionContactos.ActuacionCliente:
                    if (icod != null && linea != null && dfechaact != null)
                        ServicioContactos.anhadirContactoAActuacionCliente(this._instancia, this._numEmpresa, icod.Value, dfechaact.Value, linea.Value, codcontacto);
                    break;
                case ModoVisualizacionContactos.Cliente:
                    if (icod != null)
                        ServicioContactos.anhadirContactoACliente(this._instancia, this._numEmpresa, icod.Value, codcontacto);
                    break;
                case ModoVisualizacionContactos.Juzgado:
                    if (icod != null)
                        ServicioContactos.anhadirContactoAJuzgado(this._instancia, this._numEmpresa, icod.Value, codcontacto);
                    break;
                case ModoVisualizacionContactos.Abogado:
                    if (icod != null)
                        ServicioContactos.AñadirContactoAAbogado(this._instancia, this._numEmpresa, icod.Value, codcontacto);
                    break;
                case ModoVisualizacionContactos.Contrario:
                    if (icod != null)
                        ServicioContactos.AñadirContactoAContrario(this._instancia, this._numEmpresa, icod.Value, codcontacto);
                    break;
                case ModoVisualizacionContactos.Notaría:
                    if (icod != null)
                        ServicioContactos.AñadirContactoAPersoX(this._instancia, this._numEmpresa, 2, icod.Value, codcontacto);
                    break;
                case ModoVisualizacionContactos.Colaborador:
                    if (icod != null)
                        ServicioContactos.AñadirContactoAColaborador(this._instancia, this._numEmpresa, icod.Value, codcontacto);
                    break;
                case ModoVisualizacionContactos.Organismo:
                    if (icod != null)
                        ServicioContactos.AñadirContactoAOrganismo(this._instancia, this._numEmpresa, icod.Value, codcontacto);
                    break;
                case ModoVisualizacionContactos.Procurador:
                    if (icod != null)
                        ServicioContactos.AñadirContactoAProcurador(this._instancia, this._numEmpresa, icod.Value, codcontacto);
                    break;
                case ModoVisualizacionContactos.Perito:
                    if (icod != null)
                        ServicioContactos.AñadirContactoAPerito(this._instancia, this._numEmpresa, icod.Value, codcontacto);
                    break;
                case ModoVisualizacionContactos.Banco:
                    if (icod != null)
                        ServicioContactos.AñadirContactoABanco(this._instancia, this._numEmpresa, icod.Value, codcontacto);
                    break;
            }
        }

        /// <summary>
        /// Adds a contact to the owner, guarding against duplicates first. Example: with contact 15
        /// already in the session list (in any mode but GenericoFicheros) or already in the loaded
        /// table, it returns without a service call or event.
        /// </summary>
        private void gestionarAnadirContacto(int codcontacto)
        {
            if ((_modo != ModoVisualizacionContactos.GenericoFicheros && _listaContactosAlta.Any(c => c.codcontacto == codcontacto)) ||
                (tabla != null && tabla.Select(string.Format("codcontacto = {0}", codcontacto)).Any()) || (_modo == ModoVisualizacionContactos.GenericoFicheros && tabla != null && tabla.Select(string.Format("codcontacto = {0}", codcontacto)).Any())) return;

            // Nothing happens when the contact does not exist; otherwise it is recorded in the
            // session list, saved to the owner and announced.
            contacto contacto = ServicioContactos.buscarContacto(_instancia, _numEmpresa, codcontacto);

            if (contacto != null)
            {
                if (!_listaContactosAlta.Any(c => c.codcontacto == codcontacto)) _listaContactosAlta.Add(contacto);
                CrearContacto(codcontacto);
                CambiosRealizados?.Invoke(contacto, EventArgs.Empty);

                // Only when no main contact exists yet is the new one promoted;
                // AsignarContactoPrincipal persists it and returns false for modes without a main
                // contact, so `icodprincipal` stays -1 there.
                if (icodprincipal == -1 && AsignarContactoPrincipal(codcontacto))
                    this.EstablecerCodigoPrincipal(codcontacto);
            }
        }

        /// <summary>
        /// Removes every session entry with the code, then unlinks it on the server and raises
        /// CambiosRealizados with the int code as sender.
        /// </summary>
        private void gestionarEliminarContacto(int codcontacto)
        {
            // ToList takes a snapshot first, because removing from `_listaContactosAlta` while
            // enumerating it directly would throw InvalidOperationException.
            List<contacto> contactos = _listaContactosAlta.Where(c => c.codcontacto == codcontacto).ToList();
            foreach (contacto c in contactos)
            {
                _listaContactosAlta.Remove(c);
            }

            EliminarContacto(codcontacto);
            CambiosRealizados?.Invoke(codcontacto, EventArgs.Empty);
        }

        /// <summary>
        /// Reads the hidden first column of the selected row and returns -1 when there is no value.
        /// </summary>
        private int getIdContactoSeleccionado()
        {
            string colkey = GetNombreColumna(0);
            int idcontacto = getElementoGrid<int>(colkey, -1);
            return idcontacto;
        }
        #endregion

        #region Eventos

        /// <summary>
        /// Opens the edit form on the selected contact and reloads only when the dialog returns OK;
        /// with no row selected the lookup receives -1.
        /// </summary>
        protected override void ModificarElemento()
        {
            int idcontacto = getIdContactoSeleccionado();
            contacto contacto = ServicioContactos.buscarContacto(this._instancia, this._numEmpresa, idcontacto);
            frmEditarContacto frm = new frmEditarContacto(bco, contacto);
            if (frm.ShowDialog(this) == DialogResult.OK) { CargarTabla(true); }
        }

        /// <summary>
        /// Alta de un contacto.
        /// </summary>
        protected override void Altas()
        {
            // Picks the selection form for the mode. Action modes require their case file or
            // client key and throw ArgumentNullException without it; for GenericoFicheros no form
            // is created and nothing happens.
            frmSeleccionContactos frm = null;
            switch (this._modo)
            {
                case ModoVisualizacionContactos.ActuacionExpediente:
                    if (!inumexp.HasValue || !iyear.HasValue) throw new ArgumentNullException("El id del expediente debe de existir");
                    frm = new frmSeleccionContactos(bco, inumexp.Value, iyear.Value);
                    break;
                case ModoVisualizacionContactos.ActuacionCliente:
                    if (!icod.HasValue) throw new ArgumentNullException("El id del cliente debe de existir");
                    frm = new frmSeleccionContactos(bco, icod.Value);
                    break;
                case ModoVisualizacionContactos.Cliente:
                case ModoVisualizacionContactos.Expediente:
                case ModoVisualizacionContactos.Juzgado:
                case ModoVisualizacionContactos.Organismo:
                case ModoVisualizacionContactos.Contrario:
                case ModoVisualizacionContactos.Abogado:
                case ModoVisualizacionContactos.Notaría:
                case ModoVisualizacionContactos.Colaborador:
                case ModoVisualizacionContactos.Procurador:
                case ModoVisualizacionContactos.Perito:
                case ModoVisualizacionContactos.Banco:
                    // Reference-file and owner modes pass the mode and the owner code, which may
                    // be null.
                    frm = new frmSeleccionContactos(bco, _modo, icod);
                    break;
            }
            if (frm != null && frm.ShowDialog(this) == DialogResult.OK)
            {
                int codcontacto = frm.CodigoContacto;
                // A non-positive code means nothing was chosen, so the table is not reloaded.
                if (codcontacto <= 0) return;

                gestionarAnadirContacto(codcontacto);

                CargarTabla(true);
            }
        }

        /// <summary>
        /// Baja de un contacto.
        /// </summary>
        protected override void EliminarElemento()
        {
            // Warns when no row is selected and stops on a non-positive id, so the service is
            // never called with a missing contact.
            if (GetFilaSeleccionada() == null)
            {
                MessageBox.Show("Debe seleccionar un elemento para poder eliminarlo", "Atención");
                return;
            }
            int idcontacto = getIdContactoSeleccionado();
            if (idcontacto <= 0) return;

            gestionarEliminarContacto(idcontacto);
            CargarTabla(true);
        }

        

        /// <summary>
        /// Modes that have a main contact: these get the Principal column and the main-contact
        /// button.
        /// </summary>
        private bool EsEntidadConColumnaPrincipal()
        {
            return this._modo == ModoVisualizacionContactos.GenericoFicheros ||
                this._modo == ModoVisualizacionContactos.Expediente || this._modo == ModoVisualizacionContactos.ActuacionCliente ||
                this._modo == ModoVisualizacionContactos.ActuacionExpediente;
        }

        /// <summary>
        /// Saves `icod` as main contact of the owner and returns true only when a service call was
        /// made. The parameter shadows the field, so this.icod is the owner and the bare icod is
        /// the contact; reference-file modes and GenericoFicheros always return false.
        /// </summary>
        private bool AsignarContactoPrincipal(int icod)
        {
            switch (this._modo)
            {
                case ModoVisualizacionContactos.ActuacionExpediente:
                    if (this.inumexp != null && this.iyear != null && this.linea != null && this.dfechaact != null)
                    {
                        ServicioHistorial.AsignarContactoPrincipalActuacionExpediente(this._instancia, this._numEmpresa, this.inumexp.Value, this.iyear.Value, this.dfechaact.Value, linea.Value, icod);
                        return true;
                    }
                    return false;
                case ModoVisualizacionContactos.Expediente:
                    if (this.inumexp != null && this.iyear != null)
                    {
                        ServicioExpedientes.AsignarContactoPrincipal(this._instancia, this._numEmpresa, this.inumexp.Value, this.iyear.Value, icod);
                        return true;
                    }
                    return false;
                case ModoVisualizacionContactos.ActuacionCliente:
                    if (this.icod != null && this.linea != null && this.dfechaact != null)
                    {
                        ServicioHistorial.AsignarContactoPrincipalActuacionCliente(this._instancia, this._numEmpresa, this.icod.Value, this.dfechaact.Value, this.linea.Value, icod);
                        return true;
                    }
                    return false;
                case ModoVisualizacionContactos.Cliente:
                    if (this.icod != null)
                    {
                        ServicioClientes.AsignarContactoPrincipal(this._instancia, this._numEmpresa, this.icod.Value, icod);
                        return true;
                    }
                    return false;
            }
            return false;
        }

        /// <summary>
        /// -1 tells HacerPrincipal to take the contact from the selected row.
        /// </summary>
        protected override void Principal()
        {
            HacerPrincipal(-1);
        }

        /// <summary>
        /// Hacer contacto principal.
        /// </summary>
        private void HacerPrincipal(int icod = -1)
        {
            // Example: selected row 42 and current main 7 means 42 is saved, `icodprincipal`
            // becomes 42, the table reloads and row 42 is selected again. If 42 is already main,
            // or the mode has no main contact, it stops with no reload.
            if (GetFilaSeleccionada() == null && icod == -1)
                return;

            if(icod == -1)
                icod = getIdContactoSeleccionado();
            if (icodprincipal == icod)
                return;

            if (!AsignarContactoPrincipal(icod))
                return;

            EstablecerCodigoPrincipal(icod);
            CargarTabla(true);
            SetFilaSeleccionada("codcontacto", this.icodprincipal);
        }

        /// <summary>
        /// With a real code it just stores it. With -1 it reads the main contact from the owner
        /// record (action, case file or client), keeps the current value when the keys are missing
        /// or the mode has none, and maps a null code to -1.
        /// </summary>
        private void EstablecerCodigoPrincipal(int codigo = -1)
        {
            if (codigo != -1)
            {
                this.icodprincipal = codigo;
            }
            else
            {
                // Starts from the current value, so the modes without a case below leave it as is.
                int? principal = this.icodprincipal;
                switch (_modo)
                {
                    case ModoVisualizacionContactos.ActuacionExpediente:
                        if (this.dfechaact != null && this.linea != null && this.inumexp != null && this.iyear != null)
                        {
                            segexp aexp = ServicioHistorial.buscarActuacionExpediente(this._instancia, this._numEmpresa, this.inumexp.Value, this.iyear.Value, this.dfechaact.Value, this.linea.Value);
                            principal = aexp.icodContacto;
                        }
                        break;
                    case ModoVisualizacionContactos.Expediente:
                        if (this.inumexp != null && this.iyear != null)
                        {
                            expedien exp = ServicioExpedientes.buscarExpediente(this._instancia, this._numEmpresa, this.inumexp.Value, this.iyear.Value);
                            principal = exp.codcontacto;
                        }
                        break;
                    case ModoVisualizacionContactos.ActuacionCliente:
                        if (this.dfechaact != null && this.linea != null && this.icod != null)
                        {
                            segcli segcli = ServicioHistorial.buscarActuacionCliente(this._instancia, this._numEmpresa, this.icod.Value, this.dfechaact.Value, this.linea.Value);
                            principal = segcli.icodContacto;
                        }
                        break;
                    case ModoVisualizacionContactos.Cliente:
                        if (this.icod != null)
                        {
                            clientes cli = ServicioClientes.buscarCliente(this._instancia, this._numEmpresa, this.icod.Value);
                            principal = cli.codcontacto;
                        }
                        break;
                }
                this.icodprincipal = principal ?? -1;
            }
        }

        /// <summary>
        /// Configura el menú contextual del control.
        /// </summary>
        private void ConfigurarMenuContextual()
        {
            // Subscribed once from the constructor; GridMouseClick enables the items and shows the
            // menu.
            this.mnuAlta.Click += (s, e) => { Altas(); };
            this.mnuBaja.Click += (s, e) => { Bajas(); };
            this.mnuModificar.Click += (s, e) => { Modificar(); };
            this.mnuPrincipal.Click += (s, e) => { Principal(); };
        }

        /// <summary>
        /// Writes "Si" into the main-contact row's Principal cell and null into the rest, which the
        /// image column turns into the icon. The unboxing cast requires each row's codcontacto cell
        /// to hold an int.
        /// </summary>
        protected override void GridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GarraNix gridContactos = (GarraNix)sender;
            if (gridContactos.Columns.Contains("principal") && e.ColumnIndex == gridContactos.Columns["principal"].Index)
            {
                if ((int)gridContactos.Rows[e.RowIndex].Cells["codcontacto"].Value == this.icodprincipal)
                {
                    gridContactos.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "Si";
                }
                else gridContactos.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = null;
            }
        }

        /// <summary>
        /// On right-click, Baja, Modificar and Principal follow whether a row is selected, while
        /// Alta stays enabled; the menu then opens at the cursor.
        /// </summary>
        protected override void GridMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                bool sel = GetFilaSeleccionada() != null;
                this.mnuBaja.Enabled = sel;
                this.mnuModificar.Enabled = sel;
                this.mnuPrincipal.Enabled = sel;
                this.menuContextual.Show(Cursor.Position);
            }
        }
        #endregion

        #region IActunotificable
        /// <summary>
        /// Attaches the shared notifier used by notificarAvisoActualizacion.
        /// </summary>
        public void establecerNotificador(ActuNotificador notificador)
        {
            this.notificador = notificador;
        }

        /// <summary>
        /// Reloads only for "contactos" notices and only when a positive case file number and year
        /// are set, so Cliente and reference-file modes ignore them.
        /// </summary>
        public void recibirAvisoActualizacion(string tipoActualizacion)
        {
            if(tipoActualizacion == "contactos")
            {
                if (this.inumexp != null && this.inumexp > 0 && this.iyear != null && this.iyear > 0)
                {
                    CargarTabla(true);
                }
            }

        }

        /// <summary>
        /// Sends "contactos" with this panel as sender; ExecDespuesDeCarga calls it after each
        /// load.
        /// </summary>
        public void notificarAvisoActualizacion()
        {
            if (notificador != null)
                notificador.notificarAvisoActualizacion(this, "contactos");
        }
        #endregion
    }
}
