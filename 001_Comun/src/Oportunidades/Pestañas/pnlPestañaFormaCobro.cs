/*
 * Fills an embedded payment-method panel from an opportunity, or from its client for a new one,
 * and lists that opportunity's collections in a read-only grid that can be added to, deleted from,
 * edited or regenerated. CargarDatos must run first: it stores the context and opportunity id that
 * every later service call reads through the expression-bodied properties. The Alta, Baja and
 * Modificar buttons open a dialog or confirm a delete, then refetch the grid. Simular takes an
 * amount and VAT and IRPF percentages from caller-supplied delegates, deletes every existing
 * collection and, for fixed-date plans, writes a new evenly split set before reloading the grid.
 */
using Comun.Facturas.Pestañas;
using Comun.Properties;
using Controles.Auxiliar.Extensiones;
using Controles.Grid;
using Controles.IxraLix;
using DevExpress.XtraEditors;
using Modelo;
using Modelo.Auxiliar;
using Modelo.Contexto;
using Modelo.DAOs;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Facturacion;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Comun.Oportunidades.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlPestañaFormaCobro : UserControl
    {
        #region Atributos

        /// <summary>
        /// Assigned only in CargarDatos; until then the properties below that read it throw a
        /// NullReferenceException.
        /// </summary>
        private ContextoUsu contexto;

        /// <summary>
        /// Opportunity id; 0 turns CargarDatosFormaCobro and CargarTabla into no-ops.
        /// </summary>
        private int _icodopor;
        /// <summary>
        /// Last collection table fetched; null means the grid has not been filled yet.
        /// </summary>
        private DataTable _tabla;
        private bool _soloLectura;

        #endregion Atributos

        #region Atributos Privados

        /// <summary>
        /// Casts the stored context to ContextoCom, so a context of any other type makes every
        /// service call throw InvalidCastException.
        /// </summary>
        private string _instancia => ((ContextoCom)contexto).instancia;

        private int _numEmpresa => contexto.numEmpresa;

        private Operador _operador => contexto.operador;

        private config _configuracion => contexto.configuracion;

        #endregion Atributos Privados

        #region Propiedades

        /// <summary>
        /// Assigning a different style replays the current MostrarBotonesGrid value, so the visible
        /// button panel switches to match the new style.
        /// </summary>
        public Comun.Auxiliar.Disenho.EstiloBotones EstiloBotonesGrid
        {
            get => _estiloBotonesGrid;
            set
            {
                if (value != _estiloBotonesGrid)
                {
                    _estiloBotonesGrid = value;
                    MostrarBotonesGrid = _mostrarBotonesGrid;
                }
            }
        }

        [DefaultValue(true)]
        public bool MostrarBotonesGrid
        {
            get
            {
                return _mostrarBotonesGrid;
            }
            set
            {
                // The text style, and any style without its own case via default, uses
                // pnlBotonesGrid; the image style uses pnlBotonesGridImagen. Whichever panel does
                // not match the style is always hidden, even when value is true.
                switch (_estiloBotonesGrid)
                {
                    default:
                    case Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto:
                        pnlBotonesGrid.Visible = value;
                        pnlBotonesGridImagen.Visible = false;
                        break;
                    case Comun.Auxiliar.Disenho.EstiloBotones.SoloImagen:
                        pnlBotonesGridImagen.Visible = value;
                        pnlBotonesGrid.Visible = false;
                        break;
                }

                _mostrarBotonesGrid = value;
            }
        }

        [DefaultValue(false)]
        public bool RecargarSiempre { get; set; }

        [DefaultValue(false)]
        public bool soloLectura
        {
            get { return _soloLectura; }
            set
            {
                // Only the change to true acts: it locks the panel and hides Simular. Setting
                // false afterwards leaves both as they are.
                if (_soloLectura != value)
                {
                    _soloLectura = value;

                    if (_soloLectura)
                    {
                        pnlFormaCobro.BloquearEdicion(false);
                        btnSimular.Visible = false;
                    }
                }
            }
        }

        #endregion Propiedades

        #region Variables

        private bool _rejillaInicializada = false;
        public bool _datosformacobrocargados = false;

        /// <summary>
        /// Signature for the callbacks Simular reads; a null IVA or IRPF result falls back to the
        /// opportunity's accounts in calcularValorTotal.
        /// </summary>
        public delegate decimal? GetValue();

        private GetValue importecierredelegate = null;
        private GetValue ivadelegate = null;
        private GetValue irpfdelegate = null;
        private Comun.Auxiliar.Disenho.EstiloBotones _estiloBotonesGrid = Comun.Auxiliar.Disenho.EstiloBotones.SoloTexto;
        private bool _mostrarBotonesGrid = true;
        /// <summary>
        /// When true, the panel is filled from the opportunity's client instead of the opportunity
        /// itself.
        /// </summary>
        public bool NuevaOportunidad = false;
        public bool mostrarConcepto = true;
        public bool pnlseleccionDias = true;
        public bool pnlseleccionPlazos = true;
        /// <summary>
        /// Copied into the inner panel by InicilizarPanelFormaCobro on each CargarDatos call.
        /// </summary>
        public bool mostrarFechaResto = true;
        public bool ocultarFechaPrimera = false;
        /// <summary>
        /// When false, the buttons, grid and Simular area are hidden and the grid columns are never
        /// built.
        /// </summary>
        public bool mostrarEdicionCobros = true;
        #endregion Variables

        #region Constructor

        public pnlPestañaFormaCobro()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Métodos Públicos

        /// <summary>
        /// Both overloads pass straight to the inner panel's GuardarDatos for the given target.
        /// </summary>
        public void GuardarDatosFormaCobro(oporcli oportunidad)
        {
            pnlFormaCobro.GuardarDatos(oportunidad);
        }

        public void GuardarDatosFormaCobro(IFactura factura)
        {
            pnlFormaCobro.GuardarDatos(factura);
        }

        #endregion Métodos Públicos

        #region Métodos Privados

        /// <summary>
        /// With MultiSelect off there is at most one selected row; its "id" cell is returned, or -1
        /// when nothing is selected.
        /// </summary>
        private int GetIdSeleccionado()
        {
            if (grid.SelectedRows.Count == 0)
                return -1;
            else
            {
                return Convert.ToInt32(grid.Rows[grid.SelectedRows[0].Index].Cells["id"].Value);
            }
        }

        #endregion Métodos Privados

        #region Métodos públicos

        /// <summary>
        /// Can be called again; the delegates are replaced each time and may be null, which
        /// disables Simular.
        /// </summary>
        public void CargarDatos(ContextoUsu contexto, int icodopor, GetValue importecierre = null, GetValue iva = null, GetValue irpf = null)
        {
            this.contexto = contexto;
            _icodopor = icodopor;

            importecierredelegate = importecierre;
            ivadelegate = iva;
            irpfdelegate = irpf;

            // Visibility is set first because CrearRejilla skips work when editing is hidden, and
            // the panel is initialized before CargarDatosFormaCobro fills it.
            OpcionesVisualizacion();
            CrearRejilla();
            InicilizarPanelFormaCobro();

            // _datosformacobrocargados is not cleared here, so a repeat call with another id
            // refills the panel only when RecargarSiempre is true.
            CargarDatosFormaCobro(RecargarSiempre);
            // Default forzarRecarga is true, so the grid is always refetched.
            CargarTabla();
        }

        private void OpcionesVisualizacion()
        {
            if (!mostrarEdicionCobros)
            {
                pnlBotonera.Visible = false;
                pnlGrid.Visible = false;
                pnlbtnSimular.Visible = false;
            }
        }

        private void CrearRejilla()
        {
            // Columns are added once per control instance.
            if (_rejillaInicializada || !mostrarEdicionCobros)
                return;

            grid.ClaveRegistro = @"Comun\Oportunidades\FormaCobro\grid";
            grid.ReadOnly = true;

            // Configurar grid para reflejar las disponibilidad
            List<IColumnaGrid> columnas = new List<IColumnaGrid>();

            // The "id" column is the one GetIdSeleccionado reads and SeleccionarFila matches.
            columnas.Add(new ColumnaGridNumero("", "id", 50, false));
            columnas.Add(new ColumnaGridFecha("Fecha", "dfecha", 25, true));
            columnas.Add(new ColumnaGridMoneda("Importe", "importe", 20, true));
            // Only a boxed short 1 maps to the Realizada image, matching the short written by
            // SimularCobrosFechaFija; any other value, including an int 1, shows NoRealizada.
            columnas.Add(new ColumnaGridImagen("Aceptada", "aceptada", 60, new Dictionary<object, Image>() { { (short)1, Resources.Realizada } }, Resources.NoRealizada, _configuracion.bverfeclimcobopor));

            grid.añadirColumnas(columnas);

            grid.NombreColumnaPrincipal = "Fecha";
            grid.AutoAdjustColumnsWidthToGridWidth = true;
            _rejillaInicializada = true;
        }

        private void InicilizarPanelFormaCobro()
        {
            pnlFormaCobro.mostrarFechaResto = mostrarFechaResto;
            pnlFormaCobro.mostrarpnlSeleccionDia = false;
            pnlFormaCobro.mostrarpnlSeleccionPlazo = false;
            // Cleared before each Inicializar call.
            pnlFormaCobro._formacobroInicializada = false;
            pnlFormaCobro.Tipo = Facturas.Pestañas.pnlFormaCobro.ETipo.Oportunidad;
            pnlFormaCobro.Inicializar(contexto, Facturas.Pestañas.pnlFormaCobro.Origen.Entidad);
        }

        private void CargarDatosFormaCobro(bool forzarRecarga)
        {
            if (_icodopor == 0)
                return;

            if (_datosformacobrocargados && !forzarRecarga)
                return;

            // Always refetched, so repeated loads see the current stored opportunity.
            oporcli _oportunidad = ServicioOportunidades.buscarOportunidad(_instancia, _numEmpresa, _icodopor, true);

            if (NuevaOportunidad)
            {
                // The client id is read through the IOpor interface.
                clientes cliente = ServicioClientes.buscarCliente(_instancia, _numEmpresa, ((IOpor)_oportunidad).icodcli, true);
                this.pnlFormaCobro.CargarDatos(cliente, false);
            }
            else
            {
                this.pnlFormaCobro.CargarDatos(_oportunidad);
            }

            _datosformacobrocargados = true;
        }

        private void CargarTabla(bool forzarRecarga = true, int? idCobroSeleccionado = null)
        {
            if (_icodopor == 0)
                return;

            if (_tabla != null && !forzarRecarga)
                return;

            _tabla = ServicioOportunidades.obtenerCobros(_instancia, _numEmpresa, _icodopor);

            this.grid.DataSource = _tabla;

            // Reselects a row by its id value after the refresh.
            if (idCobroSeleccionado.HasValue)
                grid.SeleccionarFila("id", idCobroSeleccionado.Value);
        }

        private void Altas()
        {
            oporcli _oportunidad = ServicioOportunidades.buscarOportunidad(_instancia, _numEmpresa, _icodopor, true);
            // The dialog receives the opportunity object; the grid is refetched only when it
            // returns OK.
            frmCobroOportunidad frmCobro = new frmCobroOportunidad(_instancia, _numEmpresa, _oportunidad);
            if (frmCobro.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                CargarTabla();
        }

        private void Bajas()
        {
            int id = GetIdSeleccionado();

            // Covers the -1 returned when no row is selected.
            if (id <= 0)
            {
                Comun.Auxiliar.MessageBoxHelper.ShowInfo("No hay elementos seleccionados");
                return;
            }

            if (Comun.Auxiliar.MessageBoxHelper.ShowQuestion("¿Está seguro de que desea eliminar el elemento seleccionado?") == DialogResult.Yes)
            {
                ServicioOportunidades.eliminarCobro(_instancia, _numEmpresa, id);
                CargarTabla();
            }
        }

        private void Modificar()
        {
            int idElemento = GetIdSeleccionado();

            if (idElemento <= 0)
            {
                Comun.Auxiliar.MessageBoxHelper.ShowInfo("No hay elementos seleccionados");
                return;
            }

            // Built from the id so it edits the existing collection; on OK the grid reloads with
            // that row reselected.
            frmCobroOportunidad fmr = new frmCobroOportunidad(_instancia, _numEmpresa, idElemento);

            if (fmr.ShowDialog() == DialogResult.OK)
            {
                CargarTabla(true, idElemento);
            }
        }

        private void Simular()
        {
            // All three callbacks are required; if any is null the click does nothing and shows no
            // message.
            if (importecierredelegate != null && ivadelegate != null && irpfdelegate != null)
            {
                decimal? total = importecierredelegate();
                decimal? porcentajeIVA = ivadelegate();
                decimal? porcentajeIRPF = irpfdelegate();

                decimal totaImportes = calcularValorTotal(total, porcentajeIVA, porcentajeIRPF);
                DateTime? fechaLimite = ServicioComun.buscarValorConfigFechas(_instancia, _numEmpresa, "fechalimcobopor");
                oporcli _oportunidad = ServicioOportunidades.buscarOportunidad(_instancia, _numEmpresa, _icodopor, true);

                // Copies the panel's current values into the fetched opportunity before inumpagos
                // and dfechainipago are read, so the simulation uses what the user entered.
                pnlFormaCobro.GuardarDatos(_oportunidad);

                int numeroCobros = Convert.ToInt32(_oportunidad.inumpagos);
                // A missing start date becomes DateTime.FromOADate(0), 30 December 1899.
                DateTime fechaInicioCobros = FactoriaConexionSqlServer.getNullableDateTime(_oportunidad.dfechainipago) ?? DateTime.FromOADate(0);

                // Existing collections are deleted whatever the plan type; when
                // usarplazosfechafija is any value other than 1, no new ones are created
                // afterwards.
                ServicioOportunidades.eliminarCobrosOportunidad(_instancia, _numEmpresa, _icodopor);

                if (_oportunidad.usarplazosfechafija == 1)
                    SimularCobrosFechaFija(numeroCobros, fechaInicioCobros, totaImportes, fechaLimite);

                CargarTabla(true, GetIdSeleccionado());
            }
        }

        /// <summary>
        /// A null total counts as 0; a null percentage is looked up from the opportunity's account.
        /// Example: 1000 with 21% VAT and 15% IRPF gives 210.00 and 150.00, so 1000 + 210 - 150 =
        /// 1060. Each tax amount is rounded to two decimals, midpoint away from zero.
        /// </summary>
        private decimal calcularValorTotal(decimal? total, decimal? porcentajeIVA, decimal? porcentajeIRPF)
        {
            decimal importe = total != null ? Convert.ToDecimal(total) : 0.00M;
            porcentajeIVA = porcentajeIVA ?? obtenerPorcentajeIVA();
            porcentajeIRPF = porcentajeIRPF ?? obtenerPorcentajeIRPF();

            decimal importeIva = Math.Round((importe * (decimal)porcentajeIVA / 100), 2, MidpointRounding.AwayFromZero);
            decimal importeIrpf = Math.Round((importe * (decimal)porcentajeIRPF / 100), 2, MidpointRounding.AwayFromZero);

            return (importe + importeIva - importeIrpf);
        }

        private void SimularCobrosFechaFija(int numerocobros, DateTime fechainicobros, decimal total, DateTime? fechalimite)
        {
            oporcli _oportunidad = ServicioOportunidades.buscarOportunidad(_instancia, _numEmpresa, _icodopor, true);

            List<DateTime> fechas = Metadatos.generarFechas(fechainicobros, numerocobros);
            decimal sumaParcial = 0.00M;

            // One collection is created per generated date, all sharing the opportunity's client,
            // date and line.
            for (int i = 0; i < fechas.Count; i++)
            {
                DateTime fecha = fechas[i];

                oporcobros cobro = new oporcobros();
                cobro.icodopor = _icodopor;
                cobro.icodcliopor = ((IOpor)_oportunidad).icodcli;
                cobro.dfechaopor = ((IOpor)_oportunidad).dfecha;
                cobro.lineaopor = ((IOpor)_oportunidad).linea;
                cobro.dfecha = fecha;

                // Every collection except the last gets total / numerocobros rounded to cents; the
                // last takes the remainder so the amounts add up to total. Example: 100 over 3
                // gives 33.33, 33.33 and 33.34.
                if (i < (fechas.Count - 1))
                {
                    decimal importe = Math.Round((total / (decimal)numerocobros), 2, MidpointRounding.AwayFromZero);

                    cobro.importe = Convert.ToDouble(importe);
                    sumaParcial += importe;
                }
                else
                    cobro.importe = Convert.ToDouble(total - sumaParcial);

                // Marked 0 only when a limit date exists and the collection falls on a later day;
                // otherwise 1. Example: limit 31 March, collection 1 April gives 0, and 31 March
                // gives 1.
                cobro.aceptada = (short)(fechalimite != null && fechalimite.Value.Date < cobro.dfecha.Value.Date ? 0 : 1);

                ServicioOportunidades.crearCobro(_instancia, _numEmpresa, cobro);
            }
        }

        /// <summary>
        /// An empty or null ctaiva gives 0; otherwise the first element of the returned array is
        /// used.
        /// </summary>
        private decimal obtenerPorcentajeIVA()
        {
            decimal porcentajeIVA = 0.00M;
            oporcli _oportunidad = ServicioOportunidades.buscarOportunidad(_instancia, _numEmpresa, _icodopor, true);
            if (!String.IsNullOrEmpty(_oportunidad.ctaiva))
            {
                decimal[] porcientosIva = Modelo.Facturacion.Auxiliar.obtenerPorcientoIva(_instancia, _numEmpresa, _oportunidad.ctaiva);
                porcentajeIVA = porcientosIva[0];
            }
            return porcentajeIVA;
        }

        /// <summary>
        /// An empty or null ctairpf gives 0.
        /// </summary>
        private decimal obtenerPorcentajeIRPF()
        {
            decimal porcentajeIRPF = 0.00M;
            oporcli _oportunidad = ServicioOportunidades.buscarOportunidad(_instancia, _numEmpresa, _icodopor, true);
            if (!String.IsNullOrEmpty(_oportunidad.ctairpf))
                porcentajeIRPF = Modelo.Facturacion.Auxiliar.obtenerPorcientoIrpf(_instancia, _numEmpresa, _oportunidad.ctairpf);

            return porcentajeIRPF;
        }
        #endregion Métodos privados

        #region Controladores de eventos

        private void btnAltas_Click(object sender, EventArgs e)
        {
            Altas();
        }

        private void btnBajas_Click(object sender, EventArgs e)
        {
            Bajas();
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            Modificar();
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            Modificar();
        }

        private void btnSimular_Click(object sender, EventArgs e)
        {
            Simular();
        }

        private void pnlbtnSimular_Paint(object sender, PaintEventArgs e)
        {
        }

        #endregion Controladores de eventos
    }
}
