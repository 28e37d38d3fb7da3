using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.DAOs.HistorialClientesDao;
using Modelo.Entidades;

namespace Modelo.DAOs.HistorialExpedientesDao
{
    /// <summary>
    /// Insert, update and delete of case activities (table segexp), keyed by inumexp, iyear,
    /// dfechaact and linea, with the identity id. The columns are the activity columns shared with
    /// segcli (HistorialClientesDaoSqlServer.crearParametros) that segexp has, plus segexp's own.
    /// </summary>
    public partial class HistorialExpedientesDaoSqlServer
    {
        static List<KeyValuePair<PropertyInfo, DbType?>> columnasSegexp;

        static List<KeyValuePair<PropertyInfo, DbType?>> ColumnasSegexp()
        {
            if (columnasSegexp != null) return columnasSegexp;

            var columnas = new List<KeyValuePair<PropertyInfo, DbType?>>();
            var propiedades = typeof(segexp).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                                            .Where(p => p.CanRead && p.CanWrite)
                                            .GroupBy(p => p.Name).ToDictionary(g => g.Key, g => g.First());
            var incluidas = new HashSet<string>();
            foreach (Parametro plantilla in HistorialClientesDaoSqlServer.ParametrosPlantilla())
            {
                PropertyInfo propiedad;
                if (plantilla.nombre == "id" || !propiedades.TryGetValue(plantilla.nombre, out propiedad)) continue;
                if (incluidas.Add(plantilla.nombre))
                    columnas.Add(new KeyValuePair<PropertyInfo, DbType?>(propiedad, plantilla.tipo));
            }
            foreach (PropertyInfo propiedad in typeof(segexp).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                if (!propiedad.CanRead || !propiedad.CanWrite || !incluidas.Add(propiedad.Name)) continue;
                columnas.Add(new KeyValuePair<PropertyInfo, DbType?>(propiedad, Conversores.Generales.toDbType(propiedad.PropertyType)));
            }
            columnasSegexp = columnas;
            return columnas;
        }

        static List<Parametro> parametrosSegexp(segexp actuacion)
        {
            return ColumnasSegexp().Select(c => new Parametro(c.Value, c.Key.Name, sinFecha(c.Key.GetValue(actuacion, null)))).ToList();
        }

        /// <summary>
        /// An unset date (DateTime.MinValue) is stored as NULL; SQL Server's datetime can't hold it.
        /// </summary>
        static object sinFecha(object valor)
        {
            return valor is DateTime fecha && fecha == DateTime.MinValue ? null : valor;
        }

        /// <summary>
        /// The next free line of the case's activities on that day.
        /// </summary>
        static int siguienteLinea(string conexion, int inumexp, int iyear, DateTime dfechaact)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            object valor = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(conexion,
                " SELECT ISNULL(MAX(linea), 0) + 1 FROM segexp WHERE inumexp = @inumexp AND iyear = @iyear AND dfechaact = @dfechaact ", parametros);
            return Convert.ToInt32(valor);
        }

        /// <summary>
        /// Stores a new case activity. A line of 0 or less is replaced by the next free line of
        /// that case and day. The new id is set on the activity; its line is returned.
        /// </summary>
        public int crear(string instancia, int numEmpresa, segexp actuacion)
        {
            string conexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            if (actuacion.linea <= 0)
                actuacion.linea = siguienteLinea(conexion, actuacion.inumexp, actuacion.iyear, actuacion.dfechaact);

            List<Parametro> parametros = parametrosSegexp(actuacion);
            string consulta = " INSERT INTO segexp (" + string.Join(", ", parametros.Select(p => "[" + p.nombre + "]")) + ") " +
                              " VALUES (" + string.Join(", ", parametros.Select(p => "@" + p.nombre)) + ") SET @idRetorno = SCOPE_IDENTITY()";

            SqlParameter idRetorno = new SqlParameter();
            idRetorno.DbType = DbType.Int32;
            idRetorno.ParameterName = "@idRetorno";
            idRetorno.Value = 0;
            idRetorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion, consulta, parametros, idRetorno);
            actuacion.id = Convert.ToInt32(idRetorno.Value);
            return actuacion.linea;
        }

        /// <summary>
        /// Writes every column of the case activity found by its current key. With a nuevaFecha
        /// other than its date, the activity moves to that day under the next free line there.
        /// Returns the line the activity has afterwards; the object keeps its old date and line,
        /// which callers use as the old key.
        /// </summary>
        public int actualizar(string instancia, int numEmpresa, segexp actuacion, DateTime? nuevaFecha)
        {
            string conexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);

            DateTime fecha = actuacion.dfechaact;
            int linea = actuacion.linea;
            if (nuevaFecha.HasValue && nuevaFecha.Value != actuacion.dfechaact)
            {
                fecha = nuevaFecha.Value;
                linea = siguienteLinea(conexion, actuacion.inumexp, actuacion.iyear, fecha);
            }

            List<Parametro> parametros = parametrosSegexp(actuacion);
            for (int i = 0; i < parametros.Count; i++)
            {
                if (parametros[i].nombre == "dfechaact") parametros[i] = new Parametro(DbType.DateTime, "dfechaact", fecha);
                else if (parametros[i].nombre == "linea") parametros[i] = new Parametro(DbType.Int32, "linea", linea);
            }

            string consulta = " UPDATE segexp SET " + string.Join(", ", parametros.Select(p => "[" + p.nombre + "] = @" + p.nombre)) +
                              " WHERE inumexp = @claveInumexp AND iyear = @claveIyear AND dfechaact = @claveDfechaact AND linea = @claveLinea ";
            parametros.Add(new Parametro(DbType.Int32, "claveInumexp", actuacion.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "claveIyear", actuacion.iyear));
            parametros.Add(new Parametro(DbType.DateTime, "claveDfechaact", actuacion.dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "claveLinea", actuacion.linea));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion, consulta, parametros);
            return linea;
        }

        public void borrar(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " DELETE FROM segexp WHERE inumexp = @inumexp AND iyear = @iyear AND dfechaact = @dfechaact AND linea = @linea ", parametros);
        }
    }
}
