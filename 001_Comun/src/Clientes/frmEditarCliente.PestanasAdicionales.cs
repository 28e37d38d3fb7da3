/*
 * Builds the form's secondary tab panels lazily. Each private read-only property creates its panel
 * the first time it is read, adds it to a tab page or tab control the form already owns, applies
 * fixed layout and behaviour settings, and stores it in a backing field. Later reads return that
 * stored instance, so a panel is added to its host's Controls only once and keeps its state for
 * the life of the form. A tab whose property is never read never gets a panel. Several hosts share
 * a panel type (pnlPestañaClientes, pnlPestañaOtrosDatos, PnlPestañaClipersX, pnlListaActuaciones)
 * and differ only in host, Name and a few flags set here.
 */
using System.Windows.Forms;
using Comun.Expedientes;
using Comun.Auxiliar;
using DevExpress.XtraNavBar;
using Comun.Clientes.Pestañas;
using System.Drawing.Printing;
using Comun.Expedientes.Pestañas;
using DevExpress.XtraBars;
using PdfiumViewer;
using ModeloCloudClienteServidor;

namespace Comun.Clientes
{
    public partial class frmEditarCliente : Comun.Clientes.Auxiliar.MNMultipleForm, Expedientes.IActuNotificable, Comun.Auxiliar.IRefrescable
    {

        #region "Pestaña Alumno 2"
        /// <summary>
        /// Panel for the pgOtrosDatos2 page. Its settings match pnlPestañaOtrosDatos3 apart from
        /// host and Name, so a change to one of them usually needs the same change in the other.
        /// </summary>
        private Expedientes.Pestañas.pnlPestañaOtrosDatos pnlPestañaOtrosDatos2
        {
            get
            {
                // The null check is the only guard against a second panel. If the backing field
                // were reset to null, the next read would add another panel to the same page, and
                // this code would not remove the earlier one.
                if (_pnlPestañaOtrosDatos2 == null)
                {
                    _pnlPestañaOtrosDatos2 = new Comun.Expedientes.Pestañas.pnlPestañaOtrosDatos();
                    // The panel joins the page's Controls before any property is set, so from here
                    // on it is a child of pgOtrosDatos2 and the Dock setting below applies against
                    // that page.
                    pgOtrosDatos2.Controls.Add(_pnlPestañaOtrosDatos2);
                    // All record references start as null here: articulo, asegurado, cliente,
                    // configuracion, contacto, contrario, expediente, factRecibida and
                    // tipoexpediente. The panel is therefore created with no record bound to it.
                    _pnlPestañaOtrosDatos2.articulo = null;
                    _pnlPestañaOtrosDatos2.asegurado = null;
                    _pnlPestañaOtrosDatos2.AutoScroll = true;
                    _pnlPestañaOtrosDatos2.cliente = null;
                    _pnlPestañaOtrosDatos2.configuracion = null;
                    _pnlPestañaOtrosDatos2.contacto = null;
                    _pnlPestañaOtrosDatos2.contrario = null;
                    // With DockStyle.Fill the panel is sized to the page's client area. The
                    // Location and Size set below only give its starting bounds; for example, the
                    // 967 by 257 size is replaced whenever the page is laid out at a different
                    // size.
                    _pnlPestañaOtrosDatos2.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaOtrosDatos2.expediente = null;
                    _pnlPestañaOtrosDatos2.factRecibida = null;
                    _pnlPestañaOtrosDatos2.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaOtrosDatos2.Name = "pnlPestañaOtrosDatos2";
                    _pnlPestañaOtrosDatos2.noMostrarNada = false;
                    _pnlPestañaOtrosDatos2.Padding = new System.Windows.Forms.Padding(3);
                    _pnlPestañaOtrosDatos2.Size = new System.Drawing.Size(967, 257);
                    // TabIndex 160 is also used by pnlPestañaOtrosDatos3. That causes no clash,
                    // because tab order is resolved among the children of one parent and each
                    // panel sits on its own page.
                    _pnlPestañaOtrosDatos2.TabIndex = 160;
                    _pnlPestañaOtrosDatos2.tipoexpediente = null;
                }
                // Both paths end here, so the first read returns the new panel already placed and
                // configured, and every later read returns that same object.
                return _pnlPestañaOtrosDatos2;
            }
        }
        #endregion

