/*
 * Service methods on the customer service for medication, addresses, banks, query groups, emailer
 * lists, links and email addresses. Most methods forward to ClientesDao, log any failure through
 * LogManager and rethrow it. Some replace the exception with a fixed message instead. The bank and
 * email methods also keep the customer record's copied fields (account, BIC, IBAN, email) matched
 * to the main child row, by loading the customer with Find or buscarCliente and saving it after
 * the DAO call. Medication filters are built as SQL text from the column names returned by
 * getCampoToma. Group queries substitute stored parameters into stored SQL and can add min/max
 * date subqueries over attachments.
 */
using Modelo.DAOs;
using Modelo.DAOs.ClientesDao;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using Modelo.Factorias;
using Modelo.Logs;
using Modelo.Servicios.ServicioAdjuntos;
using Modelo.Servicios.ServicioFacturacion;
using System.Data;
using System.Management.Instrumentation;
using Modelo.Configuracion;
using static Modelo.Factorias.Servicios;
using MySql.Data.MySqlClient;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Web;
using System.Windows.Forms;

namespace Modelo.Servicios.ServicioClientes
{
	public partial class ServicioClientes
	{
		/// <summary>
		/// Maps a single meal to its clipers3 column, optionally qualified with the table name. For
		/// example, Cena with true gives "clipers3.Perso10". Todas and any unlisted value throw, so
		/// callers must loop over the single meals themselves.
		/// </summary>
		public static String getCampoToma(eTomaMedicacion toma, bool añadirNombreTabla)
		{
			string prefijo = añadirNombreTabla ? "clipers3." : "";

			switch (toma)
			{
				case (ServicioClientes.eTomaMedicacion.Desayuno):
					return prefijo + "Perso5";
				case eTomaMedicacion.Comida:
					return prefijo + "Perso9";
				case eTomaMedicacion.Merienda:
					return prefijo + "Perso6";
				case eTomaMedicacion.Cena:
					return prefijo + "Perso10";
				case eTomaMedicacion.Noche:
					return prefijo + "Perso7";
				default:
					throw new Exception("Tipo de toma de medicación incorrecta");
			}
		}

		/// <summary>
		/// Unlike getCampoToma, this accepts Todas and returns the literal "Todas". Each other meal
		/// reads its label from EtiquetasIni using the same number as its column (Desayuno →
		/// CliPer5 pairs with Perso5, Cena → CliPer10 with Perso10).
		/// </summary>
		public static String getEtiquetaToma(eTomaMedicacion toma)
		{			
			switch (toma)
			{
				case (ServicioClientes.eTomaMedicacion.Todas):
					return "Todas";
				case (ServicioClientes.eTomaMedicacion.Desayuno):
					return EtiquetasIni.CliPer5;
				case eTomaMedicacion.Comida:
					return EtiquetasIni.CliPer9;
				case eTomaMedicacion.Merienda:
					return EtiquetasIni.CliPer6;
				case eTomaMedicacion.Cena:
					return EtiquetasIni.CliPer10;
				case eTomaMedicacion.Noche:
					return EtiquetasIni.CliPer7;
				default:
					throw new Exception("Tipo de toma de medicación incorrecta");
			}
		}

		/// <summary>
		/// Unit columns run PersoNum6 to PersoNum10 in meal order Desayuno, Comida, Merienda, Cena,
		/// Noche, so their numbers do not follow the Perso columns of getCampoToma. Todas throws
		/// here too.
		/// </summary>
		public static String getCampoUnidadesToma(eTomaMedicacion toma, bool añadirNombreTabla)
		{
			string prefijo = añadirNombreTabla ? "clipers3." : "";

			switch (toma)
			{
				case (ServicioClientes.eTomaMedicacion.Desayuno):
					return prefijo + "PersoNum6";
				case eTomaMedicacion.Comida:
					return prefijo + "PersoNum7";
				case eTomaMedicacion.Merienda:
					return prefijo + "PersoNum8";
				case eTomaMedicacion.Cena:
					return prefijo + "PersoNum9";
				case eTomaMedicacion.Noche:
					return prefijo + "PersoNum10";
				default:
					throw new Exception("Tipo de toma de medicación incorrecta");
			}
		}



