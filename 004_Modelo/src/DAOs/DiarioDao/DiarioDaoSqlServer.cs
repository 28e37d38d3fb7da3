/*
 * Reads and writes journal lines in a SQL Server company database, where each accounting year has
 * its own table named by the year followed by "diario", for example [2023diario]. Each public
 * method gets a connection string from ObtenerConfiguracion.getConexionEmpresa for the instance
 * and company number. It builds a parameterised statement and passes it to
 * FactoriaConexionSqlServer as a write, a table read or a single-value read. A line is identified
 * by asiento, fecha and linea; crearParametrosdiario and getdiarioFromDataRow map the entity to
 * and from the columns, and creardiario numbers each new line through calcularLineaDiario before
 * inserting it.
 */
namespace Modelo.DAOs.DiarioDao
{
    using System.Collections.Generic;
    using Modelo.DAOs.Factorias;
    using Modelo.Configuracion;    
    using System.Data;
    using System.Linq;
    using System;
    using System.Web;
    using Modelo.Conversores;
    using System.Data.Common;

    /// <summary>
    /// Has no fields, so instances share no state and every call works only through the database;
    /// the year passed as anhoContable, yearconta or ejercicio picks which yearly table is touched.
    /// </summary>
    public class DiarioDaoSqlServer
    {
        private List<Parametro> crearParametrosdiario(Entidades.diario diario)
        {
            List<Parametro> lstParams = new List<Parametro>();

            // The key fields asiento, fecha and linea are sent here too; actualizardiario uses
            // them only in its WHERE clause, so they cannot change through an update.
            lstParams.Add(new Parametro(DbType.Int32, "asiento", diario.asiento));
            lstParams.Add(new Parametro(DbType.DateTime, "fecha", diario.fecha));
            lstParams.Add(new Parametro(DbType.Int32, "linea", diario.linea));
            lstParams.Add(new Parametro(DbType.String, "cuentadebe", diario.cuentadebe));
            lstParams.Add(new Parametro(DbType.String, "cuentahaber", diario.cuentahaber));
            lstParams.Add(new Parametro(DbType.String, "comentario", diario.comentario));
            lstParams.Add(new Parametro(DbType.Decimal, "importe", diario.importe));
            lstParams.Add(new Parametro(DbType.String, "observaciones", diario.observaciones));
            lstParams.Add(new Parametro(DbType.String, "tipo", diario.tipo));
            lstParams.Add(new Parametro(DbType.String, "apertura", diario.apertura));
            lstParams.Add(new Parametro(DbType.Int32, "inumexp", diario.inumexp));
            lstParams.Add(new Parametro(DbType.Int32, "inumexh", diario.inumexh));
            lstParams.Add(new Parametro(DbType.Int32, "inumigu", diario.inumigu));
            lstParams.Add(new Parametro(DbType.Int32, "inumvar", diario.inumvar));
            lstParams.Add(new Parametro(DbType.Int32, "iyear", diario.iyear));
            lstParams.Add(new Parametro(DbType.Decimal, "importeeuro", diario.importeeuro));
            lstParams.Add(new Parametro(DbType.Int32, "codsubusu", diario.codsubusu));
            lstParams.Add(new Parametro(DbType.Int32, "asiver", diario.asiver));
            lstParams.Add(new Parametro(DbType.String, "documento", diario.documento));
            lstParams.Add(new Parametro(DbType.Decimal, "porimpuesto", diario.porimpuesto));
            lstParams.Add(new Parametro(DbType.Decimal, "porrecargo", diario.porrecargo));
            lstParams.Add(new Parametro(DbType.String, "contrapartida", diario.contrapartida));
            lstParams.Add(new Parametro(DbType.Decimal, "baseimp", diario.baseimp));
            lstParams.Add(new Parametro(DbType.Int32, "numfactura", diario.numfactura));
            lstParams.Add(new Parametro(DbType.String, "serie", diario.serie));
            lstParams.Add(new Parametro(DbType.String, "tipofact", diario.tipofact));
            lstParams.Add(new Parametro(DbType.Int32, "icodcli", diario.icodcli));
            lstParams.Add(new Parametro(DbType.String, "tipoBs", diario.tipoBs));
            lstParams.Add(new Parametro(DbType.String, "ctahonorario", diario.ctahonorario));
            // punteo, bcobroremesa and itipocp go as Int16, matching getNullableShort when they
            // are read back in getdiarioFromDataRow.
            lstParams.Add(new Parametro(DbType.Int16, "punteo", diario.punteo));
            lstParams.Add(new Parametro(DbType.Int16, "bcobroremesa", diario.bcobroremesa));
            lstParams.Add(new Parametro(DbType.Int32, "idremesa", diario.idremesa));
            lstParams.Add(new Parametro(DbType.Int32, "ccaja", diario.ccaja));
            lstParams.Add(new Parametro(DbType.Int16, "itipocp", diario.itipocp));
            lstParams.Add(new Parametro(DbType.DateTime, "ffactura", diario.ffactura));
            lstParams.Add(new Parametro(DbType.String, "formacp", diario.formacp));
            lstParams.Add(new Parametro(DbType.String, "cuentacp", diario.cuentacp));
            lstParams.Add(new Parametro(DbType.DateTime, "fechaabonada", diario.fechaabonada));
            lstParams.Add(new Parametro(DbType.String, "refabonada", diario.refabonada));
            lstParams.Add(new Parametro(DbType.Int32, "icodemisor", diario.icodemisor));
            lstParams.Add(new Parametro(DbType.Int32, "idtipofact", diario.idtipofact));
            lstParams.Add(new Parametro(DbType.Int32, "idtiporect", diario.idtiporect));
            return lstParams;
        }

