using Comun.Facturas.Clases;
using Comun.Facturas.Paneles;
using Comun.Seleccion;
using Controles.IxraLix;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Modelo;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Facturacion;
using Modelo.Servicios;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioFacturacion;
using System;
using System.Data;
using System.Windows.Forms;

namespace Comun.Facturas.Paneles
{
    public partial class pnlDatosPrevCobro : Controles.IxraLix.MNUserControl
    {
        #region Funciones públicas
        /// <summary>
        /// Validates the panel and copies its values into prevcobro. Returns false with recibo null
        /// after showing the warning. When cli is null, formapago stays empty and ObtenerFormaPago
        /// falls back to the combo.
        /// </summary>
        public bool GuardarDatosCobrosExp(prevcobros prevcobro, clientes cli, bool escalcularfechas, out recibos recibo)
        {
            string mensajeError;
            string formapago = "";

            if (cli != null)
            {
                cliente = cli;
                formapago = cli.formapago;
            }

            if (ComprobarDatos(out mensajeError))
            {
                if (esPeriodica && escalcularfechas)
                    calcularFechas();

                // "Otros" collections start with facturar = 0, and every other method with 1.
                prevcobro.facturar = (short)(EsFormaCobroOtros() ? 0 : 1); //Si es forma de pago "Otros" se inicializa a 0
                prevcobro.fechaingreso = (DateTime?)dtFechaAlta.Valor;
                prevcobro.fecha = dtVencimiento.CampoFecha.DateTime;
                prevcobro.concepto = Cadenas.truncar(txtConcepto.Text, 100);
                prevcobro.total = (decimal?)txtTotal.CampoNumeroNoEntero.DecimalValueNullable;
                // Resolved before the receipt tests below, so those tests and the receipt branch
                // see the final method.
                prevcobro.formapago = ObtenerFormaPago(formapago);
                if (!Modelo.Factorias.Servicios.ServicioFacturacion.EsFormaCobroRecibo(prevcobro.formapago) && pnlUnidades.Visible)
                    prevcobro.baseimp = (decimal?)txtCurImporte.CampoNumeroNoEntero.DecimalValueNullable;
                prevcobro.fpreciounitario = (decimal?)txtCurPrecioUnidad.CampoNumeroNoEntero.DecimalValueNullable;
                prevcobro.unidades = (double?)txtCurUnidad.CampoNumeroNoEntero.DoubleValueNullable;
                if (esPeriodica)
                    prevcobro.sfrecuencia = cbxFrecuencia.Text;
                if (!Modelo.Factorias.Servicios.ServicioFacturacion.EsFormaCobroRecibo(prevcobro.formapago))
                {
                    prevcobro.cobrado = (short)(chkCobrado.CampoCheck.Checked ? 1 : 0);
                    prevcobro.fechacobro = dtCobro.CampoFecha.NullableDateTime;
                    // The collection account is written only when Cobrar is set. Otherwise the
                    // previous value stays.
                    if (Cobrar)
                        prevcobro.ctacobrado = ctrlCtaCobro.Cuenta;
                }
                else
                {
                    // A receipt is never saved as paid here. Its collection state is left unset.
                    prevcobro.cobrado = 0;
                    prevcobro.fechacobro = null;
                }

                prevcobro.inumcobro = Modelo.Factorias.Servicios.ServicioCobros.obtenerNumCobro(instancia, numEmpresa, configuracion, prevcobro.formapago, false);

                // Datos del recibo
                if (Modelo.Factorias.Servicios.ServicioFacturacion.EsFormaCobroRecibo(prevcobro.formapago))
                {
                    // A receipt is created only for the receipt payment method. Whether it is
                    // remitted comes from configuration.
                    recibo = new recibos();
                    recibo.remesar = configuracion.bremesar;

                    RellenarCamposReciboConDatosCli(recibo, cli);
                }
                else
                    recibo = null;

                return true;
            }
            else
            {
                // Faltan datos.
                Auxiliar.MessageBoxHelper.ShowWarning(mensajeError + ".");
                recibo = null;
                return false;
            }
        }

