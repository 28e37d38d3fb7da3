/*
 * Serves as one confirmation dialog with three modes picked by the constructor: turning a proforma
 * or similar document into an invoice (prof is set), recording whether a journal entry should also
 * be changed (esModificarFactura), or deleting an invoice or proforma by its key. Each constructor
 * sets the title text and hides the checkboxes that do not apply. On Load the panel closes the
 * gaps left by hidden checkboxes and the form shrinks. btnAceptar_Click then acts by mode; in
 * delete mode sePuedeBorrar must pass before the service call runs.
 */
using Controles;
using Modelo;
using Modelo.Contexto;
using Modelo.Entidades;
using Modelo.Servicios.ServicioFacturacion;
using System;
using System.Data;
using System.Windows.Forms;
using static Comun.Facturas.Forms.frmTraspasarFactura;

namespace Comun.Facturas
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEliminarFactura : Controles.IxraLix.LorreVik
    {
        /// <summary>
        /// Picks the wording in TextoVentana: only Facturas gives the verb "Modificar", every other
        /// value gives "Eliminar".
        /// </summary>
        public enum ETipo
        {
            Facturas,
            BajaPrevision,
            BajaCobroPrevision,
            BajaImpagadoReciboPrevision,
            BajaImpagadoPrevision
        }

        ContextoUsu contexto;
        /// <summary>
        /// The key fields up to serie are set only by the private constructor; in the other modes
        /// they keep 0 or null and are never read.
        /// </summary>
        int inumfactura;
        int yearfact;
        int codsubusu;
        string serie;
        ClaseCuenta claseCuenta;
        bool esRecibo;
        /// <summary>
        /// The six-argument constructor leaves this null, but it also passes diario false, which
        /// hides chkAsiento. A hidden, unchecked chkAsiento keeps sePuedeBorrar from reading
        /// fechaconta.Value.
        /// </summary>
        DateTime? fechaconta;
        /// <summary>
        /// When this is non-null, btnAceptar_Click takes the transfer path.
        /// </summary>
        proforma prof;
        /// <summary>
        /// The only result of modification mode; callers read it through ModificarDiario after the
        /// dialog closes with OK.
        /// </summary>
        bool bmodificardiario;
        bool esModificarFactura = false;
        /// <summary>
        /// Set only for official invoices whose collection forecasts carry a collected or unpaid
        /// mark; it turns on the extra checks in sePuedeBorrar.
        /// </summary>
        bool esFacturaCobroImp = false;

        #region Propiedades
        /// <summary>
        /// Each of these reads through contexto, so every constructor assigns contexto before any
        /// of them is used.
        /// </summary>
        string instancia => contexto.instancia;
        int numEmpresa => contexto.numEmpresa;
        Modelo.Entidades.Operador operador => contexto.operador;
        Modelo.Entidades.config configuracion => contexto.configuracion;

        public bool ModificarDiario => bmodificardiario;

        #endregion

        /// <summary>
        /// Conversion mode: chkAsiento is reused as "delete the proforma once invoiced", and its
        /// state is passed to frmTraspasarFactura. Both service checks below read prof's fields, so
        /// prof must be non-null here.
        /// </summary>
        public frmEliminarFactura(ContextoUsu contexto, ClaseCuenta tipoCuenta, proforma prof)
        {
            this.contexto = contexto;
            this.prof = prof;
            this.claseCuenta = tipoCuenta;
            InitializeComponent();

            string txt = null;
            string titulo = null;
            // The default branch covers PROFORMA and any other value.
            switch (tipoCuenta)
            {
                case ClaseCuenta.ALBARAN:
                    txt = "¿Desea facturar el albarán seleccionado?";
                    titulo = "Facturar Albarán";
                    break;
                case ClaseCuenta.PEDIDO:
                    txt = "¿Desea facturar el Pedido seleccionado?";
                    titulo = "Facturar Pedido";
                    break;
                case ClaseCuenta.PRESUPUESTO:
                    txt = "¿Desea facturar el Presupuesto seleccionado?";
                    titulo = "Facturar Presupuesto";
                    break;
                case ClaseCuenta.PARTE_TRABAJO:
                    txt = "¿Desea facturar la Orden de Trabajo seleccionada?";
                    titulo = "Facturar Orden de Trabajo";
                    break;
                default:
                    txt = "¿Desea facturar la Proforma seleccionada?";
                    titulo = "Facturar Proforma";
                    break;
            }

            lbltitle.Text = txt;
            this.Text = titulo;

            // Only chkAsiento can stay visible in this mode.
            OcultarCheksFactura();

            string mensaje = null;
            // Only the bool result is used; the message from this call is discarded.
            bool esProformaRemesados = ServicioFacturacion.esProformaConRecibosRemesados(instancia, numEmpresa, prof, out mensaje);
            bool esProformaCobroimp = ServicioFacturacion.EsProformaConPrevCobrosCobImp(instancia, numEmpresa, prof.yearfact, prof.inumfactura, prof.codsubusu, prof.tipoprof);

            // The delete-proforma option appears only for a real PROFORMA with neither remitted
            // receipts nor forecasts marked collected or unpaid; otherwise the dialog is just a
            // yes/no question.
            if (claseCuenta == ClaseCuenta.PROFORMA && !esProformaCobroimp && !esProformaRemesados)
            {
                labelMN1.Text = "Marca la casilla si además deseas borrar la Proforma una vez facturada";
                chkAsiento.Text = "Eliminar Proforma facturada";
            }
            else
            {
                labelMN1.Visible = false;
                chkAsiento.Visible = false;
            }
        }

        /// <summary>
        /// Modification mode: btnAceptar_Click only records chkAsiento, and chkAsiento keeps its
        /// designer visibility.
        /// </summary>
        public frmEliminarFactura(ContextoUsu contexto,ETipo tipo = ETipo.Facturas)
        {
            this.contexto = contexto;
            this.esModificarFactura = true;
            this.claseCuenta = ClaseCuenta.OFICIAL; // Para que no entre en instrucciones de baja de factura

            InitializeComponent();

            TextoVentana(tipo);

            OcultarCheksFactura();
        }

        /// <summary>
        /// Example: BajaCobroPrevision gives the window title "Eliminar Registro" and the checkbox
        /// text "Eliminar el asiento del diario.".
        /// </summary>
        private void TextoVentana(ETipo tipo)
        {
            var operacion = tipo == ETipo.Facturas ? "Modificar" : "Eliminar";
            this.Text = string.Format("{0} Registro", operacion);

            if (tipo == ETipo.BajaCobroPrevision)
                this.lbltitle.Text = "La previsión ya ha sido cobrada. ¿Desea eliminar la marca de cobro?";
            else if (tipo == ETipo.BajaImpagadoReciboPrevision)
                this.lbltitle.Text = "El recibo ya ha sido impagado. ¿Desea eliminar la marca de impagado?";
            else if (tipo == ETipo.BajaImpagadoPrevision)
                this.lbltitle.Text = "La previsión ya ha sido impagada. ¿Desea eliminar la marca de impagado?";
            else
                this.lbltitle.Text = "El registro seleccionado tiene un apunte en el diario.";

            // The verb is lowercased because it sits mid-sentence.
            this.labelMN1.Text = string.Format("Marca la casilla si además deseas {0} el asiento correspondiente.", operacion.ToLower());
            this.chkAsiento.Text = string.Format("{0} el asiento del diario.", operacion);
        }

        /// <summary>
        /// Delete mode for an official invoice, where diario and the accounting date control the
        /// journal-entry option.
        /// </summary>
        public frmEliminarFactura(ContextoUsu contexto, int inumfactura, int yearfact, int codsubusu, string serie,bool diario, bool esRecibo, DateTime fechaconta)
            : this(contexto, inumfactura, yearfact, codsubusu, ClaseCuenta.OFICIAL, serie, diario, esRecibo, fechaconta)
        {
        }

        /// <summary>
        /// Passes no series, diario false and no date, so chkAsiento is always hidden on this path.
        /// </summary>
        public frmEliminarFactura(ContextoUsu contexto, int inumfactura, int yearfact, int codsubusu, ClaseCuenta tipoCuenta, bool esRecibo)
            : this(contexto, inumfactura, yearfact, codsubusu, tipoCuenta, null, false, esRecibo, null)
        {
        }

        private frmEliminarFactura(ContextoUsu contexto, int inumfactura, int yearfact, int codsubusu, ClaseCuenta tipoCuenta, string serie,
            bool diario, bool esRecibo, DateTime? fechaconta)
        {
            this.contexto = contexto;
            this.inumfactura = inumfactura;
            this.yearfact = yearfact;
            this.codsubusu = codsubusu;
            this.claseCuenta = tipoCuenta;
            this.serie = serie;
            this.esRecibo = esRecibo;
            this.fechaconta = fechaconta;

            InitializeComponent();

            // Texto del titulo
            if (tipoCuenta == ClaseCuenta.OFICIAL)
                this.lbltitle.Text = "¿Deseas eliminar la factura?";
            else // Proforma
                this.lbltitle.Text = "¿Deseas eliminar la proforma?";

            if (esRecibo)
                this.chkCobro.Text = "Eliminar los recibos";

            // miramos si se ha de visualizar los elmentos de la ventana
            if (diario || tipoCuenta != ClaseCuenta.OFICIAL)
            {
                // chkAsiento stays visible only when diario is true, the type is OFICIAL and
                // bverContPGC is nonzero. For example, diario true on a proforma type hides it.
                if (configuracion.bverContPGC == 0 || tipoCuenta != ClaseCuenta.OFICIAL)
                    this.chkAsiento.Visible = false;
            }
            else
                this.chkAsiento.Visible = false;
            // A bverpestanacuentas value of zero hides the accounts option.
            if (configuracion.bverpestanacuentas == 0)
                this.chkConcepto.Visible = false;

            if (tipoCuenta == ClaseCuenta.OFICIAL)
            {
                // If forecasts with collected or unpaid marks exist, chkCobro and chkCobroImpagado
                // both stay visible. Otherwise chkCobroImpagado is hidden, and chkCobro is shown
                // only if the invoice has any forecasts at all.
                bool esConPrevCobros = ServicioFacturacion.EsFacturaConPrevCobrosCobImp(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie);
                if (esConPrevCobros) 
                    esFacturaCobroImp = true;
                else
                {
                    this.chkCobroImpagado.Visible = false;
                    if (!ServicioFacturacion.esFacturaConPrevCobros(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie))
                        this.chkCobro.Visible = false;
                }
            }
            else
            {
                this.chkCobroImpagado.Visible = false;
                // The proforma type is passed as the integer value of tipoCuenta.
                if (!Modelo.Factorias.FactoriaDAOs.ProformasDAO.EsProformaConPrevCobros(instancia, numEmpresa, inumfactura, yearfact, codsubusu, (int)tipoCuenta))
                    this.chkCobro.Visible = false;
            }

            // The hint label is hidden when no option is left; chkCobroImpagado is not part of
            // this test.
            if (!this.chkAsiento.Visible && !this.chkCobro.Visible && !this.chkConcepto.Visible)
                this.labelMN1.Visible = false;
        }

        private void OcultarCheksFactura()
        {
            this.chkConcepto.Visible = false;
            this.chkCobro.Visible = false;
            this.chkCobroImpagado.Visible = false;
        }

        /// <summary>
        /// Runs the checks in order and returns false with the first failing message; mensaje is
        /// empty only on success.
        /// </summary>
        private bool sePuedeBorrar(out string mensaje)
        {
            // If the forecasts are kept, any forecast whose payment method counts as a receipt
            // blocks the deletion.
            if (!chkCobro.Checked)
            {
                DataTable dt = ServicioCobros.obtenerPrevisionesCobro(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie, null);
                foreach (DataRow dr in dt.Rows)
                {
                    var formaPago = Convert.ToString(dr["formapago"]);
                    if (ServicioFacturacion.EsFormaCobroRecibo(formaPago))
                    {
                        mensaje = "Esta factura no se puede dar de baja porque tiene recibos.";
                        return false; // No se pueden eliminar 
                    }
                }
            }
           
            // A marked forecast blocks deletion unless the user chose to remove those marks as
            // well.
            if (esFacturaCobroImp && !this.chkCobroImpagado.Checked) {
                mensaje = "Esta factura no se puede dar de baja porque tiene previsiones de cobro con marca de cobro y/o impagado.";
                return false;
            }

            // Marks that fall inside a cash closing block deletion even when chkCobroImpagado is
            // checked.
            if (esFacturaCobroImp && ServicioFacturacion.EsFacturaConPrevCobrosCobImpEnCierre(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie))
            {
                mensaje = "Esta factura no se puede dar de baja porque tiene previsiones de cobro con marca de cobro y/o impagado en un cierre de caja.";
                return false;
            }

            if (claseCuenta == ClaseCuenta.OFICIAL && chkAsiento.Checked) // Si es factura y quieren borrar el asiento de contabiliad comprobamos si es modificable.
            {
               // fechaconta.Value is safe here only because chkAsiento can be checked only when
               // the constructor got diario true together with a date.
               if (!ServicioContabilidad.EsDiarioModificable(instancia, numEmpresa, fechaconta.Value.Year, fechaconta.Value, out mensaje))
                    return false;
            }

            // Deleting the entry of an invoice with marked forecasts also needs the journal
            // entries behind those marks to be modifiable.
            if (esFacturaCobroImp && this.chkAsiento.Checked &&
                !ServicioContabilidad.EsDiarioFacturaCobrosImpModificable(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie, out mensaje))
                return false;           

            mensaje = string.Empty;
            return true;
        }

        /// <summary>
        /// Walks pnlInfo's controls in the order they were added, which runs top to bottom. Each
        /// control moves up by 18 pixels for every hidden control before it. Example: with
        /// chkConcepto and chkCobro hidden, chkCobroImpagado moves from 105 to 69, and the form
        /// gets 36 pixels shorter.
        /// </summary>
        private void frmEliminarFactura_Load(object sender, System.EventArgs e)
        {
            int ialto = 0;
            foreach (Control control in pnlInfo.Controls)
            {
                control.Top -= ialto;
                if (!control.Visible) // Si el control no es visible se acumula su altura en "ialto".
                    ialto += 18;
            }

            this.Height -= ialto;
        }

        /// <summary>
        /// Handles both the button Click and the form's OnAceptar event.
        /// </summary>
        private void btnAceptar_Click(object sender, System.EventArgs e)
        {
            if (prof != null)
            {
                // Hides this form while the transfer dialog, owned by it, is shown modally.
                this.Hide();
                Forms.frmTraspasarFactura frm = new Forms.frmTraspasarFactura(contexto,prof, chkAsiento.Checked);
                frm.ShowDialog(this);
            }
            else if (esModificarFactura)
                  bmodificardiario = chkAsiento.Checked;
            else
            {
                string mensaje;
                if (sePuedeBorrar(out mensaje))
                {
                    // The checkbox states are passed as the options for what related data to
                    // delete; only the invoice call takes chkAsiento.
                    if (claseCuenta == ClaseCuenta.OFICIAL)
                        ServicioFacturacion.eliminarFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, chkConcepto.Checked, chkCobro.Checked, chkAsiento.Checked);
                    else
                        ServicioFacturacion.eliminarProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, (int)claseCuenta, chkConcepto.Checked, chkCobro.Checked);
                }
                else
                {
                    // Returns without setting DialogResult, so the form stays open for the user to
                    // change the choices.
                    MessageBox.Show(mensaje, "Eliminar Factura", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            // OK is reached in every mode except a refused deletion.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