        /// <summary>
        /// Inserts one journal line into the table of anhoContable. The caller's linea is ignored
        /// and replaced, and the entity passed in is changed so the caller can see the number that
        /// was stored.
        /// </summary>
        public void creardiario(string instancia, int numEmpresa, Entidades.diario diario, int anhoContable)
        {
            // The year is put into the table name with string.Format; all values travel as
            // parameters built from the entity.
            string sqlDiario = string.Format(@" INSERT INTO [{0}diario] 
                                                       (
                                                       asiento, 
                                                       fecha, 
                                                       linea, 
                                                       cuentadebe, 
                                                       cuentahaber, 
                                                       comentario, 
                                                       importe, 
                                                       observaciones, 
                                                       tipo, 
                                                       apertura, 
                                                       inumexp, 
                                                       inumexh, 
                                                       inumigu, 
                                                       inumvar, 
                                                       iyear, 
                                                       importeeuro, 
                                                       codsubusu, 
                                                       asiver, 
                                                       documento, 
                                                       porimpuesto, 
                                                       porrecargo, 
                                                       contrapartida, 
                                                       baseimp, 
                                                       numfactura, 
                                                       serie, 
                                                       tipofact, 
                                                       icodcli, 
                                                       tipoBs, 
                                                       ctahonorario, 
                                                       punteo, 
                                                       bcobroremesa, 
                                                       idremesa, 
                                                       ccaja, 
                                                       itipocp, 
                                                       ffactura, 
                                                       formacp, 
                                                       cuentacp, 
                                                       fechaabonada, 
                                                       refabonada, 
                                                       icodemisor, 
                                                       idtipofact, 
                                                       idtiporect 
                                                       ) 
                                                 VALUES 
                                                       ( 
                                                       @asiento, 
                                                       @fecha, 
                                                       @linea, 
                                                       @cuentadebe, 
                                                       @cuentahaber, 
                                                       @comentario, 
                                                       @importe, 
                                                       @observaciones, 
                                                       @tipo, 
                                                       @apertura, 
                                                       @inumexp, 
                                                       @inumexh, 
                                                       @inumigu, 
                                                       @inumvar, 
                                                       @iyear, 
                                                       @importeeuro, 
                                                       @codsubusu, 
                                                       @asiver, 
                                                       @documento, 
                                                       @porimpuesto, 
                                                       @porrecargo, 
                                                       @contrapartida, 
                                                       @baseimp, 
                                                       @numfactura, 
                                                       @serie, 
                                                       @tipofact, 
                                                       @icodcli, 
                                                       @tipoBs, 
                                                       @ctahonorario, 
                                                       @punteo, 
                                                       @bcobroremesa, 
                                                       @idremesa, 
                                                       @ccaja, 
                                                       @itipocp, 
                                                       @ffactura, 
                                                       @formacp, 
                                                       @cuentacp, 
                                                       @fechaabonada, 
                                                       @refabonada, 
                                                       @icodemisor, 
                                                       @idtipofact, 
                                                       @idtiporect 
                                                       ) ", anhoContable);
            diario.linea = calcularLineaDiario(instancia, numEmpresa, anhoContable, diario.asiento, diario.fecha);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlDiario, crearParametrosdiario(diario));
        }