        /// <summary>
        /// Método con el que rellenamos los campos del recibo recibido con los datos necesarios del cliente recibido, mediante un filtrado recursivo
        /// a través de sus correspondientes pagadores y responsables.
        /// </summary>
        /// <param name="recibo">El recibo que deseamos rellenar o actualizar con los datos del cliente recibido.</param>
        public void RellenarCamposReciboConDatosCli(recibos recibo, Modelo.Entidades.clientes cli)
        {
            // Datos del recibo.
            recibo.tadeudo = "RCUR";
            recibo.flibramiento = (DateTime?)dtFechaAlta.Valor;
            recibo.fvencimiento = (DateTime?)dtVencimiento.Valor;
            // This is the panel's prevcobro field, not the object passed to GuardarDatosCobrosExp.
            recibo.importe = prevcobro.total;

            // Añadimos datos solo si hay cliente.
            if (cliente != null)
            {
                // Recogemos los datos del cliente.
                recibo.icodcli = cliente.icodcli;
                recibo.domicilio = cliente.sdomiciliocli;
                recibo.codpostal = cliente.scodpostalcli;
                recibo.poblacion = cliente.spoblacioncli;
                recibo.cuentabanco = cliente.cuentabanco;
                recibo.BicSwift = cliente.BicSwift;
                recibo.IBAN = cliente.IBAN;

                //Comprobar si el cliente tiene algún responsable o pagador al que saques el NIF, nombre y apellidos.
                Modelo.Servicios.ServicioFacturacion.datosfiscales datosfiscales = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerDatosFiscalesFactura(cliente, cliente.snombrecli, cliente.snifcli);

                // NIF and name come from the resolved fiscal data, which may belong to a payer or
                // responsible person rather than the client.
                recibo.nif = datosfiscales.niffactura;
                recibo.nombre = datosfiscales.nombrefactura;

                // Mandate data is read from cli, not from the cliente field used above.
                recibo.nmandato = cli.nmandato;
                // The receipt keeps any mandate date it already had when the client has none.
                if (cli.fmandato.HasValue)
                    recibo.fmandato = cli.fmandato;
            }
        }

        public string ObtenerFormaPago(string sformapago)
        {
            // With nothing selected in the combo, control falls through and the received value is
            // returned.
            if (cmbSelFormaPago.SelectedIndex == 0) //O "Fija (Cliente)".
            {
                if (cbxFormaCobro.CampoCombo.SelectedItem != null)
                {
                    return cbxFormaCobro.CampoCombo.SelectedItem.ToString();
                }
            }
            else if (cmbSelFormaPago.SelectedIndex == 1) //O "Aleatoria (Otro)".
            {
                // Index 1 prefers the original method saved before the panel changed it.
                if (!string.IsNullOrEmpty(sformapago))
                {
                    return sformapago; //Si seleccionamos "Otro, el valor original del Enum de forma de pago lo guardamos en esta variable antes de que sea actualizado con lo que esté seleccionado en el campo del Panel.
                }

                //Si no tenemos guardado el valor original es que no existe ninguna otra forma de pago y no podrán cambiar este valor (está deshabilitado el campo).
                return cbxFormaCobro.CampoCombo.SelectedItem.ToString();
            }

            // Any other index returns the received value unchanged.
            return sformapago;
        }

        public bool EsFormaCobroRecibo()
        {
            // SelectedIndex is -1 when nothing is selected, and IndexOf also returns -1 when
            // "Recibo" is not in the list, so in that case this returns true.
            return (cbxFormaCobro.CampoCombo.SelectedIndex == //Si el valor del campo en el que estamos es igual que el del campo de recibo en los items del ComboBox de las formas de pago.
                cbxFormaCobro.CampoCombo.Items.IndexOf("Recibo"));
        }

        public bool EsFormaCobroOtros()
        {
            // As with "Recibo", no selection together with no "Otros" item gives -1 == -1 and
            // returns true.
            return (cbxFormaCobro.CampoCombo.SelectedIndex == //Si el valor del campo en el que estamos es igual que el del campo "Otros" en los items del ComboBox de las formas de pago.
                cbxFormaCobro.CampoCombo.Items.IndexOf("Otros"));
        }
        #endregion

        #region Funciones privadas
        private void MostrarOcultarPeriodo(bool mostrar)
        {
            txtPeriodo.Visible = mostrar;
        }

