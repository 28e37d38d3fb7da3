/*
 * Builds and runs parameterized SQL Server statements for entity classes by reflection. The table
 * name is the class name, the columns are the read-write properties, and the Campo attribute on a
 * property marks primary keys, identity, computed, ignored and line-number columns. Methods that
 * build statements from an entity or from key values get the type's properties through
 * GetProperties<T>, read each Campo through getAtributoMNCampo, and map CLR types to DbType
 * through the lazily built typeMap. The statement text and its Parametro list go to
 * FactoriaConexionSqlServer, and GenericEntityHelper.FromDataRow turns the rows that come back
 * into entities. Key-based operations take key values as an object array ordered by each key's
 * PrimaryKeyOrder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Entidades.Generic;
using Modelo.DAOs.Factorias;
using System.Reflection;
using Modelo.DAOs.Auxiliar;
using Modelo.DAOs.Attributes;
using Modelo.Entidades;


namespace Modelo.DAOs
{
    /// <summary>
    /// Clase base de los DAOs que implementa las operaciones básicas de Base de Datos.
    /// Supone el uso de un array de claves para identificar unívocamente cada fila de la base de datos,
    /// la clase base está preparada para claves primarias compuestas de cualquier número de campos y de cualquier tipo válido para SqlServer.
    /// Los tipos de los campos claves se infieren de la propidad "PrimaryKey" de la clase
    /// Las clases especializadas tan sólo deberán pasar el orden de las claves primarias de cada método
    /// Ayudan también en las consultas más sencillas.
    /// ADVERTENCIA: Este método en C# .NET sólo traerá los campos de la clase que tengan Get y Set,
    /// si se quiere que trabaje con un campo, se ha de poner Get y Set, aunque una de las dos esté vacía.
    /// </summary>
    public abstract class GenericDao
    {
        #region PrivateMethods

        
        /// <summary>
        /// _typeMap is assigned only after the local dictionary is completely filled, and volatile
        /// makes that write visible to other threads. As a result, the unlocked null check in
        /// typeMap never hands out a half-built map.
        /// </summary>
        private static volatile Dictionary<Type, DbType> _typeMap;
        private static Dictionary<Type, DbType> typeMap {
            get {
                // This is double-checked initialization. The outer check skips the lock once the
                // map exists, and the inner check stops a thread that waited on _lock from
                // building the map a second time.
                if (_typeMap == null) {
                    lock (_lock) {
                        if (_typeMap == null) {
                            var mapa = new Dictionary<Type, DbType>();
                            mapa[typeof(Byte)] = DbType.Byte;
                            mapa[typeof(SByte)] = DbType.SByte;
                            mapa[typeof(Int16)] = DbType.Int16;
                            mapa[typeof(UInt16)] = DbType.UInt16;
                            mapa[typeof(Int32)] = DbType.Int32;
                            mapa[typeof(UInt32)] = DbType.UInt32;
                            mapa[typeof(Int64)] = DbType.Int64;
                            mapa[typeof(UInt64)] = DbType.UInt64;
                            mapa[typeof(Single)] = DbType.Single;
                            mapa[typeof(Double)] = DbType.Double;
                            mapa[typeof(Decimal)] = DbType.Decimal;
                            mapa[typeof(Boolean)] = DbType.Boolean;
                            mapa[typeof(String)] = DbType.String;
                            mapa[typeof(Char)] = DbType.StringFixedLength;
                            mapa[typeof(Guid)] = DbType.Guid;
                            mapa[typeof(DateTime)] = DbType.DateTime;
                            mapa[typeof(DateTimeOffset)] = DbType.DateTimeOffset;
                            mapa[typeof(byte[])] = DbType.Binary;
                            // Nullable types map to the same DbType as their underlying types, so
                            // a nullable property binds like its non-nullable form.
                            mapa[typeof(Byte?)] = DbType.Byte;
                            mapa[typeof(SByte?)] = DbType.SByte;
                            mapa[typeof(Int16?)] = DbType.Int16;
                            mapa[typeof(UInt16?)] = DbType.UInt16;
                            mapa[typeof(Int32?)] = DbType.Int32;
                            mapa[typeof(UInt32?)] = DbType.UInt32;
                            mapa[typeof(Int64?)] = DbType.Int64;
                            mapa[typeof(UInt64?)] = DbType.UInt64;
                            mapa[typeof(Single?)] = DbType.Single;
                            mapa[typeof(Double?)] = DbType.Double;
                            mapa[typeof(Decimal?)] = DbType.Decimal;
                            mapa[typeof(Boolean?)] = DbType.Boolean;
                            mapa[typeof(Char?)] = DbType.StringFixedLength;
                            mapa[typeof(Guid?)] = DbType.Guid;
                            mapa[typeof(DateTime?)] = DbType.DateTime;
                            mapa[typeof(DateTimeOffset?)] = DbType.DateTimeOffset;
                            _typeMap = mapa;
                        }
                    }
                }
                return _typeMap;
            }
        }
        /// <summary>
        /// The type is looked up directly, so a type missing from the map, such as any enum, throws
        /// KeyNotFoundException instead of returning a default.
        /// </summary>
        internal static DbType devuelveDBType(Type campo)
        {
            return typeMap[campo];
        }

        /// <summary>
        /// Devuelve la anotación del Campo de una propiedad.
        /// </summary>
        /// <param name="propiedad">La propiedad a comprobar.</param>
        /// <returns>La anotación de dicha propiedad.</returns>
        internal static Campo getAtributoMNCampo(PropertyInfo propiedad)
        {
            // Inherited attributes are searched too, and the first Campo found is returned. Null
            // means the property has no Campo, and callers treat it as an ordinary column.
            var atts = propiedad.GetCustomAttributes(typeof(Campo), true);
            if (atts != null && atts.Length > 0)
                return (Campo)atts[0];
            return null;
        }
        /// <summary>
        /// Construye el where a partir de la clave que recibe como parámetro. Los campos deben ser PrimaryKey
        /// </summary>
        /// <param name="claves">Valores que se buscarán. El número debe corresponderse con el número de campos PrimaryKey.</param>
        /// <returns>La query para la cláusula Where</returns>
        private static SqlFilter getWhere<T>(object[] claves)
        {
            SqlFilter where = new SqlFilter(OperadorLogico.AND);
            PropertyInfo[] propiedades =  GetProperties<T>();
            foreach (var propiedad in propiedades)
            {
                if (propiedad.CanRead && propiedad.CanWrite)
                {
                    var atributo = getAtributoMNCampo(propiedad);

                    // Each key property adds one equality test, and its value is picked from
                    // claves by PrimaryKeyOrder rather than by the property's position. For
                    // example, keys Serie (order 0) and Numero (order 1) with claves {"A", 7} give
                    // Serie = "A" AND Numero = 7.
                    if (atributo != null && atributo.PrimaryKey)
                    {
                        // A key order that falls outside claves means too few values were passed.
                        // The message reports order + 1 as the count this key needs.
                        if (atributo.PrimaryKeyOrder >= claves.Length)//Generar excepción por incoherencia en el número de parámetros
                            throw new Exception(string.Format(
                                "El número de claves pasadas como parámetro ({0}) no se corresponde con la definición de la clase ({1})",
                                claves.Length, atributo.PrimaryKeyOrder + 1));
                        where.Add(propiedad.Name, TipoComparacion.EQ, claves[atributo.PrimaryKeyOrder], (typeMap[propiedad.PropertyType]));
                    }
                }
            }
            // Zero conditions means no read-write property is marked PrimaryKey. In that case a
            // key lookup or delete is refused instead of matching every row.
            if (where.ParamsCount == 0) //Comprobar que no hay algún bug
                throw new Exception("La clase no tiene una clave primaria especificada");

            return where;
        }
        /// <summary>
        /// Cuts a string to at most longitud characters; for example, "abcdef" with 4 becomes
        /// "abcd", and null stays null. Because of the string cast, MaxLength may only be used on
        /// string properties.
        /// </summary>
        private static string truncar(object valor, int longitud) {
            if (valor == null) return null;
            var v = (string)valor;
            if (v.Length <= longitud) return v;
            return v.Substring(0, longitud);
        }
        /// <summary>
        /// Produces SELECT * from the table named after T. When CreateWhere yields nothing, or the
        /// filter is null, no WHERE is added, and a null filter also gives a null parameter list.
        /// </summary>
        private static SqlQuery GetSqlQuery<T>(SqlFilter where) {
            Type tipoClase = typeof(T);

            //Generar el where
            var whereS = where?.CreateWhere();
            string consulta = string.Format("SELECT * FROM {0} {1}", tipoClase.Name, string.IsNullOrEmpty(whereS) ? string.Empty : (" WHERE " + whereS));
            return new SqlQuery(consulta, where?.CreateParams());
        }
        internal static PropertyInfo[] GetProperties<T>()
        {
            // GenericCache<T> holds one array per closed type, so the reflection runs once per
            // entity type.
            if (GenericCache<T>.Properties == null)
            {
                Type tipoClase = typeof(T);
                // For subclasses of PersXadj, only the public instance properties declared on
                // PersXadj itself are used. Properties added by the subclass therefore never
                // appear in generated SQL.
                if (tipoClase.IsSubclassOf(typeof(PersXadj)))
                    GenericCache<T>.Properties = (typeof(PersXadj)).GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance);
                else
                    GenericCache<T>.Properties = tipoClase.GetProperties();
            }
            return GenericCache<T>.Properties;
        }

        #endregion

        #region PublicMethods
        public static int CalcularLinea<T>(string ConnectionString, T entidad) where T : IGenericEntity, new ()
        {
            List<Parametro> pars = new List<Parametro>();
            // This stays null unless some key property has CampoLinea. The statement below reads
            // propLinea.Name, so such a property is required.
            PropertyInfo propLinea = null;
            Type tipoClase = entidad.GetType();

            // The first condition is prefixed with WHERE and later ones with AND. If the line
            // column is the only key, where stays empty and MAX spans the whole table.
            string where = string.Empty; string and = " WHERE ";

            
            PropertyInfo[] propiedades = GetProperties<T>();
            foreach (var propiedad in propiedades)
            {
                if (!propiedad.CanRead || !propiedad.CanWrite)
                {
                    continue;
                }

                var atributo = getAtributoMNCampo(propiedad);

                //Si es PK
                if (atributo != null && atributo.PrimaryKey)
                {
                    //Si es el campo línea me lo guardo para luego, si no metemos su valor en el where
                    if (atributo.CampoLinea)
                    {
                        propLinea = propiedad;
                        continue;
                    }

                    // The Where suffix keeps key parameters apart from plain column parameters,
                    // the same naming Actualizar uses.
                    string nombreNuevoParametro = string.Format("{0}Where", propiedad.Name);
                    object valorPropiedad = propiedad.GetValue(entidad, null);

                    where += string.Format(" {0} {1} = @{2} ", and, propiedad.Name, nombreNuevoParametro);
                    and = "AND";
                    pars.Add(new Parametro((typeMap[propiedad.PropertyType]), nombreNuevoParametro, valorPropiedad));
                }
            }

            string consulta = string.Format(
                @"SELECT 
					MAX({0}) as 'maxcodigo'
				FROM 
					{1} 
				{2}", propLinea.Name, tipoClase.Name, where);

            consulta = string.Format(consulta, typeof(T).Name);
            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConnectionString, consulta, pars, null);

            // A DBNull from MAX over no rows counts as 0. Otherwise the value is unboxed with
            // (int), so the column must come back as an int.
            return 1 + (
                datos.Rows[0]["maxcodigo"] is System.DBNull ?
                0 :
                (int)datos.Rows[0]["maxcodigo"]
                );
        }
        public static void Crear<T>(string ConnectionString, T entidad, bool EnableIdentityInsert = false) where T : IGenericEntity, new ()
        {
            string nombresCampos = string.Empty;
            string nombresParams = string.Empty;
            SqlParameter identityFieldParam = null;
            PropertyInfo identityField = null;
            List<Parametro> parametros = new List<Parametro>();

            Type tipoClase = entidad.GetType();

            string coma = string.Empty; PropertyInfo[] propiedades =  GetProperties<T>();
            foreach (var propiedad in propiedades)
            {
                if (propiedad.CanRead && propiedad.CanWrite)
                {
                    var atributo = getAtributoMNCampo(propiedad);
                    // With EnableIdentityInsert, this test fails for the identity property. It
                    // then falls through to the else branch and is inserted with the caller's
                    // value like any other column.
                    if (atributo != null && atributo.Identity && !EnableIdentityInsert)
                    {
                        identityFieldParam = new SqlParameter();
                        identityFieldParam.DbType = typeMap[propiedad.PropertyType];
                        identityFieldParam.ParameterName = "@" + propiedad.Name;
                        identityFieldParam.Direction = ParameterDirection.Output;
                        identityField = propiedad;
                    }
                    else
                        if (atributo == null || (!atributo.Computed && !atributo.Ignore))
                        {
                            var t = propiedad.PropertyType;
                            // TipoColumnaBd replaces the property type only for choosing the
                            // DbType, which lets a type absent from typeMap still be bound.
                            if (atributo != null && atributo.TipoColumnaBd != null) t = atributo.TipoColumnaBd;

                            nombresCampos += coma + propiedad.Name;
                            nombresParams += coma + "@" + propiedad.Name;
                            // coma is empty before the first column, so both lists are
                            // comma-separated without a leading comma.
                            coma = ",";
                            var val = propiedad.GetValue (entidad, null);
                            // Values longer than MaxLength are cut here before binding.
                            if (atributo != null && atributo.MaxLength > 0) val = truncar(val, atributo.MaxLength);
                            parametros.Add (new Parametro(typeMap[t], propiedad.Name, val));
                        }
                }
            }

            // IDENTITY_INSERT is switched on before the INSERT and off after it within the same
            // statement text, so explicit identity values are accepted only for this insert.
            string queryEH = (EnableIdentityInsert ? string.Format("SET IDENTITY_INSERT {0} ON", tipoClase.Name) : string.Empty);
            string queryEHD = (EnableIdentityInsert ? string.Format("SET IDENTITY_INSERT {0} OFF", tipoClase.Name) : string.Empty);

            string consulta = string.Format(
                @"{4}
						INSERT INTO {0} ({1}) VALUES ({2}) {3}
					  {5}",
                tipoClase.Name,
                nombresCampos,
                nombresParams,
                (identityFieldParam != null ? string.Format(" SET {0} = SCOPE_IDENTITY() ", identityFieldParam.ParameterName) : string.Empty),
                queryEH,
                queryEHD
            );

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConnectionString, consulta, parametros, identityFieldParam);

            if (identityField != null && identityFieldParam != null)
            {
                // The output value is converted with Convert.ChangeType to the property's own type
                // and written back, so the caller's entity holds the new key after the call.
                identityField.SetValue(entidad, System.Convert.ChangeType(identityFieldParam.Value, identityField.PropertyType), null);
            }
        }
        /// <summary>
        /// Loads one entity by key values ordered by PrimaryKeyOrder. It returns null when no row
        /// matches and throws when several do, since that means the Campo keys do not identify a
        /// single row.
        /// </summary>
        public static T Buscar<T> (string ConnectionString, params object[] claves) where T : class, IGenericEntity, new ()
        {
            Type tipoClase = typeof(T);
            var where = getWhere<T>(claves);
            

            //Ejecutar consulta
            var datos = GetDataTable<T>(ConnectionString, where);

            //Devolver datos
            if (datos.Rows.Count > 1) //Test de integridad de Datos
                throw new Exception("Clave primaria incorrecta (múltiples filas devueltas)");
            if (datos.Rows.Count == 1)
            {
                var ret = GenericEntityHelper.FromDataRow<T>(datos.Rows[0]);
                return ret;
            }

            return null;
        }
        /// <summary>
        /// Updates the row located by the key and returns whether any row was affected. For each
        /// key, the WHERE value comes from clavesAntiguas[PrimaryKeyOrder] when that value is
        /// supplied, and otherwise from the entity.
        /// </summary>
        public static bool Actualizar<T> (string ConnectionString, T entidad, params object[] clavesAntiguas) where T : IGenericEntity, new ()//Devuelve true o false en función de si se ha actualizado la entidad
        {
            List<Parametro> parametros = new List<Parametro>();
            string queryUpdate = string.Empty;
            string queryWhere = string.Empty;

            Type tipoClase = entidad.GetType();

            string coma = string.Empty; string and = string.Empty;
            PropertyInfo[] propiedades = GetProperties<T>();
            foreach (var propiedad in propiedades)
            {
                if (propiedad.CanRead && propiedad.CanWrite)
                {
                    bool cambiarClave = false;
                    var atributo = getAtributoMNCampo(propiedad);
                    if (atributo != null && atributo.PrimaryKey)
                    {
                        // cambiarClave is true when no old value exists for this key; the entity's
                        // value then feeds the WHERE, and the key is kept out of SET. When an old
                        // value exists, the key also goes into SET, which is how a key changes.
                        // For example, old Codigo "A" with entity Codigo "B" gives SET Codigo =
                        // @Codigo ... WHERE Codigo = @CodigoWhere, with @CodigoWhere = "A".
                        if (clavesAntiguas == null || clavesAntiguas.Length <= atributo.PrimaryKeyOrder)
                            cambiarClave = true;

                        string nombreNuevoParametro = string.Format("{0}Where", propiedad.Name);
                        object valorPropiedad = cambiarClave ? propiedad.GetValue(entidad, null) : clavesAntiguas[atributo.PrimaryKeyOrder];

                        queryWhere += string.Format(" {0} {1} = @{2} ", and, propiedad.Name, nombreNuevoParametro);
                        and = "AND";
                        parametros.Add(new Parametro((typeMap[propiedad.PropertyType]), nombreNuevoParametro, valorPropiedad));
                    }

                    if (cambiarClave)
                        continue;

                    // Computed, Identity and Ignore properties never appear in SET, so identity
                    // values and database-computed values are not overwritten.
                    if (atributo == null || (!atributo.Computed && !atributo.Identity && !atributo.Ignore))
                    {
                        var t = propiedad.PropertyType;
                        if (atributo != null && atributo.TipoColumnaBd != null) t = atributo.TipoColumnaBd;

                        queryUpdate += string.Format("{0}{1} = @{1} ", coma, propiedad.Name);
                        coma = ",";
                        var val = propiedad.GetValue(entidad, null);
                        if (atributo != null && atributo.MaxLength > 0) val = truncar(val, atributo.MaxLength);
                        parametros.Add(new Parametro((typeMap[t]), propiedad.Name, val));
                    }
                }
            }

            //Buscamos primero si hay clave primaria
            if (string.IsNullOrEmpty(queryWhere))
                throw new Exception("La clase no tiene una clave primaria especificada");

            string consulta = string.Format(
                @"UPDATE {0} SET {1} WHERE {2}", tipoClase.Name, queryUpdate, queryWhere);

            var filas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConnectionString, consulta, parametros);
            // True means at least one row was updated; false means no row matched the WHERE.
            return filas > 0;
        }
        /// <summary>
        /// Deletes by key values in PrimaryKeyOrder order, using the same WHERE that Buscar builds.
        /// A class without a key therefore throws before any SQL runs.
        /// </summary>
        public static bool Eliminar<T>(string ConnectionString, params object[] claves) where T : IGenericEntity, new ()
        {
            var where = getWhere<T>(claves);
            return Eliminar<T>(ConnectionString, where);
        }
        /// <summary>
        /// Deletes every row matching the filter and reports whether any row was removed. The
        /// filter is dereferenced directly, so it must not be null.
        /// </summary>
        public static bool Eliminar<T>(string ConnectionString, SqlFilter where) where T : IGenericEntity, new()
        {
            Type tipoClase = typeof(T);


            string consulta = string.Format("DELETE FROM {0} WHERE {1}", tipoClase.Name, where.CreateWhere());

            var filas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConnectionString, consulta, where.CreateParams());

            return filas > 0;
        }
        /// <summary>
        /// Lowest-level read: the other read helpers end here, passing the text and parameters
        /// straight to the factory.
        /// </summary>
        public static DataTable GetDataTable(string ConnectionString, string consulta, List<Parametro> parametros = null)
        {
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConnectionString, consulta, parametros, null);
        }
        public static DataTable GetDataTable(string ConnectionString, SqlQuery query)
        {
            return GetDataTable(ConnectionString, query.Consulta, query.Parametros);
        }
        /// <summary>
        /// Reads all columns of T's table, filtered only when where is given.
        /// </summary>
        public static DataTable GetDataTable<T>(string ConnectionString, SqlFilter where = null) where T : IGenericEntity, new()
        {
            return GetDataTable(ConnectionString, GetSqlQuery<T> (where));
        }
        /// <summary>
        /// Maps each row to a new T with GenericEntityHelper.FromDataRow, keeping row order. An
        /// empty table gives an empty list.
        /// </summary>
        public static List<T> ToList<T> (DataTable tabla) where T : IGenericEntity, new ()
        {
            Type tipoClase = typeof(T);
            List<T> elementos = new List<T>();
            foreach (DataRow fila in tabla.Rows)
            {
                elementos.Add (GenericEntityHelper.FromDataRow<T> (fila));
            }

            return elementos;
        }
        public static List<T> GetList<T>(string ConnectionString, SqlQuery query) where T : IGenericEntity, new()
        {
            return ToList<T> (GetDataTable(ConnectionString, query));
        }
        public static List<T> GetList<T>(string ConnectionString, SqlFilter where) where T : IGenericEntity, new()
        {
            return GetList<T>(ConnectionString, GetSqlQuery<T>(where));
        }
        /// <summary>
        /// Returns the first row of the SELECT * as T, or null when nothing matches. The query has
        /// no ORDER BY, so when several rows match, the database decides which comes first.
        /// </summary>
        public static T GetFirst<T>(string ConnectionString, SqlFilter where = null) where T : class, IGenericEntity, new()  {
            var datos = GetDataTable<T>(ConnectionString, where);
            if (datos.Rows.Count == 0)
            {
                return null;
            } 
            else
            {
                Type tipoClase = typeof(T);
                T data = GenericEntityHelper.FromDataRow<T> (datos.Rows[0]);
                return data;
            }
        }
        #endregion

        /// <summary>
        /// As a nested generic static class, it gives each closed type T its own Properties slot,
        /// which GetProperties fills on first use.
        /// </summary>
        private static class GenericCache<T>
        {
            public static PropertyInfo[] Properties { get; set; }
        }
        /// <summary>
        /// Guards the one-time build of typeMap. As a static field initializer, it is set before
        /// any static method can reach typeMap.
        /// </summary>
        private static object _lock = new object();
    }
}
