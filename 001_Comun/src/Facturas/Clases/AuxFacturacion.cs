/*
 * Static helpers behind the invoice screens. They cover deleting invoices, linking them to an
 * expediente, duplicating documents, billing tasks and opportunities, and moving a proforma to
 * another client. They also build cuencli billing lines from activity rows and previsions, and
 * create received supplier invoices and supplier payment previsions. Most UI entry points follow
 * one pattern: guard checks run through the facturación services and DAOs; the first failing check
 * shows a MessageBox and returns false; otherwise a modal form opens and the method reports
 * whether it closed with OK. The received-invoice path runs CopiarPrevicliACuencli, then
 * OpcionesDeFacturacionRecibida, then either crearFacturaRecibidaProveedor or
 * CrearAsientoSuplidoProveedor. Several methods read the global AppContext exercise alongside the
 * contexto they are given.
 */
using Comun.AppContext;
using Comun.Auxiliar;
using Comun.Historial;
using Comun.Seleccion;
using Controles.IxraLix;
using Modelo.Contexto;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.Servicios.ServicioClientes;
using Modelo.Servicios.ServicioFacturacion;
using Modelo.Servicios.ServicioFacturacionRecibida;
using Modelo.Servicios.ServicioOportunidades;
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using Modelo.Conversores;
using Factorias = Modelo.Factorias;

