/*
 * Invoicing service methods that sit between the presentation layer and the invoice, proforma and
 * collection DAOs. A private helper collapses the invoice line rows of a DataTable into one row
 * per invoice and account, recomputing tax and totals. The main workflow copies the collection
 * forecasts of an invoice as negated forecasts on its credit (abono) invoice, building a receipt
 * when the source belonged to a remitted receipt. The remaining public methods forward to
 * FactoriaDAOs and log any exception with the instance name. They then rethrow it, replace it with
 * an Exception carrying a Spanish message, or return false. Updating a proforma also refreshes its
 * related tables when its key changes.
 */
using System;
using Modelo.Entidades;
using Modelo.DAOs;
using Modelo.DAOs.Factorias;
using Modelo.Factorias;
using Modelo.Logs;
using System.Management.Instrumentation;
using System.Collections.Generic;

/*
    El servicio es un componente de la aplicación que básicamente hace de puente
    entre los elementos de presentación y los del modelo, normalmente en los servicios
    se realiza la lógica de negocio de la aplicación (esto es, conectar unas acciones con otras
    realizar transformaciones sobre los datos, ...etc) Además los servicios son el elemento de la aplicación 
    que gestionan las transacciones. También realizan el papel de cortafuegos, de manera que si se producen
    excepciones en algún elemento del modelo estas son capturadas y "relanzadas" con otra excepción desde el 
    servicio. Esto ayuda a una mejor gestión de las excepciones, realizar acciones correspondientes y mantener 
    un menor acoplamiento entre los diferentes componentes de la aplicación.
 */
namespace Modelo.Servicios.ServicioFacturacion
{
	public partial class ServicioFacturacion
	{
        /// <summary>
        /// Collapses the rows of datos in place so each invoice and account keeps one row with
        /// summed amounts, and drops rows without numcta. The first row seen for a key survives and
        /// has baseimp, totaliva, recargovalor, total and totalIrpfEuro overwritten with computed
        /// values. Later rows with that key add into it and are removed. Example: base 100 at rate
        /// 21 with 15 withheld and base 50 at rate 10 with none share a key, giving one row of base
        /// 150, totaliva 26, total 161, totalIrpfEuro 15.
        /// </summary>
        private void agruparLineFact(System.Data.DataTable datos)
        {
            // Maps each grouping key to its surviving row, so later rows with the same key can be
            // added into it.
            Dictionary<string, System.Data.DataRow> lineasFactAgrupadas = new Dictionary<string, System.Data.DataRow>();
            // Rows are collected here and removed only after the loop, because removing from
            // datos.Rows while enumerating it would make the foreach throw.
            List<System.Data.DataRow> lineasAEliminar = new List<System.Data.DataRow>();

            foreach (System.Data.DataRow factura in datos.Rows)
            {
                String codctacli = FactoriaConexionSqlServer.getNullableString(factura["numcta"]);
                if (String.IsNullOrEmpty(codctacli))
                {
                    // A row with a null or empty account cannot be grouped and is discarded.
                    lineasAEliminar.Add(factura);
                }
                else
                {
                    // The key combines invoice number, year, codsubusu, serie and account, so
                    // lines of one invoice posted to different accounts stay in separate rows.
                    String key = String.Format("Num:{0},Año:{1},Usu:{2},Serie:{3},Cuenta:{4}", factura["numfactura"], factura["ano"], factura["codsubusu"], factura["serie"], codctacli);

                    // baseimp must hold a decimal; a DBNull value would make this cast throw an
                    // InvalidCastException, which this method does not catch.
                    decimal baseimp = (decimal)factura["baseimp"];

                    Nullable<decimal> porimpuesto = FactoriaConexionSqlServer.getNullableDecimal(factura["porimpuesto"]);
                    Nullable<decimal> recargo = FactoriaConexionSqlServer.getNullableDecimal(factura["recargo"]);
                    Nullable<decimal> totalIrpfEuro = FactoriaConexionSqlServer.getNullableDecimal(factura["totalIrpfEuro"]);
                    //Si es una retención no dejamos porimpuesto = null porque nos da error
                    decimal impuesto = porimpuesto != null ? (decimal)porimpuesto : 0;
                    // A null surcharge rate and a null withholding amount both count as zero.
                    decimal irecargo = recargo != null ? (decimal)recargo : 0;
                    decimal irpf = totalIrpfEuro != null ? (decimal)totalIrpfEuro : 0;
                    // Rates are treated as percentages, so
                    // a base of 200 at rate 21 gives 42 of tax. A zero or null
                    // rate gives zero tax.
                    decimal totaliva = baseimp * impuesto / 100;
                    decimal totalrecargo = baseimp * irecargo / 100;
                    // total subtracts the withholding but does not add the surcharge, which is
                    // kept only in recargovalor.
                    decimal total = baseimp + totaliva - irpf;
                    if (lineasFactAgrupadas.ContainsKey(key))
                    {
                        System.Data.DataRow row = lineasFactAgrupadas[key];
                        // The surviving row was overwritten with decimal values on its first
                        // visit, so these casts read the running sums.
                        row["baseimp"] = (decimal)row["baseimp"] + baseimp;
						row["totaliva"] = (decimal)row["totaliva"] + totaliva;
                        row["recargovalor"] = (decimal)row["recargovalor"] + totalrecargo;
                        row["total"] = (decimal)row["total"] + total;
                        row["totalIrpfEuro"] = (decimal)row["totalIrpfEuro"] + irpf;
                        // This row's amounts now live in the surviving row, so it is queued for
                        // removal.
                        lineasAEliminar.Add(factura);
                    }
                    else
                    {
                        // Overwriting the first row replaces whatever totals the query returned,
                        // so the later sums start from figures computed by this method.
                        factura["baseimp"] = baseimp;
                        factura["totaliva"] = totaliva;
                        factura["recargovalor"] = totalrecargo;
                        factura["total"] = total;
                        factura["totalIrpfEuro"] = irpf;
                        lineasFactAgrupadas.Add(key, factura);
                    }
                }
            }
            foreach (System.Data.DataRow lineaEliminar in lineasAEliminar)
                datos.Rows.Remove(lineaEliminar);

        }

