using Comun.Auxiliar;
using Comun.AppContext;
using Comun.Clientes.Auxiliar;
using Comun.Clientes.Formularios;
using Comun.Clientes.Frases;
using Modelo.Entidades;
using Modelo.Servicios.ServicioProyecto;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Modelo;
using DevExpress.XtraGrid.Views.Grid;
using Modelo.Gestion;
using Comun.Oportunidades;
using DevExpress.XtraRichEdit.Model;
using Modelo.Servicios.ServicioMIE;
using Modelo.Apis.ServicioOneDrive;
using Newtonsoft.Json;
using Comun.Expedientes.Pestañas;
using Comun.Expedientes;
using Modelo.Servicios.ShortCuts;
using DevExpress.Utils;
using Comun.Elementos;
using Modelo.Servicios.ServicioEmail;
using ICSharpCode.SharpZipLib.Zip;
using Comun.Auxiliar.WebGuardado;
using DevExpress.XtraReports.Localization;
using Comun.Historial;
using Comun.Configuracion;
using Modelo.Configuracion;
using Comun.FormacionBonificada;
using Comun.FormacionBonificada.Pestañas;
using Comun.Pestañas;
using Comun.Pestañas.VencimientoPolizas;
using Modelo.Entidades.Extended;
using Modelo.Servicios.ServicioExcepcionesAgenda;
using Comun.Oportunidades.Pestañas;
using DevExpress.Export.StoredSettings;
using DevExpress.XtraReports.UI;
using Comun.Clientes.Pestañas;
using Comun.Clientes.Pestañas.HorarioLaboral;
using Comun.CuentaBanco;
using DevExpress.XtraRichEdit.Import.Doc;
using DevExpress.XtraScheduler.Services.Implementation;
using Comun.Clientes.Flujo;
using Comun.Clientes.Paneles;
using Comun.Diagnosticos;
using Comun.Contactos;
using Comun.Colaboradores;
using Comun.Historial.HistoriaClinica;


using Comun.Correo;
using Modelo.Contexto;
using Touchless.Vision.Camera;
using static Modelo.Factorias.Servicios;
using Comun.Clientes.Pestañas.AppLinks;
using Comun.Centros.Paneles;
using Modelo.Entidades.Documentacion;
using Modelo.Documentacion;
using System.Drawing.Drawing2D;
using ModeloCloudClienteServidor.Respuestas;
using CloudBasedClient.Enumeradores;
using DevExpress.XtraPrinting.Export.Web;

namespace Comun.Clientes
{
    public partial class frmEditarCliente : MNMultipleForm, IActuNotificable, Comun.Auxiliar.IRefrescable
    {
        #region Variables
        /// <summary>
        /// Parameters: the code of the saved record and its file text.
        /// </summary>
        public delegate void ClienteGuardadoHandler(int icodcli, string ficha);

        public event ClienteGuardadoHandler ClienteGuardado;

        /// <summary>
        /// Read straight from the general data panel, so it reflects unsaved edits shown on screen.
        /// </summary>
        public string NombreCliente
        {
            get
            {
                return pnlDatosGenerales.nombreFicha;
            }
        }

        private int ButtonTabIndex = 2;
        private bool fInitialized = false;
        private bool EsAlta = false;
        private bool cambioConfigHisto = false;
        private bool cambioConfigEconomico = false;
        private bool EsSubCliente = false;
        /// <summary>
        /// -1 means no main client, matching the constructor's default argument.
        /// </summary>
        private int icodcliprincipal = -1;
        private Dictionary<string, System.Windows.Forms.Control> botones = new Dictionary<string, System.Windows.Forms.Control>();
        private ctlDatosActualizacion ctlDatosActualizacion1 = null;
        private bool _lanzarEventoRefrescarModulo = true;

        /// <summary>
        /// -1 until a record is loaded. The constructor sets it from the record passed in, or
        /// leaves it at -1 when none is given.
        /// </summary>
        public int icodcli { get; private set; } = -1;

        private bool inicializado = false;
        private bool inicializadoeventotipocliente = false;
        private bool esEditable = false;
        /// <summary>
        /// History editing starts enabled, while general editing starts disabled.
        /// </summary>
        private bool esHistoEditable = true;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so its handler can touch controls
        /// directly.
        /// </summary>
        private System.Windows.Forms.Timer timerLlamada = new System.Windows.Forms.Timer();
        private System.ComponentModel.IContainer components = null;

        #region Pestañas

        pnlPestañaNotas _pnlPestañaNotas1 = null;
        private pnlPestañaNotas pnlPestañaNotas1
        {
            get
            {
                if (_pnlPestañaNotas1 == null)
                {

                    // The backing field is assigned before anything reads the property again. So
                    // the tooltip line below can use pnlPestañaNotas1 without re-entering this
                    // branch or building a second panel. The index 1 passed here and the
                    // nombreNotasA label pair this panel with the first of the six notes tabs. The
                    // other notes getters use 2 to 6 with labels B to F.
                    _pnlPestañaNotas1 = new pnlPestañaNotas(contexto, configuracion.nombreNotasA, 1, this);

                    tabNotas1.Controls.Add(_pnlPestañaNotas1);



                    // 
                    // pnlPestañaNotas1
                    // 
                    this._pnlPestañaNotas1.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaNotas1.Margin = new System.Windows.Forms.Padding(3, 0, 0, 3);
                    this._pnlPestañaNotas1.Name = "pnlPestañaNotas1";
                    this._pnlPestañaNotas1.Padding = new System.Windows.Forms.Padding(3, 0, 5, 3);
                    this._pnlPestañaNotas1.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaNotas1.TabIndex = 0;
                    //
                    //pnlPestañaNotas1.txtNotas
                    //
                    pnlPestañaNotas1.txtNotas.ToolTip = "Incluir aquí información que se utiliza en el Front (para realizar llamadas y otras gestiones internas)";
                    // Dock Fill is applied last. It overrides the Location and Size set above,
                    // which only matter until the tab lays the panel out.
                    this._pnlPestañaNotas1.Dock = System.Windows.Forms.DockStyle.Fill;





                }
                return _pnlPestañaNotas1;
            }
        }

        pnlPestañaPerfil _pnlPestañaPerfil = null;
        private pnlPestañaPerfil pnlPestañaPerfil
        {
            get
            {
                if (_pnlPestañaPerfil == null)
                {
                    _pnlPestañaPerfil = new pnlPestañaPerfil(contexto);
                    tabPerfil.Controls.Add(_pnlPestañaPerfil);

                    // 
                    // pnlPestañaPerfil
                    // 
                    this._pnlPestañaPerfil.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaPerfil.Name = "pnlPestañaPerfil";
                    this._pnlPestañaPerfil.Padding = new System.Windows.Forms.Padding(3);
                    this._pnlPestañaPerfil.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaPerfil.TabIndex = 50;

                    _pnlPestañaPerfil.Dock = System.Windows.Forms.DockStyle.Fill;

                }
                return _pnlPestañaPerfil;
            }
        }




        pnlPestañaDocumentacion _pnlPestañaDocumentacion = null;
        private pnlPestañaDocumentacion pnlPestañaDocumentacion
        {
            get
            {
                if (_pnlPestañaDocumentacion == null)
                {
                    _pnlPestañaDocumentacion = new pnlPestañaDocumentacion();
                    tabDocumentacion.Controls.Add(_pnlPestañaDocumentacion);

                    this._pnlPestañaDocumentacion.Dock = System.Windows.Forms.DockStyle.Fill;
                    // These lines use the property inside its own getter. That does not recurse,
                    // because the backing field was assigned just above.
                    this.pnlPestañaDocumentacion.Location = new System.Drawing.Point(0, 0);
                    this.pnlPestañaDocumentacion.Name = "pnlPestañaDocumentacion";
                    this.pnlPestañaDocumentacion.Size = new System.Drawing.Size(967, 257);
                    this.pnlPestañaDocumentacion.TabIndex = 0;

                    // Subscribed inside the null check, so the handler is attached exactly once
                    // per form.
                    _pnlPestañaDocumentacion.MostrarAlertaFichero += PnlPestañaDocumentacion_MostrarAlertaFichero;
                }

                return _pnlPestañaDocumentacion;

            }
        }

        pnlPestañaContactos _pnlPestañaContactos = null;
        private pnlPestañaContactos pnlPestañaContactos
        {
            get
            {
                if (_pnlPestañaContactos == null)
                {
                    _pnlPestañaContactos = new pnlPestañaContactos(contexto);

                    tabContactos.Controls.Add(_pnlPestañaContactos);

                    this._pnlPestañaContactos.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaContactos.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaContactos.Name = "pnlPestañaContactos";
                    _pnlPestañaContactos.Size = new System.Drawing.Size(967, 257);
                    _pnlPestañaContactos.TabIndex = 0;
                }

                return _pnlPestañaContactos;

            }
        }



