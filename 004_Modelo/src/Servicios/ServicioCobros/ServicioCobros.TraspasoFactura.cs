/*
 * Moves a payment forecast ("prevcobros") from one invoice to another and recalculates a
 * forecast's line taxes. It also exposes thin wrappers over the collections DAO for forecast
 * totals and last payment dates. The wrappers log the full exception and throw a new one that
 * carries only a fixed message. The transfer re-keys every record tied to the forecast to the
 * destination invoice inside one transaction scope: its payment (fracobro), its return (fradevol),
 * their client-account entries (cuencli), journal entries where still editable, its receipt or
 * remittance line, its lines, and finally the forecast itself.
 */
using System;
using System.Collections.Generic;
using Modelo.DAOs.Factorias;
using Modelo.DAOs.CobrosDao;
using System.Data;
using Modelo.Entidades;
using Modelo.Conversores;
using Modelo.Logs;
using Modelo.Tuplas;
using Modelo.Factorias;
using Modelo.DAOs.ClientesDao;
using Modelo.DAOs.CuentasDao;
using Modelo.Servicios.ServicioContabilidad;

namespace Modelo.Servicios.ServicioCobros
{
	public partial class ServicioCobros
	{
		#region VARIOS
		public decimal obtenerTotalPrevisionesCobradasProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
		{
			try
			{
				// Passes the arguments unchanged to the DAO, so the result and its behaviour on a
				// missing invoice are whatever the DAO returns.
				return FactoriaDAOs.CobrosDAO.obtenerTotalPrevisionesCobradasProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);
			}
			catch (Exception e)
			{
				// The full exception text goes only to the log. The caller receives a new
				// exception with the fixed message below and no inner exception.
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al obtener el total cobrado de previsiones de cobro de una factura");
			}
		}

		public decimal obtenerTotalPrevisionesImpagadasProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
		{
			try
			{
				// Same pattern as the collected-total wrapper: a DAO call, with any failure logged
				// and then replaced by a fixed-message exception.
				return FactoriaDAOs.CobrosDAO.obtenerTotalPrevisionesImpagadasProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al obtener el total impagado de previsiones de cobro de una factura");
			}
		}

		public DataRow obtenerTotalesPrevisionesOportunidad(string instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
		{
			try
			{
				// Returns the DAO's DataRow as-is. The columns it holds are defined by the DAO
				// query, not here.
				return FactoriaDAOs.CobrosDAO.obtenerTotalesPrevisionesOportunidad(instancia, numEmpresa, icodcli, dfecha, linea);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al obtener los totales de las previsiones de cobro de una oportunidad");
			}
		}

		public DateTime? obtenerFechaUltimoCobroProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof, int idprevision)
		{
			try
			{
				// Nullable result: a null from the DAO is passed straight back to the caller.
				return FactoriaDAOs.CobrosDAO.obtenerFechaUltimoCobroProforma(instancia, numEmpresa, inumfactura, yearfact, codsubusu, tipoprof, idprevision);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al obtener el total impagado de previsiones de cobro de una factura");
			}
		}

		public DateTime? obtenerFechaUltimoCobroFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, int idprevision)
		{
			try
			{
				// Invoice variant of the last-payment lookup. It is keyed by serie where the
				// proforma variant uses tipoprof.
				return FactoriaDAOs.CobrosDAO.obtenerFechaUltimoCobroFactura(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, idprevision);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al obtener la fecha de último cobro de una factura");
			}
		}


		/// <summary>
		/// Recalcula el total, el iva y el irpf de la prevision de cobro y sus lineas
		/// </summary>
		/// <param name="instancia"></param>
		/// <param name="numEmpresa"></param>
		/// <param name="prevision"></param>
		/// <param name="reasignarIva"></param>
		/// <param name="reasignarIrpf"></param>
		public void recalcularTotalPrevisionAlCambiarIvaIrpf(string instancia, int numEmpresa, prevcobros prevision, bool reasignarIva, bool reasignarIrpf)
		{
			// Running sum of the rounded line totals. It becomes the forecast total.
			decimal total = 0;
			// The table only supplies line ids. Each line is then loaded as a full entity so it
			// can be modified and saved.
			DataTable lineas = obtenerLineasPrevisionCobro(instancia, numEmpresa, prevision.id);
			foreach (DataRow dr in lineas.Rows)
			{
				int idLinea = Convert.ToInt32(dr["id"]);
				lineprevcobros lp = obtenerLineaPrevisionCobro(instancia, numEmpresa, idLinea);
				// When reasignarIva is false, the line keeps its stored account, rates and VAT
				// amount, but its total is still recomputed below.
				if (reasignarIva)
				{
					lp.ctaiva = prevision.ctaiva;
					lp.poriva = prevision.poriva;
					lp.porrecargo = prevision.porrecargo;
					// VAT is base times (VAT rate + surcharge rate) divided by
					// 100, then rounded. A missing base or rate counts
					// as 0.
					lp.iva = (lp.baseimp ?? 0) * (((lp.poriva ?? 0) + (lp.porrecargo ?? 0)) / 100);
					// Rounding each line before summing means the forecast total is a sum of
					// rounded amounts, not a rounded sum.
					lp.iva = Contabilidad.redondearEuros(lp.iva);

				}
				if (reasignarIrpf)
				{
					lp.ctairpf = prevision.ctairpf;
					lp.porirpf = prevision.porirpf;
					// Withholding is base times rate over 100. For example, base 100 and porirpf
					// 15 give irpf 15.
					lp.irpf = (lp.baseimp ?? 0) * ((lp.porirpf ?? 0) / 100);
					lp.irpf = Contabilidad.redondearEuros(lp.irpf);
				}
				// Net total is base plus VAT minus withholding. For example, base 100, poriva 21
				// and porrecargo 5.2 give iva 26.2; with irpf 15 the total is 100 + 26.2 - 15 =
				// 111.2.
				lp.total = Contabilidad.redondearEuros((lp.baseimp ?? 0) + (lp.iva ?? 0) - (lp.irpf ?? 0));
				// Each line is saved here, one at a time, as the loop runs.
				actualizarLineaPrevisionCobro(instancia, numEmpresa, lp, true, true);
				total += lp.total ?? 0;
			}
			// Only assigns the total on the passed object; this method makes no call that writes
			// the forecast itself.
			prevision.total = total;
		}

		public bool TraspasarPrevCobrosAFactura(string instancia, int numEmpresa, prevcobros prevision, facturas facturaorigen, facturas facturadestino)
		{
			// The destination counts as the same invoice only when number, year, codsubusu and
			// serie all match. In that case nothing is moved and the call reports success.
			if(facturaorigen.inumfactura == facturadestino.inumfactura &&
				facturaorigen.yearfact == facturadestino.yearfact &&
				facturaorigen.codsubusu == facturadestino.codsubusu && 
				facturaorigen.serie == facturadestino.serie )
			{
				return true;
			}
			else
			{
				// For a forecast in a remitted receipt, the transfer is refused with false when
				// the remittance holds other forecasts. Nothing has been changed at that point.
				if(previsionCobroPerteneceAReciboRemesado(instancia, numEmpresa, prevision.id))
				{
					//Comprobar que la remesa no tenga otras previsiones de cobro aparte de ésta
					if (Factorias.Servicios.ServicioRemesas.existeOtroLinereme(instancia, numEmpresa, prevision.id))
						return false;
				}

				// A forecast with no year, number or subusufact has no source invoice to move
				// from, so the method returns false without opening a transaction.
				if (prevision.yearfact != null && prevision.inumfactura != null && prevision.subusufact != null)
				{
					using (MNTransactionScope transaccion = TransactionUtils.Create(new TuplaBD(instancia, numEmpresa)))
					{
						// -1 means no payment record was moved. The remittance line and the
						// forecast keep their lineacobro unless this was replaced by a real line
						// number.
						int numeroLineaCobro = -1;		//Número de línea para el fracobro
						// Same sentinel for the return record: while it is -1, lineaimpagado is
						// not overwritten further down.
						int numeroLineaImpagado = -1;   //Número de línea para el fradevol

						//si tiene cobro/impagado, buscar ese fracobro/fradevol
						if (prevision.cobrado == 1 && prevision.fechacobro != null && prevision.lineacobro != null)
						{
							// Runs only when the forecast is marked collected with a payment date
							// and line. The record is found by the source invoice keys, with a
							// missing asientocobro treated as 0.
							fracobro regCobroAntiguo = FactoriaDAOs.CobrosDAO.buscarFracobro(instancia, numEmpresa, prevision.yearfact.Value, prevision.inumfactura.Value, 
								prevision.subusufact.Value, prevision.fechacobro.Value, prevision.asientocobro ?? 0, prevision.lineacobro.Value, prevision.serie, true);

							if (regCobroAntiguo != null)
							{
								numeroLineaCobro = regCobroAntiguo.linea;//Número de línea para el fracobro
								// The original concept is kept because the journal update below
								// needs both the old and the new text.
								string conceptoAntiguo = regCobroAntiguo.concepto;

								//Buscar linea libre para el nuevo fracobro
								while (existeFracobro(instancia, numEmpresa, facturadestino.yearfact, facturadestino.inumfactura, facturadestino.codsubusu, regCobroAntiguo.fecha, regCobroAntiguo.asiento, numeroLineaCobro, facturadestino.serie))
								{
									numeroLineaCobro++;
								}

								//Buscar la cuencli
								cuencli cuentaCuencli = cuentasClientesDao.obtenerCuentaDeCobro(instancia, numEmpresa, regCobroAntiguo.inumfactura, regCobroAntiguo.yearfact, regCobroAntiguo.linea, regCobroAntiguo.codsubusu, 
									regCobroAntiguo.serie, regCobroAntiguo.fecha, regCobroAntiguo.asiento, true);

								// The client-account lookup above uses the record's old keys, so
								// it must run before these fields are overwritten. The fracobro
								// update call below also finds the stored row through the
								// forecast's still-unchanged source keys.
								regCobroAntiguo.inumfactura = facturadestino.inumfactura;
								regCobroAntiguo.yearfact = facturadestino.yearfact;
								regCobroAntiguo.codsubusu = facturadestino.codsubusu;
								regCobroAntiguo.serie = facturadestino.serie;
								regCobroAntiguo.linea = numeroLineaCobro;
								// These three replacements rewrite the invoice number, then
								// "serie/", then "/year" in the concept. For example, the number
								// 15 becomes 42 wherever "15" appears in the text.
								regCobroAntiguo.concepto = regCobroAntiguo.concepto.Replace(prevision.inumfactura.ToString(), facturadestino.inumfactura.ToString());
								regCobroAntiguo.concepto = regCobroAntiguo.concepto.Replace(prevision.serie + "/", facturadestino.serie + "/");
								regCobroAntiguo.concepto = regCobroAntiguo.concepto.Replace("/" + prevision.yearfact, "/" + facturadestino.yearfact);

								//actualizar fracobro
								FactoriaDAOs.CobrosDAO.actualizarFracobro(instancia, numEmpresa, prevision.yearfact.Value, prevision.inumfactura.Value, prevision.subusufact.Value, prevision.serie, prevision.fechacobro.Value,
									prevision.asientocobro ?? 0, prevision.lineacobro.Value, regCobroAntiguo, true);

								//Actualizar cuenclis
								if (cuentaCuencli != null)
								{
									// The client-account entry gets the same destination keys and
									// the same new line number as the moved payment, so the two
									// stay linked.
									cuentaCuencli.inumfactura = facturadestino.inumfactura;
									cuentaCuencli.yearfact = facturadestino.yearfact;
									cuentaCuencli.subusu = facturadestino.codsubusu;
									cuentaCuencli.serie = facturadestino.serie;
									cuentaCuencli.lineacobro = numeroLineaCobro;

									// The description gets the same three text replacements as the
									// payment concept.
									cuentaCuencli.sdescripcion = cuentaCuencli.sdescripcion.Replace(prevision.inumfactura.ToString(), facturadestino.inumfactura.ToString());
									cuentaCuencli.sdescripcion = cuentaCuencli.sdescripcion.Replace(prevision.serie + "/", facturadestino.serie + "/");
									cuentaCuencli.sdescripcion = cuentaCuencli.sdescripcion.Replace("/" + prevision.yearfact, "/" + facturadestino.yearfact);

									// Updated by its own client code, line and date, which the
									// re-keying does not change.
									FactoriaDAOs.CuentasClientes.Update(instancia, numEmpresa, cuentaCuencli, cuentaCuencli.icodcli, cuentaCuencli.linea, cuentaCuencli.dfecha);
								}


								//Actualizamos los totales de la factura original y de la de destino
								Factorias.Servicios.ServicioFacturacion.actualizarTotalesCobroFactura(instancia, numEmpresa, facturaorigen, regCobroAntiguo, true);
								// Totals are adjusted with the moved payment record: the origin
								// invoice is called with true and the destination with false.
								Factorias.Servicios.ServicioFacturacion.actualizarTotalesCobroFactura(instancia, numEmpresa, facturadestino, regCobroAntiguo, false);


								//si el asiento se puede modificar, modificarlo
								string diarioModificable;

								// The journal entry is only touched when there is an entry number
								// and a positive accounting year, and EsDiarioModificable accepts
								// that year and date. Its out value is not used here.
								if (regCobroAntiguo.asiento > 0 && regCobroAntiguo.yearconta != null && regCobroAntiguo.yearconta > 0 &&
									Factorias.Servicios.ServicioContabilidad.EsDiarioModificable(instancia, numEmpresa, regCobroAntiguo.yearconta.Value, regCobroAntiguo.fecha, out diarioModificable))
								{
									// The entry's date is the destination's fechaconta, or the
									// payment date when the destination has none.
									Factorias.Servicios.ServicioContabilidad.ModificarDiarioCobroImpagado(instancia, numEmpresa, facturadestino.inumfactura, facturadestino.serie, facturadestino.fechaconta ?? regCobroAntiguo.fecha,
										regCobroAntiguo.concepto, conceptoAntiguo, regCobroAntiguo.yearconta.Value, regCobroAntiguo.asiento);
								}
							}
						}

						//Buscamos el fradevol de la antigua, si lo tiene
						if (prevision.impagado == 1 && prevision.fechaimpagado != null && prevision.lineaimpagado != null)
						{
							// Mirrors the payment branch for a forecast marked unpaid. A missing
							// asientoimpagado counts as 0.
							fradevol registroDevolucion = buscarFradevol(instancia, numEmpresa, prevision.yearfact.Value, prevision.inumfactura.Value, prevision.subusufact.Value, prevision.fechaimpagado.Value, prevision.asientoimpagado ?? 0, prevision.lineaimpagado.Value, prevision.serie);

							if (registroDevolucion != null)
							{
								numeroLineaImpagado = registroDevolucion.linea;//Número de línea para el fradevol
								// The old concept is kept for the journal update, as in the
								// payment branch.
								string conceptoAntiguo = registroDevolucion.concepto;

								//Buscar linea libre para el nuevo fradevol
								while (buscarFradevol(instancia, numEmpresa, facturadestino.yearfact, facturadestino.inumfactura, facturadestino.codsubusu, registroDevolucion.fecha, registroDevolucion.asientodev, numeroLineaImpagado, facturadestino.serie) != null)
								{
									// Free-line search on the destination, keyed by the return's
									// date and asientodev, starting from the old line number.
									numeroLineaImpagado++;
								}

								//Buscar la cuencli
								cuencli cuentaCuencliImpagado = cuentasClientesDao.obtenerCuentaDeImpagado(instancia, numEmpresa, registroDevolucion.inumfactura, registroDevolucion.yearfact, registroDevolucion.linea, registroDevolucion.codsubusu,
									registroDevolucion.serie, registroDevolucion.fecha, registroDevolucion.asientodev);

								// The unpaid client-account entry was looked up by the old keys
								// just above, so the re-keying must come after it. The
								// actualizarFradevol call below takes the invoice number before
								// the year, unlike the fracobro update, and locates the row
								// through the forecast's old keys.
								registroDevolucion.inumfactura = facturadestino.inumfactura;
								registroDevolucion.yearfact = facturadestino.yearfact;
								registroDevolucion.codsubusu = facturadestino.codsubusu;
								registroDevolucion.serie = facturadestino.serie;
								registroDevolucion.linea = numeroLineaImpagado;
								registroDevolucion.concepto = registroDevolucion.concepto.Replace(prevision.inumfactura.ToString(), facturadestino.inumfactura.ToString());
								registroDevolucion.concepto = registroDevolucion.concepto.Replace(prevision.serie + "/", facturadestino.serie + "/");
								registroDevolucion.concepto = registroDevolucion.concepto.Replace("/" + prevision.yearfact, "/" + facturadestino.yearfact);


								//actualizar fradevol
								actualizarFradevol(instancia, numEmpresa, prevision.inumfactura.Value, prevision.yearfact.Value, prevision.subusufact.Value, prevision.serie, prevision.fechaimpagado.Value,
									prevision.asientoimpagado ?? 0, prevision.lineaimpagado.Value, registroDevolucion);


								//Actualizar cuenclis
								if (cuentaCuencliImpagado != null)
								{
									// Re-keys the unpaid account entry and links it to the new
									// return line.
									cuentaCuencliImpagado.inumfactura = facturadestino.inumfactura;
									cuentaCuencliImpagado.yearfact = facturadestino.yearfact;
									cuentaCuencliImpagado.subusu = facturadestino.codsubusu;
									cuentaCuencliImpagado.serie = facturadestino.serie;
									cuentaCuencliImpagado.lineaimpagado = numeroLineaImpagado;

									cuentaCuencliImpagado.sdescripcion = cuentaCuencliImpagado.sdescripcion.Replace(prevision.inumfactura.ToString(), facturadestino.inumfactura.ToString());
									cuentaCuencliImpagado.sdescripcion = cuentaCuencliImpagado.sdescripcion.Replace(prevision.serie + "/", facturadestino.serie + "/");
									cuentaCuencliImpagado.sdescripcion = cuentaCuencliImpagado.sdescripcion.Replace("/" + prevision.yearfact, "/" + facturadestino.yearfact);

									// Saved by its own client code, line and date, as in the
									// payment branch.
									FactoriaDAOs.CuentasClientes.Update(instancia, numEmpresa, cuentaCuencliImpagado, cuentaCuencliImpagado.icodcli, cuentaCuencliImpagado.linea, cuentaCuencliImpagado.dfecha);

								}

								//Actualizamos los totales de la factura original y de la de destino
								Factorias.Servicios.ServicioFacturacion.actualizarTotalesDevolucionFactura(instancia, numEmpresa, facturaorigen, registroDevolucion.importe, true);
								// The origin and destination totals are adjusted by the return
								// amount, with true for the origin and false for the destination.
								Factorias.Servicios.ServicioFacturacion.actualizarTotalesDevolucionFactura(instancia, numEmpresa, facturadestino, registroDevolucion.importe, false);
								

								//si el asiento se puede modificar, modificarlo
								string diarioModificable;

								// Returns use the diario flag "S" and the year of the return date,
								// where payments use a separate yearconta field.
								if (registroDevolucion.asientodev > 0 && registroDevolucion.diario == "S" &&
									Factorias.Servicios.ServicioContabilidad.EsDiarioModificable(instancia, numEmpresa, registroDevolucion.fecha.Year, registroDevolucion.fecha, out diarioModificable))
								{
									Factorias.Servicios.ServicioContabilidad.ModificarDiarioCobroImpagado(instancia, numEmpresa, facturadestino.inumfactura, facturadestino.serie, facturadestino.fechaconta ?? registroDevolucion.fecha,
										registroDevolucion.concepto, conceptoAntiguo, registroDevolucion.fecha.Year, registroDevolucion.asientodev);
								}

							}
						}

						//Si la previsión pertenece a un recibo sin remesar
						if (previsionCobroPerteneceAReciboSinRemesar(instancia, numEmpresa, prevision.id))
						{
							//Cambiar numfactura y concepto del recibo
							Entidades.recibos reciboDeCobro = Factorias.Servicios.ServicioRecibos.buscarReciboDePrevision(instancia, numEmpresa, prevision);

							// Poner el número de recibo nuevo y comprobar que no exista ya
							if (reciboDeCobro != null)
							{
								// The new receipt number prefix is the last two digits of the
								// year, the serie when one exists, and the invoice number, each
								// followed by "/". Substring(2, 2) needs a year string of at least
								// four characters.
								string nuevoNumRecibo = "";
								if (!String.IsNullOrEmpty(facturadestino.serie))
									nuevoNumRecibo = facturadestino.yearfact.ToString().Substring(2, 2) + "/" + facturadestino.serie + "/" + facturadestino.inumfactura + "/";
								else
									nuevoNumRecibo = facturadestino.yearfact.ToString().Substring(2, 2) + "/" + facturadestino.inumfactura + "/";

								// Suffixes are tried from 1 upward until no receipt with that
								// number exists for the year. For example, with ".../A/42/1"
								// taken, ".../A/42/2" is used.
								int numeroRecibo = 1;
								while (Factorias.Servicios.ServicioRecibos.buscarRecibos(instancia, numEmpresa, nuevoNumRecibo + numeroRecibo, facturadestino.yearfact) != null)
									numeroRecibo++;

								nuevoNumRecibo = nuevoNumRecibo + numeroRecibo;
								// Only numfactura, codsubusu and serie are set on the receipt. The
								// new number and year are passed separately to actualizarRecibos.
								reciboDeCobro.numfactura = facturadestino.inumfactura;
								reciboDeCobro.codsubusu = facturadestino.codsubusu;
								reciboDeCobro.serie = facturadestino.serie;
								// Concept rewrite with the same three replacements used for the
								// payment and return records.
								reciboDeCobro.concepto = reciboDeCobro.concepto.Replace(prevision.inumfactura.ToString(), facturadestino.inumfactura.ToString());
								reciboDeCobro.concepto = reciboDeCobro.concepto.Replace(prevision.serie + "/", facturadestino.serie + "/");
								reciboDeCobro.concepto = reciboDeCobro.concepto.Replace("/" + prevision.yearfact, "/" + facturadestino.yearfact);


								Factorias.Servicios.ServicioRecibos.actualizarRecibos(instancia, numEmpresa, reciboDeCobro, nuevoNumRecibo, facturadestino.yearfact);



							}
						}
						else //Si la previsión pertenece a una remesa
						{
							// An unremitted receipt and a remitted one are handled exclusively: a
							// remittance line is updated only when the unremitted check was false.
							if (previsionCobroPerteneceAReciboRemesado(instancia, numEmpresa, prevision.id))
							{
								// The result is used without a null check, so a remitted forecast
								// is expected to have its remittance line.
								linereme l = Factorias.Servicios.ServicioRemesas.buscarLineremeDePrevcobro(instancia, numEmpresa, prevision.id);
								l.factura = facturadestino.inumfactura;
								l.yearfact = facturadestino.yearfact;
								l.codsubusu = facturadestino.codsubusu;
								l.serie = facturadestino.serie;

								// Line numbers are copied only when the remittance line is marked
								// as collected or unpaid and a matching record was actually moved
								// above.
								if (l.cobrado != null && l.cobrado == 1 && numeroLineaCobro != -1)
									l.lineacobro = numeroLineaCobro;

								if (l.impagado != null && l.impagado == 1 && numeroLineaImpagado != -1)
									l.lineaimpagado = numeroLineaImpagado;

								// Saved together with the forecast id that links it.
								Factorias.Servicios.ServicioRemesas.actualizarLineremePrevCobro(instancia, numEmpresa, l, prevision.id);
							}
						}

						//Cambiar numfactura e inumfactura de las LineprevCobros
						List<lineprevcobros> listaLineasAntiguas = Factorias.Servicios.ServicioCobros.obtenerListaLineasPrevisionCobro(instancia, numEmpresa, prevision.id);

						// Every forecast line gets the destination keys, and each is saved
						// separately through the DAO.
						foreach (lineprevcobros linea in listaLineasAntiguas)
						{
							linea.inumfactura = facturadestino.inumfactura;
							linea.subusufact = facturadestino.codsubusu;
							linea.yearfact = facturadestino.yearfact;
							linea.serie = facturadestino.serie;

							FactoriaDAOs.CobrosDAO.actualizarLineaPrevisionCobro(instancia, numEmpresa, linea);
						}

						//actualizar prevision de cobro

						prevision.concepto = prevision.concepto.Replace(prevision.inumfactura.ToString(), facturadestino.inumfactura.ToString());
						prevision.concepto = prevision.concepto.Replace(prevision.serie + "/", facturadestino.serie + "/");
						prevision.concepto = prevision.concepto.Replace("/" + prevision.yearfact, "/" + facturadestino.yearfact);

						// The concept replacements above read the forecast's old number, serie and
						// year, so they must run before these assignments.
						prevision.inumfactura = facturadestino.inumfactura;
						prevision.yearfact = facturadestino.yearfact;
						prevision.subusufact = facturadestino.codsubusu;
						prevision.serie = facturadestino.serie;

						// lineacobro changes only when the forecast is collected and a payment was
						// moved. Otherwise the stored value stays as it was.
						if (prevision.cobrado == 1 && numeroLineaCobro != -1)
							prevision.lineacobro = numeroLineaCobro;

						if (prevision.impagado == 1 && numeroLineaImpagado != -1)
							prevision.lineaimpagado = numeroLineaImpagado;

						// The forecast is written last, after every dependent record has been
						// re-keyed.
						cobrosDao.actualizarPrevisionCobro(instancia, numEmpresa, prevision);

						// Complete is reached only after all updates; an exception earlier skips
						// it. When Create returns null, there is no scope to complete.
						transaccion?.Complete();

						return true;
					}
				}
				else 
				{
					return false;
				}
			}
		}



		/// <summary>
		/// Copies the invoice keys and the factura flag onto a forecast line in memory only; it
		/// does not save the line.
		/// </summary>
		private void RellenarCamposFactura(lineprevcobros lineprev, int numFactura, int? subusu, int yearfact, string serie, short factura)
		{
			lineprev.inumfactura = numFactura;
			lineprev.subusufact = subusu;
			lineprev.yearfact = yearfact;
			lineprev.serie = serie;
			lineprev.factura = factura;
		}
		#endregion

	}
}
