/*
 * Implements the actions of the concept grid panel: editing the selected concept in a modal
 * editor, row selection helpers, a check that the selected accounts are not invoiced, sending
 * mail, WhatsApp or internal messages, creating actuaciones, and setting up and loading the
 * concept list. Inicializar stores the context fields, resolves the client and builds the grid.
 * The load methods then fill either `conceptos` or `_tabla` and hand off to AsociarTabla or
 * CargarCuentas. The action methods read the current selection, and several of them use cod and
 * anho, which the load methods set. Modificar converts the concept to a cuencli, checks the diario
 * and opens the editor; once the user accepts, it recalculates totals, updates the state and may
 * create a received invoice or a supplier suplido entry.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using Controles;
using Controles.IxraLix;
using Comun.Facturas.Clases;
using Modelo;
using Modelo.Auxiliar;
using Modelo.DAOs;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Logs;
using Modelo.Contexto;
using Modelo.Servicios.ServicioFacturacion;
using Comun.Historial;
using Comun.Auxiliar;
using Modelo.Entidades.KeyManager;
using Comun.AppContext;
using Comun.Correo;
using Modelo.Factorias;
using static Comun.Auxiliar.Disenho;
using Comun.PlantillasCorreo;
using Comun.PlantillasCorreo.Auxiliar;
using Modelo.Correo;
using Modelo.Gestor;
using Comun.Correo.Mensajes_Internos;

namespace Comun.Facturas.Pestañas
{
    public partial class pnlConceptos : MNUserControl
    {
        #region Métodos Nuevos
        /// <summary>
        /// Modifica un concepto
        /// </summary>
        private void Modificar()
        {
            // The account strings start empty, so the editor receives "" rather than null when
            // neither the concept nor the accounting configuration supplies a value.
            string ctaiva = "", ctaretencion = "", ctaserviciosar = "", ctaprovsupl = "", ctacontragas = "", ctacontragas2 = "", ccoste = "";
            if (grid.SelectedRows.Count == 0) return;
            // In multi-selection mode only the first selected concept is edited; otherwise the
            // single selected row is used.
            Facturas.Clases.Concepto cnp = MultiSeleccion ? ConceptosSeleccionados[0] : getConceptoSeleccionado();
            var cli = cliente;
            // los conceptos de HM pueden ser de diferentes clientes
            if (GeneralCuentas) cli = ObtenerCliente(cnp);

            // The converted entry uses the configurations and the resolved client. It also serves
            // as the pre-edit snapshot that is later stored in old_cuencli.
            Modelo.Entidades.cuencli ca = (Modelo.Entidades.cuencli)cnp.ToICuenta(configuracion, configuracion_contable, cli);

            // Comprobamos que el diario cuadre
            if (!ComprobarDiario(ca))
                return;

            // importeventa is refreshed from the converted entry's TotalEuro before editing, so
            // the editor starts from the computed total.
            cnp.importeventa = ((Modelo.Entidades.ICuenta)ca).TotalEuro;
            // For the pending and prevcobros views a missing base is derived as unit price ×
            // units; for example, 12.5 × 4 gives 50.
            if ((Tipo == ETipo.Pendiente || Tipo == ETipo.Prevcobros) && !cnp.baseImponible.HasValue)
                cnp.baseImponible = Convert.ToDouble(cnp.preciounitario) * Convert.ToDouble(cnp.unidades);

            // The pre-edit date is kept so that a changed date can be flagged after the dialog
            // closes.
            FechaAntiguaConcepto = cnp.fecha;

            // Actualizamos los datos de la factura
            ValoresFactura(ca, factura);

            // Nos aseguramos de que los parámetros no sean nulos
            if (!string.IsNullOrWhiteSpace(cnp.ctaiva)) ctaiva = Convert.ToString(cnp.ctaiva);
            // The concept's own accounts take precedence. For the services/articles account and
            // the supplied-provision account, the accounting configuration's default is used when
            // the concept has none.
            if (!string.IsNullOrWhiteSpace(cnp.ctairpf)) ctaretencion = cnp.ctairpf;
			if (!string.IsNullOrWhiteSpace(cnp.CtaServArt))
                ctaserviciosar = cnp.CtaServArt;
            else if (!string.IsNullOrWhiteSpace(configuracion_contable.derechos))
                ctaserviciosar = configuracion_contable.derechos;
            if (!string.IsNullOrWhiteSpace(cnp.ctaProvSupl)) 
                ctaprovsupl = cnp.ctaProvSupl;
            else if (!string.IsNullOrWhiteSpace(configuracion_contable.provsupl))
                ctaprovsupl = configuracion_contable.provsupl;
            // The counterpart accounts have no configured fallback and stay empty when the concept
            // lacks them.
            if (!string.IsNullOrWhiteSpace(cnp.ctaContraP)) ctacontragas = cnp.ctaContraP;
            if (!string.IsNullOrWhiteSpace(cnp.ctaContraP2)) ctacontragas2 = cnp.ctaContraP2;
            // Worked example: with digigrupo 4 and digisubgrupo 2, "438" becomes "4380" and "0"
            // becomes "00", giving "438000". If digigrupo is 3 or less, the prefix stays "438".
            ccoste = ("438").PadRight(configuracion.digigrupo, '0') + "0".PadRight(configuracion.digisubgrupo, '0');//CC
            frmEditarConceptoActu fm;
            // The pending view uses the editor constructor that takes cod and anho from
            // CargarConceptosPendientes. Every other view passes codigo, iyear and the
            // related-expediente values from Inicializar, plus the received, forecast and saldos
            // flags.
            if (Tipo != ETipo.Pendiente)
                fm = new frmEditarConceptoActu(contexto, cnp, esRecibida, esPrevision, ctaiva, ctaretencion, ctaserviciosar, ctaprovsupl, ctacontragas, ccoste, codigo, iyear, inumexpalum, iyearexpalum, icodalum, -1, false, esSaldos, ctacontragas2);
            else
                fm = new frmEditarConceptoActu(contexto, cnp, ctaiva, ctaretencion, cod, anho, ctaserviciosar, ctaprovsupl, ctacontragas, ccoste, ctacontragas2);

            try
            {
                // The chapter field is shown only in the issued-invoices view.
                fm.OcultarCapitulo = Tipo != ETipo.Emitidas;
                // Nothing below runs when the dialog is cancelled.
                if (fm.ShowDialog(this) == DialogResult.OK)
                {
                    // The concept returned by the editor replaces the local reference, and every
                    // later step works on it.
                    cnp = fm.Concepto;
                    // The discount is applied only in the issued-invoices view and only after
                    // acceptance, before recalcularTotales runs.
                    if (Tipo==ETipo.Emitidas)
                        AplicarDescuentoFactura(cnp); // Antes lo haciamos en frmEditarConceptoActu. Ahora no queremos que se muestre el descuento en el editor. Sólo en caso de aceptar se aplica
                    if (FechaAntiguaConcepto != cnp.fecha)
                        FechaCambiadaConcepto = true;

                     // Totals are recalculated after the discount and the date check, using the
                     // client resolved at the start and the forecast flag.
                     cnp.recalcularTotales(configuracion, configuracion_contable, cli, null, esPrevision); // Siempre es necesario que pasemos un cliente, para que calcule retenciones bien

                    // Only PERSISTIDO concepts become MODIFICADO; concepts in any other state,
                    // such as NUEVO, keep it.
                    if (cnp.estado == Concepto.estadoConcepto.PERSISTIDO)
                    {
                        cnp.estado = Concepto.estadoConcepto.MODIFICADO;
                        cnp.old_cuencli = ca;//usado apara recalcular gasto en proyecto al modificar factura recibida en frmDialogoPago
                    }

                    // Si el usuario ha rellenado el check de generar FRProv, se crea la factura recibida haciendo referencia a esta línea
                    int crearFactu = 0;
                    // With no received invoice linked yet, one is created. A result above 0 is
                    // stored as idFactRec; otherwise the id stays empty, and the next accepted
                    // edit tries again.
                    if (cnp.generarFRProv.Value == 1)
                    {
                        if (!cnp.idFactRec.HasValue) // creada en el momento
                        {
                            crearFactu = AuxFacturacion.crearFacturaRecibidaProveedor(instancia, numEmpresa, configuracion, cnp, ejercicio, configuracion_contable);
                            if (crearFactu > 0)
                                cnp.idFactRec = crearFactu;
                        }
                        else
                        {
                            // For an invoice that is already linked, the journal is sent only when
                            // enviarDiarioFRProv is 1, the line and its contagastos are found, no
                            // entry exists yet and bverContPGC is 1. Any message returned is shown
                            // as a warning.
                            if (cnp.enviarDiarioFRProv.HasValue && cnp.enviarDiarioFRProv == 1 && cnp.idFactRec.HasValue)
                            {
                                linecontagastos linea = Modelo.Factorias.Servicios.ServicioFacturacionRecibida.buscarLinecontagastos(instancia, numEmpresa, cnp.idFactRec.Value);

                                if (linea != null)
                                {
                                    var fra = Modelo.Factorias.Servicios.ServicioFacturacionRecibida.buscarContagastos(instancia, numEmpresa, linea.id);

                                    if (fra != null)
                                    {
                                        if (!Modelo.Factorias.Servicios.ServicioContabilidad.ExisteAsientoFacturaRecibida(instancia, numEmpresa, fra) && contexto.configuracion.bverContPGC == 1)
                                        {
                                            string msg;
                                            Modelo.Factorias.Servicios.ServicioContabilidad.EnviarGastosConLineaADiario(instancia, numEmpresa, fra, out msg);
                                            if (!string.IsNullOrEmpty(msg))
                                                MessageBox.Show(msg, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (cnp.generarAsientoSupProv.Value == 1 && cnp.tipoPrevPain == null && cnp.fechaPrevPain == null && cnp.lineaPrevPain == null)
                    {
                        // This runs only when the concept has no prevpain reference yet (all three
                        // fields null), so repeated edits do not create a second entry. The
                        // created record's tipo, fecha and linea are stored on the concept.
                        prevpain pp = AuxFacturacion.CrearAsientoSuplidoProveedor(instancia, numEmpresa, configuracion, cnp, configuracion_contable);

                        if (pp != null)
                        {
                            cnp.tipoPrevPain = pp.tipo;
                            cnp.fechaPrevPain = pp.fecha;
                            cnp.lineaPrevPain = pp.linea;
                        }

                    }

                    // ConceptoModificado is called after all the state and reference updates
                    // above, so it sees their final values.
                    ConceptoModificado();

                    // avisar al usuario que tb tiene que actualizar factura y asiento
                    if (cnp.stipo == "HONORARIO" && cnp.honogasto ==1 &&
                        cnp.idFactRec != null && cnp.idFactRec > 0)
                        MessageBox.Show("Recuerda que ya se ha generado una factura al Proveedor. Si modificas el gasto recuerda modificar la Factura Recibida y el Asiento", "Aviso" , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else if (cnp.stipo == "GASTO" && cnp.tipoPrevPain!=null && cnp.fechaPrevPain!=null && cnp.lineaPrevPain!=null)
                        MessageBox.Show("Recuerda que ya se ha generado el asiento de suplido al proveedor. Si modificas el suplido recuerda modificar el pago en Previsiones de Pago", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            finally
            {
                // The editor is disposed whether the dialog was accepted or cancelled, and also if
                // an exception is thrown.
                fm?.Dispose();
            }
        }

        /// <summary>
        /// Selecciona la fila de la rejilla
        /// </summary>
        /// <param name="indice">Indice</param>
        private void SeleccionarFila(int indice)
        {
            // A negative index or one past the row count does nothing. Otherwise the row is
            // selected and scrolled to the top of the view.
            if (indice >= 0 && grid.Rows.Count > indice)
            {
                grid.Rows[indice].Selected = true;
                grid.FirstDisplayedScrollingRowIndex = indice;
            }
        }

        /// <summary>
        /// Selecciona la fila en la que la columna ncoste es igual a un número
        /// </summary>
        /// <param name="numero">Número</param>
        private void SeleccionarFilaNumero(int numero)
        {
            // Linear scan that selects only the first row whose "numero" cell matches; when no row
            // matches, nothing happens.
            for (int indice = 0; indice < grid.Rows.Count; indice++)
                if (FactoriaConexionSqlServer.getNullableInt(grid.Rows[indice].Cells["numero"].Value) == numero)
                {
                    SeleccionarFila(indice);
                    return;
                }
        }

        /// <summary>
        /// Comprueba que en la selección no hay cuentas facturadas
        /// </summary>
        /// <returns>true si no hay ninguna cuenta, o ninguna seleccionada está facturada, false en caso contrario</returns>
        private bool SonCuentasNoFacturadas()
        {
            // Multiple-selection views check every selected concept; other views check only the
            // current row.
            List<Concepto> cuentas;

            // Obtenemos los conceptos seleccionados
            if (TipoVista == ETipoVista.SeleccionMultiple)
                cuentas = ConceptosSeleccionados; //comprueba cuentas en sentido pestaña si es tipoVista SeleccionMultiple (comp. expediente viene a false)
            else
            {
                cuentas = new List<Concepto>();
                Concepto concepto = getConceptoSeleccionado();
                if (concepto != null) cuentas.Add(concepto);
            }

            // An empty selection shows a message and returns false.
            if (cuentas.Count == 0)
            {
                MessageBoxHelper.ShowInfo("No hay cuentas seleccionadas");
                return false;
            }

            bool resultado = true;

            // Comprobamos las cuentas que son proformas
            var cuentasProf = cuentas.Where(x => x.tipoprof.GetValueOrDefault() > 0 && x.inumfactura.GetValueOrDefault() > 0).ToList();
            if (cuentasProf.Count > 0)
            {
                // The message prefix is singular only when exactly one account is selected.
                string mensaje = (cuentas.Count == 1 ? LA_CUENTA : ALGUNA_CUENTA) + String.Format(BASE_PERTENECE,
                PROFORMA);
                MessageBoxHelper.ShowInfo(mensaje);
                resultado = false;
            }
            else
            {
                // Comprobamos las facturas
                var facturasCtas = cuentas.Where(x => x.inumfactura.GetValueOrDefault() > 0 && x.tipoprof.GetValueOrDefault() != 1).ToList();
                if (facturasCtas.Count > 0)
                {
                    string mensaje = (cuentas.Count == 1 ? LA_CUENTA : ALGUNA_CUENTA) + String.Format(BASE_PERTENECE, FACTURA);
                    MessageBoxHelper.ShowInfo(mensaje);
                    resultado = false;
                }
            }

            return resultado;
        }

        /// <summary>
        /// Envia un correo de la cuenta seleccionada
        /// </summary>
        private void Correo()
        {
            // Only the first selected concept is used; with no selection, nothing is sent.
            Facturas.Clases.Concepto c = PrimerConceptoSeleccionado;

            if (c == null) return;

            // These defaults are sent unchanged when a value is unavailable: client 0, expediente,
            // year and employee -1, and a null date.
            int codigoCliente = 0,
                codigoExpediente = -1,
                anhoExpediente = -1,
                numempleado = -1;

            DateTime? fecha = null;

            if (esExpediente)
            {
                // If inumexprelacionado has no value, .Value throws and both fields stay -1. If
                // only the year is missing, the expediente number is set and the year stays -1.
                try
                {
                    codigoExpediente = c.inumexprelacionado.Value;
                    anhoExpediente = c.iyearrelacionado.Value;
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    // When icodcli has no value, the exception is swallowed and the client code
                    // stays 0.
                    codigoCliente = c.icodcli.Value;
                }
                catch
                {
                }
            }

            AuxCorreos.EnviarCorreo(numEmpresa, numempleado, fecha, codigoExpediente, anhoExpediente, codigoCliente, -1, null);
        }

        /// <summary>
        /// Envía un correo usando una plantilla
        /// </summary>
        /// <param name="tipoSel">El tipo de selección que se quiere hacer de las plantillas</param>
        public void CorreoConPlantilla(AuxiliarCorreo.TipoSeleccionPlantilla tipoSel = AuxiliarCorreo.TipoSeleccionPlantilla.Operacion_correo)
        {
            Facturas.Clases.Concepto c = PrimerConceptoSeleccionado;

            if (c == null)
                return;


            // -1 means no template was chosen, so nothing is sent.
            int idPlantilla = AuxCorreos.SeleccionarPlantillaCorreo(tipoSel, "Facturas");

            if (idPlantilla == -1)
                return;

            // A concept without a client sends -1 as the client code.
            int codigoCliente = c.icodcli ?? -1;

            var entidadesPlantilla = new Dictionary<AuxiliarCorreo.EntidadPlantilla, Key>();

            // Outside GeneralCuentas, ObtenerLlaves returns an empty dictionary, so no concept
            // keys are passed here.
            AuxPlantillasCorreo.AnhadirEntidadesPlantilla(entidadesPlantilla, ModulosControl.FACTURACION, ObtenerLlaves(c));

            AuxCorreos.EnviarCorreoConPlantilla(numEmpresa, entidadesPlantilla, codigoCliente, idPlantilla, "Facturas");
        }

        /// <summary>
        /// Obtiene las llaves para identificar el expediente y el cliente
        /// </summary>
        /// <param name="c">Concepto</param>
        /// <returns>Diccionario con las llaves anteriores</returns>
        private Dictionary<string, object> ObtenerLlaves(Concepto c)
        {
            // Keys are produced only in GeneralCuentas mode; otherwise the dictionary comes back
            // empty.
            Dictionary<string, object> llaves = new Dictionary<string, object>();

            if (!GeneralCuentas)
                return llaves;

            //Si no hay concepto devolvemos el cliente y expediente exterior
            if (c == null)
            {
                // Without a concept, the panel's own cod (and anho for expedientes) identifies the
                // target.
                if (esExpediente)
                {
                    llaves.Add("inumexp", cod);
                    llaves.Add("iyear", anho);
                }
                else
                    llaves.Add("icodcli", cod);
                return llaves;
            }

            try
            {
                // icodcli is added only when it has a value. The expediente keys are added even
                // when the related values are null, so callers must check for null.
                if (c.icodcli.HasValue)
                    llaves.Add("icodcli", c.icodcli);

                if (esExpediente)
                {
                    llaves.Add("inumexp", c.inumexprelacionado);
                    llaves.Add("iyear", c.iyearrelacionado);
                }
            }
            catch (Exception ex)
            {
                // On an exception the user is informed, the error is logged, and whatever keys
                // were added before the failure are returned.
                MessageBoxHelper.ShowInfo("Ha ocurrido un error al intentar enviar el correo");
                LogManager.RecordMessage(String.Format("Excepción no contemplada: {0}", ex.ToString()));
            }

            return llaves;
        }

        private void Whatsapp()
        {
            Facturas.Clases.Concepto c = PrimerConceptoSeleccionado;

            if (c == null) return;

            // The client falls back to the panel's cod. Expediente values are sent only in
            // expediente mode, and the message is sent only when the client code is above 0.
            int codigoCliente = c.icodcli ?? cod;
            int? codigoExpediente = esExpediente ? c.inumexprelacionado : null,
                anhoExpediente = esExpediente ? c.iyearrelacionado : null;

            if (codigoCliente > 0)
                Comun.WhatsApp.WhatsApp.EnviarWhatsApp(instancia, numEmpresa, codigoCliente, inumExp: codigoExpediente, iyear: anhoExpediente);
            
        }

        /// <summary>
        /// Envia un mensaje de la cuenta seleccionada
        /// </summary>
        private void MensajeInterno()
        {
            // The internal message is opened without any data from the selection.
            AuxMensajesInternos.EnviarNuevoMensaje();
        }

        /// <summary>
        /// Crea una nueva actuación relacionada con el cliente o expediente del concepto
        /// </summary>
        /// <param name="completa">Si es una actuación completa</param>
        private void Actuacion(bool completa = false)
        {
            Dictionary<string, object> llaves = null;

            if (completa)
            {
                // With zero or one concept selected, a single actuación is created. With zero,
                // null is passed, so the keys come from the panel's cod and anho.
                if (ConceptosSeleccionados.Count == 0 || ConceptosSeleccionados.Count == 1)
                {
                    llaves = ObtenerLlaves(ConceptosSeleccionados.Count == 0 ? null : ConceptosSeleccionados[0]);
                    AuxActuaciones.CrearActuacion(this, llaves);
                }
                else
                {
                    List<int> codigos_cli = new List<int>();
                    List<int[]> claves_act = new List<int[]>();

                    // Each concept's keys go either to an expediente pair, when the number and
                    // year are not null, or to a client code. A concept with neither is skipped.
                    for (int i = 0; i < ConceptosSeleccionados.Count; i++)
                    {
                        llaves = ObtenerLlaves(ConceptosSeleccionados[i]);
                        if (llaves.ContainsKey("inumexp") && llaves["inumexp"] != null && llaves["iyear"] != null)
                            claves_act.Add(new int[] { (int)llaves["inumexp"], (int)llaves["iyear"] });
                        else if (llaves.ContainsKey("icodcli"))
                            codigos_cli.Add((int)llaves["icodcli"]);
                    }

                    // One form for all the selected clients and one for all the selected expedientes.
                    if (codigos_cli.Count > 0)
                        frmEditarActuacion.CrearFrmEditarActuacionCliente(contexto, codigos_cli, frmEditarActuacion.módulo.GestorConsultas).Show();
                    // A selection that mixes clients and expedientes opens both forms.
                    if (claves_act.Count > 0)
                        frmEditarActuacion.CrearFrmEditarActuacionExpediente(contexto, claves_act, frmEditarActuacion.módulo.GestorConsultas).Show();
                }
            }
            else //Rápida
            {
                // A quick actuación is created for at most one concept; with more selected,
                // nothing happens.
                if (ConceptosSeleccionados.Count > 1) return;

                llaves = ObtenerLlaves(ConceptosSeleccionados.Count == 0 ? null : ConceptosSeleccionados[0]);
                AuxActuaciones.CrearActuacionRapida(this, llaves, numEmpresa);
            }
        }
        #endregion


        #region Métodos
        #region Inicializadoras
        /// <summary>
        /// Inicializamos el UserControl
        /// </summary>
        /// <param name="codigo">Código del cliente/expediente</param>
        /// <param name="iyear">Año del expediente</param>
        public void Inicializar(ContextoUsu contexto, int ejercicio, ETipo tipo, int codigo = -1, int iyear = -1, int icodclialum = -1, bool clifactu = false, bool esperiodica = false, bool bcobrofichexp = false, ClaseCuenta tipoFacturaRel = ClaseCuenta.Todas, int? inumexprel = -1, int? iyearrel = -1, int? ilinearel = -1)
        {

            // All parameters are stored before the client lookup and the grid creation that depend
            // on them.
            this.contexto = contexto;
            this.ejercicio = ejercicio;
            Tipo = tipo;
            this.codigo = codigo;
            this.iyear = iyear;
            this.icodalum = icodclialum;
            this.esperiodica = esperiodica;
            this.bcobrofichexp = bcobrofichexp;
            this.tipoFacturaRel = tipoFacturaRel;
            // A null related expediente, year or line becomes -1.
            this.inumexpalum = inumexprel??-1;
            this.iyearexpalum = iyearrel??-1;
            this.ilinealum = ilinearel??-1;
            clientes cli = null;
            // A positive codigo with no positive year is treated as a client code. In the
            // prevcobros view with an expediente, the client comes from the expediente's
            // codcliente, and a missing one means no lookup. buscarCuentasExpediente is assigned
            // only in the final branch.
            if (codigo > 0 &&
                !(iyear > 0))//presupuestos
                cli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, codigo, false);
            else
                if (Tipo == ETipo.Prevcobros && codigo > 0 && iyear > 0)
                {
                    int codigocli = Modelo.Factorias.Servicios.ServicioExpedientes.buscarExpediente(instancia, numEmpresa, codigo, iyear, true).codcliente ?? -1;
                    if (codigocli > 0)
                        cli = Modelo.Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, codigocli, true);
                }
                else
                    buscarCuentasExpediente = Tipo == ETipo.Emitidas && codigo > 0 && iyear > 0 && configuracion.bconfcontableexp; // En consultas en caso de expediente, puede ser que hubiera que generar los datos contables del mismo
            // An empty clientes object replaces a missing client, so later calls such as
            // Modificar's recalculation receive a non-null client.
            this.cliente = cli ?? new clientes(); // cuando es del coste total expediente no hay cliente.
            this.clifactu = clifactu;

            // The labels are upper-cased; the null-conditional operator leaves them null when no
            // label exists.
            EtiHonorarios = AppContext.AppContext.EtiquetasIni.EtiqHonorarios(this.configuracion, false)?.ToUpper();
            EtiArticulos = AppContext.AppContext.EtiquetasIni.EtiqArticulos(this.configuracion)?.ToUpper();
            // The search box stays visible only if it was already requested and the panel is in
            // GeneralCuentas mode.
            MostrarBuscador = MostrarBuscador && GeneralCuentas;

            if (GeneralCuentas)
                SetMultiSeleccion();

            // The border is hidden and the padding is 0 outside GeneralCuentas; in that mode there
            // is a 1-pixel padding.
            pnlMain.OcultarBorde = !GeneralCuentas;
            pnlMain.Padding = GeneralCuentas ? new Padding(1) : new Padding(0);

            // The grid is built last, after all the state it reads has been set.
            CrearRejilla();
        }

        #endregion Inicializadoras


        /// <summary>
        /// Carga los conceptos en función de los cuencli que se reciben
        /// </summary>
        public void CargarConceptos()
        {
            // The cast selects the list overload. With null, no accounts are added, and the
            // existing list is only rebound.
            CargarConceptos((List<cuencli>)null);
        }

        public void CargarConceptos(List<cuencli> cuentas)
        {
            // A null or empty list is replaced by a new one with the ListChanged handler attached;
            // a non-empty list keeps its items and has the new ones appended.
            if (conceptos == null || conceptos.Count == 0)
            {
                conceptos = new SortedBindingList<Facturas.Clases.Concepto>();
                conceptos.ListChanged += conceptos_ListChanged;
            }
            // Each incoming cuencli is added as a NUEVO concept.
            if (cuentas != null)
                foreach (cuencli cu in cuentas)
                    conceptos.Add(Facturas.Clases.Concepto.FromICuenta(cu, Facturas.Clases.Concepto.estadoConcepto.NUEVO, true));

            AsociarTabla();
        }

        #region Obtener cuentas pendientes

        /// <summary>
        /// Carga las facturas pendientes de cobro, lo hace de manera no asíncrona por los problemas que hay
        /// </summary>
        /// <param name="cod">Código del cliente o del expediente</param>
        /// <param name="anho">Año, en caso de ser expediente</param>
        public void CargarConceptosPendientes(int cod, int anho = -1)
        {
            // The flags from any earlier load are reset before the pending accounts are loaded.
            bsaldoprevias = false;
            esNuevaFactura = false;
            dcto = 0;
            this.cod = cod;
            this.anho = anho;
            modificable = true;
            pnlIndicadoresPie._OrientacionHorizontal = false;
            // With bverprovsup set to 1 there is no filter. Otherwise PROVISION rows are excluded,
            // and VARIOS rows are excluded only for the IDX_PROV_SOLICITADA subtype; a VARIOS row
            // with another subtype still passes.
            string filtro = (configuracion.bverprovsup == 1) ? null : string.Format("stipo NOT LIKE '{0}' AND (stipo NOT LIKE '{1}' OR isubtipo <> {2})", "PROVISION", "VARIOS", Modelo.Servicios.ServicioFacturacion.ServicioFacturacion.IDX_PROV_SOLICITADA);//al traer el concepto "honorario con provision" sin cuenta el filtro tipo 'PROVISION' no vale

            // In expediente mode the client argument is null and cod/anho identify the expediente;
            // otherwise cod is the client.
            _tabla = ServicioFacturacion.ObtenerCuentasPendientesFacturar(instancia, numEmpresa, esExpediente ? (int?)null : cod, null, filtro, esExpediente ? this.cod : (int?)null, esExpediente ? this.anho : (int?)null, true);
            // Pending accounts pass false to CargarCuentas, whereas CargarSaldos passes true.
            CargarCuentas(false);
        }
        #endregion Obtener cuentas pendientes

        #region Cargar cuentas
        /// <summary>
        /// Carga los saldos de la base de datos, lo hace de manera no asíncrona por los problemas que hay
        /// </summary>
        /// <param name="cod">Código del cliente o del expediente</param>
        /// <param name="anho">Año, en caso de ser expediente</param>
        public void CargarSaldos(int cod, int anho = -1)
        {
            bsaldoprevias = false;
            esNuevaFactura = false;
            dcto = 0;

            this.cod = cod;
            this.anho = anho;
            modificable = true;
            // esSaldos is stored so that a later Modificar passes it to the editor.
            esSaldos = true;
            pnlIndicadoresPie._OrientacionHorizontal = false;

            // The combo is filled before SaldoSeleccionado is read.
            RellenarComboSaldos();

            switch (SaldoSeleccionado)
            {
                // The three Previas balances load no table; they set bsaldoprevias and build the
                // rows through PreviasToCuencli.
                case TipoSaldo.Previas:
                case TipoSaldo.Previas_Cliente:
                case TipoSaldo.Previas_Contrario:
                    _tabla = null;
                    bsaldoprevias = true;
                    PreviasToCuencli(SaldoSeleccionado);
                    break;
                default:
                    // Every other balance type loads its table using the balance and invoiced
                    // filters.
                    _tabla = ServicioFacturacion.ObtenerListaCuentas(instancia, numEmpresa, cod, anho, GetFiltroSaldo(), true, GetFiltroFacturado(), true);
                    break;
            }

            // The extra cobros conversion runs only when a table was actually loaded.
            if (SaldoSeleccionado == TipoSaldo.Cobros && _tabla != null)
                CobrosToCuencli();

            // Both branches end here.
            CargarCuentas(true);
        }
        #endregion Cargar cuentas


        #endregion Métodos

    }
}
