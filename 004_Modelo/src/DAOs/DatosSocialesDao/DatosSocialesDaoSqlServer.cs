using Modelo.DAOs.AdjuntosClientesDao;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Servicios;
using ServicioPropiedadesAdjun = Modelo.Servicios.ServicioPropiedadesAdjun;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
namespace Modelo.DAOs.DatosSocialesDao
{
    public class DatosSocialesDaoSqlServer
    {
        /// <summary>
        /// Each kind picks its pair of tables, the client and the opposing party, and the
        /// attachment type code through GetTablaCodigo.
        /// </summary>
        public enum Tipo
        {
            Socio,
            Admin,
            Miembro,
            Consejo,
            Apoderado,
            LibroCont,
            Cuentas,
            Retenciones
        }
        // Caso especial de la tabla socieAdjuntos
        private const string SQL_TIENE_ADJUNTOS = "( CASE WHEN (select COUNT(*) from socieAdjuntos where icodcli = @icodcli AND linea = A.linea AND tipo = @tipo) > 0 THEN 1 ELSE 0 END)";
        #region Métodos Auxiliares

        private string[] GetTablaCodigo(Tipo tipo, bool contrario)
        {
            // The array is always table name, key column, attachment tipo code. Callers read these
            // by position as datos[0], datos[1] and datos[2], so the order must not change.
            switch (tipo)
            {
                case Tipo.Socio:
                    // Opposing-party tables key on icodclicon and client tables on icodcli. The
                    // SQL parameter is still called @icodcli in both cases, so only the column
                    // name changes.
                    return new string[] { contrario ? "sociesoccont" : "sociesoc", contrario ? "icodclicon" : "icodcli", "1" };
                case Tipo.Admin:
                    return new string[] { contrario ? "socieadmcont" : "socieadm", contrario ? "icodclicon" : "icodcli", "2" };
                case Tipo.Miembro:
                    return new string[] { contrario ? "sociemiecont" : "sociemie", contrario ? "icodclicon" : "icodcli", "3" };
                case Tipo.Consejo:
                    return new string[] { contrario ? "socieconcont" : "sociecon", contrario ? "icodclicon" : "icodcli", "4" };
                case Tipo.LibroCont:
                    // Account books, annual accounts and withholdings get code "0". Their list
                    // queries do not use SQL_TIENE_ADJUNTOS, so the code is never bound for them
                    // here.
                    return new string[] { contrario ? "socielibcont" : "socielib", contrario ? "icodclicon" : "icodcli", "0" };
                case Tipo.Cuentas:
                    return new string[] { contrario ? "sociecuecont" : "sociecue", contrario ? "icodclicon" : "icodcli", "0" };
                case Tipo.Retenciones:
                    return new string[] { contrario ? "socieretencont" : "sociereten", contrario ? "icodclicon" : "icodcli", "0" };
                default:
                    // Any value not listed above, which here means Apoderado, falls through to the
                    // proxy tables with code "5".
                    return new string[] { contrario ? "socieapocont" : "socieapo", contrario ? "icodclicon" : "icodcli", "5" };
            }
        }

        /// <summary>
        /// Función para obtener el siguiente código de elemento para un cliente.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
		/// <param name="ntabla">Nombre de la tabla sobre la que se hará la busqueda.</param>
		/// <param name="campo">Nombre del campo de codigo del cliente.</param>
		/// <param name="icodcli">Código del cliente.</param>
		/// <returns></returns>
		private int GetLinea(string instancia, int numEmpresa, string ntabla, string campo, int icodcli)
		{
			// Returns MAX(linea) + 1 for this client in the given table, or 1 when the client has
			// no rows yet (MAX yields NULL). With existing lines 1, 2 and 5 the result is 6, so
			// gaps left by deletions are never reused.
			string query = "SELECT MAX(linea) as 'maxcodigo' " + string.Format("FROM {0} WHERE {1} = @icodcli", ntabla, campo);

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
			// The DBNull check covers the empty case, where MAX returns one row holding NULL
			// rather than no rows.
			return (dt.Rows[0]["maxcodigo"] is System.DBNull ? 0 : (int)dt.Rows[0]["maxcodigo"]) + 1;
		}

		#endregion

		#region Datos Comunes

		/// <summary>
		/// Función para borrar un elemento de la base de datos.
		/// </summary>
		/// <param name="instancia">Nombre de la instancia.</param>
		/// <param name="numEmpresa">Número de la empresa.</param>
		/// <param name="icodcli">Icodcli del cliente que pertenece el registro.</param>
		/// <param name="linea">Linea del registro.</param>
		/// <param name="contrario">Tabla que borrar (Pertenece al cliente o al contrario?).</param>
		/// <param name="fecha">Fecha del elemento.</param>
		public void borrarElemento(string instancia, int numEmpresa, int icodcli, int linea, bool contrario, Tipo tipo, DateTime? fecha = null)
		{
			string[] datos = GetTablaCodigo(tipo, contrario);
			// When fecha is given, the row must also match on date. Tables keyed by client, line
			// and date use this form to delete a single entry.
			string query = string.Format("DELETE {0} WHERE {1} = @icodcli AND linea = @linea {2}", datos[0], datos[1], fecha != null ? " and fecha = @fecha " : "");

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
			parametros.Add(new Parametro(DbType.Int32, "linea", linea));
			if (fecha != null)
				parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha.Value));

