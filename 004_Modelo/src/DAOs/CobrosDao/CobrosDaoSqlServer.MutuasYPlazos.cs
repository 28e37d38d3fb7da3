/*
 * Reads and writes controlmutua and plazosc rows, and removes links that segcli, segodont, segexp
 * and lineprevcobros rows hold to prevcobros. Every public method sends its statement through
 * FactoriaConexionSqlServer. The connection comes from ObtenerConfiguracion.getConexionEmpresa for
 * the given instance and company number. Inserts read the new identity back through an output
 * parameter set by SCOPE_IDENTITY. Reads return DataTables, DataRows or entities mapped from the
 * first matching row, and no state is kept between calls apart from what the helpers hold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modelo.Entidades;
using Modelo.DAOs.Factorias;
using System.Data;
using Modelo.Configuracion;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Management.Instrumentation;


namespace Modelo.DAOs.CobrosDao
{
    public partial class CobrosDaoSqlServer
    {
        #region Private

        /// <summary>
        /// Maps one result row to a controlmutua, so the row must contain every column named here
        /// or the indexer throws. id and bSaldoOdontograma go through Convert, so a DBNull in
        /// either throws. The remaining columns pass through the nullable helpers of
        /// FactoriaConexionSqlServer.
        /// </summary>
        private controlmutua getControlmutuaFromDataRow(DataRow fila)
        {
            controlmutua cm = new controlmutua();

            cm.id = System.Convert.ToInt32(fila["id"]);
            cm.dfecha = FactoriaConexionSqlServer.getNullableDateTime(fila["dfecha"]);
            cm.icodcli = FactoriaConexionSqlServer.getNullableInt(fila["icodcli"]);
            cm.snombrecli = FactoriaConexionSqlServer.getNullableString(fila["snombrecli"]);
            cm.icodmutua = FactoriaConexionSqlServer.getNullableInt(fila["icodmutua"]);
            cm.snombremutua = FactoriaConexionSqlServer.getNullableString(fila["snombremutua"]);
            cm.numvolante = FactoriaConexionSqlServer.getNullableString(fila["numvolante"]);
            cm.fimporte = FactoriaConexionSqlServer.getNullableDecimal(fila["fimporte"]);
            cm.facturar = FactoriaConexionSqlServer.getNullableShort(fila["facturar"]);
            cm.facturado = FactoriaConexionSqlServer.getNullableString(fila["facturado"]);
            cm.inumfactura = FactoriaConexionSqlServer.getNullableInt(fila["inumfactura"]);
            cm.yearfact = FactoriaConexionSqlServer.getNullableInt(fila["yearfact"]);
            cm.codsubusu = FactoriaConexionSqlServer.getNullableInt(fila["codsubusu"]);
            cm.serie = FactoriaConexionSqlServer.getNullableString(fila["serie"]);
            cm.dfechafact = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechafact"]);
            cm.cobrado = FactoriaConexionSqlServer.getNullableShort(fila["cobrado"]);
            cm.dfechacobro = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechacobro"]);
            cm.dfechaact = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechaact"]);
            cm.lineaact = FactoriaConexionSqlServer.getNullableInt(fila["lineaact"]);
            cm.sactuacion = FactoriaConexionSqlServer.getNullableString(fila["sactuacion"]);
            cm.linefact = FactoriaConexionSqlServer.getNullableInt(fila["linefact"]);
            cm.cobrar = FactoriaConexionSqlServer.getNullableInt(fila["cobrar"]);
            cm.subusu = FactoriaConexionSqlServer.getNullableInt(fila["subusu"]);
            cm.bSaldoOdontograma = Convert.ToBoolean(fila["bSaldoOdontograma"]);
            cm.tipoOdontograma = FactoriaConexionSqlServer.getNullableString(fila["tipoOdontograma"]);
            cm.idarticulo = FactoriaConexionSqlServer.getNullableInt(fila["idarticulo"]);
            cm.ctaingreso = FactoriaConexionSqlServer.getNullableString(fila["ctaingreso"]);
            cm.ctaiva = FactoriaConexionSqlServer.getNullableString(fila["ctaiva"]);
            cm.ctairpf = FactoriaConexionSqlServer.getNullableString(fila["ctairpf"]);
            return cm;
        }

        #endregion

        #region CobroMutua

        /// <summary>
        /// Inserts a controlmutua row using the parameters from crearParametrosCobroMutua and
        /// returns the identity the database generated. The id column is not in the insert list, so
        /// whatever cobro.id holds is not stored.
        /// </summary>
        public int crearCobroMutua(string instancia, int numEmpresa, controlmutua cobro)
        {
            string SQL = "INSERT INTO controlmutua (dfecha, icodcli, snombrecli, icodmutua, snombremutua, numvolante, fimporte," +
                           "facturar, facturado, inumfactura, yearfact, codsubusu, serie, dfechafact, cobrado, dfechacobro," +
                           "dfechaact, lineaact, sactuacion, linefact, cobrar, subusu, bSaldoOdontograma, tipoOdontograma," +
                           "idarticulo, ctaingreso, ctaiva, ctairpf)" +
                           "VALUES" +
                           "(@dfecha, @icodcli, @snombrecli, @icodmutua, @snombremutua, @numvolante, @fimporte, " +
                           "@facturar, @facturado, @inumfactura, @yearfact, @codsubusu, @serie, @dfechafact, @cobrado, @dfechacobro,"+
                           "@dfechaact, @lineaact, @sactuacion, @linefact, @cobrar, @subusu, @bSaldoOdontograma, @tipoOdontograma," +
                           "@idarticulo, @ctaingreso, @ctaiva, @ctairpf)" +
                           "SET @retorno = SCOPE_IDENTITY()";

            // Output parameter filled by SET @retorno = SCOPE_IDENTITY(). It is passed apart from
            // the ordinary list so the method can read it back after the call. SCOPE_IDENTITY
            // gives the identity made in this batch's scope, so identities created by triggers on
            // other tables do not replace it.
            System.Data.SqlClient.SqlParameter pRetorno = new System.Data.SqlClient.SqlParameter();
            pRetorno.DbType = System.Data.DbType.Int32;
            pRetorno.ParameterName = "@retorno";
            pRetorno.Value = 0;
            pRetorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                SQL, crearParametrosCobroMutua(cobro), pRetorno);
            // Reads the value the database wrote into the output parameter once the write call has
            // returned.
            return Convert.ToInt32(pRetorno.Value);
        }

        public void actualizarCobroMutua(string instancia, int numEmpresa, controlmutua cobro)
        {
            string SQL = "UPDATE controlmutua SET dfecha = @dfecha, icodcli = @icodcli, snombrecli = @snombrecli, icodmutua = @icodmutua, " +
                            "snombremutua = @snombremutua, numvolante = @numvolante, fimporte = @fimporte, " +
                            "facturar = @facturar, facturado = @facturado, inumfactura = @inumfactura, yearfact = @yearfact, " +
                            "codsubusu = @codsubusu, serie = @serie, dfechafact = @dfechafact, cobrado = @cobrado, dfechacobro = @dfechacobro," +
                            "dfechaact = @dfechaact, lineaact = @lineaact, sactuacion = @sactuacion, linefact = @linefact, cobrar = @cobrar, subusu = @subusu ," +
                            "idarticulo = @idarticulo, ctaingreso = @ctaingreso, ctaiva = @ctaiva, ctairpf = @ctairpf, " +
                            "bSaldoOdontograma = @bSaldoOdontograma, tipoOdontograma = @tipoOdontograma " +
                            "WHERE id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                SQL, crearParametrosCobroMutua(cobro));
        }

        /// <summary>
        /// Appends the id filter to consultaCobroMutua by string concatenation, so that query text
        /// must end at a point where a WHERE clause can follow. The rows come back raw, as a
        /// DataTable.
        /// </summary>
        public DataTable buscarCobroMutua(string instancia, int numEmpresa, int id)
        {
            string SQL = consultaCobroMutua + " where id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                SQL, parametros);
        }

        /// <summary>
        /// Does the same lookup as buscarCobroMutua but maps the result to an entity. When nothing
        /// matches, a newly constructed controlmutua is returned instead of null, so callers must
        /// inspect its fields rather than test for null.
        /// </summary>
        public controlmutua buscarControlMutua(string instancia, int numEmpresa, int id)
        {
            string SQL = consultaCobroMutua + "where id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                SQL, parametros);
            controlmutua cobro = new controlmutua();
            // Only the first row is mapped, and any further rows are ignored.
            if (dt != null && dt.Rows.Count > 0)
            {
                cobro = getControlmutuaFromDataRow(dt.Rows[0]);
            }
            return cobro;
        }

        /// <summary>
        /// Passes null as the parameter list because consultaCobroMutua runs without a filter here
        /// and returns every row it selects.
        /// </summary>
        public DataTable obtenerCobrosMutua(string instancia, int numEmpresa)
        {
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                consultaCobroMutua, null);
        }

        /// <summary>
        /// Does not delete anything. It detaches from one invoice line every controlmutua row that
        /// matches the full key of invoice number, year, codsubusu, serie and linefact. It sets
        /// facturado to an empty string and nulls the invoice columns and dfechafact. A row with
        /// NULL in any key column never matches, because SQL equality with NULL is not true.
        /// </summary>
        public void eliminarCobroMutua(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie, int linefact)
        {
            string SQL = "update controlmutua set facturado='',inumfactura=null,yearfact=null,codsubusu=null,serie=null,linefact=null,dfechafact=null where inumfactura=@inumfactura and yearfact=@yearfact and codsubusu=@codsubusu and serie=@serie and linefact=@linefact";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.String, "serie", serie));
            parametros.Add(new Parametro(DbType.Int32, "linefact", linefact));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
               ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
        }

        /// <summary>
        /// Detaches every controlmutua row of one mutua from a whole invoice, whatever its line.
        /// Unlike eliminarCobroMutua, it sets facturado to NULL instead of '' and leaves linefact
        /// and dfechafact as they are. As a result, facturado can end up empty or NULL depending on
        /// which method cleared it.
        /// </summary>
        public void eliminarCobrosMutuaFactura(string instancia, int numEmpresa, int icodmutua, int inumfactura, int yearfact, int codsubusu, string serie)
        {
            string SQL = "update controlmutua set inumfactura=null,yearfact=null,serie=null,codsubusu=null,facturado=null where icodmutua=@icodmutua and inumfactura=@inumfactura and yearfact=@yearfact and codsubusu=@codsubusu and serie=@serie";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodmutua", icodmutua));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.String, "serie", serie));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
               ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
        }

        /// <summary>
        /// Unlinks one client's segcli entries from a prevcobros by nulling both idprevcobros and
        /// idlineprevcobros. The icodcli filter means entries of other clients that point to the
        /// same idprevcobros stay linked.
        /// </summary>
        public void actualizaractuacionhistorial(string instancia, int numEmpresa, int idprevcobros, int icodcli)
        {
            string SQL = " update segcli set idprevcobros=null,idlineprevcobros=null where idprevcobros=@idprevcobros and icodcli=@icodcli";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idprevcobros", idprevcobros));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
               ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
        }

        /// <summary>
        /// Clears the link segodont rows hold to one prevcobros line. Here the column is named
        /// idlineprevcobro, in the singular, unlike the idlineprevcobros columns in segcli and
        /// segexp.
        /// </summary>
        public void actualizaractuacionsegodont(string instancia, int numEmpresa, int idlineprevcobros)
        {
            string SQL = " update segodont set idlineprevcobro=null where idlineprevcobro=@idlineprevcobro";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idlineprevcobro", idlineprevcobros));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
               ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
        }


        /// <summary>
        /// Nulls idlineprevcobros on every segexp row that points to the given prevcobros line,
        /// with no other filter.
        /// </summary>
        public void ActualizarSegExp(string instancia, int numEmpresa, int idlineprev)
        {
            string SQL = " update segexp set idlineprevcobros = null where idlineprevcobros=@idlineprevcobros";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idlineprevcobros", idlineprev));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
               ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
        }

        /// <summary>
        /// Deletes, rather than unlinks, the segcli rows of one prevcobros that have
        /// bcobrotratamiento = 1. Rows with any other value of bcobrotratamiento are not touched by
        /// this statement.
        /// </summary>
        public void eliminaractuacionhistorial(string instancia, int numEmpresa, int idprevcobros)
        {
            string SQL =
            " DELETE segcli " +
            " WHERE idprevcobros=@idprevcobros and bcobrotratamiento=1 ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idprevcobros", idprevcobros));
            int afectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(
               ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
        }

        public void quitarRelacionCobroParcial(string instancia, int numEmpresa, int idprevcobros)
        {
            string SQL = " update lineprevcobros set idlinecor=null,totlinecor=null " +
            " where idlinecor in (select id from lineprevcobros where idprevcobros=@idprevcobros) ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idprevcobros", idprevcobros));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(
               ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
        }

        /// <summary>
        /// Finds the follow-up entry linked to a prevcobros line. It tries segcli first and queries
        /// segexp only when segcli returns no rows. The row's columns depend on its source:
        /// icodcli, dfechaact and linea from segcli, or inumexp, iyear, dfechaact and linea from
        /// segexp. Callers can tell the two apart by which column exists, and get null when neither
        /// table matches.
        /// </summary>
        public DataRow BuscarActuAsociadaALinePrevcobro(string instancia, int numEmpresa, int idlineprevcobros)
        {
            string SQL = "SELECT icodcli, dfechaact, linea FROM segcli WHERE idlineprevcobros = @idlineprevcobros";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idlineprevcobros", idlineprevcobros));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
               ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
            if (dt.Rows.Count == 0)
            {
                SQL = "SELECT inumexp, iyear, dfechaact, linea FROM segexp WHERE idlineprevcobros = @idlineprevcobros";
                // The same parametros list is reused because the segexp query uses the same
                // @idlineprevcobros name.
                dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
            }
            // When several rows share the line id, only the first one returned is passed back.
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        /// <summary>
        /// Finds the segclider id tied to a prevcobros line through lineprevsegclider. The line
        /// filter sits in the join condition, which for an inner join acts as a WHERE. The method
        /// returns null when there is no link and the first id when there are several.
        /// </summary>
        public int? BuscarConceptoActuAsociadoALinePrevcobro(string instancia, int numEmpresa, int idlineprevcobros)
        {
            string SQL = "SELECT s.id FROM segclider s INNER JOIN lineprevsegclider l ON l.idsegclider = s.id AND l.idlineprevcobros = @idlineprevcobros";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idlineprevcobros", idlineprevcobros));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
               ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
            return dt.Rows.Count > 0 ? Convert.ToInt32(dt.Rows[0]["id"]) : (int?)null;
        }


        /// <summary>
        /// Returns every line of one prevcobros with article data joined in. The left join keeps
        /// lines with no idarticulo or no matching article, and those lines get DBNull in
        /// codigobarras, referencia and preciovenSI. pordctolinea and unidades also come back as
        /// text in dcto and numunidades, alongside their original columns from p.*.
        /// </summary>
        public DataTable obtenerLineasCobrosParaTPV(string instancia,int numEmpresa, int id)
        {
            string SQL = "select p.*,Convert(varchar,p.pordctolinea) as dcto, Convert(varchar,p.unidades) as numunidades,a.codigobarras,a.referencia,a.preciovenSI from lineprevcobros p left join articulos a on p.idarticulo = a.id where p.idprevcobros = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
               ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
            
            return dt;
        }

        public DataTable obtenerPrevisionesTickets(string instancia, int numEmpresa)
        {
            // Lists only the prevcobros that have a ticket number, with the subusu name joined on
            // codsubusu. The left join keeps tickets whose codsubusu has no match, and those get
            // DBNull in nombre.
            string SQL = "select p.*,s.nombre from prevcobros p left join subusu s on p.codsubusu = s.icodsubusu where numticket is not null";
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
               ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SQL, null);

            return dt;
        }

        /// <summary>
        /// Loads the prevcobros with the given ticket number, and the first row wins if several
        /// share it. A missing ticket throws InstanceNotFoundException with the number in its
        /// message instead of returning null.
        /// </summary>
        public prevcobros obtenerPrevisionTicket(string instancia, int numEmpresa, int numticket)
        {
            string SQL = "select * from prevcobros where numticket = @numticket";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "numticket", numticket));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(
               ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), SQL, parametros);
            if (dt.Rows.Count > 0)
            {
                return prevcobros.getPrevcobrosFromDataRow(dt.Rows[0], false);
            }
            else
                throw new InstanceNotFoundException(numticket.ToString() + " prevcobros");
        }
            #endregion

        #region plazosc

        private List<Parametro> crearParametrosPlazosc(plazosc plazosc)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", plazosc.id));
            parametros.Add(new Parametro(DbType.Int32, "orden", plazosc.orden));
            parametros.Add(new Parametro(DbType.String, "descripcion", plazosc.descripcion));
            parametros.Add(new Parametro(DbType.String, "notas", plazosc.notas));
            parametros.Add(new Parametro(DbType.String, "referencia", plazosc.referencia));
            parametros.Add(new Parametro(DbType.Int32, "itipoimporte", plazosc.itipoimporte));
            parametros.Add(new Parametro(DbType.String, "stipoplazo", plazosc.stipoplazo));
            parametros.Add(new Parametro(DbType.Int32, "idiacobro", plazosc.idiacobro));
            parametros.Add(new Parametro(DbType.Int32, "iddiascobro", plazosc.iddiascobro));
            return parametros;

        }
        public int crearPlazosc(string instancia, int numEmpresa, plazosc plazosc)
        {
            string SQL = 
            " INSERT INTO [plazosc] " +
            " ( " +
            "      orden, " +
            "      descripcion, " +
            "      notas, " +
            "      referencia, " +
            "      itipoimporte, " +
            "      stipoplazo, " +
            "      idiacobro, " +
            "      iddiascobro " +
            " ) " +
            " VALUES " +
            " ( " +
            "      @orden, " +
            "      @descripcion, " +
            "      @notas, " +
            "      @referencia, " +
            "      @itipoimporte, " +
            "      @stipoplazo, " +
            "      @idiacobro, " +
            "      @iddiascobro " +
            " ) " +
            " SET @idRetorno = SCOPE_IDENTITY() ";

            System.Data.SqlClient.SqlParameter pRetorno = new System.Data.SqlClient.SqlParameter();
            pRetorno.DbType = System.Data.DbType.Int32;
            pRetorno.ParameterName = "@idRetorno";
            pRetorno.Value = 0;
            pRetorno.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                SQL, crearParametrosPlazosc(plazosc),pRetorno);
            return Convert.ToInt32(pRetorno.Value);
        }


        /// <summary>
        /// Updates the listed columns of the plazosc row whose id equals plazosc.id. An id that
        /// matches no row changes nothing.
        /// </summary>
        public void actualizarPlazosc(string instancia, int numEmpresa, plazosc plazosc)
        {
            string SQL = 
            " UPDATE [plazosc] SET " +
            "      orden = @orden, " +
            "      descripcion = @descripcion, " +
            "      notas = @notas, " +
            "      referencia = @referencia, " +
            "      itipoimporte = @itipoimporte, " +
            "      stipoplazo = @stipoplazo, " +
            "      idiacobro = @idiacobro " +
            " WHERE " +
            "      id = @id ";
            int cant = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                SQL, crearParametrosPlazosc(plazosc));
        }


        /// <summary>
        /// Tells whether any proforma refers to this plazo through idplazos. The integer returned
        /// by ejecutarConsultaEscritura for the COUNT(*) statement is taken as the count, and any
        /// value above zero counts as in use.
        /// </summary>
        public bool plazoAsociadoAProforma(string instancia, int numEmpresa, int id)
        {
            string SQL = 
            " SELECT COUNT(*) " +
            " FROM proforma " +
            " WHERE " +
            "      idplazos = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            int cant = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                SQL, parametros);
            return cant > 0;
        }

        /// <summary>
        /// Runs the same reference check as plazoAsociadoAProforma, against facturas.idplazos.
        /// </summary>
        public bool plazoAsociadoAFactura(string instancia, int numEmpresa, int id)
        {
            string SQL = 
            " SELECT COUNT(*) " +
            " FROM facturas " +
            " WHERE " +
            "      idplazos = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            int cant = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                SQL, parametros);
            return cant > 0;
        }

        /// <summary>
        /// Runs the same reference check against contagastos.idplazos.
        /// </summary>
        public bool plazoAsociadoAFacturaRecibida(string instancia, int numEmpresa, int id)
        {
            string SQL = 
            " SELECT COUNT(*) " +
            " FROM contagastos " +
            " WHERE " +
            "      idplazos = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            int cant = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                SQL, parametros);
            return cant > 0;
        }

        /// <summary>
        /// Runs the same reference check against clientes.idplazos.
        /// </summary>
        public bool plazoAsociadoACliente(string instancia, int numEmpresa, int id)
        {
            string SQL = 
            " SELECT COUNT(*) " +
            " FROM clientes " +
            " WHERE " +
            "      idplazos = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            int cant = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                SQL, parametros);
            return cant > 0;
        }

        /// <summary>
        /// Deletes one plazosc by id without testing for references. The plazoAsociadoA methods
        /// check proforma, facturas, contagastos and clientes, but this delete calls none of them.
        /// </summary>
        public void eliminarPlazosc(string instancia, int numEmpresa, int id)
        {
            string SQL = 
            " DELETE [plazosc] " +
            " WHERE " +
            "      id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            int cant = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                SQL, parametros);
        }

        /// <summary>
        /// Maps a plazosc row. A DBNull in id throws because of Convert.ToInt32. A DBNull in
        /// descripcion becomes an empty string rather than null, because Convert.ToString returns
        /// String.Empty for DBNull. iddiascobro is not read here, so the returned object keeps that
        /// property's default value.
        /// </summary>
        private plazosc getPlazoscFromDataRow(DataRow fila)
        {
            plazosc plazo = new plazosc();
            plazo.id = Convert.ToInt32(fila["id"]);
            plazo.orden = FactoriaConexionSqlServer.getNullableInt(fila["orden"]);
            plazo.descripcion = Convert.ToString(fila["descripcion"]);
            plazo.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
            plazo.referencia = FactoriaConexionSqlServer.getNullableString(fila["referencia"]);
            plazo.itipoimporte = FactoriaConexionSqlServer.getNullableInt(fila["itipoimporte"]);
            plazo.stipoplazo = FactoriaConexionSqlServer.getNullableString(fila["stipoplazo"]);
            plazo.idiacobro = FactoriaConexionSqlServer.getNullableInt(fila["idiacobro"]);
            return plazo;
        }


        #endregion
    }
}
