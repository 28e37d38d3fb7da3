/*
 * Reads and writes rows of the fracobro table in the company database chosen by instancia and
 * numEmpresa. Each method builds a SQL string and a list of Parametro, then runs them through
 * FactoriaConexionSqlServer on the connection from ObtenerConfiguracion.getConexionEmpresa. A row
 * is found by yearfact, inumfactura, codsubusu, fecha, asiento, linea and serie. Some methods have
 * a variant that skips asiento and instead requires an empty diario. Reads turn the first returned
 * row into a fracobro through getFracobroFromDataRow, and updates take their new values from
 * crearParametrosCobro. crearCobrosEImpagadosFacturaSegunPrevisiones reads an invoice's
 * previsiones and passes each one not marked impagado to ServicioCobros.cobrarPrevision.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.DTOs;
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.DAOs.CobrosDao
{
   public partial class CobrosDaoSqlServer
    {


        /// <summary>
        /// Crea los cobros de una factura a partir de sus previsiones de cobro que no están marcadas como impagadas
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="factura"></param>
        public void crearCobrosEImpagadosFacturaSegunPrevisiones(string instancia, int numEmpresa, facturas factura)
        {
            /* Marcar previsiones de cobro de la factura con su correspondiente cobro o impago */          
            DataTable prevCobro = obtenerPrevisionesCobroFacturaCobradasEImpagadas(instancia, numEmpresa, factura.yearfact, factura.inumfactura,
               factura.codsubusu, factura.serie);

            /* Recorrer previsiones que no están marcadas como impagadas y crear cobro */
            prevcobros prevision = null;
            // Each returned row is turned into a prevcobros and handled on its own. A failure in
            // cobrarPrevision stops the loop, and the previsiones already processed stay
            // processed.
            foreach (DataRow row in prevCobro.Rows)
            {
                prevision = prevcobros.getPrevcobrosFromDataRow(row, false);

                // Only the exact value 1 counts as unpaid. A null impagado gives !(false), which
                // is true, so a prevision with no impagado value is still charged.
                if (!(prevision.impagado == 1))
                {
                    // A null fechacobro falls back to 30/12/1899. The literal is parsed by
                    // Convert.ToDateTime using the current culture's date format.
                    DateTime fecha = prevision.fechacobro ?? Convert.ToDateTime("30/12/1899");
                    // The series comes from the prevision and the number from the invoice. For
                    // example, serie "A", inumfactura 15 and concepto "Plazo 1" give "Cobro
                    // Factura: A/15 (Plazo 1)". With an empty or null serie the result is "Cobro
                    // Factura: 15 (Plazo 1)".
                    string concepto = "Cobro Factura: " + (string.IsNullOrEmpty(prevision.serie) ? "" : prevision.serie + "/") + factura.inumfactura + " (" + prevision.concepto + ")";
                    // A null total is charged as 0 rather than skipped.
                    decimal importecobro = (prevision.total ?? 0);
                    string cuentabanco = prevision.ctacobrado;


                    // The two nulls and the five booleans are positional. Their meaning depends on
                    // the order of cobrarPrevision's parameters, so changing their order changes
                    // what is done.
                    ServicioCobros.cobrarPrevision(instancia, numEmpresa, prevision, fecha, concepto, importecobro, cuentabanco, null, null,
                        true, true, false, false, false);
                }
            }
        }


        /// <summary>
        /// Básico para Cobros
        /// </summary>
        /// <param name="instacia"></param>
        /// <param name="numEmpresa"></param>
        /// <returns></returns>
        public fracobro buscarCobro(string instacia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, DateTime? fecha, int? asiento, int? linea, string serie)
        {
            // The asiento condition is added only when asiento has a value. Without it, rows with
            // any asiento can match.
            string sql = "SELECT * FROM fracobro " +
                "WHERE yearfact=@yearfact and inumfactura=@inumfactura and codsubusu=@codsubusu and fecha=@fecha " + (!asiento.HasValue ? "" : " and asiento=@asiento ") + " and linea=@linea and serie=@serie";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametrosConsulta.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            // This parameter is added under the same test as the asiento clause in the SQL, so the
            // two always agree.
            if(asiento.HasValue)parametrosConsulta.Add(new Parametro(DbType.Int32, "asiento", asiento));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "linea", linea));
            parametrosConsulta.Add(new Parametro(DbType.String, "serie", serie));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instacia, numEmpresa), sql, parametrosConsulta);
            // Only the first row is mapped, and null is returned when nothing matches. The query
            // has no ORDER BY, so if asiento was left out and several rows match, the database's
            // row order decides which one comes back.
            if (tabla.Rows.Count > 0)
            {
                fracobro cobro = getFracobroFromDataRow(tabla.Rows[0]);
                return cobro;
            }
            else return null;
        }

        /// <summary>
        /// Básico para Cobros
        /// </summary>
        /// <param name="instacia"></param>
        /// <param name="numEmpresa"></param>
        /// <returns></returns>
        public fracobro buscarFracobro(string instacia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, DateTime fecha, int asiento, int linea, string serie,bool basiento=true)
        {
            string sql = "";
            List<Parametro> parametrosConsulta = new List<Parametro>();
           
            // When basiento is true, asiento is compared through isnull(asiento,0). Passing 0
            // therefore matches rows whose asiento is 0 and rows whose asiento is NULL.
            if (basiento)
            {
                sql = "SELECT * FROM fracobro " +
               "WHERE yearfact=@yearfact and inumfactura=@inumfactura and codsubusu=@codsubusu and fecha=@fecha and isnull(asiento,0)=@asiento and linea=@linea and serie=@serie";
                // The asiento parameter is only needed by the first query, so it is added inside
                // this branch.
                parametrosConsulta.Add(new Parametro(DbType.Int32, "asiento", asiento));
            }
            else
            {
                // When basiento is false, the asiento argument is ignored. Instead, only rows
                // whose diario is NULL can match. An empty-string diario does not match here,
                // although it does in the same case of actualizarFracobro.
                sql = "select * from fracobro where yearfact=@yearfact and inumfactura=@inumfactura and codsubusu=@codsubusu " + 
                      " and serie=@serie and fecha=@fecha and linea=@linea and diario is null ";
            }
            // Both queries use these six parameters, so they are added after the branch.
            parametrosConsulta.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametrosConsulta.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "linea", linea));
            parametrosConsulta.Add(new Parametro(DbType.String, "serie", serie));
          
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instacia, numEmpresa), sql, parametrosConsulta);
            if (tabla.Rows.Count > 0)
            {
                fracobro cobro = getFracobroFromDataRow(tabla.Rows[0]);
                return cobro;
            }
            else return null;
        }

        /// <summary>
        /// Básico para Cobros
        /// Crea un objeto Cobro a partir de una fila de una tabla.
        /// </summary>
        /// <param name="fila"></param>
        /// <returns></returns>
        private fracobro getFracobroFromDataRow(DataRow fila)
        {
            // yearfact, inumfactura, codsubusu, fecha, asiento, linea and serie are unboxed
            // directly, so a DBNull in any of them throws InvalidCastException. The other columns
            // go through the getNullable helpers. Every column named here must be present in the
            // row, or the DataRow indexer throws ArgumentException; the callers' SELECT * supplies
            // them.
            fracobro fracobro = new fracobro();

            fracobro.yearfact = (int)fila["yearfact"];
            fracobro.inumfactura = (int)fila["inumfactura"];
            fracobro.codsubusu = (int)fila["codsubusu"];
            fracobro.fecha = (DateTime)fila["fecha"];
            // The direct int cast requires a non-null asiento in the row.
            fracobro.asiento = (int)fila["asiento"];               
            fracobro.importecobro = FactoriaConexionSqlServer.getNullableDecimal(fila["importecobro"]);
            fracobro.nrecibo = FactoriaConexionSqlServer.getNullableString(fila["nrecibo"]);
            fracobro.flibramiento = FactoriaConexionSqlServer.getNullableDateTime(fila["flibramiento"]);
            fracobro.fvencimiento = FactoriaConexionSqlServer.getNullableDateTime(fila["fvencimiento"]);
            fracobro.fremesa = FactoriaConexionSqlServer.getNullableDateTime(fila["fremesa"]);
            fracobro.cuentabanco = FactoriaConexionSqlServer.getNullableString(fila["cuentabanco"]);
            fracobro.impagado = FactoriaConexionSqlServer.getNullableShort(fila["impagado"]);
            fracobro.asientoimpagado = FactoriaConexionSqlServer.getNullableInt(fila["asientoimpagado"]);
            fracobro.fcambio = FactoriaConexionSqlServer.getNullableDecimal(fila["fcambio"]);
            fracobro.importecobroext = FactoriaConexionSqlServer.getNullableDecimal(fila["importecobroext"]);
            fracobro.diario = FactoriaConexionSqlServer.getNullableChar(fila["diario"]);
            fracobro.concepto = FactoriaConexionSqlServer.getNullableString(fila["concepto"]);
            fracobro.contpar1 = FactoriaConexionSqlServer.getNullableString(fila["contpar1"]);
            fracobro.yearconta = FactoriaConexionSqlServer.getNullableInt(fila["yearconta"]);
            fracobro.linea = (int)fila["linea"];
            fracobro.serie = (string)fila["serie"];
            fracobro.observaciones = FactoriaConexionSqlServer.getNullableString(fila["observaciones"]);
            fracobro.documento = FactoriaConexionSqlServer.getNullableString(fila["documento"]);
            fracobro.bproformarel = FactoriaConexionSqlServer.getNullableShort(fila["bproformarel"]);
            fracobro.inumproformarel = FactoriaConexionSqlServer.getNullableInt(fila["inumproformarel"]);
            fracobro.yearproformarel = FactoriaConexionSqlServer.getNullableInt(fila["yearproformarel"]);
            fracobro.codsubusuproformarel = FactoriaConexionSqlServer.getNullableInt(fila["codsubusuproformarel"]);
            fracobro.tipoproformarel = FactoriaConexionSqlServer.getNullableInt(fila["tipoproformarel"]);
            

            return fracobro;
        }

        /// <summary>
        /// Básico para Cobros
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        public void eliminarCobro(string instancia, int numEmpresa, int yearfact, int inumfactura,int codsubusu,DateTime fecha,int asiento, int linea, string serie)
        {
            // asiento is compared with plain equality, not through isnull. So, unlike
            // buscarFracobro and existeFracobro, passing 0 does not delete a row whose asiento is
            // NULL. If no row matches, nothing is deleted and no error comes from the SQL itself.
            string sql = "DELETE FROM fracobro " +
                "WHERE yearfact=@yearfact and inumfactura=@inumfactura and "+
                " codsubusu=@codsubusu and fecha=@fecha and asiento=@asiento and linea=@linea and serie=@serie ";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametrosConsulta.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "asiento", asiento));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "linea", linea));
            parametrosConsulta.Add(new Parametro(DbType.String, "serie", serie));
            

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametrosConsulta);
        }
        /// <summary>
        /// Actualiza el Cobro con los datos actuales de su objeto.
        /// Básico para Cobros. Es importante la línea "List<Parametro> parametrosConsulta = crearParametrosCobro(cobro);", pues así 
        /// se crean los Parametros con todos los datos del Cobro
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="cobro"></param>        
        public void actualizarCobro(string instancia, int numEmpresa, DateTime old_fecha, fracobro cobro)
        {
            // The SET list leaves out the key columns other than fecha, so this can move a cobro
            // to another date but cannot rekey it otherwise. @fecha is the new date and @old_fecha
            // locates the row. For example, moving a cobro from 01/03 to 05/03 means passing
            // old_fecha 01/03 and cobro.fecha 05/03.
            string sql = "UPDATE fracobro SET " +
               "fecha = @fecha, " +
               "importecobro = @importecobro, " +
               "nrecibo = @nrecibo, " +
               "flibramiento = @flibramiento, " +
               "fvencimiento = @fvencimiento, " +
               "fremesa = @fremesa, " +
               "cuentabanco = @cuentabanco, " +
               "impagado = @impagado, " +
               "asientoimpagado = @asientoimpagado, " +
               "fcambio = @fcambio, " +               
               "diario = @diario, " +
               "concepto = @concepto, " +
               "contpar1 = @contpar1, " +
               "yearconta = @yearconta, " +
               "observaciones = @observaciones, " +
               "documento = @documento, " +
               "     bproformarel = @bproformarel, " +
               "    inumproformarel = @inumproformarel, " +
               "    yearproformarel = @yearproformarel, " +
               "    codsubusuproformarel = @codsubusuproformarel, " +
               "    tipoproformarel = @tipoproformarel " +

            "WHERE yearfact = @yearfact and " +
               "inumfactura = @inumfactura and " +
               "codsubusu = @codsubusu and " +
               "fecha = @old_fecha and " +
               "asiento = @asiento and " +
               "serie = @serie  AND " +
               "linea = @linea ";
            // Every WHERE parameter except old_fecha comes from this list. The key fields of cobro
            // (yearfact, inumfactura, codsubusu, asiento, serie, linea) must therefore still hold
            // the row's current values.
            List<Parametro> parametrosConsulta = crearParametrosCobro(cobro);
            // old_fecha gets its own parameter so that it cannot clash with @fecha, which carries
            // the new date from the object.
            parametrosConsulta.Add(new Parametro(DbType.DateTime, "old_fecha", old_fecha));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametrosConsulta);
        }    


        /// <summary>
        /// Actualiza el fracobro con los datos actuales de su objeto.
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="fracobro"></param>        
        public void actualizarFracobro(string instancia, int numEmpresa,int old_yearfact, int old_inumfactura, int old_codsubusu, string old_serie, DateTime old_fecha, int old_asiento,
                                  int old_linea, fracobro fracobro,bool basiento=true)
        {
            string sql = "";
            // The SET values, including the key columns, come from the object. The old_ arguments
            // only locate the row, so one call can change every key field at once.
            List<Parametro> parametrosConsulta = crearParametrosCobro(fracobro);
            // With basiento, old_asiento must match exactly; a NULL asiento in the table does not
            // equal any value passed.
            if (basiento)
            {
                sql = "UPDATE fracobro SET " +
                   "fecha = @fecha, " +
                   "importecobro = @importecobro, " +
                   "nrecibo = @nrecibo, " +
                   "flibramiento = @flibramiento, " +
                   "fvencimiento = @fvencimiento, " +
                   "fremesa = @fremesa, " +
                   "cuentabanco = @cuentabanco, " +
                   "impagado = @impagado, " +
                   "asientoimpagado = @asientoimpagado, " +
                   "fcambio = @fcambio, " +                  
                   "diario = @diario, " +
                   "concepto = @concepto, " +
                   "contpar1 = @contpar1, " +
                   "yearconta = @yearconta, " +
                   "observaciones = @observaciones, " +
                   "documento = @documento, " +
                   "     bproformarel = @bproformarel, " +
                   "    inumproformarel = @inumproformarel, " +
                   "    yearproformarel = @yearproformarel, " +
                   "    codsubusuproformarel = @codsubusuproformarel, " +
                   "    tipoproformarel = @tipoproformarel, " +
                   "    inumfactura = @inumfactura, " +
                   "   codsubusu = @codsubusu, " +
                   "    yearfact = @yearfact, " +
                   "    serie = @serie, " +
                   "    linea = @linea, " +
                   "    asiento = @asiento " +

                "WHERE yearfact = @old_yearfact  and" +
                   " inumfactura = @old_inumfactura and " +
                   "codsubusu = @old_codsubusu and " +
                   "fecha = @old_fecha and " +
                   " asiento = @old_asiento and " +
                   "serie = @old_serie  AND " +
                   "linea = @old_linea ";
                // old_asiento is only referenced by the first statement, so it is added only in
                // this branch.
                parametrosConsulta.Add(new Parametro(DbType.Int32, "old_asiento", old_asiento));
            }
            else
            {
                // Without basiento, the row is found without looking at asiento, but only if its
                // diario is NULL or empty. asiento is still overwritten with the object's value.
                sql = "UPDATE fracobro SET " +
                   "fecha = @fecha, " +
                   "importecobro = @importecobro, " +
                   "nrecibo = @nrecibo, " +
                   "flibramiento = @flibramiento, " +
                   "fvencimiento = @fvencimiento, " +
                   "fremesa = @fremesa, " +
                   "cuentabanco = @cuentabanco, " +
                   "impagado = @impagado, " +
                   "asientoimpagado = @asientoimpagado, " +
                   "fcambio = @fcambio, " +                  
                   "diario = @diario, " +
                   "concepto = @concepto, " +
                   "contpar1 = @contpar1, " +
                   "yearconta = @yearconta, " +
                   "observaciones = @observaciones, " +
                   "documento = @documento, " +
                   "     bproformarel = @bproformarel, " +
                   "    inumproformarel = @inumproformarel, " +
                   "    yearproformarel = @yearproformarel, " +
                   "    codsubusuproformarel = @codsubusuproformarel, " +
                   "    tipoproformarel = @tipoproformarel, " +
                   "    inumfactura = @inumfactura, " +
                   "   codsubusu = @codsubusu, " +
                   "    yearfact = @yearfact, " +
                   "    serie = @serie, " +
                   "    linea = @linea, " +
                   "    asiento = @asiento " +

                "WHERE yearfact = @old_yearfact  and" +
                   " inumfactura = @old_inumfactura and " +
                   "codsubusu = @old_codsubusu and " +
                   "fecha = @old_fecha and " +                   
                   "serie = @old_serie  AND " +
                   "linea = @old_linea and ((diario is null) or (diario='')) ";
            }
             // Both statements need these old_ key values, so they are added after the branch.
             // Their names differ from the object's parameters, so old and new values can sit in
             // the same list.
             parametrosConsulta.Add(new Parametro(DbType.Int32, "old_yearfact", old_yearfact));
             parametrosConsulta.Add(new Parametro(DbType.Int32, "old_inumfactura", old_inumfactura));
             parametrosConsulta.Add(new Parametro(DbType.Int32, "old_codsubusu", old_codsubusu));
             parametrosConsulta.Add(new Parametro(DbType.DateTime, "old_fecha", old_fecha));
             parametrosConsulta.Add(new Parametro(DbType.String, "old_serie", old_serie));
             parametrosConsulta.Add(new Parametro(DbType.Int32, "old_linea", old_linea));
            
             // If no row meets the conditions, for example because diario is set in the
             // non-asiento variant, the update changes nothing.
             FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametrosConsulta);
        }
        /// <summary>
        /// Devuelve true si el cobro pasado por parámetro es el mismo que el del recibo - en el 
        /// caso de que un cobro esté en el recibo
        /// </summary>
        /// <param name="instancia"></param>
        /// <param name="numEmpresa"></param>
        /// <param name="inumfactura"></param>
        /// <param name="yearfact"></param>
        /// <param name="codsubusu"></param>
        /// <param name="serie"></param>
        /// <param name="lineacobro"></param>
        /// <param name="fechacobro"></param>
        /// <returns></returns>
        public bool cobroPerteneceARecibo(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie,
           int? lineacobro, DateTime? fechacobro)
        {
            bool ret = false;
            // Looks in linereme, not fracobro, for a line that links this cobro's date and line
            // number to the invoice. The invoice number is matched against the factura column.
            string sql = " select nrecibo from linereme where lineacobro=@lineacobro and fechacobro=@fechacobro and yearfact=@yearfact and factura=@inumfactura and codsubusu=@codsubusu and serie=@serie";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametrosConsulta.Add(new Parametro(DbType.String, "serie", serie));
            // lineacobro and fechacobro are nullable and are passed on unchanged.
            parametrosConsulta.Add(new Parametro(DbType.Int32, "lineacobro", lineacobro));
            parametrosConsulta.Add(new Parametro(DbType.DateTime, "fechacobro", fechacobro));
            

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametrosConsulta);

            // A match is enough to return true; the nrecibo value that was read is not used. No
            // rows gives false.
            if (tabla.Rows.Count > 0)
            {
                ret = true;
            }

            return ret;
        }

        public bool existeFracobro(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, DateTime fecha, int asiento, int linea, string serie)
        {
            bool ret = false;
            // Uses the same match as buscarFracobro with basiento true, so asiento 0 also finds a
            // NULL asiento. Only fecha is selected because the result is used just to see whether
            // a row exists.
            string sql = " SELECT fecha FROM fracobro " +
                " WHERE yearfact=@yearfact and inumfactura=@inumfactura and codsubusu=@codsubusu and fecha=@fecha and isnull(asiento,0)=@asiento and linea=@linea and serie=@serie ";

            List<Parametro> parametrosConsulta = new List<Parametro>();
            parametrosConsulta.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametrosConsulta.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "asiento", asiento));
            parametrosConsulta.Add(new Parametro(DbType.Int32, "linea", linea));
            parametrosConsulta.Add(new Parametro(DbType.String, "serie", serie));


            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametrosConsulta);

            // Any returned row makes the result true, and an empty result leaves it false.
            if (tabla.Rows.Count > 0)
            {
                ret = true;
            }

            return ret;
        }
    }
}