        /// <summary>
        /// Overwrites every non-key column of the line matching asiento, fecha and linea with the
        /// entity's values, so null fields in the entity clear the stored data. If no line matches,
        /// nothing is written and no error is raised here.
        /// </summary>
        public void actualizardiario(string instancia, int numEmpresa, Entidades.diario diario, int anhoContable)
        {
            string sqlDiario = string.Format(@" UPDATE [{0}diario] SET 
                                                      cuentadebe = @cuentadebe, 
                                                      cuentahaber = @cuentahaber, 
                                                      comentario = @comentario, 
                                                      importe = @importe, 
                                                      observaciones = @observaciones, 
                                                      tipo = @tipo, 
                                                      apertura = @apertura, 
                                                      inumexp = @inumexp, 
                                                      inumexh = @inumexh, 
                                                      inumigu = @inumigu, 
                                                      inumvar = @inumvar, 
                                                      iyear = @iyear, 
                                                      importeeuro = @importeeuro, 
                                                      codsubusu = @codsubusu, 
                                                      asiver = @asiver, 
                                                      documento = @documento, 
                                                      porimpuesto = @porimpuesto, 
                                                      porrecargo = @porrecargo, 
                                                      contrapartida = @contrapartida, 
                                                      baseimp = @baseimp, 
                                                      numfactura = @numfactura, 
                                                      serie = @serie, 
                                                      tipofact = @tipofact, 
                                                      icodcli = @icodcli, 
                                                      tipoBs = @tipoBs, 
                                                      ctahonorario = @ctahonorario, 
                                                      punteo = @punteo, 
                                                      bcobroremesa = @bcobroremesa, 
                                                      idremesa = @idremesa, 
                                                      ccaja = @ccaja, 
                                                      itipocp = @itipocp, 
                                                      ffactura = @ffactura, 
                                                      formacp = @formacp, 
                                                      cuentacp = @cuentacp, 
                                                      fechaabonada = @fechaabonada, 
                                                      refabonada = @refabonada, 
                                                      icodemisor = @icodemisor, 
                                                      idtipofact = @idtipofact, 
                                                      idtiporect = @idtiporect
                                                WHERE 
                                                    asiento = @asiento AND 
                                                    fecha = @fecha AND 
                                                    linea = @linea ", anhoContable);
            // The full 42-parameter list is reused from crearParametrosdiario even though the key
            // columns appear only in the WHERE clause.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlDiario, crearParametrosdiario(diario));
        }

        /// <summary>
        /// Deletes every line of the journal entry in that year's table, whatever its fecha. When
        /// eliminarCP is true and at least one line was removed, it also deletes linked rows in
        /// diarioccaja.
        /// </summary>
        public void eliminarasiento(string instancia, int numEmpresa, int asiento, int anhoContable, bool eliminarCP)
        {
            string sqlDiario = string.Format(@" DELETE [{0}diario] 
                                                WHERE 
                                                    asiento = @asiento", anhoContable);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "asiento", asiento));
            // The affected-row count decides the second step; an entry that had no lines leaves
            // diarioccaja untouched.
            int numFilasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlDiario, parametros);
            if (eliminarCP && numFilasAfectadas > 0)
            {
                // diarioccaja has no year prefix, so the year is matched through its columns
                // instead. Since AND binds tighter than OR, a row goes when either the
                // yearf/asientof pair or the yearcp/asientocp pair equals this year and entry.
                sqlDiario = @" DELETE diarioccaja 
                                                WHERE 
                                                    yearf = @anho AND asientof = @asiento
                                                    OR yearcp = @anhocp AND asientocp = @asientocp";
                // A new list replaces the first one; the same entry and year values fill both
                // column pairs, under separate parameter names for each placeholder.
                parametros = new List<Parametro>();
                parametros.Add(new Parametro(DbType.Int32, "asiento", asiento));
                parametros.Add(new Parametro(DbType.Int32, "anho", anhoContable));
                parametros.Add(new Parametro(DbType.Int32, "asientocp", asiento));
                parametros.Add(new Parametro(DbType.Int32, "anhocp", anhoContable));
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlDiario, parametros);
            }
        }

