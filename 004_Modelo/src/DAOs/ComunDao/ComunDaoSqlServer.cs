/*
 * Data access for the instance's common database and for per-company configuration tables. The
 * common database holds users, companies, operator-company assignments, general settings, combo
 * values, holidays, places, desktops, labels and services. Each method picks a connection with
 * ConexionComun, ConexionEmpresa or getConexionMaster, builds named Parametro lists and runs one
 * or a few statements through FactoriaConexionSqlServer; nothing is kept between calls. Entity
 * inserts and updates are generated by reflection: propiedadesEntidad chooses the columns and
 * parametrosEntidad binds their values from the same list. Identity inserts read the new id
 * through the @idRetorno output parameter, and several saves try an UPDATE first and INSERT only
 * when it reports zero rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Management.Instrumentation;
using System.Net.NetworkInformation;
using System.Reflection;
using Modelo.CloudClienteServidor;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Generic;
using static Modelo.Servicios.ServicioComun.ServicioComun;

namespace Modelo.DAOs.ComunDao
{
    /// <summary>
    /// Acceso a las tablas comunes de la instancia (usuarios, empresas, configuración, combos, festivos, países,
    /// escritorios...) y a las de configuración de cada empresa.
    /// </summary>
    public class ComunDaoSqlServer
    {
        #region Metodos Genericos

        /// <summary>
        /// Every method on common tables (users, companies, combos, holidays and so on) takes its
        /// connection from here.
        /// </summary>
        private static string ConexionComun(string instancia)
        {
            return ObtenerConfiguracion.getConexionTablaComun(instancia);
        }

        /// <summary>
        /// Used for tables that each company keeps in its own database, such as config,
        /// nivelpermisos or combovaloresusu.
        /// </summary>
        private static string ConexionEmpresa(string instancia, int numEmpresa)
        {
            return ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
        }

        /// <summary>
        /// Doubles every ']' so the value can sit inside [ ] as a single identifier; for example
        /// "a]b" becomes "a]]b", which SQL Server reads back as a]b. A null value stays null.
        /// </summary>
        private static string escaparIdentificador(string valor)
        {
            return valor == null ? null : valor.Replace("]", "]]");
        }

        private static SqlParameter crearParametroRetorno()
        {
            SqlParameter par = new SqlParameter();
            par.DbType = DbType.Int32;
            par.ParameterName = "@idRetorno";
            par.Value = 0;
            par.Direction = ParameterDirection.Output;
            return par;
        }

        /// <summary>
        /// Propiedades de lectura y escritura de la entidad, que se corresponden con columnas de su tabla.
        /// </summary>
        private static List<PropertyInfo> propiedadesEntidad(Type tipo, params string[] excluidas)
        {
            // Keeps public instance properties that can be read and written, are not indexers and
            // are not in excluidas, and whose type is a value type (enums, Nullable and DateTime
            // included), string or byte[]. Navigation or collection properties are dropped.
            // Callers build the column list and the parameters from this same list, so the two
            // always line up within one call.
            return tipo.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && !excluidas.Contains(p.Name)
                    && (p.PropertyType.IsValueType || p.PropertyType == typeof(string) || p.PropertyType == typeof(byte[])))
                .ToList();
        }

        /// <summary>
        /// One parameter per property, named exactly like it and passed without a DbType. Enum
        /// values are sent as their Int32 value and null as DBNull.Value, so the column receives
        /// NULL.
        /// </summary>
        private static List<Parametro> parametrosEntidad(object entidad, List<PropertyInfo> propiedades)
        {
            List<Parametro> parametros = new List<Parametro>();
            foreach (PropertyInfo propiedad in propiedades)
            {
                object valor = propiedad.GetValue(entidad, null);
                if (valor != null && valor.GetType().IsEnum)
                    valor = Convert.ToInt32(valor);
                parametros.Add(new Parametro(propiedad.Name, valor ?? DBNull.Value));
            }
            return parametros;
        }

        /// <summary>
        /// Returns defecto for null (no row from a scalar query) and for DBNull (a NULL value). For
        /// example, MAX over an empty table yields NULL, so the caller's default comes back. Any
        /// other value goes through Convert.ToInt32.
        /// </summary>
        private static int leerEntero(object valor, int defecto = 0)
        {
            return valor == null || valor is DBNull ? defecto : Convert.ToInt32(valor);
        }

        #endregion Metodos Genericos

        #region Usuarios (modo cliente)

        /// <summary>
        /// The column-to-property mapping is done entirely by GenericEntityHelper.FromDataRow.
        /// </summary>
        private usuarios parsearFilaUsuario(DataRow fila)
        {
            return GenericEntityHelper.FromDataRow<usuarios>(fila);
        }

        /// <summary>
        /// Filters only by icodempresa and orders by Nombre; the two version flags are not read
        /// here. The list containing Codusu is handed to ejecutarConsultaLectura as its fourth
        /// argument.
        /// </summary>
        public DataTable obtenerUsuarios(string instancia, int numEmpresa, bool versionProcuradores, bool versionCloud)
        {
            string sql = "SELECT * FROM usuarios WHERE icodempresa = @icodempresa ORDER BY Nombre";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodempresa", numEmpresa));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql, parametros, new List<string> { "Codusu" });
        }

        /// <summary>
        /// Devuelve el código asignado al usuario, que también queda en usuario.
        /// </summary>
        public int crearUsuario(string instancia, usuarios usuario)
        {
            // Codusu is left out of the column list because the database assigns it. The statement
            // reads INSERT INTO usuarios (Nombre, ...) VALUES (@Nombre, ...) followed by SET
            // @idRetorno = SCOPE_IDENTITY().
            List<PropertyInfo> propiedades = propiedadesEntidad(typeof(usuarios), "Codusu");
            string sql = string.Format("INSERT INTO usuarios ({0}) VALUES ({1}) SET @idRetorno = SCOPE_IDENTITY()",
                string.Join(", ", propiedades.Select(p => p.Name)), string.Join(", ", propiedades.Select(p => "@" + p.Name)));
            SqlParameter par = crearParametroRetorno();
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametrosEntidad(usuario, propiedades), par);
            // The new code is written back into the same usuarios instance before it is returned.
            usuario.Codusu = Convert.ToInt32(par.Value);
            return usuario.Codusu;
        }

        /// <summary>
        /// Lanza InstanceNotFoundException si el usuario no existe.
        /// </summary>
        public void borrarUsuario(string instancia, int Codusu)
        {
            string sql = "DELETE usuarios WHERE Codusu = @Codusu";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "Codusu", Codusu));
            // The write result is compared with 0 as the affected row count; the message is the
            // code followed by " usuarios".
            if (FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros) == 0)
                throw new InstanceNotFoundException(Codusu.ToString() + " usuarios");
        }

        /// <summary>
        /// Da o quita (X1) el acceso web a todos los usuarios.
        /// </summary>
        public void habilitarTodosUsuarios(string instancia, short value)
        {
            // There is no WHERE, so X1 changes for every user row of the common database, across
            // all companies.
            string sql = "UPDATE usuarios SET X1 = @X1";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int16, "X1", value));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Lanza InstanceNotFoundException si el usuario no existe.
        /// </summary>
        public void modificarUsuario(string instancia, usuarios usuario)
        {
            // Every mapped column except Codusu is overwritten, so a property left at its default
            // is written as that default or as NULL. The entity therefore has to be fully loaded
            // before it is changed.
            List<PropertyInfo> propiedades = propiedadesEntidad(typeof(usuarios), "Codusu");
            string sql = string.Format("UPDATE usuarios SET {0} WHERE Codusu = @Codusu", string.Join(", ", propiedades.Select(p => p.Name + " = @" + p.Name)));
            List<Parametro> parametros = parametrosEntidad(usuario, propiedades);
            parametros.Add(new Parametro(DbType.Int32, "Codusu", usuario.Codusu));
            if (FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros) == 0)
                throw new InstanceNotFoundException(usuario.Codusu.ToString() + " usuarios");
        }

        public usuarios buscarUsuario(string instancia, int Codusu)
        {
            // Only the first row is turned into a usuarios; an unknown code returns null.
            string sql = "SELECT * FROM usuarios WHERE Codusu = @Codusu";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "Codusu", Codusu));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql, parametros);
            if (tabla.Rows.Count > 0)
                return parsearFilaUsuario(tabla.Rows[0]);
            return null;
        }

        public usuarios buscarUsuario(string instancia, string nombre)
        {
            // When several users share a name, the first row returned wins, and the statement sets
            // no order among them.
            string sql = "SELECT * FROM usuarios WHERE Nombre = @Nombre";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "Nombre", nombre));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql, parametros);
            if (tabla.Rows.Count > 0)
                return parsearFilaUsuario(tabla.Rows[0]);
            return null;
        }

        /// <summary>
        /// El usuario con ese ticket de sesión, como OperadorLogin con su nombre y clave, o null si no hay ninguno.
        /// </summary>
        public OperadorLogin buscarUsuarioLoginPorTicket(string instancia, string ticket, DominiosCloud dominios = null)
        {
            // Uses the getConexionTablaComun overload that takes dominios, unlike the rest of the
            // class. A ticket matching several users yields the first row returned.
            string sql = "SELECT * FROM usuarios WHERE ticket = @ticket";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "ticket", ticket));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia, dominios), sql, parametros);
            if (tabla.Rows.Count == 0)
                return null;
            DataRow fila = tabla.Rows[0];
            OperadorLogin operador = new OperadorLogin();
            // Codusu is read with Convert.ToInt32 and never expected to be NULL. X1 goes through
            // leerEntero, so NULL gives access level 0. icodempresa stays nullable in
            // operador.Usuario.
            operador.CodOpe = Convert.ToInt32(fila["Codusu"]);
            operador.Operador1 = FactoriaConexionSqlServer.getNullableString(fila["Nombre"]);
            operador.Clave = FactoriaConexionSqlServer.getNullableString(fila["Clave"]);
            operador.accesoWeb = leerEntero(fila["X1"]);
            operador.Usuario = FactoriaConexionSqlServer.getNullableInt(fila["icodempresa"]);
            return operador;
        }

        public void ActualizarTicketUsuario(string instancia, int Codusu, string ticket, DominiosCloud dominios = null)
        {
            string sql = "UPDATE usuarios SET ticket = @ticket WHERE Codusu = @Codusu";
            List<Parametro> parametros = new List<Parametro>();
            // A null ticket is stored as NULL, which no later WHERE ticket = @ticket lookup can
            // match, so it ends the session lookup for that user.
            parametros.Add(new Parametro(DbType.String, "ticket", (object)ticket ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "Codusu", Codusu));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia, dominios), sql, parametros);
        }

        /// <summary>
        /// El operador ligado en la empresa al usuario CodUsu (su subususeg), o -1 si no hay ninguno.
        /// </summary>
        public int obtenerOperadorUsuario(string instancia, int numEmpresa, int CodUsu)
        {
            // The link rows in trabajadorOperador join company, user (subususeg) and operator. TOP
            // 1 has no ORDER BY, so with several operators any one of them comes back. No row
            // gives -1 through leerEntero.
            string sql = "SELECT TOP 1 icodope FROM trabajadorOperador WHERE iempresa = @iempresa AND subususeg = @subususeg";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "iempresa", numEmpresa));
            parametros.Add(new Parametro(DbType.Int32, "subususeg", CodUsu));
            return leerEntero(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionComun(instancia), sql, parametros), -1);
        }

        /// <summary>
        /// Usuarios (subusu) de la empresa con el operador al que están ligados, para la agenda.
        /// </summary>
        public DataTable ObtenerTablaUsuariosAgenDataTable(string instancia, int numempresa)
        {
            // Runs on the company database but joins the common database by a three-part name
            // built from instancia + "advAboCom", with the name escaped for its brackets. Both
            // databases therefore have to live on the same server. The LEFT JOIN keeps users
            // without an operator (icodope NULL); a user linked to several operators appears once
            // per link.
            string sql = "SELECT S.icodsubusu, S.nombre, S.backcolor, T.icodope FROM subusu S " +
                $" LEFT JOIN [{escaparIdentificador(instancia)}advAboCom].[dbo].trabajadorOperador T ON T.subususeg = S.icodsubusu AND T.iempresa = @iempresa " +
                " ORDER BY S.nombre";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "iempresa", numempresa));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionEmpresa(instancia, numempresa), sql, parametros);
        }

        #endregion Usuarios (modo cliente)

        #region Empresas

        private director parsearFilaEmpresa(DataRow fila)
        {
            // Company rows are mapped to director entirely by GenericEntityHelper.FromDataRow.
            return GenericEntityHelper.FromDataRow<director>(fila);
        }

        /// <summary>
        /// icodprocu is excluded from the generated list because the insert adds it explicitly and
        /// the update uses it in the WHERE. The two fechaimpresion properties are never written by
        /// the generic insert or update.
        /// </summary>
        private static readonly string[] CAMPOS_EMPRESA_NO_GUARDADOS = { "icodprocu", "fechaimpresion", "fechaimpresionlarga" };

        /// <summary>
        /// Da de alta la empresa con el icodprocu que trae, o con el siguiente libre si no trae ninguno.
        /// </summary>
        public void crearEmpresa(string instancia, director empresa)
        {
            // A missing or non-positive code is replaced by MAX(icodprocu) + 1: with codes up to 7
            // the new one is 8. On an empty table MAX is NULL, which leerEntero turns into 0,
            // giving 1. The chosen code is stored back into empresa.
            if (!empresa.icodprocu.HasValue || empresa.icodprocu.Value < 1)
            {
                object max = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionComun(instancia), "SELECT MAX(icodprocu) FROM director", null);
                empresa.icodprocu = leerEntero(max) + 1;
            }
            List<PropertyInfo> propiedades = propiedadesEntidad(typeof(director), CAMPOS_EMPRESA_NO_GUARDADOS);
            // Builds INSERT INTO director (icodprocu, col1, ...) VALUES (@icodprocu, @col1, ...),
            // with the same property list driving both parts.
            string sql = string.Format("INSERT INTO director (icodprocu, {0}) VALUES (@icodprocu, {1})",
                string.Join(", ", propiedades.Select(p => p.Name)), string.Join(", ", propiedades.Select(p => "@" + p.Name)));
            List<Parametro> parametros = parametrosEntidad(empresa, propiedades);
            parametros.Add(new Parametro(DbType.Int32, "icodprocu", empresa.icodprocu.Value));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Da de alta la empresa y crea su base de datos (instancia + advAboUsu + código) a partir de la de plantilla
        /// con ese sufijo. Devuelve el código de la empresa.
        /// </summary>
        public int crearEmpresa(string instancia, director empresa, string sufijo)
        {
            // After crearEmpresa the code is always set, so .Value is read without a check. The
            // database is named instancia + "advAboUsu" + code; for instancia "abc" and code 8
            // that is abcadvAboUsu8.
            crearEmpresa(instancia, empresa);
            int codigo = empresa.icodprocu.Value;
            crearBaseDatos(instancia + "advAboUsu" + codigo.ToString(), sufijo);
            return codigo;
        }

        /// <summary>
        /// Crea la base de datos nombreBD vacía; sufijo es el colectivo de la plantilla.
        /// </summary>
        private void crearBaseDatos(string nombreBD, string sufijo)
        {
            // Runs CREATE DATABASE through the master connection with the name inside brackets,
            // escaped by escaparIdentificador.
            string sql = string.Format("CREATE DATABASE [{0}]", escaparIdentificador(nombreBD));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionMaster(), sql);
        }

        /// <summary>
        /// Crea la base de datos común de la instancia (instancia + advAboCom).
        /// </summary>
        public void crearBaseDatosComun(string instancia, string sufijo)
        {
            // Uses the same instancia + "advAboCom" name that ObtenerTablaUsuariosAgenDataTable
            // joins to.
            crearBaseDatos(instancia + "advAboCom", sufijo);
        }

        /// <summary>
        /// Da de alta la empresa de prueba (código 1) y su base de datos.
        /// </summary>
        public void crearEmpresaPrueba(string instancia, string sufijo)
        {
            // Code 1 is set beforehand, so crearEmpresa skips the MAX lookup and inserts exactly
            // 1.
            director empresa = new director();
            empresa.icodprocu = 1;
            empresa.snombreprocu = "EMPRESA DE PRUEBA";
            crearEmpresa(instancia, empresa, sufijo);
        }

        /// <summary>
        /// Lanza InstanceNotFoundException si la empresa no existe.
        /// </summary>
        public void actualizarEmpresa(string instancia, director empresa)
        {
            // All mapped columns except icodprocu are overwritten. A null code is sent as 0 and
            // updates whatever row has code 0.
            List<PropertyInfo> propiedades = propiedadesEntidad(typeof(director), CAMPOS_EMPRESA_NO_GUARDADOS);
            string sql = string.Format("UPDATE director SET {0} WHERE icodprocu = @icodprocu", string.Join(", ", propiedades.Select(p => p.Name + " = @" + p.Name)));
            List<Parametro> parametros = parametrosEntidad(empresa, propiedades);
            parametros.Add(new Parametro(DbType.Int32, "icodprocu", empresa.icodprocu ?? 0));
            if (FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros) == 0)
                throw new InstanceNotFoundException(empresa.icodprocu.ToString() + " director");
        }

        /// <summary>
        /// Elimina la empresa y los permisos de los operadores en ella.
        /// </summary>
        public void eliminarEmpresa(string instancia, int icodprocu)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodprocu", icodprocu));
            // Assignments are deleted first and in any case, so they are gone even when the
            // company does not exist and the exception follows. The same parameter list serves
            // both statements.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "DELETE trabajadorOperador WHERE iempresa = @icodprocu", parametros);
            if (FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "DELETE director WHERE icodprocu = @icodprocu", parametros) == 0)
                throw new InstanceNotFoundException(icodprocu.ToString() + " director");
        }

        public bool existeEmpresa(string instancia, int icodprocu)
        {
            // Loads the whole company row only to test for its existence.
            return buscarEmpresa(instancia, icodprocu) != null;
        }

        public director buscarEmpresa(string instancia, int icodprocu)
        {
            string sql = "SELECT * FROM director WHERE icodprocu = @icodprocu";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodprocu", icodprocu));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql, parametros);
            if (tabla.Rows.Count > 0)
                return parsearFilaEmpresa(tabla.Rows[0]);
            return null;
        }

        /// <summary>
        /// Teléfono de cada empresa, por código de empresa.
        /// </summary>
        public Dictionary<int, string> obtenerListaTelfEmpresas(string instancia)
        {
            // The dictionary indexer overwrites on a repeated code instead of throwing, and a NULL
            // phone becomes whatever getNullableString gives for it.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT icodprocu, telefono FROM director ORDER BY icodprocu");
            Dictionary<int, string> telefonos = new Dictionary<int, string>();
            foreach (DataRow fila in tabla.Rows)
                telefonos[Convert.ToInt32(fila["icodprocu"])] = FactoriaConexionSqlServer.getNullableString(fila["telefono"]);
            return telefonos;
        }

        public DataTable obtenerEmpresas(string instancia)
        {
            // Returns every column of every company, ordered by code; the list containing
            // icodprocu is handed to ejecutarConsultaLectura.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM director ORDER BY icodprocu", null, new List<string> { "icodprocu" });
        }

        /// <summary>
        /// Empresas (icodprocu, snombreprocu) que puede ver el operador con ese nombre: las que tiene asignadas o, si
        /// no tiene ninguna, todas.
        /// </summary>
        public DataTable obtenerEmpresas(string instancia, string nombreUsuario)
        {
            // NOT EXISTS is true when the named operator has no assignment at all, and then every
            // company passes. Otherwise only companies listed for that operator pass: an operator
            // assigned to 2 and 5 gets rows 2 and 5. The operator is found by name through the
            // operador table.
            string sql = "SELECT D.icodprocu, D.snombreprocu FROM director D " +
                " WHERE NOT EXISTS (SELECT 1 FROM trabajadorOperador T INNER JOIN operador O ON O.CodOpe = T.icodope WHERE O.operador = @operador) " +
                " OR D.icodprocu IN (SELECT T.iempresa FROM trabajadorOperador T INNER JOIN operador O ON O.CodOpe = T.icodope WHERE O.operador = @operador) " +
                " ORDER BY D.icodprocu";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "operador", nombreUsuario));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Empresas que puede ver el operador CodOpe: las que tiene asignadas o, si no tiene ninguna, todas.
        /// </summary>
        public DataTable obtenerEmpresas(string instancia, int CodOpe)
        {
            // Follows the same rule keyed directly by icodope and returns all director columns.
            string sql = "SELECT D.* FROM director D " +
                " WHERE NOT EXISTS (SELECT 1 FROM trabajadorOperador WHERE icodope = @icodope) " +
                " OR D.icodprocu IN (SELECT iempresa FROM trabajadorOperador WHERE icodope = @icodope) " +
                " ORDER BY D.icodprocu";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodope", CodOpe));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql, parametros);
        }

        public bool existeEmpresasOperador(string instancia, Operador operador)
        {
            // Returns true only when the operator has explicit assignments; false means the
            // operator is not restricted, per the rule in obtenerEmpresas.
            return GetEmpresasOperador(instancia, operador.CodOpe).Count > 0;
        }

        public void eliminarEmpresasDeOperador(string instancia, int icodope)
        {
            // After this the operator has no assignments and so, under the rule above, sees every
            // company.
            string sql = "DELETE trabajadorOperador WHERE icodope = @icodope";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodope", icodope));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Empresas asignadas al operador; ninguna quiere decir que las puede ver todas.
        /// </summary>
        public List<int> GetEmpresasOperador(string instancia, int CodOpe)
        {
            // DISTINCT collapses repeated assignments to the same company, and the list comes back
            // in ascending order.
            string sql = "SELECT DISTINCT iempresa FROM trabajadorOperador WHERE icodope = @icodope ORDER BY iempresa";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodope", CodOpe));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql, parametros);
            return tabla.Rows.Cast<DataRow>().Select(f => Convert.ToInt32(f["iempresa"])).ToList();
        }

        public Dictionary<int, int?> obtenerRelacionEmpresasSage(string instancia)
        {
            // Maps every company code to its codigoEmpresaSage, with NULL kept as a null value; a
            // repeated code overwrites the earlier entry.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT icodprocu, codigoEmpresaSage FROM director");
            Dictionary<int, int?> relacion = new Dictionary<int, int?>();
            foreach (DataRow fila in tabla.Rows)
                relacion[Convert.ToInt32(fila["icodprocu"])] = FactoriaConexionSqlServer.getNullableInt(fila["codigoEmpresaSage"]);
            return relacion;
        }

        public void actualizarEmpresaSage(string instancia, int icodprocu, int codigoEmpresaSage)
        {
            // An unknown icodprocu updates nothing.
            string sql = "UPDATE director SET codigoEmpresaSage = @codigoEmpresaSage WHERE icodprocu = @icodprocu";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigoEmpresaSage", codigoEmpresaSage));
            parametros.Add(new Parametro(DbType.Int32, "icodprocu", icodprocu));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Código de la empresa en Sage, o 0 si no tiene.
        /// </summary>
        public short obtenerEmpresaSage(string instancia, int icodprocu)
        {
            string sql = "SELECT codigoEmpresaSage FROM director WHERE icodprocu = @icodprocu";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodprocu", icodprocu));
            // A NULL value or a missing company gives 0 through leerEntero before the cast to
            // short.
            return (short)leerEntero(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionComun(instancia), sql, parametros));
        }

        #endregion Empresas

        #region Licencia

        /// <summary>
        /// Número de serie guardado en la BD común (tabla info), o null si no hay ninguno.
        /// </summary>
        public string obtenerInfo(string instancia)
        {
            // TOP 1 has no ORDER BY, so with several rows in info any one numeroSerie may come
            // back.
            object valor = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionComun(instancia), "SELECT TOP 1 numeroSerie FROM info", null);
            return FactoriaConexionSqlServer.getNullableString(valor);
        }

        /// <summary>
        /// Direcciones físicas de las tarjetas de red del equipo que tienen una.
        /// </summary>
        public List<string> obtenerMacs()
        {
            // Loopback interfaces and empty addresses are skipped. PhysicalAddress.ToString gives
            // the hex digits without separators, and Distinct drops interfaces that share an
            // address.
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(n => n.GetPhysicalAddress().ToString())
                .Where(m => !string.IsNullOrEmpty(m))
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// Fecha de creación de la base de datos común, o null si no se encuentra.
        /// </summary>
        public DateTime? obtenerFechaAdvAboCom()
        {
            // Queries sys.databases on the master connection for a database named exactly
            // advAboCom; no such row leaves getNullableDateTime with a null value.
            string sql = "SELECT create_date FROM sys.databases WHERE name = @name";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "name", "advAboCom"));
            return FactoriaConexionSqlServer.getNullableDateTime(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionMaster(), sql, parametros));
        }

        #endregion Licencia

        #region Configuración de la empresa

        /// <summary>
        /// Columnas de la tabla config de la empresa.
        /// </summary>
        private List<string> columnasConfig(string instancia, int numEmpresa)
        {
            // TOP 0 returns no rows but still brings the column schema, which is all this needs.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionEmpresa(instancia, numEmpresa), "SELECT TOP 0 * FROM config");
            return tabla.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
        }

        /// <summary>
        /// Propiedades de config que tienen columna en la tabla config de la empresa.
        /// </summary>
        private List<PropertyInfo> propiedadesConfig(string instancia, int numEmpresa)
        {
            // Names are compared ignoring case, and properties without a column in this company's
            // config are left out. One config class can therefore be used against databases with
            // different columns.
            List<string> columnas = columnasConfig(instancia, numEmpresa);
            return propiedadesEntidad(typeof(config)).Where(p => columnas.Contains(p.Name, StringComparer.OrdinalIgnoreCase)).ToList();
        }

        public void crearConfiguracionEmpresa(string instancia, int numEmpresa, config configuracion)
        {
            List<PropertyInfo> propiedades = propiedadesConfig(instancia, numEmpresa);
            // Column names are bracketed and parameters are named after the properties.
            string sql = string.Format("INSERT INTO config ({0}) VALUES ({1})",
                string.Join(", ", propiedades.Select(p => "[" + p.Name + "]")), string.Join(", ", propiedades.Select(p => "@" + p.Name)));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionEmpresa(instancia, numEmpresa), sql, parametrosEntidad(configuracion, propiedades));
        }

        /// <summary>
        /// La configuración de la empresa (única fila de config), con las opciones de ConfigVisualizacion puestas en
        /// sus propiedades. Null si la empresa no tiene configuración.
        /// </summary>
        public config obtenerConfiguracionEmpresa(string instancia, int numEmpresa, bool incluirVisualizacion = true)
        {
            // Only the first config row is used; a table with no rows returns null.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionEmpresa(instancia, numEmpresa), "SELECT * FROM config");
            if (tabla.Rows.Count == 0)
                return null;
            config configuracion = GenericEntityHelper.FromDataRow<config>(tabla.Rows[0]);
            if (incluirVisualizacion)
            {
                // Each ConfigVisualizacion row whose nombre matches a writable config property
                // overrides the value read from config. Unknown names, read-only properties and
                // NULL values are skipped. With duplicate names, the last row returned wins.
                DataTable visualizacion = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionEmpresa(instancia, numEmpresa), "SELECT nombre, valor FROM ConfigVisualizacion");
                foreach (DataRow fila in visualizacion.Rows)
                {
                    PropertyInfo propiedad = typeof(config).GetProperty(Convert.ToString(fila["nombre"]));
                    if (propiedad == null || !propiedad.CanWrite || fila["valor"] is DBNull)
                        continue;
                    // The value is converted to the underlying type of a Nullable property: a bit
                    // value for a bool? property becomes bool. A value that cannot be converted
                    // makes Convert.ChangeType throw and aborts the whole read.
                    Type tipo = Nullable.GetUnderlyingType(propiedad.PropertyType) ?? propiedad.PropertyType;
                    propiedad.SetValue(configuracion, Convert.ChangeType(fila["valor"], tipo), null);
                }
            }
            return configuracion;
        }

        public void actualizarConfiguracionEmpresa(string instancia, int numEmpresa, config configuracion)
        {
            List<PropertyInfo> propiedades = propiedadesConfig(instancia, numEmpresa);
            // The UPDATE has no WHERE, so every config row gets the values; the table holds the
            // company configuration as its single row.
            string sql = string.Format("UPDATE config SET {0}", string.Join(", ", propiedades.Select(p => "[" + p.Name + "] = @" + p.Name)));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionEmpresa(instancia, numEmpresa), sql, parametrosEntidad(configuracion, propiedades));
        }

        public void actualizarConfiguracionEmpresa(string instancia, int numEmpresa, string prefijorecibidos, string prefijoenviados, string tiporecibidos, string tipoenviados,
            bool actumailrealizada, bool actumailagenda, string prefijomailexpedientes, short mailcampo1expedientes, short mailcampo2expedientes, short mailcampo3expedientes,
            short mailcampo4expedientes)
        {
            // Writes the mail and prefix settings to every config row; null strings are stored as
            // NULL.
            string sql = "UPDATE config SET prefijorecibidos = @prefijorecibidos, prefijoenviados = @prefijoenviados, tiporecibidos = @tiporecibidos, " +
                " tipoenviados = @tipoenviados, actumailrealizada = @actumailrealizada, actumailagenda = @actumailagenda, prefijomailexpedientes = @prefijomailexpedientes, " +
                " mailcampo1expedientes = @mailcampo1expedientes, mailcampo2expedientes = @mailcampo2expedientes, mailcampo3expedientes = @mailcampo3expedientes, " +
                " mailcampo4expedientes = @mailcampo4expedientes";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "prefijorecibidos", (object)prefijorecibidos ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "prefijoenviados", (object)prefijoenviados ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "tiporecibidos", (object)tiporecibidos ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "tipoenviados", (object)tipoenviados ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Boolean, "actumailrealizada", actumailrealizada));
            parametros.Add(new Parametro(DbType.Boolean, "actumailagenda", actumailagenda));
            parametros.Add(new Parametro(DbType.String, "prefijomailexpedientes", (object)prefijomailexpedientes ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int16, "mailcampo1expedientes", mailcampo1expedientes));
            parametros.Add(new Parametro(DbType.Int16, "mailcampo2expedientes", mailcampo2expedientes));
            parametros.Add(new Parametro(DbType.Int16, "mailcampo3expedientes", mailcampo3expedientes));
            parametros.Add(new Parametro(DbType.Int16, "mailcampo4expedientes", mailcampo4expedientes));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Escribe un valor en la columna campo de config; el nombre de la columna va en el texto SQL.
        /// </summary>
        private void actualizarCampoConfEmpresa(string instancia, int numEmpresa, string campo, DbType tipo, object valor)
        {
            // The column name goes into the text, bracketed and escaped, while the value is a
            // parameter. Every config row is updated.
            string sql = string.Format("UPDATE config SET [{0}] = @valor", escaparIdentificador(campo));
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(tipo, "valor", valor ?? DBNull.Value));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public void actualizarCampoBitConfEmpresa(string instancia, int numEmpresa, string campo, bool valor)
        {
            // The typed wrappers below only choose the DbType for the value: Boolean, String,
            // Double, Int32 or Int16.
            actualizarCampoConfEmpresa(instancia, numEmpresa, campo, DbType.Boolean, valor);
        }

        public void actualizarCampoStringConfEmpresa(string instancia, int numEmpresa, string campo, string valor)
        {
            actualizarCampoConfEmpresa(instancia, numEmpresa, campo, DbType.String, valor);
        }

        public void actualizarCampoDoubleConfEmpresa(string instancia, int numEmpresa, string campo, double valor)
        {
            actualizarCampoConfEmpresa(instancia, numEmpresa, campo, DbType.Double, valor);
        }

        public void actualizarCampoIntegerConfEmpresa(string instancia, int numEmpresa, string campo, int valor)
        {
            actualizarCampoConfEmpresa(instancia, numEmpresa, campo, DbType.Int32, valor);
        }

        public void actualizarCampoShortConfEmpresa(string instancia, int numEmpresa, string campo, short valor)
        {
            actualizarCampoConfEmpresa(instancia, numEmpresa, campo, DbType.Int16, valor);
        }

        /// <summary>
        /// Lists the counter properties that actualizarContadoresConfiguracionEmpresa writes
        /// together with any other property whose name starts with INum.
        /// </summary>
        private static readonly string[] CONTADORES_CONFIG = { "INumExp", "INumExho", "INumPoder", "INumFactura", "INumProforma", "INumIgu", "INumVario", "INumFactComp" };

        /// <summary>
        /// Guarda los contadores (columnas que empiezan por INum) de la configuración.
        /// </summary>
        public void actualizarContadoresConfiguracionEmpresa(string instancia, int numEmpresa, config configuracion)
        {
            // Only properties that have a column in this company's config are considered, and of
            // those only the counters.
            List<PropertyInfo> propiedades = propiedadesConfig(instancia, numEmpresa)
                .Where(p => p.Name.StartsWith("INum", StringComparison.OrdinalIgnoreCase) || CONTADORES_CONFIG.Contains(p.Name)).ToList();
            // With no counters there is nothing to write; running "UPDATE config SET " with an
            // empty list would be invalid SQL.
            if (propiedades.Count == 0)
                return;
            string sql = string.Format("UPDATE config SET {0}", string.Join(", ", propiedades.Select(p => "[" + p.Name + "] = @" + p.Name)));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionEmpresa(instancia, numEmpresa), sql, parametrosEntidad(configuracion, propiedades));
        }

        /// <summary>
        /// Guarda en la columna campo_cuenta de config la siguiente cuenta contable numcta.
        /// </summary>
        public void actualizarContadorCuentaContable(string instancia, int numEmpresa, string campo_cuenta, string numcta)
        {
            // The account counter is just a string column of config, written through the shared
            // single-column helper.
            actualizarCampoConfEmpresa(instancia, numEmpresa, campo_cuenta, DbType.String, numcta);
        }

        /// <summary>
        /// Cuentas por defecto del ejercicio (tabla [ejercicio]cueconta).
        /// </summary>
        public cueconta obtenerConfiguracionCuentas(string instancia, int numEmpresa, int anhoEjercicio)
        {
            // The table name is the year followed by cueconta, so year N reads [Ncueconta]. Only
            // the digits of the integer reach the text. The first row is mapped and an empty table
            // gives null.
            string sql = string.Format("SELECT * FROM [{0}cueconta]", anhoEjercicio);
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionEmpresa(instancia, numEmpresa), sql);
            if (tabla.Rows.Count == 0)
                return null;
            return GenericEntityHelper.FromDataRow<cueconta>(tabla.Rows[0]);
        }

        public void actualizarConfiguracionCuentas(string instancia, int numEmpresa, int anhoEjercicio, string irpf, string iva, string provsupl, string derechos,
            string contprsu, string contvar1, string contvar2, string contfact, string Articulos, string Impagados)
        {
            // Writes the same ten account columns into every row of that year's table; null
            // arguments become NULL.
            string sql = string.Format("UPDATE [{0}cueconta] SET irpf = @irpf, iva = @iva, provsupl = @provsupl, derechos = @derechos, contprsu = @contprsu, " +
                " contvar1 = @contvar1, contvar2 = @contvar2, contfact = @contfact, Articulos = @Articulos, Impagados = @Impagados", anhoEjercicio);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "irpf", (object)irpf ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "iva", (object)iva ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "provsupl", (object)provsupl ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "derechos", (object)derechos ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "contprsu", (object)contprsu ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "contvar1", (object)contvar1 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "contvar2", (object)contvar2 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "contfact", (object)contfact ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "Articulos", (object)Articulos ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "Impagados", (object)Impagados ?? DBNull.Value));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Nombres de las columnas de la tabla.
        /// </summary>
        public List<string> obtenerCamposTabla(string instancia, int numEmpresa, string tabla)
        {
            // OBJECT_ID resolves the name in the company database, and an unknown table gives
            // NULL, hence an empty list. Names come in definition order (column_id).
            string sql = "SELECT name FROM sys.columns WHERE object_id = OBJECT_ID(@tabla) ORDER BY column_id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionEmpresa(instancia, numEmpresa), sql, parametros);
            return datos.Rows.Cast<DataRow>().Select(f => Convert.ToString(f["name"])).ToList();
        }

        public bool existeTabla(string instancia, string nombreTabla)
        {
            // Checks the common database, not a company one, for a user table (type 'U') with that
            // name in any schema.
            string sql = "SELECT COUNT(*) FROM sys.objects WHERE name = @nombre AND type = 'U'";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", nombreTabla));
            return leerEntero(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionComun(instancia), sql, parametros)) > 0;
        }

        #endregion Configuración de la empresa

        #region Niveles de permisos

        /// <summary>
        /// A NULL password becomes "". With encriptarMD5, a non-empty password is passed through
        /// Encriptacion.MD5, while an empty one stays "". existePermiso is true because the level
        /// came from a stored row.
        /// </summary>
        private nivelpermisos parsearFilaNivelPermisos(DataRow fila, bool encriptarMD5)
        {
            nivelpermisos nivel = new nivelpermisos();
            nivel.nivel = FactoriaConexionSqlServer.getNullableInt(fila["nivel"]);
            nivel.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            string password = FactoriaConexionSqlServer.getNullableString(fila["password"]) ?? "";
            nivel.password = encriptarMD5 && password != "" ? Modelo.CentralitaVirtual.Helper.Encriptacion.MD5(password) : password;
            nivel.existePermiso = true;
            return nivel;
        }

        /// <summary>
        /// Niveles de permisos de la empresa, por nivel. Con encriptarMD5 la contraseña se devuelve como su firma MD5.
        /// </summary>
        public List<nivelpermisos> obtenerNivelesPermisos(string instancia, int numEmpresa, bool obtenerNivelMaestro = false, bool encriptarMD5 = true)
        {
            // Levels of 0 or below are returned only when obtenerNivelMaestro is set.
            string sql = "SELECT * FROM nivelpermisos" + (obtenerNivelMaestro ? "" : " WHERE nivel > 0") + " ORDER BY nivel";
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionEmpresa(instancia, numEmpresa), sql);
            return tabla.Rows.Cast<DataRow>().Select(f => parsearFilaNivelPermisos(f, encriptarMD5)).ToList();
        }

        /// <summary>
        /// El nivel pedido o, si no está guardado, uno sin contraseña con existePermiso a false.
        /// </summary>
        public nivelpermisos obtenerNivelPermisos(string instancia, int numEmpresa, int nivel)
        {
            string sql = "SELECT * FROM nivelpermisos WHERE nivel = @nivel";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "nivel", nivel));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionEmpresa(instancia, numEmpresa), sql, parametros);
            // A stored level is returned with its password as stored, never through MD5.
            if (tabla.Rows.Count > 0)
                return parsearFilaNivelPermisos(tabla.Rows[0], false);
            nivelpermisos vacio = new nivelpermisos();
            vacio.nivel = nivel;
            vacio.existePermiso = false;
            return vacio;
        }

        /// <summary>
        /// nivel, password and descripcion each become NULL when missing; both the update and the
        /// insert use these three parameters.
        /// </summary>
        private List<Parametro> crearParametrosNivelPermisos(nivelpermisos nivel)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "nivel", (object)nivel.nivel ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "password", (object)nivel.password ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "descripcion", (object)nivel.descripcion ?? DBNull.Value));
            return parametros;
        }

        public void ActualizarNivelPermisos(string instancia, int numEmpresa, nivelpermisos nivel)
        {
            // An unknown level updates nothing and existePermiso on the object is left as it was.
            string sql = "UPDATE nivelpermisos SET password = @password, descripcion = @descripcion WHERE nivel = @nivel";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionEmpresa(instancia, numEmpresa), sql, crearParametrosNivelPermisos(nivel));
        }

        public void CrearNivelPermisos(string instancia, int numEmpresa, nivelpermisos nivel)
        {
            string sql = "INSERT INTO nivelpermisos (nivel, password, descripcion) VALUES (@nivel, @password, @descripcion)";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionEmpresa(instancia, numEmpresa), sql, crearParametrosNivelPermisos(nivel));
            // The flag is set only after the insert has run, so an insert that throws leaves it
            // untouched.
            nivel.existePermiso = true;
        }

        #endregion Niveles de permisos

        #region Configuraciones generales

        public configgenerales obtenerConfiguracionesGenerales(string instancia)
        {
            // Reads the first row of configgenerales; an empty table gives null.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM configgenerales");
            if (tabla.Rows.Count == 0)
                return null;
            return GenericEntityHelper.FromDataRow<configgenerales>(tabla.Rows[0]);
        }

        public void actualizarConfiguracionesGenerales(string instancia, configgenerales config)
        {
            // All mapped columns except id are written, bracketed, to the row with config.id.
            List<PropertyInfo> propiedades = propiedadesEntidad(typeof(configgenerales), "id");
            string sql = string.Format("UPDATE configgenerales SET {0} WHERE id = @id", string.Join(", ", propiedades.Select(p => "[" + p.Name + "] = @" + p.Name)));
            List<Parametro> parametros = parametrosEntidad(config, propiedades);
            parametros.Add(new Parametro(DbType.Int32, "id", config.id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros);
        }

        public string obtenerRutaRecetaMedica(string instancia = null)
        {
            // Returns the path from an arbitrary first configgenerales row, since TOP 1 has no
            // order.
            return FactoriaConexionSqlServer.getNullableString(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionComun(instancia), "SELECT TOP 1 rutaRecetaMedica FROM configgenerales", null));
        }

        public void guardarRutaRecetaMedica(string instancia, string ruta)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "ruta", (object)ruta ?? DBNull.Value));
            // No WHERE, so every configgenerales row gets the path; a null ruta stores NULL.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "UPDATE configgenerales SET rutaRecetaMedica = @ruta", parametros);
        }

        #endregion Configuraciones generales

        #region Tabla configuracion (seccion / identidad / valor)

        private configuracion parsearFilaConfiguracion(DataRow fila)
        {
            configuracion configuracion = new configuracion();
            // id is read with Convert.ToInt32 and is expected to be present; the text columns stay
            // nullable.
            configuracion.id = Convert.ToInt32(fila["id"]);
            configuracion.seccion = FactoriaConexionSqlServer.getNullableString(fila["seccion"]);
            configuracion.identidad = FactoriaConexionSqlServer.getNullableString(fila["identidad"]);
            configuracion.valor = FactoriaConexionSqlServer.getNullableString(fila["valor"]);
            return configuracion;
        }

        public void crearConfiguracion(string instancia, configuracion configuracion)
        {
            // Nothing checks for an existing (seccion, identidad), so a second call creates a
            // duplicate, and buscarConfiguracion then returns only one of them. The new id is
            // written back into configuracion.
            string sql = "INSERT INTO configuracion (seccion, identidad, valor) VALUES (@seccion, @identidad, @valor) SET @idRetorno = SCOPE_IDENTITY()";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "seccion", configuracion.seccion));
            parametros.Add(new Parametro(DbType.String, "identidad", configuracion.identidad));
            parametros.Add(new Parametro(DbType.String, "valor", (object)configuracion.valor ?? DBNull.Value));
            SqlParameter par = crearParametroRetorno();
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros, par);
            configuracion.id = Convert.ToInt32(par.Value);
        }

        /// <summary>
        /// Guarda el valor de (seccion, identidad); devuelve false si no existía.
        /// </summary>
        public bool actualizarConfiguracion(string instancia, configuracion configuracion)
        {
            string sql = "UPDATE configuracion SET valor = @valor WHERE seccion = @seccion AND identidad = @identidad";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "valor", (object)configuracion.valor ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "seccion", configuracion.seccion));
            parametros.Add(new Parametro(DbType.String, "identidad", configuracion.identidad));
            // false means no row had that (seccion, identidad); the caller can then use
            // crearConfiguracion.
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros) > 0;
        }

        public void eliminarConfiguracion(string instancia, string seccion, string identidad)
        {
            // Removes every row of the pair, duplicates included.
            string sql = "DELETE configuracion WHERE seccion = @seccion AND identidad = @identidad";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "seccion", seccion));
            parametros.Add(new Parametro(DbType.String, "identidad", identidad));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros);
        }

        public configuracion buscarConfiguracion(string instancia, string seccion, string identidad)
        {
            // Returns the first matching row, or null when none.
            string sql = "SELECT * FROM configuracion WHERE seccion = @seccion AND identidad = @identidad";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "seccion", seccion));
            parametros.Add(new Parametro(DbType.String, "identidad", identidad));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql, parametros);
            if (tabla.Rows.Count > 0)
                return parsearFilaConfiguracion(tabla.Rows[0]);
            return null;
        }

        public List<configuracion> obtenerConfiguracion(string instancia, string seccion)
        {
            // Sorted by identidad; an unknown section gives an empty list.
            string sql = "SELECT * FROM configuracion WHERE seccion = @seccion ORDER BY identidad";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "seccion", seccion));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql, parametros);
            return tabla.Rows.Cast<DataRow>().Select(parsearFilaConfiguracion).ToList();
        }

        /// <summary>
        /// True si algún calendario de la empresa tiene ya ese idCalen.
        /// </summary>
        public bool ComprobarConfigCalen(string idCalen, string instancia, int numEmpresa)
        {
            // Counts in the company database, so calendars of other companies are not considered.
            string sql = "SELECT COUNT(*) FROM configcalen WHERE idCalen = @idCalen";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "idCalen", idCalen));
            return leerEntero(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionEmpresa(instancia, numEmpresa), sql, parametros)) > 0;
        }

        /// <summary>
        /// Parámetros (parametro, valor) de la configuración web (tabla configuracionWelleToWeb de la BD común).
        /// </summary>
        public DataTable obtenerTablaConfiguracionWelleToWeb(string instancia)
        {
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT parametro, valor FROM configuracionWelleToWeb");
        }

        public void actualizarParametroConfiguracionWelleToWeb(string instancia, string parametro, string valor)
        {
            // Tries the UPDATE first and inserts only when it reports zero rows, reusing the same
            // two parameters. The two statements are separate calls.
            string sql = "UPDATE configuracionWelleToWeb SET valor = @valor WHERE parametro = @parametro";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "valor", (object)valor ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "parametro", parametro));
            if (FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros) == 0)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "INSERT INTO configuracionWelleToWeb (parametro, valor) VALUES (@parametro, @valor)", parametros);
        }

        #endregion Tabla configuracion (seccion / identidad / valor)

        #region Combovalores

        private combovalores parsearFilaCombovalores(DataRow fila)
        {
            // Combo rows map to combovalores entirely through GenericEntityHelper.FromDataRow.
            return GenericEntityHelper.FromDataRow<combovalores>(fila);
        }

        public combovalores cargarPestanasDinamicasDesdeDataRow(DataRow fila)
        {
            // Exposes the same mapping as parsearFilaCombovalores for rows the caller already
            // holds.
            return parsearFilaCombovalores(fila);
        }

        private List<string> listaValores(DataTable tabla)
        {
            // Convert.ToString turns a NULL valor into "", so missing values appear as empty
            // strings in the list.
            return tabla.Rows.Cast<DataRow>().Select(f => Convert.ToString(f["valor"])).ToList();
        }

        /// <summary>
        /// Valores del combo (tabla, campo) de la BD común, en orden de alta o alfabético.
        /// </summary>
        public List<string> obtenerComboValores(string instancia, string tabla, string campo, bool ordenadoAlafebticamente)
        {
            // Only the literal column names valor or id are concatenated; tabla and campo are
            // parameters.
            string sql = "SELECT valor FROM combovalores WHERE tabla = @tabla AND campo = @campo ORDER BY " + (ordenadoAlafebticamente ? "valor" : "id");
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "campo", campo));
            return listaValores(FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql, parametros));
        }

        public List<string> obtenerComboValores(string instancia, string tabla)
        {
            // Returns the values of every field of the table, in id order.
            string sql = "SELECT valor FROM combovalores WHERE tabla = @tabla ORDER BY id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            return listaValores(FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql, parametros));
        }

        /// <summary>
        /// Valores del combo (tabla, campo) propio de la empresa (combovaloresusu).
        /// </summary>
        public List<string> obtenerComboValoresEmpresa(string instancia, int numEmpresa, string tabla, string campo, bool ordenadoAlafebticamente)
        {
            // Reads the company's own combovaloresusu instead of the common combovalores.
            string sql = "SELECT valor FROM combovaloresusu WHERE tabla = @tabla AND campo = @campo ORDER BY " + (ordenadoAlafebticamente ? "valor" : "id");
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "campo", campo));
            return listaValores(FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionEmpresa(instancia, numEmpresa), sql, parametros));
        }

        /// <summary>
        /// Filas (campo, valor) de los combos de varios campos de la tabla, agrupadas por campo: de
        /// la BD común con numEmpresa 0, de la empresa si no.
        /// </summary>
        public DataTable obtenerComboValores(string instancia, int numEmpresa, string tabla, string[] campos)
        {
            // Each field gets its own parameter: fields {"a","b"} give campo IN (@campo0,
            // @campo1). An empty array writes "AND 1 = 0" instead of an invalid "IN ()", returning
            // no rows. numEmpresa 0 or below reads the common table.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            List<string> nombres = new List<string>();
            for (int i = 0; i < campos.Length; i++)
            {
                nombres.Add("@campo" + i);
                parametros.Add(new Parametro(DbType.String, "campo" + i, campos[i]));
            }
            string sql = "SELECT campo, valor FROM " + (numEmpresa <= 0 ? "combovalores" : "combovaloresusu") + " WHERE tabla = @tabla"
                + (nombres.Count > 0 ? " AND campo IN (" + string.Join(", ", nombres) + ")" : " AND 1 = 0") + " ORDER BY campo, id";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(numEmpresa <= 0 ? ConexionComun(instancia) : ConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Filas del combo de la tabla tabla: de la BD común con numEmpresa 0, de la empresa si no.
        /// </summary>
        public DataTable obtenerDatosComboValores(string instancia, int numEmpresa, string tabla)
        {
            // The company table is chosen only for a positive numEmpresa; the list containing id
            // is passed to the read call.
            string sql = (numEmpresa <= 0 ? "SELECT * FROM combovalores" : "SELECT * FROM combovaloresusu") + " WHERE tabla = @tabla ORDER BY campo, id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(numEmpresa <= 0 ? ConexionComun(instancia) : ConexionEmpresa(instancia, numEmpresa), sql, parametros, new List<string> { "id" });
        }

        /// <summary>
        /// Filas del combo (tabla, campo) de la BD común; las de pestañas dinámicas van por selec.
        /// </summary>
        public DataTable obtenerDatosComboValores(string instancia, string tabla, string campo, bool pestanhaDinamica = false)
        {
            // For dynamic tabs the order is by selec and then id; SQL Server sorts NULL selec
            // values first.
            string sql = "SELECT * FROM combovalores WHERE tabla = @tabla AND campo = @campo ORDER BY " + (pestanhaDinamica ? "selec, id" : "id");
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "campo", campo));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql, parametros, new List<string> { "id" });
        }

        public DataTable obtenerDatosComboValoresEstadoSeg(string instancia)
        {
            // Reads comboValoresEstadoSeg of the common database; the next method reads the table
            // with the same name in the company database.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM comboValoresEstadoSeg ORDER BY id");
        }

        public DataTable obtenerDatosComboValoresEstadoSegEmpresa(string instancia, int numEmpresa)
        {
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionEmpresa(instancia, numEmpresa), "SELECT * FROM comboValoresEstadoSeg ORDER BY id");
        }

        /// <summary>
        /// Id del primer valor de combo con ese texto, o 0 si no hay ninguno.
        /// </summary>
        public int obtenerIdComboValores(string instancia, string valor)
        {
            // Searches every table and field of the common combos and returns the lowest id with
            // that text, or 0.
            string sql = "SELECT TOP 1 id FROM combovalores WHERE valor = @valor ORDER BY id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "valor", valor));
            return leerEntero(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionComun(instancia), sql, parametros));
        }

        /// <summary>
        /// Cambia el valor del combo: el de id si se da, o si no el único valor de (tabla, campo).
        /// </summary>
        public void actualizarComboValores(string instancia, string nombreTabla, string campo, string valor, int? id = null)
        {
            // With an id only that row changes. Without one, every row of (tabla, campo) receives
            // the same valor, however many there are.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "valor", valor));
            string sql;
            if (id.HasValue)
            {
                sql = "UPDATE combovalores SET valor = @valor WHERE id = @id";
                parametros.Add(new Parametro(DbType.Int32, "id", id.Value));
            }
            else
            {
                sql = "UPDATE combovalores SET valor = @valor WHERE tabla = @tabla AND campo = @campo";
                parametros.Add(new Parametro(DbType.String, "tabla", nombreTabla));
                parametros.Add(new Parametro(DbType.String, "campo", campo));
            }
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros);
        }

        public void actualizarComboValores(string instancia, string nombreTabla, string campo, string valor_old, string valor, string color)
        {
            // The row is found by its old value; a null color stores NULL, and every row with that
            // old value in the field is changed.
            string sql = "UPDATE combovalores SET valor = @valor, color = @color WHERE tabla = @tabla AND campo = @campo AND valor = @valor_old";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "valor", valor));
            parametros.Add(new Parametro(DbType.String, "color", (object)color ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "tabla", nombreTabla));
            parametros.Add(new Parametro(DbType.String, "campo", campo));
            parametros.Add(new Parametro(DbType.String, "valor_old", valor_old));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Con valor vacío basta con que el combo (tabla, campo) tenga algún valor.
        /// </summary>
        public bool existeDatoComboValores(string instancia, string nombreTabla, string campo, string valor = "")
        {
            // With a null or empty valor the test only asks whether the field has any value;
            // otherwise the exact value must exist.
            string sql = "SELECT COUNT(*) FROM combovalores WHERE tabla = @tabla AND campo = @campo";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", nombreTabla));
            parametros.Add(new Parametro(DbType.String, "campo", campo));
            if (!string.IsNullOrEmpty(valor))
            {
                sql += " AND valor = @valor";
                parametros.Add(new Parametro(DbType.String, "valor", valor));
            }
            return leerEntero(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionComun(instancia), sql, parametros)) > 0;
        }

        /// <summary>
        /// An id takes precedence. Otherwise every row matching the whole (tabla, campo, valor)
        /// triple is deleted, duplicates included.
        /// </summary>
        public void borrarComboValores(string instancia, string nombreTabla, string campo, string valor, int? id = null)
        {
            List<Parametro> parametros = new List<Parametro>();
            string sql;
            if (id.HasValue)
            {
                sql = "DELETE combovalores WHERE id = @id";
                parametros.Add(new Parametro(DbType.Int32, "id", id.Value));
            }
            else
            {
                sql = "DELETE combovalores WHERE tabla = @tabla AND campo = @campo AND valor = @valor";
                parametros.Add(new Parametro(DbType.String, "tabla", nombreTabla));
                parametros.Add(new Parametro(DbType.String, "campo", campo));
                parametros.Add(new Parametro(DbType.String, "valor", valor));
            }
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros);
        }

        public void borrarComboValores(string instancia, string nombreTabla)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", nombreTabla));
            // Deletes the combos of every field of the table.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "DELETE combovalores WHERE tabla = @tabla", parametros);
        }

        public void crearComboValores(string instancia, string nombreTabla, string campo, string valor, string color = null, int? selec = null, int? selec2 = null, string tipo = "")
        {
            // The default tipo "" is stored as an empty string, not NULL; only a null tipo stores
            // NULL. color, selec and selec2 become NULL when missing.
            string sql = "INSERT INTO combovalores (tabla, campo, valor, color, selec, selec2, tipo) VALUES (@tabla, @campo, @valor, @color, @selec, @selec2, @tipo)";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", nombreTabla));
            parametros.Add(new Parametro(DbType.String, "campo", campo));
            parametros.Add(new Parametro(DbType.String, "valor", valor));
            parametros.Add(new Parametro(DbType.String, "color", (object)color ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "selec", (object)selec ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "selec2", (object)selec2 ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "tipo", (object)tipo ?? DBNull.Value));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros);
        }

        /// <summary>
        /// id is identity-assigned. idPrestashop is excluded so that the generic insert and update
        /// never touch it; only actualizarComboValoresConIdPrestashop writes it.
        /// </summary>
        private static readonly string[] CAMPOS_COMBOVALORES_NO_GUARDADOS = { "id", "idPrestashop" };

        public int crearCombovalores(string instancia, combovalores combovalores)
        {
            // The generic insert reads the new id back through @idRetorno and stores it in the
            // entity.
            List<PropertyInfo> propiedades = propiedadesEntidad(typeof(combovalores), CAMPOS_COMBOVALORES_NO_GUARDADOS);
            string sql = string.Format("INSERT INTO combovalores ({0}) VALUES ({1}) SET @idRetorno = SCOPE_IDENTITY()",
                string.Join(", ", propiedades.Select(p => p.Name)), string.Join(", ", propiedades.Select(p => "@" + p.Name)));
            SqlParameter par = crearParametroRetorno();
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametrosEntidad(combovalores, propiedades), par);
            combovalores.id = Convert.ToInt32(par.Value);
            return combovalores.id;
        }

        public void actualizarCombovalores(string instancia, combovalores combovalores)
        {
            List<PropertyInfo> propiedades = propiedadesEntidad(typeof(combovalores), CAMPOS_COMBOVALORES_NO_GUARDADOS);
            // All mapped columns except id and idPrestashop are overwritten in the row with that
            // id.
            string sql = string.Format("UPDATE combovalores SET {0} WHERE id = @id", string.Join(", ", propiedades.Select(p => p.Name + " = @" + p.Name)));
            List<Parametro> parametros = parametrosEntidad(combovalores, propiedades);
            parametros.Add(new Parametro(DbType.Int32, "id", combovalores.id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros);
        }

        public void eliminarCombovalores(string instancia, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "DELETE FROM combovalores WHERE id = @id", parametros);
        }

        public void eliminarCombovaloresBloque(string instancia, string tabla, string campo)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "campo", campo));
            // Removes every value of one field of one table.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "DELETE FROM combovalores WHERE tabla = @tabla AND campo = @campo", parametros);
        }

        /// <summary>
        /// Elimina las etapas (campo etapa) de la tabla cuyo tipo es texto.
        /// </summary>
        public void eliminarEtapaPorTipo(string instancia, string texto, string tabla)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tipo", texto));
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            // The field is the literal 'etapa' and tipo must match exactly, so rows with NULL tipo
            // are never removed.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "DELETE FROM combovalores WHERE tabla = @tabla AND campo = 'etapa' AND tipo = @tipo", parametros);
        }

        public combovalores buscarCombovalores(string instancia, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            // Returns the row with that id, mapped, or null.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM combovalores WHERE id = @id", parametros);
            return tabla.Rows.Count > 0 ? parsearFilaCombovalores(tabla.Rows[0]) : null;
        }

        public combovalores buscarCombovalores(string instancia, string tabla, string campo, string valor)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "campo", campo));
            parametros.Add(new Parametro(DbType.String, "valor", valor));
            // With duplicates of the triple, the first row returned is used.
            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM combovalores WHERE tabla = @tabla AND campo = @campo AND valor = @valor", parametros);
            return datos.Rows.Count > 0 ? parsearFilaCombovalores(datos.Rows[0]) : null;
        }

        public List<combovalores> obtenerCombovalores(string instancia, string tabla)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            // Returns every field of the table, in id order.
            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM combovalores WHERE tabla = @tabla ORDER BY id", parametros);
            return datos.Rows.Cast<DataRow>().Select(parsearFilaCombovalores).ToList();
        }

        /// <summary>
        /// Un tipo vacío no filtra por tipo.
        /// </summary>
        public List<combovalores> obtenerCombovalores(string instancia, string tabla, string campo, bool ordenarPorValor, string tipo = "")
        {
            // tipo adds its condition only when not null or empty, and the order is by valor or by
            // id.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "campo", campo));
            string sql = "SELECT * FROM combovalores WHERE tabla = @tabla AND campo = @campo";
            if (!string.IsNullOrEmpty(tipo))
            {
                sql += " AND tipo = @tipo";
                parametros.Add(new Parametro(DbType.String, "tipo", tipo));
            }
            sql += ordenarPorValor ? " ORDER BY valor" : " ORDER BY id";
            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql, parametros);
            return datos.Rows.Cast<DataRow>().Select(parsearFilaCombovalores).ToList();
        }

        public List<combovalores> obtenerCombovalores(string instancia, string tabla, string campo, string valor, string tipo = "")
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "campo", campo));
            parametros.Add(new Parametro(DbType.String, "valor", valor));
            // Exact value match, optionally narrowed by tipo, always in id order.
            string sql = "SELECT * FROM combovalores WHERE tabla = @tabla AND campo = @campo AND valor = @valor";
            if (!string.IsNullOrEmpty(tipo))
            {
                sql += " AND tipo = @tipo";
                parametros.Add(new Parametro(DbType.String, "tipo", tipo));
            }
            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql + " ORDER BY id", parametros);
            return datos.Rows.Cast<DataRow>().Select(parsearFilaCombovalores).ToList();
        }

        public void actualizarComboValoresConIdPrestashop(string instancia, int id, long idPrestashop)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int64, "idPrestashop", idPrestashop));
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            // Stores the external id on one combo row; an unknown id changes nothing.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "UPDATE combovalores SET idPrestashop = @idPrestashop WHERE id = @id", parametros);
        }

        public combovalores buscarCombovaloresConIdPrestashop(string instancia, long order_stateId)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int64, "idPrestashop", order_stateId));
            // If several rows share the external id, the first row returned is used.
            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM combovalores WHERE idPrestashop = @idPrestashop", parametros);
            return datos.Rows.Count > 0 ? parsearFilaCombovalores(datos.Rows[0]) : null;
        }

        /// <summary>
        /// Id de Prestashop del valor de combo, o 0 si no tiene.
        /// </summary>
        public long obtenerIdPrestashopCombovalores(string instancia, string tabla, string campo, string valor)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "campo", campo));
            parametros.Add(new Parametro(DbType.String, "valor", valor));
            // A missing row or a NULL column gives 0; otherwise the value is converted to long.
            object id = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionComun(instancia), "SELECT TOP 1 idPrestashop FROM combovalores WHERE tabla = @tabla AND campo = @campo AND valor = @valor", parametros);
            return id == null || id is DBNull ? 0 : Convert.ToInt64(id);
        }

        #endregion Combovalores

        #region Combovalores de la empresa

        private combovaloresusu parsearFilaCombovaloresUsu(DataRow fila)
        {
            // Company combo rows map to combovaloresusu through GenericEntityHelper.FromDataRow.
            return GenericEntityHelper.FromDataRow<combovaloresusu>(fila);
        }

        public int crearCombovaloresUsu(string instancia, int numEmpresa, combovaloresusu combovalores)
        {
            // Same generic insert as crearCombovalores but in the company database, excluding only
            // id.
            List<PropertyInfo> propiedades = propiedadesEntidad(typeof(combovaloresusu), "id");
            string sql = string.Format("INSERT INTO combovaloresusu ({0}) VALUES ({1}) SET @idRetorno = SCOPE_IDENTITY()",
                string.Join(", ", propiedades.Select(p => p.Name)), string.Join(", ", propiedades.Select(p => "@" + p.Name)));
            SqlParameter par = crearParametroRetorno();
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionEmpresa(instancia, numEmpresa), sql, parametrosEntidad(combovalores, propiedades), par);
            combovalores.id = Convert.ToInt32(par.Value);
            return combovalores.id;
        }

        public void actualizarCombovaloresUsu(string instancia, int numEmpresa, combovaloresusu combovalores)
        {
            // Every mapped column except id is overwritten.
            List<PropertyInfo> propiedades = propiedadesEntidad(typeof(combovaloresusu), "id");
            string sql = string.Format("UPDATE combovaloresusu SET {0} WHERE id = @id", string.Join(", ", propiedades.Select(p => p.Name + " = @" + p.Name)));
            List<Parametro> parametros = parametrosEntidad(combovalores, propiedades);
            parametros.Add(new Parametro(DbType.Int32, "id", combovalores.id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Posición de un valor de combo de la empresa (combovaloresusu.orden).
        /// </summary>
        public class OrdenCombovaloresDTO
        {
            public int id { get; set; }
            public int orden { get; set; }
        }

        /// <summary>
        /// Only this row's orden changes and the others keep theirs, so reordering a list takes one
        /// call per moved row.
        /// </summary>
        public void actualizarOrdenCombovalores(string instancia, int numEmpresa, OrdenCombovaloresDTO orden)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "orden", orden.orden));
            parametros.Add(new Parametro(DbType.Int32, "id", orden.id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionEmpresa(instancia, numEmpresa), "UPDATE combovaloresusu SET orden = @orden WHERE id = @id", parametros);
        }

        public void eliminarCombovaloresUsu(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            // Deletes one company combo row by id.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionEmpresa(instancia, numEmpresa), "DELETE combovaloresusu WHERE id = @id", parametros);
        }

        public combovaloresusu buscarCombovaloresUsu(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionEmpresa(instancia, numEmpresa), "SELECT * FROM combovaloresusu WHERE id = @id", parametros);
            return datos.Rows.Count > 0 ? parsearFilaCombovaloresUsu(datos.Rows[0]) : null;
        }

        public List<combovaloresusu> obtenerCombovaloresUsu(string instancia, int numEmpresa, string tabla, string campo)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "campo", campo));
            // Ordered by id, not by the orden column.
            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionEmpresa(instancia, numEmpresa), "SELECT * FROM combovaloresusu WHERE tabla = @tabla AND campo = @campo ORDER BY id", parametros);
            return datos.Rows.Cast<DataRow>().Select(parsearFilaCombovaloresUsu).ToList();
        }

        /// <summary>
        /// Sin campo, todas las filas de la tabla.
        /// </summary>
        public DataTable obtenerDatosCombovaloresUsu(string instancia, int numEmpresa, string tabla, string campo = null)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            // A null campo returns every field of the table; the campo condition is added only
            // when one is given.
            string sql = "SELECT * FROM combovaloresusu WHERE tabla = @tabla";
            if (campo != null)
            {
                sql += " AND campo = @campo";
                parametros.Add(new Parametro(DbType.String, "campo", campo));
            }
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionEmpresa(instancia, numEmpresa), sql + " ORDER BY id", parametros, new List<string> { "id" });
        }

        /// <summary>
        /// Borra los valores del combo (tabla, campo) de la empresa; con valor, sólo ese.
        /// </summary>
        public void limpiarCombovaloresUsu(string instancia, int numEmpresa, string tabla, string campo, string valor = null)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "campo", campo));
            // A null valor clears the whole field, while "" deletes only rows whose valor is
            // exactly empty.
            string sql = "DELETE combovaloresusu WHERE tabla = @tabla AND campo = @campo";
            if (valor != null)
            {
                sql += " AND valor = @valor";
                parametros.Add(new Parametro(DbType.String, "valor", valor));
            }
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        #endregion Combovalores de la empresa

        #region ConfigVisualizacion

        private ConfigVisualizacion parsearFilaConfigVisualizacion(DataRow fila)
        {
            ConfigVisualizacion configVisualizacion = new ConfigVisualizacion();
            configVisualizacion.id = Convert.ToInt32(fila["id"]);
            configVisualizacion.nombre = FactoriaConexionSqlServer.getNullableString(fila["nombre"]);
            // A NULL valor is read as false; id is expected to be present.
            configVisualizacion.valor = FactoriaConexionSqlServer.getNullableBool(fila["valor"]) ?? false;
            return configVisualizacion;
        }

        public int crearConfigVisualizacion(string instancia, int numEmpresa, ConfigVisualizacion ConfigVisualizacion)
        {
            // Nothing checks for an existing nombre, so duplicates can be created;
            // obtenerConfiguracionEmpresa then applies them one after another.
            string sql = "INSERT INTO ConfigVisualizacion (nombre, valor) VALUES (@nombre, @valor) SET @idRetorno = SCOPE_IDENTITY()";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", ConfigVisualizacion.nombre));
            parametros.Add(new Parametro(DbType.Boolean, "valor", ConfigVisualizacion.valor));
            SqlParameter par = crearParametroRetorno();
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionEmpresa(instancia, numEmpresa), sql, parametros, par);
            ConfigVisualizacion.id = Convert.ToInt32(par.Value);
            return ConfigVisualizacion.id;
        }

        public void actualizarConfigVisualizacion(string instancia, int numEmpresa, ConfigVisualizacion ConfigVisualizacion)
        {
            // Updates nombre and valor of the row with that id.
            string sql = "UPDATE ConfigVisualizacion SET nombre = @nombre, valor = @valor WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", ConfigVisualizacion.nombre));
            parametros.Add(new Parametro(DbType.Boolean, "valor", ConfigVisualizacion.valor));
            parametros.Add(new Parametro(DbType.Int32, "id", ConfigVisualizacion.id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Builds a ConfigVisualizacion and delegates the update by name. The returned row count is
        /// dropped, so a name that was never stored is silently not saved.
        /// </summary>
        public void actualizarConfigVisualizacion(string instancia, int numEmpresa, bool valor, string nombre)
        {
            ConfigVisualizacion configVisualizacion = new ConfigVisualizacion();
            configVisualizacion.nombre = nombre;
            configVisualizacion.valor = valor;
            actualizarConfigVisualizacionPorNombreCampo(instancia, numEmpresa, configVisualizacion);
        }

        /// <summary>
        /// Devuelve el número de filas actualizadas: 0 si la opción no estaba guardada.
        /// </summary>
        public int actualizarConfigVisualizacionPorNombreCampo(string instancia, int numEmpresa, ConfigVisualizacion ConfigVisualizacion)
        {
            // Updates every row with that nombre, so duplicates all get the value.
            string sql = "UPDATE ConfigVisualizacion SET valor = @valor WHERE nombre = @nombre";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Boolean, "valor", ConfigVisualizacion.valor));
            parametros.Add(new Parametro(DbType.String, "nombre", ConfigVisualizacion.nombre));
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public void eliminarConfigVisualizacion(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionEmpresa(instancia, numEmpresa), "DELETE ConfigVisualizacion WHERE id = @id", parametros);
        }

        public void eliminarConfigVisualizacionPorNombreCampo(string instancia, int numEmpresa, string nombre)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            // Deletes every row with that nombre.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionEmpresa(instancia, numEmpresa), "DELETE ConfigVisualizacion WHERE nombre = @nombre", parametros);
        }

        public ConfigVisualizacion buscarConfigVisualizacion(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionEmpresa(instancia, numEmpresa), "SELECT * FROM ConfigVisualizacion WHERE id = @id", parametros);
            return tabla.Rows.Count > 0 ? parsearFilaConfigVisualizacion(tabla.Rows[0]) : null;
        }

        public ConfigVisualizacion buscarConfigVisualizacionPorNombreCampo(string instancia, int numEmpresa, string nombre)
        {
            // No company database exists for numEmpresa 0 or below, so the method returns null
            // without querying.
            if (numEmpresa <= 0) return null;
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionEmpresa(instancia, numEmpresa), "SELECT * FROM ConfigVisualizacion WHERE nombre = @nombre", parametros);
            return tabla.Rows.Count > 0 ? parsearFilaConfigVisualizacion(tabla.Rows[0]) : null;
        }

        #endregion ConfigVisualizacion

        #region ConfigFechas

        public int crearConfigFechas(string instancia, int numEmpresa, string nombre, DateTime valor)
        {
            // Inserts a named date setting and returns its new id through @idRetorno; duplicate
            // names are not checked.
            string sql = "INSERT INTO configfechas (nombre, valor) VALUES (@nombre, @valor) SET @idRetorno = SCOPE_IDENTITY()";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            parametros.Add(new Parametro(DbType.DateTime, "valor", valor));
            SqlParameter par = crearParametroRetorno();
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionEmpresa(instancia, numEmpresa), sql, parametros, par);
            return Convert.ToInt32(par.Value);
        }

        public void actualizarConfigFechas(string instancia, int numEmpresa, string nombre, DateTime valor)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.DateTime, "valor", valor));
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            // An unknown nombre updates nothing, so the date has to be created first.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionEmpresa(instancia, numEmpresa), "UPDATE configfechas SET valor = @valor WHERE nombre = @nombre", parametros);
        }

        public void eliminarConfigFechas(string instancia, int numEmpresa, string nombre)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionEmpresa(instancia, numEmpresa), "DELETE configfechas WHERE nombre = @nombre", parametros);
        }

        public DateTime? buscarValorConfigFechas(string instancia, int numEmpresa, string nombre)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            // Returns the first matching value as converted by getNullableDateTime.
            return FactoriaConexionSqlServer.getNullableDateTime(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionEmpresa(instancia, numEmpresa), "SELECT valor FROM configfechas WHERE nombre = @nombre", parametros));
        }

        #endregion ConfigFechas

        #region configDocumentacion, configLED y confAnalytics (por operador)

        private configDocumentacion parsearFilaConfigDocumentacion(DataRow fila)
        {
            // Rows map to configDocumentacion through GenericEntityHelper.FromDataRow.
            return GenericEntityHelper.FromDataRow<configDocumentacion>(fila);
        }

        /// <summary>
        /// Shared by configDocumentacion (key column parametro) and configLED (key column llave);
        /// nombreClave names the key parameter. The operator and text values become NULL when
        /// missing.
        /// </summary>
        private List<Parametro> crearParametrosConfigOperador(int id, int? codope, string nombreClave, string clave, string valor)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            parametros.Add(new Parametro(DbType.Int32, "codope", (object)codope ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, nombreClave, (object)clave ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "valor", (object)valor ?? DBNull.Value));
            return parametros;
        }

        public int crearConfigDocumentacion(string instancia, configDocumentacion configDocumentacion)
        {
            // Inserts operator, parametro and valor, then stores the new id back into the entity.
            string sql = "INSERT INTO configDocumentacion (codope, parametro, valor) VALUES (@codope, @parametro, @valor) SET @idRetorno = SCOPE_IDENTITY()";
            SqlParameter par = crearParametroRetorno();
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql,
                crearParametrosConfigOperador(configDocumentacion.id, configDocumentacion.codope, "parametro", configDocumentacion.parametro, configDocumentacion.valor), par);
            configDocumentacion.id = Convert.ToInt32(par.Value);
            return configDocumentacion.id;
        }

        public void actualizarConfigDocumentacion(string instancia, configDocumentacion configDocumentacion)
        {
            // Updates all three columns of the row with that id.
            string sql = "UPDATE configDocumentacion SET codope = @codope, parametro = @parametro, valor = @valor WHERE id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql,
                crearParametrosConfigOperador(configDocumentacion.id, configDocumentacion.codope, "parametro", configDocumentacion.parametro, configDocumentacion.valor));
        }

        public void eliminarConfigDocumentacion(string instancia, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "DELETE configDocumentacion WHERE id = @id", parametros);
        }

        public configDocumentacion buscarConfigDocumentacion(string instancia, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM configDocumentacion WHERE id = @id", parametros);
            return tabla.Rows.Count > 0 ? parsearFilaConfigDocumentacion(tabla.Rows[0]) : null;
        }

        public configDocumentacion buscarConfigDocumentacion(string instancia, int codope, string parametro)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codope", codope));
            parametros.Add(new Parametro(DbType.String, "parametro", parametro));
            // Returns the first row for the operator and parametro, or null.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM configDocumentacion WHERE codope = @codope AND parametro = @parametro", parametros);
            return tabla.Rows.Count > 0 ? parsearFilaConfigDocumentacion(tabla.Rows[0]) : null;
        }

        public List<configDocumentacion> buscarConfigDocumentacionOperador(string instancia, int codope)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codope", codope));
            // Returns every documentation setting of the operator, in server order.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM configDocumentacion WHERE codope = @codope", parametros);
            return tabla.Rows.Cast<DataRow>().Select(parsearFilaConfigDocumentacion).ToList();
        }

        private configLED parsearFilaConfigLED(DataRow fila)
        {
            // Rows map to configLED through GenericEntityHelper.FromDataRow.
            return GenericEntityHelper.FromDataRow<configLED>(fila);
        }

        public int crearConfigLED(string instancia, configLED configLED)
        {
            // Same pattern as crearConfigDocumentacion, with llave as the key column.
            string sql = "INSERT INTO configLED (codope, llave, valor) VALUES (@codope, @llave, @valor) SET @idRetorno = SCOPE_IDENTITY()";
            SqlParameter par = crearParametroRetorno();
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql,
                crearParametrosConfigOperador(configLED.id, configLED.codope, "llave", configLED.llave, configLED.valor), par);
            configLED.id = Convert.ToInt32(par.Value);
            return configLED.id;
        }

        public void actualizarConfigLED(string instancia, configLED configLED)
        {
            // Updates operator, llave and valor of the row with that id.
            string sql = "UPDATE configLED SET codope = @codope, llave = @llave, valor = @valor WHERE id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql,
                crearParametrosConfigOperador(configLED.id, configLED.codope, "llave", configLED.llave, configLED.valor));
        }

        public void eliminarConfigLED(string instancia, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "DELETE configLED WHERE id = @id", parametros);
        }

        public configLED buscarConfigLED(string instancia, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM configLED WHERE id = @id", parametros);
            return tabla.Rows.Count > 0 ? parsearFilaConfigLED(tabla.Rows[0]) : null;
        }

        public configLED buscarConfigLED(string instancia, int codope, string llave)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codope", codope));
            parametros.Add(new Parametro(DbType.String, "llave", llave));
            // Returns the first row for the operator and llave, or null.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM configLED WHERE codope = @codope AND llave = @llave", parametros);
            return tabla.Rows.Count > 0 ? parsearFilaConfigLED(tabla.Rows[0]) : null;
        }

        /// <summary>
        /// Configuración LED del operador, por llave.
        /// </summary>
        public Dictionary<string, configLED> buscarConfigLEDOperador(string instancia, int codope)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codope", codope));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM configLED WHERE codope = @codope", parametros);
            Dictionary<string, configLED> configuracion = new Dictionary<string, configLED>();
            foreach (DataRow fila in tabla.Rows)
            {
                configLED led = parsearFilaConfigLED(fila);
                // A NULL llave is keyed as "", and with repeated keys the last row read wins.
                configuracion[led.llave ?? ""] = led;
            }
            return configuracion;
        }

        /// <summary>
        /// The password is stored as given, and NULL fields stay NULL.
        /// </summary>
        private List<Parametro> crearParametrosConfanalytics(confAnalytics confAnalytics)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", confAnalytics.id));
            parametros.Add(new Parametro(DbType.Int32, "codope", (object)confAnalytics.codope ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "correo", (object)confAnalytics.correo ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "password", (object)confAnalytics.password ?? DBNull.Value));
            return parametros;
        }

        public int crearConfanalytics(string instancia, confAnalytics confAnalytics)
        {
            // Inserts one analytics account per call and stores the new id back into
            // confAnalytics.
            string sql = "INSERT INTO confAnalytics (codope, correo, password) VALUES (@codope, @correo, @password) SET @idRetorno = SCOPE_IDENTITY()";
            SqlParameter par = crearParametroRetorno();
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, crearParametrosConfanalytics(confAnalytics), par);
            confAnalytics.id = Convert.ToInt32(par.Value);
            return confAnalytics.id;
        }

        public void actualizarConfanalytics(string instancia, confAnalytics confAnalytics)
        {
            // Updates by id, including codope, so the row can move to another operator.
            string sql = "UPDATE confAnalytics SET codope = @codope, correo = @correo, password = @password WHERE id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, crearParametrosConfanalytics(confAnalytics));
        }

        public void eliminarConfanalytics(string instancia, int codope)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codope", codope));
            // Deletes by operator, not by id, so all of the operator's rows go.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "DELETE confAnalytics WHERE codope = @codope", parametros);
        }

        public confAnalytics buscarConfanalytics(string instancia, int codope)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codope", codope));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM confAnalytics WHERE codope = @codope", parametros);
            // Returns the first row of the operator, mapped, or null.
            return tabla.Rows.Count > 0 ? GenericEntityHelper.FromDataRow<confAnalytics>(tabla.Rows[0]) : null;
        }

        #endregion configDocumentacion, configLED y confAnalytics (por operador)

        #region Configuración de la agenda y del calendario (por operador)

        public confagenda obtenerConfiguracionAgenda(string instancia, int codope)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codope", codope));
            // Returns the operator's agenda settings, or null if none are stored.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM confagenda WHERE codope = @codope", parametros);
            return tabla.Rows.Count > 0 ? GenericEntityHelper.FromDataRow<confagenda>(tabla.Rows[0]) : null;
        }

        public void crearConfiguracionAgenda(string instancia, confagenda conf)
        {
            // codope is not excluded here because confagenda has no identity to read back; every
            // mapped property, the operator included, is inserted.
            List<PropertyInfo> propiedades = propiedadesEntidad(typeof(confagenda));
            string sql = string.Format("INSERT INTO confagenda ({0}) VALUES ({1})",
                string.Join(", ", propiedades.Select(p => p.Name)), string.Join(", ", propiedades.Select(p => "@" + p.Name)));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametrosEntidad(conf, propiedades));
        }

        /// <summary>
        /// Devuelve false si el operador no tenía configuración guardada.
        /// </summary>
        public bool actualizarConfiguracionAgenda(string instancia, confagenda conf)
        {
            List<PropertyInfo> propiedades = propiedadesEntidad(typeof(confagenda), "codope");
            // Every mapped column except codope is overwritten; pair it with
            // crearConfiguracionAgenda when it returns false.
            string sql = string.Format("UPDATE confagenda SET {0} WHERE codope = @codope", string.Join(", ", propiedades.Select(p => p.Name + " = @" + p.Name)));
            List<Parametro> parametros = parametrosEntidad(conf, propiedades);
            parametros.Add(new Parametro(DbType.Int32, "codope", conf.codope));
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros) > 0;
        }

        public confcalendario obtenerConfiguracionCalendario(string instancia, int codope)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codope", codope));
            // Returns the operator's calendar settings, or null if none are stored.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM confcalendario WHERE codope = @codope", parametros);
            return tabla.Rows.Count > 0 ? GenericEntityHelper.FromDataRow<confcalendario>(tabla.Rows[0]) : null;
        }

        public void crearConfiguracionCalendario(string instancia, confcalendario conf)
        {
            // Same generic insert as the agenda settings, codope included.
            List<PropertyInfo> propiedades = propiedadesEntidad(typeof(confcalendario));
            string sql = string.Format("INSERT INTO confcalendario ({0}) VALUES ({1})",
                string.Join(", ", propiedades.Select(p => p.Name)), string.Join(", ", propiedades.Select(p => "@" + p.Name)));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametrosEntidad(conf, propiedades));
        }

        /// <summary>
        /// Devuelve false si el operador no tenía configuración guardada.
        /// </summary>
        public bool actualizarConfiguracionCalendario(string instancia, confcalendario conf)
        {
            List<PropertyInfo> propiedades = propiedadesEntidad(typeof(confcalendario), "codope");
            // Every mapped column except codope is overwritten for that operator.
            string sql = string.Format("UPDATE confcalendario SET {0} WHERE codope = @codope", string.Join(", ", propiedades.Select(p => p.Name + " = @" + p.Name)));
            List<Parametro> parametros = parametrosEntidad(conf, propiedades);
            parametros.Add(new Parametro(DbType.Int32, "codope", conf.codope));
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros) > 0;
        }

        #endregion Configuración de la agenda y del calendario (por operador)

        #region Centralita virtual

        public DataTable ObtenerDatosCentralitaVirtual(string instancia, int numEmpresa)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodprocu", numEmpresa));
            // Returns the company's switchboard rows from the common database.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM configCentralitaVirtual WHERE icodprocu = @icodprocu", parametros);
        }

        public void GuardarDatosCentralitaVirtual(string instancia, ConfigCentralitaVirtual centralita)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodprocu", centralita.Icodprocu));
            parametros.Add(new Parametro(DbType.String, "telefono", (object)centralita.TelefonoCentralita ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "api", (object)centralita.ApiKey ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "secret", (object)centralita.SecretKey ?? DBNull.Value));
            // Tries the UPDATE first and inserts only when it reports zero rows, with the same
            // four parameters; null values are stored as NULL.
            string sql = "UPDATE configCentralitaVirtual SET telefonoCentralita = @telefono, apiKey = @api, secretKey = @secret WHERE icodprocu = @icodprocu";
            if (FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros) == 0)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia),
                    "INSERT INTO configCentralitaVirtual (icodprocu, telefonoCentralita, apiKey, secretKey) VALUES (@icodprocu, @telefono, @api, @secret)", parametros);
        }

        public void BorrarCentralitaVirtual(string instancia, int idEmpresa)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodprocu", idEmpresa));
            // Removes the company's switchboard row or rows.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "DELETE FROM configCentralitaVirtual WHERE icodprocu = @icodprocu", parametros);
        }

        #endregion Centralita virtual

        #region Escritorios y secciones del menú

        /// <summary>
        /// Crea un escritorio del operador al final de los suyos y devuelve su id.
        /// </summary>
        public int crearEscritorio(string instancia, string nombre, int codope)
        {
            // orden is computed in the same statement as MAX + 1 over the operator's desktops.
            // Existing orders 1, 2 and 4 give 5, and a first desktop gets 1 through ISNULL. actual
            // is 0, so the new desktop is not activated.
            string sql = "INSERT INTO escritorios (nombre, codope, actual, orden) " +
                " VALUES (@nombre, @codope, 0, (SELECT ISNULL(MAX(orden), 0) + 1 FROM escritorios WHERE codope = @codope)) SET @idRetorno = SCOPE_IDENTITY()";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            parametros.Add(new Parametro(DbType.Int32, "codope", codope));
            SqlParameter par = crearParametroRetorno();
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros, par);
            return Convert.ToInt32(par.Value);
        }

        /// <summary>
        /// Escritorios (idEscritorio, nombre, actual, orden) del operador, en su orden.
        /// </summary>
        public DataTable obtenerEscritorios(string instancia, int codope)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codope", codope));
            // Ordered by orden, which is the order that escritorioVecino and moverEscritorio rely
            // on.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM escritorios WHERE codope = @codope ORDER BY orden", parametros);
        }

        /// <summary>
        /// Deja idEscritorio como único escritorio actual del operador.
        /// </summary>
        public void activarEscritorio(string instancia, int codope, int idEscritorio)
        {
            // A single statement sets 1 on the chosen desktop and 0 on the operator's others. If
            // idEscritorio is not one of the operator's, all of them end up at 0.
            string sql = "UPDATE escritorios SET actual = CASE WHEN idEscritorio = @idEscritorio THEN 1 ELSE 0 END WHERE codope = @codope";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idEscritorio", idEscritorio));
            parametros.Add(new Parametro(DbType.Int32, "codope", codope));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Activa el escritorio anterior (izq) o siguiente a idEscritorio; si no lo hay, no cambia nada.
        /// </summary>
        public void activarEscritorio(string instancia, int codope, int idEscritorio, bool izq)
        {
            // When no neighbour exists the current desktop stays active.
            int? vecino = escritorioVecino(instancia, codope, idEscritorio, izq);
            if (vecino.HasValue)
                activarEscritorio(instancia, codope, vecino.Value);
        }

        /// <summary>
        /// Finds the operator's desktop with the nearest lower (izq) or higher orden. With orders
        /// 1, 3 and 5 and the desktop at 3, izq gives the one at 1, otherwise the one at 5. An
        /// unknown idEscritorio makes the subquery NULL, so no row matches and null is returned.
        /// </summary>
        private int? escritorioVecino(string instancia, int codope, int idEscritorio, bool izq)
        {
            string sql = izq
                ? "SELECT TOP 1 idEscritorio FROM escritorios WHERE codope = @codope AND orden < (SELECT orden FROM escritorios WHERE idEscritorio = @idEscritorio) ORDER BY orden DESC"
                : "SELECT TOP 1 idEscritorio FROM escritorios WHERE codope = @codope AND orden > (SELECT orden FROM escritorios WHERE idEscritorio = @idEscritorio) ORDER BY orden";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codope", codope));
            parametros.Add(new Parametro(DbType.Int32, "idEscritorio", idEscritorio));
            return FactoriaConexionSqlServer.getNullableInt(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionComun(instancia), sql, parametros));
        }

        public void cambiarNombreEscritorio(string instancia, int idEscritorio, string nombre)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            parametros.Add(new Parametro(DbType.Int32, "idEscritorio", idEscritorio));
            // Renames one desktop; an unknown id changes nothing.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "UPDATE escritorios SET nombre = @nombre WHERE idEscritorio = @idEscritorio", parametros);
        }

        /// <summary>
        /// Elimina el escritorio y sus secciones.
        /// </summary>
        public void eliminarEscritorio(string instancia, int idEscritorio)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idEscritorio", idEscritorio));
            // Sections go first, then the desktop, so no menuseccion row is left pointing at a
            // deleted desktop.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "DELETE menuseccion WHERE idEscritorio = @idEscritorio", parametros);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "DELETE escritorios WHERE idEscritorio = @idEscritorio", parametros);
        }

        public DataTable buscarEscritorio(string instancia, int idEscritorio)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idEscritorio", idEscritorio));
            // Returns the row of that desktop, with no operator check.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM escritorios WHERE idEscritorio = @idEscritorio", parametros);
        }

        /// <summary>
        /// Id del escritorio actual del operador, o -1 si no tiene ninguno.
        /// </summary>
        public int obtenerEscritorioActual(string instancia, int codope)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codope", codope));
            // TOP 1 without order: if several desktops are marked actual, any one comes back.
            return leerEntero(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionComun(instancia), "SELECT TOP 1 idEscritorio FROM escritorios WHERE codope = @codope AND actual = 1", parametros), -1);
        }

        /// <summary>
        /// Intercambia el orden del escritorio con el anterior (izq) o el siguiente.
        /// </summary>
        public void moverEscritorio(string instancia, int codope, int idEscritorio, bool izq)
        {
            // With no neighbour in that direction nothing moves.
            int? vecino = escritorioVecino(instancia, codope, idEscritorio, izq);
            if (!vecino.HasValue)
                return;
            // The self-join swaps the two orden values in one statement, because the FROM reads
            // the values as they were before the update: A at 2 and B at 3 become A at 3 and B at
            // 2.
            string sql = "UPDATE E SET orden = O.orden FROM escritorios E INNER JOIN escritorios O ON " +
                " (E.idEscritorio = @id1 AND O.idEscritorio = @id2) OR (E.idEscritorio = @id2 AND O.idEscritorio = @id1)";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id1", idEscritorio));
            parametros.Add(new Parametro(DbType.Int32, "id2", vecino.Value));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros);
        }

        private List<Parametro> crearParametrosSeccion(menuseccion seccion)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idEscritorio", seccion.idEscritorio));
            parametros.Add(new Parametro(DbType.Int32, "seccion", seccion.seccion));
            parametros.Add(new Parametro(DbType.Int32, "orden", seccion.orden));
            // A null elemento is stored as NULL.
            parametros.Add(new Parametro(DbType.String, "elemento", (object)seccion.elemento ?? DBNull.Value));
            return parametros;
        }

        public void crearSeccion(string instancia, menuseccion seccion)
        {
            // Adds one element to a section of a desktop, with no duplicate check.
            string sql = "INSERT INTO menuseccion (idEscritorio, seccion, orden, elemento) VALUES (@idEscritorio, @seccion, @orden, @elemento)";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, crearParametrosSeccion(seccion));
        }

        public void borrarSeccion(string instancia, menuseccion seccion)
        {
            // orden is bound but not used. A NULL elemento never matches "elemento = @elemento",
            // so such a row is not deleted.
            string sql = "DELETE menuseccion WHERE idEscritorio = @idEscritorio AND seccion = @seccion AND elemento = @elemento";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, crearParametrosSeccion(seccion));
        }

        /// <summary>
        /// Elementos (seccion, orden, elemento) del escritorio, por sección y orden.
        /// </summary>
        public DataTable obtenerSecciones(string instancia, int idEscritorio)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idEscritorio", idEscritorio));
            // Returns the desktop's elements sorted by section and then by position.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM menuseccion WHERE idEscritorio = @idEscritorio ORDER BY seccion, orden", parametros);
        }

        /// <summary>
        /// Los elementos de la sección seccion1 pasan a la seccion2 y viceversa.
        /// </summary>
        public void intercambiarSecciones(string instancia, int idEscritorio, int seccion1, int seccion2)
        {
            // Rows in seccion1 get seccion2 and rows in seccion2 get seccion1 within one
            // statement; equal sections leave everything unchanged.
            string sql = "UPDATE menuseccion SET seccion = CASE WHEN seccion = @seccion1 THEN @seccion2 ELSE @seccion1 END " +
                " WHERE idEscritorio = @idEscritorio AND seccion IN (@seccion1, @seccion2)";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idEscritorio", idEscritorio));
            parametros.Add(new Parametro(DbType.Int32, "seccion1", seccion1));
            parametros.Add(new Parametro(DbType.Int32, "seccion2", seccion2));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Pasa la sección a la primera posición, corriendo las anteriores una posición.
        /// </summary>
        public void colocarSeccionInicio(string instancia, int idEscritorio, int seccion)
        {
            // With sections 1 to 4, moving 3 gives 3→1, 1→2 and 2→3, while 4 is untouched.
            string sql = "UPDATE menuseccion SET seccion = CASE WHEN seccion = @seccion THEN 1 ELSE seccion + 1 END " +
                " WHERE idEscritorio = @idEscritorio AND seccion <= @seccion";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idEscritorio", idEscritorio));
            parametros.Add(new Parametro(DbType.Int32, "seccion", seccion));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Pasa la sección a la última posición, corriendo las posteriores una posición.
        /// </summary>
        public void colocarSeccionFinal(string instancia, int idEscritorio, int seccion)
        {
            // The moved section takes the desktop's current MAX, read before the update, and the
            // following ones shift down. With sections 1 to 4, moving 2 gives 2→4, 3→2 and 4→3.
            string sql = "UPDATE menuseccion SET seccion = CASE WHEN seccion = @seccion " +
                " THEN (SELECT MAX(M.seccion) FROM menuseccion M WHERE M.idEscritorio = @idEscritorio) ELSE seccion - 1 END " +
                " WHERE idEscritorio = @idEscritorio AND seccion >= @seccion";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idEscritorio", idEscritorio));
            parametros.Add(new Parametro(DbType.Int32, "seccion", seccion));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros);
        }

        public void copiarSecciones(string instancia, int idEsc_orig, int idEsc_dest)
        {
            // Copies are appended, and the destination keeps its own rows, so sections can end up
            // duplicated.
            string sql = "INSERT INTO menuseccion (idEscritorio, seccion, orden, elemento) " +
                " SELECT @idEsc_dest, seccion, orden, elemento FROM menuseccion WHERE idEscritorio = @idEsc_orig";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idEsc_orig", idEsc_orig));
            parametros.Add(new Parametro(DbType.Int32, "idEsc_dest", idEsc_dest));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Renombra el elemento nameold del menú a namenew con el texto caption.
        /// </summary>
        public void actualizarDesign(string instancia, string nameold, string namenew, string caption)
        {
            // Renames the element in the sections of every desktop of every operator, then in
            // design.
            string sql = "UPDATE menuseccion SET elemento = @namenew WHERE elemento = @nameold";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "namenew", namenew));
            parametros.Add(new Parametro(DbType.String, "nameold", nameold));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros);
            sql = "UPDATE design SET name = @namenew, caption = @caption WHERE name = @nameold";
            // caption is added only now, after the menuseccion update ran, and the same list is
            // reused for design.
            parametros.Add(new Parametro(DbType.String, "caption", (object)caption ?? DBNull.Value));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros);
        }

        #endregion Escritorios y secciones del menú

        #region Ejercicios contables

        private ejercici parsearFilaEjercici(DataRow fila)
        {
            // Fiscal year rows map to ejercici through GenericEntityHelper.FromDataRow.
            return GenericEntityHelper.FromDataRow<ejercici>(fila);
        }

        private List<Parametro> crearParametrosEjercici(ejercici ejercici)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodprocu", ejercici.icodprocu));
            parametros.Add(new Parametro(DbType.Int32, "ejercici", ejercici.Ejercici));
            parametros.Add(new Parametro(DbType.Int32, "cerrado", ejercici.cerrado));
            // DateTime.MinValue stands for no lock date and is stored as NULL.
            parametros.Add(new Parametro(DbType.DateTime, "fchBloqHasta", ejercici.fchBloqHasta == DateTime.MinValue ? (object)DBNull.Value : ejercici.fchBloqHasta));
            parametros.Add(new Parametro(DbType.Int32, "iprorrata", ejercici.iprorrata));
            parametros.Add(new Parametro(DbType.Boolean, "criteriocaja", ejercici.criteriocaja));
            return parametros;
        }

        public void crearEjercici(string instancia, ejercici ejercici)
        {
            // The row is keyed by company and year.
            string sql = "INSERT INTO ejercici (icodprocu, ejercici, cerrado, fchBloqHasta, iprorrata, criteriocaja) VALUES (@icodprocu, @ejercici, @cerrado, @fchBloqHasta, @iprorrata, @criteriocaja)";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, crearParametrosEjercici(ejercici));
        }

        public void actualizarEjercici(string instancia, ejercici ejercici)
        {
            // Only cerrado, the lock date, iprorrata and criteriocaja change; an unknown company
            // and year update nothing.
            string sql = "UPDATE ejercici SET cerrado = @cerrado, fchBloqHasta = @fchBloqHasta, iprorrata = @iprorrata, criteriocaja = @criteriocaja " +
                " WHERE icodprocu = @icodprocu AND ejercici = @ejercici";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, crearParametrosEjercici(ejercici));
        }

        public void eliminarEjercici(string instancia, int icodprocu, int ejercici)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodprocu", icodprocu));
            parametros.Add(new Parametro(DbType.Int32, "ejercici", ejercici));
            // Deletes the row of one company and year.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "DELETE ejercici WHERE icodprocu = @icodprocu AND ejercici = @ejercici", parametros);
        }

        public ejercici buscarEjercici(string instancia, int icodprocu, int ejercici)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodprocu", icodprocu));
            parametros.Add(new Parametro(DbType.Int32, "ejercici", ejercici));
            // Returns that company's year, or null.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM ejercici WHERE icodprocu = @icodprocu AND ejercici = @ejercici", parametros);
            return tabla.Rows.Count > 0 ? parsearFilaEjercici(tabla.Rows[0]) : null;
        }

        public List<ejercici> obtenerEjerciciosContables(string instancia, int icodprocu)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodprocu", icodprocu));
            // Returns the company's years in ascending order.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM ejercici WHERE icodprocu = @icodprocu ORDER BY ejercici", parametros);
            return tabla.Rows.Cast<DataRow>().Select(parsearFilaEjercici).ToList();
        }

        /// <summary>
        /// El ejercicio más reciente de la empresa que no pasa de añoMaximo, o añoMaximo si no hay ninguno.
        /// </summary>
        public int obtenerUltimoEjercicioDisponible(string instancia, int numEmpresa, int añoMaximo)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodprocu", numEmpresa));
            parametros.Add(new Parametro(DbType.Int32, "maximo", añoMaximo));
            // Years A < B with añoMaximo between them return A; with no year up to añoMaximo, MAX
            // is NULL and leerEntero returns añoMaximo.
            return leerEntero(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionComun(instancia), "SELECT MAX(ejercici) FROM ejercici WHERE icodprocu = @icodprocu AND ejercici <= @maximo", parametros), añoMaximo);
        }

        /// <summary>
        /// Un ejercicio que no existe no está cerrado.
        /// </summary>
        public bool esEjercicioCerrado(string instancia, int numEmpresa, int ejercicio)
        {
            ejercici ej = buscarEjercici(instancia, numEmpresa, ejercicio);
            // Any non-zero cerrado value counts as closed.
            return ej != null && ej.cerrado != 0;
        }

        public DateTime? fechaBloqueoEjercicio(string instancia, int numEmpresa, int ejercicio)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodprocu", numEmpresa));
            parametros.Add(new Parametro(DbType.Int32, "ejercici", ejercicio));
            // Returns the lock date converted by getNullableDateTime; a stored NULL means no lock.
            return FactoriaConexionSqlServer.getNullableDateTime(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionComun(instancia), "SELECT fchBloqHasta FROM ejercici WHERE icodprocu = @icodprocu AND ejercici = @ejercici", parametros));
        }

        public bool criterioCajaEjercicio(string instancia, int numEmpresa, int ejercicio)
        {
            ejercici ej = buscarEjercici(instancia, numEmpresa, ejercicio);
            // A missing year counts as not using criteriocaja.
            return ej != null && ej.criteriocaja;
        }

        #endregion Ejercicios contables

        #region Festivos

        private festivos parsearFilaFestivo(DataRow fila)
        {
            // Holiday rows map to festivos through GenericEntityHelper.FromDataRow.
            return GenericEntityHelper.FromDataRow<festivos>(fila);
        }

        public int crearFestivos(string instancia, festivos festivos)
        {
            string sql = "INSERT INTO festivos (fecha, descripcion, idpoblacion) VALUES (@fecha, @descripcion, @idpoblacion) SET @idRetorno = SCOPE_IDENTITY()";
            List<Parametro> parametros = new List<Parametro>();
            // Only the date part is stored, so equality lookups by fecha.Date in the other methods
            // match.
            parametros.Add(new Parametro(DbType.DateTime, "fecha", festivos.fecha.Date));
            parametros.Add(new Parametro(DbType.String, "descripcion", (object)festivos.descripcion ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "idpoblacion", (object)festivos.idpoblacion ?? DBNull.Value));
            SqlParameter par = crearParametroRetorno();
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros, par);
            festivos.id = Convert.ToInt32(par.Value);
            return festivos.id;
        }

        public void actualizarFestivos(string instancia, festivos festivos)
        {
            string sql = "UPDATE festivos SET fecha = @fecha, descripcion = @descripcion, idpoblacion = @idpoblacion WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            // Updates by id, keeping only the date part as on insert.
            parametros.Add(new Parametro(DbType.DateTime, "fecha", festivos.fecha.Date));
            parametros.Add(new Parametro(DbType.String, "descripcion", (object)festivos.descripcion ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "idpoblacion", (object)festivos.idpoblacion ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "id", festivos.id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros);
        }

        public void eliminarFestivos(string instancia, DateTime fecha)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha.Date));
            // Deletes every holiday on that day, national and local alike.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "DELETE festivos WHERE fecha = @fecha", parametros);
        }

        /// <summary>
        /// Devuelve el número de festivos eliminados.
        /// </summary>
        public int eliminarFestivos(string instancia, festivos festivo)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", festivo.id));
            // The write result is returned as the number of holidays removed.
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "DELETE festivos WHERE id = @id", parametros);
        }

        /// <summary>
        /// El festivo de esa fecha, nacional o de la población idPoblacion; null si no es festivo.
        /// </summary>
        public festivos obtenerDiaFestivo(string instancia, DateTime fecha, int? idPoblacion)
        {
            // A national holiday has idpoblacion NULL or 0 or below; with idPoblacion that town's
            // holidays count too. The parentheses keep the OR inside the date filter. TOP 1 has no
            // order, so with both kinds present either one may come back.
            string sql = "SELECT TOP 1 * FROM festivos WHERE fecha = @fecha AND (ISNULL(idpoblacion, 0) <= 0" + (idPoblacion.HasValue ? " OR idpoblacion = @idpoblacion" : "") + ")";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha.Date));
            if (idPoblacion.HasValue)
                parametros.Add(new Parametro(DbType.Int32, "idpoblacion", idPoblacion.Value));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql, parametros);
            return tabla.Rows.Count > 0 ? parsearFilaFestivo(tabla.Rows[0]) : null;
        }

        /// <summary>
        /// Appends inclusive date bounds and their parameters to the caller's list. The text starts
        /// with " AND", so the caller's SQL must already have a WHERE.
        /// </summary>
        private string filtroFechasFestivos(DateTime? fechaInicio, DateTime? fechaFin, List<Parametro> parametros)
        {
            string filtro = "";
            if (fechaInicio.HasValue)
            {
                filtro += " AND F.fecha >= @fechaInicio";
                parametros.Add(new Parametro(DbType.DateTime, "fechaInicio", fechaInicio.Value.Date));
            }
            if (fechaFin.HasValue)
            {
                filtro += " AND F.fecha <= @fechaFin";
                parametros.Add(new Parametro(DbType.DateTime, "fechaFin", fechaFin.Value.Date));
            }
            return filtro;
        }

        /// <summary>
        /// Festivos nacionales y, con idPoblacion, los de esa población, entre las fechas dadas.
        /// </summary>
        public List<festivos> obtenerFestivos(string instancia, DateTime? fechaInicio, DateTime? fechaFin, int? idPoblacion)
        {
            List<Parametro> parametros = new List<Parametro>();
            // National holidays are always included, and the town condition is added only when
            // idPoblacion has a value.
            string sql = "SELECT F.* FROM festivos F WHERE (ISNULL(F.idpoblacion, 0) <= 0" + (idPoblacion.HasValue ? " OR F.idpoblacion = @idpoblacion" : "") + ")";
            if (idPoblacion.HasValue)
                parametros.Add(new Parametro(DbType.Int32, "idpoblacion", idPoblacion.Value));
            sql += filtroFechasFestivos(fechaInicio, fechaFin, parametros) + " ORDER BY F.fecha";
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql, parametros);
            return tabla.Rows.Cast<DataRow>().Select(parsearFilaFestivo).ToList();
        }

        /// <summary>
        /// Festivos con su población y provincia; idProvincia e idPoblacion 0 o menos no filtran.
        /// </summary>
        public DataTable obtenerFestivos(string instancia, int idProvincia, int idPoblacion, DateTime? fechaInicio, DateTime? fechaFin)
        {
            List<Parametro> parametros = new List<Parametro>();
            // WHERE 1 = 1 lets every optional filter start with AND. With idProvincia set,
            // national holidays drop out, since their left-joined poblacion row is NULL.
            string sql = "SELECT F.*, P.nombre AS poblacion, P.idprovincia, PR.nombre AS provincia FROM festivos F " +
                " LEFT JOIN poblaciones P ON P.id = F.idpoblacion LEFT JOIN provincias PR ON PR.id = P.idprovincia WHERE 1 = 1";
            if (idProvincia > 0)
            {
                sql += " AND P.idprovincia = @idprovincia";
                parametros.Add(new Parametro(DbType.Int32, "idprovincia", idProvincia));
            }
            if (idPoblacion > 0)
            {
                sql += " AND F.idpoblacion = @idpoblacion";
                parametros.Add(new Parametro(DbType.Int32, "idpoblacion", idPoblacion));
            }
            sql += filtroFechasFestivos(fechaInicio, fechaFin, parametros) + " ORDER BY F.fecha";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql, parametros);
        }

        public DataTable obtenerFestivosDataTable(string instancia)
        {
            // Returns every holiday in date order; the list containing id is passed to the read
            // call.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM festivos ORDER BY fecha", null, new List<string> { "id" });
        }

        /// <summary>
        /// Todos los festivos (fecha, idpoblacion...), para filtrar por población en memoria.
        /// </summary>
        public DataTable obtenerListaFestivos(string instancia)
        {
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM festivos ORDER BY fecha");
        }

        /// <summary>
        /// Domingo, sábado (salvo esSabadoLaborable) o festivo del tipo pedido: nacional, de la población o cualquiera de los dos.
        /// </summary>
        public bool esFestivoOFinDeSemana(string instancia, DateTime fecha, int idPoblacion, TipoFestivo tipoFes, bool esSabadoLaborable)
        {
            // Sunday always counts, and Saturday counts unless esSabadoLaborable; in both cases no
            // query is run.
            if (fecha.DayOfWeek == DayOfWeek.Sunday || (fecha.DayOfWeek == DayOfWeek.Saturday && !esSabadoLaborable))
                return true;
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha.Date));
            string sql = "SELECT COUNT(*) FROM festivos WHERE fecha = @fecha";
            // Nacionales checks national rows only and Poblacion checks that town only; any other
            // TipoFestivo accepts either.
            switch (tipoFes)
            {
                case TipoFestivo.Nacionales:
                    sql += " AND ISNULL(idpoblacion, 0) <= 0";
                    break;
                case TipoFestivo.Poblacion:
                    sql += " AND idpoblacion = @idpoblacion";
                    parametros.Add(new Parametro(DbType.Int32, "idpoblacion", idPoblacion));
                    break;
                default:
                    sql += " AND (ISNULL(idpoblacion, 0) <= 0 OR idpoblacion = @idpoblacion)";
                    parametros.Add(new Parametro(DbType.Int32, "idpoblacion", idPoblacion));
                    break;
            }
            return leerEntero(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionComun(instancia), sql, parametros)) > 0;
        }

        #endregion Festivos

        #region Países, provincias, poblaciones y filtros de códigos postales

        /// <summary>
        /// Devuelve el id del país creado.
        /// </summary>
        public int crearPais(string instancia, string nombre, string stitnif)
        {
            // Inserts the country and returns its id through @idRetorno; a null stitnif is stored
            // as NULL.
            string sql = "INSERT INTO paises (nombre, stitnif) VALUES (@nombre, @stitnif) SET @idRetorno = SCOPE_IDENTITY()";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            parametros.Add(new Parametro(DbType.String, "stitnif", (object)stitnif ?? DBNull.Value));
            SqlParameter par = crearParametroRetorno();
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros, par);
            return Convert.ToInt32(par.Value);
        }

        /// <summary>
        /// Devuelve el número de países borrados.
        /// </summary>
        public int borrarPais(string instancia, string nombre)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            // Deletes by name, so every country with that name goes.
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "DELETE paises WHERE nombre = @nombre", parametros);
        }

        public DataTable obtenerPaises(string instancia)
        {
            // Returns all countries ordered by name.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM paises ORDER BY nombre");
        }

        public int modificarPais(string instancia, string old_nombre, string nombre, string stitnif)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            parametros.Add(new Parametro(DbType.String, "stitnif", (object)stitnif ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "old_nombre", old_nombre));
            // Renames by old name and returns the count reported by the write.
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "UPDATE paises SET nombre = @nombre, stitnif = @stitnif WHERE nombre = @old_nombre", parametros);
        }

        public int modificarPais(string instancia, string old_nombre, string nombre)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            parametros.Add(new Parametro(DbType.String, "old_nombre", old_nombre));
            // Renames by old name, leaving stitnif untouched.
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "UPDATE paises SET nombre = @nombre WHERE nombre = @old_nombre", parametros);
        }

        /// <summary>
        /// Id del país con ese nombre, o 0 si no existe.
        /// </summary>
        public int obtenerIdPais(string instancia, string nombre)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            // No TOP, so with duplicate names the scalar query returns the first row; no row gives
            // 0.
            return leerEntero(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionComun(instancia), "SELECT id FROM paises WHERE nombre = @nombre", parametros));
        }

        public string obtenerNombrePais(string instancia, int idPais)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idPais));
            // Returns the name of the country with that id.
            return FactoriaConexionSqlServer.getNullableString(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionComun(instancia), "SELECT nombre FROM paises WHERE id = @id", parametros));
        }

        /// <summary>
        /// Etiqueta del identificador fiscal del país (stitnif).
        /// </summary>
        public string obtenerEtiquetaNifPais(string instancia, int idPais)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idPais));
            // Returns the fiscal id label of the country with that id.
            return FactoriaConexionSqlServer.getNullableString(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionComun(instancia), "SELECT stitnif FROM paises WHERE id = @id", parametros));
        }

        /// <summary>
        /// Devuelve el id de la provincia creada.
        /// </summary>
        public int crearProvincia(string instancia, int idPais, string nombre)
        {
            // Inserts the province under its country and returns its id.
            string sql = "INSERT INTO provincias (idpais, nombre) VALUES (@idpais, @nombre) SET @idRetorno = SCOPE_IDENTITY()";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idpais", idPais));
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            SqlParameter par = crearParametroRetorno();
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros, par);
            return Convert.ToInt32(par.Value);
        }

        public int borrarProvincia(string instancia, int idPais, string nombre)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idpais", idPais));
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            // Deletes by country and name and returns the count.
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "DELETE provincias WHERE idpais = @idpais AND nombre = @nombre", parametros);
        }

        /// <summary>
        /// Borra el filtro de códigos postales idFiltro; devuelve el número de filtros borrados.
        /// </summary>
        public int borrarProvincia(string instancia, int idFiltro)
        {
            // Despite the name of this overload, it deletes from filtroscodpostal by id.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idFiltro));
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "DELETE filtroscodpostal WHERE id = @id", parametros);
        }

        public int modificarProvincia(string instancia, int idPais, string old_nombre, string nombre)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            parametros.Add(new Parametro(DbType.Int32, "idpais", idPais));
            parametros.Add(new Parametro(DbType.String, "old_nombre", old_nombre));
            // Renames within one country only.
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "UPDATE provincias SET nombre = @nombre WHERE idpais = @idpais AND nombre = @old_nombre", parametros);
        }

        public DataTable obtenerProvincias(string instancia, int idPais)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idpais", idPais));
            // Returns the provinces of one country ordered by name.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM provincias WHERE idpais = @idpais ORDER BY nombre", parametros);
        }

        /// <summary>
        /// Id de la provincia con ese nombre, o 0 si no existe.
        /// </summary>
        public int obtenerIdProvincia(string instancia, string nombre)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", nombre));
            // Searches every country; with a name repeated across countries, any one id comes
            // back.
            return leerEntero(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionComun(instancia), "SELECT TOP 1 id FROM provincias WHERE nombre = @nombre", parametros));
        }

        /// <summary>
        /// Devuelve el id del filtro creado.
        /// </summary>
        public int crearFiltroCodPostal(string instancia, int idProvincia, string filtro)
        {
            // Inserts a postal code filter for a province and returns its id.
            string sql = "INSERT INTO filtroscodpostal (idprovincia, filtro) VALUES (@idprovincia, @filtro) SET @idRetorno = SCOPE_IDENTITY()";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idprovincia", idProvincia));
            parametros.Add(new Parametro(DbType.String, "filtro", filtro));
            SqlParameter par = crearParametroRetorno();
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros, par);
            return Convert.ToInt32(par.Value);
        }

        public int modificarFiltroCodPostal(string instancia, int idFiltro, int idProvincia, string filtro)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idprovincia", idProvincia));
            parametros.Add(new Parametro(DbType.String, "filtro", filtro));
            parametros.Add(new Parametro(DbType.Int32, "id", idFiltro));
            // Updates the filter text and its province by id.
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "UPDATE filtroscodpostal SET idprovincia = @idprovincia, filtro = @filtro WHERE id = @id", parametros);
        }

        /// <summary>
        /// Filtros (id, filtro, idprovincia, provincia) de las provincias del país.
        /// </summary>
        public DataTable obtenerListaFiltrosCodPostales(string instancia, int idPais)
        {
            // The inner join leaves out filters whose province no longer exists.
            string sql = "SELECT F.id, F.filtro, F.idprovincia, P.nombre AS provincia FROM filtroscodpostal F INNER JOIN provincias P ON P.id = F.idprovincia " +
                " WHERE P.idpais = @idpais ORDER BY F.filtro";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idpais", idPais));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Provincia del país cuyo filtro coincide con el comienzo del código postal, o null.
        /// </summary>
        public string obtenerProvinciaDeFiltro(string instancia, int idPais, string cp)
        {
            // Compares filtro with the whole cp for equality, within the country; no match returns
            // null.
            string sql = "SELECT TOP 1 P.nombre FROM filtroscodpostal F INNER JOIN provincias P ON P.id = F.idprovincia WHERE P.idpais = @idpais AND F.filtro = @filtro";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idpais", idPais));
            parametros.Add(new Parametro(DbType.String, "filtro", cp));
            return FactoriaConexionSqlServer.getNullableString(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionComun(instancia), sql, parametros));
        }

        /// <summary>
        /// Poblaciones (id...) con ese código postal.
        /// </summary>
        public DataTable obtenerIdPoblacionPorCodigoPostal(string instancia, int idPoblacion)
        {
            List<Parametro> parametros = new List<Parametro>();
            // The number is zero-padded to five digits before matching codpostal: 8001 becomes
            // "08001", while longer numbers keep all their digits.
            parametros.Add(new Parametro(DbType.String, "codpostal", idPoblacion.ToString("00000")));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT id FROM poblaciones WHERE codpostal = @codpostal", parametros);
        }

        /// <summary>
        /// Poblaciones con su provincia (idprovincia, provincia) y país; los filtros nulos no filtran.
        /// </summary>
        public DataTable obtenerProvinciasPoblaciones(string instancia, int? idProvincia = null, int? idPoblacion = null, int? idPais = null)
        {
            List<Parametro> parametros = new List<Parametro>();
            // Every optional filter is appended with AND after WHERE 1 = 1; the order is by
            // province and then by town.
            string sql = "SELECT P.id, P.nombre, P.codpostal, P.idprovincia, PR.nombre AS provincia, PR.idpais FROM poblaciones P " +
                " INNER JOIN provincias PR ON PR.id = P.idprovincia WHERE 1 = 1";
            if (idProvincia.HasValue)
            {
                sql += " AND P.idprovincia = @idprovincia";
                parametros.Add(new Parametro(DbType.Int32, "idprovincia", idProvincia.Value));
            }
            if (idPoblacion.HasValue)
            {
                sql += " AND P.id = @idpoblacion";
                parametros.Add(new Parametro(DbType.Int32, "idpoblacion", idPoblacion.Value));
            }
            if (idPais.HasValue)
            {
                sql += " AND PR.idpais = @idpais";
                parametros.Add(new Parametro(DbType.Int32, "idpais", idPais.Value));
            }
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql + " ORDER BY PR.nombre, P.nombre", parametros);
        }

        /// <summary>
        /// Poblaciones (id, nombre, codpostal, idprovincia); los filtros nulos no filtran.
        /// </summary>
        public DataTable obtenerPoblaciones(string instancia, int? idProvincia = null, int? idPais = null)
        {
            List<Parametro> parametros = new List<Parametro>();
            // Returns the town columns only; the join to provincias serves the country filter.
            string sql = "SELECT P.* FROM poblaciones P INNER JOIN provincias PR ON PR.id = P.idprovincia WHERE 1 = 1";
            if (idProvincia.HasValue)
            {
                sql += " AND P.idprovincia = @idprovincia";
                parametros.Add(new Parametro(DbType.Int32, "idprovincia", idProvincia.Value));
            }
            if (idPais.HasValue)
            {
                sql += " AND PR.idpais = @idpais";
                parametros.Add(new Parametro(DbType.Int32, "idpais", idPais.Value));
            }
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql + " ORDER BY P.nombre", parametros);
        }

        #endregion Países, provincias, poblaciones y filtros de códigos postales

        #region Localizaciones de los operadores

        public int añadirLocalizacion(string instancia, int codOpe, float latitud, float longitud, DateTime fecha, bool automatico, string dispositivo)
        {
            // The float coordinates are sent as Double; the new id comes back through @idRetorno.
            string sql = "INSERT INTO localizaciones (codope, latitud, longitud, fecha, automatico, dispositivo) " +
                " VALUES (@codope, @latitud, @longitud, @fecha, @automatico, @dispositivo) SET @idRetorno = SCOPE_IDENTITY()";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codope", codOpe));
            parametros.Add(new Parametro(DbType.Double, "latitud", latitud));
            parametros.Add(new Parametro(DbType.Double, "longitud", longitud));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            parametros.Add(new Parametro(DbType.Boolean, "automatico", automatico));
            parametros.Add(new Parametro(DbType.String, "dispositivo", (object)dispositivo ?? DBNull.Value));
            SqlParameter par = crearParametroRetorno();
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros, par);
            return Convert.ToInt32(par.Value);
        }

        public void actualizarDireccionLocalizacion(string instancia, int id, string direccion, string poblacion, string provincia, string codpostal, string pais)
        {
            // Fills the address fields of one stored location; null arguments store NULL.
            string sql = "UPDATE localizaciones SET direccion = @direccion, poblacion = @poblacion, provincia = @provincia, codpostal = @codpostal, pais = @pais WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "direccion", (object)direccion ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "poblacion", (object)poblacion ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "provincia", (object)provincia ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "codpostal", (object)codpostal ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "pais", (object)pais ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros);
        }

        public DataTable obtenerLocalizaciones(string instancia)
        {
            // The left join keeps locations of operators no longer in operador, with a NULL name;
            // the newest come first.
            string sql = "SELECT L.*, O.operador FROM localizaciones L LEFT JOIN operador O ON O.CodOpe = L.codope ORDER BY L.fecha DESC";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql);
        }

        public DataTable obtenerLocalizaciones(string instancia, int codOpe)
        {
            // Returns one operator's locations, newest first.
            string sql = "SELECT L.*, O.operador FROM localizaciones L LEFT JOIN operador O ON O.CodOpe = L.codope WHERE L.codope = @codope ORDER BY L.fecha DESC";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codope", codOpe));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql, parametros);
        }

        /// <summary>
        /// La localización más reciente de cada operador.
        /// </summary>
        public DataTable obtenerUltimasLocalizaciones(string instancia)
        {
            // Keeps each operator's rows at their latest fecha; two locations with that same time
            // both come back.
            string sql = "SELECT L.*, O.operador FROM localizaciones L LEFT JOIN operador O ON O.CodOpe = L.codope " +
                " WHERE L.fecha = (SELECT MAX(L2.fecha) FROM localizaciones L2 WHERE L2.codope = L.codope) ORDER BY O.operador";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql);
        }

        /// <summary>
        /// Operadores (CodOpe, operador) que tienen alguna localización.
        /// </summary>
        public DataTable obtenerOperadoresLocalizaciones(string instancia)
        {
            // Returns only operators with at least one location, once each.
            string sql = "SELECT DISTINCT O.CodOpe, O.operador FROM operador O INNER JOIN localizaciones L ON L.codope = O.CodOpe ORDER BY O.operador";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql);
        }

        #endregion Localizaciones de los operadores

        #region Permisos de Google Drive

        private permisosGoogleDrive parsearFilaPermisoGoogleDrive(DataRow fila)
        {
            // Rows map to permisosGoogleDrive through GenericEntityHelper.FromDataRow.
            return GenericEntityHelper.FromDataRow<permisosGoogleDrive>(fila);
        }

        public List<permisosGoogleDrive> obtenerPermisosGoogleDrive(string instancia)
        {
            // Returns all permissions ordered by account.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM permisosGoogleDrive ORDER BY cuenta");
            return tabla.Rows.Cast<DataRow>().Select(parsearFilaPermisoGoogleDrive).ToList();
        }

        public int añadirPermisoGoogleDrive(string instancia, string cuenta, bool modificar)
        {
            // Inserts the account with its modify flag and returns the new id; existing accounts
            // are not checked.
            string sql = "INSERT INTO permisosGoogleDrive (cuenta, modificar) VALUES (@cuenta, @modificar) SET @idRetorno = SCOPE_IDENTITY()";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "cuenta", cuenta));
            parametros.Add(new Parametro(DbType.Boolean, "modificar", modificar));
            SqlParameter par = crearParametroRetorno();
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros, par);
            return Convert.ToInt32(par.Value);
        }

        public void eliminarPermisoGoogleDrive(string instancia, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            // Deletes one permission by id.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "DELETE permisosGoogleDrive WHERE id = @id", parametros);
        }

        public void actualizarPermisoGoogleDrive(string instancia, permisosGoogleDrive permiso)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "cuenta", permiso.cuenta));
            parametros.Add(new Parametro(DbType.Boolean, "modificar", permiso.modificar));
            parametros.Add(new Parametro(DbType.Int32, "id", permiso.id));
            // Updates account and flag by id.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "UPDATE permisosGoogleDrive SET cuenta = @cuenta, modificar = @modificar WHERE id = @id", parametros);
        }

        public permisosGoogleDrive obtenerPermisoGoogleDrive(string instancia, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            // Returns the permission with that id, or null.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM permisosGoogleDrive WHERE id = @id", parametros);
            return tabla.Rows.Count > 0 ? parsearFilaPermisoGoogleDrive(tabla.Rows[0]) : null;
        }

        public bool existePermisoGoogleDrive(string instancia, string cuenta)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "cuenta", cuenta));
            // Matches the account text exactly.
            return leerEntero(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionComun(instancia), "SELECT COUNT(*) FROM permisosGoogleDrive WHERE cuenta = @cuenta", parametros)) > 0;
        }

        #endregion Permisos de Google Drive

        #region Etiquetas por idioma

        public string obtenerEtiqueta(string instancia, int idioma, int id, int subtipo)
        {
            // Returns the text for the language, label id and subtipo; a missing row leaves
            // getNullableString with a null value.
            string sql = "SELECT valor FROM etiquetas WHERE ididioma = @ididioma AND idetiqueta = @idetiqueta AND subtipo = @subtipo";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "ididioma", idioma));
            parametros.Add(new Parametro(DbType.Int32, "idetiqueta", id));
            parametros.Add(new Parametro(DbType.Int32, "subtipo", subtipo));
            return FactoriaConexionSqlServer.getNullableString(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionComun(instancia), sql, parametros));
        }

        /// <summary>
        /// Guarda el texto de la etiqueta, dándola de alta si no existía.
        /// </summary>
        public void modificarEtiqueta(string instancia, int idioma, int idEtiqueta, int subtipo, string valor)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "valor", (object)valor ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "ididioma", idioma));
            parametros.Add(new Parametro(DbType.Int32, "idetiqueta", idEtiqueta));
            parametros.Add(new Parametro(DbType.Int32, "subtipo", subtipo));
            string sql = "UPDATE etiquetas SET valor = @valor WHERE ididioma = @ididioma AND idetiqueta = @idetiqueta AND subtipo = @subtipo";
            // Tries the UPDATE first and inserts only when it reports zero rows, reusing the same
            // four parameters.
            if (FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros) == 0)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia),
                    "INSERT INTO etiquetas (ididioma, idetiqueta, subtipo, valor) VALUES (@ididioma, @idetiqueta, @subtipo, @valor)", parametros);
        }

        /// <summary>
        /// Etiquetas del idioma con idetiqueta entre inicio y fin.
        /// </summary>
        public DataTable obtenerEtiquetas(string instancia, int idioma, int inicio, int fin)
        {
            // BETWEEN includes both inicio and fin.
            string sql = "SELECT * FROM etiquetas WHERE ididioma = @ididioma AND idetiqueta BETWEEN @inicio AND @fin ORDER BY idetiqueta, subtipo";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "ididioma", idioma));
            parametros.Add(new Parametro(DbType.Int32, "inicio", inicio));
            parametros.Add(new Parametro(DbType.Int32, "fin", fin));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql, parametros);
        }

        #endregion Etiquetas por idioma

        #region Etiquetas de campos (etiexcel)

        public etiexcel getEtiexcelFromDataRow(DataRow fila)
        {
            // Reads the six columns by name, so the row must contain all of them or the DataRow
            // indexer throws.
            etiexcel eti = new etiexcel();
            eti.tabla = FactoriaConexionSqlServer.getNullableString(fila["tabla"]);
            eti.campo = FactoriaConexionSqlServer.getNullableString(fila["campo"]);
            eti.etiqueta = FactoriaConexionSqlServer.getNullableString(fila["etiqueta"]);
            eti.bocultar = FactoriaConexionSqlServer.getNullableShort(fila["bocultar"]);
            eti.orden = FactoriaConexionSqlServer.getNullableInt(fila["orden"]);
            eti.formato = FactoriaConexionSqlServer.getNullableString(fila["formato"]);
            return eti;
        }

        /// <summary>
        /// Builds the (tabla, campo) pair of parameters used by most etiexcel statements.
        /// </summary>
        private List<Parametro> parametrosTablaCampo(string tabla, string campo)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "campo", campo));
            return parametros;
        }

        public string obtenerEtiquetaExcel(string instancia, string tabla, string campo)
        {
            // Returns the label of one field, or null.
            return FactoriaConexionSqlServer.getNullableString(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionComun(instancia),
                "SELECT etiqueta FROM etiexcel WHERE tabla = @tabla AND campo = @campo", parametrosTablaCampo(tabla, campo)));
        }

        public string etiquetaArticulos(string instancia, string tabla, string campo)
        {
            // Returns exactly what obtenerEtiquetaExcel returns.
            return obtenerEtiquetaExcel(instancia, tabla, campo);
        }

        /// <summary>
        /// Etiquetas de los campos del grupo de artículos nombreGrupo (tabla de etiexcel).
        /// </summary>
        public DataTable etiquetasTodosArticulos(string instancia, string nombreGrupo)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", nombreGrupo));
            // Sorted by orden and then campo, with the group name matched against the tabla
            // column.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM etiexcel WHERE tabla = @tabla ORDER BY orden, campo", parametros);
        }

        public bool existeEtiquetaExcel(string instancia, string tabla, string campo)
        {
            // Tests whether the field has a label row.
            return leerEntero(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionComun(instancia),
                "SELECT COUNT(*) FROM etiexcel WHERE tabla = @tabla AND campo = @campo", parametrosTablaCampo(tabla, campo))) > 0;
        }

        /// <summary>
        /// bocultar del campo, o 0 si no tiene.
        /// </summary>
        public short obtenerValorOcultarEtiquetaExcel(string instancia, string tabla, string campo)
        {
            // A missing row or NULL gives 0, which means visible.
            return (short)leerEntero(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ConexionComun(instancia),
                "SELECT bocultar FROM etiexcel WHERE tabla = @tabla AND campo = @campo", parametrosTablaCampo(tabla, campo)));
        }

        /// <summary>
        /// Devuelve el número de etiquetas escritas: 0 si el campo no tenía etiqueta.
        /// </summary>
        public int escribirEtiquetaExcel(string instancia, string tabla, string campo, string valor)
        {
            List<Parametro> parametros = parametrosTablaCampo(tabla, campo);
            parametros.Add(new Parametro(DbType.String, "etiqueta", (object)valor ?? DBNull.Value));
            // Rewrites an existing label only; pair it with insertarEtiquetaExcel when it returns
            // 0.
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "UPDATE etiexcel SET etiqueta = @etiqueta WHERE tabla = @tabla AND campo = @campo", parametros);
        }

        public void escribirEtiquetaExcel(string instancia, string tabla, string campo, string valor, string formato)
        {
            List<Parametro> parametros = parametrosTablaCampo(tabla, campo);
            parametros.Add(new Parametro(DbType.String, "etiqueta", (object)valor ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "formato", (object)formato ?? DBNull.Value));
            // Also writes formato, and like the other overload it never inserts.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "UPDATE etiexcel SET etiqueta = @etiqueta, formato = @formato WHERE tabla = @tabla AND campo = @campo", parametros);
        }

        public void insertarEtiquetaExcel(string instancia, string tabla, string campo, string valor)
        {
            List<Parametro> parametros = parametrosTablaCampo(tabla, campo);
            parametros.Add(new Parametro(DbType.String, "etiqueta", (object)valor ?? DBNull.Value));
            // New labels start visible (bocultar 0), with orden and formato left unset.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "INSERT INTO etiexcel (tabla, campo, etiqueta, bocultar) VALUES (@tabla, @campo, @etiqueta, 0)", parametros);
        }

        public List<string> obtenerTablasEtiquetaExcel(string instancia)
        {
            // Returns each distinct table name once, sorted.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT DISTINCT tabla FROM etiexcel ORDER BY tabla");
            return tabla.Rows.Cast<DataRow>().Select(f => Convert.ToString(f["tabla"])).ToList();
        }

        public List<etiexcelVisibilidad> obtenerVisbilidadEtiexcel(string instancia, string tabla, string modulo)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            // A null modulo is sent as "", and ISNULL(modulo, '') treats stored NULL and '' alike.
            parametros.Add(new Parametro(DbType.String, "modulo", modulo ?? ""));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM etiexcelVisibilidad WHERE tabla = @tabla AND ISNULL(modulo, '') = @modulo", parametros);
            List<etiexcelVisibilidad> lista = new List<etiexcelVisibilidad>();
            foreach (DataRow fila in dt.Rows)
            {
                etiexcelVisibilidad vis = new etiexcelVisibilidad();
                // idcolumna NULL becomes 0 and modulo NULL becomes "", while verPlantilla stays
                // nullable.
                vis.idcolumna = FactoriaConexionSqlServer.getNullableInt(fila["idcolumna"]) ?? 0;
                vis.tabla = FactoriaConexionSqlServer.getNullableString(fila["tabla"]);
                vis.campo = FactoriaConexionSqlServer.getNullableString(fila["campo"]);
                vis.modulo = FactoriaConexionSqlServer.getNullableString(fila["modulo"]) ?? "";
                vis.texto = FactoriaConexionSqlServer.getNullableString(fila["texto"]);
                vis.verPlantilla = FactoriaConexionSqlServer.getNullableBool(fila["verPlantilla"]);
                lista.Add(vis);
            }
            return lista;
        }

        private List<Parametro> parametrosEtiexcelVisibilidad(etiexcelVisibilidad vis)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", vis.tabla));
            parametros.Add(new Parametro(DbType.String, "campo", vis.campo));
            // modulo is stored as "" rather than NULL, which matches the lookup normalisation
            // above.
            parametros.Add(new Parametro(DbType.String, "modulo", vis.modulo ?? ""));
            parametros.Add(new Parametro(DbType.String, "texto", (object)vis.texto ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Boolean, "verPlantilla", (object)vis.verPlantilla ?? DBNull.Value));
            return parametros;
        }

        public void insertarEtiexcelVisibilidad(string instancia, etiexcelVisibilidad vis)
        {
            // Inserts one visibility row, with no duplicate check.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "INSERT INTO etiexcelVisibilidad (tabla, campo, modulo, texto, verPlantilla) VALUES (@tabla, @campo, @modulo, @texto, @verPlantilla)", parametrosEtiexcelVisibilidad(vis));
        }

        public void actualizarEtiexcelVisibilidad(string instancia, etiexcelVisibilidad vis)
        {
            // Matches on tabla, campo and the normalised modulo; a missing row is not inserted.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "UPDATE etiexcelVisibilidad SET texto = @texto, verPlantilla = @verPlantilla WHERE tabla = @tabla AND campo = @campo AND ISNULL(modulo, '') = @modulo", parametrosEtiexcelVisibilidad(vis));
        }

        public DataTable obtenerCamposEtiquetaExcel(string instancia, string tabla)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            // Returns every field of the table, sorted by orden and then campo.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM etiexcel WHERE tabla = @tabla ORDER BY orden, campo", parametros);
        }

        /// <summary>
        /// Campos no ocultos de la tabla, para combinar con documentos.
        /// </summary>
        public DataTable obtenerCamposEtiexcelWord(string instancia, string tabla)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            // Fields with bocultar NULL count as visible.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia),
                "SELECT * FROM etiexcel WHERE tabla = @tabla AND ISNULL(bocultar, 0) = 0 ORDER BY orden, campo", parametros);
        }

        public void mostrarOcultarEtiquetaExcel(string instancia, string tabla, string campo, short ocultar)
        {
            List<Parametro> parametros = parametrosTablaCampo(tabla, campo);
            // Writes the visibility flag of one field.
            parametros.Add(new Parametro(DbType.Int16, "bocultar", ocultar));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), "UPDATE etiexcel SET bocultar = @bocultar WHERE tabla = @tabla AND campo = @campo", parametros);
        }

        #endregion Etiquetas de campos (etiexcel)

        #region Sincronización (modified_on)

        /// <summary>
        /// Tablas de la empresa que se sincronizan por modified_on, con su clave.
        /// </summary>
        private static readonly string[][] TABLAS_SINCRO =
        {
            new[] { "clientes", "icodcli" },
            new[] { "contactos", "id" },
            new[] { "tareas", "id" },
            new[] { "events", "eventid" },
            new[] { "segcli", "icodcli, dfechaact, linea" },
            new[] { "segexp", "inumexp, iyear, dfechaact, linea" },
            new[] { "expedien", "inumexp, iyear" },
            new[] { "recordatorios", "id" },
        };

        /// <summary>
        /// Crea (si no existe) el trigger que pone modified_on a la fecha actual en las filas insertadas o
        /// modificadas de la tabla.
        /// </summary>
        private void crearTriggerModifiedOn(string instancia, int numEmpresa, string tabla, string clave)
        {
            // A multi-column key becomes the join condition: "icodcli, dfechaact, linea" gives
            // T.icodcli = I.icodcli AND T.dfechaact = I.dfechaact AND T.linea = I.linea.
            string nombre = "tr_" + tabla + "_modified_on";
            string condicion = string.Join(" AND ", clave.Split(',').Select(c => c.Trim()).Select(c => "T." + c + " = I." + c));
            // The CREATE TRIGGER text is run through EXEC because it must be alone in its batch,
            // and only when no trigger of that name exists, so an existing one is never replaced.
            // When the triggering statement itself names modified_on, the trigger returns at once,
            // which also stops its own UPDATE from stamping again.
            string sql = string.Format(
                "IF OBJECT_ID('{0}', 'TR') IS NULL EXEC('CREATE TRIGGER [{0}] ON [{1}] AFTER INSERT, UPDATE AS " +
                "BEGIN SET NOCOUNT ON; IF UPDATE(modified_on) RETURN; UPDATE T SET modified_on = GETDATE() FROM [{1}] T INNER JOIN inserted I ON {2} END')",
                nombre, tabla, condicion);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionEmpresa(instancia, numEmpresa), sql);
        }

        /// <summary>
        /// Índice único sobre ident_app (identificador que da la aplicación móvil) de la tabla número tipo de las
        /// sincronizadas, para que un alta repetida desde la aplicación no se duplique.
        /// </summary>
        public void crearControlDuplicados(string instancia, int numEmpresa, int tipo)
        {
            // tipo is 1-based over TABLAS_SINCRO: 1 is clientes and 5 is segcli. A value outside 1
            // to 8 throws IndexOutOfRangeException.
            string tabla = TABLAS_SINCRO[tipo - 1][0];
            // The unique index is filtered to non-NULL ident_app, so rows created without that
            // identifier are not constrained. It is created only when the column exists and the
            // index does not.
            string sql = string.Format(
                "IF COL_LENGTH('{0}', 'ident_app') IS NOT NULL AND NOT EXISTS (SELECT 1 FROM sys.indexes WHERE name = 'ux_{0}_ident_app') " +
                "CREATE UNIQUE INDEX [ux_{0}_ident_app] ON [{0}] (ident_app) WHERE ident_app IS NOT NULL", tabla);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionEmpresa(instancia, numEmpresa), sql);
        }

        /// <summary>
        /// Pone la fecha actual en modified_on donde está a null en las tablas sincronizadas.
        /// </summary>
        public void quitarNullAlModified_On(string instancia, int numEmpresa)
        {
            // Each table is checked for the column, and the UPDATE runs through EXEC so that a
            // table without modified_on does not make the whole batch fail to compile.
            foreach (string[] tabla in TABLAS_SINCRO)
            {
                string sql = string.Format("IF COL_LENGTH('{0}', 'modified_on') IS NOT NULL EXEC('UPDATE [{0}] SET modified_on = GETDATE() WHERE modified_on IS NULL')", tabla[0]);
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionEmpresa(instancia, numEmpresa), sql);
            }
        }

        public void crearTriggerClientes(string instancia, int numEmpresa)
        {
            // The wrappers below pass each table's key exactly as listed in TABLAS_SINCRO.
            crearTriggerModifiedOn(instancia, numEmpresa, "clientes", "icodcli");
        }

        public void crearTriggerContacto(string instancia, int numEmpresa)
        {
            crearTriggerModifiedOn(instancia, numEmpresa, "contactos", "id");
        }

        public void crearTriggerTareas(string instancia, int numEmpresa)
        {
            crearTriggerModifiedOn(instancia, numEmpresa, "tareas", "id");
        }

        /// <summary>
        /// Trigger de las actuaciones de clientes (segcli) o, con clientes false, de las de expedientes (segexp).
        /// </summary>
        public void CrearTriggerActuacion(string instancia, int numEmpresa, bool clientes)
        {
            // segcli is keyed by client, date and line, and segexp by expedient number, year, date
            // and line.
            if (clientes)
                crearTriggerModifiedOn(instancia, numEmpresa, "segcli", "icodcli, dfechaact, linea");
            else
                crearTriggerModifiedOn(instancia, numEmpresa, "segexp", "inumexp, iyear, dfechaact, linea");
        }

        public void crearControlRecordatorios(string instancia, int numEmpresa)
        {
            // Installs the modified_on trigger on recordatorios.
            crearTriggerModifiedOn(instancia, numEmpresa, "recordatorios", "id");
        }

        #endregion Sincronización (modified_on)

        #region Configuración de servicios

        /// <summary>
        /// Servicios configurados; con serviceTypeName, sólo ese.
        /// </summary>
        public DataTable obtenerConfiguracionServicios(string instancia, string serviceTypeName = "")
        {
            List<Parametro> parametros = new List<Parametro>();
            string sql = "SELECT * FROM configuracionServicios";
            // An empty serviceTypeName returns every configured service.
            if (!string.IsNullOrEmpty(serviceTypeName))
            {
                sql += " WHERE serviceTypeName = @serviceTypeName";
                parametros.Add(new Parametro(DbType.String, "serviceTypeName", serviceTypeName));
            }
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Guarda los valores del servicio; los parámetros llevan el nombre de su columna y uno de ellos es serviceTypeName.
        /// </summary>
        public void guardarConfiguracionServicio(string instancia, List<Parametro> servicio)
        {
            // serviceTypeName is left out of the SET but stays in the parameter list for the
            // WHERE, so the list must contain it. Column names are bracketed and escaped. A
            // service without a row is not inserted; insertarConfiguracionServicio creates it.
            List<Parametro> columnas = servicio.Where(p => p.nombre != "serviceTypeName").ToList();
            string sql = string.Format("UPDATE configuracionServicios SET {0} WHERE serviceTypeName = @serviceTypeName",
                string.Join(", ", columnas.Select(p => "[" + escaparIdentificador(p.nombre) + "] = @" + p.nombre)));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, servicio);
        }

        public void insertarConfiguracionServicio(string instancia, List<Parametro> servicio)
        {
            // Every parameter becomes a bracketed column and a value, in list order.
            string sql = string.Format("INSERT INTO configuracionServicios ({0}) VALUES ({1})",
                string.Join(", ", servicio.Select(p => "[" + escaparIdentificador(p.nombre) + "]")), string.Join(", ", servicio.Select(p => "@" + p.nombre)));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, servicio);
        }

        public DataTable getConfigCliente(string instancia, string serviceTypeName)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "serviceTypeName", serviceTypeName));
            // Returns the client settings of one service.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ConexionComun(instancia), "SELECT * FROM configuracionClientes WHERE serviceTypeName = @serviceTypeName", parametros);
        }

        /// <summary>
        /// Guarda la configuración del cliente del servicio, dándola de alta si no existía.
        /// </summary>
        public void guardarConfiguracionCliente(string instancia, string serviceTypeName, string user, string pPlan, bool initSvc, int retryCount = 0, int retryInterval = 0)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "serviceTypeName", serviceTypeName));
            parametros.Add(new Parametro(DbType.String, "usuario", (object)user ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "plan", (object)pPlan ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Boolean, "initSvc", initSvc));
            parametros.Add(new Parametro(DbType.Int32, "retryCount", retryCount));
            parametros.Add(new Parametro(DbType.Int32, "retryInterval", retryInterval));
            // plan is bracketed because PLAN is a reserved word in T-SQL. The save tries the
            // UPDATE first and inserts only when it reports zero rows.
            string sql = "UPDATE configuracionClientes SET usuario = @usuario, [plan] = @plan, initSvc = @initSvc, retryCount = @retryCount, retryInterval = @retryInterval " +
                " WHERE serviceTypeName = @serviceTypeName";
            if (FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros) == 0)
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia),
                    "INSERT INTO configuracionClientes (serviceTypeName, usuario, [plan], initSvc, retryCount, retryInterval) VALUES (@serviceTypeName, @usuario, @plan, @initSvc, @retryCount, @retryInterval)", parametros);
        }

        #endregion Configuración de servicios

        #region Accesos y correos

        /// <summary>
        /// Anota una entrada o salida (tipoAcceso) del operador en la aplicación.
        /// </summary>
        public void registrarControlAcceso(string instancia, int codOperador, string nombreApp, int tipoAcceso)
        {
            // The time comes from the server's GETDATE, not from the client clock.
            string sql = "INSERT INTO controlAcceso (codope, aplicacion, tipo, fecha) VALUES (@codope, @aplicacion, @tipo, GETDATE())";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codope", codOperador));
            parametros.Add(new Parametro(DbType.String, "aplicacion", (object)nombreApp ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "tipo", tipoAcceso));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros);
        }

        private string condicionActuacionCorreos(int? ano, List<Parametro> parametros)
        {
            parametros.Add(new Parametro(DbType.Int32, "ano", (object)ano ?? DBNull.Value));
            return " usuario = @usuario AND origen = @origen AND dcto = @dcto AND fechaseg = @fechaseg AND lineaseg = @lineaseg AND (ano = @ano OR (ano IS NULL AND @ano IS NULL))";
        }

        /// <summary>
        /// Los correos asociados a una actuación pasan a la nueva fecha y línea de la actuación.
        /// </summary>
        public void actualizarFechaLineaActuacionCorreos(string instancia, int numEmpresa, int origen, int dcto, int? ano, DateTime fechaseg, int lineaseg, DateTime nuevaFechaseg, int nuevaLineaseg)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "usuario", numEmpresa));
            parametros.Add(new Parametro(DbType.Int32, "origen", origen));
            parametros.Add(new Parametro(DbType.Int32, "dcto", dcto));
            parametros.Add(new Parametro(DbType.DateTime, "fechaseg", fechaseg));
            parametros.Add(new Parametro(DbType.Int32, "lineaseg", lineaseg));
            parametros.Add(new Parametro(DbType.DateTime, "nuevaFechaseg", nuevaFechaseg));
            parametros.Add(new Parametro(DbType.Int32, "nuevaLineaseg", nuevaLineaseg));
            // Only the date and line of the actuation change; origin, document and year stay the
            // same.
            string sql = "UPDATE mailasociacion SET fechaseg = @nuevaFechaseg, lineaseg = @nuevaLineaseg WHERE" + condicionActuacionCorreos(ano, parametros);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Los correos asociados a una actuación pasan a la actuación traspasada a otra ficha.
        /// </summary>
        public void actualizarLineaOrigenAnoActuacionCorreos(string instancia, int numEmpresa, int origen, int dcto, int? ano, DateTime fechaseg, int lineaseg, int nuevoDcto, int nuevaLineaseg, int nuevoOrigen, int? nuevoAno)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "usuario", numEmpresa));
            parametros.Add(new Parametro(DbType.Int32, "origen", origen));
            parametros.Add(new Parametro(DbType.Int32, "dcto", dcto));
            parametros.Add(new Parametro(DbType.DateTime, "fechaseg", fechaseg));
            parametros.Add(new Parametro(DbType.Int32, "lineaseg", lineaseg));
            parametros.Add(new Parametro(DbType.Int32, "nuevoDcto", nuevoDcto));
            parametros.Add(new Parametro(DbType.Int32, "nuevaLineaseg", nuevaLineaseg));
            parametros.Add(new Parametro(DbType.Int32, "nuevoOrigen", nuevoOrigen));
            parametros.Add(new Parametro(DbType.Int32, "nuevoAno", (object)nuevoAno ?? DBNull.Value));
            // The year condition uses the old ano through condicionActuacionCorreos, and the new
            // year is written as given, NULL included.
            string sql = "UPDATE mailasociacion SET origen = @nuevoOrigen, dcto = @nuevoDcto, ano = @nuevoAno, lineaseg = @nuevaLineaseg WHERE" + condicionActuacionCorreos(ano, parametros);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Las sugerencias de votos enlazadas a una actuación de expediente pasan a la actuación del expediente destino.
        /// </summary>
        public void actualizarEnlaceVotosSugerencias(string instancia, int numEmpresa, int dctoOrigen, int? anoOrigen, DateTime fechaOrigen, int lineaOrigen,
            int dctoDestino, int? anoDestino, DateTime fechaDestino, int lineaDestino)
        {
            // Runs on the company database. A null anoOrigen never matches iyear = NULL, so
            // nothing moves in that case.
            string sql = "UPDATE votosSugerencias SET inumexp = @dctoDestino, iyear = @anoDestino, dfechaact = @fechaDestino, linea = @lineaDestino " +
                " WHERE inumexp = @dctoOrigen AND iyear = @anoOrigen AND dfechaact = @fechaOrigen AND linea = @lineaOrigen";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "dctoDestino", dctoDestino));
            parametros.Add(new Parametro(DbType.Int32, "anoDestino", (object)anoDestino ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.DateTime, "fechaDestino", fechaDestino));
            parametros.Add(new Parametro(DbType.Int32, "lineaDestino", lineaDestino));
            parametros.Add(new Parametro(DbType.Int32, "dctoOrigen", dctoOrigen));
            parametros.Add(new Parametro(DbType.Int32, "anoOrigen", (object)anoOrigen ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.DateTime, "fechaOrigen", fechaOrigen));
            parametros.Add(new Parametro(DbType.Int32, "lineaOrigen", lineaOrigen));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        #endregion Accesos y correos
    }
}