namespace Comun.Facturas.Clases
{
    /// <summary>
    /// Holds no fields of its own, so every method works only on its parameters, the services it
    /// calls and the static AppContext values.
    /// </summary>
    public static class AuxFacturacion
    {
        /// <summary>
        /// Returns true only when the deletion dialog closes with OK. Every blocking condition
        /// shows a message and returns false before any dialog opens. A facturas instance goes
        /// through the official-invoice checks, and any other IFactura is cast to proforma.
        /// </summary>
        public static bool bajaFactura(ContextoUsu contexto, IFactura factura)
        {
            // Only documents whose origen is exactly "cli" can be deleted here; any other origin
            // is refused with the expediente message.
            if (factura.origen != "cli")
            {
                MessageBox.Show("No se pueden dar de baja facturas de expediente", "Eliminar Factura", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            // The number, year and subusu together identify the document in every service call
            // below; facturas add the serie and proformas add tipoprof.
            int inumfact = factura.inumfactura;
            int ejercicio = factura.yearfact;
            int subusufact = factura.codsubusu;
            // The payment method decides whether collections are receipts, and this flag is handed
            // to whichever dialog constructor runs below.
            bool esRecibo = Modelo.Factorias.Servicios.ServicioFacturacion.EsFormaCobroRecibo(factura.formapago);
            // Stays empty for proformas, and that empty serie is what the commissions check
            // receives in that case.
            string serie = "";
            frmEliminarFactura frm = null;
            if (factura is facturas)
            {
                facturas faux = factura as facturas;
                serie = faux.serie;
                //Comprobar los recibos remesados:
                DateTime? fecha_remesa = Modelo.Factorias.Servicios.ServicioFacturacion.fechaReciboRemesado(contexto.instancia, contexto.numEmpresa, ejercicio, inumfact, subusufact, serie);
                // A receipt already placed in a remittance blocks deletion, and the remittance
                // date is shown to the user in short date format.
                if (fecha_remesa != null)
                {
                    MessageBox.Show(string.Format("Esta factura no se puede dar de baja porque tiene recibos metidos en la remesa del {0}",fecha_remesa.Value.ToShortDateString()), "Eliminar Factura", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                //ver estado de la factura
                bool diario = faux.diario == "S" || Modelo.Factorias.Servicios.ServicioFacturacion.EsFacturaConPrevCobrosCobImpEnDiario(contexto.instancia, contexto.numEmpresa, ejercicio, inumfact, subusufact, serie);
                // diario, computed just above, is true when the invoice is flagged "S" or has
                // previsions with collection or unpaid marks in the diary; the short-circuit skips
                // the service query when the flag is already "S". A null accounting date is passed
                // to the dialog as DateTime.MinValue.
                DateTime fechaconta = faux.fechaconta ?? DateTime.MinValue;
                // This constructor takes the series, the diary state and the accounting date, so
                // the dialog can act on official invoices with that information.
                frm = new frmEliminarFactura(contexto, inumfact, ejercicio, subusufact, serie, diario, esRecibo, fechaconta);
            }
            else
            {
                //Comprobar si tiene previsiones metidas
                proforma p = (proforma)factura;
                // tipoprof is the numeric document class and is cast to ClaseCuenta when the
                // dialog is built below.
                int tipo = p.tipoprof;
                // This service takes the number before the year, unlike the remittance query
                // above, which takes the year first.
                if (Modelo.Factorias.Servicios.ServicioFacturacion.EsProformaConPrevCobrosCobImp(contexto.instancia, contexto.numEmpresa, inumfact, ejercicio, subusufact, tipo))
                {
                    MessageBox.Show("No se puede dar de baja porque tiene previsiones de cobro con marca de cobro y/o impagado. Elimine los cobros/impagados para dar de baja la factura", "Eliminar", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                short? abono = p.facturada;
                int? tipofact = p.tipofactfacturada;
                // facturada 1 with tipofactfacturada 0 means the lines were billed; facturada 1
                // with any other tipofactfacturada, including null, means they were transferred. A
                // null facturada fails both tests, and deletion proceeds.
                if (abono == 1 && tipofact == 0)
                {
                    MessageBox.Show("No se puede eliminar porque alguno de sus conceptos ha sido facturado", "Eliminar", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
                else if (abono == 1)
                {
                    MessageBox.Show("No se puede eliminar porque alguno de sus conceptos ha sido traspasado", "Eliminar", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                // This overload receives the document class instead of a series because proformas
                // are keyed by tipoprof.
                frm = new frmEliminarFactura(contexto, inumfact, ejercicio, subusufact, (ClaseCuenta)tipo, esRecibo);
            }

            //Compruebo si hay comisiones relacionadas con esta factura para mostrar un mensaje informativo
            if (Factorias.Servicios.ServicioContabilidad.tieneComisionesAsociadas(AppContext.AppContext.instancia, AppContext.AppContext.numEmpresa, inumfact, ejercicio, subusufact, serie))
            {
                // This is only a reminder and does not stop the deletion. The check uses the
                // global AppContext instance and company, not the contexto parameter.
                Auxiliar.MessageBoxHelper.ShowInfo("Vas a eliminar la factura. Recuerda revisar las Comisiones relacionadas");
            }

            // frm is assigned in both branches above, so it is never null here.
            return frm.ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// Links an invoice or proforma to an expediente the user selects. It refuses when the
        /// document is already linked, using the service's own message, and returns the relation
        /// service's result.
        /// </summary>
        public static bool AsociarFacturaAExpediente(ContextoUsu contexto, IFactura factura)
        {
            string mensajerror;
            // The && short-circuit makes the proforma cast run only for proformas; mensajerror is
            // only shown when the service reports an existing link. The configured expediente
            // label is passed so the message uses the user's own wording.
            if (factura is proforma && Factorias.Servicios.ServicioFacturacion.EsProformaAsociadaExpediente(contexto.instancia, contexto.numEmpresa, factura.inumfactura, factura.yearfact, factura.codsubusu, ((proforma)factura).tipoprof, AppContext.AppContext.EtiquetasIni.EtiqExpedientes(), out mensajerror))
            {
                MessageBox.Show(mensajerror, "Asociar", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            if (factura is facturas && Factorias.Servicios.ServicioFacturacion.EsFacturaAsociadaExpediente(contexto.instancia, contexto.numEmpresa, factura.inumfactura, factura.yearfact, factura.codsubusu, ((facturas)factura).serie, AppContext.AppContext.EtiquetasIni.EtiqExpedientes(), out mensajerror))
            {
                MessageBox.Show(mensajerror, "Asociar", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            // Restricts the picker to expedientes; no multi-selection flags are set.
            frmSeleccionarFicha frm = new frmSeleccionarFicha(contexto, frmSeleccionarFicha.tipoSeleccion.SoloExpedientes, false, false);
            if (frm.ShowDialog() != DialogResult.OK)
                return false;
            // -1 in either number or year is the picker's no-selection value and ends without
            // linking.
            if (frm.inumexpSeleccionado == -1 || frm.iyearSeleccionado == -1)
                return false;
            int inumexpSeleccionado = frm.inumexpSeleccionado;
            int iyearSeleccionado = frm.iyearSeleccionado;

            // Proformas are related by tipoprof. The else branch casts to facturas and uses the
            // serie, so any other IFactura type would fail that cast.
            if (factura is proforma)
                return Factorias.Servicios.ServicioFacturacion.RelacionarProformaAExpediente(contexto.instancia, contexto.numEmpresa, factura.inumfactura, factura.yearfact, factura.codsubusu, ((proforma)factura).tipoprof, inumexpSeleccionado, iyearSeleccionado);
            else
                return Factorias.Servicios.ServicioFacturacion.RelacionarFacturaAExpediente(contexto.instancia, contexto.numEmpresa, factura.inumfactura, factura.yearfact, factura.codsubusu, ((facturas)factura).serie, inumexpSeleccionado, iyearSeleccionado);
        }

        public static cuencli GetCuencliFromSegcli(string instancia, int numEmpresa, config configuracion, segcli act, clientes cli, segexp actexp = null, bool bAgenda = false)
        {
            // Thin wrapper that adds the global exercise and a null final argument to the service
            // call.
            return Modelo.Factorias.Servicios.ServicioFacturacion.GetCuencliFromSegcli(instancia, numEmpresa, configuracion, AppContext.AppContext.ejercicio, act, cli, actexp, bAgenda, null);
        }

        /// <summary>
        /// Builds an unsaved cuencli billing line from a segclider row. With bporbaseimp true,
        /// fimporte is taken as the taxable base; otherwise it is taken as the line total and the
        /// base is backed out of it. Any failure is logged and rethrown as a generic exception.
        /// </summary>
        public static cuencli GetCuencliFromSegclider(string instancia, int numEmpresa, segclider act, clientes cli, bool bporbaseimp=false)
        {
            try
            {
                // act is dereferenced in this initializer, so a null act ends in the catch block
                // with the generic message.
                cuencli cu = new cuencli
                {
                    sdescripcion = act.descripcion,
                    icodcli = cli.icodcli,
                    facturar = 1,
                    dfecha = DateTime.Now.Date
                };

                // Only bhonoarticulo equal to 1 gives a fee line; 0 or null makes it an outlay
                // (SUPLIDO).
                if (act?.bhonoarticulo == 1)
                    Factorias.Servicios.ServicioFacturacion.setTipoCuenta(TipoCuenta.HONORARIO, cu);
                else
                    Factorias.Servicios.ServicioFacturacion.setTipoCuenta(TipoCuenta.SUPLIDO, cu);

                cu.CtaServArt = cli.ctaventas;
                cu.subusu = 0;
                cu.notas = act.notas;
                cu.clasecuenta = 0;
                cu.FechaSeg = act.dfechaact;
                cu.LineaSeg = act.linea;
                // Overwrites the date set in the initializer. The order of preference is the row's
                // fecha, then dfechaact, then dfechaactexp, then today.
                cu.dfecha = act?.fecha ?? act?.dfechaact ?? act?.dfechaactexp ?? DateTime.Today;

                // The tax maths below read cu.iva and cu.irpf as they stand after this call, so it
                // must run before them.
                Factorias.Servicios.ServicioFacturacion.CubrirCuentasContablesDeCuencli(instancia, numEmpresa, cli, cu, AppContext.AppContext.ejercicio);

                // The client's default discount is applied only when it is positive, and it then
                // acts as the global discount in the base calculation.
                if (cli.DctoDefecto != null && cli.DctoDefecto > 0)
                    cu.dcto = cli.DctoDefecto;

                decimal importeConcepto;

                // fimporte is a nullable double from the row; null counts as a zero amount.
                if (act.fimporte != null)
                    importeConcepto = (decimal)act.fimporte;
                else
                    importeConcepto = 0;

                // Missing units default to 1. Zero units would make the unit price division below
                // throw, which ends in the catch block.
                decimal cantidad = (act != null && act.unidades != null) ? act.unidades.Value : 1;

                decimal totallinea = 0;
                decimal dctoConcepto = 0;
                if (act.dcto != null)
                    dctoConcepto = (decimal)act.dcto;

                decimal dctoGlobal = 0;
                if (cu.dcto != null)
                    dctoGlobal = cu.dcto.Value;
                decimal baseImponible;
                // With bporbaseimp false, ObtenerBaseImpPorTotales derives the base from the
                // entered total using the VAT and IRPF rates plus both the line and global
                // discounts.
                if (bporbaseimp)
                    baseImponible = importeConcepto;
                else
                    baseImponible = Factorias.Servicios.ServicioFacturacion.ObtenerBaseImpPorTotales(importeConcepto, cu.iva ?? 0m, cu.irpf ?? 0m, dctoConcepto, dctoGlobal);
                decimal tipoiva = Math.Round(baseImponible * ((cu.iva ?? 0) / 100), 2);
                decimal tipoirpf = Math.Round(baseImponible * ((cu.irpf ?? 0) / 100), 2);
                totallinea = baseImponible;
                cu.dctolinea = dctoConcepto;
                // Keeps the amount exactly as entered so the line can be traced back to the total
                // it came from.
                cu.totalportotales = importeConcepto;

                // The unit price is the base spread over the units; for example, a base of 100
                // with 4 units gives 25.
                decimal precio_liquido = (totallinea) / cantidad;

                cu.unidades = (double)cantidad;
                
                cu.fpreciounitario = precio_liquido;
                // The whole line amount goes to fsalidaseuro, and fentradaseuro is set to zero.
                cu.fsalidaseuro = totallinea;
                cu.fentradaseuro = 0;

                //Si es un honorario de artículo, me traigo el almacén, lote y si hay que realizar con un sello de lote automático
                if (cu.bhonoarticulo == 1 && cu.stipo == "HONORARIO")
                {
                    // Stock fields are copied only when cu, as it stands after the calls above, is
                    // both an article fee and of type HONORARIO.
                    cu.bselloteauto = act.bselloteauto;
                    cu.lote = act.lote;
                    cu.idalmacen = act.idalmacen;
                    cu.idartstock = act.idarticulo;
                }

                // Keeps the source segclider id on the line so the billed row can be found again.
                cu.idSegCliDer = act.id;

                return cu;
            }
            catch (Exception ex)
            {
                // The full exception text goes only to the log; callers receive a generic message.
                LogManager.RecordMessage(ex.ToString());
                throw new Exception("Error al crear la cuenta de los conceptos de una actuacion");
            }

        }

        public static string ObtenerDescripcionCuentaDesdeActuacion(IActuacion actu1, IActuacion actu2 = null)
        {
            // Passes the global configuration to the service, which builds the description from
            // one or two activities.
            return Modelo.Factorias.Servicios.ServicioFacturacion.ObtenerDescripcionCuentaDesdeActuacion(AppContext.AppContext.configuracion, actu1, actu2);
        }

        /// <summary>
        /// Book categories for invoicing, numbered 0, 1 and 2 in declaration order.
        /// </summary>
        public enum TipoLibroFact
        {
            ProvisionesSuplidos,
            Ingresos,
            Gastos
        }

        /// <summary>
        /// Runs after a new official invoice is saved. It advances the invoice counter, creates the
        /// collection previsions, and optionally posts the invoice to the diary. It returns true
        /// whenever no exception is thrown.
        /// </summary>
        public static bool generarPrevisionesyAsientos(string instancia, int numEmpresa, IFactura factu, int bverContPGC, int bGenAsientosAuto)
        {
            // The counter is set to the saved number plus one; for example, invoice 57 leaves
            // ContadorFacturas1 of its series at 58. factu must be a facturas, because of the
            // casts here and below.
            Factorias.Servicios.ServicioFacturacion.actualizarContadorFactura(instancia, numEmpresa, ClaseCuenta.OFICIAL, ((facturas)factu).serie, factu.inumfactura + 1, EContadorSeleccionado.ContadorFacturas1);
            Factorias.Servicios.ServicioCobros.generarPrevisionesCobroNuevaFactura(instancia, numEmpresa, factu);

            // The diary posting needs both the PGC accounting option and automatic entries
            // enabled.
            if (bverContPGC == 1 && bGenAsientosAuto != 0)
            {
                string aviso;
                Factorias.Servicios.ServicioContabilidad.EnviarFacturaADiario(instancia, numEmpresa, factu.yearfact, factu.inumfactura, factu.codsubusu, ((facturas)factu).serie, out aviso);
            }

            return true;
        }

        /// <summary>
        /// Maps one query row into a segclider. The id, tipounidad and descripcion columns are cast
        /// directly, so a DBNull in them throws; the other columns go through the nullable helpers.
        /// </summary>
        public static segclider parsearFilaaSegclider(DataRow row, clientes cliente)
        {
            segclider actu = new segclider();
            actu.id = (int)row["id"];
            actu.bhonoactu = FactoriaConexionSqlServer.getNullableInt(row["bhonoactu"]);
            actu.bhonoarticulo = FactoriaConexionSqlServer.getNullableShort(row["bhonoarticulo"]);
            actu.preciounidad = FactoriaConexionSqlServer.getNullableDouble(row["preciounidad"]);
            actu.tipounidad = (string)row["tipounidad"];
            actu.unidades = FactoriaConexionSqlServer.getNullableDecimal(row["unidades"]);
            actu.icodcli = FactoriaConexionSqlServer.getNullableInt(row["icodcli"]);
            // The ternary evaluates only one branch, so cliente is read only when the row has no
            // account of its own.
            actu.ctaingreso = row["ctaingreso"] == DBNull.Value ? cliente.ctaventas : (string)row["ctaingreso"]; //cuando no hay valor por defecto se envía el del cliente
            actu.ctairpf = row["ctairpf"] != DBNull.Value ? (string)row["ctairpf"] : cliente.ctairpf; //cuando no hay valor por defecto se envía el del cliente
            actu.ctaiva = row["ctaiva"] != DBNull.Value ? (string)row["ctaiva"] : cliente.ctaiva; //cuando no hay valor por defecto se envía el del cliente
            actu.dcto = FactoriaConexionSqlServer.getNullableDouble(row["dcto"]);
            actu.descripcion = (string)row["descripcion"];
            actu.dfechaact = FactoriaConexionSqlServer.getNullableDateTime(row["dfechaact"]);
            actu.facturar = FactoriaConexionSqlServer.getNullableBool(row["facturar"]);
            actu.fecha = FactoriaConexionSqlServer.getNullableDateTime(row["fecha"]);
            actu.fimporte = FactoriaConexionSqlServer.getNullableDouble(row["fimporte"]);
            actu.idlineprevcobros = FactoriaConexionSqlServer.getNullableInt(row["idlineprevcobros"]);
            actu.inumexp = FactoriaConexionSqlServer.getNullableInt(row["inumexp"]);
            actu.iyear = FactoriaConexionSqlServer.getNullableInt(row["iyear"]);
            actu.linea = FactoriaConexionSqlServer.getNullableInt(row["linea"]);
            actu.lineaexp = FactoriaConexionSqlServer.getNullableInt(row["lineaexp"]);
            actu.notas = FactoriaConexionSqlServer.getNullableString(row["notas"]);
            actu.bselloteauto = FactoriaConexionSqlServer.getNullableShort(row["bselloteauto"]);
            actu.lote = FactoriaConexionSqlServer.getNullableString(row["lote"]);
            actu.idalmacen = FactoriaConexionSqlServer.getNullableInt(row["idalmacen"]);
            actu.idarticulo = FactoriaConexionSqlServer.getNullableInt(row["idarticulo"]);
            actu.bmovstock = FactoriaConexionSqlServer.getNullableShort(row["bmovstock"]);
            return actu;
        }

        public static bool DuplicarFactura(ContextoUsu contexto, facturas factura, int ejercicio, string nombreGestor)
        {
            // The service duplicates only the header; a null result means nothing was created and
            // ends with false.
            facturas nueva = Factorias.Servicios.ServicioFacturacion.DuplicarCabeceraFactura(contexto.instancia, contexto.numEmpresa, factura);
            if (nueva == null)
                return false;
            // -1 tells the form there is no related expediente when the new header has none.
            int inumexprel = nueva.inumexprelacionado ?? -1;
            int iyearrel = nueva.iyearrelacionado ?? -1;
            // Lines are copied from the original invoice, not from the new header, and then handed
            // to the form as unsaved lines.
            List<ICuenta> listacuentas = Factorias.Servicios.ServicioFacturacion.CopiarListaCuentas(contexto.instancia, contexto.numEmpresa, factura, false);
            // Reads nueva.inumexp.Value, so the duplicated header must carry an expediente number.
            // The using block disposes the form whether or not it was accepted.
            using (frmEditarFactura frm = frmEditarFactura.CrearFormAltaFactura(contexto, ejercicio, ClaseCuenta.OFICIAL, false, nueva.inumexp.Value, nombreGestor, true, true, true, nueva, inumexprel, iyearrel)) 
            {
                // Cast plus ToList gives the form its own list rather than the one returned by the
                // service.
                frm.AñadirCuencli(listacuentas.Cast<ICuenta>().ToList(),false);
                if (frm.ShowDialog() == DialogResult.OK)
                    return true;
            }
            return false;
        }

        public static bool DuplicarProforma(ContextoUsu contexto, proforma proforma, ClaseCuenta tipocuenta, int ejercicio, string nombreGestor)
        {
            // The target document class comes from tipocuenta, so a proforma can be duplicated
            // into the class the caller chooses.
            proforma nueva = Factorias.Servicios.ServicioFacturacion.DuplicarCabeceraProforma(contexto.instancia, contexto.numEmpresa, proforma, tipocuenta);
            if (nueva == null)
                return false;
            int inumexprel = nueva.inumexprelacionado ?? -1;
            int iyearrel = nueva.iyearrelacionado ?? -1;
            List<ICuenta> listacuentas = Factorias.Servicios.ServicioFacturacion.CopiarListaCuentas(contexto.instancia, contexto.numEmpresa, proforma, false);
            // Same flow as DuplicarFactura. The form opens in the requested class, and true is
            // returned only when the user accepts the new document.
            using (frmEditarFactura frm = frmEditarFactura.CrearFormAltaFactura(contexto, ejercicio, tipocuenta, false, nueva.inumexp, nombreGestor, true, true, true, nueva, inumexprel, iyearrel))
            {
                frm.AñadirCuencli(listacuentas.Cast<ICuenta>().ToList(),false);
                if (frm.ShowDialog() == DialogResult.OK)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Turns a prevision into a client billing line through the concept editor. Nothing is
        /// saved unless the editor closes with OK; then the received-invoice options run and the
        /// line is stored as an OFICIAL client account.
        /// </summary>
        public static bool CopiarPrevicliACuencli(ContextoUsu contexto, Iprevicli previa, clientes cliente)
        {
            cuencli cu = parsearPrevicliACuencli(contexto.instancia, contexto.numEmpresa, contexto.configuracion, previa, cliente);
            int ejercicio = AppContext.AppContext.ejercicio;
            cueconta cc = Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(contexto.instancia, contexto.numEmpresa, ejercicio);
            string sctaiva = "";
            // VAT account preference is the line's own account, then the client's, then empty; the
            // IRPF account below follows the same order.
            if (!string.IsNullOrWhiteSpace(cu.ctaiva))
                sctaiva = Convert.ToString(cu.ctaiva);
            else if (!string.IsNullOrWhiteSpace(cliente.ctaiva))
                sctaiva = Convert.ToString(cliente.ctaiva);

            string sctairpf = "";
            if (!string.IsNullOrWhiteSpace(cu.ctairpf))
                sctairpf = Convert.ToString(cu.ctairpf);
            else if (!string.IsNullOrWhiteSpace(cliente.ctairpf))
                sctairpf = Convert.ToString(cliente.ctairpf);

            //Derechos
            string sctaDerechos = "";
            // The fee (derechos) account and the outlay provision account each prefer the line's
            // value and fall back to the accounting configuration for the global exercise.
            if (!string.IsNullOrWhiteSpace(cu.CtaServArt))
                sctaDerechos = cu.CtaServArt;
            else if (!string.IsNullOrWhiteSpace(cc.derechos))
                sctaDerechos = cc.derechos;
            //Suplidos
            string sctaProvSuplidos = "";
            if (!string.IsNullOrWhiteSpace(cu.CtaProvSupl))
                sctaProvSuplidos = cu.CtaProvSupl;
            else if (!string.IsNullOrWhiteSpace(cc.provsupl))
                sctaProvSuplidos = cc.provsupl;
            string ctadebehaber = "";
            if (!string.IsNullOrWhiteSpace(cu.contpar1))
                ctadebehaber = cu.contpar1;
            string ctahaberdebe = "";
            if (!string.IsNullOrWhiteSpace(cu.contpar2))
                ctahaberdebe = cu.contpar2;

            // Builds the advances account from group 438. "438" is padded with zeros to the group
            // digits, then "0" padded to the subgroup digits; for example, 4 and 5 digits give
            // "4380" + "00000" = "438000000". A group length under 3 leaves "438" unpadded.
            string ctaAnticipos = "438".PadRight(contexto.configuracion.digigrupo, '0') + "0".PadRight(contexto.configuracion.digisubgrupo, '0');

            // The concept starts in the NEW state. Its sale amount is the line's TotalEuro, and a
            // missing base becomes price times units; for example, 12.5 × 2 gives 25.
            Concepto concepto = Concepto.FromICuenta(cu, Concepto.estadoConcepto.NUEVO, true);
            concepto.importeventa = cu.TotalEuro;
            if (concepto.baseImponible==null)
                concepto.baseImponible = Convert.ToDouble(concepto.preciounitario) * Convert.ToDouble(concepto.unidades);
            frmEditarConceptoActu frm = new frmEditarConceptoActu(contexto, concepto, sctaiva, sctairpf, cliente.icodcli, -1, sctaDerechos, sctaProvSuplidos, ctadebehaber, ctaAnticipos, ctahaberdebe);
            // Only one concept is edited here, so the save-and-continue action is hidden.
            frm.OcultarGrabarYSeguir();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The edited concept replaces the local one; later steps use what the user
                // confirmed, not the parsed line.
                concepto = frm.Concepto;
                // Must run before the conversion below so that any idFactRec or prevpain fields it
                // sets on concepto are present when the account is built.
                OpcionesDeFacturacionRecibida(contexto.instancia, contexto.numEmpresa, contexto.configuracion, concepto, ejercicio, cc);
                ICuenta cuent = concepto.ToICuenta(contexto.configuracion,cc, cliente);
                // ToICuenta's result is cast to cuencli because crearCuentaCliente takes that
                // concrete type.
                Factorias.Servicios.ServicioFacturacion.crearCuentaCliente(contexto.instancia, contexto.numEmpresa, cliente.icodcli, ClaseCuenta.OFICIAL, (cuencli)cuent);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds an unsaved cuencli from a prevision, always with one unit and fsalidaseuro equal
        /// to the unit price. The line type depends on the outlay-provision option and on which
        /// amount the prevision carries.
        /// </summary>
        public static cuencli parsearPrevicliACuencli(string instancia, int numEmpresa, config configuracion, Iprevicli previa, clientes cliente)
        {
            cuencli cu = new cuencli
            {
                sdescripcion = previa.sdescripcion,
                subusu = previa.subusu ?? 0,
                dfecha = previa.dfecha,
                observaciones = previa.Observaciones,
                icodcli = previa.icodcli,
                inumexprelacionado = previa.inumexprelacionado,
                iyearrelacionado = previa.iyearrelacionado,
                contpar1 = previa.ctaCajaBanco
            };

            if (configuracion.bverprovsup == 1)
            {
                // With outlay provisions enabled, a positive outgoing amount makes a GASTO line.
                // Otherwise, including when the outgoing amount is null or zero, the incoming
                // amount makes a PROVISION line.
                if (previa.fsalidaseuro > 0)
                {
                    cu.stipo = "GASTO";
                    cu.unidades = 1;
                    cu.fpreciounitario = previa.fsalidaseuro;
                    cu.fsalidaseuro = Convert.ToDecimal(cu.fpreciounitario)*Convert.ToDecimal(cu.unidades);
                }
                else
                {
                    cu.stipo = "PROVISION";
                    cu.unidades = 1;
                    cu.fpreciounitario = previa.fentradaseuro;
                    cu.fsalidaseuro = Convert.ToDecimal(cu.fpreciounitario) * Convert.ToDecimal(cu.unidades);
                }
            }
            else
            {
                // Without that option the net amount becomes a fee; for example, 150 in and 40 out
                // gives one unit at 110. A missing side counts as zero.
                decimal cantidad = (previa.fentradaseuro ?? 0) - (previa.fsalidaseuro ?? 0);
                cu.stipo = "HONORARIO";
                cu.unidades = 1;
                cu.fpreciounitario = cantidad;
                cu.fsalidaseuro = Convert.ToDecimal(cu.fpreciounitario) * Convert.ToDecimal(cu.unidades);
                //añado IVA e IRPF
                Factorias.Servicios.ServicioFacturacion.CubrirCuentasContablesDeCuencli(instancia, numEmpresa, cliente, cu, AppContext.AppContext.ejercicio);
            }
            return cu;
        }

        public static void OpcionesDeFacturacionRecibida(string instancia, int numEmpresa, config configuracion, Concepto concepto, int ejercicio, cueconta configuracion_contable)
        {
            // Creating a received invoice takes precedence; the supplier outlay entry is
            // considered only when generarFRProv is not 1.
            if (concepto.generarFRProv.HasValue && concepto.generarFRProv.Value == 1)
            {
                int idGasto = AuxFacturacion.crearFacturaRecibidaProveedor(instancia, numEmpresa, configuracion, concepto, ejercicio, configuracion_contable);
                // What is stored is the value crearFacturaRecibidaProveedor returns, which is the
                // id of the created expense line. It is stored only when positive.
                if (idGasto > 0)
                    concepto.idFactRec=idGasto;
            }
            else if (concepto.generarAsientoSupProv != null && concepto.generarAsientoSupProv.Value == 1)
            {
                prevpain prev = AuxFacturacion.CrearAsientoSuplidoProveedor(instancia, numEmpresa, configuracion, concepto, configuracion_contable);
                if (prev != null)
                {
                    // Type, date and line together identify the created prevpain, so the concept
                    // can point back to it.
                    concepto.tipoPrevPain = prev.tipo;
                    concepto.fechaPrevPain = prev.fecha;
                    concepto.lineaPrevPain = prev.linea;
                }
            }

        }

        /// <summary>
        /// Creates a complete received supplier invoice in a fixed order: header, reload of the
        /// header, line, payment prevision, counter update and, when enabled, diary posting. It
        /// returns the line id, or 0 when the header was not created or could not be reloaded.
        /// </summary>
        public static int crearFacturaRecibidaProveedor(string instancia, int numEmpresa, config configuracion, Concepto concepto, int ejercicio, cueconta configuracion_contable)
        {
            int nidgasto=0;
            int nidlineagasto=0;
            try
            {
                nidgasto = AuxFacturacion.crearCabeceraFacturaRecibidaProveedor(instancia, numEmpresa, configuracion, concepto);
                if (nidgasto > 0)
                {
                    // The header is read back so the line and the prevision use the stored record,
                    // including its id, number and series.
                    contagastos gasto = Factorias.Servicios.ServicioFacturacionRecibida.buscarContagastos(instancia, numEmpresa, nidgasto);
                    if (gasto != null)
                    {
                        nidlineagasto = AuxFacturacion.crearLineaFacturaRecibidaProveedor(instancia, numEmpresa, configuracion, gasto, ejercicio, configuracion_contable, concepto);


                        // The prevision is built from the header totals. The counter update after
                        // it parses the header number and stores the next one; for example,
                        // numfactura "120" leaves the counter at 121.
                        AuxFacturacion.CrearPrevisionFR(instancia, numEmpresa, gasto);

                        //actualizo contador
                        Factorias.Servicios.ServicioFacturacionRecibida.actualizarContadorFacturaRecibida(instancia, numEmpresa, ClaseCuenta.OFICIAL, int.Parse(gasto.numfactura) + 1);

                        //si esta la del pgc y el concepto lo indica, se envia directo a diario la línea del gasto
                        if (configuracion.bverContPGC == 1 && concepto.enviarDiarioFRProv == 1)
                        {
                            // Diary posting also needs the concept's own flag; any warning text
                            // returned is shown, and an empty one is not.
                            string avisoenviodiario;
                            Factorias.Servicios.ServicioContabilidad.EnviarGastosConLineaADiario(instancia, numEmpresa, gasto, out avisoenviodiario);
                            if (!string.IsNullOrEmpty(avisoenviodiario))
                                MessageBox.Show(avisoenviodiario, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception goes to the log; the caller only sees a generic error.
                LogManager.RecordMessage(ex.ToString());
                throw new Exception("Error al crear el Gasto");
            }
            return nidlineagasto;
        }

        /// <summary>
        /// Builds and saves the header of a received invoice from a concept, returning the new id,
        /// or 0 for a null concept. The concept must have a date and a description, since both are
        /// read without null checks.
        /// </summary>
        private static int crearCabeceraFacturaRecibidaProveedor(string instancia, int numEmpresa, config configuracion, Concepto conceptoGasto)
        {
            if (conceptoGasto == null)
                return 0;
            int nidgasto=0;

            // Accounts and tax rates are looked up in the exercise the service returns for the
            // concept's year, while the header's own ejercicio below is simply the calendar year
            // of its date.
            int ejercicio = Factorias.Servicios.ServicioComun.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, conceptoGasto.fecha.Value.Year);
            cueconta cc = Factorias.Servicios.ServicioFacturacion.obtenerConfiguracionCuentasContables(instancia, numEmpresa, ejercicio);

            contagastos gasto = new contagastos();
            clientes provee = null;

            // Provider details come from the clients table. Its creditor and cash accounts are
            // used only when non-empty, which leaves the gaps for the defaults further down.
            if (conceptoGasto.icodprovFR != null )

            {
                gasto.icodcli = conceptoGasto.icodprovFR.Value;
                provee = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, conceptoGasto.icodprovFR.Value);
                if (provee != null)
                {
                    gasto.nombre = provee.snombrecli;
                    gasto.sDirProve = provee.sdomiciliocli;
                    gasto.sPobProve = provee.spoblacioncli;
                    gasto.sCPProve = provee.scodpostalcli;
                    gasto.sProvProve = provee.sprovinciacli;
                    gasto.formapago = provee.formapago;
                    if (!string.IsNullOrEmpty(provee.cuencont))
                        gasto.ctaacreedor = provee.cuencont;
                    if (!string.IsNullOrEmpty(provee.ctabancocaja))
                        gasto.ctacajabanco = provee.ctabancocaja;
                }
            }

            gasto.fecha = conceptoGasto.fecha.Value;
            gasto.ejercicio = gasto.fecha.Year;
            gasto.tipoBs = "C";
            gasto.ccaja = 0;
            gasto.TipoGasto = 0;
            gasto.tienelinea = 1;  //SE INFORMA EL 1 SI TIENE LÍNEAS O EL 0 SI NO
            gasto.usarplazosfechafija = 1;
            // A provider without a payment method gets "Transferencia".
            if (string.IsNullOrEmpty(gasto.formapago))
                gasto.formapago = "Transferencia";
            // Sets up a single payment on the invoice date with fixed-date terms.
            gasto.fechainipagos = gasto.fecha;
            gasto.fecharestopagos = gasto.fecha;
            gasto.conceptopagos = "Pagos Factura";
            gasto.numpagos = 1;
            // Descriptions longer than 100 characters are cut to their first 99; one of exactly
            // 100 is kept whole.
            if (conceptoGasto.descripcion.Length > 100)
                gasto.concepto = conceptoGasto.descripcion.Substring(0, 99);
            else
                gasto.concepto = conceptoGasto.descripcion;
            gasto.icodEmisor = -1;

            // The number comes from the received-invoice counter, but the counter is only advanced
            // later by crearFacturaRecibidaProveedor, so this method alone does not reserve the
            // number.
            int contador = Factorias.Servicios.ServicioFacturacionRecibida.obtenerContadorContagastos(instancia, numEmpresa, ClaseCuenta.OFICIAL);
            gasto.numfactura = contador.ToString();
            gasto.serie = "";

            // Expense account preference is the concept's account, then the configured one, then
            // an account built from group 600.
            if (!string.IsNullOrEmpty(conceptoGasto.ctagastoFR))
                gasto.ctagasto = conceptoGasto.ctagastoFR;
            else if (!string.IsNullOrEmpty(cc.frgasto))
                gasto.ctagasto = cc.frgasto;
            else
                gasto.ctagasto = Factorias.Servicios.ServicioFacturacion.construirCuentaContable(configuracion, "600");

            // The creditor account falls back to the configuration and then to group 400; the cash
            // or bank account below falls back to its configured value and then to group 570.
            if (string.IsNullOrEmpty(gasto.ctaacreedor))
            {
                if (!string.IsNullOrEmpty(cc.frproveedor))
                    gasto.ctaacreedor = cc.frproveedor;
                else
                    gasto.ctaacreedor = Factorias.Servicios.ServicioFacturacion.construirCuentaContable(configuracion, "400");
            }

            if (string.IsNullOrEmpty(gasto.ctacajabanco))
            {
                if (!string.IsNullOrEmpty(cc.frpago))
                    gasto.ctacajabanco = cc.frpago;
                else
                    gasto.ctacajabanco = Factorias.Servicios.ServicioFacturacion.construirCuentaContable(configuracion, "570");
            }
            
            //Cuenta IRPF en el gasto si se ha informado.
            if (!string.IsNullOrEmpty(conceptoGasto.ctairpfFR))
            {
                gasto.ctairpf = conceptoGasto.ctairpfFR;
                // When the IRPF account has no rate row, UsarIrpf is 0 and porirpf keeps its
                // default. When no IRPF account is given, porirpf is 0 and UsarIrpf is left
                // unchanged.
                System.Data.DataRow rowirpf = Factorias.Servicios.ServicioFacturacion.obtenerTipoIrpf(instancia,numEmpresa,ejercicio ,conceptoGasto.ctairpfFR);
                if (rowirpf != null)
                {
                    gasto.porirpf = (rowirpf["irpf"] is DBNull) ? 0 : (double)rowirpf["irpf"];
                    gasto.UsarIrpf = 1;
                }
                else
                    gasto.UsarIrpf = 0;
            }
            else
                gasto.porirpf = 0;

            //Cuenta IVA/IGIC en el gasto
            string ctacodigoiva;
            // The VAT account is the concept's input VAT account, or the configured one. Its rate
            // is looked up with the filter "472%", and a missing row leaves porimpuesto unchanged.
            if (!string.IsNullOrEmpty(conceptoGasto.ctaivasopFR))
                ctacodigoiva = conceptoGasto.ctaivasopFR;
            else
                ctacodigoiva = cc.friva;
            if (!string.IsNullOrEmpty(ctacodigoiva))
            {
                gasto.ctaiva = ctacodigoiva;
                System.Data.DataRow rowiva = Factorias.Servicios.ServicioFacturacion.obtenerTipoIva(instancia,numEmpresa,ejercicio,ctacodigoiva,"472%");
                if (rowiva != null)
                    gasto.porimpuesto = rowiva["totiva"] is DBNull ? 0 : (double)rowiva["totiva"];
            }
            else
                gasto.porimpuesto = 0;

            gasto.codsubusu = conceptoGasto.icodusu;

            gasto.UsarCtaAcreedor = 1;
            gasto.UsarFactura = 1;
            if (!string.IsNullOrEmpty(conceptoGasto.documentoFR))
                gasto.documento = conceptoGasto.documentoFR;
            // A null discount is stored as 0 so the decimal conversion below has a value.
            if (conceptoGasto.dcto != null)
                gasto.dcto = conceptoGasto.dcto.Value;
            else
                gasto.dcto = 0;

            // units × price is treated as the gross total. ObtenerBaseImpPorTotales backs out the
            // base; discount, VAT and IRPF amounts are rounded from it; AjustarBaseImpPorTotales
            // then adjusts the base against those rounded parts. For example, if the backed-out
            // base were 100 with 10% discount, 21% VAT and 15% IRPF: discount 10.00, VAT round(90
            // × 0.21) = 18.90, IRPF 13.50.
            decimal importeSinIVA = conceptoGasto.unidades * conceptoGasto.preciounitario;
            decimal porciva =(decimal) gasto.porimpuesto;
            decimal porcirpf =(decimal) gasto.porirpf;
            decimal dto = (decimal)gasto.dcto;

            decimal totalbase = Factorias.Servicios.ServicioFacturacion.ObtenerBaseImpPorTotales(importeSinIVA, porciva, porcirpf, dto, 0);
            decimal totaldtoeuro = Modelo.Conversores.Contabilidad.redondearEuros((decimal)(totalbase * (dto / 100)));
            decimal ndctoeuros = Modelo.Conversores.Contabilidad.redondearEuros((decimal)(totalbase - totaldtoeuro) * (porciva / 100));
            decimal ntotalirpf = Modelo.Conversores.Contabilidad.redondearEuros((decimal)(totalbase - totaldtoeuro) * (porcirpf / 100));
            decimal nbase = Factorias.Servicios.ServicioFacturacion.AjustarBaseImpPorTotales(importeSinIVA, ndctoeuros, ntotalirpf, totaldtoeuro);

            // ndctoeuros holds the VAT amount, and total keeps the original gross units × price.
            gasto.baseimp = (double)nbase;
            gasto.totaldctoeuro = totaldtoeuro;
            gasto.importeiva = (double)ndctoeuros;
            gasto.importeirpf = (double)ntotalirpf;
            gasto.total = (double)importeSinIVA;


            // Returns the id assigned by crearGasto; that id is what the caller reloads and checks
            // for being positive.
            nidgasto = Factorias.Servicios.ServicioFacturacionRecibida.crearGasto(instancia, numEmpresa, gasto, false);

            return nidgasto;
        }

        /// <summary>
        /// Builds and saves the single expense line of the received invoice, repeating the header's
        /// account defaults and amount calculation so the line agrees with the header. It returns
        /// the new line id.
        /// </summary>
        private static int crearLineaFacturaRecibidaProveedor(string instancia, int numEmpresa, config configuracion, contagastos gasto, int ejercicio, cueconta configuracion_contable, Concepto conceptoGasto)
        {
            linecontagastos lineg = new linecontagastos();

            lineg.fecha = conceptoGasto.fecha.Value;
            lineg.codsubusu = conceptoGasto.icodusu;
            lineg.id = -1;
            if (conceptoGasto.descripcion.Length > 100)
                lineg.concepto = conceptoGasto.descripcion.Substring(0, 99);
            else
                lineg.concepto = conceptoGasto.descripcion;
            lineg.tipo = "GASTO";
            lineg.ejercicio = conceptoGasto.fecha.Value.Year;

            if (!string.IsNullOrEmpty(conceptoGasto.ctagastoFR))
                lineg.ctagasto = conceptoGasto.ctagastoFR;
            else if (!string.IsNullOrEmpty(configuracion_contable.frgasto))
                lineg.ctagasto = configuracion_contable.frgasto;
            else
                lineg.ctagasto = Factorias.Servicios.ServicioFacturacion.construirCuentaContable(configuracion, "600");
            
            //Cuenta Iva

            string ctaivacodigo;
            if (!string.IsNullOrEmpty(conceptoGasto.ctaivasopFR))
                ctaivacodigo = conceptoGasto.ctaivasopFR;
            else
                ctaivacodigo = configuracion_contable.friva;

            if (!string.IsNullOrEmpty(ctaivacodigo))
            {
                lineg.ctaiva = ctaivacodigo;
                DataRow rowiva = Factorias.Servicios.ServicioFacturacion.obtenerTipoIva(instancia, numEmpresa, ejercicio, ctaivacodigo, "472%");
                // Unlike the header, rate columns go through the nullable helper, so a DBNull rate
                // becomes 0.
                if (rowiva != null)
                    lineg.poriva = FactoriaConexionSqlServer.getNullableDouble(rowiva["totiva"]) ?? 0;
            }
            else
                lineg.poriva = 0;
            //cuenta irpf

            if (!string.IsNullOrEmpty(conceptoGasto.ctairpfFR))
            {
                lineg.ctairpf = conceptoGasto.ctairpfFR;
                DataRow rowirpf = Factorias.Servicios.ServicioFacturacion.obtenerTipoIrpf(instancia,numEmpresa,ejercicio,conceptoGasto.ctairpfFR);
                if (rowirpf != null)
                    lineg.porirpf = FactoriaConexionSqlServer.getNullableDouble(rowirpf["irpf"]) ?? 0;
            }
            else
                lineg.porirpf = 0;

            if (conceptoGasto.dcto != null)
                lineg.dcto = conceptoGasto.dcto.Value;
            else
                lineg.dcto=0;

            lineg.unidades = Convert.ToDouble(conceptoGasto.unidades);
            lineg.preciounitario = Convert.ToDouble(conceptoGasto.preciounitario);

            decimal importeSinIVA = conceptoGasto.unidades * conceptoGasto.preciounitario;
            decimal porciva = (decimal)lineg.poriva;
            decimal porcirpf = (decimal)lineg.porirpf;
            // dcto was set just above, so Value cannot be null here.
            decimal dto = lineg.dcto.Value ;

            decimal totalbase = Factorias.Servicios.ServicioFacturacion.ObtenerBaseImpPorTotales(importeSinIVA, porciva, porcirpf, dto, 0);
            decimal totaldtoeuro = Modelo.Conversores.Contabilidad.redondearEuros((decimal)(totalbase * (dto / 100)));
            decimal ndctoeuros = Modelo.Conversores.Contabilidad.redondearEuros((decimal)(totalbase - totaldtoeuro) * (porciva / 100));
            decimal ntotalirpf = Modelo.Conversores.Contabilidad.redondearEuros((decimal)(totalbase - totaldtoeuro) * (porcirpf / 100));
            decimal nbase = Factorias.Servicios.ServicioFacturacion.AjustarBaseImpPorTotales(importeSinIVA, ndctoeuros, ntotalirpf, totaldtoeuro);

            lineg.baseimponible = (double)nbase;
            lineg.totaldctoeuro = totaldtoeuro;
            lineg.totalivaeuro = (double)ndctoeuros;
            lineg.totalirpfeuro = (double)ntotalirpf;
            lineg.totallineaeuro = (double)importeSinIVA;


            lineg.generamovstock = 0;
            lineg.icodEmisor = -1;
            if (conceptoGasto.icodprovFR != null)
                lineg.icodproveedor = conceptoGasto.icodprovFR;
            lineg.facturar = 1;

            // Number, series, subusu and id tie the line to its header. This overwrites the
            // earlier -1 id and the codsubusu taken from the concept.
            lineg.numfactura = gasto.numfactura;
            lineg.serie = gasto.serie;
            lineg.codsubusu = gasto.codsubusu;
            lineg.id = gasto.id;

            int mmiid_llingastos = Factorias.Servicios.ServicioFacturacionRecibida.crearLinecontagastos(instancia, numEmpresa, lineg);
            return mmiid_llingastos;
        }

        /// <summary>
        /// Creates the payment prevision (type 0) of a received invoice from the saved header. It
        /// copies its accounts, its amounts converted to decimal and its key, and prefixes the
        /// concept with "Pago: ".
        /// </summary>
        private static void CrearPrevisionFR(string instancia, int numEmpresa, contagastos contagastos)
        {
            prevpain prev = new prevpain();
            prev.tipo = 0;
            prev.fecha = contagastos.fecha;
            prev.fechagasing = contagastos.fecha; 
            prev.ctagasing = contagastos.ctagasto;
            prev.ctaacrcli = contagastos.ctaacreedor;
            prev.ctacajban =  contagastos.ctacajabanco;
            prev.concepto = "Pago: " + contagastos.concepto;
            prev.total = Convert.ToDecimal(contagastos.total);
            prev.baseimp = Convert.ToDecimal(contagastos.baseimp);
            prev.iva = Convert.ToDecimal(contagastos.importeiva);
            prev.irpf = Convert.ToDecimal(contagastos.importeirpf);
            // A null codsubusu becomes 0 for codsubusu, while subusufact below keeps the nullable
            // value.
            prev.codsubusu = contagastos.codsubusu==null ? 0 : (int)contagastos.codsubusu;
            prev.contabilizado = 0;
            // The header number must be numeric text, since it is converted to int.
            prev.inumfact = Convert.ToInt32(contagastos.numfactura);
            prev.serie = contagastos.serie;
            prev.yearfact = contagastos.ejercicio;
            prev.subusufact = contagastos.codsubusu;
            prev.idgasto = contagastos.id;

            if (!string.IsNullOrEmpty(contagastos.formapago))
            {
                prev.formapago = contagastos.formapago;
            }
            else
            {
                prev.formapago = "Transferencia";
            }
            
            Factorias.Servicios.ServicioFacturacionRecibida.crearPrevpain(instancia, numEmpresa, prev);
        }

        /// <summary>
        /// Records a supplier outlay payment as a prevpain and returns it, or null when saving
        /// fails. Without a supplier cash account the prevision is saved but neither marked as done
        /// nor sent to the diary.
        /// </summary>
        public static prevpain CrearAsientoSuplidoProveedor(string instancia,int numEmpresa,config configuracion, Concepto concepto, cueconta configuracion_contable)
        {
            bool realizado = true;
            if (string.IsNullOrEmpty(concepto.ctaCajaProv))
                realizado = false;
           
            prevpain prev = new prevpain();

            prev.tipo = 0;
            // A missing or MinValue concept date becomes today.
            if (!concepto.fecha.HasValue || concepto.fecha.Value == DateTime.MinValue)
                prev.fecha = DateTime.Today;
            else
                prev.fecha = concepto.fecha.Value;

            prev.fechagasing = prev.fecha;

            // The expense account comes only from the configuration or group 600; unlike the
            // received invoice, no concept-specific expense account is used here.
            if (!string.IsNullOrEmpty(configuracion_contable.frgasto))
                prev.ctagasing = configuracion_contable.frgasto;
            else
                prev.ctagasing = Factorias.Servicios.ServicioFacturacion.construirCuentaContable(configuracion, "600");

            prev.ctaacrcli = concepto.ctaContraP;
            prev.ctacajban = concepto.ctaCajaProv;
            prev.concepto = "Pago: " + concepto.descripcion;
            prev.codsubusu = concepto.icodusu==null? 0 : concepto.icodusu.Value;
            if (!string.IsNullOrEmpty(concepto.formaPagoProv))
            {
                prev.formapago = concepto.formaPagoProv;
            }
            else
            {
                prev.formapago = "Transferencia";
            }
            // The total is units × price with no tax breakdown; for example, 3 × 20 gives 60.
            decimal cantidad = concepto.unidades * concepto.preciounitario;

            prev.total = Convert.ToDecimal(cantidad);
            prev.contabilizado = 0;
            prev.factura = 0;
            if (realizado)
            {
                prev.realizada = 1;
                prev.fecharealizada = DateTime.Today;
            }
            if (concepto.icodprovFR != null)
            {
                // The supplier's code and name are stored only when the supplier record is found.
                clientes provee = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, concepto.icodprovFR.Value);
                if (provee != null)
                {
                    prev.icodcli = concepto.icodprovFR.Value;
                    prev.nombrecli = provee.snombrecli;
                }
            }

            int id = Factorias.Servicios.ServicioFacturacionRecibida.crearPrevpain(instancia, numEmpresa, prev);
            // Any id from 0 up counts as created. Posting to the diary needs both PGC options and
            // a done prevision; the returned prev is the local object, not a reread.
            if (id > -1)
            {
                if (configuracion.bverContPGC == 1 && configuracion.bGenAsientosAuto != 0 && realizado)
                {
                 string aviso;
                    Factorias.Servicios.ServicioContabilidad.EnviarSuplidoProveedorADiario(instancia, numEmpresa, prev, out aviso);
                }

                return prev;
            }
            else
                return null;
        }

        /// <summary>
        /// Bills an opportunity task through the new-invoice form. It refuses when the opportunity
        /// already has an invoice, and returns true only when the form closes with OK.
        /// </summary>
        public static bool FacturarTarea(ContextoUsu contexto, oporcli oporcli, string nombreGestor)
        {
            string error = "";
            if (!Factorias.Servicios.ServicioOportunidades.EsOportunidadConFacturaRelacionada(contexto.instancia, contexto.numEmpresa, oporcli))
            {
                // The lines use the exercise of the current calendar year, while the form opens in
                // the global AppContext exercise.
                ejercici ejercicio = Factorias.Servicios.ServicioComun.buscarEjercici(contexto.instancia, contexto.numEmpresa, DateTime.Today.Year);
                List<ICuenta> listacuentas = Factorias.Servicios.ServicioOportunidades.ListaCuentasDeTarea(contexto.instancia, contexto.numEmpresa, contexto.configuracion, oporcli, ejercicio, out error);

                // The form opens as an OFICIAL invoice for the opportunity's client; a missing
                // expediente number or year is passed as -1.
                using (frmEditarFactura frm = frmEditarFactura.CrearFormAltaFactura(contexto, AppContext.AppContext.ejercicio, ClaseCuenta.OFICIAL, false, oporcli.icodcli, nombreGestor, inumexp: oporcli.inumexp ?? -1, iyear: oporcli.iyear??-1))
                {
                    //Añadir dcto
                    decimal dcto = oporcli.dcto ?? 0;
                    // Only a positive opportunity discount changes the form's discount.
                    if (dcto > 0)
                        frm.ModificarDescuento(dcto);
                    frm.EnlazarOportunidad(oporcli.icodcli, oporcli.linea, oporcli.dfecha);
                   

                    if (listacuentas.Count > 0)
                        frm.AñadirCuencli(listacuentas.Cast<ICuenta>().ToList(), false);

                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // Returning here on OK means any error text from loading the lines is not
                        // shown.
                        return true;
                    }
                }
            }
            else
                error = "No se puede facturar porque ya existe una factura asociada.";
           
            if (!string.IsNullOrWhiteSpace(error))
                MessageBox.Show(error, "Facturar", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            return false;
        }
        /// <summary>
        /// Returns the document class to create. The user is asked only when more than one class is
        /// enabled; with only OFICIAL available, it is returned without asking. It returns null
        /// when the prompt is cancelled or nothing is chosen.
        /// </summary>
        public static ClaseCuenta? ObtenerTipoFactura(config configuracion)
        {
            ClaseCuenta tipo = ClaseCuenta.OFICIAL;
            Dictionary<string, object> dict=new Dictionary<string, object>();

            // Dictionary keys are the display descriptions, and values are the ClaseCuenta members
            // returned after selection; for example, proforma enabled plus OFICIAL gives two
            // entries and therefore a prompt.
            if (configuracion.bverproforma == 1)
                dict.Add(ClaseCuenta.PROFORMA.ToDescription(), ClaseCuenta.PROFORMA);
            
            dict.Add(ClaseCuenta.OFICIAL.ToDescription(), ClaseCuenta.OFICIAL);
            
            if (configuracion.bverAlbaran == 1)
                dict.Add(ClaseCuenta.ALBARAN.ToDescription(), ClaseCuenta.ALBARAN);

            if (configuracion.bverPedido == 1)
                dict.Add(ClaseCuenta.PEDIDO.ToDescription(), ClaseCuenta.PEDIDO);

            if (configuracion.bverPresupuesto == 1)
                dict.Add(ClaseCuenta.PRESUPUESTO.ToDescription(), ClaseCuenta.PRESUPUESTO);

            if (configuracion.bverParteTrab == 1)
                dict.Add(ClaseCuenta.PARTE_TRABAJO.ToDescription(), ClaseCuenta.PARTE_TRABAJO);

            if (dict.Count > 1)
            {
                var frm = new frmSeleccionarValorEnCombo("Facturar", "Selecciona el tipo:", dict);
                if (frm.ShowDialog() != DialogResult.OK || string.IsNullOrWhiteSpace(frm.Seleccionado))
                    return null;
                tipo = (ClaseCuenta) frm.ValorSeleccionado;
            }

            return tipo;
        }
        public static bool FacturarOportunidadCli(ContextoUsu contexto, oporcli oporcli, ClaseCuenta tipofactura, string nombreGestor)
        {
            string error = "";

            // Loads the opportunity's lines for the current calendar year's exercise and hands
            // them to the overload below.
            ejercici ejercicio = Factorias.Servicios.ServicioComun.buscarEjercici(contexto.instancia, contexto.numEmpresa, DateTime.Today.Year);
            List<ICuenta> listacuentas = Factorias.Servicios.ServicioOportunidades.ListaCuentasDeOportunidad(contexto.instancia, contexto.numEmpresa, contexto.configuracion, oporcli, ejercicio, out error);
            return FacturarOportunidadCli(contexto, oporcli, tipofactura, nombreGestor, listacuentas, out error);
        }
        /// <summary>
        /// Opens the new-document form of the requested class for the opportunity's client, links
        /// the opportunity and adds the given lines. It returns true only on OK.
        /// </summary>
        public static bool FacturarOportunidadCli(ContextoUsu contexto, oporcli oporcli, ClaseCuenta tipofactura, string nombreGestor, List<ICuenta> listacuentas, out string error)
        {
            error = "";

            using (frmEditarFactura frm = frmEditarFactura.CrearFormAltaFactura(contexto, AppContext.AppContext.ejercicio, tipofactura, false, oporcli.icodcli, nombreGestor, inumexp: oporcli.inumexp ?? -1, iyear: oporcli.iyear ?? -1))
            {
                
                // A budget opportunity is linked with its icodopor as well; other types are linked
                // by client, line and date only.
                if (oporcli.Tipooportunidad == ServicioOportunidades.TipoOportunidad.Presupuesto)
                    frm.EnlazarOportunidad(oporcli.icodcli, oporcli.linea, oporcli.dfecha, oporcli.icodopor);
                else
                    frm.EnlazarOportunidad(oporcli.icodcli, oporcli.linea, oporcli.dfecha);
                
                if (listacuentas.Count > 0)
                    frm.AñadirCuencli(listacuentas.Cast<ICuenta>().ToList(), false);

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    return true;
                }
            }

            if (!string.IsNullOrWhiteSpace(error))
                MessageBox.Show(error, "Facturar", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            return false;
        }
        /// <summary>
        /// Metodo que se ejecutara cuando el boton de facturar se pulse. Devuelve falso si no ha podido
        /// facturarse;
        /// </summary>
        /// <returns></returns>
        public static bool FacturarTareasPorcentaje(ContextoUsu contexto, ClaseCuenta tipofactura, List<cuencli> listacuentas,clientes cliente, int inumexp,int iyear, out string error)
        {
            error = "";
            // Opens the form with an empty manager name. Unlike the other billing helpers, it adds
            // the lines with the true flag.
            using (frmEditarFactura frm = frmEditarFactura.CrearFormAltaFactura(contexto, AppContext.AppContext.ejercicio, tipofactura, false, cliente.icodcli, "", inumexp: inumexp, iyear: iyear))
            {
                if (listacuentas.Count > 0)
                    frm.AñadirCuencli(listacuentas.Cast<ICuenta>().ToList(),true);

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    return true;
                }
            }

            if (!string.IsNullOrWhiteSpace(error))
                MessageBox.Show(error, "Facturar", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            return false;
        }

        /// <summary>
        /// Moves a proforma to a client the user picks, after confirmation and a series of blocking
        /// checks; the first check that fails shows its reason and returns false. An official
        /// invoice passes the confirmation but returns false without a message.
        /// </summary>
        public static bool TraspasarFacturaAOtroCliente(ContextoUsu contexto, IFactura factura)
        {
            if (MessageBox.Show("¿Quieres traspasar el registro seleccionado?", "Aviso", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {

                if (factura is proforma)
                {
                    proforma p=(proforma) factura;

                    short? abono = p.facturada;
                    int? tipofact = p.tipofactfacturada;

                    // Same rule as in deletion: facturada 1 with tipofactfacturada 0 means billed,
                    // and facturada 1 with anything else means transferred.
                    if (abono == 1 && tipofact == 0)
                    {
                        MessageBox.Show("No se puede traspasar porque alguno de sus conceptos ha sido facturado", "Traspasar", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    else if (abono == 1)
                    {
                        MessageBox.Show("No se puede traspasar porque alguno de sus conceptos ha sido traspasado", "Traspasar", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    int? prefinum = p.inumproformarel;
                    // A previous document blocks the move only when its number is positive and its
                    // year, subusu and type are all present.
                    if (prefinum != null && prefinum.Value > 0 && p.yearproformarel != null && p.codsubusuproformarel != null && p.tipoproformarel != null)
                    {

                        MessageBox.Show("No se puede traspasar porque tiene un documento previo asociado.", "Traspasar", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    // Remitted receipts are checked before receipts in general, so the more
                    // specific message is the one shown.
                    if (FactoriaDAOs.FacturasDAO.tieneRecibosRemesados(contexto.instancia, contexto.numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, null))
                    {
                        MessageBox.Show("No se puede traspasar porque tiene recibos remesados.", "Traspasar", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    if (FactoriaDAOs.FacturasDAO.tieneRecibos(contexto.instancia, contexto.numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, null))
                    {
                        MessageBox.Show("No se puede traspasar porque tiene recibos.", "Traspasar", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    // The origin code derived from the proforma class is passed as the serie for
                    // the related-activity check.
                    string serie=ServicioFacturacion.obtenerOrigenFact((ClaseCuenta)p.tipoprof);
                    if (FactoriaDAOs.FacturasDAO.EsProformaConActuacionRelacionada(contexto.instancia, contexto.numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, p.tipoprof,serie))
                    {
                        MessageBox.Show("No se puede traspasar actuaciones asociadas.", "Traspasar", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    if (Factorias.Servicios.ServicioFacturacion.TieneAdjuntosProforma(contexto.instancia, contexto.numEmpresa, factura.inumfactura, factura.yearfact, factura.codsubusu, p.tipoprof))
                    {
                        MessageBox.Show("No se puede traspasar tiene adjuntos asociados.", "Traspasar", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }

                    if (Factorias.Servicios.ServicioOporcli_lineprof.EsOprocli_lineProfProforma(contexto.instancia, contexto.numEmpresa, factura.inumfactura, factura.yearfact, factura.codsubusu, p.tipoprof))
                    {
                        MessageBox.Show("No se puede traspasar es una factura parcial de una tarea.", "Traspasar", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    // Only an opportunity link with a positive client code and a line blocks the
                    // move.
                    if (factura.icodcliopor != null && factura.lineaopor != null && factura.icodcliopor>0)

                    {
                        MessageBox.Show("No se puede traspasar es una factura de una oportunidad.", "Traspasar", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    //OK Traspasar a otro cliente

                    frmSeleccionarFicha frm = new frmSeleccionarFicha(contexto, frmSeleccionarFicha.tipoSeleccion.SoloClientes, false, false) { tipoCliente = ServicioClientes.tipoCliente.Todos };

                    // The using block disposes the picker once it closes, whether or not a client
                    // was chosen.
                    using (frm)
                    {
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            // Only the first selected client is used; the service then performs
                            // the move and its result is returned.
                            int icodcliprof = frm.clientesSeleccionados[0];
                            return Factorias.Servicios.ServicioFacturacion.TraspasarFacturaAOtroCliente(contexto.instancia, contexto.numEmpresa, (proforma)factura, icodcliprof);
                        }
                    }

                }
            }
            // Reached when the user answers No, when the document is not a proforma, or when the
            // client picker is cancelled.
            return false;
        }
    }
}