        /// <summary>
        /// Checks whether an invoice number is already in use. When ignorarCodsubusu is true, an
        /// empty Nullable&lt;int&gt; is passed in place of codsubusu. Failures are logged and
        /// replaced by a new Exception without the original attached, so callers see only the
        /// message.
        /// </summary>
        public bool existeNúmeroFactura(String instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, String serie, bool ignorarCodsubusu)
        {
            try
            {
                Modelo.DAOs.FacturasDao.FacturasDaoSqlServer dao = Modelo.Factorias.FactoriaDAOs.FacturasDAO;
                return dao.existeNúmeroFactura (instancia, numEmpresa, yearfact, inumfactura, ignorarCodsubusu ? new Nullable<int>() : codsubusu, serie);

            }catch (Exception e)
            {
                Modelo.Logs.LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al comprobar si hay un conflicto de número de factura");
            }
        }

        /// <summary>
        /// Deletes the collection forecasts of the given invoice through the invoices DAO; errors
        /// are logged and replaced as in the other wrappers.
        /// </summary>
        public void BajaPrevCobroFactura(String instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, String serie)
        {
            try
            {
                Modelo.Factorias.FactoriaDAOs.FacturasDAO.BajaPrevCobroFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie);
            }
            catch (Exception e)
            {
                Modelo.Logs.LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al borrar los cobros de una factura");
            }
        }

