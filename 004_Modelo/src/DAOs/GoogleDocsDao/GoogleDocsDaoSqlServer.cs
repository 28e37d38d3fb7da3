/*
 * Reads and writes rows of the googledocs table in a per-company SQL Server database. Each public
 * method builds its SQL text and a list of Parametro objects, then hands them to
 * FactoriaConexionSqlServer with the connection string that ObtenerConfiguracion returns for the
 * given instancia and numEmpresa. crearParametros supplies the nine column values shared by insert
 * and update. parsearDocumento turns a result row back into a googledocs entity. Single-row
 * operations raise InstanceNotFoundException when no matching row is found.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Management.Instrumentation;
using Modelo;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.GoogleDocsDao {
    public class GoogleDocsDaoSqlServer{

        /// <summary>Crear el listado de parámetros necesarios en una query SQL</summary> 
        private List<Parametro> crearParametros(googledocs documento)
        {
            // The nine column parameters shared by INSERT and UPDATE; id is left out so each
            // caller decides how to supply it.
            List<Parametro> parametrosSql = new List<Parametro>();

            parametrosSql.Add(new Parametro(DbType.DateTime, "fecha", documento.fecha));
            parametrosSql.Add(new Parametro(DbType.String, "titulo", documento.titulo));
            parametrosSql.Add(new Parametro(DbType.String, "googleid", documento.googleid));
            // tipoDocumento is sent as Int16, matching the Convert.ToInt16 used when it is read
            // back in parsearDocumento.
            parametrosSql.Add(new Parametro(DbType.Int16, "tipoDocumento", documento.tipoDocumento));
            parametrosSql.Add(new Parametro(DbType.Int32, "origen", documento.origen));
            parametrosSql.Add(new Parametro(DbType.Int32, "dcto", documento.dcto));
            parametrosSql.Add(new Parametro(DbType.Int32, "ano", documento.ano));
            parametrosSql.Add(new Parametro(DbType.DateTime, "dfechaact", documento.dfechaact));
            parametrosSql.Add(new Parametro(DbType.Int32, "linea", documento.linea));

            return parametrosSql;
        }

        /// <summary>Añade una google de documento</summary> 
        /// <param name="documento">Entidad con los datos del google de documento</param>
        public int crearDocumento(string instancia, int numEmpresa, googledocs documento)
        {
            // SCOPE_IDENTITY() returns the identity generated by this INSERT in the same scope, so
            // @id receives the new row's id.
            string sql = @"INSERT INTO googledocs (fecha, titulo, googleid, tipoDocumento, origen, dcto, ano, dfechaact, linea)
                            VALUES (@fecha, @titulo, @googleid, @tipoDocumento, @origen, @dcto, @ano, @dfechaact, @linea)
                            SET @id = SCOPE_IDENTITY()";

            // The output parameter travels outside the Parametro list and is passed as its own
            // argument to the write call.
            List<Parametro> parametrosSql = crearParametros(documento);
            // Añado el parámetro de salida. No pertenece a la entidad.
            System.Data.SqlClient.SqlParameter parametroId = new System.Data.SqlClient.SqlParameter();
            parametroId.DbType = DbType.Int32;
            parametroId.ParameterName = "@id";
            // Starts at 0; the value read on return is whatever the database wrote into @id.
            parametroId.Value = 0;
            parametroId.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametrosSql, parametroId);
            // Read only after the write has run, because that is when the output parameter is
            // filled.
            return Convert.ToInt32(parametroId.Value);
        }

        /// <summary>Crear la entidad documento a partir de una fila de la base de datos</summary>
        /// <param name="fila">Fila de la BD con los datos de un documento</param>
        private googledocs parsearDocumento(DataRow fila)
        {
            googledocs documento = new googledocs();

            // id, titulo, googleid, tipoDocumento and origen are converted directly, so a DBNull
            // in id, tipoDocumento or origen would make Convert throw. The other five columns go
            // through the nullable helpers.
            documento.id = Convert.ToInt32(fila["id"]);
            documento.fecha = FactoriaConexionSqlServer.getNullableDateTime(fila["fecha"]);
            documento.titulo = fila["titulo"].ToString();
            documento.googleid = fila["googleid"].ToString();
            documento.tipoDocumento = Convert.ToInt16(fila["tipoDocumento"]);
            documento.origen = Convert.ToInt32(fila["origen"]);
            documento.dcto = FactoriaConexionSqlServer.getNullableInt(fila["dcto"]);
            documento.ano = FactoriaConexionSqlServer.getNullableInt(fila["ano"]);
            documento.dfechaact = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechaact"]);
            documento.linea = FactoriaConexionSqlServer.getNullableInt(fila["linea"]);
            
            return documento;
        }

        /// <summary>Obtiene los datos de un documento</summary> 
        /// <param name="id">Id del documento</param>
        public googledocs buscarDocumento(string instancia, int numEmpresa, int id)
        {
            string sql = @"SELECT id, fecha, titulo, googleid, tipoDocumento, origen, dcto, ano, dfechaact, linea 
                            FROM googledocs WHERE id = @id";

            List<Parametro> parametrosSql = new List<Parametro>();
            parametrosSql.Add(new Parametro(DbType.Int32, "id", id));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametrosSql, null);
            // Exactly one row is required; both zero rows and more than one row end in the
            // exception.
            if (tabla.Rows.Count == 1)
            {
                return parsearDocumento(tabla.Rows[0]);
            }
            else
                throw new InstanceNotFoundException(id.ToString() + " googledocs");
        }

        /// <summary>Actualiza los datos de un documento en concreto</summary> 
        /// <param name="documento">Entidad con los datos del google de documento</param>
        public void actualizarDocumento(string instancia, int numEmpresa, googledocs documento)
        {
            string sql = @"UPDATE googledocs SET fecha = @fecha, titulo = @titulo, googleid = @googleid, tipoDocumento = @tipoDocumento, origen = @origen, dcto = @dcto, ano = @ano, dfechaact = @dfechaact, linea = @linea
                            WHERE id = @id";

            List<Parametro> parametrosSql = crearParametros(documento);
            // crearParametros has no id, so it is added here for the WHERE clause; without it @id
            // would be undefined.
            parametrosSql.Add(new Parametro(DbType.Int32, "id", documento.id));

            int filas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametrosSql);
            // Zero affected rows means no row has this id, which is reported the same way as in
            // buscarDocumento.
            if (filas == 0)
                throw new InstanceNotFoundException(documento.id.ToString() + " googledocs");
        }

        /// <summary>Elimina el documento con el id indicado</summary> 
        /// <param name="id">Id del documento</param>
        public void eliminarDocumento(string instancia, int numEmpresa, int id)
        {
            string sql = "DELETE googledocs WHERE id = @id";

            List<Parametro> parametrosSql = new List<Parametro>();
            parametrosSql.Add(new Parametro(DbType.Int32, "id", id));

            int filas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametrosSql);
            // As in actualizarDocumento, deleting an id that does not exist is an error, not a
            // silent no-op.
            if (filas == 0)
                throw new InstanceNotFoundException(id.ToString() + " googledocs");
        }

        /// <summary>Obtiene los datos de los documentos de un dcto</summary> 
        /// <param name="dcto">Dcto al que pertenece el documento</param>
        public DataTable obtenerDocumentos(string instancia, int numEmpresa, int dcto, int? ano, DateTime? dfechaact, int? linea)
        {
            // The dcto filter always applies; the origin filter is chosen below, and the date/line
            // filter is added only when both values are present.
            string sql = @"SELECT id, fecha, titulo, googleid, tipoDocumento, origen, dcto, ano, dfechaact, linea 
                            FROM googledocs WHERE dcto = @dcto ";

            List<Parametro> parametrosSql = new List<Parametro>();
            parametrosSql.Add(new Parametro(DbType.Int32, "dcto", dcto));

            // A non-null ano selects the serConta origin and filters by year. Otherwise only
            // gestion rows are returned and no year filter is applied. The enum value is written
            // into the SQL text as a number, not sent as a parameter.
            if (ano != null)
            {
                sql += " AND origen = " + (int)DOrigenGoogledoc.serConta +
                        " AND ano = @ano ";
                parametrosSql.Add(new Parametro(DbType.Int32, "ano", ano));
            }
            else
            {
                sql += " AND origen = " + (short)DOrigenGoogledoc.gestion;
            }

            // Both values are needed for this filter. For example, with dcto = 5, ano = null,
            // dfechaact set and linea null, the query filters only on dcto = 5 and the gestion
            // origin, and dfechaact is ignored.
            if (dfechaact != null && linea != null)
            {
                sql += " AND dfechaact = @dfechaact AND linea = @linea ";
                parametrosSql.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
                parametrosSql.Add(new Parametro(DbType.Int32, "linea", linea));
            }

            // Newest fecha first; id DESC orders rows that share the same fecha.
            sql += " ORDER BY fecha DESC, id DESC ";

            // Returns the raw DataTable rather than parsed entities, so callers read the columns
            // named in the SELECT.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametrosSql, null);
        }
    }
}
