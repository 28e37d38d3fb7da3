/*
 * Stores, reads and deletes stock movement rows in the movstock table of one company database,
 * together with their lot rows in lotes and the links that cuencli rows hold to them. Each public
 * method builds an SQL string, passes its values as Parametro objects, gets the connection string
 * from getConexionEmpresa with instancia and numEmpresa, and runs the statement through
 * FactoriaConexionSqlServer's read, write or single-value helpers. The class keeps no state
 * between calls. A movement is keyed by idarticulo, fecha and linea: crear assigns linea itself,
 * and buscar, actualizar and borrar address a row by that triple. Single-row readers map columns
 * into Entidades.movstock and throw InstanceNotFoundException when nothing matches, while the lot
 * queries net entries against exits to report the units still held.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Management.Instrumentation;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.MovimientosStockDao
{
    /// <summary>
    /// Declares no fields, so calls share nothing except the rows they leave in the database, and
    /// one instance can serve any number of companies through the instancia and numEmpresa
    /// arguments.
    /// </summary>
    public class MovimientosStockDaoSqlServer
    {
        public Int32 crear(String instancia, Int32 numEmpresa, Entidades.movstock movstock )
        {
            // COALESCE turns the NULL that MAX yields over zero rows into 0, so the query returns
            // a row in every case and Rows[0] below can be read without a count check.
            string sqlGetMaxLinea = 
                "SELECT COALESCE(MAX(linea),0) as 'maxcodigo' FROM movstock " + 
                "WHERE idarticulo = @idarticulo " + 
                    "AND fecha = @fecha " ;
            List<Parametro> parametrosGetMaxLinea = new List<Parametro>();
            parametrosGetMaxLinea.Add(new Parametro(DbType.Int32, "idarticulo", movstock.idarticulo));
            parametrosGetMaxLinea.Add(new Parametro(DbType.DateTime, "fecha", movstock.fecha));
            DataTable result = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
               sqlGetMaxLinea, parametrosGetMaxLinea);
            // Writes the new number back into the caller's movstock object, so the caller sees the
            // assigned line as well as getting it returned. The unboxing cast needs the maxcodigo
            // column to come back as a 32-bit integer.
            movstock.linea = (int)result.Rows[0]["maxcodigo"] + 1;

            // The column list and the VALUES list are in the same order, and every @name here must
            // match a name that CrearParametros adds. A column added to the insert needs a
            // parameter there as well.
            string sqlInsert = 
                "INSERT INTO movstock (" +
                        "idarticulo" + 
                        ",fecha" +
                        ",linea" +
                        ",tipo" +
                        ",unidades" +
                        ",precioUni" +
                        ",numfactura " +
                        ",yearfact" +
                        ",codsubusufact" +
                        ",OrFactProf" +
                        ",serie" +
                        ",cliprov" +
                        ",idalmacen" +
                        ",fechacaducidad" +
                        ",lote" +
                        ",idlineprevcobros" + 
                        ",	icodcliact" +
                        ",dfechaact" +
                        ",ilineaact" +
                        ",istockMed" +
                        ",	idsegclider" + 
                        ",icodclioporcuen" +
                        ",dfechaoporcuen" +
                        ",lineaoporcuen" + 
                    ") VALUES (" +
                        "@idarticulo" + 
                        ",@fecha" +
                        ",@linea" +
                        ",@tipo" +
                        ",@unidades" +
                        ",@precioUni" +
                        ",@numfactura " +
                        ",@yearfact" +
                        ",@codsubusufact" +
                        ",@OrFactProf" +
                        ",@serie" +
                        ",@cliprov" +
                        ",@idalmacen" +
                        ",@fechacaducidad" +
                        ",@lote" +
                        ",@idlineprevcobros" + 
                        ",	@icodcliact" +
                        ",@dfechaact" +
                        ",@ilineaact" +
                        ",@istockMed" +
                        ",	@idsegclider" + 
                        ",@icodclioporcuen" +
                        ",@dfechaoporcuen" +
                        ",@lineaoporcuen" + 
                    ") ";
            List<Parametro> parametrosInsert = CrearParametros(movstock);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sqlInsert, parametrosInsert);

            return movstock.linea;
        }
        /// <summary>
        /// Builds one parameter for each of the 24 columns written by crear and read back by
        /// buscar. Both the INSERT in crear and the UPDATE in actualizar take this same list, so a
        /// new movstock column must be added here and to both statements. The DbType chosen for
        /// each value has to fit the column: unidades goes as Double, precioUni as Decimal and
        /// istockMed as Int16.
        /// </summary>
        private static List<Parametro> CrearParametros(Entidades.movstock movstock)
        {
            List<Parametro> parametrosInsert = new List<Parametro>();
            parametrosInsert.Add(new Parametro(DbType.Int32, "idarticulo", movstock.idarticulo));
            parametrosInsert.Add(new Parametro(DbType.DateTime, "fecha", movstock.fecha));
            parametrosInsert.Add(new Parametro(DbType.Int32, "linea", movstock.linea));
            parametrosInsert.Add(new Parametro(DbType.String, "tipo", movstock.tipo));
            parametrosInsert.Add(new Parametro(DbType.Double, "unidades", movstock.unidades));
            parametrosInsert.Add(new Parametro(DbType.Decimal, "precioUni", movstock.precioUni));
            parametrosInsert.Add(new Parametro(DbType.String, "numfactura", movstock.numfactura));
            parametrosInsert.Add(new Parametro(DbType.Int32, "yearfact", movstock.yearfact));
            parametrosInsert.Add(new Parametro(DbType.Int32, "codsubusufact", movstock.codsubusufact));
            parametrosInsert.Add(new Parametro(DbType.Int32, "OrFactProf", movstock.OrFactProf));
            parametrosInsert.Add(new Parametro(DbType.String, "serie", movstock.serie));
            parametrosInsert.Add(new Parametro(DbType.Int32, "cliprov", movstock.cliprov));
            parametrosInsert.Add(new Parametro(DbType.Int32, "idalmacen", movstock.idalmacen));
            parametrosInsert.Add(new Parametro(DbType.DateTime, "fechacaducidad", movstock.fechacaducidad));
            parametrosInsert.Add(new Parametro(DbType.String, "lote", movstock.lote));
            parametrosInsert.Add(new Parametro(DbType.Int32, "idlineprevcobros", movstock.idlineprevcobros));
            parametrosInsert.Add(new Parametro(DbType.Int32, "icodcliact", movstock.icodcliact));
            parametrosInsert.Add(new Parametro(DbType.DateTime, "dfechaact", movstock.dfechaact));
            parametrosInsert.Add(new Parametro(DbType.Int32, "ilineaact", movstock.ilineaact));
            // Sent as Int16, which matches the getNullableShort used when the column is read back
            // in buscar and the other loaders.
            parametrosInsert.Add(new Parametro(DbType.Int16, "istockMed", movstock.istockMed));
            parametrosInsert.Add(new Parametro(DbType.Int32, "idsegclider", movstock.idsegclider));
            parametrosInsert.Add(new Parametro(DbType.Int32, "icodclioporcuen", movstock.icodclioporcuen));
            parametrosInsert.Add(new Parametro(DbType.DateTime, "dfechaoporcuen", movstock.dfechaoporcuen));
            parametrosInsert.Add(new Parametro(DbType.Int32, "lineaoporcuen", movstock.lineaoporcuen));
            return parametrosInsert;
        }

        /// <summary>
        /// Deletes the single movement with this exact key. The affected-row count is not checked,
        /// so a key with no row passes without error, unlike actualizar, which throws in that case.
        /// </summary>
        public void borrar(String instancia, Int32 numEmpresa, Int32 idarticulo, DateTime fecha, Int32 linea)
        {
            // T-SQL accepts DELETE without FROM. The three conditions together form the full key,
            // so the statement removes at most the one row crear created for that key.
            string sql = "DELETE movstock WHERE idarticulo = @idarticulo AND fecha = @fecha AND linea = @linea ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idarticulo" , idarticulo ));
            parametros.Add(new Parametro(DbType.DateTime, "fecha" , fecha ));
            parametros.Add(new Parametro(DbType.Int32, "linea" , linea ));
            Int32 resul = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Overwrites every non-key column of an existing movement with the entity's values.
        /// idarticulo, fecha and linea are only used in the WHERE clause to find the row and are
        /// never changed, so to move a movement to another key the caller has to call borrar and
        /// then crear.
        /// </summary>
        public void actualizar(String instancia, Int32 numEmpresa, Entidades.movstock movstock)
        {
            string sql = "UPDATE movstock SET " +
                    "tipo = @tipo" +
                    ",unidades = @unidades" +
                    ",precioUni = @precioUni" +
                    ",numfactura = @numfactura " +
                    ",yearfact = @yearfact" +
                    ",codsubusufact = @codsubusufact" +
                    ",OrFactProf = @OrFactProf" +
                    ", serie = @serie" +
                    ",cliprov = @cliprov" +
                    ",idalmacen = @idalmacen" + 
                    ",fechacaducidad = @fechacaducidad" +
                    ", lote = @lote " +
                    ", idlineprevcobros = @idlineprevcobros" +
                    ", icodcliact = @icodcliact" +
                    ", dfechaact = @dfechaact" +
                    ", ilineaact = @ilineaact" +
                    ", istockMed = @istockMed" + 
                    ", idsegclider = @idsegclider" +
                    ", icodclioporcuen = @icodclioporcuen" +
                    ", dfechaoporcuen = @dfechaoporcuen" +
                    ", lineaoporcuen = @lineaoporcuen " + 
                "WHERE idarticulo = @idarticulo " + 
                    "AND fecha = @fecha " + 
                    "AND linea = @linea " ;
            // Reuses the insert parameter list. The key parameters feed the WHERE clause and the
            // others feed the SET list, so there is one list to keep in step with both statements.
            List<Parametro> parametros = CrearParametros(movstock);
            Int32 nLineas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            // A zero result from the write helper is taken to mean that no row had this key, and
            // it is reported as InstanceNotFoundException rather than silently ignored.
            if (nLineas == 0)
                throw new InstanceNotFoundException(movstock.idarticulo.ToString() + " "
                        + movstock.fecha.ToShortDateString() + " " + movstock.idarticulo + " movstock");
        }

        /// <summary>
        /// Loads one movement by its full key. The key fields of the result come from the
        /// arguments, and every other field comes from the first row returned. It throws
        /// InstanceNotFoundException when the key has no row.
        /// </summary>
        public Entidades.movstock buscar(String instancia, Int32 numEmpresa, Int32 idarticulo, DateTime fecha, Int32 linea)
        {
            // The key columns are left out of the SELECT list because the WHERE clause fixes them
            // to the arguments, which are copied into the entity instead.
            string sql =
                "SELECT" + 
                "    tipo" +
                "    ,unidades" +
                "    ,precioUni" +
                "    ,numfactura " +
                "    ,yearfact" +
                "    ,codsubusufact" +
                "    ,OrFactProf" +
                "    ,serie" +
                "    ,cliprov" +
                "    ,idalmacen " + 
                "    ,fechacaducidad" +
                "    ,lote" +
                "    ,idlineprevcobros" +
                "    , icodcliact" +
                "    , dfechaact" +
                "    , ilineaact" +
                "    , istockMed" +
                "    , idsegclider" +
                "    , icodclioporcuen" +
                "    , dfechaoporcuen" +
                "    , lineaoporcuen " +
                "FROM movstock " +
                    "WHERE idarticulo = @idarticulo " + 
                        "AND fecha = @fecha " + 
                        "AND linea = @linea " ;
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idarticulo" , idarticulo ));
            parametros.Add(new Parametro(DbType.DateTime, "fecha" , fecha ));
            parametros.Add(new Parametro(DbType.Int32, "linea" , linea ));
            DataTable tablaMovimientosStock = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            // With the full key in the WHERE clause at most one row can come back, so only row 0
            // is read.
            if (tablaMovimientosStock.Rows.Count > 0)
            {
                // Key fields are taken from the arguments, since the row matched them exactly.
                Entidades.movstock movstock = new Entidades.movstock();
                movstock.idarticulo = idarticulo;
                movstock.fecha = fecha;
                movstock.linea = linea;
                // Each non-key column goes through the getNullable helper that fits its entity
                // property type: string, double, decimal, int, DateTime or short.
                movstock.tipo = FactoriaConexionSqlServer.getNullableString(tablaMovimientosStock.Rows[0]["tipo"]);
                movstock.unidades = FactoriaConexionSqlServer.getNullableDouble(tablaMovimientosStock.Rows[0]["unidades"]);
                movstock.precioUni = FactoriaConexionSqlServer.getNullableDecimal(tablaMovimientosStock.Rows[0]["precioUni"]);
                movstock.numfactura = FactoriaConexionSqlServer.getNullableString(tablaMovimientosStock.Rows[0]["numfactura"]);
                movstock.yearfact = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["yearfact"]);
                movstock.codsubusufact = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["codsubusufact"]);
                movstock.OrFactProf = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["OrFactProf"]);
                movstock.serie = FactoriaConexionSqlServer.getNullableString(tablaMovimientosStock.Rows[0]["serie"]);
                movstock.cliprov = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["cliprov"]);
                movstock.idalmacen = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["idalmacen"]);
                movstock.fechacaducidad = FactoriaConexionSqlServer.getNullableDateTime(tablaMovimientosStock.Rows[0]["fechacaducidad"]);
                movstock.lote = FactoriaConexionSqlServer.getNullableString(tablaMovimientosStock.Rows[0]["lote"]);

                movstock.idlineprevcobros = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["idlineprevcobros"]);

                movstock.icodcliact = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["icodcliact"]);
                movstock.dfechaact = FactoriaConexionSqlServer.getNullableDateTime(tablaMovimientosStock.Rows[0]["dfechaact"]);
                movstock.ilineaact = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["ilineaact"]);
                movstock.istockMed = FactoriaConexionSqlServer.getNullableShort(tablaMovimientosStock.Rows[0]["istockMed"]);

                movstock.idsegclider = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["idsegclider"]);

                movstock.icodclioporcuen = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["icodclioporcuen"]);
                movstock.dfechaoporcuen = FactoriaConexionSqlServer.getNullableDateTime(tablaMovimientosStock.Rows[0]["dfechaoporcuen"]);
                movstock.lineaoporcuen = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["lineaoporcuen"]);

                return movstock;
            }
            else
                throw new InstanceNotFoundException(idarticulo.ToString() + " "
                       + fecha.ToShortDateString() + " " + idarticulo + " movstock");
        }
        /// <summary>
        /// Lists every movement of one article, newest fecha first, for display. It adds
        /// precioTotal as unidades times preciouni, the warehouse name, and the name of the linked
        /// clientes row in either the proveedor or the cliente column. The LEFT JOINs keep
        /// movements that have no matching client or warehouse; in that case almacen is NULL and
        /// both name columns are empty.
        /// </summary>
        public System.Data.DataTable obtenerMovimientosStockArticulo(
            String instancia, Int32 numEmpresa, Int32 idarticulo)
        {
            // The two CASE expressions split one name across two columns. If tipobd equals 9 the
            // name goes to proveedor and cliente gets ''. If tipobd is anything else, cliente gets
            // the name and proveedor gets ''. If tipobd is NULL, or no client joined, both tests
            // are unknown and both columns come out ''. precioTotal is NULL when either factor is
            // NULL.
            string sql =
                "select " +
                    "idarticulo" +
                    ",fecha" +
                    ",linea" +
                    ",tipo" +
                    ",unidades" +
                    ",precioUni" +
                    ",numfactura" +
                    ", yearfact" +
                    ",codsubusufact" +
                    ",OrFactProf" +
                    ",serie" +
                    ",cliprov" +
                    ",idalmacen" +
                    ",idlineprevcobros" +
                    ", icodcliact" +
                    ", dfechaact" +
                    ", ilineaact" +
                    ", istockMed" +
                    ", unidades * preciouni as precioTotal" +
                    ", AL.nombre as almacen" +
                    ", case when C.tipobd = 9 then C.snombrecli else '' end as proveedor" +
                    ", case when C.tipobd <> 9 then C.snombrecli else '' end as cliente" + 
                " FROM movstock MS " +
                    "LEFT JOIN clientes C" +
                    " ON MS.cliprov = C.icodcli" +
                    " LEFT JOIN almacen AL" +
                    " ON MS.idalmacen = AL.id " +
                "WHERE idarticulo = @idarticulo " +
                "ORDER BY fecha desc" ;
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idarticulo", idarticulo));
            List<string> columnaCustomSorting = new List<string>();
            columnaCustomSorting.Add("idarticulo");
            columnaCustomSorting.Add("fecha");
            columnaCustomSorting.Add("linea");
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);
        }
        /// <summary>
        /// Returns one row per warehouse for the article. totalsock is the net balance, unientradas
        /// the units entered and unisalidas the units taken out. The inner query groups movements
        /// by idalmacen, warehouse name and article, and the outer query filters again on the
        /// article.
        /// </summary>
        public System.Data.DataTable obtenerMovimientosStockArticuloPorAlmacen(
            String instancia, Int32 numEmpresa, Int32 idarticulo)
        {
            // UPPER makes the tipo test ignore case whatever the column collation is. totalsock
            // counts ENTRADA rows as positive and every other tipo as negative, while unisalidas
            // counts only SALIDA rows. Example: an ENTRADA of 10, a SALIDA of 3 and a row of some
            // other tipo with 2 units give totalsock 5, unientradas 10 and unisalidas 3. isnull
            // turns a sum with no matching rows into 0.
            string sql =
                "select s.nombre, s.idarticulo"
                + ", s.totalsock, s.unientradas, s.unisalidas " +
                "from ( " +
                    "select" +
                    @"	SUM(
				case UPPER(tipo) 
					when 'ENTRADA' then unidades
					else -1 * unidades
				    end
			    ) as totalsock"
                    + ",   isnull(sum(case UPPER(tipo) when 'ENTRADA' then unidades end), 0) "
                    + "	As unientradas" +
                    "	,isnull(sum(case UPPER(tipo) when 'SALIDA' then unidades end), 0)"
                    + "	As unisalidas"
                    + ", idarticulo, nombre, idalmacen" +
                    " from movstock left join almacen on movstock.idalmacen = almacen.id" +
                    " group by idalmacen, nombre, idarticulo" +
                    " having idarticulo = @idarticulo" +
                ") s left join articulos A ON A.id = S.idarticulo " +
                " WHERE idarticulo = @idarticulo ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idarticulo", idarticulo));
            List<string> columnaCustomSorting = new List<string>();
            columnaCustomSorting.Add("idarticulo");
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);
        }
        /// <summary>
        /// Lists all movements of the company, newest fecha first. Unlike the per-article query, it
        /// adds no joins and leaves out the lot, expiry, idsegclider and oporcuen columns.
        /// </summary>
        public System.Data.DataTable obtenerMovimientosStock(
            String instancia, Int32 numEmpresa)
        {
            string sql =
                "select" +
                "    idarticulo" +
                "    ,fecha" +
                "    ,linea" +
                "    ,tipo" +
                "    ,unidades" +
                "    ,precioUni" +
                "    ,numfactura " +
                "    , yearfact" +
                "    ,codsubusufact" +
                "    ,OrFactProf" +
                "    ,serie" +
                "    ,cliprov" +
                "    ,idalmacen" + 
                "    ,idlineprevcobros" +
                "    , icodcliact" +
                "    , dfechaact" +
                "    , ilineaact" +
                "    , istockMed " +
                "FROM movstock " +
                    "ORDER BY fecha desc" ;
            List<Parametro> parametros = new List<Parametro>();
            List<string> columnaCustomSorting = new List<string>();
            columnaCustomSorting.Add("idarticulo");
            columnaCustomSorting.Add("fecha");
            columnaCustomSorting.Add("linea");
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);
        }

        /// <summary>
        /// Returns the full rows of the movements stamped with one invoice. The argument names
        /// differ from the columns: inumfactura is compared with numfactura and codsubusu with
        /// codsubusufact. OrFactProf is fixed at 1, the value actualizarDatosFactEnMovStock writes
        /// when bpasaraalbaran is false.
        /// </summary>
        public DataTable obtenerMovimientosStockFactura(String instancia, Int32 numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie
        )
        {
            string sql =
                "select * from movstock where " +
                "numfactura=@inumfactura and " +
                "yearfact=@yearfact and " +
                "codsubusufact=@codsubusu and " +
                "OrFactProf=1 and " +
                "serie=@serie";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.String, "serie", serie));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);
        }
        /// <summary>
        /// Same lookup as obtenerMovimientosStockFactura, but the caller chooses the OrFactProf
        /// value and serie plays no part, so rows from every serie with these numbers match.
        /// </summary>
        public DataTable obtenerMovimientosStockProforma(String instancia, Int32 numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof
        )
        {
            string sql =
                "select * from movstock where " +
                "numfactura=@inumfactura and " +
                "yearfact=@yearfact and " +
                "codsubusufact=@codsubusu and " +
                "OrFactProf=@tipoprof";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);
        }

        /// <summary>
        /// Deletes every movement that obtenerMovimientosStockFactura would return for the same
        /// arguments. The row count is not checked, so an invoice with no movements passes without
        /// error.
        /// </summary>
        public void eliminarMovimientosStockFactura(String instancia, Int32 numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
        {
            string sql =
                "delete movstock where " +
                "numfactura=@inumfactura and " +
                "yearfact=@yearfact and " +
                "codsubusufact=@codsubusu and " +
                "OrFactProf=1 and " +
                "serie=@serie";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.String, "serie", serie));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);
        }
        /// <summary>
        /// Deletes every movement that obtenerMovimientosStockProforma would return for the same
        /// arguments, in any serie, without checking how many rows went.
        /// </summary>
        public void eliminarMovimientosStockProforma(String instancia, Int32 numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
        {
            string sql =
                "delete movstock where " +
                "numfactura=@inumfactura and " +
                "yearfact=@yearfact and " +
                "codsubusufact=@codsubusu and " +
                "OrFactProf=@tipoprof";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);
        }
        
        /// <summary>
        /// Returns the weighted average unit price of the article's entries: the sum of unidades
        /// times preciouni divided by the sum of unidades. Example: 10 units at 2.00 and 30 units
        /// at 4.00 give (20 + 120) / 40 = 3.50. Only rows whose tipo is 'Entrada' count. That
        /// comparison has no UPPER, so whether case matters depends on the column collation.
        /// </summary>
        public decimal obtenerPumpArticulo(String instancia
            , Int32 numEmpresa, int idArticulo)
        {
            // The CASE checks the summed units for 0 before dividing. An article with no entries,
            // whose SUM is NULL and so becomes 0 through ISNULL, and one whose entries net to zero
            // units both get 0 instead of a division-by-zero error.
            string sql =
                "select CASE ISNULL(sum(unidades),0) " +
                "			WHEN 0 THEN 0 " + 
                "			ELSE ISNULL(sum(unidades*preciouni),0)/sum(unidades) " +
                "end AS PUMP " +
                "from movstock where tipo='Entrada' " +
                "AND idarticulo = @idArticulo ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idArticulo", idArticulo));
           
            // An aggregate with no GROUP BY returns exactly one row, so the single-value helper
            // always has a value to return here, and the CASE has already turned any NULL into 0.
            decimal pump = Convert.ToDecimal(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros));

            return Conversores.Contabilidad.redondear(pump);
        }

      
        /// <summary>
        /// Finds the movement tied to one idlineprevcobros value and fills the entity from the
        /// first row returned. Because the lookup is not by key, the key fields are read from the
        /// row. Unlike buscar, it does not read idsegclider or the three oporcuen columns. It
        /// throws InstanceNotFoundException when no movement carries this value.
        /// </summary>
        public Entidades.movstock obtenerMovimientoStrockLineCobro(String instancia, Int32 numEmpresa, int idlineprevcobros)
        {
            string sql =
                "select * from movstock where idlineprevcobros = @idlineprevcobros";
           
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idlineprevcobros", idlineprevcobros));
            DataTable tablaMovimientosStock = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            if (tablaMovimientosStock.Rows.Count > 0)
            {
                Entidades.movstock movstock = new Entidades.movstock();
                movstock.idarticulo = Convert.ToInt32(tablaMovimientosStock.Rows[0]["idarticulo"]);
                movstock.fecha = Convert.ToDateTime(tablaMovimientosStock.Rows[0]["fecha"]);
                movstock.linea = Convert.ToInt32(tablaMovimientosStock.Rows[0]["linea"]);
                movstock.tipo = FactoriaConexionSqlServer.getNullableString(tablaMovimientosStock.Rows[0]["tipo"]);
                movstock.unidades = FactoriaConexionSqlServer.getNullableDouble(tablaMovimientosStock.Rows[0]["unidades"]);
                movstock.precioUni = FactoriaConexionSqlServer.getNullableDecimal(tablaMovimientosStock.Rows[0]["precioUni"]);
                movstock.numfactura = FactoriaConexionSqlServer.getNullableString(tablaMovimientosStock.Rows[0]["numfactura"]);
                movstock.yearfact = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["yearfact"]);
                movstock.codsubusufact = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["codsubusufact"]);
                movstock.OrFactProf = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["OrFactProf"]);
                movstock.serie = FactoriaConexionSqlServer.getNullableString(tablaMovimientosStock.Rows[0]["serie"]);
                movstock.cliprov = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["cliprov"]);
                movstock.idalmacen = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["idalmacen"]);
                movstock.fechacaducidad = FactoriaConexionSqlServer.getNullableDateTime(tablaMovimientosStock.Rows[0]["fechacaducidad"]);
                movstock.lote = FactoriaConexionSqlServer.getNullableString(tablaMovimientosStock.Rows[0]["lote"]);
                // Copied from the argument, since the WHERE clause matched it exactly.
                movstock.idlineprevcobros = idlineprevcobros;

                movstock.icodcliact = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["icodcliact"]);
                movstock.dfechaact = FactoriaConexionSqlServer.getNullableDateTime(tablaMovimientosStock.Rows[0]["dfechaact"]);
                movstock.ilineaact = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["ilineaact"]);
                movstock.istockMed = FactoriaConexionSqlServer.getNullableShort(tablaMovimientosStock.Rows[0]["istockMed"]);
                return movstock;
            }
            else
                throw new InstanceNotFoundException(idlineprevcobros.ToString() + "  movstock");
        }

        /// <summary>
        /// Tells whether any movement carries this idlineprevcobros value. It can be used before
        /// obtenerMovimientoStrockLineCobro to avoid that method's exception.
        /// </summary>
        public bool existeMovimientoStrockLineCobro(String instancia, Int32 numEmpresa, int idlineprevcobros)
        {
            string sql =
                " select count(idarticulo) from movstock where idlineprevcobros=@idlineprevcobros ";                

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idlineprevcobros", idlineprevcobros));
            DataTable tablaMovimientosStock = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            // A COUNT with no GROUP BY returns one row even when nothing matches, so Rows[0][0]
            // exists, and a count of 0 gives false.
            return Convert.ToInt32(tablaMovimientosStock.Rows[0][0]) > 0;

        }
        
        /// <summary>
        /// Deletes the movements of one article for one idlineprevcobros. Movements of other
        /// articles tied to the same idlineprevcobros stay in place.
        /// </summary>
        public void eliminarMovimientosStockLineCobro(String instancia, Int32 numEmpresa, int idlineprevcobros, int idarticulo)
        {
            string sql =
                "delete from movstock where idlineprevcobros=@idlineprevcobros and idarticulo=@idarticulo";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idlineprevcobros", idlineprevcobros));
            parametros.Add(new Parametro(DbType.Int32, "idarticulo", idarticulo));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);
        }

        /// <summary>
        /// Clears the movement link on one cuencli row by setting fechastock and lineastock to
        /// NULL, which undoes enlazarCuentasConMovStock. The row is found by icodcli, dfecha and
        /// linea. The statement writes cuencli, not movstock.
        /// </summary>
        public void quitarMarcaMovStockEnCuentas(String instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
        {
            string sql =
                "UPDATE cuencli set " +
                   "fechastock=null" +
                   ", lineastock=null " +
                   "where icodcli = @icodcli and dfecha = @dfecha and linea = @linea ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli" , icodcli ));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha" , dfecha ));
            parametros.Add(new Parametro(DbType.Int32, "linea" , linea ));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), 
                sql, parametros);
        }
        /// <summary>
        /// Points one cuencli row at a movement by storing that movement's fecha and linea in
        /// fechastock and lineastock. The movement's article is not written by this method or by
        /// quitarMarcaMovStockEnCuentas, although existeMovimientoStockSegclider also joins on
        /// cuencli.idartstock.
        /// </summary>
        public void enlazarCuentasConMovStock(String instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea, DateTime fechastock, int lineastock)
        {
            string sql =
                "UPDATE cuencli set " +
                   "fechastock = @fechastock" +
                   ", lineastock = @lineastock " +
                   "where icodcli = @icodcli and dfecha = @dfecha and linea = @linea ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "fechastock", fechastock));
            parametros.Add(new Parametro(DbType.Int32, "lineastock", lineastock));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);
        }

        /// <summary>
        /// Stamps a movement, found by idarticulo, fechastock and lineastock, with an invoice's
        /// number, year and codsubusu. When bpasaraalbaran is false it also sets orfactprof to 1
        /// and replaces serie. When it is true it sets orfactprof to 3 and leaves the stored serie
        /// as it was.
        /// </summary>
        public void actualizarDatosFactEnMovStock(String instancia, int numEmpresa, int icodcli, Entidades.IFactura factura, string serie, bool bpasaraalbaran
            , Int32 idarticulo, DateTime fechastock, int lineastock)
        {
            List<Parametro> parametros = new List<Parametro>();
            string sql =
                " update movstock set numfactura = @numfactura, yearfact = @yearfact, codsubusufact = @codsubusufact ";
            // The serie parameter is added only in the branch whose SQL refers to @serie, so the
            // parameter list holds exactly the names the statement uses.
            if (!bpasaraalbaran)
            {
                sql += ",orfactprof = 1,serie =@serie ";
                parametros.Add(new Parametro(DbType.String, "serie", serie));
            }
            else
                sql += ",orfactprof=3 ";
            // Named parameters make the order in which Parametro objects are added unimportant.
            // The WHERE clause is appended after both SET variants, so it applies in either case.
            sql += " where idarticulo = @idarticulo and fecha = @fechastock and linea = @lineastock ";
            parametros.Add(new Parametro(DbType.Int32, "numfactura", factura.inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "yearfact", factura.yearfact));
            parametros.Add(new Parametro(DbType.Int32, "codsubusufact", factura.codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "idarticulo", idarticulo));
            parametros.Add(new Parametro(DbType.DateTime, "fechastock", fechastock));
            parametros.Add(new Parametro(DbType.Int32, "lineastock", lineastock));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);

        }

        /// <summary>
        /// Reports the stock an article has in one warehouse, as one row per lot plus one row for
        /// units held outside any lot. Rows with a zero or negative balance are dropped. A movement
        /// whose itipokit is 2 is ignored, and a NULL itipokit counts as 0. Lot rows show
        /// m.idalmacen as stored, possibly NULL, while the row for units outside lots shows the
        /// warehouse through isnull, so a NULL warehouse appears there as 0.
        /// </summary>
        public DataTable obtenerLotes(String instancia, Int32 numEmpresa, int idArticulo, Int32? idalmacen)
        {                      
            // The first branch nets lotes units per lot, counting them positive when their
            // movement is an ENTRADA and negative otherwise. The second branch nets, for each
            // movement, its own units minus the units recorded in lotes for it. Example: an entry
            // of 10 units with 6 in lot A and an exit of 2 units with 1 from lot A give lot A 6 -
            // 1 = 5 and a row with lote '' holding (10 - 6) - (2 - 1) = 3. UNION removes duplicate
            // rows across the two branches.
            string sql =
                " select sum(" +
                "  case UPPER(m.tipo) when 'ENTRADA' THEN l.unidades " +
                "  else -1*l.unidades " +
                "  end" +
                "  )as unidades" +
                ",l.idarticulo,l.lote,l.fechacaducidad,m.idalmacen" +
                " from movstock m" +
                " inner join lotes l" +
                " on l.idarticulo=m.idarticulo and l.fecha=m.fecha and l.linea=m.linea and isnull(m.itipokit,0)<>2" +
                " group by l.idarticulo,l.lote,l.fechacaducidad,m.idalmacen" +
                " having l.idarticulo=@idArticulo and sum(" +
                "  case UPPER(m.tipo) when 'ENTRADA' THEN l.unidades " +
                "  else -1*l.unidades " +
                "  end" +
                "  )>0" +
                " and isnull(m.idalmacen,0)=@idalmacen" +
                " union" +
                " select sum(unidades),idarticulo,'' as lote,null as fechacaducidad,isnull(idalmacen,0) " +
                " from " +
                " (" +
                "  select" +
                "  case UPPER(m.tipo) " +
                "  when 'ENTRADA' then " +
                "  (isnull(m.unidades, 0) - isnull((" +
                "      select SUM( " +
                "          l.unidades)" +
                "       from lotes l" +
                "      where l.idarticulo = m.idarticulo and l.fecha = m.fecha and l.linea= m.linea),0))" +
                "  else" +
                        " -1*(isnull(m.unidades, 0) - isnull((" +
                            "select SUM( l.unidades)" +
                            " from lotes l" +
                            " where l.idarticulo = m.idarticulo and l.fecha = m.fecha and l.linea = m.linea),0))" +
                 "  end " +
                        " as unidades, m.idarticulo, m.idalmacen from movstock m" +
                        " where m.idarticulo = @idArticulo and isnull(m.idalmacen,0)=@idalmacen and isnull(m.itipokit,0)<>2 " +
                        " ) as tbl" +
                        " group by idarticulo, isnull(idalmacen, 0)" +
                        " having SUM(unidades) > 0";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idArticulo", idArticulo));
            // A missing warehouse is sent as 0, and the SQL wraps idalmacen in isnull(...,0), so
            // movements with a NULL warehouse are the ones matched when the caller passes null or
            // 0.
            parametros.Add(new Parametro(DbType.Int32, "idalmacen", idalmacen.HasValue ? idalmacen.Value : 0));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);
        }

        //devuelve null si no existea
        public DateTime? obtenerFechaCaducidadLote(String instancia
            , Int32 numEmpresa, int idArticulo, string lote)
        {
            // Looks up the expiry date of a lot through the lotes rows of the article's entry
            // movements. The lot is compared with LIKE, so % and _ inside the lote argument act as
            // wildcards. When several rows match, only the first is read, and the query has no
            // ORDER BY to decide which one that is. A matching row with a NULL expiry also gives
            // an empty result.
            string sql =
                "select l.fechacaducidad as fechacaducidad from movstock m " +
                "  inner join lotes l" +
                "  on l.idarticulo=m.idarticulo and l.fecha=m.fecha and l.linea=m.linea" +
                "  and l.lote like @slote " +
                "  and m.idarticulo=@idarticulo and m.tipo like 'Entrada'";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idarticulo", idArticulo));
            parametros.Add(new Parametro(DbType.String, "slote", lote));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
              sql, parametros);
            // Starts without a value, so it stays empty when the query returns no rows.
            DateTime? result = new DateTime?();
            if (tabla.Rows.Count > 0)
            {
                result = FactoriaConexionSqlServer.getNullableDateTime(tabla.Rows[0]["fechacaducidad"]);
            }
            return result;
        }

        /// <summary>
        /// Inserts one lot row tied to the movement identified by idarticulo, fecha and linea, and
        /// returns the identity value the insert generated. SCOPE_IDENTITY reads the identity
        /// created in this statement's own scope, so identities created by triggers on lotes do not
        /// change the result.
        /// </summary>
        public int insertarLote(String instancia, int numEmpresa, Entidades.lotes lote)
        {
            string sql =
                "INSERT INTO [lotes]" +
           "           ([idarticulo]" +
           "           ,[fecha]" +
           "           ,[linea]" +
           "           ,[fechacaducidad]" +
           "           ,[lote]" +
           "           ,[unidades])" +
           "     VALUES" +
           "           (@idarticulo" +
           "           ,@fecha" +
           "           ,@linea" +
           "           ,@fechacaducidad" +
           "           ,@lote" +
           "           ,@unidades)" + 
           "  SET @id = SCOPE_IDENTITY()";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idarticulo", lote.idarticulo));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", lote.fecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", lote.linea));
            parametros.Add(new Parametro(DbType.DateTime, "fechacaducidad", lote.fechacaducidad));
            parametros.Add(new Parametro(DbType.String, "lote", lote.lote));
            parametros.Add(new Parametro(DbType.Int32, "unidades", lote.unidades));

            // The output parameter @id is passed to the write helper apart from the Parametro
            // list. The batch fills it through SET @id = SCOPE_IDENTITY(), and its Value is read
            // only after the call returns.
            SqlParameter param = new SqlParameter();
            param.DbType = DbType.Int32;
            param.ParameterName = "@id";
            param.Value = 0;
            param.Direction = ParameterDirection.Output;
            int nLineasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros, param);

            return Convert.ToInt32(param.Value);          
        }

        /// <summary>
        /// Lists the lots of an article that still hold units in one warehouse, in the order set by
        /// the company configuration, so that a caller can pick lots in that order.
        /// fechacaducidadord is the expiry date with a far-off date in place of a missing one, so
        /// undated lots sort after dated ones in ascending order. fechamov is the earliest entry
        /// date of the lot, and rows that are not entries add that same far-off date.
        /// </summary>
        public DataTable obtenerSeleccionLote(String instancia, int numEmpresa, int idarticulo, Int32? idalmacen, Modelo.Entidades.config configuracion)
        {
            // Unlike obtenerLotes, the warehouse filter sits in the join condition and the
            // grouping uses isnull(m.idalmacen,0). The fechamov CASE compares m.tipo with
            // 'ENTRADA' without UPPER, so it depends on the collation, while the sums use UPPER.
            // isnull(l.fechacaducidad,0) compared with 0 is also true for a stored 1900-01-01, the
            // datetime that 0 converts to, so such a date sorts as if it were missing.
            string sql =
                                " select sum(" +
                                "  case UPPER(m.tipo) when 'ENTRADA' THEN l.unidades " +
                                "  else -1*l.unidades " +
                                "  end" +
                                "  )as unidades" +
                                ",l.idarticulo,l.lote,l.fechacaducidad, " +
                                " case isnull(l.fechacaducidad,0) when 0 then @dfechasup else l.fechacaducidad end as fechacaducidadord," +
                                " MIN(" +
                                "  case m.tipo when 'ENTRADA' then m.fecha else @dfechasup end) as fechamov" +
                                " from movstock m" +
                                " inner join lotes l" +
                                " on l.idarticulo=m.idarticulo and l.fecha=m.fecha and l.linea=m.linea and isnull(m.itipokit,0)<>2" +
                                " and isnull(m.idalmacen,0)=@idalmacen " +
                                " group by l.idarticulo,l.lote,l.fechacaducidad,isnull(m.idalmacen,0) " +
                                "  having l.idarticulo=@idarticulo and sum(" +
                                "  case UPPER(m.tipo) when 'ENTRADA' THEN l.unidades " +
                                "  else -1*l.unidades " +
                                "  end" +
                                "  )>0 " +
                                ObtenerOrderby(configuracion);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idarticulo", idarticulo));
            // One value serves both CASE substitutions. It has to be later than any real expiry or
            // entry date so that those rows sort last.
            parametros.Add(new Parametro(DbType.DateTime, "dfechasup", new System.DateTime(2099, 12, 31)));
            parametros.Add(new Parametro(DbType.Int32, "idalmacen", idalmacen.HasValue ? idalmacen.Value : 0));


            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);            
        }

        /// <summary>
        /// Builds the ORDER BY clause for obtenerSeleccionLote from iloteauto1 and iloteauto2, with
        /// NULL treated as 0. 0 selects fechacaducidadord and 1 selects fechamov, and the second
        /// key is added only when it differs from the first. Example: 1 and 0 give " order by
        /// fechamov,fechacaducidadord", while two NULLs give " order by fechacaducidadord". A value
        /// other than 0 or 1 adds no column.
        /// </summary>
        private string ObtenerOrderby(Entidades.config configuracion)
        {
            string result = "";
            switch (configuracion.iloteauto1 ?? 0)
            {
                case 0: result = "fechacaducidadord";
                    break;
                case 1: result = "fechamov";
                    break;
            }
            // Equal settings would name the same column twice, so the second key is skipped in
            // that case.
            if (
                (configuracion.iloteauto2 ?? 0) !=
                (configuracion.iloteauto1 ?? 0)
                )
            {
                switch (configuracion.iloteauto2 ?? 0)
                {
                    case 0: result += ",fechacaducidadord";
                        break;
                    case 1: result += ",fechamov";
                        break;
                }
            }
            // When neither setting selects a column, no ORDER BY is added and the row order is
            // left to the server.
            if (!String.IsNullOrEmpty(result))
                result = " order by " + result;
            return result;
        }

        /// <summary>
        /// Tells whether the idsegclider is already tied to stock, directly or indirectly. The
        /// first count is the movements that carry it. The second count is the cuenclisegclider
        /// links whose cuencli row points, through idartstock, fechastock and lineastock, to a
        /// movement that exists. Example: no direct movement and one linked cuencli row with a
        /// matching movement give 0 + 1, so the result is true.
        /// </summary>
        public bool existeMovimientoStockSegclider(String instancia, int numEmpresa, int idsegclider)
        {
            string sql =
                "SELECT" +
                "	 (select count(idsegclider) as numreg " +
                "	 from movstock " +
                "	 where idsegclider=@idsegclider)" +
                "+" +
                "	 (select count(cuenclisegclider.idsegclider) as numreg " +
                "	 from cuenclisegclider " +
                "	 inner join cuencli on cuencli.icodcli=cuenclisegclider.icodclicuencli and cuencli.linea=cuenclisegclider.lineacuencli " +
                "	 and cuencli.dfecha=cuenclisegclider.dfechacuencli " +
                "	 inner join movstock on movstock.idarticulo=cuencli.idartstock and movstock.linea=cuencli.lineastock " +
                "	 and movstock.fecha=cuencli.fechastock " +
                "	 where cuenclisegclider.idsegclider=@idsegclider)";
                       
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idsegclider" , idsegclider ));
            DataTable tablaMovimientosStock = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), 
                sql, parametros);
            // The outer SELECT has no FROM and adds two scalar subqueries, so it returns exactly
            // one row.
            return Convert.ToInt32(tablaMovimientosStock.Rows[0][0]) > 0;

        }

        /// <summary>
        /// Tells whether any movement carries this cuencli key in its icodclioporcuen,
        /// dfechaoporcuen and lineaoporcuen columns, which are the columns
        /// obtenerMovimientoStockOporCuentas and ObtenerFechaStockOporcuentas read.
        /// </summary>
        public bool existeMovimientoStockOporCuentas(String instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
        {
            string sql =
                " select count(idarticulo) from movstock " +
                "	where icodclioporcuen=@icodcli and dfechaoporcuen=@dfecha and lineaoporcuen=@linea ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            DataTable tablaMovimientosStock = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), 
                sql, parametros);
            return Convert.ToInt32(tablaMovimientosStock.Rows[0][0]) > 0;
        }

        /// <summary>
        /// Tells whether this cuencli key is referenced through the oporcuen columns, either by a
        /// movement or by another cuencli row. Each branch has its own copy of the three
        /// parameters, suffixed 1 and 2.
        /// </summary>
        public bool EsBloqueoOporCuentas(String instancia, int numEmpresa, int icodcli, DateTime dfecha, int linea)
        {
            // UNION removes duplicate rows, so when both counts are equal the derived table keeps
            // one row. Example: 1 and 1 sum to 1, not 2, and 0 and 0 leave one row with 0. The
            // result only feeds a greater-than-zero test, so that test still gives the right
            // answer.
            string sql =
                " select sum(numreg) as numreg " +
                " from " +
                " (" +
                " select count(idarticulo) as numreg " +
                " from movstock " +
                " where icodclioporcuen=@icodcli1 and lineaoporcuen=@linea1 and dfechaoporcuen=@dfecha1 " +
                " union " +
                " select count(icodcli) as numreg " +
                " from cuencli " +
                " where icodclioporcuen=@icodcli2 and lineaoporcuen=@linea2 and dfechaoporcuen=@dfecha2 " +
                " )tbl";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli1", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha1", dfecha));
            parametros.Add(new Parametro(DbType.Int32, "linea1", linea));
            parametros.Add(new Parametro(DbType.Int32, "icodcli2", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha2", dfecha));
            parametros.Add(new Parametro(DbType.Int32, "linea2", linea));

            DataTable tablaMovimientosStock = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);
            return Convert.ToInt32(tablaMovimientosStock.Rows[0][0]) > 0;
        }

        /// <summary>
        /// Deletes every movement tied to the idsegclider, whether there are none, one or several.
        /// </summary>
        public void eliminarMovimientosStockSegclider(String instancia, int numEmpresa, int idsegclider)
        {
            string sql =
                "delete from movstock where idsegclider=@idsegclider";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idsegclider", idsegclider));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);
        }

        /// <summary>
        /// Loads the first movement tied to an idsegclider, reading its key from the row. It does
        /// not read idlineprevcobros or the oporcuen columns. It throws InstanceNotFoundException
        /// when no movement carries the value.
        /// </summary>
        public Entidades.movstock obtenerMovimientoStockSegclider(String instancia, int numEmpresa, int idsegclider)
        {
            string sql =
                "select * from movstock where idsegclider = @idsegclider";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idsegclider", idsegclider));
            DataTable tablaMovimientosStock = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            if (tablaMovimientosStock.Rows.Count > 0)
            {
                Entidades.movstock movstock = new Entidades.movstock();
                movstock.idarticulo = Convert.ToInt32(tablaMovimientosStock.Rows[0]["idarticulo"]);
                movstock.fecha = Convert.ToDateTime(tablaMovimientosStock.Rows[0]["fecha"]);
                movstock.linea = Convert.ToInt32(tablaMovimientosStock.Rows[0]["linea"]);
                movstock.tipo = FactoriaConexionSqlServer.getNullableString(tablaMovimientosStock.Rows[0]["tipo"]);
                movstock.unidades = FactoriaConexionSqlServer.getNullableDouble(tablaMovimientosStock.Rows[0]["unidades"]);
                movstock.precioUni = FactoriaConexionSqlServer.getNullableDecimal(tablaMovimientosStock.Rows[0]["precioUni"]);
                movstock.numfactura = FactoriaConexionSqlServer.getNullableString(tablaMovimientosStock.Rows[0]["numfactura"]);
                movstock.yearfact = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["yearfact"]);
                movstock.codsubusufact = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["codsubusufact"]);
                movstock.OrFactProf = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["OrFactProf"]);
                movstock.serie = FactoriaConexionSqlServer.getNullableString(tablaMovimientosStock.Rows[0]["serie"]);
                movstock.cliprov = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["cliprov"]);
                movstock.idalmacen = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["idalmacen"]);
                movstock.fechacaducidad = FactoriaConexionSqlServer.getNullableDateTime(tablaMovimientosStock.Rows[0]["fechacaducidad"]);
                movstock.lote = FactoriaConexionSqlServer.getNullableString(tablaMovimientosStock.Rows[0]["lote"]);
                movstock.idsegclider = idsegclider;

                movstock.icodcliact = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["icodcliact"]);
                movstock.dfechaact = FactoriaConexionSqlServer.getNullableDateTime(tablaMovimientosStock.Rows[0]["dfechaact"]);
                movstock.ilineaact = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["ilineaact"]);
                movstock.istockMed = FactoriaConexionSqlServer.getNullableShort(tablaMovimientosStock.Rows[0]["istockMed"]);
                return movstock;
            }
            else
                throw new InstanceNotFoundException(idsegclider.ToString() + "  movstock");
        }

        /// <summary>
        /// Returns an idsegclider linked to the cuencli row through cuenclisegclider that already
        /// has at least one movement, or -1 when there is none. Note the argument order is icodcli,
        /// linea, dfecha. With several such links the first row returned is used, and the query has
        /// no ORDER BY.
        /// </summary>
        public int ExisteUnMovimientoArtSegcliDer(String instancia, int numEmpresa, int icodcli, int linea, DateTime dfecha)
        {
            string sql =
                "select c.idsegclider " +
                " from cuenclisegclider c " +
                " where c.icodclicuencli=@icodclicuencli and c.dfechacuencli=@dfechacuencli and c.lineacuencli=@lineacuencli " + 
                " and " + 
                " ( " +
                "  (select count(m.idsegclider) from movstock m where m.idsegclider=c.idsegclider)>0 " +
                " ) ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodclicuencli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "lineacuencli", linea));
            parametros.Add(new Parametro(DbType.DateTime, "dfechacuencli", dfecha));
            DataTable tablaMovimientosStock = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);
            if (tablaMovimientosStock.Rows.Count == 0)
                return -1;
            else 
                return Convert.ToInt32(tablaMovimientosStock.Rows[0][0]);
        }

        /// <summary>
        /// Returns the stock date of a segclider row whose bmovstock is 1, with NULL counting as 0.
        /// It uses dfechaact when that is set and dfechaactexp otherwise. If no row has this id or
        /// the flag is off, dfechadefecto is returned instead.
        /// </summary>
        public DateTime ObtenerFechaStockSegclider(String instancia, int numEmpresa, int idsegclider, DateTime dfechadefecto)
        {
            // isnull(dfechaact,0) compared with 0 is also true for a stored 1900-01-01, the
            // datetime that 0 converts to, so that date falls back to dfechaactexp as well.
            string sql =
                " select " + 
                "  case isnull(dfechaact,0) " +
                "   when 0 then dfechaactexp " +
                "   else dfechaact " +
                "  end " +
                "  as dfechastock " +
                " from segclider " +
                " where isnull(bmovstock,0)=1 and id=@id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idsegclider));
            DataTable tablaMovimientosStock = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);
            if (tablaMovimientosStock.Rows.Count == 0)
                return dfechadefecto;            
            else 
                return Convert.ToDateTime(tablaMovimientosStock.Rows[0][0]);
        }

        /// <summary>
        /// Returns the id of a segclider that is flagged with bmovstock, has no movement yet, and
        /// is linked to the given cuencli row through cuenclisegclider, or -1 when none qualifies.
        /// It finds the links that ExisteUnMovimientoArtSegcliDer does not return, because that
        /// method finds links whose segclider already has movements.
        /// </summary>
        public int ExisteSegcliDerConCuenCliSegCliDerYBmovstock(String instancia, int numEmpresa, int icodcli, int linea, DateTime dfecha)
        {
            string sql =
                " select id from segclider " +
                " where isnull(bmovstock,0)=1 " +
                " and " +
                " ( " +
                " (select count(idsegclider) as numreg from movstock where idsegclider=segclider.id)=0 " +
                " ) " +
                " and " +
                " segclider.id in" +
                "(select idsegclider from cuenclisegclider " +
                "                 where icodclicuencli=@icodclicuencli and dfechacuencli=@dfechacuencli and lineacuencli=@lineacuencli)";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodclicuencli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "lineacuencli", linea));
            parametros.Add(new Parametro(DbType.DateTime, "dfechacuencli", dfecha));
            DataTable tablaMovimientosStock = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);
            if (tablaMovimientosStock.Rows.Count == 0)
                return -1;
            else
                return Convert.ToInt32(tablaMovimientosStock.Rows[0][0]);
        }

        /// <summary>
        /// Returns a segclider flagged with bmovstock and still without movements, whose
        /// idcontrolmutua belongs to a controlmutua row for this invoice line: number, year,
        /// codsubusu, serie, concept date and line. Returns -1 when none matches. serie is compared
        /// with LIKE, so wildcards in it widen the match.
        /// </summary>
        public int ExisteSegcliDerConMovMutuaYBmovstock(String instancia, int numEmpresa, Entidades.ILinefact lineaDestino, string serie)
        {
            string sql =
                " select * from segclider " +
                " where isnull(bmovstock,0)=1 " +
                " and " +
                " ( " +
                " (select count(idsegclider) as numreg from movstock where idsegclider=segclider.id)=0 " +
                " ) " +
                " and " +
                " segclider.idcontrolmutua in(" +
                " select controlmutua.id from controlmutua " +
                              " where inumfactura=@inumfactura and yearfact=@iyearfact and codsubusu=@icodsubusu " +
                              " and serie like @sserie and dfechaconceptofact=@dfechaconcep and linefact=@ilinea" +
                             ")";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", lineaDestino.inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "iyearfact", lineaDestino.yearfact));
            parametros.Add(new Parametro(DbType.Int32, "icodsubusu", lineaDestino.codsubusu));
            parametros.Add(new Parametro(DbType.String, "sserie", serie));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaconcep", lineaDestino.fechaconcep));
            parametros.Add(new Parametro(DbType.Int32, "ilinea", lineaDestino.linea));
            DataTable tablaSegcliDer = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);
            // Because the query selects *, Rows[0][0] is whichever column segclider defines first.
            if (tablaSegcliDer.Rows.Count == 0)
                return -1;
            else
                return Convert.ToInt32(tablaSegcliDer.Rows[0][0]);
        }

        /// <summary>
        /// Returns the fecha of the first movement that carries this cuencli key in its oporcuen
        /// columns, or dfechadefecto when none does. Only the first column is read.
        /// </summary>
        public DateTime ObtenerFechaStockOporcuentas(String instancia, int numEmpresa, int icodcli, int linea
            , DateTime dfecha, DateTime dfechadefecto)
        {
            string sql =
                " select fecha,idarticulo,fecha,linea " +
                " from movstock " +
                " where icodclioporcuen=@icodcli and dfechaoporcuen=@dfecha and lineaoporcuen=@linea ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            DataTable tablaMovimientosStock = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);
            if (tablaMovimientosStock.Rows.Count == 0)
                return dfechadefecto;
            else
                return Convert.ToDateTime(tablaMovimientosStock.Rows[0][0]);
        }

        

        /// <summary>
        /// Loads the first movement that carries this cuencli key in its oporcuen columns, reading
        /// its key from the row. It throws InstanceNotFoundException when none does.
        /// idlineprevcobros and idsegclider are not read.
        /// </summary>
        public Entidades.movstock obtenerMovimientoStockOporCuentas(String instancia, int numEmpresa, int icodcli, int linea, DateTime dfecha)
        {
            string sql =
                "select * from movstock " +
                " where icodclioporcuen=@icodcli and dfechaoporcuen=@dfecha and lineaoporcuen=@linea ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            DataTable tablaMovimientosStock = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                sql, parametros);
            if (tablaMovimientosStock.Rows.Count > 0)
            {
                Entidades.movstock movstock = new Entidades.movstock();
                movstock.idarticulo = Convert.ToInt32(tablaMovimientosStock.Rows[0]["idarticulo"]);
                movstock.fecha = Convert.ToDateTime(tablaMovimientosStock.Rows[0]["fecha"]);
                movstock.linea = Convert.ToInt32(tablaMovimientosStock.Rows[0]["linea"]);
                movstock.tipo = FactoriaConexionSqlServer.getNullableString(tablaMovimientosStock.Rows[0]["tipo"]);
                movstock.unidades = FactoriaConexionSqlServer.getNullableDouble(tablaMovimientosStock.Rows[0]["unidades"]);
                movstock.precioUni = FactoriaConexionSqlServer.getNullableDecimal(tablaMovimientosStock.Rows[0]["precioUni"]);
                movstock.numfactura = FactoriaConexionSqlServer.getNullableString(tablaMovimientosStock.Rows[0]["numfactura"]);
                movstock.yearfact = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["yearfact"]);
                movstock.codsubusufact = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["codsubusufact"]);
                movstock.OrFactProf = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["OrFactProf"]);
                movstock.serie = FactoriaConexionSqlServer.getNullableString(tablaMovimientosStock.Rows[0]["serie"]);
                movstock.cliprov = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["cliprov"]);
                movstock.idalmacen = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["idalmacen"]);
                movstock.fechacaducidad = FactoriaConexionSqlServer.getNullableDateTime(tablaMovimientosStock.Rows[0]["fechacaducidad"]);
                movstock.lote = FactoriaConexionSqlServer.getNullableString(tablaMovimientosStock.Rows[0]["lote"]);
                // The three oporcuen fields are copied from the arguments, since the WHERE clause
                // matched them exactly.
                movstock.icodclioporcuen = icodcli;
                movstock.dfechaoporcuen = dfecha;
                movstock.lineaoporcuen = linea;
                movstock.icodcliact = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["icodcliact"]);
                movstock.dfechaact = FactoriaConexionSqlServer.getNullableDateTime(tablaMovimientosStock.Rows[0]["dfechaact"]);
                movstock.ilineaact = FactoriaConexionSqlServer.getNullableInt(tablaMovimientosStock.Rows[0]["ilineaact"]);
                movstock.istockMed = FactoriaConexionSqlServer.getNullableShort(tablaMovimientosStock.Rows[0]["istockMed"]);
                return movstock;
            }
            else
                throw new InstanceNotFoundException(icodcli.ToString() + "  movstock");
        }

    }
}