        #region "Pestaña Alumno 3"
        /// <summary>
        /// Built the same way as pnlPestañaOtrosDatos2 but hosted on pgOtrosDatos3 with its own
        /// backing field, so the two pages hold independent panels whose bound records and state
        /// never mix.
        /// </summary>
        private Expedientes.Pestañas.pnlPestañaOtrosDatos pnlPestañaOtrosDatos3
        {
            get
            {
                if (_pnlPestañaOtrosDatos3 == null)
                {
                    _pnlPestañaOtrosDatos3 = new Comun.Expedientes.Pestañas.pnlPestañaOtrosDatos();
                    pgOtrosDatos3.Controls.Add(_pnlPestañaOtrosDatos3);
                    _pnlPestañaOtrosDatos3.articulo = null;
                    _pnlPestañaOtrosDatos3.asegurado = null;
                    _pnlPestañaOtrosDatos3.AutoScroll = true;
                    _pnlPestañaOtrosDatos3.cliente = null;
                    _pnlPestañaOtrosDatos3.configuracion = null;
                    _pnlPestañaOtrosDatos3.contacto = null;
                    _pnlPestañaOtrosDatos3.contrario = null;
                    _pnlPestañaOtrosDatos3.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaOtrosDatos3.expediente = null;
                    _pnlPestañaOtrosDatos3.factRecibida = null;
                    _pnlPestañaOtrosDatos3.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaOtrosDatos3.Name = "pnlPestañaOtrosDatos3";
                    _pnlPestañaOtrosDatos3.noMostrarNada = false;
                    _pnlPestañaOtrosDatos3.Padding = new System.Windows.Forms.Padding(3);
                    _pnlPestañaOtrosDatos3.Size = new System.Drawing.Size(967, 257);
                    _pnlPestañaOtrosDatos3.TabIndex = 160;
                    _pnlPestañaOtrosDatos3.tipoexpediente = null;
                }
                return _pnlPestañaOtrosDatos3;
            }
        }
        #endregion

        #region "Pestaña Alumnos"
        /// <summary>
        /// Panel for pgAlumnos. It is one of nine getters in this file that build a
        /// pnlPestañaClientes, each with its own host and backing field, so every tab keeps a
        /// separate list instance.
        /// </summary>
        private Expedientes.Pestañas.pnlPestañaClientes pnlPestañaAlumnos
        {
            get
            {
                if (_pnlPestañaAlumnos == null)
                {
                    _pnlPestañaAlumnos = new Comun.Expedientes.Pestañas.pnlPestañaClientes();
                    pgAlumnos.Controls.Add(_pnlPestañaAlumnos);
                    _pnlPestañaAlumnos.Dock = System.Windows.Forms.DockStyle.Fill;
                    // icodprincipal is set to -1 at creation, the same starting value that all
                    // nine pnlPestañaClientes getters here use.
                    _pnlPestañaAlumnos.icodprincipal = -1;
                    _pnlPestañaAlumnos.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaAlumnos.Name = "pnlPestañaAlumnos";
                    _pnlPestañaAlumnos.Size = new System.Drawing.Size(967, 257);
                    // Alumnos, Terceros and Pacientes use TabIndex 1 and the other six
                    // pnlPestañaClientes panels use 0. Each sits in a different host, so the value
                    // only orders it among that host's own children.
                    _pnlPestañaAlumnos.TabIndex = 1;
                }
                // Returns the cached panel on every read after the first, so any settings a caller
                // changes later stay on the instance shown in pgAlumnos.
                return _pnlPestañaAlumnos;
            }
        }
        #endregion

        #region "Pestaña Terceros"
        /// <summary>
        /// Terceros panel on pgTerceros. It has the same settings as pnlPestañaAlumnos and differs
        /// only in host page and Name.
        /// </summary>
        private Expedientes.Pestañas.pnlPestañaClientes pnlPestañaTerceros
        {
            get
            {
                if (_pnlPestañaTerceros == null)
                {
                    _pnlPestañaTerceros = new Comun.Expedientes.Pestañas.pnlPestañaClientes();
                    pgTerceros.Controls.Add(_pnlPestañaTerceros);
                    _pnlPestañaTerceros.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaTerceros.icodprincipal = -1;
                    _pnlPestañaTerceros.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaTerceros.Name = "pnlPestañaTerceros";
                    _pnlPestañaTerceros.Size = new System.Drawing.Size(967, 257);
                    _pnlPestañaTerceros.TabIndex = 1;
                }
                return _pnlPestañaTerceros;
            }
        }
        #endregion

