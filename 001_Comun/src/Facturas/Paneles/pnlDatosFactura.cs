/*
 * User control for the header of an invoice, a proforma or a received invoice (contagastos):
 * client, number and series, user, discount, status, reference and description. Inicializar must
 * run before anything else. It stores the context and VisualizacionFactura, initialises the child
 * panels, decides which fields are visible, and then loads either an existing document or a fresh
 * number. Values come in through CargarDatos and the Cargar methods, and go back out through
 * GuardarDatos, which writes them into the entity given. The cargando flag keeps the discount box
 * from raising PropiedadesCambiadas while values are being set by code.
 */
using Comun.Facturas.Forms;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioFacturacion;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Facturas.Paneles
{
    using static Modelo.Factorias.Servicios;
    using Visualizacion = Modelo.Configuracion.Visualizacion;
    /// <summary>
    /// Cabecera de la factura: cliente, número, usuario, descuento, estado y referencias; los campos
    /// visibles los decide la configuración de VisualizacionFactura.
    /// </summary>
    public class pnlDatosFactura : Controles.IxraLix.MNUserControl
    {
        #region Propiedades
        /// <summary>
        /// Set only in Inicializar. instancia and numEmpresa read through it, so they throw
        /// NullReferenceException if used before initialisation.
        /// </summary>
        private Modelo.Contexto.ContextoUsu contexto;
        private int ejercicio;
        private ClaseCuenta tipoFactura;
        private bool esRecibida;
        private bool mostrarDcto = true;
        /// <summary>
        /// True while values are set by code, so that txtDcto_ValueChanged reports only the user's
        /// own edits.
        /// </summary>
        private bool cargando;
        private VisualizacionFactura visualizacionFactura;
        /// <summary>
        /// Built on the first read of CamposDisponibles and kept until the setter replaces it.
        /// </summary>
        private Dictionary<Visualizacion.IdCamposFactura, string> camposDisponibles;

        private string instancia { get { return ((Modelo.Contexto.ContextoCom)contexto).instancia; } }
        private int numEmpresa { get { return contexto.numEmpresa; } }

        private pnlDatosCliente pnlCliente;
        private FlowLayoutPanel pnlCampos;
        private pnlNumeroFactura pnlNumero;
        private MNCarruselUsuarios carruselUsuarios;
        private Panel pnlDcto;
        private Label lblDcto;
        private NumericUpDown txtDcto;
        private pnlEstadoProforma pnlEstado;
        private Panel pnlReferencia;
        private Label lblReferencia;
        private TextBox txtReferencia;
        private Panel pnlDescripcion;
        private Label lblDescripcion;
        private TextBox txtDescripcion;

        public delegate void ClienteSeleccionadoHandler(object sender, clientes seleccionado);
        public event ClienteSeleccionadoHandler ClienteSeleccionado;
        public delegate void PropiedadesCambiadasHandler(object sender, PropiedadesFactura NuevasPropiedades);
        public event PropiedadesCambiadasHandler PropiedadesCambiadas;
        public delegate void ParentResizingHandler(object sender);
        /// <summary>
        /// A public delegate field rather than an event. CargarVistaControles calls it after every
        /// visibility change so that the host can adjust to the new layout.
        /// </summary>
        public ParentResizingHandler ParentResizing;

        public int icodcli
        {
            get { return pnlCliente.icodcli; }
            set { pnlCliente.icodcli = value; }
        }
        public string NIF
        {
            get { return pnlCliente.NIF; }
            set { pnlCliente.NIF = value; }
        }
        public string NombreCliente
        {
            get { return pnlCliente.Nombre; }
            set { pnlCliente.Nombre = value; }
        }
        public string NombreUsuario { get; set; }
        public int Usuario
        {
            get { return carruselUsuarios.Codigo; }
            set { carruselUsuarios.Codigo = value; }
        }
        public string Serie { get { return pnlNumero.Serie; } }
        public int Numero { get { return pnlNumero.Numero; } }
        public int Año { get { return pnlNumero.Año; } }
        public string campoEstado
        {
            get { return pnlEstado.Estado; }
        }
        /// <summary>
        /// Setting it reapplies visibility at once. The discount panel shows only when this is true
        /// and the configuration also makes the discount field visible.
        /// </summary>
        public bool MostrarDcto
        {
            get { return mostrarDcto; }
            set { mostrarDcto = value; CargarVistaControles(); }
        }
        public bool BloquearDcto
        {
            set { txtDcto.Enabled = !value; }
        }
        public bool PermitirCambiarCliente
        {
            set { pnlCliente.Enabled = value; }
        }
        public bool PermitirCambiarUsuario
        {
            set { carruselUsuarios.Enabled = value; }
        }

        /// <summary>
        /// Campos de la cabecera que se pueden mostrar u ocultar, con su descripción.
        /// </summary>
        [Browsable(false)]
        public Dictionary<Visualizacion.IdCamposFactura, string> CamposDisponibles
        {
            get
            {
                // Stays null until Inicializar has stored visualizacionFactura. It keeps the keys
                // of VisualizacionFactura.camposFactura that are active for this document, each
                // mapped to its ToDescription text.
                if (camposDisponibles == null && visualizacionFactura != null)
                    camposDisponibles = VisualizacionFactura.camposFactura.Keys
                        .Where(x => visualizacionFactura.EsActivo(x))
                        .ToDictionary(x => x, x => x.ToDescription());
                return camposDisponibles;
            }
            set { camposDisponibles = value; }
        }
        public Dictionary<Visualizacion.IdCamposFactura, string> CamposConfigurables
        {
            // Returns the very same dictionary instance as CamposDisponibles, so a change made
            // through one is seen by the other.
            get { return CamposDisponibles; }
        }
        #endregion

        public pnlDatosFactura()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            pnlCliente = new pnlDatosCliente();
            pnlCampos = new FlowLayoutPanel();
            pnlNumero = new pnlNumeroFactura();
            carruselUsuarios = new MNCarruselUsuarios();
            pnlDcto = new Panel();
            lblDcto = new Label();
            txtDcto = new NumericUpDown();
            pnlEstado = new pnlEstadoProforma();
            pnlReferencia = new Panel();
            lblReferencia = new Label();
            txtReferencia = new TextBox();
            pnlDescripcion = new Panel();
            lblDescripcion = new Label();
            txtDescripcion = new TextBox();
            SuspendLayout();

            pnlCliente.Dock = DockStyle.Top;
            pnlCliente.Name = "pnlCliente";
            pnlCliente.TabIndex = 0;

            pnlCampos.Dock = DockStyle.Top;
            pnlCampos.AutoSize = true;
            pnlCampos.Name = "pnlCampos";
            pnlCampos.TabIndex = 1;

            pnlNumero.Name = "pnlNumero";
            pnlNumero.TabIndex = 0;

            carruselUsuarios.Name = "carruselUsuarios";
            carruselUsuarios.Size = new Size(160, 42);
            carruselUsuarios.TabIndex = 1;

            lblDcto.AutoSize = true;
            lblDcto.Location = new Point(0, 0);
            lblDcto.Text = "% Dcto.";
            txtDcto.DecimalPlaces = 2;
            txtDcto.Location = new Point(0, 18);
            txtDcto.Size = new Size(60, 20);
            txtDcto.ValueChanged += txtDcto_ValueChanged;
            pnlDcto.Controls.Add(lblDcto);
            pnlDcto.Controls.Add(txtDcto);
            pnlDcto.Name = "pnlDcto";
            pnlDcto.Size = new Size(70, 42);
            pnlDcto.TabIndex = 2;

            pnlEstado.Name = "pnlEstado";
            pnlEstado.TabIndex = 3;

            lblReferencia.AutoSize = true;
            lblReferencia.Location = new Point(0, 0);
            lblReferencia.Text = "Referencia";
            txtReferencia.Location = new Point(0, 18);
            txtReferencia.Size = new Size(150, 20);
            pnlReferencia.Controls.Add(lblReferencia);
            pnlReferencia.Controls.Add(txtReferencia);
            pnlReferencia.Name = "pnlReferencia";
            pnlReferencia.Size = new Size(160, 42);
            pnlReferencia.TabIndex = 4;

            lblDescripcion.AutoSize = true;
            lblDescripcion.Location = new Point(0, 0);
            lblDescripcion.Text = "Descripción";
            txtDescripcion.Location = new Point(0, 18);
            txtDescripcion.Size = new Size(240, 20);
            pnlDescripcion.Controls.Add(lblDescripcion);
            pnlDescripcion.Controls.Add(txtDescripcion);
            pnlDescripcion.Name = "pnlDescripcion";
            pnlDescripcion.Size = new Size(250, 42);
            pnlDescripcion.TabIndex = 5;

            pnlCampos.Controls.Add(pnlNumero);
            pnlCampos.Controls.Add(carruselUsuarios);
            pnlCampos.Controls.Add(pnlDcto);
            pnlCampos.Controls.Add(pnlEstado);
            pnlCampos.Controls.Add(pnlReferencia);
            pnlCampos.Controls.Add(pnlDescripcion);

            Controls.Add(pnlCampos);
            Controls.Add(pnlCliente);
            MinimumSize = new Size(0, 180);
            Name = "pnlDatosFactura";
            Size = new Size(757, 211);
            pnlCliente.ClienteSeleccionado += (sender, seleccionado) => ClienteSeleccionado?.Invoke(this, seleccionado);
            ResumeLayout(false);
            PerformLayout();
        }

        #region Inicializacion
        public void Inicializar(Modelo.Contexto.ContextoUsu contexto, int ejercicio, ServicioClientes.tipoCliente tipoCliente,
            VisualizacionFactura visualizacionFactura, bool esRecibida, bool esNueva = false, bool esDuplicada = false,
            int? backColor = null, IFactura factura = null, IActuacion actuacion = null)
        {
            this.contexto = contexto;
            this.ejercicio = ejercicio;
            this.visualizacionFactura = visualizacionFactura;
            this.tipoFactura = visualizacionFactura.TipoFactura;
            this.esRecibida = esRecibida;

            // cargando stays true through the whole load, so discount values set by CargarDatos or
            // CargarValores do not raise PropiedadesCambiadas.
            cargando = true;
            pnlCliente.Inicializar(contexto, tipoCliente, true, esRecibida, null);
            pnlNumero.Inicializar(instancia, numEmpresa, contexto.operador, contexto.configuracion, tipoFactura, esRecibida);
            pnlEstado.Inicializar(instancia, numEmpresa, contexto.configuracion, tipoFactura, esRecibida);
            carruselUsuarios.CargarUsuarios(instancia, numEmpresa);
            // With an actuacion, its subusu becomes the selected user; otherwise the user
            // currently set in AppContext is used.
            Usuario = actuacion != null ? actuacion.subusu : AppContext.AppContext.CodSubUsuario;
            // backColor is an ARGB integer; when it is absent, the control keeps its current
            // background.
            if (backColor.HasValue) BackColor = Color.FromArgb(backColor.Value);

            // Visibility is applied before any data is loaded, and GuardarDatos later relies on
            // that same visibility to decide which fields to write.
            CargarVistaControles();

            // A received invoice loads its contagastos when that has a positive id, and otherwise
            // only gets a proposed number. An issued document with a positive number that is not
            // being duplicated is loaded whole. Any other case is treated as new. For example,
            // duplicating invoice 57 copies its user, discount and reference but receives a
            // freshly proposed number.
            if (esRecibida)
            {
                contagastos recibida = visualizacionFactura.Contagasto;
                if (recibida != null && recibida.id > 0)
                    CargarDatos(recibida);
                else
                    pnlNumero.CargarNumeroFactura();
            }
            else if (factura != null && !esDuplicada && factura.inumfactura > 0)
                CargarDatos(factura);
            else
            {
                // In the new or duplicate case the client is not copied. CargarValores brings over
                // the user, discount and reference, plus the status and description for proformas.
                if (factura != null) CargarValores(factura);
                pnlNumero.CargarNumeroFactura();
            }
            cargando = false;
        }

        /// <summary>
        /// Muestra sólo los campos activos para el tipo de documento y visibles en la configuración.
        /// </summary>
        public void CargarVistaControles()
        {
            if (visualizacionFactura == null) return;
            Dictionary<Visualizacion.IdCamposFactura, visualizacion> vista = visualizacionFactura.SincronizarVisualizacion();
            // A field is shown when it is active for this document type and the synchronised view
            // either has no entry for it or marks it visible. A null view therefore shows every
            // active field.
            Func<Visualizacion.IdCamposFactura, bool> visible = idCampo =>
                visualizacionFactura.EsActivo(idCampo) && (vista == null || !vista.ContainsKey(idCampo) || vista[idCampo].visible);

            carruselUsuarios.Visible = visible(Visualizacion.IdCamposFactura.factUsuario);
            pnlDcto.Visible = mostrarDcto && visible(Visualizacion.IdCamposFactura.factDescuento);
            pnlEstado.Visible = visible(Visualizacion.IdCamposFactura.factEstado);
            pnlReferencia.Visible = visible(Visualizacion.IdCamposFactura.factRefFactura);
            pnlDescripcion.Visible = visible(Visualizacion.IdCamposFactura.factDescripcion);
            // Raised after each change so the host can react to the new height of the auto-sized
            // field row.
            ParentResizing?.Invoke(this);
        }
        #endregion

        #region Cargar
        public void CargarCliente(int icodcli)
        {
            pnlCliente.CargarCliente(icodcli);
        }

        public void CargarCliente(int icodcli, int inumexp, int iyear)
        {
            pnlCliente.CargarCliente(icodcli);
        }

        public void CargarCliente(IFactura factura)
        {
            pnlCliente.CargarCliente(factura);
        }

        /// <summary>
        /// With a document, its own number is shown. Otherwise the series is passed to pnlNumero,
        /// and the date is replaced only when a value is given.
        /// </summary>
        public void CargarNumeroFactura(IFactura factura, string serie, DateTime? fecha)
        {
            if (factura != null)
                pnlNumero.CargarNumeroFactura(factura);
            else
            {
                pnlNumero.CargarNumeroFactura(serie);
                if (fecha.HasValue) pnlNumero.Fecha = fecha.Value;
            }
        }

        public void CargarDescuento(decimal dcto)
        {
            // Clamps the value because NumericUpDown throws when Value is outside Minimum–Maximum.
            // With the default 0–100 range, 150 is shown as 100 and -5 as 0.
            txtDcto.Value = Math.Max(txtDcto.Minimum, Math.Min(txtDcto.Maximum, dcto));
        }

        public void EstablecerValores(string referencia, string descripcion)
        {
            txtReferencia.Text = referencia;
            txtDescripcion.Text = descripcion;
        }

        public void CargarDatos(IFactura factura)
        {
            pnlCliente.CargarCliente(factura);
            pnlNumero.CargarNumeroFactura(factura);
            CargarValores(factura);
        }

        private void CargarValores(IFactura factura)
        {
            // Saves and restores the caller's cargando value, so calling this from Inicializar,
            // where the flag is already true, does not end the load early.
            bool c = cargando;
            cargando = true;
            Usuario = factura.codsubusu;
            // A document without a discount is loaded as 0.
            CargarDescuento(factura.dcto ?? 0);
            txtReferencia.Text = factura.reffactu;
            // Status and description exist only on proformas; for an invoice, those fields keep
            // whatever they were showing.
            if (factura is proforma)
            {
                pnlEstado.CargarDatos((proforma)factura);
                txtDescripcion.Text = ((proforma)factura).sdescripcionorden;
            }
            cargando = c;
        }

        private void CargarDatos(contagastos recibida)
        {
            // A received invoice without a client passes -1 to pnlCliente.
            pnlCliente.CargarCliente(recibida.icodcli ?? -1);
            // numfactura is stored as text here; a value that does not parse as an integer is
            // shown as number 0.
            pnlNumero.CargarNumeroFactura(int.TryParse(recibida.numfactura, out int num) ? num : 0, recibida.serie, recibida.fecha, null);
            pnlNumero.NumDocu = recibida.documento;
            pnlEstado.CargarDatos(recibida);
            Usuario = recibida.codsubusu ?? 0;
            CargarDescuento(recibida.dcto ?? 0);
        }

        public EContadorSeleccionado obtenerContadorSeleccionado()
        {
            // The conversion goes through int, so both enums must use the same numeric values for
            // the same counters.
            return (EContadorSeleccionado)(int)pnlNumero.ContadorSeleccionado;
        }
        #endregion

        #region Guardar
        /// <summary>
        /// Reference, status and description are written only when their panels are visible, so
        /// hidden fields keep the entity's existing values. The user and discount are always
        /// written, even when their fields are hidden.
        /// </summary>
        public void GuardarDatos(IFactura factura)
        {
            pnlCliente.GuardarDatos(factura);
            pnlNumero.GuardarDatos(factura);
            factura.codsubusu = Usuario;
            factura.dcto = txtDcto.Value;
            if (pnlReferencia.Visible) factura.reffactu = txtReferencia.Text;
            if (factura is proforma)
            {
                if (pnlEstado.Visible) pnlEstado.GuardarDatos((proforma)factura);
                if (pnlDescripcion.Visible) ((proforma)factura).sdescripcionorden = txtDescripcion.Text;
            }
        }

        /// <summary>
        /// For a received invoice only the status depends on visibility; the reference and
        /// description fields are never written to it.
        /// </summary>
        public void GuardarDatos(contagastos recibida)
        {
            pnlCliente.GuardarDatos(recibida);
            pnlNumero.GuardarDatos(recibida);
            if (pnlEstado.Visible) pnlEstado.GuardarDatos(recibida);
            recibida.codsubusu = Usuario;
            recibida.dcto = txtDcto.Value;
        }
        #endregion

        private void txtDcto_ValueChanged(object sender, EventArgs e)
        {
            // Ignores changes made while loading. A user edit sends the host the new discount
            // together with the currently selected user.
            if (cargando) return;
            PropiedadesCambiadas?.Invoke(this, new PropiedadesFactura { DctoCambiado = true, dcto = txtDcto.Value, subusu = Usuario });
        }
    }
}
