/*
 * Reads and writes the extra parties ("intervinientes") attached to cases (expIntervinientes,
 * keyed by inumexp and iyear) and to opportunities (oporIntervinientes, keyed by icodopor). It
 * also lists the candidate records of each party type. Every candidate listing goes through
 * Columnas, so clients, lawyers, courts, custom perso tables and the other types all come back
 * with the same twelve column names in the same order. Link rows hold a party type, the record's
 * code, a role text and a principal flag. The marcarPrincipal methods keep that flag on at most
 * one row per case or opportunity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.IntervinientesDao
{
    /// <summary>
    /// Otros intervinientes de expedientes (expIntervinientes) y oportunidades (oporIntervinientes),
    /// y las fichas de cada tipo de interviniente con sus columnas comunes.
    /// </summary>
    public class IntervinientesDaoSqlServer
    {
        /// <summary>
        /// Columnas comunes: codigo, nombre, telefono1, movil, fnacimiento, nif, email, direccion, codpostal, provincia, pais, fax.
        /// </summary>
        private static string Columnas(string codigo, string nombre, string telefono1, string movil, string fnacimiento, string nif, string email,
            string direccion, string codpostal, string provincia, string pais, string fax)
        {
            // Each argument is placed raw before its alias. Columnas("icodcli", "snombrecli", ...)
            // yields "icodcli AS codigo, snombrecli AS nombre, ...". Passing "NULL" yields "NULL
            // AS fnacimiento", so a table that lacks a field still returns that column.
            return codigo + " AS codigo, " + nombre + " AS nombre, " + telefono1 + " AS telefono1, " + movil + " AS movil, " +
                fnacimiento + " AS fnacimiento, " + nif + " AS nif, " + email + " AS email, " + direccion + " AS direccion, " +
                codpostal + " AS codpostal, " + provincia + " AS provincia, " + pais + " AS pais, " + fax + " AS fax";
        }

        public DataTable obtenerFichasClientes(string instancia, int numEmpresa, int tipobd)
        {
            // Clients are filtered by tipobd. Their Nacionalidad column is returned under the
            // alias pais.
            string sql = "SELECT " + Columnas("icodcli", "snombrecli", "stelefonocli", "smovilcli", "fechanacimiento", "snifcli", "email",
                "sdomiciliocli", "scodpostalcli", "sprovinciacli", "Nacionalidad", "sfaxcli") +
                " FROM clientes WHERE tipobd = @tipobd ORDER BY snombrecli";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "tipobd", tipobd));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public DataTable obtenerFichasFichero(string instancia, int numEmpresa, Servicios.ServicioFicheros.ServicioFicheros.TipoFichero tipo)
        {
            // Each case picks the table and its own column names for the twelve shared aliases.
            // Only clients return a birth date, so every table listed here sends NULL for
            // fnacimiento.
            string sql;
            switch (tipo)
            {
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Abogados:
                    sql = "SELECT " + Columnas("icodabo", "snombreabo", "stelefonoabo", "smovilabo", "NULL", "snifabo", "email",
                        "sdomicilioabo", "scodpostalabo", "sprovinciaabo", "Nacionalidad", "sfaxabo") + " FROM abogados ORDER BY snombreabo";
                    break;
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Procuradores:
                    sql = "SELECT " + Columnas("icodpro", "snombrepro", "stelefonopro", "smovilpro", "NULL", "snifpro", "email",
                        "sdomiciliopro", "scodpostalpro", "sprovinciapro", "Nacionalidad", "sfaxpro") + " FROM procurad ORDER BY snombrepro";
                    break;
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Contrarios:
                    sql = "SELECT " + Columnas("icodclicon", "snombreclicon", "telefono", "movil", "NULL", "nifclicon", "email",
                        "domicilio", "codpostal", "provincia", "Nacionalidad", "fax") + " FROM cliecont ORDER BY snombreclicon";
                    break;
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Colaboradores:
                    sql = "SELECT " + Columnas("codcolab", "snombrecol", "stelefonocol", "smovilcol", "NULL", "snifcol", "email",
                        "sdomiciliocol", "scodpostalcol", "sprovinciacol", "Nacionalidad", "sfaxcol") + " FROM colabora ORDER BY snombrecol";
                    break;
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Colitigantes:
                    sql = "SELECT " + Columnas("codcolit", "snombrecol", "stelefonocol", "smovilcol", "NULL", "snifcol", "email",
                        "sdomiciliocol", "scodpostalcol", "sprovinciacol", "Nacionalidad", "sfaxcol") + " FROM colitiga ORDER BY snombrecol";
                    break;
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Contactos:
                    sql = "SELECT " + Columnas("codcontacto", "nombre", "telefono1", "movil", "NULL", "nif", "email1",
                        "domicilio", "codpostal", "provincia", "Nacionalidad", "fax") + " FROM contacto ORDER BY nombre";
                    break;
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Juzgados:
                    // Courts have no mobile or tax id column, so those come back as NULL too.
                    sql = "SELECT " + Columnas("codjuzga", "juzgado", "telefono", "NULL", "NULL", "NULL", "email",
                        "direccion", "codpostal", "provincia", "nacionalidad", "fax") + " FROM juzgado ORDER BY juzgado";
                    break;
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Organismo:
                    sql = "SELECT " + Columnas("codorgan", "nombre", "telefono", "NULL", "NULL", "cif", "email",
                        "domicilio", "codpostal", "provincia", "nacionalidad", "fax") + " FROM organism ORDER BY nombre";
                    break;
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Peritos:
                    sql = "SELECT " + Columnas("codigo", "nombre", "telefono1", "movil", "NULL", "nif", "email",
                        "domicilio", "codpostal", "provincia", "nacionalidad", "fax") + " FROM peritos ORDER BY nombre";
                    break;
                case Servicios.ServicioFicheros.ServicioFicheros.TipoFichero.Talleres:
                    sql = "SELECT " + Columnas("codigo", "nombre", "telefono1", "movil", "NULL", "nif", "email",
                        "domicilio", "codpostal", "provincia", "nacionalidad", "fax") + " FROM talleres ORDER BY nombre";
                    break;
                default:
                    // Any other type is mapped to the number of a custom perso table. For example,
                    // a result of 3 reads perso3. A result below 1 returns null instead of an
                    // empty table.
                    int numPerso = Servicios.ServicioFicheros.ServicioFicheros.TipoToNumPerso(tipo);
                    if (numPerso < 1) return null;
                    // Columnas de persoX: Perso1 nombre, Perso2 NIF, Perso3 teléfono, Perso4 fax, Perso6 domicilio,
                    // Perso8 código postal, Perso9 provincia, Perso10 nacionalidad, Perso13 móvil, Perso14 correo.
                    sql = "SELECT " + Columnas("Codigo", "Perso1", "Perso3", "Perso13", "NULL", "Perso2", "Perso14",
                        "Perso6", "Perso8", "Perso9", "Perso10", "Perso4") + " FROM perso" + numPerso + " ORDER BY Perso1";
                    break;
            }

            // This call takes no parameter list because the statement holds only fixed text and
            // the integer table number.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
        }

        public DataTable obtenerIntervinientesExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // Returns the link rows of one case ordered by id. The codigo values are not joined to
            // any record table here.
            string sql = "SELECT id, tipo, codigo, rol, principal FROM expIntervinientes WHERE inumexp = @inumexp AND iyear = @iyear ORDER BY id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public DataTable obtenerIntervinientesOportunidad(string instancia, int numEmpresa, int icodopor)
        {
            string sql = "SELECT id, tipo, codigo, rol, principal FROM oporIntervinientes WHERE icodopor = @icodopor ORDER BY id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public void crearIntervinienteExpediente(string instancia, int numEmpresa, expIntervinientes interviniente)
        {
            // principal is stored as given, and other rows of the same case keep their flags.
            // marcarPrincipalExpediente is what clears them.
            string sql = "INSERT INTO expIntervinientes (inumexp, iyear, tipo, codigo, rol, principal) VALUES (@inumexp, @iyear, @tipo, @codigo, @rol, @principal)";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", interviniente.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", interviniente.iyear));
            parametros.Add(new Parametro(DbType.Int32, "tipo", interviniente.tipo));
            parametros.Add(new Parametro(DbType.Int32, "codigo", interviniente.codigo));
            parametros.Add(new Parametro(DbType.String, "rol", interviniente.rol));
            parametros.Add(new Parametro(DbType.Boolean, "principal", interviniente.principal));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public void crearIntervinienteOportunidad(string instancia, int numEmpresa, oporIntervinientes interviniente)
        {
            // Same as the case version, keyed by icodopor. Other rows keep their principal flag.
            string sql = "INSERT INTO oporIntervinientes (icodopor, tipo, codigo, rol, principal) VALUES (@icodopor, @tipo, @codigo, @rol, @principal)";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodopor", interviniente.icodopor));
            parametros.Add(new Parametro(DbType.Int32, "tipo", interviniente.tipo));
            parametros.Add(new Parametro(DbType.Int32, "codigo", interviniente.codigo));
            parametros.Add(new Parametro(DbType.String, "rol", interviniente.rol));
            parametros.Add(new Parametro(DbType.Boolean, "principal", interviniente.principal));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// tabla: expIntervinientes u oporIntervinientes (no viene del usuario).
        /// </summary>
        public void borrarInterviniente(string instancia, int numEmpresa, string tabla, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            // A table name cannot be a SQL parameter, so it is placed in the statement text. Only
            // id is bound.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                "DELETE FROM " + tabla + " WHERE id = @id", parametros);
        }

        public void actualizarRolInterviniente(string instancia, int numEmpresa, string tabla, int id, string rol)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            parametros.Add(new Parametro(DbType.String, "rol", rol));

            // Updates only the role of one link row, chosen by id within the given table.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                "UPDATE " + tabla + " SET rol = @rol WHERE id = @id", parametros);
        }

        public void marcarPrincipalExpediente(string instancia, int numEmpresa, int inumexp, int iyear, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            // One statement sets principal to 1 on the chosen row and to 0 on every other row of
            // the case. Rows 5, 7 and 9 with id 7 become 0, 1, 0. If id is not one of the case's
            // rows, all of them become 0.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                "UPDATE expIntervinientes SET principal = CASE WHEN id = @id THEN 1 ELSE 0 END WHERE inumexp = @inumexp AND iyear = @iyear", parametros);
        }

        public void marcarPrincipalOportunidad(string instancia, int numEmpresa, int icodopor, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodopor", icodopor));
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            // Same rule for an opportunity: at most one row keeps principal = 1.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                "UPDATE oporIntervinientes SET principal = CASE WHEN id = @id THEN 1 ELSE 0 END WHERE icodopor = @icodopor", parametros);
        }
    }
}
