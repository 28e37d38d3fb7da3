/*
 * Reads and writes organism records and the exporgan rows that link them to expedientes, always in
 * the database of one company chosen by instance and company number. Every method first resolves
 * that company's connection string. Single-row create, update, delete and lookup go through
 * GenericDao, which receives either an entity or a SqlFilter. List queries are built as SQL text
 * with named parameters, run through FactoriaConexionSqlServer and returned as a DataTable.
 * Organism rows are keyed by codorgan and exporgan rows by numexp, iyear and linea, while
 * expediente lists are delegated to the expedientes DAO joined on exporgan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Modelo.Entidades.Generic;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Factorias;
using Modelo.Utilidades;


namespace Modelo.DAOs.OrganismosDao
{
    public class OrganismosDaoEntityFramework
    {

        /// <summary>
        /// Returns the codorgan the row was inserted under, whether the caller supplied it or it
        /// was generated here.
        /// </summary>
        public int crearOrganism(string instancia, Int32 numEmpresa, Modelo.Entidades.Generic.organism organism)
        {
            string conexionEmpresa = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);           
            // A codorgan of zero or less counts as unassigned and is replaced by what
            // CalcularLinea computes for this entity. For example, passing 0 stores and returns
            // the computed key, and passing 7 stores and returns 7.
            if (organism.codorgan <= 0)
                organism.codorgan =  GenericDao.CalcularLinea<Modelo.Entidades.Generic.organism>(conexionEmpresa, organism);                                        
            
            GenericDao.Crear<Modelo.Entidades.Generic.organism>(conexionEmpresa, organism);
            return organism.codorgan;
        }

        public void actualizarOrganism(string instancia, Int32 numEmpresa, Modelo.Entidades.Generic.organism organism)
        {
            string conexionEmpresa = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            GenericDao.Actualizar<Modelo.Entidades.Generic.organism>(conexionEmpresa, organism);
        }

        public void eliminarOrganism(string instancia, Int32 numEmpresa, Int32 codorgan)
        {
            string conexionEmpresa = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            GenericDao.Eliminar<Modelo.Entidades.Generic.organism>(conexionEmpresa, codorgan);
        }


        /// <summary>
        /// Removes every exporgan link for the organism in one parameterised DELETE, but leaves the
        /// organism row itself in place. When the organism has no links, nothing is deleted.
        /// </summary>
        public void eliminarExporganDeOrganismo(string instancia, Int32 numEmpresa, Int32 codorgan)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codorgan", codorgan));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), "DELETE FROM exporgan WHERE codorgan = @codorgan", parametros);
        }

        public Modelo.Entidades.Generic.organism buscarOrganism(string instancia, Int32 numEmpresa, Int32 codorgan)
        {
            string conexionEmpresa = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);

            filtro.Add("codorgan", TipoComparacion.EQ, codorgan, DbType.Int32);

            return GenericDao.GetFirst<Modelo.Entidades.Generic.organism>(conexionEmpresa, filtro);
        }

        /// <summary>
        /// filtroAdicional is appended verbatim after WHERE, so it must be a complete SQL condition
        /// on organism columns. A null or empty value returns every organism. Rows come back
        /// highest codorgan first, and codorgan is passed as the fusion column.
        /// </summary>
        public DataTable obtenerListaOrganismos(string instancia, Int32 numEmpresa, string filtroAdicional = null)
        {
            string conexionEmpresa = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            string sql = "select organism.codorgan,organism.nombre,organism.telefono,organism.domicilio, organism.cif,organism.poblacion,organism.fax, " +
                         "organism.email,organism.codpostal, organism.provincia,organism.pagweb,organism.telefono2,organism.telefono3, " +
                         "organism.estado from organism ";
            if (!String.IsNullOrEmpty(filtroAdicional))
                sql += " where " + filtroAdicional;

            sql += " order by organism.codorgan desc";
            List<String> columnasFusion = new List<string>();
            columnasFusion.Add("codorgan");

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(conexionEmpresa, sql, null, columnasFusion);
        }

        public DataTable obtenerExpedientesOrganismo(string instancia, Int32 numEmpresa, Int32 codorgan, string camposAdicionales = "")
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codorgan", codorgan));
            string filtro = " join exporgan on exporgan.numexp=e.inumexp and exporgan.iyear=e.iyear " +
                            " where exporgan.codorgan=@codorgan ";
            return FactoriaDAOs.ExpedientesDAO.obtenerListaExpedientes(instancia, numEmpresa, filtro, parametros, camposAdicionales, null, false, false);
        }

        public DataTable obtenerOrganismosExpediente(string instancia, Int32 numEmpresa, Int32 inumexp, Int32 anho)
        {
            // The left join keeps exporgan rows whose codorgan has no matching organism, and those
            // rows come back with null organism columns.
            string sql = "select E.*,C.nombre, C.telefono, C.fax, C.cif, C.email, C.telefono2, C.telefono3, C.domicilio, C.poblacion, C.provincia, C.codpostal, C.estado, E.snumasunto from exporgan E left join organism C on E.codorgan=C.codorgan " + 
                         "where E.numexp=@inumexp and E.iyear=@iyear ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", anho));
            // The fusion columns numexp, iyear and linea are the three parts of the exporgan key.
            List<String> columnasFusion = new List<string>();
            columnasFusion.Add("numexp");
            columnasFusion.Add("iyear");
            columnasFusion.Add("linea");
            string conexionEmpresa = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(conexionEmpresa, sql, parametros, columnasFusion);
        }


        public DataTable obtenerListaOrganismosCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear, bool soloConCorreo)
        {
            // When soloConCorreo is true, each row also carries principal as smallint 1. The
            // filter added below then drops organisms whose email is null or empty.
            string filtroAddConPrincipal = (soloConCorreo) ? ", CAST(1 as smallint) as principal ":" ";
            // Fixed aliases give each row the names id, movil, nifcif, an empty pais and a
            // constant tipoOrigen of 10.
            string sql = "select codorgan as id, nombre, telefono, telefono2 as movil, cif as nifcif, " +
            string.Format("email, domicilio, poblacion, provincia, '' as pais, estado, nacionalidad, {0} as tipoOrigen ", 10) +
                        filtroAddConPrincipal +
            "from organism WHERE 1=1 ";
            if (soloConCorreo)
                sql += "AND email is not null AND email not like '' ";

            List<Parametro> parametros = new List<Parametro>();
            // With both inumexp and iyear, only organisms linked to that expediente through
            // exporgan are returned. With inumexp alone, the condition codorgan = -1 matches only
            // a codorgan of -1. With no inumexp, iyear is ignored and all organisms pass this
            // step.
            if (inumexp.HasValue && iyear.HasValue)
            {
                sql += " AND codorgan in ( select codorgan from exporgan where numexp=@inumexp and iyear=@iyear )";
                parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp.Value));
                parametros.Add(new Parametro(DbType.Int32, "iyear", iyear.Value));
            }
            else if (inumexp.HasValue)
                sql += " AND codorgan = -1 ";

            sql += " order by organism.codorgan desc";

            
            string conexionEmpresa = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(conexionEmpresa, sql, parametros, null);
        }


        /// <summary>
        /// Unlike crearOrganism, linea is always recomputed by CalcularLinea, overwriting any value
        /// the caller set, and the value used is returned after the insert.
        /// </summary>
        public int crearExporgan(string instancia, Int32 numEmpresa, Modelo.Entidades.Generic.exporgan exporgan)
        {
            string conexionEmpresa = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            exporgan.linea = GenericDao.CalcularLinea<Modelo.Entidades.Generic.exporgan>(conexionEmpresa, exporgan);
            GenericDao.Crear<Modelo.Entidades.Generic.exporgan>(conexionEmpresa, exporgan);

            return exporgan.linea;
        }

        public void actualizarExporgan(string instancia, Int32 numEmpresa, Modelo.Entidades.Generic.exporgan exporgan)
        {
            string conexionEmpresa = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            GenericDao.Actualizar<Modelo.Entidades.Generic.exporgan>(conexionEmpresa, exporgan);
        }

        /// <summary>
        /// The row is identified by the three-part key, passed to Eliminar in the order numexp,
        /// iyear, linea.
        /// </summary>
        public void eliminarExporgan(string instancia, Int32 numEmpresa, Int32 numexp, Int32 iyear, Int32 linea)
        {
            string conexionEmpresa = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            GenericDao.Eliminar<Modelo.Entidades.Generic.exporgan>(conexionEmpresa, numexp, iyear, linea);
        }


        /// <summary>
        /// All three key parts must match under AND, and GetFirst returns the first row found.
        /// </summary>
        public Modelo.Entidades.Generic.exporgan buscarExporgan(string instancia, Int32 numEmpresa, Int32 numexp, Int32 iyear, Int32 linea)
        {
            string conexionEmpresa = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            SqlFilter filtro = new SqlFilter(OperadorLogico.AND);

            filtro.Add("numexp", TipoComparacion.EQ, numexp, DbType.Int32);
            filtro.Add("iyear", TipoComparacion.EQ, iyear, DbType.Int32);
            filtro.Add("linea", TipoComparacion.EQ, linea, DbType.Int32);

            return GenericDao.GetFirst<Modelo.Entidades.Generic.exporgan>(conexionEmpresa, filtro);
        }
    }
}
