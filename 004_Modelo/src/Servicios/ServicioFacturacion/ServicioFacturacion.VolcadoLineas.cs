/*
 * Turns a source proforma into a destination document, which is either an invoice (facturas) or
 * another proforma, by copying its header and then recreating its lines. volcarCuentasYTotales
 * works in one of two ways. It either copies every total, note and account from the proforma, or,
 * when transferring to "varios", fills the mandatory fields and lets four helpers choose each
 * account. Each helper takes the given account code when it exists in the accounting year.
 * crearILineasIFacturaDeProforma loads the proforma's lines and skips kit lines. It copies each
 * remaining line through volcarDatosAILinea and volcarDatosAILineaDeIFactura, inserts it, and may
 * create or link stock movements for fee lines. It then deletes the source line or marks it as
 * invoiced.
 */
using Modelo.DAOs.ExpedientesDao;
using Modelo.DAOs.FacturasDao;
using Modelo.DAOs.ProformasDao;
using Modelo.DAOs.UsuariosDao;
using Modelo.Entidades;
using System;
using System.Security.Policy;
using DevExpress.XtraPrinting.Native.Lines;
using EASendMail;
using Word = Microsoft.Office.Interop.Word;
using DevExpress.XtraRichEdit.Model;

namespace Modelo.Servicios.ServicioFacturacion
{
    public partial class ServicioFacturacion
    {

        // INICIO - MÉTODOS PRIVADOS
        #region METODOS PRIVADOS SERVICIO FACTURACION

        private void volcarCuentasYTotales(string instancia, int numEmpresa,  proforma proforma, IFactura factura, bool btraspasaravarios,
                   config configuracion, int anhoContable, string ctaIRPF, string ctaIVA, string ctaHONO, string ctaCUECONCLI)
        {
            // Si no se traspasan Varios, se vuelcan los datos de la proforma sobre la factura destino con todos los campos
            // del modelo datos de la proforma.
            //
            // Si se traspasan Varios, se cubren los campos obligatorios de la factura destino y se vuelcan
            // las cuentas de IRPF, IVA, HONO y CUECONCLI.
            //
            if ( !btraspasaravarios ) {
                 // Nullable types and totals from the proforma become an empty string or 0, so
                 // these destination fields never receive null.
                 factura.tipologia1 = proforma.tipologia1 ?? "";
                 factura.tipologia2 = proforma.tipologia2 ?? "";
                 factura.tipologia3 = proforma.tipologia3 ?? "";
                 factura.totalsuplidos = proforma.totalsuplidos ?? 0;
                 factura.totalderechos = proforma.totalderechos ?? 0;
                 factura.totalprovisiones = proforma.totalprovisiones ?? 0;
                 factura.totalsuplidoseuro = proforma.totalsuplidoseuro ?? 0;
                 factura.totalderechoseuro = proforma.totalderechoseuro ?? 0;
                 factura.totalprovisioneseuro = proforma.totalprovisioneseuro ?? 0;
                 factura.Total = proforma.Total ?? 0;
                 factura.TotalEuro = proforma.TotalEuro ?? 0;
                 factura.TotalIva = proforma.TotalIva ?? 0;
                 factura.TotalIvaEuro = proforma.TotalIvaEuro ?? 0;
                 factura.TotalIRPF = proforma.TotalIRPF ?? 0;
                 factura.TotalIrpfeuro = proforma.TotalIrpfeuro ?? 0;
                 factura.totalsuplidosext = proforma.totalsuplidosext ?? 0;
                 factura.totalderechosext = proforma.totalderechosext ?? 0;
                 factura.totalivaext = proforma.totalivaext ?? 0;
                 factura.totalirpfext = proforma.totalirpfext ?? 0;
                 factura.totalprovisionesext = proforma.totalprovisionesext ?? 0;
                 factura.totalext = proforma.totalext ?? 0;
                 factura.totalhonoeuro = proforma.totalhonoeuro ?? 0;
                 factura.totalhonoext = proforma.totalhonoext ?? 0;
                 factura.TotalDctoEuro = proforma.TotalDctoEuro ?? 0;
                 factura.TotalDcto = proforma.TotalDcto ?? 0;
                 factura.totaldctoext = proforma.totaldctoext ?? 0;
                 factura.totalgastoeuro = proforma.totalgastoeuro ?? 0;
                 factura.totalgastoext = proforma.totalgastoext ?? 0;
                 factura.totarticuloeuro = proforma.totarticuloeuro ?? 0;
                 factura.totarticuloext = proforma.totarticuloext ?? 0;
                 factura.dcto = proforma.dcto ?? 0;

                 // Notes, reffactu and the accounts below are copied as they are, null included,
                 // with no fallback.
                 factura.notas = proforma.notas;
                 factura.notas2 = proforma.notas2;
                 factura.notas3 = proforma.notas3;
                 factura.notas4 = proforma.notas4;
                 factura.notas5 = proforma.notas5;
                 factura.notas6 = proforma.notas6;

                 factura.reffactu = proforma.reffactu;

                 factura.totanticipos = proforma.totanticipos ?? 0;

                 // The IRPF rate and account are copied only when an IRPF account code was passed
                 // in. With an empty ctaIRPF, the destination keeps whatever irpf and ctairpf it
                 // already had.
                 if (!String.IsNullOrEmpty(ctaIRPF)) {
                     factura.irpf = proforma.irpf ?? 0;
                     factura.ctairpf = proforma.ctairpf;
                 }
                 factura.iva = proforma.iva ?? 0;
                 factura.ctaiva = proforma.ctaiva;
                 factura.poriva = proforma.poriva ?? 0;
                 // A null surcharge in the proforma leaves the destination's porrecargo as it was
                 // instead of clearing it.
                 if ( proforma.porrecargo != null )
                     factura.porrecargo = proforma.porrecargo;
                 factura.ctahono = proforma.ctahono;
                 factura.cueconcli = proforma.cueconcli;
            } else {
                 // cabecera:
                 CubrirCamposObligatorios(factura);
                 // No proforma totals are copied in this branch. After CubrirCamposObligatorios
                 // the discount is forced to 0, and each of the four helpers below settles one
                 // account by looking up its code in the year anhoContable.
                 factura.dcto = 0;

                // Volcar las Cuentas
                //
                volcarIRPF(instancia, numEmpresa, proforma, factura, ctaIRPF, anhoContable, configuracion);
                // Unlike IRPF, the IVA, HONO and CUECONCLI helpers fall back to the proforma's
                // values when their code is empty or not found for the year.
                volcarIVA(instancia, numEmpresa, proforma, factura, ctaIVA, anhoContable);
                volcarHONO(instancia, numEmpresa, proforma, factura, ctaHONO, anhoContable);
                volcarCUECONCLI(instancia, numEmpresa, proforma, factura, ctaCUECONCLI, anhoContable);
            }
        }

