/*
 * Loads a payment forecast (the field prevcobro) and its client, centre, file and student into the
 * panel's controls. It checks the edited values and writes them back into a prevcobro, and builds
 * a receipt record when the payment form is a receipt. CargarDatos is the main loading path: it
 * fills dates, amounts and the payment-form combo, then calls CargarDatosCliente, CargarUsuario,
 * CargarCentro, CargarDatosExpediente, CargarComboTipo and ObtenerDatosRecibo in that order.
 * CargarModalidadDeCobro separately fills frequency, dates and a tax-adjusted total from a course
 * payment mode. GuardarDatos must pass ComprobarDatos before it copies control values into the
 * given prevcobro and, for receipts, into a recibos through RellenarCamposRecibo.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

// Modelo
using Modelo;
using Modelo.Conversores;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Servicios;

// Controles
using Controles;
using Controles.IxraLix;

// Comun
using Comun.Auxiliar;
using Comun.Facturas.Paneles;

namespace Comun.Facturas.Paneles
{
    public partial class pnlDatosPrevCobro : MNUserControl
    {
        /// <summary>
        /// Fills the client name, mandate and payment form from the client record. When
        /// cambiarCentro is true it can also move the forecast to the client's centre. It then sets
        /// patient and student panels according to the esClinica and esFormacion modes.
        /// </summary>
        private void CargarDatosCliente(bool cambiarCentro, bool modificar = false)
        {
            if (cliente == null) return;

            Modelo.Servicios.ServicioFacturacion.datosfiscales datosfiscales;
            // The centre is switched only when the caller asks for it, centres are shown, the
            // client has a positive centre id and it differs from the forecast's. For example,
            // client centre 3 and forecast centre 5 moves the forecast to 3, while client centre 0
            // leaves it alone.
            if (cambiarCentro && verCentros && (cliente?.idcentros ?? 0) > 0 && cliente.idcentros != prevcobro.idcentros)
            {
                prevcobro.idcentros = cliente.idcentros;
                // The centre is looked up again after the id changes, so that its cash account and
                // description match the new id before they are applied.
                centro = Modelo.Factorias.Servicios.ServicioCentros.buscarCentro(instancia, numEmpresa, prevcobro.idcentros.Value);
                if (!string.IsNullOrEmpty(centro?.ctaCaja))
                    EstablecerCuentaCobro(centro.ctaCaja, true);
                CargarCentro();
            }

            // The invoice name comes from the service's fiscal data for this client, built from
            // the client's own name and tax id.
            datosfiscales = Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerDatosFiscalesFactura(cliente, cliente.snombrecli, cliente.snifcli);
            // Mostramos el nombre de proveedor asociado a la ficha de cliente
            if (modificar)
                txtNomCliente.Text = prevcobro?.nombrecli ?? datosfiscales.nombrefactura;
            else
                txtNomCliente.Text = datosfiscales.nombrefactura;

            // Mandate number and date always come from the client record, even when an existing
            // forecast is being edited.
            txtNumMandato.Text = cliente.nmandato;
            dtMandato.Valor = cliente.fmandato;

            // Mostramos la forma de cobro asociada a la ficha de cliente si procede, en otro caso la
            // de la propia previsión / factura
            if (cliente.formapago != null && !esModificar) cbxFormaCobro.CampoCombo.SelectedItem = cliente.formapago;
            else
            {
                // Reached when the client has no payment form or the panel is editing. A
                // configured user default applies only to new forecasts; otherwise the forecast's
                // own payment form is shown.
                if (configuracion.bformacobrodefecto && !esModificar)
                {
                    // Only the first stored default value is used; an empty list leaves the
                    // selection unchanged.
                    var lstCombovalores = Modelo.Factorias.Servicios.ServicioComun.obtenerCombovaloresUsu(instancia, numEmpresa, "formacobro", "formacobrodefecto");
                    if (lstCombovalores.Any()) cbxFormaCobro.CampoCombo.SelectedItem = lstCombovalores.First().valor;
                }
                else
                {
                    cbxFormaCobro.CampoCombo.SelectedItem = prevcobro.formapago;
                }
            }

            // Ensures some payment form is selected whenever the combo has items, even if none of
            // the values above matched an item.
            if (cbxFormaCobro.CampoCombo.SelectedItem == null && cbxFormaCobro.CampoCombo.Items.Count > 0)
                cbxFormaCobro.CampoCombo.SelectedIndex = 0;

            // Stays -1 unless the forecast stores a positive related client code.
            var iCliPaciente = -1;
            if (prevcobro.icodclirelacionado.HasValue)
            {
                // A related code of zero or below is treated as no related client.
                if (prevcobro.icodclirelacionado > 0) iCliPaciente = prevcobro.icodclirelacionado.Value;

                // Si es clinica, comprobamos si hay paciente en la ficha
                if (esClinica)
                {
                    if (pac != null)
                    {
                        pnlPaciente.Visible = true;
                        txtPaciente.Text = pac.snombrecli;
                        txtPaciente.SoloLectura = true;
                    }
                }

                // Si es formacion, comprobamos si hay alumno (1 o varios) en la ficha
                if (esFormacion)
                {
                    // A positive code loads that client as the student and shows its name.
                    if (iCliPaciente > 0) // Significa que hay un cliente guardado en la previsión
                    {
                        alumno = new clientes();
                        alumno = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, iCliPaciente);
                        if (alumno != null)
                            txtAlumno.Text = alumno.snombrecli;
                    }
                    else
                    {
                        // In this branch the related code is zero or negative, so the expression
                        // is false and the student panel is hidden.
                        pnlAlumno.Visible = (esModificar && prevcobro != null && prevcobro.icodclirelacionado > 0);
                    }
                }
            }
            else
            {
                if (esClinica)
                {
                    if (pac != null)
                    {
                        pnlPaciente.Visible = true;
                        txtPaciente.Text = pac.snombrecli;
                        txtPaciente.SoloLectura = true;
                    }
                }

                // Since iCliPaciente is -1, the student panel is shown exactly when a patient is
                // loaded or clifactu is set.
                if (esFormacion)
                {
                    // In this branch icodclirelacionado is null, so iCliPaciente is always -1
                    // here.
                    if (pac == null && !clifactu && iCliPaciente == -1) // Si no hay paciente y no es la ficha seleccionada o no hay cliente, ocultamos el panel
                    {
                        pnlAlumno.Visible = false;
                    }
                    else
                        pnlAlumno.Visible = true;
                }
            }
        }

        /// <summary>
        /// Shows the linked file and caches the forecast's student links when editing in training
        /// mode or when CrearCobroPerAlumnoCurso is set. It always finishes with MostrarAlumno.
        /// </summary>
        private void CargarDatosExpediente()
        {
            // The double negation reduces to (esModificar && esFormacion) ||
            // CrearCobroPerAlumnoCurso.
            if (!(!esModificar || !esFormacion) || CrearCobroPerAlumnoCurso)
            {
                // Both the file number and the year must be positive before a lookup is made;
                // otherwise the file fields keep their current values.
                if (prevcobro.inumexprelacionado.HasValue && prevcobro.inumexprelacionado > 0 &&
                    prevcobro.iyearrelacionado.HasValue && prevcobro.iyearrelacionado > 0)
                {
                    expediente = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, prevcobro.inumexprelacionado.HasValue ? prevcobro.inumexprelacionado.Value : 0, prevcobro.iyearrelacionado.HasValue ? prevcobro.iyearrelacionado.Value : 0, true);
                    if (expediente != null)
                    {
                        txtNumExp.Valor = expediente.expediente;
                        txtIyear.Valor = expediente.iyear;
                        txtExpediente.Valor = expediente.descripcion;
                    }
                }

                // Student links are loaded only once per panel and only for a saved forecast (id
                // above 0).
                if (_prevcobrosexpalumnos == null && (prevcobro?.id ?? 0) > 0)
                    _prevcobrosexpalumnos = Modelo.Factorias.Servicios.ServicioPrevcobrosExpalumnos.buscarPrevcobrosexpalumnosidprevcobros(instancia, numEmpresa, prevcobro.id);
            }

            MostrarAlumno();
        }

        /// <summary>
        /// Selects the articles label when bhonoarticulo is 1; null, 0 or any other value selects
        /// the services label.
        /// </summary>
        private void CargarComboTipo()
        {
            if (verComboTipo)
            {
                if (prevcobro.bhonoarticulo.GetValueOrDefault() == 1)
                    cmbTipoPrev.CampoCombo.SelectedIndex = cmbTipoPrev.CampoCombo.FindString(EtiquetaArticulos);
                else
                    cmbTipoPrev.CampoCombo.SelectedIndex = cmbTipoPrev.CampoCombo.FindString(EtiquetaServicios);
            }
        }

        /// <summary>
        /// Keeps the type combo enabled exactly when the total box is enabled.
        /// </summary>
        private void HabilitarComboTipo()
        {
            if (verComboTipo)
                cmbTipoPrev.Enabled = txtTotal.Enabled;
        }

        /// <summary>
        /// Shows the linked student's name, preferring the forecast's related client over the
        /// file's client.
        /// </summary>
        private void MostrarAlumno()
        {
            var icodcli = -1;
            // A null related code makes the lifted comparison false, so the file's client is tried
            // next.
            if (prevcobro.icodclirelacionado > 0) icodcli = prevcobro.icodclirelacionado.Value;
            else if (expediente?.codcliente > 0) icodcli = expediente.codcliente.Value;

            // With neither code positive, txtAlumno keeps whatever text it already had.
            if (icodcli == -1) return; // Salimos en este caso

            // Mostramos el alumno al que está vinculado
            txtAlumno.Text = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli)?.snombrecli;
        }


        private void CargarCentro()
        {
            if (verCentros && centro!=null) txtCentro.Text = centro.sdescripcion;
        }


        /// <summary>
        /// Loads frequency, dates, last repetition date, concept and a total with VAT, surcharge
        /// and withholding from a payment mode.
        /// </summary>
        public void CargarModalidadDeCobro(int periocidad, int numMeses, int numPlazos, decimal importe, DateTime fechamatricula, int ejercicio, string ctaivaMod, string ctairpfMod)
        {
            // Periodicidad
            if (Enum.IsDefined(typeof(expModalidadesCobro.PeriodicidadesCobros), periocidad))
            {
                // The enum member's description text is searched in the frequency combo. Undefined
                // values skip this block and leave frequency and period untouched.
                var periodicidad = ((expModalidadesCobro.PeriodicidadesCobros)periocidad).ToDescription();
                cbxFrecuencia.CampoCombo.SelectedIndex = cbxFrecuencia.CampoCombo.FindString(periodicidad);
                // Only for the value 101 is the typed period set, here to numMeses.
                if (periocidad == 101)
                    txtPeriodo.Valor = numMeses;
            }

            // Fecha alta y de vencimiento
            dtFechaAlta.Valor = fechamatricula;
            // Both dates are set before ActualizarFechaGenerarHasta, because that method reads the
            // frequency combo, the period box and dtFechaAlta.
            dtVencimiento.Valor = fechamatricula;

            // Ultima repetición
            ModificarFechaGenerarHasta = numPlazos > 0;
            // With numPlazos 0 the flag is false and the last repetition date is not recalculated.
            ActualizarFechaGenerarHasta(numPlazos);

            // Concepto
            txtConcepto.Text = txtExpediente.Text;

            // Iva y recargo
            decimal iva = 0, req = 0;
            // Rates stay 0 when an account is empty or has no tax row, so the total then equals
            // the amount.
            decimal irpf = 0;
            decimal valiva = 0, valirpf = 0;
            if (!string.IsNullOrEmpty(ctaivaMod))
            {
                DataRow datos = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTipoIva(instancia, numEmpresa, ejercicio, ctaivaMod);
                if (datos != null)
                {
                    iva = Convert.ToDecimal(datos.Field<double?>("iva") ?? 0);
                    // The equivalence surcharge counts only when the VAT row's recargo flag is
                    // true.
                    var recargo = datos.Field<bool?>("recargo") ?? false;
                    if (recargo)
                        req = Convert.ToDecimal(datos.Field<double?>("recequ") ?? 0);
                }
            }

            if (!string.IsNullOrEmpty(ctairpfMod))
            {
                DataRow datos = Modelo.Factorias.Servicios.ServicioFacturacion.obtenerTipoIrpf(instancia, numEmpresa, ejercicio, ctairpfMod);
                if (datos != null)
                {
                    irpf = Convert.ToDecimal(datos.Field<double?>("irpf") ?? 0);
                }
            }

            // Worked example: amount 100, VAT 21, surcharge 5.2 and withholding 15 give valiva
            // 26.20, valirpf 15.00 and a total of 111.20.
            valiva = Math.Round(importe * (iva + req) / 100, 2);
            valirpf = Math.Round(importe * irpf / 100, 2);
            txtTotal.Text = Convert.ToString(Math.Round(importe + valiva - valirpf, 2));
        }

        /// <summary>
        /// Sets the last generation date to the start date plus (numPlazos - 1) periods. It does
        /// nothing unless ModificarFechaGenerarHasta is set.
        /// </summary>
        private void ActualizarFechaGenerarHasta(int numPlazos)
        {
            if (ModificarFechaGenerarHasta)
            {
                // An unmatched frequency text keeps a period of 1 in month mode.
                var periodo = 1;
                var numDias = false;
                switch (cbxFrecuencia.Text)
                {
                    case "Diario":
                        periodo = txtPeriodo.CampoNumero.IntValue;
                        numDias = true;
                        break;
                    case "Mensual":
                    case "Bimestral":
                    case "Trimestral":
                    case "Cuatrimestral":
                    case "Semestral":
                    case "Otros":
                        // For the named frequencies, the month count is the integer value of the
                        // TipoPeriodo member with the same name. "Otros" uses the typed period
                        // instead.
                        periodo = cbxFrecuencia.Text == "Otros" ? txtPeriodo.CampoNumero.IntValue : (int)Enum.Parse(typeof(TipoPeriodo), cbxFrecuencia.Text);
                        break;
                    case "Anual":
                        periodo = 12;
                        break;
                }

                var fechaAlta = dtFechaAlta.CampoFecha.DateTime;
                var diaFecha = fechaAlta.Day;
                // True when the start date is the last day of its month, such as 31 January; this
                // is passed to IncrementarPlazosFecha.
                var finMes = DateTime.DaysInMonth(fechaAlta.Year, fechaAlta.Month) == diaFecha;

                // Example: "Anual" with 4 instalments gives 12 * 3 = 36 months after the start
                // date. A single instalment gives 0, so the last date is the start date.
                var plazos = periodo * (numPlazos - 1);
                // Daily frequency counts days through siguienteDia; every other frequency counts
                // months.
                if (numDias)
                    dtFechaGenerar.Valor = Comun.Historial.Auxiliar.CalcularFechasPeriodicas.siguienteDia(instancia, fechaAlta, plazos);
                else
                    dtFechaGenerar.Valor = IncrementarPlazosFecha(fechaAlta, plazos, diaFecha, finMes);
            }
        }

        /// <summary>
        /// Loads every control from the field prevcobro. An optional formaCobro then overrides the
        /// payment form chosen during the client load.
        /// </summary>
        private void CargarDatos(string formaCobro=null)
        {
            dtFechaAlta.Valor = prevcobro.fechaingreso;
            // Editing shows the stored number; a new forecast gets the next number from the
            // collections service for its payment form. A null value shows as empty text.
            txtNumCobro.Text = "" + (esModificar ? prevcobro.inumcobro : Modelo.Factorias.Servicios.ServicioCobros.obtenerNumCobro(instancia, numEmpresa, configuracion, prevcobro.formapago));
            dtVencimiento.Valor = prevcobro.fecha;
            txtTotal.CampoNumeroNoEntero.DecimalValueNullable = prevcobro.total;
            txtCurImporte.CampoNumeroNoEntero.DecimalValueNullable = prevcobro.baseimp;
            txtCurPrecioUnidad.CampoNumeroNoEntero.DecimalValueNullable = prevcobro.fpreciounitario;
            txtCurUnidad.CampoNumeroNoEntero.DoubleValueNullable = prevcobro.unidades;
            mnChkImpagado.Valor = prevcobro.impagado ?? 0;
            // Only the value 1 counts as collected; null or 0 leave the box unchecked.
            chkCobrado.Valor = (prevcobro.cobrado.GetValueOrDefault() == 1);
            // Cta. de cobro
            EstablecerCuentaCobro(prevcobro.ctacobrado, false);

            // Variable que da opción a la forma de pago Recibo, y saber desde donde llaman al formulario
            if ((prevcobro != null) && prevcobro.formapago != "Recibo")
            {
                // A collected or unpaid forecast being edited, whose form is not Recibo, loses the
                // Recibo option, so it cannot be switched to a receipt.
                if (esModificar && prevcobro != null && (prevcobro.cobrado.GetValueOrDefault() == 1 || prevcobro.impagado.GetValueOrDefault() == 1))
                    cbxFormaCobro.CampoCombo.Items.Remove("Recibo");
            }

            // A stored form that is not among the items makes IndexOf return -1.
            if (!string.IsNullOrEmpty(prevcobro.formapago))
                cbxFormaCobro.CampoCombo.SelectedIndex = cbxFormaCobro.CampoCombo.Items.IndexOf(prevcobro.formapago);
            else if (cbxFormaCobro.CampoCombo.Items.Count > 0)
                cbxFormaCobro.CampoCombo.SelectedIndex = 0;


            dtCobro.Valor = prevcobro.fechacobro;

            // Panel visibility is updated once the payment form is selected, because it depends on
            // that form.
            MostrarOcultarPanelesFPago();
            txtConcepto.Valor = prevcobro.concepto;

            // Mostramos el cobro en la ctacobro si procede
            InicializarCtaCobro(prevcobro.ctacobrado);

            // Cargamos los datos de la ficha del cliente
            CargarDatosCliente(false, modificar: true);
            // Applied after CargarDatosCliente, which also sets the payment-form combo, so that
            // this explicit value wins.
            if (!string.IsNullOrEmpty(formaCobro))
                cbxFormaCobro.CampoCombo.SelectedItem = formaCobro;

            // Mostramos comercial de la cuenta de cliente / expediente
            CargarUsuario();

            // Mostramos el centro del cliente
            CargarCentro();

            // Mostramos el expediente asociado si procede
            CargarDatosExpediente();

            // Runs after the expediente load, which may have set expediente.
            CargarComboTipo();

            // Recibos
            ObtenerDatosRecibo();
        }

        /// <summary>
        /// Prepares the collection account control and then applies the forecast's account.
        /// </summary>
        private void InicializarCtaCobro(string ctacobro)
        {
            ctrlCtaCobro.inicializar(instancia, numEmpresa);
            // The control is initialised and given its prefix bounds before the account is set, so
            // EstablecerCuentaCobro works on a configured control.
            ctrlCtaCobro.PrefijoMenor = "570";
            ctrlCtaCobro.PrefijoMayor = "580";

            EstablecerCuentaCobro(ctacobro, false);
        }

        #region Comprobar datos

        /// <summary>
        /// Comprueba los campos que pueden modificarse independientemente del registro a modificar, es decir, que se pueden mostrar por varias causas
        /// </summary>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool ComprobarDatosGeneralesVentana(out string error)
        {
            // Concept is checked before dates; only the first failing message is returned.
            if (!ComprobarConcepto(out error)) return false;
            else if (!ComprobarFechas(out error)) return false;

            error = null;
            return true;
        }

        /// <summary>
        /// Date rules apply only while the dates panel is visible; a hidden panel always passes.
        /// </summary>
        private bool ComprobarFechas(out string error)
        {
            if (pnlFechas.Visible)
            {
                // The collection date is required only when the forecast is marked collected.
                // Start and due dates are then checked in that order.
                if (chkCobrado.CampoCheck.Checked && !dtCobro.CampoFecha.NullableDateTime.HasValue)
                {
                    error = "No se puede dejar la Fecha de Cobro en blanco";
                    return false;
                }
                else if (dtFechaAlta.Valor == null)
                {
                    error = "No se puede dejar la Fecha de Alta en blanco";
                    return false;
                }
                else if (dtVencimiento.Valor == null)
                {
                    error = "No se puede dejar la Fecha de Vencimiento en blanco";
                    return false;
                }

            }

            error = null;
            return true;
        }

        /// <summary>
        /// An empty concept fails; whitespace-only text passes this check.
        /// </summary>
        private bool ComprobarConcepto(out string error)
        {
            if (string.IsNullOrEmpty(txtConcepto.Text))
            {
                error = "No se puede dejar el Concepto en blanco";
                return false;
            }

            error = null;
            return true;
        }

        /// <summary>
        /// Comprueba datos que dependen del estado del registro a insertar
        /// </summary>
        /// <param name="error"></param>
        /// <returns></returns>
        public bool ComprobarDatos(out string error)
        {
            // Rules run in order, and the first failure returns its message. A client-origin
            // forecast needs a client, and a collected forecast needs a collection account unless
            // the form is "Otros". The general window checks are skipped when bcobrofichexp is
            // set.
            if (prevcobro.origen == "cli" && cliente == null)
            {
                error = "Es necesario seleccionar la ficha a la que pertenece la previsión";
                return false;
            }
            else if (chkCobrado.CampoCheck.Checked && !EsFormaCobroOtros() && string.IsNullOrEmpty(prevcobro.ctacobrado))
            {
                error = "No se puede dejar la Cta de cobro en blanco";
                return false;
            }
            else if (!bcobrofichexp && !ComprobarDatosGeneralesVentana(out error))
                return false;
            else
            {
                // Comprobar campos dependiendo del estado del registro a insertar

                if (configuracion.bverContPGC == 1 && string.IsNullOrEmpty(prevcobro.ctacliente))
                {
                    // Required only when PGC accounting is enabled (bverContPGC 1).
                    error = "No se puede dejar la cuenta de cliente en blanco";
                    return false;
                }

                // Receipt rules run only for the receipt form and when bcobrofichexp is false.
                if (EsFormaCobroRecibo() && !bcobrofichexp)
                {
                    // Only IBANs starting with "ES" are validated; an empty IBAN falls to the else
                    // branch, which asks for one.
                    if (!string.IsNullOrEmpty(cliente.IBAN) && cliente.IBAN.Substring(0, 2) == "ES")
                    {
                        switch (Modelo.Conversores.Contabilidad.ValidarIBAN(cliente.IBAN))
                        {
                            case Modelo.Conversores.Contabilidad.EstadoIBAN.IBANVacio:
                                error = "Debes introducir el código de cuenta IBAN";
                                return false;
                            case Modelo.Conversores.Contabilidad.EstadoIBAN.IBANCorrecto:
                                break;
                            default:
                                error = "El código de cuenta IBAN no es correcto";
                                return false;
                        }

                        // When bcccerroneo is 1 the client's bank account must also pass the
                        // clients service check.
                        if (configuracion.bcccerroneo == 1 && cliente != null)
                        {
                            if (!Modelo.Factorias.Servicios.ServicioClientes.comprobarCuentaBanco(instancia, numEmpresa, cliente.cuentabanco))
                            {
                                error = "La cuenta bancaria del cliente no es correcta";
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // A non-"ES" IBAN is not validated, but both the IBAN and the bank account
                        // must be present.
                        if (string.IsNullOrEmpty(cliente.IBAN))
                        {
                            error = "Debes introducir el código de cuenta IBAN";
                            return false;
                        }

                        if (string.IsNullOrEmpty(cliente.cuentabanco))
                        {
                            error = "Debes introducir la cuenta bancaria.";
                            return false;
                        }
                    }

                    // No dejamos que el número de recibo esté en blanco
                    if (!string.IsNullOrEmpty(txtNumRecibo.Text))
                    {

                        // The current forecast id (or -1 when there is none) is passed so its own
                        // receipt is not reported as a duplicate.
                        if (Modelo.Factorias.Servicios.ServicioRecibos.existeRecibo(instancia, numEmpresa, txtNumRecibo.Text, prevcobro?.id ?? -1))
                        {
                            error = "El número de recibo ya existe";
                            return false;
                        }
                    }
                    else
                    {
                        error = "No se puede dejar el Número de Recibo en blanco";
                        return false;
                    }
                }
                else if (chkCobrado.CampoCheck.Checked && modificarDiario && !Modelo.Factorias.Servicios.ServicioContabilidad.EsDiarioModificable(instancia, numEmpresa, dtCobro.CampoFecha.DateTime.Year, dtCobro.CampoFecha.DateTime, out error))
                {
                    // For a collected forecast with modificarDiario set, the journal must accept
                    // the collection date's year and date; its out message becomes the error.
                    return false;
                }

                error = null;
                return true;
            }
        }
        #endregion

        #region MostrarDatos
        /// <summary>
        /// Copies mandate, receipt number, dates, invoice, client address and bank data, and centre
        /// into the receipt. The amount and concept come from the field prevcobro.
        /// </summary>
        public void RellenarCamposRecibo(recibos recibo, Modelo.Entidades.clientes cliente)
        {

            // The direct debit type is stored only while its combo is visible, else null.
            recibo.tadeudo = cbxTipoAdeudo.Visible ? cbxTipoAdeudo.Text : null;
            recibo.nmandato = txtNumMandato.Text;
            recibo.fmandato = dtMandato.CampoFecha.NullableDateTime;
            recibo.nrecibo = txtNumRecibo.Text;
            // An empty forecast concept becomes "Cobro Recibo: " plus the receipt number, for
            // example "Cobro Recibo: 25".
            recibo.concepto = string.IsNullOrEmpty(prevcobro?.concepto) ? "Cobro Recibo: " + recibo.nrecibo : prevcobro.concepto;
            if (factura != null)
            {
                recibo.numfactura = factura.inumfactura;
                recibo.yearfact = factura.yearfact;
                recibo.codsubusu = factura.codsubusu;

                // The series is copied only when the invoice is a facturas object, through the
                // IRecibo interface.
                if (factura is facturas)
                    (recibo as IRecibo).serie = (factura as facturas).serie;
            }
            recibo.nombre = txtNomCliente.Text;
            recibo.flibramiento = (DateTime?)dtFechaAlta.Valor;
            recibo.fvencimiento = (DateTime?)dtVencimiento.Valor;
            recibo.importe = prevcobro.total;

            // Client address, bank data and tax id are kept as they were when no client is given.
            if (cliente != null)
            {
                recibo.icodcli = cliente.icodcli;
                recibo.domicilio = cliente.sdomiciliocli;
                recibo.codpostal = cliente.scodpostalcli;
                recibo.poblacion = cliente.spoblacioncli;
                recibo.cuentabanco = cliente.cuentabanco;
                recibo.BicSwift = cliente.BicSwift;
                recibo.IBAN = cliente.IBAN;
                recibo.nif = cliente.snifcli;
            }

            // The centre is set only when centres are shown and the loaded centre has a positive
            // id.
            if (verCentros && (centro?.id ?? 0) > 0)
                recibo.idcentros = centro.id;


        }

        /// <summary>
        /// Validates the panel, then writes control values into the given prevcobro. For the
        /// receipt form it also outputs a filled recibos. It returns false, with recibo null, when
        /// the user cancels or a check fails.
        /// </summary>
        public bool GuardarDatos(prevcobros prevcobro, string concepto, clientes cliente, out recibos recibo)
        {
            // A caller-supplied concept fills the box only when the box is empty, so checks see
            // it.
            if (string.IsNullOrEmpty(txtConcepto.Text) && !string.IsNullOrEmpty(concepto))
                txtConcepto.Text = concepto;


            // A given client replaces the panel's client before validation, so ComprobarDatos uses
            // it.
            if (cliente != null)
                this.cliente = cliente;

            string error;

            // A missing number control gives -1, which skips the duplicate check.
            var numcobro = txtNumCobro.CampoNumero?.IntValue ?? -1;
            // With basignarnumcobrado, an uncollected forecast is saved with number 0. For
            // example, number 15 with "collected" unchecked becomes 0.
            if (numcobro > 0 && !chkCobrado.CampoCheck.Checked && configuracion.basignarnumcobrado)
                numcobro = 0;

            // miramos que el número de cobro no este introducido para ese ejercicio
            if (pnlNumCobro.Visible && numcobro > 0)
            {
                if (Modelo.Factorias.Servicios.ServicioCobros.ExisteNumCobro(instancia, numEmpresa, numcobro, prevcobro?.id ?? -1, esModificar))
                {
                    // A duplicate number only warns; answering Yes continues with the same number.
                    if (MessageBox.Show("Ya existe el número de cobro seleccionado. ¿Desea continuar?", "Aviso", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        recibo = null;
                        return false;
                    }
                }
            }

            if (!ComprobarDatos(out error))
            {
                MessageBoxHelper.ShowWarning(error + ".");

                recibo = null;
                return false;
            }
            else
            {
                // Periodic forecasts recalculate their dates before the values are copied.
                if (esPeriodica) // Cobro periodico
                    calcularFechas();

                prevcobro.subusufact = prevcobro.subusufact;
                // The "Otros" form is stored as not to invoice (0); every other form as 1.
                prevcobro.facturar = (short)(EsFormaCobroOtros() ? 0 : 1);
                prevcobro.inumcobro = numcobro;
                prevcobro.fechaingreso = (DateTime?)dtFechaAlta.Valor;
                prevcobro.fecha = ((DateEdit)dtVencimiento.CampoFecha).DateTime;
                // The concept is cut to 100 characters before saving.
                prevcobro.concepto = Cadenas.truncar(txtConcepto.Text, 100);
                // Falls back to the first combo item; an empty combo leaves formapago unchanged.
                if (cbxFormaCobro.CampoCombo.SelectedItem != null)
                    prevcobro.formapago = cbxFormaCobro.CampoCombo.SelectedItem.ToString();
                else if (cbxFormaCobro.CampoCombo.Items.Count > 0)
                    prevcobro.formapago = "" + cbxFormaCobro.CampoCombo.Items[0];
                prevcobro.total = (decimal?)txtTotal.CampoNumeroNoEntero.DecimalValueNullable;
                // The base amount is taken only for non-receipt forms with the units panel
                // visible; otherwise the stored base is kept.
                if (!Modelo.Factorias.Servicios.ServicioFacturacion.EsFormaCobroRecibo(prevcobro.formapago) && pnlUnidades.Visible)
                    prevcobro.baseimp = (decimal?)txtCurImporte.CampoNumeroNoEntero.DecimalValueNullable;
                prevcobro.fpreciounitario = (decimal?)txtCurPrecioUnidad.CampoNumeroNoEntero.DecimalValueNullable;
                prevcobro.unidades = (double?)txtCurUnidad.CampoNumeroNoEntero.DoubleValueNullable;
                prevcobro.impagado = Convert.ToInt16(mnChkImpagado.Valor);
                prevcobro.cobrado = (short)(chkCobrado.CampoCheck.Checked ? 1 : 0);
                prevcobro.fechacobro = dtCobro.CampoFecha.NullableDateTime;

                if (verCentros && (centro?.id ?? 0) > 0)
                    prevcobro.idcentros = centro.id;

                // The collection account is taken from the control only when Cobrar is set.
                if (Cobrar)
                    prevcobro.ctacobrado = ctrlCtaCobro.Cuenta;

                // Para previsiones de peluqueria/estetica guardamos el codigo del paciente en el icodclirelacionado

                if (pnlPaciente.Visible)
                {
                    prevcobro.icodclirelacionado = pac.icodcli;
                }

                // En caso de ser recibo se guarda el registro en tabla DE Recibos tambien
                if (EsFormaCobroRecibo())
                {
                    // This check reads the field this.prevcobro, while the assignments below
                    // change the parameter.
                    if (this.prevcobro.cobrado.GetValueOrDefault() == 1)
                    {
                        // Si esta marcado cobrado, desmarcamos y dejamos la fecha en blanco, no por tema fiscal, SINO POR TEMA DE
                        // BONIFICACIONES FUNDAE
                        // De esta forma al generar la factura no dará el fallo de que esta la fecha de cobro y los recibos cobrados
                        // y es por lo que nos falla en matriculas con multiples recibos, en los que convertimos los fpagos en recibos.
                        prevcobro.cobrado = 0;
                        prevcobro.fechacobro = null;
                    }

                    // An existing receipt is reused so its record is updated instead of
                    // duplicated.
                    if (recibo_old != null && recibo_old is recibos)
                    {
                        recibo = recibo_old as recibos;
                    }
                    else
                    {
                        recibo = new recibos();
                        // A new receipt takes its remittance flag from the configuration.
                        recibo.remesar = configuracion.bremesar;
                    }

                    RellenarCamposRecibo(recibo, cliente);
                }
                else recibo = null;

                // Reaching here means validation passed; recibo is null for non-receipt forms.
                return true;
            }
        }

        #endregion
    }
}