        #region "tabPacientes"
        /// <summary>
        /// Pacientes panel on pgPacientes, built like pnlPestañaAlumnos. Its types and DockStyle
        /// are written through the enclosing namespace and the System.Windows.Forms using rather
        /// than full names, and they resolve to the same types.
        /// </summary>
        private Expedientes.Pestañas.pnlPestañaClientes pnlPestañaPacientes
        {
            get
            {
                if (_pnlPestañaPacientes == null)
                {
                    _pnlPestañaPacientes = new Expedientes.Pestañas.pnlPestañaClientes();
                    pgPacientes.Controls.Add(_pnlPestañaPacientes);
                    _pnlPestañaPacientes.Dock = DockStyle.Fill;
                    _pnlPestañaPacientes.icodprincipal = -1;
                    _pnlPestañaPacientes.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaPacientes.Name = "pnlPestañaPacientes";
                    _pnlPestañaPacientes.Size = new System.Drawing.Size(967, 257);
                    _pnlPestañaPacientes.TabIndex = 1;
                }
                return _pnlPestañaPacientes;
            }
        }
        #endregion

        #region "Pestaña Clientes"
        /// <summary>
        /// Clientes panel on pgClientes. It matches pnlPestañaAlumnos except for host, Name and
        /// TabIndex 0.
        /// </summary>
        private Expedientes.Pestañas.pnlPestañaClientes pnlPestañaClientes
        {
            get
            {
                if (_pnlPestañaClientes == null)
                {
                    _pnlPestañaClientes = new Comun.Expedientes.Pestañas.pnlPestañaClientes();
                    pgClientes.Controls.Add(_pnlPestañaClientes);
                    _pnlPestañaClientes.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaClientes.icodprincipal = -1;
                    _pnlPestañaClientes.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaClientes.Name = "pnlPestañaClientes";
                    _pnlPestañaClientes.Size = new System.Drawing.Size(967, 257);
                    _pnlPestañaClientes.TabIndex = 0;
                }
                return _pnlPestañaClientes;
            }
        }
        #endregion

        #region "Pestaña historial"
        /// <summary>
        /// History list for pgHistorial. Filters are set never to show, the view buttons and the
        /// history import button are off, and the indicators dock is hidden. The view is fixed to
        /// ListaNotas with Notas mode.
        /// </summary>
        private Historial.pnlListaActuaciones pnlListaActuaciones
        {
            get
            {
                if (_pnlListaActuaciones == null)
                {
                    _pnlListaActuaciones = new Comun.Historial.pnlListaActuaciones();
                    // Added to pgHistorial before its settings are applied, like every other panel
                    // here. BackColor is then set to the system control colour so the panel
                    // matches the surrounding page.
                    pgHistorial.Controls.Add(_pnlListaActuaciones);
                    _pnlListaActuaciones.BackColor = System.Drawing.SystemColors.Control;
                    _pnlListaActuaciones.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlListaActuaciones.Location = new System.Drawing.Point(0, 0);
                    // modulo is EClientes here and in pnlListaActuacionesExpediente, so both
                    // history lists are tied to the same module.
                    _pnlListaActuaciones.modulo = Modelo.Gestor.ModulosControl.EClientes;
                    _pnlListaActuaciones.MostrarFiltros = Historial.pnlListaActuaciones.EMostrarFiltros.Nunca;
                    _pnlListaActuaciones.MostrarBotonesVista = false;
                    _pnlListaActuaciones.MostrarBotonImportarHistorial = false;
                    _pnlListaActuaciones.MostrarIndicadores = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
                    _pnlListaActuaciones.Name = "pnlListaActuaciones";
                    _pnlListaActuaciones.Size = new System.Drawing.Size(967, 257);
                    _pnlListaActuaciones.TabIndex = 0;
                    // TipoVista and then ModoVista are set last, after all display flags, in both
                    // history getters and in the same order.
                    _pnlListaActuaciones.TipoVista = Comun.Historial.pnlListaActuaciones.TipoVistaHistorial.ListaNotas;
                    _pnlListaActuaciones.ModoVista = Comun.Historial.pnlListaActuaciones.EModoVista.Notas;
                }
                return _pnlListaActuaciones;
            }
        }
        #endregion