        /// <summary>
        /// Deletes the single line keyed by asiento, fecha and linea from the year's table; other
        /// lines keep their numbers, so gaps can remain in linea.
        /// </summary>
        public void eliminardiario(string instancia, int numEmpresa, int asiento, DateTime fecha, int linea, int anhoContable)
        {
            string sqlDiario = string.Format(@" DELETE [{0}diario] 
                                                WHERE 
                                                    asiento = @asiento AND 
                                                    fecha = @fecha AND 
                                                    linea = @linea ", anhoContable);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "asiento", asiento));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlDiario, parametros);
        }

        public void ActualizarCampoAsientoDiario(string instancia, int numEmpresa, int asiento, int linea, DateTime fecha, int anhoContable, string campo, object valor)
        {
            string sqlDiario = string.Format(@" UPDATE [{0}diario] SET {1} = @valor
                                                WHERE 
                                                    asiento = @asiento AND 
                                                    fecha = @fecha AND 
                                                    linea = @linea ", anhoContable, campo);
            List<Parametro> parametros = new List<Parametro>();
            // A null valor is sent as DBNull.Value so the column is set to SQL NULL. This
            // Parametro constructor gets no DbType, unlike the others in this class.
            parametros.Add(new Parametro("valor", valor ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "asiento", asiento));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlDiario, parametros);
        }

        /// <summary>
        /// Rewrites comentario, ffactura, numfactura and serie on the lines of one entry whose
        /// comentario equals conceptoold exactly. Lines of the entry with other comments are left
        /// as they are, and if none match, nothing changes.
        /// </summary>
        public void ModificarDiarioCobroImpagado(string instancia, int numEmpresa, int inumfactura, string serie, DateTime fechafactura, string conceptonew, string conceptoold, int yearconta, int asiento)
        {
            string sqlDiario = string.Format(@" UPDATE [{0}diario] set comentario = @conceptonew, ffactura = @fechafactura, numfactura = @inumfactura ,serie = @serie 
                                                WHERE asiento = @asiento AND  comentario = @conceptoold ", yearconta);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "conceptonew", conceptonew));
            parametros.Add(new Parametro(DbType.DateTime, "fechafactura", fechafactura));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.String, "serie", serie));
            parametros.Add(new Parametro(DbType.Int32, "asiento", asiento));
            parametros.Add(new Parametro(DbType.String, "conceptoold", conceptoold));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlDiario, parametros);
        }

