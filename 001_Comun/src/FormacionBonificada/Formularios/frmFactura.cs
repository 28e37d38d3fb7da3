/*
 * Shows a dialog for one client's course (by expedient number, year and client code) that loads
 * the student count and the client's price per student from ServicioExpedientes, multiplies them
 * into a read-only course price, and asks for an organisation-expense percentage. The constructor
 * stores those identifiers, then inicializar hooks KeyUp handlers and loads the values in order,
 * so the course price is computed only after both inputs are filled. Callers read Precio and
 * Porcentaje once the dialog closes. crearConcepto builds a one-unit invoice line from a
 * description, price, VAT rate and VAT account.
 */
using Comun.Facturas.Clases;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Comun.FormacionBonificada.Formularios
{
    public partial class frmFactura : Form
    {
        private Modelo.Contexto.ContextoUsu _contexto;
        private frmTipoFacturaBonificada.tipoFacturaFormacionBonificada tipoFactBonificada;
        private int inumexp;
        private int iyear;
        private int icodcli;
        /// <summary>
        /// Guards inicializarCampos so the KeyUp handlers are attached once; it must stay false
        /// until both fields have been hooked.
        /// </summary>
        private bool camposinicializados = false;

        /// <summary>
        /// Course price as kept in step by calcularPrecioCurso, read from the same inner numeric
        /// control that method writes.
        /// </summary>
        public decimal Precio
        {
            get
            {
                return this.txtPrecioCurso.CampoNumeroNoEntero.DecimalValue;
            }
        }

        /// <summary>
        /// Percentage typed by the user; frmFactura_Load sets it to 10 whenever the form is shown.
        /// </summary>
        public decimal Porcentaje
        {
            get
            {
                return this.txtPorcentajeGastos.CampoNumeroNoEntero.DecimalValue;
            }
        }

        public frmFactura(Modelo.Contexto.ContextoUsu contexto,frmTipoFacturaBonificada.tipoFacturaFormacionBonificada tipoFactBonificada,int inumexp, int iyear, int icodcli)
        {
            this.InitializeComponent();

            this._contexto = contexto;
            this.tipoFactBonificada = tipoFactBonificada;
            this.inumexp = inumexp;
            this.iyear = iyear;
            this.icodcli = icodcli;

            this.inicializar();
        }

        /// <summary>
        /// The line is always one unit whose unit price, total, sale amount and taxable base all
        /// equal the given price, with no discount.
        /// </summary>
        public Concepto crearConcepto(string descripcion, decimal precio, int iva, string cuentaiva)
        {
            Concepto concepto = new Concepto();

            concepto.fecha = new Nullable<DateTime>(DateTime.Now.Date);
            concepto.descripcion = descripcion;
            concepto.unidades = Decimal.One;
            concepto.precio = precio;
            concepto.preciounitario = precio;
            concepto.stipo = "HONORARIO";
            concepto.honogasto = new Nullable<short>((short)0);
            concepto.bhonoarticulo = new Nullable<short>((short)0);
            // Called after stipo, honogasto and bhonoarticulo are assigned, so it receives the
            // concept with those values already set.
            concepto.tipoFinal = Concepto.GetTipoCuentaFinal(this._contexto.configuracion, concepto);
            concepto.descuento = Decimal.Zero;
            concepto.icodusu = new Nullable<int>(this._contexto.Codusu);
            concepto.ctairpf = string.Empty;
            concepto.ctaiva = cuentaiva;
            concepto.ctaingreso = string.Empty;
            concepto.CtaServArt = string.Empty;
            concepto.facturar = new Nullable<bool>(true);
            concepto.precioTotal = precio;
            concepto.importeventa = precio;
            concepto.baseImponible = new Nullable<double>(Convert.ToDouble(precio));
            concepto.poriva = new Nullable<decimal>((Decimal)iva);
            concepto.asignarIva(((Modelo.Contexto.ContextoCom)this._contexto).instancia, this._contexto.numEmpresa, concepto.ctaiva);

            // Computed from poriva as it stands after asignarIva, with null treated as zero: e.g.
            // a price of 600 at 21 gives 600 * 21 / 100 = 126.
            concepto.totalIva = new Nullable<decimal>(precio * (concepto.poriva ?? Decimal.Zero) / new decimal(100));

            concepto.asignarIrpf(((Modelo.Contexto.ContextoCom)this._contexto).instancia, this._contexto.numEmpresa, "");
            concepto.bselloteauto = new Nullable<short>((short)0);
            concepto.lote = null;
            concepto.bmovstock = new Nullable<short>((short)0);
            concepto.idalmacen = new Nullable<int>();
            concepto.idarticulo = new Nullable<int>();

            return concepto;
        }

        /// <summary>
        /// Hiding the percentage panel shrinks both the content panel and the form by its height
        /// (75 in the designer), so no blank band is left.
        /// </summary>
        private void inicializar()
        {
            if (tipoFactBonificada == frmTipoFacturaBonificada.tipoFacturaFormacionBonificada.AlumnosNoBonificados)
            {
                this.pnlPorcentaje.Visible = false;
                this.pnlContenido.Height -= this.pnlPorcentaje.Height;
                this.Height -= this.pnlPorcentaje.Height;
            }

            // These calls must come before camposinicializados is set, or the guard returns early
            // and the price would never be recalculated on typing.
            this.inicializarCampos(this.txtNumAlumnos);
            this.inicializarCampos(this.txtPrecioUnitario);

            camposinicializados = true;

            this.calcularNumAlum();
            this.calcularPrecioUnitario();
            this.calcularPrecioCurso();
        }

        /// <summary>
        /// Calculamos el número de alumnos del curso dependiendo de si es bonificado o no.
        /// </summary>
        private void calcularNumAlum()
        {
            // The last argument is true only for AlumnosBonificados, so the service is asked for
            // bonified students or the rest.
            int num = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerTotalAlumRelCliCursoBonificados(_contexto, inumexp, iyear, icodcli, this.tipoFactBonificada == frmTipoFacturaBonificada.tipoFacturaFormacionBonificada.AlumnosBonificados);
            this.txtNumAlumnos.Valor = num;
            // The inner numeric control is set as well as Valor because calcularPrecioCurso reads
            // it.
            this.txtNumAlumnos.CampoNumero.DecimalValue = num;
        }

        /// <summary>
        /// Calculamos el precio por alumno en el curso para el cliente.
        /// </summary>
        private void calcularPrecioUnitario()
        {
            decimal num = Modelo.Factorias.Servicios.ServicioExpedientes.obtenerPrecioClientePorAlumnoDeCurso(_contexto, inumexp, iyear, icodcli);
            this.txtPrecioUnitario.Valor = num;
            this.txtPrecioUnitario.CampoNumeroNoEntero.DecimalValue = num;
        }

        /// <summary>
        /// Calculamos el precio del curso a partir del número de alumnos y el precio unitario.
        /// </summary>
        private void calcularPrecioCurso()
        {
            // For example, 4 students at 150.00 each give a course price of 600.00.
            decimal num = (decimal)this.txtNumAlumnos.CampoNumero.DecimalValue
                * (decimal)this.txtPrecioUnitario.CampoNumeroNoEntero.DecimalValue;

            this.txtPrecioCurso.Valor = num;
            this.txtPrecioCurso.CampoNumeroNoEntero.DecimalValue = num;
        }

        /// <summary>
        /// Wired to KeyUp of both the student count and the unit price, so the course price is
        /// recalculated on every key release in either field.
        /// </summary>
        private void txtNumAlumnos_TextChanged(object sender, EventArgs e)
        {
            this.calcularPrecioCurso();
        }

        private void inicializarCampos(Controles.MNCampo campo)
        {
            if (camposinicializados) return;

            switch (campo.Name)
            {
                case "txtPrecioUnitario":
                    campo.CampoNumeroNoEntero.KeyUp += new KeyEventHandler(this.txtNumAlumnos_TextChanged);
                    break;
                case "txtNumAlumnos":
                    campo.CampoNumero.KeyUp += new KeyEventHandler(this.txtNumAlumnos_TextChanged);
                    break;
            }
        }

        private void frmFactura_Load(object sender, EventArgs e)
        {
            // When the application puts the buttons on top, the bottom panel's buttons are handed
            // over in reverse order to build that bar.
            if (AppContext.AppContext.BotoneraArriba)
                Controles.IxraLix.AuxMNStyle.CrearBotoneraSuperior(this, pnlBotones.Controls.Cast<Control>().Reverse().ToArray(), null, true, null, new Panel[] { pnlBotones });
            this.txtPorcentajeGastos.Text = "10";
        }
    }
}
