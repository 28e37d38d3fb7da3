/*
 * Stores and reads news rows in the noticias table of the database chosen by an instance name and
 * a company number. Each method builds a parameterized SQL statement with a list of Parametro
 * values and gets the connection from ObtenerConfiguracion.getConexionEmpresa. It passes both to
 * FactoriaConexionSqlServer: the write call for insert, delete and update, and the read call,
 * which returns a DataTable, for lookups. The class holds no fields, so its methods share no state
 * and need no call order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;
using MySql.Data.MySqlClient;
using Modelo.Utilidades;
using Microsoft.SqlServer.Server;
using Modelo.Configuracion;

namespace Modelo.DAOs.NoticiasDao
{
    public class NoticiasDaoSqlServer 
    {
        /// <summary>
        /// Inserts one news row. The id column icodnot is left out of the column list, so its value
        /// is not taken from the entity. The method returns whatever number the write call yields,
        /// without checking it.
        /// </summary>
        public int crear(string instancia, int numEmpresa, Modelo.Entidades.noticias noticia)
        {
            String CONSULT_SQL = "INSERT INTO noticias (fecha, habilitada, nombre, texto)" + " VALUES (@fecha, @habilitada, @nombre, @texto) ";            
            List<Parametro> ListaParametros = new List<Parametro>();
            ListaParametros.Add(new Parametro(DbType.DateTime, "fecha", noticia.fecha));
            ListaParametros.Add(new Parametro(DbType.Boolean, "habilitada", noticia.habilitada));
            ListaParametros.Add(new Parametro(DbType.String, "nombre", noticia.nombre));
            ListaParametros.Add(new Parametro(DbType.String, "texto", noticia.texto));
            int codigo = Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), CONSULT_SQL, ListaParametros);
            return codigo;
        }

        /// <summary>
        /// Deletes the row with the given icodnot. The number returned by the write call is not
        /// examined, so a missing id raises nothing here, unlike in actualizar.
        /// </summary>
        public void borrar(string instancia, int numEmpresa, int icodnot)
        {
            String CONSULT_SQL = "DELETE noticias WHERE icodnot = @icodnot ";
            List<Parametro> ListaParametros = new List<Parametro>();
            ListaParametros.Add(new Parametro(DbType.Int32, "icodnot", icodnot));
            int codigo = Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), CONSULT_SQL, ListaParametros);

        }

        /// <summary>
        /// Overwrites all four editable columns of the row whose icodnot matches the entity's
        /// icodnot. The entity must carry the id of an existing row.
        /// </summary>
        public void actualizar(string instancia, int numEmpresa, Modelo.Entidades.noticias noticia)
        {
            String CONSULT_SQL = "UPDATE noticias SET fecha = @fecha, habilitada = @habilitada, nombre = @nombre, texto = @texto WHERE icodnot = @icodnot ";
            List<Parametro> ListaParametros = new List<Parametro>();
            ListaParametros.Add(new Parametro(DbType.Int32, "icodnot", noticia.icodnot));
            ListaParametros.Add(new Parametro(DbType.DateTime, "fecha", noticia.fecha));
            ListaParametros.Add(new Parametro(DbType.Boolean, "habilitada", noticia.habilitada));
            ListaParametros.Add(new Parametro(DbType.String, "nombre", noticia.nombre));
            ListaParametros.Add(new Parametro(DbType.String, "texto", noticia.texto));
            int codigo = Factorias.FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), CONSULT_SQL, ListaParametros);
            // A result of zero from the write call is treated as no row having matched. For
            // example, updating icodnot 42 when it does not exist raises InstanceNotFoundException
            // with the message "42 noticias".
            if (codigo == 0)
                throw new System.Management.Instrumentation.InstanceNotFoundException(noticia.icodnot.ToString() + " noticias");
        }

        /// <summary>
        /// Loads one news item by id, or throws InstanceNotFoundException when the query returns no
        /// rows.
        /// </summary>
        public Modelo.Entidades.noticias buscar(string instancia, int numEmpresa, int icodnot)
        {
            String CONSULT_SQL = "SELECT fecha, habilitada, nombre, texto FROM noticias WHERE icodnot = @icodnot ";
            List<Parametro> ListaParametros = new List<Parametro>();
            ListaParametros.Add(new Parametro(DbType.Int32, "icodnot", icodnot));
            DataTable resultados = Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), CONSULT_SQL, ListaParametros, null);
            // Only the first row is read. Since the SELECT does not return icodnot, the id is
            // copied from the argument.
            if (resultados.Rows.Count > 0 )
            {
                 Modelo.Entidades.noticias objeto = new Modelo.Entidades.noticias();
                 objeto.icodnot = icodnot;
                 // The direct casts of fecha and habilitada fail if the column holds DBNull. A
                 // null nombre or texto becomes an empty string through ToString instead.
                 objeto.fecha=(DateTime)resultados.Rows[0]["fecha"]; 
                 objeto.habilitada=(Boolean) resultados.Rows[0]["habilitada"]; 
                 objeto.nombre=resultados.Rows[0]["nombre"].ToString(); 
                 objeto.texto=resultados.Rows[0]["texto"].ToString(); 
                 return objeto;

            }else 
                throw new System.Management.Instrumentation.InstanceNotFoundException(icodnot.ToString() + " noticias");

        }

        public DataTable obtenerNoticias(string instancia, int numEmpresa)
        {
            // Returns every news row, enabled or not, newest date first, as a raw DataTable.
            String CONSULT_SQL = "select icodnot, fecha, habilitada, nombre, texto  FROM noticias ORDER BY fecha desc";
            List<Parametro> ListaParametros = new List<Parametro>();
            List<String> campos = new List<String>();
            campos.Add("icodnot");
            return Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), CONSULT_SQL, ListaParametros, null);

        }
        public DataTable obtenerNoticiasVisibles(string instancia, int numEmpresa)
        {
            // Like obtenerNoticias, but it keeps only rows with habilitada = 1.
            String CONSULT_SQL = "select icodnot, fecha, habilitada, nombre, texto  FROM noticias WHERE habilitada = 1 ORDER BY fecha desc";
            List<Parametro> ListaParametros = new List<Parametro>();
            List<String> campos = new List<String>();
            campos.Add("icodnot");
            return Factorias.FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), CONSULT_SQL, ListaParametros, null);

        }
    }

}