        pnlPestañaExpedientes _pnlPestañaExpedientes = null;
        private pnlPestañaExpedientes pnlPestañaExpedientes
        {
            get
            {
                if (_pnlPestañaExpedientes == null)
                {
                    _pnlPestañaExpedientes = new pnlPestañaExpedientes();

                    tabExpedientes.Controls.Add(_pnlPestañaExpedientes);

                    // 
                    // pnlPestañaExpedientes
                    // 
                    this._pnlPestañaExpedientes.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaExpedientes.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaExpedientes.Name = "pnlPestañaExpedientes";
                    this._pnlPestañaExpedientes.Size = new System.Drawing.Size(740, 249);
                    this._pnlPestañaExpedientes.TabIndex = 0;
                }

                return _pnlPestañaExpedientes;

            }
        }



        pnlPestañaDatosBancarios _pnlDatosBancarios = null;
        private pnlPestañaDatosBancarios pnlDatosBancarios
        {
            get
            {
                if (_pnlDatosBancarios == null)
                {
                    // Unlike most tabs, no Dock, Location or Size is set. The panel keeps its own
                    // default layout inside the tab.
                    _pnlDatosBancarios = new pnlPestañaDatosBancarios();

                    tabDatosBancarios.Controls.Add(_pnlDatosBancarios);
                }

                return _pnlDatosBancarios;

            }
        }




        pnlPestañaNotas _pnlPestañaNotas2 = null;

        private pnlPestañaNotas pnlPestañaNotas2
        {
            get
            {
                if (_pnlPestañaNotas2 == null)
                {

                    // Second notes panel, index 2 with label B. The index must stay distinct from
                    // the other notes panels, because it is what tells the instances apart.
                    _pnlPestañaNotas2 = new pnlPestañaNotas(contexto, configuracion.nombreNotasB, 2, this);

                    tabNotas2.Controls.Add(_pnlPestañaNotas2);

                    // 
                    // pnlPestañaNotas2
                    // 
                    this._pnlPestañaNotas2.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaNotas2.Margin = new System.Windows.Forms.Padding(3, 0, 0, 3);
                    this._pnlPestañaNotas2.Name = "pnlPestañaNotas2";
                    this._pnlPestañaNotas2.Padding = new System.Windows.Forms.Padding(3, 0, 5, 3);
                    this._pnlPestañaNotas2.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaNotas2.TabIndex = 0;


                    this._pnlPestañaNotas2.Dock = System.Windows.Forms.DockStyle.Fill;




                }
                return _pnlPestañaNotas2;
            }
        }
        pnlPestañaNotas _pnlPestañaNotas3 = null;

        private pnlPestañaNotas pnlPestañaNotas3
        {
            get
            {
                if (_pnlPestañaNotas3 == null)
                {
                    // Third notes panel, index 3 with label C.
                    _pnlPestañaNotas3 = new pnlPestañaNotas(contexto, configuracion.nombreNotasC, 3, this);
                    tabNotas3.Controls.Add(_pnlPestañaNotas3);
                    // 
                    // pnlPestañaNotas3
                    // 
                    this._pnlPestañaNotas3.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaNotas3.Margin = new System.Windows.Forms.Padding(3, 0, 0, 3);
                    this._pnlPestañaNotas3.Name = "pnlPestañaNotas3";
                    this._pnlPestañaNotas3.Padding = new System.Windows.Forms.Padding(3, 0, 5, 3);
                    this._pnlPestañaNotas3.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaNotas3.TabIndex = 0;
                    _pnlPestañaNotas3.Dock = System.Windows.Forms.DockStyle.Fill;

                }
                return _pnlPestañaNotas3;
            }
        }
        pnlPestañaNotas _pnlPestañaNotas4 = null;

        private pnlPestañaNotas pnlPestañaNotas4
        {
            get
            {
                if (_pnlPestañaNotas4 == null)
                {
                    // Fourth notes panel, index 4 with label D.
                    _pnlPestañaNotas4 = new pnlPestañaNotas(contexto, configuracion.nombreNotasD, 4, this);

                    tabNotas4.Controls.Add(_pnlPestañaNotas4);
                    // 
                    // pnlPestañaNotas4
                    // 
                    this._pnlPestañaNotas4.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaNotas4.Margin = new System.Windows.Forms.Padding(3, 0, 0, 3);
                    this._pnlPestañaNotas4.Name = "pnlPestañaNotas4";
                    this._pnlPestañaNotas4.Padding = new System.Windows.Forms.Padding(3, 0, 5, 3);
                    this._pnlPestañaNotas4.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaNotas4.TabIndex = 0;

                    this._pnlPestañaNotas4.Dock = System.Windows.Forms.DockStyle.Fill;




                }
                return _pnlPestañaNotas4;
            }
        }
        pnlPestañaNotas _pnlPestañaNotas5 = null;

        private pnlPestañaNotas pnlPestañaNotas5
        {
            get
            {
                if (_pnlPestañaNotas5 == null)
                {

                    // Fifth notes panel, index 5 with label E.
                    _pnlPestañaNotas5 = new pnlPestañaNotas(contexto, configuracion.nombreNotasE, 5, this);

                    tabNotas5.Controls.Add(_pnlPestañaNotas5);


                    // 
                    // pnlPestañaNotas5
                    // 
                    this._pnlPestañaNotas5.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaNotas5.Margin = new System.Windows.Forms.Padding(3, 0, 0, 3);
                    this._pnlPestañaNotas5.Name = "pnlPestañaNotas5";
                    this._pnlPestañaNotas5.Padding = new System.Windows.Forms.Padding(3, 0, 5, 3);
                    this._pnlPestañaNotas5.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaNotas5.TabIndex = 0;

                    this._pnlPestañaNotas5.Dock = System.Windows.Forms.DockStyle.Fill;




                }
                return _pnlPestañaNotas5;
            }
        }
        pnlPestañaNotas _pnlPestañaNotas6 = null;

        private pnlPestañaNotas pnlPestañaNotas6
        {
            get
            {
                if (_pnlPestañaNotas6 == null)
                {

                    // Sixth notes panel, index 6 with label F.
                    _pnlPestañaNotas6 = new pnlPestañaNotas(contexto, configuracion.nombreNotasF, 6, this);
                    tabNotas6.Controls.Add(_pnlPestañaNotas6);
                    // 
                    // pnlPestañaNotas6
                    // 
                    this._pnlPestañaNotas6.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaNotas6.Margin = new System.Windows.Forms.Padding(3, 0, 0, 3);
                    this._pnlPestañaNotas6.Name = "pnlPestañaNotas6";
                    this._pnlPestañaNotas6.Padding = new System.Windows.Forms.Padding(3, 0, 5, 3);
                    this._pnlPestañaNotas6.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaNotas6.TabIndex = 0;

                    this._pnlPestañaNotas6.Dock = System.Windows.Forms.DockStyle.Fill;




                }
                return _pnlPestañaNotas6;
            }
        }
        pnlPestañaOtrosDatos _pnlPestañaOtrosDatos = null;

        private pnlPestañaOtrosDatos pnlPestañaOtrosDatos
        {
            get
            {
                if (_pnlPestañaOtrosDatos == null)
                {
                    _pnlPestañaOtrosDatos = new pnlPestañaOtrosDatos();

                    // Only this first "other data" panel gets the sub-client fiscal exclusion.
                    // Nothing here ever sets it back to false, and OtrosDatos2 and OtrosDatos3
                    // never receive it.
                    if (configuracion.bInformacionFiscalSubClientes)
                        _pnlPestañaOtrosDatos.marcarExcluyeInfFiscSubCli = true;

                    tabOtrosDatos.Controls.Add(_pnlPestañaOtrosDatos);

                    // 
                    // pnlPestañaOtrosDatos
                    // 
                    this._pnlPestañaOtrosDatos.Dock = DockStyle.Fill;
                    this._pnlPestañaOtrosDatos.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaOtrosDatos.Name = "pnlPestañaOtrosDatos";
                    this._pnlPestañaOtrosDatos.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaOtrosDatos.TabIndex = 0;



                }
                return _pnlPestañaOtrosDatos;
            }
        }





        pnlPestañaLinks _pnlPestañaLinks = null;

