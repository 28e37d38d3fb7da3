/*
 * Menu, toolbar and resize handlers for a grid of invoices, proformas and related documents,
 * acting on the rows selected in grid. Most handlers read the selected row's bound DataRow, or
 * keys from ObtenerLlaves and getIFactura, then call services or open a form, and reload the grid
 * with CargarDatos(null) only after a success. They share the panel's state: tipo (which
 * ClaseCuenta is listed), instancia, numEmpresa, operador, contexto and configuracion. Grouping
 * runs in this order: the menu click checks tipo, AgruparRegistrosSel checks
 * HayRegistrosParaFacturar, opens frmTraspasarFactura for the grouping document, and then asks
 * ServicioFacturacion.agruparRegistrosSeleccionados to merge the reloaded proformas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Controles.IxraLix;
using Comun.Clientes.Paneles;
using Modelo;
using System.Data;
using Modelo.Servicios.ServicioFacturacion;
using Comun.Auxiliar;
using Comun.Facturas.Forms;
using Modelo.Entidades;
using Word = Microsoft.Office.Interop.Word;

namespace Comun.Facturas.Pestañas
{
    using static Modelo.Factorias.Servicios;
    public partial class pnlFacturas : UserControl
    {
        private void tareaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Exactly one selected row builds a single budget; any other count, zero included,
            // goes to the bulk version.
            if (grid.SelectedRows.Count == 1)
                CrearPresupuesto(true);
            else CrearPresupuestoEnBloque(true);
        }

        private void duplicarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Official accounts duplicate an invoice; every other tipo duplicates a proforma.
            if (tipo == ClaseCuenta.OFICIAL)
                crearFacturaDuplicada();
            else crearProformaDuplicada();
        }

        private void enviarSMSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (grid.SelectedRows.Count != 1)
                return;
            // The grid is bound to a data view, so each row's DataBoundItem is a DataRowView whose
            // Row holds the raw columns.
            var drToEnviarSMS = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
            AuxActuaciones.EnviarSMS(drToEnviarSMS);
        }

        private void actualizarUsuarioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ActualizarDatosEnBloque(Depuracion.FactoriaCambioBloque.TipoCambio.Usuario);
        }

        private void actualizarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            facturas factura = null;
            proforma presupuesto = null;
            if (grid.SelectedRows.Count != 1)
                return;
            // Only one of factura or presupuesto is filled, chosen by tipo, and the form receives
            // both with the other left null.
            if (tipo == ClaseCuenta.OFICIAL)
                factura = (facturas)obtenerFacturaDeDataRow(((DataRowView)grid.SelectedRows[0].DataBoundItem).Row, ClaseCuenta.OFICIAL);
            else presupuesto = (proforma)obtenerFacturaDeDataRow(((DataRowView)grid.SelectedRows[0].DataBoundItem).Row, ClaseCuenta.PROFORMA);
            // If the row can't be turned into a document, nothing opens.
            if (factura == null && presupuesto == null)
                return;
            using (frmNumeracionFactura frm = new frmNumeracionFactura(instancia, numEmpresa, operador, configuracion, factura, presupuesto))
            { 
                DialogResult result = frm.ShowDialog();
                // The grid is reloaded only when the renumbering form closes with OK; a cancelled
                // dialog leaves it untouched.
                if (result == DialogResult.OK)
                {
                    CargarDatos(null);
                }
            }
        }

        private void fichaAntiguaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Keys of the first selected row decide which record the other program opens, either a
            // file (inumexp, iyear) or a client (icodcli).
            Dictionary<string, object> datos = ObtenerLlaves(grid.SelectedRows[0].Index);
            EnviarDatos.Compartido Compartido = new EnviarDatos.Compartido();
            Compartido.usuario = numEmpresa;
            // The operator name goes into a fixed 40-character buffer, and its real length travels
            // in tamOperador so the receiver knows how much of the buffer to read.
            Compartido.tamOperador = (byte)operador.Operador1.Length;
            Compartido.operador = new char[40];
            Array.Copy(operador.Operador1.ToCharArray(), Compartido.operador, operador.Operador1.Length);
            Compartido.tamInfo = 0;
            Compartido.info = new char[3];
            // iLinea and iYear start at -1 and keep that value unless a positive year is found
            // below.
            Compartido.iLinea = -1;
            Compartido.iYear = -1;
            if (datos.ContainsKey("inumexp") && datos.ContainsKey("iyear"))
            {                
                // This assigns the panel's iyear field, not a local, so the year stays on the
                // panel after the call.
                iyear = (int)datos["iyear"];
                int inumexp = (int)datos["inumexp"];
                Compartido.iNumDcto = inumexp;
                // With a year of 0 or less, only the document number is sent and origen keeps its
                // default.
                if (iyear > 0)
                {
                    Compartido.origen = 1;
                    Compartido.iYear = iyear;
                    
                }
            }
            else
            {                
                // Rows without file and year keys are treated as client rows: the client code is
                // sent as the document number with origen 5.
                Compartido.iNumDcto = (int)datos["icodcli"];
                Compartido.origen = 5;
            }

            EnviarDatos.irAFichaPrograma(Compartido, true);
        }
        private void filtrarListadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EnviarDatos.IrAFiltrarListados(operador, false);
        }
        private void recalcularIndicadoresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CrearIndicadores();
        }
        private void EnviarADiarioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (grid.SelectedRows.Count != 1)
                return;

            string comentario;
            DataRow dr = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
            // The service posts the invoice to the journal and returns false with an explanation
            // in comentario when it can't; the row's year, number, user code and series identify
            // the invoice.
            if (ServicioContabilidad.EnviarFacturaADiario(instancia, numEmpresa, (int)dr[YEARFACT], (int)dr[INUMFACTURA], (int)dr[CODSUBUSU], (string)dr[SERIE], out comentario))
            {
                prevcobros prevision = new prevcobros();
                // Once the invoice entry exists, the payment forecast for the same invoice is
                // looked up and its collections are posted too.
                prevision = ServicioCobros.buscarPrevisionCobroAPartirDeFactura(instancia, numEmpresa, (int)dr[INUMFACTURA], (int)dr[YEARFACT], (int)dr[CODSUBUSU], (string)dr[SERIE]);

                Comun.Facturas.Clases.AuxCobros aux = new Comun.Facturas.Clases.AuxCobros(contexto, false, null);

                int numAsiento = 0;
                // numAsiento comes back with the number of collection entries created; 0 means
                // none, and the message then only reports the invoice entry.
                aux.EnviarADiario(prevision, out numAsiento, false, true);

                string message = "Se han generado el asiento de la factura en el diario ";
                if (numAsiento > 0)
                {
                    // The message always starts non-empty here, so a line break separates the two
                    // sentences; with numAsiento 3 the second line reads "Se han generado 3
                    // asientos de cobros en el diario".
                    if (!string.IsNullOrEmpty(message))
                        message += "\n";
                    message += "Se han generado " + numAsiento.ToString() + " asientos de cobros en el diario";
                }


                MessageBox.Show(message, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // A failure with no explanation shows nothing.
                if (!string.IsNullOrEmpty(comentario))
                    MessageBox.Show(comentario, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
            // The event is raised only when something has subscribed to it.
            if (OnConfiguracion != null) OnConfiguracion(sender, e);
        }

        private void btnTraspasar_Click(object sender, EventArgs e)
        {
            Traspasar();
        }

        private void btnActualizar_Click(object sender, EventArgs e)
        {
            if (OnActualizar != null) OnActualizar(sender, e);
        }

        /// <summary>
        /// Indicators take two lines only when the panel is shown from a file or a client.
        /// </summary>
        private bool IndicadoresDosLineas { get { return (origen == EOrigen.Expediente || origen == EOrigen.Cliente); } }

        #region DataGridView
        private void pnlFacturas_Resize(object sender, EventArgs e)
        {
            if (!IndicadoresDosLineas) return;
            // Height is the fixed indicator height plus the grey border, plus one scrollbar width
            // when the footer shows a horizontal scrollbar, so the bar doesn't cover the
            // indicators.
            pnlIndicadores.Height = PNL_INDICADORES_V_HEIGHT + pnlBordeGris.Height + (this.pnlIndicadoresPie.TieneScrollHorizontal ? SCROLLBAR_WIDTH : 0);
        }
        #endregion

        private void btnWhatsapp_Click(object sender, EventArgs e)
        {
            EnviarWhatsapp();
        }

        private void mnuEnviarTareas_Click(object sender, EventArgs e)
        {
            enviarATareas();
        }

        #region Agrupar registros seleccionados a facturar
        private bool HayRegistrosParaFacturar()
        {
            // An empty selection returns true. The loop never stops early, so every selected row
            // is checked even after a billed one is found.
            bool retorno = true;
            foreach (DataGridViewRow fila in grid.SelectedRows)
            {
                Dictionary<string, object> datos = ObtenerLlaves(fila.Index);
                IFactura ifactura = getIFactura(datos);
                proforma proforma = (proforma)ifactura;
                // Rows that give no proforma are skipped, and don't block grouping.
                if (proforma != null)
                {
                    string mensaje;
                    // A proforma blocks grouping if it is marked billed (facturada == 1) or if the
                    // service finds any of its parts already billed.
                    if (proforma.facturada == 1 || ServicioFacturacion.esProformaConPartesFacturadas(instancia, numEmpresa, proforma, out mensaje))
                    {
                        retorno = false;
                    }
                }
            }
            return retorno;
        }
        private void AgruparRegistrosSel()
        {
            if (HayRegistrosParaFacturar())
            {
                //Es el inumexp de la proforma o factura seleccionada
                //lo igualo a la variable inumexp para que cuando el usuario decida incluir en 
                //la agrupación a una proforma que pertenezca a otro expediente
                //no me aparezca un error. De esta manera utilizará la variable inumexp pero
                //el expediente es el de la primera línea seleccionada
                DataRow dr = ((DataRowView)grid.SelectedRows[0].DataBoundItem).Row;
                // File number and proforma type of the first selected row seed the base document
                // for the whole group.
                int inumexp = (int)dr["inumexp"];
                int tipoprof = (int)dr[TIPOPROF];
                clientes cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, inumexp, true);

                // The user code comes from the logged operator first; if that lookup gives 0 or
                // less, the client's own user code is used further down.
                int iUsuario = ServicioOperador.obtenerCodUsuOperador(instancia, operador.CodOpe, numEmpresa);

                proforma proformaBase = new proforma(ClaseCuenta.NoConstar);
                proformaBase.tipoprof = tipoprof;
                proformaBase.inumexp = inumexp;
                //Se setea el origen a cli en lugar de exp para que en la nueva pantalla 
                //filtre la serie por cliente y no por expediente.
                //Esto se hace para que solo las proformas de clientes puedan agruparse.
                proformaBase.origen = "cli";
                proformaBase.tipoBs = "C";
                // Client data is copied only where the client has a value, so the base document
                // keeps its defaults for missing fields. An empty tax id becomes ".".
                if (cliente != null)
                {
                    if (!string.IsNullOrEmpty(cliente.snombrecli))
                        proformaBase.nombrecli = cliente.snombrecli;
                    if (!string.IsNullOrEmpty(cliente.snifcli))
                        proformaBase.nifcli = cliente.snifcli;
                    else
                        proformaBase.nifcli = ".";
                    if (!string.IsNullOrEmpty(cliente.formapago))
                        proformaBase.formapago = cliente.formapago;
                    if (!string.IsNullOrEmpty(cliente.conceptorecibo))
                        proformaBase.conceptorecibo = cliente.conceptorecibo;
                    proformaBase.usarplazosfechafija = cliente.usarplazosfechafija;
                    // Fewer than one receipt is ignored and the default count stays.
                    if (cliente.numrecibos >= 1)
                        proformaBase.numrecibos = cliente.numrecibos;
                    if (cliente.idplazos != null)
                        proformaBase.idplazos = (int)cliente.idplazos;
                    if (cliente.iddiascobro != null)
                        proformaBase.iddiascobro = (int)cliente.iddiascobro;
                    if (cliente.fechainirecibo != null)
                        proformaBase.fechainirecibo = cliente.fechainirecibo.Value.Date;
                    // The later-receipts date is copied only when both dates exist and it falls
                    // strictly after the first-receipt date.
                    if (cliente.fecharestorecibo != null && cliente.fechainirecibo != null &&
                      cliente.fecharestorecibo.Value > cliente.fechainirecibo.Value)
                        proformaBase.fecharestorecibo = cliente.fecharestorecibo.Value.Date;
                    if (iUsuario <= 0 && cliente.CodSubUSu != null)
                        iUsuario = (int)cliente.CodSubUSu;
                }

                // The form lets the user build the grouping document from proformaBase, and
                // frm.ifactura returns it as either a proforma or an invoice.
                frmTraspasarFactura frm = new frmTraspasarFactura(contexto, proformaBase, false, true);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    //Agrupar registros
                    //no me interesan los datos contables
                    datoscontables valoresContables = null;
                    IFactura facturaAgrupadora = frm.ifactura;
                    // The grouping document always carries the user code worked out above,
                    // whatever the form set.
                    facturaAgrupadora.codsubusu = iUsuario;
                    int tipoProformaFinal = 0;
                    // A proforma target passes its type and no accounting data; an invoice target
                    // passes the VAT accounting data from the form and keeps tipoProformaFinal at
                    // 0.
                    if (facturaAgrupadora is proforma)
                        tipoProformaFinal = ((proforma)facturaAgrupadora).tipoprof;
                    else valoresContables = frm.CubrirDatosIva(); //datos lógicos de la factura original          

                    List<proforma> proformasAgrupadas = new List<proforma>();
                    //lo primero es obtener todas las proformas seleccionadas
                    foreach (DataGridViewRow fila in grid.SelectedRows)
                    {
                        Dictionary<string, object> datos = ObtenerLlaves(fila.Index);
                        IFactura ifactura = getIFactura(datos);
                        // Each selected row is read again from the service by year, number, user
                        // code and proforma type, so the merge uses stored data rather than grid
                        // values. Rows it can't find are left out.
                        proforma proforma = ServicioFacturacion.obtenerProforma(instancia, numEmpresa, ifactura.yearfact, ifactura.inumfactura, ifactura.codsubusu, ((proforma)ifactura).tipoprof);

                        if (proforma != null)
                            proformasAgrupadas.Add(proforma);
                    }
                    //Cuenta de Derechos
                    DateTime? fechaCuenta = null;
                    // The year for the rights account is the document year, but for an invoice it
                    // is the year of its accounting date instead.
                    int ejercicioCuentaDerechos = facturaAgrupadora.yearfact;
                    if (facturaAgrupadora is Modelo.Entidades.facturas)
                    {
                        fechaCuenta = ((facturas)facturaAgrupadora).fechaconta;
                        ejercicioCuentaDerechos = fechaCuenta.Value.Year;
                    }
                    // That year is turned into the last available fiscal year, and the rights
                    // account is read from that year's account configuration.
                    int ejercicioFact = ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, ejercicioCuentaDerechos);
                    cueconta configuracionCuenta = ServicioFacturacion.obtenerConfiguracionCuentasContables(instancia, numEmpresa, ejercicioFact);
                    string cuentaDerechosAbono = configuracionCuenta.derechos;

                    string respuesta = ServicioFacturacion.agruparRegistrosSeleccionados(instancia, numEmpresa, facturaAgrupadora, cliente, configuracion, tipoProformaFinal, fechaCuenta, ejercicioFact, cuentaDerechosAbono, proformasAgrupadas, valoresContables);
                    // An empty reply from the service means success; any text is shown as the
                    // result instead.
                    if (!string.IsNullOrEmpty(respuesta))
                        MessageBox.Show(respuesta, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else MessageBox.Show("Agrupados Registros", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The grid is reloaded after either message, so it shows whatever the service
                    // left stored.
                    CargarDatos(null);
                }
            }
            else
            {
                string msj = null;
                // Wording of the warning depends on which kind of document is listed.
                switch (tipo)
                {
                    case ClaseCuenta.ALBARAN:
                        msj = "albaranes";
                        break;
                    case ClaseCuenta.PEDIDO:
                        msj = "pedidos";
                        break;
                    case ClaseCuenta.PRESUPUESTO:
                        msj = "presupuestos";
                        break;
                    case ClaseCuenta.PARTE_TRABAJO:
                        msj = "ordenes de trabajo";
                        break;
                }
                MessageBoxHelper.ShowInfo("Alguno de los " + msj + " seleccionados ya está facturado");
            }
        }
        private void AgrupartoolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (grid.SelectedRows.Count > 1)
            {
                // Grouping runs only with two or more rows selected and when tipo is ALBARAN,
                // PRESUPUESTO, PEDIDO or PARTE_TRABAJO. For example, with tipo OFICIAL the first
                // part is false and the second is false, so nothing happens.
                if (!(tipo != ClaseCuenta.ALBARAN && tipo != ClaseCuenta.PRESUPUESTO && tipo != ClaseCuenta.PEDIDO)
                    || (tipo == ClaseCuenta.PARTE_TRABAJO))
                    AgruparRegistrosSel();
            }
        }
        #endregion
        private void mnuOpcionesIrAsientoDiario_Click(object sender, EventArgs e)
        {
            IFactura factura = this.getFacturaSeleccionada();
            if (factura == null) return;
            // The selected document is treated as an invoice here. The journal opens only if both
            // the entry number and its accounting year are set.
            int? asiefact = ((facturas)factura).asiefact;
            int? yearcontafac = ((facturas)factura).yearcontafac;
            if (asiefact.HasValue && yearcontafac.HasValue)
                EnviarDatos.irAAsientoDiario(operador, numEmpresa, asiefact.Value, yearcontafac.Value);
        }

        private void mnuOpcionesRelacionarExpediente_Click(object sender, EventArgs e)
        {
            RelacionarExpediente();
        }

        private void RelacionarExpedienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RelacionarExpediente();
        }

        /// <summary>
        /// Both menu entries for linking to a file share this helper; the grid is reloaded only
        /// when the link succeeds.
        /// </summary>
        private void RelacionarExpediente()
        {
            IFactura factura = this.getFacturaSeleccionada();
            if (factura == null) return;

            if (Comun.Facturas.Clases.AuxFacturacion.AsociarFacturaAExpediente(this.contexto, factura))
            {
                Comun.Auxiliar.MessageBoxHelper.ShowInfo("Se ha relacionado correctamente");
                this.CargarDatos(null);
            }
        }

        private void mnuCobrarTarjetaCorreo_Click(object sender, EventArgs e)
        {
            // Card payment is offered only when the configuration runs as client-server in the
            // cloud; otherwise a warning is shown and nothing opens.
            if (!Modelo.Configuracion.ObtenerConfiguracion.CloudClienteServidor)
                Comun.Auxiliar.MessageBoxHelper.ShowWarning(
                       "Esta opción solo está disponible en nuestro producto Cloud.");
            else
            {
                // The second argument is true here, and false in the WhatsApp handler, which
                // otherwise opens the same form.
                using (Comun.Cobros.Formularios.frmCobroConTarjeta frm = new Cobros.Formularios.frmCobroConTarjeta(this.getFacturaSeleccionada(), true))
                {
                    frm.ShowDialog(this);
                }
            }
        }

        private void mnuCobrarTarjetaWhatsApp_Click(object sender, EventArgs e)
        {
            if (!Modelo.Configuracion.ObtenerConfiguracion.CloudClienteServidor)
                Comun.Auxiliar.MessageBoxHelper.ShowWarning(
                       "Esta opción solo está disponible en nuestro producto Cloud.");
            else
            {
                using (Comun.Cobros.Formularios.frmCobroConTarjeta frm = new Cobros.Formularios.frmCobroConTarjeta(this.getFacturaSeleccionada(), false))
                {
                    frm.ShowDialog(this);
                }
            }
        }

        private void mnuOpcionesTraspasarCliente_Click(object sender, EventArgs e)
        {
            TraspasarProformaAOtroCliente();
        }

        private void TraspasarClienteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TraspasarProformaAOtroCliente();
        }

        /// <summary>
        /// Both transfer menu entries share this helper; nothing happens without a selected
        /// document, and the grid is reloaded only after a successful transfer.
        /// </summary>
        private void TraspasarProformaAOtroCliente()
        {
            IFactura factura = this.getFacturaSeleccionada();
            if (factura == null) return;


            if (Comun.Facturas.Clases.AuxFacturacion.TraspasarFacturaAOtroCliente(this.contexto, factura))
            {
                Comun.Auxiliar.MessageBoxHelper.ShowInfo("Se ha traspasado correctamente");
                this.CargarDatos(null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from a finalizer,
            // before the base control disposes itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
