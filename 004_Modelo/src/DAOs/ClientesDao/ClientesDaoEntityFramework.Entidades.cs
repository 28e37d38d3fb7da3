/*
 * Data access for several customer-side tables: email addresses, bank accounts, customer
 * relations, patient–insurer links, query groups, weekly work schedules and subcustomers. Every
 * call goes through the connection resolved from the instance and company number. Each region
 * pairs a parameter builder, which always emits its full parameter set even when the SQL uses only
 * some of it, with a row-to-entity mapper and the create, update, delete and lookup methods. The
 * line-numbered tables (diremailcli, clibancos) take MAX(linea)+1 per customer before inserting.
 * The identity tables (cliRelcli, mutuasdeunpac, subclientes) read the new id back through an
 * output parameter filled by SCOPE_IDENTITY. Single-row lookups return null when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.ClientesDao
{
    public partial class ClientesDaoEntityFramework
    {
        #region diremailcli

        /// <summary>
        /// Always emits all five parameters. Callers needing only keys pass a partly filled entity,
        /// and the unset fields travel as defaults that their SQL never references.
        /// </summary>
        private List<Parametro> crearParametrosDiremailcli(diremailcli diremailcli)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", diremailcli.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", diremailcli.linea));
            parametros.Add(new Parametro(DbType.String, "email", diremailcli.email));
            parametros.Add(new Parametro(DbType.Int16, "principal", diremailcli.principal));
            parametros.Add(new Parametro(DbType.String, "estado", diremailcli.estado));
            return parametros;
        }

        /// <summary>
        /// Assigns the customer's next line number, inserts the row and returns that number. The
        /// number is also written back into the passed entity's linea.
        /// </summary>
        public int crearDireccionCorreo(string instancia, int numEmpresa, diremailcli diremailcli)
        {
            string sql = "SELECT MAX(linea) as 'maxcodigo' FROM diremailcli WHERE icodcli = @icodcli ";
            // The whole parameter set is sent, but only @icodcli is used by this query.
            DataTable dtClave = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosDiremailcli(diremailcli));
            diremailcli.linea = (dtClave.Rows[0]["maxcodigo"] is System.DBNull ? 0 : Convert.ToInt32(dtClave.Rows[0]["maxcodigo"])) + 1;

            // fechamodif comes from the database clock rather than the entity. The principal and
            // latest-address queries order by it.
            sql = " INSERT INTO [diremailcli] (icodcli, linea, email, principal, estado, fechamodif) VALUES (@icodcli, @linea, @email, @principal, @estado, GETDATE()) ";
            // The parameters are rebuilt after linea was set, so the insert receives the newly
            // computed line rather than the caller's value.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosDiremailcli(diremailcli));

            return diremailcli.linea;
        }

        public void actualizarDireccionCorreo(string instancia, int numEmpresa, diremailcli diremailcli)
        {
            // icodcli and linea only locate the row and are never changed here. Every update
            // refreshes fechamodif.
            string sql = " UPDATE [diremailcli] SET email = @email, principal = @principal, estado = @estado, fechamodif = GETDATE() WHERE icodcli = @icodcli AND linea = @linea ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosDiremailcli(diremailcli));
        }

        public void borrarDireccionCorreo(string instancia, int numEmpresa, int icodcli, int linea)
        {
            string sql = " DELETE [diremailcli] WHERE icodcli = @icodcli AND linea = @linea ";

            // A throwaway entity carries just the key. Its email, principal and estado defaults
            // are sent but ignored by the DELETE.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosDiremailcli(new diremailcli { icodcli = icodcli, linea = linea }));
        }

        public diremailcli buscarDireccionCorreo(string instancia, int numEmpresa, int icodcli, int linea)
        {
            string sql = " SELECT * FROM [diremailcli] WHERE icodcli = @icodcli AND linea = @linea ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosDiremailcli(new diremailcli { icodcli = icodcli, linea = linea }));

            // Returns null when the key does not exist.
            return dt.Rows.Count > 0 ? diremailcli.GetDiremailcliFromDataRow(dt.Rows[0]) : null;
        }

        public diremailcli buscarDireccionCorreo(string instancia, int numEmpresa, string email)
        {
            // Runs the list query and takes its first row, which by that query's ORDER BY is the
            // lowest icodcli and then the lowest linea. Returns null when the address is absent.
            return buscarDireccionesCorreo(instancia, numEmpresa, email).FirstOrDefault();
        }

        public List<diremailcli> buscarDireccionesCorreo(string instancia, int numEmpresa, string email)
        {
            // One address can appear under several customers or lines, hence the list and the
            // stable ordering.
            string sql = " SELECT * FROM [diremailcli] WHERE email = @email ORDER BY icodcli, linea ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosDiremailcli(new diremailcli { email = email }));

            return dt.Rows.Cast<DataRow>().Select(fila => diremailcli.GetDiremailcliFromDataRow(fila)).ToList();
        }

        public DataTable obtenerDireccionesCorreo(string instancia, int numEmpresa, int icodcli)
        {
            string sql = " SELECT * FROM [diremailcli] WHERE icodcli = @icodcli ORDER BY linea ";

            // Returns the customer's rows in line order; the key column names are passed to the
            // reader as an extra argument.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosDiremailcli(new diremailcli { icodcli = icodcli }), new List<string>() { "icodcli", "linea" });
        }

        public DataTable obtenerDireccionesCorreo(string instancia, int numEmpresa, List<int> codclis)
        {
            // The ids are joined as integers straight into the SQL, so [3, 7] gives "icodcli IN
            // (3,7)". A null or empty list becomes "1=0", which returns an empty table with the
            // selected columns instead of a syntax error from "IN ()".
            string sql = " SELECT icodcli, linea, email, principal, estado FROM [diremailcli] WHERE " +
                (codclis != null && codclis.Count > 0 ? "icodcli IN (" + string.Join(",", codclis) + ")" : "1=0") +
                " ORDER BY icodcli, linea ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
        }

        public DataTable obtenerDireccionesCorreoPrincipales(string instancia, int numEmpresa, int icodcli)
        {
            // Several lines may be principal at once. The most recently modified comes first, with
            // ties broken by the higher linea.
            string sql = " SELECT * FROM [diremailcli] WHERE icodcli = @icodcli AND principal = 1 ORDER BY fechamodif DESC, linea DESC ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosDiremailcli(new diremailcli { icodcli = icodcli }));
        }

        public void hacerDireccionCorreoPrincipal(string instancia, int numEmpresa, int icodcli, int linea)
        {
            // Only this line is flagged. Other lines of the same customer keep whatever principal
            // value they had, and eliminarDireccionCorreoPrincipal clears them one line at a time.
            string sql = " UPDATE [diremailcli] SET principal = 1, fechamodif = GETDATE() WHERE icodcli = @icodcli AND linea = @linea ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosDiremailcli(new diremailcli { icodcli = icodcli, linea = linea }));
        }

        public void eliminarDireccionCorreoPrincipal(string instancia, int numEmpresa, int icodcli, int linea)
        {
            // Clears the flag on a single line and refreshes fechamodif, which moves that line up
            // in ObtenerUltimaDireccionCorreo.
            string sql = " UPDATE [diremailcli] SET principal = 0, fechamodif = GETDATE() WHERE icodcli = @icodcli AND linea = @linea ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosDiremailcli(new diremailcli { icodcli = icodcli, linea = linea }));
        }

        public void actualizarEstadoDireccionCorreo(string instancia, int numEmpresa, string tabla, string email, string estado, string estadoAntiguo)
        {
            // The table name is placed into the SQL text, so the statement runs against whichever
            // table is named, provided it has email and estado columns. The old-state condition is
            // appended only when estadoAntiguo has text. For example, estado "B" with
            // estadoAntiguo "A" changes only rows for that email currently in "A". There is no
            // customer filter, so every matching row for the email is changed.
            string sql = string.Format(" UPDATE {0} SET estado = @estado WHERE email = @email ", tabla) +
                (string.IsNullOrEmpty(estadoAntiguo) ? "" : " AND estado = @estadoAntiguo ");
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "estado", estado));
            parametros.Add(new Parametro(DbType.String, "email", email));
            // estadoAntiguo is always added, even when the SQL omits the condition that uses it.
            parametros.Add(new Parametro(DbType.String, "estadoAntiguo", estadoAntiguo));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public DataRow ObtenerUltimaDireccionCorreo(string instancia, int numEmpresa, int icodcli)
        {
            // The inner join adds the customer's name, tipobd and estadoCli, and drops addresses
            // whose customer is missing from clientes. TOP 1 with fechamodif DESC, linea DESC
            // picks the latest-modified address, or the highest line on a tie.
            string sql = " SELECT TOP 1 D.icodcli, D.linea, D.email, D.fechamodif, C.snombrecli, C.tipobd, C.estadoCli " +
                " FROM [diremailcli] D INNER JOIN [clientes] C ON C.icodcli = D.icodcli " +
                " WHERE D.icodcli = @icodcli ORDER BY D.fechamodif DESC, D.linea DESC ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosDiremailcli(new diremailcli { icodcli = icodcli }));

            // Hands back the raw joined row, or null when the customer has no address.
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        #endregion

        #region clibancos

        /// <summary>
        /// Public and static, so other code can map clibancos rows without an instance. icodcli
        /// goes through Convert.ToInt32, which throws on DBNull. The other fields keep null. linea
        /// is not read into the entity.
        /// </summary>
        public static clibancos clibancosDesdeDataRow(DataRow fila)
        {
            clibancos clibancos = new clibancos();
            clibancos.icodcli = Convert.ToInt32(fila["icodcli"]);
            clibancos.CuentaBanco = FactoriaConexionSqlServer.getNullableString(fila["CuentaBanco"]);
            clibancos.BicSwift = FactoriaConexionSqlServer.getNullableString(fila["BicSwift"]);
            clibancos.IBAN = FactoriaConexionSqlServer.getNullableString(fila["IBAN"]);
            clibancos.principal = FactoriaConexionSqlServer.getNullableInt(fila["principal"]);

            return clibancos;
        }

        /// <summary>
        /// The line number is supplied separately by the caller rather than read from the entity.
        /// The lookups pass the requested line, while the key-less queries pass 0.
        /// </summary>
        private List<Parametro> crearParametrosClibancos(clibancos banco, int linea)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", banco.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.String, "CuentaBanco", banco.CuentaBanco));
            parametros.Add(new Parametro(DbType.String, "BicSwift", banco.BicSwift));
            parametros.Add(new Parametro(DbType.String, "IBAN", banco.IBAN));
            parametros.Add(new Parametro(DbType.Int32, "principal", banco.principal));
            return parametros;
        }

        public int CrearClibanco(string instancia, int numEmpresa, clibancos banco)
        {
            string sql = "SELECT MAX(linea) as 'maxcodigo' FROM clibancos WHERE icodcli = @icodcli ";
            DataTable dtClave = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClibancos(banco, 0));
            // No accounts yields 1. A maximum of 3 yields 4. Gaps are not refilled.
            int linea = (dtClave.Rows[0]["maxcodigo"] is System.DBNull ? 0 : Convert.ToInt32(dtClave.Rows[0]["maxcodigo"])) + 1;

            sql = " INSERT INTO [clibancos] (icodcli, linea, CuentaBanco, BicSwift, IBAN, principal) VALUES (@icodcli, @linea, @CuentaBanco, @BicSwift, @IBAN, @principal) ";
            // The parameters are rebuilt with the computed line so that @linea in the INSERT
            // carries it.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClibancos(banco, linea));

            // Only the line number is returned. Unlike crearDireccionCorreo, the passed entity is
            // not changed.
            return linea;
        }

        public void ActualizarClibanco(string instancia, int numEmpresa, clibancos banco)
        {
            // Rows are matched by customer plus either the account number or the IBAN, not by
            // line. Every row of the customer that shares either value is rewritten. A row matches
            // nothing if both of its values differ from the entity's, or if the entity's values
            // are NULL, since = NULL is never true.
            string sql = " UPDATE [clibancos] SET CuentaBanco = @CuentaBanco, BicSwift = @BicSwift, IBAN = @IBAN, principal = @principal " +
                " WHERE icodcli = @icodcli AND (CuentaBanco = @CuentaBanco OR IBAN = @IBAN) ";

            // @linea is sent as 0 and is unused by this statement.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClibancos(banco, 0));
        }

        public int BorrarClibanco(string instancia, int numEmpresa, int icodcli, int linea)
        {
            string sql = " DELETE [clibancos] WHERE icodcli = @icodcli AND linea = @linea ";

            // Unlike the other deletes in this file, it passes the write helper's int result back
            // to the caller.
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClibancos(new clibancos { icodcli = icodcli }, linea));
        }

        /// <summary>
        /// The result carries no line number because clibancosDesdeDataRow does not map linea. It
        /// is null when the line is absent.
        /// </summary>
        public clibancos BuscarClibanco(string instancia, int numEmpresa, int icodcli, int linea)
        {
            string sql = " SELECT * FROM [clibancos] WHERE icodcli = @icodcli AND linea = @linea ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClibancos(new clibancos { icodcli = icodcli }, linea));

            return dt.Rows.Count > 0 ? clibancosDesdeDataRow(dt.Rows[0]) : null;
        }

        /// <summary>
        /// Clears principal on all of the customer's accounts. Calling this before
        /// HacerClibancoPrincipal leaves only the chosen line marked.
        /// </summary>
        public void QuitarMarcaPrincipalBancosCliente(string instancia, int numEmpresa, int icodcli)
        {
            string sql = " UPDATE [clibancos] SET principal = 0 WHERE icodcli = @icodcli ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClibancos(new clibancos { icodcli = icodcli }, 0));
        }

        public clibancos HacerClibancoPrincipal(string instancia, int numEmpresa, int icodcli, int linea)
        {
            // Marks only the given line, leaving the others untouched.
            // QuitarMarcaPrincipalBancosCliente is what clears them.
            string sql = " UPDATE [clibancos] SET principal = 1 WHERE icodcli = @icodcli AND linea = @linea ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClibancos(new clibancos { icodcli = icodcli }, linea));

            // Reads the row back after the update, so the caller gets the stored values. The
            // result is null if that line does not exist.
            return BuscarClibanco(instancia, numEmpresa, icodcli, linea);
        }

        public DataTable obtenerBancos(string instancia, int numEmpresa, int icodcli)
        {
            string sql = " SELECT * FROM [clibancos] WHERE icodcli = @icodcli ORDER BY linea ";

            // Returns all of the customer's accounts in line order, with the key column names
            // handed to the reader.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClibancos(new clibancos { icodcli = icodcli }, 0), new List<string>() { "icodcli", "linea" });
        }

        public DataTable obtenerBancosPorLineas(string instancia, int numEmpresa, int icodcli, int[] lineas)
        {
            // The line numbers are inlined as integers, so {2, 5} gives "linea IN (2,5)". A null
            // or empty array turns into "1=0" and yields an empty table.
            string sql = " SELECT * FROM [clibancos] WHERE icodcli = @icodcli AND " +
                (lineas != null && lineas.Length > 0 ? "linea IN (" + string.Join(",", lineas) + ")" : "1=0") + " ORDER BY linea ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosClibancos(new clibancos { icodcli = icodcli }, 0));
        }

        #endregion

        #region cliRelcli

        public int crearClirelcli(string instancia, int numEmpresa, cliRelcli cliRelcli)
        {
            // The insert and the id capture run in one batch, so SCOPE_IDENTITY returns the
            // identity generated by this INSERT rather than one from another scope.
            string sql = " INSERT INTO [cliRelcli] (icodcliprincipal, icodclirelacionado) VALUES (@icodcliprincipal, @icodclirelacionado) SET @idRetorno = SCOPE_IDENTITY() ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcliprincipal", cliRelcli.icodcliprincipal));
            parametros.Add(new Parametro(DbType.Int32, "icodclirelacionado", cliRelcli.icodclirelacionado));

            // The output parameter is built as a SqlParameter of its own, apart from the Parametro
            // input list, and its Value is read once the write finishes.
            System.Data.SqlClient.SqlParameter sqlParam = new System.Data.SqlClient.SqlParameter();
            sqlParam.DbType = DbType.Int32;
            sqlParam.ParameterName = "@idRetorno";
            sqlParam.Value = 0;
            sqlParam.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, sqlParam);
            // The generated id is stored in the passed entity and also returned.
            cliRelcli.id = Convert.ToInt32(sqlParam.Value);

            return cliRelcli.id;
        }

        public void actualizarClirelcli(string instancia, int numEmpresa, cliRelcli cliRelcli)
        {
            // id selects the row, and both customer codes are overwritten, nulls included.
            string sql = " UPDATE [cliRelcli] SET icodcliprincipal = @icodcliprincipal, icodclirelacionado = @icodclirelacionado WHERE id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", cliRelcli.id));
            parametros.Add(new Parametro(DbType.Int32, "icodcliprincipal", cliRelcli.icodcliprincipal));
            parametros.Add(new Parametro(DbType.Int32, "icodclirelacionado", cliRelcli.icodclirelacionado));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public void eliminarClirelcli(string instancia, int numEmpresa, int id)
        {
            string sql = " DELETE [cliRelcli] WHERE id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public cliRelcli buscarClirelcli(string instancia, int numEmpresa, int id)
        {
            string sql = " SELECT * FROM [cliRelcli] WHERE id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            // Returns null when the id does not exist, before any column is read.
            if (dt.Rows.Count == 0)
                return null;

            cliRelcli cliRelcli = new cliRelcli();
            // id must be present since Convert.ToInt32 throws on DBNull. The two customer codes
            // may be null.
            cliRelcli.id = Convert.ToInt32(dt.Rows[0]["id"]);
            cliRelcli.icodcliprincipal = FactoriaConexionSqlServer.getNullableInt(dt.Rows[0]["icodcliprincipal"]);
            cliRelcli.icodclirelacionado = FactoriaConexionSqlServer.getNullableInt(dt.Rows[0]["icodclirelacionado"]);

            return cliRelcli;
        }

        #endregion

        #region mutuasDeUnPac

        /// <summary>
        /// The parameter set is complete for every statement. Key-only callers leave the estado
        /// fields and unused ids at their defaults.
        /// </summary>
        private List<Parametro> crearParametrosMutuasdeunpac(mutuasDeUnPac mutuas)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", mutuas.id));
            parametros.Add(new Parametro(DbType.Int32, "icodpaciente", mutuas.icodpaciente));
            parametros.Add(new Parametro(DbType.Int32, "icodmutua", mutuas.icodmutua));
            parametros.Add(new Parametro(DbType.String, "estado1", mutuas.estado1));
            parametros.Add(new Parametro(DbType.String, "estado2", mutuas.estado2));
            parametros.Add(new Parametro(DbType.String, "estado3", mutuas.estado3));
            parametros.Add(new Parametro(DbType.String, "estado4", mutuas.estado4));
            parametros.Add(new Parametro(DbType.String, "estado5", mutuas.estado5));
            parametros.Add(new Parametro(DbType.String, "estado6", mutuas.estado6));
            return parametros;
        }

        /// <summary>
        /// id, icodpaciente and icodmutua are converted directly and throw on NULL. The six estado
        /// columns keep null.
        /// </summary>
        private mutuasDeUnPac getMutuasdeunpacFromDataRow(DataRow fila)
        {
            mutuasDeUnPac mutuas = new mutuasDeUnPac();
            mutuas.id = Convert.ToInt32(fila["id"]);
            mutuas.icodpaciente = Convert.ToInt32(fila["icodpaciente"]);
            mutuas.icodmutua = Convert.ToInt32(fila["icodmutua"]);
            mutuas.estado1 = FactoriaConexionSqlServer.getNullableString(fila["estado1"]);
            mutuas.estado2 = FactoriaConexionSqlServer.getNullableString(fila["estado2"]);
            mutuas.estado3 = FactoriaConexionSqlServer.getNullableString(fila["estado3"]);
            mutuas.estado4 = FactoriaConexionSqlServer.getNullableString(fila["estado4"]);
            mutuas.estado5 = FactoriaConexionSqlServer.getNullableString(fila["estado5"]);
            mutuas.estado6 = FactoriaConexionSqlServer.getNullableString(fila["estado6"]);
            return mutuas;
        }

        public int crearMutuasdeunpac(string instancia, int numEmpresa, mutuasDeUnPac mutuasDeUnPac)
        {
            // Same batch pattern as crearClirelcli: insert plus SCOPE_IDENTITY into @idRetorno.
            // The @id parameter is sent but unused by the INSERT.
            string sql = " INSERT INTO [mutuasdeunpac] (icodpaciente, icodmutua, estado1, estado2, estado3, estado4, estado5, estado6) " +
                " VALUES (@icodpaciente, @icodmutua, @estado1, @estado2, @estado3, @estado4, @estado5, @estado6) SET @idRetorno = SCOPE_IDENTITY() ";

            System.Data.SqlClient.SqlParameter sqlParam = new System.Data.SqlClient.SqlParameter();
            sqlParam.DbType = DbType.Int32;
            sqlParam.ParameterName = "@idRetorno";
            sqlParam.Value = 0;
            sqlParam.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosMutuasdeunpac(mutuasDeUnPac), sqlParam);
            // The new identity is stored in the entity and returned.
            mutuasDeUnPac.id = Convert.ToInt32(sqlParam.Value);

            return mutuasDeUnPac.id;
        }

        public void actualizarMutuasdeunpac(string instancia, int numEmpresa, mutuasDeUnPac mutuasDeUnPac)
        {
            string sql = " UPDATE [mutuasdeunpac] SET icodpaciente = @icodpaciente, icodmutua = @icodmutua, estado1 = @estado1, estado2 = @estado2, " +
                " estado3 = @estado3, estado4 = @estado4, estado5 = @estado5, estado6 = @estado6 WHERE id = @id ";

            // Rewrites every column of the row identified by @id, including the patient and
            // insurer codes.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosMutuasdeunpac(mutuasDeUnPac));
        }

        public void eliminarMutuasdeunpac(string instancia, int numEmpresa, int id)
        {
            string sql = " DELETE [mutuasdeunpac] WHERE id = @id ";

            // Only id is meaningful here. The remaining parameters are defaults that the DELETE
            // ignores.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosMutuasdeunpac(new mutuasDeUnPac { id = id }));
        }

        /// <summary>
        /// The flag changes what id means. When true, id is a patient code, and the row returned is
        /// the patient's link whose insurer equals clientesext.codmutua for that patient. When
        /// false, id is the mutuasdeunpac row id. In both cases only the first row is mapped.
        /// </summary>
        public mutuasDeUnPac buscarMutuasdeunpac(string instancia, int numEmpresa, int id, bool principal)
        {
            string sql = principal
                ? " SELECT M.* FROM [mutuasdeunpac] M INNER JOIN [clientesext] CE ON CE.icodcli = M.icodpaciente AND CE.codmutua = M.icodmutua WHERE M.icodpaciente = @id "
                : " SELECT * FROM [mutuasdeunpac] WHERE id = @id ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosMutuasdeunpac(new mutuasDeUnPac { id = id }));

            return dt.Rows.Count > 0 ? getMutuasdeunpacFromDataRow(dt.Rows[0]) : null;
        }

        public mutuasDeUnPac buscarRelacionMutuasPaciente(string instancia, int numEmpresa, int idpaciente, int idMutua)
        {
            string sql = " SELECT * FROM [mutuasdeunpac] WHERE icodpaciente = @icodpaciente AND icodmutua = @icodmutua ";

            // Looks up the link by the patient and insurer pair, mapping only the first row and
            // returning null if there is none.
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosMutuasdeunpac(new mutuasDeUnPac { icodpaciente = idpaciente, icodmutua = idMutua }));

            return dt.Rows.Count > 0 ? getMutuasdeunpacFromDataRow(dt.Rows[0]) : null;
        }

        public List<mutuasDeUnPac> obtenerMutuasdeunpacFromPaciente(string instancia, int numEmpresa, int idpaciente)
        {
            string sql = " SELECT * FROM [mutuasdeunpac] WHERE icodpaciente = @icodpaciente ORDER BY id ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosMutuasdeunpac(new mutuasDeUnPac { icodpaciente = idpaciente }));

            // Returns the patient's links in id order, or an empty list when none exist.
            return dt.Rows.Cast<DataRow>().Select(fila => getMutuasdeunpacFromDataRow(fila)).ToList();
        }

        /// <summary>
        /// esPaciente picks the direction. True lists the insurers of patient icodcli, joining
        /// clientes on icodmutua. False lists the patients of insurer icodcli, joining on
        /// icodpaciente. The C.* columns therefore describe the other party.
        /// </summary>
        public DataTable obtenerRelacionMutuasPac(string instancia, int numEmpresa, int icodcli, List<int> filtroCentros, bool esPaciente)
        {
            string sql = esPaciente
                ? " SELECT M.*, C.icodcli, C.codigo, C.snombrecli, C.snifcli, C.stelefonocli, C.email FROM [mutuasdeunpac] M INNER JOIN [clientes] C ON C.icodcli = M.icodmutua WHERE M.icodpaciente = @icodcli "
                : " SELECT M.*, C.icodcli, C.codigo, C.snombrecli, C.snifcli, C.stelefonocli, C.email FROM [mutuasdeunpac] M INNER JOIN [clientes] C ON C.icodcli = M.icodpaciente WHERE M.icodmutua = @icodcli ";
            // The centre filter is built against C.idcentros and prefixed with AND, so it must
            // follow the WHERE clause and precede ORDER BY.
            sql += Modelo.Factorias.FactoriaDAOs.CentrosDao.getWhereCentros("AND", "C.idcentros", filtroCentros) + " ORDER BY C.snombrecli ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        #endregion

        #region gruposconsulta

        /// <summary>
        /// codigo is required, since Convert.ToInt32 throws on DBNull. The id, parent, description
        /// and stored query text may be null.
        /// </summary>
        private gruposconsulta getGrupoconsultaFromDataRow(DataRow fila)
        {
            gruposconsulta grupo = new gruposconsulta();
            grupo.codigo = Convert.ToInt32(fila["codigo"]);
            grupo.id = FactoriaConexionSqlServer.getNullableInt(fila["id"]);
            grupo.padre = FactoriaConexionSqlServer.getNullableInt(fila["padre"]);
            grupo.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            grupo.consultasql = FactoriaConexionSqlServer.getNullableString(fila["consultasql"]);
            return grupo;
        }

        public gruposconsulta buscarGrupoconsulta(string instancia, int numEmpresa, int id)
        {
            string sql = " SELECT * FROM [gruposconsulta] WHERE id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // Returns null when the group id does not exist.
            return dt.Rows.Count > 0 ? getGrupoconsultaFromDataRow(dt.Rows[0]) : null;
        }

        public DataTable obtenerParametrosGrupo(string instancia, int numEmpresa, int id)
        {
            // Returns the rows of gruposconsultaparam belonging to group id, in no stated order.
            string sql = " SELECT * FROM [gruposconsultaparam] WHERE idgrupo = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public DataTable realizarConsultaGrupo(string instancia, int numEmpresa, string gruposql)
        {
            // The query text is run exactly as supplied, with no parameters, and its result table
            // is returned.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), gruposql);
        }

        #endregion

        #region TimeEmployed

        /// <summary>
        /// codsubusu is included even though neither the INSERT nor the UPDATE references it.
        /// </summary>
        private List<Parametro> crearParametrosHorarioLaboral(TimeEmployed horario)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", horario.id));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", horario.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "idia", horario.idia));
            // The four hour fields are sent as DateTime values. Null entity values pass through as
            // whatever Parametro makes of them.
            parametros.Add(new Parametro(DbType.DateTime, "horaini1", horario.horaini1));
            parametros.Add(new Parametro(DbType.DateTime, "horafin1", horario.horafin1));
            parametros.Add(new Parametro(DbType.DateTime, "horaini2", horario.horaini2));
            parametros.Add(new Parametro(DbType.DateTime, "horafin2", horario.horafin2));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", horario.codsubusu));
            return parametros;
        }

        private TimeEmployed getHorarioLaboralFromDataRow(DataRow fila)
        {
            TimeEmployed horario = new TimeEmployed();
            horario.id = Convert.ToInt32(fila["id"]);
            horario.icodcli = FactoriaConexionSqlServer.getNullableInt(fila["icodcli"]);
            horario.idia = FactoriaConexionSqlServer.getNullableInt(fila["idia"]);
            horario.horaini1 = FactoriaConexionSqlServer.getNullableDateTime(fila["horaini1"]);
            horario.horafin1 = FactoriaConexionSqlServer.getNullableDateTime(fila["horafin1"]);
            horario.horaini2 = FactoriaConexionSqlServer.getNullableDateTime(fila["horaini2"]);
            horario.horafin2 = FactoriaConexionSqlServer.getNullableDateTime(fila["horafin2"]);
            // The column is checked first because only some result sets carry it; for instance,
            // obtenerHorarioLaboralUsuariosAComprobar adds it by alias. Indexing a missing column
            // would throw.
            if (fila.Table.Columns.Contains("codsubusu")) horario.codsubusu = FactoriaConexionSqlServer.getNullableInt(fila["codsubusu"]);
            return horario;
        }

        public void crearHorarioLaboral(string instancia, int numEmpresa, TimeEmployed horario)
        {
            // id is left to the database, and no new id is returned to the caller.
            string sql = " INSERT INTO [TimeEmployed] (icodcli, idia, horaini1, horafin1, horaini2, horafin2) VALUES (@icodcli, @idia, @horaini1, @horafin1, @horaini2, @horafin2) ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosHorarioLaboral(horario));
        }

        public void actualizarHorarioLaboral(string instancia, int numEmpresa, TimeEmployed horario)
        {
            // id selects the row. The customer, day and both time ranges are all overwritten.
            string sql = " UPDATE [TimeEmployed] SET icodcli = @icodcli, idia = @idia, horaini1 = @horaini1, horafin1 = @horafin1, horaini2 = @horaini2, horafin2 = @horafin2 WHERE id = @id ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosHorarioLaboral(horario));
        }

        public TimeEmployed obtenerHorarioLaboral(string instancia, int numEmpresa, int idhorario)
        {
            string sql = " SELECT * FROM [TimeEmployed] WHERE id = @id ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosHorarioLaboral(new TimeEmployed { id = idhorario }));

            // Returns null when no schedule has that id.
            return dt.Rows.Count > 0 ? getHorarioLaboralFromDataRow(dt.Rows[0]) : null;
        }

        public TimeEmployed obtenerHorarioLaboral(string instancia, int numEmpresa, int icodcli, int dia)
        {
            // Filters by customer and day and maps only the first row, so a second schedule for
            // the same day is never seen here.
            string sql = " SELECT * FROM [TimeEmployed] WHERE icodcli = @icodcli AND idia = @idia ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosHorarioLaboral(new TimeEmployed { icodcli = icodcli, idia = dia }));

            return dt.Rows.Count > 0 ? getHorarioLaboralFromDataRow(dt.Rows[0]) : null;
        }

        public DataTable obtenerHorarioLaboralUsuariosAComprobar(string instancia, int numEmpresa)
        {
            // Keeps customers with tipobd = 1 and a CodSubUSu set. The alias matches the lowercase
            // name that getHorarioLaboralFromDataRow checks. Rows are ordered by customer and then
            // day.
            string sql = " SELECT T.*, C.CodSubUSu as codsubusu FROM [TimeEmployed] T INNER JOIN [clientes] C ON C.icodcli = T.icodcli " +
                " WHERE C.tipobd = 1 AND C.CodSubUSu IS NOT NULL ORDER BY T.icodcli, T.idia ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
        }

        public List<Tuple<int, int>> obtenerUsuariosComprobarHorarioLaboral(string instancia, int numEmpresa)
        {
            // EXISTS limits the result to customers with at least one TimeEmployed row. CodSubUSu
            // is guaranteed non-null by the WHERE clause, so the conversion below cannot hit
            // DBNull in that column.
            string sql = " SELECT C.icodcli, C.CodSubUSu FROM [clientes] C " +
                " WHERE C.tipobd = 1 AND C.CodSubUSu IS NOT NULL AND EXISTS (SELECT * FROM [TimeEmployed] T WHERE T.icodcli = C.icodcli) ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);

            // Each tuple is (icodcli, CodSubUSu), in that order.
            return dt.Rows.Cast<DataRow>().Select(fila => new Tuple<int, int>(Convert.ToInt32(fila["icodcli"]), Convert.ToInt32(fila["CodSubUSu"]))).ToList();
        }

        #endregion

        #region subclientes

        /// <summary>
        /// Always emits id, icodcli and icodsubcli. Each statement uses only the ones it names.
        /// </summary>
        private List<Parametro> crearParametrosSubclientes(subclientes subclientes)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", subclientes.id));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", subclientes.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "icodsubcli", subclientes.icodsubcli));
            return parametros;
        }

        private subclientes getSubclientesFromDataRow(DataRow fila)
        {
            subclientes subclientes = new subclientes();
            subclientes.id = Convert.ToInt32(fila["id"]);
            subclientes.icodcli = FactoriaConexionSqlServer.getNullableInt(fila["icodcli"]);
            subclientes.icodsubcli = FactoriaConexionSqlServer.getNullableInt(fila["icodsubcli"]);
            return subclientes;
        }

        public int crearSubClientes(string instancia, int numEmpresa, subclientes subClientes)
        {
            // Same insert-plus-SCOPE_IDENTITY batch as the other identity tables. @id is sent but
            // unused.
            string sql = " INSERT INTO [subclientes] (icodcli, icodsubcli) VALUES (@icodcli, @icodsubcli) SET @idRetorno = SCOPE_IDENTITY() ";

            System.Data.SqlClient.SqlParameter sqlParam = new System.Data.SqlClient.SqlParameter();
            sqlParam.DbType = DbType.Int32;
            sqlParam.ParameterName = "@idRetorno";
            sqlParam.Value = 0;
            sqlParam.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosSubclientes(subClientes), sqlParam);
            // The new identity is stored in the entity and returned.
            subClientes.id = Convert.ToInt32(sqlParam.Value);

            return subClientes.id;
        }

        public void actualizarSubClientes(string instancia, int numEmpresa, subclientes subClientes)
        {
            string sql = " UPDATE [subclientes] SET icodcli = @icodcli, icodsubcli = @icodsubcli WHERE id = @id ";

            // id selects the link, and both customer codes are overwritten.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosSubclientes(subClientes));
        }

        public void eliminarSubClientesPorId(string instancia, int numEmpresa, int id)
        {
            string sql = " DELETE [subclientes] WHERE id = @id ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosSubclientes(new subclientes { id = id }));
        }

        /// <summary>
        /// Deletes every link in which the customer is the subcustomer, whatever its parent.
        /// </summary>
        public void eliminarSubClientes(string instancia, int numEmpresa, int icodsubcli)
        {
            string sql = " DELETE [subclientes] WHERE icodsubcli = @icodsubcli ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosSubclientes(new subclientes { icodsubcli = icodsubcli }));
        }

        public subclientes buscarSubclientes(string instancia, int numEmpresa, int id)
        {
            string sql = " SELECT * FROM [subclientes] WHERE id = @id ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosSubclientes(new subclientes { id = id }));

            return dt.Rows.Count > 0 ? getSubclientesFromDataRow(dt.Rows[0]) : null;
        }

        public DataTable obtenerSubclientes(string instancia, int numEmpresa, int icodcli)
        {
            // The join is on the subcustomer code, so the name and contact columns describe each
            // child. Rows are ordered by the child's codigo.
            string sql = " SELECT S.id, S.icodcli, S.icodsubcli, C.codigo, C.snombrecli, C.snifcli, C.stelefonocli, C.email " +
                " FROM [subclientes] S INNER JOIN [clientes] C ON C.icodcli = S.icodsubcli WHERE S.icodcli = @icodcli ORDER BY C.codigo ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosSubclientes(new subclientes { icodcli = icodcli }));
        }

        public int obtenerSubClientePrincipal(string instancia, int numEmpresa, int icodsubcli)
        {
            // When a subcustomer has several parents, the link with the lowest id wins.
            string sql = " SELECT TOP 1 icodcli FROM [subclientes] WHERE icodsubcli = @icodsubcli ORDER BY id ";

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosSubclientes(new subclientes { icodsubcli = icodsubcli }));

            // Returns 0 when there is no link or the stored parent code is NULL, so 0 doubles as
            // "none".
            return dt.Rows.Count > 0 ? (FactoriaConexionSqlServer.getNullableInt(dt.Rows[0]["icodcli"]) ?? 0) : 0;
        }

        public string getMaxCodigoSubCliente(string instancia, int numEmpresa, string codigo)
        {
            // MAX compares text, so among "C12/9" and "C12/10" the first is returned.
            string sql = " SELECT MAX(codigo) FROM [clientes] WHERE codigo LIKE @codigo ";
            List<Parametro> parametros = new List<Parametro>();
            // Appending "/%" matches codes that start with codigo and then a slash: "C12" matches
            // "C12/1" and "C12/07" but not "C120". Any % or _ already inside codigo also acts as a
            // LIKE wildcard.
            parametros.Add(new Parametro(DbType.String, "codigo", codigo + "/%"));

            // When nothing matches, MAX yields NULL, which reaches getNullableString as the single
            // value.
            return FactoriaConexionSqlServer.getNullableString(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros));
        }

        #endregion
    }
}