        private pnlPestañaLinks pnlPestañaLinks
        {
            get
            {
                if (_pnlPestañaLinks == null)
                {
                    _pnlPestañaLinks = new pnlPestañaLinks(contexto);

                    tabLinks.Controls.Add(_pnlPestañaLinks);
                    // 
                    // pnlPestañaLinks
                    // 
                    this._pnlPestañaLinks.Dock = DockStyle.Fill;
                    this._pnlPestañaLinks.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaLinks.Name = "pnlPestañaLinks";
                    this._pnlPestañaLinks.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaLinks.TabIndex = 0;
                }
                return _pnlPestañaLinks;
            }
        }



        pnlPestañaClientes _pnlPestañaTrabajadores = null;

        private pnlPestañaClientes pnlPestañaTrabajadores
        {
            get
            {
                if (_pnlPestañaTrabajadores == null)
                {
                    // Several client-list panels share the Name "pnlPestañaClientes". Each lives
                    // on its own tab page, so the name is unique only within that page.
                    _pnlPestañaTrabajadores = new pnlPestañaClientes("Pestaña trabajadores");

                    tabTrabajadores.Controls.Add(_pnlPestañaTrabajadores);
                    // 
                    // pnlPestañaTrabajadores
                    // 
                    this._pnlPestañaTrabajadores.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaTrabajadores.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaTrabajadores.Name = "pnlPestañaClientes";
                    this._pnlPestañaTrabajadores.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaTrabajadores.TabIndex = 0;

                    // Both events are hooked inside the null check, so a saved child record
                    // triggers this form's handlers once, however often the property is read.
                    _pnlPestañaTrabajadores.GuardarDatosFichaEventHandler += OnClienteSave;
                    _pnlPestañaTrabajadores.ClienteGuardado += _pnlPestañaTrabajadores_ClienteGuardado;
                }

                return _pnlPestañaTrabajadores;

            }
        }


        pnlPestañaColaboradores _pnlPestañaColaboradores = null;
        private pnlPestañaColaboradores pnlPestañaColaboradores
        {
            get
            {
                if (_pnlPestañaColaboradores == null)
                {
                    _pnlPestañaColaboradores = new pnlPestañaColaboradores();

                    tabColaboradores.Controls.Add(_pnlPestañaColaboradores);
                    // 
                    // pnlPestañaColaboradores
                    // 
                    this._pnlPestañaColaboradores.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaColaboradores.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaColaboradores.Name = "pnlPestañaColaboradores";
                    this._pnlPestañaColaboradores.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaColaboradores.TabIndex = 0;
                }

                return _pnlPestañaColaboradores;

            }
        }


        pnlPestañaOtrosDatos _pnlPestañaOtrosDatos2 = null;

        private pnlPestañaOtrosDatos pnlPestañaOtrosDatos2
        {
            get
            {
                if (_pnlPestañaOtrosDatos2 == null)
                {
                    _pnlPestañaOtrosDatos2 = new pnlPestañaOtrosDatos();

                    tabOtrosDatos2.Controls.Add(_pnlPestañaOtrosDatos2);

                    // 
                    // pnlPestañaOtrosDatos2
                    // 
                    this._pnlPestañaOtrosDatos2.Dock = DockStyle.Fill;
                    this._pnlPestañaOtrosDatos2.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaOtrosDatos2.Name = "pnlPestañaOtrosDatos2";
                    this._pnlPestañaOtrosDatos2.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaOtrosDatos2.TabIndex = 0;

                }
                return _pnlPestañaOtrosDatos2;
            }
        }


        pnlPestañaOtrosDatos _pnlPestañaOtrosDatos3 = null;

        private pnlPestañaOtrosDatos pnlPestañaOtrosDatos3
        {
            get
            {
                if (_pnlPestañaOtrosDatos3 == null)
                {
                    _pnlPestañaOtrosDatos3 = new pnlPestañaOtrosDatos();

                    tabOtrosDatos3.Controls.Add(_pnlPestañaOtrosDatos3);

                    // 
                    // pnlPestañaOtrosDatos3
                    // 
                    this._pnlPestañaOtrosDatos3.Dock = DockStyle.Fill;
                    this._pnlPestañaOtrosDatos3.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaOtrosDatos3.Name = "pnlPestañaOtrosDatos3";
                    this._pnlPestañaOtrosDatos3.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaOtrosDatos3.TabIndex = 0;

                }
                return _pnlPestañaOtrosDatos3;
            }
        }


        pnlPestañaClientes _pnlPestañaAlumnos = null;

        private pnlPestañaClientes pnlPestañaAlumnos
        {
            get
            {
                if (_pnlPestañaAlumnos == null)
                {
                    // The tab caption comes from the configured name for pupils, while some
                    // sibling panels use fixed text.
                    _pnlPestañaAlumnos = new pnlPestañaClientes(configuracion.nombreAlumnos);

                    tabAlumnos.Controls.Add(_pnlPestañaAlumnos);

                    // 
                    // pnlPestañaAlumnos
                    // 
                    this._pnlPestañaAlumnos.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaAlumnos.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaAlumnos.Name = "pnlPestañaClientes";
                    this._pnlPestañaAlumnos.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaAlumnos.TabIndex = 0;

                    // Same wiring as the workers panel: save requests go to OnClienteSave and
                    // saved records to a per-tab handler.
                    _pnlPestañaAlumnos.GuardarDatosFichaEventHandler += OnClienteSave;
                    _pnlPestañaAlumnos.ClienteGuardado += _pnlPestañaAlumnos_ClienteGuardado;

                }

                return _pnlPestañaAlumnos;

            }
        }


        pnlPestañaClientes _pnlPestañaTerceros = null;

        private pnlPestañaClientes pnlPestañaTerceros
        {
            get
            {
                if (_pnlPestañaTerceros == null)
                {
                    _pnlPestañaTerceros = new pnlPestañaClientes("Pestaña Terceros");

                    tabTerceros.Controls.Add(_pnlPestañaTerceros);
                    // 
                    // pnlPestañaTerceros
                    // 
                    this._pnlPestañaTerceros.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaTerceros.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaTerceros.Name = "pnlPestañaClientes";
                    this._pnlPestañaTerceros.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaTerceros.TabIndex = 0;

                    // Same save and saved-record wiring as the other client-list panels.
                    _pnlPestañaTerceros.GuardarDatosFichaEventHandler += OnClienteSave;
                    _pnlPestañaTerceros.ClienteGuardado += _pnlPestañaTerceros_ClienteGuardado;

                }

                return _pnlPestañaTerceros;

            }
        }


        pnlPestañaClientes _pnlPestañaPacientes = null;

        private pnlPestañaClientes pnlPestañaPacientes
        {
            get
            {
                if (_pnlPestañaPacientes == null)
                {
                    _pnlPestañaPacientes = new pnlPestañaClientes(configuracion.nombrePacientes);

                    tabPacientes.Controls.Add(_pnlPestañaPacientes);
                    // 
                    // pnlPestañaPacientes
                    // 
                    this._pnlPestañaPacientes.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaPacientes.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaPacientes.Name = "pnlPestañaClientes";
                    this._pnlPestañaPacientes.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaPacientes.TabIndex = 0;

                    // Same save and saved-record wiring as the other client-list panels.
                    _pnlPestañaPacientes.GuardarDatosFichaEventHandler += OnClienteSave;
                    _pnlPestañaPacientes.ClienteGuardado += _pnlPestañaPacientes_ClienteGuardado;
                }

                return _pnlPestañaPacientes;

            }
        }
        pnlPestañaClientes _pnlPestañaClientes = null;

        private pnlPestañaClientes pnlPestañaClientes
        {
            get
            {
                if (_pnlPestañaClientes == null)
                {
                    _pnlPestañaClientes = new pnlPestañaClientes("Pestaña clientes");

                    tabClientes.Controls.Add(_pnlPestañaClientes);
                    // 
                    // pnlPestañaClientes
                    // 
                    this._pnlPestañaClientes.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaClientes.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaClientes.Name = "pnlPestañaClientes";
                    this._pnlPestañaClientes.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaClientes.TabIndex = 0;

                    // Same save and saved-record wiring as the other client-list panels.
                    _pnlPestañaClientes.GuardarDatosFichaEventHandler += OnClienteSave;
                    _pnlPestañaClientes.ClienteGuardado += _pnlPestañaClientes_ClienteGuardado;
                }

                return _pnlPestañaClientes;

            }
        }
        pnlListaActuaciones _pnlListaActuaciones = null;
        private pnlListaActuaciones pnlListaActuaciones
        {
            get
            {
                if (_pnlListaActuaciones == null)
                {
                    // The history tab and the case-file history tab get separate instances built
                    // with the same arguments. They do not share state.
                    _pnlListaActuaciones = new pnlListaActuaciones(contexto, Comun.Auxiliar.MNElementList.EMostrarFiltros.BotonFiltrar);
                    _pnlListaActuaciones.Dock = DockStyle.Fill;
                    tabHistoria.Controls.Add(_pnlListaActuaciones);
                }
                return _pnlListaActuaciones;
            }
        }