        /// <summary>
        /// For each collection forecast the DAO returns for the original invoice, creates a
        /// mirrored forecast on facturaabono. The copy takes the credit invoice's number, year,
        /// serie, codsubusu, date and accounts, has its amounts multiplied by signo, and gets the
        /// concepto prefix "Abono ". A null or empty list creates nothing. Example: a source with
        /// baseimp 100, iva 21 and total 121 yields -100, -21 and -121.
        /// </summary>
        public void CrearCobrosFacturaAbono(String instancia, int numEmpresa, facturas factura, facturas facturaabono, config configuracion)
        {
            // signo -1 turns every copied amount negative so the credit forecasts offset the
            // originals.
            int signo = -1;

            try
            {
                List<prevcobros> listaCobros = Modelo.Factorias.FactoriaDAOs.CobrosDAO.BuscarPrevisionCobroFacturaCobradasoRemesadas(instancia, numEmpresa, factura.inumfactura, factura.yearfact, factura.codsubusu, factura.serie);
                if (listaCobros != null && listaCobros.Count > 0)
                {
                    foreach (var c in listaCobros)
                    {
                        // The copy starts from the source forecast's header; only the fields set
                        // below are changed.
                        prevcobros nuevoCobro = Modelo.Factorias.Servicios.ServicioCobros.clonarCabeceraPrevision(c, false);
                        nuevoCobro.codsubusu = facturaabono.codsubusu;
                        nuevoCobro.fechaingreso = facturaabono.fecha;
                        nuevoCobro.ctaingreso = facturaabono.ctahono;
                        nuevoCobro.ctacliente = facturaabono.cueconcli;
                        nuevoCobro.factura = 1;
                        nuevoCobro.yearfact = facturaabono.yearfact;
                        nuevoCobro.inumfactura = facturaabono.inumfactura;
                        nuevoCobro.subusufact = facturaabono.codsubusu;
                        nuevoCobro.serie = facturaabono.serie;
                        nuevoCobro.baseimp = c.baseimp * signo;
                        nuevoCobro.iva = c.iva * signo;
                        nuevoCobro.irpf = c.irpf * signo;
                        nuevoCobro.total = c.total * signo;
                        nuevoCobro.fpreciounitario = c.fpreciounitario * signo;
                        nuevoCobro.concepto = "Abono " + c.concepto;
                        // The copy keeps no collection number from the source.
                        nuevoCobro.inumcobro = null;
                        recibos recibo = null;
                        // A receipt is built only when the payment form is "Recibo" and the source
                        // forecast, identified by c.id, belongs to a remitted receipt. Otherwise
                        // recibo stays null and the forecast is created without one.
                        if (nuevoCobro.formapago == "Recibo" && Modelo.Factorias.Servicios.ServicioCobros.previsionCobroPerteneceAReciboRemesado(instancia, numEmpresa, c.id))
                        {
                            recibo = new recibos();
                            // The receipt number is requested for the credit invoice's year,
                            // number and serie, not for the original invoice.
                            recibo.nrecibo = Modelo.Factorias.Servicios.ServicioRecibos.obtenerNumReciboEnlazadoAFactura(instancia, numEmpresa, facturaabono.yearfact, facturaabono.inumfactura, facturaabono.serie, true);
                            recibo.flibramiento = facturaabono.fecha;
                            // The due date is the forecast's own fecha, carried over by the clone,
                            // while the issue date is the credit invoice date.
                            recibo.fvencimiento = nuevoCobro.fecha;
                            recibo.icodcli = facturaabono.inumexp;
                            recibo.nombre = facturaabono.nombrecli;
                            recibo.nif = facturaabono.nifcli;
                            recibo.numfactura = facturaabono.inumfactura;
                            recibo.yearfact = facturaabono.yearfact;
                            recibo.serie = facturaabono.serie;
                            recibo.concepto = nuevoCobro.concepto;
                            // importe copies the already negated total, so the receipt amount is
                            // negative as well.
                            recibo.importe = nuevoCobro.total;
                            recibo.codsubusu = facturaabono.codsubusu;
                            recibo.domicilio = facturaabono.domiciliocli;
                            recibo.poblacion = facturaabono.poblacioncli;
                            recibo.codpostal = facturaabono.codpostalcli;
                            recibo.tipologia1 = facturaabono.tipologia1;
                            recibo.tipologia2 = facturaabono.tipologia2;
                            recibo.tipologia3 = facturaabono.tipologia3;
                            recibo.cuentabanco = facturaabono.cuentabanco;
                            recibo.IBAN = facturaabono.IBAN;
                            recibo.BicSwift = facturaabono.BicSwift;
                            recibo.nmandato = facturaabono.nmandato;
                            recibo.fmandato = facturaabono.fmandato;
                            // The direct debit sequence type is fixed at RCUR, the SEPA code for a
                            // recurring debit, for every receipt built here.
                            recibo.tadeudo = "RCUR";
                            recibo.remesar = configuracion.bremesar;
                            recibo.idcentros = nuevoCobro.idcentros;
                        }
                        // Creates the forecast, plus the receipt when one was built, once per
                        // source forecast. An exception in any iteration ends the loop, is logged
                        // and is replaced by a generic Exception.
                        Modelo.Factorias.Servicios.ServicioCobros.crearPrevisionCobro(instancia, numEmpresa, nuevoCobro, null, false, recibo, false, configuracion.bVerComisiones, false);
                    }

                }


            }
            catch (Exception e)
            {
                Modelo.Logs.LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al crear los cobros de la factura de abono");
            }
        }

