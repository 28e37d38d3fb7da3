/*
 * Generic create, read, update and delete for entities described by attributes. The table name
 * comes from EntidadClaseAttribute on T and the columns come from properties carrying
 * EntidadCampoAttribute, both read by reflection each time. Writes build INSERT or UPDATE text
 * from the fields that are not read-only and not id, and take their values through
 * ParametrosEscritura. Reads go through FindWhere, which adds an optional SqlFilter and ordering,
 * and each row is mapped back with FromDataRow. The public methods are virtual, so a derived DAO
 * can replace any of them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using Modelo.Configuracion;
using Modelo.Entidades;

namespace Modelo.DAOs.Factorias
{
    /// <summary>
    /// Acceso a datos de una entidad marcada con EntidadClase: la tabla es la del atributo, la clave es "id"
    /// (identidad) y las columnas son las propiedades con EntidadCampo (las ReadOnly no se escriben).
    /// </summary>
    public class DAO<T> where T : Entidad, new()
    {
        /// <summary>
        /// Takes the first EntidadClaseAttribute found on T, inherited ones included; a T without
        /// one makes the [0] index throw.
        /// </summary>
        protected static string Tabla
        {
            get { return ((EntidadClaseAttribute)typeof(T).GetCustomAttributes(typeof(EntidadClaseAttribute), true)[0]).Tabla; }
        }

        /// <summary>
        /// Recomputed by reflection on every access over the public properties of T; for each
        /// property the first EntidadCampoAttribute found is the one used.
        /// </summary>
        protected static List<KeyValuePair<PropertyInfo, EntidadCampoAttribute>> Campos
        {
            get
            {
                List<KeyValuePair<PropertyInfo, EntidadCampoAttribute>> campos = new List<KeyValuePair<PropertyInfo, EntidadCampoAttribute>>();
                foreach (PropertyInfo propiedad in typeof(T).GetProperties())
                {
                    object[] atributos = propiedad.GetCustomAttributes(typeof(EntidadCampoAttribute), true);
                    if (atributos.Length > 0)
                        campos.Add(new KeyValuePair<PropertyInfo, EntidadCampoAttribute>(propiedad, (EntidadCampoAttribute)atributos[0]));
                }
                return campos;
            }
        }

        protected static string Conexion(string instancia, int numEmpresa)
        {
            return ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa);
        }

        private static List<Parametro> ParametrosEscritura(T entidad, List<KeyValuePair<PropertyInfo, EntidadCampoAttribute>> campos)
        {
            // Parameter names equal the column names, matching the @Nombre placeholders that
            // Create and Update build; null property values become DBNull.
            return campos.Select(c => new Parametro(c.Value.Nombre, c.Key.GetValue(entidad, null) ?? DBNull.Value)).ToList();
        }

        public virtual void Create(string instancia, int numEmpresa, T entidad)
        {
            // id is left out because the database assigns it as an identity, and ReadOnly fields
            // are never written.
            List<KeyValuePair<PropertyInfo, EntidadCampoAttribute>> campos = Campos.Where(c => !c.Value.ReadOnly && c.Value.Nombre != "id").ToList();
            // With fields nombre and fecha this gives INSERT INTO t (nombre, fecha) VALUES
            // (@nombre, @fecha) SET @idRetorno = SCOPE_IDENTITY(), so the new identity comes back
            // in the same batch.
            string consulta = string.Format("INSERT INTO {0} ({1}) VALUES ({2}) SET @idRetorno = SCOPE_IDENTITY()", Tabla,
                string.Join(", ", campos.Select(c => c.Value.Nombre)), string.Join(", ", campos.Select(c => "@" + c.Value.Nombre)));

            // Output parameter that the batch fills; its value is read only after the write
            // returns.
            SqlParameter pRetorno = new SqlParameter();
            pRetorno.DbType = DbType.Int32;
            pRetorno.ParameterName = "@idRetorno";
            pRetorno.Value = 0;
            pRetorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa), consulta, ParametrosEscritura(entidad, campos), pRetorno);
            // Copies the generated id into the passed entity so the caller can use it right after
            // Create.
            entidad.id = Convert.ToInt32(pRetorno.Value);
        }

        public virtual void Update(string instancia, int numEmpresa, T entidad)
        {
            List<KeyValuePair<PropertyInfo, EntidadCampoAttribute>> campos = Campos.Where(c => !c.Value.ReadOnly && c.Value.Nombre != "id").ToList();
            // Every writable field is set, not only the changed ones, and the row is chosen by
            // entidad.id.
            string consulta = string.Format("UPDATE {0} SET {1} WHERE id = @id", Tabla, string.Join(", ", campos.Select(c => c.Value.Nombre + " = @" + c.Value.Nombre)));

            List<Parametro> parametros = ParametrosEscritura(entidad, campos);
            parametros.Add(new Parametro(DbType.Int32, "id", entidad.id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa), consulta, parametros);
        }

        public virtual void Delete(string instancia, int numEmpresa, T entidad)
        {
            string consulta = string.Format("DELETE FROM {0} WHERE id = @id", Tabla);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", entidad.id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Filters on id through SqlFilter and returns null when no row has that id.
        /// </summary>
        public virtual T Find(string instancia, int numEmpresa, int id)
        {
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);
            filtro.Add("id", TipoComparacion.EQ, id, DbType.Int32);
            return FindWhere(instancia, numEmpresa, filtro).FirstOrDefault();
        }

        public virtual T[] FindAll(string instancia, int numEmpresa)
        {
            return FindWhere(instancia, numEmpresa, null);
        }

        /// <summary>
        /// orden is appended as raw SQL text after ORDER BY, while filter values travel as
        /// parameters. With no filter the parameter list stays null.
        /// </summary>
        protected T[] FindWhere(string instancia, int numEmpresa, SqlFilter filtro, string orden = null)
        {
            string consulta = string.Format("SELECT * FROM {0}", Tabla);
            List<Parametro> parametros = null;
            if (filtro != null)
            {
                consulta += " WHERE " + filtro.CreateWhere();
                parametros = filtro.CreateParams();
            }
            if (!string.IsNullOrEmpty(orden))
                consulta += " ORDER BY " + orden;

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(instancia, numEmpresa), consulta, parametros, null);
            return tabla.Rows.Cast<DataRow>().Select(FromDataRow).ToArray();
        }

        /// <summary>
        /// id is read separately because Campos may not include it. Columns missing from the row,
        /// NULL values and properties without a setter leave the property at its default. Nullable
        /// properties are converted to their underlying type, and enum properties are built from
        /// the stored number, so a column value of 2 becomes the enum member whose value is 2.
        /// </summary>
        protected T FromDataRow(DataRow fila)
        {
            T entidad = new T();
            if (fila.Table.Columns.Contains("id") && !(fila["id"] is DBNull))
                entidad.id = Convert.ToInt32(fila["id"]);
            foreach (KeyValuePair<PropertyInfo, EntidadCampoAttribute> campo in Campos)
            {
                if (!campo.Key.CanWrite || !fila.Table.Columns.Contains(campo.Value.Nombre) || fila[campo.Value.Nombre] is DBNull)
                    continue;
                Type tipo = Nullable.GetUnderlyingType(campo.Key.PropertyType) ?? campo.Key.PropertyType;
                campo.Key.SetValue(entidad, tipo.IsEnum ? Enum.ToObject(tipo, fila[campo.Value.Nombre]) : Convert.ChangeType(fila[campo.Value.Nombre], tipo), null);
            }
            return entidad;
        }
    }
}