        private void MostrarOcultarPanelesFPago()
        {
            bool esrecibo = EsFormaCobroRecibo();

            // Mandate and receipt fields stay hidden for file-export collections, even when the
            // method is a receipt.
            dtMandato.Visible = txtNumMandato.Visible = txtNumRecibo.Visible = cbxTipoAdeudo.Visible = esrecibo && !bcobrofichexp;
            dtCobro.Visible = pnlChkCobrado.Visible = !esrecibo;
            pnlCtaCobro.Visible = !esrecibo;
            pnlSep42.Dock = DockStyle.Right;

            if (!esrecibo)
            {
                pnlChkCobrado.Dock = dtCobro.Dock = DockStyle.Left;
                txtNumRecibo.Dock = txtNumMandato.Dock = dtMandato.Dock = cbxTipoAdeudo.Dock = DockStyle.Right;
                AjustarAnchoPanelUsuario(ANCHO_PANELUSUARIO);
            }
            else
            {
                pnlChkCobrado.Dock = dtCobro.Dock = DockStyle.Right;
                txtNumRecibo.Dock = txtNumMandato.Dock = dtMandato.Dock = cbxTipoAdeudo.Dock = DockStyle.Left;
                // With a receipt, the data panel is exactly as wide as the separator plus the four
                // receipt fields.
                AjustarAnchoPanelUsuario(pnlSep42.Width +
                                        txtNumRecibo.Width +
                                        txtNumMandato.Width +
                                        dtMandato.Width +
                                        cbxTipoAdeudo.Width);
            }

            // A null operator counts as 0, so the button is shown unless the method is a receipt.
            pnlCobrado.Visible = !((operador?.bocultarbtncobrar ?? 0) == 1) && !EsFormaCobroRecibo();

            // The panel ends at the bottom of pnlInferior when that panel is visible, otherwise at
            // its top.
            Height = pnlInferior.Visible ? pnlInferior.Location.Y + pnlInferior.Height : pnlInferior.Location.Y;
        }

        /// <summary>
        /// Obtiene una línea para el previsor de cobros a partir de los datos del panel. Sirve sobre todo para el cálculo del iva, recargo y irpf.
        /// </summary>
        internal lineprevcobros ObtenerLineaPrevCobroCabecera()
        {
            decimal iva = 0;
            decimal re = 0;
            decimal irpf = 0;
            // VAT, surcharge and withholding rates are looked up for the current fiscal year. A
            // missing account or row leaves the rate at 0.
            int ejercicio = Modelo.Facturacion.Auxiliar.obtenerEjercicio(instancia, numEmpresa);
            //Comprobamos si el iva tiene recargo.
            if (!string.IsNullOrEmpty(prevcobro.ctaiva))
            {
                DataRow drIva = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTipoIva(instancia, numEmpresa, ejercicio, prevcobro.ctaiva);
                if (drIva != null)
                {
                    iva = Convert.ToDecimal(drIva.Field<double?>("iva") ?? 0);
                    // The surcharge rate applies only when the VAT row flags it.
                    if (drIva.Field<bool?>("recargo") ?? false)
                        re = Convert.ToDecimal(drIva.Field<double?>("recequ") ?? 0);
                }
            }

            //Comprobamos si hay irpf.
            if (!string.IsNullOrEmpty(prevcobro.ctairpf))
            {
                DataRow drIrpf = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTipoIrpf(instancia, numEmpresa, ejercicio, prevcobro.ctairpf);
                if (drIrpf != null)
                    irpf = Convert.ToDecimal(drIrpf.Field<double?>("irpf") ?? 0);
            }

            lineprevcobros l = new lineprevcobros();
            l.concepto = txtConcepto.Text;
            l.unidades = 1;

            decimal total;
            // An unparsable total leaves l.total null, which the calculation below treats as 0.
            if (decimal.TryParse(txtTotal.Text, out total))
                l.total = total;

            // A predefined service takes precedence over an article when both have been chosen.
            if (_serviciopredef != null)
                l.tipounidad = _serviciopredef.tipounidad != null ? _serviciopredef.tipounidad : "Ud";
            else if (_articulopredef != null)
                l.tipounidad = _articulopredef.tipounidad;
            // Ensures "Ud" when an article has no unit type or nothing predefined was chosen.
            l.tipounidad = l.tipounidad ?? "Ud";

            l.tipo = "HONORARIO";
            l.fecha = DateTime.Today;
            l.codsubusu = prevcobro.codsubusu;

            decimal baseimp = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerBaseImpPorTotales(l.total ?? 0, iva + re, irpf, 0, 0);
            // Surcharge is charged together with VAT. Example: base 100, VAT 21, surcharge 5.2
            // gives a quota of 26.20 after rounding.
            decimal cuotaiva = Contabilidad.redondearEuros(baseimp * ((iva + re) / 100));
            decimal cuotairpf = Contabilidad.redondearEuros(baseimp * (irpf / 100));
            // The stored base is recomputed from the total and the rounded quotas, not taken from
            // the first estimate.
            decimal normalizada = Modelo.Factorias.Servicios.ServicioFacturacion.AjustarBaseImpPorTotales(l.total ?? 0, cuotaiva, cuotairpf, 0);
            l.baseimp = normalizada;
            // Units are fixed at 1, so the unit price equals the base.
            l.fpreciounitario = l.baseimp;
            l.iva = cuotaiva;
            l.irpf = cuotairpf;
            l.ctaiva = prevcobro.ctaiva;
            l.ctairpf = prevcobro.ctairpf;
            l.porrecargo = re;
            l.poriva = iva;
            l.porirpf = irpf;
            l.ctaingreso = prevcobro.ctaingreso;
            l.bhonoarticulo = prevcobro.bhonoarticulo;
            l.idarticulo = prevcobro.idarticulo;
            l.inumexp = prevcobro.inumexp;
            return l;
        }