        #region "Pestaña historial expediente"
        /// <summary>
        /// Second history list, hosted on tabHistorialExpedienteCliente. Its settings repeat
        /// pnlListaActuaciones line for line, apart from Name, and it adds
        /// HistorialExpedienteEnCliente.
        /// </summary>
        private Historial.pnlListaActuaciones pnlListaActuacionesExpediente
        {
            get
            {
                if (_pnlListaActuacionesExpediente == null)
                {
                    _pnlListaActuacionesExpediente = new Comun.Historial.pnlListaActuaciones();
                    tabHistorialExpedienteCliente.Controls.Add(_pnlListaActuacionesExpediente);
                    _pnlListaActuacionesExpediente.BackColor = System.Drawing.SystemColors.Control;
                    _pnlListaActuacionesExpediente.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlListaActuacionesExpediente.Location = new System.Drawing.Point(0, 0);
                    _pnlListaActuacionesExpediente.modulo = Modelo.Gestor.ModulosControl.EClientes;
                    _pnlListaActuacionesExpediente.MostrarFiltros = Historial.pnlListaActuaciones.EMostrarFiltros.Nunca;
                    _pnlListaActuacionesExpediente.MostrarBotonesVista = false;
                    _pnlListaActuacionesExpediente.MostrarBotonImportarHistorial = false;
                    _pnlListaActuacionesExpediente.MostrarIndicadores = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
                    _pnlListaActuacionesExpediente.Name = "_pnlListaActuacionesExpediente";
                    _pnlListaActuacionesExpediente.Size = new System.Drawing.Size(967, 257);
                    _pnlListaActuacionesExpediente.TabIndex = 0;
                    _pnlListaActuacionesExpediente.TipoVista = Comun.Historial.pnlListaActuaciones.TipoVistaHistorial.ListaNotas;
                    _pnlListaActuacionesExpediente.ModoVista = Comun.Historial.pnlListaActuaciones.EModoVista.Notas;
                    // HistorialExpedienteEnCliente is set to true only on this panel.
                    // pnlListaActuaciones leaves it at the panel class's default, and this flag is
                    // the only behaviour setting in which the two history lists differ.
                    _pnlListaActuacionesExpediente.HistorialExpedienteEnCliente = true;
                }
                return _pnlListaActuacionesExpediente;
            }
        }
        #endregion

        #region "Pestaña Mutuas"
        /// <summary>
        /// Mutuas panel on pgMutuas, with the common pnlPestañaClientes settings and TabIndex 0.
        /// </summary>
        private Expedientes.Pestañas.pnlPestañaClientes pnlPestañaMutuas
        {
            get
            {
                if (_pnlPestañaMutuas == null)
                {
                    _pnlPestañaMutuas = new Comun.Expedientes.Pestañas.pnlPestañaClientes();
                    pgMutuas.Controls.Add(_pnlPestañaMutuas);
                    _pnlPestañaMutuas.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaMutuas.icodprincipal = -1;
                    _pnlPestañaMutuas.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaMutuas.Name = "pnlPestañaMutuas";
                    _pnlPestañaMutuas.Size = new System.Drawing.Size(967, 257);
                    _pnlPestañaMutuas.TabIndex = 0;
                }
                return _pnlPestañaMutuas;
            }
        }
        #endregion

        #region "Pestaña Potenciales"
        /// <summary>
        /// Potenciales panel on pgPotenciales, built the same way as pnlPestañaMutuas apart from
        /// host and Name.
        /// </summary>
        private Expedientes.Pestañas.pnlPestañaClientes pnlPestañaPotenciales
        {
            get
            {
                if (_pnlPestañaPotenciales == null)
                {
                    _pnlPestañaPotenciales = new Comun.Expedientes.Pestañas.pnlPestañaClientes();
                    pgPotenciales.Controls.Add(_pnlPestañaPotenciales);
                    _pnlPestañaPotenciales.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaPotenciales.icodprincipal = -1;
                    _pnlPestañaPotenciales.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaPotenciales.Name = "pnlPestañaPotenciales";
                    _pnlPestañaPotenciales.Size = new System.Drawing.Size(967, 257);
                    _pnlPestañaPotenciales.TabIndex = 0;
                }
                return _pnlPestañaPotenciales;
            }
        }
        #endregion

        #region "Pestaña Perso5"
        /// <summary>
        /// PnlPestañaClipersX on pgPerso5. MsgBoxBajaConCheck and elementoEliminar, which
        /// pnlPestañaDirecciones sets, are left at the class defaults here.
        /// </summary>
        private PnlPestañaClipersX pnlPestañaClipers5
        {
            get
            {
                if (_pnlPestañaClipers5 == null)
                {
                    _pnlPestañaClipers5 = new PnlPestañaClipersX();
                    pgPerso5.Controls.Add(_pnlPestañaClipers5);
                    // DatosCargados starts false on this panel, as it does on
                    // pnlPestañaDirecciones and panelActuacionesRelacionadas.
                    _pnlPestañaClipers5.DatosCargados = false;
                    _pnlPestañaClipers5.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaClipers5.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaClipers5.Name = "pnlPestañaClipers5";
                    _pnlPestañaClipers5.Size = new System.Drawing.Size(967, 257);
                    _pnlPestañaClipers5.TabIndex = 0;
                }
                return _pnlPestañaClipers5;
            }
        }
        #endregion

