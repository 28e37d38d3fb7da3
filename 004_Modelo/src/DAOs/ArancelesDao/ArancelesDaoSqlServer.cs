/*
 * Reads and writes the tariff database of the Aranceles module on a SQL Server instance. It covers
 * a key/value configuration table (including the IPC rate), the tariff records, the tables those
 * records point to and each table's range lines. Every public method takes the instance name,
 * resolves the module's connection string through GetConexionAranceles on each call and runs one
 * or two statements through FactoriaConexionSqlServer, so the class keeps no state between calls.
 * Rows are mapped to arancel and tablaArancel entities by the private DataRow converters, and
 * CrearParametrosArancel does the reverse for updates. A tariff's Tabla points at a row of tablas,
 * whose tablalineas give Desde/Hasta ranges with a Euros amount that BuscarEurosEnTablaArancel
 * looks up.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.DAOs.Factorias;
using Modelo.Conversores;
using Modelo.Entidades.Aranceles;

namespace Modelo.DAOs.ArancelesDao
{
    public class ArancelesDaoSqlServer
    {
        #region Tabla configuración   
        /// <summary>
        /// Obtiene la tasa del IPC guardada en la tabla de configuración
        /// </summary>
        /// <param name="instancia"></param>
        /// <returns></returns>
        public decimal ObtenerIPC(string instancia)
        {
            // The raw value is whatever the valor column holds for the key IPC, or null when that
            // key has no row.
            object valorIPC = ObtenerValorConfiguracion(instancia, "IPC");
            decimal IPC = 0;
            // Convert.ToString turns null or DBNull into an empty string, and TryParse leaves IPC
            // at 0 when parsing fails, so a missing or unreadable rate yields 0 rather than an
            // exception.
            decimal.TryParse(Convert.ToString(valorIPC), out IPC);

            return IPC;
        }

        /// <summary>
        /// Guarda la tasa del IPC en la tabla de configuración
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="valor"></param>
        public void GuardarIPC(string instancia, decimal valor)
        {
            GuardarValorConfiguracion(instancia, "IPC", valor);
        }

        /// <summary>
        /// Obtiene un elemento de la tabla de configuración
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="clave"></param>
        /// <returns></returns>
        public object ObtenerValorConfiguracion(string instancia, string clave)
        {
            // Matches on Clave only; if several rows share a key, the first row the server returns
            // is used.
            string comandoSQL =
                @"SELECT * FROM configuracion where Clave = @clave";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.String, "clave", clave));

            object resultado = null;
            DataTable dtConfiguracion = FactoriaConexionSqlServer.ejecutarConsultaLectura(GetConexionAranceles(instancia), comandoSQL, parametros);

            // A key with no row returns null, which callers such as ObtenerIPC must handle; a row
            // whose valor is NULL returns DBNull.Value instead.
            if (dtConfiguracion.Rows.Count > 0)
                resultado = dtConfiguracion.Rows[0]["valor"];

            return resultado;
        }

        /// <summary>
        /// Guarda un elemento de la tabla de configuración
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="clave"></param>
        /// <param name="valor"></param>
        public void GuardarValorConfiguracion(string instancia, string clave, object valor)
        {
            // Insert-or-update in one batch keyed on clave, so the first save of a key creates its
            // row and later saves overwrite that same row instead of adding another.
            string comandoSQL =
                @"IF NOT EXISTS(SELECT id FROM configuracion WHERE clave = @clave)
				INSERT INTO configuracion (clave, valor) VALUES (@clave, @valor)
				ELSE UPDATE configuracion SET valor = @valor WHERE clave = @clave";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.String, "clave", clave));
            // The value is bound as a string type whatever its runtime type, which is why
            // ObtenerIPC has to parse it back into a decimal.
            parametros.Add(new Parametro(DbType.String, "valor", valor));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(GetConexionAranceles(instancia), comandoSQL, parametros);
        }

        #endregion

        #region Bases de datos y tablas

        /// <summary>
        /// Comprueba que existe la base de datos. En caso contrario la genera.
        /// </summary>
        /// <param name="instancia"></param>
        public void ComprobarBaseDeDatos(string instancia)
        {
            // The database name comes from the module configuration, not from the instance
            // argument; only the database itself is checked and created here, while tables are
            // handled by ExisteTabla and CrearTabla.
            string nombreBaseDeDatos = Modelo.Configuracion.ObtenerConfiguracion.getNombreBDModuloIndependiente(Configuracion.ObtenerConfiguracion.moduloIndependiente.Aranceles);
            bool existeBD = Modelo.Factorias.FactoriaDAOs.BaseDatosDaoSqlServer.ExisteBaseDatos(instancia, nombreBaseDeDatos);
            if (!existeBD)
                Modelo.Factorias.FactoriaDAOs.BaseDatosDaoSqlServer.CrearBaseDatos(instancia, nombreBaseDeDatos);
        }

        /// <summary>
        /// Comprueba que existe la tabla en la base de datos
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="tabla"></param>
        /// <returns></returns>
        public bool ExisteTabla(string instancia, string tabla)
        {
            // INFORMATION_SCHEMA.TABLES lists views as well as base tables and covers every schema
            // of the connected database, so a view or a same-named table in another schema also
            // counts as existing.
            string comandoSQL =
                @"SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @tabla";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.String, "tabla", tabla));

            DataTable dtConsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(GetConexionAranceles(instancia), comandoSQL, parametros);

            // Only the presence of a row matters; the returned columns are ignored.
            return dtConsulta.Rows.Count > 0;
        }

        /// <summary>
        /// Crea una tabla en la base de datos a través de una consulta SQL (solo debe usar con el nombre de una tabla de la BD)
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="comandoSQL"></param>
        public void CrearTabla(string instancia, string comandoSQL)
        {
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(GetConexionAranceles(instancia), comandoSQL);
        }

        /// <summary>
        /// Resolved afresh on every call; nothing is cached in this class, and the Aranceles value
        /// selects this module's connection among the independent modules.
        /// </summary>
        private string GetConexionAranceles(string instancia)
        {
            string conexion = Modelo.Configuracion.ObtenerConfiguracion.getConexionModuloIndependiente(instancia, Modelo.Configuracion.ObtenerConfiguracion.moduloIndependiente.Aranceles);
            return conexion;
        }

        #endregion

        #region Aranceles

        /// <summary>
        /// Obtiene un listado de arancels para las tablas
        /// </summary>
        /// <param name="instancia"></param>
        /// <returns></returns>
        public DataTable ObtenerListadoAranceles(string instancia)
        {
            // Only Id and Descripcion are fetched, which suits a listing; BuscarArancel returns
            // the full record.
            string comandoSQL = @"SELECT Id, Descripcion FROM aranceles";

            DataTable dtConsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(GetConexionAranceles(instancia), comandoSQL);

            return dtConsulta;
        }

        /// <summary>
        /// Obtiene los aranceles de la BD de Aranceles y añade un campo, "cumpleFiltro", para cada uno, resultante de aplicar el filtro pasado
        /// </summary>
        /// <param name="filtro"></param>
        /// <returns></returns>
        public DataTable ObtenerDatosArancelesConFiltro(string instancia, string filtro)
        {
            // With an empty filter, every row is marked as matching through the constant 1.
            string condicionFiltroSQL = "1 AS cumpleFiltro";
            if (!Cadenas.strVacio(filtro))
            {
                // The filter is a SQL boolean expression in which an asterisk beside a quote
                // stands for a LIKE wildcard. Only the '* and *' pairs are rewritten, so an
                // asterisk inside a literal such as 'a*b' stays as it is. Example: Descripcion
                // LIKE '*casa*' becomes Descripcion LIKE '%casa%'.
                filtro = filtro.Replace("'*", "'%");
                filtro = filtro.Replace("*'", "%'");
                // CASE turns the condition into a 0/1 column instead of a WHERE clause, so all
                // tariffs come back and the caller can tell which ones match.
                condicionFiltroSQL = string.Format("CASE WHEN ({0}) THEN 1 ELSE 0 END AS cumpleFiltro", filtro);
            }

            // The computed column comes first, then every column of aranceles; with the example
            // above the statement reads SELECT CASE WHEN (Descripcion LIKE '%casa%') THEN 1 ELSE 0
            // END AS cumpleFiltro, * FROM aranceles.
            string comandoSQL = string.Format(@"SELECT {0}, * FROM aranceles", condicionFiltroSQL);

            DataTable dtConsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(GetConexionAranceles(instancia), comandoSQL);

            return dtConsulta;
        }

        /// <summary>
        /// Busca un arancel en la BD de aranceles, y lo genera como entidad
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public Entidades.Aranceles.arancel BuscarArancel(string instancia, int id)
        {
            string comandoSQL =
                @"SELECT * FROM aranceles where Id = @Id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "Id", id));

            // Stays null when no tariff has the id, so callers must check for null.
            Entidades.Aranceles.arancel resultado = null;
            DataTable dtArancel = FactoriaConexionSqlServer.ejecutarConsultaLectura(GetConexionAranceles(instancia), comandoSQL, parametros);

            if (dtArancel.Rows.Count > 0)
                resultado = ObtenerArancelDesdeDataRow(dtArancel.Rows[0]);

            return resultado;
        }

        /// <summary>
        /// Obtiene un arancel a partir de la fila de un DataTable
        /// </summary>
        /// <param name="filaArancel"></param>
        /// <returns></returns>
        private arancel ObtenerArancelDesdeDataRow(DataRow filaArancel)
        {
            Entidades.Aranceles.arancel arancelDatos = new Entidades.Aranceles.arancel();

            // Id and IdPadre go through Convert.ToInt32, which throws on DBNull, so both columns
            // must hold values; text columns instead turn NULL into an empty string through
            // Convert.ToString.
            arancelDatos.Id = Convert.ToInt32(filaArancel["Id"]);
            arancelDatos.IdPadre = Convert.ToInt32(filaArancel["IdPadre"]);
            arancelDatos.Descripcion = Convert.ToString(filaArancel["Descripcion"]);
            arancelDatos.Articulo = Convert.ToString(filaArancel["Articulo"]);
            arancelDatos.Contenido = Convert.ToString(filaArancel["Contenido"]);
            arancelDatos.Fijo = FactoriaConexionSqlServer.getNullableDecimal(filaArancel["Fijo"]);
            arancelDatos.Incremento = FactoriaConexionSqlServer.getNullableDouble(filaArancel["Incremento"]);
            arancelDatos.Reduccion = FactoriaConexionSqlServer.getNullableDouble(filaArancel["Reduccion"]);
            arancelDatos.IncrementoEuros = FactoriaConexionSqlServer.getNullableDecimal(filaArancel["IncrementoEuros"]);
            arancelDatos.ReduccionEuros = FactoriaConexionSqlServer.getNullableDecimal(filaArancel["ReduccionEuros"]);
            var idTabla = FactoriaConexionSqlServer.getNullableInt(filaArancel["Tabla"]);
            // Zero or a negative id is normalised to null, so Tabla is either a positive id into
            // tablas or null; for example, a stored 0 yields null.
            arancelDatos.Tabla = (idTabla != null && idTabla > 0) ? idTabla : null;
            arancelDatos.MinLibre = FactoriaConexionSqlServer.getNullableDecimal(filaArancel["MinLibre"]);
            arancelDatos.MaxLibre = FactoriaConexionSqlServer.getNullableDecimal(filaArancel["MaxLibre"]);
            arancelDatos.EscalaX = Convert.ToString(filaArancel["EscalaX"]);
            arancelDatos.Porcentaje = FactoriaConexionSqlServer.getNullableDouble(filaArancel["Porcentaje"]);
            arancelDatos.MinPorcentaje = FactoriaConexionSqlServer.getNullableDouble(filaArancel["MinPorcentaje"]);
            arancelDatos.MaxPorcentaje = FactoriaConexionSqlServer.getNullableDouble(filaArancel["MaxPorcentaje"]);

            return arancelDatos;
        }

        /// <summary>
        /// Crea una lista de parámetros de la consulta a partir de un arancel
        /// </summary>
        /// <param name="arancel"></param>
        /// <returns></returns>
        private List<Parametro> CrearParametrosArancel(arancel arancel)
        {
            List<Parametro> parametros = new List<Parametro>();

            // The parameter names match the @ placeholders in ActualizarArancel's UPDATE; IdPadre
            // is not bound, so an update never changes a tariff's parent.
            parametros.Add(new Parametro(DbType.String, "Descripcion", arancel.Descripcion));
            parametros.Add(new Parametro(DbType.String, "Articulo", arancel.Articulo));
            parametros.Add(new Parametro(DbType.String, "Contenido", arancel.Contenido));
            parametros.Add(new Parametro(DbType.Double, "Fijo", arancel.Fijo));
            parametros.Add(new Parametro(DbType.Double, "Incremento", arancel.Incremento));
            parametros.Add(new Parametro(DbType.Double, "Reduccion", arancel.Reduccion));
            parametros.Add(new Parametro(DbType.Decimal, "IncrementoEuros", arancel.IncrementoEuros));
            parametros.Add(new Parametro(DbType.Decimal, "ReduccionEuros", arancel.ReduccionEuros));
            parametros.Add(new Parametro(DbType.Int32, "Tabla", arancel.Tabla));
            parametros.Add(new Parametro(DbType.Decimal, "MinLibre", arancel.MinLibre));
            parametros.Add(new Parametro(DbType.Decimal, "MaxLibre", arancel.MaxLibre));
            parametros.Add(new Parametro(DbType.String, "EscalaX", arancel.EscalaX));
            parametros.Add(new Parametro(DbType.Double, "Porcentaje", arancel.Porcentaje));
            parametros.Add(new Parametro(DbType.Double, "MinPorcentaje", arancel.MinPorcentaje));
            parametros.Add(new Parametro(DbType.Double, "MaxPorcentaje", arancel.MaxPorcentaje));

            // Id is added last and is used only in the WHERE clause, never in SET, so the record's
            // key keeps its value.
            parametros.Add(new Parametro(DbType.Int32, "Id", arancel.Id));

            return parametros;
        }

        /// <summary>
        /// Actualiza un registro de arancel con los datos de la entidad pasados. Las claves de la BD se asume que mantienen su valor
        /// </summary>
        /// <param name="arancel"></param>
        public int ActualizarArancel(string instancia, Entidades.Aranceles.arancel arancel)
        {
            string comandoSQL =
                @"UPDATE aranceles SET 
				Descripcion = @Descripcion, Articulo = @Articulo, Contenido = @Contenido, Fijo = @Fijo,
				Incremento = @Incremento, Reduccion = @Reduccion, IncrementoEuros = @IncrementoEuros, ReduccionEuros = @ReduccionEuros,
				Tabla = @Tabla, MinLibre = @MinLibre, MaxLibre = @MaxLibre, EscalaX = @EscalaX, Porcentaje = @Porcentaje, MinPorcentaje = @MinPorcentaje,
				MaxPorcentaje = @MaxPorcentaje
				WHERE Id = @Id";

            // Returns what the write helper returns for the UPDATE; an id that matches no row
            // changes nothing.
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(GetConexionAranceles(instancia), comandoSQL, CrearParametrosArancel(arancel));
        }

        #endregion

        #region Tablas

        /// <summary>
        /// Obtiene los ids, nombres y etiquetas de todas las tablas
        /// </summary>
        /// <param name="instancia"></param>
        /// <returns></returns>
        public DataTable ObtenerListadoTablasArancel(string instancia)
        {
            // Only the columns needed to list tables are fetched; Directivas and the Extra values
            // are read only by BuscarTablaArancel.
            string comandoSQL = @"SELECT Id, NombreTabla, Etiqueta, Abreviatura FROM tablas";

            DataTable dtConsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(GetConexionAranceles(instancia), comandoSQL);

            return dtConsulta;
        }

        /// <summary>
        /// Busca una tabla de arancel en la BD de aranceles por medio de su id, y la genera como entidad
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idTabla"></param>
        /// <returns></returns>
        public tablaArancel BuscarTablaArancel(string instancia, int idTabla)
        {
            string comandoSQL = @"SELECT * FROM tablas WHERE Id = @Id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "Id", idTabla));

            // Stays null when no table has that id.
            tablaArancel resultado = null;
            DataTable dtTabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(GetConexionAranceles(instancia), comandoSQL, parametros);

            if (dtTabla.Rows.Count > 0)
                resultado = ObtenerTablaArancelDesdeDataRow(dtTabla.Rows[0]);

            return resultado;
        }

        /// <summary>
        /// Obtiene una tabla de arancel a partir de la fila de un DataTable
        /// </summary>
        /// <param name="fila"></param>
        /// <returns></returns>
        private tablaArancel ObtenerTablaArancelDesdeDataRow(DataRow fila)
        {
            // Uses the same conversion rules as the tariff mapper: Id needs a value for
            // Convert.ToInt32, and text columns read NULL as empty strings.
            return new tablaArancel()
            {
                Id = Convert.ToInt32(fila["Id"]),
                NombreTabla = Convert.ToString(fila["NombreTabla"]),
                Etiqueta = Convert.ToString(fila["Etiqueta"]),
                Directivas = Convert.ToString(fila["Directivas"]),
                ExtraPorc = FactoriaConexionSqlServer.getNullableDouble(fila["ExtraPorc"]),
                ExtraFijo = FactoriaConexionSqlServer.getNullableDecimal(fila["ExtraFijo"]),
                ExtraExceso = FactoriaConexionSqlServer.getNullableDecimal(fila["ExtraExceso"]),
                Abreviatura = Convert.ToString(fila["Abreviatura"])
            };
        }

        /// <summary>
        /// Actualiza una tabla de arancel en la BD, a partir de su id y los valores de los parámetros ExtraPorc, ExtraFijo y ExtraExceso
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="tabla"></param>
        public void ActualizarTablaArancel(string instancia, tablaArancel tabla)
        {
            // Only the three Extra columns are written; name, label, directives and abbreviation
            // stay untouched whatever the entity holds.
            string comandoSQL =
                @"UPDATE tablas
				SET ExtraPorc = @ExtraPorc, ExtraFijo = @ExtraFijo, ExtraExceso = @ExtraExceso 
				WHERE Id = @Id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Double, "ExtraPorc", tabla.ExtraPorc));
            parametros.Add(new Parametro(DbType.Decimal, "ExtraFijo", tabla.ExtraFijo));
            parametros.Add(new Parametro(DbType.Decimal, "ExtraExceso", tabla.ExtraExceso));

            parametros.Add(new Parametro(DbType.Int32, "Id", tabla.Id));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(GetConexionAranceles(instancia), comandoSQL, parametros);
        }

        /// <summary>
        /// Busca el valor de Euros en la tabla de líneas de arancel, en la línea donde la cantidad se encuentre entre los valores 
        /// Desde y Hasta de la línea, ambos incluidos. Si ninguna línea incluye la cantidad, devuelve el valor máximo de Euros de la tabla.
        /// </summary>
        /// <param name="idTabla"></param>
        /// <param name="cantidad"></param>
        /// <returns></returns>
        public decimal BuscarEurosEnTablaArancel(string instancia, int idTabla, decimal cantidad)
        {
            decimal euros = 0;
            string comandoSQL = "SELECT Euros FROM tablalineas WHERE idTabla = @idTabla AND COALESCE(Hasta, 0) >= @cantidad AND COALESCE(Desde, 0) <= @cantidad2";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "idTabla", idTabla));
            // The same quantity is bound twice under two names, one for each comparison.
            parametros.Add(new Parametro(System.Data.DbType.Double, "cantidad", cantidad));
            parametros.Add(new Parametro(System.Data.DbType.Double, "cantidad2", cantidad));

            // When ranges overlap, several rows match and the first row returned is used; the
            // query sets no order.
            DataTable dtConsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(GetConexionAranceles(instancia), comandoSQL, parametros);

            // Si existe una línea con un rango que incluya la cantidad pasada, devolverá el valor de Euros de la misma.
            // En caso contrario, buscará el valor mayor de Euros y lo devolverá
            if (dtConsulta.Rows.Count > 0)
                euros = FactoriaConexionSqlServer.getNullableDecimal(dtConsulta.Rows[0]["Euros"]) ?? 0;
            else
            {
                // Fallback for a quantity outside every range: the largest Euros of the table is
                // returned, so in the example above the value 9000 gives 80. The parameter list
                // from the first query is reused, and only @idTabla appears in this statement.
                comandoSQL = "SELECT MAX(Euros) as maximo FROM tablalineas WHERE idTabla = @idTabla";
                dtConsulta = FactoriaConexionSqlServer.ejecutarConsultaLectura(GetConexionAranceles(instancia), comandoSQL, parametros);

                // MAX always returns one row, which is NULL when the table has no lines or no
                // Euros values, and that case ends up as 0; a matched line whose Euros is NULL
                // also yields 0 in the first branch.
                if (dtConsulta.Rows.Count > 0)
                    euros = FactoriaConexionSqlServer.getNullableDecimal(dtConsulta.Rows[0]["maximo"]) ?? 0;
            }

            return euros;
        }

        #endregion

        #region Líneas de las tablas

        /// <summary>
        /// Busca todas las líneas de una tabla por su id
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idTabla"></param>
        /// <returns></returns>
        public DataTable ObtenerDatosDeTablaArancel(string instancia, int idTabla)
        {
            // Sorted by Desde so the lines come in range order; in SQL Server, rows with a NULL
            // Desde sort first.
            string comandoSQL = @"SELECT * FROM tablalineas WHERE IdTabla = @IdTabla ORDER BY Desde";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "IdTabla", idTabla));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(GetConexionAranceles(instancia), comandoSQL, parametros);
        }

        /// <summary>
        /// Crea una nueva línea en una tabla por medio de su id
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idTabla"></param>
        /// <returns></returns>
        public int CrearTablaLinea(string instancia, int idTabla)
        {
            // Only IdTabla is set, so the new line starts with the columns' defaults and is filled
            // in later through ActualizarTablaLinea. SCOPE_IDENTITY returns the identity generated
            // by this INSERT in the same scope, not one produced by a trigger.
            string comandoSQL =
                @"INSERT INTO tablalineas (IdTabla) VALUES (@IdTabla) 
				SET @Id = SCOPE_IDENTITY()";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "IdTabla", idTabla));

            // The output parameter is passed apart from the Parametro list, as a SqlParameter
            // whose Direction lets the server write the new id back into it.
            SqlParameter parametroSalidaId = new SqlParameter();
            parametroSalidaId.DbType = DbType.Int32;
            parametroSalidaId.ParameterName = "@Id";
            parametroSalidaId.Value = 0;
            parametroSalidaId.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(GetConexionAranceles(instancia), comandoSQL, parametros, parametroSalidaId);

            // The value is read only after the write helper has run; it still holds the initial 0
            // if nothing was written back.
            return Convert.ToInt32(parametroSalidaId.Value);
        }

        /// <summary>
        /// Actualiza un valor de una línea de una tabla
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idLinea"></param>
        /// <param name="campo"></param>
        /// <param name="valor"></param>
        public void ActualizarTablaLinea(string instancia, int idLinea, string campo, decimal? valor)
        {
            // A column name cannot be a parameter, so it is bracketed into the SQL text with any ]
            // doubled, which keeps it a single identifier. For example, campo Hasta gives UPDATE
            // tablalineas SET [Hasta] = @valor WHERE Id = @Id.
            string comandoSQL = string.Format(@"UPDATE tablalineas SET [{0}] = @valor WHERE Id = @Id", (campo ?? string.Empty).Replace("]", "]]"));

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Decimal, "valor", valor));

            parametros.Add(new Parametro(DbType.Int32, "Id", idLinea));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(GetConexionAranceles(instancia), comandoSQL, parametros);
        }

        /// <summary>
        /// Elimina una línea de una tabla
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idLinea"></param>
        public void EliminarTablaLinea(string instancia, int idLinea)
        {
            // Removes one line by its own id; the other lines keep their ranges, so a gap between
            // one line's Hasta and the next line's Desde can appear.
            string comandoSQL =
                @"DELETE FROM tablalineas WHERE Id = @Id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "Id", idLinea));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(GetConexionAranceles(instancia), comandoSQL, parametros);
        }

        /// <summary>
        /// Obtiene el valor máximo de una columna de Hasta de una tabla por su id
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="idTabla"></param>
        /// <returns></returns>
        public decimal ObtenerMaxHastaTabla(string instancia, int idTabla)
        {
            //obtiene el valor máx de la tabla
            string comandoSQL = @"SELECT Max(Hasta) FROM tablalineas WHERE IdTabla = @IdTabla";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "IdTabla", idTabla));

            // The query yields a single value: the highest Hasta, or NULL when the table has no
            // lines or none with a Hasta.
            object maxHasta = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(GetConexionAranceles(instancia), comandoSQL, parametros);

            // DBNull is mapped to decimal.MaxValue, so a table with no upper bound reports an
            // unlimited maximum instead of 0.
            return (maxHasta is DBNull) ? decimal.MaxValue : Convert.ToDecimal(maxHasta);
        }

        #endregion
    }
}
