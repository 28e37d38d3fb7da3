/*
 * Moves a proforma to another client and merges several proformas into one new official invoice or
 * proforma. The merge checks every source first, then creates the header and copies each source's
 * lines into it. It marks each source as invoiced, recalculates totals, applies optional IVA data
 * and a payment method, and advances the number counter. The client transfer does all its writes
 * inside one transaction scope, which is completed only at the end.
 */
namespace Modelo.Servicios.ServicioFacturacion
{
    using System;
    using System.Collections.Generic;
    using Modelo.Contexto;
    using Modelo.Entidades;
    using static Modelo.Factorias.Servicios;

    public partial class ServicioFacturacion
    {
        /// <summary>
        /// La factura (o proforma, sin serie) tiene recibos; mensaje dice si están remesados o no.
        /// </summary>
        public bool EsFacturaConRecibosORecibosRemesados(ContextoUsu contexto, int yearfact, int inumfactura, int codsubusu, string serie, out string mensaje)
        {
            mensaje = null;
            // Remittance is checked first, so when both conditions hold the message reads "recibos
            // remesados".
            if (this.facturasDao.tieneRecibosRemesados(contexto.instancia, contexto.numEmpresa, yearfact, inumfactura, codsubusu, serie))
                mensaje = "recibos remesados";
            else if (this.facturasDao.tieneRecibos(contexto.instancia, contexto.numEmpresa, yearfact, inumfactura, codsubusu, serie))
                mensaje = "recibos";
            // mensaje stays null only when there are no receipts, and that null is what produces
            // false.
            return mensaje != null;
        }

        /// <summary>
        /// Deja en la factura el IVA elegido (cuenta, porcentaje, recargo) y lo lleva a todas sus
        /// líneas, recalculando los totales.
        /// </summary>
        private void aplicarDatosIvaFactura(string instancia, int numEmpresa, facturas factura, datoscontables datosIva)
        {
            // The saved invoice is reloaded by its keys, so only those keys are read from the
            // object passed in. If nothing is found, nothing is applied.
            facturas guardada = obtenerFactura(instancia, numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, factura.serie, true);
            if (guardada == null)
                return;
            guardada.ctaiva = datosIva.ctaiva;
            guardada.poriva = datosIva.poriva;
            guardada.iva = datosIva.iva;
            guardada.porrecargo = datosIva.porrecargo;
            actualizarFactura(instancia, numEmpresa, guardada.inumfactura, guardada.yearfact, guardada.codsubusu, guardada.serie, guardada);
            // Recalculation runs after the header update, so the new IVA reaches the lines and the
            // totals.
            recalcularTotalesFacturaAlCambiarDctoIvaIrpf(instancia, numEmpresa, guardada.inumfactura, guardada.yearfact, guardada.codsubusu, guardada.serie, true, false, false);
        }