        /// <summary>
        /// Returns the date the DAO reports for the invoice's remitted receipt, or null; errors are
        /// logged and replaced.
        /// </summary>
        public DateTime? fechaReciboRemesado(String instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, String serie)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.FacturasDAO.fechaReciboRemesado(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie);
            }
            catch (Exception e)
            {
                Modelo.Logs.LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al comprobar los recibos remesados de la factura.");
            }
        }

        public Boolean tieneRecibos(String instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, String serie)
        {
            try
            {
                return Modelo.Factorias.FactoriaDAOs.FacturasDAO.tieneRecibos(instancia, numEmpresa, yearfact, inumfactura, codsubusu, serie);
            }
            catch (Exception e)
            {
                Modelo.Logs.LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al comprobar los recibos de la factura.");
            }
        }

        /// <summary>
        /// Returns the related previous documents as a DataTable. The DAO takes inumfactura before
        /// yearfact and tipoprof before serie, the reverse of this method's parameters, so this
        /// mapping must be kept when either signature changes.
        /// </summary>
        public System.Data.DataTable obtenerDocumentosRelacionados(String instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu,String serie = null, Nullable<int> tipoprof = null)
		{
			try
			{
				return Modelo.Factorias.FactoriaDAOs.FacturasDAO.ObtenerDocumentosRelacionados(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof, serie);
			}
			catch (Exception e)
			{
				Modelo.Logs.LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener los documentos previos relacionados.");
			}
		}

		/// <summary>
		/// Unlike the other wrappers, this one signals failure by logging and returning false, so
		/// callers must check the result. It returns true only when the DAO call completes without
		/// throwing.
		/// </summary>
		public bool actualizarCodSubusuFacturas(string instancia, int numEmpresa, int codsubusuNuevo, int inumfactura, int yearfact, string serie, int codsubusu)
		{
			try
			{
				FactoriaDAOs.FacturasDAO.actualizarCodSubusuFacturas(instancia, numEmpresa, codsubusuNuevo, inumfactura, yearfact, serie, codsubusu);
				return true;
			}
			catch (Exception e)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				return false;
			}
		}

		/// <summary>
		/// Both catch blocks log and rethrow the same exception with throw;, keeping its type and
		/// stack trace. They differ only in the logged prefix, which InstanceNotFoundException is
		/// logged without.
		/// </summary>
		public void actualizarColorFondoFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, String serie, Nullable<int> color = null)
		{
			try
			{
				FactoriaDAOs.FacturasDAO.actualizarColorFondoFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, color);
			}
			catch (InstanceNotFoundException e)
			{
				Modelo.Logs.LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
			catch (Exception e)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}

        /// <summary>
        /// Returns the stored background colour of the invoice, or null, with the same
        /// log-and-rethrow handling as actualizarColorFondoFactura.
        /// </summary>
        public Nullable<int> obtenerColorFondoFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, String serie)
		{
			try
			{
				return FactoriaDAOs.FacturasDAO.obtenerColorFondoFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie);
			}
			catch (InstanceNotFoundException e)
			{
				Modelo.Logs.LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
			catch (Exception e)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}

		/// <summary>
		/// Proformas are identified by tipoprof instead of serie; errors are logged and rethrown
		/// unchanged.
		/// </summary>
		public Nullable<int> obtenerColorFondoProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
		{
			try
			{
				return FactoriaDAOs.ProformasDAO.obtenerColorFondoProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);
			}
			catch (InstanceNotFoundException e)
			{
				Modelo.Logs.LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
			catch (Exception e)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}

		/// <summary>
		/// color defaults to null and is passed to the DAO as given; exceptions are logged and
		/// rethrown unchanged.
		/// </summary>
		public void actualizarColorFondoProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, Nullable<int> color = null)
		{
			try
			{
				FactoriaDAOs.ProformasDAO.actualizarColorFondoProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, color);
			}
			catch (InstanceNotFoundException e)
			{
				Modelo.Logs.LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
			catch (Exception e)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}

		/// <summary>
		/// Passes the field name campo and its value valor straight to the DAO, which decides how
		/// they are applied.
		/// </summary>
		public void actualizarFacturaCampo(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, String serie, string campo, object valor)
		{
			try
			{
				FactoriaDAOs.FacturasDAO.actualizarFacturaCampo(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, campo, valor);
			}
			catch (InstanceNotFoundException e)
			{
				Modelo.Logs.LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
			catch (Exception e)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}

		/// <summary>
		/// Proforma numbers are checked by year, number and tipoprof only, with no codsubusu.
		/// </summary>
		public bool existeNúmeroProforma(String instancia, int numEmpresa, int yearfact, int inumfactura, int tipoprof)
		{
			try
			{
				return Modelo.Factorias.FactoriaDAOs.ProformasDAO.existeNúmeroProforma(instancia, numEmpresa, yearfact, inumfactura, tipoprof);
			}
			catch (Exception e)
			{
				Modelo.Logs.LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al comprobar si hay un conflicto de número de proforma");
			}
		}

		/// <summary>
		/// Same key as obtenerProforma, but the result is a DataTable rather than a proforma
		/// entity; both report failures with the same message.
		/// </summary>
		public System.Data.DataTable obtenerProformaDataTable(String instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, int tipoprof)
		{
			try
			{
				return Modelo.Factorias.FactoriaDAOs.ProformasDAO.buscarProformaDataTable(instancia, numEmpresa, yearfact, inumfactura, codsubusu, tipoprof);
			}
			catch (Exception e)
			{
				Modelo.Logs.LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener la proforma");
			}
		}

		public Modelo.Entidades.proforma obtenerProforma(String instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, int tipoprof)
		{
			try
			{
				return Modelo.Factorias.FactoriaDAOs.ProformasDAO.buscarProforma(instancia, numEmpresa, yearfact, inumfactura, codsubusu, tipoprof);
			}
			catch (Exception e)
			{
				Modelo.Logs.LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener la proforma");
			}
		}

		/// <summary>
		/// Writes proforma over the record stored under the old key, then checks whether any key
		/// part changed: codsubusu, number, year or tipoprof. Only in that case does it pass the
		/// old key and the new proforma to the DAO to update the related tables. Example:
		/// renumbering from 5 to 6 triggers the second call, while changing only non-key fields
		/// does not.
		/// </summary>
		public void actualizarProforma(string instancia, int numEmpresa, int old_yearfact, int old_inumfactura, int old_codsubusu, int old_tipoprof, Modelo.Entidades.proforma proforma)
		{
			try
			{        
				FactoriaDAOs.ProformasDAO.actualizarProforma(instancia, numEmpresa, old_yearfact, old_inumfactura, old_codsubusu, old_tipoprof, proforma);
				if (!(old_codsubusu == proforma.codsubusu && old_inumfactura == proforma.inumfactura && old_yearfact == proforma.yearfact) || !(old_tipoprof == proforma.tipoprof))
                    FactoriaDAOs.ProformasDAO.actualizarTablasRelacionadasProforma(instancia, numEmpresa, old_inumfactura, old_yearfact, old_codsubusu, old_tipoprof, proforma);
            }
			catch (Exception e)
			{
				Modelo.Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
				// The original exception is only logged; callers see just this message.
				throw new Exception("Error al actualizar la proforma");
            }
        }
    }
}