        #region "Pestaña Direcciones"
        /// <summary>
        /// Second PnlPestañaClipersX instance, on pgDirecciones. It shares its type and base
        /// settings with pnlPestañaClipers5 and adds the MsgBoxBajaConCheck and elementoEliminar
        /// settings.
        /// </summary>
        private PnlPestañaClipersX pnlPestañaDirecciones
        {
            get
            {
                if (_pnlPestañaDirecciones == null)
                {
                    _pnlPestañaDirecciones = new PnlPestañaClipersX();
                    pgDirecciones.Controls.Add(_pnlPestañaDirecciones);
                    _pnlPestañaDirecciones.DatosCargados = false;
                    _pnlPestañaDirecciones.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaDirecciones.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaDirecciones.Name = "pnlPestañaDirecciones";
                    _pnlPestañaDirecciones.Size = new System.Drawing.Size(967, 257);
                    _pnlPestañaDirecciones.TabIndex = 0;
                    // Four panels here pair MsgBoxBajaConCheck = true with an elementoEliminar
                    // label: Direcciones, Bonos, VenPolizas and Medicación, each with its own
                    // label text.
                    _pnlPestañaDirecciones.MsgBoxBajaConCheck = true;
                    _pnlPestañaDirecciones.elementoEliminar = "Dirección";
                }
                return _pnlPestañaDirecciones;
            }
        }
        #endregion

        #region "Pestaña Actuaciones Relacionadas"
        /// <summary>
        /// panelActuaciones for tabHistorialRelacionado. It is created with DatosCargados and
        /// NotasVisibles both false, inside 5 pixels of padding, unlike the two pnlListaActuaciones
        /// history lists above.
        /// </summary>
        private Comun.Historial.panelActuaciones panelActuacionesRelacionadas
        {
            get
            {
                if (_panelActuacionesRelacionadas == null)
                {
                    _panelActuacionesRelacionadas = new Comun.Historial.panelActuaciones();
                    tabHistorialRelacionado.Controls.Add(_panelActuacionesRelacionadas);
                    _panelActuacionesRelacionadas.DatosCargados = false;
                    _panelActuacionesRelacionadas.Dock = System.Windows.Forms.DockStyle.Fill;
                    _panelActuacionesRelacionadas.Location = new System.Drawing.Point(0, 0);
                    _panelActuacionesRelacionadas.Name = "panelActuacionesRelacionadas";
                    _panelActuacionesRelacionadas.NotasVisibles = false;
                    _panelActuacionesRelacionadas.Padding = new System.Windows.Forms.Padding(5);
                    _panelActuacionesRelacionadas.Size = new System.Drawing.Size(967, 257);
                    _panelActuacionesRelacionadas.TabIndex = 8;
                }
                return _panelActuacionesRelacionadas;
            }
        }
        #endregion

        #region "Pestaña Bonos"
        /// <summary>
        /// Bonos panel on pgBonos. Apart from layout, it only sets MsgBoxBajaConCheck and
        /// elementoEliminar, with "Bono" as the label.
        /// </summary>
        private Comun.Clientes.Pestañas.pnlPestañaBonos pnlPestañaBonos
        {
            get
            {
                if (_pnlPestañaBonos == null)
                {
                    _pnlPestañaBonos = new Comun.Clientes.Pestañas.pnlPestañaBonos();
                    pgBonos.Controls.Add(_pnlPestañaBonos);
                    _pnlPestañaBonos.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaBonos.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaBonos.Name = "pnlPestañaBonos";
                    _pnlPestañaBonos.Size = new System.Drawing.Size(967, 257);
                    _pnlPestañaBonos.TabIndex = 0;
                    _pnlPestañaBonos.MsgBoxBajaConCheck = true;
                    _pnlPestañaBonos.elementoEliminar = "Bono";                  
                }
                return _pnlPestañaBonos;
            }
        }
        #endregion

        #region "Pestaña Obligaciones"
        /// <summary>
        /// Obligaciones panel on pgObligaciones. It gets layout settings only, with TabIndex 1.
        /// </summary>
        private Obligaciones.pnlPestañaObligaciones pnlPestañaObligaciones
        {
            get
            {
                if (_pnlPestañaObligaciones == null)
                {
                    _pnlPestañaObligaciones = new Comun.Obligaciones.pnlPestañaObligaciones();
                    pgObligaciones.Controls.Add(_pnlPestañaObligaciones);
                    _pnlPestañaObligaciones.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaObligaciones.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaObligaciones.Name = "pnlPestañaObligaciones";
                    _pnlPestañaObligaciones.Size = new System.Drawing.Size(967, 257);
                    _pnlPestañaObligaciones.TabIndex = 1;
                }

                return _pnlPestañaObligaciones;
            }
        }
        #endregion

