/*
 * Reads and writes the link tables that join one client record to another: workers, patients,
 * students, volunteers, pets, third parties, financers and potentials. Each public method passes
 * fixed table and column names to a few private helpers, which build the SQL text and run it
 * through FactoriaConexionSqlServer on the company connection from
 * ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa). Links come in two styles: tables
 * keyed by an identity id (created with crearRelacionConId, removed with borrarRelacionPorId) and
 * tables keyed by icodcli plus a per-client linea number (crearRelacionConLinea,
 * borrarRelacionPorLinea). Listings join the link table to clientes and return a DataTable whose
 * first columns are the link's own key, which callers then pass back to delete or update that
 * link. Apart from a constant column list, no state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Factorias;

namespace Modelo.DAOs.ClientesDao
{
    public partial class ClientesDaoEntityFramework
    {
        /// <summary>
        /// Client columns shared by every listing; the trailing space matters because the text that
        /// follows is appended directly, " FROM ..." in obtenerClientesDeRelacion and ", CE.numero"
        /// in obtenerPacientesEnlacesClinicas.
        /// </summary>
        private const string CAMPOS_CLIENTE_RELACIONADO = "C.icodcli, C.codigo, C.snombrecli, C.snifcli, C.stelefonocli, C.smovilcli, C.telefono2, C.telefono3, C.sfaxcli, C.email, " +
            "C.sdomiciliocli, C.spoblacioncli, C.sprovinciacli, C.scodpostalcli, C.sNombrePais, C.fechanacimiento, C.tipofichero, C.tipobd, C.estadoCli ";

        private DataTable obtenerClientesDeRelacion(string instancia, int numEmpresa, string tabla, string campoFiltro, string campoCliente, string camposRelacion, int codigo, List<int> filtroCentros, string filtroAdicional = null)
        {
            // The centre condition from CentrosDao is added with an "AND" joiner on C.idcentros,
            // and filtroAdicional is raw SQL added after another AND only when it is non-empty.
            // Both are placed before ORDER BY so they stay inside the WHERE clause.
            string sql = " SELECT " + camposRelacion + ", " + CAMPOS_CLIENTE_RELACIONADO +
                string.Format(" FROM [{0}] R INNER JOIN [clientes] C ON C.icodcli = R.{1} WHERE R.{2} = @codigo ", tabla, campoCliente, campoFiltro) +
                FactoriaDAOs.CentrosDao.getWhereCentros("AND", "C.idcentros", filtroCentros) +
                (string.IsNullOrEmpty(filtroAdicional) ? "" : " AND " + filtroAdicional) +
                " ORDER BY C.snombrecli ";
            List<Parametro> parametros = new List<Parametro>();
            // Only codigo is a bound parameter; the table and column names are formatted into the
            // text, so every caller passes literal names defined in this class.
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Returns the linked client with the lowest campoCliente value, which is not necessarily
        /// the first link created, loaded as a full clientes entity through Find. Returns null when
        /// codigo has no links.
        /// </summary>
        private clientes buscarPrimerClienteDeRelacion(string instancia, int numEmpresa, string tabla, string campoFiltro, string campoCliente, int codigo)
        {
            string sql = string.Format(" SELECT TOP 1 {0} FROM [{1}] WHERE {2} = @codigo ORDER BY {0} ", campoCliente, tabla, campoFiltro);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));

            int? icodcli = FactoriaConexionSqlServer.getNullableInt(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros));

            // Find is only called when the scalar converted to a number; with no link row the
            // method returns null and no entity is loaded.
            return icodcli.HasValue ? Find(instancia, numEmpresa, icodcli.Value, false) : null;
        }

        private int crearRelacionConId(string instancia, int numEmpresa, string tabla, string campo1, int valor1, string campo2, int valor2)
        {
            string sql = string.Format(" INSERT INTO [{0}] ({1}, {2}) VALUES (@valor1, @valor2) SET @idRetorno = SCOPE_IDENTITY() ", tabla, campo1, campo2);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "valor1", valor1));
            parametros.Add(new Parametro(DbType.Int32, "valor2", valor2));

            // The output parameter is built as a raw SqlParameter and passed apart from the
            // Parametro list, because the value has to be read back after execution.
            System.Data.SqlClient.SqlParameter sqlParam = new System.Data.SqlClient.SqlParameter();
            sqlParam.DbType = DbType.Int32;
            sqlParam.ParameterName = "@idRetorno";
            sqlParam.Value = 0;
            sqlParam.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros, sqlParam);

            // SCOPE_IDENTITY yields a numeric value, so it is converted to int here; the starting
            // value of 0 is overwritten by the batch.
            return Convert.ToInt32(sqlParam.Value);
        }

        private int crearRelacionConLinea(string instancia, int numEmpresa, string tabla, int icodcli, string campo2, int valor2)
        {
            // The owner column is always icodcli here; only the second column name varies.
            string sql = string.Format("SELECT MAX(linea) as 'maxcodigo' FROM [{0}] WHERE icodcli = @icodcli ", tabla);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            // valor2 is not used by the MAX query, but the same list is reused by the INSERT
            // below, so it is added now and linea is appended once it is known.
            parametros.Add(new Parametro(DbType.Int32, "valor2", valor2));

            DataTable dtClave = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            int linea = (dtClave.Rows[0]["maxcodigo"] is System.DBNull ? 0 : Convert.ToInt32(dtClave.Rows[0]["maxcodigo"])) + 1;
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            sql = string.Format(" INSERT INTO [{0}] (icodcli, linea, {1}) VALUES (@icodcli, @linea, @valor2) ", tabla, campo2);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            return linea;
        }

        /// <summary>
        /// Deletes by the identity id returned from crearRelacionConId or listed as R.id; an id
        /// that matches no row deletes nothing and raises no error.
        /// </summary>
        private void borrarRelacionPorId(string instancia, int numEmpresa, string tabla, int id)
        {
            string sql = string.Format(" DELETE [{0}] WHERE id = @id ", tabla);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        private void borrarRelacionPorLinea(string instancia, int numEmpresa, string tabla, int icodcli, int linea)
        {
            string sql = string.Format(" DELETE [{0}] WHERE icodcli = @icodcli AND linea = @linea ", tabla);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        private DataTable obtenerRelacionPorId(string instancia, int numEmpresa, string tabla, int id)
        {
            // SELECT * returns every column of the link table, so the result's shape depends on
            // the table; the DataTable is empty when the id does not exist.
            string sql = string.Format(" SELECT * FROM [{0}] WHERE id = @id ", tabla);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Returns the campoResultado of the link with the lowest id for codigo, or -1 when there
        /// is none. Unlike buscarPrimerClienteDeRelacion it orders by link id instead of client
        /// code and returns a bare code instead of an entity, so callers must check for -1.
        /// </summary>
        private int obtenerPrimerRelacionado(string instancia, int numEmpresa, string tabla, string campoFiltro, string campoResultado, int codigo)
        {
            string sql = string.Format(" SELECT TOP 1 {0} FROM [{1}] WHERE {2} = @codigo ORDER BY id ", campoResultado, tabla, campoFiltro);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo));

            return FactoriaConexionSqlServer.getNullableInt(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros)) ?? -1;
        }

        #region trabajadores

        public void anhadirTrabajadorACliente(string instancia, int numEmpresa, int icodcli, int icodtrabajador)
        {
            // The new link id from crearRelacionConId is discarded; to delete this link later the
            // caller reads R.id from obtenerTrabajadoresCliente.
            crearRelacionConId(instancia, numEmpresa, "clitrabajadores", "icodcli", icodcli, "icodclitrabajador", icodtrabajador);
        }

        /// <summary>
        /// idUnion is the clitrabajadores.id of the link, not a client code.
        /// </summary>
        public void borrarTrabajadorDeCliente(string instancia, int numEmpresa, int idUnion)
        {
            borrarRelacionPorId(instancia, numEmpresa, "clitrabajadores", idUnion);
        }

        public DataTable obtenerTrabajadoresCliente(string instancia, int numEmpresa, int icodcli, List<int> filtroCentros)
        {
            // Forward direction only: returns the workers linked to icodcli, with R.id first for
            // later deletion.
            return obtenerClientesDeRelacion(instancia, numEmpresa, "clitrabajadores", "icodcli", "icodclitrabajador", "R.id", icodcli, filtroCentros);
        }

        public clientes buscarPrimerTrabajadorDeCliente(string instancia, int numEmpresa, int icodcli)
        {
            return buscarPrimerClienteDeRelacion(instancia, numEmpresa, "clitrabajadores", "icodcli", "icodclitrabajador", icodcli);
        }

        /// <summary>
        /// Returns the clitrabajadores rows linking this worker to this client: an empty table when
        /// they are not linked, and more than one row if the same pair was added twice, since
        /// anhadirTrabajadorACliente does not check for an existing link.
        /// </summary>
        public DataTable buscarClienteAsociado(string instancia, int numEmpresa, int icodclitrab, int icodcli)
        {
            string sql = " SELECT * FROM [clitrabajadores] WHERE icodclitrabajador = @icodclitrab AND icodcli = @icodcli ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodclitrab", icodclitrab));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        #endregion

        #region pacientes

        public int anhadirPacienteACliente(string instancia, int numEmpresa, int icodcli, int icodpaciente)
        {
            // Returns the new clipacientes.id, which borrarPacienteDeCliente expects.
            return crearRelacionConId(instancia, numEmpresa, "clipacientes", "icodcli", icodcli, "icodpaciente", icodpaciente);
        }

        public void borrarPacienteDeCliente(string instancia, int numEmpresa, int id)
        {
            borrarRelacionPorId(instancia, numEmpresa, "clipacientes", id);
        }

        public DataTable obtenerPacientesCliente(string instancia, int numEmpresa, int icodcli, List<int> filtroCentros)
        {
            // Lists the patients of client icodcli; R.facturar comes with each row so the caller
            // can see which link is marked for invoicing.
            return obtenerClientesDeRelacion(instancia, numEmpresa, "clipacientes", "icodcli", "icodpaciente", "R.id, R.facturar", icodcli, filtroCentros);
        }

        public DataTable obtenerClientesPaciente(string instancia, int numEmpresa, int icodpaciente, List<int> filtroCentros)
        {
            // Reverse of obtenerPacientesCliente: the clients linked to patient icodpaciente, with
            // the same link columns.
            return obtenerClientesDeRelacion(instancia, numEmpresa, "clipacientes", "icodpaciente", "icodcli", "R.id, R.facturar", icodpaciente, filtroCentros);
        }

        public clientes buscarPrimerPacienteDeCliente(string instancia, int numEmpresa, int icodcli)
        {
            return buscarPrimerClienteDeRelacion(instancia, numEmpresa, "clipacientes", "icodcli", "icodpaciente", icodcli);
        }

        /// <summary>
        /// Returns the client with the lowest icodcli linked to the patient, regardless of the
        /// facturar flag.
        /// </summary>
        public clientes buscarPrimerClienteDePaciente(string instancia, int numEmpresa, int icodpaciente)
        {
            return buscarPrimerClienteDeRelacion(instancia, numEmpresa, "clipacientes", "icodpaciente", "icodcli", icodpaciente);
        }

        /// <summary>
        /// Returns the icodcli of a link with facturar = 1, or null when the patient has none. The
        /// query has no ORDER BY, so when several links are flagged it does not fix which of them
        /// is returned.
        /// </summary>
        public int? ObtenerClienteAFacturarDePaciente(string instancia, int numEmpresa, int icodpaciente)
        {
            string sql = " SELECT TOP 1 icodcli FROM [clipacientes] WHERE icodpaciente = @icodpaciente AND facturar = 1 ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodpaciente", icodpaciente));

            return FactoriaConexionSqlServer.getNullableInt(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros));
        }

        public int anhadirPacienteAPaciente(string instancia, int numEmpresa, int icodcli, int icodpaciente)
        {
            // In pacrelpac the icodcli argument is stored as the principal patient and
            // icodpaciente as the related one.
            return crearRelacionConId(instancia, numEmpresa, "pacrelpac", "icodpacprincipal", icodcli, "icodpacrelacionado", icodpaciente);
        }

        public void borrarPacienteDePaciente(string instancia, int numEmpresa, int id)
        {
            borrarRelacionPorId(instancia, numEmpresa, "pacrelpac", id);
        }

        /// <summary>
        /// Only follows principal to related, so a patient listed here as related does not see the
        /// principal when it is queried itself.
        /// </summary>
        public DataTable obtenerPacientesDePaciente(string instancia, int numEmpresa, int icodcli, List<int> filtroCentros)
        {
            return obtenerClientesDeRelacion(instancia, numEmpresa, "pacrelpac", "icodpacprincipal", "icodpacrelacionado", "R.id", icodcli, filtroCentros);
        }

        public DataTable obtenerPacientesEnlacesClinicas(string instancia, int numEmpresa)
        {
            // Lists every client with tipobd = 4 together with CE.numero from clientesext. The
            // LEFT JOIN keeps clients that have no clientesext row, with numero null, and no
            // centre filter or parameter is applied.
            string sql = " SELECT " + CAMPOS_CLIENTE_RELACIONADO + ", CE.numero FROM [clientes] C LEFT JOIN [clientesext] CE ON CE.icodcli = C.icodcli " +
                " WHERE C.tipobd = 4 ORDER BY C.snombrecli ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql);
        }

        #endregion

        #region alumnos

        /// <summary>
        /// Runs two separate statements: crearRelacionConLinea inserts the link without facturar,
        /// then ActualizarFacturadorAlumno stores the flag as 1 or 0 on the new line. Returns the
        /// linea that identifies the link for this client.
        /// </summary>
        public int anhadirAlumnoACliente(string instancia, int numEmpresa, int icodcli, int icodalumno, bool facturar)
        {
            int linea = crearRelacionConLinea(instancia, numEmpresa, "clialumnos", icodcli, "icodalumnos", icodalumno);
            ActualizarFacturadorAlumno(instancia, numEmpresa, icodalumno, icodcli, linea, (short)(facturar ? 1 : 0));

            return linea;
        }

        public void borrarAlumnoDeCliente(string instancia, int numEmpresa, int icodcli, int linea)
        {
            borrarRelacionPorLinea(instancia, numEmpresa, "clialumnos", icodcli, linea);
        }

        /// <summary>
        /// Matches on icodcli, linea and icodalumnos together, so if the student does not match the
        /// line nothing is updated and no error is reported.
        /// </summary>
        public void ActualizarFacturadorAlumno(string instancia, int numEmpresa, int icodalumno, int icodcli, int linea, short facturar)
        {
            string sql = " UPDATE [clialumnos] SET facturar = @facturar WHERE icodcli = @icodcli AND linea = @linea AND icodalumnos = @icodalumnos ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int16, "facturar", facturar));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.Int32, "icodalumnos", icodalumno));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// When anahdirCamposGridCloud is true, fechanacimiento and fechaalta are added to the link
        /// columns at the front of each row.
        /// </summary>
        public DataTable obtenerAlumnosCliente(string instancia, int numEmpresa, int icodcli, bool anahdirCamposGridCloud, List<int> filtroCentros)
        {
            return obtenerClientesDeRelacion(instancia, numEmpresa, "clialumnos", "icodcli", "icodalumnos",
                "R.linea, R.facturar" + (anahdirCamposGridCloud ? ", C.fechanacimiento, C.fechaalta" : ""), icodcli, filtroCentros);
        }

        public DataTable obtenerClientesAlumno(string instancia, int numEmpresa, int icodalumnos, List<int> filtroCentros)
        {
            // Reverse direction: the clients linked to student icodalumnos, each with its line and
            // facturar flag.
            return obtenerClientesDeRelacion(instancia, numEmpresa, "clialumnos", "icodalumnos", "icodcli", "R.linea, R.facturar", icodalumnos, filtroCentros);
        }

        public clientes buscarPrimerAlumnoDeCliente(string instancia, int numEmpresa, int icodcli)
        {
            return buscarPrimerClienteDeRelacion(instancia, numEmpresa, "clialumnos", "icodcli", "icodalumnos", icodcli);
        }

        public clientes buscarPrimerClienteDeAlumno(string instancia, int numEmpresa, int icodalumnos)
        {
            return buscarPrimerClienteDeRelacion(instancia, numEmpresa, "clialumnos", "icodalumnos", "icodcli", icodalumnos);
        }

        /// <summary>
        /// True when the student has at least one client link, regardless of facturar.
        /// </summary>
        public bool HayClienteDeAlumno(string instancia, int numEmpresa, int icodalumno)
        {
            string sql = " SELECT COUNT(*) FROM [clialumnos] WHERE icodalumnos = @icodalumnos ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodalumnos", icodalumno));

            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros)) > 0;
        }

        public long NumAlumnosRelacionadosConCliente(string instancia, int numEmpresa, int icodcli)
        {
            string sql = " SELECT COUNT(*) FROM [clialumnos] WHERE icodcli = @icodcli ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            // COUNT(*) returns an int in SQL Server; it is widened to long for the return type.
            return Convert.ToInt64(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros));
        }

        public int? ObtenerClienteAFacturarDeAlumno(string instancia, int numEmpresa, int icodalumno)
        {
            // Same rule as ObtenerClienteAFacturarDePaciente: null when no link is flagged, and
            // with several flagged links the query does not fix which icodcli is returned.
            string sql = " SELECT TOP 1 icodcli FROM [clialumnos] WHERE icodalumnos = @icodalumnos AND facturar = 1 ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodalumnos", icodalumno));

            return FactoriaConexionSqlServer.getNullableInt(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros));
        }

        /// <summary>
        /// Reads one link by its (icodcli, linea) key and maps it to a clialumnos object, or
        /// returns null when the row does not exist. The estado columns and facturar go through the
        /// nullable converters, so database NULLs become null properties.
        /// </summary>
        public clialumnos ObtenerClialumno(string instancia, int numEmpresa, int icodcli, int linea)
        {
            string sql = " SELECT * FROM [clialumnos] WHERE icodcli = @icodcli AND linea = @linea ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            if (dt.Rows.Count == 0)
                return null;

            DataRow fila = dt.Rows[0];
            clialumnos clialumno = new clialumnos();
            clialumno.icodcli = Convert.ToInt32(fila["icodcli"]);
            clialumno.linea = Convert.ToInt32(fila["linea"]);
            clialumno.icodalumnos = Convert.ToInt32(fila["icodalumnos"]);
            clialumno.estado1 = FactoriaConexionSqlServer.getNullableString(fila["estado1"]);
            clialumno.estado2 = FactoriaConexionSqlServer.getNullableString(fila["estado2"]);
            clialumno.estado3 = FactoriaConexionSqlServer.getNullableString(fila["estado3"]);
            clialumno.estado4 = FactoriaConexionSqlServer.getNullableString(fila["estado4"]);
            clialumno.estado5 = FactoriaConexionSqlServer.getNullableString(fila["estado5"]);
            clialumno.estado6 = FactoriaConexionSqlServer.getNullableString(fila["estado6"]);
            clialumno.facturar = FactoriaConexionSqlServer.getNullableShort(fila["facturar"]);

            return clialumno;
        }

        /// <summary>
        /// Overwrites every column from the object, so a null estado property writes NULL. icodcli
        /// and linea are used only to find the row and cannot be changed here. Returns true when at
        /// least one row was updated, false when the key matched nothing.
        /// </summary>
        public bool ActualizarClialumno(string instancia, int numEmpresa, clialumnos clialumno)
        {
            string sql = " UPDATE [clialumnos] SET icodalumnos = @icodalumnos, estado1 = @estado1, estado2 = @estado2, estado3 = @estado3, " +
                " estado4 = @estado4, estado5 = @estado5, estado6 = @estado6, facturar = @facturar WHERE icodcli = @icodcli AND linea = @linea ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", clialumno.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "linea", clialumno.linea));
            parametros.Add(new Parametro(DbType.Int32, "icodalumnos", clialumno.icodalumnos));
            parametros.Add(new Parametro(DbType.String, "estado1", clialumno.estado1));
            parametros.Add(new Parametro(DbType.String, "estado2", clialumno.estado2));
            parametros.Add(new Parametro(DbType.String, "estado3", clialumno.estado3));
            parametros.Add(new Parametro(DbType.String, "estado4", clialumno.estado4));
            parametros.Add(new Parametro(DbType.String, "estado5", clialumno.estado5));
            parametros.Add(new Parametro(DbType.String, "estado6", clialumno.estado6));
            parametros.Add(new Parametro(DbType.Int16, "facturar", clialumno.facturar));

            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros) > 0;
        }

        public DataTable ObtenerAlumnosdeAlumnos(string instancia, int numEmpresa, int icodalumnos, List<int> filtroCentros)
        {
            // Follows alumrelalum from principal to related only, returning the related students
            // with the link id.
            return obtenerClientesDeRelacion(instancia, numEmpresa, "alumrelalum", "icodalumprincipal", "icodalumrelacionado", "R.id", icodalumnos, filtroCentros);
        }

        #endregion

        #region voluntarios y mascotas

        public int anhadirVoluntarioACliente(string instancia, int numEmpresa, int icodcli, int icodvoluntario)
        {
            // Volunteers use the line-keyed style, so the returned linea, not an id, is the key
            // for borrarVoluntarioDeCliente.
            return crearRelacionConLinea(instancia, numEmpresa, "clivoluntarios", icodcli, "icodvoluntarios", icodvoluntario);
        }

        public void borrarVoluntarioDeCliente(string instancia, int numEmpresa, int icodcli, int linea)
        {
            borrarRelacionPorLinea(instancia, numEmpresa, "clivoluntarios", icodcli, linea);
        }

        public DataTable obtenerVoluntariosCliente(string instancia, int numEmpresa, int icodcli, List<int> filtroCentros)
        {
            // Only R.linea is added to the client columns; volunteer links have no facturar column
            // in these queries.
            return obtenerClientesDeRelacion(instancia, numEmpresa, "clivoluntarios", "icodcli", "icodvoluntarios", "R.linea", icodcli, filtroCentros);
        }

        /// <summary>
        /// Reverse direction: the clients a volunteer is linked to, with the linea to pass back
        /// together with that row's icodcli when deleting.
        /// </summary>
        public DataTable obtenerClientesVoluntario(string instancia, int numEmpresa, int icodvoluntarios, List<int> filtroCentros)
        {
            return obtenerClientesDeRelacion(instancia, numEmpresa, "clivoluntarios", "icodvoluntarios", "icodcli", "R.linea", icodvoluntarios, filtroCentros);
        }

        public clientes buscarPrimerVoluntarioDeCliente(string instancia, int numEmpresa, int icodcli)
        {
            return buscarPrimerClienteDeRelacion(instancia, numEmpresa, "clivoluntarios", "icodcli", "icodvoluntarios", icodcli);
        }

        public clientes buscarPrimerClienteDeVoluntario(string instancia, int numEmpresa, int icodvoluntarios)
        {
            return buscarPrimerClienteDeRelacion(instancia, numEmpresa, "clivoluntarios", "icodvoluntarios", "icodcli", icodvoluntarios);
        }

        public int anhadirMascotaACliente(string instancia, int numEmpresa, int icodcli, int icodmascota)
        {
            // Pets use the same line-keyed style as volunteers; the returned linea is the
            // per-client key for borrarMascotaDeCliente.
            return crearRelacionConLinea(instancia, numEmpresa, "climascotas", icodcli, "icodmascotas", icodmascota);
        }

        public void borrarMascotaDeCliente(string instancia, int numEmpresa, int icodcli, int linea)
        {
            borrarRelacionPorLinea(instancia, numEmpresa, "climascotas", icodcli, linea);
        }

        public DataTable obtenerMascotasCliente(string instancia, int numEmpresa, int icodcli, List<int> filtroCentros)
        {
            // Lists the pets of icodcli sorted by name, with R.linea first.
            return obtenerClientesDeRelacion(instancia, numEmpresa, "climascotas", "icodcli", "icodmascotas", "R.linea", icodcli, filtroCentros);
        }

        public DataTable obtenerClientesMascota(string instancia, int numEmpresa, int icodmascotas, List<int> filtroCentros)
        {
            // Reverse direction: the clients that own pet icodmascotas.
            return obtenerClientesDeRelacion(instancia, numEmpresa, "climascotas", "icodmascotas", "icodcli", "R.linea", icodmascotas, filtroCentros);
        }

        public clientes buscarPrimerMascotaDeCliente(string instancia, int numEmpresa, int icodcli)
        {
            return buscarPrimerClienteDeRelacion(instancia, numEmpresa, "climascotas", "icodcli", "icodmascotas", icodcli);
        }

        public clientes buscarPrimerClienteDeMascota(string instancia, int numEmpresa, int icodmascotas)
        {
            return buscarPrimerClienteDeRelacion(instancia, numEmpresa, "climascotas", "icodmascotas", "icodcli", icodmascotas);
        }

        #endregion

        #region terceros, financiadores y potenciales

        public int anhadirTerceroACliente(string instancia, int numEmpresa, int icodcli, int icodclitercero)
        {
            // Returns the new cliterceros.id used by borrarTerceroDeCliente and
            // obtenerCliTercerosPorId.
            return crearRelacionConId(instancia, numEmpresa, "cliterceros", "icodcli", icodcli, "icodclitercero", icodclitercero);
        }

        public void borrarTerceroDeCliente(string instancia, int numEmpresa, int id)
        {
            borrarRelacionPorId(instancia, numEmpresa, "cliterceros", id);
        }

        public DataTable obtenerCliTercerosPorId(string instancia, int numEmpresa, int id)
        {
            // Returns the full cliterceros row for that id, or an empty table when it does not
            // exist.
            return obtenerRelacionPorId(instancia, numEmpresa, "cliterceros", id);
        }

        public int obtenerPrimerCliTercerosPorIcodcli(string instancia, int numEmpresa, int icodcli)
        {
            // Returns the icodclitercero of the lowest-id link for this client, or -1 when the
            // client has no third parties.
            return obtenerPrimerRelacionado(instancia, numEmpresa, "cliterceros", "icodcli", "icodclitercero", icodcli);
        }

        public DataTable obtenerTercerosDeCliente(string instancia, int numEmpresa, int icodcli, List<int> filtroCentros)
        {
            return obtenerClientesDeRelacion(instancia, numEmpresa, "cliterceros", "icodcli", "icodclitercero", "R.id", icodcli, filtroCentros);
        }

        /// <summary>
        /// tipobd is appended as text, so for tipobd 2 the filter becomes " AND C.tipobd = 2",
        /// which keeps only linked clients of that type.
        /// </summary>
        public DataTable obtenerClientesDeTercero(string instancia, int numEmpresa, int icodclitercero, List<int> filtroCentros, int tipobd)
        {
            return obtenerClientesDeRelacion(instancia, numEmpresa, "cliterceros", "icodclitercero", "icodcli", "R.id", icodclitercero, filtroCentros, "C.tipobd = " + tipobd);
        }

        public int anhadirRelTercerosPotenciales(string instancia, int numEmpresa, int icodclipotencial, int icodclitercero)
        {
            // The potential is stored in icodcli_potencial and the third party in icodcli_tercero;
            // the arguments are given in that order.
            return crearRelacionConId(instancia, numEmpresa, "tercerospotenciales", "icodcli_potencial", icodclipotencial, "icodcli_tercero", icodclitercero);
        }

        public void borrarRelTercerosPotenciales(string instancia, int numEmpresa, int id)
        {
            borrarRelacionPorId(instancia, numEmpresa, "tercerospotenciales", id);
        }

        /// <summary>
        /// True when at least one tercerospotenciales link exists for the pair. The arguments come
        /// as third party then potential, the reverse of anhadirRelTercerosPotenciales.
        /// </summary>
        public bool ExisteRelTercerosProveedores(string instancia, int numEmpresa, int icodclitercero, int icodclipotencial)
        {
            string sql = " SELECT COUNT(*) FROM [tercerospotenciales] WHERE icodcli_tercero = @icodcli_tercero AND icodcli_potencial = @icodcli_potencial ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli_tercero", icodclitercero));
            parametros.Add(new Parametro(DbType.Int32, "icodcli_potencial", icodclipotencial));

            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros)) > 0;
        }

        public DataTable obtenerTercerosPotencialesPorId(string instancia, int numEmpresa, int id)
        {
            return obtenerRelacionPorId(instancia, numEmpresa, "tercerospotenciales", id);
        }

        public int obtenerPrimerTercerosPotencialesPorIcodcli(string instancia, int numEmpresa, int icodcli)
        {
            // Takes the potential's code and returns the third party on its lowest-id link, or -1
            // when there is none.
            return obtenerPrimerRelacionado(instancia, numEmpresa, "tercerospotenciales", "icodcli_potencial", "icodcli_tercero", icodcli);
        }

        /// <summary>
        /// With esPotencial true, icodcli is treated as the potential and its third parties are
        /// listed; with false, it is treated as the third party and its potentials are listed. Both
        /// return R.id for deletion.
        /// </summary>
        public DataTable obtenerRelTercerosPotenciales(string instancia, int numEmpresa, int icodcli, List<int> filtroCentros, bool esPotencial)
        {
            return esPotencial
                ? obtenerClientesDeRelacion(instancia, numEmpresa, "tercerospotenciales", "icodcli_potencial", "icodcli_tercero", "R.id", icodcli, filtroCentros)
                : obtenerClientesDeRelacion(instancia, numEmpresa, "tercerospotenciales", "icodcli_tercero", "icodcli_potencial", "R.id", icodcli, filtroCentros);
        }

        public int anhadirFinanciadorACliente(string instancia, int numEmpresa, int icodcli, int icodclifinanciador)
        {
            // Returns the new clifinanciador.id used by BorrarFinanciadorDeEntidad.
            return crearRelacionConId(instancia, numEmpresa, "clifinanciador", "icodcli", icodcli, "icodclifinanciador", icodclifinanciador);
        }

        public void BorrarFinanciadorDeEntidad(string instancia, int numEmpresa, int id)
        {
            borrarRelacionPorId(instancia, numEmpresa, "clifinanciador", id);
        }

        public DataTable ObtenerFinanciadoresEntidad(string instancia, int numEmpresa, int icodcli, List<int> filtroCentros)
        {
            // Lists the financers of icodcli, with the link id first.
            return obtenerClientesDeRelacion(instancia, numEmpresa, "clifinanciador", "icodcli", "icodclifinanciador", "R.id", icodcli, filtroCentros);
        }

        public DataTable ObtenerClientesFinanciador(string instancia, int numEmpresa, int icodclifinanciador, List<int> filtroCentros)
        {
            // Reverse direction: the clients financed by icodclifinanciador.
            return obtenerClientesDeRelacion(instancia, numEmpresa, "clifinanciador", "icodclifinanciador", "icodcli", "R.id", icodclifinanciador, filtroCentros);
        }

        public int anhadirPotencialAEntidad(string instancia, int numEmpresa, int icodcli_entidad, int icodcli_potencial)
        {
            // Returns the new entidadespotenciales.id used by borrarPotencialDeEntidad.
            return crearRelacionConId(instancia, numEmpresa, "entidadespotenciales", "icodcli_entidad", icodcli_entidad, "icodcli_potencial", icodcli_potencial);
        }

        public void borrarPotencialDeEntidad(string instancia, int numEmpresa, int id)
        {
            borrarRelacionPorId(instancia, numEmpresa, "entidadespotenciales", id);
        }

        public DataTable obtenerPotencialesEntidad(string instancia, int numEmpresa, int icodcli_entidad, List<int> filtroCentros)
        {
            // Only follows entity to potential; there is no reverse listing for this table in this
            // class.
            return obtenerClientesDeRelacion(instancia, numEmpresa, "entidadespotenciales", "icodcli_entidad", "icodcli_potencial", "R.id", icodcli_entidad, filtroCentros);
        }

        #endregion
    }
}