        /// <summary>
        /// Pasa la proforma al cliente icodcli: sus datos de cliente y, si es de cliente, sus
        /// cuentas (con las líneas que las enlazan, renumeradas si la clave ya existe en el nuevo
        /// cliente). Devuelve false si el cliente no existe.
        /// </summary>
        public bool TraspasarFacturaAOtroCliente(string instancia, int numEmpresa, proforma proforma, int icodcli)
        {
            // An unknown client returns false before any transaction opens.
            clientes cliente = ServicioClientes.buscarCliente(instancia, numEmpresa, icodcli, false);
            if (cliente == null)
                return false;
            using (DAOs.Factorias.MNTransactionScope scope = DAOs.Factorias.TransactionUtils.Create(new Modelo.Tuplas.TuplaBD(instancia, numEmpresa)))
            {
                // For proformas not of origin 'exp', inumexp holds the client code. That is why it
                // is read as the old client and later replaced.
                if (proforma.origen != "exp")
                {
                    int old_icodcli = proforma.inumexp;
                    foreach (ICuenta cuenta in obtenerListaCuentas(instancia, numEmpresa, proforma))
                    {
                        cuencli cuentaCliente = cuenta as cuencli;
                        // Only client accounts of the old client are moved; any other account in
                        // the list is skipped.
                        if (cuentaCliente == null || cuentaCliente.icodcli != old_icodcli)
                            continue;
                        int old_linea = cuentaCliente.linea;
                        cuentaCliente.icodcli = icodcli;
                        // Update finds the row by its old client and line. linea is then read
                        // again, so cambiarCuentaLineasProforma relinks the proforma lines to
                        // whatever line the account ended up with.
                        this.cuentasClientesDao.Update(instancia, numEmpresa, cuentaCliente, old_icodcli, old_linea, cuentaCliente.dfecha);
                        this.proformasDao.cambiarCuentaLineasProforma(instancia, numEmpresa, proforma, old_icodcli, cuentaCliente.dfecha, old_linea, icodcli, cuentaCliente.linea);
                    }
                    // Expediente proformas keep their expediente numbers; only their client data
                    // below changes.
                    proforma.inumexp = icodcli;
                }
                proforma.nombrecli = cliente.snombrecli;
                proforma.nifcli = cliente.snifcli;
                proforma.domiciliocli = cliente.sdomiciliocli;
                proforma.poblacioncli = cliente.spoblacioncli;
                proforma.provinciacli = cliente.sprovinciacli;
                proforma.codpostalcli = cliente.scodpostalcli;
                this.proformasDao.actualizarProforma(instancia, numEmpresa, proforma);
                // Complete is reached only after every write has succeeded. An exception before it
                // leaves the scope disposed without being completed.
                scope.Complete();
            }
            return true;
        }