        #region "Pestaña Datos sociales"
        /// <summary>
        /// Datos sociales panel on tabDatosSoc. It gets layout settings only and no record or
        /// filter values.
        /// </summary>
        private Comun.Clientes.Pestañas.pnlDatosSociales pnlDatosSociales
        {
            get
            {
                if (_pnlDatosSociales == null)
                {
                    _pnlDatosSociales = new Comun.Clientes.Pestañas.pnlDatosSociales();
                    tabDatosSoc.Controls.Add(_pnlDatosSociales);
                    _pnlDatosSociales.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlDatosSociales.Location = new System.Drawing.Point(0, 0);
                    _pnlDatosSociales.Name = "pnlDatosSociales";
                    _pnlDatosSociales.Size = new System.Drawing.Size(967, 257);
                    _pnlDatosSociales.TabIndex = 0;
                }
                return _pnlDatosSociales;
            }
        }
        #endregion

        #region "Pestaña Datos Fiscales"
        /// <summary>
        /// Datos fiscales panel on tabDatosFis, with the same layout settings as pnlDatosSociales
        /// on its own host.
        /// </summary>
        private Comun.Clientes.Pestañas.pnlDatosFiscales pnlDatosFiscales
        {
            get
            {
                if (_pnlDatosFiscales == null)
                {
                    _pnlDatosFiscales = new Comun.Clientes.Pestañas.pnlDatosFiscales();
                    tabDatosFis.Controls.Add(_pnlDatosFiscales);
                    _pnlDatosFiscales.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlDatosFiscales.Location = new System.Drawing.Point(0, 0);
                    _pnlDatosFiscales.Name = "pnlDatosFiscales";
                    _pnlDatosFiscales.Size = new System.Drawing.Size(967, 257);
                    _pnlDatosFiscales.TabIndex = 0;
                }
                return _pnlDatosFiscales;
            }
        }
        #endregion

        #region "Pestaña Venciminetos y pólizas"
        /// <summary>
        /// Panel on tabVenPolizas, configured as a filtered list. filtroBase and filtroRapido start
        /// empty, filters appear as a BotonFiltrar button, the modify button is hidden while
        /// PermiteModificar stays true, and attachments are visible.
        /// </summary>
        private Comun.Pestañas.VencimientoPolizas.pnlVenPolizas pnlPestañaVenPolizas
        {
            get
            {
                if (_pnlPestañaVenPolizas == null)
                {
                    _pnlPestañaVenPolizas = new Comun.Pestañas.VencimientoPolizas.pnlVenPolizas();
                    tabVenPolizas.Controls.Add(_pnlPestañaVenPolizas);
                    _pnlPestañaVenPolizas.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaVenPolizas.filtroBase = "";
                    _pnlPestañaVenPolizas.filtroRapido = "";
                    _pnlPestañaVenPolizas.Location = new System.Drawing.Point(0, 0);
                    // MostrarBotonModificar and PermiteModificar are separate settings: the first
                    // is false and the second is true. pnlPestañaMedicacion uses the same pair.
                    _pnlPestañaVenPolizas.MostrarBotonModificar = false;
                    _pnlPestañaVenPolizas.MostrarFiltros = Comun.Auxiliar.MNElementList.EMostrarFiltros.BotonFiltrar;
                    _pnlPestañaVenPolizas.Name = "pnlPestañaVenPolizas";
                    _pnlPestañaVenPolizas.PermiteModificar = true;
                    _pnlPestañaVenPolizas.Size = new System.Drawing.Size(967, 257);
                    _pnlPestañaVenPolizas.TabIndex = 0;
                    // VerAdjuntos is set only on this panel. pnlPestañaMedicacion otherwise has
                    // the same list settings.
                    _pnlPestañaVenPolizas.VerAdjuntos = true;
                    _pnlPestañaVenPolizas.MsgBoxBajaConCheck = true;
                    _pnlPestañaVenPolizas.elementoEliminar = "Vencimiento/Póliza";                    
                }
                return _pnlPestañaVenPolizas;
            }
        }
        #endregion

