/*
 * Reads and writes rows of the cuenexpe table in the SQL Server database of one company, chosen on
 * every call from instancia and numEmpresa through
 * Configuracion.ObtenerConfiguracion.getConexionEmpresa. Each method builds a SQL string with
 * named placeholders and a matching list of Parametro, then passes both to
 * FactoriaConexionSqlServer, which runs a read that returns a DataTable or a write. Read results
 * are returned as a raw DataTable or mapped to Entidades.cuenexpe. Find maps the row by hand; the
 * other lookups use Entidades.ICuenta.parsearFilaCuenexpe. A single line is addressed by the four
 * columns inumexp, iyear, dfecha and linea: Create picks the linea, and Find, Delete,
 * borrarCuentaExpediente and actualizarCuentaExpediente locate rows by it. The class has no fields
 * and keeps no state between calls, so the order in which its methods are called does not matter
 * to it.
 */
using Modelo.DAOs.Factorias;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.DAOs.CuentasDao
{

    /// <summary>
    /// Stateless data-access class with no fields. One instance can serve any company, because the
    /// connection is resolved again inside every method from the instancia and numEmpresa
    /// arguments.
    /// </summary>
    public class CuentasExpedientesDaoSqlServer
    {
        /// <summary>
        /// Builds one Parametro for every column written by the INSERT in Create and the UPDATE in
        /// actualizarCuentaExpediente. Each name is the placeholder without its @ sign, so both
        /// statements can share this list. Adding a column means adding a parameter here and naming
        /// it in both SQL strings; otherwise one statement would be left with an unbound
        /// placeholder. The method returns a new list on every call, so callers may append to it
        /// freely.
        /// </summary>
        private List<Parametro> crearParametrosCuentaExpediente(Entidades.cuenexpe cuenta)
        {
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "inumexp", cuenta.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", cuenta.iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", cuenta.dfecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", cuenta.linea));
            parametros.Add(new Parametro(DbType.String, "stipo", cuenta.stipo));
            parametros.Add(new Parametro(DbType.String, "sdescripcion", cuenta.sdescripcion));
            parametros.Add(new Parametro(DbType.Decimal, "fentradas", cuenta.fentradas));
            parametros.Add(new Parametro(DbType.Decimal, "fsalidas", cuenta.fsalidas));
            parametros.Add(new Parametro(DbType.String, "contpar1", cuenta.contpar1));
            parametros.Add(new Parametro(DbType.String, "contpar2", cuenta.contpar2));
            parametros.Add(new Parametro(DbType.Int32, "asiento", cuenta.asiento));
            parametros.Add(new Parametro(DbType.Int32, "yearconta", cuenta.yearconta));
            parametros.Add(new Parametro(DbType.String, "facturado", cuenta.facturado));
            parametros.Add(new Parametro(DbType.Decimal, "fentradaseuro", cuenta.fentradaseuro));
            parametros.Add(new Parametro(DbType.Decimal, "fsalidaseuro", cuenta.fsalidaseuro));
            // The columns sent as Int16 are publicar, cuenrealizada, facturar, honogasto,
            // bhonodcto, bhonoproducto, bhonoarticulo, bhonoKit, bselloteauto and isubtipo. These
            // are exactly the columns Find reads back with getNullableShort, so a value keeps its
            // width on the round trip.
            parametros.Add(new Parametro(DbType.Int16, "publicar", cuenta.publicar)); 
            parametros.Add(new Parametro(DbType.Int32, "subusu", cuenta.subusu));
            parametros.Add(new Parametro(DbType.Int16, "cuenrealizada", cuenta.cuenrealizada));
            parametros.Add(new Parametro(DbType.DateTime, "fecharealizada", cuenta.fecharealizada));
            parametros.Add(new Parametro(DbType.Int16, "facturar", cuenta.facturar));
            parametros.Add(new Parametro(DbType.String, "documento", cuenta.documento));
            parametros.Add(new Parametro(DbType.String, "observaciones", cuenta.observaciones));
            parametros.Add(new Parametro(DbType.String, "CtaProvSupl", cuenta.CtaProvSupl));
            parametros.Add(new Parametro(DbType.DateTime, "FechaSeg", cuenta.FechaSeg));
            parametros.Add(new Parametro(DbType.Int32, "LineaSeg", cuenta.LineaSeg));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", cuenta.icodcli));
            parametros.Add(new Parametro(DbType.Int16, "honogasto", cuenta.honogasto));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", cuenta.inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "yearfact", cuenta.yearfact));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", cuenta.codsubusu));
            parametros.Add(new Parametro(DbType.String, "calculo", cuenta.calculo));
            parametros.Add(new Parametro(DbType.String, "ctaiva", cuenta.ctaiva));
            parametros.Add(new Parametro(DbType.Decimal, "iva", cuenta.iva));
            parametros.Add(new Parametro(DbType.String, "ctairpf", cuenta.ctairpf));
            parametros.Add(new Parametro(DbType.Decimal, "irpf", cuenta.irpf));
            parametros.Add(new Parametro(DbType.Decimal, "dcto", cuenta.dcto));
            parametros.Add(new Parametro(DbType.Int16, "bhonodcto", cuenta.bhonodcto));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha1", cuenta.campofecha1));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha2", cuenta.campofecha2));
            parametros.Add(new Parametro(DbType.DateTime, "campofecha3", cuenta.campofecha3));
            parametros.Add(new Parametro(DbType.String, "campo1", cuenta.campo1));
            parametros.Add(new Parametro(DbType.String, "campo2", cuenta.campo2));
            parametros.Add(new Parametro(DbType.String, "campo3", cuenta.campo3));
            parametros.Add(new Parametro(DbType.String, "campo4", cuenta.campo4));
            parametros.Add(new Parametro(DbType.String, "campo5", cuenta.campo5));
            parametros.Add(new Parametro(DbType.Decimal, "fcambio", cuenta.fcambio));
            parametros.Add(new Parametro(DbType.Int16, "bhonoproducto", cuenta.bhonoproducto));
            parametros.Add(new Parametro(DbType.String, "me", cuenta.me));
            parametros.Add(new Parametro(DbType.Currency, "unidades", cuenta.unidades));
            parametros.Add(new Parametro(DbType.Decimal, "fpreciounitario", cuenta.fpreciounitario));
            parametros.Add(new Parametro(DbType.String, "diario", cuenta.diario));
            parametros.Add(new Parametro(DbType.Int32, "lineacobro", cuenta.lineacobro));
            parametros.Add(new Parametro(DbType.String, "notas", cuenta.notas));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", cuenta.tipoprof));
			parametros.Add(new Parametro(DbType.String, "CtaServArt", cuenta.CtaServArt));
            parametros.Add(new Parametro(DbType.Int16, "bhonoarticulo", cuenta.bhonoarticulo));
            parametros.Add(new Parametro(DbType.Int32, "lineaimpagado", cuenta.lineaimpagado));
            parametros.Add(new Parametro(DbType.Int32, "idartstock", cuenta.idartstock));
            parametros.Add(new Parametro(DbType.DateTime, "fechastock", cuenta.fechastock));
            parametros.Add(new Parametro(DbType.Int32, "lineastock", cuenta.lineastock));
            parametros.Add(new Parametro(DbType.String, "serie", cuenta.serie));
            parametros.Add(new Parametro(DbType.Decimal, "dctolinea", cuenta.dctolinea));
			parametros.Add(new Parametro(DbType.Decimal, "porrecargo", cuenta.porrecargo));
            parametros.Add(new Parametro(DbType.Decimal, "poriva", cuenta.poriva));
			parametros.Add(new Parametro(DbType.Int32, "idalmacen", cuenta.idalmacen));
		    parametros.Add(new Parametro(DbType.String, "lote", cuenta.lote));
		    parametros.Add(new Parametro(DbType.String, "tipounidad", cuenta.tipounidad));
		    parametros.Add(new Parametro(DbType.Int32, "idkit", cuenta.idkit));
            parametros.Add(new Parametro(DbType.Int32, "idlineKit", cuenta.idlineKit));
            parametros.Add(new Parametro(DbType.Int16, "bhonoKit", cuenta.bhonoKit));
            parametros.Add(new Parametro(DbType.Int32, "lineaKit", cuenta.lineaKit));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaKit", cuenta.dfechaKit));
		    parametros.Add(new Parametro(DbType.Int16, "bselloteauto", cuenta.bselloteauto));
            parametros.Add(new Parametro(DbType.Decimal, "dctolinea2", cuenta.dctolinea2));
            parametros.Add(new Parametro(DbType.Int32, "idcierrecaja", cuenta.idcierrecaja));
            parametros.Add(new Parametro(DbType.Int16, "isubtipo", cuenta.isubtipo));
            parametros.Add(new Parametro(DbType.Int32, "numero", cuenta.numero));

            return parametros;
        }

        /// <summary>
        /// Inserta una cuenta de expediente asignándole la siguiente línea libre.
        /// </summary>
        /// <returns>El número de linea asignado a la cuenta.</returns>
        public int Create(string instancia, int numEmpresa, Entidades.cuenexpe cuenta)
        {
            string sql = "SELECT MAX(linea) as 'maxLinea' FROM cuenexpe WHERE inumexp = @inumexp AND iyear = @iyear AND dfecha = @dfecha";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "inumexp", cuenta.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", cuenta.iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", cuenta.dfecha));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // When no row shares the key, MAX yields NULL, which arrives as DBNull and is treated
            // as 0, so the first line of a date becomes 1. The computed value is written onto the
            // caller's cuenta object, so the caller sees the assigned line on the object as well
            // as in the return value.
            cuenta.linea = (dt.Rows[0]["maxLinea"] is DBNull ? 0 : (int)dt.Rows[0]["maxLinea"]) + 1;

            // The column list includes linea, and its value comes from the cuenta.linea set just
            // above. The INSERT must therefore be built and run only after the MAX lookup.
            sql = "INSERT INTO cuenexpe(inumexp, iyear, linea, dfecha, stipo, sdescripcion, fentradas, fsalidas, contpar1, contpar2, asiento, yearconta, facturado, fentradaseuro, fsalidaseuro, publicar, subusu, cuenrealizada, fecharealizada, facturar, documento, observaciones, CtaProvSupl, FechaSeg, LineaSeg, icodcli, honogasto, inumfactura, yearfact, codsubusu, calculo, ctaiva, iva, ctairpf, irpf, dcto, bhonodcto, campofecha1, campofecha2, campofecha3, campo1, campo2, campo3, campo4, campo5, fcambio, bhonoproducto, me, unidades, fpreciounitario, diario, lineacobro, notas, tipoprof, CtaServArt, bhonoarticulo, lineaimpagado, idartstock, fechastock, lineastock, serie, dctolinea, porrecargo,poriva,idalmacen,lote,tipounidad, idkit, idlineKit, bhonoKit, lineaKit, dfechaKit, bselloteauto, dctolinea2, idcierrecaja, isubtipo, numero) VALUES (@inumexp, @iyear, @linea, @dfecha, @stipo, @sdescripcion, @fentradas, @fsalidas, @contpar1, @contpar2, @asiento, @yearconta, @facturado, @fentradaseuro, @fsalidaseuro, @publicar, @subusu, @cuenrealizada, @fecharealizada, @facturar, @documento, @observaciones, @CtaProvSupl, @FechaSeg, @LineaSeg, @icodcli, @honogasto, @inumfactura, @yearfact, @codsubusu, @calculo, @ctaiva, @iva, @ctairpf, @irpf, @dcto, @bhonodcto, @campofecha1, @campofecha2, @campofecha3, @campo1, @campo2, @campo3, @campo4, @campo5, @fcambio, @bhonoproducto, @me, @unidades, @fpreciounitario, @diario, @lineacobro, @notas, @tipoprof, @CtaServArt, @bhonoarticulo, @lineaimpagado, @idartstock, @fechastock, @lineastock, @serie, @dctolinea,@porrecargo,@poriva,@idalmacen, @lote,@tipounidad, @idkit,@idlineKit, @bhonoKit, @lineaKit, @dfechaKit, @bselloteauto, @dctolinea2, @idcierrecaja, @isubtipo, @numero)";

            // The builder returns a new list, so the three lookup parameters are not carried into
            // the INSERT. Its list already contains inumexp, iyear and dfecha with the same
            // values.
            parametros.Clear();
            // This must run after cuenta.linea has been assigned, because the builder copies the
            // current property values into the parameters when it is called.
            parametros = crearParametrosCuentaExpediente(cuenta);

            int result = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // Returns the line number computed before the insert, not a value read back from the
            // database.
            return (int)cuenta.linea;
        }

        /// <summary>
        /// Elimina una cuenta de expediente
        /// </summary>
        public void Delete(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfecha, int linea)
        {
            // T-SQL accepts DELETE without FROM. The statement removes every row that matches all
            // four key values; a key that matches nothing deletes nothing.
            string sql = "DELETE cuenexpe WHERE inumexp = @inumexp and iyear = @iyear and dfecha = @dfecha and linea = @linea";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Returns the line identified by the full four-column key, or null when no row matches.
        /// The entity is filled column by column from the SELECT * result, so any column named
        /// below must exist in the table, or the DataRow indexer will throw.
        /// </summary>
        public Entidades.cuenexpe Find(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfecha, int linea)
        {
            // Buscar cuentaexpediente
            string sql = "SELECT * FROM cuenexpe WHERE inumexp = @inumexp AND iyear = @iyear AND linea = @linea AND dfecha = @dfecha";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // When several rows match, only the first one returned is mapped.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                Entidades.cuenexpe cuentaExp = new Entidades.cuenexpe();
                // The key columns and subusu are cast directly instead of going through a
                // getNullable helper. A NULL in any of them would arrive as DBNull, and the cast
                // would throw InvalidCastException.
                cuentaExp.inumexp = (int)dr["inumexp"];
                cuentaExp.iyear = (int)dr["iyear"];
                cuentaExp.linea = (int)dr["linea"];
                cuentaExp.dfecha = (DateTime)dr["dfecha"];
                // Text columns read with ToString turn a database NULL into an empty string,
                // because DBNull.ToString returns String.Empty. Callers therefore get "" rather
                // than null for these fields.
                cuentaExp.stipo = dr["stipo"].ToString();
                cuentaExp.sdescripcion = dr["sdescripcion"].ToString();
                // Numeric, date and short columns that may be NULL go through the getNullable
                // helpers of FactoriaConexionSqlServer, which turn DBNull into a value for the
                // nullable property.
                cuentaExp.fentradas = FactoriaConexionSqlServer.getNullableDecimal(dr["fentradas"]);
                cuentaExp.fsalidas = FactoriaConexionSqlServer.getNullableDecimal(dr["fsalidas"]);
                cuentaExp.contpar1 = dr["contpar1"].ToString();
                cuentaExp.contpar2 = dr["contpar2"].ToString();
                cuentaExp.asiento = FactoriaConexionSqlServer.getNullableInt(dr["asiento"]);
                cuentaExp.yearconta = FactoriaConexionSqlServer.getNullableInt(dr["yearconta"]);
                cuentaExp.facturado = dr["facturado"].ToString();
                cuentaExp.fentradaseuro = FactoriaConexionSqlServer.getNullableDecimal(dr["fentradaseuro"]);
                cuentaExp.fsalidaseuro = FactoriaConexionSqlServer.getNullableDecimal(dr["fsalidaseuro"]);
                cuentaExp.publicar = FactoriaConexionSqlServer.getNullableShort(dr["publicar"]);
                cuentaExp.subusu = (int)dr["subusu"];
                cuentaExp.cuenrealizada = FactoriaConexionSqlServer.getNullableShort(dr["cuenrealizada"]);
                cuentaExp.fecharealizada = FactoriaConexionSqlServer.getNullableDateTime(dr["fecharealizada"]);
                cuentaExp.facturar = FactoriaConexionSqlServer.getNullableShort(dr["facturar"]);
                cuentaExp.documento = dr["documento"].ToString();
                cuentaExp.observaciones = dr["observaciones"].ToString();
                cuentaExp.CtaProvSupl = dr["CtaProvSupl"].ToString();
                cuentaExp.FechaSeg = FactoriaConexionSqlServer.getNullableDateTime(dr["FechaSeg"]);
                cuentaExp.LineaSeg = FactoriaConexionSqlServer.getNullableInt(dr["LineaSeg"]);
                cuentaExp.icodcli = FactoriaConexionSqlServer.getNullableInt(dr["icodcli"]);
                cuentaExp.honogasto = FactoriaConexionSqlServer.getNullableShort(dr["honogasto"]);
                cuentaExp.inumfactura = FactoriaConexionSqlServer.getNullableInt(dr["inumfactura"]);
                cuentaExp.yearfact = FactoriaConexionSqlServer.getNullableInt(dr["yearfact"]);
                cuentaExp.codsubusu = FactoriaConexionSqlServer.getNullableInt(dr["codsubusu"]);
                cuentaExp.calculo = dr["calculo"].ToString();
                cuentaExp.ctaiva = dr["ctaiva"].ToString();
                cuentaExp.iva = FactoriaConexionSqlServer.getNullableDecimal(dr["iva"]);
                cuentaExp.ctairpf = dr["ctairpf"].ToString();
                cuentaExp.irpf = FactoriaConexionSqlServer.getNullableDecimal(dr["irpf"]);
                cuentaExp.dcto = FactoriaConexionSqlServer.getNullableDecimal(dr["dcto"]);
                cuentaExp.bhonodcto = FactoriaConexionSqlServer.getNullableShort(dr["bhonodcto"]);
                cuentaExp.campofecha1 = FactoriaConexionSqlServer.getNullableDateTime(dr["campofecha1"]);
                cuentaExp.campofecha2 = FactoriaConexionSqlServer.getNullableDateTime(dr["campofecha2"]);
                cuentaExp.campofecha3 = FactoriaConexionSqlServer.getNullableDateTime(dr["campofecha3"]);
                cuentaExp.campo1 = dr["campo1"].ToString();
                cuentaExp.campo2 = dr["campo2"].ToString();
                cuentaExp.campo3 = dr["campo3"].ToString();
                cuentaExp.campo4 = dr["campo4"].ToString();
                cuentaExp.campo5 = dr["campo5"].ToString();
                cuentaExp.fentradasext = FactoriaConexionSqlServer.getNullableDecimal(dr["fentradasext"]);
                cuentaExp.fsalidasext = FactoriaConexionSqlServer.getNullableDecimal(dr["fsalidasext"]);
                cuentaExp.fcambio = FactoriaConexionSqlServer.getNullableDecimal(dr["fcambio"]);
                cuentaExp.bhonoproducto = FactoriaConexionSqlServer.getNullableShort(dr["bhonoproducto"]);
                cuentaExp.me = dr["me"].ToString();
                cuentaExp.unidades = FactoriaConexionSqlServer.getNullableDouble(dr["unidades"]);
                cuentaExp.fpreciounitario = FactoriaConexionSqlServer.getNullableDecimal(dr["fpreciounitario"]);
                // Concatenating with an empty string calls ToString on the cell, so a NULL diario
                // also comes back as "" here, the same as the other text columns.
                cuentaExp.diario = "" + dr["diario"];
                cuentaExp.lineacobro = FactoriaConexionSqlServer.getNullableInt(dr["lineacobro"]);
                cuentaExp.notas = dr["notas"].ToString();
                cuentaExp.tipoprof = FactoriaConexionSqlServer.getNullableInt(dr["tipoprof"]);
                cuentaExp.CtaServArt = dr["CtaServArt"].ToString();
                cuentaExp.bhonoarticulo = FactoriaConexionSqlServer.getNullableShort(dr["bhonoarticulo"]);
                cuentaExp.lineaimpagado = FactoriaConexionSqlServer.getNullableInt(dr["lineaimpagado"]);
                cuentaExp.idartstock = FactoriaConexionSqlServer.getNullableInt(dr["idartstock"]);
                cuentaExp.fechastock = FactoriaConexionSqlServer.getNullableDateTime(dr["fechastock"]);
                cuentaExp.lineastock = FactoriaConexionSqlServer.getNullableInt(dr["lineastock"]);
                cuentaExp.serie = dr["serie"].ToString();

                cuentaExp.dctolinea = FactoriaConexionSqlServer.getNullableDecimal(dr["dctolinea"]);
                cuentaExp.porrecargo = FactoriaConexionSqlServer.getNullableDecimal(dr["porrecargo"]); 
                cuentaExp.poriva = FactoriaConexionSqlServer.getNullableDecimal(dr["poriva"]);                
                cuentaExp.idalmacen = FactoriaConexionSqlServer.getNullableInt(dr["idalmacen"]);
                // lote and tipounidad are read with getNullableString, unlike the other text
                // columns above that use ToString.
                cuentaExp.lote = FactoriaConexionSqlServer.getNullableString(dr["lote"]);
                cuentaExp.tipounidad = FactoriaConexionSqlServer.getNullableString(dr["tipounidad"]); 
                cuentaExp.idkit = FactoriaConexionSqlServer.getNullableInt(dr["idkit"]);
                cuentaExp.idlineKit = FactoriaConexionSqlServer.getNullableInt(dr["idlineKit"]);
                cuentaExp.bhonoKit = FactoriaConexionSqlServer.getNullableShort(dr["bhonoKit"]);
                cuentaExp.lineaKit = FactoriaConexionSqlServer.getNullableInt(dr["lineaKit"]);
                cuentaExp.dfechaKit = FactoriaConexionSqlServer.getNullableDateTime(dr["dfechaKit"]);
                cuentaExp.bselloteauto = FactoriaConexionSqlServer.getNullableShort(dr["bselloteauto"]);
                cuentaExp.dctolinea2 = FactoriaConexionSqlServer.getNullableDecimal(dr["dctolinea2"]);
                cuentaExp.idcierrecaja = FactoriaConexionSqlServer.getNullableInt(dr["idcierrecaja"]);
                cuentaExp.isubtipo = FactoriaConexionSqlServer.getNullableShort(dr["isubtipo"]);
                cuentaExp.numero = FactoriaConexionSqlServer.getNullableInt(dr["numero"]);

                return cuentaExp;
            }
            else return null;
        }

        /// <summary>
        /// Overwrites every column of the row found by the old key with the values in cuenta,
        /// including inumexp, iyear, linea and dfecha themselves. This lets a line be moved: for
        /// example, old_linea 3 with cuenta.linea 7 renumbers that row to 7 under the same or a new
        /// expediente and date. The method returns the integer result of the write executor.
        /// </summary>
        public int actualizarCuentaExpediente(string instancia, int numEmpresa, Entidades.cuenexpe cuenta, int old_inumexp, int old_iyear, int old_linea, DateTime old_dfecha)
        {
            string sql = "UPDATE cuenexpe SET inumexp = @inumexp, iyear = @iyear, linea = @linea, dfecha = @dfecha, stipo = @stipo, sdescripcion = @sdescripcion, fentradas = @fentradas, fsalidas = @fsalidas, contpar1 = @contpar1, contpar2 = @contpar2, asiento = @asiento, yearconta = @yearconta, facturado = @facturado, fentradaseuro = @fentradaseuro, fsalidaseuro = @fsalidaseuro, publicar = @publicar, subusu = @subusu, cuenrealizada = @cuenrealizada, fecharealizada = @fecharealizada, facturar = @facturar, documento = @documento, observaciones = @observaciones, CtaProvSupl = @CtaProvSupl, FechaSeg = @FechaSeg, LineaSeg = @LineaSeg, icodcli = @icodcli, honogasto = @honogasto, inumfactura = @inumfactura, yearfact = @yearfact, codsubusu = @codsubusu, calculo = @calculo, ctaiva = @ctaiva, iva = @iva, ctairpf = @ctairpf, irpf = @irpf, dcto = @dcto, bhonodcto = @bhonodcto, campofecha1 = @campofecha1, campofecha2 = @campofecha2, campofecha3 = @campofecha3, campo1 = @campo1, campo2 = @campo2, campo3 = @campo3, campo4 = @campo4, campo5 = @campo5, fcambio = @fcambio, bhonoproducto = @bhonoproducto, me = @me, unidades = @unidades, fpreciounitario = @fpreciounitario, diario = @diario, lineacobro = @lineacobro, notas = @notas, tipoprof = @tipoprof, CtaServArt = @CtaServArt, bhonoarticulo = @bhonoarticulo, lineaimpagado = @lineaimpagado, idartstock = @idartstock, fechastock = @fechastock, lineastock = @lineastock, serie = @serie, dctolinea = @dctolinea, porrecargo = @porrecargo,poriva = @poriva,idalmacen = @idalmacen, lote = @lote,tipounidad = @tipounidad, idkit = @idkit, idlineKit = @idlineKit, bhonoKit = @bhonoKit, lineaKit = @lineaKit, dfechaKit = @dfechaKit, bselloteauto = @bselloteauto, dctolinea2 = @dctolinea2, idcierrecaja = @idcierrecaja, isubtipo = @isubtipo, numero = @numero  WHERE inumexp = @old_inumexp AND iyear = @old_iyear AND linea = @old_linea AND dfecha = @old_dfecha";

            // The old_ parameters are appended to the list returned by the shared builder. Their
            // prefixed names keep them apart from the new values of the same columns, which the
            // SET clause uses.
            List<Parametro> parametros = crearParametrosCuentaExpediente(cuenta);

            parametros.Add(new Parametro(DbType.Int32, "old_inumexp", old_inumexp));
            parametros.Add(new Parametro(DbType.Int32, "old_iyear", old_iyear));
            parametros.Add(new Parametro(DbType.DateTime, "old_dfecha", old_dfecha));
            parametros.Add(new Parametro(DbType.Int32, "old_linea", old_linea));

            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Changes the FechaSeg and LineaSeg pair on every row of one expediente that holds exactly
        /// the old pair. This may touch many rows or none. Rows whose FechaSeg or LineaSeg is NULL
        /// never match, because SQL equality with NULL is not true.
        /// </summary>
        public void cambiarFechaLineaCuentaExpediente(string instancia, int numEmpresa, int inumexp, int iyear, DateTime FechaSeg, int LineaSeg, DateTime nuevaFechaSeg, int nuevaLineaSeg)
        {

            string sql = "UPDATE cuenexpe SET FechaSeg = @nuevaFechaSeg, LineaSeg = @nuevaLineaSeg WHERE inumexp = @inumexp AND iyear = @iyear AND FechaSeg = @FechaSeg AND LineaSeg = @LineaSeg ";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "FechaSeg", FechaSeg));
            parametros.Add(new Parametro(DbType.Int32, "LineaSeg", LineaSeg));
            parametros.Add(new Parametro(DbType.DateTime, "nuevaFechaSeg", nuevaFechaSeg));
            parametros.Add(new Parametro(DbType.Int32, "nuevaLineaSeg", nuevaLineaSeg));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Returns true when the line identified by the four-column key exists and its bhonokit
        /// column equals 1. The isnull wrapper makes a NULL bhonokit count as 0, so such a row is
        /// not a kit line. COUNT always returns one row, so reading Rows[0] does not depend on any
        /// line existing.
        /// </summary>
        public bool esCuentaKit(string instancia, int numEmpresa, int inumexp, int iyear, int ilinea, DateTime dfecha)
        {
            var sql = @"SELECT COUNT(inumexp) AS id FROM cuenexpe WHERE inumexp=@inumexp AND iyear=@iyear AND linea=@ilinea AND dfecha=@dfecha AND isnull(bhonokit,0)=1 ";

            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "ilinea", ilinea));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            return Convert.ToInt32(dt.Rows[0][0]) > 0;
        }

        /// <summary>
        /// Deletes the DESCUENTO lines linked to one invoice, identified by number, year, codsubusu
        /// and serie. The tipoprof IS NULL test leaves out the DESCUENTO lines that carry a
        /// tipoprof, which the proforma methods below handle.
        /// </summary>
        public void eliminarCuentaDescuentoAsociadaAFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
        {
            var os = @" DELETE cuenexpe WHERE inumfactura=@inumfactura and yearfact=@yearfact and codsubusu=@codsubusu and serie=@serie and stipo='DESCUENTO' and tipoprof is null ";
            var parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.String, "serie", serie));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), os, parametros);
        }

        /// <summary>
        /// Uses the same filter as eliminarCuentaDescuentoAsociadaAFactura but only reads. It
        /// returns the first matching row mapped by parsearFilaCuenexpe, or null when there is
        /// none.
        /// </summary>
        public Entidades.cuenexpe obtenerCuentaDescuentoAsociadaAFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
        {
            var sql = @"SELECT * FROM cuenexpe WHERE inumfactura=@inumfactura and yearfact=@yearfact and codsubusu=@codsubusu and serie=@serie and stipo='DESCUENTO' and tipoprof is null";

            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.String, "serie", serie));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            if (dt.Rows.Count > 0)
            {
                var cuenexpe = Entidades.ICuenta.parsearFilaCuenexpe(dt.Rows[0]);
                return cuenexpe;
            }
            else return null;
        }

        /// <summary>
        /// The conditional uses a throw expression, so a tipoprof of 2 raises the exception before
        /// any parameter or SQL is used. Any other value deletes the DESCUENTO lines that carry
        /// that tipoprof and invoice key. Unlike the invoice variant, this filter has no serie
        /// condition.
        /// </summary>
        public void eliminarCuentaDescuentoAsociadaAProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
        {
            //Este método no está preparado para abordar el caso de que se quieran eliminar cuentas de PRESUPUESTO
            var os = (tipoprof == 2) ? throw new Exception("No se pueden eliminar cuentas de PRESUPUESTO en un expedientes.") : @"DELETE cuenexpe WHERE inumfactura=@inumfactura and yearfact=@yearfact and codsubusu=@codsubusu and stipo='DESCUENTO' and tipoprof = @tipoprof";
            var parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), os, parametros);
        }

        /// <summary>
        /// For tipoprof 2, the same three parameter names are matched against the inumfactpresu,
        /// yearfactpresu and codsubpresu columns instead of inumfactura, yearfact and codsubusu.
        /// Both queries keep the stipo and tipoprof filters, and both return the first match or
        /// null.
        /// </summary>
        public Entidades.cuenexpe obtenerCuentaDescuentoAsociadaAProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
        {
            var sql = (tipoprof == 2) ? @"SELECT * FROM cuenexpe WHERE inumfactpresu=@inumfactura and yearfactpresu=@yearfact and codsubpresu=@codsubusu and stipo='DESCUENTO' and tipoprof = @tipoprof" : @"SELECT * FROM cuenexpe WHERE inumfactura=@inumfactura and yearfact=@yearfact and codsubusu=@codsubusu and stipo='DESCUENTO' and tipoprof = @tipoprof";

            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            if (dt.Rows.Count > 0)
            {
                var cuenexpe = Entidades.ICuenta.parsearFilaCuenexpe(dt.Rows[0]);
                return cuenexpe;
            }
            else return null;
        }

        /// <summary>
        /// Finds the single COBRO line for one collection. The stipo value is bound as a parameter
        /// rather than written into the SQL. The codsubusu argument is compared with the subusu
        /// column. Because of ISNULL, an asiento argument of 0 matches rows whose asiento is 0 or
        /// NULL; a non-zero value matches only that exact asiento. No match returns null, and more
        /// than one match throws.
        /// </summary>
        public Entidades.cuenexpe obtenerCuentaDeCobro(string instancia, int numEmpresa, int inumfactura, int yearfact, int lineacobro, int codsubusu, string serie,DateTime dfecha, int asiento)
        {
            var sql = @" SELECT  *  FROM cuenexpe WHERE stipo=@stipo and inumfactura=@sinumfactura and yearfact=@syearfact and lineacobro=@slineacobro and serie=@sserie and subusu=@scodsubusu and dfecha=@dfecha and ISNULL(asiento,0)=@asiento  ";

            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "stipo", "COBRO"));
            parametros.Add(new Parametro(DbType.Int32, "sinumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "syearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "slineacobro", lineacobro));
            parametros.Add(new Parametro(DbType.String, "sserie", serie));
            parametros.Add(new Parametro(DbType.Int32, "scodsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            parametros.Add(new Parametro(DbType.Int32, "asiento", asiento));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // Zero rows falls through to the null return. Exactly one row is mapped. Two or more
            // rows mean the filter did not identify a single line, and the method throws rather
            // than pick one.
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows.Count == 1)
                {
                    return Entidades.ICuenta.parsearFilaCuenexpe(dt.Rows[0]);
                } else
                {
                    throw new Exception("Múltiples cuentas asociadas al mismo cobro");
                }
            }

            return null;

        }

        /// <summary>
        /// Has the same shape and the same one-or-null-or-throw outcome as obtenerCuentaDeCobro,
        /// including the stipo 'COBRO' filter. It keys on lineaimpagado instead of lineacobro.
        /// </summary>
        public Entidades.cuenexpe obtenerCuentaDeImpagado(string instancia, int numEmpresa, int inumfactura, int yearfact, int lineaimpagado, int codsubusu, string serie,
           DateTime dfecha, int asiento)
        {
            var sql = @" SELECT  *  FROM cuenexpe WHERE stipo=@stipo and inumfactura=@sinumfactura and yearfact=@syearfact and lineaimpagado=@slineaimpagado and serie=@sserie and subusu=@scodsubusu and dfecha=@dfecha and ISNULL(asiento,0)=@asiento ";

            var parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "stipo", "COBRO"));
            parametros.Add(new Parametro(DbType.Int32, "sinumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "syearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "slineaimpagado", lineaimpagado));
            parametros.Add(new Parametro(DbType.String, "sserie", serie));
            parametros.Add(new Parametro(DbType.Int32, "scodsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            parametros.Add(new Parametro(DbType.Int32, "asiento", asiento));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            if (dt.Rows.Count > 0)
            {
                if (dt.Rows.Count == 1)
                {
                    return Entidades.ICuenta.parsearFilaCuenexpe(dt.Rows[0]);
                }
                else
                {
                    throw new Exception("Múltiples cuentas asociadas al mismo impago");
                }
            }

            return null;
        }

        /// <summary>
        /// Returns every column of every line of one expediente, across all dates. The query has no
        /// ORDER BY, so SQL Server does not guarantee any row order.
        /// </summary>
        public DataTable obtenerListaCuentas(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string sql = "SELECT * FROM cuenexpe WHERE inumexp = @inumexp AND iyear = @iyear ";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            return dt;
        }

        /// <summary>
        /// Returns true when any accounting entry of the expediente falls in a blocked period. The
        /// inner UNION collects a year and a posting date from five sources, each limited to
        /// entries whose diario flag is 'S': cuenexpe lines, cobros and impagos in prevcobros,
        /// invoices in facturas, and previexp. Each year is then matched to the ejercici table of
        /// the database named instancia followed by advAboCom. A row survives when that year is
        /// closed or its date is on or before fchBloqHasta, so an entry dated on the fchBloqHasta
        /// day itself counts as blocked. Years with no ejercici row get NULL for both columns
        /// through the LEFT JOIN and never block.
        /// </summary>
        public bool expedienteConDiarioBloqueado(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string sql = string.Format(@"SELECT yearconta, cerrado, inumexp, iyear FROM
			(
			SELECT DISTINCT yearconta, dfecha as fechaconta, inumexp, iyear   
			FROM cuenexpe
			WHERE ISNULL(diario, '') like 'S' AND inumexp = @inumexp AND iyear = @iyear

			UNION 

			SELECT DISTINCT year(fechacobro), fechacobro as fechaconta, inumexp, iyear 
			FROM prevcobros
			WHERE (ISNULL(cobrado, 0) = 1 AND ISNULL(diariocobro,'') = 'S')
			AND origen = 'exp' AND inumexp = @inumexp AND iyear = @iyear 

			UNION 

			SELECT DISTINCT year(fechaimpagado), fechaimpagado as fechaconta, inumexp, iyear 
			FROM prevcobros
			WHERE (ISNULL(impagado, 0) = 1 AND ISNULL(diarioimpagado,'') = 'S') 
			AND origen = 'exp' AND inumexp = @inumexp AND iyear = @iyear

			UNION 

			SELECT DISTINCT yearcontafac, fechaconta as fechaconta, inumexp, iyear 
			FROM facturas
			WHERE (ISNULL(diario, '') = 'S')
			AND origen = 'exp' AND inumexp = @inumexp AND iyear = @iyear 

			UNION

			SELECT DISTINCT yearconta,dfecha as fechaconta, inumexp, iyear   
			FROM previexp 
			WHERE ISNULL(diario,'')='S' AND inumexp = @inumexp AND iyear = @iyear 

			) tbl
			LEFT JOIN [{0}advAboCom].dbo.ejercici ejerciciocontable ON ejerciciocontable.ejercici = tbl.yearconta 
			where (ISNULL(cerrado,0) = 1) OR ((NOT fchBloqHasta IS NULL) AND (fechaconta <= fchBloqHasta))", instancia);

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

            // Only whether any row exists matters; the selected columns are not read.
            return dt.Rows.Count > 0;        
        }

        /// <summary>
        /// Unlinks every cuenexpe line from one invoice. It sets facturado to '' and dcto to 0, and
        /// nulls the four invoice columns that the WHERE clause uses. A second call with the same
        /// key therefore matches nothing.
        /// </summary>
        public void quitarMarcaFacturadoCuentasFacturaExpedientes(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, string serie)
        {
            //YEARFACTA, INUMFACTURA, CODSUBUSU, IDSERIEFACT A NULL PQ ESTA RGBASADO MIRALIA
            string sql = "UPDATE cuenexpe SET facturado = '', dcto = 0, yearfact = null, inumfactura = null, codsubusu = null, serie = null WHERE yearfact = @yearfact and inumfactura = @inumfactura and codsubusu = @codsubusu and serie = @serie ";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.String, "serie", serie));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);

        }

		/// <summary>
		/// Proforma counterpart of the method above. It matches and clears tipoprof instead of
		/// serie, so the affected lines no longer match this key afterwards.
		/// </summary>
		public void quitarMarcaFacturadoCuentasProforma(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubusu, int tipoprof)
		{
			//YEARFACTA, INUMFACTURA, CODSUBUSU, TIPOPROF A NULL PQ ESTA RGBASADO MIRALIA
			string sql = "UPDATE cuenexpe SET facturado = '', dcto = 0, yearfact = null, inumfactura = null, codsubusu = null, tipoprof = null WHERE yearfact = @yearfact and inumfactura = @inumfactura and codsubusu = @codsubusu and tipoprof = @tipoprof ";

			List<Parametro> parametros = new List<Parametro>();

			parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
			parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
			parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
			parametros.Add(new Parametro(DbType.String ,"tipoprof", tipoprof));

			FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
		}

        /// <summary>
        /// Runs the same four-column delete as Delete, with an explicit FROM. Being internal, it
        /// can be called only from within this assembly.
        /// </summary>
        internal void borrarCuentaExpediente(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfecha, int linea)
        {
            string sql = "DELETE FROM cuenexpe WHERE inumexp = @inumexp and iyear = @iyear and dfecha = @dfecha and linea = @linea";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfecha", dfecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Returns a reduced set of columns for an expediente's lines, with the user name taken
        /// from subusu as USUARIO. The LEFT JOIN keeps lines whose subusu has no matching user;
        /// their USUARIO is NULL. The inumexp column is returned under the alias icodcli, so
        /// callers must read the expediente number from a column with that name.
        /// </summary>
        public DataTable obtenerListaCuentasExpediente(string instancia, int numempresa ,int inumexp, int iyear, int? filtroUsuario)
        {              
            List<Parametro> parametros = new List<Parametro>();

            // When filtroUsuario is null, the interpolated fragment is null, which string
            // interpolation renders as nothing, and no user filter is added.
            string sql = $@" SELECT  C.inumexp as icodcli, C.iyear, C.linea, C.dfecha, C.stipo, S.nombre as USUARIO,  C.sdescripcion, C.fentradas, C.fsalidas, C.facturado, C.facturar, 
             C.fsalidaseuro, C.fentradaseuro, C.unidades, C.fpreciounitario, 
             C.serie, C.inumfactura, C.yearfact,C.tipoprof, C.cuenrealizada, C.calculo, 
             C.fcambio, C.honogasto,C.bhonoarticulo,C.bhonoproducto,C.bhonodcto, 
             C.tipounidad,C.iva,C.irpf,C.dctolinea 
             FROM cuenexpe C
             left join subusu S on C.subusu = S.icodsubusu
             WHERE  inumexp = @inumexp AND iyear = @iyear {(!(filtroUsuario is null) ? " AND subusu = @subusu " : null)} ";

            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            // Tested with the same condition as the interpolation above, so the @subusu
            // placeholder and its parameter are always added together or both left out.
            if (!(filtroUsuario is null))
                parametros.Add(new Parametro(DbType.Int32, "subusu", filtroUsuario.Value));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numempresa) , sql , parametros);
        }

    }

}