        /// <summary>
        /// Redimensiona el panel del usuario y el de datos del cobro de acuerdo con el ancho recibido.
        /// </summary>
        private void AjustarAnchoPanelUsuario(int anchoPanelDatosCobro)
        {
            // Docking is cleared first because a docked control's width is set by its parent.
            pnlDatosCobro.Dock = DockStyle.None;
            pnlDatosCobro.Width = anchoPanelDatosCobro;
            if (!esPeriodica && !verCentros)
            {
                pnlUsuario.Dock = DockStyle.None;
                // The user panel starts where the data panel ends and takes the remaining width
                // before it is docked right again.
                pnlUsuario.Location = new System.Drawing.Point(pnlDatosCobro.Location.X + anchoPanelDatosCobro, pnlUsuario.Location.Y);
                pnlUsuario.Size = new System.Drawing.Size(pnlImporteYUsuario.Width - pnlUsuario.Location.X, pnlImporteYUsuario.Height);

                pnlUsuario.Dock = DockStyle.Right;
            }
            else
                pnlUsuario.Size = pnlConcepto.Size;
        }

        public void EstablecerCuentaCobro(string cuenta, bool lanzarEvento = false)
        {
            ctrlCtaCobro.Cuenta = cuenta;

            // The event is raised only on request, so setting the account from code stays silent
            // by default.
            if (lanzarEvento)
                LanzarEventoCuentaCambiada();
        }

        private void LanzarEventoCuentaCambiada()
        {
            CuentaCobroCambiadaHandler?.Invoke(this, ctrlCtaCobro.Cuenta);
        }

        /// <summary>
        /// El método controla que el usuario seleccionado en la ventana es válido, es decir
        /// se puede establecer como usuario de la prevision/Previsión Guardada.
        /// </summary>
        private void SeleccionarUsuario(EventArgs e)
        {
            frmUsuarios frmUsuarios = null;
            // The exact type is compared. A printable key opens the list filtered by that
            // character, and a control key such as Backspace opens nothing.
            if (e.GetType() == typeof(KeyPressEventArgs))
            {
                KeyPressEventArgs ke = (KeyPressEventArgs)e;
                if (!char.IsControl(ke.KeyChar))
                {
                    frmUsuarios = new frmUsuarios(instancia, numEmpresa, null, false, false, null, false, ke.KeyChar.ToString(), true);
                }
                else
                {
                    return;
                }
            }
            else
            {
                frmUsuarios = new frmUsuarios(instancia, numEmpresa, null, false, false, null, false, "", true);
            }

            // When the dialog is cancelled, the user on prevcobro is left unchanged.
            if (frmUsuarios.ShowDialog(this) == DialogResult.OK)
            {
                prevcobro.codsubusu = frmUsuarios.CodigoUsuario;
                CargarUsuario();
            }
        }