        /// <summary>
        /// Sets the IRPF account and rate only when configuracion.bverirpf is 1 and ctaIRPF names
        /// an account found for anhoContable; otherwise the factura is left unchanged, with no
        /// fallback to the proforma. If the account has an IRPF type, a type with irpf 15 gives
        /// factura.irpf = 15, and a missing type or null rate gives 0. Without idirpf, the rate
        /// already on the factura stays.
        /// </summary>
        private void volcarIRPF(string instancia, int numEmpresa,  proforma proforma, IFactura factura, string ctaIRPF,
            int anhoContable, config configuracion)
        {

            cuentas oCuentaIRPF = null;
            if ( !String.IsNullOrEmpty(ctaIRPF) )
                oCuentaIRPF = Factorias.Servicios.Contabilidad.ObtenerCuentaContable(instancia, numEmpresa, ctaIRPF, anhoContable);
            // An empty code skips the lookup, so oCuentaIRPF stays null and this flag is false.
            var valorIRPFInformadoValido = (!String.IsNullOrEmpty(ctaIRPF) && oCuentaIRPF != null);

            if ( configuracion.bverirpf==1 && valorIRPFInformadoValido) {
                factura.ctairpf = ctaIRPF;
                if (oCuentaIRPF.idirpf!=null) {
                    var oTipoIrpf = Factorias.Servicios.Contabilidad.getTipoIrpf(instancia, numEmpresa, anhoContable, (int)oCuentaIRPF.idirpf);
                    factura.irpf = (decimal)(oTipoIrpf != null ? oTipoIrpf.irpf ?? 0 : 0);
                }
            }
        }

