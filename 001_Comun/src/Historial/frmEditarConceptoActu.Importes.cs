/*
 * Backs a dialog for editing a line item. Values typed into the unit, unit price, amount and
 * discount fields are kept consistent by `calcularImporte`, `RecalcularValores` and
 * `calcularDescuento`, reached through the TextChanged handlers. Those methods write to the other
 * fields through the `asignar…SinEvento` helpers, which detach the field's handler while writing
 * so a computed value doesn't set off another recalculation. On accept, `aceptar` validates the
 * input and sets `DialogResult`. The `Concepto` getter then reads every control back into
 * `concepto_old`, deriving the type, the tax and account fields and the linked records. The `get…`
 * methods convert that result into the different entity types.
 */
using Comun.Artículos;
using Comun.Auxiliar;
using Comun.Facturas.Clases;
using Comun.Oportunidades.Pestañas;
using Comun.Seleccion;
using Controles;
using Controles.IxraLix;
using DevExpress.XtraEditors;
using Modelo;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.Entidades;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Comun.Historial
{
    using static Modelo.Factorias.Servicios;
    public partial class frmEditarConceptoActu : MNAdjustableForm
    {
        /// <summary>
        /// Devuelve el Concepto que se ha ido editando en la ventana. Tendrá los valores que se le pasarán a la Ventana y, en caso de haberlo seleccionado, modificado y aceptado,
        /// tendrá los datos modificados
        /// </summary>
        public Concepto Concepto
        {
            get
            {
                // Created only when none was supplied, so repeated reads update the same instance;
                // fields the form doesn't show keep the values they came in with.
                concepto_old = concepto_old ?? new Concepto();
                concepto_old.fecha = dtFechaAlta.CampoFecha.DateTime;
                //Campos generales
                concepto_old.referencia = txtReferencia.CampoTexto.Text;
                concepto_old.descripcion = txtDescripcion.CampoAutoCompletado.Text;
                concepto_old.unidades = txtUnidad.CampoNumero.DecimalValue;
                concepto_old.preciounitario = txtPrecioUnidad.CampoNumeroNoEntero.DecimalValue;
                concepto_old.precio = txtImporte.CampoNumeroNoEntero.DecimalValue;
                concepto_old.idTarifa = idTarifa;
                // The type flags are tested in this order and the first true one wins. Fees,
                // expenses and articles are all stored as HONORARIO and told apart by `honogasto`
                // and `bhonoarticulo`, although `bhonoarticulo` is set again further down from
                // `esArticulos` alone.
                if (esHonorario || tipoActual == SERVICIO)
                {
                    concepto_old.stipo = HONORARIO;
                    concepto_old.honogasto = 0;
                    concepto_old.bhonoarticulo = 0;
                }
                else if (esGasto)
                {
                    concepto_old.stipo = HONORARIO;
                    concepto_old.honogasto = 1;
                }
                else if (esArticulos)
                {
                    concepto_old.stipo = HONORARIO;
                    concepto_old.bhonoarticulo = 1;
                }
                else if (esProvision)
                {
                    // A requested provision is stored as "VARIOS" and gets no `importeEntrada`;
                    // other provisions copy the amount into `importeEntrada`. The subtype falls
                    // back to 0 when the combo has no selection.
                    if (esProvisionSolicitada)
                        concepto_old.stipo = "VARIOS";
                    else
                    {
                        concepto_old.importeEntrada = concepto_old.precio;
                        concepto_old.stipo = PROVISION;
                    }
                    concepto_old.subtipo = Convert.ToInt16(cbTipoProv.CampoCombo.SelectedValue ?? 0);
                }else if (esVarios)
                {
                    concepto_old.stipo = "VARIOS";
                    concepto_old.subtipo = 0;
                    // `Convert.ToInt32` of a null selection gives 0, so `importeEntrada` is copied
                    // only when option 1 is actually selected.
                    if (Convert.ToInt32(cbTipoProv.CampoCombo.SelectedValue) == 1)
                        concepto_old.importeEntrada = concepto_old.precio;
                }
                else if (esSuplidos)
                    concepto_old.stipo = GASTO;
                else if (esAnticipo)
                    concepto_old.stipo = ANTICIPO;
                else
                    concepto_old.stipo = (string)comboTipo.CampoCombo.SelectedItem;
                // Computed from `stipo` as it stands at this point, so the later overrides for
                // predefined opportunities and for SUPLIDO do not feed into `tipoFinal`.
                concepto_old.tipoFinal = Concepto.GetTipoCuentaFinal(configuracion, concepto_old);

                concepto_old.descuento = txtDcto.CampoNumeroNoEntero.DecimalValue;
                concepto_old.icodusu = obtenerCodigoUsuario();
                // Notes are read as plain text, or as RTF when the control has HTML editing
                // enabled, matching how `asignarnotas` writes them.
                if (!txtNotas.HabilitarHtml)
                    concepto_old.notas = txtNotas.Text;
                else
                    concepto_old.notas = txtNotas.TextoRtf;
                concepto_old.ctairpf = ctaIRPF.Cuenta;
                concepto_old.ctaiva = ctaIVA.Cuenta;
                // Received invoices store the selected account only as `CtaServArt`; every other
                // view stores it as both the income account and `CtaServArt`.
                if (TipoVentana == EVisualizacion.FacturasRecibidas)
                    concepto_old.CtaServArt = ctaIngresoGasto.Cuenta;
                else
                {
                    concepto_old.ctaingreso = ctaIngresoGasto.Cuenta;
                    concepto_old.CtaServArt = ctaIngresoGasto.Cuenta;
                }
                concepto_old.tipounidad = cbxUnidades.CampoCombo.Text;
                concepto_old.iprorrata = chkProrrata.Checked ? (short?)1 : (short?)0;



                // In predefined opportunities the type comes only from the combo text, replacing
                // whatever the flags chose above: ARTICULO or otherwise HONORARIO.
                if (TipoVentana == EVisualizacion.OportunidadPredefinida)
                {
                    if (comboTipo.CampoCombo.Text == ARTICULO)
                        concepto_old.stipo = ARTICULO;
                    else
                        concepto_old.stipo = HONORARIO;

                }

                concepto_old.facturar = chkFacturar.CampoCheck.Checked;

                // `facturar` set just above stays as is for Actuacion; the other branch sets it
                // again so that requested provisions and VARIOS lines are never invoiced, whatever
                // the checkbox says.
                if (TipoVentana == EVisualizacion.Actuacion)
                {
                    concepto_old.campo1 = txtCampo1.Text;
                    concepto_old.campo2 = txtCampo2.Text;
                    concepto_old.campo3 = cbxCampo3.Text;
                    concepto_old.campo4 = cbxCampo4.Text;

                    // Dates are copied only when the editor holds a value, so an empty editor
                    // leaves any earlier `campo5`/`campo6` untouched.
                    if (dtCampo5.EditValue != null)
                        concepto_old.campo5 = dtCampo5.DateTime;
                    if (dtCampo6.EditValue != null)
                        concepto_old.campo6 = dtCampo6.DateTime;
                }
                else
                {
                    //Campos Relativos a los importes
                    concepto_old.facturar = chkFacturar.CampoCheck.Checked && !esProvisionSolicitada && !esVarios;
                    // The sale amount field feeds both `importeventa` and `precioTotal`.
                    concepto_old.importeventa = txtImporteVenta.CampoNumeroNoEntero.DecimalValue;
                    concepto_old.precioTotal = txtImporteVenta.CampoNumeroNoEntero.DecimalValue;
                    if (TipoVentana == EVisualizacion.Cuentas || TipoVentana == EVisualizacion.PrevisionCobros)
                        concepto_old.baseImponible = (double)txtImporte.CampoNumeroNoEntero.DecimalValue;

                    // Only these types carry taxes. If no VAT account is chosen, the combo value
                    // is used and written back into `ctaIVA`, so reading this property can change
                    // that control.
                    if (concepto_old.stipo == HONORARIO || concepto_old.stipo == ARTICULO || concepto_old.stipo == DERECHO || concepto_old.stipo == ANTICIPO)
                    {
                        if (ctaIVA.Cuenta == null)
                            ctaIVA.Cuenta = Convert.ToString(cmbPorIva.CampoCombo.SelectedValue);
                        concepto_old.asignarIva(instancia, numEmpresa, ctaIVA.Cuenta);
                        // Worked from units times unit price: 1 unit at a unit price of
                        // 100 with a 10% discount and 21% VAT gives 100 × 0.90 × 0.21 = 18.90.
                        concepto_old.totalIva = txtUnidad.CampoNumero.DecimalValue * txtPrecioUnidad.CampoNumeroNoEntero.DecimalValue * (1 - txtDcto.CampoNumero.DecimalValue / 100) * (concepto_old.poriva ?? 0) / 100;
                        concepto_old.asignarIrpf(instancia, numEmpresa, "");

                    }
                    else
                    {
                        // Untaxed types get zero VAT and IRPF and lose the tax accounts assigned
                        // further up.
                        concepto_old.poriva = 0;
                        concepto_old.iva = concepto_old.irpf = 0;
                        concepto_old.ctaiva = concepto_old.ctairpf = null;
                        
                        // Provisions and outlays take both accounts from the panel, and a SUPLIDO
                        // type is stored as GASTO.
                        if (esProvision || esSuplidos)
                        {
                            concepto_old.ctaProvSupl = ctaSuplido.Cuenta;
                            concepto_old.ctaContraP = ctaContraPartida.Cuenta;
                            if (concepto_old.stipo == SUPLIDO)
                                concepto_old.stipo = GASTO;
                        }
                        else if (esVarios)
                        {
                            // VARIOS puts the outlay account in `ctaContraP2` rather than
                            // `ctaProvSupl`.
                            concepto_old.ctaContraP2 = ctaSuplido.Cuenta;
                            concepto_old.ctaContraP = ctaContraPartida.Cuenta;
                        }
                    }
                }

                // Links the related case file when a year is set. The student case file below is
                // assigned later, so it replaces this link when both are present.
                if (iyear > 0)
                {
                    concepto_old.inumexprelacionado = inumexp;
                    concepto_old.iyearrelacionado = iyear;
                }

                concepto_old.generarFRProv = chkGenerarFactRecProv.Checked ? (short?)1 : (short?)0;
                // The nullable supplier and client codes are copied only when set, so earlier
                // values survive otherwise.
                if (icodclienteFR != null)
                    concepto_old.icodcliFR = (int)icodclienteFR;
                if (icodProveedorFR != null)
                    concepto_old.icodprovFR = (int)icodProveedorFR;
                concepto_old.documentoFR = txtNumDocumento.Text;
                concepto_old.ctagastoFR = ctaGastoFR.Cuenta;
                concepto_old.ctaivasopFR = ctaIvaSopFR.Cuenta;
                concepto_old.ctairpfFR = ctaIrpfFR.Cuenta;

                concepto_old.enviarDiarioFRProv = chkGenerarAsientoGasto.Checked ? (short?)1 : (short?)0;
                concepto_old.generarAsientoSupProv = chkGenerarAsientoSupProv.Checked ? (short?)1 : (short?)0;
                concepto_old.ctaCajaProv = ctaCajaProv.Cuenta;
                concepto_old.formaPagoProv = this.comboPagoProv.CampoCombo.Text;

                if (iyearalum > 0)
                {
                    concepto_old.inumexprelacionado = inumexpalum;
                    concepto_old.iyearrelacionado = iyearalum;
                    concepto_old.lineaexpalum = ilinealum;
                    concepto_old.icodclirelacionado = icodclialum;
                }
                // A non-empty student name links the client even when no student case file year is
                // set.
                if (txtAlumno.Text != "")
                    concepto_old.icodclirelacionado = icodclialum;

                concepto_old.bhonoarticulo = esArticulos ? (short?)1 : (short?)null;

                // Lot, stock and warehouse data come from the lot panel only for articles; every
                // other type has them cleared.
                if (concepto_old.bhonoarticulo == 1)
                {
                    concepto_old.bselloteauto = pnlLote.bselloteauto;
                    concepto_old.lote = pnlLote.lote;
                    concepto_old.bmovstock = pnlLote.bmovstock;
                    concepto_old.idalmacen = pnlLote.idalmacen;
                    concepto_old.idarticulo = pnlLote.idarticulo;
                }
                else
                {
                    concepto_old.bselloteauto = 0;
                    concepto_old.lote = null;
                    concepto_old.bmovstock = 0;
                    concepto_old.idalmacen = null;
                    concepto_old.idarticulo = null;
                }



                // Area and chapter are overwritten only when their controls are shown; otherwise
                // the incoming values are kept.
                if (mostrarArea)
                    concepto_old.area = cbArea.CampoCombo.Text;

                if (mostrarCapituloConcepto)
                {
                    concepto_old.capituloconcepto = cbCapituloConcepto.CampoCombo.Text;
                    concepto_old.subcapitulo = cbSubCapituloConcepto.CampoCombo.Text;
                }

                return concepto_old;
            }
        }

        public segclider getSegclider()
        {
            // Each of these conversions reads `Concepto` again, so it reflects the current control
            // values and repeats the getter's side effects.
            return Concepto.ToSegclider();
        }

        public actuPredefServicios getActuPredefServicios()
        {
            return Concepto.ToActuPredefServicios();
        }

        public oporcuentas getOporcuentas()
        {
            return Concepto.ToOporcuentas();
        }

        public oporPredefCuentas getOporPredefcuentas()
        {
            return Concepto.ToOporPredefcuentas();
        }

        public void OcultarGrabarYSeguir()
        {
            this.btnGrabarySeguir.Visible = false;
        }

        private void asignarUnidadesSinEvento(decimal unidades)
        {
            // Detaching the handler stops the write from calling `calcularImporte` again; the
            // handler is attached again right after.
            txtUnidad.CampoNumero.TextChanged -= txtUnidad_TextChanged;
            txtUnidad.CampoNumero.DecimalValueNullable = unidades;
            txtUnidad.CampoNumero.TextChanged += txtUnidad_TextChanged;
        }

        private void asignarPrecioUnidadSinEvento(decimal precio)
        {
            // The unit price field is wired to `txtUnidad_TextChanged`, so that is the handler
            // detached here.
            txtPrecioUnidad.CampoNumeroNoEntero.TextChanged -= txtUnidad_TextChanged;
            txtPrecioUnidad.Valor = precio;
            txtPrecioUnidad.CampoNumeroNoEntero.DecimalValue = precio;
            txtPrecioUnidad.CampoNumeroNoEntero.TextChanged += txtUnidad_TextChanged;
        }

        private void asignarImporteSinEvento(decimal importe)
        {
            txtImporte.CampoNumeroNoEntero.TextChanged -= txtImporte_TextChanged;
            txtImporte.Valor = importe;
            txtImporte.CampoNumeroNoEntero.DecimalValue = importe;
            txtImporte.CampoNumeroNoEntero.TextChanged += txtImporte_TextChanged;
        }

        private void asignarImporteVentaSinEvento(decimal importeventa)
        {
            // The sale amount field shares `txtImporte_TextChanged`; detaching it keeps
            // `RecalcularValores` from running on computed totals.
            txtImporteVenta.CampoNumeroNoEntero.TextChanged -= txtImporte_TextChanged;
            txtImporteVenta.Valor = importeventa;
            txtImporteVenta.CampoNumeroNoEntero.TextChanged += txtImporte_TextChanged;
        }

        private void asignarDescuentoSinEvento(decimal dcto)
        {
            txtDcto.CampoNumeroNoEntero.TextChanged -= txtDcto_TextChanged;
            txtDcto.Valor = dcto;
            txtDcto.CampoNumeroNoEntero.TextChanged += txtDcto_TextChanged;
        }

        private void calcularImporte(bool desdeImporte = false, object sender = null)
        {
            // The VAT percentage comes from the `concepto` field after `asignarIva`, using the
            // chosen VAT account or, when there is none, the combo value.
            decimal poriva = 0;
            string cuentaIVA = "";
            if (ctaIVA.Cuenta != null)
                cuentaIVA = ctaIVA.Cuenta;
            else
                cuentaIVA = Convert.ToString(cmbPorIva.CampoCombo.SelectedValue);
            concepto.asignarIva(instancia, numEmpresa, cuentaIVA);
            poriva = Convert.ToDecimal(concepto.poriva);

            decimal dcto = txtDcto.CampoNumeroNoEntero.DecimalValue;
            decimal dirpf = 0;
            // Gross amount is units times unit price. It is written to the amount field unless the
            // call came from an edit of that field, which would otherwise overwrite the user's
            // input.
            decimal precio = txtUnidad.CampoNumero.DecimalValue * txtPrecioUnidad.CampoNumeroNoEntero.DecimalValue;
            if (!desdeImporte)
                asignarImporteSinEvento(precio);
            // Actuacion only refreshes the amount. Opportunities and orders get a discounted total
            // without taxes, and every other view gets a total with taxes.
            if (TipoVentana != EVisualizacion.Actuacion && TipoVentana != EVisualizacion.Oportunidad && TipoVentana != EVisualizacion.Pedidos)
            {
                MNNumEdit txt = sender as MNNumEdit;
                // In payment forecasts, editing the sale amount works backwards: the entered total
                // gives a taxable base, the rounded discount, VAT and IRPF, an adjusted base, and
                // then a unit price.
                if (TipoVentana == EVisualizacion.PrevisionCobros && txt != null && txt.Parent == txtImporteVenta)
                {
                    decimal previsionFacturas = txtImporteVenta.CampoNumeroNoEntero.DecimalValue; ;
                    if (ctaIRPF.Cuenta != null && esTipoIVAIRPF)
                    {
                        concepto.asignarIrpf(instancia, numEmpresa, ctaIRPF.Cuenta);
                        dirpf = Convert.ToDecimal(concepto.irpf);
                    }
                    else
                        dirpf = 0;

                    decimal baseImponible = ServicioFacturacion.ObtenerBaseImpPorTotales(previsionFacturas, poriva, dirpf, dcto);
                    decimal descuentoprfct = Modelo.Conversores.Contabilidad.redondearEuros(baseImponible * (dcto / 100));
                    decimal previsioniva = Modelo.Conversores.Contabilidad.redondearEuros((baseImponible - descuentoprfct) * (poriva / 100));
                    decimal previsionirpf = Modelo.Conversores.Contabilidad.redondearEuros((baseImponible - descuentoprfct) * (dirpf / 100));

                    decimal bimpAjustada = ServicioFacturacion.AjustarBaseImpPorTotales(previsionFacturas, previsioniva, previsionirpf, descuentoprfct);
                    decimal precioUnitario = 0;
                    // With zero units the unit price stays 0 instead of dividing by zero.
                    if (txtUnidad.CampoNumero.DecimalValue != 0)
                        precioUnitario = Modelo.Conversores.Contabilidad.redondearEuros(bimpAjustada / txtUnidad.CampoNumero.DecimalValue);

                    asignarImporteSinEvento(bimpAjustada);
                    asignarPrecioUnidadSinEvento(precioUnitario);
                }
                else
                {
                    // Forward path, for example 2 units at 50 with 10% discount: 100 becomes 90.
                    // With 21% VAT and 15% IRPF that gives 90 + 18.90 − 13.50 = 95.40.
                    precio -= (precio * (dcto / 100));
                    asignarImporteVentaSinEvento(precio);
                    // At a 100% discount the sale amount stays at the discounted 0 and no taxes
                    // are added.
                    if (!dcto.Equals(100))
                    {
                        // VAT is added only when `esTipoIVAIRPF` is set; IRPF is taken off the net
                        // amount only when an IRPF account is also chosen.
                        decimal total = precio + (esTipoIVAIRPF ? (precio * poriva / 100) : 0);
                        asignarImporteVentaSinEvento(total);
                        if (ctaIRPF.Cuenta != null && esTipoIVAIRPF)
                        {
                            concepto.asignarIrpf(instancia, numEmpresa, ctaIRPF.Cuenta);
                            dirpf = Convert.ToDecimal(concepto.irpf);
                            total = total - (precio * (dirpf / 100));
                        }
                        else
                        {
                            dirpf = 0;
                        }

                        asignarImporteVentaSinEvento(total);
                    }
                }
            }
            else if (TipoVentana == EVisualizacion.Oportunidad || TipoVentana == EVisualizacion.Pedidos)
            {
                // Opportunities and orders show only the discounted amount, for example 100 less
                // 10% gives 90.
                dcto = txtDcto.CampoNumeroNoEntero.DecimalValue;
                decimal total = precio - (precio * (dcto / 100));
                asignarImporteVentaSinEvento(total);
            }
        }

        /// <summary>
        /// Works the discount percentage back from the two amounts, for example amount 200 and sale
        /// amount 150 give 25. A zero or negative amount gives 0.
        /// </summary>
        private void calcularDescuento()
        {
            decimal dcto = 0;
            if (Convert.ToDecimal(txtImporte.CampoNumeroNoEntero.DecimalValue) > 0)
                dcto = 100 - ((txtImporteVenta.CampoNumeroNoEntero.DecimalValue / txtImporte.CampoNumeroNoEntero.DecimalValue) * 100);

            asignarDescuentoSinEvento(dcto);
        }

        private void rellenarExpediente()
        {
            // The student's client name is shown when a student code exists and the client
            // invoices, or when case file data is displayed for a different case file. Otherwise
            // the student panel is shown only when `inumexp` is not a student client.
            if (icodclialum > 0 && (clifactu || (MostrarDatosExpediente() && inumexp != icodclialum)))
            {
                concepto.icodclirelacionado = icodclialum;
                clientes cli = ServicioClientes.buscarCliente(instancia, numEmpresa, icodclialum);
                txtAlumno.CampoTexto.Text = cli.snombrecli;
            }
            else
                pnlAlumno.Visible = NoEsAlumno(inumexp);
            // When both student case file number and year are set, the case file is loaded to fill
            // the number, year and description fields and to link it on `concepto`.
            if (inumexpalum > 0 & iyearalum > 0)
            {
                expedien exp = ServicioExpedientes.buscarExpediente(instancia, numEmpresa, inumexpalum, iyearalum);
                txtNumExp.CampoNumero.Text = Convert.ToString(exp.expediente);
                txtIyear.CampoNumero.Text = Convert.ToString(exp.iyear);
                txtExpediente.CampoTexto.Text = exp.descripcion;
                concepto.inumexprelacionado = exp.inumexp;
                concepto.iyearrelacionado = exp.iyear;
                concepto.lineaexpalum = ilinealum;
            }
        }

        bool NoEsAlumno(int icodcliprevision)
        {
            // True when the client type returned for the code is anything other than Alumno.
            return ServicioClientes.ObtenerTipoCliente(instancia, numEmpresa, icodcliprevision) != Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno;
        }

        bool MostrarDatosExpediente()
        {
            // Case file data shows only in training setups, in payment forecasts, and when
            // `bcobrofichexp` is false.
            return esFormacion && TipoVentana == EVisualizacion.PrevisionCobros && !bcobrofichexp;
        }

        private void asignarnotas(string textonotas)
        {
            // Writes notes in the same plain or HTML form the getter reads them back in.
            if (!txtNotas.HabilitarHtml)
                txtNotas.Text = textonotas;
            else
                ManualBindings.asignarNota(txtNotas, textonotas);
        }

        private void RecalcularValores(object sender)
        {
            MNNumEdit txt = sender as MNNumEdit;
            // Cost-side views (Actuacion, Cuentas, PrevisionCobros) recompute the unit price from
            // the amount. Sale-side views recompute the discount instead.
            switch (TipoVentana)
            {
                case EVisualizacion.Actuacion:
                case EVisualizacion.Cuentas:
                case EVisualizacion.PrevisionCobros:
                    // With zero or empty units the unit price is left at 0 to avoid dividing by
                    // zero.
                    decimal unidades = txtUnidad.CampoNumero.DecimalValue;
                    // Rounded to two decimals, for example amount 100 over 3 units gives 33.33.
                    decimal punit = unidades != 0 ? Math.Round(txtImporte.CampoNumeroNoEntero.DecimalValue / unidades, 2) : 0;
                    // An edit of the sale amount keeps the unit price, because `calcularImporte`
                    // handles that path itself.
                    if (txt.Parent != txtImporteVenta)
                        asignarPrecioUnidadSinEvento(punit);
                    // `desdeImporte` keeps `calcularImporte` from overwriting the amount the user
                    // just typed.
                    calcularImporte(desdeImporte: true, sender: sender);
                    break;
                case EVisualizacion.Oportunidad:
                case EVisualizacion.Ventas:
                case EVisualizacion.FacturasRecibidas:
                case EVisualizacion.Pedidos:
                    calcularDescuento();
                    break;
            }
        }

        private void ColocarEtiquetaMNCampo(MNCampo mnCampo, string campo, int? maxLongitud = null)
        {
            // Uses the custom label stored for this field when there is one, otherwise keeps the
            // current label.
            string newTexto = pnlPestañaOtrosDatosOportunidades.BuscarEtiqueta(CacheEtiexcel, campo);
            mnCampo.Etiqueta = string.IsNullOrEmpty(newTexto) ? mnCampo.Etiqueta : newTexto;
            ContextMenu menu = new ContextMenu();
            // The context menu lets the user rename the label; an accepted new name is shown at
            // once and saved under "oporcuentas" for this field.
            MenuItem item = new MenuItem("Cambiar Etiqueta",
                new EventHandler((object sender, EventArgs args) =>
                {
                    var form = new frmCambiarLabel(mnCampo.Etiqueta, maxLongitud);
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        mnCampo.Etiqueta = form.Texto;
                        ServicioComun.escribirEtiquetaExcel(instancia, "oporcuentas", campo, form.Texto, true);
                    }
                }));
            menu.MenuItems.Add(item);
            mnCampo.ContextMenu = menu;
        }

        private void frmEditarServiciosActu_Load(object sender, EventArgs e)
        {
            // The lot panel gets `true` except in the Cuentas view or an opportunity-type view,
            // and it is set up before `cargarCampos` fills the fields.
            pnlLote.Inicializar(contexto, TipoVentana != EVisualizacion.Cuentas && !VisualizacionTipoOpor);
            cargarCampos();
        }

        private void txtUnidad_TextChanged(object sender, EventArgs e)
        {
            calcularImporte();
        }

        private void txtImporte_TextChanged(object sender, EventArgs e)
        {
            RecalcularValores(sender);
        }

        private void txtImporte_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Typing a minus sign makes the amount negative once, by prefixing it, and then
            // recalculates the dependent values.
            if (e.KeyChar == '-' && !txtImporte.Text.Contains('-'))
            {
                txtImporte.Text = "-" + txtImporte.Text;
                RecalcularValores(sender);
            }

        }

        private void txtDcto_TextChanged(object sender, EventArgs e)
        {

            // Discount changes are ignored in Actuacion and while units or unit price are still
            // empty, so nothing is computed from blank input.
            if (TipoVentana != EVisualizacion.Actuacion)
            {
                if (txtUnidad.CampoNumero.Text == "" || txtPrecioUnidad.CampoNumeroNoEntero.Text == "")
                    return;
                calcularImporte();
            }
        }

        private void txtIrpf_TextChanged(object sender, EventArgs e)
        {
            // Same guards as for the discount: skipped in Actuacion and while units or unit price
            // are empty.
            if (TipoVentana != EVisualizacion.Actuacion)
            {
                if (txtUnidad.CampoNumero.Text == "" || txtPrecioUnidad.CampoNumeroNoEntero.Text == "")
                    return;
                calcularImporte();
            }
        }


        private void btnAceptar_Click(object sender, EventArgs e)
        {
            aceptar();
        }

        #region MÉTODOS
        private void aceptar()
        {
            // Resetting `DialogResult` to None keeps the dialog open so the user can fill in the
            // missing description.
            if (string.IsNullOrEmpty(txtDescripcion.CampoAutoCompletado.Text))
            {
                MessageBoxHelper.ShowInfo("El campo descripción es obligatorio");
                this.DialogResult = DialogResult.None;
                return;
            }
            // A supplier is required whenever a received invoice or an outlay entry is to be
            // generated.
            if ((chkGenerarFactRecProv.Checked || chkGenerarAsientoSupProv.Checked) && string.IsNullOrEmpty(txtProveedor.Text))
            {
                MessageBoxHelper.ShowInfo("El campo proveedor es obligatorio");
                this.DialogResult = DialogResult.None;
                return;
            }
            // A new returned provision gets negative units, but only when extended account types
            // are on and the configuration shows provision types.
            if (EsNuevoConcepto && esProvision && esProvisionDevuelta && TiposCuentaExtendido && configuracion.vertiposprov)
                EstablecerUnidadesEnNegativo();

            //guardamos en el registro la selección de tipo de cuenta
            Registro.modificarClave(CLAVE_REG, RegConceptos, this.comboTipo.CampoCombo.SelectedIndex);
            // Setting OK closes the modal dialog, after which the caller reads the result through
            // `Concepto` or one of the conversion methods.
            this.DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
