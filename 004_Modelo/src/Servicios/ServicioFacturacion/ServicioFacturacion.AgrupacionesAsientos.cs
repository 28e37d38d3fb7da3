/*
 * Service methods for invoice groupings, proformas, account entries and invoice consistency
 * queries, mostly thin wrappers over DAOs obtained from FactoriaDAOs. Most public methods call a
 * single DAO method. On any exception they log its full text through LogManager and throw a new
 * Exception carrying only a short message, so the details survive only in the log. calcularCtaIva
 * and calcularCtaIrpf fill a cuencli either from a rate row looked up by account code or from the
 * invoice's own values. borrarAsientoCuenta chains obtenerDatosAsientoCuentasFact,
 * ComprobarEjercicio and the diary DAO to remove the posted entries of one invoice.
 */
using Modelo.DAOs.CuentasDao;
using Modelo.DAOs.DañosDao;
using Modelo.DAOs.ExpedientesDao;
using Modelo.DAOs.Factorias;
using Modelo.DAOs.FacturasDao;
using Modelo.DAOs.PerjudicadosDao;
using Modelo.DAOs.PreviCliXDao;
using Modelo.DAOs.PreviExpXDao;
using Modelo.DAOs.ProformasDao;
using Modelo.Entidades;
using Modelo.Factorias;
using Modelo.Logs;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.Servicios.ServicioFacturacion
{
	public partial class ServicioFacturacion
	{

		/// <summary>
		/// Each ServicioFacturacion instance reads these DAO references from FactoriaDAOs once,
		/// when it is built. As fields of the partial class they are also visible to its other
		/// parts.
		/// </summary>
		private readonly CuentasClientesDaoSqlServer cuentasClientesDao = FactoriaDAOs.CuentasClientes;
		private readonly CuentasExpedientesDaoSqlServer cuentasExpedientesDao = FactoriaDAOs.CuentasExpedientes;
		private readonly FacturasDaoSqlServer facturasDao = FactoriaDAOs.FacturasDAO;
		private readonly PreviExpXDaoSqlServer previasDao = FactoriaDAOs.PreviExpXDAO;                      //se usa para las previsiones de facturas
		private readonly PreviCliXDaoSqlServer previascliDao = FactoriaDAOs.PreviCliXDAO;	        //se usa para las previsiones de facturas de cliente
		private readonly ExpedientesDaoEntityFramework expedientesDao = FactoriaDAOs.ExpedientesDAO;
		private readonly ProformasDaoSqlServer proformasDao = FactoriaDAOs.ProformasDAO;
		private readonly DañosDaoSqlServer dañosDao = FactoriaDAOs.DañosDao;
		private readonly PerjudicadosDaoSqlServer perjudicadosDao = FactoriaDAOs.PerjudicadosDao;


		# region auxiliar

		/// <summary>
		/// Fills the tax fields of cuenta. With a non-empty ctaiva it stores the code and, if
		/// obtenerTipoIva returns a row, copies totiva into iva, iva into poriva, and recequ into
		/// porrecargo. If no row is found, only ctaiva changes and the other fields keep whatever
		/// cuenta already held. With a null or empty ctaiva every value is taken from factura
		/// instead.
		/// </summary>
		private void calcularCtaIva(string instancia, int numEmpresa, int ejercicio, string ctaiva, IFactura factura, cuencli cuenta)
		{
			if (!string.IsNullOrEmpty(ctaiva))
			{
				cuenta.ctaiva = ctaiva;
				DataRow rowtiposiva = obtenerTipoIva(instancia, numEmpresa, ejercicio, ctaiva);
				if (rowtiposiva != null)
				{
					// Each column is read as a nullable double, a null result becomes 0 through ??
					// 0, and the value is converted to decimal. Example: totiva read as 21.0 gives
					// cuenta.iva = 21m.
					cuenta.iva = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(rowtiposiva["totiva"]) ?? 0);
					cuenta.poriva = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(rowtiposiva["iva"]) ?? 0);

					// When recargo is false or null, porrecargo is not reset to 0, so any earlier
					// value on cuenta survives.
					bool recargo = FactoriaConexionSqlServer.getNullableBool(rowtiposiva["recargo"]) ?? false;
					if (recargo)
					{
						cuenta.porrecargo = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(rowtiposiva["recequ"]) ?? 0);
					}
				}
			}
			else
			{
				cuenta.ctaiva = factura.ctaiva;
				cuenta.iva = factura.iva ?? 0;
				cuenta.poriva = factura.poriva ?? 0;
				// porrecargo is copied only when the invoice has one; otherwise cuenta keeps its
				// current value, whereas iva and poriva fall back to 0.
				if (factura.porrecargo != null)
					cuenta.porrecargo = factura.porrecargo.Value;
			}
		}

		/// <summary>
		/// Same two-way choice as calcularCtaIva, for the irpf account. A non-empty ctairpf sets
		/// the code and, when obtenerTipoIrpf returns a row, takes the row's irpf column, with null
		/// read as 0. Otherwise both code and rate are copied from factura, with a null rate read
		/// as 0.
		/// </summary>
		private void calcularCtaIrpf(string instancia, int numEmpresa, int ejercicio, string ctairpf, IFactura factura, cuencli cuenta)
		{
			if (!string.IsNullOrEmpty(ctairpf))
			{
				cuenta.ctairpf = ctairpf;
				DataRow rowtiposirpf = obtenerTipoIrpf(instancia, numEmpresa, ejercicio, ctairpf);
				// If no row is found, ctairpf already holds the new code while cuenta.irpf keeps
				// its previous value.
				if (rowtiposirpf != null)
				{
					cuenta.irpf = Convert.ToDecimal(FactoriaConexionSqlServer.getNullableDouble(rowtiposirpf["irpf"]) ?? 0);
				}
			}
			else
			{
				cuenta.ctairpf = factura.ctairpf;
				cuenta.irpf = factura.irpf ?? 0;
			}
		}
		#endregion


		# region interno

		/// <summary>
		/// Maps each listed ClaseCuenta to a one-letter origin code; for example PROFORMA gives "P"
		/// and PEDIDO gives "E". Any other value returns null, so callers must check before using
		/// the result. Being static, it needs no service instance.
		/// </summary>
		static public string obtenerOrigenFact(ClaseCuenta clase)
		{
			switch (clase)
			{
				case ClaseCuenta.OFICIAL:
					return "O";
				case ClaseCuenta.PROFORMA:
					return "P";
				case ClaseCuenta.PRESUPUESTO:
					return "R";
				case ClaseCuenta.ALBARAN:
					return "A";
				case ClaseCuenta.PEDIDO:
					return "E";
				case ClaseCuenta.PARTE_TRABAJO:
					return "T";
				default:
					return null;
			}
		}

		#endregion



		#region profagru

		/// <summary>
		/// The profagru methods delegate to proformasDao, scoped by instancia and numEmpresa. A
		/// failure is logged in full and rethrown as a plain Exception naming only the operation.
		/// </summary>
		public void crearProfagru(string instancia, int numEmpresa, profagru profagru)
		{
			try
			{
				proformasDao.crearProfagru(instancia, numEmpresa, profagru);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al crear profagru");
			}
		}


		public void actualizarProfagru(string instancia, int numEmpresa, profagru profagru)
		{
			try
			{
				proformasDao.actualizarProfagru(instancia, numEmpresa, profagru);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al actualizar profagru");
			}
		}

		/// <summary>
		/// Delete and lookup identify a single profagru by yearfact, inumfactura, codsubusu and
		/// agrupacion. The factagru versions below add serie to that key.
		/// </summary>
		public void eliminarProfagru(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, short agrupacion)
		{
			try
			{
				proformasDao.eliminarProfagru(instancia, numEmpresa, yearfact, inumfactura, codsubusu, agrupacion);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al eliminar profagru");
			}
		}

		public profagru buscarProfagru(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, short agrupacion)
		{
			try
			{
				return proformasDao.buscarProfagru(instancia, numEmpresa, yearfact, inumfactura, codsubusu, agrupacion);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al buscar profagru");
			}
		}

		/// <summary>
		/// The DataTable is returned exactly as the DAO builds it, with no filtering or mapping
		/// here.
		/// </summary>
		public DataTable obtenerProfagruDeProforma(string instancia, int numEmpresa, proforma proforma)
		{
			try
			{
				return proformasDao.obtenerProfagruDeProforma(instancia, numEmpresa, proforma);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al obtener las agrupaciones en una proforma");
			}

		}

		#endregion

		#region factagru

		/// <summary>
		/// Same wrapping pattern as the profagru region, applied to facturasDao and the factagru
		/// records of a factura.
		/// </summary>
		public void crearFactagru(string instancia, int numEmpresa, factagru factagru)
		{
			try
			{
				facturasDao.crearFactagru(instancia, numEmpresa, factagru);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al crear factagru");
			}
		}


		public void actualizarFactagru(string instancia, int numEmpresa, factagru factagru)
		{
			try
			{
				facturasDao.actualizarFactagru(instancia, numEmpresa, factagru);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al actualizar factagru");
			}
		}

		public void eliminarFactagru(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, short agrupacion, string serie)
		{
			try
			{
				facturasDao.eliminarFactagru(instancia, numEmpresa, yearfact, inumfactura, codsubusu, agrupacion, serie);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al eliminar factagru");
			}
		}

		public factagru buscarFactagru(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, short agrupacion, string serie)
		{
			try
			{
				return facturasDao.buscarFactagru(instancia, numEmpresa, yearfact, inumfactura, codsubusu, agrupacion, serie);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al buscar factagru");
			}
		}

		public DataTable obtenerFactagruDeFactura(string instancia, int numEmpresa, facturas factura)
		{
			try
			{
				return facturasDao.obtenerFactagruDeFactura(instancia, numEmpresa, factura);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al obtener las agrupaciones en una factura");
			}

		}

		#endregion

		/// <summary>
		/// Metodo que busca si existe una proforma en concreto a partir de su IDPrestashop
		/// </summary>
		/// <param name="instancia"></param>
		/// <param name="numEmpresa"></param>
		/// <param name="idPrestashop"></param>
		/// <returns></returns>
		public proforma obtenerProformaPorIdPrestashop(string instancia, int numEmpresa, long idPrestashop)
		{
			// Goes through FactoriaDAOs.ProformasDAO rather than the proformasDao field. Unlike
			// the profagru wrappers, the log entry here also records instancia.
			try
			{
				return FactoriaDAOs.ProformasDAO.buscarProformaPorIdPrestashop(instancia, numEmpresa, idPrestashop);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al obtener la proforma");
			}
		}

		/// <summary>
		/// Metodo para actualizar los datos de una proforma a partir de su IDPrestashop
		/// </summary>
		/// <param name="instancia"></param>
		/// <param name="numEmpresa"></param>
		/// <param name="old_yearfact"></param>
		/// <param name="old_inumfactura"></param>
		/// <param name="old_codsubusu"></param>
		/// <param name="old_tipoprof"></param>
		/// <param name="idPrestashop"></param>
		/// <param name="proforma"></param>
		public void actualizarProformaConIdPrestashop(string instancia, int numEmpresa, int old_yearfact,
			int old_inumfactura, int old_codsubusu, int old_tipoprof, long idPrestashop, proforma proforma)
		{
			try
			{
				// The proforma row is located and updated through the old key values first;
				// related tables are touched only afterwards.
				FactoriaDAOs.ProformasDAO.actualizarProformaConIdPrestashop(instancia, numEmpresa, old_yearfact,
					old_inumfactura, old_codsubusu, old_tipoprof, idPrestashop, proforma);
				// Related tables are rewritten only when the key moves, meaning any difference in
				// codsubusu, inumfactura or yearfact, or a different tipoprof. Example:
				// old_inumfactura 10 with proforma.inumfactura 11 triggers
				// actualizarTablasRelacionadasProforma, while identical values skip it.
				if (!(old_codsubusu == proforma.codsubusu && old_inumfactura == proforma.inumfactura &&
							old_yearfact == proforma.yearfact) || !(old_tipoprof == proforma.tipoprof))
					FactoriaDAOs.ProformasDAO.actualizarTablasRelacionadasProforma(instancia, numEmpresa,
						old_inumfactura, old_yearfact, old_codsubusu, old_tipoprof, proforma);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al actualizar la proforma");
			}
		}

		/// <summary>
		/// Addresses one cuencli row by icodcli, linea and dfecha and returns the DAO's answer
		/// unchanged.
		/// </summary>
		public bool EsCuencliRelCuenexpe(String instancia, int numEmpresa, int icodcli_cuencli, int linea_cuencli, DateTime dfecha_cuencli)
		{
			try
			{
				return cuentasClientesDao.EsCuencliRelCuenexpe(instancia, numEmpresa, icodcli_cuencli, linea_cuencli, dfecha_cuencli);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error en EsCuencliRelCuenexpe");
			}
		}
		/// <summary>
		/// stabla names the account table to read; borrarAsientoCuenta passes "cuencli" or
		/// "cuenexpe". That caller expects each row to carry the columns diario, asiento, yearconta
		/// and dfecha.
		/// </summary>
		public DataTable obtenerDatosAsientoCuentasFact(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, string stabla)
		{
			DataTable datos = null;
			try
			{
				datos = FactoriaDAOs.FacturasDAO.obtenerDatosAsientoCuentasFact(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, stabla);
				return datos;
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al obtener los cuentas de clientes/expedien.");
			}

		}
		/// <summary>
		/// Removes the posted entries linked to an invoice's account rows. escliente picks the
		/// table, and only rows whose diario is "S" are processed. For each such row, the year of
		/// dfecha is checked with ComprobarEjercicio and the entry is deleted. mensaje starts empty
		/// and ends holding the last ComprobarEjercicio message, and a null table does nothing.
		/// </summary>
		public void borrarAsientoCuenta(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, bool escliente, out string mensaje)
		{
			mensaje = "";
			DataTable diarios = null;
			String tabla = "";
			if (escliente) tabla = "cuencli"; else tabla = "cuenexpe";


			diarios = this.obtenerDatosAsientoCuentasFact(instancia, numEmpresa, inumfactura, yearfact, codsubusu, serie, tabla);
			if (diarios != null)
			{
				foreach (DataRow rowdiario in diarios.Rows)
				{
					string diario = FactoriaConexionSqlServer.getNullableString(rowdiario["diario"]);
					// Rows with a null diario or any value other than "S" are skipped without
					// touching mensaje.
					if (diario != null && diario == "S")
					{
						// Convert.ToInt32 and Convert.ToDateTime throw on DBNull, so any row
						// marked "S" needs asiento, yearconta and dfecha filled. These conversions
						// sit outside the try below, so their errors reach the caller unwrapped.
						int numasiento = Convert.ToInt32(rowdiario["asiento"]);
						int anointerno = Convert.ToInt32(rowdiario["yearconta"]);
						DateTime fechacuenta = Convert.ToDateTime(rowdiario["dfecha"]);

						#region aserciones
						try
						{
							// A null result from ComprobarEjercicio skips this row silently. A
							// year with a non-blank mensaje aborts the whole loop. That exception
							// is caught below and replaced by the generic error, so its text
							// survives only in the out parameter and the log.
							ejercici ejercDiario = ComprobarEjercicio(instancia, numEmpresa, fechacuenta, out mensaje);
							if (ejercDiario != null)
							{
								if (!string.IsNullOrWhiteSpace(mensaje)) throw new Exception("No se puede eliminar la cuenta." + mensaje);

								// Deletion happens only when both asiento and yearconta are
								// positive; a zero or negative value leaves the row's entry alone.
								if (numasiento > 0 && anointerno > 0)
									FactoriaDAOs.DiarioDaoSqlServer.eliminarasiento(instancia, numEmpresa, numasiento,
																			anointerno, true);
							}

						}
						catch (Exception e)
						{
							// Entries already deleted for earlier rows are not restored when a
							// later row fails.
							LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
							throw new Exception("Error al eliminar asiento.");
						}
						#endregion
					}
				}
			}

		}
		/// <summary>
		/// Actualizar los datos del diario en la cuenta del cliente
		/// </summary>
		/// <param name="instancia"></param>
		/// <param name="numEmpresa"></param>
		/// <param name="icodcli"></param>
		/// <param name="linea"></param>
		/// <param name="dfecha"></param>
		/// <param name="diario"></param>
		/// <param name="asiento"></param>
		/// <param name="yearconta"></param>
		public void actualizarDatosDiarioEnCuenta(string instancia, int numEmpresa, int icodcli, int linea, DateTime dfecha, string diario,
													int? asiento, int? yearconta)
		{
			// Writes through cuentasClientesDao, addressing the client account row by icodcli,
			// linea and dfecha. asiento and yearconta are passed as given, including null.
			try
			{
				cuentasClientesDao.actualizarDatosDiarioEnCuenta(instancia, numEmpresa, icodcli, linea,
																dfecha, diario, asiento, yearconta);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al actualizarDatosDiarioEnCuenta");
			}
		}


		/// <summary>
		/// Normal and REPERCUTIDO share the value 0, so they cannot be told apart at runtime.
		/// Proveedores follows FacturacionRecibida = 1 and therefore gets 2.
		/// </summary>
		public enum TiposIVA {
			Normal = 0,/*Repercutido*/
			FacturacionRecibida = 1,
			Proveedores,/*Soportado*/
			REPERCUTIDO = Normal
		};

		/// <summary>
		/// NINGUNO is 0, so it is the value an unset field of this type holds.
		/// </summary>
		public enum FiltroTipoPrevias { NINGUNO, SALDO_CLIENTE, SALDO_CONTRARIO, SALDO_EXPEDIENTE };


		/// <summary>
		/// Flattens the serie column into a list in the DAO's row order. No de-duplication happens
		/// here, and a null table yields an empty list rather than null.
		/// </summary>
		public List<string> obtenerDistintasSeries(string instancia, int numEmpresa, int ejercici)
		{
			try
			{
				DataTable series = FactoriaDAOs.FacturasDAO.obtenerDistintasSeries(instancia, numEmpresa, ejercici);
				List<string> list = new List<string>();
				if (series != null)
				{
					foreach (DataRow row in series.Rows)
					{
						string serie = Convert.ToString(row["serie"]);
						list.Add(serie);
					}
				}
				return list;
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error al obtener distintas series");
			}
		}


		/// <summary>
		/// This and the following wrappers pass yearfact or ejercicio, and sometimes serie, to
		/// FacturasDAO and return its DataTable unchanged. On error each one logs and throws an
		/// Exception whose message is "Error" followed by the method name.
		/// </summary>
		public DataTable obtenerMinMaxNumFact(string instancia, int numEmpresa, int yearfact, string serie)
		{
			try
			{
				return FactoriaDAOs.FacturasDAO.obtenerMinMaxNumFact(instancia, numEmpresa, yearfact, serie);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error obtenerMinMaxNumFact");
			}
		}


		public DataTable obtenerNumFactDeUnaSerie(string instancia, int numEmpresa, int yearfact, string serie)
		{
			try
			{
				return FactoriaDAOs.FacturasDAO.obtenerNumFactDeUnaSerie(instancia, numEmpresa, yearfact, serie);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error obtenerNumFactDeUnaSerie");
			}
		}


		public DataTable obtenerFechaNumFactDeUnaSerie(string instancia, int numEmpresa, int yearfact, string serie)
		{
			try
			{
				return FactoriaDAOs.FacturasDAO.obtenerFechaNumFactDeUnaSerie(instancia, numEmpresa, yearfact, serie);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error obtenerFechaNumFactDeUnaSerie");
			}
		}


		/// <summary>
		/// This and the next five methods each return the rows that one FacturasDAO check flags for
		/// a single year; none of them changes data.
		/// </summary>
		public DataTable obtenerHonorarioSinCtaServArt(string instancia, int numEmpresa, int yearfact)
		{
			try
			{
				return FactoriaDAOs.FacturasDAO.obtenerHonorarioSinCtaServArt(instancia, numEmpresa, yearfact);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error obtenerHonorarioSinCtaServArt");
			}
		}

		public DataTable obtenerHonorarioSinCtaIva(string instancia, int numEmpresa, int yearfact)
		{
			try
			{
				return FactoriaDAOs.FacturasDAO.obtenerHonorarioSinCtaIva(instancia, numEmpresa, yearfact);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error obtenerHonorarioSinCtaIva");
			}
		}

		public DataTable obtenerCifNoCoincide(string instancia, int numEmpresa, int ejercicio)
		{
			try
			{
				return FactoriaDAOs.FacturasDAO.obtenerCifNoCoincide(instancia, numEmpresa, ejercicio);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error obtenerCifNoCoincide");
			}
		}

		public DataTable obtenerCtaNoCoincide(string instancia, int numEmpresa, int ejercicio)
		{
			try
			{
				return FactoriaDAOs.FacturasDAO.obtenerCtaNoCoincide(instancia, numEmpresa, ejercicio);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error obtenerCtaNoCoincide");
			}
		}


		public DataTable obtenerFactNoCoincideCuotaIvaBaseImpConDiario(string instancia, int numEmpresa, int ejercicio)
		{
			try
			{
				return FactoriaDAOs.FacturasDAO.obtenerFactNoCoincideCuotaIvaBaseImpConDiario(instancia, numEmpresa, ejercicio);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error obtenerFactNoCoincideCuotaIvaBaseImpConDiario");
			}
		}


		public DataTable obtenerFactDescuadreEnTotales(string instancia, int numEmpresa, int yearfact)
		{
			try
			{
				return FactoriaDAOs.FacturasDAO.obtenerFactDescuadreEnTotales(instancia, numEmpresa, yearfact);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error obtenerFactDescuadreEnTotales");
			}
		}

		/// <summary>
		/// Metodo que obtiene el tipo de la Factura abono
		/// </summary>
		/// <param name="instancia"></param>
		/// <param name="numEmpresa"></param>
		/// <param name="codigo"></param>
		/// <returns></returns>
		public int? getTipoFacturaAbono(string instancia, int numEmpresa, string codigo)
		{
			// A null from the DAO reaches the caller unchanged, so callers of this method must
			// handle a null result.
			try
			{
				return FactoriaDAOs.FacturasDAO.getTipoFacturaAbono(instancia, numEmpresa, codigo);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error obtener Tipo Factura Abono");
			}
		}


		/// <summary>
		/// Metodo que obtiene el tipo de la rectificación Abono
		/// </summary>
		/// <param name="instancia"></param>
		/// <param name="numEmpresa"></param>
		/// <param name="codigo"></param>
		/// <returns></returns>
		public int? getTipoRectificacionAbono(string instancia, int numEmpresa, string codigo)
		{
			// Same pattern as getTipoFacturaAbono: the DAO's nullable result is returned as is,
			// and only the short message is thrown on failure.
			try
			{
				return FactoriaDAOs.FacturasDAO.getTipoRectificacionAbono(instancia, numEmpresa, codigo);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw new Exception("Error obtener Tipo rectificación");
			}
		}

	}
}
