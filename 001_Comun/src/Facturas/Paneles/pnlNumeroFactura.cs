using Comun.Facturas.Forms;
using Modelo.Conversores;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Modelo.Servicios.ServicioFacturacion;

namespace Comun.Facturas.Paneles
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlNumeroFactura : Controles.IxraLix.MNUserControl
    {
        #region Propiedades

        private string instancia;
        private int numEmpresa;
        private Operador operador;
        private config configuracion;
        private bool esRecibida;
        private AutoCompleteStringCollection textosBusqueda;
        private ClaseCuenta tipoFactura;

        public int Numero
        {
            // The control's Maximum is int.MaxValue, so the conversion cannot overflow. The setter
            // throws for values outside Minimum..Maximum.
            get { return Convert.ToInt32(txtNumFactura.Value); }
            set { txtNumFactura.Value = value; }
        }
        public string NumDocu
        {
            get { return txtNumDocu.Text; }
            set { txtNumDocu.Text = value; }
        }
        public string Serie
        {
            get { return txtSerie.Text; }
            set { txtSerie.Text = value; }
        }
        public DateTime Fecha
        {
            get { return txtFecha.Value; }
            set { txtFecha.Value = value; }
        }
        public DateTime FechaContabilidad
        {
            get { return txtFechaContabilidad.Value; }
            set { txtFechaContabilidad.Value = value; }
        }
        [DefaultValue(EMostrarCampo.NoMostrar)]
        public EMostrarCampo MostrarFechaContabilidad
        {
            get { return _MostrarFechaContabilidad; }
            set
            {
                // Repeating the same value is ignored. Because the field starts at NoMostrar, the
                // designer's hidden panel stays as it is.
                if (_MostrarFechaContabilidad == value) return;
                _MostrarFechaContabilidad = value;
                bool mostrarPanel = true;
                bool mostrarCampos = true;
                switch (_MostrarFechaContabilidad)
                {
                    case EMostrarCampo.NoMostrar:
                        mostrarPanel = false;
                        break;
                    case EMostrarCampo.NoMostrarDejandoHueco:
                        mostrarCampos = false;
                        break;
                }
                pnlFechaContabilidad.Visible = mostrarPanel;
                // NoMostrarDejandoHueco keeps the panel to hold its space but hides the label and
                // the picker.
                lblFechaContabilidad.Visible = txtFechaContabilidad.Visible = mostrarCampos;
            }
        }
        [DefaultValue(EMostrarCampo.Mostrar)]
        public EMostrarCampo MostrarNumero
        {
            get { return _MostrarNumero; }
            set
            {
                if (_MostrarNumero == value) return;
                _MostrarNumero = value;
                bool mostrarPanel = true;
                bool mostrarCampos = true;
                switch (_MostrarNumero)
                {
                    case EMostrarCampo.NoMostrar:
                        mostrarPanel = false;
                        break;
                    case EMostrarCampo.NoMostrarDejandoHueco:
                        mostrarCampos = false;
                        break;
                }
                pnlNumero.Visible = mostrarPanel;
                lblNumFactura.Visible = txtNumFactura.Visible = mostrarCampos;
                // The selection button is hidden whatever value is given.
                btnSeleccionNumero.Visible = false;
            }
        }
        public int Año
        {
            get { return Fecha.Year; }
        }

        private bool sizeSerieModificado = false;
        private bool sizeNumeroModificado = false;
        public EContadorSeleccionado ContadorSeleccionado { get; private set; }
        Dictionary<string, int> contFact = null;
        EMostrarCampo _MostrarFechaContabilidad = EMostrarCampo.NoMostrar;
        EMostrarCampo _MostrarNumero = EMostrarCampo.Mostrar;

        public enum EMostrarCampo { NoMostrar, NoMostrarDejandoHueco, Mostrar}

        readonly DateTime FechaVacia = new DateTime(1900, 1, 1);

        public enum EContadorSeleccionado { Normal, ContadorFacturas1, ContadorFacturas2, ContadorFacturas3, ContadorFacturas4, ContadorFacturas5, PorSerie };
        #endregion
        #region Inicializacion
        public pnlNumeroFactura()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Carga la configuración inicial y los datos de la factura
        /// </summary>
        /// <param name="instancia">nombre de la instancia .db3</param>
        /// <param name="operador">operador que realiza la operación</param>
        /// <param name="tipoFactura">tipo de la factura dependiendo de la clase de cuenta</param>
        public void Inicializar(string instancia, int numEmpresa, Operador operador, config configuracion, ClaseCuenta tipoFactura = ClaseCuenta.OFICIAL, bool esRecibida = false, bool sincronizarFechas = false)
        {
            this.instancia = instancia;
            this.numEmpresa = numEmpresa;
            this.operador = operador;
            this.configuracion = configuracion;
            this.tipoFactura = tipoFactura;
            this.esRecibida = esRecibida;
            OpcionesVisualizacion();
            this.ContadorSeleccionado = EContadorSeleccionado.Normal;
            if (tipoFactura == ClaseCuenta.OFICIAL) CargarSeriesBusqueda();
            // Each call adds another subscription.
            if (sincronizarFechas) txtFecha.ValueChanged += txtFecha_ValueChanged;
        }

        /// <summary>
        /// Realiza la búsqueda de series configuradas y las añade a los 
        /// textos de búsqueda del campo cuando el formulario carga
        /// </summary>
        private void CargarSeriesBusqueda()
        {
            contFact = new Dictionary<string, int>();
            textosBusqueda = new AutoCompleteStringCollection();
            // For received invoices the dictionary stays empty, so every typed series counts as
            // unknown.
            if (esRecibida) return;
            DataTable dtSeries = ServicioFacturacion.obtenerSeries(instancia, numEmpresa);
            foreach (DataRow dtrSerie in dtSeries.Rows)
            {
                // The cast needs contador to be a non-null integer column.
                int contador = (int)dtrSerie["contador"];
                string serie = dtrSerie["serie"].ToString();
                // Rows with a counter of zero or less, an empty series or a repeated series are
                // skipped, so the first row for each series wins.
                if (contador > 0 && !string.IsNullOrEmpty(serie) && !contFact.ContainsKey(serie))
                {
                    contFact.Add(serie, contador);
                    textosBusqueda.Add(serie);
                }
            }
            txtSerie.AutoCompleteCustomSource = textosBusqueda;
        }

        /// <summary>
        /// Oculta los campos que no se necesitan al realizar ciertas operaciones
        /// </summary>
        private void OpcionesVisualizacion()
        {
            btnSeleccionNumero.Visible = false;
            // The button is hidden, so the number box takes over its width once, for example 71 +
            // 30 = 101. The flag stops it growing again on later calls.
            if (!sizeNumeroModificado)
            {
                txtNumFactura.Size = new System.Drawing.Size(txtNumFactura.Size.Width + btnSeleccionNumero.Size.Width, txtNumFactura.Size.Height);
                sizeNumeroModificado = true;
            }

            if (esRecibida)
            {
                txtNumFactura.Width += 40;
                pnlFechaContabilidad.Visible = false;
                if (tipoFactura != ClaseCuenta.OFICIAL) pnlSerie.Visible = false;
            }
            else
            {
                if (tipoFactura != ClaseCuenta.OFICIAL)
                {
                    pnlSerie.Visible = false;
                    txtNumFactura.Width += 40;
                    pnlDescripciones.Visible = false;
                    pnlNumero.Dock = DockStyle.Fill;
                    pnlFechaContabilidad.Visible = false;
                }
                else
                {
                    pnlSerie.Visible = true;
                    // The accounting date panel is shown only when bverContPGC is 1.
                    if (configuracion.bverContPGC == 1) pnlFechaContabilidad.Visible = true;
                    else pnlFechaContabilidad.Visible = false;
                }

                pnlNumDocu.Visible = false;
                pnlSerie.Dock = DockStyle.Fill;
            }

            if ((esRecibida && !configuracion.bverContFRec) || (!esRecibida && configuracion.ContFactSerie == 0 && !sizeSerieModificado))
            {
                // The series box takes over the hidden button's width, for example 35 + 30 = 65.
                txtSerie.Size = new System.Drawing.Size(txtSerie.Size.Width + btnSeleccionSerie.Size.Width, txtSerie.Size.Height);
                btnSeleccionSerie.Visible = false;
                sizeSerieModificado = true;
            }

            // This replaces the "{0}" text the designer puts in the label.
            lblNumFactura.Text = string.Format("Núm. {0}", tipoFactura.ToDescription());
        }
        #endregion
        #region Metodos

        #region CARGAR
        public void ResetearCampos(ClaseCuenta tipo)
        {
            tipoFactura = tipo;
            pnlSerie.Dock = DockStyle.Right;
            pnlNumero.Dock = DockStyle.Left;
            // These restore the designer sizes and clear the flag, so OpcionesVisualizacion can
            // widen the box again from a known base.
            pnlNumero.Size = new System.Drawing.Size(120, 35);
            txtNumFactura.Size = new System.Drawing.Size(71, 20);
            sizeNumeroModificado = false;
            btnSeleccionNumero.Size = new System.Drawing.Size(30, 24);
            pnlDescripciones.Visible = true;
            OpcionesVisualizacion();
            if (tipoFactura == ClaseCuenta.OFICIAL) CargarSeriesBusqueda();
            CargarNumeroFactura();
        }
        /// <summary>
        /// Carga el siguiente número en base al tipo de cuenta (ventas, compras) 
        /// y a la serie configurada. Si es recibida, busca en la tabla de conta-gastos el siguiente número
        /// </summary>
        /// <param name="SerieDefecto">serie que se asigna antes de obtener el contador</param>
        public void CargarNumeroFactura(string SerieDefecto = null)
        {
            // Assigning the series fires TextChanged first. The service counter below then
            // replaces whatever number that set.
            if (!string.IsNullOrEmpty(SerieDefecto)) Serie = SerieDefecto;
            if (esRecibida)
                Numero = ServicioFacturacionRecibida.obtenerContadorContagastos(instancia, numEmpresa, tipoFactura);
            else
                Numero = ServicioFacturacion.obtenerContadorFactura(instancia, numEmpresa, tipoFactura, Serie);

            // Every reload moves the date to today. When sincronizarFechas was given, the
            // accounting date follows it.
            Fecha = DateTime.Today;
            if (MostrarFechaContabilidad == EMostrarCampo.Mostrar)
                FechaContabilidad = DateTime.Today;
        }
        /// <summary>
        /// Carga los datos de la factura seleccionada
        /// </summary>
        /// <param name="factura">factura original</param>
        public void CargarNumeroFactura(IFactura factura)
        {
            if (factura is facturas)
            {
                var _factura = (facturas)factura;
                // Setting Serie raises txtSerie_TextChanged, which rewrites the number field and,
                // for an emptied series, both dates, so Numero and the dates have to be assigned
                // after Serie.
                Serie = _factura.serie;
                if (MostrarFechaContabilidad == EMostrarCampo.Mostrar)
                    FechaContabilidad = _factura.fechaconta ?? FechaVacia;
            }
            // A missing date becomes FechaVacia, so Año then gives 1900.
            Fecha = factura.fecha ?? FechaVacia;
            Numero = factura.inumfactura;
            // A loaded invoice is shown read-only.
            this.Enabled = false;
        }
        /// <summary>
        /// Carga los datos de la factura seleccionada, para los casos en los que tenemos
        /// tenemos los datos, pero no la entidad facturas o albaranes original
        /// </summary>
        public void CargarNumeroFactura(int inumfactura, string serie, DateTime fechafactura, DateTime? fechaconta)
        {
            // Serie goes before Numero and the dates because its TextChanged handler overwrites
            // the number and, for an emptied series, both dates.
            Serie = serie;
            Fecha = fechafactura;
            // Unlike the other overload, this one sets the accounting date whether or not it is
            // shown.
            FechaContabilidad = fechaconta ?? FechaVacia;
            Numero = inumfactura;
        }

        #endregion
        #region GUARDAR
        /// <summary>
        /// Guarda los datos que se han manualmente
        /// </summary>
        /// <param name="factura">cabecera de la factura</param>
        public void GuardarDatos(IFactura factura)
        {
            factura.inumfactura = this.Numero;
            factura.fecha = this.Fecha;
            if (factura is facturas)
            {
                // This relies on contFact having been built by CargarSeriesBusqueda, which
                // Inicializar and ResetearCampos run only for ClaseCuenta.OFICIAL. A series not
                // yet in the dictionary gets its own counter.
                if (!contFact.ContainsKey(this.Serie.ToUpper()) && !string.IsNullOrEmpty(this.Serie))
                {
                    contFactSerie nuevoContFact = new contFactSerie();
                    // txtSerie_TextChanged shows 1 for a new series, so the stored counter starts
                    // at 2 for the next invoice in that series.
                    nuevoContFact.contador = 2;
                    nuevoContFact.serie = this.Serie.ToUpper();
                    ServicioFacturacion.crearContadorSeries(instancia, numEmpresa, nuevoContFact);
                }

                var _factura = (facturas)factura;
                _factura.serie = Serie;
                if (MostrarFechaContabilidad == EMostrarCampo.Mostrar)
                    _factura.fechaconta = FechaContabilidad;
            }
            factura.yearfact = Año;
        }
        /// <summary>
        /// Guarda los datos que se han manualmente
        /// </summary>
        /// <param name="recibida">cabecera de la recibida</param>
        public void GuardarDatos(contagastos recibida)
        {
            // Received invoices store the number as text.
            recibida.numfactura = this.Numero.ToString();
            recibida.fecha = this.Fecha;
            recibida.ejercicio = Año;
            recibida.documento = this.NumDocu;
            recibida.serie = Serie;
        }

        #endregion

        #endregion
        #region Eventos

        private void btnSeleccionNumero_Click(object sender, EventArgs e)
        {
            frmNumFact frmNumeroFactura = new frmNumFact(instancia, numEmpresa);
            if (frmNumeroFactura.ShowDialog() == DialogResult.OK)
            {
                txtNumFactura.Value = frmNumeroFactura.Contador;
                ContadorSeleccionado = frmNumeroFactura.ContadorSeleccionado;
            }
        }
        private void btnSeleccionSerie_Click(object sender, EventArgs e)
        {
            frmSeleccionarSerie frmContadores = new frmSeleccionarSerie(instancia, numEmpresa);
            if (frmContadores.ShowDialog() == DialogResult.OK)
            {
                txtNumFactura.Value = frmContadores.Contador;
                // The handler is detached so that setting the text does not fire
                // txtSerie_TextChanged, which would replace the counter just picked with the
                // stored one, or with 1, and undo the selection.
                txtSerie.TextChanged -= txtSerie_TextChanged;
                txtSerie.Text = frmContadores.Serie;
                txtSerie.TextChanged += txtSerie_TextChanged;
                this.ContadorSeleccionado = EContadorSeleccionado.PorSerie;
            }
        }
        private void txtSerie_TextChanged(object sender, EventArgs e)
        {
            // Lookups use upper case, the same case GuardarDatos uses when it stores a new series.
            // contFact stays null until Inicializar or ResetearCampos builds it for clients.
            if (contFact != null && contFact.ContainsKey(txtSerie.Text.ToUpper()))
            {
                txtNumFactura.Value = contFact[txtSerie.Text.ToUpper()];
                txtSerie.Text = txtSerie.Text;
                ContadorSeleccionado = EContadorSeleccionado.PorSerie;
            }
            else if (string.IsNullOrEmpty(txtSerie.Text))
            {
                // An emptied series falls back to the general counter. CargarNumeroFactura also
                // resets Fecha to today.
                txtSerie.Text = null;
                CargarNumeroFactura();
                txtNumFactura.Value = Numero;
                ContadorSeleccionado = EContadorSeleccionado.Normal;
            }
            else
            {
                // An unknown series starts at 1, which matches the counter of 2 that GuardarDatos
                // creates for it.
                txtNumFactura.Value = 1;
                ContadorSeleccionado = EContadorSeleccionado.PorSerie;
            }
        }
        private void txtFecha_ValueChanged(object sender, EventArgs e)
        {
            txtFechaContabilidad.Value = txtFecha.Value;
        }
        #endregion
    }
}
