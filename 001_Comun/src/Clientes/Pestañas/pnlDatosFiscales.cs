using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTab;
using Modelo.Contexto;
using Modelo.Entidades;

// Esta clase es el container de datos fiscales.
// 1 - Tabs
//		1.1 - Tab generales
//		1.2 - Tab notas de riesgo
//		1.3 - Tab notas de quiebra
//		1.4 - Tab impuestos
// 2 - Cargar datos

namespace Comun.Clientes.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlDatosFiscales : UserControl
    {
        // Parámetros antiguos
        private ContextoUsu contexto;
        /// <summary>
        /// Throws InvalidCastException if the stored contexto is not a ContextoCom. The
        /// one-argument InicializarDatos overload makes the same cast.
        /// </summary>
        private string _instancia { get => ((ContextoCom)contexto).instancia; }
        private int _numEmpresa { get => contexto.numEmpresa; }
        private Operador _operador { get => contexto.operador; }
        private config _configuracion { get => contexto.configuracion; }

        private Modelo.Entidades.clientes _cliente;

        // Muestra el estilo de los botones del grid
        private Comun.Auxiliar.Disenho.EstiloBotones _estiloBotones = Comun.Auxiliar.Disenho.EstiloBotones.SoloImagen;

        [DefaultValue(Comun.Auxiliar.Disenho.EstiloBotones.SoloImagen)]
        public Comun.Auxiliar.Disenho.EstiloBotones EstiloBotonesGrid
        {
            get { return _estiloBotones; }
            set
            {
                if (value != _estiloBotones)
                    _estiloBotones = value;
            }
        }

        // Nos indica si el panel es de solo lectura o podemos editar para poder guardar
        private bool _lectura;

        [DefaultValue(false)]
        public bool SoloLectura
        {
            get { return _lectura; }
            set
            {
                if (_lectura != value)
                    _lectura = value;
            }
        }

        /// <summary>
        /// Administradores drives tabAdministraciones, and Alquiler drives tabAlquileres.
        /// </summary>
        public enum TabsFiscales
        {
            General = 0,
            Riesgo = 1,
            Quiebra = 2,
            IAE = 3,
            Resultados = 4,
            ImpSocie = 5,
            IRPF = 6,
            BaseImpComp = 7,
            IVA = 8,
            IVACompen = 9,
            Administradores = 10,
            Alquiler = 11
        }

        public pnlDatosFiscales()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Metodo de inicializacion, usado tambien por el container del usecontroll del cliente
        /// </summary>
        /// <param name="contexto"></param>
        /// <param name="icodcli"></param>
        public void InicializarDatos(ContextoUsu contexto, int icodcli)
        {
            InicializarDatos(contexto, Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(((ContextoCom)contexto).instancia, contexto.numEmpresa, icodcli));
        }

        public void InicializarDatos(ContextoUsu contexto, clientes cliente)
        {
            this.contexto = contexto;

            _cliente = cliente;
            
            // SoloLectura and EstiloBotonesGrid reach the child panels only at this point. They
            // must be set before InicializarDatos, and later changes are not passed on.
            CargarPropiedades();            // Propagación de propiedades a los controles internos
            // The cliente must not be null here, because its notes and icodcli are read without a
            // check.
            TabsIniObligatorias();          // Primeras tabs a inicializar
            CargarDatos();                  // Inicialización de todos los tabsw
        }

        /// <summary>
        /// Proceso de propagación de propiedades hacia los controles
        /// internos
        /// </summary>
        private void CargarPropiedades()
        {
            pnlGeneralFiscal.ReadOnly = pnlRiesgo.ReadOnly = pnlQuiebra.ReadOnly
                = pnlAdministraciones.ReadOnly = SoloLectura;

            pnlRiesgo.MostrarBarraHerramientas =
            pnlQuiebra.MostrarBarraHerramientas = !SoloLectura;

            // Estilo de botones en los grid
            pnlAlquileres.EstiloBotonesGrid = pnlResultados.EstiloBotonesGrid
                = pnlImpuestoSoc.EstiloBotonesGrid = pnlBasesImp.EstiloBotonesGrid
                = pnlIRPF.EstiloBotonesGrid = pnlIVA.EstiloBotonesGrid
                = pnlIVAComp.EstiloBotonesGrid = pnlIAE.EstiloBotonesGrid
                = pnlRiesgo.EstiloBotonesGrid = pnlQuiebra.EstiloBotonesGrid
                = EstiloBotonesGrid;
        }

        /// <summary>
        /// Proceso para cargar los datos generales
        /// </summary>
        public void CargarDatos()
        {
            // Passes null event args, which the handler never reads. It loads whichever tab is
            // selected when the panel is initialised.
            tabDetalles_SelectedPageChanged(this, null);
        }

        /// <summary>
        /// Cargamos las iniciales y obligatorias
        /// </summary>
        private void TabsIniObligatorias()
        {
            pnlGeneralFiscal.CargarDatos(_instancia, _numEmpresa, _cliente);
            pnlAdministraciones.CargarDatos(_cliente);
            pnlRiesgo.CargarDatos(_cliente.riesgofiscal, false, false);
            pnlQuiebra.CargarDatos(_cliente.quiebra, false, false);
        }

        /// <summary>
        /// Proceso para guardar todos los elementos en el cliente asignado
        /// </summary>
        /// <param name="cliente"></param>
        public void GuardarDatos(clientes cliente)
        {
            // Only the panels loaded up front write back to the cliente. The tabs loaded on
            // selection are not saved here.
            pnlGeneralFiscal.GuardarDatos(cliente);
            cliente.riesgofiscal = pnlRiesgo.getTextoNotas();
            cliente.quiebra = pnlQuiebra.getTextoNotas();
            pnlAdministraciones.GuardarDatos(cliente);
        }

        private void tabDetalles_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // The enum values must match the order of the pages in this array, since the selected
            // page's position in it is cast to TabsFiscales. A page not listed reaches the default
            // branch and throws.
            switch ((TabsFiscales)Array.IndexOf(new XtraTabPage[] { tabGeneral, tabRiesgo, tabQuiebra, tabIAE, tabResultados, tabImpSocie, tabIRPF, tabBaseImpComp, tabIVA, tabIvaCompen, tabAdministraciones, tabAlquileres }, tabDetalles.SelectedTabPage))
            {
                case TabsFiscales.General:
                case TabsFiscales.Riesgo:
                case TabsFiscales.Quiebra:
                // These four panels are filled in TabsIniObligatorias before any tab change can
                // happen.
                case TabsFiscales.Administradores:
                    // Ya están cargadas anteriormente
                    break;

                case TabsFiscales.IAE:
                    // The tabs below are initialised again on every selection, not just the first.
                    pnlIAE.Inicializar(contexto, _cliente.icodcli);
                    break;

                case TabsFiscales.Resultados:
                    pnlResultados.Inicializar(contexto, _cliente.icodcli);
                    break;

                case TabsFiscales.ImpSocie:
                    pnlImpuestoSoc.Inicializar(contexto, _cliente.icodcli);
                    break;

                case TabsFiscales.IRPF:
                    pnlIRPF.Inicializar(contexto, _cliente.icodcli);
                    break;

                case TabsFiscales.BaseImpComp:
                    pnlBasesImp.Inicializar(contexto, _cliente.icodcli);
                    break;

                case TabsFiscales.IVA:
                    pnlIVA.Inicializar(contexto, _cliente.icodcli);
                    break;

                case TabsFiscales.IVACompen:
                    pnlIVAComp.Inicializar(contexto, _cliente.icodcli);
                    break;

                case TabsFiscales.Alquiler:
                    pnlAlquileres.Inicializar(contexto, _cliente.icodcli);
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
