/*
 * Reads and writes the procurad table and the tables that link its rows to clients
 * (cliprocuradores), expedientes (exabopro, exprocon, abosprocusenexpcont,
 * abosprocusenexpcolitiga), partidosjudi and diremail. Each method builds SQL text and a list of
 * Parametro objects named after its @ placeholders. It gets the connection for the instancia and
 * numEmpresa pair from ObtenerConfiguracion.getConexionEmpresa and passes everything to
 * FactoriaConexionSqlServer for a read, a write or a single value. No state is shared between
 * calls. The creators read MAX of a key, add 1 and write the result into the object before the
 * INSERT.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Microsoft.Graph;
using Modelo.Configuracion;
using System.Management.Instrumentation;
using NCalc;
using System.Text.RegularExpressions;

namespace Modelo.DAOs.ProcuradoresDao
{
    /// <summary>
    /// Has no fields, so each method depends only on its arguments and on the database selected by
    /// instancia and numEmpresa; the regions group methods by the table they mainly touch.
    /// </summary>
    public class ProcuradoresDaoEntityFramework
    {

        #region Métodos de la tabla procurad

        /// <summary>
        /// Builds one Parametro per procurad column, named without the @ prefix. Both crearProcurad
        /// and actualizarProcurad use this list, so a new column needs an entry here and a matching
        /// placeholder in both the INSERT and the UPDATE. The UPDATE uses icodpro only in its WHERE
        /// clause.
        /// </summary>
        private List<Parametro> crearParametrosProcurad(procurad procurad)
        {
            List<Parametro> parametros = new List<Parametro>();
            // Called after crearProcurad has resolved the code, because the call sits inside the
            // write call's argument list; the generated icodpro is therefore the one sent.
            parametros.Add(new Parametro(DbType.Int32, "icodpro", procurad.icodpro));
            parametros.Add(new Parametro(DbType.String, "snombrepro", procurad.snombrepro));
            parametros.Add(new Parametro(DbType.String, "sdomiciliopro", procurad.sdomiciliopro));
            parametros.Add(new Parametro(DbType.String, "spoblacionpro", procurad.spoblacionpro));
            parametros.Add(new Parametro(DbType.String, "sprovinciapro", procurad.sprovinciapro));
            parametros.Add(new Parametro(DbType.String, "scodpostalpro", procurad.scodpostalpro));
            parametros.Add(new Parametro(DbType.String, "snifpro", procurad.snifpro));
            parametros.Add(new Parametro(DbType.String, "stelefonopro", procurad.stelefonopro));
            parametros.Add(new Parametro(DbType.String, "sfaxpro", procurad.sfaxpro));
            parametros.Add(new Parametro(DbType.String, "smovilpro", procurad.smovilpro));
            parametros.Add(new Parametro(DbType.String, "email", procurad.email));
            parametros.Add(new Parametro(DbType.String, "pagweb", procurad.pagweb));
            parametros.Add(new Parametro(DbType.String, "telefono2", procurad.telefono2));
            parametros.Add(new Parametro(DbType.String, "telefono3", procurad.telefono3));
            parametros.Add(new Parametro(DbType.String, "notas", procurad.notas));
            parametros.Add(new Parametro(DbType.String, "Nacionalidad", procurad.Nacionalidad));
            parametros.Add(new Parametro(DbType.String, "Perso1", procurad.Perso1));
            parametros.Add(new Parametro(DbType.String, "Perso2", procurad.Perso2));
            parametros.Add(new Parametro(DbType.String, "Perso3", procurad.Perso3));
            parametros.Add(new Parametro(DbType.String, "Perso4", procurad.Perso4));
            parametros.Add(new Parametro(DbType.String, "Perso5", procurad.Perso5));
            parametros.Add(new Parametro(DbType.String, "Perso6", procurad.Perso6));
            parametros.Add(new Parametro(DbType.String, "Perso7", procurad.Perso7));
            parametros.Add(new Parametro(DbType.String, "Perso8", procurad.Perso8));
            parametros.Add(new Parametro(DbType.String, "Perso9", procurad.Perso9));
            parametros.Add(new Parametro(DbType.String, "Perso10", procurad.Perso10));
            // The declared DbType must agree with each column: the PersoNum columns go as Double,
            // the PersoFecha columns as DateTime, and the PersoLogic flags as Int16 rather than
            // Boolean.
            parametros.Add(new Parametro(DbType.Double, "PersoNum1", procurad.PersoNum1));
            parametros.Add(new Parametro(DbType.Double, "PersoNum2", procurad.PersoNum2));
            parametros.Add(new Parametro(DbType.Double, "PersoNum3", procurad.PersoNum3));
            parametros.Add(new Parametro(DbType.Double, "PersoNum4", procurad.PersoNum4));
            parametros.Add(new Parametro(DbType.Double, "PersoNum5", procurad.PersoNum5));
            parametros.Add(new Parametro(DbType.DateTime, "PersoFecha1", procurad.PersoFecha1));
            parametros.Add(new Parametro(DbType.DateTime, "PersoFecha2", procurad.PersoFecha2));
            parametros.Add(new Parametro(DbType.DateTime, "PersoFecha3", procurad.PersoFecha3));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic1", procurad.PersoLogic1));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic2", procurad.PersoLogic2));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic3", procurad.PersoLogic3));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic4", procurad.PersoLogic4));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic5", procurad.PersoLogic5));
            parametros.Add(new Parametro(DbType.Int16, "PersoLogic6", procurad.PersoLogic6));
            parametros.Add(new Parametro(DbType.String, "cuentabanco", procurad.cuentabanco));
            parametros.Add(new Parametro(DbType.String, "numcolegiado", procurad.numcolegiado));
            // sincronizar is sent as Int16; obtenerNumeroProcuradoresServicio and
            // obtenerListaProcuradores later filter on sincronizar = 1.
            parametros.Add(new Parametro(DbType.Int16, "sincronizar", procurad.sincronizar));
            parametros.Add(new Parametro(DbType.String, "sNombrePais", procurad.sNombrePais));
			parametros.Add(new Parametro(DbType.String, "idLexnet", procurad.idLexnet));
			parametros.Add(new Parametro(DbType.String, "partidoLexnet", procurad.partidoLexnet));
            parametros.Add(new Parametro(DbType.String, "estado", procurad.estado));
			// balerta is an Int16 flag like the PersoLogic fields, paired with the free text in
			// textoalerta.
			parametros.Add(new Parametro(DbType.Int16, "balerta", procurad.balerta));
			parametros.Add(new Parametro(DbType.String, "textoalerta", procurad.textoalerta));
			return parametros;
        }

        /// <summary>
        /// Inserts one procurad row and returns the code it was stored under; the same code is also
        /// written back into procurad.icodpro, so the caller's object is updated as well.
        /// </summary>
        public int crearProcurad(string instancia, int numEmpresa, procurad procurad)
        {
            string query;

            // Only a code below 1 (zero or negative) is generated; any positive code from the
            // caller is inserted as given and is not compared with existing rows here.
            if (procurad.icodpro < 1)
            {
                // MAX returns a single row even on an empty table, with a NULL value, so Rows[0]
                // is always present.
                query = "SELECT MAX(icodpro) as 'maxcodigo' FROM procurad ";
                DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query);
                // Example: if the highest stored code is 41 the new code is 42; on an empty table
                // MAX gives NULL, read as DBNull, so the code becomes 0 + 1 = 1. Because of this
                // step, every generated code is at least 1.
                procurad.icodpro = (dt.Rows[0]["maxcodigo"] is DBNull ? 0 : (int)dt.Rows[0]["maxcodigo"]) + 1;
            }

            // The column list and the VALUES list must stay in the same order, and every @name
            // here must exist in crearParametrosProcurad.
            query = " INSERT INTO [procurad] " +
    " (" +
    "      icodpro," +
    "      snombrepro," +
    "      sdomiciliopro," +
    "      spoblacionpro," +
    "      sprovinciapro," +
    "      scodpostalpro," +
    "      snifpro," +
    "      stelefonopro," +
    "      sfaxpro," +
    "      smovilpro," +
    "      email," +
    "      pagweb," +
    "      telefono2," +
    "      telefono3," +
    "      notas," +
    "      Nacionalidad," +
    "      Perso1," +
    "      Perso2," +
    "      Perso3," +
    "      Perso4," +
    "      Perso5," +
    "      Perso6," +
    "      Perso7," +
    "      Perso8," +
    "      Perso9," +
    "      Perso10," +
    "      PersoNum1," +
    "      PersoNum2," +
    "      PersoNum3," +
    "      PersoNum4," +
    "      PersoNum5," +
    "      PersoFecha1," +
    "      PersoFecha2," +
    "      PersoFecha3," +
    "      PersoLogic1," +
    "      PersoLogic2," +
    "      PersoLogic3," +
    "      PersoLogic4," +
    "      PersoLogic5," +
    "      PersoLogic6," +
    "      cuentabanco," +
    "      numcolegiado," +
    "      sincronizar," +
    "      sNombrePais," +
    "      idLexnet," +
    "      partidoLexnet, " +
    "	   estado, " +
    "	   balerta, " +
    "	   textoalerta " +
    " ) " +
    " VALUES " +
    " (" +
    "      @icodpro," +
    "      @snombrepro," +
    "      @sdomiciliopro," +
    "      @spoblacionpro," +
    "      @sprovinciapro," +
    "      @scodpostalpro," +
    "      @snifpro," +
    "      @stelefonopro," +
    "      @sfaxpro," +
    "      @smovilpro," +
    "      @email," +
    "      @pagweb," +
    "      @telefono2," +
    "      @telefono3," +
    "      @notas," +
    "      @Nacionalidad," +
    "      @Perso1," +
    "      @Perso2," +
    "      @Perso3," +
    "      @Perso4," +
    "      @Perso5," +
    "      @Perso6," +
    "      @Perso7," +
    "      @Perso8," +
    "      @Perso9," +
    "      @Perso10," +
    "      @PersoNum1," +
    "      @PersoNum2," +
    "      @PersoNum3," +
    "      @PersoNum4," +
    "      @PersoNum5," +
    "      @PersoFecha1," +
    "      @PersoFecha2," +
    "      @PersoFecha3," +
    "      @PersoLogic1," +
    "      @PersoLogic2," +
    "      @PersoLogic3," +
    "      @PersoLogic4," +
    "      @PersoLogic5," +
    "      @PersoLogic6," +
    "      @cuentabanco," +
    "      @numcolegiado," +
    "      @sincronizar," +
    "      @sNombrePais," +
    "      @idLexnet," +
    "      @partidoLexnet," +
    "     @estado," +
    "	  @balerta," +
    "	  @textoalerta " +
    " ) ";

            // The parameter list is built at this point, after the code step, so a generated
            // icodpro is part of the inserted row.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosProcurad(procurad));

            return procurad.icodpro;
        }

        /// <summary>
        /// Overwrites every procurad column except icodpro on the row whose icodpro matches. Since
        /// all columns are set from the object, a procurad with only some properties filled writes
        /// whatever the other properties hold.
        /// </summary>
        public void actualizarProcurad(string instancia, int numEmpresa, procurad procurad)
        {
            string query = " UPDATE [procurad] SET " +
     "      snombrepro = @snombrepro," +
     "      sdomiciliopro = @sdomiciliopro," +
     "      spoblacionpro = @spoblacionpro," +
     "      sprovinciapro = @sprovinciapro," +
     "      scodpostalpro = @scodpostalpro," +
     "      snifpro = @snifpro," +
     "      stelefonopro = @stelefonopro," +
     "      sfaxpro = @sfaxpro," +
     "      smovilpro = @smovilpro," +
     "      email = @email," +
     "      pagweb = @pagweb," +
     "      telefono2 = @telefono2," +
     "      telefono3 = @telefono3," +
     "      notas = @notas," +
     "      Nacionalidad = @Nacionalidad," +
     "      Perso1 = @Perso1," +
     "      Perso2 = @Perso2," +
     "      Perso3 = @Perso3," +
     "      Perso4 = @Perso4," +
     "      Perso5 = @Perso5," +
     "      Perso6 = @Perso6," +
     "      Perso7 = @Perso7," +
     "      Perso8 = @Perso8," +
     "      Perso9 = @Perso9," +
     "      Perso10 = @Perso10," +
     "      PersoNum1 = @PersoNum1," +
     "      PersoNum2 = @PersoNum2," +
     "      PersoNum3 = @PersoNum3," +
     "      PersoNum4 = @PersoNum4," +
     "      PersoNum5 = @PersoNum5," +
     "      PersoFecha1 = @PersoFecha1," +
     "      PersoFecha2 = @PersoFecha2," +
     "      PersoFecha3 = @PersoFecha3," +
     "      PersoLogic1 = @PersoLogic1," +
     "      PersoLogic2 = @PersoLogic2," +
     "      PersoLogic3 = @PersoLogic3," +
     "      PersoLogic4 = @PersoLogic4," +
     "      PersoLogic5 = @PersoLogic5," +
     "      PersoLogic6 = @PersoLogic6," +
     "      cuentabanco = @cuentabanco," +
     "      numcolegiado = @numcolegiado," +
     "      sincronizar = @sincronizar," +
     "      sNombrePais = @sNombrePais," +
     "      idLexnet = @idLexnet," +
     "      partidoLexnet = @partidoLexnet, " +
     "	   estado = @estado, " +
     "	   balerta = @balerta, " +
     "	   textoalerta = @textoalerta " +
     "  WHERE " +
     "      icodpro = @icodpro ";

            var rows_affected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosProcurad(procurad));
        }

        /// <summary>
        /// Lists the clients linked to a procurador through cliprocuradores, with client fields
        /// taken from clientes. The join is a left join, so a link row whose icodcli has no client
        /// still appears with empty client columns.
        /// </summary>
        public DataTable obtenerTercerosProcurador(string instancia, int numEmpresa, int icodpro)
        {
            // The string has no line breaks, so each -- marker would turn the rest of the text
            // into a SQL comment. The text sent to the database is the one returned by
            // IncluirConsultaPerso, not this constant.
            const string query = "select clipro.id, C.codigo, C.snombrecli, C.snifcli, C.stelefonocli, C.smovilcli, C.sfaxcli, C.email, C.tipofichero, clipro.icodcli " +
                                    "--[camposperso] " +
                                    "from cliprocuradores clipro " +
                                    "left join clientes C on C.icodcli = clipro.icodcli " +
                                    "--[leftjoinperso] " +
                                    "where clipro.icodprocurador = @icodpro";

            // The query with its [camposperso] and [leftjoinperso] markers goes to
            // ServicioPerso.IncluirConsultaPerso together with the value 103, and the returned
            // text is what gets executed.
            string querySQL = Modelo.Factorias.Servicios.ServicioPerso.IncluirConsultaPerso(instancia, numEmpresa, query, 103);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodpro", icodpro));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), querySQL, parametros);
            // Returns null instead of an empty table when nothing is linked, so callers must test
            // for null before reading rows.
            return dt.Rows.Count > 0 ? dt : null;
        }

        /// <summary>
        /// Deletes only the procurad row. Rows in cliprocuradores, exabopro, exprocon, partidosjudi
        /// and diremail that use the code are not changed by this method;
        /// EliminarDiremailProcuradores and the other delete methods handle those tables
        /// separately.
        /// </summary>
        public void eliminarProcurad(string instancia, int numEmpresa, int icodpro)
        {
            string query = " DELETE [procurad] " +
     " WHERE " +
     "      icodpro = @icodpro ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodpro", icodpro));

            var rows_affected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }
        /// <summary>
        /// Removes one client link, identified by the pair of procurador code and client code; if
        /// that pair is stored more than once, all matching rows are removed.
        /// </summary>
        public void eliminarProTercero(string instancia, int numEmpresa, int icodpro, int icodcli)
        {
            string query = " DELETE [cliprocuradores] " +
     " WHERE " +
     "      icodprocurador = @icodpro and icodcli = @icodcli";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodpro", icodpro));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            var rows_affected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Returns the procurad row for the code, built by procurad.FromDataRow from the first
        /// result row, or null when no row exists.
        /// </summary>
        public procurad buscarProcurad(string instancia, int numEmpresa, int icodpro)
        {
            string query = " SELECT * FROM [procurad] " +
     " WHERE " +
     "      icodpro = @icodpro ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodpro", icodpro));

            var dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);

            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];
                return procurad.FromDataRow(fila);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Searches procurad by any column. A column name cannot be a SQL parameter, so it is
        /// placed into the text; only the value travels as a parameter, using the DbType the caller
        /// gives.
        /// </summary>
        public DataTable buscarPorCampo(string instancia, int numEmpresa, DbType tipo, string campo, object valor)
        {
            // The name must be one or more letters, digits, underscores, dots or square brackets.
            // For example, snifpro or [procurad].[snifpro] pass, while snifpro = 1 fails because
            // of the space and the equals sign. Null or failing names raise ArgumentException for
            // campo.
            if (campo == null || !Regex.IsMatch(campo, @"^[A-Za-z0-9_\.\[\]]+$"))
                throw new ArgumentException("Nombre de campo no válido", "campo");

            string query = $"SELECT * FROM procurad WHERE {campo} = @valor";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(tipo, "valor", valor));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Returns how many cliprocuradores rows join this client and procurador, so 0 means no
        /// link. Because it is a count and not a flag, a pair stored twice returns 2. Only
        /// icodprocurador and icodcli are read from the object.
        /// </summary>
        public int buscarProTercero(string instancia, int numEmpresa, Cliprocuradores procurador)
        {
            string query = " SELECT COUNT(*) FROM [cliprocuradores] " +
     " WHERE " +
     "      icodprocurador = @icodprocurador and icodcli = @icodcli";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodprocurador", procurador.icodprocurador));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", procurador.icodcli));

            // COUNT(*) always returns one integer value, even when no rows match, which is why the
            // direct cast to int holds.
            var cont = (int)FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            return cont;
        }


        /// <summary>
        /// Returns the main email addresses stored in diremail for a procurador code. It uses
        /// origen = 2, the same value used by the email joins and by EliminarDiremailProcuradores.
        /// </summary>
        public DataTable obtenerDireccionesCorreoPrincipales(string instancia, int numEmpresa, int icodpro)
        {
            string query;

            // NOT LIKE '' drops empty strings. NULL emails also drop out, because comparing NULL
            // with LIKE is never true.
            query = "SELECT codigo, email, principal FROM diremail WHERE codigo = @codigo AND origen = 2 AND principal = 1 AND email NOT LIKE ''";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", icodpro));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Shared by crearPartidoJudicial and actualizarPartidoJudicial. All eleven parameters are
        /// always sent; the UPDATE uses codigo and linea only to find the row.
        /// </summary>
        private List<Parametro> parametrosPartidoJudicial(partidosjudi partido)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", partido.codigo));
            parametros.Add(new Parametro(DbType.Int32, "linea", partido.linea));
            parametros.Add(new Parametro(DbType.String, "nombre", partido.nombre));
            parametros.Add(new Parametro(DbType.String, "direccion", partido.direccion));
            parametros.Add(new Parametro(DbType.String, "poblacion", partido.poblacion));
            parametros.Add(new Parametro(DbType.String, "codpostal", partido.codpostal));
            parametros.Add(new Parametro(DbType.String, "provincia", partido.provincia));
            parametros.Add(new Parametro(DbType.String, "telefono", partido.telefono));
            parametros.Add(new Parametro(DbType.String, "email", partido.email));
            parametros.Add(new Parametro(DbType.String, "ayuntamientos", partido.ayuntamientos));
            parametros.Add(new Parametro(DbType.String, "serviciosComunes", partido.serviciosComunes));
            return parametros;
        }

        /// <summary>
        /// Adds a partidosjudi row under a procurador code. linea counts per codigo: if codigo 7
        /// already has lineas 1, 2 and 4, the new row gets 5, and a codigo with no rows gets 1. The
        /// chosen linea is stored in partido.linea before the INSERT, so the caller can read it
        /// afterwards.
        /// </summary>
        public void crearPartidoJudicial(string instancia, int numEmpresa, partidosjudi partido)
        {
            string query;

            // The placeholder is named icodpro but is bound to partido.codigo, since partidosjudi
            // stores the procurador code in its codigo column.
            query = "SELECT MAX(linea) as 'maxcodigo' FROM partidosjudi WHERE codigo = @icodpro";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodpro", partido.codigo));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            partido.linea = (dt.Rows[0]["maxcodigo"] is DBNull ? 0 : (int)dt.Rows[0]["maxcodigo"]) + 1;

            query = "INSERT INTO partidosjudi (codigo, linea, nombre, direccion, poblacion, codpostal, provincia, telefono, email, ayuntamientos, serviciosComunes) " +
                "VALUES (@codigo, @linea, @nombre, @direccion, @poblacion, @codpostal, @provincia, @telefono, @email, @ayuntamientos, @serviciosComunes)";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametrosPartidoJudicial(partido));
        }

        /// <summary>
        /// Requires exactly one matching row. Zero or several rows raise InstanceNotFoundException
        /// with the text "codigo linea partidosjudi"; the procurad and exabopro lookups return null
        /// in that case instead.
        /// </summary>
        public partidosjudi buscarPartidoJudicial(string instancia, int numEmpresa, int icodpro, int linea)
        {
            string query = "SELECT * FROM partidosjudi WHERE codigo=@icodpro AND linea=@linea";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodpro", icodpro));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            var dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);

            if (dt.Rows.Count == 1)
                return partidosjudi.FromDataRow(dt.Rows[0]);
            else
                throw new InstanceNotFoundException(icodpro + " " + linea + " partidosjudi");
        }

        /// <summary>
        /// Rewrites the descriptive columns of the row found by codigo and linea. If the affected
        /// count is 0, it raises InstanceNotFoundException, so a missing row is reported to the
        /// caller.
        /// </summary>
        public void actualizarPartidoJudicial(string instancia, int numEmpresa, partidosjudi partido)
        {
            string query = "UPDATE partidosjudi SET " +
                 "nombre = @nombre, direccion = @direccion, poblacion = @poblacion, codpostal = @codpostal, provincia = @provincia, telefono = @telefono, email = @email," +
                 "ayuntamientos = @ayuntamientos, serviciosComunes = @serviciosComunes " +
                 "WHERE codigo=@codigo AND linea=@linea";

            var rows_affected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametrosPartidoJudicial(partido));
            if (rows_affected == 0)
            {
                throw new InstanceNotFoundException(partido.codigo + " " + partido.linea + " partidosjudi");
            }
        }

        /// <summary>
        /// Deletes one row by codigo and linea. As with the update, a count of 0 raises
        /// InstanceNotFoundException.
        /// </summary>
        public void borrarPartidoJudicial(string instancia, int numEmpresa, int icodpro, int linea)
        {
            string query = "DELETE partidosjudi WHERE codigo = @icodpro AND linea = @linea";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodpro", icodpro));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            var rows_affected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            if (rows_affected == 0)
            {
                throw new InstanceNotFoundException(icodpro + " " + linea + " partidosjudi");
            }
        }

        /// <summary>
        /// Counts procurad rows. With soloContSincronizacion, only rows with sincronizar = 1 are
        /// counted. No parameters are needed, so null is passed as the parameter list.
        /// </summary>
        public int obtenerNumeroProcuradoresServicio(string instancia, int numEmpresa, bool soloContSincronizacion)
        {
            string query = "select COUNT(icodpro) from procurad ";

            if (soloContSincronizacion)
                query = "select COUNT(icodpro) from procurad where sincronizar = 1 ";

            return (int)FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, null);
        }
    
        /// <summary>
        /// Lists procurad rows for display, newest codes first. Each row carries partidojudi, the
        /// names of its partidosjudi rows joined into one text. WHERE 1=1 lets every optional
        /// condition be added with a leading AND.
        /// </summary>
        public DataTable obtenerListaProcuradores(string instancia, int numEmpresa, bool soloContSincronizacion, string filtroAdicional = null)
        {
            string query = "SELECT icodpro, snombrepro, stelefonopro, sdomiciliopro, snifpro, spoblacionpro, smovilpro, sfaxpro, email, scodpostalpro, sprovinciapro, Nacionalidad, pagweb, telefono2, telefono3, notas, cuentabanco, " +
                            "numcolegiado, sNombrePais, estado, " +
                            "idLexnet, partidoLexnet, " +
                            "(STUFF((SELECT ', ' + nombre FROM partidosjudi WHERE codigo = icodpro FOR XML PATH(''), TYPE).value('.', 'NVARCHAR(MAX)'),1,2,'')) as partidojudi " +
                            "FROM procurad WHERE 1=1 ";

            if (soloContSincronizacion)
                query += "AND sincronizar = 1 ";

            // filtroAdicional is added as text after AND, so it must be a complete SQL condition
            // on procurad columns.
            if (!String.IsNullOrEmpty(filtroAdicional))
                query += "AND " + filtroAdicional;

            query += " ORDER BY icodpro DESC ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query);
        }

        /// <summary>
        /// Joins three lists into one table: procuradores propios (tipoOrigen 700), contrarios
        /// (701) and colitigantes (901), all taking the same arguments. Merge adds columns found
        /// only in the later tables. The colitigante rows have no principal_expediente column, so
        /// that column stays empty for them. A procurador in more than one list appears once per
        /// list.
        /// </summary>
        public DataTable obtenerListaProcuradoresCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear, bool soloConCorreo, string filtroAdicional = null)
        { 
            DataTable dt = obtenerListaProcuradoresPropiosCorreo(instancia, numEmpresa, inumexp, iyear, soloConCorreo, filtroAdicional);
            dt.Merge(obtenerListaProcuradoresContrariosCorreo(instancia, numEmpresa, inumexp, iyear, soloConCorreo, filtroAdicional));
            dt.Merge(obtenerListaProcuradoresColitigantesCorreo(instancia, numEmpresa, inumexp, iyear, soloConCorreo, filtroAdicional));
            return dt;
        }

        /// <summary>
        /// Builds the propio list. With soloConCorreo, the email comes from diremail through an
        /// inner join: procuradores without an origen 2 address drop out, and one row is produced
        /// per address, with principal and lineadiremail added. Without it, the email is
        /// procurad.email and there is one row per procurador.
        /// </summary>
        public DataTable obtenerListaProcuradoresPropiosCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear, bool soloConCorreo, string filtroAdicional = null)
        {
            //Consulta de los procuradores propios
            string campoPrincipal = soloConCorreo ? ",DP.principal as principal,DP.id as lineadiremail " : " ";
            // The chosen email expression is used both in the SELECT and in the later not-null,
            // not-empty test, so the two always refer to the same column.
            string email = soloConCorreo ? "DP.email" : "P.email";

            string query = "select icodpro as id" +
                           ",snombrepro as nombre" +
                           ",stelefonopro as telefono" +
                           ",sdomiciliopro as domicilio" +
                           ", snifpro as nifcif" +
                           ",spoblacionpro as poblacion" + 
                           ",smovilpro as movil" +
                           "," + email +" as email" +
                           ", sprovinciapro as provincia" +
                           ", sNombrePais as pais" +
                           ", P.estado" +
                           ", nacionalidad" +
                           ", 700 as tipoOrigen " +
                           ", sfaxpro as fax " +
                           campoPrincipal;

            // principal_expediente is 1 when expedien.codabopro for that inumexp and iyear equals
            // the procurador's code, otherwise 0. This column exists only when both values are
            // given.
            if (inumexp.HasValue && iyear.HasValue)
                query += " , CASE WHEN (E.codabopro = P.icodpro) THEN 1 ELSE 0 END AS principal_expediente ";

            query += " FROM procurad P ";
            
            if (soloConCorreo)
                query += " inner join diremail DP on DP.codigo = P.icodpro and DP.origen = 2 ";

            // inumexp and iyear are integers, so their text placed into the query is plain digits.
            if (inumexp.HasValue && iyear.HasValue)
                query += $" LEFT JOIN expedien E ON E.codabopro = P.icodpro AND E.inumexp = {inumexp} AND E.iyear = {iyear} ";

            query += " WHERE 1=1 ";

            if (soloConCorreo)
                query += "AND " + email + " is not null AND " + email + " not like '' ";

            if (!String.IsNullOrEmpty(filtroAdicional))
                query += " AND " + filtroAdicional;

            //Procurador propio en el expediente            
            if (inumexp.HasValue && iyear.HasValue)
                query += " AND icodpro in (select icodabo as icodpro from exabopro where inumexp=" + inumexp + " and iyear=" + iyear + " )";
            else if (inumexp.HasValue)
                query += " AND icodpro = -1 ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query);
        }

        /// <summary>
        /// Builds the contrario list the same way as the propio list. It is tagged 701, marks
        /// principal_expediente from expedien.codabocon, and takes membership from exprocon.
        /// </summary>
        public DataTable obtenerListaProcuradoresContrariosCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear, bool soloConCorreo, string filtroAdicional = null)
        {
            //Consulta de los procuradores contrarios
            string campoPrincipal = soloConCorreo ? ",DP.principal as principal,DP.id as lineadiremail " : " ";
            string email = soloConCorreo ? "DP.email" : "P.email";

            string query = "select icodpro as id" +
                           ",snombrepro as nombre" +
                           ",stelefonopro as telefono" +
                           ",sdomiciliopro as domicilio" +
                           ", snifpro as nifcif" +
                           ",spoblacionpro as poblacion" +
                           ",smovilpro as movil" +
                           "," + email + " as email" +
                           ", sprovinciapro as provincia" +
                           ", sNombrePais as pais" +
                           ", P.estado" +
                           ", nacionalidad" +
                           ", 701 as tipoOrigen " +
                           ", sfaxpro as fax " +
                           campoPrincipal;

            if (inumexp.HasValue && iyear.HasValue)
                query += " , CASE WHEN (E.codabocon = P.icodpro) THEN 1 ELSE 0 END AS principal_expediente ";

            query += " FROM procurad P ";
            
            if (soloConCorreo)
                query += " inner join diremail DP on DP.codigo = P.icodpro and DP.origen = 2 ";

            if (inumexp.HasValue && iyear.HasValue)
                query += $" LEFT JOIN expedien E ON E.codabocon = P.icodpro AND E.inumexp = {inumexp} AND E.iyear = {iyear} ";

            query += " WHERE 1=1 ";
            
            if (soloConCorreo)
                query += "AND " + email + " is not null AND " + email + " not like '' ";

            if (!String.IsNullOrEmpty(filtroAdicional))
                query += " AND " + filtroAdicional;
            
            //Procurador contrario en el expediente
            if (inumexp.HasValue && iyear.HasValue)
                query += " AND icodpro in (select icodpro from exprocon where inumexp=" + inumexp + " and iyear=" + iyear + " )";
            else if(inumexp.HasValue)
                query += " AND icodpro = -1 ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query);
        }

        /// <summary>
        /// Builds the colitigante list, tagged 901. It has no expedien join and no
        /// principal_expediente column; membership comes from abosprocusenexpcolitiga, and the same
        /// -1 rule applies when iyear is missing.
        /// </summary>
        public DataTable obtenerListaProcuradoresColitigantesCorreo(string instancia, int numEmpresa, int? inumexp, int? iyear, bool soloConCorreo, string filtroAdicional = null)
        {
            //Consulta de los procuradores colitigantes
            string campoPrincipal = soloConCorreo ? ",DP.principal as principal,DP.id as lineadiremail " : " ";
            string email = soloConCorreo ? "DP.email" : "P.email";

            string query = "select icodpro as id" +
                           ",snombrepro as nombre" +
                           ",stelefonopro as telefono" +
                           ",sdomiciliopro as domicilio" +
                           ",snifpro as nifcif" +
                           ",spoblacionpro as poblacion" +
                           ",smovilpro as movil" +
                           "," + email + " as email" +
                           ",sprovinciapro as provincia" +
                           ",sNombrePais as pais" +
                           ",P.estado" +
                           ",nacionalidad" +
                           ",  901 as tipoOrigen " +
                           ", sfaxpro as fax " +
                           campoPrincipal +
                           "FROM procurad P ";


            if (soloConCorreo)
                query += " inner join diremail DP on DP.codigo = P.icodpro and DP.origen = 2 ";

            query += " WHERE 1=1 ";

            if (soloConCorreo)
                query += "AND " + email + " is not null AND " + email + " not like '' ";

            if (!String.IsNullOrEmpty(filtroAdicional))
                query += " AND " + filtroAdicional;

            //En el expediente
            if (inumexp.HasValue && iyear.HasValue)
                query += " AND icodpro in (select icodpro from abosprocusenexpcolitiga where inumexp=" + inumexp + " and iyear=" + iyear + " )";
            else if (inumexp.HasValue)
                query += " AND icodpro = -1 ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query);
        }

        public DataTable obtenerExpedientesProcurador(string instancia, int numEmpresa, int icodpro)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodpro", icodpro));

            // The fragment refers to the expediente table as e, so it depends on that alias in the
            // query built by obtenerListaExpedientes.
            string filtro = " left join exabopro on exabopro.inumexp = e.inumexp and exabopro.iyear = e.iyear " +
                            " left join exprocon on exprocon.inumexp=e.inumexp and exprocon.iyear=e.iyear " +
                            " where exabopro.icodabo=@icodpro or exprocon.icodpro=@icodpro";
            return Modelo.Factorias.FactoriaDAOs.ExpedientesDAO.obtenerListaExpedientes(instancia, numEmpresa, filtro, parametros); 
        }

        /// <summary>
        /// Lists expedientes where the code is contrario, one row per exprocon link, with P.linea
        /// so the caller can find the link row. Rows with a non-zero exppoten are excluded. Results
        /// are ordered by year, then number, both descending.
        /// </summary>
        public DataTable obtenerExpedientesProcuradorContrario(string instancia, int numEmpresa, int icodpro)
        {
            string query = "select E.INumExp,E.IYear,ITipoAsunto,fCuantia,SNUmAsunto,dFechaAlta,srefabogado,Perso1,descripcion,E.estado,T.tipoasunto as stipoasunto,TP.tipoexp as STIPOEXP,E.refsiniestro,E.expediente, P.linea from expedien E left join tipoasun T on E.itipoasunto=T.codigo " +
    "left join tipoexp TP on E.itipoexp=TP.codigo, exprocon P " +
    "where P.iCodPro=@icodpro and  E.INumExp=P.INumExp and E.IYear=P.IYear " +
    " and ((exppoten=0) or (exppoten is null)) order by E.iyear desc,E.iNumExp desc";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodpro", icodpro));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Same as the contrario version but through exabopro.icodabo, returning A.linea to
        /// identify the exabopro row.
        /// </summary>
        public DataTable obtenerExpedientesProcuradorPropio(string instancia, int numEmpresa, int icodpro)
        {
            string query = "select E.INumExp,E.IYear,ITipoAsunto,fCuantia,SNUmAsunto,dFechaAlta,srefabogado,Perso1,descripcion,E.estado,T.tipoasunto as stipoasunto,TP.tipoexp as STIPOEXP,E.refsiniestro,E.expediente, A.linea from expedien E " +
                "left join tipoasun T on E.itipoasunto=T.codigo " +
                "left join tipoexp TP on E.itipoexp=TP.codigo,exABOPRO A " +
                "where A.iCodAbo=@icodpro and  E.INumExp=A.INumExp and E.IYear=A.IYear and ((exppoten=0) or (exppoten is null)) " +
                "order by E.iYear desc,E.iNumExp desc";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodpro", icodpro));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Returns every partidosjudi row stored under the procurador code, with all columns and in
        /// no fixed order.
        /// </summary>
        public DataTable obtenerPartidosJudiciales(string instancia, int numEmpresa, int icodpro)
        {
            string query = "select * from partidosjudi where codigo=@icodpro";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodpro", icodpro));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Obtengo los procuradores propios de un expediente con el nif y todos los datos
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="anho"></param>
        /// <returns></returns>
        public DataTable obtenerProcuradoresPropiosExpediente(string instancia, int numEmpresa, int inumexp, int anho)
        {
            // The left join keeps an exabopro row even when icodabo has no procurad row; in that
            // case the procurador columns come back empty.
            string query = "select E.*,C.snombrepro, C.stelefonopro, C.sfaxpro, C.snifpro, C.email, C.smovilpro, C.sNombrePais, C.estado, C.sdomiciliopro, C.scodpostalpro, C.spoblacionpro, C.sprovinciapro, E.numreferencia, idLexnet, partidoLexnet " +
                "from exabopro E " +
                "left join procurad C on E.icodabo=C.icodpro " +
                " where E.inumexp=@inumexp and E.iyear=@iyear ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", anho));

            // inumexp, iyear and linea are passed as the key columns of the result; together they
            // identify one exabopro row.
            var primaryKeys = new List<string> { "inumexp", "iyear", "linea" };

            DataTable dtPropuestas = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros, primaryKeys);

            return dtPropuestas;
        }

        /// <summary>
        /// Obtengo los procuradores contrarios de un expediente con el nif y todos los datos
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="anho"></param>
        /// <param name="soloEnlazadosLexnet"></param>
        /// <param name="idExpJuzga">Si idExpJuzga viene informado saco únicamente los procuradores contrarios de la fase dada</param>
        /// <param name="incluirExp">Si hay que añadir procuradores del nivel del expediente aunque hayan sido informados de forma específica en fases.</param>
        /// <returns></returns>
        public DataTable obtenerProcuradoresContrariosExpediente(string instancia, int numEmpresa, int inumexp, int anho, bool soloEnlazadosLexnet = false, int? idExpJuzga = null, bool incluirExp=false)
        {
            // Builds the idExpJuzga condition. No value or a value of 0 or less gives "IS NULL",
            // which returns only expediente-level links. A positive value gives "= @idExpJuzga". A
            // positive value with incluirExp gives both, joined by OR.
            string subfiltroIdExpJuzga = "";
            string joiner = "";
            if(idExpJuzga == null || (!idExpJuzga.HasValue || idExpJuzga <= 0 || incluirExp)) 
            {
                subfiltroIdExpJuzga = "E.idExpJuzga IS NULL";
                joiner = " OR ";
            }

            // Example: idExpJuzga 15 with incluirExp gives " AND (E.idExpJuzga IS NULL OR
            // E.idExpJuzga = @idExpJuzga)". Without incluirExp, the first branch is skipped, so
            // the result is " AND ( E.idExpJuzga = @idExpJuzga)".
            if ((idExpJuzga ?? 0) > 0)
                subfiltroIdExpJuzga += $"{joiner} E.idExpJuzga = @idExpJuzga";

            subfiltroIdExpJuzga = $" AND ({subfiltroIdExpJuzga})";

            // veces counts the abosprocusenexpcont rows for this expediente and procurador. At 0,
            // icodclicon is NULL and snombreclicon is empty. At 1, both come from the single
            // linked cliecont row. Above 1, icodclicon is NULL and snombreclicon is 'VARIOS'. A
            // NULL principal is read as 0 and shown as 'No'. juzgado comes from expjuzga and
            // juzgado, and is empty for expediente-level rows.
            string query = "select E.inumexp, E.iyear, E.linea, E.icodpro, E.numreferencia,E.estado1,E.estado2,E.estado3, E.idExpJuzga," +
                            "CASE ISNULL(E.principal,0) WHEN 0 THEN 'No' ELSE 'Si' END as marcaPrincipal, " +
                            "ISNULL(E.principal,0) as principal, " +
                            "C.snombrepro, C.stelefonopro, C.sfaxpro, C.snifpro, C.email, C.smovilpro, C.sdomiciliopro, E.numreferencia, C.scodpostalpro, C.spoblacionpro, C.sNombrePais, C.estado,  C.idLexnet, C.partidoLexnet, " +
                            "(case isnull(veces, 0) " +
                            "when 1 then  " +
                            "	(select cliecont.icodclicon " +
                            "    from abosprocusenexpcont abosprocus " +
                            "    inner join cliecont on abosprocus.icodclicon = cliecont.icodclicon " +
                            "    where inumexp = E.inumexp and iyear = E.iyear and abosprocus.icodpro = c.icodpro) " +
                            "end) as icodclicon, " +
                            " (case isnull(veces, 0) " +
                            "when 0 then '' " +
                            "when 1 then " +
                            "   (select cliecont.snombreclicon " +
                            "	from abosprocusenexpcont abosprocus " +
                            "	inner join cliecont on abosprocus.icodclicon = cliecont.icodclicon " +
                            "	where inumexp = E.inumexp and iyear = E.iyear and abosprocus.icodpro = c.icodpro) " +
                            "else 'VARIOS' " +
                            "end) as snombreclicon, " +
                            "	j.juzgado as juzgado " +
                            "from exprocon E " +
                            "left join procurad C on E.icodpro = C.icodpro " +
                            "left join (select count(*) as veces, inumexp, iyear, abosprocus.icodpro " +
							"           from abosprocusenexpcont abosprocus " +
							"		  group by inumexp, iyear, abosprocus.icodpro " +
							") procenexpcont on procenexpcont.inumexp = E.inumexp and procenexpcont.iyear = E.iyear and procenexpcont.icodpro = c.icodpro " +
                            "left join expjuzga exj on E.idExpJuzga = exj.idExpJuzga " +
                            "left join juzgado j on j.codjuzga = exj.codjuzga " +
                            $"where E.inumexp = @inumexp and E.iyear = @iyear {subfiltroIdExpJuzga}" + 
                            $"{(soloEnlazadosLexnet ? " AND C.idLexnet IS NOT NULL AND C.partidoLexnet IS NOT NULL" : "")}";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", anho));
            // The parameter is added under the same positive-value test that put @idExpJuzga into
            // the text, so placeholder and parameter always appear together.
            if((idExpJuzga??0)>0)
                parametros.Add(new Parametro(DbType.Int32, "idExpJuzga", idExpJuzga));

            DataTable dtPropuestas = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            return dtPropuestas;
        }

        /// <summary>
        /// Pone el id del procurador a -1 en las asociaciones con los contrarios
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="iyear"></param>
        /// <param name="icodpro"></param>
        public void eliminarRelacionProcuradorConContrarios(string instancia, int numEmpresa, int inumexp, int iyear, int icodpro)
        {
            // Keeps the contrario rows but sets their icodpro to -1. That code is never produced
            // by crearProcurad, so the rows no longer join any procurad. They also stop counting
            // toward veces in obtenerProcuradoresContrariosExpediente.
            string query = "UPDATE abosprocusenexpcont SET icodpro = -1 " +
                                       "WHERE inumexp = @inumexp AND iyear = @iyear AND icodpro = @icodpro";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "icodpro", icodpro));

            var rows_affected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }


        /// <summary>
        /// Pone el id del procurador a -1 en las asociaciones con los colitigantes
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumexp"></param>
        /// <param name="iyear"></param>
        /// <param name="icodpro"></param>
        public void eliminarRelacionProcuradorConColitigantes(string instancia, int numEmpresa, int inumexp, int iyear, int icodpro)
        {
            // Same -1 replacement for the colitigante rows of the expediente, leaving the rows
            // themselves in place.
            string query = "UPDATE abosprocusenexpcolitiga SET icodpro = -1 " +
                                       "WHERE inumexp = @inumexp AND iyear = @iyear AND icodpro = @icodpro";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "icodpro", icodpro));

            var rows_affected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Links a procurador as propio to an expediente. linea is numbered per inumexp and iyear:
        /// existing lineas 1 to 3 give 4, and no rows give 1. The number is stored in
        /// exabopro.linea before the INSERT. crearExabopro does the same work.
        /// </summary>
        public void anhadirProcuradorPropioAExpediente(string instancia, int numEmpresa, exabopro exabopro)
        {
            string query;

            query = "SELECT MAX(linea) as 'maxcodigo' FROM exabopro where inumexp=@inumexp and iyear=@iyear";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", exabopro.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", exabopro.iyear));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            exabopro.linea = (dt.Rows[0]["maxcodigo"] is DBNull ? 0 : (int)dt.Rows[0]["maxcodigo"]) + 1;

            query = " INSERT INTO [exabopro] " +
                                 " (" +
                                 "      inumexp," +
                                 "      iyear," +
                                 "      linea," +
                                 "      icodabo," +
                                 "      numreferencia," +
                                 "      estado1," +
                                 "      estado2," +
                                 "      estado3" +
                                 " ) " +
                                 " VALUES " +
                                 " (" +
                                 "      @inumexp," +
                                 "      @iyear," +
                                 "      @linea," +
                                 "      @icodabo," +
                                 "      @numreferencia," +
                                 "      @estado1," +
                                 "      @estado2," +
                                 "      @estado3" +
                                 " ) ";

            // crearParametrosExabopro reads exabopro.linea, so it must run after the linea step
            // above, as it does here inside the write call.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosExabopro(exabopro)); 
        }

        /// <summary>
        /// Inserts one cliprocuradores row as given, with no code generation and no search for an
        /// existing pair; buscarProTercero reports how many copies of a pair exist.
        /// </summary>
        public void anhadirProTercero(string instancia, int numEmpresa, Cliprocuradores procurador)
        {
            string query;
            query = " INSERT INTO [cliprocuradores] " +
     " (" +
     "      icodcli," +
     "      icodprocurador," +
     "      numreferencia," +
     "      estado1," +
     "      estado2," +
     "      estado3" +
     " ) " +
     " VALUES " +
     " (" +
     "      @icodcli," +
     "      @icodprocurador," +
     "      @numreferencia," +
     "      @estado1," +
     "      @estado2," +
     "      @estado3" +
     " ) ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosCliProcurador(procurador));
        }

        /// <summary>
        /// Supplies exactly the six placeholders of anhadirProTercero's INSERT.
        /// </summary>
        private List<Parametro> crearParametrosCliProcurador(Cliprocuradores procurador)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", procurador.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "icodprocurador", procurador.icodprocurador));
            parametros.Add(new Parametro(DbType.String, "estado1", procurador.estado1));
            parametros.Add(new Parametro(DbType.String, "estado2", procurador.estado2));
            parametros.Add(new Parametro(DbType.String, "estado3", procurador.estado3));
            parametros.Add(new Parametro(DbType.String, "numreferencia", procurador.numreferencia));

            return parametros;
        }

        /// <summary>
        /// Deletes one exabopro row using only inumexp, iyear and linea from the object; the other
        /// properties are ignored.
        /// </summary>
        public void borrarProcuradorPropioDeExpediente(string instancia, int numEmpresa, exabopro exabopro)
        {
            string query = " DELETE [exabopro] " +
     " WHERE " +
     "      inumexp = @inumexp AND " +
     "      iyear = @iyear AND " +
     "      linea = @linea ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", exabopro.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", exabopro.iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", exabopro.linea));

            var rows_affected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Returns every procurador sorted by name, with columns renamed to clave, nombre,
        /// telefono, movil, email, telefono2, telefono3 and estadocli.
        /// </summary>
        public DataTable obtenerListaProcuradoresMovil(string instancia, int numEmpresa)
        {

            string query = "select icodpro as clave, " +
                      "  snombrepro as nombre, " +
                      "  stelefonopro as telefono, " +
                      "  smovilpro as movil, " +
                      "  email as email, " +
                      "  telefono2, " +
                      "  telefono3, " +
                      "  estado as estadocli " +
                      "from procurad " +
                      "order by snombrepro asc";

            List<string> primaryKeys = new List<string>();
            primaryKeys.Add("icodpro");

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, null, primaryKeys);
        }

        /// <summary>
        /// Returns every procurador with its columns renamed to client-style names (icodcli,
        /// snombrecli, stelefonocli, snifcli, smovilcli), plus two columns, min and max, that are
        /// always null. icodcli is passed as the key column.
        /// </summary>
        public DataTable obtenerListaProcuradoresEmailer(string instancia, int numEmpresa)
        {
            string query = "select icodpro as icodcli," +
                          "snombrepro as snombrecli," +
                          "stelefonopro as stelefonocli," +
                          "snifpro as snifcli," +
                          "smovilpro as smovilcli," +
                          "email as email," +
                          "null as min,null as max " +
                          "FROM procurad ";

            List<string> primaryKeys = new List<string>();
            primaryKeys.Add("icodcli");

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, null, primaryKeys);
        }
        #endregion

        #region Métodos de las tablas exabopro
        /// <summary>
        /// Used by anhadirProcuradorPropioAExpediente, crearExabopro and actualizarExabopro.
        /// Binding is by name, so the different column orders in those statements do not matter.
        /// </summary>
        private List<Parametro> crearParametrosExabopro(exabopro exabopro)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", exabopro.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", exabopro.iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", exabopro.linea));
            parametros.Add(new Parametro(DbType.Int32, "icodabo", exabopro.icodabo));
            parametros.Add(new Parametro(DbType.String, "numreferencia", exabopro.numreferencia));
            parametros.Add(new Parametro(DbType.String, "estado1", exabopro.estado1));
            parametros.Add(new Parametro(DbType.String, "estado2", exabopro.estado2));
            parametros.Add(new Parametro(DbType.String, "estado3", exabopro.estado3));

            return parametros;
        }

        /// <summary>
        /// Same linea step as anhadirProcuradorPropioAExpediente: MAX(linea) for the expediente
        /// plus 1, or 1 when none exists, stored in exabopro.linea before the INSERT.
        /// </summary>
        public void crearExabopro(string instancia, int numEmpresa, exabopro exabopro)
        {
            string query;

            query = "SELECT MAX(linea) as 'maxcodigo' FROM exabopro WHERE iyear = @iyear AND inumexp = @inumexp";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "iyear", exabopro.iyear));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", exabopro.inumexp));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            exabopro.linea = (dt.Rows[0]["maxcodigo"] is DBNull ? 0 : (int)dt.Rows[0]["maxcodigo"]) + 1;

            query = " INSERT INTO [exabopro] " +
     " (" +
     "      inumexp," +
     "      iyear," +
     "      linea," +
     "      icodabo," +
     "      estado1," +
     "      estado2," +
     "      estado3," +
     "      numreferencia" +
     " ) " +
     " VALUES " +
     " (" +
     "      @inumexp," +
     "      @iyear," +
     "      @linea," +
     "      @icodabo," +
     "      @estado1," +
     "      @estado2," +
     "      @estado3," +
     "      @numreferencia" +
     " ) ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosExabopro(exabopro));
        }

        /// <summary>
        /// Finds the row by inumexp, iyear and linea, and can change icodabo, which moves the link
        /// to another procurador while keeping its linea.
        /// </summary>
        public void actualizarExabopro(string instancia, int numEmpresa, exabopro exabopro)
        {
            string query = " UPDATE [exabopro] SET " +
     "      icodabo = @icodabo," +
     "      estado1 = @estado1," +
     "      estado2 = @estado2," +
     "      estado3 = @estado3," +
     "      numreferencia = @numreferencia" +
     "  WHERE " +
     "      inumexp = @inumexp AND " +
     "      iyear = @iyear AND " +
     "      linea = @linea ";

            var rows_affected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosExabopro(exabopro));
        }

        /// <summary>
        /// Deletes one exabopro row by its three key values, passed as plain integers instead of an
        /// object.
        /// </summary>
        public void eliminarExabopro(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            string query = " DELETE [exabopro] " +
     " WHERE " +
     "      inumexp = @inumexp AND " +
     "      iyear = @iyear AND " +
     "      linea = @linea ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            var rows_affected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Builds an exabopro from a row that contains the exabopro columns, such as a SELECT *
        /// result. Convert.ToInt32 fails on DBNull, so the four integer columns must not be null;
        /// the text columns pass through getNullableString.
        /// </summary>
        public exabopro getExaboproFromDataRow(DataRow fila)
        {
            exabopro exabopro = new exabopro();

            exabopro.inumexp = Convert.ToInt32(fila["inumexp"]);
            exabopro.iyear = Convert.ToInt32(fila["iyear"]);
            exabopro.linea = Convert.ToInt32(fila["linea"]);
            exabopro.icodabo = Convert.ToInt32(fila["icodabo"]);
            exabopro.numreferencia = FactoriaConexionSqlServer.getNullableString(fila["numreferencia"]);
            exabopro.estado1 = FactoriaConexionSqlServer.getNullableString(fila["estado1"]);
            exabopro.estado2 = FactoriaConexionSqlServer.getNullableString(fila["estado2"]);
            exabopro.estado3 = FactoriaConexionSqlServer.getNullableString(fila["estado3"]);

            return exabopro;
        }

        /// <summary>
        /// Returns the exabopro row for the key, or null when absent.
        /// </summary>
        public exabopro buscarExabopro(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            string query = " SELECT * FROM [exabopro] " +
     " WHERE " +
     "      inumexp = @inumexp AND " +
     "      iyear = @iyear AND " +
     "      linea = @linea ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            var dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);

            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];
                return getExaboproFromDataRow(fila);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Finds the link for a given procurador in an expediente. If the procurador has several
        /// lineas there, only the first returned row is mapped; the query has no ORDER BY, so which
        /// row that is remains unspecified.
        /// </summary>
        public exabopro buscarExaboproporCodProcurador(string instancia, int numEmpresa, int inumexp, int iyear, int codpro)
        {
            string query = " SELECT * FROM [exabopro] " +
     " WHERE " +
     "      inumexp = @inumexp AND " +
     "      iyear = @iyear AND " +
     "icodabo = @codpro";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "codpro", codpro));

            var dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);

            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];
                return getExaboproFromDataRow(fila);
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region Métodos de las tablas exprocon

        /// <summary>
        /// Shared by the exprocon insert and update. idExpJuzga is sent as a nullable Int32, where
        /// null means an expediente-level link, and principal is sent as a Boolean.
        /// </summary>
        private List<Parametro> crearParametrosExprocon(exprocon exprocon)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", exprocon.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", exprocon.iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", exprocon.linea));
            parametros.Add(new Parametro(DbType.Int32, "icodpro", exprocon.icodpro));
            parametros.Add(new Parametro(DbType.String, "numreferencia", exprocon.numreferencia));
            parametros.Add(new Parametro(DbType.String, "estado1", exprocon.estado1));
            parametros.Add(new Parametro(DbType.String, "estado2", exprocon.estado2));
            parametros.Add(new Parametro(DbType.String, "estado3", exprocon.estado3));
            parametros.Add(new Parametro(DbType.Int32, "idExpJuzga", exprocon.idExpJuzga));
            parametros.Add(new Parametro(DbType.Boolean, "principal", exprocon.principal));

            return parametros;
        }

        /// <summary>
        /// Links a procurador as contrario. linea is MAX(linea) plus 1 over the whole expediente,
        /// without filtering by idExpJuzga, so lineas stay unique within an expediente across every
        /// idExpJuzga value. The result is stored in exprocon.linea before the INSERT.
        /// </summary>
        public void anhadirProcuradorContrarioAExpediente(string instancia, int numEmpresa, exprocon exprocon)
        {
            string query;

            query = "SELECT MAX(linea) as 'maxcodigo' FROM exprocon where inumexp=@inumexp and iyear=@iyear";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", exprocon.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", exprocon.iyear));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            exprocon.linea = (dt.Rows[0]["maxcodigo"] is DBNull ? 0 : (int)dt.Rows[0]["maxcodigo"]) + 1;

            query = " INSERT INTO [exprocon] " +
                                 " (" +
                                 "      inumexp," +
                                 "      iyear," +
                                 "      linea," +
                                 "      icodpro," +
                                 "      numreferencia," +
                                 "      estado1," +
                                 "      estado2," +
                                 "      estado3," +
                                 "      idExpJuzga ," +
                                 "      principal " +
                                 " ) " +
                                 " VALUES " +
                                 " (" +
                                 "      @inumexp," +
                                 "      @iyear," +
                                 "      @linea," +
                                 "      @icodpro," +
                                 "      @numreferencia," +
                                 "      @estado1," +
                                 "      @estado2," +
                                 "      @estado3," +
                                 "      @idExpJuzga," +
                                 "      @principal " +
                                 " ) ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosExprocon(exprocon));
        }

        /// <summary>
        /// The WHERE clause also matches idExpJuzga. A null value becomes IS NULL, because = NULL
        /// never matches in SQL. The object's idExpJuzga must therefore equal the stored value, or
        /// no row is deleted.
        /// </summary>
        public void borrarProcuradorContrarioDeExpediente(string instancia, int numEmpresa, exprocon exprocon)
        {
            string query = " DELETE [exprocon] " +
                                 " WHERE " +
                                 "      inumexp = @inumexp AND " +
                                 "      iyear = @iyear AND " +
                                 $"     linea = @linea AND idExpJuzga {(exprocon.idExpJuzga != null ? "= @idExpJuzga" : "IS NULL")}";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", exprocon.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", exprocon.iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", exprocon.linea));
            // The parameter is added only when idExpJuzga is set, matching the text chosen above.
            if (exprocon.idExpJuzga != null)
                parametros.Add(new Parametro(DbType.Int32, "idExpJuzga", exprocon.idExpJuzga));

            var rows_affected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Rewrites every non-key column, including idExpJuzga and principal. Setting idExpJuzga to
        /// null turns the link into an expediente-level one, which the IS NULL branch of
        /// obtenerProcuradoresContrariosExpediente then returns.
        /// </summary>
        public void actualizarExprocon(string instancia, int numEmpresa, exprocon exprocon)
        {
            string query = " UPDATE [exprocon] SET " +
                                 "      icodpro = @icodpro," +
                                 "      estado1 = @estado1," +
                                 "      estado2 = @estado2," +
                                 "      estado3 = @estado3," +
                                 "      numreferencia = @numreferencia," +
                                 "      principal = @principal," +
                                 "      idExpJuzga = @idExpJuzga " +
                                 " WHERE " +
                                 "      inumexp = @inumexp AND " +
                                 "      iyear = @iyear AND " +
                                 "      linea = @linea ";

            var rows_affected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosExprocon(exprocon));
        }

        /// <summary>
        /// Builds an exprocon from a row. The integer keys must be non-null for Convert.ToInt32.
        /// idExpJuzga stays nullable, and a NULL principal becomes false.
        /// </summary>
        public exprocon getExproconFromDataRow(DataRow fila)
        {
            exprocon exprocon = new exprocon();

            exprocon.inumexp = Convert.ToInt32(fila["inumexp"]);
            exprocon.iyear = Convert.ToInt32(fila["iyear"]);
            exprocon.linea = Convert.ToInt32(fila["linea"]);
            exprocon.icodpro = Convert.ToInt32(fila["icodpro"]);
            exprocon.numreferencia = FactoriaConexionSqlServer.getNullableString(fila["numreferencia"]);
            exprocon.estado1 = FactoriaConexionSqlServer.getNullableString(fila["estado1"]);
            exprocon.estado2 = FactoriaConexionSqlServer.getNullableString(fila["estado2"]);
            exprocon.estado3 = FactoriaConexionSqlServer.getNullableString(fila["estado3"]);
            exprocon.idExpJuzga = FactoriaConexionSqlServer.getNullableInt(fila["idExpJuzga"]);
            exprocon.principal = FactoriaConexionSqlServer.getNullableBool(fila["principal"]) ?? false;

            return exprocon;
        }

        /// <summary>
        /// Returns the exprocon row for the key, or null when absent.
        /// </summary>
        public exprocon buscarExprocon(string instancia, int numEmpresa, int inumexp, int iyear, int linea)
        {
            string query = " SELECT * FROM [exprocon] " +
                                 " WHERE " +
                                 "      inumexp = @inumexp AND " +
                                 "      iyear = @iyear AND " +
                                 "      linea = @linea ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            var dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);

            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];
                return getExproconFromDataRow(fila);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// As with the exabopro version, only the first matching row is mapped when the procurador
        /// has several lineas in the expediente.
        /// </summary>
        public exprocon buscarExproconPorCodProcurador(string instancia, int numEmpresa, int inumexp, int iyear, int icodpro)
        {
            string query = " SELECT * FROM [exprocon] " +
                                 " WHERE " +
                                 "      inumexp = @inumexp AND " +
                                 "      iyear = @iyear AND " +
                                 "      icodpro = @icodpro ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "icodpro", icodpro));

            var dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);

            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];
                return getExproconFromDataRow(fila);
            }
            else
            {
                return null;
            }
        }

        #endregion
        /// <summary>
        /// Deletes every diremail row for the procurador code with origen 2, the same origen that
        /// the email queries in this class read.
        /// </summary>
        public void EliminarDiremailProcuradores(string instancia, int numEmpresa, int codProcu)
        {
            string query = " DELETE [diremail] " +
                                 " WHERE " +
                                 "      codigo = @codigo and origen = 2";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codProcu));

            var rows_affected = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Detaches every exprocon row from one idExpJuzga by setting it to NULL, so those links
        /// become expediente-level links. Returns the number of rows changed.
        /// </summary>
        public int desvincularProcuradoresDeFase(string instancia, int numEmpresa, int idExpjuzga)
        {
            string query = " UPDATE [exprocon] " +
                                 " SET idExpJuzga = NULL " +
                                 " WHERE idExpJuzga = @idExpJuzga";

            List<Parametro> parametros = new List<Parametro>() { new Parametro(DbType.Int32, "idExpJuzga", idExpjuzga) };

            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }
    }
}