        pnlListaActuaciones _pnlListaActuacionesExpediente = null;
        private pnlListaActuaciones pnlListaActuacionesExpediente
        {
            get
            {
                if (_pnlListaActuacionesExpediente == null)
                {
                    // Separate from pnlListaActuaciones above, even though it is built the same
                    // way.
                    _pnlListaActuacionesExpediente = new pnlListaActuaciones(contexto, Comun.Auxiliar.MNElementList.EMostrarFiltros.BotonFiltrar);
                    _pnlListaActuacionesExpediente.Dock = DockStyle.Fill;
                    tabHistExpediente.Controls.Add(_pnlListaActuacionesExpediente);
                }
                return _pnlListaActuacionesExpediente;
            }
        }
        pnlPestañaClientes _pnlPestañaMutuas = null;

        private pnlPestañaClientes pnlPestañaMutuas
        {
            get
            {
                if (_pnlPestañaMutuas == null)
                {
                    _pnlPestañaMutuas = new pnlPestañaClientes(configuracion.nombreMutuas);

                    tabMutuas.Controls.Add(_pnlPestañaMutuas);
                    // 
                    // pnlPestañaMutuas
                    // 
                    this._pnlPestañaMutuas.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaMutuas.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaMutuas.Name = "pnlPestañaClientes";
                    this._pnlPestañaMutuas.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaMutuas.TabIndex = 0;

                    // Only the save request is wired. This panel has no ClienteGuardado handler,
                    // unlike the workers, clients and patients panels.
                    _pnlPestañaMutuas.GuardarDatosFichaEventHandler += OnClienteSave;
                }

                return _pnlPestañaMutuas;

            }
        }



        pnlPestañaClientes _pnlPestañaPotenciales = null;

        private pnlPestañaClientes pnlPestañaPotenciales
        {
            get
            {
                if (_pnlPestañaPotenciales == null)
                {
                    _pnlPestañaPotenciales = new pnlPestañaClientes("Pestaña clientes potenciales");

                    tabPotenciales.Controls.Add(_pnlPestañaPotenciales);
                    // 
                    // pnlPestañaPotenciales
                    // 
                    this._pnlPestañaPotenciales.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaPotenciales.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaPotenciales.Name = "pnlPestañaClientes";
                    this._pnlPestañaPotenciales.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaPotenciales.TabIndex = 0;

                    // Both save and saved-record events are wired, as for the main client-list
                    // panels.
                    _pnlPestañaPotenciales.GuardarDatosFichaEventHandler += OnClienteSave;

                    _pnlPestañaPotenciales.ClienteGuardado += _pnlPestañaPotenciales_ClienteGuardado;
                }

                return _pnlPestañaPotenciales;

            }
        }



        PnlPestañaClipersX _pnlPestañaClipers5 = null;

        private PnlPestañaClipersX pnlPestañaClipers5
        {
            get
            {
                if (_pnlPestañaClipers5 == null)
                {
                    // The second argument 5 identifies which clipers data set the panel shows.
                    _pnlPestañaClipers5 = new PnlPestañaClipersX("Pestaña datos clipers 5", 5);

                    tabClipers5.Controls.Add(_pnlPestañaClipers5);
                    // 
                    // pnlPestañaClipers5
                    // 
                    _pnlPestañaClipers5.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaClipers5.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaClipers5.Name = "pnlPestañaClipers";
                    _pnlPestañaClipers5.Size = new System.Drawing.Size(967, 257);
                    _pnlPestañaClipers5.TabIndex = 0;

                    // Save requests from this panel go through the same OnClienteSave path as the
                    // client lists.
                    _pnlPestañaClipers5.GuardarDatosFichaEventHandler += OnClienteSave;
                }

                return _pnlPestañaClipers5;

            }
        }



        PnlPestañaClipersX _pnlPestañaDirecciones = null;

        private PnlPestañaClipersX pnlPestañaDirecciones
        {
            get
            {
                if (_pnlPestañaDirecciones == null)
                {
                    // The same panel class as the clipers tab, with 0 and two extra true flags,
                    // reused for additional addresses.
                    _pnlPestañaDirecciones = new PnlPestañaClipersX("Direcciones adicionales", 0, true, true);

                    tabDirecciones.Controls.Add(_pnlPestañaDirecciones);
                    // 
                    // pnlPestañaDirecciones
                    // 
                    _pnlPestañaDirecciones.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaDirecciones.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaDirecciones.Name = "pnlPestañaClipers";
                    _pnlPestañaDirecciones.Size = new System.Drawing.Size(967, 257);
                    _pnlPestañaDirecciones.TabIndex = 0;

                    // Save requests from the address panel also go through OnClienteSave.
                    _pnlPestañaDirecciones.GuardarDatosFichaEventHandler += OnClienteSave;
                }

                return _pnlPestañaDirecciones;

            }
        }


        panelActuaciones _panelActuacionesRelacionadas = null;
        private panelActuaciones panelActuacionesRelacionadas
        {
            get
            {
                if (_panelActuacionesRelacionadas == null)
                {
                    // No Dock or size is set, so the panel keeps its own layout inside the tab.
                    _panelActuacionesRelacionadas = new panelActuaciones("Act relacionadas pestañaClientes");
                    tabActuacRel.Controls.Add(_panelActuacionesRelacionadas);

                }

                return _panelActuacionesRelacionadas;
            }
        }

        pnlPestañaBonos _pnlPestañaBonos = null;
        private pnlPestañaBonos pnlPestañaBonos
        {
            get
            {
                if (_pnlPestañaBonos == null)
                {
                    // No Dock or size is set, so the panel keeps its own layout inside the tab.
                    _pnlPestañaBonos = new pnlPestañaBonos();
                    tabBonos.Controls.Add(_pnlPestañaBonos);
                }

                return _pnlPestañaBonos;

            }
        }
        Comun.Obligaciones.pnlPestañaObligaciones _pnlPestañaObligaciones = null;

        private Comun.Obligaciones.pnlPestañaObligaciones pnlPestañaObligaciones
        {
            get
            {
                if (_pnlPestañaObligaciones == null)
                {
                    _pnlPestañaObligaciones = new Comun.Obligaciones.pnlPestañaObligaciones(contexto);

                    tabObligaciones.Controls.Add(_pnlPestañaObligaciones);
                    // 
                    // pnlPestañaObligaciones
                    // 
                    this._pnlPestañaObligaciones.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaObligaciones.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaObligaciones.Name = "pnlPestañaObligaciones";
                    this._pnlPestañaObligaciones.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaObligaciones.TabIndex = 0;
                }

                return _pnlPestañaObligaciones;

            }
        }
        pnlDatosSociales _pnlDatosSociales = null;
        private pnlDatosSociales pnlDatosSociales
        {
            get
            {
                if (_pnlDatosSociales == null)
                {
                    _pnlDatosSociales = new pnlDatosSociales(contexto);
                    tabRedesSociales.Controls.Add(_pnlDatosSociales);
                    this._pnlDatosSociales.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlDatosSociales.Location = new System.Drawing.Point(0, 0);
                    this._pnlDatosSociales.Name = "pnlRedesSociales";
                    this._pnlDatosSociales.Size = new System.Drawing.Size(967, 257);
                    this._pnlDatosSociales.TabIndex = 0;
                }

                return _pnlDatosSociales;
            }
        }

        pnlDatosFiscales _pnlDatosFiscales = null;
        private pnlDatosFiscales pnlDatosFiscales
        {
            get
            {
                if (_pnlDatosFiscales == null)
                {
                    _pnlDatosFiscales = new pnlDatosFiscales();
                    tabDatosFiscales.Controls.Add(_pnlDatosFiscales);
                    this._pnlDatosFiscales.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlDatosFiscales.Location = new System.Drawing.Point(0, 0);
                    this._pnlDatosFiscales.Name = "pnlDatosFiscales";
                    this._pnlDatosFiscales.Size = new System.Drawing.Size(967, 257);
                    this._pnlDatosFiscales.TabIndex = 0;
                }

                return _pnlDatosFiscales;
            }
        }

