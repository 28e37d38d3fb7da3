/*
 * Records, in the skydrivedocs table of one company database, links between an external skydriveid
 * and a local document described by origen, dcto, ano and optionally dfechaact and linea. Insert
 * and update share one parameter builder and every read shares one row mapper. Unlike lookups that
 * return null, a single-row lookup, update or delete here throws InstanceNotFoundException when no
 * row matches. The listing query picks the origin from whether a year is supplied and can narrow
 * further by fecha of update and line.
 */
namespace Modelo.DAOs.SkydriveDao
{
    using System;
    using System.Management.Instrumentation;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using Modelo.DAOs.Factorias;

    public class SkydriveDaoSqlServer
    {
        /// <summary>
        /// Covers every column except id: the insert uses it as is, while the update appends id for
        /// its WHERE.
        /// </summary>
        private List<Parametro> crearParametros(Entidades.skydrivedocs documento)
        {
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.DateTime, "fecha", documento.fecha));
            parametros.Add(new Parametro(DbType.String, "titulo", documento.titulo));
            parametros.Add(new Parametro(DbType.String, "skydriveid", documento.skydriveid));
            parametros.Add(new Parametro(DbType.Int16, "tipoDocumento", documento.tipoDocumento));
            parametros.Add(new Parametro(DbType.Int32, "origen", documento.origen));
            parametros.Add(new Parametro(DbType.Int32, "dcto", documento.dcto));
            parametros.Add(new Parametro(DbType.Int32, "ano", documento.ano));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", documento.dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", documento.linea));

            return parametros;
        }

        public int crearDocumento(string instancia, int numEmpresa, Entidades.skydrivedocs documento)
        {
            string consulta = @"INSERT INTO skydrivedocs (fecha, titulo, skydriveid, tipoDocumento, origen, dcto, ano, dfechaact, linea) VALUES (@fecha, @titulo, @skydriveid, @tipoDocumento, @origen, @dcto, @ano, @dfechaact, @linea) SET @id = SCOPE_IDENTITY()";

            List<Parametro> parametros = this.crearParametros(documento);
            SqlParameter outputIdParam = new SqlParameter()
            {
                DbType = DbType.Int32,
                ParameterName = "@id",
                Value = 0,
                Direction = ParameterDirection.Output
            };
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, outputIdParam);

            return Convert.ToInt32(outputIdParam.Value);
        }

        /// <summary>
        /// titulo and skydriveid use ToString, so a NULL reads as an empty string; tipoDocumento,
        /// origen and id must be non-NULL or Convert throws.
        /// </summary>
        private Entidades.skydrivedocs parsearDocumento(DataRow fila)
        {
            Entidades.skydrivedocs documento = new Entidades.skydrivedocs();

            documento.id = Convert.ToInt32(fila["id"]);
            documento.fecha = FactoriaConexionSqlServer.getNullableDateTime(fila["fecha"]);
            documento.titulo = fila["titulo"].ToString();
            documento.skydriveid = fila["skydriveid"].ToString();
            documento.tipoDocumento = Convert.ToInt16(fila["tipoDocumento"]);
            documento.origen = Convert.ToInt32(fila["origen"]);
            documento.dcto = FactoriaConexionSqlServer.getNullableInt(fila["dcto"]);
            documento.ano = FactoriaConexionSqlServer.getNullableInt(fila["ano"]);
            documento.dfechaact = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechaact"]);
            documento.linea = FactoriaConexionSqlServer.getNullableInt(fila["linea"]);

            return documento;
        }

        /// <summary>
        /// Expects exactly one row for the id; any other count, zero included, throws
        /// InstanceNotFoundException carrying the id.
        /// </summary>
        public Entidades.skydrivedocs buscarDocumento(string instancia, int numEmpresa, int id)
        {
            string consulta = @"SELECT id, fecha, titulo, skydriveid, tipoDocumento, origen, dcto, ano, dfechaact, linea FROM skydrivedocs WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable resCarro = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            if (resCarro.Rows.Count == 1)
            {
                return this.parsearDocumento(resCarro.Rows[0]);
            }
            else
            {
                throw new InstanceNotFoundException(id + " skydrivedocs");
            }
        }

        /// <summary>
        /// Rewrites all nine data columns of the row with documento.id, throwing
        /// InstanceNotFoundException when no row was updated.
        /// </summary>
        public void actualizarDocumento(string instancia, int numEmpresa, Entidades.skydrivedocs documento)
        {
            string consulta = @"UPDATE skydrivedocs SET fecha = @fecha, titulo = @titulo, skydriveid = @skydriveid, tipoDocumento = @tipoDocumento, origen = @origen, dcto = @dcto, ano = @ano, dfechaact = @dfechaact, linea = @linea WHERE id = @id";

            List<Parametro> parametros = this.crearParametros(documento);
            parametros.Add(new Parametro(DbType.Int32, "id", documento.id));

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            if (filasAfectadas == 0)
                throw new InstanceNotFoundException(documento.id + " skydrivedocs");
        }

        /// <summary>
        /// Throws InstanceNotFoundException when no row had the id, so a second delete of the same
        /// id fails.
        /// </summary>
        public void eliminarDocumento(string instancia, int numEmpresa, int id)
        {
            string consulta = @"DELETE skydrivedocs WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", id));

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            if (filasAfectadas == 0)
                throw new InstanceNotFoundException(id + " skydrivedocs");
        }

        /// <summary>
        /// Without ano, only OTROS_DOCUMENTOS rows of the dcto are listed; with ano, for example 3,
        /// only WEBCONTA rows with ano = 3. dfechaact and linea filter only when both are given;
        /// one alone is ignored. Newest fecha comes first, and id descending breaks ties.
        /// </summary>
        public DataTable obtenerDocumentos(string instancia, int numEmpresa, int dcto, int? ano, DateTime? dfechaact, int? linea)
        {
            string consulta = @"SELECT id, fecha, titulo, skydriveid, tipoDocumento, origen, dcto, ano, dfechaact, linea FROM skydrivedocs WHERE dcto = @dcto ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "dcto", dcto));

            if (!ano.HasValue)
            {
                // The origin is written into the SQL text as the enum's numeric value rather than
                // bound as a parameter; it comes from the enum, not from the caller.
                consulta = consulta + " AND origen = " + (short)Entidades.skydrivedocs.eOrigenes.OTROS_DOCUMENTOS;
            }
            else
            {
                consulta = consulta + " AND origen = " + (short)Entidades.skydrivedocs.eOrigenes.WEBCONTA + " AND ano = @ano ";
                parametros.Add(new Parametro(DbType.Int32, "ano", ano));
            }

            if (dfechaact.HasValue && linea.HasValue)
            {
                consulta = consulta + " AND dfechaact = @dfechaact AND linea = @linea ";
                parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
                parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            }
            // Appended last so the ORDER BY follows every WHERE condition added above.
            consulta = consulta + " ORDER BY fecha DESC, id DESC ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
    }
}
