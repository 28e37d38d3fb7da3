/*
 * Acts as the service layer for periodontal charts. Each request goes to a SQL Server DAO taken
 * from a factory, covering charts, predefined items and their rates, history rows, position rows,
 * tabs, per-tooth position configs and plaque records. Most public methods call the DAO inside a
 * try/catch that logs the exception text and rethrows it with `throw;`, so callers still get the
 * original exception and stack trace. Lookups that return a DataTable are turned into entity
 * objects by row mappers. Per-tooth configs keep an undo/redo history: saves write active history
 * rows, Deshacer deactivates one and restores an earlier position, and Rehacer reactivates an
 * inactive one.
 */
using Modelo.DAOs.PeriodontogramasDao;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioPeriodontogramas
{
	/// <summary>
	/// The only state is the DAO reference below, and every method uses it, so one service instance
	/// always talks to the DAO object it captured when it was constructed.
	/// </summary>
	public class ServicioPeriodontogramas
	{
		/// <summary>
		/// Read from the factory property once, when the service is constructed. It is typed as the
		/// concrete SQL Server DAO, so every call here goes through that class's methods.
		/// </summary>
		private PeriodontogramasDaoSqlServer PeriodontogramasDao = Modelo.Factorias.FactoriaDAOs.PeriodontogramasDAO;

		/// <summary>
		/// Returns the DAO's integer result unchanged; this layer neither validates nor changes the
		/// chart before passing it on.
		/// </summary>
		public int crearPeriodontograma(string instancia, int numEmpresa, periodontograma periodont)
		{
			try
			{
				return PeriodontogramasDao.crearPeriodontograma(instancia, numEmpresa, periodont);
			}
			catch (Exception ex)
			{
				// ex.ToString() includes the exception type, message, stack trace and any inner
				// exceptions, so the log keeps the full failure. The log call receives the
				// instance name and an empty final argument.
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				// A bare throw rethrows the same exception object with its stack trace intact, so
				// callers can still catch the specific exception type the DAO raised.
				throw;
			}
		}

		public void actualizarPeriodontograma(string instancia, int numEmpresa, periodontograma periodont)
		{
			try
			{
				PeriodontogramasDao.actualizarPeriodontograma(instancia, numEmpresa, periodont);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		public void borrarPeriodontograma(string instancia, int numEmpresa, int id)
		{
			try
			{
				PeriodontogramasDao.borrarPeriodontograma(instancia, numEmpresa, id);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Returns the DAO's table for the patient as is; callers get raw rows, not chart objects.
		/// </summary>
		public DataTable obtenerPeriodontogramas(string instancia, int numEmpresa, int idPaciente)
		{
			try
			{
				return PeriodontogramasDao.obtenerPeriodontogramas(instancia, numEmpresa, idPaciente);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Returns an object only when the DAO returns exactly one row. Zero rows or two or more
		/// rows both return null, so a duplicate id cannot be told apart from a missing one. If the
		/// mapper fails on a bad column, the exception is logged and rethrown here.
		/// </summary>
		public periodontograma buscarPeriodontograma(string instancia, int numEmpresa, int id)
		{
			try
			{
				DataTable tabla = PeriodontogramasDao.buscarPeriodontograma(instancia, numEmpresa, id);
				if (tabla.Rows.Count == 1)
					return obtenerInstanciaPeriodontograma(tabla.Rows[0]);
				else
					return null;
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Returns the DAO's integer for the patient unchanged.
		/// </summary>
		public int buscarUltimoPeriodontograma(string instancia, int numEmpresa, int idPaciente)
		{
			try
			{
				return PeriodontogramasDao.buscarUltimoPeriodontograma(instancia, numEmpresa, idPaciente);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Public and has no try/catch, so a cast failure is logged only when it is called from
		/// inside a wrapper such as buscarPeriodontograma. id, idPaciente, fecha and tipo are cast
		/// directly, so DBNull in any of them throws InvalidCastException. The other columns go
		/// through the factory's nullable helpers. A column missing from the row throws from the
		/// DataRow indexer.
		/// </summary>
		public periodontograma obtenerInstanciaPeriodontograma(DataRow row)
		{
			var periodontograma = new periodontograma();
			periodontograma.id = (int)row["id"];
			periodontograma.idPaciente = (int)row["idPaciente"];
			periodontograma.fecha = (DateTime)row["fecha"];
			periodontograma.configuracion = FactoriaConexionSqlServer.getNullableString(row["configuracion"]);
			periodontograma.descripcion = FactoriaConexionSqlServer.getNullableString(row["descripcion"]);
			periodontograma.tipo = (int)row["tipo"];
			periodontograma.horaInicio = FactoriaConexionSqlServer.getNullableDateTime(row["horaInicio"]);
			periodontograma.horaFinal = FactoriaConexionSqlServer.getNullableDateTime(row["horaFinal"]);
			periodontograma.tiempo = FactoriaConexionSqlServer.getNullableInt(row["tiempo"]);
			periodontograma.codusu = FactoriaConexionSqlServer.getNullableInt(row["codusu"]);
			periodontograma.notas = FactoriaConexionSqlServer.getNullableString(row["notas"]);
			periodontograma.notasDiagnostico1 = FactoriaConexionSqlServer.getNullableString(row["notasDiagnostico1"]);
			periodontograma.notasDiagnostico2 = FactoriaConexionSqlServer.getNullableString(row["notasDiagnostico2"]);
			periodontograma.notasDiagnostico3 = FactoriaConexionSqlServer.getNullableString(row["notasDiagnostico3"]);
			periodontograma.notasAnamnesis1 = FactoriaConexionSqlServer.getNullableString(row["notasAnamnesis1"]);
			periodontograma.notasAnamnesis2 = FactoriaConexionSqlServer.getNullableString(row["notasAnamnesis2"]);
			periodontograma.notasAnamnesis3 = FactoriaConexionSqlServer.getNullableString(row["notasAnamnesis3"]);
			periodontograma.notasAnamnesis4 = FactoriaConexionSqlServer.getNullableString(row["notasAnamnesis4"]);
			return periodontograma;
		}

		/// <summary>
		/// Returns the DAO's integer result for the new predefined item unchanged.
		/// </summary>
		public int crearPredefinida(string instancia, int numEmpresa, predperiodont predefinida)
		{
			try
			{
				return PeriodontogramasDao.crearPredefinida(instancia, numEmpresa, predefinida);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}
		public void actualizarPredefinida(string instancia, int numEmpresa, predperiodont predefinida)
		{
			try
			{
				PeriodontogramasDao.actualizarPredefinida(instancia, numEmpresa, predefinida);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		public void borrarPredefinida(string instancia, int numEmpresa, int id)
		{
			try
			{
				PeriodontogramasDao.borrarPredefinida(instancia, numEmpresa, id);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// indice and icodcli pass straight through, and the DAO's table is returned unmapped.
		/// </summary>
		public DataTable obtenerPredefinidas(string instancia, int numEmpresa, int indice, int icodcli)
		{
			try
			{
				return PeriodontogramasDao.obtenerPredefinidas(instancia, numEmpresa, indice, icodcli);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Maps every row in the order the DAO returned them; an empty table gives an empty list,
		/// not null. A failure while mapping any row discards the partial list, because the
		/// exception is logged and rethrown.
		/// </summary>
		public List<predperiodont> obtenerPredefinidasGraficas(string instancia, int numEmpresa, int indice, int icodcli)
		{
			try
			{
				List<predperiodont> lista = new List<predperiodont>();
				DataTable tablaPredefinidas = PeriodontogramasDao.obtenerPredefinidasGraficas(instancia, numEmpresa, indice, icodcli);
				foreach (DataRow row in tablaPredefinidas.Rows)
				{
					lista.Add(obtenerInstanciaPredefinida(row));
				}
				return lista;
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Uses the same exactly-one-row rule as buscarPeriodontograma: no match or a duplicate
		/// match both give null.
		/// </summary>
		public predperiodont buscarPredefinida(string instancia, int numEmpresa, int id, int icodcli)
		{
			try
			{
				DataTable tabla = PeriodontogramasDao.buscarPredefinida(instancia, numEmpresa, id, icodcli);
				if (tabla.Rows.Count == 1)
					return obtenerInstanciaPredefinida(tabla.Rows[0]);
				else
					return null;
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Looks up by the referencia string instead of the id and uses the same exactly-one-row
		/// rule, so a referencia shared by two rows for the same icodcli returns null.
		/// </summary>
		public predperiodont buscarPredefinidaPorReferencia(string instancia, int numEmpresa, string referencia, int icodcli)
		{
			try
			{
				DataTable tabla = PeriodontogramasDao.buscarPredefinidaPorReferencia(instancia, numEmpresa, referencia, icodcli);
				if (tabla.Rows.Count == 1)
					return obtenerInstanciaPredefinida(tabla.Rows[0]);
				else
					return null;
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Unlike the other predefined-item calls, this takes indice but no icodcli, and returns
		/// the DAO's integer unchanged.
		/// </summary>
		public int obtenerUltima(string instancia, int numEmpresa, int indice)
		{
			try
			{
				return PeriodontogramasDao.obtenerUltima(instancia, numEmpresa, indice);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Used for single lookups and for the graphical list. id, indice and orden are cast
		/// directly, so DBNull there throws. agenda goes through the short helper, while the cost
		/// and free numeric columns use the decimal helper.
		/// </summary>
		private predperiodont obtenerInstanciaPredefinida(DataRow row)
		{
			predperiodont pred = new predperiodont();
			pred.id = (int)row["id"];
			pred.indice = (int)row["indice"];
			pred.orden = (int)row["orden"];
			pred.concepto = FactoriaConexionSqlServer.getNullableString(row["concepto"]);
			pred.descripcion = FactoriaConexionSqlServer.getNullableString(row["descripcion"]);
			pred.importe = FactoriaConexionSqlServer.getNullableDecimal(row["importe"]);
			pred.notas = FactoriaConexionSqlServer.getNullableString(row["notas"]);
			pred.tiempoPrevisto = FactoriaConexionSqlServer.getNullableInt(row["tiempoPrevisto"]);
			pred.codigo = FactoriaConexionSqlServer.getNullableString(row["codigo"]);
			pred.referencia = FactoriaConexionSqlServer.getNullableString(row["referencia"]);
			pred.notas = FactoriaConexionSqlServer.getNullableString(row["notas"]);
			pred.diente = FactoriaConexionSqlServer.getNullableInt(row["diente"]);
			pred.cara = FactoriaConexionSqlServer.getNullableInt(row["cara"]);
			pred.agenda = FactoriaConexionSqlServer.getNullableShort(row["agenda"]);
			pred.importefinal = FactoriaConexionSqlServer.getNullableDecimal(row["importefinal"]);
			pred.fcostemateriales = FactoriaConexionSqlServer.getNullableDecimal(row["fcostemateriales"]);
			pred.fcosteamortizacion = FactoriaConexionSqlServer.getNullableDecimal(row["fcosteamortizacion"]);
			pred.fcosteterceros = FactoriaConexionSqlServer.getNullableDecimal(row["fcosteterceros"]);
			pred.fcosteotros = FactoriaConexionSqlServer.getNullableDecimal(row["fcosteotros"]);
			pred.fcampolibre6 = FactoriaConexionSqlServer.getNullableDecimal(row["fcampolibre6"]);
			pred.fcampolibre7 = FactoriaConexionSqlServer.getNullableDecimal(row["fcampolibre7"]);
			pred.fcampolibre8 = FactoriaConexionSqlServer.getNullableDecimal(row["fcampolibre8"]);
			pred.fcampolibre9 = FactoriaConexionSqlServer.getNullableDecimal(row["fcampolibre9"]);
			pred.fcampolibre10 = FactoriaConexionSqlServer.getNullableDecimal(row["fcampolibre10"]);
			pred.aplicarcoste = FactoriaConexionSqlServer.getNullableString(row["aplicarcoste"]);
			pred.preciocoste = FactoriaConexionSqlServer.getNullableDecimal(row["preciocoste"]);
			return pred;
		}

		/// <summary>
		/// Passes the history object to the DAO and returns nothing; the DAO decides how the row is
		/// stored.
		/// </summary>
		public void crearHistorialPeriodontograma(string instancia, int numEmpresa, segperiodont odont)
		{
			try
			{
				PeriodontogramasDao.crearHistorialPeriodontograma(instancia, numEmpresa, odont);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		public void actualizarHistorialPeriodontograma(string instancia, int numEmpresa, segperiodont odont)
		{
			try
			{
				PeriodontogramasDao.actualizarHistorialPeriodontograma(instancia, numEmpresa, odont);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Identifies the history row by chart id, pieza and codGrafico, the same three keys that
		/// buscarHistorialPeriodontograma uses.
		/// </summary>
		public void borrarHistorialPeriodontograma(string instancia, int numEmpresa, int idPeriodontograma, int pieza, string codGrafico)
		{
			try
			{
				PeriodontogramasDao.borrarHistorialPeriodontograma(instancia, numEmpresa, idPeriodontograma, pieza, codGrafico);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Converts the enum to its underlying int before the DAO call, so the DAO only sees the
		/// numeric value of tipo.
		/// </summary>
		public DataTable obtenerHistorialPeriodontograma(string instancia, int numEmpresa, int id, TipoHistorialPeriodont tipo)
		{
			try
			{
				return PeriodontogramasDao.obtenerHistorialPeriodontograma(instancia, numEmpresa, id, (int)tipo);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Returns the DAO's table for the chart unmapped; buscarPosHistorialPeriodontograma is the
		/// mapped single-row form.
		/// </summary>
		public DataTable obtenerPosHistorialPeriodontograma(string instancia, int numEmpresa, int id)
		{
			try
			{
				return PeriodontogramasDao.obtenerPosHistorialPeriodontograma(instancia, numEmpresa, id);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}
		/// <summary>
		/// This overload saves a whole position object. The overload further down changes one named
		/// column to a string value and returns a bool.
		/// </summary>
		public void actualizarPosHistorialPeriodontograma(string instancia, int numEmpresa, segposperiodont posperiodont)
		{
			try
			{
				PeriodontogramasDao.actualizarPosHistorialPeriodontograma(instancia, numEmpresa, posperiodont);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Has no try/catch of its own. A DAO failure is still logged once inside
		/// obtenerHistorialPeriodontograma, but a failure in obtenerInstanciaHistorial propagates
		/// unlogged. An empty table yields an empty list.
		/// </summary>
		public List<segperiodont> obtenerListaHistorial(string instancia, int numEmpresa, int id, TipoHistorialPeriodont tipo)
		{
			var historial = new List<segperiodont>();
			DataTable tablaHisto = obtenerHistorialPeriodontograma(instancia, numEmpresa, id, tipo);
			foreach (DataRow row in tablaHisto.Rows)
				historial.Add(obtenerInstanciaHistorial(row));
			return historial;
		}

		/// <summary>
		/// Looks up by chart, pieza and codGrafico with the exactly-one-row rule: no row or a
		/// duplicate returns null.
		/// </summary>
		public segperiodont buscarHistorialPeriodontograma(string instancia, int numEmpresa, int idPeriodontograma, int pieza, string codGrafico)
		{
			try
			{
				DataTable tabla = PeriodontogramasDao.buscarHistorialPeriodontograma(instancia, numEmpresa, idPeriodontograma, pieza, codGrafico);
				if (tabla.Rows.Count == 1)
					return obtenerInstanciaHistorial(tabla.Rows[0]);
				else
					return null;
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Takes only the chart id; the position row's contents come from the DAO, not from this
		/// layer.
		/// </summary>
		public void crearPosPeriodontograma(string instancia, int numEmpresa, int idPeriodontograma)
		{
			try
			{
				PeriodontogramasDao.crearPosPeriodontograma(instancia, numEmpresa, idPeriodontograma);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Applies the exactly-one-row rule and maps through obtenerInstanciaPosHistorial. A null
		/// in any of its string columns makes the cast throw, and that exception is logged and
		/// rethrown here.
		/// </summary>
		public segposperiodont buscarPosHistorialPeriodontograma(string instancia, int numEmpresa, int id)
		{
			try
			{
				DataTable tabla = PeriodontogramasDao.buscarPosHistorialPeriodontograma(instancia, numEmpresa, id);
				if (tabla.Rows.Count == 1)
					return obtenerInstanciaPosHistorial(tabla.Rows[0]);
				else
					return null;
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// campo and valor go to the DAO as they arrive; this layer does not check campo against
		/// the column names. The bool comes straight from the DAO.
		/// </summary>
		public bool actualizarPosHistorialPeriodontograma(string instancia, int numEmpresa, int id, string campo, string valor)
		{
			try
			{
				return PeriodontogramasDao.actualizarPosHistorialPeriodontograma(instancia, numEmpresa, id, campo, valor);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// idPeriodontograma, fechaAlta, diente, tipoHistorial and codusu are cast directly and
		/// throw on DBNull. codGrafico uses ToString() rather than a cast, so a null there does not
		/// throw in this mapper.
		/// </summary>
		public segperiodont obtenerInstanciaHistorial(DataRow row)
		{
			var historial = new segperiodont();
			historial.idPeriodontograma = (int)row["idPeriodontograma"];
			historial.fechaAlta = (DateTime)row["fechaAlta"];
			historial.horaInicio = FactoriaConexionSqlServer.getNullableDateTime(row["horaInicio"]);
			historial.horaFinal = FactoriaConexionSqlServer.getNullableDateTime(row["horaFinal"]);
			historial.concepto = FactoriaConexionSqlServer.getNullableString(row["concepto"]);
			historial.descripcion = FactoriaConexionSqlServer.getNullableString(row["descripcion"]);
			historial.diente = (int)row["diente"];
			historial.tipoHistorial = (int)row["tipoHistorial"];
			historial.icodcli = FactoriaConexionSqlServer.getNullableInt(row["icodcli"]);
			historial.codusu = (int)row["codusu"];
			historial.codGrafico = row["codGrafico"].ToString();
			historial.dato = FactoriaConexionSqlServer.getNullableString(row["dato"]);
			return historial;
		}

		/// <summary>
		/// Maps the chart id plus 128 string columns: four prefixes, each with suffixes 11–18,
		/// 21–28, 31–38 and 41–48 (32 per prefix). Every value is a direct (string) cast, so one
		/// DBNull in any column throws InvalidCastException for the whole row. When a column is
		/// added or renamed, this list and the entity must change together.
		/// </summary>
		public segposperiodont obtenerInstanciaPosHistorial(DataRow row)
		{
			segposperiodont posperiodont = new segposperiodont();
			posperiodont.idPeriodontograma = (int)row["idPeriodontograma"];
			posperiodont.profsondapal11 = (string)row["profsondapal11"];
			posperiodont.profsondapal12 = (string)row["profsondapal12"];
			posperiodont.profsondapal13 = (string)row["profsondapal13"];
			posperiodont.profsondapal14 = (string)row["profsondapal14"];
			posperiodont.profsondapal15 = (string)row["profsondapal15"];
			posperiodont.profsondapal16 = (string)row["profsondapal16"];
			posperiodont.profsondapal17 = (string)row["profsondapal17"];
			posperiodont.profsondapal18 = (string)row["profsondapal18"];
			posperiodont.profsondapal21 = (string)row["profsondapal21"];
			posperiodont.profsondapal22 = (string)row["profsondapal22"];
			posperiodont.profsondapal23 = (string)row["profsondapal23"];
			posperiodont.profsondapal24 = (string)row["profsondapal24"];
			posperiodont.profsondapal25 = (string)row["profsondapal25"];
			posperiodont.profsondapal26 = (string)row["profsondapal26"];
			posperiodont.profsondapal27 = (string)row["profsondapal27"];
			posperiodont.profsondapal28 = (string)row["profsondapal28"];
			posperiodont.profsondapal31 = (string)row["profsondapal31"];
			posperiodont.profsondapal32 = (string)row["profsondapal32"];
			posperiodont.profsondapal33 = (string)row["profsondapal33"];
			posperiodont.profsondapal34 = (string)row["profsondapal34"];
			posperiodont.profsondapal35 = (string)row["profsondapal35"];
			posperiodont.profsondapal36 = (string)row["profsondapal36"];
			posperiodont.profsondapal37 = (string)row["profsondapal37"];
			posperiodont.profsondapal38 = (string)row["profsondapal38"];
			posperiodont.profsondapal41 = (string)row["profsondapal41"];
			posperiodont.profsondapal42 = (string)row["profsondapal42"];
			posperiodont.profsondapal43 = (string)row["profsondapal43"];
			posperiodont.profsondapal44 = (string)row["profsondapal44"];
			posperiodont.profsondapal45 = (string)row["profsondapal45"];
			posperiodont.profsondapal46 = (string)row["profsondapal46"];
			posperiodont.profsondapal47 = (string)row["profsondapal47"];
			posperiodont.profsondapal48 = (string)row["profsondapal48"];
			posperiodont.profsondavest11 = (string)row["profsondavest11"];
			posperiodont.profsondavest12 = (string)row["profsondavest12"];
			posperiodont.profsondavest13 = (string)row["profsondavest13"];
			posperiodont.profsondavest14 = (string)row["profsondavest14"];
			posperiodont.profsondavest15 = (string)row["profsondavest15"];
			posperiodont.profsondavest16 = (string)row["profsondavest16"];
			posperiodont.profsondavest17 = (string)row["profsondavest17"];
			posperiodont.profsondavest18 = (string)row["profsondavest18"];
			posperiodont.profsondavest21 = (string)row["profsondavest21"];
			posperiodont.profsondavest22 = (string)row["profsondavest22"];
			posperiodont.profsondavest23 = (string)row["profsondavest23"];
			posperiodont.profsondavest24 = (string)row["profsondavest24"];
			posperiodont.profsondavest25 = (string)row["profsondavest25"];
			posperiodont.profsondavest26 = (string)row["profsondavest26"];
			posperiodont.profsondavest27 = (string)row["profsondavest27"];
			posperiodont.profsondavest28 = (string)row["profsondavest28"];
			posperiodont.profsondavest31 = (string)row["profsondavest31"];
			posperiodont.profsondavest32 = (string)row["profsondavest32"];
			posperiodont.profsondavest33 = (string)row["profsondavest33"];
			posperiodont.profsondavest34 = (string)row["profsondavest34"];
			posperiodont.profsondavest35 = (string)row["profsondavest35"];
			posperiodont.profsondavest36 = (string)row["profsondavest36"];
			posperiodont.profsondavest37 = (string)row["profsondavest37"];
			posperiodont.profsondavest38 = (string)row["profsondavest38"];
			posperiodont.profsondavest41 = (string)row["profsondavest41"];
			posperiodont.profsondavest42 = (string)row["profsondavest42"];
			posperiodont.profsondavest43 = (string)row["profsondavest43"];
			posperiodont.profsondavest44 = (string)row["profsondavest44"];
			posperiodont.profsondavest45 = (string)row["profsondavest45"];
			posperiodont.profsondavest46 = (string)row["profsondavest46"];
			posperiodont.profsondavest47 = (string)row["profsondavest47"];
			posperiodont.profsondavest48 = (string)row["profsondavest48"];
			posperiodont.recgingpal11 = (string)row["recgingpal11"];
			posperiodont.recgingpal12 = (string)row["recgingpal12"];
			posperiodont.recgingpal13 = (string)row["recgingpal13"];
			posperiodont.recgingpal14 = (string)row["recgingpal14"];
			posperiodont.recgingpal15 = (string)row["recgingpal15"];
			posperiodont.recgingpal16 = (string)row["recgingpal16"];
			posperiodont.recgingpal17 = (string)row["recgingpal17"];
			posperiodont.recgingpal18 = (string)row["recgingpal18"];
			posperiodont.recgingpal21 = (string)row["recgingpal21"];
			posperiodont.recgingpal22 = (string)row["recgingpal22"];
			posperiodont.recgingpal23 = (string)row["recgingpal23"];
			posperiodont.recgingpal24 = (string)row["recgingpal24"];
			posperiodont.recgingpal25 = (string)row["recgingpal25"];
			posperiodont.recgingpal26 = (string)row["recgingpal26"];
			posperiodont.recgingpal27 = (string)row["recgingpal27"];
			posperiodont.recgingpal28 = (string)row["recgingpal28"];
			posperiodont.recgingpal31 = (string)row["recgingpal31"];
			posperiodont.recgingpal32 = (string)row["recgingpal32"];
			posperiodont.recgingpal33 = (string)row["recgingpal33"];
			posperiodont.recgingpal34 = (string)row["recgingpal34"];
			posperiodont.recgingpal35 = (string)row["recgingpal35"];
			posperiodont.recgingpal36 = (string)row["recgingpal36"];
			posperiodont.recgingpal37 = (string)row["recgingpal37"];
			posperiodont.recgingpal38 = (string)row["recgingpal38"];
			posperiodont.recgingpal41 = (string)row["recgingpal41"];
			posperiodont.recgingpal42 = (string)row["recgingpal42"];
			posperiodont.recgingpal43 = (string)row["recgingpal43"];
			posperiodont.recgingpal44 = (string)row["recgingpal44"];
			posperiodont.recgingpal45 = (string)row["recgingpal45"];
			posperiodont.recgingpal46 = (string)row["recgingpal46"];
			posperiodont.recgingpal47 = (string)row["recgingpal47"];
			posperiodont.recgingpal48 = (string)row["recgingpal48"];
			posperiodont.recgingvest11 = (string)row["recgingvest11"];
			posperiodont.recgingvest12 = (string)row["recgingvest12"];
			posperiodont.recgingvest13 = (string)row["recgingvest13"];
			posperiodont.recgingvest14 = (string)row["recgingvest14"];
			posperiodont.recgingvest15 = (string)row["recgingvest15"];
			posperiodont.recgingvest16 = (string)row["recgingvest16"];
			posperiodont.recgingvest17 = (string)row["recgingvest17"];
			posperiodont.recgingvest18 = (string)row["recgingvest18"];
			posperiodont.recgingvest21 = (string)row["recgingvest21"];
			posperiodont.recgingvest22 = (string)row["recgingvest22"];
			posperiodont.recgingvest23 = (string)row["recgingvest23"];
			posperiodont.recgingvest24 = (string)row["recgingvest24"];
			posperiodont.recgingvest25 = (string)row["recgingvest25"];
			posperiodont.recgingvest26 = (string)row["recgingvest26"];
			posperiodont.recgingvest27 = (string)row["recgingvest27"];
			posperiodont.recgingvest28 = (string)row["recgingvest28"];
			posperiodont.recgingvest31 = (string)row["recgingvest31"];
			posperiodont.recgingvest32 = (string)row["recgingvest32"];
			posperiodont.recgingvest33 = (string)row["recgingvest33"];
			posperiodont.recgingvest34 = (string)row["recgingvest34"];
			posperiodont.recgingvest35 = (string)row["recgingvest35"];
			posperiodont.recgingvest36 = (string)row["recgingvest36"];
			posperiodont.recgingvest37 = (string)row["recgingvest37"];
			posperiodont.recgingvest38 = (string)row["recgingvest38"];
			posperiodont.recgingvest41 = (string)row["recgingvest41"];
			posperiodont.recgingvest42 = (string)row["recgingvest42"];
			posperiodont.recgingvest43 = (string)row["recgingvest43"];
			posperiodont.recgingvest44 = (string)row["recgingvest44"];
			posperiodont.recgingvest45 = (string)row["recgingvest45"];
			posperiodont.recgingvest46 = (string)row["recgingvest46"];
			posperiodont.recgingvest47 = (string)row["recgingvest47"];
			posperiodont.recgingvest48 = (string)row["recgingvest48"];
			return posperiodont;
		}
		/// <summary>
		/// Tab calls take no numEmpresa, unlike the rest of this service, so tabs are handled per
		/// instance only at this layer. Returns the DAO's integer for the new tab unchanged.
		/// </summary>
		public int crearTab(string instancia, string nombre)
		{
			try
			{
				return PeriodontogramasDao.crearTab(instancia, nombre);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		public void actualizarTab(string instancia, periodontab tab)
		{
			try
			{
				PeriodontogramasDao.actualizarTab(instancia, tab);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		public void eliminarTab(string instancia, int id)
		{
			try
			{
				PeriodontogramasDao.eliminarTab(instancia, id);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// The DAO already builds the list, so no mapper from this service is involved here.
		/// </summary>
		public List<periodontab> obtenerTabs(string instancia)
		{
			try
			{
				return PeriodontogramasDao.obtenerTabs(instancia);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}
		/// <summary>
		/// Returns the DAO's table for the chart id unchanged.
		/// </summary>
		public DataTable obtenerPresupuestosPeriodontograma(string instancia, int numEmpresa, int idPeriodontograma)
		{
			try
			{
				return PeriodontogramasDao.obtenerPresupuestosPeriodontograma(instancia, numEmpresa, idPeriodontograma);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Inserts the config and then records it in the history through salvarHistorico, so a new
		/// tooth position is always undoable. Both steps run inside the same try, so a failure in
		/// either is logged and rethrown; an insert that already succeeded is not undone here.
		/// </summary>
		public void crearPiezaConfig(string instancia, int numEmpresa, periodontpieza configpieza)
		{
			try
			{
				PeriodontogramasDao.crearPiezaConfig(instancia, numEmpresa, configpieza);
				salvarHistorico(instancia, numEmpresa, configpieza);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Writes one active history row for a config, after pruning the rows that a new move
		/// supersedes. It is private and has no try/catch, so its exceptions are logged by the
		/// public caller. It reads configpieza.idPeriodontograma, pieza, movX, movY, angulo and
		/// fecha, so all of them must be set before it is called.
		/// </summary>
		private void salvarHistorico(string instancia, int numEmpresa, periodontpieza configpieza)
		{
			// Runs before the new row is written and removes the chart's inactive history rows,
			// the kind Rehacer looks for, so recording a new move ends any pending redo chain.
			PeriodontogramasDao.borrarPiezaHistInactivas(instancia, numEmpresa, configpieza.idPeriodontograma);
			DataTable tabla = PeriodontogramasDao.obtenerPiezaHist(instancia, numEmpresa, configpieza.idPeriodontograma);
			// Deletes leading rows that belong to the same pieza and are at most 5 seconds older
			// than the new fecha, and stops at the first row that fails either test. With new
			// fecha at t=7 s and rows (same pieza, t=4 s), (same pieza, t=0 s): 3 s is not over 5,
			// so the first is deleted; 7 s is over 5, so the loop stops there. Rapid moves of one
			// tooth therefore collapse into one entry. The result depends on the DAO's row order.
			foreach (DataRow row in tabla.Rows)
			{
				int pieza = (int)row["pieza"];
				DateTime fecha = (DateTime)row["fecha"];
				int id = (int)row["id"];
				// A row dated after configpieza.fecha gives a negative difference, which is not
				// above 5, so it is also deleted. A difference of exactly 5.0 seconds is deleted
				// too, since the test is strictly greater than.
				if(pieza!=configpieza.pieza || configpieza.fecha.Subtract(fecha).TotalSeconds > 5)
				{
					break;
				}
				PeriodontogramasDao.borrarPiezaHist(instancia, numEmpresa, id);
			}
				// The history row copies the position and fecha of the config and starts active,
				// so Deshacer can find it as the newest undoable move.
				periodonthist hist = new periodonthist();
			hist.idPeriodontograma = configpieza.idPeriodontograma;
			hist.pieza = configpieza.pieza;
			hist.movX = configpieza.movX;
			hist.movY = configpieza.movY;
			hist.angulo = configpieza.angulo;
			hist.fecha = configpieza.fecha;
			hist.activo = true;
			PeriodontogramasDao.crearPiezaHist(instancia, numEmpresa, hist);
		}

		/// <summary>
		/// Deletes every config of the chart, with the overload that takes no pieza, and then
		/// clears its history, so no undo or redo remains for a chart whose layout is removed.
		/// </summary>
		public void borrarPiezaConfig(string instancia, int numEmpresa, int idPeriodontograma)
		{
			try
			{
				PeriodontogramasDao.borrarPiezaConfig(instancia, numEmpresa, idPeriodontograma);
				PeriodontogramasDao.limpiarPiezaHist(instancia, numEmpresa, idPeriodontograma);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Defaults to writing history, which is what user moves rely on; Deshacer and Rehacer pass false.
		/// </summary>
		public void actualizarPiezaConfig(string instancia, int numEmpresa, periodontpieza configpieza)
		{
			actualizarPiezaConfig(instancia, numEmpresa, configpieza, true);
		}
		/// <param name="actualizarHist">Actualiza la tabla del histórico.</param>
		public void actualizarPiezaConfig(string instancia, int numEmpresa, periodontpieza configpieza, bool actualizarHist)
		{
			try
			{
				// The stored config is read before it is overwritten, because the history decision
				// below compares the old position with the new one.
				periodontpieza pieza = buscarPiezaConfig(instancia, numEmpresa, configpieza.idPeriodontograma, configpieza.pieza);
				if (pieza != null)
				{
					// The config is always updated, even for small moves, so the stored position
					// follows every change while the history records only notable ones. Example:
					// movX 100→104 with movY unchanged and angulo 30→34 adds no history row;
					// angulo 30→35 adds one, since the angle test is >= 5 while the movX and movY
					// tests are > 5.
					PeriodontogramasDao.actualizarPiezaConfig(instancia, numEmpresa, configpieza);
					// si el cambio ha sido notable y se pide actualizar el histórico, se guarda en el histórico
					if (actualizarHist && (Math.Abs(pieza.movX - configpieza.movX) > 5 ||
						Math.Abs(pieza.movY - configpieza.movY) > 5 ||
						Math.Abs(pieza.angulo - configpieza.angulo) >= 5))
						salvarHistorico(instancia, numEmpresa, configpieza);
				}
				else
				{					
					// With no stored config there is nothing to compare, so when actualizarHist is
					// true the history is written whatever the position.
					PeriodontogramasDao.crearPiezaConfig(instancia, numEmpresa, configpieza);
					if(actualizarHist)
						salvarHistorico(instancia, numEmpresa, configpieza);
				}
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Returns the DAO's table unmapped; obtenerListaPiezaConfig is the mapped form.
		/// </summary>
		public DataTable obtenerPiezaConfig(string instancia, int numEmpresa, int idPeriodontograma)
		{
			try
			{
				return PeriodontogramasDao.obtenerPiezaConfig(instancia, numEmpresa, idPeriodontograma);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Calls the logging wrapper obtenerPiezaConfig inside its own try, so a DAO failure is
		/// logged twice, once there and once here, before it reaches the caller.
		/// </summary>
		public List<periodontpieza> obtenerListaPiezaConfig(string instancia, int numEmpresa, int idPeriodontograma)
		{
			try
			{
				List<periodontpieza> lista = new List<periodontpieza>();
				DataTable tabla = obtenerPiezaConfig(instancia, numEmpresa, idPeriodontograma);
				foreach (DataRow row in tabla.Rows)
					lista.Add(obtenerInstanciaPiezaConfig(row));
				return lista;
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Unlike the exactly-one-row lookups, this returns the first row when one or more match
		/// and null only when none do. actualizarPiezaConfig relies on that null to choose between
		/// update and create.
		/// </summary>
		public periodontpieza buscarPiezaConfig(string instancia, int numEmpresa, int idPeriodontograma, int pieza)
		{
			try
			{
				DataTable tabla = PeriodontogramasDao.buscarPiezaConfig(instancia, numEmpresa, idPeriodontograma, pieza);
				if (tabla.Rows.Count == 0)
					return null;
				return obtenerInstanciaPiezaConfig(tabla.Rows[0]);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Has no try/catch, so DAO failures in the lookups and deactivation are not logged here;
		/// only the inner actualizarPiezaConfig logs its own failures. With no history row for the
		/// chart, nothing changes.
		/// </summary>
		public void Deshacer(string instancia, int numEmpresa, int idPeriodontograma)
		{
			DataTable tablaHist = PeriodontogramasDao.buscarPiezaHist(instancia, numEmpresa, idPeriodontograma);
			if (tablaHist.Rows.Count == 0)
				return;
			// The first row is the move that is undone, so the DAO's ordering decides which move
			// that is. pieza is read here because the next lookup is limited to that tooth.
			int id = (int)tablaHist.Rows[0]["id"];
			int pieza = (int)tablaHist.Rows[0]["pieza"];
			// The row is deactivated before the per-tooth lookup. It then stays in the table as an
			// inactive row, where Rehacer can pick it up again.
			PeriodontogramasDao.actualizarPiezaHist(instancia, numEmpresa, id, false);
			tablaHist = PeriodontogramasDao.buscarPiezaHist(instancia, numEmpresa, idPeriodontograma, pieza);
			if (tablaHist.Rows.Count == 0)
			{
				// No hay histórico activo, se borra la config de esa pieza
				PeriodontogramasDao.borrarPiezaConfig(instancia, numEmpresa, idPeriodontograma, pieza);
			}
			else
			{
				// The history row is read as a config row, so it must carry idPeriodontograma,
				// pieza, movX, movY, angulo and fecha. The restore passes false, so it writes no
				// history row and the undone row stays inactive for redo.
				periodontpieza piezaConfig = obtenerInstanciaPiezaConfig(tablaHist.Rows[0]);
				actualizarPiezaConfig(instancia, numEmpresa, piezaConfig, false);
			}
		}

		/// <summary>
		/// Redo: reactivates the first inactive history row found and reapplies its position. Does
		/// nothing if no row is found. The call passes false so no history row is added and the
		/// rest of the redo chain is kept.
		/// </summary>
		public void Rehacer(string instancia, int numEmpresa, int idOdontograma)
		{
			DataTable tablaHist = PeriodontogramasDao.buscarPiezaHistInactiva(instancia, numEmpresa, idOdontograma);
			if (tablaHist.Rows.Count == 0)
				return;
			// Takes the first row the DAO returns, so the DAO's ordering decides which undone move
			// comes back first.
			int id = (int)tablaHist.Rows[0]["id"];
			// Reactivated before the position is reapplied, so a later Deshacer can find this row
			// again as an active history entry.
			PeriodontogramasDao.actualizarPiezaHist(instancia, numEmpresa, id, true);
			periodontpieza piezaConfig = obtenerInstanciaPiezaConfig(tablaHist.Rows[0]);
			actualizarPiezaConfig(instancia, numEmpresa, piezaConfig, false);
		}

		/// <summary>
		/// Reads both config rows and history rows, so both must carry these six columns with these
		/// types. Every value is a direct cast, and DBNull in any of them throws.
		/// </summary>
		private periodontpieza obtenerInstanciaPiezaConfig(DataRow row)
		{
			periodontpieza conf = new periodontpieza();
			conf.idPeriodontograma = (int)row["idPeriodontograma"];
			conf.pieza = (int)row["pieza"];
			conf.movX = (int)row["movX"];
			conf.movY = (int)row["movY"];
			conf.angulo = (int)row["angulo"];
			conf.fecha = (DateTime)row["fecha"];
			return conf;
		}
		/// <summary>
		/// Adds one rate entry for a predefined item and returns nothing.
		/// </summary>
		public void crearTarifaPredefinida(string instancia, int numEmpresa, predperiodonttarifa tarifa)
		{
			try
			{
				PeriodontogramasDao.crearTarifaPredefinida(instancia, numEmpresa, tarifa);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}
		/// <summary>
		/// The rate entry is identified by the predefined item id and the rate id together, the
		/// same pair used by buscarTarifaPredefinida.
		/// </summary>
		public void borrarTarifaPredefinida(string instancia, int numEmpresa, int idpredodont, int idtarifa)
		{
			try
			{
				PeriodontogramasDao.borrarTarifaPredefinida(instancia, numEmpresa, idpredodont, idtarifa);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}
		public void actualizarTarifaPredefinida(string instancia, int numEmpresa, predperiodonttarifa tarifa)
		{
			try
			{
				PeriodontogramasDao.actualizarTarifaPredefinida(instancia, numEmpresa, tarifa);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}
		/// <summary>
		/// Maps every rate row of one predefined item in DAO order; no rows give an empty list.
		/// </summary>
		public List<predperiodonttarifa> obtenerTarifaPredefinida(string instancia, int numEmpresa, int idpredodont)
		{
			try
			{
				List<predperiodonttarifa> lista = new List<predperiodonttarifa>();
				DataTable tablaPredefinidas = PeriodontogramasDao.obtenerTarifaPredefinida(instancia, numEmpresa, idpredodont);
				foreach (DataRow row in tablaPredefinidas.Rows)
				{
					lista.Add(crearInstanciaTarifaPredefinida(row));
				}
				return lista;
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}

		/// <summary>
		/// Returns the first matching row, or null when there is none, the same first-row rule as
		/// buscarPiezaConfig.
		/// </summary>
		public predperiodonttarifa buscarTarifaPredefinida(string instancia, int numEmpresa, int idpredperiodont, int idtarifa)
		{
			try
			{
				DataTable tabla = PeriodontogramasDao.buscarTarifaPredefinida(instancia, numEmpresa, idpredperiodont, idtarifa);
				if (tabla.Rows.Count == 0)
					return null;
				return crearInstanciaTarifaPredefinida(tabla.Rows[0]);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}
		/// <summary>
		/// Returns the company's rates table from the DAO without mapping.
		/// </summary>
		public DataTable obtenerTarifas(string instancia, int numEmpresa)
		{
			try
			{
				return PeriodontogramasDao.obtenerTarifas(instancia, numEmpresa);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}
		/// <summary>
		/// precio is cast directly to decimal, so a null price throws here. Only sdescripcion may
		/// be null.
		/// </summary>
		private predperiodonttarifa crearInstanciaTarifaPredefinida(DataRow row)
		{
			var tarifa = new predperiodonttarifa();
			tarifa.idpredperiodont = (int)row["idpredperiodont"];
			tarifa.idtarifa = (int)row["idtarifa"];
			tarifa.precio = (decimal)row["precio"];
			tarifa.sdescripcion = FactoriaConexionSqlServer.getNullableString(row["sdescripcion"]);
			return tarifa;
		}

		/// <summary>
		/// The plaque methods log with RecordError and only the exception text. Their log entries
		/// carry no instance name and none of the prefix used by the rest of the service.
		/// </summary>
		public void crearPlaca(string instancia, int numEmpresa, periodontplacas placa)
		{
			try
			{
				PeriodontogramasDao.crearPlaca(instancia, numEmpresa, placa);
			}
			catch (Exception ex)
			{
				LogManager.RecordError(ex.ToString());
				throw;
			}
		}

		public void actualizarPlaca(string instancia, int numEmpresa, periodontplacas placa)
		{
			try
			{
				PeriodontogramasDao.actualizarPlaca(instancia, numEmpresa, placa);
			}
			catch (Exception ex)
			{
				LogManager.RecordError(ex.ToString());
				throw;
			}
		}
		/// <summary>
		/// Plaque rows are keyed by chart id and pieza, the same pair buscarPlaca uses.
		/// </summary>
		public void eliminarPlaca(string instancia, int numEmpresa, int idPeriodontograma, int pieza)
		{
			try
			{
				PeriodontogramasDao.eliminarPlaca(instancia, numEmpresa, idPeriodontograma, pieza);
			}
			catch (Exception ex)
			{
				LogManager.RecordError(ex.ToString());
				throw;
			}
		}

		/// <summary>
		/// ret is created before the try, but any failure rethrows, so a partly filled list is
		/// never returned.
		/// </summary>
		public List<periodontplacas> obtenerPlacas(string instancia, int numEmpresa, int idPeriodontograma)
		{
			List<periodontplacas> ret = new List<periodontplacas>();
			try
			{
				DataTable placas = PeriodontogramasDao.obtenerPlacas(instancia, numEmpresa, idPeriodontograma);
				foreach (DataRow row in placas.Rows)
					ret.Add(crearInstanciaPlaca(row));
			}
			catch (Exception ex)
			{
				LogManager.RecordError(ex.ToString());
				throw;
			}
			return ret;
		}

		/// <summary>
		/// Returns the first row when at least one matches, otherwise null.
		/// </summary>
		public periodontplacas buscarPlaca(string instancia, int numEmpresa, int idPeriodontograma, int pieza)
		{
			try
			{
				DataTable placas = PeriodontogramasDao.buscarPlaca(instancia, numEmpresa, idPeriodontograma, pieza);
				if (placas.Rows.Count > 0)
					return crearInstanciaPlaca(placas.Rows[0]);
				return null;
			}
			catch (Exception ex)
			{
				LogManager.RecordError(ex.ToString());
				throw;
			}
		}

		/// <summary>
		/// All nine flags are cast directly to bool, so a null flag column throws
		/// InvalidCastException for the whole row.
		/// </summary>
		private periodontplacas crearInstanciaPlaca(DataRow row)
		{
			periodontplacas placa = new periodontplacas();
			placa.idPeriodontograma = (int)row["idPeriodontograma"];
			placa.pieza = (int)row["pieza"];
			placa.exploracion = (bool)row["exploracion"];
			placa.placas1 = (bool)row["placas1"];
			placa.placas2 = (bool)row["placas2"];
			placa.placas3 = (bool)row["placas3"];
			placa.placas4 = (bool)row["placas4"];
			placa.gengivitis1 = (bool)row["gengivitis1"];
			placa.gengivitis2 = (bool)row["gengivitis2"];
			placa.gengivitis3 = (bool)row["gengivitis3"];
			placa.gengivitis4 = (bool)row["gengivitis4"];
			return placa;
		}
		/// <summary>
		/// The DAO copy runs first. Both charts are then re-read, so the destination reflects
		/// whatever that copy wrote. The seven diagnosis and anamnesis note fields are then copied
		/// from origin to destination and saved. The destination's other fields, such as
		/// descripcion and configuracion, keep their re-read values.
		/// </summary>
		public void copiarPeriodontograma(string instancia, int numEmpresa, int idPeriodontogramaOrigen, int idPeriodontogramaDestino)
		{
			try
			{
				PeriodontogramasDao.copiarPeriodontograma(instancia, numEmpresa, idPeriodontogramaOrigen, idPeriodontogramaDestino);

				// buscarPeriodontograma returns null unless exactly one row matches. If either
				// chart is not found, the field access below throws NullReferenceException after
				// the DAO copy has already run, and the catch below logs it.
				periodontograma origen = buscarPeriodontograma(instancia, numEmpresa, idPeriodontogramaOrigen);
				periodontograma periodontograma = buscarPeriodontograma(instancia, numEmpresa, idPeriodontogramaDestino);

				periodontograma.notasDiagnostico1 = origen.notasDiagnostico1;
				periodontograma.notasDiagnostico2 = origen.notasDiagnostico2;
				periodontograma.notasDiagnostico3 = origen.notasDiagnostico3;
				periodontograma.notasAnamnesis1 = origen.notasAnamnesis1;
				periodontograma.notasAnamnesis2 = origen.notasAnamnesis2;
				periodontograma.notasAnamnesis3 = origen.notasAnamnesis3;
				periodontograma.notasAnamnesis4 = origen.notasAnamnesis4;
				// Saves through the logging wrapper, so a failure here is logged twice, inside
				// actualizarPeriodontograma and again in this method's catch.
				actualizarPeriodontograma(instancia, numEmpresa, periodontograma);
			}
			catch (Exception ex)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, instancia, "");
				throw;
			}
		}
	}
}
