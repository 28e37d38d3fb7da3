/*
 * Reads and writes rows of the seguros table, each keyed by inumexp, iyear and linea, where linea
 * numbers the rows inside one inumexp and iyear pair. Every public method resolves the connection
 * from instancia and numEmpresa and builds its SQL from the shared CAMPOS column list. Values are
 * bound either through crearParametros, which covers the whole row, or crearParametrosClave, which
 * covers only the key. Create chooses the next linea before inserting, and Find rebuilds a seguros
 * object from a DataRow with parsearFila; the class keeps no state between calls.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using System.Collections.Generic;
using System.Data;

namespace Modelo.DAOs.SegurosDao
{
    public class SegurosDaoSqlServer
    {
        /// <summary>
        /// The column order here must match the VALUES list in Create, and Find and obtenerLista
        /// select exactly these columns. Adding a column therefore means changing this list, the
        /// VALUES list, crearParametros and parsearFila together.
        /// </summary>
        private const string CAMPOS = "inumexp, iyear, linea, ciaseguros, ciatelefono, ciadireccion, ciareclamacion, tomador, propietario, asegurado, conductor, numpoliza, numsiniestro, matricula, observaciones, tramitador, ciapropia";

        /// <summary>
        /// Produces one parameter per column, named like the SQL placeholders. Update reuses it, so
        /// the inumexp, iyear and linea already on the passed object decide which row is changed.
        /// </summary>
        List<Parametro> crearParametros(seguros seguro)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", seguro.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", seguro.iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", seguro.linea));
            parametros.Add(new Parametro(DbType.String, "ciaseguros", seguro.ciaseguros));
            parametros.Add(new Parametro(DbType.String, "ciatelefono", seguro.ciatelefono));
            parametros.Add(new Parametro(DbType.String, "ciadireccion", seguro.ciadireccion));
            parametros.Add(new Parametro(DbType.String, "ciareclamacion", seguro.ciareclamacion));
            parametros.Add(new Parametro(DbType.String, "tomador", seguro.tomador));
            parametros.Add(new Parametro(DbType.String, "propietario", seguro.propietario));
            parametros.Add(new Parametro(DbType.String, "asegurado", seguro.asegurado));
            parametros.Add(new Parametro(DbType.String, "conductor", seguro.conductor));
            parametros.Add(new Parametro(DbType.String, "numpoliza", seguro.numpoliza));
            parametros.Add(new Parametro(DbType.String, "numsiniestro", seguro.numsiniestro));
            parametros.Add(new Parametro(DbType.String, "matricula", seguro.matricula));
            parametros.Add(new Parametro(DbType.String, "observaciones", seguro.observaciones));
            parametros.Add(new Parametro(DbType.String, "tramitador", seguro.tramitador));
            parametros.Add(new Parametro(DbType.Int16, "ciapropia", seguro.ciapropia));
            return parametros;
        }

        /// <summary>
        /// Without linea the list holds only the two parameters used by Create's MAX query and by
        /// obtenerLista, which filter by inumexp and iyear alone. Find and Remove pass linea to
        /// reach a single row.
        /// </summary>
        List<Parametro> crearParametrosClave(int inumexp, int iyear, int? linea = null)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            if (linea.HasValue) parametros.Add(new Parametro(DbType.Int32, "linea", linea.Value));
            return parametros;
        }

        /// <summary>
        /// inumexp, iyear and linea are unboxed with a direct (int) cast. A DBNull or a non-int
        /// value in those columns therefore throws InvalidCastException. The other fields go
        /// through the nullable helpers.
        /// </summary>
        private seguros parsearFila(DataRow fila)
        {
            seguros seguro = new seguros();
            seguro.inumexp = (int)fila["inumexp"];
            seguro.iyear = (int)fila["iyear"];
            seguro.linea = (int)fila["linea"];
            seguro.ciaseguros = FactoriaConexionSqlServer.getNullableString(fila["ciaseguros"]);
            seguro.ciatelefono = FactoriaConexionSqlServer.getNullableString(fila["ciatelefono"]);
            seguro.ciadireccion = FactoriaConexionSqlServer.getNullableString(fila["ciadireccion"]);
            seguro.ciareclamacion = FactoriaConexionSqlServer.getNullableString(fila["ciareclamacion"]);
            seguro.tomador = FactoriaConexionSqlServer.getNullableString(fila["tomador"]);
            seguro.propietario = FactoriaConexionSqlServer.getNullableString(fila["propietario"]);
            seguro.asegurado = FactoriaConexionSqlServer.getNullableString(fila["asegurado"]);
            seguro.conductor = FactoriaConexionSqlServer.getNullableString(fila["conductor"]);
            seguro.numpoliza = FactoriaConexionSqlServer.getNullableString(fila["numpoliza"]);
            seguro.numsiniestro = FactoriaConexionSqlServer.getNullableString(fila["numsiniestro"]);
            seguro.matricula = FactoriaConexionSqlServer.getNullableString(fila["matricula"]);
            seguro.observaciones = FactoriaConexionSqlServer.getNullableString(fila["observaciones"]);
            seguro.tramitador = FactoriaConexionSqlServer.getNullableString(fila["tramitador"]);
            seguro.ciapropia = fila["ciapropia"].getNullableShort();
            return seguro;
        }

        /// <summary>
        /// Inserta el seguro con la siguiente línea del expediente y la devuelve.
        /// </summary>
        public int Create(string instancia, int numEmpresa, seguros seguro)
        {
            string conexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            seguro.linea = FactoriaConexionSqlServer.ejecutarConsultaValorUnico<int>(conexion,
                "SELECT ISNULL(MAX(linea), 0) + 1 FROM seguros WHERE inumexp = @inumexp AND iyear = @iyear",
                crearParametrosClave(seguro.inumexp, seguro.iyear), 1);
            // The placeholders follow the order of CAMPOS, and crearParametros supplies every one
            // of them, including the @linea value just assigned.
            string consulta = "INSERT INTO seguros (" + CAMPOS + ") VALUES (@inumexp, @iyear, @linea, @ciaseguros, @ciatelefono, @ciadireccion, @ciareclamacion, " +
                              "@tomador, @propietario, @asegurado, @conductor, @numpoliza, @numsiniestro, @matricula, @observaciones, @tramitador, @ciapropia)";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(conexion, consulta, crearParametros(seguro));
            // The returned number is the same value left in seguro.linea, so the caller can use
            // either one.
            return seguro.linea;
        }

        /// <summary>
        /// The key columns appear only in the WHERE clause, so Update can never move a row to
        /// another inumexp, iyear or linea. A key that matches no row changes nothing.
        /// </summary>
        public void Update(string instancia, int numEmpresa, seguros seguro)
        {
            string consulta = "UPDATE seguros SET ciaseguros = @ciaseguros, ciatelefono = @ciatelefono, ciadireccion = @ciadireccion, ciareclamacion = @ciareclamacion, " +
                              "tomador = @tomador, propietario = @propietario, asegurado = @asegurado, conductor = @conductor, numpoliza = @numpoliza, " +
                              "numsiniestro = @numsiniestro, matricula = @matricula, observaciones = @observaciones, tramitador = @tramitador, ciapropia = @ciapropia " +
                              "WHERE inumexp = @inumexp AND iyear = @iyear AND linea = @linea";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametros(seguro));
        }

        public seguros Find(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            string consulta = "SELECT " + CAMPOS + " FROM seguros WHERE inumexp = @inumexp AND iyear = @iyear AND linea = @linea";
            DataTable filas = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosClave(inumexp, iyear, linea));
            // Only the first returned row is parsed, and null is returned when the key matches no
            // row.
            return filas.Rows.Count > 0 ? parsearFila(filas.Rows[0]) : null;
        }

        /// <summary>
        /// Deleting one line leaves the other lines with their numbers. The next Create continues
        /// from the highest line that remains.
        /// </summary>
        public void Remove(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            string consulta = "DELETE FROM seguros WHERE inumexp = @inumexp AND iyear = @iyear AND linea = @linea";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosClave(inumexp, iyear, linea));
        }

        /// <summary>
        /// Returns the raw DataTable ordered by linea instead of parsed seguros objects. The table
        /// is empty when the pair has no rows.
        /// </summary>
        public DataTable obtenerLista(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string consulta = "SELECT " + CAMPOS + " FROM seguros WHERE inumexp = @inumexp AND iyear = @iyear ORDER BY linea";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosClave(inumexp, iyear));
        }
    }
}