        #region "Pestaña Formación Bonificada"
        /// <summary>
        /// Formación bonificada panel on tabFormacionBonificada. AutoScroll is on, so content
        /// larger than the tab's client area can be scrolled while the fill-docked size follows the
        /// tab.
        /// </summary>
        private Comun.FormacionBonificada.Pestañas.pnlPestañaFBonificadaAlum pnlPestañaFBonificadaAlum
        {
            get
            {
                if (_pnlPestañaFBonificadaAlum == null)
                {
                    _pnlPestañaFBonificadaAlum = new Comun.FormacionBonificada.Pestañas.pnlPestañaFBonificadaAlum();
                    tabFormacionBonificada.Controls.Add(_pnlPestañaFBonificadaAlum);
                    _pnlPestañaFBonificadaAlum.AutoScroll = true;
                    _pnlPestañaFBonificadaAlum.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaFBonificadaAlum.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaFBonificadaAlum.Name = "pnlPestañaFBonificadaAlum";
                    _pnlPestañaFBonificadaAlum.Size = new System.Drawing.Size(967, 257);
                    _pnlPestañaFBonificadaAlum.TabIndex = 0;
                }
                return _pnlPestañaFBonificadaAlum;
            }
        }


        #endregion

        #region "Pestaña Sub Clientes"
        /// <summary>
        /// Sub-client panel on tabSubClientes. Its grid buttons use the SoloTexto style with 3
        /// pixels of padding, the same two settings given to pnlPestañaDiagnosticos.
        /// </summary>
        private Comun.Clientes.Pestañas.pnlPestañaSubClientes pnlPestañaSubClientes
        {
            get
            {
                if (_pnlPestañaSubClientes == null)
                {
                    _pnlPestañaSubClientes = new Comun.Clientes.Pestañas.pnlPestañaSubClientes();
                    tabSubClientes.Controls.Add(_pnlPestañaSubClientes);
                    _pnlPestañaSubClientes.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaSubClientes.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
                    _pnlPestañaSubClientes.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaSubClientes.Name = "pnlPestañaSubClientes";
                    _pnlPestañaSubClientes.Padding = new System.Windows.Forms.Padding(3);
                    _pnlPestañaSubClientes.Size = new System.Drawing.Size(967, 257);
                    _pnlPestañaSubClientes.TabIndex = 0;
                }
                return _pnlPestañaSubClientes;
            }
        }
        #endregion        

        #region "Pestaña Financiadores"
        /// <summary>
        /// Financiadores panel on tabFinanciadores, built like the other pnlPestañaClientes panels
        /// with icodprincipal -1 and TabIndex 0.
        /// </summary>
        private Expedientes.Pestañas.pnlPestañaClientes pnlPestañaFinanciadores
        {
            get
            {
                if (_pnlPestañaFinanciadores == null)
                {
                    _pnlPestañaFinanciadores = new Comun.Expedientes.Pestañas.pnlPestañaClientes();
                    tabFinanciadores.Controls.Add(_pnlPestañaFinanciadores);
                    _pnlPestañaFinanciadores.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaFinanciadores.icodprincipal = -1;
                    _pnlPestañaFinanciadores.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaFinanciadores.Name = "pnlPestañaFinanciadores";
                    _pnlPestañaFinanciadores.Size = new System.Drawing.Size(967, 257);
                    _pnlPestañaFinanciadores.TabIndex = 0;
                    // Among the nine pnlPestañaClientes instances, only this one gets a Tag,
                    // "Financiadores". Code that reads Tag can therefore tell it apart from the
                    // others.
                    _pnlPestañaFinanciadores.Tag = "Financiadores";
                }
                return _pnlPestañaFinanciadores;
            }
        }
        #endregion

        #region "Pestaña Medicación"
        /// <summary>
        /// Medicación panel on tabMedicacion. It has the same list settings as pnlPestañaVenPolizas
        /// except VerAdjuntos, and uses "Medicación" as its elementoEliminar label.
        /// </summary>
        private Comun.Clientes.Pestañas.pnlPestañaMedicacion pnlPestañaMedicacion
        {
            get
            {
                if (_pnlPestañaMedicacion == null)
                {
                    _pnlPestañaMedicacion = new Comun.Clientes.Pestañas.pnlPestañaMedicacion();
                    tabMedicacion.Controls.Add(_pnlPestañaMedicacion);
                    _pnlPestañaMedicacion.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaMedicacion.filtroBase = "";
                    _pnlPestañaMedicacion.filtroRapido = "";
                    _pnlPestañaMedicacion.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaMedicacion.MostrarBotonModificar = false;
                    _pnlPestañaMedicacion.MostrarFiltros = Comun.Auxiliar.MNElementList.EMostrarFiltros.BotonFiltrar;
                    _pnlPestañaMedicacion.Name = "pnlPestañaMedicacion";
                    _pnlPestañaMedicacion.PermiteModificar = true;
                    _pnlPestañaMedicacion.Size = new System.Drawing.Size(967, 257);
                    _pnlPestañaMedicacion.TabIndex = 0;
                    _pnlPestañaMedicacion.MsgBoxBajaConCheck = true;
                    _pnlPestañaMedicacion.elementoEliminar = "Medicación";
                    
                }
                return _pnlPestañaMedicacion;
            }
        }
        #endregion