        pnlVenPolizas _pnlPestañaVenPolizas = null;
        private pnlVenPolizas pnlPestañaVenPolizas
        {
            get
            {
                if (_pnlPestañaVenPolizas == null)
                {
                    // The false argument and the company and instance come from this form's
                    // contexto, read at the moment the tab is first built.
                    _pnlPestañaVenPolizas = new pnlVenPolizas(false, numEmpresa, instancia);
                    tabVencimientoPolizas.Controls.Add(_pnlPestañaVenPolizas);
                    this._pnlPestañaVenPolizas.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaVenPolizas.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaVenPolizas.Name = "pnlPestañaVenPolizas";
                    this._pnlPestañaVenPolizas.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaVenPolizas.TabIndex = 0;
                }

                return _pnlPestañaVenPolizas;
            }
        }

        pnlPestañaFBonificadaAlum _pnlPestañaFBonificadaAlum = null;
        private pnlPestañaFBonificadaAlum pnlPestañaFBonificadaAlum
        {
            get
            {
                if (_pnlPestañaFBonificadaAlum == null)
                {
                    _pnlPestañaFBonificadaAlum = new pnlPestañaFBonificadaAlum();
                    tabFormacionBonificadaAlum.Controls.Add(_pnlPestañaFBonificadaAlum);

                }

                return _pnlPestañaFBonificadaAlum;

            }
        }

        pnlPestañaSubClientes _pnlPestañaSubClientes = null;
        private pnlPestañaSubClientes pnlPestañaSubClientes
        {
            get
            {
                if (_pnlPestañaSubClientes == null)
                {
                    _pnlPestañaSubClientes = new pnlPestañaSubClientes(contexto);
                    tabSubClientes.Controls.Add(_pnlPestañaSubClientes);
                    this._pnlPestañaSubClientes.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaSubClientes.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaSubClientes.Name = "pnlPestañaSubClientes";
                    this._pnlPestañaSubClientes.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaSubClientes.TabIndex = 0;
                    // Only the saved-record event is wired here. Sub-client saves do not go
                    // through OnClienteSave.
                    _pnlPestañaSubClientes.ClienteGuardado += _pnlPestañaSubClientes_ClienteGuardado;
                }

                return _pnlPestañaSubClientes;

            }
        }

        pnlPestañaClientes _pnlPestañaFinanciadores = null;

        private pnlPestañaClientes pnlPestañaFinanciadores
        {
            get
            {
                if (_pnlPestañaFinanciadores == null)
                {
                    _pnlPestañaFinanciadores = new pnlPestañaClientes(configuracion.nombreFinanciadores);

                    tabFinanciadores.Controls.Add(_pnlPestañaFinanciadores);

                    // 
                    // pnlPestañaFinanciadores
                    // 
                    this._pnlPestañaFinanciadores.Dock = System.Windows.Forms.DockStyle.Fill;
                    // No Location or Size is set. Dock Fill alone decides the panel's bounds.
                    this._pnlPestañaFinanciadores.Name = "pnlPestañaClientes";
                    this._pnlPestañaFinanciadores.TabIndex = 0;

                    // Only the save request is wired, as for the mutual insurers panel.
                    _pnlPestañaFinanciadores.GuardarDatosFichaEventHandler += OnClienteSave;
                }

                return _pnlPestañaFinanciadores;

            }
        }



        pnlPestañaMedicacion _pnlPestañaMedicacion = null;

        private pnlPestañaMedicacion pnlPestañaMedicacion
        {
            get
            {
                if (_pnlPestañaMedicacion == null)
                {
                    _pnlPestañaMedicacion = new pnlPestañaMedicacion();


                    tabMedicacion.Controls.Add(_pnlPestañaMedicacion);
                    // 
                    // pnlPestañaMedicacion
                    // 
                    _pnlPestañaMedicacion.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaMedicacion.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaMedicacion.Name = "pnlPestañaMedicacion";
                    _pnlPestañaMedicacion.Size = new System.Drawing.Size(740, 249);
                    _pnlPestañaMedicacion.TabIndex = 0;
                }
                return _pnlPestañaMedicacion;
            }

        }

        pnlPestañaDiagnosticos _pnlPestañaDiagnosticos = null;
        private pnlPestañaDiagnosticos pnlPestañaDiagnosticos
        {
            get
            {
                if (_pnlPestañaDiagnosticos == null)
                {
                    _pnlPestañaDiagnosticos = new pnlPestañaDiagnosticos();

                    tabDiagnosticos.Controls.Add(_pnlPestañaDiagnosticos);
                    // 
                    // pnlPestañaDiagnosticos
                    // 
                    this._pnlPestañaDiagnosticos.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaDiagnosticos.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaDiagnosticos.Name = "pnlPestañaDiagnosticos";
                    this._pnlPestañaDiagnosticos.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestañaDiagnosticos.TabIndex = 0;
                }
                return _pnlPestañaDiagnosticos;
            }

        }




        pnlPestañaClientes _pnlPestañaTutores = null;

        private pnlPestañaClientes pnlPestañaTutores
        {
            get
            {
                if (_pnlPestañaTutores == null)
                {
                    _pnlPestañaTutores = new pnlPestañaClientes(configuracion.nombreTutores);
                    tabTutores.Controls.Add(_pnlPestañaTutores);
                    // 
                    // pnlPestañaTutores
                    // 
                    _pnlPestañaTutores.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaTutores.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaTutores.Name = "pnlPestañaClientes";
                    _pnlPestañaTutores.Size = new System.Drawing.Size(967, 257);
                    _pnlPestañaTutores.TabIndex = 0;

                    _pnlPestañaTutores.GuardarDatosFichaEventHandler += OnClienteSave;
                    // Save and saved-record events are both wired, as for the other client-list
                    // panels.
                    _pnlPestañaTutores.ClienteGuardado += _pnlPestañaTutores_ClienteGuardado;
                }

                return _pnlPestañaTutores;

            }
        }


        pnlCentros _pnlCentros = null;

        private pnlCentros pnlCentros
        {
            get
            {
                if (_pnlCentros == null)
                {
                    // Here the panel is configured before it is added to its tab page, the reverse
                    // of the other getters. The end state is the same.
                    _pnlCentros = new pnlCentros(false);
                    // 
                    // pnlCentros
                    // 
                    _pnlCentros.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlCentros.Location = new System.Drawing.Point(0, 0);
                    _pnlCentros.Name = "pnlCentros";
                    _pnlCentros.Size = new System.Drawing.Size(967, 257);
                    _pnlCentros.TabIndex = 0;

                    tabCentros.Controls.Add(_pnlCentros);
                }
                return _pnlCentros;
            }
        }

        pnlPestañaClientes _pnlPestañaVoluntarios = null;

        private pnlPestañaClientes pnlPestañaVoluntarios
        {
            get
            {
                if (_pnlPestañaVoluntarios == null)
                {
                    _pnlPestañaVoluntarios = new pnlPestañaClientes(configuracion.nombreVoluntarios);
                    tabVoluntarios.Controls.Add(_pnlPestañaVoluntarios);
                    // 
                    // pnlPestañaVoluntarios
                    // 
                    _pnlPestañaVoluntarios.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaVoluntarios.Location = new System.Drawing.Point(0, 0);
                    _pnlPestañaVoluntarios.Name = "pnlPestañaClientes";
                    _pnlPestañaVoluntarios.Size = new System.Drawing.Size(967, 257);
                    _pnlPestañaVoluntarios.TabIndex = 0;

                    _pnlPestañaVoluntarios.GuardarDatosFichaEventHandler += OnClienteSave;

                    // Save and saved-record events are both wired, as for the other client-list
                    // panels.
                    _pnlPestañaVoluntarios.ClienteGuardado += _pnlPestañaVoluntarios_ClienteGuardado;
                }
                return _pnlPestañaVoluntarios;
            }


        }

        pnlHorarioLaboral _pnlHorarioLaboral = null;

        private pnlHorarioLaboral pnlHorarioLaboral
        {
            get
            {
                if (_pnlHorarioLaboral == null)
                {

                    _pnlHorarioLaboral = new pnlHorarioLaboral();
                    tabHorarioLaboral.Controls.Add(_pnlHorarioLaboral);

                    _pnlHorarioLaboral.Dock = System.Windows.Forms.DockStyle.Fill;
                    // Empty filters, so the panel starts unfiltered with its filter bar always
                    // visible and the modify button hidden.
                    _pnlHorarioLaboral.filtroBase = "";
                    _pnlHorarioLaboral.filtroRapido = "";
                    _pnlHorarioLaboral.Location = new System.Drawing.Point(0, 0);
                    _pnlHorarioLaboral.MostrarBotonModificar = false;
                    _pnlHorarioLaboral.MostrarFiltros = MNElementList.EMostrarFiltros.Siempre;
                    _pnlHorarioLaboral.Name = "pnlHorarioLaboral";
                    _pnlHorarioLaboral.MsgBoxAlternativo = true;
                    _pnlHorarioLaboral.PermiteModificar = true;
                    _pnlHorarioLaboral.Size = new System.Drawing.Size(967, 257);
                    _pnlHorarioLaboral.TabIndex = 0;
                }
                return _pnlHorarioLaboral;
            }


        }
        pnlPestañaOportunidades _pnlPestanaRecobros = null;

