/*
 * Reads and writes rows of the kits and kitsfabric tables in the database picked by instancia and
 * numEmpresa, and totals the kit units used on proforma lines. Each of the two entities has a
 * parameter builder shared by its insert and update, a row mapper used by its lookup by id, and
 * insert, update, delete and lookup methods that pass SQL text plus a Parametro list to
 * FactoriaConexionSqlServer. Inserts read the generated id back through an output parameter set
 * from SCOPE_IDENTITY. The per-client and per-expediente usage queries share the consultaKits
 * template and fill its {0} slot with a condition on the proforma alias p.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Entidades;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.KitsDao
{
    /// <summary>
    /// The only instance state is the consultaKits template, which the shown code never reassigns.
    /// Every method looks up its connection on each call, so one instance can serve any instance
    /// and company.
    /// </summary>
    public class KitsDaoSqlServer
    {
        private List<Parametro> crearParametrosKits(kits kits)
        {
            List<Parametro> parametros = new List<Parametro>();
			parametros.Add( new Parametro(DbType.Int32, "id", kits.id));
			parametros.Add( new Parametro(DbType.Int32, "orden", kits.orden));
			parametros.Add( new Parametro(DbType.String, "descripcion", kits.descripcion));
			parametros.Add( new Parametro(DbType.String, "codigo", kits.codigo));
			parametros.Add( new Parametro(DbType.String, "referencia", kits.referencia));
			parametros.Add( new Parametro(DbType.Int16, "descatalogado", kits.descatalogado));
			parametros.Add( new Parametro(DbType.Decimal, "pormargen", kits.pormargen));
			// The DbType mirrors the property type: margen and stockMax go as Double while the
			// price fields go as Decimal. These choices must stay in step with the
			// getNullableDouble and getNullableDecimal reads in getKitsFromDataRow.
			parametros.Add( new Parametro(DbType.Double, "margen", kits.margen));
			parametros.Add( new Parametro(DbType.Decimal, "preciovenSI", kits.preciovenSI));
			parametros.Add( new Parametro(DbType.Decimal, "preciovenI", kits.preciovenI));
			parametros.Add( new Parametro(DbType.Decimal, "preciocoste", kits.preciocoste));
			parametros.Add( new Parametro(DbType.String, "familia", kits.familia));
			parametros.Add( new Parametro(DbType.String, "unidad", kits.unidad));
			parametros.Add( new Parametro(DbType.String, "tipo", kits.tipo));
			parametros.Add( new Parametro(DbType.String, "talla", kits.talla));
			parametros.Add( new Parametro(DbType.String, "color", kits.color));
			parametros.Add( new Parametro(DbType.DateTime, "fecha", kits.fecha));
			parametros.Add( new Parametro(DbType.String, "notas", kits.notas));
			parametros.Add( new Parametro(DbType.String, "ubicacion", kits.ubicacion));
			parametros.Add( new Parametro(DbType.Int32, "stockR", kits.stockR));
			parametros.Add( new Parametro(DbType.Int32, "stockV", kits.stockV));
			parametros.Add( new Parametro(DbType.Int32, "stockM", kits.stockM));
			parametros.Add( new Parametro(DbType.Decimal, "PUMP", kits.PUMP));
			parametros.Add( new Parametro(DbType.Int32, "PedProv", kits.PedProv));
			parametros.Add( new Parametro(DbType.Int32, "PedClie", kits.PedClie));
			parametros.Add( new Parametro(DbType.String, "campo1", kits.campo1));
			parametros.Add( new Parametro(DbType.String, "campo2", kits.campo2));
			parametros.Add( new Parametro(DbType.String, "campo3", kits.campo3));
			parametros.Add( new Parametro(DbType.String, "campo4", kits.campo4));
			parametros.Add( new Parametro(DbType.String, "campo5", kits.campo5));
			parametros.Add( new Parametro(DbType.String, "campo6", kits.campo6));
			parametros.Add( new Parametro(DbType.String, "campo7", kits.campo7));
			parametros.Add( new Parametro(DbType.String, "campo8", kits.campo8));
			parametros.Add( new Parametro(DbType.DateTime, "campofecha1", kits.campofecha1));
			parametros.Add( new Parametro(DbType.DateTime, "campofecha2", kits.campofecha2));
			parametros.Add( new Parametro(DbType.DateTime, "campofecha3", kits.campofecha3));
			parametros.Add( new Parametro(DbType.DateTime, "campofecha4", kits.campofecha4));
			parametros.Add( new Parametro(DbType.String, "ctaKit", kits.ctaKit));
			parametros.Add( new Parametro(DbType.String, "ctaiva", kits.ctaiva));
			parametros.Add( new Parametro(DbType.String, "ctairpf", kits.ctairpf));
			parametros.Add( new Parametro(DbType.String, "ctafrKit", kits.ctafrKit));
			parametros.Add( new Parametro(DbType.String, "ctafriva", kits.ctafriva));
			parametros.Add( new Parametro(DbType.String, "ctafrirpf", kits.ctafrirpf));
			parametros.Add( new Parametro(DbType.Double, "stockMax", kits.stockMax));
			parametros.Add( new Parametro(DbType.Int32, "idalmacen", kits.idalmacen));
			parametros.Add( new Parametro(DbType.Int32, "idtab", kits.idtab));
            return parametros;
        }

        /// <summary>
        /// Inserts every column except id, which the table generates, and returns the new id. The
        /// trailing SET runs in the same batch, so SCOPE_IDENTITY returns the identity created by
        /// this INSERT, not one created by a trigger or by another session.
        /// </summary>
        public int crearKits(string instancia, int numEmpresa,kits kits)
        {
            string consulta = " INSERT INTO [kits] " +
      " (" +
			"      orden," +
			"      descripcion," +
			"      codigo," +
			"      referencia," +
			"      descatalogado," +
			"      pormargen," +
			"      margen," +
			"      preciovenSI," +
			"      preciovenI," +
			"      preciocoste," +
			"      familia," +
			"      unidad," +
			"      tipo," +
			"      talla," +
			"      color," +
			"      fecha," +
			"      notas," +
			"      ubicacion," +
			"      stockR," +
			"      stockV," +
			"      stockM," +
			"      PUMP," +
			"      PedProv," +
			"      PedClie," +
			"      campo1," +
			"      campo2," +
			"      campo3," +
			"      campo4," +
			"      campo5," +
			"      campo6," +
			"      campo7," +
			"      campo8," +
			"      campofecha1," +
			"      campofecha2," +
			"      campofecha3," +
			"      campofecha4," +
			"      ctaKit," +
			"      ctaiva," +
			"      ctairpf," +
			"      ctafrKit," +
			"      ctafriva," +
			"      ctafrirpf," +
			"      stockMax," +
			"      idalmacen," +
			"      idtab" +
      "  )" +
      "  VALUES" +
      "  (" +
        "      @orden," +
        "      @descripcion," +
        "      @codigo," +
        "      @referencia," +
        "      @descatalogado," +
        "      @pormargen," +
        "      @margen," +
        "      @preciovenSI," +
        "      @preciovenI," +
        "      @preciocoste," +
        "      @familia," +
        "      @unidad," +
        "      @tipo," +
        "      @talla," +
        "      @color," +
        "      @fecha," +
        "      @notas," +
        "      @ubicacion," +
        "      @stockR," +
        "      @stockV," +
        "      @stockM," +
        "      @PUMP," +
        "      @PedProv," +
        "      @PedClie," +
        "      @campo1," +
        "      @campo2," +
        "      @campo3," +
        "      @campo4," +
        "      @campo5," +
        "      @campo6," +
        "      @campo7," +
        "      @campo8," +
        "      @campofecha1," +
        "      @campofecha2," +
        "      @campofecha3," +
        "      @campofecha4," +
        "      @ctaKit," +
        "      @ctaiva," +
        "      @ctairpf," +
        "      @ctafrKit," +
        "      @ctafriva," +
        "      @ctafrirpf," +
        "      @stockMax," +
        "      @idalmacen," +
        "      @idtab" +
      "  )" +
      " SET @idRetorno = SCOPE_IDENTITY()";
            // The output parameter is built apart from the Parametro list because its Direction
            // must be Output. ejecutarConsultaEscritura takes it as an extra argument, and its
            // Value is read after the call returns. The initial 0 is only the value it holds
            // before execution.
            SqlParameter output = new SqlParameter();
            output.DbType = DbType.Int32;
            output.ParameterName = "@idRetorno";
            output.Value = 0;
            output.Direction = ParameterDirection.Output;
            // The connection is looked up on every call from instancia and numEmpresa, so the same
            // kit id can refer to different rows for different companies.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia,numEmpresa), consulta, crearParametrosKits(kits),output);
            // This converts the identity value left in the output parameter to int. A caller that
            // later calls actualizarKits on the same object needs to store this value in kits.id,
            // because the update matches rows by id.
            return Convert.ToInt32(output.Value);
        }

        /// <summary>
        /// Overwrites every column of the row whose id equals kits.id with whatever the object
        /// currently holds, so a property left at its default replaces the stored value. Callers
        /// should pass a fully loaded object, for example one from buscarKits, not one holding only
        /// the changed fields.
        /// </summary>
        public void actualizarKits(string instancia, int numEmpresa,kits kits)
        {
            string consulta = " UPDATE [kits] SET" +
                            "      orden = @orden," +
			"      descripcion = @descripcion," +
			"      codigo = @codigo," +
			"      referencia = @referencia," +
			"      descatalogado = @descatalogado," +
			"      pormargen = @pormargen," +
			"      margen = @margen," +
			"      preciovenSI = @preciovenSI," +
			"      preciovenI = @preciovenI," +
			"      preciocoste = @preciocoste," +
			"      familia = @familia," +
			"      unidad = @unidad," +
			"      tipo = @tipo," +
			"      talla = @talla," +
			"      color = @color," +
			"      fecha = @fecha," +
			"      notas = @notas," +
			"      ubicacion = @ubicacion," +
			"      stockR = @stockR," +
			"      stockV = @stockV," +
			"      stockM = @stockM," +
			"      PUMP = @PUMP," +
			"      PedProv = @PedProv," +
			"      PedClie = @PedClie," +
			"      campo1 = @campo1," +
			"      campo2 = @campo2," +
			"      campo3 = @campo3," +
			"      campo4 = @campo4," +
			"      campo5 = @campo5," +
			"      campo6 = @campo6," +
			"      campo7 = @campo7," +
			"      campo8 = @campo8," +
			"      campofecha1 = @campofecha1," +
			"      campofecha2 = @campofecha2," +
			"      campofecha3 = @campofecha3," +
			"      campofecha4 = @campofecha4," +
			"      ctaKit = @ctaKit," +
			"      ctaiva = @ctaiva," +
			"      ctairpf = @ctairpf," +
			"      ctafrKit = @ctafrKit," +
			"      ctafriva = @ctafriva," +
			"      ctafrirpf = @ctafrirpf," +
			"      stockMax = @stockMax," +
			"      idalmacen = @idalmacen," +
			"      idtab = @idtab" +
                                  
                            "  WHERE" +
                            "      id = @id";
            // The full builder is reused here, so @id comes from kits.id. An object whose id was
            // never set matches only a row with that default id.
            int resultado= FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia,numEmpresa), consulta, crearParametrosKits(kits));
			if (resultado == 0) {
			}  
        }

        public void eliminarKits(string instancia, int numEmpresa,int  id)
        {
            string consulta = " DELETE [kits] WHERE" +
                              "      id = @id";
            List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));
			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia,numEmpresa), consulta, parametros);
			if (resultado == 0) {
			} 
        }

        /// <summary>
        /// Maps a row from SELECT * on kits back into a kits object, reading each column by name.
        /// The row must contain every column listed here, or the DataRow indexer throws
        /// ArgumentException. id goes through Convert.ToInt32 and so must not be DBNull. Every
        /// other column goes through a getNullable helper whose type mirrors the DbType chosen in
        /// crearParametrosKits.
        /// </summary>
        private kits getKitsFromDataRow(DataRow fila)
        {
            kits kits = new kits();
			kits.id = Convert.ToInt32(fila["id"]);
			kits.orden =FactoriaConexionSqlServer.getNullableInt(fila["orden"]);
			kits.descripcion =FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
			kits.codigo =FactoriaConexionSqlServer.getNullableString(fila["codigo"]);
			kits.referencia =FactoriaConexionSqlServer.getNullableString(fila["referencia"]);
			kits.descatalogado =FactoriaConexionSqlServer.getNullableShort(fila["descatalogado"]);
			kits.pormargen =FactoriaConexionSqlServer.getNullableDecimal(fila["pormargen"]);
			kits.margen =FactoriaConexionSqlServer.getNullableDouble(fila["margen"]);
			kits.preciovenSI =FactoriaConexionSqlServer.getNullableDecimal(fila["preciovenSI"]);
			kits.preciovenI =FactoriaConexionSqlServer.getNullableDecimal(fila["preciovenI"]);
			kits.preciocoste =FactoriaConexionSqlServer.getNullableDecimal(fila["preciocoste"]);
			kits.familia =FactoriaConexionSqlServer.getNullableString(fila["familia"]);
			kits.unidad =FactoriaConexionSqlServer.getNullableString(fila["unidad"]);
			kits.tipo =FactoriaConexionSqlServer.getNullableString(fila["tipo"]);
			kits.talla =FactoriaConexionSqlServer.getNullableString(fila["talla"]);
			kits.color =FactoriaConexionSqlServer.getNullableString(fila["color"]);
			kits.fecha =FactoriaConexionSqlServer.getNullableDateTime(fila["fecha"]);
			kits.notas =FactoriaConexionSqlServer.getNullableString(fila["notas"]);
			kits.ubicacion =FactoriaConexionSqlServer.getNullableString(fila["ubicacion"]);
			kits.stockR =FactoriaConexionSqlServer.getNullableInt(fila["stockR"]);
			kits.stockV =FactoriaConexionSqlServer.getNullableInt(fila["stockV"]);
			kits.stockM =FactoriaConexionSqlServer.getNullableInt(fila["stockM"]);
			kits.PUMP =FactoriaConexionSqlServer.getNullableDecimal(fila["PUMP"]);
			kits.PedProv =FactoriaConexionSqlServer.getNullableInt(fila["PedProv"]);
			kits.PedClie =FactoriaConexionSqlServer.getNullableInt(fila["PedClie"]);
			kits.campo1 =FactoriaConexionSqlServer.getNullableString(fila["campo1"]);
			kits.campo2 =FactoriaConexionSqlServer.getNullableString(fila["campo2"]);
			kits.campo3 =FactoriaConexionSqlServer.getNullableString(fila["campo3"]);
			kits.campo4 =FactoriaConexionSqlServer.getNullableString(fila["campo4"]);
			kits.campo5 =FactoriaConexionSqlServer.getNullableString(fila["campo5"]);
			kits.campo6 =FactoriaConexionSqlServer.getNullableString(fila["campo6"]);
			kits.campo7 =FactoriaConexionSqlServer.getNullableString(fila["campo7"]);
			kits.campo8 =FactoriaConexionSqlServer.getNullableString(fila["campo8"]);
			kits.campofecha1 =FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha1"]);
			kits.campofecha2 =FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha2"]);
			kits.campofecha3 =FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha3"]);
			kits.campofecha4 =FactoriaConexionSqlServer.getNullableDateTime(fila["campofecha4"]);
			kits.ctaKit =FactoriaConexionSqlServer.getNullableString(fila["ctaKit"]);
			kits.ctaiva =FactoriaConexionSqlServer.getNullableString(fila["ctaiva"]);
			kits.ctairpf =FactoriaConexionSqlServer.getNullableString(fila["ctairpf"]);
			kits.ctafrKit =FactoriaConexionSqlServer.getNullableString(fila["ctafrKit"]);
			kits.ctafriva =FactoriaConexionSqlServer.getNullableString(fila["ctafriva"]);
			kits.ctafrirpf =FactoriaConexionSqlServer.getNullableString(fila["ctafrirpf"]);
			kits.stockMax =FactoriaConexionSqlServer.getNullableDouble(fila["stockMax"]);
			kits.idalmacen =FactoriaConexionSqlServer.getNullableInt(fila["idalmacen"]);
			kits.idtab =FactoriaConexionSqlServer.getNullableInt(fila["idtab"]);
            return kits; 
        }

        /// <summary>
        /// Returns the kit with the given id, or null when no row matches. Only Rows[0] is mapped,
        /// so any further rows would be ignored.
        /// </summary>
        public kits buscarKits(string instancia, int numEmpresa,int id)
        {
            string consulta = " SELECT * FROM [kits] WHERE" +
                              "      id = @id";
            List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable contenedor = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia,numEmpresa), consulta, parametros);
            if(contenedor.Rows.Count>0){
                DataRow fila = contenedor.Rows[0];
                return getKitsFromDataRow(fila);
            }
            return null;
        }

        /// <summary>
        /// Totals, per kit and warehouse, the units on the KIT lines of one proforma, identified by
        /// inumfactura, yearfact, codsubusu and tipoprof. The result columns are idkit, numunidades
        /// and idalmacen. A proforma with no KIT lines yields an empty table.
        /// </summary>
        public DataTable obtenerKitsUsadosEnProforma(string instancia, int numEmpresa,proforma proforma)
        {
            // Any origen other than exactly "cli", including null or a different letter case, is
            // treated as "exp". Only one of these two literals is spliced into the SQL, never
            // proforma.origen itself, so no caller text enters the query string.
            var origenProforma = proforma.origen == "cli" ? "cli" : "exp";
            // Chooses which cuenexpe column is matched against l.inumexpexho: c.icodcli for
            // client-origin proformas and c.inumexp otherwise. The other join conditions,
            // including c.iyear=l.iyear, apply in both cases.
            var campoOrigen = proforma.origen == "cli" ? "c.icodcli" : "c.inumexp";
            // All filtering sits in the inner join's ON clause, which here acts the same as a
            // WHERE. Because rows are grouped by idkit and idalmacen, one kit taken from two
            // warehouses comes back as two rows. For example, 3 units of kit 7 from warehouse 1
            // and 2 from warehouse 2 give (7, 3, 1) and (7, 2, 2), not (7, 5).
            string consulta = " SELECT "+
                                "c.idkit,"+
                                "SUM(c.unidades) AS numunidades,"+
                                "c.idalmacen "+
                              " FROM lineprof l " +
                              " INNER JOIN cuenexpe c ON "+
                                "l.Origen = '"+origenProforma+"' "+
                                " AND l.inumfactura=@inumfactura"+
                                " AND l.yearfact=@iyearfact " +
                                " AND l.codsubusu=@icodsubusu" +
                                " AND l.tipoprof=@itipoprof " +
                                " AND c.dfecha=l.fechaconcep AND "+campoOrigen+"=l.inumexpexho AND c.iyear=l.iyear AND c.linea=l.lineacuentas " +
                                " AND l.tipo='KIT' "+
                                " GROUP BY "+
                                "c.idkit,"+
                                "c.idalmacen";
            // These parameter names carry an i prefix that the proforma properties lack. They must
            // match the @ names in the text above, not the property names.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", proforma.inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "iyearfact", proforma.yearfact));
            parametros.Add(new Parametro(DbType.Int32, "icodsubusu", proforma.codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "itipoprof", proforma.tipoprof));
            DataTable contenedor = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia,numEmpresa), consulta, parametros);
            return contenedor;
        }



        /// <summary>
        /// Totals kit units over the pending proformas whose nombrecli matches snombrecli with
        /// LIKE. Any % or _ wildcard must already be in snombrecli, since the query text adds none.
        /// The result columns are idkit, idalmacen and funidades.
        /// </summary>
        public DataTable obtenerKitsUsadosEnTodasProformasDeCliente(string instancia, int numEmpresa, string snombrecli)
        {
            // Only a fixed condition is formatted into the template; the client name stays a bound
            // parameter.
            string consulta = string.Format(consultaKits, "p.nombrecli like @snombrecli");
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "snombrecli", snombrecli));
            DataTable contenedor = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            return contenedor;

        }

        /// <summary>
        /// Gives the same totals as the client version, restricted to pending proformas linked to
        /// expediente inumexp of year iyear through p.inumexprelacionado and p.iyearrelacionado.
        /// </summary>
        public DataTable obtenerKitsUsadosEnTodasProformasDeExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string consulta = string.Format(consultaKits, "p.inumexprelacionado = @inumexp AND p.iyearrelacionado = @iyear");
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            DataTable contenedor = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            return contenedor;

        }

        /// <summary>
        /// Parameter builder shared by crearKitsfabric and actualizarKitsfabric, under the same
        /// naming rule as crearParametrosKits; id again serves only the UPDATE's WHERE. factura
        /// goes as Int16, which matches the getNullableShort read in getKitsfabricFromDataRow.
        /// </summary>
        private List<Parametro> crearParametrosKitsfabric(kitsfabric kitsfabric)
        {
            List<Parametro> parametros = new List<Parametro>();
			parametros.Add( new Parametro(DbType.Int32, "id", kitsfabric.id));
			parametros.Add( new Parametro(DbType.Int32, "numerokit", kitsfabric.numerokit));
			parametros.Add( new Parametro(DbType.DateTime, "fechaalta", kitsfabric.fechaalta));
			parametros.Add( new Parametro(DbType.String, "descripcion", kitsfabric.descripcion));
			parametros.Add( new Parametro(DbType.String, "nombrecli", kitsfabric.nombrecli));
			parametros.Add( new Parametro(DbType.String, "origen", kitsfabric.origen));
			parametros.Add( new Parametro(DbType.Int32, "codsubusu", kitsfabric.codsubusu));
			parametros.Add( new Parametro(DbType.Int16, "factura", kitsfabric.factura));
			parametros.Add( new Parametro(DbType.Int32, "yearfact", kitsfabric.yearfact));
			parametros.Add( new Parametro(DbType.Int32, "inumfactura", kitsfabric.inumfactura));
			parametros.Add( new Parametro(DbType.Int32, "subusufact", kitsfabric.subusufact));
			parametros.Add( new Parametro(DbType.String, "serie", kitsfabric.serie));
			parametros.Add( new Parametro(DbType.Int32, "tipoprof", kitsfabric.tipoprof));
			parametros.Add( new Parametro(DbType.Int32, "inumexp", kitsfabric.inumexp));
			parametros.Add( new Parametro(DbType.Int32, "iyear", kitsfabric.iyear));
			parametros.Add( new Parametro(DbType.Int32, "idkit", kitsfabric.idkit));
			parametros.Add( new Parametro(DbType.Int32, "idalmacen", kitsfabric.idalmacen));
			parametros.Add(new Parametro(DbType.DateTime, "fechalinefact", kitsfabric.fechalinefact));
            parametros.Add( new Parametro(DbType.Int32, "linealinefact", kitsfabric.linealinefact));
            return parametros;
        }

        public int crearKitsfabric(string instancia, int numEmpresa,kitsfabric kitsfabric)
        {
            string consulta = " INSERT INTO [kitsfabric] " +
      " (" +
			"      numerokit," +
			"      fechaalta," +
			"      descripcion," +
			"      nombrecli," +
			"      origen," +
			"      codsubusu," +
			"      factura," +
			"      yearfact," +
			"      inumfactura," +
			"      subusufact," +
			"      serie," +
			"      tipoprof," +
			"      inumexp," +
			"      iyear," +
			"      idkit," +
			"      idalmacen," +
			"      fechalinefact," +
			"      linealinefact" +
      "  )" +
      "  VALUES" +
      "  (" +
        "      @numerokit," +
        "      @fechaalta," +
        "      @descripcion," +
        "      @nombrecli," +
        "      @origen," +
        "      @codsubusu," +
        "      @factura," +
        "      @yearfact," +
        "      @inumfactura," +
        "      @subusufact," +
        "      @serie," +
        "      @tipoprof," +
        "      @inumexp," +
        "      @iyear," +
        "      @idkit," +
        "      @idalmacen," +
        "      @fechalinefact," +
        "      @linealinefact" +
      "  )" +
      " SET @idRetorno = SCOPE_IDENTITY()";
            SqlParameter output = new SqlParameter();
            output.DbType = DbType.Int32;
            output.ParameterName = "@idRetorno";
            output.Value = 0;
            output.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia,numEmpresa), consulta, crearParametrosKitsfabric(kitsfabric),output);
            return Convert.ToInt32(output.Value);
        }

        /// <summary>
        /// Overwrites all columns of the kitsfabric row whose id equals kitsfabric.id with the
        /// object's current values, so pass a complete object.
        /// </summary>
        public void actualizarKitsfabric(string instancia, int numEmpresa,kitsfabric kitsfabric)
        {
            string consulta = " UPDATE [kitsfabric] SET" +
                            "      numerokit = @numerokit," +
			"      fechaalta = @fechaalta," +
			"      descripcion = @descripcion," +
			"      nombrecli = @nombrecli," +
			"      origen = @origen," +
			"      codsubusu = @codsubusu," +
			"      factura = @factura," +
			"      yearfact = @yearfact," +
			"      inumfactura = @inumfactura," +
			"      subusufact = @subusufact," +
			"      serie = @serie," +
			"      tipoprof = @tipoprof," +
			"      inumexp = @inumexp," +
			"      iyear = @iyear," +
			"      idkit = @idkit," +
			"      idalmacen = @idalmacen," +
			"      fechalinefact = @fechalinefact," +
			"      linealinefact = @linealinefact" +
                                  
                            "  WHERE" +
                            "      id = @id";
            int resultado= FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia,numEmpresa), consulta, crearParametrosKitsfabric(kitsfabric));
			if (resultado == 0) {
			}  
        }

        /// <summary>
        /// Deletes one kitsfabric row by id. Because obtenerNumeroKitsFabricadosDisponibles counts
        /// rows, removing an uninvoiced row in a given warehouse lowers that warehouse's count by
        /// one.
        /// </summary>
        public void eliminarKitsfabric(string instancia, int numEmpresa,int  id)
        {
            string consulta = " DELETE [kitsfabric] WHERE" +
                              "      id = @id";
            List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));
			int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia,numEmpresa), consulta, parametros);
			if (resultado == 0) {
			} 
        }

        /// <summary>
        /// Unlike the other columns, fechaalta is read with Convert.ToDateTime, so a DBNull there
        /// throws InvalidCastException instead of becoming null. id carries the same requirement.
        /// </summary>
        private kitsfabric getKitsfabricFromDataRow(DataRow fila)
        {
            kitsfabric kitsfabric = new kitsfabric();
			kitsfabric.id = Convert.ToInt32(fila["id"]);
			kitsfabric.numerokit =FactoriaConexionSqlServer.getNullableInt(fila["numerokit"]);
			kitsfabric.fechaalta = Convert.ToDateTime(fila["fechaalta"]);
			kitsfabric.descripcion =FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
			kitsfabric.nombrecli =FactoriaConexionSqlServer.getNullableString(fila["nombrecli"]);
			kitsfabric.origen =FactoriaConexionSqlServer.getNullableString(fila["origen"]);
			kitsfabric.codsubusu =FactoriaConexionSqlServer.getNullableInt(fila["codsubusu"]);
			kitsfabric.factura =FactoriaConexionSqlServer.getNullableShort(fila["factura"]);
			kitsfabric.yearfact =FactoriaConexionSqlServer.getNullableInt(fila["yearfact"]);
			kitsfabric.inumfactura =FactoriaConexionSqlServer.getNullableInt(fila["inumfactura"]);
			kitsfabric.subusufact =FactoriaConexionSqlServer.getNullableInt(fila["subusufact"]);
			kitsfabric.serie =FactoriaConexionSqlServer.getNullableString(fila["serie"]);
			kitsfabric.tipoprof =FactoriaConexionSqlServer.getNullableInt(fila["tipoprof"]);
			kitsfabric.inumexp =FactoriaConexionSqlServer.getNullableInt(fila["inumexp"]);
			kitsfabric.iyear =FactoriaConexionSqlServer.getNullableInt(fila["iyear"]);
			kitsfabric.idkit =FactoriaConexionSqlServer.getNullableInt(fila["idkit"]);
			kitsfabric.idalmacen =FactoriaConexionSqlServer.getNullableInt(fila["idalmacen"]);
			kitsfabric.fechalinefact =FactoriaConexionSqlServer.getNullableDateTime(fila["fechalinefact"]);
            kitsfabric.linealinefact = FactoriaConexionSqlServer.getNullableInt(fila["linealinefact"]);
            return kitsfabric; 
        }

        /// <summary>
        /// Returns the kitsfabric row with that id, or null when none exists.
        /// </summary>
        public kitsfabric buscarKitsfabric(string instancia, int numEmpresa,int id)
        {
            string consulta = " SELECT * FROM [kitsfabric] WHERE" +
                              "      id = @id";
            List<Parametro> parametros = new List<Parametro>();
			parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable contenedor = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia,numEmpresa), consulta, parametros);
            if(contenedor.Rows.Count>0){
                DataRow fila = contenedor.Rows[0];
                return getKitsfabricFromDataRow(fila);
            }
            return null;
        }

        /// <summary>
        /// Counts the kitsfabric rows for idKit in warehouse idAlmacen that are not marked as
        /// invoiced. ISNULL maps a null idalmacen to 0, so passing idAlmacen 0 counts rows with no
        /// warehouse as well as rows in warehouse 0, and a null factura counts as not invoiced. For
        /// example, rows (idalmacen NULL, factura NULL), (0, 0), (0, 1) and (3, 0) give 2 for
        /// idAlmacen 0 and 1 for idAlmacen 3.
        /// </summary>
        public int  obtenerNumeroKitsFabricadosDisponibles(string instancia,int numEmpresa,int idKit,int idAlmacen) {
            List<Parametro> parametros = new List<Parametro>();
            string consulta = "";
            consulta = "SELECT  COUNT(*) as numdisponibles FROM kitsfabric WHERE idkit=@idKit AND isnull(idalmacen,0)=@idAlmacen AND ISNULL(factura,0)=0  ";                              
            parametros.Add(new Parametro(DbType.Int32, "idKit", idKit));
            parametros.Add(new Parametro(DbType.Int32, "idAlmacen", idAlmacen));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),consulta, parametros);

            // COUNT(*) without GROUP BY returns a single row holding 0 even when nothing matches.
            // The fallback 0 is therefore reached only if the helper returns an empty table.
            return dt.Rows.Count > 0 ? Convert.ToInt32(dt.Rows[0]["numdisponibles"]) : 0;

        }
        /// <summary>
        /// Template for the per-client and per-expediente totals. string.Format replaces {0}, so
        /// any literal brace added here must be doubled. It sums units per idkit and idalmacen over
        /// the KIT lines of tipoprof 1 proformas that are not facturada and have no facturada line,
        /// taking expediente lines from cuenexpe and client lines from cuencli. UNION ALL takes its
        /// column names from the first branch, so the outer SUM(unidades) needs the first SELECT to
        /// keep the name unidades.
        /// </summary>
        private string consultaKits = " SELECT idkit,idalmacen,SUM(unidades) AS funidades FROM "+
                                    " ( "+
                                    " SELECT c.idkit,c.unidades,c.idalmacen FROM proforma p "+
                                    " INNER JOIN lineprof l "+
                                    " ON {0} AND p.tipoprof=1 AND l.inumfactura=p.inumfactura "+
                                    " AND ISNULL(p.facturada,0)<>1 " +
                                    " AND l.yearfact=p.yearfact AND l.codsubusu=p.codsubusu AND l.tipoprof=p.tipoprof "+
                                    " AND (select COUNT(l2.inumfactura) FROM lineprof l2 WHERE l2.inumfactura=p.inumfactura "+
                                    " AND l2.yearfact=p.yearfact AND l2.codsubusu=p.codsubusu "+
                                    " AND l2.tipoprof=p.tipoprof "+
                                    " AND ISNULL(l2.facturada,0)=1)=0 " +
                                    " INNER JOIN cuenexpe c ON l.Origen='exp' AND c.dfecha=l.fechaconcep AND c.inumexp=l.inumexpexho AND c.iyear=l.iyear AND c.linea=l.lineacuentas "+
                                    " AND l.tipo='KIT' "+
                                    " UNION ALL "+
                                    " SELECT c.idkit,c.unidades AS funidades,c.idalmacen FROM proforma p "+
                                    " INNER JOIN lineprof l "+
                                    " ON {0} AND p.tipoprof=1 AND l.inumfactura=p.inumfactura "+
                                    " AND ISNULL(p.facturada,0)<>1 " +
                                    " AND l.yearfact=p.yearfact AND l.codsubusu=p.codsubusu AND l.tipoprof=p.tipoprof "+
                                    " AND (select COUNT(l2.inumfactura) FROM lineprof l2 WHERE l2.inumfactura=p.inumfactura "+
                                    " AND l2.yearfact=p.yearfact AND l2.codsubusu=p.codsubusu "+
                                    " AND l2.tipoprof=p.tipoprof "+
                                    " AND ISNULL(l2.facturada,0)=1)=0 "+
                                    " INNER JOIN cuencli c ON l.Origen='cli' AND c.dfecha=l.fechaconcep AND c.icodcli=l.inumexpexho AND c.linea=l.lineacuentas "+
                                    " AND l.tipo='KIT' "+
                                    ") AS tbl "+
                                    " GROUP BY idkit,idalmacen ";
    }
}