        /// <summary>
        /// Comprueba si existe una tarifa especial para el artículo y lo devuelve en caso de existir
        /// </summary>
        /// <param name="icodcli"></param>
        /// <param name="idArticulo"></param>
        /// <returns></returns>
        private bool ComprobarTarifasArticulo(int icodcli, int idArticulo)
        {
            bool existetarifa = false;

            //Comprobamos si hay tarifa
            if (configuracion.bTarifasArt && icodcli > 0)
            {
                tarifasartcli tarifasart = Modelo.Factorias.Servicios.ServicioArticulos.buscarTarifasartcli(instancia, numEmpresa, idArticulo, icodcli);
                if (tarifasart != null)
                {
                    txtCurPrecioUnidad.CampoNumeroNoEntero.DecimalValueNullable = tarifasart.precioSI;
                    // Empty units count as 1 for the amount.
                    double unidades = (double?)txtCurUnidad.CampoNumeroNoEntero.DoubleValueNullable ?? 1;
                    txtCurImporte.CampoNumeroNoEntero.DecimalValueNullable = tarifasart.precioSI * unidades;
                    existetarifa = true;
                }
            }
            return existetarifa;
        }

        /// <summary>
        /// Comprueba si existe un precio en artículos relacionado con el tipo de cliente del cliente
        /// </summary>
        /// <param name="icodcli"></param>
        /// <param name="idArticulo"></param>
        /// <returns></returns>
        private bool ComprobarPrecioTipoCliente(int icodcli, int idArticulo)
        {
            bool precioexistente = false;
            //Comprobamos si hay tarifa
            if (configuracion.baplicartarifacliente)
            {
                clientes cli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, false);
                // An unknown client searches prices with an empty client type.
                string tipofichero = cli != null ? cli.tipofichero : string.Empty;
                preciosart preciosart = Modelo.Factorias.Servicios.ServicioArticulos.buscarPreciosartPorTipoCliente(instancia, numEmpresa, idArticulo, tipofichero);
                if (preciosart != null)
                {
                    txtCurPrecioUnidad.CampoNumeroNoEntero.DecimalValueNullable = preciosart.preciovenSI;
                    double unidades = (double?)txtCurUnidad.CampoNumeroNoEntero.DoubleValueNullable ?? 1;
                    // A null price gives an amount of 0.
                    txtCurImporte.CampoNumeroNoEntero.DecimalValueNullable = (preciosart.preciovenSI ?? 0) * (decimal)unidades;
                    precioexistente = true;
                }
            }
            return precioexistente;
        }
        #endregion

        #region Eventos