		/// <summary>
		/// Returns the DAO's integer unchanged. Because failures are rethrown with "throw;",
		/// callers get the original exception type and stack after it is logged against the
		/// instance.
		/// </summary>
		public int crearMedicacion(string instancia, int numEmpresa, Modelo.Entidades.clipers3 medicacion)
		{
			try
			{
				return ClientesDao.crearMedicacion(instancia, numEmpresa, medicacion);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			} 
		}

		/// <summary>
		/// Same as the overload above, but passes the customer code to the DAO as a separate
		/// argument instead of leaving it to the entity.
		/// </summary>
		public int crearMedicacion(string instancia, int numEmpresa, Modelo.Entidades.clipers3 medicacion, int icodcli)
		{
			try
			{
				return ClientesDao.crearMedicacion(instancia, numEmpresa, medicacion, icodcli);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}

		/// <summary>
		/// InstanceNotFoundException is logged without the "not contemplated" prefix. Both handlers
		/// rethrow the same exception, so callers see the DAO's exception type either way.
		/// </summary>
		public void borrarMedicacion(string instancia, int numEmpresa, int icodcli, int linea)
		{
			try
			{
				ClientesDao.borrarMedicacion(instancia, numEmpresa, icodcli, linea);
			}
			catch (InstanceNotFoundException e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}

		public Modelo.Entidades.clipers3 buscarMedicacion(string instancia, int numEmpresa, int icodcli, int linea)
		{
			try
			{
				return ClientesDao.buscarMedicacion(instancia, numEmpresa, icodcli, linea);
			}
			catch (InstanceNotFoundException e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}

		public void actualizarMedicacion(string instancia, int numEmpresa, Modelo.Entidades.clipers3 medicacion)
		{
			try
			{
				ClientesDao.actualizarMedicacion(instancia, numEmpresa, medicacion);
			}
			catch (InstanceNotFoundException e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}

		/// <summary>
		/// Medication rows of one customer; no meal or centre filter is applied.
		/// </summary>
		public DataTable obtenerMedicacion(string instancia, int numEmpresa, int icodcli)
		{
			try
			{
				return ClientesDao.obtenerMedicacion(instancia, numEmpresa, icodcli);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}

		/// <summary>
		/// Differs from obtenerMedicacionDeAltaClientes(instancia, numEmpresa) only in the third
		/// DAO argument, false here and true there; both pass no extra filter.
		/// </summary>
		public DataTable obtenerMedicacionClientes(string instancia, int numEmpresa)
		{
			try
			{
				return ClientesDao.obtenerMedicacionClientes(instancia, numEmpresa, false, null);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}

		public DataTable obtenerMedicacionDeAltaClientes(string instancia, int numEmpresa)
		{
			try
			{
				return ClientesDao.obtenerMedicacionClientes(instancia, numEmpresa, true, null);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}

		/// <summary>
		/// Same as the four-argument overload with no centre list.
		/// </summary>
		public DataTable obtenerMedicacionDeAltaClientes(string instancia, int numEmpresa, eTomaMedicacion toma)
		{
			return obtenerMedicacionDeAltaClientes(instancia, numEmpresa, toma, null);
		}
		
		/// <summary>
		/// Builds a WHERE fragment from the meal and the optional centre list, then queries with
		/// the true flag. For example, a single meal Noche produces "(clipers3.Perso7 IS NOT NULL
		/// AND ...)". Todas produces an OR of every meal's condition, grouped in parentheses before
		/// the centre condition is appended.
		/// </summary>
		public DataTable obtenerMedicacionDeAltaClientes(string instancia, int numEmpresa, eTomaMedicacion toma, List<int> filtroCentros)
		{
			try
			{
				string filtroHorario = "";
				if (toma == eTomaMedicacion.Todas)
				{
					// Todas must be skipped, because getFiltroCampoMedicacion calls getCampoToma,
					// which throws for it. The order of the terms follows the enum's underlying
					// values.
					foreach (eTomaMedicacion tomaAux in Enum.GetValues(typeof(eTomaMedicacion)))
					{
						if (tomaAux != eTomaMedicacion.Todas)
						{
							// The first term gets an empty separator and later ones get " OR ".
							// With two meals A and B this builds " A  OR  B"; the extra spaces do
							// not affect the SQL.
							filtroHorario += string.Format("{0} {1}", string.IsNullOrEmpty(filtroHorario) ? "" : " OR ", getFiltroCampoMedicacion(tomaAux));
						}
					}
					// Without these parentheses, the centre condition appended below would bind
					// only to the last OR term.
					filtroHorario = string.Format("({0})", filtroHorario);
				}
				else
					filtroHorario = getFiltroCampoMedicacion(toma);

				// The centre filter is joined with "and" only when a time filter exists. With
				// Todas the OR terms are grouped in parentheses first, giving "(A OR B ...) and
				// centre", so the centre condition applies to every meal term.
				filtroHorario += FactoriaDAOs.CentrosDao.getWhereCentros(string.IsNullOrEmpty(filtroHorario) ? "" : "and", "clientes.idcentros", filtroCentros);

				// The combined meal and centre condition is wrapped once more in parentheses and
				// handed to the DAO as its filter argument.
				return ClientesDao.obtenerMedicacionClientes(instancia, numEmpresa, true, string.Format("({0})", filtroHorario));
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}

		/// <summary>
		/// The caller's filter text is passed through unchanged, and the third DAO argument is
		/// fixed to true.
		/// </summary>
		public DataTable obtenerMedicacionDeControlMedicacion(string instancia, int numEmpresa, string filtro)
		{
			try
			{
				return ClientesDao.obtenerMedicacionDeControlMedicacion(instancia, numEmpresa, true, filtro);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}

		/// <summary>
		/// Thin pass-through; the filter string is not inspected or altered here.
		/// </summary>
		public DataTable obtenerMedicacionPorHoras(string instancia, int numEmpresa, string filtro)
		{
			try
			{
				return ClientesDao.obtenerMedicacionPorHoras(instancia, numEmpresa, filtro);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}

		/// <summary>
		/// Treats a meal as present when its qualified column is non-null, not empty and not '0'.
		/// For example, Noche gives "(clipers3.Perso7 IS NOT NULL AND clipers3.Perso7 NOT LIKE ''
		/// AND clipers3.Perso7 NOT LIKE '0')".
		/// </summary>
		private string getFiltroCampoMedicacion(eTomaMedicacion toma)
		{
			return string.Format("({0} IS NOT NULL AND {0} NOT LIKE '' AND {0} NOT LIKE '0')", getCampoToma(toma, true));
		}


		/// <summary>
		/// The address methods log without the instance and throw a new Exception with a fixed
		/// message. The original type and stack reach only the log, not the caller.
		/// </summary>
		public void crearDireccion(string instancia, int numEmpresa, Modelo.Entidades.Generic.clipers6 direccion)
		{
			try
			{
				ClientesDao.crearClipers6(instancia, numEmpresa, direccion);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new System.Exception("Error al crear clipers6");
			} 
		}

		public void borrarDireccion(string instancia, int numEmpresa, int icodcli, int linea)
		{
			try
			{
				ClientesDao.eliminarClipers6(instancia, numEmpresa, icodcli, linea); 
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new System.Exception("Error al eliminar clipers6");
			}
		}

		   public Modelo.Entidades.Generic.clipers6 buscarDireccion(string instancia, int numEmpresa, int icodcli, int linea)
		{
			try
			{
				return ClientesDao.buscarClipers6(instancia, numEmpresa, icodcli, linea);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new System.Exception("Error al buscar clipers6");
			} 
		}

		public void actualizarDireccion(string instancia, int numEmpresa, Modelo.Entidades.Generic.clipers6 direccion)
		{
			try
			{
				ClientesDao.actualizarClipers6(instancia, numEmpresa, direccion);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR);
				throw new System.Exception("Error al actualizar clipers6");
			} 
		}

		/// <summary>
		/// Unlike the other address methods, this one logs with the instance and rethrows the
		/// original exception.
		/// </summary>
		public DataTable obtenerDirecciones(string instancia, int numEmpresa, int icodcli)
		{
			try
			{
				return ClientesDao.obtenerDirecciones(instancia, numEmpresa, icodcli);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
			
		}

		

		/// <summary>
		/// After the row is inserted, the customer's account, BIC and IBAN are overwritten with
		/// this bank's data whether or not it is flagged as main. This happens only when the DAO
		/// returns line 1, the customer's first bank (CrearClibanco returns the new line).
		/// </summary>
		public int crearBanco(string instancia, int numEmpresa, Modelo.Entidades.clibancos banco)
		{
			try
			{
				int result = ClientesDao.CrearClibanco(instancia, numEmpresa, banco);

				if (result == 1)
				{
					clientes cliente = ClientesDao.Find(instancia, numEmpresa, banco.icodcli, true);
					cliente.cuentabanco = banco.CuentaBanco;
					cliente.BicSwift = banco.BicSwift;
					cliente.IBAN = banco.IBAN;

					// If this Update fails, the bank row inserted above stays in place; the
					// exception is logged and rethrown.
					ClientesDao.Update(instancia, numEmpresa, cliente);
				}

				return result;
			}
			catch (Exception e)
			{
				LogManager.RecordError("Error al crear banco: " + e.ToString());
				throw;
			}
		}

		/// <summary>
		/// When a bank is deleted, the remaining main bank is mirrored on the customer; if none is
		/// main, the first remaining bank by row order is promoted to main and mirrored on the
		/// customer. If none remain, the customer's bank fields are cleared to
		/// empty strings.
		/// </summary>
		public int borrarBanco(string instancia, int numEmpresa, int icodcli, int linea)
		{
			try
			{
				// Any DAO result other than 1 is returned as is, and the customer record is left
				// untouched.
				int result = ClientesDao.BorrarClibanco(instancia, numEmpresa, icodcli, linea);

				if (result == 1)
				{
					clientes cliente = ClientesDao.Find(instancia, numEmpresa, icodcli, true);

					// The list is read after the delete, so it holds only the banks that remain.
					DataTable table = obtenerBancos(instancia, numEmpresa, icodcli);
					// A null principal counts as 0, so only values above 0 mark the main bank.
					// With an empty table this yields null and the else branch below runs.
					clibancos principal = table.Rows.Cast<DataRow>().Select(GetClibancosFromDataRow).FirstOrDefault(b => b.principal.GetValueOrDefault() > 0);
					if (table.Rows.Count > 0)
					{
						// The (int) cast requires the linea column to be boxed as an int. The
						// promoted entity returned by the DAO is what gets copied to the customer.
						clibancos clibancos = principal ?? ClientesDao.HacerClibancoPrincipal(instancia, numEmpresa, icodcli, (int) table.Rows[0]["linea"]);
						cliente.cuentabanco = clibancos.CuentaBanco;
						cliente.BicSwift = clibancos.BicSwift;
						cliente.IBAN = clibancos.IBAN;
					}
					else
					{
						cliente.cuentabanco = "";
						cliente.BicSwift = "";
						cliente.IBAN = "";
					}

					ClientesDao.Update(instancia, numEmpresa, cliente);
				}

				return result;
			}
			catch (Exception e)
			{
				LogManager.RecordError("Error al borrar banco: " + e.ToString());
				throw;
			}
		}


		public clibancos hacerBancoPrincipal(string instancia, int numEmpresa, int icodcli, int linea)
		{
			try
			{
				// Main flags are cleared before the chosen line is marked. The customer is then
				// updated only if the returned bank reports principal greater than 0.
				ClientesDao.QuitarMarcaPrincipalBancosCliente(instancia, numEmpresa, icodcli);
				clibancos clibanco = ClientesDao.HacerClibancoPrincipal(instancia, numEmpresa, icodcli, linea);

				if (clibanco.principal.GetValueOrDefault() > 0)
				{
					clientes cliente = ClientesDao.Find(instancia, numEmpresa, clibanco.icodcli, true);
					cliente.cuentabanco = clibanco.CuentaBanco;
					cliente.BicSwift = clibanco.BicSwift;
					cliente.IBAN = clibanco.IBAN;

					ClientesDao.Update(instancia, numEmpresa, cliente);
				}

				return clibanco;
			}
			catch (Exception e)
			{
				LogManager.RecordError("Error al hacer banco principal: " + e.ToString());
				throw;
			}
		}

		/// <summary>
		/// A not-found error becomes a plain Exception whose message shows company, customer and
		/// line, e.g. "Banco no encontrado: [1/250/3]". The original exception itself is not
		/// logged.
		/// </summary>
		public clibancos buscarBanco(string instancia, int numEmpresa, int icodcli, int linea)
		{
			try
			{
				return ClientesDao.BuscarClibanco(instancia, numEmpresa, icodcli, linea);
			}
			catch (InstanceNotFoundException)
			{
				string msgError = string.Format("Banco no encontrado: [{0}/{1}/{2}]", numEmpresa, icodcli, linea);

				LogManager.RecordError(msgError);
				throw new Exception(msgError);
			}
			catch (Exception e)
			{
				LogManager.RecordError("Error al buscar banco: " + e.ToString());
				throw;
			}
		}

		public int actualizarBanco(string instancia, int numEmpresa, clibancos banco)
		{
			try
			{
				ClientesDao.ActualizarClibanco(instancia, numEmpresa, banco);
				// The customer is copied only when principal is exactly 1, whereas borrarBanco and
				// hacerBancoPrincipal test for a value above 0. A principal of 2 would therefore
				// not update the customer here.
				if (banco.principal.GetValueOrDefault() == 1)
				{
					clientes cliente = ClientesDao.Find(instancia, numEmpresa, banco.icodcli, true);
					cliente.cuentabanco = banco.CuentaBanco;
					cliente.BicSwift = banco.BicSwift;
					cliente.IBAN = banco.IBAN;

					ClientesDao.Update(instancia, numEmpresa, cliente);
				}
				
				// Returns the saved principal flag, or 0 when it is null.
				return banco.principal.GetValueOrDefault();
			}
			catch (Exception e)
			{
				LogManager.RecordError("Error al actualizar banco: " + e.ToString());
				throw;
			}
		}


		public DataTable obtenerBancos(string instancia, int numEmpresa, int icodcli)
		{
			try
			{
				return ClientesDao.obtenerBancos(instancia, numEmpresa, icodcli);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}

		/// <summary>
		/// Static so it can serve as a LINQ selector, as in borrarBanco. Conversion errors are
		/// logged with RecordError and rethrown.
		/// </summary>
		public static clibancos GetClibancosFromDataRow(DataRow fila)
		{
			try
			{
				return ClientesDaoEntityFramework.clibancosDesdeDataRow(fila);
			}
			catch (Exception e)
			{
				LogManager.RecordError("GetClibancosFromDataRow: " + e.ToString());
				throw;
			}
		}

        /// <summary>
        /// The array of line numbers is passed to the DAO as given.
        /// </summary>
        public DataTable obtenerBancosPorLineas(string instancia, int numEmpresa, int icodcli, int[] lineas)
        {
            try
            {
                return ClientesDao.obtenerBancosPorLineas(instancia, numEmpresa, icodcli, lineas);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Any failure reaches the caller as a generic "Error al buscar gruposconsulta" exception;
        /// details stay in the log.
        /// </summary>
        public gruposconsulta buscarGrupoconsulta(string instancia, int numEmpresa, int id)
		{
			try
			{
				return ClientesDao.buscarGrupoconsulta(instancia, numEmpresa, id);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al buscar gruposconsulta");
			} 
		}

        
        /// <summary>
        /// Groups are filtered by customer type inside the DAO.
        /// </summary>
        public List<gruposconsulta> obtenerGrupos(string instancia, int numEmpresa, tipoCliente tipoCliente)
        {
            try
            {
                return ClientesDao.obtenerGrupos(instancia, numEmpresa, tipoCliente);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }


		/// <summary>
		/// Resolves the attachment origin for a document class. OFICIAL is fixed at 6. The listed
		/// document classes are looked up through ProformasDAO using the enum's integer value. Any
		/// other class returns null, and callers then add no origin-based dates.
		/// </summary>
		private int? obtenerOrigenFactura(ClaseCuenta clase)
		{
			switch (clase)
			{
				case ClaseCuenta.OFICIAL:
					return 6;

				case ClaseCuenta.PROFORMA:
				case ClaseCuenta.PRESUPUESTO:
				case ClaseCuenta.ALBARAN:
				case ClaseCuenta.PEDIDO:
				case ClaseCuenta.PARTE_TRABAJO:
					return FactoriaDAOs.ProformasDAO.obtenerOrigenAdjuntoProforma((int)clase);

				default:
					return null;
			}
		}

		public DataTable realizarConsultaGrupo(string instancia, int numEmpresa, gruposconsulta grupo, ClaseCuenta tipoFacturaConsultaFechas, bool soloPDF)
		{
			try
			{
				// grupo.id.Value throws InvalidOperationException when the group has no id.
				DataTable parametros = ClientesDao.obtenerParametrosGrupo(instancia, numEmpresa, grupo.id.Value);

				string gruposql = grupo.consultasql;

				foreach (DataRow parametro in parametros.Rows)
				{
					// Each ":name" in the stored SQL is replaced by its value, escaped and quoted.
					// For example, a value O'Neil becomes 'O\'Neil'. Replace works on plain
					// substrings in row order, so a parameter ":cod" would also rewrite the start
					// of ":codigo" if it is processed first.
					gruposql = gruposql.Replace(":" + parametro["parametro"].ToString(), "'" + MySqlHelper.EscapeString(parametro["valor"].ToString()) + "'");
				}


				int? origen = obtenerOrigenFactura(tipoFacturaConsultaFechas);
				if (origen.HasValue)
				{
					// These correlated subqueries refer to the alias c, so the stored group SQL
					// must alias its customer table as c for the query to run.
					string consultaMin = "SELECT min(fecha) FROM cliadjun C2 where icodcli = c.icodcli AND origen = " + origen;
					string consultaMax = "SELECT max(fecha) FROM cliadjun C2 where icodcli = c.icodcli AND origen = " + origen;

					if (soloPDF)
					{
						// With soloPDF, only attachments whose imagen ends in .pdf count toward
						// the dates.
						consultaMin += " AND imagen LIKE '%.pdf'";
						consultaMax += " AND imagen LIKE '%.pdf'";
					}

					// The min and max columns are inserted just before the first " from", matched
					// case-insensitively. If the SQL has no " from", IndexOf returns -1 and Insert
					// throws ArgumentOutOfRangeException, which is logged and rethrown.
					gruposql = gruposql.Insert(gruposql.ToLower().IndexOf(" from"), " ,(" + consultaMin + ") as min,(" + consultaMax + ") as max ");
				}				

				return ClientesDao.realizarConsultaGrupo(instancia, numEmpresa, gruposql);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}


		/// <summary>
		/// A null origin is passed through to the DAO unchanged for classes without an attachment
		/// origin.
		/// </summary>
		public DataTable obtenerListaClientesEmailer(string instancia, int numEmpresa, tipoCliente tipoCliente, ClaseCuenta tipoFacturaConsultaFechas, bool soloPDF)
		{
			try
			{
				int? origen = obtenerOrigenFactura(tipoFacturaConsultaFechas);

				return ClientesDao.obtenerListaClientesEmailer(instancia, numEmpresa, tipoCliente, origen, soloPDF);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}

		/// <summary>
		/// Same as the overload above, but limited to an explicit list of customer codes instead of
		/// a customer type.
		/// </summary>
		public DataTable obtenerListaClientesEmailer(string instancia, int numEmpresa, List<int> icodclis, ClaseCuenta tipoFacturaConsultaFechas, bool soloPDF)
		{
			try
			{
				int? origen = obtenerOrigenFactura(tipoFacturaConsultaFechas);

				return ClientesDao.obtenerListaClientesEmailer(instancia, numEmpresa, icodclis, origen, soloPDF);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}


		public DataTable obtenerListaEmailer(string instancia, int numEmpresa, List<KeyValuePair<int, int>> listaRegistros, List<int> icodclis, List<string> camposExtra, string tablaDatos, ClaseCuenta tipoFacturaConsultaFechas, bool soloPDF)
		{
			try
			{
				// The origin is resolved once and reused for every record in the loop below.
				int? origen = obtenerOrigenFactura(tipoFacturaConsultaFechas);

				DataTable tabla = new DataTable();
				// One query is run per (key, value) pair and the results are merged into a single
				// table. An empty list returns an empty table with no columns.
				foreach (KeyValuePair<int, int> registro in listaRegistros)
					tabla.Merge(ClientesDao.obtenerListaEmailerExpediente(instancia, numEmpresa, registro.Key, registro.Value, icodclis, camposExtra, tablaDatos, origen, soloPDF));

				return tabla;
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}

		/// <summary>
		/// Each record is read by position: index 1 is numdiario, 2 orden, 3 linea and 4
		/// tipodiario, while index 0 is ignored. Convert.ToInt32 throws on non-numeric values, and
		/// an empty list returns an empty table.
		/// </summary>
		public DataTable obtenerListaEmailerFacturas(string instancia, int numEmpresa, List<object[]> listaRegistros, List<int> icodclis, List<string> camposExtra, string tablaDatos, ClaseCuenta tipoFacturaConsultaFechas, bool soloPDF)
		{
			try
			{
				int? origen = obtenerOrigenFactura(tipoFacturaConsultaFechas);

				DataTable tabla = new DataTable();
				foreach (object[] registro in listaRegistros)
				{
					int numdiario = Convert.ToInt32(registro[1]);
					int orden = Convert.ToInt32(registro[2]);
					int linea = Convert.ToInt32(registro[3]);
					string tipodiario = registro[4].ToString();
					tabla.Merge(ClientesDao.obtenerListaEmailerFacturas(instancia, numEmpresa, numdiario, orden, linea, tipodiario, icodclis, camposExtra, tablaDatos, origen, soloPDF));
				}

				return tabla;
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}

		/// <summary>
		/// Unlike the other two emailer list methods, this sends all record ids to the DAO in a
		/// single call. obtenerUsuario defaults to false.
		/// </summary>
		public DataTable obtenerListaEmailer(string instancia, int numEmpresa, List<int> listaRegistros, List<int> icodclis, List<string> camposExtra, string tablaDatos, string campoId, ClaseCuenta tipoFacturaConsultaFechas, bool soloPDF, bool obtenerUsuario = false)
		{
			try
			{
				int? origen = obtenerOrigenFactura(tipoFacturaConsultaFechas);

				return ClientesDao.obtenerListaEmailer(instancia, numEmpresa, icodclis, listaRegistros, camposExtra, tablaDatos, campoId, origen, soloPDF, obtenerUsuario);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}

    /// <summary>
    /// No document class or origin is involved here; the list depends only on the customer type.
    /// </summary>
    public DataTable obtenerListaClientesEmailerMandril(string instancia, int numEmpresa, tipoCliente tipoCliente)
    {
      try
      {
        return ClientesDao.obtenerListaClientesEmailerMandril(instancia, numEmpresa, tipoCliente);
      }
      catch (Exception e)
      {
        LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
        throw;
      }
    }

		/// <summary>
		/// Failures reach the caller only as a fixed-message exception; details stay in the log.
		/// </summary>
		public DataTable obtenerListaDireccionesClientesNotificarExpedientesActivado(string instancia, int numEmpresa)
		{
			try
			{
				return ClientesDao.obtenerListaDireccionesClientesNotificarExpedientesActivado(instancia, numEmpresa);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener las direcciones de correo de los trabajadores con la notificación de alta de expedientes habilitada");
			}
		}


		
		/// <summary>
		/// Links are fetched per customer, with no further filtering here.
		/// </summary>
		public DataTable obtenerLinksClientes(string instancia, int numEmpresa, int icodcli)
		{
			try
			{
				return ClientesDao.obtenerLinksClientes(instancia, numEmpresa, icodcli);
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}


		#region diremailcli

		/// <summary>
		/// When principal is 1, the customer's email is saved before the address is inserted, so a
		/// failed insert leaves the customer already changed.
		/// </summary>
		public int crearDireccionCorreo(string instancia, int numEmpresa, diremailcli DireccionCorreo)
		{
			try
			{
				if (DireccionCorreo.principal == 1)
				{
					clientes cliente = buscarCliente(instancia, numEmpresa, DireccionCorreo.icodcli, true);
					cliente.email = DireccionCorreo.email;
					actualizarCliente(instancia, numEmpresa, cliente);
				}

				int result = ClientesDao.crearDireccionCorreo(instancia, numEmpresa, DireccionCorreo);

				// The state update receives "" as its last argument when the state is the
				// communications-cancelled one, and that cancelled state otherwise.
				if (DireccionCorreo.estado == ServicioDiremail.ESTADO_BAJA_COMUNICACIONES)
				{
					actualizarEstadoDireccionCorreo(instancia, numEmpresa, DireccionCorreo.email, DireccionCorreo.estado, "");
				}
				else
				{
					actualizarEstadoDireccionCorreo(instancia, numEmpresa, DireccionCorreo.email, DireccionCorreo.estado, ServicioDiremail.ESTADO_BAJA_COMUNICACIONES);
				}

				return result;
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}

		/// <summary>
		/// The row is loaded first, so a missing line throws before anything changes. The
		/// customer's email is reassigned only when this row is principal and matches that email.
		/// The row itself is deleted last.
		/// </summary>
		public void borrarDireccionCorreo(string instancia, int numEmpresa, int icodcli, int linea)
		{
			try
			{
				diremailcli direccionCorreo = buscarDireccionCorreo(instancia, numEmpresa, icodcli, linea);

				if (direccionCorreo.principal == 1)
				{
					clientes cliente = buscarCliente(instancia, numEmpresa, icodcli, true);
					if (cliente.email == direccionCorreo.email)
					{
						DataTable principales = obtenerDireccionesCorreoPrincipales(instancia, numEmpresa, icodcli);
						// A replacement is searched for only when more than one principal row
						// exists; otherwise the customer's email is cleared.
						if (principales.Rows.Count > 1)
						{
							int indice = 0;
							string nuevoEmail = "";
							// Takes the first principal email that is non-empty and differs from
							// the one being removed. For example, principals [a@x, b@x] with a@x
							// being deleted give b@x. If none qualifies, the email ends up "".
							while (string.IsNullOrEmpty(nuevoEmail) && indice < principales.Rows.Count)
							{
								string email = string.Concat(principales.Rows[indice]["email"]);
								if (!string.IsNullOrEmpty(email) && email != direccionCorreo.email)
									nuevoEmail = email;
								indice++;
							}

							cliente.email = nuevoEmail ?? "";
							actualizarCliente(instancia, numEmpresa, cliente);
						}
						else
							cliente.email = "";

						actualizarCliente(instancia, numEmpresa, cliente);
					}
				}

				ClientesDao.borrarDireccionCorreo(instancia, numEmpresa, icodcli, linea);
			}
			catch (InstanceNotFoundException e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}

		/// <summary>
		/// Same logging pattern as borrarMedicacion; a missing line propagates as
		/// InstanceNotFoundException.
		/// </summary>
		public Modelo.Entidades.diremailcli buscarDireccionCorreo(string instancia, int numEmpresa, int icodcli, int linea)
		{
			try
			{
				return ClientesDao.buscarDireccionCorreo(instancia, numEmpresa, icodcli, linea);
			}
			catch (InstanceNotFoundException e)
			{
				LogManager.RecordMessage(e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
			catch (Exception e)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}
		#endregion

	}
}
