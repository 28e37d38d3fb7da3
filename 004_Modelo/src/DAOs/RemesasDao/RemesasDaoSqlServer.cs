/*
 * Reads and writes three related SQL Server tables: the remesas header rows, their linereme lines,
 * and the AgrLinereme rows that group lines inside a remesa. Every public method follows the same
 * path: it builds a parameterized SQL string, resolves the company connection with
 * ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), and runs it through
 * FactoriaConexionSqlServer's read helper (which returns a DataTable) or its write helper. Private
 * parameter builders turn an entity into a Parametro list. Private row mappers turn a DataRow back
 * into an entity, so the column lists on the two sides must stay in step. The class keeps no
 * fields, so calls share nothing but the database. Linereme rows are found by the compound key
 * fecha, linea, fechaven, nrecibo and yearfact. DesmarcarCobroDeLinereme is the one method that
 * reaches another service: it can pass the reverted collection on to ServicioContabilidad.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Modelo.Entidades;
using Modelo.DAOs.Factorias;
using Modelo.Configuracion;
using System.Data.SqlClient;
using static Modelo.Factorias.Servicios;
using System.Data.Common;

/// <summary>
/// Implementación SQL Server del data access object (DAO).
/// Base de datos : branotro
/// Tabla : remesas
/// </summary>
namespace Modelo.DAOs.RemesasDao
{
    /// <summary>
    /// Stateless DAO: every method takes instancia and numEmpresa and resolves a fresh connection
    /// string from them, so one instance can serve any company database, and no call depends on an
    /// earlier one.
    /// </summary>
    public class RemesasDaoSqlServer
    {
        /// <summary>
        /// Maps every persisted remesas column to a Parametro named as in the SQL text but without
        /// the @ prefix. Both crearRemesas and actualizarRemesas use this list, so a new column
        /// must be added here as well as to both SQL strings.
        /// </summary>
        private List<Parametro> crearParametrosRemesas(remesas remesas)
        {
            List<Parametro> parameters = new List<Parametro>();
            

            parameters.Add(new Parametro(System.Data.DbType.DateTime, "fecha", remesas.fecha));
            parameters.Add(new Parametro(System.Data.DbType.Int32, "linea", remesas.linea));
            parameters.Add(new Parametro(System.Data.DbType.String, "banco", remesas.banco));
            parameters.Add(new Parametro(System.Data.DbType.String, "cuentacorriente", remesas.cuentacorriente));
            parameters.Add(new Parametro(System.Data.DbType.Decimal, "importe", remesas.importe));
            parameters.Add(new Parametro(System.Data.DbType.String, "empresa", remesas.empresa));
            parameters.Add(new Parametro(System.Data.DbType.String, "nifempresa", remesas.nifempresa));
            parameters.Add(new Parametro(System.Data.DbType.String, "comentario", remesas.comentario));
            // idremesa is always included. The UPDATE uses it in its WHERE clause; the INSERT does
            // not reference it, because the key comes back through SCOPE_IDENTITY.
            parameters.Add(new Parametro(System.Data.DbType.Int32, "idremesa", remesas.idremesa));
            parameters.Add(new Parametro(System.Data.DbType.String, "IBAN", remesas.IBAN));
            return parameters;
        }

        /// <summary>
        /// Crea un objeto en la tabla REMESAS
        /// </summary>
        /// <param name="remesas">Instancia de la clase REMESAS</param>
        public int crearRemesas(string instancia, int numEmpresa, remesas remesas)
        {
            //obtenemos la linea
            var consulta = " SELECT MAX(linea) AS maxcodigo FROM [remesas]  WHERE " +
                           "  fecha = @fecha";
            // The line number is worked out before the insert: it is the highest linea already
            // stored for the same fecha, plus one. The query matches fecha with DateTime equality,
            // so two values that differ only in their time part count as different dates.
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.DateTime, "fecha", remesas.fecha));
            // Only the fecha parameter goes to this read; the full parameter list is built later,
            // after linea has been set on the entity.
            var resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            // MAX over no rows yields DBNull, which is treated as 0. If the date already holds
            // lineas 1, 2 and 5, the new row gets 6; on an empty date it gets 1. The result is
            // written back into the caller's remesas object, so the caller sees the assigned linea
            // after the call. The (int) cast requires the column to come back as a 32-bit integer.
            remesas.linea = ((resultado.Rows[0]["maxcodigo"] is System.DBNull) ? 0 : (int)resultado.Rows[0]["maxcodigo"]) + 1;

            // idremesa is not in the column list because the database generates it. The trailing
            // SET copies SCOPE_IDENTITY() into the @idRetorno output parameter in the same batch,
            // so the new key is read without a second query.
            consulta = " INSERT INTO [remesas]  " +
                      "  (     " +
                      "      fecha,     " +
                      "      linea,     " +
                      "      banco,     " +
                      "      cuentacorriente,     " +
                      "      importe,     " +
                      "      empresa,     " +
                      "      nifempresa,     " +
                      "      comentario,    " +
                      "      IBAN" +
                      "  )  VALUES  " +
                      "  (     " +
                      "      @fecha,     " +
                      "      @linea,     " +
                      "      @banco,     " +
                      "      @cuentacorriente,     " +
                      "      @importe,     " +
                      "      @empresa,     " +
                      "      @nifempresa,     " +
                      "      @comentario,    " +
                      "      @IBAN " +
                      "  ) " +
                      "  SET @idRetorno = SCOPE_IDENTITY() ";

            // This output parameter is a raw SqlParameter passed separately from the Parametro
            // list. Its name must match @idRetorno in the SQL text, and its Direction must be
            // Output for the value set by the batch to be read back.
            SqlParameter parametroRetorno = new SqlParameter();
            parametroRetorno.DbType = DbType.Int32;
            parametroRetorno.ParameterName = "@idRetorno";
            parametroRetorno.Value = 0;
            parametroRetorno.Direction = ParameterDirection.Output;
            
            // ejecutamos la sentencia y obtenemos el último identificador
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta,
                   crearParametrosRemesas(remesas),parametroRetorno);

            // After the write helper returns, Value holds the identity assigned to the new remesa.
            // SCOPE_IDENTITY returns a numeric type, so Convert.ToInt32 is used rather than a
            // direct cast.
            return Convert.ToInt32(parametroRetorno.Value);
        }


        /// <summary>
        /// Actualiza un objeto en la tabla REMESAS
        /// </summary>
        /// <param name="remesas">Instancia de la clase REMESAS</param>
        public void actualizarRemesas(string instancia, int numEmpresa, remesas remesas)
        {
            // Overwrites every column of the row whose idremesa matches, fecha and linea included.
            // The caller must pass a fully loaded entity, for example one from buscarRemesas, or
            // fields left unset will overwrite stored values.
            var consulta = " UPDATE [remesas] SET      fecha = @fecha,      linea = @linea,      banco = @banco,      cuentacorriente = @cuentacorriente,      importe = @importe,      empresa = @empresa,      nifempresa = @nifempresa,      comentario = @comentario,      IBAN = @IBAN  WHERE      idremesa = @idremesa ";
            // The affected-row count is not checked, so an idremesa that matches nothing finishes
            // silently.
            var afectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta,
                   crearParametrosRemesas(remesas));
        }

        /// <summary>
        /// Changes only the comentario column of a single remesa, leaving every other field as
        /// stored, so no full entity needs to be loaded first.
        /// </summary>
        public void ActualizarComentarioRemesa(string instancia, int numEmpresa, int idremesa, string comentario)
        {
            var consulta = "UPDATE [remesas] SET comentario = @comentario WHERE idremesa = @idremesa";

            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "idremesa", idremesa));
            parametros.Add(new Parametro(System.Data.DbType.String, "comentario", comentario));

            var afectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta,
                   parametros);

            // Unlike the other update methods, this one checks the result and raises a general
            // Exception when no row had that idremesa.
            if (afectados == 0)
            {
                throw new Exception("Ninguna remesa actualizada");
            }

        }

        /// <summary>
        /// Elimina un objeto en la tabla REMESAS
        /// </summary>
        public void eliminarRemesas(string instancia, int numEmpresa, int idremesa)
        {
            // Deletes only the header row. This method does not touch linereme or AgrLinereme rows
            // that reference the same idremesa; eliminarAgrLineremePorIdRemesa removes the groups
            // separately.
            var consulta = " DELETE [remesas]  WHERE      idremesa = @idremesa ";
            var parametros = new List<Parametro>();

            parametros.Add(new Parametro(System.Data.DbType.Int32, "idremesa", idremesa));

            var afectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        public DataTable obtenerListaRemesas(string instancia, int numEmpresa)
        {
            // Builds one summary row per remesa. The INNER JOINs mean a remesa with no linereme
            // lines, or whose lines point at no prevcobros row, does not appear. diario is 1 only
            // when every joined prevcobros row has diariocobro or diarioimpagado set: with 3 rows
            // of which 2 have diariocobro, the sum is 2 against a count of 3, so diario is 0.
            // cobrado takes the MIN of p.cobrado, ignoring NULLs, and becomes 0 only when all are
            // NULL. idbanco is NULL when no bank matches on both IBAN and banco.
            string query = "select r.idremesa,r.fecha as fecharemesa,isnull(r.banco,'') as banco,r.importe,isnull(r.IBAN,'') as IBAN,CAST(isnull(comentario,'') AS varchar(max)) as comentario, max(p.fechacobro) as fechacobro," +
                            @"  (case when sum(case when p.diariocobro is null and p.diarioimpagado is null then 0 else 1 end) = count(p.id) then 1
                              else 0 end) as diario,b.id as idbanco, ISNULL(min(p.cobrado),0) as cobrado,max(p.ctacobrado) as ctacobrado
                              from remesas r
                              inner join linereme lr on r.idremesa = lr.idremesa
                              inner join prevcobros p on lr.idprevcobros = p.id
                              left join bancos b on r.IBAN = b.IBAN and r.banco = b.banco
                              group by r.idremesa,r.fecha,r.banco,r.importe,cuentacorriente,r.IBAN,CAST(isnull(comentario,'')AS varchar(max)), b.id";
            // This query has no parameters, so the read overload without a parameter list is used.
            // The comentario expression is cast to varchar(max) both in the select list and in the
            // GROUP BY, and the two must stay identical for the grouping to be valid.
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query);

            return resultado;
        }

        /// <summary>
        /// Builds a remesas entity from a row of SELECT * on remesas. The column names read here
        /// must exist in any row passed in, or the indexer throws.
        /// </summary>
        private remesas getRemesasFromDataRow(DataRow fila)
        {
            var remesas = new remesas();

            // idremesa, fecha and linea are read with Convert, so a DBNull in any of them makes
            // the conversion throw instead of giving a default.
            remesas.idremesa = Convert.ToInt32(fila["idremesa"]);
            remesas.fecha = Convert.ToDateTime(fila["fecha"]);
            remesas.linea = Convert.ToInt32(fila["linea"]);
            // The remaining columns go through the factory's nullable helpers, so database NULLs
            // reach the entity as nulls.
            remesas.banco = FactoriaConexionSqlServer.getNullableString(fila["banco"]);
            remesas.cuentacorriente = FactoriaConexionSqlServer.getNullableString(fila["cuentacorriente"]);
            remesas.importe = FactoriaConexionSqlServer.getNullableDecimal(fila["importe"]);
            remesas.empresa = FactoriaConexionSqlServer.getNullableString(fila["empresa"]);
            remesas.nifempresa = FactoriaConexionSqlServer.getNullableString(fila["nifempresa"]);
            remesas.comentario = FactoriaConexionSqlServer.getNullableString(fila["comentario"]);
            remesas.IBAN = FactoriaConexionSqlServer.getNullableString(fila["IBAN"]);

            return remesas;
        }


        public remesas buscarRemesas(string instancia, int numEmpresa, int idremesa)
        {
            // Looks up one remesa by key and returns null when none exists, so callers must check
            // for null before using the result.
            var consulta = " SELECT * FROM [remesas]  WHERE      idremesa = @idremesa ";
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "idremesa", idremesa));

            var resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            // Only the first row is mapped. Because the filter is on idremesa, at most one row is
            // expected.
            if (resultado.Rows.Count > 0)
            {
                var fila = resultado.Rows[0];

                return getRemesasFromDataRow(fila);
            }
            else
            {
                return null;
            }

        }
       
        private List<Parametro> crearParametrosLinereme(linereme linereme)
        {
            List<Parametro> parameters = new List<Parametro>();
            

            parameters.Add(new Parametro(System.Data.DbType.DateTime, "fecha", linereme.fecha));
            parameters.Add(new Parametro(System.Data.DbType.Int32, "linea", linereme.linea));
            parameters.Add(new Parametro(System.Data.DbType.DateTime, "fechaven", linereme.fechaven));
            parameters.Add(new Parametro(System.Data.DbType.String, "nrecibo", linereme.nrecibo));
            parameters.Add(new Parametro(System.Data.DbType.Int32, "yearfact", linereme.yearfact));
            parameters.Add(new Parametro(System.Data.DbType.Decimal, "importe", linereme.importe));
            parameters.Add(new Parametro(System.Data.DbType.String, "nombre", linereme.nombre));
            parameters.Add(new Parametro(System.Data.DbType.String, "nif", linereme.nif));
            parameters.Add(new Parametro(System.Data.DbType.String, "domicilio", linereme.domicilio));
            parameters.Add(new Parametro(System.Data.DbType.String, "poblacion", linereme.poblacion));
            parameters.Add(new Parametro(System.Data.DbType.String, "codpostal", linereme.codpostal));
            parameters.Add(new Parametro(System.Data.DbType.String, "cuentabanco", linereme.cuentabanco));
            parameters.Add(new Parametro(System.Data.DbType.Int32, "factura", linereme.factura));
            parameters.Add(new Parametro(System.Data.DbType.DateTime, "fechalib", linereme.fechalib));
            parameters.Add(new Parametro(System.Data.DbType.String, "concepto", linereme.concepto));
            parameters.Add(new Parametro(System.Data.DbType.Int32, "codsubusu", linereme.codsubusu));
            parameters.Add(new Parametro(System.Data.DbType.Int32, "icodcli", linereme.icodcli));
            parameters.Add(new Parametro(System.Data.DbType.Int16, "cobrado", linereme.cobrado));
            parameters.Add(new Parametro(System.Data.DbType.Int16, "impagado", linereme.impagado));
            parameters.Add(new Parametro(System.Data.DbType.DateTime, "fechaimpagado", linereme.fechaimpagado));
            parameters.Add(new Parametro(System.Data.DbType.Int32, "asientoimpagado", linereme.asientoimpagado));
            parameters.Add(new Parametro(System.Data.DbType.Int32, "asientocobro", linereme.asientocobro));
            parameters.Add(new Parametro(System.Data.DbType.Int32, "lineacobro", linereme.lineacobro));
            parameters.Add(new Parametro(System.Data.DbType.DateTime, "fechacobro", linereme.fechacobro));
            parameters.Add(new Parametro(System.Data.DbType.Int32, "lineaimpagado", linereme.lineaimpagado));
            parameters.Add(new Parametro(System.Data.DbType.Decimal, "importeimpagado", linereme.importeimpagado));
            parameters.Add(new Parametro(System.Data.DbType.String, "observaciones", linereme.observaciones));
            parameters.Add(new Parametro(System.Data.DbType.String, "ctaimpagado", linereme.ctaimpagado));
            parameters.Add(new Parametro(System.Data.DbType.String, "tipologia1", linereme.tipologia1));
            parameters.Add(new Parametro(System.Data.DbType.String, "tipologia2", linereme.tipologia2));
            parameters.Add(new Parametro(System.Data.DbType.String, "tipologia3", linereme.tipologia3));
            parameters.Add(new Parametro(System.Data.DbType.String, "ctacobrado", linereme.ctacobrado));
            parameters.Add(new Parametro(System.Data.DbType.String, "tipoimpago", linereme.tipoimpago));
            parameters.Add(new Parametro(System.Data.DbType.String, "serie", linereme.serie));
            parameters.Add(new Parametro(System.Data.DbType.Int32, "idprevcobros", linereme.idprevcobros));
            parameters.Add(new Parametro(System.Data.DbType.Int16, "bproformarel", linereme.bproformarel));
            parameters.Add(new Parametro(System.Data.DbType.Int32, "inumproformarel", linereme.inumproformarel));
            parameters.Add(new Parametro(System.Data.DbType.Int32, "yearproformarel", linereme.yearproformarel));
            parameters.Add(new Parametro(System.Data.DbType.Int32, "codsubusuproformarel", linereme.codsubusuproformarel));
            parameters.Add(new Parametro(System.Data.DbType.Int32, "tipoproformarel", linereme.tipoproformarel));
            parameters.Add(new Parametro(System.Data.DbType.String, "tipologiarecibo", linereme.tipologiarecibo));
            parameters.Add(new Parametro(System.Data.DbType.Int32, "idremesa", linereme.idremesa));
            parameters.Add(new Parametro(System.Data.DbType.String, "IBAN", linereme.IBAN));
            parameters.Add(new Parametro(System.Data.DbType.String, "BicSwift", linereme.BicSwift));
            parameters.Add(new Parametro(System.Data.DbType.DateTime, "fmandato", linereme.fmandato));
            parameters.Add(new Parametro(System.Data.DbType.String, "nmandato", linereme.nmandato));
            parameters.Add(new Parametro(System.Data.DbType.String, "tadeudo", linereme.tadeudo));
            parameters.Add(new Parametro(System.Data.DbType.Int32, "idcentros", linereme.idcentros));
            // The Parametro is named idAgrLinereme, while the SQL statements write @idAgrLineReme
            // with a capital R. The mapper reads the entity's idAgrLineReme property.
            parameters.Add(new Parametro(System.Data.DbType.Int32, "idAgrLinereme", linereme.idAgrLineReme));
            return parameters;
        }

        /// <summary>
        /// Crea un objeto en la tabla LINEREME
        /// </summary>
        /// <param name="linereme">Instancia de la clase LINEREME</param>
        public void crearLinereme(string instancia, int numEmpresa, linereme linereme)
        {
            // Inserts one line exactly as given and returns nothing. Unlike crearRemesas, linea is
            // not computed here: the caller must set it first, for example with
            // obtenerMaxLineaLinereme, so that the five-column key fecha, linea, fechaven, nrecibo
            // and yearfact is filled.
            var consulta = " INSERT INTO [linereme]  " +
                          "  (     " +
                          "      fecha,     " +
                          "      linea,     " +
                          "      fechaven,     " +
                          "      nrecibo,     " +
                          "      yearfact,     " +
                          "      importe,     " +
                          "      nombre,     " +
                          "      nif,     " +
                          "      domicilio,     " +
                          "      poblacion,     " +
                          "      codpostal,     " +
                          "      cuentabanco,     " +
                          "      factura,     " +
                          "      fechalib,     " +
                          "      concepto,     " +
                          "      codsubusu,     " +
                          "      icodcli,     " +
                          "      cobrado,     " +
                          "      impagado,     " +
                          "      fechaimpagado,     " +
                          "      asientoimpagado,     " +
                          "      asientocobro,     " +
                          "      lineacobro,     " +
                          "      fechacobro,     " +
                          "      lineaimpagado,     " +
                          "      importeimpagado,     " +
                          "      observaciones,     " +
                          "      ctaimpagado,     " +
                          "      tipologia1,     " +
                          "      tipologia2,     " +
                          "      tipologia3,     " +
                          "      ctacobrado,     " +
                          "      tipoimpago,     " +
                          "      serie,     " +
                          "      idprevcobros,     " +
                          "      bproformarel,     " +
                          "      inumproformarel,     " +
                          "      yearproformarel,     " +
                          "      codsubusuproformarel,     " +
                          "      tipoproformarel,     " +
                          "      tipologiarecibo,     " +
                          "      idremesa,     " +
                          "      IBAN,     " +
                          "      BicSwift,     " +
                          "      fmandato,     " +
                          "      nmandato,     " +
                          "      tadeudo,     " +
                          "      idcentros,     " +
                          "      idAgrLineReme" +
                          "  )  VALUES  " +
                          "  (     " +
                          "      @fecha,     " +
                          "      @linea,     " +
                          "      @fechaven,     " +
                          "      @nrecibo,     " +
                          "      @yearfact,     " +
                          "      @importe,     " +
                          "      @nombre,     " +
                          "      @nif,     " +
                          "      @domicilio,     " +
                          "      @poblacion,     " +
                          "      @codpostal,     " +
                          "      @cuentabanco,     " +
                          "      @factura,     " +
                          "      @fechalib,     " +
                          "      @concepto,     " +
                          "      @codsubusu,     " +
                          "      @icodcli,     " +
                          "      @cobrado,     " +
                          "      @impagado,     " +
                          "      @fechaimpagado,     " +
                          "      @asientoimpagado,     " +
                          "      @asientocobro,     " +
                          "      @lineacobro,     " +
                          "      @fechacobro,     " +
                          "      @lineaimpagado,     " +
                          "      @importeimpagado,     " +
                          "      @observaciones,     " +
                          "      @ctaimpagado,     " +
                          "      @tipologia1,     " +
                          "      @tipologia2,     " +
                          "      @tipologia3,     " +
                          "      @ctacobrado,     " +
                          "      @tipoimpago,     " +
                          "      @serie,     " +
                          "      @idprevcobros,     " +
                          "      @bproformarel,     " +
                          "      @inumproformarel,     " +
                          "      @yearproformarel,     " +
                          "      @codsubusuproformarel,     " +
                          "      @tipoproformarel,     " +
                          "      @tipologiarecibo,     " +
                          "      @idremesa,     " +
                          "      @IBAN,     " +
                          "      @BicSwift,     " +
                          "      @fmandato,     " +
                          "      @nmandato,     " +
                          "      @tadeudo,     " +
                          "      @idcentros,     " +
                          "      @idAgrLineReme" +
                          "  ) ";
            
            // The shared parameter list holds one entry for every column named in the INSERT, so
            // the statement and crearParametrosLinereme must change together.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta,
                   crearParametrosLinereme(linereme));
        }


        /// <summary>
        /// Actualiza un objeto en la tabla LINEREME
        /// </summary>
        /// <param name="linereme">Instancia de la clase LINEREME</param>
        public void actualizarLineremePrevCobro(string instancia, int numEmpresa, linereme linereme, int idprevcobros)
        {
            // The WHERE clause matches on the idprevcobros argument alone, so every line tied to
            // that collection is overwritten with the same values, linereme.idprevcobros included.
            // fecha, linea, fechaven and nrecibo are not changed.
            var consulta = " UPDATE [linereme] SET      importe = @importe,      nombre = @nombre,      nif = @nif,      domicilio = @domicilio,      poblacion = @poblacion,      codpostal = @codpostal,      cuentabanco = @cuentabanco,      factura = @factura,      fechalib = @fechalib,      concepto = @concepto,      codsubusu = @codsubusu,      yearfact = @yearfact,      icodcli = @icodcli,      cobrado = @cobrado,      impagado = @impagado,      fechaimpagado = @fechaimpagado,      asientoimpagado = @asientoimpagado,      asientocobro = @asientocobro,      lineacobro = @lineacobro,      fechacobro = @fechacobro,      lineaimpagado = @lineaimpagado,      importeimpagado = @importeimpagado,      observaciones = @observaciones,      ctaimpagado = @ctaimpagado,      tipologia1 = @tipologia1,      tipologia2 = @tipologia2,      tipologia3 = @tipologia3,      ctacobrado = @ctacobrado,      tipoimpago = @tipoimpago,      serie = @serie,      idprevcobros = @idprevcobros,      bproformarel = @bproformarel,      inumproformarel = @inumproformarel,      yearproformarel = @yearproformarel,      codsubusuproformarel = @codsubusuproformarel,      tipoproformarel = @tipoproformarel,      tipologiarecibo = @tipologiarecibo,      idremesa = @idremesa,      IBAN = @IBAN,      BicSwift = @BicSwift,      fmandato = @fmandato,      nmandato = @nmandato,      tadeudo = @tadeudo,      idcentros = @idcentros,      idAgrLineReme = @idAgrLineReme  WHERE      idprevcobros = @idprevcobrosActual";

            // The shared list already contains an idprevcobros entry holding the entity's value,
            // which feeds the SET clause. The WHERE clause needs the current value under a
            // different name.
            List<Parametro> parametros = crearParametrosLinereme(linereme);
            // idprevcobrosActual carries the argument used to find the rows. This lets the same
            // call move those lines to a different idprevcobros, taken from the entity.
            parametros.Add(new Parametro(DbType.Int32, "idprevcobrosActual", idprevcobros));
            var afectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta,
                   parametros);
        }

        /// <summary>
        /// Updates the line found by the entity's own five key values, so this method cannot change
        /// fecha, linea, fechaven, nrecibo or yearfact; they are used only for matching. yearfact
        /// is also absent from the SET clause. actualizarCamposFacturaEnLineReme is the method that
        /// rewrites key fields.
        /// </summary>
        public void actualizarLinereme(string instancia, int numEmpresa, linereme linereme)
        {
            var consulta = " UPDATE [linereme] SET      importe = @importe,      nombre = @nombre,      nif = @nif,      domicilio = @domicilio,      poblacion = @poblacion,      codpostal = @codpostal,      cuentabanco = @cuentabanco,      factura = @factura,      fechalib = @fechalib,      concepto = @concepto,      codsubusu = @codsubusu,      icodcli = @icodcli,      cobrado = @cobrado,      impagado = @impagado,      fechaimpagado = @fechaimpagado,      asientoimpagado = @asientoimpagado,      asientocobro = @asientocobro,      lineacobro = @lineacobro,      fechacobro = @fechacobro,      lineaimpagado = @lineaimpagado,      importeimpagado = @importeimpagado,      observaciones = @observaciones,      ctaimpagado = @ctaimpagado,      tipologia1 = @tipologia1,      tipologia2 = @tipologia2,      tipologia3 = @tipologia3,      ctacobrado = @ctacobrado,      tipoimpago = @tipoimpago,      serie = @serie,      idprevcobros = @idprevcobros,      bproformarel = @bproformarel,      inumproformarel = @inumproformarel,      yearproformarel = @yearproformarel,      codsubusuproformarel = @codsubusuproformarel,      tipoproformarel = @tipoproformarel,      tipologiarecibo = @tipologiarecibo,      idremesa = @idremesa,      IBAN = @IBAN,      BicSwift = @BicSwift,      fmandato = @fmandato,      nmandato = @nmandato,      tadeudo = @tadeudo,      idcentros = @idcentros,      idAgrLineReme = @idAgrLineReme  WHERE      fecha = @fecha AND       linea = @linea AND       fechaven = @fechaven AND       nrecibo = @nrecibo AND       yearfact = @yearfact ";

            // The affected-row count is ignored: if the key matches no line, the call does nothing
            // and raises no error.
            var afectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta,
                   crearParametrosLinereme(linereme));
        }


        /// <summary>
        /// Elimina un objeto en la tabla LINEREME
        /// </summary>
        public void eliminarLinereme(string instancia, int numEmpresa, DateTime fecha, int linea, DateTime fechaven, string nrecibo, int yearfact)
        {
            // The row is identified by the same five-column key used by actualizarLinereme and
            // buscarLinereme.
            var consulta = " DELETE [linereme]  WHERE      fecha = @fecha AND       linea = @linea AND       fechaven = @fechaven AND       nrecibo = @nrecibo AND       yearfact = @yearfact ";
            var parametros = new List<Parametro>();

            parametros.Add(new Parametro(System.Data.DbType.DateTime, "fecha", fecha));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(System.Data.DbType.DateTime, "fechaven", fechaven));
            parametros.Add(new Parametro(System.Data.DbType.String, "nrecibo", nrecibo));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "yearfact", yearfact));

            var afectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }


        /// <summary>
        /// Builds a linereme entity from a row of SELECT * on linereme. Key columns and codsubusu
        /// use strict conversions; every other column goes through the nullable helpers.
        /// </summary>
        private linereme getLineremeFromDataRow(DataRow fila)
        {
            var linereme = new linereme();

            linereme.fecha = Convert.ToDateTime(fila["fecha"]);
            linereme.linea = Convert.ToInt32(fila["linea"]);
            linereme.fechaven = Convert.ToDateTime(fila["fechaven"]);
            // Convert.ToString turns a DBNull into an empty string rather than null, so nrecibo is
            // never null after mapping.
            linereme.nrecibo = Convert.ToString(fila["nrecibo"]);
            linereme.yearfact = Convert.ToInt32(fila["yearfact"]);
            linereme.importe = FactoriaConexionSqlServer.getNullableDecimal(fila["importe"]);
            linereme.nombre = FactoriaConexionSqlServer.getNullableString(fila["nombre"]);
            linereme.nif = FactoriaConexionSqlServer.getNullableString(fila["nif"]);
            linereme.domicilio = FactoriaConexionSqlServer.getNullableString(fila["domicilio"]);
            linereme.poblacion = FactoriaConexionSqlServer.getNullableString(fila["poblacion"]);
            linereme.codpostal = FactoriaConexionSqlServer.getNullableString(fila["codpostal"]);
            linereme.cuentabanco = FactoriaConexionSqlServer.getNullableString(fila["cuentabanco"]);
            linereme.factura = FactoriaConexionSqlServer.getNullableInt(fila["factura"]);
            linereme.fechalib = FactoriaConexionSqlServer.getNullableDateTime(fila["fechalib"]);
            linereme.concepto = FactoriaConexionSqlServer.getNullableString(fila["concepto"]);
            // codsubusu is converted strictly, unlike the neighbouring columns, so a NULL here
            // makes the mapping throw.
            linereme.codsubusu = Convert.ToInt32(fila["codsubusu"]);
            linereme.icodcli = FactoriaConexionSqlServer.getNullableInt(fila["icodcli"]);
            linereme.cobrado = FactoriaConexionSqlServer.getNullableShort(fila["cobrado"]);
            linereme.impagado = FactoriaConexionSqlServer.getNullableShort(fila["impagado"]);
            linereme.fechaimpagado = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaimpagado"]);
            linereme.asientoimpagado = FactoriaConexionSqlServer.getNullableInt(fila["asientoimpagado"]);
            linereme.asientocobro = FactoriaConexionSqlServer.getNullableInt(fila["asientocobro"]);
            linereme.lineacobro = FactoriaConexionSqlServer.getNullableInt(fila["lineacobro"]);
            linereme.fechacobro = FactoriaConexionSqlServer.getNullableDateTime(fila["fechacobro"]);
            linereme.lineaimpagado = FactoriaConexionSqlServer.getNullableInt(fila["lineaimpagado"]);
            linereme.importeimpagado = FactoriaConexionSqlServer.getNullableDecimal(fila["importeimpagado"]);
            linereme.observaciones = FactoriaConexionSqlServer.getNullableString(fila["observaciones"]);
            linereme.ctaimpagado = FactoriaConexionSqlServer.getNullableString(fila["ctaimpagado"]);
            linereme.tipologia1 = FactoriaConexionSqlServer.getNullableString(fila["tipologia1"]);
            linereme.tipologia2 = FactoriaConexionSqlServer.getNullableString(fila["tipologia2"]);
            linereme.tipologia3 = FactoriaConexionSqlServer.getNullableString(fila["tipologia3"]);
            linereme.ctacobrado = FactoriaConexionSqlServer.getNullableString(fila["ctacobrado"]);
            linereme.tipoimpago = FactoriaConexionSqlServer.getNullableString(fila["tipoimpago"]);
            linereme.serie = FactoriaConexionSqlServer.getNullableString(fila["serie"]);
            linereme.idprevcobros = FactoriaConexionSqlServer.getNullableInt(fila["idprevcobros"]);
            linereme.bproformarel = FactoriaConexionSqlServer.getNullableShort(fila["bproformarel"]);
            linereme.inumproformarel = FactoriaConexionSqlServer.getNullableInt(fila["inumproformarel"]);
            linereme.yearproformarel = FactoriaConexionSqlServer.getNullableInt(fila["yearproformarel"]);
            linereme.codsubusuproformarel = FactoriaConexionSqlServer.getNullableInt(fila["codsubusuproformarel"]);
            linereme.tipoproformarel = FactoriaConexionSqlServer.getNullableInt(fila["tipoproformarel"]);
            linereme.tipologiarecibo = FactoriaConexionSqlServer.getNullableString(fila["tipologiarecibo"]);
            linereme.idremesa = FactoriaConexionSqlServer.getNullableInt(fila["idremesa"]);
            linereme.IBAN = FactoriaConexionSqlServer.getNullableString(fila["IBAN"]);
            linereme.BicSwift = FactoriaConexionSqlServer.getNullableString(fila["BicSwift"]);
            linereme.fmandato = FactoriaConexionSqlServer.getNullableDateTime(fila["fmandato"]);
            linereme.nmandato = FactoriaConexionSqlServer.getNullableString(fila["nmandato"]);
            linereme.tadeudo = FactoriaConexionSqlServer.getNullableString(fila["tadeudo"]);
            linereme.idcentros = FactoriaConexionSqlServer.getNullableInt(fila["idcentros"]);
            linereme.idAgrLineReme = FactoriaConexionSqlServer.getNullableInt(fila["idAgrLineReme"]);

            // idrecibo is read here but does not appear in crearParametrosLinereme or in any
            // INSERT or UPDATE of this class. Any row passed in must therefore include that
            // column, which SELECT * on linereme supplies.
            linereme.idRecibo = Convert.ToInt32(fila["idrecibo"]);
           
            return linereme;
        }


        public linereme buscarLinereme(string instancia, int numEmpresa, DateTime fecha, int linea, DateTime fechaven, string nrecibo, int yearfact)
        {
            // Fetches a single line by its five-column key and returns null when there is no
            // match.
            var consulta = " SELECT * FROM [linereme]  WHERE      fecha = @fecha AND       linea = @linea AND       fechaven = @fechaven AND       nrecibo = @nrecibo AND       yearfact = @yearfact ";
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.DateTime, "fecha", fecha));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(System.Data.DbType.DateTime, "fechaven", fechaven));
            parametros.Add(new Parametro(System.Data.DbType.String, "nrecibo", nrecibo));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "yearfact", yearfact));

            var resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            // When more than one row matches, only the first row returned is mapped.
            if (resultado.Rows.Count > 0)
            {
                var fila = resultado.Rows[0];

                return getLineremeFromDataRow(fila);
            }
            else
            {
                return null;
            }

        }
        /// <summary>
        /// Returns true when a line with the same five key values already exists but belongs to a
        /// different prevcobros. This lets a caller check for a clash while ignoring the line that
        /// belongs to the current collection.
        /// </summary>
        public bool existeLinereme(string instancia, int numEmpresa, DateTime fecha, int linea, DateTime fechaven, string nrecibo, int yearfact, int idPrevCobros)
        {
            // Under SQL comparison rules, a row whose idprevcobros is NULL fails the <> test, so
            // such rows never count as existing.
            string consulta = " SELECT nrecibo FROM [linereme]  WHERE      fecha = @fecha AND  "+
                               "   linea = @linea AND       fechaven = @fechaven AND       nrecibo = @nrecibo AND       yearfact = @yearfact AND" + 
                              "  idprevcobros <> @idPrevCobros ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.DateTime, "fecha", fecha));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(System.Data.DbType.DateTime, "fechaven", fechaven));
            parametros.Add(new Parametro(System.Data.DbType.String, "nrecibo", nrecibo));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "idPrevCobros", idPrevCobros));

            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            // Only the number of rows matters; the selected nrecibo values are not used.
            return resultado.Rows.Count > 0;
        }

        public DataTable ObtenerLineremesDeRemesa(string instancia, int numEmpresa, DateTime? fecha, int? linea, int idRemesa)
        {
            // When both fecha and linea are given, the WHERE clause matches lines with that fecha
            // and linea OR lines whose idremesa equals the id. If either one is null, the OR
            // branch is left out, and only lines with that idremesa are returned.
            var consulta = " SELECT * FROM [linereme]  WHERE " + ((fecha.HasValue && linea.HasValue) ? " (fecha = @fecha AND linea = @linea) OR " : "") +
                "     idremesa = @idremesa ";
            var parametros = new List<Parametro>();
            
            // fecha and linea are always added to the parameter list, even when the SQL text does
            // not reference them. In that case their values may be null.
            parametros.Add(new Parametro(System.Data.DbType.DateTime, "fecha", fecha));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "idremesa", idRemesa));

            var resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            return resultado;
        }

        /// <summary>
        /// Maps the rows from ObtenerLineremesDeRemesa into entities. It returns null instead of an
        /// empty list when no line matches, so callers must check for null before iterating.
        /// </summary>
        public List<linereme> buscarLineremesDeRemesa(string instancia, int numEmpresa, DateTime? fecha, int? linea, int idremesa)
        {
            var resultado = ObtenerLineremesDeRemesa(instancia, numEmpresa, fecha, linea, idremesa);

            if (resultado.Rows.Count > 0)
            {
                List<linereme> lista = new List<linereme>();
                foreach (DataRow fila in resultado.Rows)
                {
                    lista.Add(getLineremeFromDataRow(fila));
                }

                return lista;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Lists every line that belongs to one AgrLinereme group. Like buscarLineremesDeRemesa, it
        /// returns null when the group has no lines.
        /// </summary>
        public List<linereme> buscarLineremesDeRemesaPorIdAgrLinereme(string instancia, int numEmpresa, int idAgrLinereme)
        {
            var consulta = " SELECT * FROM [linereme]  WHERE      idAgrLinereme = @idAgrLinereme ";
            var parametros = new List<Parametro>();

            parametros.Add(new Parametro(System.Data.DbType.Int32, "idAgrLinereme", idAgrLinereme));

            var resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            if (resultado.Rows.Count > 0)
            {
                List<linereme> lista = new List<linereme>();
                foreach (DataRow fila in resultado.Rows)
                {
                    lista.Add(getLineremeFromDataRow(fila));
                }

                return lista;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Finds the line linked to a prevcobros id. The query has no ORDER BY, so if several lines
        /// share the id, which one is returned depends on the database.
        /// </summary>
        public linereme buscarLineremeDePrevcobro(string instancia, int numEmpresa, int idprevcobros)
        {
            var consulta = " SELECT * FROM [linereme]  WHERE      idprevcobros = @idprevcobros ";
            var parametros = new List<Parametro>();

            parametros.Add(new Parametro(System.Data.DbType.Int32, "idprevcobros", idprevcobros));

            var resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            if (resultado.Rows.Count > 0)
            {
                var fila = resultado.Rows[0];

                return getLineremeFromDataRow(fila);
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Reverts a recorded collection on a linereme line. It finds the line from the invoice and
        /// collection data held in fracobro, clears its collection fields, and, when bRemesaDiario
        /// is true, sends the remesa to ServicioContabilidad.EnviarCobroRemesaADiario. The final
        /// true argument goes to that service as well as the fracobro.asiento value.
        /// </summary>
        public void DesmarcarCobroDeLinereme(string instancia, int numEmpresa, int ejercicio, fracobro fracobro, bool bRemesaDiario)
        {
           
            // -1 stays as the idremesa when no line matches or the matched line has no idremesa.
            // That value is still passed to the accounting call below when bRemesaDiario is true.
            int idremesa = -1;
            
            // Matches on yearfact, factura, codsubusu and serie from fracobro, plus lineacobro and
            // fechacobro. The clause for asientocobro is appended below. The fixed text ends in a
            // space, so the appended AND joins correctly.
            var consulta = "SELECT * FROM linereme WHERE yearfact = @iyearfact AND factura = @inumfactura AND " +
                 " codsubusu = @icodsubusu AND serie = @sserie AND lineacobro = @ilineacobro AND fechacobro = @dfechacobro ";
            var parametros = new List<Parametro>();

            // fracobro.diario equal to 'S' means the collection has a journal entry, so the line
            // is found by that asiento number. Any other value matches only lines whose
            // asientocobro is NULL.
            if (fracobro.diario == 'S')
            {
                consulta += "AND asientocobro = @iasiento";
                parametros.Add(new Parametro(System.Data.DbType.Int32, "iasiento", fracobro.asiento));
            }
            else
            {
                consulta += "AND asientocobro IS null";
            }

            // These parameters are added after the asiento branch. Order does not matter because
            // they are bound by name.
            parametros.Add(new Parametro(System.Data.DbType.Int32, "iyearfact", fracobro.yearfact));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "inumfactura", fracobro.inumfactura));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "icodsubusu", fracobro.codsubusu));
            parametros.Add(new Parametro(System.Data.DbType.String, "sserie", fracobro.serie));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "ilineacobro", fracobro.linea));
            parametros.Add(new Parametro(System.Data.DbType.DateTime, "dfechacobro", fracobro.fecha));

            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            // Only the first matching line is reverted. Any further rows returned by the query are
            // left unchanged.
            if (resultado.Rows.Count > 0)
            {
                DataRow fila = resultado.Rows[0];
                // idremesa is read directly from the row, before mapping, so the -1 fallback can
                // be applied when the column is NULL.
                idremesa = FactoriaConexionSqlServer.getNullableInt(fila["idremesa"]) ?? -1;
                linereme linereme = getLineremeFromDataRow(fila);
                // cobrado, fechacobro, lineacobro and asientocobro are cleared together, which
                // puts the line back into the uncollected state that the query methods below
                // filter on with isnull(cobrado,0)=1.
                linereme.cobrado = null;
                linereme.fechacobro = null;
                linereme.lineacobro = null;
                linereme.asientocobro = null;

                // actualizarLinereme writes every non-key column back, so all other fields keep
                // the values just read from the row.
                actualizarLinereme(instancia, numEmpresa, linereme);
            }

            // The accounting call runs whether or not a line was found, using the last asiento
            // held in fracobro and the ejercicio passed in.
            if (bRemesaDiario)
            {

                ServicioContabilidad.EnviarCobroRemesaADiario(instancia, numEmpresa, idremesa, fracobro.asiento, ejercicio, true);
                
            }
        }


        /// <summary>
        /// Returns the distinct ctacobrado values of the collected lines (cobrado 1) of a remesa
        /// whose fechacobro falls in year ejercicio. With basiento true it keeps only lines posted
        /// under the given asiento; with false it keeps only lines with no asiento. It returns null
        /// when nothing matches.
        /// </summary>
        public List<string> BuscarCuentaCobroRemesa(string instancia, int numEmpresa, int idremesa, int asiento, int ejercicio, bool basiento = true)
        {
            string consulta = "";
            List<Parametro> parametros = new List<Parametro>();
            if (basiento)
            {
                consulta = " select distinct(ctacobrado) from linereme where idremesa = @idremesa and year(fechacobro) = @ejercicio  and asientocobro = @asiento and isnull(cobrado,0) = 1 ";

                // The asiento parameter is added only in the branch whose SQL references it.
                parametros.Add(new Parametro(System.Data.DbType.Int32, "asiento", asiento));
            }
            else
            {
                // In this branch the asiento argument is not used: lines are selected by
                // asientocobro IS NULL.
                consulta = " select distinct(ctacobrado) from linereme where idremesa=@idremesa and year(fechacobro)=@ejercicio  and asientocobro is null and isnull(cobrado,0)=1 ";
            }
            parametros.Add(new Parametro(System.Data.DbType.Int32, "idremesa", idremesa));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "ejercicio", ejercicio));

            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            if (resultado.Rows.Count > 0)
            {
                List<string> listaretorno = new List<string>();
                foreach (DataRow fila in resultado.Rows)
                {
                    // DataRow values are turned into text with ToString, so a NULL ctacobrado
                    // shows up as an empty string in the list.
                    listaretorno.Add(fila["ctacobrado"].ToString());
                }
                return listaretorno;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the distinct client accounting accounts for the same set of collected lines as
        /// BuscarCuentaCobroRemesa, again split by basiento into lines posted under the given
        /// asiento or lines with no asiento. It returns null when none match.
        /// </summary>
        public List<string> BuscarCuentaClienteRemesa(string instancia, int numEmpresa, int idremesa, int asiento, int ejercicio, bool basiento = true)
        {
            string consulta = "";
            
            List<Parametro> parametros = new List<Parametro>();

            if (basiento)
            {
                // The account comes from facturas.cueconcli when present, otherwise from
                // proforma.cueconcli, otherwise from clientes.cuencont. Facturas is joined on
                // serie equality, so a line with NULL serie never matches an invoice. The proforma
                // join applies only when linereme.serie is NULL and tipoprof is 1. A line with a
                // serie therefore resolves through facturas; one without a serie resolves through
                // proforma, and otherwise through the client record.
                consulta = " select distinct( " +
                                "case when facturas.cueconcli is null " +
                                "then " +
                                "case when proforma.cueconcli is null " +
                                "then clientes.cuencont " +
                                "else proforma.cueconcli " +
                                "end " +
                                "else facturas.cueconcli " +
                                "end) " +
                                "as cuentacontablecli " +
                                "from linereme " +
                                "left join facturas " +
                                "on facturas.inumfactura=linereme.factura and facturas.yearfact=linereme.yearfact " +
                                "and facturas.codsubusu=linereme.codsubusu and facturas.serie=linereme.serie " +
                                "left join proforma " +
                                "on proforma.inumfactura=linereme.factura and proforma.yearfact=linereme.yearfact " +
                                "and proforma.codsubusu=linereme.codsubusu and proforma.tipoprof=1 and linereme.serie is null " +
                                "left join clientes on clientes.icodcli=linereme.icodcli " +
                                "where linereme.idremesa = @idremesa and year(linereme.fechacobro )= @ejercicio " +
                                "and linereme.asientocobro = @asiento and isnull(linereme.cobrado,0)=1 ";

                // The asiento parameter is added only here, where the SQL text filters on
                // @asiento.
                parametros.Add(new Parametro(System.Data.DbType.Int32, "asiento", asiento));

            }
            else
            {
                // Same account resolution and joins as the branch above, but restricted to
                // collected lines that have no asientocobro.
                consulta = " select distinct(" +
                                                "  case when facturas.cueconcli is null " +
                                                "  then " +
                                                "  case when proforma.cueconcli is null " +
                                                "  then clientes.cuencont " +
                                                "  else proforma.cueconcli " +
                                                "  end " +
                                                "  else facturas.cueconcli " +
                                                "  end) " +
                                                "  as cuentacontablecli " +
                                                "  from linereme " +
                                                "  left join facturas " +
                                                "  on facturas.inumfactura=linereme.factura and facturas.yearfact=linereme.yearfact " +
                                                "  and facturas.codsubusu=linereme.codsubusu and facturas.serie=linereme.serie " +
                                                "  left join proforma " +
                                                "  on proforma.inumfactura=linereme.factura and proforma.yearfact=linereme.yearfact " +
                                                "  and proforma.codsubusu=linereme.codsubusu and proforma.tipoprof=1 and linereme.serie is null " +
                                                "  left join clientes on clientes.icodcli=linereme.icodcli " +
                                                "  where linereme.idremesa=@idremesa and year(linereme.fechacobro)=@ejercicio " +
                                                "  and linereme.asientocobro is null and isnull(linereme.cobrado,0)=1 ";
            }

            parametros.Add(new Parametro(System.Data.DbType.Int32, "idremesa", idremesa));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "ejercicio", ejercicio));
            
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            if (resultado.Rows.Count > 0)
            {
                List<string> listaretorno = new List<string>();
                foreach (DataRow fila in resultado.Rows)
                {
                    // Distinct values are taken after resolution, so two lines whose accounts come
                    // from different tables but hold the same value appear once.
                    listaretorno.Add(fila["cuentacontablecli"].ToString());
                }
                return listaretorno;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the distinct collection dates of a remesa's collected lines in year ejercicio.
        /// It returns null when the query finds no rows.
        /// </summary>
        public List<DateTime> BuscarFechaCobroRemesa(string instancia, int numEmpresa, int idremesa, int asiento, int ejercicio, bool basiento = true)
        {
            string consulta = "";

            
            if (basiento)
            {
                // With basiento true, an asiento of -1 leaves out the asiento filter entirely, so
                // every collected line of that year counts. Any other value keeps only lines
                // posted under that asiento.
                consulta = $" select distinct(fechacobro) " +
                                $"from linereme " +
                                $"where idremesa = @idremesa and year(fechacobro) = @ejercicio " +
                                $"{(asiento != -1 ? "and asientocobro = @asiento" : "")} and isnull(cobrado,0)=1 ";

            }
            else
            {
                // The unposted branch always filters on asientocobro IS NULL, whatever asiento
                // holds.
                consulta = "select distinct(fechacobro) " +
                                "from linereme " +
                                "where idremesa=@idremesa and year(fechacobro)=@ejercicio " +
                                "and asientocobro is null and isnull(cobrado,0)=1 ";

            }

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(System.Data.DbType.Int32, "idremesa", idremesa));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "ejercicio", ejercicio));
            // The asiento parameter is bound whenever asiento is not -1, even in the unposted
            // branch whose SQL does not reference @asiento.
            if (asiento != -1)
                parametros.Add(new Parametro(System.Data.DbType.Int32, "asiento", asiento));
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            if (resultado.Rows.Count > 0)
            {
                List<DateTime> listaretorno = new List<DateTime>();
                foreach (DataRow fila in resultado.Rows)
                {
                    // NULL dates are skipped, so the returned list can be shorter than the row
                    // count.
                    DateTime? dt = FactoriaConexionSqlServer.getNullableDateTime(fila["fechacobro"]);
                    if (dt != null)
                        listaretorno.Add((DateTime)dt);
                }
                return listaretorno;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns one row per ctacobrado with the summed amount of a remesa's collected lines on
        /// one exact fechacobro. basiento chooses between lines posted under the given asiento and
        /// lines with no asiento.
        /// </summary>
        public DataTable obtenerImportePorCtaCobradoRemesa(string instancia, int numEmpresa, int idremesa, int asiento, int ejercicio, DateTime fechacobro, bool basiento = true)
        {
            string consulta = "";
            List<Parametro> parametros = new List<Parametro>();
            if (basiento)
            {
                // Each line is rounded to 2 decimals before summing. For two lines of 10.005, this
                // gives 10.01 + 10.01 = 20.02, where rounding the total would give 20.01.
                consulta = " select SUM(round(importe,2)) as importe,ctacobrado from linereme" +
                                " where idremesa = @idremesa and year(fechacobro) = @ejercicio" +
                                " and asientocobro = @asiento and isnull(cobrado,0)=1 and fechacobro = @fechacobro" +
                                " group by ctacobrado ";

                parametros.Add(new Parametro(System.Data.DbType.Int32, "asiento", asiento));
            }
            else
            {
                consulta = " select SUM(round(importe,2)) as importe,ctacobrado from linereme where idremesa=@idremesa and year(fechacobro)=@ejercicio" +
                " and asientocobro is null and isnull(cobrado,0)=1 and fechacobro=@fechacobro " +
                " group by ctacobrado ";
            }

            // fechacobro is compared with DateTime equality, so the time part of the argument must
            // match the stored value exactly.
            parametros.Add(new Parametro(System.Data.DbType.Int32, "idremesa", idremesa));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "ejercicio", ejercicio));
            parametros.Add(new Parametro(System.Data.DbType.DateTime, "fechacobro", fechacobro));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Returns the collected lines of a remesa on one fechacobro, one row per line and not
        /// aggregated. Each row carries the resolved client account (from facturas, then proforma,
        /// then clientes), invoice identifiers and the collection account aliased scuentacp.
        /// </summary>
        public DataTable obtenerImportePorCtaClienteRemesa(string instancia, int numEmpresa, int idremesa, int asiento, int ejercicio, DateTime fechacobro, bool basiento = true)
        {
            string consulta = "";
            List<Parametro> parametros = new List<Parametro>();
            if (basiento)
            {
                // Columns taken from facturas (origen, inumexp, iyear, icodemisor, fechaconta as
                // dffactura) are NULL for lines that have no matching invoice, such as proforma
                // lines with a NULL serie. linereme.codsubusu is selected twice.
                consulta = " select round(importe,2) as importe, " +
                                " case when facturas.cueconcli is null " +
                                " then " +
                                " case when proforma.cueconcli is null " +
                                " then clientes.cuencont " +
                                " else proforma.cueconcli " +
                                " end " +
                                " else facturas.cueconcli " +
                                " end " +
                                " as cuentacontablecli,linereme.nrecibo,linereme.codsubusu,linereme.icodcli,facturas.origen, " +
                                " linereme.serie,linereme.yearfact,linereme.factura,linereme.codsubusu,linereme.lineacobro,facturas.inumexp,facturas.iyear, " +
                                " linereme.asientocobro,linereme.idprevcobros, " +
                                " facturas.icodemisor as icodemisor, " +
                                " facturas.fechaconta as dffactura,linereme.ctacobrado as scuentacp " +
                                " from linereme " +
                                " left join facturas" +
                                " on facturas.inumfactura=linereme.factura and facturas.yearfact=linereme.yearfact " +
                                " and facturas.codsubusu=linereme.codsubusu and facturas.serie=linereme.serie " +
                                " left join proforma " +
                                " on proforma.inumfactura=linereme.factura and proforma.yearfact=linereme.yearfact " +
                                " and proforma.codsubusu=linereme.codsubusu and proforma.tipoprof=1 and linereme.serie is null " +
                                " left join clientes on clientes.icodcli=linereme.icodcli " +
                                " where linereme.idremesa = @idremesa and year(linereme.fechacobro) = @ejercicio " +
                                " and linereme.asientocobro = @asiento and isnull(linereme.cobrado,0)=1 and linereme.fechacobro = @fechacobro ";

                // The asiento parameter is added only in the posted branch, whose SQL references
                // @asiento.
                parametros.Add(new Parametro(System.Data.DbType.Int32, "asiento", asiento));

            }
            else
            {
                // Same columns and joins as the posted branch, but only for collected lines whose
                // asientocobro is NULL.
                consulta = " select round(importe,2) as importe," +
                                "  case when facturas.cueconcli is null " +
                                "  then " +
                                "  case when proforma.cueconcli is null " +
                                "  then clientes.cuencont " +
                                "  else proforma.cueconcli " +
                                "  end " +
                                "  else facturas.cueconcli " +
                                "  end " +
                                "  as cuentacontablecli,linereme.nrecibo,linereme.codsubusu,linereme.icodcli,facturas.origen, " +
                                "  linereme.serie,linereme.yearfact,linereme.factura,linereme.codsubusu,linereme.lineacobro,facturas.inumexp,facturas.iyear, " +
                                "  linereme.asientocobro,linereme.idprevcobros, " +
                                "  facturas.icodemisor as icodemisor, " +
                                "  facturas.fechaconta as dffactura,linereme.ctacobrado as scuentacp " +
                                "  from linereme " +
                                "  left join facturas " +
                                "  on facturas.inumfactura=linereme.factura and facturas.yearfact=linereme.yearfact " +
                                "  and facturas.codsubusu=linereme.codsubusu and facturas.serie=linereme.serie " +
                                "  left join proforma " +
                                "  on proforma.inumfactura=linereme.factura and proforma.yearfact=linereme.yearfact " +
                                "  and proforma.codsubusu=linereme.codsubusu and proforma.tipoprof=1 and linereme.serie is null " +
                                "  left join clientes on clientes.icodcli=linereme.icodcli " +
                                "  where linereme.idremesa=@idremesa and year(linereme.fechacobro)=@ejercicio " +
                                "  and linereme.asientocobro is null and isnull(linereme.cobrado,0)=1 and linereme.fechacobro=@fechacobro ";
            }

            // Parameters shared by both branches are added after the branch-specific asiento
            // entry.
            parametros.Add(new Parametro(System.Data.DbType.Int32, "idremesa", idremesa));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "ejercicio", ejercicio));
            parametros.Add(new Parametro(System.Data.DbType.DateTime, "fechacobro", fechacobro));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }


        

        #region Tabla AgrLinereme CRUD
        
        /// <summary>
        /// Maps the AgrLinereme fields, id included, to Parametro entries. The UPDATE matches on
        /// id; the INSERT leaves id out because the database generates it.
        /// </summary>
        private List<Parametro> crearParametrosAgrLinereme(AgrLinereme agrLinereme)
        {
            List<Parametro> parameters = new List<Parametro>();
            

            parameters.Add(new Parametro(System.Data.DbType.Int32, "id", agrLinereme.id));
            parameters.Add(new Parametro(System.Data.DbType.Int32, "idremesa", agrLinereme.idremesa));
            parameters.Add(new Parametro(System.Data.DbType.String, "nombre", agrLinereme.nombre));
            parameters.Add(new Parametro(System.Data.DbType.String, "IBAN", agrLinereme.IBAN));
            parameters.Add(new Parametro(System.Data.DbType.String, "BicSwift", agrLinereme.BicSwift));
            parameters.Add(new Parametro(System.Data.DbType.DateTime, "fmandato", agrLinereme.fmandato));
            parameters.Add(new Parametro(System.Data.DbType.String, "nmandato", agrLinereme.nmandato));
            parameters.Add(new Parametro(System.Data.DbType.String, "tadeudo", agrLinereme.tadeudo));
            parameters.Add(new Parametro(System.Data.DbType.String, "nAgr", agrLinereme.nAgr));
            parameters.Add(new Parametro(System.Data.DbType.DateTime, "fechaven", agrLinereme.fechaven));
            return parameters;
        }

        /// <summary>
        /// Crea un objeto en la tabla AgrLinereme
        /// </summary>
        /// <param name="agrLinereme">Instancia de la clase AgrLinereme</param>
        public int crearAgrLinereme(string instancia, int numEmpresa, AgrLinereme agrLinereme)
        {
            // Inserts a group row and, like crearRemesas, returns the new identity captured with
            // SCOPE_IDENTITY in the same batch.
            var consulta = " INSERT INTO [AgrLinereme]  " +
                          "  (     " +
                          "      idremesa,     " +
                          "      nombre,     " +
                          "      IBAN,     " +
                          "      BicSwift,     " +
                          "      fmandato,     " +
                          "      nmandato,     " +
                          "      tadeudo,     " +
                          "      nAgr,     " +
                          "      fechaven" +
                          "  )  VALUES  " +
                          "  (     " +
                          "      @idremesa,     " +
                          "      @nombre,     " +
                          "      @IBAN,     " +
                          "      @BicSwift,     " +
                          "      @fmandato,     " +
                          "      @nmandato,     " +
                          "      @tadeudo,     " +
                          "      @nAgr,     " +
                          "      @fechaven" +
                          "  ) " +
                           "  SET @idRetorno = SCOPE_IDENTITY() ";

            // The output parameter must keep the name @idRetorno and Direction Output, or the
            // returned id will not be filled in.
            SqlParameter parametroRetorno = new SqlParameter();
            parametroRetorno.DbType = DbType.Int32;
            parametroRetorno.ParameterName = "@idRetorno";
            parametroRetorno.Value = 0;
            parametroRetorno.Direction = ParameterDirection.Output;


            // ejecutamos la sentencia y obtenemos el último identificador
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta,
                   crearParametrosAgrLinereme(agrLinereme), parametroRetorno);

            // The numeric SCOPE_IDENTITY value is converted to int, so the caller can store it in
            // linereme.idAgrLineReme for the group's lines.
            return Convert.ToInt32(parametroRetorno.Value);
        }


        /// <summary>
        /// Actualiza un objeto en la tabla AgrLinereme
        /// </summary>
        /// <param name="agrLinereme">Instancia de la clase AgrLinereme</param>
        public void actualizarAgrLinereme(string instancia, int numEmpresa, AgrLinereme agrLinereme)
        {
            // Overwrites every field of the group whose id matches, idremesa included, so a group
            // can be moved to another remesa. The affected-row count is not checked.
            var consulta = " UPDATE [AgrLinereme] SET      idremesa = @idremesa,      nombre = @nombre,      IBAN = @IBAN,      BicSwift = @BicSwift,      fmandato = @fmandato,      nmandato = @nmandato,      tadeudo = @tadeudo,      nAgr = @nAgr,      fechaven = @fechaven  WHERE      id = @id ";
            var afectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta,
                   crearParametrosAgrLinereme(agrLinereme));
        }


        /// <summary>
        /// Elimina un objeto en la tabla AgrLinereme
        /// </summary>
        public void eliminarAgrLinereme(string instancia, int numEmpresa, int idAgrLinereme)
        {
            // Removes one group by id. Lines whose idAgrLineReme points at it are not changed
            // here.
            var consulta = " DELETE [agrLinereme]  WHERE      id = @id ";
            var parametros = new List<Parametro>();

            parametros.Add(new Parametro(System.Data.DbType.Int32, "id", idAgrLinereme));

            var afectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        public void eliminarAgrLineremePorIdRemesa(string instancia, int numEmpresa, int idRemesa)
        {
            // Removes every group of a remesa in one statement. A remesa with no groups simply
            // deletes nothing.
            var consulta = " DELETE [agrLinereme]  WHERE      idremesa = @idremesa ";
            var parametros = new List<Parametro>();

            parametros.Add(new Parametro(System.Data.DbType.Int32, "idremesa", idRemesa));

            var afectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }


        /// <summary>
        /// Builds an AgrLinereme entity from a row of SELECT * on AgrLinereme.
        /// </summary>
        private AgrLinereme getAgrLineremeFromDataRow(DataRow fila)
        {
            var agrLinereme = new AgrLinereme();

            // id and idremesa are converted strictly, so a NULL in either makes the mapping throw.
            // The other fields may be null.
            agrLinereme.id = Convert.ToInt32(fila["id"]);
            agrLinereme.idremesa = Convert.ToInt32(fila["idremesa"]);
            agrLinereme.nombre = FactoriaConexionSqlServer.getNullableString(fila["nombre"]);
            agrLinereme.IBAN = FactoriaConexionSqlServer.getNullableString(fila["IBAN"]);
            agrLinereme.BicSwift = FactoriaConexionSqlServer.getNullableString(fila["BicSwift"]);
            agrLinereme.fmandato = FactoriaConexionSqlServer.getNullableDateTime(fila["fmandato"]);
            agrLinereme.nmandato = FactoriaConexionSqlServer.getNullableString(fila["nmandato"]);
            agrLinereme.tadeudo = FactoriaConexionSqlServer.getNullableString(fila["tadeudo"]);
            agrLinereme.nAgr = FactoriaConexionSqlServer.getNullableString(fila["nAgr"]);
            agrLinereme.fechaven = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaven"]);

            return agrLinereme;
        }


        /// <summary>
        /// Returns the group with that id, or null when it does not exist.
        /// </summary>
        public AgrLinereme buscarAgrLinereme(string instancia, int numEmpresa, int idAgrLinereme)
        {
            var consulta = " SELECT * FROM [AgrLinereme]  WHERE      id = @id ";
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "id", idAgrLinereme));

            var resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            if (resultado.Rows.Count > 0)
            {
                var fila = resultado.Rows[0];

                return getAgrLineremeFromDataRow(fila);
            }
            else
            {
                return null;
            }

        }
       
        /// <summary>
        /// Lists every group of a remesa, returning null rather than an empty list when there are
        /// none.
        /// </summary>
        public List<AgrLinereme> buscarAgrLineremePorIdRemesa(string instancia, int numEmpresa, int idRemesa)
        {
            var consulta = " SELECT * FROM [AgrLinereme]  WHERE      idremesa = @idremesa ";
            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(System.Data.DbType.Int32, "idremesa", idRemesa));

            var resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            if (resultado.Rows.Count > 0)
            {
                List<AgrLinereme> lista = new List<AgrLinereme>();
                foreach (DataRow fila in resultado.Rows)
                {
                    lista.Add(getAgrLineremeFromDataRow(fila));
                }

                return lista;
            }
            else
            {
                return null;
            }

        }

        #endregion


        /// <summary>
        /// Despite its name, returns the next free linea for the given fecha, fechaven, nrecibo and
        /// yearfact: the current maximum plus one.
        /// </summary>
        public int obtenerMaxLineaLinereme(string instancia, int numEmpresa,DateTime fecha, DateTime fechaven, string nrecibo, int yearfact)
        {
            // linea is left out of the filter because it is the value being computed. The other
            // four key columns define the set it is numbered within.
            var consulta = "select max(linea) as maxlinea from linereme where fecha =@fecha and fechaven= @fechaven and nrecibo= @nrecibo and yearfact= @yearfact ";
            var parametros = new List<Parametro>();

            parametros.Add(new Parametro(System.Data.DbType.DateTime, "fecha", fecha));
            parametros.Add(new Parametro(System.Data.DbType.DateTime, "fechaven", fechaven));
            parametros.Add(new Parametro(System.Data.DbType.String, "nrecibo", nrecibo));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "yearfact", yearfact));

            var resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            if (resultado.Rows.Count > 0)
            {

                return ((resultado.Rows[0]["maxlinea"] is System.DBNull) ? 0 : (int)resultado.Rows[0]["maxlinea"]) + 1;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// Rewrites key and invoice fields of existing lines: linea, factura, yearfact, codsubusu
        /// and, when esOficial is true, serie. The lines are found by the old fecha, fechaven,
        /// nrecibo and yearfact passed in separately, because yearfact itself may change.
        /// </summary>
        public void actualizarCamposFacturaEnLineReme(string instancia, int numEmpresa, linereme remesado, DateTime fechaold, DateTime fechavenold, string nreciboold, int yearfactold, bool esOficial)
        {
            List<Parametro> parametros = new List<Parametro>();
            // linea is set but not used for matching, so every line sharing the four old values
            // receives the same new linea from remesado.
            var consulta = " UPDATE [linereme] SET linea = @linea, factura = @factura, yearfact = @yearfact, codsubusu = @codsubusu ";
            // serie is written only when esOficial is true. Otherwise the stored serie is kept.
            if (esOficial)
            {
                consulta += ",serie = @serie ";
                parametros.Add(new Parametro(System.Data.DbType.String, "serie", remesado.serie));
            }
            // The old yearfact is bound as @yearfactold so that @yearfact can carry the new value
            // in the SET clause.
            consulta += " where fecha =@fecha and fechaven= @fechaven and nrecibo= @nrecibo and yearfact= @yearfactold";

            
            parametros.Add(new Parametro(System.Data.DbType.DateTime, "fecha", fechaold));
            parametros.Add(new Parametro(System.Data.DbType.DateTime, "fechaven", fechavenold));
            parametros.Add(new Parametro(System.Data.DbType.String, "nrecibo", nreciboold));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "yearfactold", yearfactold));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "linea", remesado.linea));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "factura", remesado.factura));
            parametros.Add(new Parametro(System.Data.DbType.Int32, "yearfact", remesado.yearfact));         
            parametros.Add(new Parametro(System.Data.DbType.Int32, "codsubusu", remesado.codsubusu));

            // The returned value from the write helper is stored but not checked, so a call that
            // matches no lines completes silently.
            var resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

        }
        

    }



    
}