        /// <summary>
        /// Agrupa las proformas dadas en un único documento nuevo (factura oficial o proforma del
        /// tipo tipoProformaFinal): el documento se da de alta con la cabecera dada, recibe las
        /// líneas de cada proforma, que queda marcada como facturada en él, y sus totales se
        /// calculan de sus líneas. Devuelve vacío si todo fue bien o el aviso para el usuario.
        /// </summary>
        public string agruparRegistrosSeleccionados(string instancia, int numEmpresa, IFactura factura, clientes cliente, config configuracion, int tipoProformaFinal,
            DateTime? fechaCuenta, int ejercicio, string cuentaDerechos, List<proforma> proformas, datoscontables datosIva)
        {
            string mensaje;
            // An empty or null list returns a message and writes nothing.
            if (proformas == null || proformas.Count == 0)
                return "No hay registros que agrupar.";
            foreach (proforma origen in proformas)
            {
                // All sources are checked before anything is written. The first one with invoiced
                // parts returns its message.
                if (this.esProformaConPartesFacturadas(instancia, numEmpresa, origen, out mensaje, "traspasar"))
                    return mensaje;
            }

            // A facturas object takes the official-invoice path; anything else is handled as a
            // proforma.
            facturas newFac = factura as facturas;
            proforma newProf = factura as proforma;
            if (newFac != null)
            {
                // The number must be free both among invoices and in the accounting journal. The
                // message shows serie/number/year, omitting the serie when it is empty.
                if (this.existeNúmeroFactura(instancia, numEmpresa, factura.yearfact, factura.inumfactura, factura.codsubusu, newFac.serie, configuracion.bAltaFactUsu)
                    || Modelo.Factorias.Servicios.Contabilidad.existeNumeroFacturaEnDiario(instancia, numEmpresa, ejercicio, newFac.inumfactura, newFac.codsubusu, newFac.serie, configuracion.bAltaFactUsu))
                    return "Ya existe una factura con el número " + (string.IsNullOrEmpty(newFac.serie) ? "" : newFac.serie + "/") + factura.inumfactura + "/" + factura.yearfact + ". Para dar de alta la factura actualice el contador de facturas.";
            }
            else if (this.existeNúmeroProforma(instancia, numEmpresa, factura.yearfact, factura.inumfactura, newProf.tipoprof))
                return "Ya existe una factura con el número " + factura.inumfactura + "/" + factura.yearfact + ". Para dar de alta la factura actualice el contador de facturas.";

            // With no client given, the client of the first proforma (its inumexp) is used.
            int icodcli = cliente != null ? cliente.icodcli : proformas[0].inumexp;
            // The honorarium account is filled with cuentaDerechos only when the header has none.
            if (string.IsNullOrEmpty(factura.ctahono))
                factura.ctahono = cuentaDerechos;
            if (newFac != null)
            {
                newFac.inumexp = icodcli;
                // inumexp carries the client code and iyear is 0, the form used for client
                // documents.
                newFac.iyear = 0;
                if (fechaCuenta != null)
                    newFac.fechaconta = fechaCuenta;
                // The header is created with no accounts; its lines come later from the proformas.
                this.crearFacturaCliente(instancia, numEmpresa, icodcli, newFac, (List<cuencli>)null, false);
            }
            else
            {
                newProf.inumexp = icodcli;
                newProf.iyear = 0;
                newProf.tipoprof = tipoProformaFinal;
                this.crearProformaCliente(instancia, numEmpresa, icodcli, newProf, (List<cuencli>)null, (ClaseCuenta)tipoProformaFinal, false);
            }

            foreach (proforma origen in proformas)
            {
                // The lines of each source are copied into the new document in list order.
                this.crearILineasIFacturaDeProforma(instancia, numEmpresa, origen, factura, configuracion, false, false);
                if (newFac != null)
                    origen.seriefacturada = newFac.serie;
                origen.inumfacturada = factura.inumfactura;
                origen.yearfacturada = factura.yearfact;
                origen.codsubusufacturada = factura.codsubusu;
                // 0 marks an official invoice; otherwise the final proforma type is stored.
                origen.tipofactfacturada = newFac != null ? 0 : tipoProformaFinal;
                // facturada = 1 and the facturada keys link each source to the new document.
                origen.facturada = 1;
                this.proformasDao.actualizarProforma(instancia, numEmpresa, origen);
            }

            if (newFac != null)
            {
                // Totals are computed only after every line has been added, which is why this step
                // follows the loop.
                this.recalcularTotalesFacturaAlCambiarDctoIvaIrpf(instancia, numEmpresa, newFac.inumfactura, newFac.yearfact, newFac.codsubusu, newFac.serie, false, false, false);
                if (datosIva != null)
                    this.aplicarDatosIvaFactura(instancia, numEmpresa, newFac, datosIva);
                // The invoice is reloaded so the payment method is built from the stored totals,
                // after any IVA change.
                newFac = obtenerFactura(instancia, numEmpresa, newFac.yearfact, newFac.inumfactura, newFac.codsubusu, newFac.serie, true);
                // The payment method is taken from the first proforma.
                this.crearFormaPago(instancia, numEmpresa, proformas[0], newFac, false, false, false, false, false);
                // The counter for the serie is set to the new number plus one; for example,
                // invoice 120 leaves 121.
                this.actualizarContadorFactura(instancia, numEmpresa, ClaseCuenta.OFICIAL, newFac.serie, factura.inumfactura + 1, EContadorSeleccionado.ContadorFacturas1);
            }
            else
            {
                this.recalcularTotalesProformaAlCambiarDctoIvaIrpf(instancia, numEmpresa, newProf.inumfactura, newProf.yearfact, newProf.codsubusu, newProf.tipoprof, false, false, false);
                // Collection previsiones are generated only for proforma type 3 with a prevision
                // payment method, using the proforma as reloaded after recalculation.
                if (newProf.tipoprof == 3 && EsFormaCobroPrevision(instancia, newProf.formapago))
                    ServicioCobros.generarPrevisionesCobroNuevaFactura(instancia, numEmpresa, obtenerProforma(instancia, numEmpresa, newProf.yearfact, newProf.inumfactura, newProf.codsubusu, newProf.tipoprof));
                // Proformas advance the counter for their own type, with no serie.
                this.actualizarContadorFactura(instancia, numEmpresa, (ClaseCuenta)newProf.tipoprof, null, factura.inumfactura + 1, EContadorSeleccionado.ContadorFacturas1);
            }
            return string.Empty;
        }
    }
}