        /// <summary>
        /// Uses ctaIVA as the VAT account when it exists in anhoContable, and derives the rates
        /// from the account's VAT type if it has one. An account without idiva changes only ctaiva
        /// and keeps the factura's current iva, poriva and porrecargo. An empty or unknown code
        /// copies the proforma's VAT fields instead.
        /// </summary>
        private void volcarIVA(string instancia, int numEmpresa, proforma proforma, IFactura factura, string ctaIVA,
            int anhoContable)
        {
            // Si no hay valor en ctaiva la cuenta queda a null
            cuentas oCtaIVAInicial = null;
            if ( !String.IsNullOrEmpty(ctaIVA) )
                oCtaIVAInicial = Factorias.Servicios.Contabilidad.ObtenerCuentaContable(instancia, numEmpresa, ctaIVA, anhoContable);
            bool bCtaIvaInformadaYValida = !String.IsNullOrEmpty(ctaIVA) && oCtaIVAInicial != null;
            if ( bCtaIvaInformadaYValida ) {
                factura.ctaiva = ctaIVA;
                // Lo ideal es que la cuenta tenga tipo Iva, por eso comprobamos este campo
                // sobre la cuenta; si no, se mantienen los valores de iva y poriva de la factura
                if (oCtaIVAInicial.idiva != null) {
                    // Example: a type with iva 21 and recequ 5.2 gives poriva 21, iva 26.2 (rate
                    // plus surcharge) and porrecargo 5.2. A type that is not found gives poriva
                    // and iva 0.
                    var oTipoIvaActual = Factorias.Servicios.Contabilidad.getTipoIva(instancia, numEmpresa, anhoContable, (int)oCtaIVAInicial.idiva);
                    decimal valorIvaSinRecargo = (decimal)(oTipoIvaActual != null ? oTipoIvaActual.iva ?? 0 : 0);
                    decimal valorRecargo =  (decimal)(oTipoIvaActual != null ? oTipoIvaActual.recequ ?? 0 : 0);
                    factura.poriva = valorIvaSinRecargo;
                    factura.iva = valorIvaSinRecargo + valorRecargo;
                    // A zero surcharge leaves porrecargo as it was instead of writing 0 into it.
                    if (valorRecargo != 0)
                        factura.porrecargo = valorRecargo;
                }
            } else {
                // This fallback mirrors the non-"varios" branch: the proforma's VAT values are
                // copied, and a null porrecargo is not written.
                factura.iva = proforma.iva ?? 0;
                factura.ctaiva = proforma.ctaiva;
                factura.poriva = proforma.poriva ?? 0;
                if (proforma.porrecargo != null)
                    factura.porrecargo = proforma.porrecargo;
            }
        }

        /// <summary>
        /// ctahono takes ctaHONO only when that code exists as an account in anhoContable;
        /// otherwise the proforma's ctahono is kept, even if null. Only the code is stored, and
        /// nothing else from the found account is read.
        /// </summary>
        private void volcarHONO(string instancia, int numEmpresa, proforma proforma, IFactura factura, string ctaHONO, int anhoContable)
        {

            cuentas oCtaHonoInicial = null;
            if ( !String.IsNullOrEmpty(ctaHONO) )
                oCtaHonoInicial = Factorias.Servicios.Contabilidad.ObtenerCuentaContable(instancia, numEmpresa, ctaHONO, anhoContable);
            bool bCtaCUECONCLIInformadaYValida = !String.IsNullOrEmpty(ctaHONO) && oCtaHonoInicial != null;
            if ( bCtaCUECONCLIInformadaYValida ) {
                factura.ctahono = ctaHONO;
            } else {
                factura.ctahono = proforma.ctahono;
            }
        }

        /// <summary>
        /// Same rule as volcarHONO, applied to the client account: the given code if it exists in
        /// the year, otherwise the proforma's cueconcli.
        /// </summary>
        private void volcarCUECONCLI(string instancia, int numEmpresa, proforma proforma, IFactura factura, string ctaCUECONCLI, int anhoContable)
        {

            cuentas oCtaCUECONCLIInicial = null;
            if ( !String.IsNullOrEmpty(ctaCUECONCLI) )
                oCtaCUECONCLIInicial = Factorias.Servicios.Contabilidad.ObtenerCuentaContable(instancia, numEmpresa, ctaCUECONCLI, anhoContable);
            bool bCtaCUECONCLIInformadaYValida = !String.IsNullOrEmpty(ctaCUECONCLI) && oCtaCUECONCLIInicial != null;

            if ( bCtaCUECONCLIInformadaYValida ) {
                factura.cueconcli = ctaCUECONCLI;
            } else {
                factura.cueconcli = proforma.cueconcli;
            }
        }

