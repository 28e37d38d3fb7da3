/*
 * Forwards almost every request to the common-data DAO (ComunDaoSqlServer, or another DAO taken
 * from FactoriaDAOs), and on failure logs the full exception through LogManager, usually with the
 * instance name, then throws a plain Exception with a fixed Spanish message. Beyond that
 * pass-through it holds the real logic for logging in operators and client-mode users, counting
 * working days against the holiday table, upserting configuration rows, deriving account counters
 * and identifier strings, and a process-wide cache of typed settings. Some methods call the
 * factory instance Modelo.Factorias.Servicios.ServicioComun instead of this one, so they go
 * through that instance's own wrappers. The instancia string is passed to every DAO call and to
 * the log.
 */
namespace Modelo.Servicios.ServicioComun
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using Modelo.DAOs.ComunDao;
    using System.Linq;
    using Modelo.Entidades;
    using System.ComponentModel;
    using Modelo.Servicios.ServicioClientes;
    using System.Reflection;
    using Modelo.Conversores;
	using Modelo.Factorias;
    using System.IO;
	using DAOs.Factorias;
	using Modelo.Logs;
	using Modelo.Gestor;
	using Modelo.Servicios.ServicioComun.Exceptions;
	using System.Management.Instrumentation;

	/// <summary>
	/// Holds no per-call state beyond the two DAO references and the static settings cache, so one
	/// instance can serve any number of calls. The wrappers differ mainly in which DAO method they
	/// reach and in the message they throw.
	/// </summary>
	public class ServicioComun
	{
		/// <summary>
		/// Both DAOs are read from FactoriaDAOs once, when the service is built, and are then
		/// reused by every call. ComunDao serves nearly everything; OperadorDao is used only for
		/// the login lookups.
		/// </summary>
		private readonly ComunDaoSqlServer ComunDao = FactoriaDAOs.ComunDAO;
		private readonly Modelo.DAOs.OperadorDao.OperadorDaoSqlServer OperadorDao = FactoriaDAOs.OperadorDAO;

		/// <summary>
		/// Prefix for the control names of dynamic tabs. GetNombrePestañaDinamica builds names with
		/// it and EsPestanaDinamica recognises names by it.
		/// </summary>
		public const string TAB_DINAM = "pgTabDinam";
		public const int NIVEL_MAESTRO = 0;

		/// <summary>
		/// Returns the same literal on every read and consults no configuration.
		/// </summary>
		public string DEFAULT_COUNTRY
		{
			get { return "España"; }
		}

		/// <summary>
		/// Joins prefix, table and value with no separator. For example, tabla "clientes" and valor
		/// "Deuda" give "pgTabDinamclientesDeuda". Two table/value pairs that join to the same text
		/// get the same name.
		/// </summary>
		public static string GetNombrePestañaDinamica(combovalores pestaña)
		{
			return $"{TAB_DINAM}{pestaña.tabla}{pestaña.valor}";
		}

		/// <summary>
		/// Matches the prefix anywhere in the name, not only at the start. A null name throws,
		/// because Contains is called on it.
		/// </summary>
		public static bool EsPestanaDinamica(string name)
		{
			return name.Contains(TAB_DINAM);
		}

		/// <summary>
		/// The company number picks the DAO query. Zero or a negative number (for example 0) reads
		/// the shared list, and a positive number such as 3 reads that company's list. The sort
		/// flag is passed through unchanged.
		/// </summary>
		public List<string> obtenerComboValores(string instancia, int numEmpresa, string tabla, string campo, bool ordenadoAlafebticamente = false)
		{
			try
			{
				return numEmpresa <= 0
					? ComunDao.obtenerComboValores(instancia, tabla, campo, ordenadoAlafebticamente)
					: ComunDao.obtenerComboValoresEmpresa(instancia, numEmpresa, tabla, campo, ordenadoAlafebticamente);
			}
			catch (Exception exc)
			{
				// The catch logs the full exception text, then throws a new Exception with only a
				// fixed message and no inner exception. Callers therefore see neither the original
				// cause nor which overload failed.
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al leer la tabla combovalores");
			}
		}

		/// <summary>
		/// Multi-column variant: the DAO returns the requested campos as a DataTable. numEmpresa
		/// goes straight through, with no zero check here.
		/// </summary>
		public DataTable obtenerComboValores(string instancia, int numEmpresa, string tabla, string[] campos)
		{
			try
			{
				return ComunDao.obtenerComboValores(instancia, numEmpresa, tabla, campos);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al leer la tabla combovalores");
			}
		}

		/// <summary>
		/// Shared-list variant with no company; it does the same as the numEmpresa &lt;= 0 branch
		/// of the overload above.
		/// </summary>
		public List<string> obtenerComboValores(string instancia, string tabla, string campo, bool ordenadoAlafebticamente = false)
		{
			try
			{
				return ComunDao.obtenerComboValores(instancia, tabla, campo, ordenadoAlafebticamente);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al leer la tabla combovalores");
			}
		}

		/// <summary>
		/// Passes only the table name; which field is read is decided entirely in the DAO overload
		/// it reaches.
		/// </summary>
		public List<string> obtenerComboValores(string instancia, string tabla)
		{
			try
			{
				return ComunDao.obtenerComboValores(instancia, tabla);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al leer la tabla combovalores");
			}
		}

		/// <summary>
		/// Same as the overload with the optional sort flag, but with sorting fixed to false. A
		/// call with three strings binds here and not to that overload, because C# prefers the
		/// candidate that needs no default arguments.
		/// </summary>
		public List<string> obtenerComboValores(string instancia, string tabla, string campo)
		{
			try
			{
				return ComunDao.obtenerComboValores(instancia, tabla, campo, false);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al leer la tabla combovalores");
			}
		}

		/// <summary>
		/// Delegates with company 0, so callers that have no company get whatever the DAO returns
		/// for 0.
		/// </summary>
		public DataTable obtenerDatosComboValores(string instancia, string tabla)
		{
			return obtenerDatosComboValores(instancia, 0, tabla);
		}

		/// <summary>
		/// Unlike the nearby wrappers, it logs through RecordError and does not pass the instance
		/// name.
		/// </summary>
		public DataTable obtenerDatosComboValores(string instancia, int numEmpresa, string tabla)
		{
			try
			{
				return ComunDao.obtenerDatosComboValores(instancia, numEmpresa, tabla);
			}
			catch (Exception exc)
			{
				LogManager.RecordError(exc);
				throw new Exception("Error al leer la tabla combovalores");
			}
		}

		/// <summary>
		/// Looks up an id from the value alone, with no table or field, so the DAO's answer depends
		/// only on valor.
		/// </summary>
		public int obtenerIdComboValores(string instancia, string valor)
		{
			try
			{
				return ComunDao.obtenerIdComboValores(instancia, valor);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener el id de combovalores");
			}
		}

		/// <summary>
		/// When id is omitted it reaches the DAO as null, and the row is then chosen by table,
		/// field and value in the DAO.
		/// </summary>
		public void actualizarComboValores(string instancia, string nombreTabla, string campo, string valor, int? id = null)
		{
			try
			{
				ComunDao.actualizarComboValores(instancia, nombreTabla, campo, valor, id);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al leer la tabla combovalores");
			}
		}

        /// <summary>
        /// valor is optional; when it is omitted the DAO receives an empty string rather than null.
        /// </summary>
        public bool existeDatoComboValores(string instancia, string nombreTabla, string campo, string valor = "")
        {
            try
            {
                return ComunDao.existeDatoComboValores(instancia, nombreTabla, campo, valor);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al leer la tabla combovalores");
            }
        }

        /// <summary>
        /// Reads through the overload below. When ordenAlfabetico is set, it sorts a copy on the
        /// valor column through the DefaultView. ToTable drops the primary key, so the key is set
        /// again on id, which keeps Rows.Find working for callers.
        /// </summary>
        public DataTable obtenerDatosComboValores(string instancia, string tabla, string campo, bool pestanhaDinamica, bool ordenAlfabetico)
        {
            DataTable datos = obtenerDatosComboValores(instancia, tabla, campo, pestanhaDinamica);
            if (!ordenAlfabetico)
                return datos;
            DataView vista = datos.DefaultView;
            vista.Sort = "valor";
            DataTable ordenados = vista.ToTable();
            // The table must have an id column. If it does not, Columns["id"] is null and setting
            // it as the key throws.
            ordenados.PrimaryKey = new DataColumn[] { ordenados.Columns["id"] };
            return ordenados;
        }

        /// <summary>
        /// pestanhaDinamica defaults to false and is passed through. ObtenerListaPestDinam calls
        /// the DAO with true directly.
        /// </summary>
        public DataTable obtenerDatosComboValores(string instancia, string tabla, string campo, bool pestanhaDinamica=false)
		{
			try
			{
				return ComunDao.obtenerDatosComboValores(instancia, tabla, campo, pestanhaDinamica);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al leer la tabla combovalores");
			}
		}

		/// <summary>
		/// Reads the rows for the table and field with the dynamic-tab flag on. Each row becomes a
		/// combovalores through the DAO's own row loader, so the field mapping lives in one place.
		/// An empty table gives an empty list, never null.
		/// </summary>
		public List<combovalores> ObtenerListaPestDinam(string instancia, string tabla, string campo)
		{
			try
			{
				List<combovalores> pestañas = new List<combovalores>();
				DataTable dtPestañas = ComunDao.obtenerDatosComboValores(instancia, tabla, campo, true);
				if (dtPestañas.Rows.Count > 0)
				{
					foreach (DataRow dr in dtPestañas.Rows)
					{
						combovalores pestaña = ComunDao.cargarPestanasDinamicasDesdeDataRow(dr);
						pestañas.Add(pestaña);
					}

				}

				return pestañas;
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener la lista de pestañas dinámicas");
			}
		}

        /// <summary>
        /// Applies the same sort-and-rekey steps as obtenerDatosComboValores to the per-company
        /// user values read by the overload below.
        /// </summary>
        public DataTable obtenerDatosComboValoresUsu(string instancia, int numEmpresa, string tabla, string campo, bool ordenAlfabetico)
        {
            DataTable datos = obtenerDatosComboValoresUsu(instancia, numEmpresa, tabla, campo);
            if (!ordenAlfabetico)
                return datos;
            DataView vista = datos.DefaultView;
            vista.Sort = "valor";
            DataTable ordenados = vista.ToTable();
            ordenados.PrimaryKey = new DataColumn[] { ordenados.Columns["id"] };
            return ordenados;
        }

		/// <summary>
		/// campo is optional; when it is omitted, null is passed to the DAO.
		/// </summary>
		public DataTable obtenerDatosComboValoresUsu(string instancia, int numEmpresa, string tabla, string campo = null)
		{
			try
			{
				return ComunDao.obtenerDatosCombovaloresUsu(instancia, numEmpresa, tabla, campo);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al leer la tabla combovalores");
			}
		}

		/// <summary>
		/// Deletes by table, field and value; id reaches the DAO as null when it is not given.
		/// </summary>
		public void borrarComboValores(string instancia, string nombreTabla, string campo, string valor, int? id = null)
		{
			try
			{
				ComunDao.borrarComboValores(instancia, nombreTabla, campo, valor, id);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al leer la tabla combovalores");
			}
		}

		/// <summary>
		/// Table-only delete: the DAO receives no field or value, so the delete is scoped by the
		/// table name alone.
		/// </summary>
		public void borrarComboValores(string instancia, string nombreTabla)
		{
			try
			{
				ComunDao.borrarComboValores(instancia, nombreTabla);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al leer la tabla combovalores");
			}
		}

		/// <summary>
		/// Update keyed by the old text: valor_old identifies the entry, and valor and color are
		/// the new data.
		/// </summary>
		public void actualizarComboValores(string instancia, string nombreTabla, string campo, string valor_old, string valor, string color)
		{
			try
			{
				ComunDao.actualizarComboValores(instancia, nombreTabla, campo, valor_old, valor, color);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al leer la tabla combovalores");
			}
		}


		/// <summary>
		/// The optional extras color, selec, selec2 and tipo go through unchanged; tipo defaults to
		/// an empty string rather than null.
		/// </summary>
		public void crearComboValores(string instancia, string nombreTabla, string campo, string valor, string color = null, int? selec = null, int? selec2 = null, string tipo = "")
		{
			try
			{
				ComunDao.crearComboValores(instancia, nombreTabla, campo, valor, color, selec, selec2, tipo);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al leer la tabla combovalores");
			}
		}

		/// <summary>
		/// Reads the follow-up state list with no company; the method below reads the same list
		/// scoped to numEmpresa.
		/// </summary>
		public DataTable obtenerDatosComboValoresEstadoSeg(string instancia)
		{
			try
			{
				return ComunDao.obtenerDatosComboValoresEstadoSeg(instancia);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al leer la tabla comboValoresEstadoSeg");
			}
		}
		/// <summary>
		/// Company-scoped twin of the method above; its error message mentions the company list.
		/// </summary>
		public DataTable obtenerDatosComboValoresEstadoSegEmpresa(string instancia, int numEmpresa)
		{
			try
			{
				return ComunDao.obtenerDatosComboValoresEstadoSegEmpresa(instancia, numEmpresa);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al leer la tabla comboValoresEstadoSeg de la empresa");
			}
		}

		/// <summary>
		/// Passes the suffix to the DAO that builds the common database. No directory work happens
		/// here, unlike crearEmpresaPrueba.
		/// </summary>
		public void crearBaseDatosComun(string instancia, string sufijo)
		{
			try
			{
				ComunDao.crearBaseDatosComun(instancia, sufijo);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al crear la base de datos común");
			}
		}

		/// <summary>
		/// Creates the test company through the DAO first and its plan directory second. If the
		/// directory step throws, the DAO step has already run and the caller still receives the
		/// generic error.
		/// </summary>
		public void crearEmpresaPrueba(string instancia, string sufijo)
		{
			try
			{
				ComunDao.crearEmpresaPrueba(instancia, sufijo);

				//Creamos el directorio del plan jurídico si no existe
				string urlPlanJuridico = Modelo.Configuracion.ObtenerConfiguracion.DirectorioPlanJuridico(instancia, 1); //En la base de datos de prueba el icodprocu siempre es 1
				// CreateDirectory also creates any missing parent folders; the Exists check only
				// skips the call when the folder is already there.
				if (!System.IO.Directory.Exists(urlPlanJuridico))
					Directory.CreateDirectory(urlPlanJuridico);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al crear la empresa de prueba");
			}
		}

        /// <summary>
        /// Overload without a suffix: it creates the company row only, with no directory and no
        /// returned code.
        /// </summary>
        public void crearEmpresa(string instancia, Modelo.Entidades.director empresa)
        {
            try
            {
                ComunDao.crearEmpresa(instancia, empresa);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al crear una empresa");
            }
        }

		/// <summary>
		/// Returns the code the DAO assigned. The directory path is built from empresa.icodprocu,
		/// so that property must hold the company's code once the DAO call returns.
		/// </summary>
		public int crearEmpresa(string instancia, Modelo.Entidades.director empresa, string sufijo)
		{
			try
			{
				int nuevoCodigo = ComunDao.crearEmpresa(instancia, empresa, sufijo);

				//Creamos el directorio del plan jurídico si no existe
				string urlPlanJuridico = Modelo.Configuracion.ObtenerConfiguracion.DirectorioPlanJuridico(instancia, empresa.icodprocu);
				if (!System.IO.Directory.Exists(urlPlanJuridico))
					Directory.CreateDirectory(urlPlanJuridico);

				return nuevoCodigo;
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al crear una empresa");
			}
		}

		/// <summary>
		/// Pass-through update; the company code is added to the error text.
		/// </summary>
		public void actualizarEmpresa(string instancia, Modelo.Entidades.director empresa)
		{
			try
			{
				ComunDao.actualizarEmpresa(instancia, empresa);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al actualizar los datos de la empresa " + empresa.icodprocu);
			}
		}

		/// <summary>
		/// Deletes the company rows first and only then removes the plan directory recursively,
		/// files included. If the directory delete fails, the rows are already gone and the caller
		/// still gets the error.
		/// </summary>
		public void eliminarEmpresa(string instancia, int icodprocu)
		{
			try
			{
				ComunDao.eliminarEmpresa(instancia, icodprocu);
				string urlPlanJuridico = Modelo.Configuracion.ObtenerConfiguracion.DirectorioPlanJuridico(instancia, icodprocu);

				if (Directory.Exists(urlPlanJuridico))
					Directory.Delete(urlPlanJuridico, true);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al eliminar la empresa " + icodprocu);
			}
		}

		/// <summary>
		/// A DAO failure becomes an exception rather than false, so callers must not read a throw
		/// as "absent".
		/// </summary>
		public bool existeEmpresa(string instancia, int icodprocu)
		{
			try
			{
				return ComunDao.existeEmpresa(instancia, icodprocu);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al comprobar si existe la empresa " + icodprocu);
			}
		}

		/// <summary>
		/// Returns whatever the DAO yields for the code; no null check is added here.
		/// </summary>
		public Modelo.Entidades.director buscarEmpresa(string instancia, int icodprocu)
		{
			try
			{
				return ComunDao.buscarEmpresa(instancia, icodprocu);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al buscar la empresa " + icodprocu);
			}
		}

        /// <summary>
        /// Returns the DAO's int-to-string map unchanged.
        /// </summary>
        public Dictionary<int, string> obtenerListaTelfEmpresas(string instancia)
        {
            try
            {
                return ComunDao.obtenerListaTelfEmpresas(instancia);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener lista de empresas");
            }
        }

		/// <summary>
		/// Full company list as a DataTable. CrearTriggerActuacion, crearTriggersSincro and the
		/// max-code helpers loop over it and read icodprocu from each row.
		/// </summary>
		public DataTable obtenerEmpresas(string instancia)
		{
			try
			{
				return ComunDao.obtenerEmpresas(instancia);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener la lista de empresas");
			}
		}

		/// <summary>
		/// Builds lightweight director objects that hold only snombreprocu and icodprocu, from the
		/// rows the DAO returns for the user name. Every other property keeps its default.
		/// </summary>
		public List<Modelo.Entidades.director> obtenerEmpresas(string instancia, string nombreUsuario)
		{
			try
			{
				List<Modelo.Entidades.director> empresas = new List<Modelo.Entidades.director>();

				DataTable dt = ComunDao.obtenerEmpresas(instancia, nombreUsuario);
				foreach (DataRow fila in dt.Rows)
				{
					Modelo.Entidades.director empresa = new Modelo.Entidades.director();
					empresa.snombreprocu = fila["snombreprocu"].ToString();
					// The direct unbox requires icodprocu to arrive as a non-null int. DBNull or
					// another numeric type throws InvalidCastException, which the catch turns into
					// the generic error.
					empresa.icodprocu = (int)fila["icodprocu"];
					empresas.Add(empresa);
				}

				return empresas;
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al buscar las empresas de un usuario");
			}
		}

		/// <summary>
		/// Operator-code variant that returns the raw DataTable instead of entities.
		/// </summary>
		public DataTable obtenerEmpresas(string instancia, int CodOpe)
		{
			try
			{
				return ComunDao.obtenerEmpresas(instancia, CodOpe);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener la lista de empresas");
			}
		}

		/// <summary>
		/// Logs only the exception text, without the usual prefix, then throws a generic message.
		/// </summary>
		public bool existeEmpresasOperador(string instancia, Operador operador)
		{
			try
			{
				return ComunDao.existeEmpresasOperador(instancia, operador);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al buscar las empresas de un usuario");
			}
		}

		/// <summary>
		/// Removes every company link of the operator in one DAO call.
		/// </summary>
		public void eliminarEmpresasDeOperador(string instancia, int icodope)
		{
			try
			{
				ComunDao.eliminarEmpresasDeOperador(instancia, icodope);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al eliminar empresas de Operador");
			}
		}

		/// <summary>
		/// Returns the codes of the companies linked to the operator. OperadorPuedeVerEmpresa
		/// treats an empty list as no restriction.
		/// </summary>
		public List<int> GetEmpresasOperador(string instancia, int CodOpe)
		{
			try
			{
				return ComunDao.GetEmpresasOperador(instancia, CodOpe);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener las empresas de un usuario");
			}
		}

		/// <summary>
		/// Examples: linked companies [2, 5] with numEmpresa 3 give false, with 5 give true, and an
		/// empty list gives true for any company. A failure is logged and the same exception object
		/// is thrown again. Since GetEmpresasOperador already wraps DAO errors, callers receive
		/// that wrapper.
		/// </summary>
		public bool OperadorPuedeVerEmpresa(string instancia, int CodOpe, int numEmpresa)
		{
			try
			{
				bool puede = false;
				List<int> empresas = GetEmpresasOperador(instancia, CodOpe);
				if (empresas.Count == 0)	// si no tiene ninguna ya es que puede verlas todas, porque es una requisito que tenga almenos una marcada
					puede = true;
				else
					puede = empresas.Contains(numEmpresa);

				return puede;
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw exc;
			}
		}

		/// <summary>
		/// The operator's Usuario is the default company only when it is present and positive.
		/// Null, 0 or -1 all fall back to company 1: Usuario 4 gives 4, null gives 1.
		/// </summary>
		public int ObtenerEmpresaPorDefectoOperador(string instancia, Operador operador)
		{
			return (operador.Usuario.HasValue && operador.Usuario.Value > 0) ? operador.Usuario.Value : 1;
		}

		/// <summary>
		/// Two modes. With passwordIsEncrypted, the given password is taken as already in stored
		/// form and compared by exact, case-sensitive string equality. Otherwise the clear text is
		/// checked against the stored value by PasswordEncrypter.IsClearPasswordCorrect. Login also
		/// uses the first mode to compare two stored values with each other.
		/// </summary>
		public bool comprobarClave(string password, string storedPassword, bool passwordIsEncrypted)
		{
			if (passwordIsEncrypted)
			{
				if (password != storedPassword) {
					return false;
				}
			}
			else
			{
				if (!Modelo.Auxiliar.PasswordEncrypter.IsClearPasswordCorrect(password, storedPassword)) {
					return false;
				}
			}
			return true;
		}

        /// <summary>
        /// Shorthand that fixes versionCloud to false.
        /// </summary>
        public DataTable obtenerUsuariosModoCliente(string instancia, int numEmpresa, bool versionProcuradores)
        {
            return obtenerUsuariosModoCliente(instancia, numEmpresa, versionProcuradores, false);
        }

		/// <summary>
		/// Both version flags reach the DAO's obtenerUsuarios, so the same company can give
		/// different lists depending on them. The error message names the company.
		/// </summary>
		public DataTable obtenerUsuariosModoCliente(string instancia, int numEmpresa, bool versionProcuradores, bool versionCloud)
		{
			try
			{
				return ComunDao.obtenerUsuarios(instancia, numEmpresa, versionProcuradores, versionCloud);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Fallo al obtener la lista de los usuarios de modo cliente de la empresa " + numEmpresa);
			}
		}

		/// <returns>El código del usuario creado</returns>
		public int crearUsuarioModoCliente(string instancia, Modelo.Entidades.usuarios usuario)
		{
			try
			{
				return ComunDao.crearUsuario(instancia, usuario);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Fallo al crear usuario de modo cliente");
			}
		}

		/// <summary>
		/// Deletes by user code, with no prior existence check here.
		/// </summary>
		public void borrarUsuarioModoCliente(string instancia, int Codusu)
		{
			try
			{
				ComunDao.borrarUsuario(instancia, Codusu);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Fallo al borrar usuario de modo cliente");
			}
		}

        /// <summary>
        /// Sets the given short value on every client-mode user in one habilitarTodosUsuarios call.
        /// </summary>
        public void habilitarTodosUsuariosModoCliente(string instancia, short value)
        {
            try
            {
                ComunDao.habilitarTodosUsuarios(instancia, value);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Fallo al borrar usuario de modo cliente");
            }
        }


        /// <summary>
        /// Writes the whole usuarios entity back through the DAO.
        /// </summary>
        public void modificarUsuarioModoCliente(string instancia, Modelo.Entidades.usuarios usuario)
		{
			try
			{
				ComunDao.modificarUsuario(instancia, usuario);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Fallo al modificar usuario de modo cliente");
			}
		}

		/// <summary>
		/// Any failure is thrown as InstanceNotFoundException from
		/// System.Management.Instrumentation, so callers can catch it by type. A null result from
		/// the DAO is returned without any exception.
		/// </summary>
		public Modelo.Entidades.usuarios buscarUsuarioModoCliente(string instancia, int Codusu)
		{
			try
			{
				return ComunDao.buscarUsuario(instancia, Codusu);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new InstanceNotFoundException("Fallo al buscar usuario de modo cliente con id " + Codusu);
			}
		}

		/// <summary>
		/// Name-based twin of the lookup above, with the same exception type. Login and the private
		/// client-mode check call the DAO directly instead, so their failures are not wrapped.
		/// </summary>
		public Modelo.Entidades.usuarios buscarUsuarioModoCliente(string instancia, string nombre)
		{
			try
			{
				return ComunDao.buscarUsuario(instancia, nombre);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new InstanceNotFoundException("Fallo al buscar usuario de modo cliente con nombre " + nombre);
			}
		}

		/// <summary>
		/// Authenticates a client-mode user. An unknown login and a wrong password both raise
		/// IncorrectPasswordException, so the caller cannot tell them apart. Once the password
		/// passes, E0 equal to 1 rejects the user. After that, the first of E1 to E7, V1, V2 and V9
		/// that holds a value other than null or -1 sets the role and supplies idRolActivo. The
		/// check order is the priority: a user with both E1 and E3 set gets the E1 role. If none
		/// qualifies, PermisosIncorrectosException is thrown.
		/// </summary>
		private LoginResult buscarUsuarioModoCliente(string instancia, string login, string password, bool passwordIsEncrypted, Modelo.Configuracion.ObtenerConfiguracion.version versionPrograma)
		{
			Modelo.Entidades.usuarios usuario = ComunDao.buscarUsuario(instancia, login);
			if (usuario != null)
			{
				string storedPassword = usuario.Clave;

				if (!comprobarClave(password, storedPassword, passwordIsEncrypted))
				{
					throw new IncorrectPasswordException(login);
				}

				LoginResult.tipoRol tipoROL;
				int idRolActivo;

				if (usuario.E0 == 1)
				{
					throw new PermisosIncorrectosException(login);
				}
				else
				{
						if (usuario.E1 != null && usuario.E1 != -1)
						{
							tipoROL = LoginResult.tipoRol.Cliente;
							idRolActivo = usuario.E1.Value;
						}
						else if (usuario.E2 != null && usuario.E2 != -1)
						{
							tipoROL = LoginResult.tipoRol.Contrario;
							idRolActivo = usuario.E2.Value;
						}
						else if (usuario.E3 != null && usuario.E3 != -1)
						{
							tipoROL = LoginResult.tipoRol.AbogadoContrario;
							idRolActivo = usuario.E3.Value;
						}
						else if (usuario.E4 != null && usuario.E4 != -1)
						{
                            // For E4 the role depends on the program version: procuradores maps to
                            // AbogadoPropio, every other version to ProcuradorPropio.
                            if (versionPrograma == Modelo.Configuracion.ObtenerConfiguracion.version.procuradores)
                                tipoROL = LoginResult.tipoRol.AbogadoPropio;
                            else
                                tipoROL = LoginResult.tipoRol.ProcuradorPropio;

							idRolActivo = usuario.E4.Value;
						}
						else if (usuario.E5 != null && usuario.E5 != -1)
						{
							tipoROL = LoginResult.tipoRol.ProcuradorContrario;
							idRolActivo = usuario.E5.Value;
						}
						else if (usuario.E6 != null && usuario.E6 != -1)
						{
							tipoROL = LoginResult.tipoRol.Colaborador;
							idRolActivo = usuario.E6.Value;
						}
						else if (usuario.E7 != null && usuario.E7 != -1)
						{
							tipoROL = LoginResult.tipoRol.Organismo;
							idRolActivo = usuario.E7.Value;
						}
						else if (usuario.V1 != null && usuario.V1 != -1)
						{
							tipoROL = LoginResult.tipoRol.Paciente;
							idRolActivo = usuario.V1.Value;
						}
						else if (usuario.V2 != null && usuario.V2 != -1)
						{
							tipoROL = LoginResult.tipoRol.Alumno;
							idRolActivo = usuario.V2.Value;
						}
						else if (usuario.V9 != null && usuario.V9 != -1)
						{
							tipoROL = LoginResult.tipoRol.Inmobiliaria;
							idRolActivo = usuario.V9.Value;
						}
						else
						{
							throw new PermisosIncorrectosException(login);
						}
				}

				// The user's icodempresa becomes the session company, and X1 equal to 1 is passed
				// as the LoginResult flag. The stored password, not the typed one, goes into the
				// result.
				int numEmpresa = usuario.icodempresa;

                LoginResult res = new LoginResult(instancia, usuario.Nombre, storedPassword, tipoROL, idRolActivo, numEmpresa, usuario.X1 == 1, versionPrograma);

				return res;
			}
			else
				throw new IncorrectPasswordException(login);
		}

		/// <summary>
		/// Ticket lookup; the optional dominios object goes through unchanged and is null when not
		/// given.
		/// </summary>
		public Modelo.Entidades.OperadorLogin buscarUsuarioLoginPorTicketModoCliente(string instancia, string ticket, Modelo.CloudClienteServidor.DominiosCloud dominios = null)
		{
			try
			{
				return ComunDao.buscarUsuarioLoginPorTicket(instancia, ticket, dominios);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al buscar el usuario a partir de un ticket");
			}
		}

        /// <summary>
        /// Stores a new ticket for the user code, passing the same optional dominios through.
        /// </summary>
        public void ActualizarTicketUsuarioModoCliente(string instancia, int Codusu, string ticket, Modelo.CloudClienteServidor.DominiosCloud dominios = null)
		{
			try
			{
				ComunDao.ActualizarTicketUsuario(instancia, Codusu, ticket, dominios);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al actualizar ticket del usuario");
			}
		}

		/// <summary>
		/// Returns true when no operator has that login, and also when the operator's accesoWeb
		/// equals 1. Any other accesoWeb value returns false, so only known operators can be
		/// refused.
		/// </summary>
		public Boolean LoginCorrecto(string instancia, string login)
		{
			Operador operadorLogin = OperadorDao.buscarOperador(instancia, login);
			if (operadorLogin == null){
				//Si no existe el usuario devolvemos true
				return true;
			}else{
				if (operadorLogin.accesoWeb == 1){
					return true;
				}else{
					return false;
				}
			}
		}

		/// <summary>
		/// Uses the program version configured globally in ObtenerConfiguracion.
		/// </summary>
		public LoginResult Login(string instancia, string login, string password, bool passwordIsEncrypted)
		{
			return Login(instancia, login, password, passwordIsEncrypted, Modelo.Configuracion.ObtenerConfiguracion.versionPrograma);
		}

		/// <summary>
		/// Operators are tried first. If no operator has the login, or the password does not match
		/// the operator's, the call falls through to the client-mode check; one login name can
		/// belong to both, and the password decides which account opens. After an operator match, a
		/// client user with the same login whose stored password equals the operator's stored one
		/// raises ConflictoContrasenasException. Otherwise an Operador-role result is built with
		/// CodOpe as the role id.
		/// </summary>
		public LoginResult Login(string instancia, string login, string password, bool passwordIsEncrypted, Modelo.Configuracion.ObtenerConfiguracion.version versionPrograma)
		{
			OperadorLogin operadorLogin = OperadorDao.buscarOperadorParaLogin(instancia, login);
			if (operadorLogin != null)
			{
				string storedPassword = operadorLogin.Clave;
				if (!comprobarClave(password, storedPassword, passwordIsEncrypted))
				{
					return buscarUsuarioModoCliente(instancia, login, password, passwordIsEncrypted, versionPrograma);
				}else{
					Modelo.Entidades.usuarios usuario = ComunDao.buscarUsuario(instancia, login);
					if(usuario != null){
						bool intializePass = comprobarClave(usuario.Clave, operadorLogin.Clave, true); //Si tienen las misma almacenada es que no se han inicilizado
						if(intializePass == true){
							throw new ConflictoContrasenasException(login);
						}
						// Example: Usuario 3 gives default company 3, while a null Usuario gives
						// -1, not the 1 that ObtenerEmpresaPorDefectoOperador would pick.
						int usuarioDefecto = (operadorLogin.Usuario == null) ? -1 : operadorLogin.Usuario.Value;	// -1, entonces quiere decir que no ha cambiado su empresa por defecto
						LoginResult res = new LoginResult(instancia, operadorLogin.Operador1, storedPassword, LoginResult.tipoRol.Operador, operadorLogin.CodOpe, usuarioDefecto, operadorLogin.accesoWeb == 1, operadorLogin, versionPrograma);
						return res;
					}else{
						int usuarioDefecto = (operadorLogin.Usuario == null) ? -1 : operadorLogin.Usuario.Value;	// -1, entonces quiere decir que no ha cambiado su empresa por defecto
						LoginResult res = new LoginResult(instancia, operadorLogin.Operador1, storedPassword, LoginResult.tipoRol.Operador, operadorLogin.CodOpe, usuarioDefecto, operadorLogin.accesoWeb == 1, operadorLogin, versionPrograma);
						return res;
					}
				}
			}
			else
			{
				return buscarUsuarioModoCliente(instancia, login, password, passwordIsEncrypted, versionPrograma);
			}
		}

		/// <summary>
		/// Writes one boolean column of the company configuration. campo names the column and
		/// reaches the DAO exactly as given.
		/// </summary>
		public void actualizarCampoBitConfEmpresa(string instancia, int numEmpresa, string campo, bool valor)
		{
			try
			{
				ComunDao.actualizarCampoBitConfEmpresa(instancia, numEmpresa, campo, valor);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Fallo al actualizar la configuración de la empresa " + numEmpresa);
			}
		}

		/// <summary>
		/// String version of the single-column writer. All five typed writers throw the same
		/// message naming the company, so the message does not show which type failed.
		/// </summary>
		public void actualizarCampoStringConfEmpresa(string instancia, int numEmpresa, string campo, string valor)
		{
			try
			{
				ComunDao.actualizarCampoStringConfEmpresa(instancia, numEmpresa, campo, valor);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Fallo al actualizar la configuración de la empresa " + numEmpresa);
			}
		}

		public void actualizarCampoDoubleConfEmpresa(string instancia, int numEmpresa, string campo, double valor)
		{
			try
			{
				ComunDao.actualizarCampoDoubleConfEmpresa(instancia, numEmpresa, campo, valor);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Fallo al actualizar la configuración de la empresa " + numEmpresa);
			}
		}

		/// <summary>
		/// Integer version; the C# type of valor selects which DAO writer runs.
		/// </summary>
		public void actualizarCampoIntegerConfEmpresa(string instancia, int numEmpresa, string campo, int valor)
		{
			try
			{
				ComunDao.actualizarCampoIntegerConfEmpresa(instancia, numEmpresa, campo, valor);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Fallo al actualizar la configuración de la empresa " + numEmpresa);
			}
		}

		public void actualizarCampoShortConfEmpresa(string instancia, int numEmpresa, string campo, short valor)
		{
			try
			{
				ComunDao.actualizarCampoShortConfEmpresa(instancia, numEmpresa, campo, valor);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Fallo al actualizar la configuración de la empresa " + numEmpresa);
			}
		}

		/// <summary>
		/// Creates the company's configuration row from a full config entity.
		/// </summary>
		public void crearConfiguracionEmpresa(string instancia, int numEmpresa, Modelo.Entidades.config configuracion)
		{
			try
			{
				ComunDao.crearConfiguracionEmpresa(instancia, numEmpresa, configuracion);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al crear la configuración de la empresa " + numEmpresa);
			}
		}

		/// <summary>
		/// Always passes true as the DAO's third argument; callers cannot change it through this
		/// method.
		/// </summary>
		public config obtenerConfiguracionEmpresa(string instancia, int numEmpresa)
		{
			try
			{
				return ComunDao.obtenerConfiguracionEmpresa(instancia, numEmpresa, true);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Fallo al obtener la configuración de la empresa " + numEmpresa);
			}
		}

		/// <summary>
		/// Whole-entity update; the overload further down updates only the mail and prefix fields.
		/// </summary>
		public void actualizarConfiguracionEmpresa(string instancia, int numEmpresa, Modelo.Entidades.config configuracion)
		{
			try
			{
				ComunDao.actualizarConfiguracionEmpresa(instancia, numEmpresa, configuracion);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al actualizar la configuración de la empresa " + numEmpresa);
			}
		}

		/// <summary>
		/// Both flags pass through: obtenerNivelMaestro defaults to false and encriptarMD5 defaults
		/// to true.
		/// </summary>
		public List<nivelpermisos> obtenerNivelesPermisos(string instancia, int numEmpresa, bool obtenerNivelMaestro = false, bool encriptarMD5=true)
		{
			try
			{
				return ComunDao.obtenerNivelesPermisos(instancia, numEmpresa, obtenerNivelMaestro, encriptarMD5);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Fallo al obtener los niveles de permisos para la empresa " + numEmpresa);
			}
		}

		/// <summary>
		/// Any failure, whatever its real cause, is reported with one fixed message about the
		/// client's account missing from the chart of accounts.
		/// </summary>
		public cueconta obtenerConfiguracionCuentas (string instancia, int numEmpresa, int anhoEjercicio)
		{
			try
			{
				return ComunDao.obtenerConfiguracionCuentas(instancia, numEmpresa, anhoEjercicio);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("La cuenta contable de este cliente no existe en las cuentas del Plan General Contable.");
			}
		}

        /// <summary>
        /// Field-by-field update: the prefixes, types, both mail flags and the four short field
        /// codes reach the DAO in the same order.
        /// </summary>
        public void actualizarConfiguracionEmpresa(string instancia, int numEmpresa, string prefijorecibidos, string prefijoenviados, string tiporecibidos, string tipoenviados, bool actumailrealizada, 
                                                    bool actumailagenda, string prefijomailexpedientes, short mailcampo1expedientes, short mailcampo2expedientes, short mailcampo3expedientes, short mailcampo4expedientes)
		{
			try
			{
				ComunDao.actualizarConfiguracionEmpresa(instancia, numEmpresa, prefijorecibidos, prefijoenviados, tiporecibidos, tipoenviados, actumailrealizada, actumailagenda,prefijomailexpedientes,mailcampo1expedientes,mailcampo2expedientes,mailcampo3expedientes,mailcampo4expedientes);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al actualizar la configuración de la empresa " + numEmpresa);
			}
		}

		/// <summary>
		/// Writes the account codes for one company and fiscal year; every code is passed as a
		/// string, in the order of the DAO's parameters.
		/// </summary>
		public void actualizarConfiguracionCuentas(string instancia, int numEmpresa, int anhoEjercicio, string irpf, string iva, string provsupl, string derechos, string contprsu,
                                                    string contvar1, string contvar2, string contfact, string Articulos, string Impagados)
		{
			try
			{
				ComunDao.actualizarConfiguracionCuentas(instancia, numEmpresa, anhoEjercicio, irpf, iva, provsupl, derechos, contprsu, contvar1, contvar2, contfact, Articulos, Impagados);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al actualizar la configuración de las cuentas " + numEmpresa);
			}
		}

		/// <summary>
		/// Moves the mail links of an action from (fechaseg, lineaseg) to (nuevaFechaseg,
		/// nuevaLineaseg), for the document given by origen, dcto and ano. ano may be null.
		/// </summary>
		public void actualizarFechaLineaActuacionCorreos(string instancia, int numEmpresa, int origen, int dcto, int? ano, DateTime fechaseg, int lineaseg, DateTime nuevaFechaseg, int nuevaLineaseg)
		{
			try
			{
				ComunDao.actualizarFechaLineaActuacionCorreos(instancia, numEmpresa, origen, dcto, ano, fechaseg, lineaseg, nuevaFechaseg, nuevaLineaseg);

			}
			catch(Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al cambiar la fecha o línea asociada a una actuación en un correo");
			}
		}

		/// <summary>
		/// Re-links mail entries to a new document, line, origin and year. The old key comes first
		/// in the arguments, and both years are nullable.
		/// </summary>
		public void actualizarLineaOrigenAnoActuacionCorreos(string instancia, int numEmpresa, int origen, int dcto, int? ano, DateTime fechaseg, int lineaseg, int nuevoDcto, int nuevaLineaseg, int nuevoOrigen, int? nuevoAno)
		{
			try
			{
				ComunDao.actualizarLineaOrigenAnoActuacionCorreos(instancia, numEmpresa, origen, dcto, ano, fechaseg, lineaseg, nuevoDcto, nuevaLineaseg, nuevoOrigen, nuevoAno);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al cambiar datos asociados a una actuación en un correo");
			}
		}

        /// <summary>
        /// Produces the machine identifiers that obtenerTamanoAvatar checks. The DAO's MAC list is
        /// used as is. If it is empty, a single value is built from the date the DAO returns, or
        /// from DateTime.MinValue when that date is null. With transformarEnNumeroRegistro false
        /// the list is returned raw; obtenerTamanoAvatar passes false.
        /// </summary>
        private List<string> obtenerNumerosSerie(bool transformarEnNumeroRegistro)
        {
            string serialNumber = string.Empty;

            List<string> macs = ComunDao.obtenerMacs();
            if (macs.Count == 0)
            {
                DateTime fecha = ComunDao.obtenerFechaAdvAboCom() ?? DateTime.MinValue;
                // The pattern puts year, seconds, day, minutes, month and hour in that order, so
                // the value changes with the stored time of day as well as the date.
                macs.Add(fecha.ToString("yyssddmmMMHH"));
            }

            if (!transformarEnNumeroRegistro)
                return macs;

            // Each value is encrypted with Conversores.Claves.encriptar and rewritten as hex. The
            // width is the largest number of decimal digits any character code needs. Each code is
            // written in upper-case hex padded to that width, and the entry is prefixed by the
            // width itself. Example: encrypted text "Ab" has codes 65 and 98, width 2, giving "41"
            // and "62", so the entry becomes "24162".
            for (int i = 0; i < macs.Count; i++)
            {
                string numeroEncriptado = Conversores.Claves.encriptar(macs[i]);

                int numDigitos = 0;
                for (int j = 0; j < numeroEncriptado.Length; j++)
                {
                    int numero = numeroEncriptado[j];
                    numDigitos = Math.Max(numDigitos, numero.ToString().Length);
                }

                for (int j = 0; j < numeroEncriptado.Length; j++)
                {
                    int numero = numeroEncriptado[j];
                    string tmp = numero.ToString();
                    tmp = tmp.PadLeft(numDigitos, '0');
                    // The PadLeft result is parsed back to an int, so the padding in the output
                    // comes only from the width in the X format.
                    serialNumber += Convert.ToInt32(tmp).ToString("X" + numDigitos);       //Lo pasamos a hexadecimal para hacerlo no tan predecible
                }

                macs[i] = numDigitos + serialNumber;
            }
            return macs;
        }

        /// <summary>
        /// Returns 50 straight away in multi-company or cloud mode. Otherwise it reads a stored
        /// value through obtenerInfo and has imagenes.cambiarAvatar turn it into a record. It
        /// returns that record's tamano only when two things hold: its bytes equal one of this
        /// machine's raw identifiers, or the literal NOVERIFICAR; and its type is
        /// LICENCIA_PERMANENTE or fechaFin plus one day is still in the future. Every other outcome
        /// returns 0.
        /// </summary>
        public int obtenerTamanoAvatar(string instancia = null)
        {
            if (Modelo.Configuracion.ObtenerConfiguracion.multipleEmpresa || Modelo.Configuracion.ObtenerConfiguracion.CloudClienteServidor)
                return 50;

            string numeroSerie;
            try
            {
                numeroSerie = ComunDao.obtenerInfo(instancia);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                // A failed read is the only case that throws; any error after the read is logged
                // and turned into 0.
                throw new Exception("Error al conectar con la base de datos común");
            }

            try
            {
                imagenes.Imagen avatar = imagenes.cambiarAvatar(numeroSerie);

                // When bytes is the literal NOVERIFICAR, the list to compare against holds only
                // that literal, so the match succeeds without reading any identifiers.
                List<string> numSerie = avatar.bytes == "NOVERIFICAR" ? new List<string>() { "NOVERIFICAR" } : obtenerNumerosSerie(false);

                // The extra day keeps the result valid through the whole fechaFin day: if fechaFin
                // falls at the midnight that starts a day, the size is returned until the midnight
                // that ends it.
                if (numSerie.Contains(avatar.bytes) && (avatar.tipo == imagenes.TIPO_AVATAR.LICENCIA_PERMANENTE  || avatar.fechaFin.AddDays(1) > DateTime.Now))
                    return avatar.tamano;

                return 0;
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Error licencia: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                return 0;
            }
        }

        /// <summary>
        /// Both enums are cast to int before they reach the DAO, so labels are keyed by the enums'
        /// numeric values.
        /// </summary>
        public string obtenerEtiqueta(string instancia, Etiquetas.IdIdioma idioma, Etiquetas.IdEtiquetas id, int subtipo)
		{
			try
			{
				return ComunDao.obtenerEtiqueta(instancia, (int)idioma, (int)id, subtipo);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al buscar una etiqueta");
			}
		}

		/// <summary>
		/// The same int casts as in the lookup identify the label row that modificarEtiqueta
		/// changes.
		/// </summary>
		public void actualizarEtiqueta(string instancia, Etiquetas.IdIdioma idioma, Etiquetas.IdEtiquetas idEtiqueta, int subtipo, string valor)
		{
			try
			{
				ComunDao.modificarEtiqueta(instancia, (int)idioma, (int)idEtiqueta, subtipo, valor);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al buscar una etiqueta");
			}
		}

		/// <summary>
		/// inicio and fin are passed as given to bound the range of label ids for one language.
		/// </summary>
		public DataTable obtenerEtiquetas(string instancia, Etiquetas.IdIdioma idioma, int inicio, int fin)
		{
			try
			{
				return ComunDao.obtenerEtiquetas(instancia, (int)idioma, inicio, fin);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al buscar una etiqueta");
			}
		}

        /// <summary>
        /// Logs without the instance name, then rethrows the original exception with throw, which
        /// keeps its type and stack trace.
        /// </summary>
        public string ObtenerEtiquetaArticulos(string instancia, string tabla, string campo)
        {
            try
            {
                return ComunDao.etiquetaArticulos(instancia, tabla, campo);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR);
                throw;
            }
        }

		/// <summary>
		/// Labels of every article field in the named group, returned as a DataTable.
		/// </summary>
		public DataTable obtenerEtiquetasTodosArticulos(string instancia, string nombreGrupo)
		{
			try
			{
				return ComunDao.etiquetasTodosArticulos(instancia, nombreGrupo);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener la lista de las etiquetas de los artículos.");
			}
		}

		/// <summary>
		/// Reaches the clients DAO from the factory rather than ComunDao, and returns a single row
		/// for the company and tipobd.
		/// </summary>
		public DataRow obtenerDatosTipoficherocli(string instancia, int numEmpresa, int tipobd)
		{
			try
			{
				return FactoriaDAOs.ClientesDAO.obtenerTipoficherocli(instancia, numEmpresa, tipobd);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al buscar una etiqueta en tipoficherocli");
			}
		}

		/// <summary>
		/// Upsert: the update reports whether a row changed, and the settings are created only when
		/// it did not. Errors are logged and rethrown unchanged.
		/// </summary>
		public void actualizarConfiguracionAgenda(string instancia, Modelo.Entidades.confagenda conf)
		{
			try
			{
				if (!ComunDao.actualizarConfiguracionAgenda(instancia, conf))
				{
					ComunDao.crearConfiguracionAgenda(instancia, conf);
				}
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}

        /// <summary>
        /// Reads the operator's agenda settings. If none exist, it fills a new object with defaults
        /// and stores it before returning, so the first call writes a row and later calls read it
        /// back. version matters only for the double-click default.
        /// </summary>
        public Modelo.Entidades.confagenda obtenerConfiguracionAgenda(string instancia, int codope, Modelo.Configuracion.ObtenerConfiguracion.version version = Modelo.Configuracion.ObtenerConfiguracion.version.abogados)
		{
			try
			{
				confagenda conf = ComunDao.obtenerConfiguracionAgenda(instancia, codope);
				if (conf == null)
				{
					conf = new confagenda();
					{
						conf.codope = codope;
						conf.usuarios = "";
						conf.tipos = "AC,V,A,S,c";
						conf.vista = 0;
						// Office hours run from 9:00 to 21:00 on the same fixed day; only the time
						// part differs between the two values.
						conf.horainiofic = new DateTime(1900, 1, 1, 9, 0, 0);
						conf.horafinofic = new DateTime(1900, 1, 1, 21, 0, 0);
						conf.horasfuerahorario = false;
						conf.intervalominutos = 30;
						// The CRMclinicas version gets 6; every other version gets 1.
						conf.dobleclick = (short)(version == Modelo.Configuracion.ObtenerConfiguracion.version.CRMclinicas ? 6 : 1); //Abrir reloj cliente
						conf.syncGoogleDiasAntes = -1;
						conf.syncGoogleDiasDespues = 7;
						conf.syncGoogleTipoSincronizacion = 2; //Sincronización Bidireccional
						conf.syncGooglePrioridadConflictos = 0; //El más reciente
						conf.syncGoogleAutomatica = false;
						conf.syncGoogleDelete = false;
						conf.mostrarnombrecliente = true;
						// 15 minutes expressed in seconds, which is 900.
						conf.tiempoactuacion = Convert.ToInt32(new TimeSpan(0, 15, 0).TotalSeconds);
						conf.agruparpor = confagenda.eAgruparPor.Usuario;
						conf.usarVistaExtendida = true;
					}
					ComunDao.crearConfiguracionAgenda(instancia, conf);
				}
				return conf;
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}

		/// <summary>
		/// Same update-then-create upsert as the agenda settings, applied to the calendar settings.
		/// </summary>
		public void actualizarConfiguracionCalendario(string instancia, Modelo.Entidades.confcalendario conf)
		{
			try
			{
				if (!ComunDao.actualizarConfiguracionCalendario(instancia, conf))
				{
					ComunDao.crearConfiguracionCalendario(instancia, conf);
				}
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}

        /// <summary>
        /// Agenda users of one company as a DataTable; after logging, the original exception is
        /// rethrown.
        /// </summary>
        public DataTable ObtenerTablaUsuariosAgenDataTable(string instancia, int numempresa)
        {
            try
            {
				return ComunDao.ObtenerTablaUsuariosAgenDataTable(instancia, numempresa);
            }
            catch (Exception e)
            {
                LogManager.RecordMessage("Error al buscar los usuarios de la agenda: " + e.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }

        }

        /// <summary>
        /// Returns the operator code linked to a client-mode user in the given company.
        /// </summary>
        public int obtenerOperadorUsuario(string instancia, int numEmpresa, int CodUsu)
        {
            try
            {
                return ComunDao.obtenerOperadorUsuario(instancia, numEmpresa, CodUsu);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Error al obtener el operador asociado al usuario: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw;
            }
        }

        /// <summary>
        /// Reads the calendar settings and, if there are none, builds defaults and stores them. The
        /// default action type is the first value of the company's controlasistencia/tipoact list,
        /// or the fixed text "Horario de clases" when that list is empty. For example, a list
        /// ["Tutoría", "Examen"] gives "Tutoría".
        /// </summary>
        public Modelo.Entidades.confcalendario obtenerConfiguracionCalendario(string instancia, int codope, int numEmpresa)
		{
			try
			{
				confcalendario conf = ComunDao.obtenerConfiguracionCalendario(instancia, codope);
				if (conf == null)
				{
					// Goes through the factory's ServicioComun, so a failure here arrives already
					// wrapped and is rethrown as it is.
					List<string> tiposActuacion = Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, numEmpresa, "controlasistencia", "tipoact", false);
					conf = new confcalendario()
					{
						codope = codope,
						usuarios = "",
						vista = 1,
						horainiofic = new DateTime(1900, 1, 1, 8, 0, 0),
						horafinofic = new DateTime(1900, 1, 1, 21, 0, 0),
						horasfuerahorario = false,
						intervalominutos = 30,
						expedientes = "",
						tiposactu = tiposActuacion.Count > 0 ? tiposActuacion.First() : "Horario de clases",
						aulas = "",
						actuacion = "",
						agruparpor = confcalendario.eAgruparPor.Usuario
					};
					ComunDao.crearConfiguracionCalendario(instancia, conf);
				}
				return conf;
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw;
			}
		}    
		
		/// <summary>
		/// Parameter order differs from the DAO: numEmpresa comes last here but second in
		/// actualizarContadoresConfiguracionEmpresa.
		/// </summary>
		public void actualizarContadores(string instancia, Modelo.Entidades.config configuracion, int numEmpresa)
		{
			try
			{
				ComunDao.actualizarContadoresConfiguracionEmpresa(instancia, numEmpresa, configuracion);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al actualizar los contadores");
			}
		}

		/// <summary>
		/// Returns every stored drive-permission entry for the instance.
		/// </summary>
		public List<Modelo.Entidades.permisosGoogleDrive> obtenerPermisosGoogleDrive(string instancia)
		{
			try
			{
				return ComunDao.obtenerPermisosGoogleDrive(instancia);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener la configuración de permisos de Google Drive");
			}
		}

		/// <summary>
		/// Overwrites all address fields of the localisation with this id; the id appears in the
		/// error text.
		/// </summary>
		public void actualizarDireccionLocalizacion(string instancia, int id, string direccion, string poblacion, string provincia, string codpostal, string pais)
		{
			try
			{
				ComunDao.actualizarDireccionLocalizacion(instancia, id, direccion, poblacion, provincia, codpostal, pais);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc, LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al actualizar la dirección de la localización con id: " + id.ToString() + ".");
			}
		}

		/// <summary>
		/// All localisation rows; the overload that takes codOpe narrows them to one operator.
		/// </summary>
		public DataTable obtenerLocalizaciones(string instancia)
		{
			try
			{
				return ComunDao.obtenerLocalizaciones(instancia);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener localizaciones de la tabla correspondiente.");
			}
		}

		/// <summary>
		/// Returns the most recent localisation rows, as the DAO selects them.
		/// </summary>
		public DataTable obtenerUltimasLocalizaciones(string instancia)
		{
			try
			{
				return ComunDao.obtenerUltimasLocalizaciones(instancia);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener últimas localizaciones de la tabla correspondiente.");
			}
		}

		/// <summary>
		/// Lists the operators that have rows in the localisation table.
		/// </summary>
		public DataTable obtenerOperadoresLocalizaciones(string instancia)
		{
			try
			{
				return ComunDao.obtenerOperadoresLocalizaciones(instancia);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener los operadores de la tabla de localizaciones.");
			}
		}

		public DataTable obtenerLocalizaciones(string instancia, int codOpe)
		{
			try
			{
				return ComunDao.obtenerLocalizaciones(instancia, codOpe);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener localizaciones de la tabla correspondiente.");
			}
		}

		/// <summary>
		/// Adds one position sample and returns the id the DAO gives it. latitud and longitud are
		/// float, so they keep only single precision.
		/// </summary>
		public int añadirLocalizacion(string instancia, int codOpe, float latitud, float longitud, DateTime fecha, bool automatico, string dispositivo)
		{
			try
			{
				return ComunDao.añadirLocalizacion(instancia, codOpe, latitud, longitud, fecha, automatico, dispositivo);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al añadir localización a la tabla correspondiente.");
			}
		}

		/// <summary>
		/// Adds an account with its modify flag and returns the id the DAO assigns.
		/// </summary>
		public int añadirPermisoGoogleDrive(string instancia, string cuenta, bool modificar)
		{
			try
			{
				return ComunDao.añadirPermisoGoogleDrive(instancia, cuenta, modificar);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al añadir una cuenta a los permisos de Google Drive");
			}
		}

		/// <summary>
		/// Deletes the permission entry with this id.
		/// </summary>
		public void eliminarPermisoGoogleDrive(string instancia, int id)
		{
			try
			{
				ComunDao.eliminarPermisoGoogleDrive(instancia, id);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al eliminar una cuenta de los permisos de Google Drive");
			}
		}

		/// <summary>
		/// Writes the whole permission entity back through the DAO.
		/// </summary>
		public void actualizarPermisoGoogleDrive(string instancia, permisosGoogleDrive permiso)
		{
			try
			{
				ComunDao.actualizarPermisoGoogleDrive(instancia, permiso);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al actualizar una cuenta en los permisos de Google Drive");
			}
		}

		/// <summary>
		/// Two catch blocks: an InstanceNotFoundException from the DAO becomes a "not found"
		/// message, and anything else becomes a search error. The specific catch must stay first,
		/// because C# rejects a general catch placed before a more specific one.
		/// </summary>
		public Modelo.Entidades.permisosGoogleDrive obtenerPermisoGoogleDrive(string instancia, int id)
		{
			try
			{
				return ComunDao.obtenerPermisoGoogleDrive(instancia, id);
			}
			catch (InstanceNotFoundException exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("No se ha encontrado el permiso de Google Drive");
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al buscar un permiso en los permisos de Google Drive");
			}
		}

		/// <summary>
		/// Checks by account text; a DAO failure throws rather than returning false.
		/// </summary>
		public bool existePermisoGoogleDrive(string instancia, string cuenta)
		{
			try
			{
				return ComunDao.existePermisoGoogleDrive(instancia, cuenta);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error comprobando si existe una cuenta en los permisos de Google Drive");
			}
		}

		/// <summary>
		/// Reads one permission level of a company by its number.
		/// </summary>
		public Modelo.Entidades.nivelpermisos obtenerNivelPermisos(string instancia, int numEmpresa, int nivel)
		{
			try
			{
				return ComunDao.obtenerNivelPermisos(instancia, numEmpresa, nivel);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener la información del nivel de permisos " + nivel);
			}
		}


		/// <summary>
		/// Used to name a level created without a description; for example, level 3 becomes "Nivel
		/// 3".
		/// </summary>
		public const string DESCRIPCION_NIVEL_DEFECTO = "Nivel";
		/// <summary>
		/// Updates when the entity says the level already exists. Otherwise it fills in the default
		/// description if the description is null, then creates the level. An empty but non-null
		/// description is kept as it is.
		/// </summary>
		public void ActualizarNivelPermisos(string instancia, int numEmpresa, nivelpermisos nivel)
		{
			try
			{ 
				if(nivel.existePermiso)
					ComunDao.ActualizarNivelPermisos(instancia, numEmpresa, nivel);
				else
				{
					if (nivel.descripcion == null)
						nivel.descripcion = string.Format("{0} {1}", DESCRIPCION_NIVEL_DEFECTO, nivel.nivel);

					ComunDao.CrearNivelPermisos(instancia, numEmpresa, nivel);
				}
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al actualizar la contraseña de nivel de permisos " + nivel);
			}
		}

        /// <summary>
        /// Recreates the action triggers for every company, calling once with true and once with
        /// false. The first company that fails stops the loop: earlier companies are already
        /// changed, and those after it keep their old triggers.
        /// </summary>
        public void CrearTriggerActuacion(string instancia)
        {
            DataTable dt = obtenerEmpresas(instancia);
            foreach (DataRow fila in dt.Rows)
            {
                int numEmpresa = Convert.ToInt32(fila["icodprocu"]);
                try
                {
                    ComunDao.CrearTriggerActuacion(instancia, numEmpresa, true);
                    ComunDao.CrearTriggerActuacion(instancia, numEmpresa, false);

                }
                catch (Exception exc)
                {
                    LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                    throw new Exception("Error creando el trigger de actuacion para la empresa " + numEmpresa);
                }
            }
        }

        /// <summary>
        /// Runs a fixed sequence on every company: duplicate controls 1 to 8, the modified-on
        /// column change, the client, contact, task and action triggers, then the reminder control.
        /// The first failure stops everything and throws with that company's number. Work done for
        /// earlier companies, and the earlier steps of the failing one, remains in place.
        /// </summary>
        public void crearTriggersSincro(string instancia)
        {

            confwelletoweb conf = Modelo.Configuracion.ObtenerConfiguracion.getConfiguracionWeb(instancia);

            DataTable dt = obtenerEmpresas(instancia);
            bool haFallado = false;

            foreach (DataRow fila in dt.Rows)
            {
                int numEmpresa = Convert.ToInt32(fila["icodprocu"]);
                try
                {
                    ComunDao.crearControlDuplicados(instancia, numEmpresa, 1);
                    ComunDao.crearControlDuplicados(instancia, numEmpresa, 2);
                    ComunDao.crearControlDuplicados(instancia, numEmpresa, 3);
                    ComunDao.crearControlDuplicados(instancia, numEmpresa, 4);
                    ComunDao.crearControlDuplicados(instancia, numEmpresa, 5);
                    ComunDao.crearControlDuplicados(instancia, numEmpresa, 6);
                    ComunDao.crearControlDuplicados(instancia, numEmpresa, 7);
                    ComunDao.crearControlDuplicados(instancia, numEmpresa, 8);
                    ComunDao.quitarNullAlModified_On(instancia, numEmpresa);
                    ComunDao.crearTriggerClientes(instancia, numEmpresa);
                    ComunDao.crearTriggerContacto(instancia, numEmpresa);
                    ComunDao.crearTriggerTareas(instancia, numEmpresa);
                    ComunDao.CrearTriggerActuacion(instancia, numEmpresa, true);
                    ComunDao.CrearTriggerActuacion(instancia, numEmpresa, false);
                    ComunDao.crearControlRecordatorios(instancia, numEmpresa);
                }
                catch (Exception exc)
                {
                    haFallado = true;
                    LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                    throw new Exception("Error creando el trigger de clientes " + numEmpresa);
                }
            }
        }

        /// <summary>
        /// SQL Server raises error 2627 for a duplicate unique key. That case becomes a readable
        /// message naming the country; any other SqlException is rethrown with throw, keeping its
        /// details. Non-SQL exceptions pass through untouched, and nothing is logged.
        /// </summary>
        public int CrearPais(string instancia, string nombre, string stitnif)
		{
			try
			{
				return ComunDao.crearPais(instancia, nombre, stitnif);
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				if (ex.Number == 2627)
					throw new Exception("Ya existe un país con nombre '" + nombre + "'");
				else
					throw;
			}
		}

		/// <summary>
		/// Requires exactly one affected row: deleting a missing name (0 rows) or a name that
		/// matches several rows both throw.
		/// </summary>
		public void BorrarPais(string instancia, string nombre)
		{
			if (ComunDao.borrarPais(instancia, nombre) != 1)
				throw new Exception("Borrar '" + nombre + "': No se ha modificado 1 fila");
		}

		/// <summary>
		/// No try/catch: DAO errors reach the caller exactly as thrown.
		/// </summary>
		public DataTable ObtenerListaPaises(string instancia)
		{
			return ComunDao.obtenerPaises(instancia);
		}

		/// <summary>
		/// Renames a country and sets its stitnif. An affected-row count other than 1 throws, and a
		/// duplicate new name produces the 2627 message.
		/// </summary>
		public void ModificarPais(string instancia, string old_nombre, string nombre, string stitnif)
		{
			try
			{
				if (ComunDao.modificarPais(instancia, old_nombre, nombre, stitnif) != 1)
					throw new Exception("Cambiar '" + old_nombre + "' por '" + nombre + "': No se ha modificado 1 fila");
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				if (ex.Number == 2627)
					throw new Exception("Ya existe un país con nombre '" + nombre + "'");
				else
					throw;
			}
		}

		/// <summary>
		/// Name-only rename, with the same one-row and duplicate-name rules.
		/// </summary>
		public void ModificarPais(string instancia, string old_nombre, string nombre)
		{
			try
			{
				if (ComunDao.modificarPais(instancia, old_nombre, nombre) != 1)
					throw new Exception("Cambiar '" + old_nombre + "' por '" + nombre + "': No se ha modificado 1 fila");
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				if (ex.Number == 2627)
					throw new Exception("Ya existe un país con nombre '" + nombre + "'");
				else
					throw;
			}
		}

		/// <summary>
		/// Creates a province under the given country and returns its id; duplicates are detected
		/// by error 2627.
		/// </summary>
		public int CrearProvincia(string instancia, int idPais, string nombre)
		{
			try
			{
				return ComunDao.crearProvincia(instancia, idPais, nombre);
          	}
			catch (System.Data.SqlClient.SqlException ex)
			{
				if (ex.Number == 2627)
					throw new Exception("Ya existe una provincia con nombre '" + nombre + "'");
				else
					throw;
			}
		}

		/// <summary>
		/// Same one-row rule as for countries; the province is identified by country id and name.
		/// </summary>
		public void BorrarProvincia(string instancia, int idPais, string nombre)
		{
			if (ComunDao.borrarProvincia(instancia, idPais, nombre) != 1)
				throw new Exception("Borrar '" + nombre + "': No se ha modificado 1 fila");
		}

		/// <summary>
		/// Renames a province within its country; the one-row and duplicate rules are the same as
		/// for countries.
		/// </summary>
		public void ModificarProvincia(string instancia, int idPais, string old_nombre, string nombre)
		{
			try
			{
				if (ComunDao.modificarProvincia(instancia, idPais, old_nombre, nombre) != 1)
					throw new Exception("Cambiar '" + old_nombre + "' por '" + nombre + "': No se ha modificado 1 fila");
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				if (ex.Number == 2627)
					throw new Exception("Ya existe una provincia con nombre '" + nombre + "'");
				else
					throw;
			}
		}

		public DataTable ObtenerListaProvincias(string instancia, int idPais)
		{
			return ComunDao.obtenerProvincias(instancia, idPais);
		}

		/// <summary>
		/// CalcularProximaFechaLaborable passes a parsed postal code as idPoblacion and reads the
		/// id column of the first row returned.
		/// </summary>
		public DataTable obtenerIdPoblacionPorCodigoPostal(string instancia, int idPoblacion)
		{
			try
			{
				return ComunDao.obtenerIdPoblacionPorCodigoPostal(instancia, idPoblacion);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al obtener el id de población por código postal");
			}
		}

		/// <summary>
		/// All three filters are optional; each reaches the DAO as null when omitted.
		/// </summary>
		public DataTable obtenerProvinciasPoblaciones(string instancia, int? idProvincia = null, int? idPoblacion = null, int? idPais = null)
		{
			try
			{
				return ComunDao.obtenerProvinciasPoblaciones(instancia, idProvincia, idPoblacion, idPais);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al obtener la lista de provincias/poblaciones");
			}
		}

		/// <summary>
		/// Province and country filters are optional and reach the DAO as null when omitted.
		/// </summary>
		public DataTable obtenerPoblaciones(string instancia, int? idProvincia = null, int? idPais = null)
		{
			try
			{
				return ComunDao.obtenerPoblaciones(instancia, idProvincia, idPais);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al obtener la lista de poblaciones");
			}
		}

		public int ObtenerIdPais(string instancia, string nombre)
		{
			return ComunDao.obtenerIdPais(instancia, nombre);
		}

		public DataTable ObtenerListaFiltrosCodPostales(string instancia, int idPais)
		{
			return ComunDao.obtenerListaFiltrosCodPostales(instancia, idPais);
		}

		/// <summary>
		/// Resolves the province by name first, treats 0 as not found and in that case creates the
		/// province under idPais, then changes the filter. A province created here stays even if
		/// the filter update then fails.
		/// </summary>
		public void ModificarFiltroCodPostal(string instancia, int idPais, int idFiltro, string provincia, string filtro)
		{
			try
			{
				int idProvincia = ComunDao.obtenerIdProvincia(instancia, provincia);
				if (idProvincia == 0)
					idProvincia = ComunDao.crearProvincia(instancia, idPais, provincia);

				if (ComunDao.modificarFiltroCodPostal(instancia, idFiltro, idProvincia, filtro) != 1)
					throw new Exception("Cambiar (" + idFiltro + "): '" + filtro + "': No se ha modificado 1 fila");
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				if (ex.Number == 2627)
					throw new Exception("Ya existe un filtro para esta provincia '" + filtro + "'");
				else
					throw;
			}
		}

		/// <summary>
		/// Does the same find-or-create of the province, then inserts the filter and returns its
		/// id.
		/// </summary>
		public int CrearFiltroCodPostal(string instancia, int idPais, string provincia, string filtro)
		{
			try
			{
				int idProvincia = ComunDao.obtenerIdProvincia(instancia, provincia);
				if (idProvincia == 0)
					idProvincia = ComunDao.crearProvincia(instancia, idPais, provincia);
				return ComunDao.crearFiltroCodPostal(instancia, idProvincia, filtro);
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				if (ex.Number == 2627)
					throw new Exception("Ya existe una filtro para esta provincia '" + filtro + "'");
				else
					throw;
			}
		}

		/// <summary>
		/// Requires exactly one affected row for the id; any other count throws.
		/// </summary>
		public void BorrarFiltroCodPostal(string instancia, int idFiltro)
		{
			if (ComunDao.borrarProvincia(instancia, idFiltro) != 1)
				throw new Exception("Borrar (" + idFiltro + "): No se ha modificado 1 fila");
		}

		public int ObtenerIdProvincia(string instancia, string nombre)
		{
			return ComunDao.obtenerIdProvincia(instancia, nombre);
		}

		/// <summary>
		/// Looks the province up by the first two characters of the postal code, so "28001" uses
		/// "28". A one-character code is used whole, and a null cp throws.
		/// </summary>
		public string ProvinciaFromCP(string instancia, int idPais, string cp)
		{
			return ComunDao.obtenerProvinciaDeFiltro(instancia, idPais, cp.Length > 1 ? cp.Substring(0, 2) : cp);
		}

		public string obtenerEtiquetaNifPais(string instancia, int idPais)
		{
			return ComunDao.obtenerEtiquetaNifPais(instancia, idPais);
		}

		public string ObtenerNombrePais(string instancia, int idPais)
		{
			return ComunDao.obtenerNombrePais(instancia, idPais);
		}

		/// <summary>
		/// Advances a stored account counter from an account number. The first digigrupo characters
		/// are the group; the rest is parsed as a number, increased by one and left-padded with
		/// zeros to digisubgrupo digits. Example: digigrupo 3, digisubgrupo 5 and "43000012" give
		/// 12, then 13, so "43000013" is stored. If the tail does not parse, the counter is 0 and
		/// "43000000" is stored.
		/// </summary>
		internal void actualizarContadorCuentaContable(string instancia, int numEmpresa, string campo_cuenta, string numcta)
		{
			config configuracion = obtenerConfiguracionEmpresa(instancia, numEmpresa);
			int numerorestante;
			try
			{
                // numcta must be at least digigrupo characters long: a shorter value is caught
                // here, but the later Substring, which sits outside the try, throws.
                numerorestante = Convert.ToInt32(numcta.Substring(configuracion.digigrupo, numcta.Length - configuracion.digigrupo));
                numerorestante++;
			}
			catch
			{
				numerorestante = 0;
			}

			// If the counter has more digits than digisubgrupo, the padding count is negative and
			// new string throws ArgumentOutOfRangeException.
			FactoriaDAOs.ComunDAO.actualizarContadorCuentaContable(instancia, numEmpresa, campo_cuenta, numcta.Substring(0, configuracion.digigrupo) + new string('0', configuracion.digisubgrupo - numerorestante.ToString().Length) + numerorestante.ToString());
		}

		/// <summary>
		/// Removal counterpart: it stores the same number, not increased, padded the same way, so
		/// "43000012" is stored as "43000012". Nothing is written when the tail is 0 or does not
		/// parse.
		/// </summary>
		internal void actualizarContadorEliminarCuentaContable(string instancia, int numEmpresa, string campo_cuenta, string numcta)
		{
			config configuracion = obtenerConfiguracionEmpresa(instancia, numEmpresa);
			int numerorestante;
			try
			{
                numerorestante = Convert.ToInt32(numcta.Substring(configuracion.digigrupo, numcta.Length - configuracion.digigrupo));
			}
			catch
			{
				numerorestante = 0;
			}
			if (numerorestante != 0)
				FactoriaDAOs.ComunDAO.actualizarContadorCuentaContable(instancia, numEmpresa, campo_cuenta, numcta.Substring(0, configuracion.digigrupo) + new string('0', configuracion.digisubgrupo - numerorestante.ToString().Length) + numerorestante.ToString());
		}

        /// <summary>
        /// Asks every company for its next free client code and keeps the largest, starting from 1.
        /// Companies whose next codes are 42 and 8 give 42, and no companies at all gives 1.
        /// </summary>
        public int obtenerMaxIcodcliTodasEmpresas(string instancia)
        {
            DataTable dt = obtenerEmpresas(instancia);
            int maxcodigo = 1;
            foreach (DataRow fila in dt.Rows)
            {
                int numEmpresa = Convert.ToInt32(fila["icodprocu"]);
                int maxcodclienteempresa = obtenerMaxIcodcliEmpresa(instancia, numEmpresa);
                maxcodigo = maxcodclienteempresa > maxcodigo ? maxcodclienteempresa : maxcodigo;
            }
            return maxcodigo;
        }

        /// <summary>
        /// Same scan for icodsubusu; the result is already a next code, because the per-company
        /// helper adds 1.
        /// </summary>
        public int obtenerMaxIcodsubusuTodasEmpresas(string instancia)
        {
            DataTable dt = obtenerEmpresas(instancia);
            int maxcodigo = 1;
            foreach (DataRow fila in dt.Rows)
            {
                int numEmpresa = Convert.ToInt32(fila["icodprocu"]);
                int maxcodsubusuempresa = obtenerMaxIcodsubusuEmpresa(instancia, numEmpresa);
                maxcodigo = maxcodsubusuempresa > maxcodigo ? maxcodsubusuempresa : maxcodigo;
            }
            return maxcodigo;
        }

        /// <summary>
        /// Reads MAX(icodsubusu) on the company's own connection and returns it plus one; a NULL
        /// maximum (empty table) gives 1. The cast requires the column to be int.
        /// </summary>
        private int obtenerMaxIcodsubusuEmpresa(string instancia, int numEmpresa)
        {
            string consulta = "SELECT MAX(icodsubusu) as 'maxcodigo' FROM subusu ";
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta);
            return (dt.Rows[0]["maxcodigo"] is DBNull ? 0 : (int)dt.Rows[0]["maxcodigo"]) + 1;
        }
        /// <summary>
        /// Client-code twin of the helper above: MAX(icodcli) plus one, or 1 for an empty table.
        /// </summary>
        private int obtenerMaxIcodcliEmpresa(string instancia, int numEmpresa)
		{
			string consulta = "SELECT MAX(icodcli) as 'maxcodigo' FROM clientes ";
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta);
            return (dt.Rows[0]["maxcodigo"] is DBNull ? 0 : (int)dt.Rows[0]["maxcodigo"]) + 1;
		}

		/// <summary>
		/// Reads the general settings object for the instance.
		/// </summary>
		public configgenerales obtenerConfiguracionesGenerales(string instancia)
		{
			try
			{
				return ComunDao.obtenerConfiguracionesGenerales(instancia);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener las opciones de configuraciones generales");
			}
		}

		/// <summary>
		/// Writes the whole general settings object back.
		/// </summary>
		public void actualizarConfiguracionesGenerales(string instancia, configgenerales config)
		{
			try
			{
				ComunDao.actualizarConfiguracionesGenerales(instancia, config);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al actualizar las opciones de configuraciones generales");
			}
		}

        /// <summary>
        /// Reads the shared segexp/aula list unsorted; the log entry leaves out the instance.
        /// </summary>
        public List<string> obtenerListaAulas(string instancia)
        {
            try
            {
                return ComunDao.obtenerComboValores(instancia, "segexp", "aula", false);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener la lista de aulas");
            }
        }
        /// <summary>
        /// Reads the shared historial/motivocancelacion list unsorted.
        /// </summary>
        public List<string> obtenerListaTipoCancelacion(string instancia)
        {
            try
            {
                return ComunDao.obtenerComboValores(instancia, "historial", "motivocancelacion", false);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener la lista de Tipos de Cancelacion");
            }
        }


		public List<string> obtenerTiposPlanTrabajo(string instancia)
        {
            try
            {
                return ComunDao.obtenerComboValores(instancia, "historial", "tipoplantrabajo", false);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los tipos de planes de trabajo");
			}
		}

		/// <summary>
		/// Company-scoped version that reads historial/tipoplantrabajo through the per-company DAO
		/// query.
		/// </summary>
		public List<string> obtenerTiposPlanTrabajoEmpresa(string instancia, int numEmpresa)
		{
			try
			{
				return ComunDao.obtenerComboValoresEmpresa(instancia, numEmpresa, "historial", "tipoplantrabajo", false);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al obtener los tipos de planes de trabajo de empresa");
			}
		}

        /// <summary>
        /// Asks for the next working day, counting the given date itself. If that date is a working
        /// day the result equals it and the method returns false; otherwise the result moves
        /// forward and the method returns true. Weekends count as non-working unless holsat lets
        /// Saturday count, and only holidays with no population, or of the postal code's
        /// population, apply.
        /// </summary>
        public bool EsFestivo(string instancia, int numEmpresa, DateTime fechaConcreta, string szCodPostal)
        {
            return fechaConcreta != CalcularProximaFechaLaborable(instancia, numEmpresa, fechaConcreta, 1, true, szCodPostal,true);
        }

        /// <summary>
        /// Counts nDiasASumar working days forward from the date, with the time part dropped. 0
        /// returns the date itself, and fIncluirDiasHabiles false adds plain calendar days.
        /// Otherwise each step moves one day and counts it only when it is Monday to Friday, or
        /// Saturday with holsat set, and it is not in the filtered holiday list. Example: from a
        /// Friday, adding 1 with holsat off and no holidays skips Saturday and Sunday and returns
        /// Monday.
        /// </summary>
        public DateTime CalcularProximaFechaLaborable(string instancia, int numEmpresa, DateTime dteFechaInicial, int nDiasASumar, bool fIncluirDiasHabiles, string szCodPostal,bool comprobarFechaActual=false)
		{
			string idPoblacionPorCodigoPostal;
			DataTable fesPoblaciones = null;

			try
			{
				dteFechaInicial = dteFechaInicial.Date;

				if (nDiasASumar == 0)
					return dteFechaInicial;

				if (!fIncluirDiasHabiles)
					return dteFechaInicial.AddDays(nDiasASumar);


				//Rescatamos los festivos teniendo en cuenta la población (por código postal)
				fesPoblaciones = Factorias.Servicios.ServicioComun.obtenerListaFestivos(instancia);

				// The filter starts with holidays not tied to any population. A postal code that
				// parses as an integer and maps to a population widens it to include that
				// population's holidays.
				fesPoblaciones.DefaultView.RowFilter = "idpoblacion<=0 OR idpoblacion IS NULL";		//Nos quedamos los festivos que no tienen poblacion

                int codigoPostalNumerico;
				// A postal code that does not parse as an integer, such as one with letters,
				// leaves only the general holidays.
				if (!string.IsNullOrEmpty(szCodPostal) && int.TryParse(szCodPostal, out codigoPostalNumerico))
				{
					DataTable fesPoblacionesCP = Factorias.Servicios.ServicioComun.obtenerIdPoblacionPorCodigoPostal(instancia, codigoPostalNumerico);

					if (fesPoblacionesCP.Rows.Count > 0)
					{
						idPoblacionPorCodigoPostal = Convert.ToString(fesPoblacionesCP.Rows[0]["id"]);
						fesPoblaciones.DefaultView.RowFilter = "idpoblacion<=0 OR idpoblacion IS NULL OR idpoblacion=" + idPoblacionPorCodigoPostal;	//Quitamos festivos de otras poblaciones
					}
				}

				// DataView.Find searches the sort column, so sorting on fecha is what lets the
				// loop look holidays up by date. Stored fecha values must have no time part to
				// match.
				fesPoblaciones.DefaultView.Sort = "fecha";

				while (nDiasASumar > 0)
				{
                    // comprobarFechaActual makes the first pass test the start date itself instead
                    // of the next day. It is cleared straight after, so every later pass advances.
                    if (!comprobarFechaActual){
                        dteFechaInicial = dteFechaInicial.AddDays(1);
                    }
                    comprobarFechaActual=false;
					// A negative nDiasASumar never enters the loop, so with working days requested
					// the start date is returned unchanged.
					if (((!(dteFechaInicial.DayOfWeek == DayOfWeek.Saturday) && !(dteFechaInicial.DayOfWeek == DayOfWeek.Sunday))
						 || dteFechaInicial.DayOfWeek == DayOfWeek.Saturday && Modelo.Configuracion.GestJuri.Get(instancia).holsat)
						 && ((fesPoblaciones?.DefaultView.Count <= 0) || (fesPoblaciones?.DefaultView.Find(dteFechaInicial)) <= -1))
					{
						nDiasASumar--;
					}				
				}
				return dteFechaInicial.Date;
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error calculando de la fecha de actuación");
			}
		}

        /// <summary>
        /// Creates a holiday entry and returns the int the DAO gives back; the log leaves out the
        /// instance.
        /// </summary>
        public int crearFestivos(string instancia, Modelo.Entidades.festivos festivos)
        {
            try
            {
                return FactoriaDAOs.ComunDAO.crearFestivos(instancia, festivos);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear festivos");
            }
        }

        public void actualizarFestivos(string instancia, Modelo.Entidades.festivos festivos)
        {
            try
            {
                FactoriaDAOs.ComunDAO.actualizarFestivos(instancia, festivos);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar festivos");
            }
        }


        public DataTable obtenerListaFestivos(string instancia)
        {
            try
            {
                return FactoriaDAOs.ComunDAO.obtenerListaFestivos(instancia);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener festivos");
            }
        }

        /// <summary>
        /// The date-based delete returns nothing; the overload that takes an entity returns the
        /// DAO's count.
        /// </summary>
        public void eliminarFestivos(string instancia, DateTime fecha)
        {
            try
            {
                FactoriaDAOs.ComunDAO.eliminarFestivos(instancia, fecha);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar festivos");
            }
        }

        public int eliminarFestivos(string instancia, festivos festivo)
        {
            try
            {
                return FactoriaDAOs.ComunDAO.eliminarFestivos(instancia, festivo);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar festivos");
            }
        }

		/// <summary>
		/// Passes a null population, so which holiday matches depends only on how the DAO handles
		/// null.
		/// </summary>
		public festivos obtenerDiaFestivo(string instancia, DateTime fecha)
		{
			return obtenerDiaFestivo(instancia, fecha, null);
		}

		public festivos obtenerDiaFestivo(string instancia, DateTime fecha, int? idPoblacion)
		{
			try
			{
				return FactoriaDAOs.ComunDAO.obtenerDiaFestivo(instancia, fecha, idPoblacion);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al buscar festivos");
			}
		}

		/// <summary>
		/// Both shorter overloads end in the four-argument version, with null for each filter they
		/// lack.
		/// </summary>
		public List<festivos> obtenerFestivos(string instancia)
		{
			return obtenerFestivos(instancia, null, null);
		}

		public List<festivos> obtenerFestivos(string instancia, DateTime? fechaInicio, DateTime? fechaFin)
		{
			return obtenerFestivos(instancia, fechaInicio, fechaFin, null);
		}

		public List<festivos> obtenerFestivos(string instancia, DateTime? fechaInicio, DateTime? fechaFin, int? idPoblacion)
		{
			try
			{
				return ComunDao.obtenerFestivos(instancia, fechaInicio, fechaFin, idPoblacion);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al obtener los festivos");
			}
		}


        /// <summary>
        /// Returns all holidays as a DataTable instead of entities.
        /// </summary>
        public DataTable obtenerFestivosDataTable(string instancia)
        {
            try
            {
				return ComunDao.obtenerFestivosDataTable(instancia);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los festivos");
            }
        }

        /// <summary>
        /// Filters by province, population and an optional date range, all passed to the DAO
        /// unchanged.
        /// </summary>
        public DataTable obtenerFestivos(string instancia, int idProvincia, int idPoblacion, DateTime? fechaInicio, DateTime? fechaFin)
		{
			try
			{
				return ComunDao.obtenerFestivos(instancia, idProvincia, idPoblacion, fechaInicio, fechaFin);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al obtener los festivos");
			}
		}

        public enum TipoFestivo
        {
            Todos,

            [Description("Nacional")]
            Nacionales,

            [Description("Población")]
            Poblacion
        };

        /// <summary>
        /// Defaults check every holiday type, no population, and Saturday as non-working; all of
        /// them are passed to the DAO.
        /// </summary>
        public bool esFestivoOFinDeSemana(string instancia, DateTime fecha, int idPoblacion = 0, TipoFestivo tipoFes = TipoFestivo.Todos, bool esSabadoLaborable = false)
        {
            try
            {
                return ComunDao.esFestivoOFinDeSemana(instancia, fecha, idPoblacion, tipoFes, esSabadoLaborable);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener los festivos");
            }
        }

		/// <summary>
		/// Returns the criterio de caja flag for one company's fiscal year.
		/// </summary>
		public bool criterioCajaEjercicio(string instancia, int numEmpresa, int ejercicio)
		{
			try
			{
				return ComunDao.criterioCajaEjercicio(instancia, numEmpresa, ejercicio);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener el criterio de caja del ejercicio");
			}
		}

		/// <summary>
		/// Uses the factory's ComunDAO directly instead of the field; the log entry leaves out the
		/// instance.
		/// </summary>
		public void crearEjercici(string instancia, Entidades.ejercici ejercici)
		{
			try
			{
				FactoriaDAOs.ComunDAO.crearEjercici(instancia, ejercici);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al crear ejercici");
			}
		}

		public void actualizarEjercici(string instancia, Entidades.ejercici ejercici)
		{
			try
			{
				FactoriaDAOs.ComunDAO.actualizarEjercici(instancia, ejercici);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al actualizar ejercici");
			}
		}

		/// <summary>
		/// Deletes a fiscal year identified by company code and year.
		/// </summary>
		public void eliminarEjercici(string instancia, int icodprocu, int ejercici)
		{
			try
			{
				FactoriaDAOs.ComunDAO.eliminarEjercici(instancia, icodprocu, ejercici);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al eliminar ejercici");
			}
		}

		public ejercici buscarEjercici(string instancia, int icodprocu, int ejercici)
		{
			try
			{
				return FactoriaDAOs.ComunDAO.buscarEjercici(instancia, icodprocu, ejercici);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al buscar ejercici");
			}
		}

		public List<ejercici> obtenerEjerciciosContables(string instancia, int icodprocu)
		{
			try
			{
				return FactoriaDAOs.ComunDAO.obtenerEjerciciosContables(instancia, icodprocu);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al obtener los ejercici");
			}
		}

		/// <summary>
		/// añoMaximo is passed as the upper year for the DAO's search of the latest available year.
		/// </summary>
		public int obtenerUltimoEjercicioDisponible(string instancia, int numEmpresa, int añoMaximo)
		{
			try
			{
				return ComunDao.obtenerUltimoEjercicioDisponible(instancia, numEmpresa, añoMaximo);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener el último ejercicio contable disponible");
			}
		}

        /// <summary>
        /// True cuando es un ejercicio cerrado
        /// </summary>
        public bool esEjercicioCerrado(string instancia, int numEmpresa, int ejercicio)
		{
			try
			{
				return FactoriaDAOs.ComunDAO.esEjercicioCerrado(instancia, numEmpresa, ejercicio);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al comprobar el ejercicio");
			}
		}

		/// <summary>
		/// The date is nullable and passed straight through. It shares the error message of the
		/// closed-year check.
		/// </summary>
		public DateTime? fechaBloqueoEjercicio(string instancia, int numEmpresa, int ejercicio)
		{
			try
			{
				return FactoriaDAOs.ComunDAO.fechaBloqueoEjercicio(instancia, numEmpresa, ejercicio);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar el ejercicio");
			}
		}

      /// <summary>
      /// String overload that reads etiexcel by table and field; obtenerItemsCombo uses it to label
      /// form fields.
      /// </summary>
      public string obtenerEtiqueta(string instancia, string tabla, string campo)
        {
            try
            {
                return ComunDao.obtenerEtiquetaExcel(instancia, tabla, campo);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener la etiqueta");
            }
        }
		/// <summary>
		/// Logs the table and field inside the message through RecordError.
		/// </summary>
		public bool existeEtiquetaExcel(string instancia, string tabla, string campo)
		{
			try
			{
				return ComunDao.existeEtiquetaExcel(instancia, tabla, campo);
			}
			catch (Exception exc)
			{
				LogManager.RecordError($"Error al buscar el etiexcel {tabla}-{campo}: {exc}");
				throw new Exception("Error al buscar una etiqueta");
			}
		}

        /// <summary>
        /// The hidden flag comes back as a short, the same type that mostrarOcultarEtiquetaExcel
        /// writes.
        /// </summary>
        public short obtenerValorOcultarEtiquetaExcel(string instancia, string tabla, string campo)
        {
            try
            {
                return ComunDao.obtenerValorOcultarEtiquetaExcel(instancia, tabla, campo);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener si la etiqueta está oculta");
            }
        }

		/// <summary>
		/// Updates the label and, only when no row was updated and insertar is true, inserts it;
		/// with insertar false a missing label stays missing. The single &amp; evaluates both
		/// operands but gives the same result as &amp;&amp; here.
		/// </summary>
		public void escribirEtiquetaExcel(string instancia, string tabla, string campo, string valor, bool insertar=false)
        {
            try
            {
				var escritos = ComunDao.escribirEtiquetaExcel(instancia, tabla, campo, valor);
				var inserted = escritos > 0;

                if (!inserted & insertar)
                    insertarEtiquetaExcel(instancia, tabla, campo, valor);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al escribir la etiqueta");
            }
        }

        public void insertarEtiquetaExcel(string instancia, string tabla, string campo, string valor)
        {
            try
            {
                ComunDao.insertarEtiquetaExcel(instancia, tabla, campo, valor);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al insertar la etiqueta");
            }
        }


		public List<string> obtenerTablasEtiquetaExcel(string instancia)
		{
			try
			{
				return ComunDao.obtenerTablasEtiquetaExcel(instancia);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener las etiquetas");
			}
		}

        /// <summary>
        /// Goes through this service's obtenerCamposEtiquetaExcel, so read failures arrive wrapped,
        /// then maps each row with the DAO's row converter.
        /// </summary>
        public List<Modelo.Entidades.etiexcel> obtenerCamposEtiquetaExcelList(string instancia, string tabla)
        {
            List<Modelo.Entidades.etiexcel> etis = new List<Entidades.etiexcel>();

            DataTable dt = obtenerCamposEtiquetaExcel(instancia, tabla);

            foreach (DataRow fila in dt.Rows)
            {
                etis.Add(ComunDao.getEtiexcelFromDataRow(fila));
            }

            return etis;
        }

		/// <summary>
		/// Returns the visibility entries for one table and module.
		/// </summary>
		public List<Modelo.Entidades.etiexcelVisibilidad> obtenerVisbilidadEtiexcel(string instancia, string tabla, string modulo)
		{
			try
			{
				return ComunDao.obtenerVisbilidadEtiexcel(instancia, tabla, modulo);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener la visibilidad de los campos");
			}
		}

		public void insertarEtiexcelVisibilidad(string instancia, Modelo.Entidades.etiexcelVisibilidad visibilidad)
		{
			try
			{
				ComunDao.insertarEtiexcelVisibilidad(instancia, visibilidad);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al guardar la visibilidad del campo");
			}
		}

		public void actualizarEtiexcelVisibilidad(string instancia, Modelo.Entidades.etiexcelVisibilidad visibilidad)
		{
			try
			{
				ComunDao.actualizarEtiexcelVisibilidad(instancia, visibilidad);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al guardar la visibilidad del campo");
			}
		}

		/// <summary>
		/// Cambia la etiqueta de exportación de un campo de una tabla.
		/// </summary>
		public void actualizarValorEtiexcel(string instancia, string tabla, string campo, string etiqueta)
		{
			// Runs a parameterised UPDATE on the common-table connection directly, with no
			// try/catch, so SQL errors reach the caller as thrown. Only rows matching both the
			// table and the field change.
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.String, "tabla", tabla));
			parametros.Add(new Parametro(DbType.String, "campo", campo));
			parametros.Add(new Parametro(DbType.String, "etiqueta", etiqueta));
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia),
				"UPDATE etiexcel SET etiqueta = @etiqueta WHERE tabla = @tabla AND campo = @campo", parametros);
		}

		/// <summary>
		/// Cambia el texto con que las plantillas ofrecen el campo, en todos los módulos.
		/// </summary>
		public void actualizarEtiquetaEtiexcelVisibilidad(string instancia, string texto, string campo)
		{
			// Changes texto on every visibility row for the field, across all tables and modules,
			// because only campo filters the UPDATE.
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.String, "texto", texto));
			parametros.Add(new Parametro(DbType.String, "campo", campo));
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia),
				"UPDATE etiexcelVisibilidad SET texto = @texto WHERE campo = @campo", parametros);
		}

		/// <summary>
		/// Las etiquetas de exportación que eran la etiqueta anterior de los usuarios pasan a la nueva.
		/// </summary>
		public void actualizarEtiexcelCompletoUsuarios(string instancia, string etiquetaAnterior, string etiquetaNueva)
		{
			// One parameter list serves both statements, each using the names it needs. A label
			// renamed in etiexcel is therefore renamed wherever it appears as visibility text too.
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.String, "anterior", etiquetaAnterior));
			parametros.Add(new Parametro(DbType.String, "nueva", etiquetaNueva));
			string conexion = Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia);
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion, "UPDATE etiexcel SET etiqueta = @nueva WHERE etiqueta = @anterior", parametros);
			FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion, "UPDATE etiexcelVisibilidad SET texto = @nueva WHERE texto = @anterior", parametros);
		}

		public DataTable obtenerCamposEtiquetaExcel(string instancia, string tabla)
		{
			try
			{
				return ComunDao.obtenerCamposEtiquetaExcel(instancia, tabla);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener los campos de las etiquetas");
			}
		}

		/// <summary>
		/// Five-argument version: it also writes a format alongside the label.
		/// </summary>
		public void escribirEtiquetaExcel(string instancia, string tabla, string campo, string valor, string formato)
		{
			try
			{
				ComunDao.escribirEtiquetaExcel(instancia, tabla, campo, valor, formato);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al actualizar la etiqueta");
			}
		}

		/// <summary>
		/// ocultar is a short flag stored as given.
		/// </summary>
		public void mostrarOcultarEtiquetaExcel(string instancia, string tabla, string campo, short ocultar)
		{
			try
			{
				ComunDao.mostrarOcultarEtiquetaExcel(instancia, tabla, campo, ocultar);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al actualizar la etiqueta");
			}
		}

        /// <summary>
        /// instancia defaults to null, and the log entry is written without an instance.
        /// </summary>
        public string obtenerRutaRecetaMedica(string instancia=null)
        {
            try
            {
                return ComunDao.obtenerRutaRecetaMedica(instancia);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, null, "");
                throw new Exception("Error al actualizar la etiqueta");
            }
        }

        public void guardarRutaRecetaMedica(string instancia, string ruta)
        {
            try
            {
                ComunDao.guardarRutaRecetaMedica(instancia, ruta);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, null, "");
                throw new Exception("Error al actualizar la etiqueta");
            }
        }

		/// <summary>
		/// Returns null unless the configuration exists and has bformacobrodefecto set. In that
		/// case it returns the first value of the company's formacobro/formacobrodefecto list, or
		/// null if that list is empty.
		/// </summary>
		public string ObtenerFormaCobroPorDefecto(string instancia, int numEmpresa, config configuracion)
		{
			string formaCobro = null;
			if (configuracion != null && configuracion.bformacobrodefecto)
			{
				List<string> formasCobro = Modelo.Factorias.Servicios.ServicioComun.obtenerComboValores(instancia, numEmpresa, "formacobro", "formacobrodefecto", false);
				if (formasCobro.Count > 0)
					formaCobro = formasCobro[0];
			}
			return formaCobro;
		}

		/// <summary>
		/// Finds the first saved query field for the form and label. The original exception is kept
		/// as inner, unlike most methods here.
		/// </summary>
		public Entidades.queryperso obtenerQueryPerso(string instancia, string frmname, string etiqueta)
		{
			try
			{
				return FactoriaDAOs.QueryPersoDao.FindFirst(instancia, 0, frmname, etiqueta);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception($"Error al obtener el campo para la consulta: {etiqueta}", exc);
			}
		}

		/// <summary>
		/// Builds the combo items in the form's field order. A field with no query shows its
		/// etiexcel label for tabla and its dbfield, and is skipped when that label is null or
		/// empty. A field with a query shows its own etiqueta, even if it is empty.
		/// </summary>
		public string[] obtenerItemsCombo(string instancia, string frmname, string tabla)
		{
			try
			{
				List<string> values = new List<string>();
				Entidades.queryperso[] camposFormulario = FactoriaDAOs.QueryPersoDao.obtenerCamposFormulario(instancia, 0, frmname);
				foreach (var campo in camposFormulario)
				{
					if (string.IsNullOrEmpty(campo.query))
					{
						string etiqueta = obtenerEtiqueta(instancia, tabla, campo.dbfield);
						if (!string.IsNullOrEmpty(etiqueta))
							values.Add(etiqueta);
					}
					else
					{
						values.Add(campo.etiqueta);
					}
				}

				return values.ToArray();
            }
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener los elementos del desplegable", exc);
			}
		}

		/// <summary>
		/// Creates a desktop for the operator and returns its id; copiarEscritorios uses that id to
		/// copy sections.
		/// </summary>
		public int crearEscritorio(string instancia, string nombre, int codope)
		{
			try
			{
				return ComunDao.crearEscritorio(instancia, nombre, codope);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al crear Escritorio");
			}
		}


		public DataTable obtenerEscritorios(string instancia, int codope)
		{
			try
			{
				return ComunDao.obtenerEscritorios(instancia, codope);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al listar Escritorio");
			}
		}

		/// <summary>
		/// Activates a desktop for the operator; the next overload adds the izq flag.
		/// </summary>
		public void activarEscritorio(string instancia, int codope, int idEscritorio)
		{
			try
			{
				ComunDao.activarEscritorio(instancia, codope, idEscritorio);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al listar Escritorio");
			}
		}

		public void activarEscritorio(string instancia, int codope, int idEscritorio, bool izq)
		{
			try
			{
				ComunDao.activarEscritorio(instancia, codope, idEscritorio, izq);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al listar Escritorio");
			}
		}

		public void cambiarNombreEscritorio(string instancia, int idEscritorio, string nombre)
		{
			try
			{
				ComunDao.cambiarNombreEscritorio(instancia, idEscritorio, nombre);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al listar Escritorio");
			}
		}
		public void eliminarEscritorio(string instancia, int idEscritorio)
		{
			try
			{
				ComunDao.eliminarEscritorio(instancia, idEscritorio);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al listar Escritorio");
			}
		}

		/// <summary>
		/// Returns the desktop as a DataTable rather than an entity.
		/// </summary>
		public DataTable buscarEscritorio(string instancia, int idEscritorio)
		{
			try
			{
				return ComunDao.buscarEscritorio(instancia, idEscritorio);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al buscar Escritorio");
			}
		}

		/// <summary>
		/// Returns the id of the operator's current desktop.
		/// </summary>
		public int obtenerEscritorioActual(string instancia, int codope)
		{
			try
			{
				return ComunDao.obtenerEscritorioActual(instancia, codope);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al listar Escritorio");
			}
		}

		/// <summary>
		/// izq is passed to the DAO to pick the direction of the move.
		/// </summary>
		public void moverEscritorio(string instancia, int codope, int idEscritorio, bool izq )
		{
			try
			{
				ComunDao.moverEscritorio(instancia, codope, idEscritorio, izq);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al mover Escritorio");
			}
		}

        public void crearSeccion(string instancia, menuseccion seccion)
        {
            try
            {
                ComunDao.crearSeccion(instancia, seccion);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al crear seccion");
            }
        }

 
        public void borrarSeccion(string instancia, menuseccion seccion)
        {
            try
            {
                ComunDao.borrarSeccion(instancia, seccion);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al borrar seccion");
            }
        }


        public DataTable obtenerSecciones(string instancia, int idEscritorio)
        {
            try
            {
                return ComunDao.obtenerSecciones(instancia, idEscritorio);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al listar Secciones");
            }
        }

        /// <summary>
        /// Maps the DAO's section rows to entities with no try/catch. idEscritorio is copied from
        /// the argument, and seccion and orden must be non-null ints for the casts.
        /// </summary>
        public List<menuseccion> listarSecciones(string instancia, int idEscritorio)
        {
            List<menuseccion> res = new List<menuseccion>();
            DataTable tabla = ComunDao.obtenerSecciones(instancia, idEscritorio);
            foreach (DataRow registro in tabla.Rows)
            {
                menuseccion secc = new menuseccion();
                secc.idEscritorio = idEscritorio;
                secc.elemento = registro["elemento"].ToString();
                secc.seccion = (int)registro["seccion"];
                secc.orden = (int)registro["orden"];
                res.Add(secc);
            }
            return res;
        }

        /// <summary>
        /// Swaps two sections of a desktop in one DAO call.
        /// </summary>
        public void intercambiarSecciones(string instancia, int idEscritorio, int seccion1, int seccion2)
        {
            try
            {
                ComunDao.intercambiarSecciones(instancia, idEscritorio, seccion1, seccion2);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al i8ntercambiar secciones");
            }
        }
        public void colocarSeccionInicio(string instancia, int idEscritorio, int seccion )
        {
            try
            {
                ComunDao.colocarSeccionInicio(instancia, idEscritorio,seccion);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al i8ntercambiar secciones");
            }
        }
        public void colocarSeccionFinal(string instancia, int idEscritorio, int seccion )
        {
            try
            {
                ComunDao.colocarSeccionFinal(instancia, idEscritorio,seccion);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al i8ntercambiar secciones");
            }
        }
		/// <summary>
		/// For each source desktop, creates a desktop with the same name on the destination
		/// operator and copies its sections, then activates the copy of the one marked actual.
		/// Returns that copy's id, or -1 when no source desktop is marked or there are none.
		/// </summary>
		public int copiarEscritorios (string instancia, int codope_origen, int codope_destino)
		{ 
			try
			{
				DataTable tabla = obtenerEscritorios(instancia, codope_origen);
				int activo = -1;
				foreach (DataRow registro in tabla.Rows)
				{
					int idEsc_orig = (int)registro["idEscritorio"];
					int idEsc_dest = crearEscritorio(instancia, registro["nombre"].ToString(), codope_destino);
					// actual must be a non-null bool column; if several desktops are marked, the
					// last copy wins.
					if ((bool)registro["actual"]) activo = idEsc_dest; //A pesar de que voy creando uno a uno, el que se quedará activo es el último
					ComunDao.copiarSecciones(instancia, idEsc_orig, idEsc_dest);
				}

				// Ids must be positive for activation, because only activo > 0 triggers it.
				if (activo > 0)
					activarEscritorio(instancia, codope_destino, activo);

				return activo;
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al copiar escritorios");
			}
	}

		/// <summary>
		/// Entity overload that returns the new id, unlike the string overload above, which returns
		/// nothing.
		/// </summary>
		public int crearComboValores(string instancia, combovalores combovalores)
		{
			try
			{
				return ComunDao.crearCombovalores(instancia, combovalores);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al crear combovalores en advAboCom");
			}
		}

		public void actualizarCombovalores(string instancia, combovalores combovalores)
		{
			try
			{
				ComunDao.actualizarCombovalores(instancia, combovalores);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al actualizar combovalores en advAboCom");
			}
		}

		public void eliminarCombovalores(string instancia, int id)
		{
			try
			{
				ComunDao.eliminarCombovalores(instancia, id);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al eliminar combovalores en advAboCom");
			}
		}

		/// <summary>
		/// Deletes every entry for the table and field in one call.
		/// </summary>
		public void eliminarCombovaloresBloque(string instancia, string tabla, string campo)
		{
			try
			{
				ComunDao.eliminarCombovaloresBloque(instancia, tabla, campo);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al eliminar combovalores en advAboCom");
			}
		}

		/// <summary>
		/// Removes the stages linked to a type text in the given table.
		/// </summary>
		public void eliminarEtapaPorTipo(string instancia, string texto, string tabla)
		{
			try
			{
				ComunDao.eliminarEtapaPorTipo(instancia, texto, tabla);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al eliminar etapa al eliminar tipo en advAboCom");
			}
		}

		/// <summary>
		/// Looks an entry up by id; the overload below looks it up by table, field and value.
		/// </summary>
		public combovalores buscarCombovalores(string instancia, int id)
		{
			try
			{
				return ComunDao.buscarCombovalores(instancia, id);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error buscando combovalores en advAboCom");
			}
		}

		public combovalores buscarCombovalores(string instancia, string tabla, string campo, string valor)
		{
			try
			{
				return ComunDao.buscarCombovalores(instancia, tabla, campo, valor);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error buscando combovalores en advAboCom");
			}
		}

        public List<combovalores> obtenerCombovalores(string instancia, string tabla)
        {
            try
            {
                return ComunDao.obtenerCombovalores(instancia, tabla);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al obtener combovalores en advAboCom");
            }
        }

		/// <summary>
		/// Delegates with ordering off.
		/// </summary>
		public List<combovalores> obtenerCombovalores(string instancia, string tabla, string campo, string tipo = "")
		{
			return obtenerCombovalores(instancia, tabla, campo, false, tipo);
		}

		public List<combovalores> obtenerCombovalores(string instancia, string tabla, string campo, bool ordenarPorValor, string tipo = "")
		{
			try
			{
				return ComunDao.obtenerCombovalores(instancia, tabla, campo, ordenarPorValor, tipo);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener combovalores en advAboCom");
			}
		}

		/// <summary>
		/// A call with four strings binds to the overload at the top of this group, which treats
		/// the fourth string as tipo. To filter by valor, the fifth argument must be supplied.
		/// </summary>
		public List<combovalores> obtenerCombovalores(string instancia, string tabla, string campo, string valor, string tipo = "")
		{
			try
			{
				return ComunDao.obtenerCombovalores(instancia, tabla, campo, valor, tipo);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener combovalores en advAboCom");
			}
		}

		/// <summary>
		/// Returns the course states with selec equal to 1, read sorted from exclipro for clients
		/// and from expalumno for students; any other client type returns null. The DAO call runs
		/// here, but the Where filter runs only when the caller enumerates the result.
		/// </summary>
		public IEnumerable<combovalores> BuscarEstadosCursoConOcupacion(string instancia, ServicioClientes.tipoCliente tipoCli)
		{
			try
			{
				switch (tipoCli)
				{
					case ServicioClientes.tipoCliente.Cliente:
						return ComunDao.obtenerCombovalores(instancia, "exclipro", "estadocurso", true)
							.Where(x => x.selec == 1);
					case ServicioClientes.tipoCliente.Alumno:
						return ComunDao.obtenerCombovalores(instancia, "expalumno", "estadocurso", true)
							.Where(x => x.selec == 1);
					default:
						return null;
				}
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener combovalores en advAboCom");
			}
		}

		/// <summary>
		/// Creates a per-company entry and returns its id; the error names the company.
		/// </summary>
		public int crearComboValoresUsu(string instancia, int numEmpresa, combovaloresusu combovalores)
		{
			try
			{
				return ComunDao.crearCombovaloresUsu(instancia, numEmpresa, combovalores);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al crear combovalores en la empresa " + numEmpresa);
			}
		}

		public void actualizarCombovaloresUsu(string instancia, int numEmpresa, combovaloresusu combovalores)
		{
			try
			{
				ComunDao.actualizarCombovaloresUsu(instancia, numEmpresa, combovalores);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al actualizar combovalores en la empresa " + numEmpresa);
			}
		}

		/// <summary>
		/// Takes the DAO's own OrdenCombovaloresDTO, so callers build the new order in the DAO's
		/// type.
		/// </summary>
		public void actualizarOrdenCombovalores(string instancia, int numEmpresa, ComunDaoSqlServer.OrdenCombovaloresDTO orden)
		{
			try
			{
				ComunDao.actualizarOrdenCombovalores(instancia, numEmpresa, orden);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al actualizar el orden de combovalores en la empresa " + numEmpresa);
			}
		}

		public void eliminarCombovaloresUsu(string instancia, int numEmpresa, int id)
		{
			try
			{
				ComunDao.eliminarCombovaloresUsu(instancia, numEmpresa, id);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al eliminar combovalores en la empresa " + numEmpresa);
			}
		}

		public combovaloresusu buscarCombovaloresUsu(string instancia, int numEmpresa, int id)
		{
			try
			{
				return ComunDao.buscarCombovaloresUsu(instancia, numEmpresa, id);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error buscando combovalores en la empresa " + numEmpresa);
			}
		}

		public List<combovaloresusu> obtenerCombovaloresUsu(string instancia, int numEmpresa, string tabla, string campo)
		{
			try
			{
				return ComunDao.obtenerCombovaloresUsu(instancia, numEmpresa, tabla, campo);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener combovalores en la empresa " + numEmpresa);
			}
		}


		/// <summary>
		/// Lists the column names of a table in one company's database.
		/// </summary>
		public List<string> obtenerCamposTabla(string instancia, int numEmpresa, string tabla)
		{
			try
			{
				return ComunDao.obtenerCamposTabla(instancia, numEmpresa, tabla);
			}
			catch (Exception exc)
			{
				LogManager.RecordError("Excepción no contemplada: " + exc.ToString());
				throw new Exception($"Error al obtener campos de tabla {tabla} en la empresa {numEmpresa}");
			}
		}
		/// <summary>
		/// valor is optional and reaches the DAO as null when omitted. The original exception is
		/// kept as inner.
		/// </summary>
		public void limpiarCombovaloresUsu(string instancia, int numEmpresa, string tabla, string campo, string valor = null)
		{
			try
			{
				ComunDao.limpiarCombovaloresUsu(instancia, numEmpresa, tabla, campo, valor);
			}
			catch (Exception ex)
			{
				LogManager.RecordError(ex.ToString());
				throw new Exception("Error al limpiar los campos de la tabla", ex);
			}
		}


        /// <summary>
        /// Upsert on the first matching entry. With no match it creates one with table, field and
        /// value; otherwise only the first entry's value changes, and any further matching entries
        /// stay as they are.
        /// </summary>
        public void setComboValoresUsu(string instancia, int numEmpresa, string tabla, string campo, string valor)
        {
            List<combovaloresusu> res = obtenerCombovaloresUsu(instancia, numEmpresa, tabla, campo);
            if (res.Count == 0)
            {
                combovaloresusu combo = new combovaloresusu();
                combo.tabla = tabla;
                combo.campo = campo;
                combo.valor = valor;
                crearComboValoresUsu(instancia, numEmpresa, combo);
            }
            else
            {
                res[0].valor = valor;
                actualizarCombovaloresUsu(instancia, numEmpresa, res[0]);
            }
        }

 		/// <summary>
 		/// Creates a visibility setting and returns the DAO's int result; the log leaves out the
 		/// instance.
 		/// </summary>
 		public int crearConfigVisualizacion(string instancia, int numEmpresa, ConfigVisualizacion ConfigVisualizacion)
		{
			try
			{
				return ComunDao.crearConfigVisualizacion(instancia, numEmpresa, ConfigVisualizacion);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al crear ConfigVisualizacion");
			}
		}

		public void actualizarConfigVisualizacion(string instancia, int numEmpresa, ConfigVisualizacion ConfigVisualizacion)
		{
			try
			{
				ComunDao.actualizarConfigVisualizacion(instancia, numEmpresa, ConfigVisualizacion);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al actualizar ConfigVisualizacion");
			}
		}
		public void actualizarConfigVisualizacion(string instancia, int numEmpresa, bool valor, string nombre)
		{
			try
			{
				ComunDao.actualizarConfigVisualizacion(instancia, numEmpresa,valor,nombre);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al actualizar ConfigVisualizacion");
			}
		}

		/// <summary>
		/// Returns the DAO's count of updated rows; SetConfigVisualizacion creates the setting when
		/// the count is 0.
		/// </summary>
		public int actualizarConfigVisualizacionPorNombreCampo(string instancia, int numEmpresa, ConfigVisualizacion ConfigVisualizacion)
		{
			try
			{
				return ComunDao.actualizarConfigVisualizacionPorNombreCampo(instancia, numEmpresa, ConfigVisualizacion);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al actualizar ConfigVisualizacion");
			}
		}


		public void eliminarConfigVisualizacion(string instancia, int numEmpresa, int id)
		{
			try
			{
				ComunDao.eliminarConfigVisualizacion(instancia, numEmpresa, id);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al eliminar ConfigVisualizacion");
			}
		}

		public void eliminarConfigVisualizacionPorNombreCampo(string instancia, int numEmpresa, string nombre)
		{
			try
			{
				ComunDao.eliminarConfigVisualizacionPorNombreCampo(instancia, numEmpresa, nombre);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al eliminar ConfigVisualizacion");
			}
		}


        /// <summary>
        /// Sets a visibility option by property name on config; an unknown name returns without
        /// doing anything. The current value is read by reflection and converted with
        /// Convert.ToBoolean, and nothing is written when it already equals valor. Otherwise the
        /// row is updated by name, created if no row changed, and the in-memory config is set as
        /// well, so the caller's object matches the database.
        /// </summary>
        public void SetConfigVisualizacion(string instancia, int numEmpresa, config configuracion, string nombre, bool valor)
        {
            Type myType = typeof(config);
            PropertyInfo myPropInfo = myType.GetProperty(nombre);
            if (myPropInfo == null) return;
            bool valorOld = Convert.ToBoolean(myPropInfo.GetValue(configuracion, null));
            if (valorOld != valor)
            {
                ConfigVisualizacion cfg = new ConfigVisualizacion();
                cfg.nombre = nombre;
                cfg.valor = valor;
                // Calls through Modelo.Factorias.Servicios.ServicioComun rather than through this
                // instance.
                int count = Modelo.Factorias.Servicios.ServicioComun.actualizarConfigVisualizacionPorNombreCampo(instancia, numEmpresa, cfg);
                if (count == 0)
                    Modelo.Factorias.Servicios.ServicioComun.crearConfigVisualizacion(instancia, numEmpresa, cfg);
                configuracion.setValorConfigVisualizacion(nombre, valor);
            }
        }

		[Obsolete("Usar únicamente la entidad config, que incluye las opciones de configvisualizacion. Si no está añadida, agregarla dentro del #region configVisualizacion)")]
		public ConfigVisualizacion buscarConfigVisualizacion(string instancia, int numEmpresa, int id)
		{
			try
			{
				return ComunDao.buscarConfigVisualizacion(instancia, numEmpresa, id);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al buscar ConfigVisualizacion");
			}
		}

        [Obsolete("Usar únicamente la entidad config, que incluye las opciones de configvisualizacion. Si no está añadida, agregarla dentro del #region configVisualizacion)")]
        public ConfigVisualizacion buscarConfigVisualizacionPorNombreCampo(string instancia, int numEmpresa, string nombre)
		{
			try
			{
				return ComunDao.buscarConfigVisualizacionPorNombreCampo(instancia, numEmpresa, nombre);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al buscar ConfigVisualizacion");
			}
		}

		/// <summary>
		/// Works through ConfigTpvDao; tabla names the table the entity is written to.
		/// </summary>
		public void crearConfigtpv(string instancia, string tabla, configtpv configtpv)
		{
			try
			{
				FactoriaDAOs.ConfigTpvDao.crearConfigtpv(instancia, tabla, configtpv);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al crear configtpv");
			}
		}

		public void actualizarConfigtpv(string instancia, string tabla, configtpv configtpv)
		{
			try
			{
				FactoriaDAOs.ConfigTpvDao.actualizarConfigtpv(instancia, tabla, configtpv);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al actualizar configtpv");
			}
		}

		public void eliminarConfigtpv(string instancia, string tabla, int codope)
		{
			try
			{
				FactoriaDAOs.ConfigTpvDao.eliminarConfigtpv(instancia, tabla, codope);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al eliminar configtpv");
			}
		}

		public configtpv buscarConfigtpv(string instancia, string tabla, int codope)
		{
			try
			{
				return FactoriaDAOs.ConfigTpvDao.buscarConfigtpv(instancia, tabla, codope);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al buscar configtpv");
			}
		}



		/// <summary>
		/// Stores a named date for a company and returns the DAO's int result.
		/// </summary>
		public int crearConfigFechas(string instancia, int numEmpresa, string nombre, DateTime valor)
		{
			try
			{
				return ComunDao.crearConfigFechas(instancia, numEmpresa, nombre, valor);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al crear ConfigFechas en advAboCom");
			}
		}

		public void actualizarConfigFechas(string instancia, int numEmpresa, string nombre, DateTime valor)
		{
			try
			{
				ComunDao.actualizarConfigFechas(instancia, numEmpresa, nombre, valor);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al actualizar ConfigFechas en advAboCom");
			}
		}

		public void eliminarConfigFechas(string instancia, int numEmpresa, string nombre)
		{
			try
			{
				ComunDao.eliminarConfigFechas(instancia, numEmpresa, nombre);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al eliminar ConfigFechas en advAboCom");
			}
		}

		/// <summary>
		/// Returns a nullable date straight from the DAO.
		/// </summary>
		public Nullable<DateTime> buscarValorConfigFechas(string instancia, int numEmpresa, string nombre)
		{
			try
			{
				return ComunDao.buscarValorConfigFechas(instancia, numEmpresa, nombre);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al buscar ConfigFechas en advAboCom");
			}
		}

		/// <summary>
		/// Maps company codes to external company codes; the value side of the map is nullable.
		/// </summary>
		public Dictionary<int, int?> obtenerRelacionEmpresasSage(string instancia)
		{
			try
			{
				return ComunDao.obtenerRelacionEmpresasSage(instancia);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener relacionempresas sage.");
			}
		}

		public void actualizarEmpresaSage(string instancia, int icodprocu, int codigoEmpresaSage)
		{
			try
			{
				ComunDao.actualizarEmpresaSage(instancia, icodprocu, codigoEmpresaSage);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al actualizar los datos de la empresa Sage " + codigoEmpresaSage);
			}
		}

		/// <summary>
		/// Returns the external code as a short, while the setter above takes an int.
		/// </summary>
		public short obtenerEmpresaSage(string instancia, int icodprocu)
		{
			try
			{
				return ComunDao.obtenerEmpresaSage(instancia, icodprocu);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener relacionempresas sage.");
			}
		}
        #region prestashop
        public void actualizarComboValoresConIdPrestashop(string instancia, int id, long idPrestashop)
        {
            try
            {
                ComunDao.actualizarComboValoresConIdPrestashop(instancia, id, idPrestashop);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al leer la tabla combovalores");
            }
        }

        public combovalores buscarComboValoresConIdPrestashop(string instancia, long order_stateId)
        {
            try
            {
                return ComunDao.buscarCombovaloresConIdPrestashop(instancia, order_stateId);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error buscando combovalores en advAboCom");
            }
        }

        /// <summary>
        /// Returns the external long id for the entry found by table, field and value.
        /// </summary>
        public long buscarIdPrestashopCombovalores(string instancia, string tabla, string campo, string valor)
        {
            try
            {
                return ComunDao.obtenerIdPrestashopCombovalores(instancia, tabla, campo, valor);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error buscando idPrestashop en combovalores en advAboCom");
            }
        }

        #endregion


        public void crearConfiguracion(string instancia, configuracion configuracion)
        {
            try
            {
                FactoriaDAOs.ComunDAO.crearConfiguracion(instancia, configuracion);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al crear configuracion");
            }
        }

        /// <summary>
        /// Upsert: when the DAO reports that no row was edited, the row is created through the
        /// factory instance.
        /// </summary>
        public void actualizarConfiguracion(string instancia, configuracion configuracion)
        {
            try
            {
                bool edited = FactoriaDAOs.ComunDAO.actualizarConfiguracion(instancia, configuracion);

                if (!edited)
                    Modelo.Factorias.Servicios.ServicioComun.crearConfiguracion(instancia, configuracion);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al actualizar configuracion");
            }
        }

        public void eliminarConfiguracion(string instancia, string seccion, string identidad)
        {
            try
            {
                FactoriaDAOs.ComunDAO.eliminarConfiguracion(instancia, seccion, identidad);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al eliminar configuracion");
            }
        }

        public configuracion buscarConfiguracion(string instancia, string seccion, string identidad)
        {
            try
            {
                return FactoriaDAOs.ComunDAO.buscarConfiguracion(instancia, seccion, identidad);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al buscar configuracion");
            }
        }

        /// <summary>
        /// idCalen comes first in the parameter list, before instancia.
        /// </summary>
        public bool existeIdCalen(string idCalen, string instancia, int numEmpresa)
        {
            try
            {
                return FactoriaDAOs.ComunDAO.ComprobarConfigCalen(idCalen, instancia, numEmpresa);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al comprobar id del Calendario");
            }
        }

        public List<configuracion> obtenerConfiguracion(string instancia, string seccion)
        {
            try
            {
                return FactoriaDAOs.ComunDAO.obtenerConfiguracion(instancia, seccion);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
                throw new Exception("Error al obtener lista configuracion");
            }
        }


        /// <summary>
        /// Static, so one cache is shared by every ServicioComun in the process. Keys combine
        /// instance, section and identity; values are the stored object, or null for a missing row.
        /// </summary>
        private static Dictionary<string, object> cacheTablaConfiguracion = new Dictionary<string, object>();
        /// <summary>
        /// Every dictionary read and write takes this lock; the database reads happen outside it.
        /// </summary>
        private static readonly object cacheTablaConfiguracionLock = new object();

        /// <summary>
        /// Example: instancia "A", seccion "mail" and identidad "puerto" give the key
        /// "A+mail+puerto".
        /// </summary>
        private static string claveTablaConfiguracion(string instancia, string seccion, string identidad)
        {
            return String.Format("{0}+{1}+{2}", instancia, seccion, identidad);
        }

        /// <summary>
        /// Reads a typed setting through the cache. A miss loads the row once and caches its valor,
        /// null included, so a missing row is not queried again until limpiarCacheConfiguracion
        /// runs. The cached value is converted to T, or to its underlying type for
        /// Nullable&lt;T&gt;, and null gives default(T). Example: T int? with stored "5" converts
        /// to 5; with no row the result is null, or 0 for plain int.
        /// </summary>
        public T obtenerConfiguracion<T>(string instancia, string seccion, string identidad)
        {
            string k = claveTablaConfiguracion(instancia, seccion, identidad);
            object valorCache;
            bool enCache;
            lock (cacheTablaConfiguracionLock)
                enCache = cacheTablaConfiguracion.TryGetValue(k, out valorCache);
            // Two threads that miss at the same time may both query and both store; the later
            // store wins.
            if (!enCache)
            {
                var configuracion = this.buscarConfiguracion(instancia, seccion, identidad);

                valorCache = configuracion?.valor;
                lock (cacheTablaConfiguracionLock)
                    cacheTablaConfiguracion[k] = valorCache;
            }

            var t = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            // Convert.ChangeType uses the current culture and throws FormatException when the text
            // does not parse, for example "1" requested as bool.
            T res = (T)(valorCache != null ? Convert.ChangeType(valorCache, t) : default(T));

            return res;
        }

        /// <summary>
        /// Skips the write when the current value already equals valor, unless forzarGuardado is
        /// set. The cache takes the new value before the database write. The row stores
        /// Convert.ToString(valor), which obtenerConfiguracion converts back; for example, true is
        /// stored as "True".
        /// </summary>
        public void guardarConfiguracion<T>(string instancia, string seccion, string identidad, T valor, bool forzarGuardado = false)
        {
            string k = claveTablaConfiguracion(instancia, seccion, identidad);
            // current?.Equals(valor) == true is false when current is null, so a null current
            // value always leads to a write.
            T current = this.obtenerConfiguracion<T>(instancia, seccion, identidad);
            if (!forzarGuardado && current?.Equals(valor) == true) return;

            lock (cacheTablaConfiguracionLock)
                cacheTablaConfiguracion[k] = valor;

            var configuracion = new configuracion();
            configuracion.seccion = seccion;
            configuracion.identidad = identidad;
            configuracion.valor = Convert.ToString(valor);
            this.actualizarConfiguracion(instancia, configuracion);
        }

        /// <summary>
        /// Clears the cached settings of every instance; later reads go back to the database.
        /// </summary>
        public static void limpiarCacheConfiguracion()
        {
            lock (cacheTablaConfiguracionLock)
                ServicioComun.cacheTablaConfiguracion.Clear();
        }

        /// <summary>
        /// Several names share a value: ordenado with Numero; CadenaCaracteres and CuadroTexto with
        /// Texto; FILTROAPARTE with ConsultaIndependiente; Combobox with ListaClaveValorComboBox;
        /// and others. Names with the same value cannot be told apart, and ToString on such a value
        /// may return any of the names that share it.
        /// </summary>
        public enum TipoFiltroRapido : int
        {
            Texto = 0,
            Numero = 1,
            ordenado = Numero,
            ListaClaveValorTextBox = 2,
            ConsultaIndependiente = 3,
            ListaClaveValorComboBox = 4,
            ListaClaveValoresMultiplesComboBox = 5,
            CuerpoDocumento = 6,
            ListaClaveValorMultipleComboBox = 7,
            Fecha = 8,
            ConsultaIndependienteFecha = 9,
            CuerpoCorreo = 10,
            Lista = 11,
            ListaTipoArchivo = 12,
            RangoFecha = 13,
            RangoNum = 14,
            CadenaCaracteresCombo = 15,
            CadenaCaracteresComboIndependiente = 16,
            DiccionarioMultiple = 17,
            DiccionarioIntGridLookUp = 18,
            DiccionarioStringGridCombo = 19,
            VariosIds = 20,
            VALORCLAVE = 21,
            VALORCLAVE_PASARID = 22,
            VALORCLAVEMULTIPLE = 23,
            VALORNUMERICOMULTIPLE = 24,
            Cuenta = 25,
            CadenaCaracteres = Texto,
            FILTROAPARTE = ConsultaIndependiente,
            CUERPODOC = CuerpoDocumento,
            FECHAAPARTE = ConsultaIndependienteFecha,
            CUERPOCORREO = CuerpoCorreo,
            CuadroTexto = Texto,
            Combobox = ListaClaveValorComboBox,
            ComboboxTipoArchivo = ListaTipoArchivo
        }

        /// <summary>
        /// Apertura is another name for Entrada, with value 0.
        /// </summary>
        public enum TipoAcceso : int
        {
            Entrada = 0,
            Salida = 1,
            Apertura = Entrada
        }



        /// <summary>
        /// Records an access event, passing the enum as an int. Failures are only logged, never
        /// thrown, so a failed record does not stop the caller.
        /// </summary>
        public void registrarControlAcceso(string instancia, int codOperador, string nombreApp, TipoAcceso tipoAcceso)
        {
            try
            {
                ComunDao.registrarControlAcceso(instancia, codOperador, nombreApp, (int)tipoAcceso);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR, instancia);
            }
        }

		/// <summary>
		/// Creates a documentation setting and returns the DAO's int result.
		/// </summary>
		public int crearConfigDocumentacion(string instancia, configDocumentacion configDocumentacion)
		{
			try
			{
				return FactoriaDAOs.ComunDAO.crearConfigDocumentacion(instancia, configDocumentacion);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al crear configDocumentacion");
			}
		}

		public void actualizarConfigDocumentacion(string instancia, configDocumentacion configDocumentacion)
		{
			try
			{
				FactoriaDAOs.ComunDAO.actualizarConfigDocumentacion(instancia, configDocumentacion);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al actualizar configDocumentacion");
			}
		}

		public void eliminarConfigDocumentacion(string instancia, int id)
		{
			try
			{
				FactoriaDAOs.ComunDAO.eliminarConfigDocumentacion(instancia, id);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al eliminar configDocumentacion");
			}
		}

		public configDocumentacion buscarConfigDocumentacion(string instancia, int id)
		{
			try
			{
				return FactoriaDAOs.ComunDAO.buscarConfigDocumentacion(instancia, id);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al buscar configDocumentacion");
			}
		}

		/// <summary>
		/// Looks a setting up by operator and parameter name; guardarValorConfigDocumentacion uses
		/// this lookup to choose between update and create.
		/// </summary>
		public configDocumentacion buscarConfigDocumentacion(string instancia, int codope, string parametro)
		{
			try
			{
				return FactoriaDAOs.ComunDAO.buscarConfigDocumentacion(instancia, codope, parametro);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al buscar configDocumentacion");
			}
		}

		public List<configDocumentacion> buscarConfigDocumentacionOperador(string instancia, int codope)
		{
			try
			{
				return FactoriaDAOs.ComunDAO.buscarConfigDocumentacionOperador(instancia, codope);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al buscar configDocumentacion");
			}
		}

		/// <summary>
		/// Booleans are stored as 1 or 0 through the int overload, which stores the number as text,
		/// so true becomes "1".
		/// </summary>
		public void guardarValorConfigDocumentacion(string instancia, int codope, string parametro, bool valor)
		{
			guardarValorConfigDocumentacion(instancia, codope, parametro, valor ? 1 : 0);
		}

		public void guardarValorConfigDocumentacion(string instancia, int codope, string parametro, int valor)
		{
			guardarValorConfigDocumentacion(instancia, codope, parametro, valor.ToString());
		}

		/// <summary>
		/// Upsert by operator and parameter: an existing entry gets the new value; otherwise a new
		/// entry is created with operator, parameter and value. Both inner calls already log and
		/// wrap their errors, so a failure is logged twice and the outer message replaces theirs.
		/// </summary>
		public void guardarValorConfigDocumentacion(string instancia, int codope, string parametro, string valor)
		{
			try
			{
				var confdoc = buscarConfigDocumentacion(instancia, codope, parametro);
				if (confdoc != null)
				{
					confdoc.valor = valor;
					actualizarConfigDocumentacion(instancia, confdoc);
				}
				else
				{
					confdoc = new configDocumentacion();
					confdoc.codope = codope;
					confdoc.parametro = parametro;
					confdoc.valor = valor;
					crearConfigDocumentacion(instancia, confdoc);
				}
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al guardar el valor configDocumentacion");
			}
		}


        /// <summary>
        /// Renames an entry in the design table from nameold to namenew and sets its caption.
        /// </summary>
        public void actualizarDesign(string instancia, string nameold, string namenew, string caption)
        {
            try
            {
                ComunDao.actualizarDesign(instancia, nameold, namenew, caption);
            }
            catch (Exception exc)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
                throw new Exception("Error al actualizar tabla design");
            }
        }


		/// <summary>
		/// Creates a LED setting and returns the DAO's int result.
		/// </summary>
		public int crearConfigLED(string instancia, configLED configLED)
		{
			try
			{
				return FactoriaDAOs.ComunDAO.crearConfigLED(instancia, configLED);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al crear configLED");
			}
		}

		public void actualizarConfigLED(string instancia, configLED configLED)
		{
			try
			{
				FactoriaDAOs.ComunDAO.actualizarConfigLED(instancia, configLED);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al actualizar configLED");
			}
		}

		public void eliminarConfigLED(string instancia, int id)
		{
			try
			{
				FactoriaDAOs.ComunDAO.eliminarConfigLED(instancia, id);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al eliminar configLED");
			}
		}

		public configLED buscarConfigLED(string instancia, int id)
		{
			try
			{
				return FactoriaDAOs.ComunDAO.buscarConfigLED(instancia, id);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al buscar configLED");
			}
		}

		public configLED buscarConfigLED(string instancia, int codope, string llave)
		{
			try
			{
				return FactoriaDAOs.ComunDAO.buscarConfigLED(instancia, codope, llave);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al buscar configLED");
			}
		}

		/// <summary>
		/// Returns the operator's entries in a dictionary keyed by string.
		/// </summary>
		public Dictionary<string, configLED> buscarConfigLEDOperador(string instancia, int codope)
		{
			try
			{
				return FactoriaDAOs.ComunDAO.buscarConfigLEDOperador(instancia, codope);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al buscar configLED");
			}
		}

		/// <summary>
		/// Same find-update-or-create pattern as the documentation settings, keyed here by operator
		/// and llave.
		/// </summary>
		public void guardarValorConfigLED(string instancia, int codope, string llave, string valor)
		{
			try
			{
				var confled = buscarConfigLED(instancia, codope, llave);
				if (confled != null)
				{
					confled.valor = valor;
					actualizarConfigLED(instancia, confled);
				}
				else
				{
					confled = new configLED();
					confled.codope = codope;
					confled.llave = llave;
					confled.valor = valor;
					crearConfigLED(instancia, confled);
				}
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al guardar el valor configDocumentacion");
			}
		}

		/// <summary>
		/// Returns the label fields of a table for the word-processing export as a DataTable.
		/// </summary>
		public DataTable obtenerCamposEtiexcelWord(string instancia, string tabla)
		{
			try
			{
				return ComunDao.obtenerCamposEtiexcelWord(instancia, tabla);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener los campos de las etiquetas");
			}
		}

		/// <summary>
		/// Creates the analytics settings and returns the DAO's int result; delete and find use the
		/// operator code.
		/// </summary>
		public int crearConfanalytics(string instancia, confAnalytics confAnalytics)
		{
			try
			{
				return FactoriaDAOs.ComunDAO.crearConfanalytics(instancia, confAnalytics);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al crear confAnalytics");
			}
		}

		public void actualizarConfanalytics(string instancia, confAnalytics confAnalytics)
		{
			try
			{
				FactoriaDAOs.ComunDAO.actualizarConfanalytics(instancia, confAnalytics);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al actualizar confAnalytics");
			}
		}

		public void eliminarConfanalytics(string instancia, int codope)
		{
			try
			{
				FactoriaDAOs.ComunDAO.eliminarConfanalytics(instancia, codope);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al eliminar confAnalytics");
			}
		}

		public confAnalytics buscarConfanalytics(string instancia, int codope)
		{
			try
			{
				return FactoriaDAOs.ComunDAO.buscarConfanalytics(instancia, codope);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al buscar confAnalytics");
			}
		}



		/// <summary>
		/// serviceTypeName defaults to an empty string and goes through unchanged.
		/// </summary>
		public DataTable obtenerConfiguracionServicios(string instancia, string serviceTypeName="")
		{
			try
			{
				return ComunDao.obtenerConfiguracionServicios(instancia, serviceTypeName);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener la lista de servicios disponibles");
			}
		}

		/// <summary>
		/// Takes the service as a caller-built parameter list; this method and
		/// insertarConfiguracionServicio differ only in the DAO call they make.
		/// </summary>
		public void guardarConfiguracionServicio(string instancia, List<Parametro> servicio)
		{
			try
			{
				ComunDao.guardarConfiguracionServicio(instancia, servicio);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al guardar el servicio");
			}
		}

		public void insertarConfiguracionServicio(string instancia, List<Parametro> servicio)
		{
			try
			{
				ComunDao.insertarConfiguracionServicio(instancia, servicio);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al guardar el servicio");
			}
		}

		/// <summary>
		/// retryCount and retryInterval both default to 0 and are passed through with the other
		/// values.
		/// </summary>
		public void guardarConfiguracionCliente(string instancia, string serviceTypeName, string user, string pPlan, bool initSvc, int retryCount=0, int retryInterval=0)
		{
			try
			{
				ComunDao.guardarConfiguracionCliente(instancia, serviceTypeName, user, pPlan, initSvc, retryCount, retryInterval);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage(exc.ToString(), LogManager.MessageType.ERROR);
				throw new Exception("Error al guardar la configuración del cliente");
			}
		}

		public DataTable getConfigCliente(string instancia, string serviceTypeName)
		{
			try
			{
				return ComunDao.getConfigCliente(instancia, serviceTypeName);
			}
			catch (Exception exc)
			{
				LogManager.RecordMessage("Excepción no contemplada: " + exc.ToString(), LogManager.MessageType.ERROR, instancia);
				throw new Exception("Error al obtener la la configuración del cliente");
			}
		}

        /// <summary>
        /// Reads the palette's entries from the table that Colores.relacionTiposTabla maps it to.
        /// If there are none, it generates the defaults and reads again. The result is sorted by
        /// campo as an integer, so "10" comes after "2". A non-numeric campo throws
        /// FormatException, which is logged and rethrown unchanged.
        /// </summary>
        public List<combovalores> GetColores(string instancia, Colores.IdTipos paleta)
        {
			List<combovalores> coloresOrdenados = new List<combovalores>();
			try {
				var colores = ComunDao.obtenerCombovalores(instancia, Colores.relacionTiposTabla[paleta]);
				if (colores.Count == 0)
				{
					Colores.GenerarColoresPorDefectoEnComboValores(instancia, Colores.relacionTiposTabla[paleta]);
					colores = ComunDao.obtenerCombovalores(instancia, Colores.relacionTiposTabla[paleta]);
				}

				coloresOrdenados = colores.OrderBy(x => Convert.ToInt32(x.campo)).ToList();
			}
			catch (Exception ex) {
				LogManager.RecordError($"Error al obtener la paleta de colores {Colores.relacionTiposTabla[paleta]}: {ex.ToString()}");
				throw;
			}

			return coloresOrdenados;
        }

		/// <summary>
		/// Builds the settings from the first row only. With no rows it returns a new object with
		/// default property values, never null. int.Parse needs icodprocu to be numeric text.
		/// </summary>
		public ConfigCentralitaVirtual ObtenerCentralitaVirtual(string instancia, int numEmpresa)
        {
            try
            {
                DataTable dt = ComunDao.ObtenerDatosCentralitaVirtual(instancia, numEmpresa);
                if (dt.Rows.Count > 0)
                {
                    return new ConfigCentralitaVirtual()
                    {
                        Icodprocu = int.Parse(dt.Rows[0]["icodprocu"].ToString()),
                        TelefonoCentralita = dt.Rows[0]["telefonoCentralita"].ToString(),
                        ApiKey = dt.Rows[0]["apiKey"].ToString(),
                        SecretKey = dt.Rows[0]["secretKey"].ToString()
                    };
                }

				return new ConfigCentralitaVirtual();
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, null, "");
                throw new Exception("Error al obtener los datos de la centralita.");
            }
        }

        /// <summary>
        /// Writes the whole settings object. The log entry has no instance, although instancia is
        /// passed to the DAO.
        /// </summary>
        public void GuardarCentralitaVirtual(string instancia, ConfigCentralitaVirtual centralita)
        {
            try
            {
                ComunDao.GuardarDatosCentralitaVirtual(instancia, centralita);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, null, "");
                throw new Exception("Error al actualizar los datos de la centralita virtual.");
            }
        }

        /// <summary>
        /// Deletes the settings of the given company id.
        /// </summary>
        public void BorrarConfiguracionCentralita(string instancia, int idEmpresa)
        {
            try
            {
                ComunDao.BorrarCentralitaVirtual(instancia, idEmpresa);
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage("Excepción no contemplada: " + ex.ToString(), LogManager.MessageType.ERROR, null, "");
                throw new Exception("Error al borrar los datos de configuración de la centralita virtual.");
            }
        }  

    }
}