        private void btnSeleccionCliente_Click(object sender, EventArgs e)
        {
            using (frmSeleccionarFicha frmSelCli = new frmSeleccionarFicha(contexto, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente, false, false, false))
            {
                if (frmSelCli.ShowDialog() == DialogResult.OK)
                {
                    cliente = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, frmSelCli.icodcliSeleccionado, false);

                    CargarDatosCliente(true, false);
                    // Subscribers are notified only after the client data has been loaded into the
                    // panel.
                    ClienteCambiadoHandler?.Invoke(this, cliente, centro);
                }
            }
        }

        private void AsignarCuentasContablesPrevision(object sender, Concepto c)
        {
            prevcobro.ctairpf = c.ctairpf;
            prevcobro.porirpf = c.irpf;
            prevcobro.ctaiva = c.ctaiva;
            prevcobro.poriva = c.poriva;
            prevcobro.ctaingreso = c.CtaServArt;                    
            // Lanzamos el evento
            CuentasContablesHandler(sender, prevcobro.ctaiva, prevcobro.ctairpf, prevcobro.ctaingreso);
        }

        private void btnConcepto_Click(object sender, EventArgs e)
        {
            TipoPredefinido tipopred = esArticulos ? TipoPredefinido.Articulos : TipoPredefinido.Honorarios;
            using (frmSeleccionItemPredefinido frmServicios = new frmSeleccionItemPredefinido(contexto, tipopred, true))
            {
                if (frmServicios.ShowDialog() == DialogResult.OK)
                {
                    Concepto c = new Concepto();

                    if (!esArticulos)
                    {
                        derechos servicio = (derechos)frmServicios.ItemSeleccionado;
                        _serviciopredef = (derechos)frmServicios.ItemSeleccionado;
                        if (servicio != null)
                        {
                            txtConcepto.Valor = servicio.descripcion;
                            // With the total disabled, only the concept text changes. Prices,
                            // taxes and accounts are left as they were.
                            if (txtTotal.Enabled)
                            {
                                c.asignarIrpf(instancia, numEmpresa, servicio.ctairpf);
                                c.asignarIva(instancia, numEmpresa, servicio.ctaiva);
                                c.CtaServArt = servicio.ctapreser;
                                // A null rate adds nothing. Example: amount 100, VAT 21,
                                // withholding 15 gives a total of 106.
                                txtTotal.Valor = (servicio.importe + ((servicio.importe * c.iva) ?? 0) / 100) - ((servicio.importe * c.irpf) ?? 0) / 100;
                                prevcobro.baseimp = servicio.importe;
                                prevcobro.fpreciounitario = servicio.importe;
                                prevcobro.iva = ((servicio.importe * c.iva) ?? 0) / 100;
                                prevcobro.irpf = ((servicio.importe * c.irpf) ?? 0) / 100;

                                AsignarCuentasContablesPrevision(sender, c);
                            }
                        }
                        // Choosing a service always clears the article link, even when no service
                        // came back.
                        prevcobro.bhonoarticulo = null;
                        prevcobro.idarticulo = null;
                    }
                    else
                    {
                        articulos articulo = (articulos)frmServicios.ItemSeleccionado;
                        _articulopredef = (articulos)frmServicios.ItemSeleccionado;

                        if (articulo != null)
                        {
                            txtConcepto.Valor = articulo.descripcion;
                            if (txtTotal.Enabled)
                            {
                                c.asignarIrpf(instancia, numEmpresa, articulo.ctairpf);
                                c.asignarIva(instancia, numEmpresa, articulo.ctaiva);
                                c.CtaServArt = articulo.ctaArt;

                                //Comprobamos si hay tarifa
                                int icodcli = prevcobro.inumexp ?? -1;

                                decimal numunidades = (decimal)(txtCurUnidad.CampoNumeroNoEntero.DoubleValueNullable ?? 1);
                                // Price precedence is client tariff, then client-type price, then
                                // the article's own sale price.
                                if (!ComprobarTarifasArticulo(icodcli, articulo.id))
                                {
                                    if (!ComprobarPrecioTipoCliente(icodcli, articulo.id))
                                    {
                                        txtCurPrecioUnidad.CampoNumeroNoEntero.DecimalValueNullable = articulo.preciovenSI;
                                        txtCurImporte.CampoNumeroNoEntero.DecimalValueNullable = (articulo.preciovenSI ?? 0) * numunidades;
                                    }
                                }

                                decimal importe = (decimal?)txtCurImporte.CampoNumeroNoEntero.DecimalValueNullable ?? 0;
                                prevcobro.baseimp = importe;
                                // Zero units keep the amount as the unit price so there is no
                                // division by zero. Example: amount 150 over 3 units gives 50.
                                prevcobro.fpreciounitario = numunidades != 0 ? importe / numunidades : importe;
                                prevcobro.iva = ((importe * c.iva) ?? 0) / 100;
                                prevcobro.irpf = ((importe * c.irpf) ?? 0) / 100;

                                // Uses the same total formula as for services, now applied to the
                                // priced amount.
                                txtTotal.Valor = (importe + ((importe * c.iva) ?? 0) / 100) - ((importe * c.irpf) ?? 0) / 100;
                                prevcobro.bhonoarticulo = 1;
                                prevcobro.idarticulo = articulo.id;

                                AsignarCuentasContablesPrevision(sender, c);
                            }
                        }
                    }
                }
            }
        }

        private void chkCobrado_CheckedChanged(object sender, EventArgs e)
        {
            // Si la marca es desactivada vaciamos la fecha de cobro en el panel previsor 
            // siempre y cuando la marca de impagado no esté activada.
            if (!chkCobrado.CampoCheck.Checked)
            {
                // Unchecking is refused only when the loaded record was both paid and
                // unpaid-marked. Re-checking the box raises this handler again, which sets the
                // collection date to today, so the previous date is put back afterwards.
                if ((impagado_old ?? 0) == 1 && (cobrado_old ?? 0) == 1)
                {
                    var fechacobroprevia = dtCobro.Valor;
                    chkCobrado.CampoCheck.Checked = true;
                    dtCobro.Valor = fechacobroprevia;
                    Auxiliar.MessageBoxHelper.ShowInfo("No se puede quitar la marca de cobrado porque tiene la marca de impagado");
                }
                else
                    dtCobro.Valor = null;
            }
            else
                dtCobro.Valor = DateTime.Today; // mostramos la fecha de cobro
        }

        #endregion
    }
}