        /// <summary>
        /// Recreates the source proforma's lines on the destination document and persists them one
        /// by one. With beliminar true, the source lines are deleted and no relation is recorded on
        /// the new lines. Otherwise each source line is marked as invoiced and updated with the
        /// destination key.
        /// </summary>
        private void crearILineasIFacturaDeProforma (string instancia, int numEmpresa, proforma proforma, IFactura factura, config configuracion,
                    bool btraspasaravarios, bool beliminar = false)
        {
            int tipoFactProf = 0;
            int? _inumex = null;
            int? _iyear = null;
            String serie = null;

            facturas facturaDS = null;
            // Las líneas de la factura serán de tipo linefact
            proforma proformaDS = null;

            // En este caso el linefact sería lineprof
            if ( factura is facturas) {
                // For an invoice destination, serie comes from the header and tipoFactProf stays
                // 0. For a proforma destination, serie stays null and tipoFactProf takes its
                // tipoprof. Both values are later written back on the source line.
                facturaDS = (facturas)factura;
                _inumex = facturaDS.inumexp;
                _iyear = facturaDS.iyear;
                serie = facturaDS.serie;
            } else {
                proformaDS = (proforma)factura;
                _inumex = proformaDS.inumexp;
                _iyear = proformaDS.iyear;
                tipoFactProf = ((proforma)factura).tipoprof;
            }

            // Lines are loaded by the source proforma's key (year, number, codsubusu, tipoprof),
            // not the destination's.
            var listaLineasProformaList = obtenerListaLineasProformaList(instancia, numEmpresa, proforma.yearfact, proforma.inumfactura, proforma.codsubusu, proforma.tipoprof);

            // Según el documento destino, las líneas se crean como linefact o lineprof
            foreach (var lineaProf in listaLineasProformaList) {

                // The line class follows the destination, linefact for an invoice and lineprof
                // otherwise; volcarDatosAILineaDeIFactura casts on the same pairing.
                ILinefact lineaFact;
                if ( factura is facturas)
                    lineaFact = new linefact();
                else
                    lineaFact = new lineprof();

                // Las líneas de tipo KIT y las incluidas en un kit no se insertan en el documento destino
                var bLineaPerteneceAKit = esLineaIFacturaLineaPertenecienteAKit(instancia, numEmpresa, lineaProf);
                // A line is left out when its tipo is "KIT" in any letter case, or when
                // esLineaIFacturaLineaPertenecienteAKit flags it. Only lines that pass reach the
                // copy, so bEsLineaNoPorDefecto is always false when volcarDatosAILinea is called.
                var bEsLineaNoPorDefecto = lineaProf.tipo.ToUpper() == "KIT" ? true : bLineaPerteneceAKit;
                if (!bEsLineaNoPorDefecto) {
                    // The copy runs before the insert so the row is stored with the destination's
                    // key rather than the proforma's.
                    volcarDatosAILinea(instancia, numEmpresa,  lineaProf, lineaFact, factura, 
                        proforma, btraspasaravarios, beliminar, bEsLineaNoPorDefecto);
                    //-------------------------------------------

                    // Crear la línea en la base de datos
                    if (lineaFact is linefact)
                        facturasDao.insertarLineaFactura(instancia, numEmpresa, (linefact)lineaFact);
                    else
                        proformasDao.insertarLineaProforma(instancia, numEmpresa, (lineprof)lineaFact);
                    //-------------------------------------------

                    // Si la factura tiene activado el parámetro para ver articulos
                    // se genera un movimiento en stock por cada honorario incluido
                    if (configuracion.bverArticulos != null && configuracion.bverArticulos != 0) {
                        // Sólo se crean movimientos de articulos tipo honorario
                        if (lineaProf.tipo.ToUpper() == HONORARIO) {
                            // Stock work happens only when bverArticulos is set and non-zero and
                            // the source line's tipo, upper-cased, equals HONORARIO.
                            ICuenta cuenta = null;
                            // Para origen cliente la cuenta se busca en las cuentas del cliente; si no, en las del expediente
                            if (factura.origen == "cli") {
                                // The account lookup uses the new line's fechaconcep and
                                // lineacuentas, copied from the source line. Missing expediente
                                // numbers, years or account lines are passed as 0.
                                cuenta = obtenerCuentaCliente(instancia, numEmpresa, _inumex ?? 0, lineaFact.fechaconcep,
                                    lineaFact.lineacuentas ?? 0);
                            } else {
                                cuenta = obtenerCuentaExpediente(instancia, numEmpresa, _inumex ?? 0, _iyear ?? 0, lineaFact.lineacuentas ?? 0,
                                    lineaFact.fechaconcep);
                            }

                            // For an invoice destination, the document class is cast from 0; for a
                            // proforma destination it is that proforma's tipoprof. The source
                            // line's tipoprof values 1 to 5 are compared below as they stand.
                            var tipoDocAFacturar = (ClaseCuenta)(facturaDS == null ? proformaDS.tipoprof : 0);
                            var bPresupuestoACliente = lineaProf.tipoprof == 2;
                            var bProformaACliente = lineaProf.tipoprof == 4;
                            var bAlbaranProfACliente = lineaProf.tipoprof == 1;

                            var bFacturandoOficial = tipoDocAFacturar == ClaseCuenta.OFICIAL;
                            var bLineaOrigenTipoAlbaranFacturandoOficial = tipoDocAFacturar == ClaseCuenta.ALBARAN;
                            var bLineaOrigenAlbaranProfAscendeAOficial = lineaProf.tipoprof == 5;
                            var bLineaOrigenFacturaAscendeAOficial = lineaProf.tipoprof == 3;

                            // Eliminar posible movimiento de stock ya vinculado a la línea
                            int idLineaMovStockCli = Factorias.Servicios.ServicioMovimientosStock.ExisteUnMovimientoArtSegcliDer(instancia, numEmpresa, lineaFact);
                            // A result of -1 means no movement is linked to the line yet.
                            // Otherwise the existing movement is deleted before a new one is
                            // created or associated below.
                            if (idLineaMovStockCli != -1) {
                                Factorias.Servicios.ServicioMovimientosStock.eliminarMovimientosStockSegclider(instancia, numEmpresa, idLineaMovStockCli);
                            }

                            // Si es una Fra ó Fra Proforma, hay que buscar un Albaran, Albaran-Prof.
                            // Pero si facturamos de una Proforma tb. hay que crear los movimientos de stock.
                            if ((bPresupuestoACliente | bProformaACliente | bAlbaranProfACliente) & bFacturandoOficial ||
                                (bPresupuestoACliente | bProformaACliente) & bLineaOrigenTipoAlbaranFacturandoOficial) {
                                // Hay que crear el movimiento
                                Factorias.Servicios.ServicioMovimientosStock.crearMovimientoStockDesdeCuenta(instancia, numEmpresa,
                                    cuenta, factura.fecha, factura.inumfactura, factura.yearfact, factura.codsubusu, serie, tipoDocAFacturar);
                                // For client origin, the account is linked to the new movement
                                // only when it carries both fechastock and lineastock.
                                if (factura.origen == "cli") {
                                    // Enlazar las cuentas con el movimiento de stock
                                    if (cuenta.fechastock != null && cuenta.lineastock != null) {
                                        Factorias.Servicios.ServicioMovimientosStock.enlazarCuentasConMovStock(instancia, numEmpresa, _inumex ?? 0,
                                            cuenta.dfecha, cuenta.linea, (DateTime)cuenta.fechastock, (int)cuenta.lineastock);
                                    }
                                }
                            } else {
                                // Asociar artículo o linea de movimiento de stock
                                var cuentaAFacturacion = obtenerCuentaCliente(instancia, numEmpresa, _inumex ?? 0, lineaProf.fechaconcep, lineaProf.lineacuentas ?? 0);

                                // `|` binds tighter than `&&`, so this reads as OFICIAL and (type
                                // 3 or type 5). The nested call differs only by passing true, and
                                // runs for a type 5 line into class ALBARAN.
                                if (bFacturandoOficial && bLineaOrigenFacturaAscendeAOficial | bLineaOrigenAlbaranProfAscendeAOficial) {
                                    // Asociar el movimiento
                                    Factorias.Servicios.ServicioMovimientosStock.AsociarMovimientoArticuloAFactura(instancia, numEmpresa, _inumex ?? 0, cuentaAFacturacion, factura,
                                        cuenta, false, serie);
                                } else {
                                    // When neither condition holds (for example a type 1 line into
                                    // ALBARAN), no movement is created or associated, although any
                                    // previous one was already deleted above.
                                    if (bLineaOrigenTipoAlbaranFacturandoOficial && bLineaOrigenAlbaranProfAscendeAOficial) {
                                        // Asociar el movimiento
                                        Factorias.Servicios.ServicioMovimientosStock.AsociarMovimientoArticuloAFactura(instancia, numEmpresa, _inumex ?? 0, cuentaAFacturacion, factura,
                                            cuenta, true, serie);
                                    }
                                }
                            }
                        }
                    }
                    //-------------------------------------------
                }

                // Si el valor "beliminar" está informado, borramos la línea de la proforma.
                // Si no, se guarda la relación de la línea de la proforma con el documento generado.
                if (beliminar) {
                    // Deletion is skipped only for lines flagged by the kit-membership check. A
                    // "KIT" line not flagged by that check is deleted even though it was never
                    // copied.
                    if (!bLineaPerteneceAKit)
                        proformasDao.eliminarLineaProforma(instancia, numEmpresa, lineaProf.inumfactura, lineaProf.yearfact, lineaProf.codsubusu, lineaProf.tipoprof, lineaProf.fechaconcep, lineaProf.linea);
                } else {
                    // Kit lines that were skipped are still marked as invoiced here. For an
                    // invoice destination, tipofactfacturada is 0; for a proforma destination,
                    // seriefacturada is null.
                    lineaProf.facturada = 1;
                    lineaProf.seriefacturada = serie;
                    lineaProf.tipofactfacturada = tipoFactProf;
                    lineaProf.inumfacturada = factura.inumfactura;
                    lineaProf.yearfacturada = factura.yearfact;
                    lineaProf.codsubusufacturada = factura.codsubusu;
                    proformasDao.actualizarLineaProforma(instancia, numEmpresa, lineaProf, lineaProf.fechaconcep);
                }
            }
        }

