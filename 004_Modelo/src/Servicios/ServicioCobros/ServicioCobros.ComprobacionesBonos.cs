/*
 * Handles a company's payment forecasts, especially those for bonos. Most public methods pass a
 * query or update to cobrosDao, log any failure and throw a new exception with a Spanish message.
 * The bono path runs like this: buscarCobroPendiente asks for an existing pending forecast and, if
 * asked to, creates one through crearCobroDeBono. That method builds the header with
 * parsearPrevCobro, derives a single line with parsearLineaPrevCobro, which splits the total into
 * base, VAT and withholding through ObtenerBaseImpPorTotales, and stores both through
 * crearPrevisionCobro. Other methods map forecast lines to cuencli, facturas and proforma objects,
 * decide whether a forecast may be collected, and split a forecast in two for a partial charge.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioCobros
{
    public partial class ServicioCobros
    {
        #region Comprobadores
        #region PrevisionCobro
        public bool  EsProformaConPrevCobrosCobSoloImpagados(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
        {
            

            try
            {
                // The whole query runs in cobrosDao, and the parameters are passed through
                // unchanged.
                return cobrosDao.EsProformaConPrevCobrosCobSoloImpagados(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);
            }
            catch (Exception ex)
            {
                // The full exception text goes to the log first. The exception thrown next carries
                // only a fixed message and does not wrap the original, so callers have to read the
                // log for the real cause.
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar si una proforma tiene previsiones de cobro impagadas");
            }
        }
        #endregion
        #endregion

        #region Obtener
        #region BONOS
        public prevcobros obtenerCobroPendiente(string instancia, int numEmpresa, int idBono)
        {
            try
            {
                // Returns whatever cobrosDao returns. buscarCobroPendiente treats null as "no
                // pending forecast for this bono".
                return cobrosDao.obtenerCobroPendiente(instancia, numEmpresa, idBono);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener un cobro pendiente");
            }
        }

        #endregion BONOS
        #endregion

        #region Metodos
        #region PrevisionCobro
        public bool tieneCobrosImpagados(string instancia, int numEmpresa, int idBono)
        {
            try
            {
                // Answers from cobrosDao for the given bono id. Failures are logged in full and
                // replaced by a message-only exception.
                return cobrosDao.tieneCobrosImpagados(instancia, numEmpresa, idBono);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar si el bono tiene previsiones cobradas o imagadas");
            }
        }

        public bool ClienteConPrevisionesCobroEliminables(string instancia, int numEmpresa, int icodcli)
        {
            try
            {
                // Looks the client up by icodcli. Unlike the bono methods, the log entry here is
                // prefixed with a fixed Spanish label.
                return cobrosDao.ClienteConPrevisionesCobroEliminables(instancia, numEmpresa, icodcli);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener las previsiones de cobro de un cliente");
            }
        }

        public DataTable ObtenerPrevisionesCobro(string instancia, int numEmpresa, int cod, int? iyear = null, bool soloFacturadas = false)
        {
            try
            {
                // iyear and soloFacturadas go through as given, so a null year and false are also
                // the defaults the DAO receives when the caller leaves them out.
                return cobrosDao.ObtenerPrevisionesCobro(instancia, numEmpresa, cod, iyear, soloFacturadas);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener las previsiones de cobro sin facturar");
            }
        }

        public bool estaCobroEnDiario(prevcobros prevision)
        {
            // True only when the flag holds exactly "S". Any other value, null included, gives
            // false.
            return prevision.diariocobro == "S" ? true : false;
        }

        public bool estaImpagadoEnDiario(prevcobros prevision)
        {
            // Same rule as estaCobroEnDiario, but applied to the diarioimpagado flag: only "S"
            // counts as true.
            return prevision.diarioimpagado == "S" ? true : false;
        }

        public DataTable ObtenerICuentasCobroDeFracobro(string instancia,int numEmpresa,fracobro fracobro)
        {
            try
            {
                // The whole fracobro object is handed to the DAO. The log entry uses RecordError
                // with a short fixed label instead of the full text.
                return cobrosDao.ObtenerICuentasCobroDeFracobro(instancia, numEmpresa, fracobro);
            }
            catch (Exception e)
            {
                LogManager.RecordError("Cuentas de fracobro", e);
                throw new Exception("Error al obtener las cuentas del cobro");
            }
        }

        public void QuitarFracobroDePrevcobro(string instancia,int numEmpresa,fracobro fracobro,bool bImpagado=false)
        {
            try
            {
                 // Hands bImpagado to the DAO unchanged. This is a void method, so its only
                 // observable result is the side effect in the DAO.
                 cobrosDao.QuitarFracobroDePrevcobro(instancia, numEmpresa,fracobro, bImpagado);
            }
            catch (Exception ex)
            {
                // After logging, the same exception object is rethrown instead of a new one, so
                // callers see the original exception type.
                LogManager.RecordError("QuitarFracobroDePrevcobro", ex);               
                throw ex;
            }
        }

        public string  ObtenerCtaCobroDesdeFichaDelPrevcobro(string instancia,int numEmpresa,int inumexp,int iyear,string origen,string ctaDefecto=null)
        {
            try
            {
                // ctaDefecto defaults to null and goes through unchanged. Any fallback when no
                // account is found is decided in the DAO.
                return cobrosDao.ObtenerCtaCobroDesdeFichaDelPrevcobro(instancia, numEmpresa, inumexp, iyear, origen, ctaDefecto);
            }
            catch (Exception ex)
            {
                LogManager.RecordError("ObtenerCtaCobroDesdeFichaDelPrevcobro", ex);                
                throw ex;
            }
        }
        #endregion

        public prevcobros parsearPrevCobro(string instancia, int numEmpresa, bonos bono, decimal? importe, int ejercicio)
        {
            try
            {
                // The fallback accounts come from the configuration of the given fiscal year. The
                // client's own accounts win whenever they are non-empty.
                cueconta configCuentas = Factorias.Servicios.ServicioComun.obtenerConfiguracionCuentas(instancia, numEmpresa, ejercicio);
                // Resolves which client is billed. A non-null result replaces the bono's own
                // client, and the bono's client is then kept in icodclirelacionado.
                int? iCodCliAFacturar = Factorias.Servicios.ServicioClientes.ObtenerIcodcliClienteAFacturar(instancia, numEmpresa, bono.icodcliClientes);
                // The cast is safe because it only runs when iCodCliAFacturar is non-null.
                // Otherwise the bono's client is looked up directly.
                clientes cliente = Factorias.Servicios.ServicioClientes.buscarCliente(instancia, numEmpresa, iCodCliAFacturar!=null? (Int32)iCodCliAFacturar:bono.icodcliClientes, true);

                // Both dates are cut to the bono's registration date with no time part. A single
                // unit at the full amount makes total, fpreciounitario and baseimp all equal
                // importe. When the client has no account, ctacliente falls back to the fixed
                // literal "4300000000".
                prevcobros prevision = new prevcobros()
                {
                    idBonos = bono.id,
                    fecha = bono.FechaAlta.Date,
                    codsubusu = 0,
                    fechaingreso = bono.FechaAlta.Date,
                    ctacliente = String.IsNullOrEmpty(cliente.cuencont) ? "4300000000" : cliente.cuencont,
                    ctaiva = String.IsNullOrEmpty(cliente.ctaiva) ? configCuentas.iva : cliente.ctaiva,
                    ctairpf = cliente.ctairpf,
                    ctaingreso = String.IsNullOrEmpty(cliente.ctaventas) ? configCuentas.derechos : cliente.ctaventas,
                    concepto = "Bono: " + bono.Descripcion,
                    formapago = cliente.formapago,
                    factura = 0,
                    inumexp = cliente.icodcli,
                    icodclirelacionado = (iCodCliAFacturar != null) ? bono.icodcliClientes : (int?)null,
                    iyear = 0,
                    origen = "cli",
                    cobrado = 0,
                    fechacobro = null,
                    ctacajban = String.IsNullOrEmpty(cliente.ctacobrocli) ? configCuentas.contfact : cliente.ctacobrocli,
                    bproformarel = 0,
                    facturar = 0,
                    nombrecli = cliente.snombrecli,
                    total = importe,
                    unidades = 1,
                    fpreciounitario = importe,
                    baseimp = importe,
                    periodica = 0
                };

                // The forecast is only built here and not stored. crearCobroDeBono is where it
                // gets saved.
                return prevision;
            }
            catch (Exception ex)
            {
                // Any failure, including in the account or client lookups, ends up as the same
                // fixed message.
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener un cobro pendiente");
            }
        }

        public lineprevcobros parsearLineaPrevCobro(string instancia, int numEmpresa, int ejercicio, prevcobros cobro)
        {
            // A missing tax row, or a null column in it, gives a rate of 0, so the line is then
            // computed without VAT, surcharge or withholding.
            DataRow rowIva = Factorias.Servicios.ServicioFacturacion.obtenerTipoIva(instancia, numEmpresa, ejercicio, cobro.ctaiva);
            decimal poriva = (rowIva != null) ? Convert.ToDecimal(rowIva.Field<double?>("iva") ?? 0) : 0,
                porrecargo = (rowIva != null) ? Convert.ToDecimal(rowIva.Field<double?>("recequ") ?? 0) : 0;
            DataRow rowIrpf = Factorias.Servicios.ServicioFacturacion.obtenerTipoIrpf(instancia, numEmpresa, ejercicio, cobro.ctairpf);
            decimal porirpf = (rowIrpf != null) ? Convert.ToDecimal(rowIrpf.Field<double?>("irpf") ?? 0) : 0;
            // The total counts as tax-inclusive. VAT plus surcharge is passed as one rate and both
            // discounts are zero. Example: a total of 106 with 21% VAT and 15% withholding gives
            // 106 / (1 + 0.21 - 0.15) = 100.
            decimal fbaseimp = ObtenerBaseImpPorTotales(cobro.total ?? 0M, poriva + porrecargo, porirpf,0m,0m);
            // VAT and withholding are both rounded to two decimals.
            decimal fIva = Math.Round(fbaseimp * ((poriva + porrecargo) / 100), 2);
            // Continuing the example: VAT is 100 × 0.21 = 21 and withholding is 100 × 0.15 = 15.
            decimal fIrpf = Math.Round(fbaseimp * (porirpf / 100), 2);
            // The line base is rebuilt from the rounded total, so base + VAT − withholding equals
            // the rounded total exactly. In the example: 106 − 21 + 15 = 100.
            decimal fImporte = Math.Round(cobro.total ?? 0M, 2) - fIva + fIrpf;
            // The line copies accounts, concept, dates and the client reference from the header.
            // It is always typed "HONORARIO" with the unit "Ud".
            lineprevcobros lienaprev = new lineprevcobros()
            {
                fecha = cobro.fecha,
                codsubusu = 0,
                ctaingreso = cobro.ctaingreso,
                concepto = cobro.concepto,
                baseimp = fImporte,
                iva = fIva,
                irpf = fIrpf,
                total = cobro.total,
                ctaiva = cobro.ctaiva,
                ctairpf = cobro.ctairpf,
                unidades = cobro.unidades,
                fpreciounitario = Math.Round(fImporte, 2),
                porrecargo = porrecargo,
                poriva = poriva,
                porirpf = porirpf,
                tipo = "HONORARIO",
                tipounidad = "Ud",
                inumexp = cobro.inumexp,
                iyear = cobro.iyear,
                origen = cobro.origen
            };
            // The line is returned without being stored. The caller passes it to
            // crearPrevisionCobro or to another save call.
            return lienaprev;
        }

        public cuencli parsearCuenCli(string instancia, int numEmpresa, lineprevcobros lineprev)
        {
            // Nullable fields of the line (billing sub-user, client, invoice line) become 0 when
            // they are missing. All three output amounts take the line's base.
            cuencli cuenCli = new cuencli()
            {
                inumfactura = lineprev.inumfactura,
                yearfact = lineprev.yearfact,
                subusu = (!lineprev.subusufact.HasValue) ? 0 : lineprev.subusufact.Value,
                serie = lineprev.serie,
                tipoprof = lineprev.tipoprof,
                tipounidad = lineprev.tipounidad,
                sdescripcion = lineprev.concepto,
                unidad = Convert.ToString(lineprev.unidades),
                poriva = lineprev.poriva,
                ctairpf = lineprev.ctairpf,
                ctaiva = lineprev.ctaiva,
                icodcli = (!lineprev.inumexp.HasValue) ? 0 : lineprev.inumexp.Value,
                idalmacen = lineprev.idalmacen,
                lote = lineprev.lote,
                lineaoporcuen = lineprev.lineacuentas,
                linea = (!lineprev.linealinefact.HasValue) ? 0 : lineprev.linealinefact.Value,
                iva = lineprev.poriva + ((lineprev.porrecargo == null) ? 0 : lineprev.porrecargo),
                irpf = lineprev.porirpf,
                idpeticion = lineprev.id,
                dfecha = lineprev.fecha,
                notas = lineprev.notas,
                fsalidas = lineprev.baseimp,
                fsalidaseuro= lineprev.baseimp,
                fsalidasext = lineprev.baseimp,
                dctolinea = lineprev.pordctolinea,
                fpreciounitario = lineprev.fpreciounitario,
                idartstock = lineprev.idarticulo,
                unidades = lineprev.unidades,
                bselloteauto = lineprev.bselloteauto,
                porrecargo = lineprev.porrecargo,
                bhonoarticulo = lineprev.bhonoarticulo,
                stipo = lineprev.tipo
            };

            // The income account is only copied when it is non-empty. Otherwise CtaServArt keeps
            // whatever value the cuencli constructor gives it.
            if (!string.IsNullOrEmpty(lineprev.ctaingreso)) cuenCli.CtaServArt = lineprev.ctaingreso;

            // Looks up a client activity record linked to this forecast line. Its date and line
            // number are copied only when one is found.
            segcli seg = Factorias.Servicios.ServicioHistorial.buscarActuacionClienteLineaPrevisionCobro(instancia, numEmpresa, cuenCli.icodcli, lineprev.id);
            if (seg != null)
            {
                cuenCli.FechaSeg = seg.dfechaact;
                cuenCli.LineaSeg = seg.linea;
            }

            cuenCli.totalportotales = lineprev.total;

            // Attaches the records linked to this forecast line, found through
            // GetSegOdontTratamientosCobros.
            cuenCli.segodontorigen = Factorias.Servicios.ServicioCobros.GetSegOdontTratamientosCobros(instancia, numEmpresa, lineprev.id);

            return cuenCli;
        }

        private facturas parsearFacturadesdePrevision(string instancia, int numEmpresa, prevcobros prev, int numFactura, DateTime fechaContabilidadFactura, DateTime fechaFactura, string serieFactura, clientes cliente, List<cuencli> conceptos)
        {
            // yearfact and codsubusu are read with .Value, so the forecast has to carry both
            // before it is turned into an invoice. A missing iyear becomes 0.
            facturas factura = new facturas()
            {
                fechaconta = fechaContabilidadFactura,
                inumfactura = numFactura,
                fecha = fechaFactura,
                inumexp = prev.inumexp,
                serie = serieFactura,
                irpf = prev.irpf,
                iva = prev.iva,
                iyear = (!prev.iyear.HasValue) ? 0 : prev.iyear,
                yearfact = prev.yearfact.Value,
                dfechaopor = prev.dfechaOpor,
                codsubusu = prev.codsubusu.Value,
                formapago = prev.formapago,
                notas = prev.notas,
                poriva = prev.poriva,
                nombrecli = cliente.snombrecli,
                IBAN = cliente.IBAN,
                BicSwift = cliente.BicSwift,
                ctaiva = cliente.ctaiva,
                ctairpf = cliente.ctairpf
            };

            // With no client account, the account is built as "43" padded with zeros to the group
            // plus subgroup digits. For example, digigrupo 4 and digisubgrupo 6 give "43" plus 8
            // zeros.
            if (!String.IsNullOrEmpty(cliente.cuencont))
                factura.cueconcli = cliente.cuencont;
            else
            {
                config conf = Factorias.FactoriaDAOs.ComunDAO.obtenerConfiguracionEmpresa(instancia, numEmpresa, true);
                factura.cueconcli = "43" + new String('0', conf.digigrupo - 2 + conf.digisubgrupo);
            }

            // The client's address and tax id are copied onto the invoice so it holds its own copy
            // of those details.
            factura.domiciliocli = cliente.sdomiciliocli;
            factura.poblacioncli = cliente.spoblacioncli;
            factura.provinciacli = cliente.sprovinciacli;
            factura.codpostalcli = cliente.scodpostalcli;
            factura.nifcli = cliente.snifcli;

            return factura;
        }

        private proforma parsearProformaadesdePrevision(string instancia, int numEmpresa, prevcobros prev, int numFactura, DateTime fechaFactura, clientes cliente, List<cuencli> conceptos)
        {
            // yearfact, subusufact and inumexp are read with .Value, so all three must be set. The
            // proforma is always created with tipoprof 1.
            proforma p = new proforma(Servicios.ServicioFacturacion.ClaseCuenta.COBRO_DESCUENTO)
            {
                inumfactura = numFactura,
                yearfact = prev.yearfact.Value,
                codsubusu = prev.subusufact.Value,
                tipoprof = 1,
                fecha = fechaFactura,
                inumexp = prev.inumexp.Value,
                iyear = (prev.iyear.HasValue) ? prev.iyear.Value : 0,
                irpf = prev.irpf,
                iva = prev.iva,
                poriva = prev.poriva,
                ctaiva = cliente.ctaiva,
                ctairpf = cliente.ctairpf,
                nombrecli = cliente.snombrecli,
                domiciliocli = cliente.sdomiciliocli,
                poblacioncli = cliente.spoblacioncli,
                provinciacli = cliente.sprovinciacli,
                codpostalcli = cliente.scodpostalcli,
                IBAN = cliente.IBAN,
                BicSwift = cliente.BicSwift,
                nifcli = cliente.snifcli
            };

            if (!String.IsNullOrEmpty(cliente.cuencont))
                p.cueconcli = cliente.cuencont;
            else                
            {
                config conf = Factorias.FactoriaDAOs.ComunDAO.obtenerConfiguracionEmpresa(instancia, numEmpresa, true);
                // Same fallback as for invoices: "43" followed by digigrupo − 2 + digisubgrupo
                // zeros.
                p.cueconcli = "43" + new String('0', conf.digigrupo - 2 + conf.digisubgrupo);
            }        

            p.dfechaopor = prev.dfechaOpor;
            p.formapago = prev.formapago;
            p.notas = prev.notas;

            return p;
        }

        /// <summary>
        /// Works back from a total that already has discounts, VAT and withholding applied, to the
        /// taxable base. Every rate is a percentage, divided by 100.
        /// With d = general discount, l = line discount, i = VAT
        /// plus surcharge and w = withholding, each as a fraction, the divisor factors as (1 - l)(1
        /// - d)(1 + i - w). The long expressions below are that product written out term by term.
        /// Worked example: a total of 121 with a VAT fraction of 0.21 and no withholding or
        /// discounts gives 121 / 1.21 = 100. When the divisor comes to zero, the total is returned
        /// unchanged, so there is never a division by zero.
        /// </summary>
        public decimal ObtenerBaseImpPorTotales(decimal ftotal, decimal fporiva, decimal fporirpf, decimal fpordcto = 0, decimal fpordctolinea = 0)
        {
                    // With no line discount, the divisor collapses to (1 − d)(1 + i − w). Example:
                    // a 20% general discount and 21% VAT give 0.8 × 1.21 = 0.968, so a total of
                    // 96.8 gives back 100.
                    if(fpordctolinea == 0) {
                        if(1-fpordcto/100+fporiva/100-fpordcto/100*(fporiva/100)-fporirpf/100+fpordcto/100*(fporirpf/100)!=0)return(ftotal/(1-fpordcto/100+fporiva/100-fpordcto/100*(fporiva/100)-fporirpf/100+fpordcto/100*(fporirpf/100)));else
                        return ftotal;}else
                        if(1-fpordctolinea/100-fpordcto/100+fpordctolinea/100*(fpordcto/100)+fporiva/100-fpordctolinea/100*(fporiva/100)-fpordcto/100*(fporiva/100)+
                        fpordctolinea/100*(fpordcto/100)*(fporiva/100)-fporirpf/100+fpordctolinea/100*(fporirpf/100)+fpordcto/100*(fporirpf/100)-
                        fpordctolinea/100*(fpordcto/100)*(fporirpf/100)!=0)
                        return(ftotal/(1-fpordctolinea/100-fpordcto/100+fpordctolinea/100*((fpordcto/100))+fporiva/100-fpordctolinea/100*(fporiva/100)-fpordcto/100*(fporiva/100)+
                        fpordctolinea/100*(fpordcto/100)*(fporiva/100)-fporirpf/100+fpordctolinea/100*(fporirpf/100)+fpordcto/100*(fporirpf/100)-
                        fpordctolinea/100*(fpordcto/100)*(fporirpf/100)));
                    else
                        return ftotal;
        }

        public void crearCobroParcial(string instancia, int numEmpresa, bonos bono, prevcobros prevcobro, decimal importe, int ejercicio)
        {
            // Only the first line of the existing forecast is adjusted, so the method assumes the
            // forecast has a single line, as crearCobroDeBono creates.
            List<lineprevcobros> lineas = obtenerListaLineasPrevisionCobro(instancia, numEmpresa, prevcobro.id);
            lineprevcobros lineacobro = lineas[0];
            if (lineacobro == null)
                return;
            // The new forecast holds the remainder and copies accounts and dates from the
            // original. It uses the bono's client as inumexp rather than the original's inumexp.
            // Example: an original total of 100 and an importe of 40 give a new forecast with a
            // total of 60.
            prevcobros cobro = new prevcobros()
            {
                idBonos = bono.id,
                fecha = prevcobro.fecha,
                codsubusu = 0,
                fechaingreso = prevcobro.fechaingreso,
                ctacliente = prevcobro.ctacliente,
                ctaiva = prevcobro.ctaiva,
                ctairpf = prevcobro.ctairpf,
                ctaingreso = prevcobro.ctaingreso,
                concepto = prevcobro.concepto,
                formapago = prevcobro.formapago,
                factura = 0,
                inumexp = bono.icodcliClientes,
                iyear = 0,
                origen = "cli",
                cobrado = 0,
                fechacobro = null,
                ctacajban = prevcobro.ctacajban,
                bproformarel = 0,
                facturar = 0,
                nombrecli = prevcobro.nombrecli,
                total = prevcobro.total - importe,
                unidades = 1,
                fpreciounitario = importe,
                baseimp = prevcobro.total - importe,
                periodica = 0
            };

            // The remainder's line is recomputed from its total through the same tax split used
            // for new bono charges, and it is stored before the original line is changed.
            lineprevcobros lineacobrobono = parsearLineaPrevCobro(instancia, numEmpresa, ejercicio, cobro);
            crearPrevisionCobro(instancia, numEmpresa, cobro, new List<lineprevcobros> { lineacobrobono }, false, false);

            //Actualizar el precio de la línea en la previsión del cliente tal y como se ha puesto
            lineacobro.baseimp = importe;
            // The original line is then set to the charged amount, with base, total and unit price
            // all equal to importe. Continuing the example, it becomes 40.
            lineacobro.total = importe;
            lineacobro.fpreciounitario = importe;
            actualizarLineaPrevisionCobro(instancia, numEmpresa, lineacobro, true, true);
        }

        /// <summary>
        /// The checks run in order and the first one that fails returns false, with the reason in
        /// mensaje. It returns true only if none of them apply.
        /// </summary>
        public bool ComprobarCobrarBono(string instancia, int numEmpresa, prevcobros prevcobro, out string mensaje)
            {
            mensaje = "";

            // A forecast already marked as collected (cobrado == 1) is rejected before any lookup
            // runs.
            if (prevcobro.cobrado == 1)
            {
                mensaje = "La previsión ya ha sido cobrada.";
                return false;
            }
            else
            {
                // These two lookups reject forecasts tied to a receipt, whether or not that
                // receipt has been put into a remittance.
                if (previsionCobroPerteneceAReciboSinRemesar(instancia, numEmpresa, prevcobro.id))
                {
                    mensaje = "No se puede cobrar el recibo porque no pertenece a una remesa.";
                    return false;
                }
                else
                {
                    if (previsionCobroPerteneceAReciboRemesado(instancia, numEmpresa, prevcobro.id))
                    {
                        mensaje = "La previsión pertenece al recibo de una remesa.";
                        return false;
                    }
                    else
                    {
                        // factura == 1 counts as invoiced only when number, year, sub-user and
                        // series are all present. With any of them null, the check passes.
                        if (prevcobro.factura == 1 && prevcobro.inumfactura != null && prevcobro.yearfact != null && prevcobro.subusufact != null && prevcobro.serie != null)
                        {
                            mensaje = "La previsión pertenece a una factura.";
                            return false;
                        }
                        else
                        {
                            // factura == 2 counts as a proforma only when number, year, sub-user
                            // and tipoprof are all present.
                            if (prevcobro.factura == 2 && prevcobro.inumfactura != null && prevcobro.yearfact != null && prevcobro.subusufact != null && prevcobro.tipoprof != null)
                            {
                                mensaje = "La previsión pertenece a una proforma.";
                                return false;
                            }
                            else
                            {
                                return true;
                            }
                        }
                    }
                }
            }
        }

        public prevcobros buscarCobroPendiente(string instancia, int numEmpresa, bonos bono, int ejercicio, bool bcrearcobro, decimal? importe = null)
        {
            try
            {
                // An existing pending forecast for the bono always wins, so importe is ignored
                // when one is found.
                prevcobros cobro = obtenerCobroPendiente(instancia, numEmpresa, bono.id);
                // A new forecast is created only when none is found and bcrearcobro is true.
                // Otherwise null can come back to the caller.
                if (cobro == null && bcrearcobro)
                    cobro = crearCobroDeBono(instancia, numEmpresa, bono, ejercicio, importe);
                return cobro;
            }
            catch (Exception ex)
            {
                // Failures from both the lookup and the creation end up here as the same fixed
                // message.
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar un cobro pendiente de un bono");
            }
        }

        public prevcobros crearCobroDeBono(string instancia, int numEmpresa, bonos bono, int ejercicio, decimal? importe)
        {
            // An explicit importe overrides the bono's ImporteReal. The header has to be built
            // first, because the line reads its accounts and total from it.
            prevcobros prevision = parsearPrevCobro(instancia, numEmpresa, bono, (importe ?? bono.ImporteReal), ejercicio);
            lineprevcobros lineaprev = parsearLineaPrevCobro(instancia, numEmpresa, ejercicio, prevision);

            // The header and its single line are stored together. The returned object is the same
            // instance that was passed to crearPrevisionCobro.
            crearPrevisionCobro(instancia, numEmpresa, prevision, new List<lineprevcobros>() { lineaprev }, false, false);

            return prevision;
        }

        public bool TieneCobrosaAlumnos(string instancia, int numEmpresa, int inumexp, int iyear, int lineaexpAlum)
        {
            try
            {
                // Takes the student's record, year and line number straight through to cobrosDao.
                return cobrosDao.TieneCobrosaAlumnos(instancia, numEmpresa, inumexp, iyear, lineaexpAlum);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar los cobros del alumno");
            }
        }

        public bool TieneCobrosaAlumnosNoPendientes(string instancia, int numEmpresa, int inumexp, int iyear, int lineaexpAlum)
        {
            try
            {
                // Same parameters as TieneCobrosaAlumnos, but the question goes to the DAO's
                // non-pending variant.
                return cobrosDao.TieneCobrosaAlumnosNoPendientes(instancia, numEmpresa, inumexp, iyear, lineaexpAlum);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar los cobros pendientes del alumno");
            }
        }
        #endregion
    }
}
