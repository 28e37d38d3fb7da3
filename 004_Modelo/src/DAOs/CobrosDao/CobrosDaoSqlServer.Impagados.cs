/*
 * Reads, updates and deletes rows of the fradevol table, and propagates a change of unpaid status
 * to the prevcobros and linereme tables. Every public method works the same way: it resolves the
 * company connection with ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), builds a
 * list of Parametro whose names match the @placeholders in its SQL, and hands both to
 * FactoriaConexionSqlServer for a read or a write. fradevol rows are located by a seven-column key
 * (yearfact, inumfactura, codsubusu, fecha, asientodev, linea, serie), which the shared constant
 * WhereFradevol holds for lookup and delete. Rows read back are turned into fradevol entities by
 * getFradevolFromDataRow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Entidades;
using Modelo.DAOs.Factorias;
using Modelo.Configuracion;
using Modelo.Conversores;

namespace Modelo.DAOs.CobrosDao
{
    public partial class CobrosDaoSqlServer
    {
        /// <summary>
        /// Selects every column so that getFradevolFromDataRow finds all the fields it reads;
        /// callers append a WHERE clause to it.
        /// </summary>
        private const string ConsultaFradevolSql = @" SELECT * FROM [fradevol] ";
        /// <summary>
        /// The WHERE clause matches the row by its old_ key values, while the SET list also
        /// rewrites the key columns, so one call can move a row to a new key. For example,
        /// old_linea = 1 with fradevol.linea = 2 renumbers that row's line.
        /// </summary>
        private const string ActualizarFradevolSql = @" UPDATE [fradevol] SET " + campos_fradevol_Update + " WHERE " + @"        yearfact = @old_yearfact AND 
        inumfactura = @old_inumfactura AND 
        codsubusu = @old_codsubusu AND 
        fecha = @old_fecha AND 
        asientodev = @old_asientodev AND 
        linea = @old_linea AND 
        serie = @old_serie ";
        /// <summary>
        /// Uses the same seven-column condition as buscarFradevol, so a key that finds a row also
        /// deletes it. C# constants may refer to constants declared further down, as WhereFradevol
        /// is here.
        /// </summary>
        private const string EliminarFradevolSql = @" DELETE [fradevol] " + WhereFradevol;
        private const string WhereFradevol = "WHERE " + condicion_fradevol;
        private const string campos_fradevol_Update = @"      importe = @importe,
      alcobro = @alcobro,
      impagado = @impagado,
      asientocobimp = @asientocobimp,
      fechacobimp = @fechacobimp,
      ctacajban = @ctacajban,
      ctacontra = @ctacontra,
      concepto = @concepto,
      observaciones = @observaciones,
      lineacobro = @lineacobro,
      diario = @diario,
      conceptocobimp = @conceptocobimp,
      observacionescobimp = @observacionescobimp,
      importecobimp = @importecobimp,
      fechacobro = @fechacobro,
      ctacobrardenuevo = @ctacobrardenuevo,
      tipoimpago = @tipoimpago,
      lineacobimp = @lineacobimp,
      bproformarel = @bproformarel,
      inumproformarel = @inumproformarel,
      yearproformarel = @yearproformarel,
      codsubusuproformarel = @codsubusuproformarel,
      tipoproformarel = @tipoproformarel,
      inumfactura = @inumfactura,
     codsubusu = @codsubusu,
      yearfact = @yearfact,
      serie = @serie,
      linea = @linea,
     asientodev = @asientodev";
        /// <summary>
        /// The seven columns that identify one fradevol row. The parameters carry the bare column
        /// names, with no prefix.
        /// </summary>
        private const string condicion_fradevol = @" 
        yearfact = @yearfact AND 
       inumfactura = @inumfactura AND 
       codsubusu = @codsubusu AND 
       fecha = @fecha AND 
       asientodev = @asientodev AND 
       linea = @linea AND 
       serie = @serie ";
        /// <summary>
        /// Builds the parameters for the new values from the entity, then adds the old key values
        /// under old_ names, so both sets can sit in one list without clashing. Only the row
        /// matching all seven old values is rewritten.
        /// </summary>
        public void actualizarFradevol(String instancia, int numEmpresa, int old_inumfactura, int old_yearfact, int old_codsubusu, string old_serie, DateTime old_fecha, int old_asientodev, int old_linea, Modelo.Entidades.fradevol fradevol)
        {
            // Must supply every @name used in campos_fradevol_Update. The old_ parameters are
            // appended after it.
            List<Parametro> parametros = crearParametrosFradevol(fradevol);

            parametros.Add(new Parametro(DbType.Int32, "old_yearfact", old_yearfact));
            parametros.Add(new Parametro(DbType.Int32, "old_inumfactura", old_inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "old_codsubusu", old_codsubusu));
            parametros.Add(new Parametro(DbType.DateTime, "old_fecha", old_fecha));
            parametros.Add(new Parametro(DbType.Int32, "old_asientodev", old_asientodev));
            parametros.Add(new Parametro(DbType.String, "old_serie", old_serie));
            parametros.Add(new Parametro(DbType.Int32, "old_linea", old_linea));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), ActualizarFradevolSql, parametros);
        }
        /// <summary>
        /// Deletes the row whose seven key columns all equal the arguments. Parameter names are
        /// unprefixed so that they match condicion_fradevol.
        /// </summary>
        public void eliminarFradevol(String instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, DateTime fecha, int asientodev, int linea, string serie)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            parametros.Add(new Parametro(DbType.Int32, "asientodev", asientodev));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.String, "serie", serie));
            int cantidad = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), EliminarFradevolSql, parametros);
        }
        /// <summary>
        /// Maps one fradevol result row onto a new entity. Every column name read here must exist
        /// in the row, or the DataRow indexer throws, which is why the lookups use SELECT *.
        /// </summary>
        private Modelo.Entidades.fradevol getFradevolFromDataRow(DataRow fila)
        {
            Modelo.Entidades.fradevol ret = new Modelo.Entidades.fradevol();            
            // Key columns go through Convert, which throws on a DBNull value, so these columns are
            // expected to be filled.
            ret.yearfact = Convert.ToInt32(fila["yearfact"]);             
            ret.inumfactura = Convert.ToInt32(fila["inumfactura"]);             
            ret.codsubusu = Convert.ToInt32(fila["codsubusu"]);             
            ret.fecha = Convert.ToDateTime(fila["fecha"]);             
            ret.asientodev = Convert.ToInt32(fila["asientodev"]);             
            ret.linea = Convert.ToInt32(fila["linea"]);             
            // After serie, the non-key columns are read through FactoriaConexionSqlServer helpers,
            // each chosen to match the column's type (double, short, int, DateTime or string).
            ret.serie = Convert.ToString(fila["serie"]);                                       ret.importe = FactoriaConexionSqlServer.getNullableDouble(fila["importe"]);                                                                                ret.alcobro = FactoriaConexionSqlServer.getNullableShort(fila["alcobro"]);                                                                                ret.impagado = FactoriaConexionSqlServer.getNullableShort(fila["impagado"]);                                                                                ret.asientocobimp = FactoriaConexionSqlServer.getNullableInt(fila["asientocobimp"]);                                                                                ret.fechacobimp = FactoriaConexionSqlServer.getNullableDateTime(fila["fechacobimp"]);                                                                                ret.ctacajban = FactoriaConexionSqlServer.getNullableString(fila["ctacajban"]);                                                                                ret.ctacontra = FactoriaConexionSqlServer.getNullableString(fila["ctacontra"]);                                                                                ret.concepto = FactoriaConexionSqlServer.getNullableString(fila["concepto"]);                                                                                ret.observaciones = FactoriaConexionSqlServer.getNullableString(fila["observaciones"]);                                                                                ret.lineacobro = FactoriaConexionSqlServer.getNullableInt(fila["lineacobro"]);                                                                                ret.diario = FactoriaConexionSqlServer.getNullableString(fila["diario"]);                                                                                ret.conceptocobimp = FactoriaConexionSqlServer.getNullableString(fila["conceptocobimp"]);                                                                                ret.observacionescobimp = FactoriaConexionSqlServer.getNullableString(fila["observacionescobimp"]);                                                                                ret.importecobimp = FactoriaConexionSqlServer.getNullableDouble(fila["importecobimp"]);                                                                                ret.fechacobro = FactoriaConexionSqlServer.getNullableDateTime(fila["fechacobro"]);                                                                                ret.ctacobrardenuevo = FactoriaConexionSqlServer.getNullableString(fila["ctacobrardenuevo"]);                                                                                ret.tipoimpago = FactoriaConexionSqlServer.getNullableString(fila["tipoimpago"]);                                                                                ret.lineacobimp = FactoriaConexionSqlServer.getNullableInt(fila["lineacobimp"]);                                                                                ret.bproformarel = FactoriaConexionSqlServer.getNullableShort(fila["bproformarel"]);                                                                                ret.inumproformarel = FactoriaConexionSqlServer.getNullableInt(fila["inumproformarel"]);                                                                                ret.yearproformarel = FactoriaConexionSqlServer.getNullableInt(fila["yearproformarel"]);                                                                                ret.codsubusuproformarel = FactoriaConexionSqlServer.getNullableInt(fila["codsubusuproformarel"]);                                                                                ret.tipoproformarel = FactoriaConexionSqlServer.getNullableInt(fila["tipoproformarel"]);                                                                                                                                                                                                                                                                                                                                                                                                                                    return ret;        
        }
        /// <summary>
        /// Looks up one fradevol row by its full key and returns null when no row matches.
        /// </summary>
        public Modelo.Entidades.fradevol buscarFradevol(String instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, DateTime fecha, int asientodev, int linea, string serie)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            parametros.Add(new Parametro(DbType.Int32, "asientodev", asientodev));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.String, "serie", serie));
            // The SELECT and the WHERE text are joined with line breaks. The parameter names added
            // above must match those in condicion_fradevol.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), ConsultaFradevolSql + @" 
	 " + WhereFradevol + @"
	 ", parametros);
            // Only the first row is mapped. With all seven key columns matched, at most one row is
            // expected.
            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];
                return getFradevolFromDataRow(fila);                
            }
            else
            {
                return null;
            }
        }
        
        /// <summary>
        /// Finds the fradevol row tied to a collection entry by invoice key, series, fechacobimp
        /// and lineacobimp. asientocobimp narrows the match only in the way described below.
        /// </summary>
        public Modelo.Entidades.fradevol buscarFradevolDeFracobro(String instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie, DateTime fechacobimp, int lineacobimp, int? asientocobimp)
        {
            string consulta = @" SELECT * FROM [fradevol] 
	 WHERE 
        yearfact = @yearfact AND 
       inumfactura = @inumfactura AND 
       codsubusu = @codsubusu AND 
       serie = @serie AND
      fechacobimp = @fechacobimp AND 
       lineacobimp = @lineacobimp ";

            
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.String, "serie", serie));
            parametros.Add(new Parametro(DbType.DateTime, "fechacobimp", fechacobimp));
            parametros.Add(new Parametro(DbType.Int32, "lineacobimp", lineacobimp));

            // A non-null asientocobimp must match exactly. A null argument matches rows whose
            // column is NULL or 0: passing null finds rows holding NULL or 0, while passing 0
            // finds only rows holding 0.
            if (asientocobimp != null)
            {
                consulta += " AND asientocobimp = @asientocobimp  ";
                parametros.Add(new Parametro(DbType.Int32, "asientocobimp", asientocobimp));
            }
            else
            {
                consulta += " AND ISNULL(asientocobimp,0 ) = 0 ";
            }
            
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];
                return getFradevolFromDataRow(fila);                
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the raw result table of one invoice's fradevol rows, with a fixed subset of
        /// columns, newest fecha first. Rows are not mapped to entities.
        /// </summary>
        public System.Data.DataTable obtenerImpagadosFactura(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie)
        {
            string consulta = @" SELECT 
  yearfact, inumfactura, codsubusu, fecha, linea, serie,
  importe, concepto, impagado, tipoimpago, alcobro, fechacobro
FROM 
  fradevol
WHERE 
  yearfact = @yearfact and inumfactura = @inumfactura and 
  codsubusu = @codsubusu and serie = @serie ORDER BY fecha DESC ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.String, "serie", serie));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Sets tipoimpago on the prevcobros rows and the linereme rows matching one unpaid entry.
        /// Depending on the new status and the bEra flags, it also fills or clears either the
        /// definitive-loss columns (impdef...) or the recollected columns (alcobro...) in
        /// prevcobros.
        /// </summary>
        public void CambiarEstadoImpagado(String instancia, int numEmpresa, int yearfact, int inumfactura, 
            int codsubusu, int linea, int asientodev, DateTime fecha, string serie, 
            string estadoImpagado, DateTime fechaCobroImpagado, string conceptoCobroImp, string observCobroImp, 
            decimal importeCobImp, bool bEraImpagado, bool bEraAlCobro)
        {
            string consulta = null;

            List<Parametro> parametros = new List<Parametro>();
            // These names carry type prefixes (iyearfact, sserie, dfecha…), unlike the fradevol
            // methods, and every statement below must use these same names.
            parametros.Add(new Parametro(DbType.Int32, "iyearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "icodsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.String, "sserie", serie));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", fecha));
            parametros.Add(new Parametro(DbType.Int32, "ilinea", linea));
            parametros.Add(new Parametro(DbType.Int32, "iasientodev", asientodev));
            parametros.Add(new Parametro(DbType.String, "stipoimpago", estadoImpagado));

            // The cases are checked in order. "Perdido definitivo" fills the impdef columns, and
            // "Impagado" with bEraImpagado clears them. If both bEra flags are true, "Impagado"
            // takes this branch only, and the alcobro columns are left unchanged.
            if (estadoImpagado == "Perdido definitivo" || (estadoImpagado == "Impagado" && bEraImpagado))
            {
                // String.Format puts the WHERE clause into {0}. ISNULL(asientoimpagado, 0) =
                // @iasientodev lets asientodev 0 match rows where asientoimpagado is NULL. Only
                // rows with factura = 1 and impagado = 1 are touched.
                consulta = String.Format(@"UPDATE prevcobros SET tipoimpago = @stipoimpago, impdef = @iimpdef, fechaimpdef = @dfechaimpdef,
					conceptoimpdef = @sconceptoimpdef, observacionesimpdef = @sobservacionesimpdef, importeimpdef = @fimporteimpdef {0}", @"WHERE yearfact = @iyearfact AND inumfactura = @inumfactura AND subusufact = @icodsubusu AND serie = @sserie
				AND fechaimpagado = @dfecha AND lineaimpagado = @ilinea AND ISNULL(asientoimpagado, 0) = @iasientodev AND factura = 1 AND impagado = 1");

                if (estadoImpagado == "Perdido definitivo")
                {
                    
                    parametros.Add(new Parametro(DbType.Int32, "iimpdef", 1));
                    parametros.Add(new Parametro(DbType.DateTime, "dfechaimpdef", fechaCobroImpagado));
                    // The concept is truncated to 100 characters and the observations to 20 before
                    // they are written.
                    parametros.Add(new Parametro(DbType.String, "sconceptoimpdef", Modelo.Conversores.Cadenas.truncar(conceptoCobroImp, 100)));
                    parametros.Add(new Parametro(DbType.String, "sobservacionesimpdef", Modelo.Conversores.Cadenas.truncar(observCobroImp, 20)));
                    parametros.Add(new Parametro(DbType.Decimal, "fimporteimpdef", importeCobImp));
                }
                else
                {
                    // Returning to "Impagado" from the definitive-loss state resets the flag to 0
                    // and the date, concept, observations and amount to null.
                    parametros.Add(new Parametro(DbType.Int32, "iimpdef", 0));
                    parametros.Add(new Parametro(DbType.DateTime, "dfechaimpdef", null));
                    parametros.Add(new Parametro(DbType.String, "sconceptoimpdef", null));
                    parametros.Add(new Parametro(DbType.Int32, "sobservacionesimpdef", null));
                    parametros.Add(new Parametro(DbType.Decimal, "fimporteimpdef", null));
                }
            }
            else if (estadoImpagado == "Vuelto a cobrar" || (estadoImpagado == "Impagado" && bEraAlCobro))
            {

                // Mirrors the impdef branch for the recollected columns. "Vuelto a cobrar" fills
                // them, and "Impagado" with bEraAlCobro clears them.
                consulta = String.Format(@"UPDATE prevcobros SET tipoimpago = @stipoimpago, alcobro = @ialcobro, fechaalcobro = @dfechaalcobro,
						conceptoalcobro = @sconceptoalcobro, observacionesalcobro = @sobservacionesalcobro, importealcobro = @fimportealcobro {0}", @"WHERE yearfact = @iyearfact AND inumfactura = @inumfactura AND subusufact = @icodsubusu AND serie = @sserie
				AND fechaimpagado = @dfecha AND lineaimpagado = @ilinea AND ISNULL(asientoimpagado, 0) = @iasientodev AND factura = 1 AND impagado = 1");

                if (estadoImpagado == "Vuelto a cobrar")
                {
                    // Sets the alcobro flag to 1 with the collection date, concept (100
                    // characters), observations (20 characters) and amount.
                    parametros.Add(new Parametro(DbType.Int32, "ialcobro", 1));
                    parametros.Add(new Parametro(DbType.DateTime, "dfechaalcobro", fechaCobroImpagado));
                    parametros.Add(new Parametro(DbType.String, "sconceptoalcobro", Modelo.Conversores.Cadenas.truncar(conceptoCobroImp, 100)));
                    parametros.Add(new Parametro(DbType.String, "sobservacionesalcobro", Modelo.Conversores.Cadenas.truncar(observCobroImp, 20)));
                    parametros.Add(new Parametro(DbType.Decimal, "fimportealcobro", importeCobImp));
                }
                else
                {
                    // Resets alcobro to 0 and nulls its date, concept, observations and amount.
                    parametros.Add(new Parametro(DbType.Int32, "ialcobro", 0));
                    parametros.Add(new Parametro(DbType.DateTime, "dfechaalcobro", null));
                    parametros.Add(new Parametro(DbType.String, "sconceptoalcobro", null));
                    parametros.Add(new Parametro(DbType.Int32, "sobservacionesalcobro", null));
                    parametros.Add(new Parametro(DbType.Decimal, "fimportealcobro", null));
                }
            }
            else
            {
                // Any other status, or "Impagado" with both bEra flags false, changes only
                // tipoimpago.
                consulta = String.Format("UPDATE prevcobros SET tipoimpago = @stipoimpago {0}", @"WHERE yearfact = @iyearfact AND inumfactura = @inumfactura AND subusufact = @icodsubusu AND serie = @sserie
				AND fechaimpagado = @dfecha AND lineaimpagado = @ilinea AND ISNULL(asientoimpagado, 0) = @iasientodev AND factura = 1 AND impagado = 1");
            }

            // The prevcobros update runs first, with the statement chosen above.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            // linereme holds the invoice number in its factura column and has no factura = 1
            // filter. It applies the same asientoimpagado NULL-as-0 match.
            consulta = @"UPDATE linereme SET tipoimpago = @stipoimpago
				WHERE yearfact = @iyearfact AND factura = @inumfactura AND codsubusu = @icodsubusu AND serie = @sserie
				AND fechaimpagado = @dfecha AND lineaimpagado = @ilinea AND ISNULL(asientoimpagado, 0) = @iasientodev AND impagado=1";

            // Sends the same parameter list again, so it still holds any impdef or alcobro
            // parameters added above, which this statement does not reference.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
        private List<Parametro> crearParametrosCobroMutua(controlmutua cobro)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", cobro.id));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", cobro.dfecha));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", cobro.icodcli));
            parametros.Add(new Parametro(DbType.String, "snombrecli", cobro.snombrecli));
            parametros.Add(new Parametro(DbType.Int32, "icodmutua", cobro.icodmutua));
            parametros.Add(new Parametro(DbType.String, "snombremutua", cobro.snombremutua));
            parametros.Add(new Parametro(DbType.String, "numvolante", cobro.numvolante));
            parametros.Add(new Parametro(DbType.Decimal, "fimporte", cobro.fimporte));
            parametros.Add(new Parametro(DbType.Int16, "facturar", cobro.facturar));
            parametros.Add(new Parametro(DbType.String, "facturado", cobro.facturado));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", cobro.inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "yearfact", cobro.yearfact));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", cobro.codsubusu));
            parametros.Add(new Parametro(DbType.String, "serie", cobro.serie));
            parametros.Add(new Parametro(DbType.DateTime, "dfechafact", cobro.dfechafact));
            parametros.Add(new Parametro(DbType.Int16, "cobrado", cobro.cobrado));
            parametros.Add(new Parametro(DbType.DateTime, "dfechacobro", cobro.dfechacobro));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", cobro.dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "lineaact", cobro.lineaact));
            parametros.Add(new Parametro(DbType.String, "sactuacion", cobro.sactuacion));
            parametros.Add(new Parametro(DbType.Int32, "linefact", cobro.linefact));
            parametros.Add(new Parametro(DbType.Int32, "cobrar", cobro.cobrar));
            parametros.Add(new Parametro(DbType.Int32, "subusu", cobro.subusu));
            // bSaldoOdontograma is sent as DbType.Boolean, unlike facturar and cobrado, which are
            // sent as Int16.
            parametros.Add(new Parametro(DbType.Boolean, "bSaldoOdontograma", cobro.bSaldoOdontograma) );
            parametros.Add(new Parametro(DbType.String, "tipoOdontograma", cobro.tipoOdontograma) );
            parametros.Add(new Parametro(DbType.Int32, "idarticulo", cobro.idarticulo) );
            parametros.Add(new Parametro(DbType.String, "ctaingreso", cobro.ctaingreso)); 
            parametros.Add(new Parametro(DbType.String, "ctaiva", cobro.ctaiva)); 
            parametros.Add(new Parametro(DbType.String, "ctairpf", cobro.ctairpf)); 

            return parametros;
        }
    }


    
}
