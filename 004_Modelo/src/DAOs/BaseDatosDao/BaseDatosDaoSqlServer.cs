/*
 * Runs schema and maintenance queries against SQL Server for an instance: existence checks on
 * objects and databases, table and column listings, enabling and dropping triggers, raw reads and
 * writes, and page-by-page reading of a table. Methods choose their database through
 * getCadenaConexion, where a null company number means the common connection, except the
 * database-level methods, which use the master connection. Table names, column lists and
 * conditions are composed into the SQL text with string.Format, while bindable values go through
 * named Parametro lists; bracketed identifiers pass through escaparIdentificador first.
 */
namespace Modelo.DAOs.BaseDatosDao
{
    using Modelo.DAOs.Factorias;
    using static Modelo.Servicios.ServicioBaseDatos.ServicioBaseDatos;
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Clase con funciones relativas a la base de datos de los parámetros del servidor
    /// </summary>
    public class BaseDatosDaoSqlServer
    {

        /// <summary>
        /// Null numEmpresa gives the instance's common connection, any value gives that company's
        /// connection; LogsDaoSqlServer calls this too, so changing it moves those queries as well.
        /// </summary>
        public string getCadenaConexion(string instancia, int? numEmpresa)
        {
            if (numEmpresa == null)
                return Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia);
            else
                return Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, Convert.ToInt32(numEmpresa));
        }

        /// <summary>
        /// Doubles every closing bracket so a name placed inside [ ] cannot end the quoted
        /// identifier early; for example a]b becomes a]]b. Null stays null.
        /// </summary>
        private static string escaparIdentificador(string nombre)
        {
            return nombre == null ? null : nombre.Replace("]", "]]");
        }

        public bool existeObjetoEnBD(string instancia, string nomObjeto, int? numEmpresa, TipoObjetoBD tipo)
        {
            string cadSql = "SELECT object_id FROM sys.objects WHERE name = @nomObjeto";
            // Only the two listed kinds add a type filter; any other TipoObjetoBD value matches an
            // object of that name of any type.
            switch (tipo)
            {
                case TipoObjetoBD.Tabla_usuario:
                    cadSql += " AND type_desc = 'USER_TABLE'";
                    break;
                case TipoObjetoBD.Trigger:
                    cadSql += " AND type_desc = 'SQL_TRIGGER'";
                    break;
            }
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nomObjeto", nomObjeto));
            string cadConexion = getCadenaConexion(instancia, numEmpresa);
            // Existence is judged only by whether the single-value result is non-null.
            object ret = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(cadConexion, cadSql, parametros);
            return ret != null;
        }

        /// <summary>
        /// Counts all rows of the named table on the common connection and reports true when the
        /// count is zero.
        /// </summary>
        public bool tablaComunVacia(string instancia, string nomTabla)
        {
            string cadSql = string.Format("SELECT COUNT(*) FROM {0}", nomTabla);
            object ret = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), cadSql, null);
            return Convert.ToInt32(ret) <= 0;
        }

        public List<string> obtenerListaTablas(string instancia, int? numEmpresa)
        {
            string cadConnexion = getCadenaConexion(instancia, numEmpresa);
            string cadSql = "SELECT * FROM sys.objects WHERE type_desc = 'USER_TABLE'";
            List<string> ret = new List<string>();
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(cadConnexion, cadSql);
            foreach (DataRow fila in tabla.Rows)
                ret.Add(Convert.ToString(fila["name"]));
            return ret;
        }

        public List<string> obtenerListaTablasAuditadas(string instancia, int? numEmpresa)
        {
            string cadConnexion = getCadenaConexion(instancia, numEmpresa);
            string cadSql = "select * from AuditTablas where esAuditada = 1";
            List<string> ret = new List<string>();
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(cadConnexion, cadSql);
            foreach (DataRow fila in tabla.Rows)
                ret.Add(Convert.ToString(fila["nomTabla"]));
            return ret;
        }

        /// <summary>
        /// Returns the column names of the user table (type 'U') with the given name; an unknown
        /// name gives an empty list.
        /// </summary>
        public List<string> obtenerListaCamposTabla(string instancia, int? numEmpresa, string nomTabla)
        {
            string cadConnexion = getCadenaConexion(instancia, numEmpresa);
            string cadSql = "SELECT name FROM sys.columns WHERE object_id IN (SELECT object_id FROM sys.objects WHERE name = @nomTabla and type = 'U')";
            List<string> ret = new List<string>();
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nomTabla", nomTabla));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(cadConnexion, cadSql, parametros);
            foreach (DataRow fila in tabla.Rows)
                ret.Add(Convert.ToString(fila["name"]));
            return ret;
        }

        /// <summary>
        /// Builds a statement such as ENABLE trigger [trg] ON [t] when habilitar is true, or
        /// DISABLE otherwise, with both names escaped, and runs it as a write on the chosen
        /// database.
        /// </summary>
        public void setEstadoTrigger(string instancia, int? numEmpresa, string nomTrigger, string nomTabla, bool habilitar)
        {
            string cadSql = "{0} trigger [{1}] ON [{2}]";
            string accion = habilitar ? "ENABLE" : "DISABLE";
            cadSql = string.Format(cadSql, accion, escaparIdentificador(nomTrigger), escaparIdentificador(nomTabla));
            string cadConexion = getCadenaConexion(instancia, numEmpresa);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadConexion, cadSql);
        }

        public void eliminarTrigger(string instancia, int? numEmpresa, string nomTrigger)
        {
            string cadSql = string.Format("DROP trigger [{0}]", escaparIdentificador(nomTrigger));
            string cadConexion = getCadenaConexion(instancia, numEmpresa);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadConexion, cadSql);
        }

        /// <summary>
        /// Joins the requested column names with commas; when strVacio reports the joined text as
        /// empty, all columns are selected.
        /// </summary>
        public DataTable lecturaTablaEmpresa(string instancia, int numEmpresa, string nomTabla, List<string> listaCampos)
        {
            string cadCampos = string.Join(", ", listaCampos.ToArray());
            if (Modelo.Conversores.Cadenas.strVacio(cadCampos))
                cadCampos = "*";
            string cadSql = string.Format("SELECT {0} FROM {1}", cadCampos, nomTabla);
            string cadConexion = getCadenaConexion(instancia, numEmpresa);
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(cadConexion, cadSql);
        }

        public void ejecutarConsulta(string instancia, int? numEmpresa, string consulta)
        {
            string cadConexion = getCadenaConexion(instancia, numEmpresa);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadConexion, consulta);
        }

        /// <summary>
        /// tiposDescartados is inserted verbatim into an IN list, so it must already be a
        /// comma-separated list of quoted type names. The result is "*" when no types are given or
        /// the table has no column of those types; otherwise it is the names of the remaining
        /// columns.
        /// </summary>
        public string getStringCamposAuditables(string instancia, int? numEmpresa, string nomTabla, string tiposDescartados)
        {
            if (!Modelo.Conversores.Cadenas.strVacio(tiposDescartados))
            {
                string cadConexion = getCadenaConexion(instancia, numEmpresa);
                string cadSql1 = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @nomTabla ";
                cadSql1 += string.Format("AND DATA_TYPE IN ({0})", tiposDescartados);
                List<Parametro> parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.String, "nomTabla", nomTabla));
                object obj = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(cadConexion, cadSql1, parametros);
                if (Convert.ToInt32(obj) > 0)
                {
                    // FOR XML PATH('') concatenates ', col' for each kept column, and STUFF
                    // removes only the first character: for columns a and b this gives ', a, b'
                    // and then ' a, b', so the result keeps a leading space.
                    cadSql1 = "SELECT STUFF( ";
                    cadSql1 += "(select ', ' + column_name from INFORMATION_SCHEMA.COLUMNS where TABLE_NAME = @nomTabla ";

                    cadSql1 += string.Format("and data_type not in ({0}) ", tiposDescartados);
                    cadSql1 += "for xml path('')), ";
                    cadSql1 += "1, 1, '')";
                    obj = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(cadConexion, cadSql1, parametros);
                    return Convert.ToString(obj);
                }
            }
            return "*";
        }

        /// <summary>
        /// Reads one page of up to maxRegistros rows in descending order of the pagination column,
        /// starting at maxValor or, when it is null, at the column's maximum. It returns the rows
        /// with the query settings and flags telling whether this is the first or last page.
        /// </summary>
        public Modelo.Entidades.paginaDatos leerPaginaTabla(string instancia, int? numEmpresa, string nomTabla, string condicion, int maxRegistros, 
            string nomCampoPaginacion, int? maxValor)
        {
            string valorMax = (maxValor != null) ? maxValor.Value.ToString() : string.Format("(SELECT MAX({0}) FROM {1})", nomCampoPaginacion, nomTabla);
            string cadSql = string.Format("SELECT TOP {0} * ", maxRegistros);
            cadSql += string.Format("FROM {0} ", nomTabla);
            cadSql += string.Format("WHERE {0} <= {1} ", nomCampoPaginacion, valorMax);
            if (!Modelo.Conversores.Cadenas.strVacio(condicion))
                cadSql += string.Format("AND {0} ", condicion);
            cadSql += string.Format("ORDER BY {0} DESC", nomCampoPaginacion);
            string cadConexion = getCadenaConexion(instancia, numEmpresa);
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(cadConexion, cadSql);
            Modelo.Entidades.paginaDatos ret = new Modelo.Entidades.paginaDatos();
            ret.instancia = instancia;
            ret.numEmpresa = numEmpresa;
            ret.tabla = nomTabla;
            ret.condicion = condicion;
            ret.maxRegistros = maxRegistros;
            ret.campoPaginacion = nomCampoPaginacion;
            ret.datos = tabla;
            // Both checks count rows by the id column with the same extra condition: the page is
            // first when no row lies above the starting value, last when none lies below the
            // page's final id. For example, ids 1 to 120 with maxRegistros 50 and null maxValor
            // give ids 120 down to 71; nothing exceeds 120, so esPrimera is true, while 70 ids lie
            // below 71, so esUltima stays false.
            string sqlEsPrimera = "id > {0}" + (Modelo.Conversores.Cadenas.strVacio(condicion) ? "" : " AND {1}");
            if (tabla.Rows.Count == 0 || 
                contarRegistros(cadConexion, nomTabla, string.Format(sqlEsPrimera, valorMax, condicion)) == 0)
                ret.esPrimera = true;
            string sqlEsUltima = "id < {0}" + (Modelo.Conversores.Cadenas.strVacio(condicion) ? "" : " AND {1}");
            // The empty check comes first so the last row is never read from an empty table; an
            // empty page is marked both first and last.
            if (tabla.Rows.Count == 0 || 
                contarRegistros(cadConexion, nomTabla, string.Format(sqlEsUltima, Convert.ToString(tabla.Rows[tabla.Rows.Count - 1]["id"]), condicion)) == 0)
                ret.esUltima = true;
            return ret;
        }

        private int contarRegistros(string cadConexion, string nomTabla, string condicion)
        {
            string cadSql = string.Format("SELECT COUNT(*) FROM {0} WHERE {1}", nomTabla, condicion);
            object obj = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(cadConexion, cadSql, null);
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// Looks the name up in sys.databases through the master connection and reports whether any
        /// row came back.
        /// </summary>
        public bool ExisteBaseDatos(string instancia, string nombreBD)
        {
            string cadSql = "SELECT database_id FROM sys.databases WHERE name = @nombreBD";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombreBD", nombreBD));
            DataTable result = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionMaster(), cadSql, parametros);
            return result.Rows.Count > 0;
        }

        /// <summary>
        /// Creates the database through the master connection, with the name bracketed and escaped.
        /// </summary>
        public void CrearBaseDatos(string instancia, string nombreBD)
        {
            string cadSql = string.Format("CREATE DATABASE [{0}]", escaparIdentificador(nombreBD));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionMaster(), cadSql);
        }
    }
}
