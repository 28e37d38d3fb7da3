using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.HistorialClientesDao
{
    /// <summary>
    /// Insert, update and delete of client activities (table segcli), keyed by icodcli, dfechaact
    /// and linea, with the identity id. The columns are those of crearParametros.
    /// </summary>
    public partial class HistorialClientesDaoSqlServer
    {
        /// <summary>
        /// The next free line of the client's activities on that day.
        /// </summary>
        internal static int siguienteLinea(string conexion, int icodcli, DateTime dfechaact)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            object valor = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(conexion,
                " SELECT ISNULL(MAX(linea), 0) + 1 FROM segcli WHERE icodcli = @icodcli AND dfechaact = @dfechaact ", parametros);
            return Convert.ToInt32(valor);
        }

        /// <summary>
        /// Stores a new activity. A line of 0 or less is replaced by the next free line of that
        /// client and day. The new id is set on the activity; its line is returned.
        /// </summary>
        public int crear(string instancia, int numEmpresa, segcli actuacion)
        {
            string conexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            if (actuacion.linea <= 0)
                actuacion.linea = siguienteLinea(conexion, actuacion.icodcli, actuacion.dfechaact);

            List<Parametro> parametros = crearParametros(actuacion);
            parametros.RemoveAll(p => p.nombre == "id");

            string consulta = " INSERT INTO segcli (" + string.Join(", ", parametros.Select(p => "[" + p.nombre + "]")) + ") " +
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
        /// Writes every column of the activity found by its current key (icodcli, dfechaact,
        /// linea). With a nuevaFecha other than its date, the activity moves to that day under the
        /// next free line there. Returns the line the activity has afterwards; the object keeps its
        /// old date and line, which callers use as the old key.
        /// </summary>
        public int actualizar(string instancia, int numEmpresa, segcli actuacion, DateTime? nuevaFecha)
        {
            string conexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);

            DateTime fecha = actuacion.dfechaact;
            int linea = actuacion.linea;
            if (nuevaFecha.HasValue && nuevaFecha.Value != actuacion.dfechaact)
            {
                fecha = nuevaFecha.Value;
                linea = siguienteLinea(conexion, actuacion.icodcli, fecha);
            }

            List<Parametro> parametros = crearParametros(actuacion);
            parametros.RemoveAll(p => p.nombre == "id");
            for (int i = 0; i < parametros.Count; i++)
            {
                if (parametros[i].nombre == "dfechaact") parametros[i] = new Parametro(DbType.DateTime, "dfechaact", fecha);
                else if (parametros[i].nombre == "linea") parametros[i] = new Parametro(DbType.Int32, "linea", linea);
            }

            string consulta = " UPDATE segcli SET " + string.Join(", ", parametros.Select(p => "[" + p.nombre + "] = @" + p.nombre)) +
                              " WHERE icodcli = @claveIcodcli AND dfechaact = @claveDfechaact AND linea = @claveLinea ";
            parametros.Add(new Parametro(DbType.Int32, "claveIcodcli", actuacion.icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "claveDfechaact", actuacion.dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "claveLinea", actuacion.linea));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion, consulta, parametros);
            return linea;
        }

        public void borrar(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " DELETE FROM segcli WHERE icodcli = @icodcli AND dfechaact = @dfechaact AND linea = @linea ", parametros);
        }
    }
}

namespace Modelo.DAOs.HistorialClientesDao
{
    public partial class HistorialClientesDaoSqlServer
    {
        /// <summary>
        /// The activity columns with their parameter types, as crearParametros lists them (the
        /// values are those of an empty activity). Case activities share these columns.
        /// </summary>
        internal static List<Parametro> ParametrosPlantilla()
        {
            return new HistorialClientesDaoSqlServer().crearParametros(new segcli());
        }
    }
}