        #region "Pestaña Diagnósticos"
        /// <summary>
        /// Diagnósticos panel on tabDiagnosticos. filtroBase and filtroRapido start empty as on the
        /// list panels, and its grid buttons use SoloTexto like pnlPestañaSubClientes.
        /// </summary>
        private Comun.Diagnosticos.pnlPestañaDiagnosticos pnlPestañaDiagnosticos
        {
            get
            {
                if (_pnlPestañaDiagnosticos == null)
                {
                    _pnlPestañaDiagnosticos = new Comun.Diagnosticos.pnlPestañaDiagnosticos();
                    tabDiagnosticos.Controls.Add(_pnlPestañaDiagnosticos);
                    _pnlPestañaDiagnosticos.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaDiagnosticos.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
                    _pnlPestañaDiagnosticos.filtroBase = "";
                    _pnlPestañaDiagnosticos.filtroRapido = "";
                    _pnlPestañaDiagnosticos.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaDiagnosticos.Name = "pnlPestañaDiagnosticos";
                    _pnlPestañaDiagnosticos.Padding = new System.Windows.Forms.Padding(3);
                    _pnlPestañaDiagnosticos.Size = new System.Drawing.Size(967, 257);
                    _pnlPestañaDiagnosticos.TabIndex = 0;
                }
                return _pnlPestañaDiagnosticos;
            }
        }
        #endregion

        #region "Pestaña Tutores"
        /// <summary>
        /// Tutores panel on tabTutores, with the same settings as pnlPestañaMutuas on its own host.
        /// </summary>
        private Expedientes.Pestañas.pnlPestañaClientes pnlPestañaTutores
        {
            get
            {
                if (_pnlPestañaTutores == null)
                {
                    _pnlPestañaTutores = new Comun.Expedientes.Pestañas.pnlPestañaClientes();
                    tabTutores.Controls.Add(_pnlPestañaTutores);
                    _pnlPestañaTutores.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaTutores.icodprincipal = -1;
                    _pnlPestañaTutores.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaTutores.Name = "pnlPestañaTutores";
                    _pnlPestañaTutores.Size = new System.Drawing.Size(967, 257);
                    _pnlPestañaTutores.TabIndex = 0;
                }
                return _pnlPestañaTutores;
            }
        }
        #endregion

        #region "Pestaña de centros"
        /// <summary>
        /// Centros panel on pgCentros, created with idCentro -1 and an empty filtroRapido. Its
        /// starting identifier is idCentro, whereas the pnlPestañaClientes getters use
        /// icodprincipal.
        /// </summary>
        private Comun.Centros.Paneles.pnlCentros pnlCentros
        {
            get
            {
                if (_pnlCentros == null)
                {
                    _pnlCentros = new Comun.Centros.Paneles.pnlCentros();
                    pgCentros.Controls.Add(_pnlCentros);
                    _pnlCentros.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlCentros.filtroRapido = "";
                    _pnlCentros.idCentro = -1;
                    _pnlCentros.Location = new System.Drawing.Point(0, 0);
                    _pnlCentros.Name = "pnlCentros";
                    _pnlCentros.Size = new System.Drawing.Size(967, 257);
                    _pnlCentros.TabIndex = 0;
                }
                return _pnlCentros;
            }
        }
        #endregion
        #region "Pestaña Voluntarios"
        /// <summary>
        /// Voluntarios panel on tabVoluntarios, with the same settings as pnlPestañaTutores:
        /// icodprincipal -1 and TabIndex 0.
        /// </summary>
        private Expedientes.Pestañas.pnlPestañaClientes pnlPestañaVoluntarios
        {
            get
            {
                if (_pnlPestañaVoluntarios == null)
                {
                    _pnlPestañaVoluntarios = new Comun.Expedientes.Pestañas.pnlPestañaClientes();
                    tabVoluntarios.Controls.Add(_pnlPestañaVoluntarios);
                    _pnlPestañaVoluntarios.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaVoluntarios.icodprincipal = -1;
                    _pnlPestañaVoluntarios.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaVoluntarios.Name = "pnlPestañaVoluntarios";
                    _pnlPestañaVoluntarios.Size = new System.Drawing.Size(967, 257);
                    _pnlPestañaVoluntarios.TabIndex = 0;
                }
                // Like every getter in this file, it returns the single cached instance, so state
                // kept in the Voluntarios panel survives switching away from its tab and back.
                return _pnlPestañaVoluntarios;
            }
        }
        #endregion
    }
}