        private pnlPestañaOportunidades pnlPestanaRecobros
        {
            get
            {
                if (_pnlPestanaRecobros == null)
                {
                    _pnlPestanaRecobros = new pnlPestañaOportunidades();
                    tabRecobros.Controls.Add(_pnlPestanaRecobros);
                    this._pnlPestanaRecobros.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestanaRecobros.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestanaRecobros.Name = "pnlPestanaRecobros";
                    this._pnlPestanaRecobros.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestanaRecobros.TabIndex = 0;
                    // REC restricts this panel to recovery items. The recovery, order and task
                    // panels hide the duplicate, invoice and transfer buttons. Only the combined
                    // panel further down shows them.
                    _pnlPestanaRecobros.tipoOportunidad = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.REC;
                    _pnlPestanaRecobros.MostrarFiltros = pnlPestañaOportunidades.EMostrarFiltros.BotonFiltrar;
                    _pnlPestanaRecobros.MostrarBotonAltas = true;
                    _pnlPestanaRecobros.MostrarBotonDuplicar = false;
                    _pnlPestanaRecobros.MostrarBotonFacturar = false;
                    _pnlPestanaRecobros.MostrarBotonTraspasar = false;
                    _pnlPestanaRecobros.RecargarSiempre = false;
                    _pnlPestanaRecobros.MostrarPanelHistorialOportunidad = false;
                    _pnlPestanaRecobros.MsgBoxBajaConCheck = true;
                    _pnlPestanaRecobros.elementoEliminar = "Recobro";
                }
                return _pnlPestanaRecobros;
            }
        }

        pnlPestañaOportunidades _pnlPestanaPedidos = null;

        private pnlPestañaOportunidades pnlPestanaPedidos
        {
            get
            {
                if (_pnlPestanaPedidos == null)
                {
                    _pnlPestanaPedidos = new pnlPestañaOportunidades();
                    tabPedidos.Controls.Add(_pnlPestanaPedidos);
                    this._pnlPestanaPedidos.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestanaPedidos.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestanaPedidos.Name = "pnlPestanaPedidos";
                    this._pnlPestanaPedidos.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestanaPedidos.TabIndex = 0;
                    // COM restricts this panel to purchase orders, otherwise configured like the
                    // recovery panel.
                    _pnlPestanaPedidos.tipoOportunidad = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.COM;
                    _pnlPestanaPedidos.MostrarFiltros = pnlPestañaOportunidades.EMostrarFiltros.BotonFiltrar;
                    _pnlPestanaPedidos.MostrarBotonAltas = true;
                    _pnlPestanaPedidos.MostrarBotonDuplicar = false;
                    _pnlPestanaPedidos.MostrarBotonFacturar = false;
                    _pnlPestanaPedidos.MostrarBotonTraspasar = false;
                    _pnlPestanaPedidos.RecargarSiempre = false;
                    _pnlPestanaPedidos.MostrarPanelHistorialOportunidad = false;
                    _pnlPestanaPedidos.MsgBoxBajaConCheck = true;
                    _pnlPestanaPedidos.elementoEliminar = "Compra";
                }
                return _pnlPestanaPedidos;
            }
        }

        pnlPestañaOportunidades _pnlPestanaOporcli = null;

        private pnlPestañaOportunidades pnlPestanaOporcli
        {
            get
            {
                if (_pnlPestanaOporcli == null)
                {
                    _pnlPestanaOporcli = new pnlPestañaOportunidades();
                    tabAtencionCliente.Controls.Add(_pnlPestanaOporcli);
                    this._pnlPestanaOporcli.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestanaOporcli.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestanaOporcli.Name = "pnlPestanaOporcli";
                    this._pnlPestanaOporcli.Size = new System.Drawing.Size(967, 257);
                    this._pnlPestanaOporcli.TabIndex = 0;
                    // OPO restricts this panel to customer service tasks.
                    _pnlPestanaOporcli.tipoOportunidad = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.OPO;
                    _pnlPestanaOporcli.MostrarFiltros = pnlPestañaOportunidades.EMostrarFiltros.BotonFiltrar;
                    _pnlPestanaOporcli.MostrarBotonAltas = true;
                    _pnlPestanaOporcli.MostrarBotonDuplicar = false;
                    _pnlPestanaOporcli.MostrarBotonFacturar = false;
                    // The partial invoicing button appears only when both the customer service
                    // module and sending quotes to tasks are enabled. Unlike the other getters,
                    // this reads Comun.AppContext.AppContext.configuracion rather than this form's
                    // contexto.
                    _pnlPestanaOporcli.setVisibilidadBtnFacturarParcial(Comun.AppContext.AppContext.configuracion.bVerAtencionCliente && Comun.AppContext.AppContext.configuracion.bEnviarPresupuestoATarea);
                    _pnlPestanaOporcli.MostrarBotonTraspasar = false;
                    _pnlPestanaOporcli.RecargarSiempre = false;
                    _pnlPestanaOporcli.MostrarPanelHistorialOportunidad = false;
                    _pnlPestanaOporcli.MsgBoxBajaConCheck = true;
                    _pnlPestanaOporcli.elementoEliminar = "Tarea";
                }
                return _pnlPestanaOporcli;
            }
        }

        pnlPestañaOportunidades _pnlPestañaOportunidades = null;

        private pnlPestañaOportunidades pnlPestañaOportunidades
        {
            get
            {
                if (_pnlPestañaOportunidades == null)
                {
                    _pnlPestañaOportunidades = new pnlPestañaOportunidades();
                    tabOportunidades.Controls.Add(_pnlPestañaOportunidades);
                    // Marked as not loaded right after it is added, so its data loads later, not
                    // as part of building the panel.
                    _pnlPestañaOportunidades.DatosCargados = false;
                    this._pnlPestañaOportunidades.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestañaOportunidades.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestañaOportunidades.Name = "pnlPestañaOportunidades";
                    this._pnlPestañaOportunidades.RecargarSiempre = false;
                    this._pnlPestañaOportunidades.Size = new System.Drawing.Size(740, 249);
                    this._pnlPestañaOportunidades.TabIndex = 0;
                    _pnlPestañaOportunidades.MostrarPanelHistorialOportunidad = false;
                    // OPO_PED_REC lists all three kinds together. This is the only opportunities
                    // panel here with duplicate, invoice and transfer buttons.
                    _pnlPestañaOportunidades.tipoOportunidad = Modelo.Servicios.ServicioOportunidades.ServicioOportunidades.TipoOportunidad.OPO_PED_REC;
                    _pnlPestañaOportunidades.MostrarFiltros = pnlPestañaOportunidades.EMostrarFiltros.BotonFiltrar;
                    _pnlPestañaOportunidades.MostrarBotonAltas = true;
                    // Four settings on one line. RecargarSiempre gets the same false value it
                    // already got a few lines up.
                    _pnlPestañaOportunidades.MostrarBotonDuplicar = true; _pnlPestañaOportunidades.MostrarBotonFacturar = true; _pnlPestañaOportunidades.MostrarBotonTraspasar = true; _pnlPestañaOportunidades.RecargarSiempre = false;
                }
                return _pnlPestañaOportunidades;
            }
        }


        pnlPestañaRecetas _pnlPestañaRecetas = null;

        private pnlPestañaRecetas pnlPestañaRecetas
        {
            get
            {
                if (_pnlPestañaRecetas == null)
                {
                    _pnlPestañaRecetas = new pnlPestañaRecetas();


                    tabRecetas.Controls.Add(_pnlPestañaRecetas);




                    _pnlPestañaRecetas.Dock = System.Windows.Forms.DockStyle.Fill;
                    // Starts with empty filters and no refresh in progress.
                    _pnlPestañaRecetas.filtroBase = "";
                    _pnlPestañaRecetas.filtroRapido = "";
                    _pnlPestañaRecetas.GridRefreshing = false;
                    _pnlPestañaRecetas.GridStandardTab = true;
                    _pnlPestañaRecetas.Location = new Point(0, 0);
                    _pnlPestañaRecetas.Name = "pnlPestañaRecetas";
                    _pnlPestañaRecetas.Size = new Size(967, 257);
                    _pnlPestañaRecetas.TabIndex = 0;
                }
                return _pnlPestañaRecetas;
            }
        }

