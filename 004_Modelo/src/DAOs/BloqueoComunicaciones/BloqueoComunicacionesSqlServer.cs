/*
 * Stores, updates, deletes and searches rows of the bloqueoComunicaciones table in a company's SQL
 * Server database. Every call builds its connection from the instance name and company number.
 * Writes go through GenericDao. The search builds one parameterized SELECT, and
 * BuscarBloqueoComunicaciones reuses it and maps only the first row it returns into an entity.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.DAOs.BloqueoComunicaciones
{
    public class BloqueoComunicacionesSqlServer
    {

        public void crearBloqueoComunicaciones(string instancia, int numEmpresa, bloqueoComunicaciones bloqueo)
        {

            GenericDao.Crear<bloqueoComunicaciones>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), bloqueo, false);
           
        }

        public void actualizarBloqueoComunicaciones(string instancia, int numEmpresa, bloqueoComunicaciones bloqueo)
        {
            GenericDao.Actualizar<bloqueoComunicaciones>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), bloqueo);
            
        }

        public void eliminarBloqueoComunicaciones(string instancia, int numEmpresa, int id)
        {
            GenericDao.Eliminar<bloqueoComunicaciones>(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), id);
        }

        public DataTable obtenerBloqueoComunicaciones(string instancia, int numEmpresa, int? tipo, string valor
            , string estado)
        {
            // Each filter has the form "column = @p OR @p IS NULL", so a null argument turns that
            // filter off. For example, tipo 3 with valor and estado null returns every row of tipo
            // 3. An empty string is not null, so it still filters on equality.
            string consulta = "SELECT * FROM bloqueoComunicaciones WHERE (tipo = @tipo OR @tipo IS NULL) AND (valor = @valor OR @valor IS NULL) AND (estado = @estado OR @estado IS NULL)";

            //parámetros
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "tipo", tipo));
            parametros.Add(new Parametro(DbType.String, "valor", valor));
            parametros.Add(new Parametro(DbType.String, "estado", estado));

            //ejecutamos la consulta
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);

            return dt;
        }

        public bloqueoComunicaciones BuscarBloqueoComunicaciones(string instancia, int numEmpresa, int? tipo, string valor
            , string estado)
        {
            DataTable dt = obtenerBloqueoComunicaciones(instancia, numEmpresa, tipo, valor, estado);

            // When several rows match, only the first is mapped. The query has no ORDER BY, so
            // which row comes first is up to the database. No match gives null rather than an
            // exception.
            return (dt != null && dt.Rows.Count > 0) ? GenericEntityHelper.FromDataRow<bloqueoComunicaciones>(dt.Rows[0]) : null;

        }
        
    }
}