			int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
			// Deleting nothing counts as an error, so a wrong line, date or table choice is
			// reported instead of passing silently.
			if (result == 0)
				throw new System.Management.Instrumentation.InstanceNotFoundException(icodcli + " " + linea + datos[0]);
		}

		#endregion

		#region Socios

		/// <summary>
		/// Función para crear los parámetros de sociesoc.
		/// </summary>
		/// <param name="socio">Objeto del cual extraer los parámetros.</param>
		/// <returns>Lista de parámetros.</returns>
		public List<Parametro> crearParametrosSocio(sociesoc socio)
		{
			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "icodcli", socio.icodcli));
			parametros.Add(new Parametro(DbType.Int32, "linea", socio.linea));
			parametros.Add(new Parametro(DbType.String, "socio", socio.socio));
			parametros.Add(new Parametro(DbType.Int32, "acciones", socio.acciones));
			parametros.Add(new Parametro(DbType.Double, "porcapital", socio.porcapital));
			parametros.Add(new Parametro(DbType.Double, "porcapitalcalc", socio.porcapitalcalc));
			parametros.Add(new Parametro(DbType.String, "nifsoc", socio.nifsoc));
			parametros.Add(new Parametro(DbType.String, "domiciliosoc", socio.domiciliosoc));
			parametros.Add(new Parametro(DbType.DateTime, "fechanacsoc", socio.fechanacsoc));
			parametros.Add(new Parametro(DbType.String, "sssoc", socio.sssoc));
			parametros.Add(new Parametro(DbType.Double, "valorpartic", socio.valorpartic));
			parametros.Add(new Parametro(DbType.DateTime, "fechacompra", socio.fechacompra));
			parametros.Add(new Parametro(DbType.String, "numeracion", socio.numeracion));
			parametros.Add(new Parametro(DbType.String, "codpostal", socio.codpostal));
			parametros.Add(new Parametro(DbType.String, "poblacion", socio.poblacion));
			parametros.Add(new Parametro(DbType.String, "provincia", socio.provincia));
			parametros.Add(new Parametro(DbType.String, "pais", socio.pais));
			parametros.Add(new Parametro(DbType.String, "estadoCivil", socio.estadoCivil));
			parametros.Add(new Parametro(DbType.String, "notas", socio.notas));
			parametros.Add(new Parametro(DbType.String, "nacionalidad", socio.nacionalidad));

			return parametros;
		}

		/// <summary>
		/// Función para crear un objeto a partir de un Datatable
		/// </summary>
		/// <param name="data">El datatable origen</param>
		/// <param name="icodcli">El código del cliente</param>
		/// <param name="linea">La linea del registro</param>
		/// <returns>Un objeto del tipo sociesoc</returns>
		private sociesoc getSociesocFromDataTable(DataTable data, int icodcli, int linea)
		{
			sociesoc result = new sociesoc();
			if (data.Rows.Count > 0)
			{
				DataRow row = data.Rows[0];
				result.icodcli = Convert.ToInt32(row.Table.Columns.Contains("icodcli") ? row["icodcli"] : row["icodclicon"]);
				result.linea = Convert.ToInt32(row["linea"]);
				result.socio = Convert.ToString(row["socio"]);
				result.acciones = FactoriaConexionSqlServer.getNullableInt(row["acciones"]);
				result.porcapital = FactoriaConexionSqlServer.getNullableDouble(row["porcapital"]);
				result.porcapitalcalc = FactoriaConexionSqlServer.getNullableDouble(row["porcapitalcalc"]);
				result.nifsoc = FactoriaConexionSqlServer.getNullableString(row["nifsoc"]);
				result.domiciliosoc = FactoriaConexionSqlServer.getNullableString(row["domiciliosoc"]);
				result.fechanacsoc = FactoriaConexionSqlServer.getNullableDateTime(row["fechanacsoc"]);
				result.sssoc = FactoriaConexionSqlServer.getNullableString(row["sssoc"]);
				result.valorpartic = FactoriaConexionSqlServer.getNullableDouble(row["valorpartic"]);
				result.fechacompra = FactoriaConexionSqlServer.getNullableDateTime(row["fechacompra"]);
				result.numeracion = FactoriaConexionSqlServer.getNullableString(row["numeracion"]);
				result.codpostal = FactoriaConexionSqlServer.getNullableString(row["codpostal"]);
				result.poblacion = FactoriaConexionSqlServer.getNullableString(row["poblacion"]);
				result.provincia = FactoriaConexionSqlServer.getNullableString(row["provincia"]);
				result.pais = FactoriaConexionSqlServer.getNullableString(row["pais"]);
				result.estadoCivil = FactoriaConexionSqlServer.getNullableString(row["estadoCivil"]);
				result.notas = FactoriaConexionSqlServer.getNullableString(row["notas"]);
				result.nacionalidad = FactoriaConexionSqlServer.getNullableString(row["nacionalidad"]);
			}
			else
			{
				throw new System.Management.Instrumentation.InstanceNotFoundException(icodcli + " " + linea + " sociesoc");
			}
			return result;
		}

		/// <summary>
		/// Función para crear un socio en la base de datos.
		/// </summary>
		/// <param name="instancia">Nombre de la instancia.</param>
		/// <param name="numEmpresa">Número de la empresa.</param>
		/// <param name="socio">Socio con los datos del socio.</param>
		/// <param name="contrario">linea de cliente o cliente contrario?</param>
		public void crearSocio(string instancia, int numEmpresa, sociesoc socio, bool contrario)
		{
			string[] datos = GetTablaCodigo(Tipo.Socio, contrario);
			// The line number is assigned before the parameters are built, so crearParametrosSocio
			// picks up the new linea. It is also left on the passed object for the caller.
			socio.linea = GetLinea(instancia, numEmpresa, datos[0], datos[1], socio.icodcli);
			string query = string.Format("INSERT INTO {0} ", datos[0])
								 + string.Format("({0}, linea, acciones, porcapital, porcapitalcalc, nifsoc, domiciliosoc, ", datos[1])
								 + "fechanacsoc, sssoc, valorpartic, socio, numeracion, fechacompra, codpostal, poblacion, provincia, pais, nacionalidad, estadocivil, notas) VALUES (@icodcli, @linea, @acciones, @porcapital, @porcapitalcalc, @nifsoc, @domiciliosoc, @fechanacsoc, @sssoc, @valorpartic, @socio, @numeracion, @fechacompra, @codpostal, @poblacion, @provincia, @pais, @nacionalidad, @estadocivil, @notas) ";
			int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosSocio(socio));
		}

		/// <summary>
		/// Función para obtener un socio de la base de datos.
		/// </summary>
		/// <param name="instancia">Nombre de la instancia.</param>
		/// <param name="numEmpresa">Número de la empresa.</param>
		/// <param name="icodcli">Identificador de cliente del socio.</param>
		/// <param name="linea">Línea a la que hace referencia el socio.</param>
		/// <returns></returns>
		public sociesoc buscarSocio(string instancia, int numEmpresa, int icodcli, int linea, bool contrario)
		{
			string[] datos = GetTablaCodigo(Tipo.Socio, contrario);
			// Reads from the client or opposing-party table depending on contrario. The key column
			// comes back under its own name, icodcli or icodclicon.
			string query = string.Format("SELECT {0}, linea, acciones, porcapital, porcapitalcalc, nifsoc, domiciliosoc, ", datos[1])
						   + "fechanacsoc, sssoc, valorpartic, socio, fechacompra, numeracion, codpostal, poblacion, provincia, pais, estadocivil, notas, nacionalidad "
						   + string.Format("FROM {0} WHERE {1} = @icodcli AND linea = @linea", datos[0], datos[1]);

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
			parametros.Add(new Parametro(DbType.Int32, "linea", linea));

			DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);

			// Throws InstanceNotFoundException when no row matches client and line.
			return getSociesocFromDataTable(dt, icodcli, linea);
		}

		/// <summary>
		/// Función para actualizar un socio en la base de datos.
		/// </summary>
		/// <param name="instancia">Nombre de la instancia.</param>
		/// <param name="numEmpresa">Número de la empresa.</param>
		/// <param name="socio">Socio con los datos a modificar.</param>
		/// <param name="contrario">linea de cliente o cliente contrario?</param>
		public void actualizarSocio(string instancia, int numEmpresa, sociesoc socio, bool contrario)
		{
			string[] datos = GetTablaCodigo(Tipo.Socio, contrario);
			string query = string.Format("UPDATE {0} SET ", datos[0])
						   + "acciones = @acciones, porcapital = @porcapital, porcapitalcalc = @porcapitalcalc, nifsoc = @nifsoc, domiciliosoc = @domiciliosoc, fechanacsoc = @fechanacsoc, sssoc = @sssoc, valorpartic = @valorpartic, socio = @socio, fechacompra = @fechacompra, numeracion = @numeracion, codpostal = @codpostal, poblacion = @poblacion, provincia = @provincia, pais = @pais, estadocivil = @estadocivil, notas = @notas, nacionalidad = @nacionalidad "
						   + string.Format("WHERE {0} = @icodcli AND linea = @linea", datos[1]);

			int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosSocio(socio));
			// Zero rows updated means no record exists for that client and line, and this is
			// reported as not found.
			if (result == 0)
				throw new System.Management.Instrumentation.InstanceNotFoundException(socio.icodcli + " " + socio.linea + " sociesoc");
		}

		/// <summary>
		/// Función para obtener una lista de todos los socios del cliente.
		/// </summary>
		/// <param name="instancia">Nombre de la instancia.</param>
		/// <param name="numEmpresa">Número de la empresa.</param>
		/// <param name="icodcli">Identificador del cliente.</param>
		/// <param name="contrario">cliente contrario true / false</param>
		/// <returns>Datatable con los socios.</returns>
		public System.Data.DataTable obtenerSocios(string instancia, int numEmpresa, int icodcli, bool contrario)
		{
			string[] datos = GetTablaCodigo(Tipo.Socio, contrario);
			// SQL_TIENE_ADJUNTOS refers to the outer row as A.linea and needs @tipo. The FROM
			// clause must keep the alias A, and the tipo parameter must be bound.
			string query = string.Format("select {0},A.linea,socio,acciones,porcapital,porcapitalcalc,nifsoc,domiciliosoc,fechanacsoc,sssoc,valorpartic,fechacompra,numeracion, ", datos[1])
						   + string.Format("codpostal, poblacion, provincia, pais, estadocivil, notas, nacionalidad, {0} as adjuntos  ", SQL_TIENE_ADJUNTOS)
						   + string.Format("from {0} A where {1} = @icodcli", datos[0], datos[1]);

			List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
			// datos[2] holds the attachment code as a string. It is bound as Int32, so
			// socieAdjuntos.tipo is compared against that number.
			parametros.Add(new Parametro(DbType.Int32, "tipo", datos[2]));

			List<string> campos = new List<string>();
			campos.Add("icodcli");
			campos.Add("linea");

			return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros, campos);
		}

        public DataTable RecalcularPorcCapitalSocios(string instancia, int numEmpresa, Int32 icodcli, double? accCliente)
        {
            // The calculated percentage is 100 * acciones / @accCliente. For example, 250 shares
            // out of 1000 gives 25. When @accCliente is zero, negative or NULL, the CASE stores 0
            // instead of dividing. This only touches the client table sociesoc, never
            // sociesoccont.
            string query = "UPDATE sociesoc SET porcapitalcalc = CASE WHEN @accCliente > 0 THEN 100 * acciones / @accCliente ELSE 0 END \r\n\t\t\t\tFROM sociesoc WHERE icodcli = @icodcli";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            // accCliente is bound as Double, so the division is done in floating point and not in
            // integer arithmetic. 1 share out of 3 gives 33.33…, not 33.
            parametros.Add(new Parametro(DbType.Double, "accCliente", accCliente));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        #endregion

        #region MovimientosSocios

        /// <summary>
        /// Función para crear un objeto a partir de un Datatable
        /// </summary>
        /// <param name="data">El datatable origen</param>
        /// <returns>Un objeto del tipo MovimientoSocio</returns>
        private MovimientoSocio getSociesocFromDataTable(DataTable data)
        {
            MovimientoSocio result = new MovimientoSocio();
            if (data.Rows.Count > 0)
            {
                DataRow row = data.Rows[0];
                result.icodcli = Convert.ToInt32(row["icodcli"]);
                result.linea = Convert.ToInt32(row["linea"]);
                result.fecha = Convert.ToDateTime(row["fecha"]);
                // fecha_old starts equal to the stored date. ActualizarMovSocios uses it to find
                // the row after the caller has changed fecha.
                result.fecha_old = Convert.ToDateTime(row["fecha"]);
                result.acciones = Convert.ToInt32(row["acciones"]);
                result.descripcion = row["descripcion"].ToString();
                result.valorAcc = Convert.ToDouble(row["valorAcc"]);
                result.prima = Convert.ToDouble(row["prima"]);
                result.tipo = row["tipo"].ToString();
                // valAccTotal is not a table column. It is computed by the SELECT in
                // buscarMovimiento, so any query that feeds this reader must produce it.
                result.valAccTotal = Convert.ToDouble(row["valAccTotal"]);
            }
            return result;
        }

        /// <summary>
        /// Función para crear los parámetros de HistorialEconomicoSocio.
        /// </summary>
        /// <param name="mov">Objeto del cual extraer los parámetros.</param>
        /// <returns>Lista de parámetros.</returns>
        private List<Parametro> crearParametrosMovSocio(MovimientoSocio mov)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", mov.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", mov.linea));
            parametros.Add(new Parametro(DbType.String, "descripcion", mov.descripcion));
            parametros.Add(new Parametro(DbType.Int32, "acciones", mov.acciones));
            parametros.Add(new Parametro(DbType.Double, "valorAcc", mov.valorAcc));
            parametros.Add(new Parametro(DbType.Double, "prima", mov.prima));
            parametros.Add(new Parametro(DbType.String, "tipo", mov.tipo));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", mov.fecha));
            // fecha_old is bound for every movement statement. Only the UPDATE uses it, and the
            // INSERT simply ignores the extra parameter.
            parametros.Add(new Parametro(DbType.DateTime, "fecha_old", mov.fecha_old));

            return parametros;
        }

        public int CrearMovSocios(string instancia, int numEmpresa, MovimientoSocio mov)
        {
            // A movement is identified by client, shareholder line and date. Two movements on the
            // same date and line would be treated as one row by the update, lookup and delete
            // below.
            string query = "INSERT INTO HistorialEconomicoSocio (icodcli, linea, descripcion, acciones, valorAcc, prima, tipo, fecha) "
                         + " VALUES (@icodcli, @linea, @descripcion, @acciones, @valorAcc, @prima, @tipo, @fecha) ";

            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosMovSocio(mov));
        }

        public int ActualizarMovSocios(string instancia, int numEmpresa, MovimientoSocio mov)
        {
            // The WHERE uses the old date so the date itself can be edited. Filtering on @fecha
            // would miss the row whenever the date changes.
            string query = "UPDATE HistorialEconomicoSocio "
                         + "SET descripcion = @descripcion, acciones = @acciones, valorAcc = @valorAcc, prima = @prima, tipo = @tipo, fecha = @fecha "
                         + "WHERE icodcli = @icodcli and linea = @linea and fecha = @fecha_old";
            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosMovSocio(mov));
            if (result == 0)
                throw new System.Management.Instrumentation.InstanceNotFoundException(mov.icodcli + " " + mov.linea + " HistorialEconomicoSocio");

            return result;
        }

        public MovimientoSocio buscarMovimiento(string instancia, int numEmpresa, int icodcli, int linea, DateTime fecha)
        {
            // valAccTotal = acciones * (valoracc + prima). For example, 10 shares at 5 with a 0.5
            // premium gives 55.
            string query = "SELECT *, (acciones*(valoracc+prima)) as valAccTotal "
                         + " from HistorialEconomicoSocio WHERE icodcli = @icodcli and linea = @linea and fecha = @fecha";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));

            return getSociesocFromDataTable(FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros));
        }

        public System.Data.DataTable obtenerMovsDeSocio(string instancia, int numEmpresa, int icodcli, int linea)
        {
            // accionestotales is the running share count after each movement. It is the signed sum
            // of all earlier movements (purchases add, sales subtract), plus this row for a
            // purchase or minus it for a sale. For example, buying 100 and then selling 30 shows
            // 100 on the purchase row and 70 on the sale row.
            string query = "SELECT *, (acciones*(valoracc+prima)) as valAccTotal, "
                + "case tipo when 'Compra' then coalesce((SELECT SUM(case tipo when 'Compra' then HE2.acciones when 'venta' then -HE2.acciones end) + HE1.acciones from HistorialEconomicoSocio HE2 WHERE icodcli = @icodcli and linea = @linea "
                + "AND HE2.fecha < HE1.fecha), acciones) "
                + "when 'Venta' then coalesce((SELECT SUM(case tipo when 'Compra' then HE2.acciones when 'venta' then -HE2.acciones end) - HE1.acciones"
                + " from HistorialEconomicoSocio HE2 "
                + "WHERE icodcli = @icodcli and linea = @linea AND HE2.fecha < HE1.fecha), acciones) end as accionestotales "
                + "from HistorialEconomicoSocio HE1 WHERE icodcli = @icodcli and linea = @linea ORDER BY fecha DESC";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }
        
        /// <summary>
        /// Without fecha, every movement of that shareholder line is deleted. With fecha, only the
        /// movement on that date is removed. Deleting nothing is not treated as an error here.
        /// </summary>
        public void BorrarMovSocio(string instancia, int numEmpresa, int icodcli, int linea, DateTime? fecha = null)
        {
            string query = "DELETE FROM HistorialEconomicoSocio WHERE icodcli = @icodcli and linea = @linea ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            
            if (fecha != null)
            {
                query += " and fecha = @fecha";
                parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            }

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        #endregion

        #region Administrador
        /// <summary>
        /// Función para crear los parámetros de administrador.
        /// </summary>
        /// <param name="administrador">Objeto del cual extraer los parámetros.</param>
        /// <returns>Lista de parámetros.</returns>
        public List<Parametro> crearParametrosAdministrador(socieadm administrador)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", administrador.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", administrador.linea));
            parametros.Add(new Parametro(DbType.String, "administrador", administrador.administrador));
            parametros.Add(new Parametro(DbType.String, "snif", administrador.snif));
            parametros.Add(new Parametro(DbType.String, "cargo", administrador.cargo));
            parametros.Add(new Parametro(DbType.String, "notaria", administrador.notaria));
            parametros.Add(new Parametro(DbType.String, "duracion", administrador.duracion));
            parametros.Add(new Parametro(DbType.String, "codpostal", administrador.codpostal));
            parametros.Add(new Parametro(DbType.String, "poblacion", administrador.poblacion));
            parametros.Add(new Parametro(DbType.String, "provincia", administrador.provincia));
            parametros.Add(new Parametro(DbType.String, "pais", administrador.pais));
            parametros.Add(new Parametro(DbType.String, "estadoCivil", administrador.estadoCivil));
            parametros.Add(new Parametro(DbType.String, "estadoAdmin", administrador.estadoAdmin));
            parametros.Add(new Parametro(DbType.String, "numSS", administrador.numSS));
            parametros.Add(new Parametro(DbType.String, "direccion", administrador.direccion));
            parametros.Add(new Parametro(DbType.DateTime, "fechanombramiento", administrador.fechanombramiento));
            parametros.Add(new Parametro(DbType.DateTime, "fechaCese", administrador.fechaCese));
            parametros.Add(new Parametro(DbType.DateTime, "fechaNac", administrador.fechaNac));
            parametros.Add(new Parametro(DbType.DateTime, "fechaVence", administrador.fechaVence));
            parametros.Add(new Parametro(DbType.String, "notas", administrador.notas));
            parametros.Add(new Parametro(DbType.String, "nacionalidad", administrador.nacionalidad));
            parametros.Add(new Parametro(DbType.DateTime, "fechaPoder", administrador.fechaPoder));

            return parametros;
        }

        /// <summary>
        /// Función para crear un objeto a partir de un Datatable
        /// </summary>
        /// <param name="data">El datatable origen</param>
        /// <param name="icodcli">El código del cliente</param>
        /// <param name="linea">La linea del registro</param>
        /// <returns>Un objeto del tipo socieadm</returns>
        private socieadm getSocieadmFromDataTable(DataTable data, int icodcli, int linea)
        {
            socieadm result = new socieadm();
            if (data.Rows.Count > 0)
            {
                DataRow row = data.Rows[0];
                result.icodcli = Convert.ToInt32(row.Table.Columns.Contains("icodcli") ? row["icodcli"] : row["icodclicon"]);
                result.linea = Convert.ToInt32(row["linea"]);
                result.administrador = FactoriaConexionSqlServer.getNullableString(row["administrador"]);
                result.snif = FactoriaConexionSqlServer.getNullableString(row["snif"]);
                result.cargo = FactoriaConexionSqlServer.getNullableString(row["cargo"]);
                result.notaria = FactoriaConexionSqlServer.getNullableString(row["notaria"]);
                result.codpostal = FactoriaConexionSqlServer.getNullableString(row["codpostal"]);
                result.poblacion = FactoriaConexionSqlServer.getNullableString(row["poblacion"]);
                result.provincia = FactoriaConexionSqlServer.getNullableString(row["provincia"]);
                result.pais = FactoriaConexionSqlServer.getNullableString(row["pais"]);
                result.estadoCivil = FactoriaConexionSqlServer.getNullableString(row["estadocivil"]);
                result.estadoAdmin = FactoriaConexionSqlServer.getNullableString(row["estadoAdmin"]);
                result.notas = FactoriaConexionSqlServer.getNullableString(row["notas"]);
                result.nacionalidad = FactoriaConexionSqlServer.getNullableString(row["nacionalidad"]);
                result.duracion = FactoriaConexionSqlServer.getNullableString(row["duracion"]);
                result.fechanombramiento = FactoriaConexionSqlServer.getNullableDateTime(row["fechanombramiento"]);
                result.fechaNac = FactoriaConexionSqlServer.getNullableDateTime(row["fechaNac"]);
                result.fechaVence = FactoriaConexionSqlServer.getNullableDateTime(row["fechaVence"]);
                result.fechaCese = FactoriaConexionSqlServer.getNullableDateTime(row["fechaCese"]);
                result.numSS = FactoriaConexionSqlServer.getNullableString(row["numSS"]);
                result.direccion = FactoriaConexionSqlServer.getNullableString(row["direccion"]);
                result.fechaPoder = FactoriaConexionSqlServer.getNullableDateTime(row["fechaPoder"]);
            }
            else
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(icodcli + " " + linea + " socieadm");
            }
            return result;
        }

        /// <summary>
        /// Función para crear un administrador en la base de datos.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="administrador">Socio con los datos del administrador.</param>
        /// <param name="contrario">linea de cliente o cliente contrario?</param>
        public void crearAdministrador(string instancia, int numEmpresa, socieadm administrador, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.Admin, contrario);
            // Same order as for shareholders: take MAX+1 first so the parameter list carries the
            // new line.
            administrador.linea = GetLinea(instancia, numEmpresa, datos[0], datos[1], administrador.icodcli);
            string query = string.Format("INSERT INTO {0} ", datos[0])
                + string.Format("({0}, linea, administrador, snif, cargo, notaria, ", datos[1])
                + "duracion, fechanombramiento, numSS, direccion, codpostal, provincia, poblacion, pais, estadocivil, notas, nacionalidad, fechacese, fechavence, fechanac, fechapoder, estadoAdmin) VALUES (@icodcli, @linea, @administrador, @snif, @cargo, @notaria, @duracion, @fechanombramiento, @numSS, @direccion, @codpostal, @provincia, @poblacion, @pais, @estadocivil, @notas, @nacionalidad, @fechacese, @fechavence, @fechanac, @fechapoder, @estadoAdmin) ";

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosAdministrador(administrador));
            // An INSERT that affects no rows is reported with the same not-found exception used
            // for lookups.
            if (result == 0)
                throw new System.Management.Instrumentation.InstanceNotFoundException(administrador.icodcli + " " + administrador.linea + " socieadm");
        }

        /// <summary>
        /// Función para obtener un administrador de la base de datos.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="icodcli">Identificador de cliente del administrador.</param>
        /// <param name="linea">Línea a la que hace referencia el administrador.</param>
        /// <returns></returns>
        public socieadm buscarAdministrador(string instancia, int numEmpresa, int icodcli, int linea, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.Admin, contrario);
            string query = string.Format("SELECT {0}, linea, administrador, snif, cargo, notaria, duracion, fechanombramiento, ", datos[1])
                           + "fechavence, fechacese, fechanac, numSS, direccion, codpostal, poblacion, provincia, pais, estadocivil, notas, nacionalidad, fechapoder, estadoAdmin "
                           + string.Format("FROM {0} WHERE {1} = @icodcli AND linea = @linea", datos[0], datos[1]);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            return getSocieadmFromDataTable(dt, icodcli, linea);
        }

        /// <summary>
        /// Función para actualizar un administrador en la base de datos.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="administrador">Socio con los datos a modificar.</param>
        /// <param name="contrario">linea de cliente o cliente contrario?</param>
        public void actualizarAdministrador(string instancia, int numEmpresa, socieadm administrador, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.Admin, contrario);
            string query = string.Format("UPDATE {0} SET ", datos[0])
                           + "administrador = @administrador, snif = @snif, cargo = @cargo, notaria = @notaria, duracion = @duracion,  fechanombramiento = @fechanombramiento, fechavence = @fechavence, fechacese = @fechacese, fechanac = @fechanac, numSS = @numSS, fechapoder= @fechapoder, direccion = @direccion, codpostal = @codpostal, poblacion = @poblacion, provincia = @provincia, pais = @pais, estadocivil = @estadocivil, notas = @notas, nacionalidad = @nacionalidad, estadoAdmin = @estadoAdmin "
                           + string.Format("WHERE {0} = @icodcli AND linea = @linea", datos[1]);

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosAdministrador(administrador));
            if (result == 0)
                throw new System.Management.Instrumentation.InstanceNotFoundException(administrador.icodcli + " " + administrador.linea + " socieadm");
        }

        /// <summary>
        /// Función para obtener una lista de todos los administradores del cliente.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="icodcli">Identificador del cliente.</param>
        /// <param name="contrario">Cliente contrario true / false</param>
        /// <returns>Datatable con los administradores.</returns>
        public System.Data.DataTable obtenerAdministradores(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.Admin, contrario);
            // The attachment flag is 1 when socieAdjuntos has at least one row for this client,
            // line and the administrator type code, and 0 otherwise.
            string query = string.Format("select {0}, A.linea, administrador, snif, cargo, notaria, duracion, fechanombramiento, ", datos[1])
                           + string.Format("fechavence, fechacese, fechanac, fechapoder, numSS, direccion, codpostal, poblacion, provincia, pais, estadocivil, notas, nacionalidad, {0} as adjuntos, estadoAdmin ", SQL_TIENE_ADJUNTOS)
                           + string.Format("from {0} A where {1} = @icodcli", datos[0], datos[1]);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "tipo", datos[2]));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        #endregion
        #region Miembros
        /// <summary>
        /// Función para crear los parámetros de miembro.
        /// </summary>
        /// <param name="miembro">Objeto del cual extraer los parámetros.</param>
        /// <returns>Lista de parámetros.</returns>
        public List<Parametro> crearParametrosMiembro(sociemie miembro)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", miembro.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", miembro.linea));
            parametros.Add(new Parametro(DbType.String, "miembros", miembro.miembros));
            parametros.Add(new Parametro(DbType.String, "snif", miembro.snif));
            parametros.Add(new Parametro(DbType.String, "cargo", miembro.cargo));
            parametros.Add(new Parametro(DbType.String, "notaria", miembro.notaria));
            parametros.Add(new Parametro(DbType.String, "duracion", miembro.duracion));
            parametros.Add(new Parametro(DbType.String, "codpostal", miembro.codpostal));
            parametros.Add(new Parametro(DbType.String, "poblacion", miembro.poblacion));
            parametros.Add(new Parametro(DbType.String, "provincia", miembro.provincia));
            parametros.Add(new Parametro(DbType.String, "pais", miembro.pais));
            parametros.Add(new Parametro(DbType.String, "estadoCivil", miembro.estadoCivil));
            parametros.Add(new Parametro(DbType.String, "numSS", miembro.numSS));
            parametros.Add(new Parametro(DbType.String, "direccion", miembro.direccion));
            parametros.Add(new Parametro(DbType.DateTime, "fechanombramiento", miembro.fechanombramiento));
            parametros.Add(new Parametro(DbType.DateTime, "fechaCese", miembro.fechaCese));
            parametros.Add(new Parametro(DbType.DateTime, "fechaNac", miembro.fechaNac));
            parametros.Add(new Parametro(DbType.DateTime, "fechaVence", miembro.fechaVence));
            parametros.Add(new Parametro(DbType.String, "notas", miembro.notas));
            parametros.Add(new Parametro(DbType.String, "Nacionalidad", miembro.nacionalidad));
            parametros.Add(new Parametro(DbType.String, "naturalezaPoder", miembro.naturalezaPoder));
            parametros.Add(new Parametro(DbType.DateTime, "fechaPoder", miembro.fechaPoder));

            return parametros;
        }

        /// <summary>
        /// Función para crear un objeto a partir de un Datatable
        /// </summary>
        /// <param name="data">El datatable origen</param>
        /// <param name="icodcli">El código del cliente</param>
        /// <param name="linea">La linea del registro</param>
        /// <returns>Un objeto del tipo sociemie</returns>
        private sociemie getSociemieFromDataTable(DataTable data, int icodcli, int linea)
        {
            sociemie result = new sociemie();
            if (data.Rows.Count > 0)
            {
                DataRow row = data.Rows[0];
                result.icodcli = Convert.ToInt32(row.Table.Columns.Contains("icodcli") ? row["icodcli"] : row["icodclicon"]);
                result.linea = Convert.ToInt32(row["linea"]);
                result.miembros = FactoriaConexionSqlServer.getNullableString(row["miembros"]);
                result.snif = FactoriaConexionSqlServer.getNullableString(row["snif"]);
                result.cargo = FactoriaConexionSqlServer.getNullableString(row["cargo"]);
                result.notaria = FactoriaConexionSqlServer.getNullableString(row["notaria"]);
                result.codpostal = FactoriaConexionSqlServer.getNullableString(row["codpostal"]);
                result.poblacion = FactoriaConexionSqlServer.getNullableString(row["poblacion"]);
                result.provincia = FactoriaConexionSqlServer.getNullableString(row["provincia"]);
                result.pais = FactoriaConexionSqlServer.getNullableString(row["pais"]);
                result.estadoCivil = FactoriaConexionSqlServer.getNullableString(row["estadocivil"]);
                result.notas = FactoriaConexionSqlServer.getNullableString(row["notas"]);
                result.nacionalidad = FactoriaConexionSqlServer.getNullableString(row["nacionalidad"]);
                result.duracion = FactoriaConexionSqlServer.getNullableString(row["duracion"]);
                result.fechanombramiento = FactoriaConexionSqlServer.getNullableDateTime(row["fechanombramiento"]);
                result.fechaNac = FactoriaConexionSqlServer.getNullableDateTime(row["fechaNac"]);
                result.fechaVence = FactoriaConexionSqlServer.getNullableDateTime(row["fechaVence"]);
                result.fechaCese = FactoriaConexionSqlServer.getNullableDateTime(row["fechaCese"]);
                result.numSS = FactoriaConexionSqlServer.getNullableString(row["numSS"]);
                result.direccion = FactoriaConexionSqlServer.getNullableString(row["direccion"]);
                result.naturalezaPoder = FactoriaConexionSqlServer.getNullableString(row["naturalezaPoder"]);
                result.fechaPoder = FactoriaConexionSqlServer.getNullableDateTime(row["fechaPoder"]);
            }
            else
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(icodcli + " " + linea + " sociemie");
            }
            return result;
        }

        /// <summary>
        /// Función para crear un miembro en la base de datos.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="miembro">Socio con los datos del miembro.</param>
        /// <param name="contrario">linea de cliente o cliente contrario?</param>
        public void crearMiembro(string instancia, int numEmpresa, sociemie miembro, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.Miembro, contrario);
            // Line numbering is per client and per table, so client and opposing-party members
            // count separately.
            miembro.linea = GetLinea(instancia, numEmpresa, datos[0], datos[1], miembro.icodcli);
            string query = string.Format("INSERT INTO {0} ", datos[0])
                + string.Format("({0}, linea, miembros, snif, cargo, notaria, ", datos[1])
                + "duracion, fechanombramiento, numSS, direccion, codpostal, provincia, poblacion, pais, estadocivil, notas, nacionalidad, fechacese, fechavence, fechanac, naturalezaPoder, fechapoder) VALUES (@icodcli, @linea, @miembros, @snif, @cargo, @notaria, @duracion, @fechanombramiento, @numSS, @direccion, @codpostal, @provincia, @poblacion, @pais, @estadocivil, @notas, @nacionalidad, @fechacese, @fechavence, @fechanac, @naturalezaPoder, @fechapoder) ";
            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosMiembro(miembro));
            if (result == 0)
                throw new System.Management.Instrumentation.InstanceNotFoundException(miembro.icodcli + " " + miembro.linea + " socieadm");
        }

        /// <summary>
        /// Función para obtener un miembro de la base de datos.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="icodcli">Identificador de cliente del miembro.</param>
        /// <param name="linea">Línea a la que hace referencia el miembro.</param>
        /// <returns></returns>
        public sociemie buscarMiembro(string instancia, int numEmpresa, int icodcli, int linea, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.Miembro, contrario);
            string query = string.Format("SELECT {0}, linea, miembros, snif, cargo, notaria, duracion, fechanombramiento, ", datos[1])
                           + "fechavence, fechacese, fechanac, numSS, direccion, codpostal, poblacion, provincia, pais, estadocivil, notas, nacionalidad, naturalezaPoder, fechapoder "
                           + string.Format("FROM {0} WHERE {1} = @icodcli AND linea = @linea", datos[0], datos[1]);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            return getSociemieFromDataTable(dt, icodcli, linea);
        }

        /// <summary>
        /// Función para actualizar un miembro en la base de datos.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="miembro">Socio con los datos a modificar.</param>
        /// <param name="contrario">linea de cliente o cliente contrario?</param>
        public void actualizarMiembro(string instancia, int numEmpresa, sociemie miembro, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.Miembro, contrario);
            string query = string.Format("UPDATE {0} SET ", datos[0])
                           + "miembros = @miembros, snif = @snif, cargo = @cargo, notaria = @notaria, duracion = @duracion,  fechanombramiento = @fechanombramiento, fechavence = @fechavence, fechacese = @fechacese, fechanac = @fechanac, numSS = @numSS, naturalezaPoder = @naturalezaPoder, fechapoder = @fechapoder, direccion = @direccion, codpostal = @codpostal, poblacion = @poblacion, provincia = @provincia, pais = @pais, estadocivil = @estadocivil, notas = @notas, nacionalidad = @nacionalidad "
                           + string.Format("WHERE {0} = @icodcli AND linea = @linea", datos[1]);

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosMiembro(miembro));
            if (result == 0)
                throw new System.Management.Instrumentation.InstanceNotFoundException(miembro.icodcli + " " + miembro.linea + " " + datos[0]);
        }

        /// <summary>
        /// Función para obtener una lista de todos los miembros del cliente.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="icodcli">Identificador del cliente.</param>
        /// <param name="contrario">Cliente contario true / false</param>
        /// <returns>Datatable con los miembros.</returns>
        public System.Data.DataTable obtenerMiembros(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.Miembro, contrario);
            // Same attachment flag as the other list queries, using the member type code from
            // GetTablaCodigo.
            string query = string.Format("select {0}, A.linea, miembros, snif, cargo, notaria, duracion, fechanombramiento, ", datos[1])
                           + string.Format("fechavence, fechacese, fechanac, numSS, direccion, codpostal, poblacion, provincia, pais, estadocivil, notas, nacionalidad, naturalezaPoder, fechapoder, {0} as adjuntos  ", SQL_TIENE_ADJUNTOS)
                           + string.Format("from {0} A where {1} = @icodcli", datos[0], datos[1]);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "tipo", datos[2]));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        #endregion

        #region Consejero
        /// <summary>
        /// Función para crear los parámetros de consejero.
        /// </summary>
        /// <param name="consejero">Objeto del cual extraer los parámetros.</param>
        /// <returns>Lista de parámetros.</returns>
        public List<Parametro> crearParametrosConsejero(sociecon consejero)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", consejero.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", consejero.linea));
            parametros.Add(new Parametro(DbType.String, "consejero", consejero.consejero));
            parametros.Add(new Parametro(DbType.String, "snif", consejero.snif));
            parametros.Add(new Parametro(DbType.String, "cargo", consejero.cargo));
            parametros.Add(new Parametro(DbType.String, "notaria", consejero.notaria));
            parametros.Add(new Parametro(DbType.String, "duracion", consejero.duracion));
            parametros.Add(new Parametro(DbType.String, "codpostal", consejero.codpostal));
            parametros.Add(new Parametro(DbType.String, "poblacion", consejero.poblacion));
            parametros.Add(new Parametro(DbType.String, "provincia", consejero.provincia));
            parametros.Add(new Parametro(DbType.String, "pais", consejero.pais));
            parametros.Add(new Parametro(DbType.String, "estadoCivil", consejero.estadoCivil));
            parametros.Add(new Parametro(DbType.String, "numSS", consejero.numSS));
            parametros.Add(new Parametro(DbType.String, "direccion", consejero.direccion));
            parametros.Add(new Parametro(DbType.DateTime, "fechanombramiento", consejero.fechanombramiento));
            parametros.Add(new Parametro(DbType.DateTime, "fechaCese", consejero.fechaCese));
            parametros.Add(new Parametro(DbType.DateTime, "fechaNac", consejero.fechaNac));
            parametros.Add(new Parametro(DbType.DateTime, "fechaVence", consejero.fechaVence));
            parametros.Add(new Parametro(DbType.String, "notas", consejero.notas));
            parametros.Add(new Parametro(DbType.String, "nacionalidad", consejero.nacionalidad));
            parametros.Add(new Parametro(DbType.DateTime, "fechaPoder", consejero.fechaPoder));
            parametros.Add(new Parametro(DbType.String, "naturalezaPoder", consejero.naturalezaPoder));
            return parametros;
        }

        /// <summary>
        /// Función para crear un objeto a partir de un Datatable
        /// </summary>
        /// <param name="data">El datatable origen</param>
        /// <param name="icodcli">El código del cliente</param>
        /// <param name="linea">La linea del registro</param>
        /// <returns>Un objeto del tipo sociecon</returns>
        private sociecon getSocieconFromDataTable(DataTable data, int icodcli, int linea)
        {
            sociecon result = new sociecon();
            if (data.Rows.Count > 0)
            {
                DataRow row = data.Rows[0];
                result.icodcli = Convert.ToInt32(row.Table.Columns.Contains("icodcli") ? row["icodcli"] : row["icodclicon"]);
                result.linea = Convert.ToInt32(row["linea"]);
                result.consejero = FactoriaConexionSqlServer.getNullableString(row["consejero"]);
                result.snif = FactoriaConexionSqlServer.getNullableString(row["snif"]);
                result.cargo = FactoriaConexionSqlServer.getNullableString(row["cargo"]);
                result.notaria = FactoriaConexionSqlServer.getNullableString(row["notaria"]);
                result.codpostal = FactoriaConexionSqlServer.getNullableString(row["codpostal"]);
                result.poblacion = FactoriaConexionSqlServer.getNullableString(row["poblacion"]);
                result.provincia = FactoriaConexionSqlServer.getNullableString(row["provincia"]);
                result.pais = FactoriaConexionSqlServer.getNullableString(row["pais"]);
                result.estadoCivil = FactoriaConexionSqlServer.getNullableString(row["estadocivil"]);
                result.notas = FactoriaConexionSqlServer.getNullableString(row["notas"]);
                result.nacionalidad = FactoriaConexionSqlServer.getNullableString(row["nacionalidad"]);
                result.duracion = FactoriaConexionSqlServer.getNullableString(row["duracion"]);
                result.fechanombramiento = FactoriaConexionSqlServer.getNullableDateTime(row["fechanombramiento"]);
                result.fechaNac = FactoriaConexionSqlServer.getNullableDateTime(row["fechaNac"]);
                result.fechaVence = FactoriaConexionSqlServer.getNullableDateTime(row["fechaVence"]);
                result.fechaCese = FactoriaConexionSqlServer.getNullableDateTime(row["fechaCese"]);
                result.numSS = FactoriaConexionSqlServer.getNullableString(row["numSS"]);
                result.direccion = FactoriaConexionSqlServer.getNullableString(row["direccion"]);
                result.fechaPoder = FactoriaConexionSqlServer.getNullableDateTime(row["fechaPoder"]);
                result.naturalezaPoder = FactoriaConexionSqlServer.getNullableString(row["naturalezaPoder"]);
            }
            else
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(icodcli + " " + linea + " sociecon");
            }
            return result;
        }

        /// <summary>
        /// Función para crear un consejero en la base de datos.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="consejero">Socio con los datos del consejero.</param>
        /// <param name="contrario">linea de cliente o cliente contrario?</param>
        public void crearConsejero(string instancia, int numEmpresa, sociecon consejero, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.Consejo, contrario);
            // Line numbering for board members follows the same MAX+1 rule, per client and per
            // table.
            consejero.linea = GetLinea(instancia, numEmpresa, datos[0], datos[1], consejero.icodcli);
            string query = string.Format("INSERT INTO {0} ", datos[0])
                + string.Format("({0}, linea, consejero, snif, cargo, notaria, ", datos[1])
                + "duracion, fechanombramiento, numSS, direccion, codpostal, provincia, poblacion, pais, estadocivil, notas, nacionalidad, fechacese, fechavence, fechanac, fechapoder, naturalezaPoder) VALUES (@icodcli, @linea, @consejero, @snif, @cargo, @notaria, @duracion, @fechanombramiento, @numSS, @direccion, @codpostal, @provincia, @poblacion, @pais, @estadocivil, @notas, @nacionalidad, @fechacese, @fechavence, @fechanac, @fechapoder, @naturalezaPoder) ";
            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosConsejero(consejero));
            if (result == 0)
                throw new System.Management.Instrumentation.InstanceNotFoundException(consejero.icodcli + " " + consejero.linea + " " + datos[0]);
        }

        /// <summary>
        /// Función para obtener un consejero de la base de datos.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="icodcli">Identificador de cliente del consejero.</param>
        /// <param name="linea">Línea a la que hace referencia el consejero.</param>
        /// <returns></returns>
        public sociecon buscarConsejero(string instancia, int numEmpresa, int icodcli, int linea, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.Consejo, contrario);
            string query = string.Format("SELECT {0}, linea, consejero, snif, cargo, notaria, duracion, fechanombramiento, ", datos[1])
                           + "fechavence, fechacese, fechanac, numSS, direccion, codpostal, poblacion, provincia, pais, estadocivil, notas, nacionalidad, fechapoder, naturalezaPoder "
                           + string.Format("FROM {0} WHERE {1} = @icodcli AND linea = @linea", datos[0], datos[1]);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            return getSocieconFromDataTable(dt, icodcli, linea);
        }

        /// <summary>
        /// Función para actualizar un consejero en la base de datos.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="consejero">Socio con los datos a modificar.</param>
        /// <param name="contrario">linea de cliente o cliente contrario?</param>
        public void actualizarConsejero(string instancia, int numEmpresa, sociecon consejero, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.Consejo, contrario);
            string query = string.Format("UPDATE {0} SET ", datos[0])
                           + "consejero = @consejero, snif = @snif, cargo = @cargo, notaria = @notaria, duracion = @duracion,  fechanombramiento = @fechanombramiento, fechavence = @fechavence, fechacese = @fechacese, fechanac = @fechanac, numSS = @numSS, fechapoder = @fechapoder, naturalezaPoder = @naturalezaPoder, direccion = @direccion, codpostal = @codpostal, poblacion = @poblacion, provincia = @provincia, pais = @pais, estadocivil = @estadocivil, notas = @notas, nacionalidad = @nacionalidad "
                           + string.Format("WHERE {0} = @icodcli AND linea = @linea", datos[1]);

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosConsejero(consejero));
            if (result == 0)
                throw new System.Management.Instrumentation.InstanceNotFoundException(consejero.icodcli + " " + consejero.linea + " " + datos[0]);
        }

        /// <summary>
        /// Función para obtener una lista de todos los consejeros del cliente.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="icodcli">Identificador del cliente.</param>
        /// <param name="contrario">Cliente contario true / false</param>
        /// <returns>Datatable con los consejeros.</returns>
        public System.Data.DataTable obtenerConsejeros(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.Consejo, contrario);
            // The table alias A is required by SQL_TIENE_ADJUNTOS.
            string query = string.Format("select {0}, A.linea, consejero, snif, cargo, notaria, duracion, fechanombramiento, ", datos[1])
                           + string.Format("fechavence, fechacese, fechanac, numSS, direccion, codpostal, poblacion, provincia, pais, estadocivil, notas, nacionalidad, fechapoder , naturalezaPoder, {0} as adjuntos  ", SQL_TIENE_ADJUNTOS)
                           + string.Format("from {0} A where {1} = @icodcli", datos[0], datos[1]);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "tipo", datos[2]));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        #endregion

        #region Apoderado
        /// <summary>
        /// Función para crear los parámetros de apoderado.
        /// </summary>
        /// <param name="apoderado">Objeto del cual extraer los parámetros.</param>
        /// <returns>Lista de parámetros.</returns>
        public List<Parametro> crearParametrosApoderado(socieapo apoderado)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", apoderado.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", apoderado.linea));
            parametros.Add(new Parametro(DbType.String, "apoderado", apoderado.apoderado));
            parametros.Add(new Parametro(DbType.String, "snif", apoderado.snif));
            parametros.Add(new Parametro(DbType.String, "cargo", apoderado.cargo));
            parametros.Add(new Parametro(DbType.String, "notaria", apoderado.notaria));
            parametros.Add(new Parametro(DbType.String, "duracion", apoderado.duracion));
            parametros.Add(new Parametro(DbType.String, "codpostal", apoderado.codpostal));
            parametros.Add(new Parametro(DbType.String, "poblacion", apoderado.poblacion));
            parametros.Add(new Parametro(DbType.String, "provincia", apoderado.provincia));
            parametros.Add(new Parametro(DbType.String, "pais", apoderado.pais));
            parametros.Add(new Parametro(DbType.String, "estadoCivil", apoderado.estadoCivil));
            parametros.Add(new Parametro(DbType.String, "numSS", apoderado.numSS));
            parametros.Add(new Parametro(DbType.String, "naturalezaPoder", apoderado.naturalezaPoder));
            parametros.Add(new Parametro(DbType.String, "inscripcion", apoderado.inscripcion));
            parametros.Add(new Parametro(DbType.String, "direccion", apoderado.direccion));
            parametros.Add(new Parametro(DbType.DateTime, "fechanombramiento", apoderado.fechanombramiento));
            parametros.Add(new Parametro(DbType.DateTime, "fechaCese", apoderado.fechaCese));
            parametros.Add(new Parametro(DbType.DateTime, "fechaNac", apoderado.fechaNac));
            parametros.Add(new Parametro(DbType.DateTime, "fechaVence", apoderado.fechaVence));
            parametros.Add(new Parametro(DbType.String, "notas", apoderado.notas));
            parametros.Add(new Parametro(DbType.String, "nacionalidad", apoderado.nacionalidad));
            parametros.Add(new Parametro(DbType.DateTime, "fechaPoder", apoderado.fechaPoder));

            return parametros;
        }

        /// <summary>
        /// Función para crear un objeto a partir de un Datatable
        /// </summary>
        /// <param name="data">El datatable origen</param>
        /// <param name="icodcli">El código del cliente</param>
        /// <param name="linea">La linea del registro</param>
        /// <returns>Un objeto del tipo socieapo</returns>
        private socieapo getSocieapoFromDataTable(DataTable data, int icodcli, int linea)
        {
            socieapo result = new socieapo();
            if (data.Rows.Count > 0)
            {
                DataRow row = data.Rows[0];
                result.icodcli = Convert.ToInt32(row.Table.Columns.Contains("icodcli") ? row["icodcli"] : row["icodclicon"]);
                result.linea = Convert.ToInt32(row["linea"]);
                result.apoderado = FactoriaConexionSqlServer.getNullableString(row["apoderado"]);
                result.snif = FactoriaConexionSqlServer.getNullableString(row["snif"]);
                result.cargo = FactoriaConexionSqlServer.getNullableString(row["cargo"]);
                result.notaria = FactoriaConexionSqlServer.getNullableString(row["notaria"]);
                result.codpostal = FactoriaConexionSqlServer.getNullableString(row["codpostal"]);
                result.poblacion = FactoriaConexionSqlServer.getNullableString(row["poblacion"]);
                result.provincia = FactoriaConexionSqlServer.getNullableString(row["provincia"]);
                result.pais = FactoriaConexionSqlServer.getNullableString(row["pais"]);
                result.estadoCivil = FactoriaConexionSqlServer.getNullableString(row["estadocivil"]);
                result.notas = FactoriaConexionSqlServer.getNullableString(row["notas"]);
                result.nacionalidad = FactoriaConexionSqlServer.getNullableString(row["nacionalidad"]);
                result.duracion = FactoriaConexionSqlServer.getNullableString(row["duracion"]);
                result.fechanombramiento = FactoriaConexionSqlServer.getNullableDateTime(row["fechanombramiento"]);
                result.fechaNac = FactoriaConexionSqlServer.getNullableDateTime(row["fechaNac"]);
                result.fechaVence = FactoriaConexionSqlServer.getNullableDateTime(row["fechaVence"]);
                result.fechaCese = FactoriaConexionSqlServer.getNullableDateTime(row["fechaCese"]);
                result.numSS = FactoriaConexionSqlServer.getNullableString(row["numSS"]);
                result.naturalezaPoder = FactoriaConexionSqlServer.getNullableString(row["naturalezaPoder"]);
                result.inscripcion = FactoriaConexionSqlServer.getNullableString(row["inscripcion"]);
                result.direccion = FactoriaConexionSqlServer.getNullableString(row["direccion"]);
                result.fechaPoder = FactoriaConexionSqlServer.getNullableDateTime(row["fechaPoder"]);
            }
            else
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(icodcli + " " + linea + " socieapo");
            }
            return result;
        }

        /// <summary>
        /// Función para crear un apoderado en la base de datos.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="apoderado">Socio con los datos del apoderado.</param>
        /// <param name="contrario">linea de cliente o cliente contrario?</param>
        public void crearApoderado(string instancia, int numEmpresa, socieapo apoderado, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.Apoderado, contrario);
            // Proxies take the default branch of GetTablaCodigo, which gives attachment type code
            // "5".
            apoderado.linea = GetLinea(instancia, numEmpresa, datos[0], datos[1], apoderado.icodcli);
            string query = string.Format("INSERT INTO {0} ", datos[0])
                + string.Format("({0}, linea, apoderado, snif, cargo, notaria, ", datos[1])
                + "duracion, fechanombramiento, numSS, direccion, codpostal, provincia, poblacion, pais, estadocivil, notas, nacionalidad, fechacese, fechavence, fechanac, naturalezaPoder, inscripcion, fechapoder) VALUES (@icodcli, @linea, @apoderado, @snif, @cargo, @notaria, @duracion, @fechanombramiento, @numSS, @direccion, @codpostal, @provincia, @poblacion, @pais, @estadocivil, @notas, @nacionalidad, @fechacese, @fechavence, @fechanac, @naturalezaPoder, @inscripcion, @fechapoder) ";
            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosApoderado(apoderado));
            if (result == 0)
                throw new System.Management.Instrumentation.InstanceNotFoundException(apoderado.icodcli + " " + apoderado.linea + " " + datos[0]);
        }

        /// <summary>
        /// Función para obtener un apoderado de la base de datos.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="icodcli">Identificador de cliente del apoderado.</param>
        /// <param name="linea">Línea a la que hace referencia el apoderado.</param>
        /// <returns></returns>
        public socieapo buscarApoderado(string instancia, int numEmpresa, int icodcli, int linea, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.Apoderado, contrario);
            string query = string.Format("SELECT {0}, linea, apoderado, snif, cargo, notaria, duracion, fechanombramiento, ", datos[1])
                           + "fechavence, fechacese, fechanac, numSS, direccion, codpostal, poblacion, provincia, pais, estadocivil, notas, nacionalidad, naturalezaPoder, inscripcion, fechapoder "
                           + string.Format("FROM {0} WHERE {1} = @icodcli AND linea = @linea", datos[0], datos[1]);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            return getSocieapoFromDataTable(dt, icodcli, linea);
        }

        /// <summary>
        /// Función para actualizar un apoderado en la base de datos.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="apoderado">Socio con los datos a modificar.</param>
        /// <param name="contrario">linea de cliente o cliente contrario?</param>
        public void actualizarApoderado(string instancia, int numEmpresa, socieapo apoderado, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.Apoderado, contrario);
            string query = string.Format("UPDATE {0} SET ", datos[0])
                           + "apoderado = @apoderado, snif = @snif, cargo = @cargo, notaria = @notaria, duracion = @duracion,  fechanombramiento = @fechanombramiento, fechavence = @fechavence, fechacese = @fechacese, fechanac = @fechanac, numSS = @numSS, direccion = @direccion, codpostal = @codpostal, poblacion = @poblacion, provincia = @provincia, pais = @pais, estadocivil = @estadocivil, notas = @notas, nacionalidad = @nacionalidad, "
                           + " naturalezaPoder = @naturalezaPoder, inscripcion = @inscripcion, fechapoder=@fechapoder "
                           + string.Format("WHERE {0} = @icodcli AND linea = @linea", datos[1]);

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosApoderado(apoderado));
            if (result == 0)
                throw new System.Management.Instrumentation.InstanceNotFoundException(apoderado.icodcli + " " + apoderado.linea + " " + datos[0]);
        }

        /// <summary>
        /// Función para obtener una lista de todos los apoderados del cliente.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="icodcli">Identificador del cliente.</param>
        /// <param name="contrario">Cliente contrario true / false</param>
        /// <returns>Datatable con los apoderados.</returns>
        public System.Data.DataTable obtenerApoderados(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.Apoderado, contrario);
            // The list includes the attachment flag for the proxy type code.
            string query = string.Format("select {0}, A.linea, apoderado, snif, cargo, notaria, duracion, fechanombramiento, ", datos[1])
                           + "fechavence, fechacese, fechanac, numSS, direccion, codpostal, poblacion, provincia, pais, estadocivil, "
                           + string.Format("notas, nacionalidad, naturalezaPoder, fechapoder, inscripcion, {0} as adjuntos  ", SQL_TIENE_ADJUNTOS)
                           + string.Format("from {0} A where {1} = @icodcli", datos[0], datos[1]);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "tipo", datos[2]));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        #endregion

        #region Cuentas anuales
        /// <summary>
        /// Función para crear los parámetros de libro.
        /// </summary>
        /// <param name="libro">Objeto del cual extraer los parámetros.</param>
        /// <returns>Lista de parámetros.</returns>
        public List<Parametro> crearParametrosLibro(socielib libro)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", libro.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", libro.linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", libro.fecha));
            parametros.Add(new Parametro(DbType.String, "libro", libro.libro));
            parametros.Add(new Parametro(DbType.Int32, "año", libro.año));
            parametros.Add(new Parametro(DbType.String, "tipolibro", libro.tipolibro));
            return parametros;
        }

        /// <summary>
        /// Función para crear un objeto a partir de un Datatable
        /// </summary>
        /// <param name="data">El datatable origen</param>
        /// <param name="icodcli">El código del cliente</param>
        /// <param name="linea">La linea del registro</param>
        /// <returns>Un objeto del tipo socielib</returns>
        private socielib getSocielibFromDataTable(DataTable data, int icodcli, int linea)
        {
            socielib result = new socielib();
            if (data.Rows.Count > 0)
            {
                DataRow row = data.Rows[0];
                result.icodcli = Convert.ToInt32(row.Table.Columns.Contains("icodcli") ? row["icodcli"] : row["icodclicon"]);
                result.linea = Convert.ToInt32(row["linea"]);
                result.fecha = Convert.ToDateTime(row["fecha"]);
                result.año = FactoriaConexionSqlServer.getNullableInt(row["año"]);
                result.libro = FactoriaConexionSqlServer.getNullableString(row["libro"]);
                result.tipolibro = FactoriaConexionSqlServer.getNullableString(row["tipolibro"]);
            }
            else
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(icodcli + " " + linea + " socielib");
            }
            return result;
        }

        /// <summary>
        /// Función para crear un libro en la base de datos.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="libro">Socio con los datos del libro.</param>
        /// <param name="contrario">linea de cliente o cliente contrario?</param>
        public void crearLibro(string instancia, int numEmpresa, socielib libro, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.LibroCont, contrario);
            // Books still get a line from MAX+1 per client, even though lookups and updates also
            // filter on fecha.
            libro.linea = GetLinea(instancia, numEmpresa, datos[0], datos[1], libro.icodcli);
            string query = string.Format("INSERT INTO {0} ", datos[0])
                + string.Format("({0}, linea, fecha, libro, año, tipolibro) ", datos[1])
                + "VALUES (@icodcli, @linea, @fecha, @libro, @año, @tipolibro) ";

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosLibro(libro));
            if (result == 0)
                throw new System.Management.Instrumentation.InstanceNotFoundException(libro.icodcli + " " + libro.linea + " " + datos[0]);
        }

        /// <summary>
        /// Función para obtener un libro de la base de datos.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="icodcli">Identificador de cliente del libro.</param>
        /// <param name="fecha">Fecha que hace referencia el libro.</param>
        /// <param name="linea">Línea a la que hace referencia el libro.</param>
        /// <returns></returns>
        public socielib buscarLibro(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.LibroCont, contrario);
            // A book is located by client, line and date together, so a wrong date returns no row
            // and throws.
            string query = string.Format("SELECT {0}, fecha, linea, libro, año, tipolibro ", datos[1])
                           + string.Format("FROM {0} WHERE {1} = @icodcli AND linea = @linea AND fecha = @fecha", datos[0], datos[1]);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            return getSocielibFromDataTable(dt, icodcli, linea);
        }

        /// <summary>
        /// Función para actualizar un libro en la base de datos.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="libro">Socio con los datos a modificar.</param>
        /// <param name="contrario">linea de cliente o cliente contrario?</param>
        public void actualizarLibro(string instancia, int numEmpresa, socielib libro, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.LibroCont, contrario);
            // fecha is part of the WHERE and not of the SET, so an update cannot move a book to
            // another date. Changing the date means deleting the entry and creating it again.
            string query = string.Format("UPDATE {0} SET ", datos[0])
                           + "libro = @libro, año = @año, tipolibro = @tipolibro  "
                           + string.Format("WHERE {0} =  @icodcli AND linea = @linea AND fecha = @fecha", datos[1]);

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosLibro(libro));
            if (result == 0)
                throw new System.Management.Instrumentation.InstanceNotFoundException(libro.icodcli + " " + libro.linea + " " + datos[0]);
        }

        /// <summary>
        /// Función para obtener una lista de todos los libros del cliente.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="icodcli">Identificador del cliente.</param>
        /// <param name="contrario">Cliente contario true / false</param>
        /// <returns>Datatable con los libros.</returns>
        public System.Data.DataTable obtenerLibros(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.LibroCont, contrario);
            // This list has no attachment flag column, unlike the people lists.
            string query = string.Format("select {0}, fecha,linea,libro,año,tipolibro from {1} where {2} = @icodcli", datos[1], datos[0], datos[1]);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Función para crear los parámetros de cuenta.
        /// </summary>
        /// <param name="cuenta">Objeto del cual extraer los parámetros.</param>
        /// <returns>Lista de parámetros.</returns>
        public List<Parametro> crearParametrosCuenta(sociecue cuenta)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", cuenta.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", cuenta.linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", cuenta.fecha));
            parametros.Add(new Parametro(DbType.String, "cuentas", cuenta.cuentas));
            parametros.Add(new Parametro(DbType.String, "presentado", cuenta.presentado));
            return parametros;
        }

        /// <summary>
        /// Función para crear un objeto a partir de un Datatable
        /// </summary>
        /// <param name="data">El datatable origen</param>
        /// <param name="icodcli">El código del cliente</param>
        /// <param name="linea">La linea del registro</param>
        /// <returns>Un objeto del tipo sociecue</returns>
        private sociecue getSociecueFromDataTable(DataTable data, int icodcli, int linea)
        {
            sociecue result = new sociecue();
            if (data.Rows.Count > 0)
            {
                DataRow row = data.Rows[0];
                result.icodcli = Convert.ToInt32(row.Table.Columns.Contains("icodcli") ? row["icodcli"] : row["icodclicon"]);
                result.linea = Convert.ToInt32(row["linea"]);
                result.fecha = Convert.ToDateTime(row["fecha"]);
                result.cuentas = FactoriaConexionSqlServer.getNullableString(row["cuentas"]);
                result.presentado = FactoriaConexionSqlServer.getNullableString(row["presentado"]);
            }
            else
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(icodcli + " " + linea + " sociecue");
            }
            return result;
        }

        /// <summary>
        /// Función para crear una cuenta anual en la base de datos.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="cuenta">Socio con los datos del cuenta.</param>
        /// <param name="contrario">linea de cliente o cliente contrario?</param>
        public void crearCuenta(string instancia, int numEmpresa, sociecue cuenta, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.Cuentas, contrario);
            // Annual accounts are numbered per client with MAX+1, the same way as books.
            cuenta.linea = GetLinea(instancia, numEmpresa, datos[0], datos[1], cuenta.icodcli);
            string query = string.Format("INSERT INTO {0} ", datos[0])
                + string.Format("({0}, linea, fecha, cuentas, presentado) ", datos[1])
                + "VALUES (@icodcli, @linea, @fecha, @cuentas, @presentado) ";

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosCuenta(cuenta));
            if (result == 0)
                throw new System.Management.Instrumentation.InstanceNotFoundException(cuenta.icodcli + " " + cuenta.linea + " " + datos[0]);
        }

        /// <summary>
        /// Función para obtener una cuenta anual de la base de datos.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="icodcli">Identificador de cliente de la cuenta.</param>
        /// <param name="fecha">Fecha que hace referencia el cuenta.</param>
        /// <param name="linea">Línea a la que hace referencia el cuenta.</param>
        /// <returns></returns>
        public sociecue buscarCuenta(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.Cuentas, contrario);
            string query = string.Format("SELECT {0}, fecha, linea, cuentas, presentado ", datos[1])
                           + string.Format("FROM {0} WHERE {1} = @icodcli AND linea = @linea AND fecha = @fecha", datos[0], datos[1]);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            return getSociecueFromDataTable(dt, icodcli, linea);
        }

        /// <summary>
        /// Función para actualizar una cuenta en la base de datos.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="cuenta">Socio con los datos a modificar.</param>
        /// <param name="contrario">linea de cliente o cliente contrario?</param>
        public void actualizarCuenta(string instancia, int numEmpresa, sociecue cuenta, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.Cuentas, contrario);
            // fecha only selects the row here and is never written, as with books.
            string query = string.Format("UPDATE {0} SET ", datos[0])
                           + "cuentas = @cuentas, presentado = @presentado  "
                           + string.Format("WHERE {0} =  @icodcli AND linea = @linea AND fecha = @fecha", datos[1]);

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosCuenta(cuenta));
            if (result == 0)
                throw new System.Management.Instrumentation.InstanceNotFoundException(cuenta.icodcli + " " + cuenta.linea + " " + datos[0]);
        }

        /// <summary>
        /// Función para obtener una lista de todos los cuentas del cliente.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="icodcli">Identificador del cliente.</param>
        /// <param name="contrario">Cliente contario true / false</param>
        /// <returns>Datatable con las cuentas.</returns>
        public System.Data.DataTable obtenerCuentas(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.Cuentas, contrario);
            string query = string.Format("select {0}, fecha,linea,cuentas,presentado from {1} where {2} = @icodcli", datos[1], datos[0], datos[1]);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        #endregion

        #region Retenciones
        /// <summary>
        /// Función para crear los parámetros de retencion.
        /// </summary>
        /// <param name="retencion">Objeto del cual extraer los parámetros.</param>
        /// <returns>Lista de parámetros.</returns>
        public List<Parametro> crearParametrosRetencion(sociereten retencion)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", retencion.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", retencion.linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", retencion.fecha));
            parametros.Add(new Parametro(DbType.String, "descripcion", retencion.descripcion));

            return parametros;
        }

        /// <summary>
        /// Función para crear un objeto a partir de un Datatable
        /// </summary>
        /// <param name="data">El datatable origen</param>
        /// <param name="icodcli">El código del cliente</param>
        /// <param name="linea">La linea del registro</param>
        /// <returns>Un objeto del tipo sociereten</returns>
        private sociereten getSocieretenFromDataTable(DataTable data, int icodcli, int linea)
        {
            sociereten result = new sociereten();
            if (data.Rows.Count > 0)
            {
                DataRow row = data.Rows[0];
                result.icodcli = Convert.ToInt32(row.Table.Columns.Contains("icodcli") ? row["icodcli"] : row["icodclicon"]);
                result.linea = Convert.ToInt32(row["linea"]);
                result.fecha = Convert.ToDateTime(row["fecha"]);
                result.descripcion = FactoriaConexionSqlServer.getNullableString(row["descripcion"]);
            }
            else
            {
                throw new System.Management.Instrumentation.InstanceNotFoundException(icodcli + " " + linea + " sociereten");
            }
            return result;
        }

        /// <summary>
        /// Función para crear una retencion en la base de datos.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="retencion">retencion con los datos de la retencion.</param>
        /// <param name="contrario">linea de cliente o cliente contrario?</param>
        public void crearRetencion(string instancia, int numEmpresa, sociereten retencion, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.Retenciones, contrario);
            // Withholdings use the same per-client MAX+1 line numbering.
            retencion.linea = GetLinea(instancia, numEmpresa, datos[0], datos[1], retencion.icodcli);
            string query = string.Format("INSERT INTO {0} ", datos[0])
                + string.Format("({0}, linea, fecha, descripcion) ", datos[1])
                + "VALUES (@icodcli, @linea, @fecha, @descripcion) ";

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosRetencion(retencion));
            if (result == 0)
                throw new System.Management.Instrumentation.InstanceNotFoundException(retencion.icodcli + " " + retencion.linea + " " + datos[0]);
        }

        /// <summary>
        /// Función para obtener una retencion de la base de datos.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="icodcli">Identificador de cliente de la retencion.</param>
        /// <param name="fecha">Fecha que hace referencia el retencion.</param>
        /// <param name="linea">Línea a la que hace referencia el retencion.</param>
        /// <returns></returns>
        public sociereten buscarRetencion(string instancia, int numEmpresa, int icodcli, DateTime fecha, int linea, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.Retenciones, contrario);
            string query = string.Format("SELECT {0}, fecha, linea, descripcion ", datos[1])
                           + string.Format("FROM {0} WHERE {1} = @icodcli AND linea = @linea AND fecha = @fecha", datos[0], datos[1]);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            return getSocieretenFromDataTable(dt, icodcli, linea);
        }

        /// <summary>
        /// Función para actualizar un retencion en la base de datos.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="retencion">Socio con los datos a modificar.</param>
        /// <param name="contrario">linea de cliente o cliente contrario?</param>
        public void actualizarRetencion(string instancia, int numEmpresa, sociereten retencion, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.Retenciones, contrario);
            // Only the description can change. Client, line and date identify the row.
            string query = string.Format("UPDATE {0} SET ", datos[0])
                           + "descripcion = @descripcion  "
                           + string.Format("WHERE {0} =  @icodcli AND linea = @linea AND fecha = @fecha", datos[1]);

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosRetencion(retencion));
            if (result == 0)
                throw new System.Management.Instrumentation.InstanceNotFoundException(retencion.icodcli + " " + retencion.linea + " " + datos[0]);
        }

        /// <summary>
        /// Función para obtener una lista de todos los retenciones del cliente.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="icodcli">Identificador del cliente.</param>
        /// <param name="contrario">Cliente contario true / false</param>
        /// <returns>Datatable con las retenciones.</returns>
        public System.Data.DataTable obtenerRetenciones(string instancia, int numEmpresa, int icodcli, bool contrario)
        {
            string[] datos = GetTablaCodigo(Tipo.Retenciones, contrario);
            string query = string.Format("select {0}, fecha,linea,descripcion from {1} where {2} = @icodcli", datos[1], datos[0], datos[1]);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        #endregion

        #region Adjuntos
        /// <summary>
        /// Función para crear los parámetros del adjunto.
        /// </summary>
        /// <param name="adjunto">Objeto del cual extraer los parámetros.</param>
        /// <returns>Lista de parámetros.</returns>
        public List<Parametro> crearParametrosSocioAdjuntos(socieAdjuntos adjunto)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", adjunto.id));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", adjunto.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", adjunto.linea));
            parametros.Add(new Parametro(DbType.Int32, "tipo", adjunto.tipo));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", adjunto.fecha));
            parametros.Add(new Parametro(DbType.String, "ruta", adjunto.ruta));
            parametros.Add(new Parametro(DbType.String, "titulo", adjunto.titulo));
            parametros.Add(new Parametro(DbType.Int32, "idCarpeta", adjunto.idcarpeta));

            return parametros;
        }

        /// <summary>
        /// Función para crear un adjunto en la base de datos.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="adjunto">Adjunto con los datos a guardar.</param>
        public void CrearAdjunto(string instancia, int numEmpresa, socieAdjuntos adjunto)
        {
            // SCOPE_IDENTITY returns the identity generated by this INSERT in this scope, not by a
            // trigger. It is passed out through @idRetorno.
            string query = "INSERT INTO socieAdjuntos (icodcli, linea, tipo, fecha, ruta, titulo, idCarpeta) VALUES (@icodcli, @linea, @tipo, @fecha, @ruta, @titulo, @idCarpeta) SET @idRetorno = SCOPE_IDENTITY()";

            // The output parameter is passed separately from the Parametro list so its value can
            // be read after execution.
            SqlParameter salida = new SqlParameter();
            salida.DbType = DbType.Int32;
            salida.ParameterName = "@idRetorno";
            salida.Value = 0;
            salida.Direction = ParameterDirection.Output;

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosSocioAdjuntos(adjunto), salida);
            // The new identity is written back onto the adjunto, so the caller has the id without
            // querying again.
            adjunto.id = Convert.ToInt32(salida.Value);
        }

        /// <summary>
        /// Función para borrar un adjunto de la base de datos.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="id">Identificador del adjunto.</param>
        public void EliminarAdjunto(string instancia, int numEmpresa, int id)
        {
            string query = "DELETE socieAdjuntos WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            if (result == 0)
            {
                // Deleting an id that does not exist is reported as not found.
                throw new System.Management.Instrumentation.InstanceNotFoundException(id + " socieAdjuntos");
            }
        }

        /// <summary>
        /// Función para obtener una lista de adjuntos de datos sociales del cliente.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="codigo">Identificador del cliente.</param>
        /// <param name="linea">Linea del cliente.</param>
        /// <returns>Datatable con los adjuntos.</returns>
        public System.Data.DataTable obtenerAdjuntosDatosSociales(string instancia, int numEmpresa, int codigo, int linea, int tipo)
        {
            string query = string.Empty;
            // Hacer que el método de consulta de adjuntos sea el generalizado
            List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> adjuntosIncluir = new List<ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta> { ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosSocial };
            
            FiltrosConsultaAdjuntos filtros = new FiltrosConsultaAdjuntos();
            // Limits the generic attachment query to data-records attachments. The rows are then
            // narrowed by the @tipo, @icodcli and @linea parameters bound below.
            filtros.filtrarPorTipoDatosSociales = true;

            AliasCamposConsultaAdjuntos alias = new AliasCamposConsultaAdjuntos();
            alias.socieadjunto_nombrecarta = "nombre";
            alias.socieadjunto_fecha = "fecha";

            query = Modelo.Factorias.FactoriaDAOs.AdjuntosClientesDAO.obtenerConsultaSQLAdjuntos(adjuntosIncluir, filtros, false, false, null, false, false, alias);
            // "@icodcli" is passed here as the client parameter name of the built query, so the
            // parameter added below must keep exactly that name.
            query = Entidades.propiedadesAdjun.SQLBuildPropAdj(query, false, "fecha", "idAdjunto", "propiedadesAdjun", true, "@icodcli");

            // Generar los parámetros con el tipo
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "tipo", tipo));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", codigo));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Función para obtener un adjunto de la base de datos.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="id">Identificativo del adjunto.</param>
        /// <returns>socieAdjuntos</returns>
        public Entidades.socieAdjuntos buscarAdjunto(string instancia, int numEmpresa, int id)
        {
            // LEFT JOIN keeps attachments that have no properties row. In that case COALESCE
            // reports seleccionado and publicarweb as false instead of NULL.
            string query = string.Format("SELECT A.*, A.id as idAdjun, {0} ", "P.idadjun as idPropAdjun, P.idTablaOrigen, P.fechaHora, COALESCE( P.seleccionado, CONVERT(bit,0)) as seleccionado, P.color, P.enlace, COALESCE( P.publicarweb, CONVERT(bit,0)) as publicarweb, P.creadoporcodsubusu, P.creadoporicodcli, P.guid, P.estadoFirma, P.fechaFirma, P.tipoRuta ")
                         + "FROM [socieAdjuntos] A "
                         + string.Format("LEFT JOIN PropiedadesAdjun P on P.idadjunOrigen = A.id and P.idTablaOrigen = {0} ", (short)ServicioPropiedadesAdjun.IncluyeAdjuntosEnConsulta.AdjuntosSocial)
                         + "WHERE id = @id";
                         
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            if (dt.Rows.Count > 0)
            {
                return Entidades.socieAdjuntos.FromDataRow(dt.Rows[0]);
            }
            else
            {
                // No row for that id is reported as not found, not returned as null.
                throw new System.Management.Instrumentation.InstanceNotFoundException("socieAdjuntos: " + id);
            }
        }

        /// <summary>
        /// Función para actualizar un adjunto en la base de datos.
        /// </summary>
        /// <param name="instancia">Nombre de la instancia.</param>
        /// <param name="numEmpresa">Número de la empresa.</param>
        /// <param name="adjunto">Adjunto con los datos a modificar.</param>
        public void actualizarAdjunto(string instancia, int numEmpresa, socieAdjuntos adjunto)
        {
            // Every editable column is overwritten from the object, so callers must pass a fully
            // loaded adjunto, for example one from buscarAdjunto.
            string query = "UPDATE socieAdjuntos SET titulo = @titulo,ruta = @ruta,linea = @linea,tipo = @tipo,fecha = @fecha,idCarpeta = @idCarpeta WHERE id =  @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", adjunto.id));
            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosSocioAdjuntos(adjunto));
        }
        #endregion
    }
}