        pnlPestañaPresupuestosTR _pnlResumenTR = null;
        private pnlPestañaPresupuestosTR pnlResumenTR
        {
            get
            {
                if (_pnlResumenTR == null)
                {
                    _pnlResumenTR = new pnlPestañaPresupuestosTR();

                    tabResumenTR.Controls.Add(_pnlResumenTR);
                    _pnlResumenTR.Dock = DockStyle.Fill;
                    _pnlResumenTR.Location = new System.Drawing.Point(0, 0);
                    _pnlResumenTR.Name = "pnlPestañaTR";
                    _pnlResumenTR.Padding = new Padding(3);
                    _pnlResumenTR.Size = new System.Drawing.Size(967, 257);
                    _pnlResumenTR.TabIndex = 50;
                }
              
                return _pnlResumenTR;
            }
        }

        pnlPestañaResumenEconomico _pnlResumenEconomico = null;


        private pnlPestañaResumenEconomico pnlResumenEconomico
        {
            get
            {
                if (_pnlResumenEconomico == null)
                {
                    _pnlResumenEconomico = new pnlPestañaResumenEconomico();

                    tabResumenEconomico.Controls.Add(_pnlResumenEconomico);
                    _pnlResumenEconomico.Dock = DockStyle.Fill;
                    _pnlResumenEconomico.Location = new System.Drawing.Point(0, 0);
                    _pnlResumenEconomico.Name = "pnlResumenEconomico";
                    _pnlResumenEconomico.Padding = new Padding(3);
                    _pnlResumenEconomico.Size = new System.Drawing.Size(967, 257);
                    _pnlResumenEconomico.TabIndex = 50;
                }

                return _pnlResumenEconomico;
            }
        }
        
        pnlPestañaCorreos _pnlPestanaCorreos = null;

        private pnlPestañaCorreos pnlPestanaCorreos
        {
            get
            {
                if (_pnlPestanaCorreos == null)
                {
                    _pnlPestanaCorreos = new pnlPestañaCorreos();
                    tabCorreos.Controls.Add(_pnlPestanaCorreos);
                    this._pnlPestanaCorreos.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlPestanaCorreos.Location = new System.Drawing.Point(0, 0);
                    this._pnlPestanaCorreos.Name = "pnlPestañaCorreos";
                    this._pnlPestanaCorreos.Padding = new Padding(3);
                    this._pnlPestanaCorreos.Size = new System.Drawing.Size(784, 294);
                    this._pnlPestanaCorreos.TabIndex = 0;
                }
                return _pnlPestanaCorreos;
            }
        }

        
        pnlSegexpClientes _pnlSesionesFormativas = null;
        private pnlSegexpClientes pnlSesionesFormativas
        {
            get
            {
                if (_pnlSesionesFormativas == null)
                {
                    _pnlSesionesFormativas = new pnlSegexpClientes();
                    tabClases.Controls.Add(_pnlSesionesFormativas);

                    //
                    // pnlSesionesFormativas
                    //
                    _pnlSesionesFormativas.BackColor = System.Drawing.SystemColors.Control;
                    _pnlSesionesFormativas.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlSesionesFormativas.Location = new Point(0, 0);
                    _pnlSesionesFormativas.Name = "pnlSesionesFormativas";
                    _pnlSesionesFormativas.Size = new Size(958, 223);
                    _pnlSesionesFormativas.TabIndex = 0;

                }
                return _pnlSesionesFormativas;
            }
        }

        pnlPestañaPadres _pnlDatosPadres = null;
        private pnlPestañaPadres pnlDatosPadres
        {
            get
            {
                if (_pnlDatosPadres == null)
                {
                    _pnlDatosPadres = new pnlPestañaPadres();
                    tabPadres.Controls.Add(_pnlDatosPadres);
                    this._pnlDatosPadres.Dock = System.Windows.Forms.DockStyle.Fill;
                    this._pnlDatosPadres.Location = new System.Drawing.Point(0, 0);
                    this._pnlDatosPadres.Name = "pnlDatosPadres";
                    this._pnlDatosPadres.Size = new System.Drawing.Size(967, 257);
                    this._pnlDatosPadres.TabIndex = 0;
                }

                return _pnlDatosPadres;
            }
        }

        pnlHistoriaClinica _pnlHistoriaClinica = null;
        private pnlHistoriaClinica pnlHistoriaClinica
        {
            get
            {
                if (_pnlHistoriaClinica == null)
                {
                    _pnlHistoriaClinica = new pnlHistoriaClinica();
                    tabHistoriaClinica.Controls.Add(_pnlHistoriaClinica);
                    // White background set explicitly, unlike the other tabs, which inherit the
                    // control colour.
                    _pnlHistoriaClinica.BackColor = Color.White;
                    _pnlHistoriaClinica.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlHistoriaClinica.Location = new System.Drawing.Point(0, 0);

                    _pnlHistoriaClinica.MostrarFiltros = MNElementList.EMostrarFiltros.BotonFiltrar;
                    _pnlHistoriaClinica.MostrarBotonesGrid = true;
                    _pnlHistoriaClinica.Name = "pnlHistoriaClinica";
                    _pnlHistoriaClinica.Size = new System.Drawing.Size(740, 249);
                    _pnlHistoriaClinica.TabIndex = 1;
                }
                return _pnlHistoriaClinica;
            }
        }

        /// <summary>
        /// Only this class sets it. Outside code can read it to learn whether the record's tab
        /// configuration was changed.
        /// </summary>
        public bool ConfigFichaCambiada { get; private set; }

        pnlPestañaServicios _pnlPestañaServicios = null;
        private pnlPestañaServicios pnlPestañaServicios
        {
            get
            {
                if (_pnlPestañaServicios == null)
                {
                    _pnlPestañaServicios = new pnlPestañaServicios();

                    tabServiciosCliente.Controls.Add(_pnlPestañaServicios);
                    _pnlPestañaServicios.Dock = System.Windows.Forms.DockStyle.Fill;
                    // Starts with empty filters and no refresh in progress, like the prescriptions
                    // panel.
                    _pnlPestañaServicios.filtroBase = "";
                    _pnlPestañaServicios.filtroRapido = "";
                    _pnlPestañaServicios.GridRefreshing = false;
                    _pnlPestañaServicios.GridStandardTab = true;
                    _pnlPestañaServicios.Location = new Point(0, 0);
                    _pnlPestañaServicios.Name = "pnlPestañaServicios";
                    _pnlPestañaServicios.Size = new Size(973, 298);
                    _pnlPestañaServicios.TabIndex = 0;
                }
                return _pnlPestañaServicios;
            }
        }
        pnlPestañaProductosContratados _pnlPestañaProductosContratados = null;
        private pnlPestañaProductosContratados pnlPestañaProductosContratados
        {
            get
            {
                if (_pnlPestañaProductosContratados == null)
                {
                    _pnlPestañaProductosContratados = new pnlPestañaProductosContratados();

                    tabProductosContratados.Controls.Add(this._pnlPestañaProductosContratados);
                    _pnlPestañaProductosContratados.Dock = System.Windows.Forms.DockStyle.Fill;
                    _pnlPestañaProductosContratados.Location = new Point(0, 0);
                    _pnlPestañaProductosContratados.MostrarFiltros = MNElementList.EMostrarFiltros.Siempre;
                    _pnlPestañaProductosContratados.Name = "pnlPestañaProductosContratados";
                    _pnlPestañaProductosContratados.Size = new Size(973, 298);
                    _pnlPestañaProductosContratados.TabIndex = 0;
                }
                return _pnlPestañaProductosContratados;
            }
        }


        #endregion

        /// <summary>
        /// This and the following shortcuts read through contexto on every call and cache nothing.
        /// They are only valid once the constructor has assigned contexto.
        /// </summary>
        private string instancia { get => contexto.instancia; }

        private int numEmpresa { get => contexto.numEmpresa; }

        private Operador operador { get => contexto.operador; }

        private config configuracion { get => contexto.configuracion; }

        private configgenerales configgenerales { get => contexto.confGeneral; }

        /// <summary>
        /// Labels come from the application-wide AppContext, not from this form's contexto.
        /// </summary>
        private Modelo.Configuracion.EtiquetasIni Etiquetas { get => Comun.AppContext.AppContext.EtiquetasIni; }

