using Comun.Auxiliar;
using Comun.Seleccion;
using DevExpress.XtraScheduler.Native;
using Modelo;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Entidades.Generic.UsuX;
using Comun.Historial.Auxiliar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Facturas.Paneles
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlDatosPrevCobro : Controles.IxraLix.MNUserControl
    {
        #region Atributos concretos

        /// <summary>
        /// Ancho del panel de usuario
        /// </summary>
        private const int ANCHO_PANELUSUARIO = 220;

        /// <summary>
        /// El contexto de la ventana
        /// </summary>
        private ContextoUsu contexto;

        /// <summary>
        /// Si es modificar entonces true
        /// </summary>
        private bool modificarDiario;

        /// <summary>
        /// Atributo que nos indica si la previsión tiene sub-registros asociados o no
        /// </summary>
        private bool tieneConceptos;

        /// <summary>
        /// Atributo que nos indica que ya están asignados los eventos de mostrado del panel
        /// </summary>
        private bool eventosAsignados;

        #endregion

        #region Atributos privados
        private bool clifactu;
        
        /// <summary>
        /// Cliente al que corresponde el cobro
        /// </summary>
        private clientes cliente;

        /// <summary>
        /// El cliente pagador
        /// </summary>
        private clientes pac = null;

        /// <summary>
        /// El cliente alumno relacionado
        /// </summary>
        private clientes alumno = null;

        /// <summary>
        /// Factura a la que corresponde el cobro
        /// </summary>
        private IFactura factura;

        /// <summary>
        /// Previsión o cobro
        /// </summary>
        private prevcobros prevcobro;

        /// <summary>
        /// Estado de impagado al que estaba la previsión antes de comenzar el proceso de cambio del check de impagado.
        /// </summary>
        private short? impagado_old;

        /// <summary>
        /// Estado cobrado de la previsión antes de comenzar el proceso de cambio del check de impagado.
        /// </summary>
        private short? cobrado_old;

        /// <summary>
        /// Recibo antes de editar la previsión, puede ser el de la previsión pero también el de la remesa asociada al cobro.
        /// </summary>
        private IRecibo recibo_old;

        /// <summary>
        /// Expediente al que estará asociado el cobro
        /// </summary>
        private expedien expediente;

        /// <summary>
        /// Derecho predefinido para el artículo
        /// </summary>
        private derechos _serviciopredef = null;

        /// <summary>
        /// Artículo predefinido para el artículo
        /// </summary>
        private articulos _articulopredef = null;

        private centrospredef centro;

        /// <summary>
        /// Cobro por ficha expediente y datos del alumno y curso
        /// </summary>
        private PrevcobrosExpalumnos _prevcobrosexpalumnos;
        #endregion

        #region Controles

        private Panel pnlNumCobroCli;
        private Panel pnlExpAl;
        private Panel pnlFechasConcepto;
        private Panel pnlImporteYUsuario;
        private Panel pnlAlumno;
        private Panel pnlDatosExpediente;
        private Panel pnlConcepto;
        private Panel pnlPer;
        private Panel pnlFechas;
        private Panel pnlTotal;
        private Panel pnlUsuario;
        private Panel pnlCobroCaja;
        private Panel pnlCobrado;
        private Panel pnlCtaCobro;
        private Panel pnlChkImp;
        private Label lblCtaCobro;
        private Panel pnlCombos;
        private Panel pnlImpagado;

        private ComboBox cmbSelFormaPago;
        private ComboBox cmbSelTipoDto;

        private ctrlSeleccionCuentaContable ctrlCtaCobro;
        private Panel pnlTipologias;
        private Panel pnlInferior;
        private Panel pnlTipologia2;
        private Panel pnlTipologia1;
        private Panel pnlTipologia3;
        private Panel pnlSupBlanco;

        private Controles.MNCampo mnChkImpagado;
        private Controles.MNCampo txtConcepto;
        private Controles.MNCampo cbxTipologia1;
        private Controles.MNCampo cbxTipologia3;
        private Controles.MNCampo cbxTipologia2;
        private Controles.MNCampo txtAlumno;
        private Button btnAlumno;
        private Controles.MNCampo dtImpagado;
        private Controles.MNCampo txtImporteImpag;
        private Controles.MNCampo dtVencimiento;
        private Controles.MNCampo dtFechaGenerar;
        private Controles.MNCampo cbxFrecuencia;
        private Controles.MNCampo txtExpediente;
        private Controles.MNCampo txtIyear;
        private Controles.MNCampo txtNumExp;
        private Button btnExpediente;
        private Controles.MNCampo txtPeriodo;
        private Controles.MNCampo txtTotal;
        private Controles.MNCampo chkCobrado;
        private Controles.MNCampo dtCobro;
        private Panel pnlNumCobro;
        private Controles.MNCampo txtRefPresu;
        private Controles.MNCampo txtNumCobro;
        private Panel pnlCliente;
        private Button btnCliente;
        private Controles.MNCampo txtNomCliente;
        private Panel pnlCentro;
        private Button btnCentro;
        private Controles.MNCampo txtCentro;
        private Controles.MNCampo dtFechaAlta;
        private Controles.MNCampo cmbTipoPrev;
        private Button btnConcepto;

        private Panel pnlDatosCobro;
        private Controles.MNCampo cbxTipoAdeudo;
        private Controles.MNCampo dtMandato;
        private Controles.MNCampo txtNumMandato;
        private Controles.MNCampo txtNumRecibo;
        private Panel pnlFormaCobro;
        private Controles.MNCampo cbxFormaCobro;
        private Panel pnlUnidades;
        private Controles.MNCampo txtCurImporte;
        private Controles.MNCampo txtCurUnidad;
        private Controles.MNCampo txtCurPrecioUnidad;
        private Panel pnlSep11;
        private Panel pnlSep12;
        private Panel pnlSep22;
        private Panel pnlSep21;
        private Panel pnlSep31;
        private Panel pnlSep42;
        private Panel pnlSep41;
        private Panel pnlInfBlanco;
        private Label label1;
        private PictureBox imgFacturar;
        private Panel pnlChkCobrado;
        private Controles.MNCampo txtUsuario;
        private Button btnUsuario;
        private Panel panel2;
        private Panel panel3;
        private Panel pnlPaciente;
        private Controles.MNCampo txtPaciente;
        private Panel panel1;
        #endregion

        #region Propiedades privadas

        /// <summary>
        /// Pequeña propiedad privada adaptadora para preservar compatibilidad con el formato viejo del método pasando el contexto en vez de el instancia.
        /// </summary>
        private string instancia
        {
            get
            {
                // contexto must really be a ContextoCom, or this cast throws InvalidCastException.
                return ((ContextoCom)contexto).instancia;
            }
        }

        /// <summary>
        /// Pequeña propiedad privada adaptadora para preservar compatibilidad con el formato viejo del método pasando el contexto en vez de el instancia.
        /// </summary>
        private int numEmpresa
        {
            get
            {
                return contexto.numEmpresa;
            }
        }
        /// <summary>
        /// Pequeña propiedad privada adaptadora para preservar compatibilidad con el formato viejo del método pasando el contexto en vez de el instancia.
        /// </summary>
        private Operador operador
        {
            get
            {
                return contexto.operador;
            }
        }

        private Modelo.Entidades.config configuracion
        {
            get
            {
                return contexto.configuracion;
            }
        }

        /// <summary>
        /// Determina que se estará modificando en el diario, si es false, se estará creando
        /// </summary>
        private bool esModificar
        {
            get
            {
                // A null prevcobro or an id of zero means a new record is being created.
                return (prevcobro?.id ?? 0) > 0;
            }
        }

        /// <summary>
        /// Mostraremos los centros en los cuales se podrán trabajar si se da todas estas condiciones:
        /// 1. La configuración .bvercentros = 1
        /// 2. La previsión de cobro es diaria ("origen" = "cli")
        /// </summary>
        private bool verCentros
        {
            get
            {
                short? aux = configuracion?.bvercentros;
                // A missing configuration counts as centres disabled.
                return (aux ?? 0) == 1 && prevcobro?.origen == "cli";
            }
        }

        private bool verComboTipo
        {
            get
            {
                short? aux = configuracion.bverArticulos;
                return (aux ?? 0) == 1;
            }
        }

        /// <summary>
        /// Obtiene el literal a mostrar o texto de lo que se factura. 
        /// Si el usuario ha definido etiquetas en el fichero INI se obtendrá el literal a mostrar al usaurio del INI.
        /// Y en caso contrario el literal por defecto (HONORARIOS) en caso de Jurídico o de (VISITAS) en caso de Clínica.
        /// </summary>
        private string _etiquetaServicios = null;
        private string EtiquetaServicios
        {
            get
            {
                // The label is read once and kept upper-cased for the panel's lifetime.
                // esArticulos relies on the combo holding this same cached text.
                if (_etiquetaServicios == null)
                    _etiquetaServicios = Comun.AppContext.AppContext.EtiquetasIni.EtiqHonorarios(configuracion, false).ToUpper();
                return _etiquetaServicios;
            }
        }


        /// <summary>
        /// Obtiene el literal a mostrar para los artículos. 
        /// Si el usuario ha definido etiquetas en el fichero INI se obtendrá el literal a mostrar al usaurio del INI.
        /// </summary>
        private string _etiquetaArticulos = null;
        private string EtiquetaArticulos
        {
            get
            {
                if (_etiquetaArticulos == null)
                    _etiquetaArticulos = Comun.AppContext.AppContext.EtiquetasIni.EtiqArticulos(configuracion, false).ToUpper();
                return _etiquetaArticulos;
            }
        }

        /// <summary>
        /// Obtiene el tipo actual 
        /// </summary>
        private string tipoActual
        {
            get { return this.cmbTipoPrev.CampoCombo.Text; }
        }

        /// <summary>
        /// Determina si el tipo actual corresponde a Artículos
        /// </summary>
        private bool esArticulos
        {
            get { return tipoActual == EtiquetaArticulos; }
        }

        /// <summary>
        /// Determina si el tipo es el de Formación
        /// </summary>
        private bool esFormacion
        {
            get { return Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.CRMformacion || Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.tms; }
        }

        /// <summary>
        /// Determina si el tipo corresponde al tipo Clínica
        /// </summary>
        private bool esClinica
        {
            get { return Modelo.Configuracion.ObtenerConfiguracion.versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.CRMclinicas; }
        }
        #endregion
        #region Propiedades públicas
        /// <summary>
        /// Propiedad que nos dirá si se quiere cobrar el recibo (true) o simplemente registrar la previsión (false)
        /// </summary>
        public bool Cobrar
        {
            get
            {
                // Both conditions are required: a checked box without a collection date does not
                // count as collecting.
                return this.chkCobrado.CampoCheck.Checked && this.dtCobro.CampoFecha.NullableDateTime.HasValue;
            }
        }

        public bool tieneFormaCobro
        {
            get
            {
                return cbxFormaCobro.CampoCombo.SelectedItem != null;
            }
        }

        /// <summary>
        /// Descuento por importe fijo
        /// </summary>
        public bool bdctofijo
        {
            get {
                // Checking SelectedItem first means that no selection (index -1) never counts as a
                // discount type. Index 2 exists only when RellenarCombos has added the extra item.
                return cmbSelTipoDto.SelectedItem != null && cmbSelTipoDto.SelectedIndex == 2;
            }
        }

        /// <summary>
        /// Descuento por defecto
        /// </summary>
        public bool bDctoDefecto
        {
            get
            {
                return cmbSelTipoDto.SelectedItem != null && cmbSelTipoDto.SelectedIndex == 1;
            }
        }

        public event ChangeCobroHandler FormaCobroHandler;
        public event ChangeClienteHandler ClienteCambiadoHandler;
        public event ChangeCuentaCobroHandler CuentaCobroCambiadaHandler;

        public event ExpedienteCambiadoHandel ExpedienteCambiado;

        public event AlumnoCambiadoHandel AlumnoCambiado;

        public event ChangeCuentasContablesHandler CuentasContablesHandler;
        #endregion

        private bool esPeriodica = false;
        bool bcobrofichexp = false;
        bool besalum = false;
        bool CrearCobroPerAlumnoCurso = false;

        /// <summary>
        /// En caso de tener que modificar la fecha a realizar el cobo virtual.
        /// </summary>
        bool ModificarFechaGenerarHasta = false;

        /// <summary>
        /// Fechas calculadas para los cobros periódicos (fecha de creación y fecha de vencimiento)
        /// </summary>
        public List<Tuple<DateTime, DateTime>> Fechas = new List<Tuple<DateTime, DateTime>>();

        private IContainer components = null;

        public pnlDatosPrevCobro()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Inicializa:
        ///    - El contexto.
        ///    - Los controles.
        /// </summary>
        /// <param name="contexto">Contexto de conexión.</param>
        /// <param name="modificarDiario">Determina que se estará modificando en el diario, si es false, se estará creando.</param>
        /// <param name="esPeriodica">Determina que se estará modificando o creando un periódico.</param>
        /// <param name="cli">Se utiliza para los pagos únicos de acceso a la ficha de pacientes</param>
        public void Inicializar(ContextoUsu contexto, bool modificarDiario, bool esPeriodica, clientes cli = null, decimal? maximo = null, bool bcobrofichexp = false, bool besalum = false, string formaCobro = null)
        {
            // The fields are set before RellenarCombos because that method reads bcobrofichexp,
            // besalum and configuracion through contexto.
            this.contexto = contexto;
            this.modificarDiario = modificarDiario;
            this.esPeriodica = esPeriodica;
            this.cliente = cli;
            this.bcobrofichexp = bcobrofichexp;
            this.besalum = besalum;
            
            if (maximo.HasValue)
                txtTotal.CampoNumeroNoEntero.MaxValue = maximo;

            RellenarCombos();

            ctrlCtaCobro.inicializar(instancia, numEmpresa);

            txtTotal.CampoNumeroNoEntero.TextAlign = HorizontalAlignment.Right;

            this.txtNumCobro.Visible = this.configuracion.bvernumcobro;
            this.txtRefPresu.Visible = this.configuracion.bcobrospresu;
        }

        /// <summary>
        /// Carga el usuario una vez se ha creado el prevcobro pasándole el chkOperador uno nuevo
        /// </summary>
        private void CargarUsuario()
        {
            // Without a subuser, txtUsuario keeps whatever text it already had.
            if (prevcobro.codsubusu.HasValue)
            {
                txtUsuario.Valor = ServicioUsuarios.obtenerNombreUsuario(instancia, numEmpresa, prevcobro.codsubusu.Value, true);
            }
        }

        /// <summary>
        /// Se rellenan los controles de tipos de datos de tipo String.
        /// </summary>
        private void RellenarCombos()
        {
            List<string> tiposCobro = new List<string>();
            if (configuracion.bverArticulos == 1)
            {
                tiposCobro.Add(EtiquetaServicios);
                tiposCobro.Add(EtiquetaArticulos);

                cmbTipoPrev.CampoCombo.AsignarDataSource(tiposCobro);
                cmbTipoPrev.CampoCombo.SelectedIndex = 0;
            }


            //Cargamos los datos de la formas de cobro existentes en la base de datos
            if (!Auxiliar.Disenho.IsInDesignMode())
                MNComboBoxEditable.crearComboBoxEditable(instancia, 0, cbxFormaCobro, "formacobro", "formacobro", null, TipoComboEditable.ComboValores, null, null);


            // These texts are the exact keys that calcularFechas switches on, so renaming one here
            // silently produces no dates for it.
            List<string> tiposPeriodos = new List<string> {
                           "Mensual",
                           "Bimestral",
                           "Trimestral",
                           "Cuatrimestral",
                           "Semestral",
                           "Anual",
                           "Diario",
                           "Otros"
                           };
            cbxFrecuencia.CampoCombo.AsignarDataSource(tiposPeriodos);

            // These are the SEPA direct-debit sequence types: recurring, final, first and one-off.
            cbxTipoAdeudo.CampoCombo.AsignarDataSource(new List<string> { "RCUR", "FNAL", "FRST", "OOFF" });

            cbxFrecuencia.CampoCombo.SelectedIndex = 0;

            // The extra discount option is added only in this combination of settings. Items.Add
            // appends, so it is added again on each call of Inicializar.
            if (bcobrofichexp && configuracion.bverdctoimpfijo && besalum)
                cmbSelTipoDto.Items.Add("Aplicar a cada Alumno su Descuento por Importe Fijo");
            cmbSelTipoDto.SelectedIndex = 0;

            cmbSelFormaPago.SelectedIndex = 0;

            // IndexOf returns -1 if "RCUR" is missing, which leaves the combo with no selection.
            cbxTipoAdeudo.CampoCombo.SelectedIndex = cbxTipoAdeudo.CampoCombo.Items.IndexOf("RCUR");
        }

        /// <summary>
        /// Carga los datos del recibo (si este existiera) asociado a la previsión
        /// </summary>
        public void ObtenerDatosRecibo()
        {
            // esRecibo becomes true only when the prevision has no receipt of its own and the
            // lookup falls back to the remittance line. In that case the mandate number is locked.
            bool esRecibo = false;

            if (esModificar && ServicioFacturacion.EsFormaCobroRecibo(prevcobro.formapago))
            {
                recibo_old = ServicioRecibos.buscarReciboDePrevision(instancia, numEmpresa, prevcobro);
                if (recibo_old == null)
                {
                    esRecibo = true;
                    recibo_old = ServicioRemesas.buscarLineremeDePrevcobro(instancia, numEmpresa, prevcobro.id);
                }
            }

            txtNumMandato.Enabled = !esRecibo;

            if (!esModificar && cliente != null)
                txtNumMandato.Text = cliente.nmandato;
            if (recibo_old != null)
            {
                txtNumRecibo.Text = recibo_old.nrecibo;
                txtNumMandato.Text = recibo_old.nmandato;
                // A stored tadeudo outside the four listed types gives IndexOf -1, which clears
                // the selection.
                if (!String.IsNullOrEmpty(recibo_old.tadeudo))
                    cbxTipoAdeudo.CampoCombo.SelectedIndex = cbxTipoAdeudo.CampoCombo.Items.IndexOf(recibo_old.tadeudo);
                if (recibo_old.fmandato.HasValue)
                    dtMandato.Valor = recibo_old.fmandato.Value;

                //Las tipologias me llegan como int, lo q me pasa actualmente los data layer ke devuelven recibos
                cbxTipologia1.Text = "" + recibo_old.tipologia1;
                cbxTipologia2.Text = "" + recibo_old.tipologia2;
                cbxTipologia3.Text = "" + recibo_old.tipologia3;
            }
            else
            {
                // The receipt number is only proposed when nothing was found. It is linked to the
                // invoice if there is one, otherwise it comes from the client and the alta date.
                // With neither, the field keeps its current text.
                if (factura != null)
                {
                    string serie = null;
                    // Only the concrete facturas type carries a series; other IFactura
                    // implementations pass null.
                    if (factura is facturas)
                        serie = ((facturas)factura).serie;
                    txtNumRecibo.Text = ServicioRecibos.obtenerNumReciboEnlazadoAFactura(instancia, numEmpresa, factura.yearfact, factura.inumfactura, serie, true);
                }
                else if (cliente != null)
                    txtNumRecibo.Text = ServicioRecibos.obtenerNumReciboNoEnlazadoAFactura(instancia, numEmpresa, dtFechaAlta.CampoFecha.DateTime, cliente.codigo);
            }
        }

        /// <summary>
        /// Mostramos los paneles necesarios dependiendo de 
        /// si es periodico o no
        /// Ocultamos o mostramos los campos necesarios dependiedo de si estamos en jurídico o clínica
        /// Mostramos los campos necesarios dependiendo de si la configuración "Ver Expediente e Importe Impagado en Diarios y Cobros" es true o false
        /// </summary>
        public void MostrarOcultarPaneles()
        {
            //En el caso de no tener habilitado el uso de centros o de que no sea un cobro diario entonces no mostraremos nada acerca de centros
            pnlCentro.Visible = (btnCentro.Enabled = verCentros) && !bcobrofichexp;

            //Mostramos el panel donde se podrá seleccionar la periodicidad sólo si estamos trabajando con el panel de esPeriodico en true
            pnlPer.Visible = esPeriodica;
            //Sólo si estamos creando una previsión periódica ocultaremos los paneles de fechas y el de tipologías
            if (!esPeriodica)
            {
                //Y que además no tengamos habilitado el uso de centros
                if (verCentros)
                {
                    //Ocultamos de forma que nos queda un espacio al lado del concepto donde podemos añadir el panel de los centros
                    pnlSep12.Visible = false;
                    //Añadimos el panel de los centros
                    this.pnlFechasConcepto.Controls.Add(pnlCentro);
                    //Y lo incrustamos a la derecha (a la izquierda del botón para poder añadir varios conceptos
                    this.pnlFechasConcepto.Controls.SetChildIndex(pnlCentro, 1);


                    // txtCentro is moved to x = 0 and widened by its old offset, so its right edge
                    // stays put. For example, x 80 and width 150 become x 0 and width 230. On a
                    // second call the offset is already 0, so the width does not grow again.
                    int anchoAux = txtCentro.Location.X;
                    //Así podremos usar el tamaño de la zona asignada al textbox
                    txtCentro.Location = new Point(0, 0);
                    //Así el tamaño del textbox de los centros será mayor al segundo panel que lo contiene pero igual al primero donde no existe la parte del combo
                    txtCentro.Size = new Size(txtCentro.Width + anchoAux, txtCentro.Height);

                    pnlCentro.Dock = DockStyle.Fill;
                }
                else
                {
                    //Así se ajustará el tamaño del panel del concepto al espacio restado por el botón al final
                    pnlConcepto.Dock = DockStyle.Fill;

                    panel1.Size = new Size(0, panel1.Height);
                }
            }

              if (!verComboTipo)
              {
                  txtConcepto.Location = new Point(panel1.Location.X + panel1.Width, txtConcepto.Location.Y);
                  cmbTipoPrev.Visible =   false;
              }
              else
              {
                  txtConcepto.Location = new Point(cmbTipoPrev.Location.X + cmbTipoPrev.Width, txtConcepto.Location.Y);
              }

            // This runs after txtConcepto's X has been set above. It leaves a 5 px gap before
            // btnConcepto.
            txtConcepto.Size = new Size(btnConcepto.Location.X - txtConcepto.Location.X - 5, txtConcepto.Height);

            //Se oculta el panel donde están los datos de impago, nos lo encontraremos justo después de los importes
            pnlImpagado.Visible = false;

            //Se oculta siempre en pantalla este panel, que sí está presente en el pnlDatosPrevCobro antiguo
            pnlUnidades.Visible = false;

            //Ocultamos el panel donde se debería encontrar la parte de tipología
            MostrarOcultarPeriodo(false);

            btnCliente.Visible = cliente == null;
            // With the button shown, the name stops 6 px short of it. With the button hidden (a
            // fixed client), the name also covers the button's width.
            txtNomCliente.Width = btnCliente.Left + (cliente == null ? -6 : btnCliente.Width) - txtNomCliente.Left;
            
            //Estos ya solo los comprobaremos por configuración
            pnlNumCobro.Visible = configuracion.bvernumcobro;


            pnlExpAl.Visible = pnlDatosExpediente.Visible  = esFormacion && !bcobrofichexp;
            
            // The null check must come before the comparison. The alumno panel needs a related
            // client id above zero.
            pnlAlumno.Visible = esFormacion && prevcobro!=null && prevcobro.icodclirelacionado!=null && prevcobro.icodclirelacionado > 0;
            
            pnlInferior.Visible = pnlImpagado.Visible;

            pnlChkImp.Visible = false;

            pnlNumCobroCli.Visible = !bcobrofichexp;


            pnlCombos.Visible = bcobrofichexp;
            cmbSelFormaPago.Visible = bcobrofichexp;
            // Here the discount combo is always hidden for fiche-expedient collections;
            // mostrarcmbSelTipoDto shows it again once there are lines.
            if (bcobrofichexp)
                cmbSelTipoDto.Visible = false;
        }

        public void mostrarcmbSelTipoDto(List<lineprevcobros> l)
        {
            // l must not be null. When the combo is hidden, index 0 makes both bdctofijo and
            // bDctoDefecto false.
            cmbSelTipoDto.Visible = bcobrofichexp && l.Count > 0;
            //si no se ve, descuento por defecto
            if (!cmbSelTipoDto.Visible)
                cmbSelTipoDto.SelectedIndex = 0;
            
        }
        public void ActualizarTotalPrevision(List<lineprevcobros> l)
        {
            // Math.Round defaults to banker's rounding, so 2.345 becomes 2.34 and 2.355 becomes
            // 2.36. The text uses the current culture's decimal separator.
            txtTotal.Text = (Convert.ToString(Math.Round((Convert.ToDecimal(l.Sum(lprev => lprev.total))), 2)));

            // The total can be typed by hand only while there are no lines; an empty list gives 0.
            txtTotal.Enabled = l.Count == 0;
        }


        /// <summary>
        /// Incrementa el ultimo dia significa que el siguiente día siempre será igual
        /// </summary>
        private DateTime IncrementarPlazosFecha(DateTime dfecha, int incremento, int idiademes, bool bultimodiames)
        {
            // AddMonths keeps the day when it fits and otherwise clamps to the last day of the
            // target month, so 31 Jan + 1 gives 28 Feb (29 in a leap year). The steps below
            // restore the intended day from idiademes rather than from the clamped result, which
            // keeps the series from drifting to day 28 for good.
            dfecha = dfecha.AddMonths(incremento);
            if (bultimodiames)
                dfecha = new DateTime(dfecha.Year, dfecha.Month, DateTime.DaysInMonth(dfecha.Year, dfecha.Month));
            else
            {
                // Worked example with idiademes = 30 and a monthly step: 30 Jan becomes 28 Feb,
                // which is kept because February has fewer than 30 days. The next step gives 28
                // Mar, and since 30 > 28 and March has 31 days, the date goes back to 30 Mar.
                if (idiademes > dfecha.Day)
                {
                    if (DateTime.DaysInMonth(dfecha.Year, dfecha.Month) < idiademes)
                        dfecha = new DateTime(dfecha.Year, dfecha.Month, DateTime.DaysInMonth(dfecha.Year, dfecha.Month));
                    else
                        dfecha = new DateTime(dfecha.Year, dfecha.Month, idiademes);
                }
            }
            return dfecha;
        }

        /// <summary>
        /// Fills Fechas with (creation date, due date) pairs from the alta date up to the
        /// generate-until date, stepping by the chosen frequency. Both dates advance in parallel,
        /// but only the creation date bounds the loop. Results are appended to Fechas and then
        /// sorted.
        /// </summary>
        private void calcularFechas()
        {
            DateTime fechaprim = dtFechaAlta.CampoFecha.DateTime;
            DateTime fechaper = dtFechaGenerar.CampoFecha.DateTime;
            DateTime fechavtoper = dtVencimiento.CampoFecha.DateTime;
            DateTime dfechap, dfechav;

            bool bultimodiames = false;
            bool bultimodiames2 = false;

            int pasoDias = 0;
            bool diario = false;

            switch (cbxFrecuencia.Text)
            {
                case "Diario":

                    // Each step passes the number of days in txtPeriodo to siguienteDia. Only the
                    // creation date asks for the working-day adjustment (diario = true); the due
                    // date is stepped without it.
                    dfechap = fechaprim;
                    dfechav = fechavtoper;
                    pasoDias = txtPeriodo.CampoNumero.IntValue;
                    diario = true;
                    //Mientras dfechap sea menor o igual a fechaper
                    while (pasoDias > 0 && dfechap <= fechaper)
                    {
                        //si es afacturar añadimos la línea con los dos tipos de fecha
                        Fechas.Add(new Tuple<DateTime, DateTime>(dfechap, dfechav));
                        //Es más importante la fecha de creación

                        //Calculamos la siguiente fecha teniendo encuenta si debe de ser laborable o no
                        dfechap = CalcularFechasPeriodicas.siguienteDia(instancia, dfechap, pasoDias, diario);
                        //Seguimos calculando la siguiente fecha pero en este caso no seguiremos calculando los laborables
                        dfechav = CalcularFechasPeriodicas.siguienteDia(instancia, dfechav, pasoDias, false);
                    }
                    break;
                case "Mensual":
                case "Bimestral":
                case "Trimestral":
                case "Cuatrimestral":
                case "Semestral":
                case "Otros":
                    int diaprev = fechaprim.Day;
                    int diav = fechavtoper.Day;
                    //Obtenemos los meses correspondientes
                    int valor = cbxFrecuencia.Text == "Otros" ? this.txtPeriodo.CampoNumero.IntValue : (int)Enum.Parse(typeof(TipoPeriodo), cbxFrecuencia.Text);

                    // The month step valor is the number typed in txtPeriodo for "Otros". For the
                    // other options the combo text is parsed as a TipoPeriodo member name, so
                    // these texts must match that enum exactly, or Enum.Parse throws
                    // ArgumentException. Because the day is taken from the date itself, ObtenerDia
                    // returns fechaprim and fechavtoper unchanged here.
                    dfechap = ObtenerDia(fechaprim, diaprev);
                    dfechav = ObtenerDia(fechavtoper, diav);

                    // If the first date falls on the last day of its month, every later date is
                    // pinned to month end. For example, 30 Apr is followed by 31 May and then 30
                    // Jun, instead of staying on day 30.
                    bultimodiames = DateTime.DaysInMonth(fechaprim.Year, fechaprim.Month) == diaprev;
                    bultimodiames2 = DateTime.DaysInMonth(fechavtoper.Year, fechavtoper.Month) == diav;

                    # region Se comprueba primera fecha
                    // The bound is inclusive, so a date equal to fechaper is still added.
                    while (valor > 0 && dfechap <= fechaper)
                    {
                        //si es mayor a la fecha creación se añade la fecha sino se descarta
                        if (dfechap >= fechaprim)
                            Fechas.Add(new Tuple<DateTime, DateTime>(dfechap, dfechav));

                        //Se calcula la siguiente fecha teniendo en cuenta el día del mes en principio

                        dfechap = IncrementarPlazosFecha(dfechap, valor, diaprev, bultimodiames);
                        dfechav = IncrementarPlazosFecha(dfechav, valor, diav, bultimodiames2);
                    }

                    # endregion

                    break;

                case "Anual":
                    int diaprevA = fechaprim.Day;
                    int diavA = fechavtoper.Day;

                    //Obtenemos los meses correspondientes
                    int mesprevA = fechaprim.Month;
                    int mesvA = fechavtoper.Month;

                    // The day and month come from the same date, so this call returns the date
                    // unchanged. Each pair then steps 12 months at a time with the same
                    // end-of-month rule as the monthly cases.
                    dfechap = ObtenerDia(fechaprim, diaprevA, mesprevA);
                    dfechav = ObtenerDia(fechavtoper, diavA, mesvA);

                    bultimodiames = DateTime.DaysInMonth(fechaprim.Year, fechaprim.Month) == diaprevA;
                    bultimodiames2 = DateTime.DaysInMonth(fechavtoper.Year, fechavtoper.Month) == diavA;

                    //Mientras dfechaprima sea menor o igual a fechaper
                    while (dfechap <= fechaper)
                    {
                        //si es mayor a la fecha creación se añade la fecha sino se descarta
                        if (dfechap >= fechaprim)
                            Fechas.Add(new Tuple<DateTime, DateTime>(dfechap, dfechav));
                        dfechap = IncrementarPlazosFecha(dfechap, 12, diaprevA, bultimodiames);
                        dfechav = IncrementarPlazosFecha(dfechav, 12, diavA, bultimodiames2);

                    }
                    break;
            }

            // The sort uses only the date part of the creation date. Pairs with the same day keep
            // their relative order, because OrderBy is stable.
            Fechas = Fechas.OrderBy(x => x.Item1.Date).ToList();
        }

        //Sólo lo deberíamos utilizar cuando estemos seguros de que el DayOfWeek del parámetro fecha es distinto al que nos pasan para poder añadir posteriormente, si no fuera así necesitaríamos un condicional para evitarlo o cambiar la lógica
        private DateTime ObtenerDia(DateTime fecha, DayOfWeek diaSemana)
        {
            // Moves back to the most recent diaSemana, counting the current day. Wednesday (3) to
            // Monday (1) gives 2 days back. Wednesday to Friday (5) gives -2 + 7 = 5 days back.
            // The time of day is dropped only in this overload.
            int dias = (int)fecha.DayOfWeek - (int)diaSemana;
            //Si dias es negativo entonces sustituimos de forma que quede en positivo
            if (dias < 0)
            {
                dias += 7;
            }
            //Retornamos la fecha retrocediendo en dias
            return fecha.AddDays(-1 * dias).Date;
        }

        private DateTime ObtenerDia(DateTime fecha, int diaMes)
        {
            //calculamos los dias de diferencia entre la fecha y el dia del mes que queremos obtener
            int dias = diaMes - fecha.Day;
            // diaMes is not checked against the month length, so a day past month end rolls into
            // the next month. For example, 15 Feb with diaMes 31 gives 3 Mar in a non-leap year.
            return fecha.AddDays(dias);
        }

        private DateTime ObtenerDia(DateTime fecha, int dia, int mes)
        {
            //calculamos los dias de diferencia entre la fecha y el dia del mes que queremos obtener
            int meses = mes - fecha.Month;
            // Days are applied before months, and AddMonths then clamps. For example, 15 Mar with
            // dia 31 and mes 2 becomes 31 Mar and then 28 Feb (29 in a leap year).
            int dias = dia - fecha.Day;
            //calculamos la fecha incrementada en dias y meses
            return fecha.AddDays(dias).AddMonths(meses);
        }

        /// <summary>
        /// Cargamos la información necesaria en función del cobro que nos pasen por parámetros       
        /// Añadimos la comprobación de tieneConceptos para controlar si se ha cobrado ya la previsión / cobro
        /// </summary>
        /// <param name="prevcobro">Previsión a mostrar sus datos</param>
        /// <param name="factura">Factura asociada a la previsión</param>
        /// <param name="cliente">Cliente asociado a la previsión</param>
        /// <param name="centro">Centro al que pertenece</param>
        /// <param name="esPeriodica">Nos indica que es una previsión/cobro periódico</param>
        /// <param name="tieneConceptos">Nos indica que la previsión / cobro ya tiene lineprevcobros asociados</param>
        /// <param name="pac">El pagador</param>
        /// <param name="clifactu">Dato global que recogeremos para facturación. Este dato nos indica si el cliente es realmente el que factura o si el cliente que factura es un pagador</param>
        /// <param name="formaCobro">Dato global con la forma de cobro seleccionada desde la pnlDatosPrevCobro en caso de que se le pase por parámetro</param>
        /// <param name="CrearCobroPerAlumnoCurso">Si se está creando el cobro desde el resumen de los periódicos de acceso a fichas</param>
        public void CargarDatos(prevcobros prevcobro, IFactura factura, clientes cliente, centrospredef centro, bool bloquearDatosDiario = false, bool esPeriodica = false, bool tieneConceptos = false, clientes pac = null, bool clifactu = false, String formaCobro = null, bool CrearCobroPerAlumnoCurso = false)
        {
            this.cliente = cliente;
            this.factura = factura;
            this.prevcobro = prevcobro;
            // prevcobro is dereferenced at once, so it must not be null. The impagado and cobrado
            // states are captured before any control can change them.
            this.impagado_old = prevcobro.impagado;
            this.cobrado_old = prevcobro.cobrado;
            this.centro = centro;
            this.clifactu = clifactu;
            //Con el fin de mantener compatibilidad hacia atrás permitiremos que se esté en la ventana de Gestión de cobros y pagos, en la facturación, o en ninguna de las dos pero ser periódica
            this.esPeriodica = esPeriodica;
            this.tieneConceptos = tieneConceptos;
            this.pac = pac;
            this.CrearCobroPerAlumnoCurso = CrearCobroPerAlumnoCurso;

            chkCobrado.Enabled = dtCobro.Enabled = !bloquearDatosDiario;

            // Panel layout reads cliente, prevcobro and verCentros, so it must run after the
            // fields above are set.
            MostrarOcultarPaneles();

            CargarDatos(formaCobro);

            //Desactivamos el txt del total si estamos modificando una previsión que además está asociada a algún registro en lineprevcobro (y por tanto no es de pago único cuyo pago inicial se puede modificar, o antes de haberse aplicado un descuento)
            txtTotal.Enabled = !tieneConceptos;
            // The first time through, the total is written before AsignarEventos, so
            // txtTotal_TextChanged does not fire for this load. On later calls the handler is
            // already attached and does fire.
            txtTotal.Text = (Convert.ToString(Math.Round(Convert.ToDecimal(prevcobro.total), 2)));

            AsignarEventos();
            RedimensionarPanel();
        }

        /// <summary>
        /// Asignamos todos los eventos que necesitemos para la carga de controles
        /// </summary>
        private void AsignarEventos()
        {
            // CargarDatos can run more than once. Without this guard every handler would be
            // attached again and fire multiple times.
            if (eventosAsignados)
                return;

            txtTotal.TextChanged += new EventHandler(this.txtTotal_TextChanged);

            //Calcular fechas y total al seleccionar un periodo
            cbxFrecuencia.CampoCombo.SelectedValueChanged += new EventHandler(cmbFrecuencia_SelectedValueChanged);
            cbxFormaCobro.CampoCombo.SelectedIndexChanged += new EventHandler(cmbFormaCobro_SelectedIndexChanged);

            chkCobrado.CampoCheck.CheckedChanged += new EventHandler(this.chkCobrado_CheckedChanged);

            txtUsuario.CampoTexto.DoubleClick += new EventHandler(this.btnUsuario_Click);
            txtUsuario.CampoTexto.KeyPress += new KeyPressEventHandler(this.btnUsuario_Click);

            // Whether this handler is attached is decided on the first call only.
            if (verComboTipo)
                this.cmbTipoPrev.CampoCombo.SelectedValueChanged += new EventHandler(ComboTipo_SelectedIndexChanged);

            this.eventosAsignados = true;
        }

        /// <summary>
        /// Método necesario para poder ajustar el alto de los paneles
        /// </summary>
        private void RedimensionarPanel()
        {
            int altoPnlCobrado = 0;

            this.Height = altoPnlCobrado;
        }
    }
}