        /// <summary>
        /// Copia la línea de la proforma en la línea del documento destino, con la clave del destino. Si la proforma
        /// no se elimina, la línea nueva guarda la relación con la línea de origen.
        /// </summary>
        private void volcarDatosAILinea(string instancia, int numEmpresa, lineprof lineaOrigen, ILinefact lineaDestino, IFactura facturaDestino,
            proforma proforma, bool btraspasaravarios, bool beliminar, bool bEsLineaNoPorDefecto)
        {
            // typeof(ILinefact).GetProperties() returns only the properties declared on that
            // interface, so members specific to linefact or lineprof are not copied. Each
            // readable, writable, non-indexed one is copied from the source line, including its
            // key and relation fields, which the next steps overwrite.
            foreach (System.Reflection.PropertyInfo propiedad in typeof(ILinefact).GetProperties())
            {
                if (propiedad.CanRead && propiedad.CanWrite && propiedad.GetIndexParameters().Length == 0)
                    propiedad.SetValue(lineaDestino, propiedad.GetValue(lineaOrigen, null), null);
            }

            // This must follow the copy; otherwise the new line would keep the proforma's number,
            // year and codsubusu.
            volcarDatosAILineaDeIFactura(lineaDestino, facturaDestino);

            // When the source line is to be deleted, no relation is written, and these fields keep
            // whatever the reflection copy brought from the source line.
            if (!beliminar)
            {
                lineaDestino.inumproformarel = proforma.inumfactura;
                lineaDestino.yearproformarel = proforma.yearfact;
                lineaDestino.codsubusuproformarel = proforma.codsubusu;
                lineaDestino.tipoproformarel = proforma.tipoprof;
                lineaDestino.fechaconcepproformarel = lineaOrigen.fechaconcep;
                lineaDestino.lineaproformarel = lineaOrigen.linea;
            }
        }