        private clientes _cliente = null;
        Modelo.Visibilidad.visibilidadcli _visibilidadcli = null;

        /// <summary>
        /// Loaded on first access from icodcli and then cached. If the lookup returns null, the
        /// field stays null and every later access queries again. With icodcli at -1 the query is
        /// still made with -1.
        /// </summary>
        private clientes cliente
        {
            get
            {
                if (_cliente == null)
                    _cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, true);

                return _cliente;
            }
        }

        /// <summary>
        /// Built on first use from contexto and _tipoOrigen, then cached. A change to _tipoOrigen
        /// after that has no effect.
        /// </summary>
        private Modelo.Visibilidad.visibilidadcli visibilidadcli
        {
            get
            {
                if (_visibilidadcli == null)
                    _visibilidadcli = Modelo.Visibilidad.VisibilidadClientes.ObtenerVisibilidad(contexto, _tipoOrigen);

                return _visibilidadcli;
            }
        }
        private Int32 Codusu { get { return contexto.Codusu; } }

        /// <summary>
        /// Members take their values from their position, starting with Ninguna at 0.
        /// PestañaSeleccionada casts each tab page's numeric Tag to this enum. Inserting, removing
        /// or reordering a member shifts every later value, so each tab would then map to a
        /// different member. Add new members only at the end.
        /// </summary>
        private enum pestañas { Ninguna, DatosGenerales, Perfil, Bonos, Documentacion, Contactos, Expedientes, DatosBancarios, Notas1, Notas2, Notas3, Notas4, Notas5,
        Notas6, OtrosDatos, Links, Trabajadores, Colaboradores, OtrosDatos2, OtrosDatos3, Alumnos, Terceros, Pacientes, Clientes, Mutuas,
        Potenciales, Clipers5, Direcciones, ActivRelac, ActivTarea, DatosSociales, DatosFiscales, VencimientoPolizas, Subclientes,
        FormacionBonificada, HorarioLaboral, Financiador, Medicacion, Diagnosticos, Tutores, Centros, Voluntarios, Recobros, Pedidos,
            AtencionCliente, Oportunidades, Recetas, ResumenTR, ResumenEconomico, Correos, Clases, Padres, HistoriaClinica,
          Servicios,ProductosContratados, MiembrosFamilia }

        /// <summary>
        /// Returns Ninguna when no page is selected or the selected page has no Tag. Otherwise the
        /// Tag goes through Convert.ToInt32, so it must hold a number or numeric text; anything
        /// else throws here. A number with no matching member is not rejected. It comes back as an
        /// unnamed enum value that no comparison against a named tab will match.
        /// </summary>
        private pestañas PestañaSeleccionada
        {
            get
            {
                DevExpress.XtraTab.XtraTabPage tabbPage = tabPrincipal.SelectedTabPage;

                if (tabbPage == null || tabbPage.Tag == null)
                    return pestañas.Ninguna;
                else
                    return (pestañas)Convert.ToInt32(tabbPage.Tag);
            }
        }



        #region FiltrarGrupoSegexper


        /// <summary>
        /// Nullable, so null stays distinct from any real date.
        /// </summary>
        public DateTime? FechaSeg
        {
            get;
            set;
        }
        /// <summary>
        /// Nullable, so null stays distinct from a real line number.
        /// </summary>
        public int? LineaSeg
        {
            get;
            set;
        }
        #endregion

        #endregion //VARIABLES

        #region Inicio

        /// <summary>
        /// Private constructor, so instances can only be created from inside this class. A null
        /// cliente leaves icodcli at -1. The default icodcliprincipal of -1 matches the field's own
        /// default for a record with no main client.
        /// </summary>
        private frmEditarCliente(Modelo.Contexto.ContextoUsu contexto, clientes cliente, bool EsClienteNuevo = false, bool EsSubCliente = false, int icodcliprincipal = -1) : base()
        {
            // Must run first. The lazy tab getters add their panels to tab pages created here, and
            // NombreCliente reads pnlDatosGenerales, which is also created here.
            InitializeComponent();

            // Must be set before any configuracion, instancia or numEmpresa read. Those properties
            // all go through contexto, and the blocks below already read configuracion and build
            // panels that receive contexto.
            this.contexto = contexto;



            // Seeds the lazy cliente property with the record passed in, so the first access does
            // not query the database again.
            _cliente = cliente;

            this.icodcli = cliente == null ? -1 : cliente.icodcli;
            this.EsAlta = EsClienteNuevo;
            this.EsSubCliente = EsSubCliente;
            this.icodcliprincipal = icodcliprincipal;
            // The icon follows the client type of the record passed in.
            this.Icon = IconHelper.BuscarIconoFichaCliente(Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoCliente(cliente));

            // Both header panels report resizing to the same handler, so the form reacts the same
            // way to either.
            pnlDatosGenerales.ParentResizing += new pnlDatosGenerales.ParentResizingHandler(ParentResizing);
            pnlIndicadores.ParentResizing += new pnlIndicadores.ParentResizingHandler(ParentResizing);



            // bverodontograma is an integer flag, and only the value 1 shows the clinic links. The
            // links are added only for records of type Clinica.
            if (configuracion.bverodontograma == 1 && Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoCliente(cliente) == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Clinica)
            {
                enlacesAMáquinasClínicasToolStripMenuItem.Visible = true;

                AgregarEnlacesClinica();
            }



            // The parent-registration handler is wired only when data copying is enabled for the
            // record's own type: Cliente with bcopiardatos_Cliente, or Alumno with
            // bcopiardatos_Alumno.
            if ((Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoCliente(cliente) == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente && configuracion.bcopiardatos_Cliente)
                || (Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoCliente(cliente) == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno && configuracion.bcopiardatos_Alumno))
            {
                // Subscribing through the lazy properties creates both panels and adds them to
                // their tabs here, during construction, instead of on first view. This happens
                // even for the tab that does not match the record's type.
                pnlPestañaClientes.AltaPadreEventHandler += OnAltaPadre;
                pnlPestañaAlumnos.AltaPadreEventHandler += OnAltaPadre;
            }

            // For Alumno records the expedientes panel's save request goes to OnAltaPadre, not
            // OnClienteSave. Reaching the property here also builds that panel at construction
            // time.
            if (Modelo.Factorias.Servicios.ServicioClientes.obtenerTipoCliente(cliente) == Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno)
                pnlPestañaExpedientes.GuardarDatosFichaEventHandler += OnAltaPadre;

            this.CrearRelacionesActualizacion();


            //el nombreModuloOporPlural usa Comun.AppContext.AppContext motivo por el que se deja así en el init
            tabOportunidades.Text = Comun.AppContext.AppContext.configgenerales.nombreModuloOporPlural;


            // Like the line above it, this reads the application-wide AppContext, not this form's
            // contexto.
            tabAtencionCliente.Text = Comun.AppContext.AppContext.nombreModuloPlural;

        }


        #endregion

        #region Metodos

        /// <summary>
        /// Decides whether the record may be opened for editing. It returns true only when lock
        /// checking is on, a lock row exists for icodcli, and that lock is still active. In that
        /// one case it also warns the operator before returning, so callers should not show a
        /// second message.
        /// </summary>
        public static bool fichaClienteBloqueada(string instancia, int numEmpresa, config configuracion, int icodcli)
        {
            // With lock checking turned off in the configuration, nothing is queried and the
            // record is always treated as unlocked.
            if (configuracion.busarbloqueoficha)
            {
                if (Modelo.Factorias.Servicios.ServicioBloqueoFicha.existeBloqueoFichaCliente(instancia, numEmpresa, icodcli))
                {
                    bloqueoFicha bloqueo = Modelo.Factorias.Servicios.ServicioBloqueoFicha.obtenerBloqueoFichaCliente(instancia, numEmpresa, icodcli);

                    // A lock that exists but is no longer active counts as no lock, so the record
                    // opens normally. Nothing in this method removes that stale lock.
                    if (!Modelo.Factorias.Servicios.ServicioBloqueoFicha.bloqueoSigueActivo(instancia, bloqueo))
                    {
                        return false;
                    }
                    else
                    {
                        // The warning names the holder's operator and machine, as stored in the
                        // lock, so the user knows who to ask.
                        MessageBoxHelper.ShowWarning(string.Format("Esta ficha está bloqueada por el operador {0} desde el equipo {1}.", bloqueo.soperador, bloqueo.sequipo));
                        return true;
                    }
                }
            }

            // Covers both an unused lock feature and a record with no lock row.
            return false;
        }

        #endregion

    }
}
