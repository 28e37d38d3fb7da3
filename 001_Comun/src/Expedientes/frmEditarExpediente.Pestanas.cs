/*
 * Builds tab-page panels for this form on demand. Each property checks its backing field and, only
 * while it is null, creates the panel, adds it to its tab page's Controls and sets docking, name,
 * size, tab index and panel options before caching it. Later reads return the cached instance, so
 * these settings are applied once per form and a tab page stays empty until its property is first
 * read. Several properties share one panel type and differ only in host page, name and options.
 * One property also attaches a task-deleted handler to this form, depending on a configuration
 * flag read at creation time.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Modelo;
using Modelo.Gestor;
using Modelo.Clases;

using Google;
using XmlNamespaceManager = System.Xml.XmlNamespaceManager;
using System.Drawing;
using Comun.Clientes.Auxiliar;
using Comun.Expedientes.Pestañas;

namespace Comun.Expedientes
{
    public partial class frmEditarExpediente : MNMultipleForm, ICambioValorNotificable, IActuNotificable
    {
        #region PESTAÑAS (PANELES)
        /// <summary>
        /// Worker panel. The third-party, supplier and company properties build the same panel type
        /// and differ only in host page, name and tab index.
        /// </summary>
        private Pestañas.pnlPestañaClientes pnlPestañaTrabajadores
        {
            get
            {
                // The null test is what makes creation happen once: after the first read the same
                // instance comes back, so nothing below runs again for this form instance.
                if (_pnlPestañaTrabajadores == null)
                {
                    // The panel is added to pgTrabajadores's Controls before its properties are
                    // set. With Dock set to Fill, the page's layout sizes it to the page, so the
                    // Location and Size assigned after it only act as starting values.
                    _pnlPestañaTrabajadores = new Pestañas.pnlPestañaClientes();
                    ((Control)pgTrabajadores).Controls.Add(_pnlPestañaTrabajadores);
                    _pnlPestañaTrabajadores.Dock = DockStyle.Fill;
                    // icodprincipal starts at -1, as on the other client-type, contact and
                    // collaborator panels. The four lawyer and procurador panels start it at 0,
                    // and the contrarios, colitigantes and courts panels leave it unset.
                    _pnlPestañaTrabajadores.icodprincipal = -1;
                    _pnlPestañaTrabajadores.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaTrabajadores.Name = "pnlPestañaTrabajadores";
                    _pnlPestañaTrabajadores.Size = new System.Drawing.Size(958, 223);
                    _pnlPestañaTrabajadores.TabIndex = 1;
                }

                // Always a non-null panel already parented to pgTrabajadores, whether it was
                // created on this read or an earlier one.
                return _pnlPestañaTrabajadores;
            }
        }

        /// <summary>
        /// Third-party panel, hosted on pgTerceros, with the same creation order and settings as
        /// the worker panel.
        /// </summary>
        private Pestañas.pnlPestañaClientes pnlPestañaTerceros
        {
            get
            {
                if (_pnlPestañaTerceros == null)
                {
                    _pnlPestañaTerceros = new Pestañas.pnlPestañaClientes();
                    ((Control)pgTerceros).Controls.Add(_pnlPestañaTerceros);
                    _pnlPestañaTerceros.Dock = DockStyle.Fill;
                    // Same starting icodprincipal of -1 as the worker and supplier panels.
                    _pnlPestañaTerceros.icodprincipal = -1;
                    _pnlPestañaTerceros.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaTerceros.Name = "pnlPestañaTerceros";
                    _pnlPestañaTerceros.Size = new System.Drawing.Size(958, 223);
                    _pnlPestañaTerceros.TabIndex = 1;
                }

                return _pnlPestañaTerceros;
            }
        }

        /// <summary>
        /// Supplier panel, hosted on pgProveedores. It follows the worker panel's pattern exactly,
        /// including TabIndex 1.
        /// </summary>
        private Pestañas.pnlPestañaClientes pnlPestañaProveedores
        {
            get
            {
                if (_pnlPestañaProveedores == null)
                {
                    _pnlPestañaProveedores = new Pestañas.pnlPestañaClientes();
                    ((Control)pgProveedores).Controls.Add(_pnlPestañaProveedores);
                    _pnlPestañaProveedores.Dock = DockStyle.Fill;
                    _pnlPestañaProveedores.icodprincipal = -1;
                    _pnlPestañaProveedores.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaProveedores.Name = "pnlPestañaProveedores";
                    _pnlPestañaProveedores.Size = new System.Drawing.Size(958, 223);
                    _pnlPestañaProveedores.TabIndex = 1;
                }

                return _pnlPestañaProveedores;
            }
        }

        /// <summary>
        /// Contacts panel of its own type, hosted on pgContactos. It is configured like the
        /// client-type panels: Fill docking, icodprincipal -1 and TabIndex 1.
        /// </summary>
        private Contactos.pnlPestañaContactos pnlPestañaContactos
        {
            get
            {
                if (_pnlPestañaContactos == null)
                {
                    _pnlPestañaContactos = new Contactos.pnlPestañaContactos();
                    ((Control)pgContactos).Controls.Add(_pnlPestañaContactos);
                    _pnlPestañaContactos.Dock = DockStyle.Fill;
                    _pnlPestañaContactos.icodprincipal = -1;
                    _pnlPestañaContactos.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaContactos.Name = "pnlPestañaContactos";
                    _pnlPestañaContactos.Size = new System.Drawing.Size(958, 223);
                    _pnlPestañaContactos.TabIndex = 1;
                }

                return _pnlPestañaContactos;
            }
        }

        /// <summary>
        /// Contrarios panel, hosted on pgContrarios. Unlike the client-type panels it gets no
        /// icodprincipal value, and its TabIndex is 0.
        /// </summary>
        private pnlPestañaContrarios pnlPestañaContrarios
        {
            get
            {
                if (_pnlPestañaContrarios == null)
                {
                    // The type is named without a namespace prefix here, unlike most of the other
                    // properties, so it resolves through the file's using directives.
                    _pnlPestañaContrarios = new pnlPestañaContrarios();
                    ((Control)pgContrarios).Controls.Add(_pnlPestañaContrarios);
                    _pnlPestañaContrarios.Dock = DockStyle.Fill;
                    _pnlPestañaContrarios.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaContrarios.Name = "pnlPestañaContrarios";
                    _pnlPestañaContrarios.Size = new System.Drawing.Size(958, 223);
                    _pnlPestañaContrarios.TabIndex = 0;
                }

                return _pnlPestañaContrarios;
            }
        }

        /// <summary>
        /// Colitigantes panel, hosted on pgColitigantes, created with only layout settings: Fill
        /// docking, name, size and TabIndex 0.
        /// </summary>
        private Pestañas.pnlPestañaColitigantes pnlPestañaColitigantes
        {
            get
            {
                if (_pnlPestañaColitigantes == null)
                {
                    _pnlPestañaColitigantes = new Pestañas.pnlPestañaColitigantes();
                    ((Control)pgColitigantes).Controls.Add(_pnlPestañaColitigantes);
                    _pnlPestañaColitigantes.Dock = DockStyle.Fill;
                    _pnlPestañaColitigantes.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaColitigantes.Name = "pnlPestañaColitigantes";
                    _pnlPestañaColitigantes.Size = new System.Drawing.Size(958, 223);
                    _pnlPestañaColitigantes.TabIndex = 0;
                }

                return _pnlPestañaColitigantes;
            }
        }

        /// <summary>
        /// Own lawyers panel. It is one of four properties built on pnlPestañaAbogadosProcuradores
        /// that differ only in host page, name and TabIndex: 0 here and 1 for the other three.
        /// </summary>
        private Pestañas.pnlPestañaAbogadosProcuradores pnlPestañaAbogadosPropios
        {
            get
            {
                if (_pnlPestañaAbogadosPropios == null)
                {
                    _pnlPestañaAbogadosPropios = new Pestañas.pnlPestañaAbogadosProcuradores();
                    ((Control)pgAbogadosPropios).Controls.Add(_pnlPestañaAbogadosPropios);
                    _pnlPestañaAbogadosPropios.Dock = DockStyle.Fill;
                    // All four lawyer and procurador panels start icodprincipal at 0, not the -1
                    // used by the client-type panels.
                    _pnlPestañaAbogadosPropios.icodprincipal = 0;
                    _pnlPestañaAbogadosPropios.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaAbogadosPropios.Name = "pnlPestañaAbogadosPropios";
                    _pnlPestañaAbogadosPropios.Size = new System.Drawing.Size(958, 223);
                    _pnlPestañaAbogadosPropios.TabIndex = 0;
                }

                return _pnlPestañaAbogadosPropios;
            }
        }

        /// <summary>
        /// Opposing lawyers panel, hosted on pgAbogadosContrarios, with icodprincipal 0 and
        /// TabIndex 1.
        /// </summary>
        private Pestañas.pnlPestañaAbogadosProcuradores pnlPestañaAbogadosContrarios
        {
            get
            {
                if (_pnlPestañaAbogadosContrarios == null)
                {
                    _pnlPestañaAbogadosContrarios = new Pestañas.pnlPestañaAbogadosProcuradores();
                    ((Control)pgAbogadosContrarios).Controls.Add(_pnlPestañaAbogadosContrarios);
                    _pnlPestañaAbogadosContrarios.Dock = DockStyle.Fill;
                    _pnlPestañaAbogadosContrarios.icodprincipal = 0;
                    _pnlPestañaAbogadosContrarios.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaAbogadosContrarios.Name = "pnlPestañaAbogadosContrarios";
                    _pnlPestañaAbogadosContrarios.Size = new System.Drawing.Size(958, 223);
                    _pnlPestañaAbogadosContrarios.TabIndex = 1;
                }

                return _pnlPestañaAbogadosContrarios;
            }
        }

        /// <summary>
        /// Own procuradores panel, hosted on pgProcuradoresPropios, with the same settings as the
        /// opposing lawyers panel.
        /// </summary>
        private Pestañas.pnlPestañaAbogadosProcuradores pnlPestañaProcuradoresPropios
        {
            get
            {
                if (_pnlPestañaProcuradoresPropios == null)
                {
                    _pnlPestañaProcuradoresPropios = new Pestañas.pnlPestañaAbogadosProcuradores();
                    ((Control)pgProcuradoresPropios).Controls.Add(_pnlPestañaProcuradoresPropios);
                    _pnlPestañaProcuradoresPropios.Dock = DockStyle.Fill;
                    _pnlPestañaProcuradoresPropios.icodprincipal = 0;
                    _pnlPestañaProcuradoresPropios.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaProcuradoresPropios.Name = "pnlPestañaProcuradoresPropios";
                    _pnlPestañaProcuradoresPropios.Size = new System.Drawing.Size(958, 223);
                    _pnlPestañaProcuradoresPropios.TabIndex = 1;
                }

                return _pnlPestañaProcuradoresPropios;
            }
        }

        /// <summary>
        /// Opposing procuradores panel, hosted on pgProcuradoresContrarios. It is the last of the
        /// four panels sharing the lawyers/procuradores type.
        /// </summary>
        private Pestañas.pnlPestañaAbogadosProcuradores pnlPestañaProcuradoresContrarios
        {
            get
            {
                if (_pnlPestañaProcuradoresContrarios == null)
                {
                    _pnlPestañaProcuradoresContrarios = new Pestañas.pnlPestañaAbogadosProcuradores();
                    ((Control)pgProcuradoresContrarios).Controls.Add(_pnlPestañaProcuradoresContrarios);
                    _pnlPestañaProcuradoresContrarios.Dock = DockStyle.Fill;
                    _pnlPestañaProcuradoresContrarios.icodprincipal = 0;
                    _pnlPestañaProcuradoresContrarios.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaProcuradoresContrarios.Name = "pnlPestañaProcuradoresContrarios";
                    _pnlPestañaProcuradoresContrarios.Size = new System.Drawing.Size(958, 223);
                    _pnlPestañaProcuradoresContrarios.TabIndex = 1;
                }

                return _pnlPestañaProcuradoresContrarios;
            }
        }

        /// <summary>
        /// Courts panel, hosted on pgJuzgados, created with layout settings only.
        /// </summary>
        private Pestañas.pnlPestañaJuzgados pnlPestañaJuzgados
        {
            get
            {
                if (_pnlPestañaJuzgados == null)
                {
                    _pnlPestañaJuzgados = new Pestañas.pnlPestañaJuzgados();
                    ((Control)pgJuzgados).Controls.Add(_pnlPestañaJuzgados);
                    _pnlPestañaJuzgados.Dock = DockStyle.Fill;
                    _pnlPestañaJuzgados.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaJuzgados.Name = "pnlPestañaJuzgados";
                    _pnlPestañaJuzgados.Size = new System.Drawing.Size(958, 223);
                    _pnlPestañaJuzgados.TabIndex = 0;
                }

                return _pnlPestañaJuzgados;
            }
        }

        /// <summary>
        /// Recobros panel, hosted on pgRecobros, with text-only grid buttons and an inner padding.
        /// </summary>
        private Pestañas.pnlPestañaRecobros pnlPestañaRecobros
        {
            get
            {
                if (_pnlPestañaRecobros == null)
                {
                    _pnlPestañaRecobros = new Pestañas.pnlPestañaRecobros();
                    ((Control)pgRecobros).Controls.Add(_pnlPestañaRecobros);
                    _pnlPestañaRecobros.Dock = DockStyle.Fill;
                    // The button style comes from the enum nested in pnlPestañaRecobros itself,
                    // whereas the PersoX panel takes its style from
                    // Comun.Auxiliar.Disenho.EstiloBotones.
                    _pnlPestañaRecobros.EstiloBotonesGrid = Pestañas.pnlPestañaRecobros.EstiloBotones.SoloTexto;
                    _pnlPestañaRecobros.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaRecobros.Name = "pnlPestañaRecobros";
                    // A padding of 3 on every side keeps the panel's docked content 3 pixels in
                    // from its edges, which is the only padding set in this region.
                    _pnlPestañaRecobros.Padding = new Padding(3);
                    _pnlPestañaRecobros.Size = new System.Drawing.Size(958, 223);
                    _pnlPestañaRecobros.TabIndex = 0;
                }

                return _pnlPestañaRecobros;
            }
        }

        /// <summary>
        /// Emplazamiento panel, hosted on pgEmplazamiento. It scrolls its own content and starts
        /// with no configuration, expediente or expediente type attached.
        /// </summary>
        private Pestañas.pnlPestañaEmplazamiento pnlPestañaEmplazamiento
        {
            get
            {
                if (_pnlPestañaEmplazamiento == null)
                {
                    _pnlPestañaEmplazamiento = new Pestañas.pnlPestañaEmplazamiento();
                    ((Control)pgEmplazamiento).Controls.Add(_pnlPestañaEmplazamiento);
                    // With AutoScroll on, scroll bars appear when the panel's content is larger
                    // than the page it fills, instead of that content being clipped.
                    _pnlPestañaEmplazamiento.AutoScroll = true;
                    // configuracion, expediente and tipoexpediente are all set to null at
                    // creation, so the freshly returned panel holds none of them. TabIndex 160 is
                    // kept as given.
                    _pnlPestañaEmplazamiento.configuracion = null;
                    _pnlPestañaEmplazamiento.Dock = DockStyle.Fill;
                    _pnlPestañaEmplazamiento.expediente = null;
                    _pnlPestañaEmplazamiento.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaEmplazamiento.Name = "pnlPestañaEmplazamiento";
                    _pnlPestañaEmplazamiento.Size = new System.Drawing.Size(958, 223);
                    _pnlPestañaEmplazamiento.TabIndex = 160;
                    _pnlPestañaEmplazamiento.tipoexpediente = null;
                }

                return _pnlPestañaEmplazamiento;
            }
        }

        /// <summary>
        /// Collaborators panel, hosted on pgColaboradores. It scrolls its own content and starts
        /// icodprincipal at -1 like the client-type panels.
        /// </summary>
        private Colaboradores.pnlPestañaColaboradores pnlPestañaColaboradores1
        {
            get
            {
                if (_pnlPestañaColaboradores1 == null)
                {
                    _pnlPestañaColaboradores1 = new Colaboradores.pnlPestañaColaboradores();
                    ((Control)pgColaboradores).Controls.Add(_pnlPestañaColaboradores1);
                    _pnlPestañaColaboradores1.AutoScroll = true;
                    _pnlPestañaColaboradores1.Dock = DockStyle.Fill;
                    _pnlPestañaColaboradores1.icodprincipal = -1;
                    _pnlPestañaColaboradores1.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaColaboradores1.Name = "pnlPestañaColaboradores1";
                    _pnlPestañaColaboradores1.Size = new System.Drawing.Size(958, 223);
                    _pnlPestañaColaboradores1.TabIndex = 0;
                    // Tag holds the string "11". The related-expedientes and training-session
                    // panels use "12", and the expediente history panel uses "13".
                    _pnlPestañaColaboradores1.Tag = "11";
                }

                return _pnlPestañaColaboradores1;
            }
        }

        /// <summary>
        /// Related expedientes panel, hosted on pgExpRelacionados. It scrolls its own content and
        /// has both its base filter and its quick filter assigned at creation.
        /// </summary>
        private Pestañas.pnlPestañaExpedientes pnlPestañaExpRelacionados
        {
            get
            {
                if (_pnlPestañaExpRelacionados == null)
                {
                    _pnlPestañaExpRelacionados = new Pestañas.pnlPestañaExpedientes();
                    ((Control)pgExpRelacionados).Controls.Add(_pnlPestañaExpRelacionados);
                    _pnlPestañaExpRelacionados.AutoScroll = true;
                    _pnlPestañaExpRelacionados.Dock = DockStyle.Fill;
                    // Both filter strings are set explicitly at creation, so the panel never
                    // starts with them unassigned from this property.
                    _pnlPestañaExpRelacionados.filtroBase = "";
                    _pnlPestañaExpRelacionados.filtroRapido = "";
                    _pnlPestañaExpRelacionados.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaExpRelacionados.Name = "pnlPestañaExpRelacionados";
                    _pnlPestañaExpRelacionados.Size = new System.Drawing.Size(958, 223);
                    _pnlPestañaExpRelacionados.TabIndex = 0;
                    _pnlPestañaExpRelacionados.Tag = "12";
                }

                return _pnlPestañaExpRelacionados;
            }
        }

        /// <summary>
        /// History list for training sessions, hosted on pgHistorialSesionesFormativas. It matches
        /// the expediente history panel except that it leaves MostrarBotonImportarHistorial and
        /// ModoVista unset and uses Tag "12" instead of "13".
        /// </summary>
        private Comun.Historial.pnlListaActuaciones pnlListaActuacionesSesionesFormativas
        {
            get
            {
                if (_pnlListaActuacionesSesionesFormativas == null)
                {
                    _pnlListaActuacionesSesionesFormativas = new Comun.Historial.pnlListaActuaciones();
                    ((Control)pgHistorialSesionesFormativas).Controls.Add(_pnlListaActuacionesSesionesFormativas);
                    _pnlListaActuacionesSesionesFormativas.BackColor = System.Drawing.SystemColors.Control;
                    _pnlListaActuacionesSesionesFormativas.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlListaActuacionesSesionesFormativas.Location = new System.Drawing.Point(0, 0);
                    // Both history panels built here set modulo to ModulosControl.Expedientes and
                    // hide every optional toolbar part except the documents button.
                    _pnlListaActuacionesSesionesFormativas.modulo = ModulosControl.Expedientes;
                    _pnlListaActuacionesSesionesFormativas.MostrarBotonAdjuntos = false;
                    _pnlListaActuacionesSesionesFormativas.MostrarBotonDocumentos = true;
                    _pnlListaActuacionesSesionesFormativas.MostrarBotonesVista = false;
                    _pnlListaActuacionesSesionesFormativas.MostrarOpcionesVistaPanel = false;
                    _pnlListaActuacionesSesionesFormativas.MostrarBotonLinks = false;
                    _pnlListaActuacionesSesionesFormativas.MostrarFiltros = Comun.Historial.pnlListaActuaciones.EMostrarFiltros.Nunca;
                    _pnlListaActuacionesSesionesFormativas.MostrarIndicadores = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
                    _pnlListaActuacionesSesionesFormativas.Name = "pnlListaActuacionesSesionesFormativas";
                    // RecargarSiempre is true on both history panels, while all three
                    // oportunidades panels set it to false.
                    _pnlListaActuacionesSesionesFormativas.RecargarSiempre = true;
                    _pnlListaActuacionesSesionesFormativas.Size = new System.Drawing.Size(958, 223);
                    _pnlListaActuacionesSesionesFormativas.TabIndex = 0;
                    _pnlListaActuacionesSesionesFormativas.Tag = "12";
                    // ListaNotas is the view type for this panel. Unlike the expediente history
                    // panel, no ModoVista is assigned here.
                    _pnlListaActuacionesSesionesFormativas.TipoVista = Comun.Historial.pnlListaActuaciones.TipoVistaHistorial.ListaNotas;
                }

                return _pnlListaActuacionesSesionesFormativas;
            }
        }

        /// <summary>
        /// Per-client oportunidades panel, hosted on tabAtencionCliente rather than on a pg page.
        /// Of the three oportunidades panels, only this one uses a 967x257 starting size and may be
        /// wired to this form's task-deleted handler.
        /// </summary>
        private Oportunidades.Pestañas.pnlPestañaOportunidades pnlPestanaOporcli
        {
            get
            {
                if (_pnlPestanaOporcli == null)
                {
                    _pnlPestanaOporcli = new Oportunidades.Pestañas.pnlPestañaOportunidades();
                    ((Control)tabAtencionCliente).Controls.Add(_pnlPestanaOporcli);
                    _pnlPestanaOporcli.Dock = DockStyle.Fill;
                    _pnlPestanaOporcli.Location = new System.Drawing.Point(0, 0);
                    _pnlPestanaOporcli.Name = "pnlPestanaOporcli";
                    _pnlPestanaOporcli.Size = new System.Drawing.Size(967, 257);
                    _pnlPestanaOporcli.TabIndex = 0;
                    _pnlPestanaOporcli.MostrarPanelHistorialOportunidad = false;
                    // OportunidadPorCliente selects this panel's kind. The same panel type shows
                    // Oportunidad on tabOportunidades and Pedido on tabPedidos.
                    _pnlPestanaOporcli.tipoOportunidad = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.OportunidadPorCliente;
                    _pnlPestanaOporcli.MostrarFiltros = Comun.Oportunidades.Pestañas.pnlPestañaOportunidades.EMostrarFiltros.BotonFiltrar;
                    // Only the add button is shown. Duplicate, invoice and transfer stay hidden,
                    // as on the orders panel.
                    _pnlPestanaOporcli.MostrarBotonAltas = true;
                    _pnlPestanaOporcli.MostrarBotonDuplicar = false;
                    _pnlPestanaOporcli.MostrarBotonFacturar = false;
                    _pnlPestanaOporcli.MostrarBotonTraspasar = false;
                    _pnlPestanaOporcli.RecargarSiempre = false;
                    // The phases panel sets the same MsgBoxBajaConCheck and elementoEliminar pair,
                    // with "Fase" in place of "Tarea".
                    _pnlPestanaOporcli.MsgBoxBajaConCheck = true;
                    _pnlPestanaOporcli.elementoEliminar = "Tarea";
                    // The flag is read once, when the panel is first created, so configuracion
                    // must already be set by then or the read throws. If the flag is false at that
                    // moment, this instance never gets the handler, even if the flag changes
                    // later.
                    if (configuracion.bTareasRelacionadasExp)
                        _pnlPestanaOporcli.tareaEliminada += new TareaEliminadaHandler(this.tareaEliminada);
                }

                return _pnlPestanaOporcli;
            }
        }

        /// <summary>
        /// General oportunidades panel, hosted on tabOportunidades. It is the only oportunidades
        /// panel that shows the duplicate, invoice and transfer buttons.
        /// </summary>
        private Oportunidades.Pestañas.pnlPestañaOportunidades pnlPestañaOportunidades
        {
            get
            {
                if (_pnlPestañaOportunidades == null)
                {
                    _pnlPestañaOportunidades = new Oportunidades.Pestañas.pnlPestañaOportunidades();
                    ((Control)tabOportunidades).Controls.Add(_pnlPestañaOportunidades);
                    // DatosCargados starts false on this panel and on the orders panel. The
                    // per-client panel does not set it.
                    _pnlPestañaOportunidades.DatosCargados = false;
                    _pnlPestañaOportunidades.Dock = DockStyle.Fill;
                    _pnlPestañaOportunidades.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaOportunidades.Name = "pnlPestañaOportunidades";
                    // Both this panel and the orders panel start at 740x249, a different size from
                    // the 958x223 used by most panels in this region.
                    _pnlPestañaOportunidades.Size = new System.Drawing.Size(740, 249);
                    _pnlPestañaOportunidades.TabIndex = 0;
                    _pnlPestañaOportunidades.RecargarSiempre = false;

                    _pnlPestañaOportunidades.MostrarPanelHistorialOportunidad = false;
                    // Oportunidad is the kind shown here, against OportunidadPorCliente on the
                    // client-care tab and Pedido on the orders tab.
                    _pnlPestañaOportunidades.tipoOportunidad = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Oportunidad;
                    _pnlPestañaOportunidades.MostrarFiltros = Comun.Oportunidades.Pestañas.pnlPestañaOportunidades.EMostrarFiltros.BotonFiltrar;
                    _pnlPestañaOportunidades.MostrarBotonAltas = true;
                    _pnlPestañaOportunidades.MostrarBotonDuplicar = true;
                    _pnlPestañaOportunidades.MostrarBotonFacturar = true;
                    _pnlPestañaOportunidades.MostrarBotonTraspasar = true;
                    _pnlPestañaOportunidades.RecargarSiempre = false;
                }

                return _pnlPestañaOportunidades;
            }
        }

        /// <summary>
        /// Orders panel, hosted on tabPedidos. It uses the oportunidades panel type with
        /// TipoOportunidad.Pedido, and only its add button is shown.
        /// </summary>
        private Oportunidades.Pestañas.pnlPestañaOportunidades pnlPestañaPedidos
        {
            get
            {
                if (_pnlPestañaPedidos == null)
                {
                    _pnlPestañaPedidos = new Oportunidades.Pestañas.pnlPestañaOportunidades();
                    ((Control)tabPedidos).Controls.Add(_pnlPestañaPedidos);
                    _pnlPestañaPedidos.DatosCargados = false;
                    _pnlPestañaPedidos.Dock = DockStyle.Fill;
                    _pnlPestañaPedidos.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaPedidos.Name = "pnlPestañaPedidos";
                    _pnlPestañaPedidos.Size = new System.Drawing.Size(740, 249);
                    _pnlPestañaPedidos.TabIndex = 0;
                    _pnlPestañaPedidos.RecargarSiempre = false;

                    _pnlPestañaPedidos.MostrarPanelHistorialOportunidad = false;
                    // The kind is the only functional setting that differs from the general
                    // oportunidades panel, apart from the hidden duplicate, invoice and transfer
                    // buttons.
                    _pnlPestañaPedidos.tipoOportunidad = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.Pedido;
                    _pnlPestañaPedidos.MostrarFiltros = Comun.Oportunidades.Pestañas.pnlPestañaOportunidades.EMostrarFiltros.BotonFiltrar;
                    _pnlPestañaPedidos.MostrarBotonAltas = true;
                    _pnlPestañaPedidos.MostrarBotonDuplicar = false;
                    _pnlPestañaPedidos.MostrarBotonFacturar = false;
                    _pnlPestañaPedidos.MostrarBotonTraspasar = false;
                    _pnlPestañaPedidos.RecargarSiempre = false;
                }

                return _pnlPestañaPedidos;
            }
        }

        /// <summary>
        /// Expediente history list, hosted on pgHistorialExpediente. It is configured like the
        /// training-session list, plus a hidden import-history button and an explicit notes mode.
        /// </summary>
        private Historial.pnlListaActuaciones pnlListaAtuacionesExpediente
        {
            get
            {
                if (_pnlListaAtuacionesExpediente == null)
                {
                    _pnlListaAtuacionesExpediente = new Comun.Historial.pnlListaActuaciones();
                    ((Control)pgHistorialExpediente).Controls.Add(_pnlListaAtuacionesExpediente);
                    _pnlListaAtuacionesExpediente.BackColor = System.Drawing.SystemColors.Control;
                    _pnlListaAtuacionesExpediente.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlListaAtuacionesExpediente.Location = new System.Drawing.Point(0, 0);
                    _pnlListaAtuacionesExpediente.modulo = ModulosControl.Expedientes;
                    _pnlListaAtuacionesExpediente.MostrarBotonAdjuntos = false;
                    _pnlListaAtuacionesExpediente.MostrarBotonDocumentos = true;
                    _pnlListaAtuacionesExpediente.MostrarBotonesVista = false;
                    _pnlListaAtuacionesExpediente.MostrarOpcionesVistaPanel = false;
                    _pnlListaAtuacionesExpediente.MostrarBotonLinks = false;
                    // MostrarBotonImportarHistorial is set only on this history panel. The
                    // training-session panel leaves it at whatever the panel type defaults to.
                    _pnlListaAtuacionesExpediente.MostrarBotonImportarHistorial = false;
                    _pnlListaAtuacionesExpediente.MostrarFiltros = Comun.Historial.pnlListaActuaciones.EMostrarFiltros.Nunca;
                    _pnlListaAtuacionesExpediente.MostrarIndicadores = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
                    _pnlListaAtuacionesExpediente.Name = "pnlListaAtuacionesExpediente";
                    _pnlListaAtuacionesExpediente.RecargarSiempre = true;
                    _pnlListaAtuacionesExpediente.Size = new System.Drawing.Size(958, 223);
                    _pnlListaAtuacionesExpediente.TabIndex = 0;
                    _pnlListaAtuacionesExpediente.Tag = "13";
                    _pnlListaAtuacionesExpediente.TipoVista = Comun.Historial.pnlListaActuaciones.TipoVistaHistorial.ListaNotas;
                    // ModoVista Notas is set here in addition to TipoVista ListaNotas, and the
                    // training-session list sets only the latter.
                    _pnlListaAtuacionesExpediente.ModoVista = Comun.Historial.pnlListaActuaciones.EModoVista.Notas;
                }

                return _pnlListaAtuacionesExpediente;
            }
        }

        /// <summary>
        /// Budget panel, hosted on pgTR. Like the emplazamiento panel, it starts with configuracion
        /// and expediente set to null.
        /// </summary>
        private Comun.Expedientes.Pestañas.pnlPestañaPresupuestosTR pnlPestañaPresupuestosTR1
        {
            get
            {
                if (_pnlPestañaPresupuestosTR1 == null)
                {
                    _pnlPestañaPresupuestosTR1 = new Comun.Expedientes.Pestañas.pnlPestañaPresupuestosTR();
                    ((Control)pgTR).Controls.Add(_pnlPestañaPresupuestosTR1);
                    _pnlPestañaPresupuestosTR1.configuracion = null;
                    _pnlPestañaPresupuestosTR1.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaPresupuestosTR1.expediente = null;
                    _pnlPestañaPresupuestosTR1.Location = new System.Drawing.Point(0, 0);
                    // MinimumSize keeps the panel at least 720x210 even when Fill docking would
                    // make it smaller, so on a smaller page the panel extends past the visible
                    // area.
                    _pnlPestañaPresupuestosTR1.MinimumSize = new Size(720, 210);
                    _pnlPestañaPresupuestosTR1.Name = "pnlPestañaPresupuestosTR1";
                    _pnlPestañaPresupuestosTR1.Size = new System.Drawing.Size(958, 223);
                    _pnlPestañaPresupuestosTR1.TabIndex = 0;

                }

                return _pnlPestañaPresupuestosTR1;
            }
        }

        /// <summary>
        /// Phases panel, hosted on pgFases. Its filters are always shown, and it uses the same
        /// delete-message settings as the per-client oportunidades panel, with "Fase" as the item
        /// name.
        /// </summary>
        private pnlPestañaFases pnlPestañaFases
        {
            get
            {
                if (_pnlPestañaFases == null)
                {
                    _pnlPestañaFases = new Comun.Expedientes.Pestañas.pnlPestañaFases();
                    ((Control)pgFases).Controls.Add(_pnlPestañaFases);
                    _pnlPestañaFases.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaFases.Location = new System.Drawing.Point(0, 0);
                    // EMostrarFiltros.Siempre here, whereas the history panels use Nunca and the
                    // oportunidades panels use BotonFiltrar.
                    _pnlPestañaFases.MostrarFiltros = Comun.Expedientes.Pestañas.pnlPestañaFases.EMostrarFiltros.Siempre;
                    _pnlPestañaFases.Name = "pnlPestañaFases";
                    _pnlPestañaFases.Size = new System.Drawing.Size(958, 223);
                    _pnlPestañaFases.TabIndex = 0;
                    _pnlPestañaFases.MsgBoxBajaConCheck = true;
                    _pnlPestañaFases.elementoEliminar = "Fase";
                }

                return _pnlPestañaFases;
            }
        }

        /// <summary>
        /// PersoX panel hosted on pgNotarias, with text-only grid buttons taken from the shared
        /// Disenho style enum.
        /// </summary>
        private Pestañas.pnlPestañaPersoX pnlPestañaPersoX2
        {
            get
            {
                if (_pnlPestañaPersoX2 == null)
                {
                    _pnlPestañaPersoX2 = new Comun.Expedientes.Pestañas.pnlPestañaPersoX();
                    ((Control)pgNotarias).Controls.Add(_pnlPestañaPersoX2);
                    _pnlPestañaPersoX2.Dock = DockStyle.Fill;
                    _pnlPestañaPersoX2.EstiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
                    _pnlPestañaPersoX2.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaPersoX2.Name = "pnlPestañaPersoX2";
                    _pnlPestañaPersoX2.Size = new System.Drawing.Size(958, 223);
                    _pnlPestañaPersoX2.TabIndex = 0;
                }

                return _pnlPestañaPersoX2;
            }
        }

        /// <summary>
        /// Peritos panel, hosted on pgPeritos, created with layout settings only.
        /// </summary>
        private pnlPestañaPeritos pnlPeritos
        {
            get
            {
                if (_pnlPeritos == null)
                {
                    _pnlPeritos = new Comun.Expedientes.Pestañas.pnlPestañaPeritos();
                    ((Control)pgPeritos).Controls.Add(_pnlPeritos);
                    _pnlPeritos.Dock = DockStyle.Fill;
                    _pnlPeritos.Location = new System.Drawing.Point(0, 0);
                    _pnlPeritos.Name = "pnlPeritos";
                    _pnlPeritos.Size = new System.Drawing.Size(958, 223);
                    _pnlPeritos.TabIndex = 0;
                }

                return _pnlPeritos;
            }
        }

        /// <summary>
        /// Company panel. It uses the same panel type as the worker, third-party and supplier
        /// panels, but with TabIndex 0 where those three use 1.
        /// </summary>
        private Comun.Expedientes.Pestañas.pnlPestañaClientes pnlPestañaCompañias
        {
            get
            {
                if (_pnlPestañaCompañias == null)
                {
                    _pnlPestañaCompañias = new Comun.Expedientes.Pestañas.pnlPestañaClientes();
                    ((Control)pgCompañias).Controls.Add(_pnlPestañaCompañias);
                    _pnlPestañaCompañias.Dock = DockStyle.Fill;
                    // icodprincipal -1 matches the other three client-type panels.
                    _pnlPestañaCompañias.icodprincipal = -1;
                    _pnlPestañaCompañias.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaCompañias.Name = "pnlPestañaCompañias";
                    _pnlPestañaCompañias.Size = new System.Drawing.Size(958, 223);
                    _pnlPestañaCompañias.TabIndex = 0;
                }

                // The cached company panel is returned, already parented to pgCompañias and docked
                // to fill it.
                return _pnlPestañaCompañias;
            }
        }

        #endregion



    }
}