        /// <summary>
        /// Updates the entry recorded in prevision.asientocobro with the prevision's total, date
        /// and concept, then sets the debit account on its lines whose tipo is 'D'. The table year
        /// is taken from fechacobro, so fechacobro must have a value or .Value throws.
        /// </summary>
        public void ModificarDiarioCobro(string instancia, int numEmpresa, Entidades.prevcobros prevision)
        {
            // This first statement changes importe, importeeuro, fecha and comentario on every
            // line of the entry, because it filters only by asiento.
            string sqlDiario = string.Format(@" UPDATE [{0}diario] set importe = @importe, importeeuro = @importeeuro, fecha = @fecha, comentario = @comentario  
                                                WHERE asiento = @asiento ", prevision.fechacobro.Value.Year);
            List<Parametro> parametros = new List<Parametro>();
            // importeeuro receives total as it is, while importe receives total times 166.386
            // passed through Contabilidad.redondear; for a total of 10 the product is 1663.86
            // before rounding.
            parametros.Add(new Parametro(DbType.Decimal, "importe", Contabilidad.redondear(prevision.total * 166.386m)));
            parametros.Add(new Parametro(DbType.Decimal, "importeeuro", prevision.total));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", prevision.fechacobro));
            parametros.Add(new Parametro(DbType.Int32, "asiento", prevision.asientocobro));
            parametros.Add(new Parametro(DbType.String, "comentario", prevision.concepto));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlDiario, parametros);

            // The second statement also matches by asiento alone, so the fecha changed by the
            // first one does not affect which lines it finds.
            sqlDiario = string.Format(@" UPDATE [{0}diario] set cuentadebe = @cuentadebe 
                                                WHERE asiento = @asiento and tipo = 'D' ", prevision.fechacobro.Value.Year);
            // The same list is cleared and refilled rather than replaced; the earlier call has
            // already run, so reusing it does not change what was sent.
            parametros.Clear();
            parametros.Add(new Parametro(DbType.String, "cuentadebe", prevision.ctacobrado));
            parametros.Add(new Parametro(DbType.Int32, "asiento", prevision.asientocobro));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sqlDiario, parametros);
        }

        /// <summary>
        /// Builds an entity from one row of the journal table. It expects every mapped column to be
        /// present in the row, since a missing column name throws.
        /// </summary>
        private Entidades.diario getdiarioFromDataRow(DataRow fila)
        {
            Entidades.diario diario = new Entidades.diario();
            // asiento, fecha, linea, codsubusu and asiver go through Convert directly, so a NULL
            // in any of them throws InvalidCastException; all other columns are read through the
            // nullable helpers.
            diario.asiento = Convert.ToInt32(fila["asiento"]);
            diario.fecha = Convert.ToDateTime(fila["fecha"]);
            diario.linea = Convert.ToInt32(fila["linea"]);
            diario.cuentadebe = FactoriaConexionSqlServer.getNullableString(fila["cuentadebe"]);
            diario.cuentahaber = FactoriaConexionSqlServer.getNullableString(fila["cuentahaber"]);
            diario.comentario = FactoriaConexionSqlServer.getNullableString(fila["comentario"]);
            diario.importe = FactoriaConexionSqlServer.getNullableDecimal(fila["importe"]);
            diario.observaciones = FactoriaConexionSqlServer.getNullableString(fila["observaciones"]);
            diario.tipo = FactoriaConexionSqlServer.getNullableString(fila["tipo"]);
            diario.apertura = FactoriaConexionSqlServer.getNullableString(fila["apertura"]);
            diario.inumexp = FactoriaConexionSqlServer.getNullableInt(fila["inumexp"]);
            diario.inumexh = FactoriaConexionSqlServer.getNullableInt(fila["inumexh"]);
            diario.inumigu = FactoriaConexionSqlServer.getNullableInt(fila["inumigu"]);
            diario.inumvar = FactoriaConexionSqlServer.getNullableInt(fila["inumvar"]);
            diario.iyear = FactoriaConexionSqlServer.getNullableInt(fila["iyear"]);
            diario.importeeuro = FactoriaConexionSqlServer.getNullableDecimal(fila["importeeuro"]);
            diario.codsubusu = Convert.ToInt32(fila["codsubusu"]);
            diario.asiver = Convert.ToInt32(fila["asiver"]);
            diario.documento = FactoriaConexionSqlServer.getNullableString(fila["documento"]);
            diario.porimpuesto = FactoriaConexionSqlServer.getNullableDecimal(fila["porimpuesto"]);
            diario.porrecargo = FactoriaConexionSqlServer.getNullableDecimal(fila["porrecargo"]);
            diario.contrapartida = FactoriaConexionSqlServer.getNullableString(fila["contrapartida"]);
            diario.baseimp = FactoriaConexionSqlServer.getNullableDecimal(fila["baseimp"]);
            diario.numfactura = FactoriaConexionSqlServer.getNullableInt(fila["numfactura"]);
            diario.serie = FactoriaConexionSqlServer.getNullableString(fila["serie"]);
            diario.tipofact = FactoriaConexionSqlServer.getNullableString(fila["tipofact"]);
            diario.icodcli = FactoriaConexionSqlServer.getNullableInt(fila["icodcli"]);
            diario.tipoBs = FactoriaConexionSqlServer.getNullableString(fila["tipoBs"]);
            diario.ctahonorario = FactoriaConexionSqlServer.getNullableString(fila["ctahonorario"]);
            diario.punteo = FactoriaConexionSqlServer.getNullableShort(fila["punteo"]);
            diario.bcobroremesa = FactoriaConexionSqlServer.getNullableShort(fila["bcobroremesa"]);
            diario.idremesa = FactoriaConexionSqlServer.getNullableInt(fila["idremesa"]);
            diario.ccaja = FactoriaConexionSqlServer.getNullableInt(fila["ccaja"]);
            diario.itipocp = FactoriaConexionSqlServer.getNullableShort(fila["itipocp"]);
            diario.ffactura = FactoriaConexionSqlServer.getNullableDateTime(fila["ffactura"]);
            diario.formacp = FactoriaConexionSqlServer.getNullableString(fila["formacp"]);
            diario.cuentacp = FactoriaConexionSqlServer.getNullableString(fila["cuentacp"]);
            diario.fechaabonada = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaabonada"]);
            diario.refabonada = FactoriaConexionSqlServer.getNullableString(fila["refabonada"]);
            diario.icodemisor = FactoriaConexionSqlServer.getNullableInt(fila["icodemisor"]);
            diario.idtipofact = FactoriaConexionSqlServer.getNullableInt(fila["idtipofact"]);
            diario.idtiporect = FactoriaConexionSqlServer.getNullableInt(fila["idtiporect"]);
            return diario;
        }