        /// <summary>
        /// Gives the line the destination's number, year and codsubusu, plus serie for an invoice
        /// line or tipoprof for a proforma line. The casts assume the line class matches the
        /// document: an invoice with a lineprof, or a proforma with a linefact, throws
        /// InvalidCastException.
        /// </summary>
        private void volcarDatosAILineaDeIFactura (ILinefact lineaDestino, IFactura facturaDestino)
        {
            // Para Volcar los datos a las líneas de una factura
            facturas facturaDS = null;
            linefact lineaDS = null;

            proforma proformaDS = null;
            lineprof lineaProfDS = null;

            if (facturaDestino is facturas) {
                facturaDS = (facturas)facturaDestino;
                lineaDS = (linefact)lineaDestino;
            } else {
                proformaDS = (proforma)facturaDestino;
                lineaProfDS = (lineprof)lineaDestino;
            }

            lineaDestino.inumfactura = facturaDestino.inumfactura;
            lineaDestino.yearfact = facturaDestino.yearfact;
            lineaDestino.codsubusu = facturaDestino.codsubusu;
            if (facturaDS != null)
                lineaDS.serie = facturaDS.serie;
            else
                lineaProfDS.tipoprof = proformaDS.tipoprof;
        }
        #endregion
            // FIN -  MÉTODOS PRIVADOS

    }
}