        /// <summary>
        /// Looks up one line by its full key in the year's table and returns it, or null when no
        /// row matches.
        /// </summary>
        public Entidades.diario buscardiario(string instancia, int numEmpresa, int asiento, DateTime fecha, int linea, int anhoContable)
        {
            string sql = string.Format(@" SELECT * FROM [{0}diario] 
                                                WHERE 
                                                    asiento = @asiento AND 
                                                    fecha = @fecha AND 
                                                    linea = @linea ", anhoContable);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "asiento", asiento));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            if (dt.Rows.Count > 0)
            {
                // With a complete key at most one row is expected; only the first row is mapped.
                DataRow fila = dt.Rows[0];
                return getdiarioFromDataRow(fila);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns true when any sales line, tipofact 'V', in the year's table already carries this
        /// invoice number and series. codsubusu narrows the search only when it has a value; with
        /// null, lines of every codsubusu count.
        /// </summary>
        public bool existeNumeroFacturaEnDiario(string instancia, int numEmpresa, int anhoContable, int numFactura, int? codsubusu, string serie)
        {
            string sql = string.Format(@" SELECT TOP 1 asiento FROM [{0}diario] 
                                                WHERE 
                                                    numfactura = @numfactura AND 
                                                    serie = @serie AND
                                                    tipofact = 'V' ", anhoContable);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "numfactura", numFactura));
            parametros.Add(new Parametro(DbType.String, "serie", serie));
            if (codsubusu.HasValue)
            {
                // Added after string.Format has already run, which works because this text has no
                // braces.
                sql += " AND codsubusu = @codsubusu";
                parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            }
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// Returns true when the account number appears as debit or credit account on any line of
        /// the year's table.
        /// </summary>
        public bool existeCuentaContableEnDiario(string instancia, int numEmpresa, string numcta, int anhoContable)
        {
            string sql = string.Format(@" SELECT TOP 1 asiento FROM [{0}diario] 
                                                WHERE 
                                                    cuentadebe = @cuentadebe or 
                                                    cuentahaber = @cuentahaber ", anhoContable);
            List<Parametro> parametros = new List<Parametro>();
            // The same value is bound twice because each placeholder in the statement has its own
            // parameter name.
            parametros.Add(new Parametro(DbType.String, "cuentadebe", numcta));
            parametros.Add(new Parametro(DbType.String, "cuentahaber", numcta));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// Checks the year's cueconta table rather than the journal and returns true when the
        /// account number equals any of its 15 listed account columns. irpf is selected only so
        /// that a matching row produces a result; its value is not read.
        /// </summary>
        public bool EsCuentaContableEnCueconta(string instancia, int numEmpresa, string numcta, int anhoContable)
        {
            string sql = string.Format(@" SELECT TOP 1 irpf FROM [{0}cueconta] 
                                                WHERE 
                                                    irpf = @irpf or 
                                                    iva = @iva or 
                                                    provsupl = @provsupl or 
                                                    derechos = @derechos or 
                                                    contprsu = @contprsu or 
                                                    contvar1 = @contvar1 or 
                                                    contvar2 = @contvar2 or 
                                                    contfact = @contfact or 
                                                    articulos = @articulos or 
                                                    impagados = @impagados or 
                                                    frgasto = @frgasto or 
                                                    frarticulo = @frarticulo or 
                                                    friva = @friva or 
                                                    frproveedor = @frproveedor or 
                                                    frpago = @frpago ", anhoContable);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "irpf", numcta));
            parametros.Add(new Parametro(DbType.String, "iva", numcta));
            parametros.Add(new Parametro(DbType.String, "provsupl", numcta));
            parametros.Add(new Parametro(DbType.String, "derechos", numcta));
            parametros.Add(new Parametro(DbType.String, "contprsu", numcta));
            parametros.Add(new Parametro(DbType.String, "contvar1", numcta));
            parametros.Add(new Parametro(DbType.String, "contvar2", numcta));
            parametros.Add(new Parametro(DbType.String, "contfact", numcta));
            parametros.Add(new Parametro(DbType.String, "articulos", numcta));
            parametros.Add(new Parametro(DbType.String, "impagados", numcta));
            parametros.Add(new Parametro(DbType.String, "frgasto", numcta));
            parametros.Add(new Parametro(DbType.String, "frarticulo", numcta));
            parametros.Add(new Parametro(DbType.String, "friva", numcta));
            parametros.Add(new Parametro(DbType.String, "frproveedor", numcta));
            parametros.Add(new Parametro(DbType.String, "frpago", numcta));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// Returns true when the entry has at least one line flagged with bcobroremesa = 1 in the
        /// year's table.
        /// </summary>
        public bool EsAsientoCobroRemesa(string instancia, int numEmpresa, int asiento, int anhoContable)
        {
            string sql = string.Format(@" SELECT TOP 1 asiento FROM [{0}diario] 
                                                WHERE asiento = @asiento and bcobroremesa = 1 ", anhoContable);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "asiento", asiento));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// Returns true when the entry has at least one line in the year's table, whatever its
        /// date.
        /// </summary>
        public bool EsAsientoDiario(string instancia, int numEmpresa, int asiento, int anhoContable)
        {
            string sql = string.Format(@" SELECT TOP 1 asiento FROM [{0}diario] 
                                                WHERE asiento = @asiento ", anhoContable);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "asiento", asiento));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// Proposes the next asiento and the next asiver for the year, each computed on its own as
        /// the column maximum plus one. For maxima 57 and 60 the tuple is (58, 61), and an empty
        /// table gives (1, 1).
        /// </summary>
        public List<Tuple<int,int>> obtenerProximoNumeroAsiento(string instancia, int numEmpresa, int anhoContable)
        {            
            // An aggregate with no GROUP BY yields exactly one row, so the list normally holds a
            // single tuple; isnull turns the NULL maximum of an empty table into 0 before adding
            // 1.
            string sql = string.Format(@" SELECT isnull(Max(asiento),0) + 1 as numasiento,isnull(Max(asiver),0) + 1 as numasiver FROM [{0}diario] ", anhoContable);
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, null);
            List<Tuple<int, int>> resultados = new List<Tuple<int, int>>();
            foreach (DataRow fila in dt.Rows)
                resultados.Add(new Tuple<int, int>(Convert.ToInt32(fila["numasiento"]), Convert.ToInt32(fila["numasiver"])));
            return resultados;
        }

        /// <summary>
        /// Returns the asiver stored on a line of the entry, filtered also by fecha when one is
        /// given. It returns null both when no line matches and when the matched line has a NULL
        /// asiver.
        /// </summary>
        public int? buscarasiverendiario(string instancia, int numEmpresa, int asiento, DateTime? fecha, int anhoContable)
        {
            // The statement has no ORDER BY, so when several lines match, the row given by top(1)
            // is whichever the server returns first.
            string sql = @" SELECT  top(1) asiver FROM [{0}diario] 
										   WHERE asiento = @asiento ";
            if (fecha.HasValue)
                sql += " AND  fecha = @fecha ";
            // The year is formatted in only after the optional date filter is appended, so the
            // whole text is formatted in one pass.
            sql = string.Format(sql, anhoContable);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "asiento", asiento));
            if (fecha.HasValue)
                parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            // The fecha parameter is added only alongside its placeholder, keeping the parameter
            // list in step with the SQL text.
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            if (dt.Rows.Count > 0)
            {
                DataRow fila = dt.Rows[0];
                return FactoriaConexionSqlServer.getNullableInt(fila["asiver"]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the number for a new line in an entry on a given date: the highest linea already
        /// stored for that asiento and fecha, plus one. Lines of the same entry on other dates do
        /// not count.
        /// </summary>
        private int calcularLineaDiario(string instancia, int numEmpresa, int anhoContable, int asiento, DateTime fecha)
        {
            string sql = string.Format(@"select max(linea) from  [{0}diario] where asiento = @asiento and fecha = @fecha", anhoContable);
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "asiento", asiento));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha));
            object oIdutilizado = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            // MAX over no matching rows gives NULL, which arrives as DBNull and yields 1;
            // otherwise, for a stored maximum of 3, the result is 4.
            return (oIdutilizado is DBNull) ? 1 : ((int)oIdutilizado + 1);
            
        }

        /// <summary>
        /// Lists the lines of one year that lack a contrapartida or a ctahonorario, in two groups
        /// joined by UNION, which also drops duplicate rows. The cuenta column is cuentadebe when
        /// it is non-empty, otherwise cuentahaber.
        /// </summary>
        public DataTable obtenerAsientoSinContrapartida(string instancia, int numEmpresa, int ejercicio)
        {
            // The first branch takes lines whose debit or credit account starts with 477 or 472,
            // only on non-opening lines with tipofact 'V' or 'C'. The second takes accounts
            // starting with 473 or 475 on non-opening lines of any tipofact. Empty strings are
            // treated the same as NULL throughout.
            string sql = @"select fecha, asiver, asiento, linea, ctahonorario, contrapartida, case when ((cuentadebe is not null) and (cuentadebe<>'')) then cuentadebe else cuentahaber end as cuenta 
                           FROM [{0}diario] 
                           where ((cuentadebe like '477%') or (cuentadebe like '472%') or (cuentahaber like '477%') or (cuentahaber like '472%')) 
                                and ((apertura is null) or (apertura = '')) 
                                and ((tipofact = 'V') or (tipofact = 'C')) 
                                and (((contrapartida is null) or (contrapartida = '')) or ((ctahonorario is null) or (ctahonorario = ''))) 
                           union 
                           select fecha, asiver, asiento, linea, ctahonorario, contrapartida, case when ((cuentadebe is not null) and (cuentadebe<>'')) then cuentadebe else cuentahaber end as cuenta 
                           FROM [{1}diario] 
                           where ((cuentadebe like '473%') or (cuentadebe like '475%') or (cuentahaber like '473%') or (cuentahaber like '475%')) 
                                and ((apertura is null) or (apertura = ''))  
                                and (((contrapartida is null) or (contrapartida = '')) or ((ctahonorario is null) or (ctahonorario = ''))) ";
            // Both placeholders are filled with the same year, so both branches read the same
            // table.
            sql = string.Format(sql, ejercicio, ejercicio);
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, null);
        }
    }
}
