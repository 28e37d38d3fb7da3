/*
 * Reads and writes periodontal chart data in SQL Server. That data covers the chart records, one
 * wide row of 128 text measurements per chart, per-entry history in segperiodont, piece position
 * configuration and its history, placas flags, predefined items with per-tarifa prices, and tab
 * names. Every method builds a SQL string with named placeholders, fills a List of Parametro
 * (inline or through a private crearParametros helper), and hands both to
 * FactoriaConexionSqlServer. The company connection is chosen by instancia and numEmpresa;
 * combovalores is always reached through the instancia's common connection instead. The class
 * keeps no state beyond two constants, so any order of calls works. The data itself imposes order:
 * a segposperiodont row must exist before either update of it can change anything.
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Management.Instrumentation;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Modelo.DAOs.PeriodontogramasDao
{
    /// <summary>
    /// Instances carry no fields, so one object can serve any number of instancia and numEmpresa
    /// pairs, and concurrent calls share nothing.
    /// </summary>
    public class PeriodontogramasDaoSqlServer
    {

        /// <summary>
        /// These two constants are stored as combovalores.tabla and combovalores.campo for every
        /// tab row. crearTab writes them and obtenerTabs filters by them, so changing either value
        /// hides every tab created under the old value.
        /// </summary>
        private const string PERIODONT = "Periodontograma";
        private const string TAB = "Pestañas";

        private List<Parametro> crearParametrosPeriodontograma(periodontograma periodont)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", periodont.id));
            parametros.Add(new Parametro(DbType.Int32, "idPaciente", periodont.idPaciente));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", periodont.fecha));
            parametros.Add(new Parametro(DbType.String, "descripcion", periodont.descripcion));
            parametros.Add(new Parametro(DbType.String, "configuracion", periodont.configuracion));
            parametros.Add(new Parametro(DbType.Int32, "tipo", periodont.tipo));
            parametros.Add(new Parametro(DbType.DateTime, "horaInicio", periodont.horaInicio));
            parametros.Add(new Parametro(DbType.DateTime, "horaFinal", periodont.horaFinal));
            parametros.Add(new Parametro(DbType.Int32, "tiempo", periodont.tiempo));
            parametros.Add(new Parametro(DbType.Int32, "codusu", periodont.codusu));
            parametros.Add(new Parametro(DbType.String, "notas", periodont.notas));
            parametros.Add(new Parametro(DbType.String, "notasDiagnostico1", periodont.notasDiagnostico1));
            parametros.Add(new Parametro(DbType.String, "notasDiagnostico2", periodont.notasDiagnostico2));
            parametros.Add(new Parametro(DbType.String, "notasDiagnostico3", periodont.notasDiagnostico3));
            parametros.Add(new Parametro(DbType.String, "notasAnamnesis1", periodont.notasAnamnesis1));
            parametros.Add(new Parametro(DbType.String, "notasAnamnesis2", periodont.notasAnamnesis2));
            parametros.Add(new Parametro(DbType.String, "notasAnamnesis3", periodont.notasAnamnesis3));
            parametros.Add(new Parametro(DbType.String, "notasAnamnesis4", periodont.notasAnamnesis4));
            return parametros;
        }

        /// <summary>
        /// Inserts a chart and returns its id. It returns -1 when the insert affects no rows.
        /// </summary>
        public int crearPeriodontograma(string instancia, int numEmpresa, periodontograma periodont)
        {
            int retorno = -1;
            // The 17 columns and the VALUES placeholders pair up by position. Adding a chart
            // column means editing both lists here, the UPDATE in actualizarPeriodontograma, the
            // two SELECTs and crearParametrosPeriodontograma.
            String consultaInsert = "INSERT INTO periodontograma(idPaciente, fecha, descripcion, configuracion, tipo,\r\n" +
                                "horaInicio, horaFinal, tiempo, codusu, notas, notasDiagnostico1, notasDiagnostico2, notasDiagnostico3,\r\n" +
                                "notasAnamnesis1, notasAnamnesis2, notasAnamnesis3, notasAnamnesis4) \r\n" +
                                "VALUES (@idPaciente, @fecha, @descripcion, @configuracion, @tipo,\r\n" +
                                "@horaInicio, @horaFinal, @tiempo, @codusu, @notas, @notasDiagnostico1, @notasDiagnostico2, @notasDiagnostico3,\r\n" +
                                "@notasAnamnesis1, @notasAnamnesis2, @notasAnamnesis3, @notasAnamnesis4) SET @retorno = SCOPE_IDENTITY()";

            // The id comes back through a SqlParameter rather than a Parametro, passed as its own
            // argument. Direction Output lets SET @retorno write into Value, which starts at 0
            // before the call.
            SqlParameter retornoParametro = new SqlParameter();
            retornoParametro.DbType = DbType.Int32;
            retornoParametro.ParameterName = "@retorno";
            retornoParametro.Value = 0;
            retornoParametro.Direction = ParameterDirection.Output;
            // The count r returned for the batch is what decides below whether Value is read at
            // all.
            int r = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaInsert, crearParametrosPeriodontograma(periodont), retornoParametro);

            if (r > 0)
            {
                // The new id is read in the same batch as the insert, so it is this insert's id
                // even when another session inserts a chart at the same time.
                retorno = Convert.ToInt32(retornoParametro.Value);
            }

            return retorno;
        }

        /// <summary>
        /// Deletes one chart by id and throws InstanceNotFoundException when no row matched; for id
        /// 42 the message is "42 periodont". The statement names only periodontograma. Rows keyed
        /// by the same chart id in segposperiodont, segperiodont, periodontpieza, periodonthist and
        /// periodontplacas are not named here and have their own delete methods.
        /// </summary>
        public void borrarPeriodontograma(string instancia, int numEmpresa, int id)
        {
            string consulta = "DELETE periodontograma WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            int r = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (r == 0)
                throw new InstanceNotFoundException(id.ToString() + " periodont");
        }

        /// <summary>
        /// Overwrites all 17 data columns of the chart whose id equals periodont.id, so every field
        /// of the entity is written, not only changed ones. The affected-row count r is kept but
        /// not checked. An id with no row therefore completes without an exception, unlike
        /// borrarPeriodontograma.
        /// </summary>
        public void actualizarPeriodontograma(string instancia, int numEmpresa, periodontograma periodont)
        {
            string consulta = "UPDATE periodontograma SET idPaciente = @idPaciente, fecha = @fecha, descripcion = @descripcion, \r\n" +
                                "configuracion = @configuracion, tipo = @tipo, horaInicio = @horaInicio, horaFinal = @horaFinal, \r\n" +
                                "tiempo = @tiempo, codusu = @codusu, notas = @notas, notasDiagnostico1 = @notasDiagnostico1, \r\n" +
                                "notasDiagnostico2 = @notasDiagnostico2, notasDiagnostico3 = @notasDiagnostico3,\r\n" +
                                "notasAnamnesis1 = @notasAnamnesis1, notasAnamnesis2 = @notasAnamnesis2, notasAnamnesis3 = @notasAnamnesis3, notasAnamnesis4 = @notasAnamnesis4\r\n" +
                                "WHERE id = @id";

            int r = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosPeriodontograma(periodont));
        }

        /// <summary>
        /// Lists one patient's charts, newest fecha first, adding a usuario column from
        /// subusu.nombre through a LEFT JOIN on icodsubusu = codusu. A chart whose codusu has no
        /// subusu row still appears, with usuario null. An unknown idPaciente yields an empty
        /// table, not an error.
        /// </summary>
        public DataTable obtenerPeriodontogramas(string instancia, int numEmpresa, int idPaciente)
        {
            String consultaSelect = "SELECT id, idPaciente, fecha, descripcion, configuracion, tipo, horaInicio, horaFinal, tiempo, codusu, notas, notasDiagnostico1, notasDiagnostico2, notasDiagnostico3, notasAnamnesis1, notasAnamnesis2, notasAnamnesis3, notasAnamnesis4, subusu.nombre as usuario FROM periodontograma LEFT JOIN subusu ON icodsubusu = codusu WHERE idPaciente = @idPaciente ORDER BY fecha DESC";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPaciente", idPaciente));
            var PK = new List<String>();
            PK.Add("id");
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSelect, parametros, PK);
        }

        /// <summary>
        /// Fetches one chart by id with the same columns as obtenerPeriodontogramas except usuario.
        /// A missing id gives a table with zero rows, so callers must test Rows.Count before
        /// reading Rows[0].
        /// </summary>
        public DataTable buscarPeriodontograma(string instancia, int numEmpresa, int id)
        {
            string selectQuery = "select id, idPaciente, fecha, descripcion, configuracion, tipo, horaInicio, horaFinal, tiempo, codusu, notas, notasDiagnostico1, notasDiagnostico2, notasDiagnostico3, notasAnamnesis1, notasAnamnesis2, notasAnamnesis3, notasAnamnesis4 " +
                            "FROM periodontograma " +
                            "WHERE id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), selectQuery, parametros, null);
        }

        /// <summary>
        /// Returns the highest chart id for the patient, or -1 when there is none. The choice is by
        /// id, not by fecha, so a chart inserted later but dated earlier still wins. For example,
        /// charts with ids 7 and 12 give 12.
        /// </summary>
        public int buscarUltimoPeriodontograma(string instancia, int numEmpresa, int idPaciente)
        {
            int resultado = -1;
            string selectQuery = "select max(id) " +
                            "FROM periodontograma " +
                            "WHERE idPaciente = @idPaciente ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPaciente", idPaciente));
            DataTable resultados = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), selectQuery, parametros, null);
            // MAX always produces exactly one row, so this test only guards the Rows[0] access.
            // The empty case is handled by the null check below.
            if (resultados.Rows.Count == 1)
            {
                // For a patient without charts, MAX returns one row holding NULL, which reaches
                // here as no value and leaves resultado at -1.
                int? valor = FactoriaConexionSqlServer.getNullableInt(resultados.Rows[0][0]);
                if (valor.HasValue)
                    resultado = valor.Value;
            }

            return resultado;
        }

        /// <summary>
        /// Builds the 25 parameters for predperiodont writes. The INSERT uses all of them except
        /// id. The UPDATE uses id in its WHERE but never sets indice, so an existing predefinida
        /// stays under the indice it was created with. agenda is sent as Int16, codigo as a string,
        /// and the cost and free fields as Decimal.
        /// </summary>
        private List<Parametro> crearParametrosPredefinida(predperiodont predefinida)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", predefinida.id));
            parametros.Add(new Parametro(DbType.Int32, "indice", predefinida.indice));
            parametros.Add(new Parametro(DbType.Int32, "orden", predefinida.orden));
            parametros.Add(new Parametro(DbType.String, "descripcion", predefinida.descripcion));
            parametros.Add(new Parametro(DbType.String, "concepto", predefinida.concepto));
            parametros.Add(new Parametro(DbType.Decimal, "importe", predefinida.importe));
            parametros.Add(new Parametro(DbType.String, "notas", predefinida.notas));
            parametros.Add(new Parametro(DbType.Int32, "tiempoPrevisto", predefinida.tiempoPrevisto));
            parametros.Add(new Parametro(DbType.String, "codigo", predefinida.codigo));
            parametros.Add(new Parametro(DbType.String, "referencia", predefinida.referencia));
            parametros.Add(new Parametro(DbType.Int32, "diente", predefinida.diente));
            parametros.Add(new Parametro(DbType.Int32, "cara", predefinida.cara));
            parametros.Add(new Parametro(DbType.Int32, "idArticulo", predefinida.idArticulo));
            parametros.Add(new Parametro(DbType.Int16, "agenda", predefinida.agenda));
            parametros.Add(new Parametro(DbType.Decimal, "fcostemateriales", predefinida.fcostemateriales));
            parametros.Add(new Parametro(DbType.Decimal, "fcosteamortizacion", predefinida.fcosteamortizacion));
            parametros.Add(new Parametro(DbType.Decimal, "fcosteterceros", predefinida.fcosteterceros));
            parametros.Add(new Parametro(DbType.Decimal, "fcosteotros", predefinida.fcosteotros));
            parametros.Add(new Parametro(DbType.Decimal, "fcampolibre6", predefinida.fcampolibre6));
            parametros.Add(new Parametro(DbType.Decimal, "fcampolibre7", predefinida.fcampolibre7));
            parametros.Add(new Parametro(DbType.Decimal, "fcampolibre8", predefinida.fcampolibre8));
            parametros.Add(new Parametro(DbType.Decimal, "fcampolibre9", predefinida.fcampolibre9));
            parametros.Add(new Parametro(DbType.Decimal, "fcampolibre10", predefinida.fcampolibre10));
            parametros.Add(new Parametro(DbType.String, "aplicarcoste", predefinida.aplicarcoste));
            parametros.Add(new Parametro(DbType.Decimal, "preciocoste", predefinida.preciocoste));
            return parametros;
        }

        public int crearPredefinida(string instancia, int numEmpresa, predperiodont predefinida)
        {

            // The 24 columns pair with the 24 VALUES placeholders by position. A new predperiodont
            // column must go into both lists, the UPDATE, every SELECT below and
            // crearParametrosPredefinida.
            String consultaIsert = "INSERT INTO predperiodont(indice, orden, descripcion, " +
                                "concepto, importe, notas, tiempoPrevisto, codigo, referencia, diente, " +
                                "cara, idArticulo, agenda, fcostemateriales, fcosteamortizacion, fcosteterceros, fcosteotros, fcampolibre6, fcampolibre7, fcampolibre8, fcampolibre9, fcampolibre10, aplicarcoste, preciocoste) " +
                                "VALUES (@indice, @orden, @descripcion, @concepto, @importe, @notas, @tiempoPrevisto, @codigo, @referencia, @diente, @cara, @idArticulo, @agenda, @fcostemateriales, @fcosteamortizacion, @fcosteterceros, @fcosteotros, @fcampolibre6, @fcampolibre7, @fcampolibre8, @fcampolibre9, @fcampolibre10, @aplicarcoste, @preciocoste) SET @retorno = SCOPE_IDENTITY()";

            // Set up as in crearPeriodontograma: an Int32 output parameter that starts at 0 and
            // receives SCOPE_IDENTITY() from the batch.
            SqlParameter retornoParametro = new SqlParameter();
            retornoParametro.DbType = DbType.Int32;
            retornoParametro.ParameterName = "@retorno";
            retornoParametro.Value = 0;
            retornoParametro.Direction = ParameterDirection.Output;


            int r = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaIsert, crearParametrosPredefinida(predefinida), retornoParametro);
            return Convert.ToInt32(retornoParametro.Value);
        }

        /// <summary>
        /// Deletes one predefinida by id and throws InstanceNotFoundException with "&lt;id&gt;
        /// predperiodont" when nothing matched. Its predperiodonttarifa price rows are not named in
        /// this statement; borrarTarifaPredefinida removes them one tarifa at a time.
        /// </summary>
        public void borrarPredefinida(string instancia, int numEmpresa, int id)
        {
            string consulta = "DELETE predperiodont WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            int r = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (r == 0)
                throw new InstanceNotFoundException(id.ToString() + " predperiodont");
        }

        /// <summary>
        /// Rewrites every column of the matching predefinida except id and indice. orden is among
        /// the columns set, so this method is also how an item's position within its indice
        /// changes. The row count r is not checked, so an unknown id passes silently.
        /// </summary>
        public void actualizarPredefinida(string instancia, int numEmpresa, predperiodont predefinida)
        {
            string consulta = "UPDATE predperiodont SET descripcion = @descripcion, concepto = @concepto, importe = @importe, " +
                                "notas = @notas, tiempoPrevisto = @tiempoPrevisto, codigo = @codigo, referencia = @referencia, " +
                                "diente = @diente, cara = @cara, idArticulo = @idArticulo, agenda = @agenda, orden = @orden, fcostemateriales = @fcostemateriales, " +
                                "fcosteamortizacion = @fcosteamortizacion, fcosteterceros = @fcosteterceros, fcosteotros = @fcosteotros, fcampolibre6 = @fcampolibre6, fcampolibre7 = @fcampolibre7, fcampolibre8 = @fcampolibre8, fcampolibre9 = @fcampolibre9, fcampolibre10 = @fcampolibre10, aplicarcoste = @aplicarcoste, preciocoste = @preciocoste " +
                                "WHERE id = @id";

            int r = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosPredefinida(predefinida));
        }

        /// <summary>
        /// Lists the predefinidas of one indice in orden order and adds importefinal, the price for
        /// client icodcli. importefinal is the predperiodonttarifa.precio for the client's
        /// idtarifaperiodonto when config holds a row with bvergesttarfodont = 1 and such a price
        /// row exists; otherwise it is importe. Example: importe 50, flag 1, client tarifa 3 with a
        /// price row of 40 gives 40. Flag 0, or no price row for tarifa 3, gives 50.
        /// </summary>
        public DataTable obtenerPredefinidas(string instancia, int numEmpresa, int indice, int icodcli)
        {
            // The flag test is true when any config row has the value 1. The THEN branch is a
            // scalar subquery, so the client's tarifa may match at most one predperiodonttarifa
            // row per predefinida; more than one makes SQL Server reject the query. An icodcli not
            // found in clientes leaves the IN list empty, makes EXISTS false, and falls back to
            // importe.
            String consultaSelect = "SELECT id, indice, orden, descripcion, concepto, importe, notas, tiempoPrevisto, codigo, referencia, diente,\r\n" +
                                    "cara, idArticulo, agenda, case when 1 in (select bvergesttarfodont from config) \r\n" +
                                    "then \r\n" +
                                    "case when exists \r\n" +
                                    "(select * from predperiodonttarifa \r\n" +
                                    "  where predperiodonttarifa.idpredperiodont = predperiodont.id \r\n" +
                                    "   and predperiodonttarifa.idtarifa in ( select idtarifaperiodonto from clientes where icodcli = @cliente ) \r\n" +
                                    ") \r\n" +
                                    "then \r\n" +
                                    "(select precio from predperiodonttarifa where predperiodonttarifa.idpredperiodont = predperiodont.id and predperiodonttarifa.idtarifa in ( select idtarifaperiodonto from clientes where icodcli = @cliente ) ) \r\n" +
                                    "else importe end \r\n" +
                                    " else importe end as importefinal, " +
                                    "fcostemateriales, fcosteamortizacion, fcosteterceros, fcosteotros, fcampolibre6, fcampolibre7, fcampolibre8, fcampolibre9, fcampolibre10, aplicarcoste, preciocoste " +
                                    "FROM predperiodont WHERE indice = @indice order by orden";

            // @cliente appears twice in the text, in the EXISTS test and in the price subquery,
            // but it is bound once.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "indice", indice));
            parametros.Add(new Parametro(DbType.Int32, "cliente", icodcli));
            var PK = new List<String>();
            PK.Add("id");
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSelect, parametros, PK);
        }
        /// <summary>
        /// Uses the same price CASE as obtenerPredefinidas but selects by codigo instead of indice.
        /// There is no ORDER BY, so rows come back in whatever order SQL Server chooses, and every
        /// predefinida sharing the codigo is returned. The int codigo is turned into its digit
        /// string before binding, so 105 becomes "105".
        /// </summary>
        public DataTable obtenerPredefinidasGraficas(string instancia, int numEmpresa, int codigo, int icodcli)
        {
            String consultaSelect = "SELECT id, indice, orden, descripcion, concepto, importe, notas, tiempoPrevisto, codigo, referencia, diente,\r\n" +
                                    "cara, idArticulo, agenda, case when 1 in (select bvergesttarfodont from config) \r\n" +
                                    "then \r\n" +
                                    "case when exists \r\n" +
                                    "(select * from predperiodonttarifa \r\n" +
                                    "  where predperiodonttarifa.idpredperiodont = predperiodont.id \r\n" +
                                    "   and predperiodonttarifa.idtarifa in ( select idtarifaperiodonto from clientes where icodcli = @cliente ) \r\n" +
                                    ") \r\n" +
                                    "then \r\n" +
                                    "(select precio from predperiodonttarifa where predperiodonttarifa.idpredperiodont = predperiodont.id and predperiodonttarifa.idtarifa in ( select idtarifaperiodonto from clientes where icodcli = @cliente ) ) \r\n" +
                                    "else importe end \r\n" +
                                    " else importe end as importefinal, " +
                                    "fcostemateriales, fcosteamortizacion, fcosteterceros, fcosteotros, fcampolibre6, fcampolibre7, fcampolibre8, fcampolibre9, fcampolibre10, aplicarcoste, preciocoste " +
                                    "FROM predperiodont WHERE codigo = @codigo";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codigo", codigo.ToString()));
            parametros.Add(new Parametro(DbType.Int32, "cliente", icodcli));
            var PK = new List<String>();
            PK.Add("id");
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSelect, parametros, PK);
        }

        /// <summary>
        /// Fetches one predefinida by id, with importefinal worked out for client icodcli by the
        /// same flag-then-tarifa-then-importe form of CASE as the list queries. A missing id gives
        /// zero rows.
        /// </summary>
        public DataTable buscarPredefinida(string instancia, int numEmpresa, int id, int icodcli)
        {
            string selectQuery = "select id, indice, orden, descripcion, concepto, importe, notas, tiempoPrevisto, codigo, referencia, diente,\r\n" +
                                "cara, idArticulo, agenda, case when 1 in (select bvergesttarfodont from config) \r\n" +
                                "then \r\n" +
                                "case when exists \r\n" +
                                "(select * from predperiodonttarifa \r\n" +
                                "  where predperiodonttarifa.idpredperiodont = predperiodont.id \r\n" +
                                "   and predperiodonttarifa.idtarifa in ( select idtarifaodonto from clientes where icodcli = @cliente ) \r\n" +
                                ") \r\n" +
                                "then \r\n" +
                                "(select precio from predperiodonttarifa where predperiodonttarifa.idpredperiodont = predperiodont.id and predperiodonttarifa.idtarifa in ( select idtarifaodonto from clientes where icodcli = @cliente ) ) \r\n" +
                                "else importe end \r\n" +
                                " else importe end as importefinal, " +
                                "fcostemateriales, fcosteamortizacion, fcosteterceros, fcosteotros, fcampolibre6, fcampolibre7, fcampolibre8, fcampolibre9, fcampolibre10, aplicarcoste, preciocoste " +
                                "FROM predperiodont " +
                                "WHERE id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            parametros.Add(new Parametro(DbType.Int32, "cliente", icodcli));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), selectQuery, parametros, null);
        }
        /// <summary>
        /// Looks a predefinida up by its referencia string instead of by id. Nothing in this class
        /// keeps referencia unique, so the table may hold zero, one or several rows. The =
        /// comparison follows the column's collation, including its case sensitivity.
        /// </summary>
        public DataTable buscarPredefinidaPorReferencia(string instancia, int numEmpresa, string referencia, int icodcli)
        {
            string selectQuery = "select id, indice, orden, descripcion, concepto, importe, notas, tiempoPrevisto, codigo, referencia, diente,\r\n" +
                                "cara, idArticulo, agenda, case when 1 in (select bvergesttarfodont from config) \r\n" +
                                "then \r\n" +
                                "case when exists \r\n" +
                                "(select * from predperiodonttarifa \r\n" +
                                "  where predperiodonttarifa.idpredperiodont = predperiodont.id \r\n" +
                                "   and predperiodonttarifa.idtarifa in ( select idtarifaodonto from clientes where icodcli = @cliente ) \r\n" +
                                ") \r\n" +
                                "then \r\n" +
                                "(select precio from predperiodonttarifa where predperiodonttarifa.idpredperiodont = predperiodont.id and predperiodonttarifa.idtarifa in ( select idtarifaodonto from clientes where icodcli = @cliente ) ) \r\n" +
                                "else importe end \r\n" +
                                " else importe end as importefinal, " +
                                "fcostemateriales, fcosteamortizacion, fcosteterceros, fcosteotros, fcampolibre6, fcampolibre7, fcampolibre8, fcampolibre9, fcampolibre10, aplicarcoste, preciocoste " +
                                "FROM predperiodont " +
                                "WHERE referencia = @referencia ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "referencia", referencia));
            parametros.Add(new Parametro(DbType.Int32, "cliente", icodcli));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), selectQuery, parametros, null);
        }

        /// <summary>
        /// Returns the largest orden inside one indice, or 0 when the indice is empty, because MAX
        /// then yields a single NULL row. For example, orden values 1, 2 and 5 give 5. Note that
        /// the empty value here is 0, while buscarUltimoPeriodontograma uses -1.
        /// </summary>
        public int obtenerUltima(string instancia, int numEmpresa, int indice)
        {
            int resultado = 0;
            string selectQuery = "select max(orden) " +
                            "FROM predperiodont " +
                            "WHERE indice = @indice ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "indice", indice));
            DataTable resultados = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), selectQuery, parametros, null);
            if (resultados.Rows.Count == 1)
            {
                int? valor = FactoriaConexionSqlServer.getNullableInt(resultados.Rows[0][0]);
                if (valor.HasValue)
                    resultado = valor.Value;
            }

            return resultado;
        }

        /// <summary>
        /// Builds 129 parameters. The first is idPeriodontograma, followed by four strings for each
        /// suffix: recgingvest, profsondavest, recgingpal and profsondapal. The suffixes are 11–18,
        /// 21–28, 31–38 and 41–48, giving 32 × 4 = 128. Every name must match a placeholder in the
        /// 128-column UPDATE of actualizarPosHistorialPeriodontograma. No id parameter exists,
        /// because that row is addressed by idPeriodontograma.
        /// </summary>
        private List<Parametro> crearParametrosSegposperiodont(segposperiodont posperiodont)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", posperiodont.idPeriodontograma));
            parametros.Add(new Parametro(DbType.String, "recgingvest11", posperiodont.recgingvest11));
            parametros.Add(new Parametro(DbType.String, "profsondavest11", posperiodont.profsondavest11));
            parametros.Add(new Parametro(DbType.String, "recgingpal11", posperiodont.recgingpal11));
            parametros.Add(new Parametro(DbType.String, "profsondapal11", posperiodont.profsondapal11));
            parametros.Add(new Parametro(DbType.String, "recgingvest12", posperiodont.recgingvest12));
            parametros.Add(new Parametro(DbType.String, "profsondavest12", posperiodont.profsondavest12));
            parametros.Add(new Parametro(DbType.String, "recgingpal12", posperiodont.recgingpal12));
            parametros.Add(new Parametro(DbType.String, "profsondapal12", posperiodont.profsondapal12));
            parametros.Add(new Parametro(DbType.String, "recgingvest13", posperiodont.recgingvest13));
            parametros.Add(new Parametro(DbType.String, "profsondavest13", posperiodont.profsondavest13));
            parametros.Add(new Parametro(DbType.String, "recgingpal13", posperiodont.recgingpal13));
            parametros.Add(new Parametro(DbType.String, "profsondapal13", posperiodont.profsondapal13));
            parametros.Add(new Parametro(DbType.String, "recgingvest14", posperiodont.recgingvest14));
            parametros.Add(new Parametro(DbType.String, "profsondavest14", posperiodont.profsondavest14));
            parametros.Add(new Parametro(DbType.String, "recgingpal14", posperiodont.recgingpal14));
            parametros.Add(new Parametro(DbType.String, "profsondapal14", posperiodont.profsondapal14));
            parametros.Add(new Parametro(DbType.String, "recgingvest15", posperiodont.recgingvest15));
            parametros.Add(new Parametro(DbType.String, "profsondavest15", posperiodont.profsondavest15));
            parametros.Add(new Parametro(DbType.String, "recgingpal15", posperiodont.recgingpal15));
            parametros.Add(new Parametro(DbType.String, "profsondapal15", posperiodont.profsondapal15));
            parametros.Add(new Parametro(DbType.String, "recgingvest16", posperiodont.recgingvest16));
            parametros.Add(new Parametro(DbType.String, "profsondavest16", posperiodont.profsondavest16));
            parametros.Add(new Parametro(DbType.String, "recgingpal16", posperiodont.recgingpal16));
            parametros.Add(new Parametro(DbType.String, "profsondapal16", posperiodont.profsondapal16));
            parametros.Add(new Parametro(DbType.String, "recgingvest17", posperiodont.recgingvest17));
            parametros.Add(new Parametro(DbType.String, "profsondavest17", posperiodont.profsondavest17));
            parametros.Add(new Parametro(DbType.String, "recgingpal17", posperiodont.recgingpal17));
            parametros.Add(new Parametro(DbType.String, "profsondapal17", posperiodont.profsondapal17));
            parametros.Add(new Parametro(DbType.String, "recgingvest18", posperiodont.recgingvest18));
            parametros.Add(new Parametro(DbType.String, "profsondavest18", posperiodont.profsondavest18));
            parametros.Add(new Parametro(DbType.String, "recgingpal18", posperiodont.recgingpal18));
            parametros.Add(new Parametro(DbType.String, "profsondapal18", posperiodont.profsondapal18));
            parametros.Add(new Parametro(DbType.String, "recgingvest21", posperiodont.recgingvest21));
            parametros.Add(new Parametro(DbType.String, "profsondavest21", posperiodont.profsondavest21));
            parametros.Add(new Parametro(DbType.String, "recgingpal21", posperiodont.recgingpal21));
            parametros.Add(new Parametro(DbType.String, "profsondapal21", posperiodont.profsondapal21));
            parametros.Add(new Parametro(DbType.String, "recgingvest22", posperiodont.recgingvest22));
            parametros.Add(new Parametro(DbType.String, "profsondavest22", posperiodont.profsondavest22));
            parametros.Add(new Parametro(DbType.String, "recgingpal22", posperiodont.recgingpal22));
            parametros.Add(new Parametro(DbType.String, "profsondapal22", posperiodont.profsondapal22));
            parametros.Add(new Parametro(DbType.String, "recgingvest23", posperiodont.recgingvest23));
            parametros.Add(new Parametro(DbType.String, "profsondavest23", posperiodont.profsondavest23));
            parametros.Add(new Parametro(DbType.String, "recgingpal23", posperiodont.recgingpal23));
            parametros.Add(new Parametro(DbType.String, "profsondapal23", posperiodont.profsondapal23));
            parametros.Add(new Parametro(DbType.String, "recgingvest24", posperiodont.recgingvest24));
            parametros.Add(new Parametro(DbType.String, "profsondavest24", posperiodont.profsondavest24));
            parametros.Add(new Parametro(DbType.String, "recgingpal24", posperiodont.recgingpal24));
            parametros.Add(new Parametro(DbType.String, "profsondapal24", posperiodont.profsondapal24));
            parametros.Add(new Parametro(DbType.String, "recgingvest25", posperiodont.recgingvest25));
            parametros.Add(new Parametro(DbType.String, "profsondavest25", posperiodont.profsondavest25));
            parametros.Add(new Parametro(DbType.String, "recgingpal25", posperiodont.recgingpal25));
            parametros.Add(new Parametro(DbType.String, "profsondapal25", posperiodont.profsondapal25));
            parametros.Add(new Parametro(DbType.String, "recgingvest26", posperiodont.recgingvest26));
            parametros.Add(new Parametro(DbType.String, "profsondavest26", posperiodont.profsondavest26));
            parametros.Add(new Parametro(DbType.String, "recgingpal26", posperiodont.recgingpal26));
            parametros.Add(new Parametro(DbType.String, "profsondapal26", posperiodont.profsondapal26));
            parametros.Add(new Parametro(DbType.String, "recgingvest27", posperiodont.recgingvest27));
            parametros.Add(new Parametro(DbType.String, "profsondavest27", posperiodont.profsondavest27));
            parametros.Add(new Parametro(DbType.String, "recgingpal27", posperiodont.recgingpal27));
            parametros.Add(new Parametro(DbType.String, "profsondapal27", posperiodont.profsondapal27));
            parametros.Add(new Parametro(DbType.String, "recgingvest28", posperiodont.recgingvest28));
            parametros.Add(new Parametro(DbType.String, "profsondavest28", posperiodont.profsondavest28));
            parametros.Add(new Parametro(DbType.String, "recgingpal28", posperiodont.recgingpal28));
            parametros.Add(new Parametro(DbType.String, "profsondapal28", posperiodont.profsondapal28));
            parametros.Add(new Parametro(DbType.String, "recgingvest31", posperiodont.recgingvest31));
            parametros.Add(new Parametro(DbType.String, "profsondavest31", posperiodont.profsondavest31));
            parametros.Add(new Parametro(DbType.String, "recgingpal31", posperiodont.recgingpal31));
            parametros.Add(new Parametro(DbType.String, "profsondapal31", posperiodont.profsondapal31));
            parametros.Add(new Parametro(DbType.String, "recgingvest32", posperiodont.recgingvest32));
            parametros.Add(new Parametro(DbType.String, "profsondavest32", posperiodont.profsondavest32));
            parametros.Add(new Parametro(DbType.String, "recgingpal32", posperiodont.recgingpal32));
            parametros.Add(new Parametro(DbType.String, "profsondapal32", posperiodont.profsondapal32));
            parametros.Add(new Parametro(DbType.String, "recgingvest33", posperiodont.recgingvest33));
            parametros.Add(new Parametro(DbType.String, "profsondavest33", posperiodont.profsondavest33));
            parametros.Add(new Parametro(DbType.String, "recgingpal33", posperiodont.recgingpal33));
            parametros.Add(new Parametro(DbType.String, "profsondapal33", posperiodont.profsondapal33));
            parametros.Add(new Parametro(DbType.String, "recgingvest34", posperiodont.recgingvest34));
            parametros.Add(new Parametro(DbType.String, "profsondavest34", posperiodont.profsondavest34));
            parametros.Add(new Parametro(DbType.String, "recgingpal34", posperiodont.recgingpal34));
            parametros.Add(new Parametro(DbType.String, "profsondapal34", posperiodont.profsondapal34));
            parametros.Add(new Parametro(DbType.String, "recgingvest35", posperiodont.recgingvest35));
            parametros.Add(new Parametro(DbType.String, "profsondavest35", posperiodont.profsondavest35));
            parametros.Add(new Parametro(DbType.String, "recgingpal35", posperiodont.recgingpal35));
            parametros.Add(new Parametro(DbType.String, "profsondapal35", posperiodont.profsondapal35));
            parametros.Add(new Parametro(DbType.String, "recgingvest36", posperiodont.recgingvest36));
            parametros.Add(new Parametro(DbType.String, "profsondavest36", posperiodont.profsondavest36));
            parametros.Add(new Parametro(DbType.String, "recgingpal36", posperiodont.recgingpal36));
            parametros.Add(new Parametro(DbType.String, "profsondapal36", posperiodont.profsondapal36));
            parametros.Add(new Parametro(DbType.String, "recgingvest37", posperiodont.recgingvest37));
            parametros.Add(new Parametro(DbType.String, "profsondavest37", posperiodont.profsondavest37));
            parametros.Add(new Parametro(DbType.String, "recgingpal37", posperiodont.recgingpal37));
            parametros.Add(new Parametro(DbType.String, "profsondapal37", posperiodont.profsondapal37));
            parametros.Add(new Parametro(DbType.String, "recgingvest38", posperiodont.recgingvest38));
            parametros.Add(new Parametro(DbType.String, "profsondavest38", posperiodont.profsondavest38));
            parametros.Add(new Parametro(DbType.String, "recgingpal38", posperiodont.recgingpal38));
            parametros.Add(new Parametro(DbType.String, "profsondapal38", posperiodont.profsondapal38));
            parametros.Add(new Parametro(DbType.String, "recgingvest41", posperiodont.recgingvest41));
            parametros.Add(new Parametro(DbType.String, "profsondavest41", posperiodont.profsondavest41));
            parametros.Add(new Parametro(DbType.String, "recgingpal41", posperiodont.recgingpal41));
            parametros.Add(new Parametro(DbType.String, "profsondapal41", posperiodont.profsondapal41));
            parametros.Add(new Parametro(DbType.String, "recgingvest42", posperiodont.recgingvest42));
            parametros.Add(new Parametro(DbType.String, "profsondavest42", posperiodont.profsondavest42));
            parametros.Add(new Parametro(DbType.String, "recgingpal42", posperiodont.recgingpal42));
            parametros.Add(new Parametro(DbType.String, "profsondapal42", posperiodont.profsondapal42));
            parametros.Add(new Parametro(DbType.String, "recgingvest43", posperiodont.recgingvest43));
            parametros.Add(new Parametro(DbType.String, "profsondavest43", posperiodont.profsondavest43));
            parametros.Add(new Parametro(DbType.String, "recgingpal43", posperiodont.recgingpal43));
            parametros.Add(new Parametro(DbType.String, "profsondapal43", posperiodont.profsondapal43));
            parametros.Add(new Parametro(DbType.String, "recgingvest44", posperiodont.recgingvest44));
            parametros.Add(new Parametro(DbType.String, "profsondavest44", posperiodont.profsondavest44));
            parametros.Add(new Parametro(DbType.String, "recgingpal44", posperiodont.recgingpal44));
            parametros.Add(new Parametro(DbType.String, "profsondapal44", posperiodont.profsondapal44));
            parametros.Add(new Parametro(DbType.String, "recgingvest45", posperiodont.recgingvest45));
            parametros.Add(new Parametro(DbType.String, "profsondavest45", posperiodont.profsondavest45));
            parametros.Add(new Parametro(DbType.String, "recgingpal45", posperiodont.recgingpal45));
            parametros.Add(new Parametro(DbType.String, "profsondapal45", posperiodont.profsondapal45));
            parametros.Add(new Parametro(DbType.String, "recgingvest46", posperiodont.recgingvest46));
            parametros.Add(new Parametro(DbType.String, "profsondavest46", posperiodont.profsondavest46));
            parametros.Add(new Parametro(DbType.String, "recgingpal46", posperiodont.recgingpal46));
            parametros.Add(new Parametro(DbType.String, "profsondapal46", posperiodont.profsondapal46));
            parametros.Add(new Parametro(DbType.String, "recgingvest47", posperiodont.recgingvest47));
            parametros.Add(new Parametro(DbType.String, "profsondavest47", posperiodont.profsondavest47));
            parametros.Add(new Parametro(DbType.String, "recgingpal47", posperiodont.recgingpal47));
            parametros.Add(new Parametro(DbType.String, "profsondapal47", posperiodont.profsondapal47));
            parametros.Add(new Parametro(DbType.String, "recgingvest48", posperiodont.recgingvest48));
            parametros.Add(new Parametro(DbType.String, "profsondavest48", posperiodont.profsondavest48));
            parametros.Add(new Parametro(DbType.String, "recgingpal48", posperiodont.recgingpal48));
            parametros.Add(new Parametro(DbType.String, "profsondapal48", posperiodont.profsondapal48));
            return parametros;
        }

        /// <summary>
        /// Builds the 12 parameters of a segperiodont entry. There is no id: entries are addressed
        /// by idPeriodontograma, diente and codGrafico, plus tipoHistorial in
        /// actualizarHistorialPeriodontograma. The same list feeds the INSERT and that UPDATE. Its
        /// SET omits dato, so dato is written only when the entry is created.
        /// </summary>
        private List<Parametro> crearParametrosHistorial(segperiodont periodont)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", periodont.idPeriodontograma));
            parametros.Add(new Parametro(DbType.String, "codGrafico", periodont.codGrafico));
            parametros.Add(new Parametro(DbType.Int32, "tipoHistorial", periodont.tipoHistorial));
            parametros.Add(new Parametro(DbType.String, "dato", periodont.dato));
            parametros.Add(new Parametro(DbType.DateTime, "fechaAlta", periodont.fechaAlta));
            parametros.Add(new Parametro(DbType.DateTime, "horaInicio", periodont.horaInicio));
            parametros.Add(new Parametro(DbType.DateTime, "horaFinal", periodont.horaFinal));
            parametros.Add(new Parametro(DbType.String, "concepto", periodont.concepto));
            parametros.Add(new Parametro(DbType.String, "descripcion", periodont.descripcion));
            parametros.Add(new Parametro(DbType.Int32, "diente", periodont.diente));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", periodont.icodcli));
            parametros.Add(new Parametro(DbType.Int32, "codusu", periodont.codusu));
            return parametros;
        }

        /// <summary>
        /// Adds one segperiodont entry and returns nothing. No check for an existing entry with the
        /// same idPeriodontograma, diente and codGrafico is made here. A second call adds a second
        /// row, and the delete and update methods below then act on both.
        /// </summary>
        public void crearHistorialPeriodontograma(string instancia, int numEmpresa, segperiodont periodont)
        {
            String consultaInsert = "INSERT INTO segperiodont(idPeriodontograma, codGrafico, dato, fechaAlta, " +
                                    "horaInicio, horaFinal, concepto, descripcion, diente, tipoHistorial, icodcli, codusu)" +
                                    "VALUES (@idPeriodontograma, @codGrafico, @dato, @fechaAlta, " +
                                    "@horaInicio, @horaFinal, @concepto, @descripcion, @diente, @tipoHistorial, @icodcli, @codusu)";

            int r = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaInsert, crearParametrosHistorial(periodont));
        }

        /// <summary>
        /// Deletes every entry of the chart whose diente equals pieza and whose codGrafico matches,
        /// across all tipoHistorial values at once. Zero matches raises no error, and r is not
        /// inspected.
        /// </summary>
        public void borrarHistorialPeriodontograma(string instancia, int numEmpresa, int idPeriodontograma, int pieza, string codGrafico)
        {
            string consulta = "DELETE segperiodont WHERE idPeriodontograma = @idPeriodontograma AND diente = @diente AND codGrafico = @codGrafico";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", idPeriodontograma));
            parametros.Add(new Parametro(DbType.Int32, "diente", pieza));
            parametros.Add(new Parametro(DbType.String, "codGrafico", codGrafico));
            int r = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Writes all 128 measurement columns of the chart's segposperiodont row in one UPDATE,
        /// taking each from posperiodont. The row must already exist; crearPosPeriodontograma or
        /// copiarPeriodontograma inserts it. Otherwise nothing changes, and because r is not
        /// checked the caller is not told.
        /// </summary>
        public void actualizarPosHistorialPeriodontograma(string instancia, int numEmpresa, segposperiodont posperiodont)
        {
            string consulta = "UPDATE segposperiodont SET recgingvest11 = @recgingvest11, profsondavest11 = @profsondavest11, recgingpal11 = @recgingpal11, profsondapal11 = @profsondapal11, recgingvest12 = @recgingvest12, profsondavest12 = @profsondavest12, recgingpal12 = @recgingpal12, profsondapal12 = @profsondapal12, recgingvest13 = @recgingvest13, profsondavest13 = @profsondavest13, recgingpal13 = @recgingpal13, profsondapal13 = @profsondapal13, recgingvest14 = @recgingvest14, profsondavest14 = @profsondavest14, recgingpal14 = @recgingpal14, profsondapal14 = @profsondapal14, recgingvest15 = @recgingvest15, profsondavest15 = @profsondavest15, recgingpal15 = @recgingpal15, profsondapal15 = @profsondapal15, recgingvest16 = @recgingvest16, profsondavest16 = @profsondavest16, recgingpal16 = @recgingpal16, profsondapal16 = @profsondapal16, recgingvest17 = @recgingvest17, profsondavest17 = @profsondavest17, recgingpal17 = @recgingpal17, profsondapal17 = @profsondapal17, recgingvest18 = @recgingvest18, profsondavest18 = @profsondavest18, recgingpal18 = @recgingpal18, profsondapal18 = @profsondapal18, recgingvest21 = @recgingvest21, profsondavest21 = @profsondavest21, recgingpal21 = @recgingpal21, profsondapal21 = @profsondapal21, recgingvest22 = @recgingvest22, profsondavest22 = @profsondavest22, recgingpal22 = @recgingpal22, profsondapal22 = @profsondapal22, recgingvest23 = @recgingvest23, profsondavest23 = @profsondavest23, recgingpal23 = @recgingpal23, profsondapal23 = @profsondapal23, recgingvest24 = @recgingvest24, profsondavest24 = @profsondavest24, recgingpal24 = @recgingpal24, profsondapal24 = @profsondapal24, recgingvest25 = @recgingvest25, profsondavest25 = @profsondavest25, recgingpal25 = @recgingpal25, profsondapal25 = @profsondapal25, recgingvest26 = @recgingvest26, profsondavest26 = @profsondavest26, recgingpal26 = @recgingpal26, profsondapal26 = @profsondapal26, recgingvest27 = @recgingvest27, profsondavest27 = @profsondavest27, recgingpal27 = @recgingpal27, profsondapal27 = @profsondapal27, recgingvest28 = @recgingvest28, profsondavest28 = @profsondavest28, recgingpal28 = @recgingpal28, profsondapal28 = @profsondapal28, recgingvest31 = @recgingvest31, profsondavest31 = @profsondavest31, recgingpal31 = @recgingpal31, profsondapal31 = @profsondapal31, recgingvest32 = @recgingvest32, profsondavest32 = @profsondavest32, recgingpal32 = @recgingpal32, profsondapal32 = @profsondapal32, recgingvest33 = @recgingvest33, profsondavest33 = @profsondavest33, recgingpal33 = @recgingpal33, profsondapal33 = @profsondapal33, recgingvest34 = @recgingvest34, profsondavest34 = @profsondavest34, recgingpal34 = @recgingpal34, profsondapal34 = @profsondapal34, recgingvest35 = @recgingvest35, profsondavest35 = @profsondavest35, recgingpal35 = @recgingpal35, profsondapal35 = @profsondapal35, recgingvest36 = @recgingvest36, profsondavest36 = @profsondavest36, recgingpal36 = @recgingpal36, profsondapal36 = @profsondapal36, recgingvest37 = @recgingvest37, profsondavest37 = @profsondavest37, recgingpal37 = @recgingpal37, profsondapal37 = @profsondapal37, recgingvest38 = @recgingvest38, profsondavest38 = @profsondavest38, recgingpal38 = @recgingpal38, profsondapal38 = @profsondapal38, recgingvest41 = @recgingvest41, profsondavest41 = @profsondavest41, recgingpal41 = @recgingpal41, profsondapal41 = @profsondapal41, recgingvest42 = @recgingvest42, profsondavest42 = @profsondavest42, recgingpal42 = @recgingpal42, profsondapal42 = @profsondapal42, recgingvest43 = @recgingvest43, profsondavest43 = @profsondavest43, recgingpal43 = @recgingpal43, profsondapal43 = @profsondapal43, recgingvest44 = @recgingvest44, profsondavest44 = @profsondavest44, recgingpal44 = @recgingpal44, profsondapal44 = @profsondapal44, recgingvest45 = @recgingvest45, profsondavest45 = @profsondavest45, recgingpal45 = @recgingpal45, profsondapal45 = @profsondapal45, recgingvest46 = @recgingvest46, profsondavest46 = @profsondavest46, recgingpal46 = @recgingpal46, profsondapal46 = @profsondapal46, recgingvest47 = @recgingvest47, profsondavest47 = @profsondavest47, recgingpal47 = @recgingpal47, profsondapal47 = @profsondapal47, recgingvest48 = @recgingvest48, profsondavest48 = @profsondavest48, recgingpal48 = @recgingpal48, profsondapal48 = @profsondapal48 " +
                            "WHERE idPeriodontograma = @idPeriodontograma";

            int r = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosSegposperiodont(posperiodont));
        }

        /// <summary>
        /// Updates the fechaAlta, hour, concepto, descripcion, icodcli and codusu fields of entries
        /// matching all four of idPeriodontograma, codGrafico, tipoHistorial and diente. dato and
        /// the four key columns keep their stored values. If several rows share that key, all of
        /// them are updated.
        /// </summary>
        public void actualizarHistorialPeriodontograma(string instancia, int numEmpresa, segperiodont periodont)
        {
            string consulta = "UPDATE segperiodont SET fechaAlta = @fechaAlta, horaInicio = @horaInicio, " +
                            "horaFinal = @horaFinal, concepto = @concepto, descripcion = @descripcion, icodcli = @icodcli, codusu = @codusu " +
                            "WHERE idPeriodontograma = @idPeriodontograma and codGrafico = @codGrafico and tipoHistorial = @tipoHistorial and diente = @diente";

            int r = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosHistorial(periodont));
        }

        /// <summary>
        /// Returns the chart's segposperiodont row with all 129 columns. The table has zero rows
        /// when crearPosPeriodontograma was never run for this chart id.
        /// </summary>
        public DataTable obtenerPosHistorialPeriodontograma(string instancia, int numEmpresa, int id)
        {
            string selectQuery =    "SELECT idPeriodontograma, recgingvest11, profsondavest11, recgingpal11, profsondapal11, recgingvest12, profsondavest12, recgingpal12, profsondapal12, recgingvest13, profsondavest13, recgingpal13, profsondapal13, recgingvest14, profsondavest14, recgingpal14, profsondapal14, recgingvest15, profsondavest15, recgingpal15, profsondapal15, recgingvest16, profsondavest16, recgingpal16, profsondapal16, recgingvest17, profsondavest17, recgingpal17, profsondapal17, recgingvest18, profsondavest18, recgingpal18, profsondapal18, recgingvest21, profsondavest21, recgingpal21, profsondapal21, recgingvest22, profsondavest22, recgingpal22, profsondapal22, recgingvest23, profsondavest23, recgingpal23, profsondapal23, recgingvest24, profsondavest24, recgingpal24, profsondapal24, recgingvest25, profsondavest25, recgingpal25, profsondapal25, recgingvest26, profsondavest26, recgingpal26, profsondapal26, recgingvest27, profsondavest27, recgingpal27, profsondapal27, recgingvest28, profsondavest28, recgingpal28, profsondapal28, recgingvest31, profsondavest31, recgingpal31, profsondapal31, recgingvest32, profsondavest32, recgingpal32, profsondapal32, recgingvest33, profsondavest33, recgingpal33, profsondapal33, recgingvest34, profsondavest34, recgingpal34, profsondapal34, recgingvest35, profsondavest35, recgingpal35, profsondapal35, recgingvest36, profsondavest36, recgingpal36, profsondapal36, recgingvest37, profsondavest37, recgingpal37, profsondapal37, recgingvest38, profsondavest38, recgingpal38, profsondapal38, recgingvest41, profsondavest41, recgingpal41, profsondapal41, recgingvest42, profsondavest42, recgingpal42, profsondapal42, recgingvest43, profsondavest43, recgingpal43, profsondapal43, recgingvest44, profsondavest44, recgingpal44, profsondapal44, recgingvest45, profsondavest45, recgingpal45, profsondapal45, recgingvest46, profsondavest46, recgingpal46, profsondapal46, recgingvest47, profsondavest47, recgingpal47, profsondapal47, recgingvest48, profsondavest48, recgingpal48, profsondapal48 FROM segposperiodont where idPeriodontograma = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            var PK = new List<String>();
            PK.Add("id");
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), selectQuery, parametros, PK);

        }

        /// <summary>
        /// Lists one chart's entries of a single tipoHistorial, newest fechaAlta first. The invoice
        /// columns numfactura, serie, subusufact, yearfact and origenfact come from segcli, joined
        /// on icodcli. Both joins are LEFT OUTER, so an entry with no segcli or subusu match still
        /// appears, with nulls in the joined columns.
        /// </summary>
        public DataTable obtenerHistorialPeriodontograma(string instancia, int numEmpresa, int idPeriodontograma, int tipo)
        {
            string selectQuery = "SELECT  idPeriodontograma, codGrafico, tipoHistorial, dato, " +
                                "fechaAlta, segperiodont.horaInicio, segperiodont.horaFinal, segperiodont.concepto, " +
                                "segperiodont.descripcion, segperiodont.diente, segperiodont.icodcli, codusu, " +
                                "segcli.numfactura, segcli.serie, segcli.subusufact, segcli.yearfact, segcli.origenfact " +
                                "FROM segperiodont " +
                                "LEFT OUTER JOIN subusu ON segperiodont.codusu = subusu.icodsubusu " +
                                "LEFT OUTER JOIN segcli ON segcli.icodcli = segperiodont.icodcli " +
                                "WHERE idPeriodontograma = @idPeriodontograma AND tipoHistorial = @tipo " +
                                "order by fechaAlta desc ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", idPeriodontograma));
            parametros.Add(new Parametro(DbType.Int32, "tipo", tipo));
            var PK = new List<String>();
            PK.Add("id");
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), selectQuery, parametros, PK);
        }

        /// <summary>
        /// Fetches the entries for one chart, diente and codGrafico with the same columns as
        /// obtenerHistorialPeriodontograma. It does not filter by tipoHistorial and has no ORDER
        /// BY, so several rows in any order can come back.
        /// </summary>
        public DataTable buscarHistorialPeriodontograma(string instancia, int numEmpresa, int idPeriodontograma, int diente, string codGrafico)
        {
            string selectQuery = "SELECT " +
                                "idPeriodontograma, codGrafico, tipoHistorial, dato, " +
                                "fechaAlta, segperiodont.horaInicio, segperiodont.horaFinal, segperiodont.concepto, " +
                                "segperiodont.descripcion, segperiodont.diente, segperiodont.icodcli, codusu, " +
                                "segcli.numfactura, segcli.serie, segcli.subusufact, segcli.yearfact, segcli.origenfact " +
                                "FROM segperiodont " +
                                "LEFT OUTER JOIN subusu ON segperiodont.codusu = subusu.icodsubusu " +
                                "LEFT OUTER JOIN segcli ON segcli.icodcli = segperiodont.icodcli " +
                                "WHERE segperiodont.idPeriodontograma = @idPeriodontograma AND segperiodont.diente = @diente AND codGrafico = @codGrafico ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", idPeriodontograma));
            parametros.Add(new Parametro(DbType.Int32, "diente", diente));
            parametros.Add(new Parametro(DbType.String, "codGrafico", codGrafico));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), selectQuery, parametros, null);
        }

        /// <summary>
        /// Inserts the chart's segposperiodont row with only idPeriodontograma set; the 128
        /// measurement columns take their column defaults. Both
        /// actualizarPosHistorialPeriodontograma overloads are plain UPDATEs, so they change
        /// nothing until this row exists.
        /// </summary>
        public void crearPosPeriodontograma(string instancia, int numEmpresa, int IdPeriodontograma)
        {
            string consultaInsert = "INSERT INTO segposperiodont(idPeriodontograma) VALUES (@idPeriodontograma)";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", IdPeriodontograma));
            int r = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaInsert, parametros);
        }

        public DataTable buscarPosHistorialPeriodontograma(string instancia, int numEmpresa, int idPeriodontograma)
        {
            string selectQuery = "SELECT idPeriodontograma, recgingvest11, profsondavest11, recgingpal11, profsondapal11, recgingvest12, profsondavest12, recgingpal12, profsondapal12, recgingvest13, profsondavest13, recgingpal13, profsondapal13, recgingvest14, profsondavest14, recgingpal14, profsondapal14, recgingvest15, profsondavest15, recgingpal15, profsondapal15, recgingvest16, profsondavest16, recgingpal16, profsondapal16, recgingvest17, profsondavest17, recgingpal17, profsondapal17, recgingvest18, profsondavest18, recgingpal18, profsondapal18, recgingvest21, profsondavest21, recgingpal21, profsondapal21, recgingvest22, profsondavest22, recgingpal22, profsondapal22, recgingvest23, profsondavest23, recgingpal23, profsondapal23, recgingvest24, profsondavest24, recgingpal24, profsondapal24, recgingvest25, profsondavest25, recgingpal25, profsondapal25, recgingvest26, profsondavest26, recgingpal26, profsondapal26, recgingvest27, profsondavest27, recgingpal27, profsondapal27, recgingvest28, profsondavest28, recgingpal28, profsondapal28, recgingvest31, profsondavest31, recgingpal31, profsondapal31, recgingvest32, profsondavest32, recgingpal32, profsondapal32, recgingvest33, profsondavest33, recgingpal33, profsondapal33, recgingvest34, profsondavest34, recgingpal34, profsondapal34, recgingvest35, profsondavest35, recgingpal35, profsondapal35, recgingvest36, profsondavest36, recgingpal36, profsondapal36, recgingvest37, profsondavest37, recgingpal37, profsondapal37, recgingvest38, profsondavest38, recgingpal38, profsondapal38, recgingvest41, profsondavest41, recgingpal41, profsondapal41, recgingvest42, profsondavest42, recgingpal42, profsondapal42, recgingvest43, profsondavest43, recgingpal43, profsondapal43, recgingvest44, profsondavest44, recgingpal44, profsondapal44, recgingvest45, profsondavest45, recgingpal45, profsondapal45, recgingvest46, profsondavest46, recgingpal46, profsondapal46, recgingvest47, profsondavest47, recgingpal47, profsondapal47, recgingvest48, profsondavest48, recgingpal48, profsondapal48 FROM segposperiodont where idPeriodontograma = @idPeriodontograma";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", idPeriodontograma));
            var PK = new List<String>();
            PK.Add("id");
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), selectQuery, parametros, PK);

        }

        /// <summary>
        /// Writes one text value into the segposperiodont column named by campo for chart id, and
        /// returns whether a row was updated. A column name cannot be a SQL parameter, so campo is
        /// spliced into the statement text. First, the method returns false with no database call
        /// when campo is null, empty, or holds any character other than a letter, digit or
        /// underscore. Example: campo "profsondavest11" with valor "3" sets that column.
        /// </summary>
        public bool actualizarPosHistorialPeriodontograma(string instancia, int numEmpresa, int id, string campo, string valor)
        {
            // char.IsLetterOrDigit accepts any Unicode letter or digit, not only ASCII. A name
            // such as "profsondavest11" passes, while one containing a space, dot, bracket, quote
            // or dash fails.
            if (string.IsNullOrEmpty(campo) || !campo.All(c => char.IsLetterOrDigit(c) || c == '_'))
                return false;

            // campo appears verbatim, so the named column must exist in segposperiodont for SQL
            // Server to accept the statement.
            string consulta = "UPDATE segposperiodont SET " + campo + " = @valor " +
                "WHERE idPeriodontograma = @idPeriodontograma";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", id));
            // A null valor is stored as the empty string rather than as SQL NULL.
            parametros.Add(new Parametro(DbType.String, "valor", valor ?? ""));
            int r = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            // false here means the statement ran but matched no row, for example when the chart
            // has no segposperiodont row yet.
            if (r > 0)
                return true;
            else
                return false;
        }

        private List<Parametro> crearParametrosTabs(periodontab tab)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", tab.id));
            parametros.Add(new Parametro(DbType.String, "tabla", PERIODONT));
            parametros.Add(new Parametro(DbType.String, "campo", TAB));
            parametros.Add(new Parametro(DbType.String, "valor", tab.nombre));
            return parametros;
        }
        /// <summary>
        /// Adds a tab name to the common database, shared by every company of the instancia. It
        /// returns the identity of the inserted combovalores row, or 0 when that read yields null
        /// or DBNull.
        /// </summary>
        public int crearTab(string instancia, string nombre)
        {
            // Only nombre is set, because the INSERT names tabla, campo and valor but not id.
            periodontab tab = new periodontab();
            tab.nombre = nombre;

            // The id is read with SCOPE_IDENTITY in the same batch, so another session's insert
            // into combovalores cannot be taken for this one.
            string consulta = "INSERT INTO combovalores(tabla, campo, valor) VALUES (@tabla, @campo, @valor); SELECT CAST(SCOPE_IDENTITY() AS int)";

            // The result arrives boxed as object. The SQL casts SCOPE_IDENTITY(), which is
            // numeric, to int so that the (int) unboxing below succeeds. An unboxing cast needs a
            // boxed int exactly; a boxed decimal would throw InvalidCastException.
            var dr = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia, null), consulta, crearParametrosTabs(tab));
            // A null reference and DBNull.Value both map to 0, so 0 is the value callers see when
            // no id came back.
            if ((dr is System.DBNull) || (dr == null))
                return 0;
            else
                return (int)dr;
        }

        /// <summary>
        /// Renames a tab in the common database by combovalores id. The WHERE tests id alone, with
        /// no tabla or campo condition, so the row with that id is renamed whatever its tabla is.
        /// The result of the write is not read.
        /// </summary>
        public void actualizarTab(string instancia, periodontab tab)
        {
            string consulta = "UPDATE combovalores SET valor = @valor WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", tab.id));
            parametros.Add(new Parametro(DbType.String, "valor", tab.nombre));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia, null), consulta, parametros);
        }

        /// <summary>
        /// Deletes the combovalores row with this id in the common database. As in actualizarTab,
        /// no tabla or campo test is made, and nothing reports whether a row existed.
        /// </summary>
        public void eliminarTab(string instancia, int id)
        {
            string consulta = "DELETE FROM combovalores WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia, null), consulta, parametros);
        }

        /// <summary>
        /// Returns every tab of the instancia: combovalores rows whose tabla and campo equal the
        /// two constants. The SELECT has no ORDER BY, so list order is whatever SQL Server returns.
        /// An instancia with no tabs gives an empty list.
        /// </summary>
        public List<periodontab> obtenerTabs(string instancia)
        {
            var resultado = new List<periodontab>();
            String consultaSelect = "SELECT id, valor FROM combovalores WHERE tabla = @tabla and campo = @campo";
            var PK = new List<String>();
            PK.Add("id");
            var resultSet = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia, null), consultaSelect, crearParametrosTabs(new periodontab()), PK);

            foreach (DataRow row in resultSet.Rows)
            {
                periodontab nuevaTab = new periodontab();
                // The direct (int) cast needs id to be a non-null int column. valor goes through
                // getNullableString, which lets a NULL name through.
                nuevaTab.id = (int)row["id"];
                nuevaTab.nombre = FactoriaConexionSqlServer.getNullableString(row["valor"]);
                resultado.Add(nuevaTab);
            }

            return resultado;
        }

        /// <summary>
        /// Lists the proforma rows with tipoprof 2 that are linked to a chart's segperiodont
        /// entries, giving the number, year, codsubusu, fecha, TotalEuro and Notas of each. The
        /// lineprof join contributes no selected column, and any duplicate rows it adds are removed
        /// by the DISTINCT.
        /// </summary>
        public DataTable obtenerPresupuestosPeriodontograma(string instancia, int numEmpresa, int idPeriodontograma)
        {
            // The derived table periodont finds a proforma key for each of the chart's entries by
            // two paths. One goes through segcli, matched on icodcli, dfechaact and linea with
            // origenfact 'R'. The other uses the entry's own presunum, presuyear and presucodusu.
            // ISNULL prefers the segcli path field by field, and DISTINCT merges entries that
            // reach the same key. The outer INNER JOIN drops entries where neither path found a
            // key, because NULL never equals. Two entries reaching the same inumfactura, yearfact
            // and codsubusu give one row.
            String consultaSelect = "select proforma.inumfactura, proforma.yearfact, proforma.codsubusu, fecha, TotalEuro, Notas from (" +
                "SELECT distinct isnull(proformasegcli.inumfactura, proformaperiodont.inumfactura) as inumfactura, isnull(proformasegcli.yearfact, proformaperiodont.yearfact) as yearfact, isnull(proformasegcli.codsubusu, proformaperiodont.codsubusu) as codsubusu " +
                "FROM segperiodont " +
                "LEFT OUTER JOIN segcli ON segcli.icodcli = segperiodont.icodcli and segcli.dfechaact = segperiodont.dfechaact and segcli.linea = segperiodont.linea " +
                "LEFT OUTER JOIN proforma proformasegcli ON proformasegcli.inumfactura = segcli.numfactura and proformasegcli.yearfact = segcli.yearfact " +
                " and proformasegcli.codsubusu = segcli.subusufact and segcli.origenfact like 'R' and proformasegcli.tipoprof = 2 " +
                "LEFT OUTER JOIN lineprof ON lineprof.linea = segperiodont.presulinea and lineprof.fechaconcep = segperiodont.presufecha and lineprof.yearfact = segperiodont.presuyear and lineprof.inumfactura = segperiodont.presunum and lineprof.tipoprof = 2 and lineprof.codsubusu = segperiodont.presucodusu " +
                "LEFT OUTER JOIN proforma proformaperiodont ON proformaperiodont.inumfactura = segperiodont.presunum and proformaperiodont.yearfact = segperiodont.presuyear " +
                " and proformaperiodont.codsubusu = segperiodont.presucodusu and proformaperiodont.tipoprof = 2 " +
                "WHERE idPeriodontograma = @idPeriodontograma) periodont " +
                "inner join proforma on periodont.inumfactura = proforma.inumfactura and periodont.yearfact = proforma.yearfact " +
                " and periodont.codsubusu = proforma.codsubusu and proforma.tipoprof = 2 ";

            // Only @idPeriodontograma is bound; every other filter is literal. origenfact like 'R'
            // has no wildcard, so it acts as an equality test under the column's collation.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", idPeriodontograma));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSelect, parametros, null);
        }

        /// <summary>
        /// Builds the six parameters of a periodontpieza row. idPeriodontograma and pieza together
        /// address the row in the update, delete and search methods. movX, movY and angulo are
        /// Int32, and fecha is DateTime.
        /// </summary>
        private List<Parametro> crearParametrosPiezaConfig(periodontpieza configpieza)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", configpieza.idPeriodontograma));
            parametros.Add(new Parametro(DbType.Int32, "pieza", configpieza.pieza));
            parametros.Add(new Parametro(DbType.Int32, "movX", configpieza.movX));
            parametros.Add(new Parametro(DbType.Int32, "movY", configpieza.movY));
            parametros.Add(new Parametro(DbType.Int32, "angulo", configpieza.angulo));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", configpieza.fecha));
            return parametros;
        }

        /// <summary>
        /// Inserts one piece configuration. Nothing here checks for an existing row with the same
        /// chart and pieza. A second insert leaves two rows, which buscarPiezaConfig returns
        /// together and actualizarPiezaConfig updates together.
        /// </summary>
        public void crearPiezaConfig(string instancia, int numEmpresa, periodontpieza configpieza)
        {

            String consultaInsert = "INSERT INTO periodontpieza(idPeriodontograma, pieza, movX, movY, angulo, fecha) " +
                "VALUES (@idPeriodontograma, @pieza, @movX, @movY, @angulo, @fecha) ";

            int r = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaInsert, crearParametrosPiezaConfig(configpieza));
        }

        /// <summary>
        /// Removes every piece configuration of the chart; the overload that takes pieza removes
        /// only that piece's rows. Zero matches raises no error.
        /// </summary>
        public void borrarPiezaConfig(string instancia, int numEmpresa, int idPeriodontograma)
        {
            string consulta = "DELETE periodontpieza WHERE idPeriodontograma = @idPeriodontograma";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", idPeriodontograma));
            int r = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Narrower form of the chart-wide delete: only rows whose pieza also matches are removed.
        /// </summary>
        public void borrarPiezaConfig(string instancia, int numEmpresa, int idPeriodontograma, int pieza)
        {
            string consulta = "DELETE periodontpieza WHERE idPeriodontograma = @idPeriodontograma and pieza = @pieza";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", idPeriodontograma));
            parametros.Add(new Parametro(DbType.Int32, "pieza", pieza));
            int r = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Sets movX, movY, angulo and fecha on the rows matching chart and pieza. A piece with no
        /// row is left without one, since this method never inserts; crearPiezaConfig does.
        /// </summary>
        public void actualizarPiezaConfig(string instancia, int numEmpresa, periodontpieza configpieza)
        {
            string consulta = "UPDATE periodontpieza SET movX = @movX, movY = @movY, angulo = @angulo, fecha = @fecha " +
                "WHERE idPeriodontograma = @idPeriodontograma and pieza = @pieza";

            int r = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosPiezaConfig(configpieza));
        }

        /// <summary>
        /// Returns the chart's piece configurations oldest fecha first, so the most recently dated
        /// row comes last in the table.
        /// </summary>
        public DataTable obtenerPiezaConfig(string instancia, int numEmpresa, int idPeriodontograma)
        {
            String consultaSelect = "SELECT idPeriodontograma, pieza, movX, movY, angulo, fecha FROM periodontpieza " +
                "WHERE idPeriodontograma = @idPeriodontograma order by fecha asc ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", idPeriodontograma));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSelect, parametros, null);
        }

        /// <summary>
        /// Returns the rows for one chart and pieza; zero rows means the piece has no stored
        /// configuration.
        /// </summary>
        public DataTable buscarPiezaConfig(string instancia, int numEmpresa, int idPeriodontograma, int pieza)
        {
            string selectQuery = "select idPeriodontograma, pieza, movX, movY, angulo, fecha FROM periodontpieza " +
                            "WHERE idPeriodontograma = @idPeriodontograma and pieza = @pieza ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", idPeriodontograma));
            parametros.Add(new Parametro(DbType.Int32, "pieza", pieza));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), selectQuery, parametros, null);
        }

        /// <summary>
        /// Builds the three parameters of a predperiodonttarifa row. The idpredperiodont and
        /// idtarifa pair is the key used by the delete, update and search methods, and precio is
        /// bound as Decimal.
        /// </summary>
        private List<Parametro> crearParametrosTarifaPredefinida(predperiodonttarifa tarifa)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idpredperiodont", tarifa.idpredperiodont));
            parametros.Add(new Parametro(DbType.Int32, "idtarifa", tarifa.idtarifa));
            parametros.Add(new Parametro(DbType.Decimal, "precio", tarifa.precio));
            return parametros;
        }

        /// <summary>
        /// Adds a price for one predefinida under one tarifa. This precio is what the predefinida
        /// queries return as importefinal when the config flag is 1 and the client's tarifa equals
        /// idtarifa. Because those queries read it through a scalar subquery, a second row for the
        /// same pair makes them fail.
        /// </summary>
        public void crearTarifaPredefinida(string instancia, int numEmpresa, predperiodonttarifa tarifa)
        {

            String consultaInsert = "INSERT INTO predperiodonttarifa(idpredperiodont, idtarifa, precio) " +
                "VALUES (@idpredperiodont, @idtarifa, @precio) ";

            int r = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaInsert, crearParametrosTarifaPredefinida(tarifa));
        }

        /// <summary>
        /// Removes the price for one predefinida and tarifa; zero matches is not an error. Once the
        /// price is gone, the predefinida queries fall back to importe for clients of that tarifa.
        /// </summary>
        public void borrarTarifaPredefinida(string instancia, int numEmpresa, int idpredperiodont, int idtarifa)
        {
            string consulta = "DELETE predperiodonttarifa WHERE idpredperiodont = @idpredperiodont and idtarifa = @idtarifa ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idpredperiodont", idpredperiodont));
            parametros.Add(new Parametro(DbType.Int32, "idtarifa", idtarifa));
            int r = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Changes only precio. The idpredperiodont and idtarifa pair selects the row and is never
        /// rewritten; a missing pair updates nothing.
        /// </summary>
        public void actualizarTarifaPredefinida(string instancia, int numEmpresa, predperiodonttarifa tarifa)
        {
            string consulta = "UPDATE predperiodonttarifa SET precio = @precio WHERE idpredperiodont = @idpredperiodont and idtarifa = @idtarifa";

            int r = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosTarifaPredefinida(tarifa));
        }

        /// <summary>
        /// Lists a predefinida's prices with each tarifa's sdescripcion, sorted by that
        /// description. The INNER JOIN keeps only price rows whose idtarifa has a matching id in
        /// tarifasodontograma.
        /// </summary>
        public DataTable obtenerTarifaPredefinida(string instancia, int numEmpresa, int idpredperiodont)
        {
            String consultaSelect = "SELECT idpredperiodont, idtarifa, precio, sdescripcion FROM predperiodonttarifa " +
                "INNER JOIN tarifasodontograma ON tarifasodontograma.id = predperiodonttarifa.idtarifa " +
                "WHERE idpredperiodont = @idpredperiodont ORDER BY sdescripcion ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idpredperiodont", idpredperiodont));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSelect, parametros, null);
        }

        /// <summary>
        /// Returns the price row for one predefinida and tarifa pair, or zero rows when that tarifa
        /// has no price of its own.
        /// </summary>
        public DataTable buscarTarifaPredefinida(string instancia, int numEmpresa, int idpredperiodont, int idtarifa)
        {
            string selectQuery = "select idpredperiodont, idtarifa, precio FROM predperiodonttarifa " +
                            "WHERE idpredperiodont = @idpredperiodont and idtarifa = @idtarifa ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idpredperiodont", idpredperiodont));
            parametros.Add(new Parametro(DbType.Int32, "idtarifa", idtarifa));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), selectQuery, parametros, null);
        }

        /// <summary>
        /// Lists every tarifa with id, numtarifa and sdescripcion. The query takes no filter, so
        /// null is passed as the parameter list. No ORDER BY is given.
        /// </summary>
        public DataTable obtenerTarifas(string instancia, int numEmpresa)
        {
            String consultaSelect = "SELECT id, numtarifa, sdescripcion FROM tarifasperiodontograma ";

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaSelect, null, null);
        }

        private List<Parametro> crearParametrosPiezaHist(periodonthist hist)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", hist.id));
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", hist.idPeriodontograma));
            parametros.Add(new Parametro(DbType.Int32, "pieza", hist.pieza));
            parametros.Add(new Parametro(DbType.Int32, "movX", hist.movX));
            parametros.Add(new Parametro(DbType.Int32, "movY", hist.movY));
            parametros.Add(new Parametro(DbType.Int32, "angulo", hist.angulo));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", hist.fecha));
            parametros.Add(new Parametro(DbType.Boolean, "activo", hist.activo));
            return parametros;
        }

        /// <summary>
        /// Appends one history entry; the table supplies its id. hist.activo decides which set sees
        /// the entry: the activo = 1 readers or the activo = 0 reader and delete.
        /// </summary>
        public void crearPiezaHist(string instancia, int numEmpresa, periodonthist hist)
        {

            String consultaInsert = "INSERT INTO periodonthist(idPeriodontograma, pieza, movX, movY, angulo, fecha, activo) " +
                "VALUES (@idPeriodontograma, @pieza, @movX, @movY, @angulo, @fecha, @activo) ";

            int r = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaInsert, crearParametrosPiezaHist(hist));
        }

        /// <summary>
        /// Empties the chart's history, both active and inactive entries.
        /// </summary>
        public void limpiarPiezaHist(string instancia, int numEmpresa, int idPeriodontograma)
        {
            string consulta = "DELETE periodonthist WHERE idPeriodontograma = @idPeriodontograma";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", idPeriodontograma));
            int r = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Deletes a single history entry by its own id, leaving the chart's other entries.
        /// </summary>
        public void borrarPiezaHist(string instancia, int numEmpresa, int id)
        {
            string consulta = "DELETE periodonthist WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            int r = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Deletes only the chart's inactive (activo = 0) entries. The active ones stay for
        /// buscarPiezaHist and obtenerPiezaHist.
        /// </summary>
        public void borrarPiezaHistInactivas(string instancia, int numEmpresa, int idPeriodontograma)
        {
            string consulta = "DELETE periodonthist WHERE idPeriodontograma = @idPeriodontograma and activo = 0 ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", idPeriodontograma));
            int r = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Moves one entry between the active and inactive sets. It is the only method here that
        /// changes an existing periodonthist row, and its write result is not read.
        /// </summary>
        public void actualizarPiezaHist(string instancia, int numEmpresa, int id, bool activo)
        {
            string consulta = "UPDATE periodonthist SET activo = @activo WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            parametros.Add(new Parametro(DbType.Boolean, "activo", activo));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Returns the newest active entry of the chart for any pieza, or zero rows. The ORDER BY
        /// has no tie-breaker, so when several active entries share the top fecha, SQL Server may
        /// return any one of them.
        /// </summary>
        public DataTable buscarPiezaHist(string instancia, int numEmpresa, int idPeriodontograma)
        {
            string selectQuery = "select TOP(1) id, idPeriodontograma, pieza, movX, movY, angulo, fecha FROM periodonthist " +
                            "WHERE idPeriodontograma = @idPeriodontograma and activo = 1 ORDER BY fecha DESC ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", idPeriodontograma));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), selectQuery, parametros, null);
        }

        /// <summary>
        /// Same as the chart-wide overload but limited to one pieza, giving that piece's newest
        /// active entry.
        /// </summary>
        public DataTable buscarPiezaHist(string instancia, int numEmpresa, int idPeriodontograma, int pieza)
        {
            string selectQuery = "select TOP(1) id, idPeriodontograma, pieza, movX, movY, angulo, fecha FROM periodonthist " +
                            "WHERE idPeriodontograma = @idPeriodontograma and pieza = @pieza and activo = 1 ORDER BY fecha DESC ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", idPeriodontograma));
            parametros.Add(new Parametro(DbType.Int32, "pieza", pieza));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), selectQuery, parametros, null);
        }

        /// <summary>
        /// Returns the oldest inactive entry (fecha ascending), the opposite end from
        /// buscarPiezaHist's newest active one. With inactive fecha values t1 &lt; t2, the t1 entry
        /// comes back.
        /// </summary>
        public DataTable buscarPiezaHistInactiva(string instancia, int numEmpresa, int idPeriodontograma)
        {
            string selectQuery = "select TOP(1) id, idPeriodontograma, pieza, movX, movY, angulo, fecha FROM periodonthist " +
                            "WHERE idPeriodontograma = @idPeriodontograma and activo = 0 ORDER BY fecha ASC";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", idPeriodontograma));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), selectQuery, parametros, null);
        }

        /// <summary>
        /// Returns at most the 15 newest active entries, newest first. With 20 active entries, the
        /// oldest 5 are left out of the table but remain in the database.
        /// </summary>
        public DataTable obtenerPiezaHist(string instancia, int numEmpresa, int idPeriodontograma)
        {
            string selectQuery = "select TOP(15) id, idPeriodontograma, pieza, movX, movY, angulo, fecha FROM periodonthist " +
                            "WHERE idPeriodontograma = @idPeriodontograma and activo = 1 ORDER BY fecha DESC ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", idPeriodontograma));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), selectQuery, parametros, null);
        }

        /// <summary>
        /// Builds the 11 parameters of a periodontplacas row: the chart and pieza key plus nine
        /// Boolean flags, which are exploracion, placas1 to placas4 and gengivitis1 to gengivitis4.
        /// </summary>
        private List<Parametro> crearParametrosPlaca(periodontplacas placa)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", placa.idPeriodontograma));
            parametros.Add(new Parametro(DbType.Int32, "pieza", placa.pieza));
            parametros.Add(new Parametro(DbType.Boolean, "exploracion", placa.exploracion));
            parametros.Add(new Parametro(DbType.Boolean, "placas1", placa.placas1));
            parametros.Add(new Parametro(DbType.Boolean, "placas2", placa.placas2));
            parametros.Add(new Parametro(DbType.Boolean, "placas3", placa.placas3));
            parametros.Add(new Parametro(DbType.Boolean, "placas4", placa.placas4));
            parametros.Add(new Parametro(DbType.Boolean, "gengivitis1", placa.gengivitis1));
            parametros.Add(new Parametro(DbType.Boolean, "gengivitis2", placa.gengivitis2));
            parametros.Add(new Parametro(DbType.Boolean, "gengivitis3", placa.gengivitis3));
            parametros.Add(new Parametro(DbType.Boolean, "gengivitis4", placa.gengivitis4));
            return parametros;
        }

        /// <summary>
        /// Inserts one piece's flags without first checking for an existing row with the same chart
        /// and pieza. Callers therefore choose between this and actualizarPlaca, for example after
        /// reading buscarPlaca.
        /// </summary>
        public void crearPlaca(string instancia, int numEmpresa, periodontplacas placa)
        {

            String consultaInsert = "INSERT INTO periodontplacas(idPeriodontograma, pieza, exploracion, \r\n" +
                                "placas1, placas2, placas3, placas4,\r\n" +
                                "gengivitis1, gengivitis2, gengivitis3, gengivitis4) \r\n" +
                                "VALUES (@idPeriodontograma, @pieza, @exploracion, \r\n" +
                                "@placas1, @placas2, @placas3, @placas4,\r\n" +
                                "@gengivitis1, @gengivitis2, @gengivitis3, @gengivitis4) ";

            int r = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaInsert, crearParametrosPlaca(placa));
        }

        /// <summary>
        /// Overwrites all nine flags of the row matching chart and pieza. With no such row nothing
        /// changes and no error is raised.
        /// </summary>
        public void actualizarPlaca(string instancia, int numEmpresa, periodontplacas placa)
        {
            string consulta = "UPDATE periodontplacas SET exploracion = @exploracion, \r\n" +
                                "placas1 = @placas1, placas2 = @placas2, placas3 = @placas3, placas4 = @placas4,\r\n" +
                                "gengivitis1 = @gengivitis1, gengivitis2 = @gengivitis2, gengivitis3 = @gengivitis3, gengivitis4  = @gengivitis4\r\n" +
                                "WHERE idPeriodontograma = @idPeriodontograma and pieza = @pieza";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosPlaca(placa));
        }

        /// <summary>
        /// Deletes the flag row or rows for one chart and pieza; zero matches is not an error.
        /// </summary>
        public void eliminarPlaca(string instancia, int numEmpresa, int idPeriodontograma, int pieza)
        {
            string consulta = "DELETE FROM periodontplacas \r\n" +
                                "WHERE idPeriodontograma = @idPeriodontograma and pieza = @pieza";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", idPeriodontograma));
            parametros.Add(new Parametro(DbType.Int32, "pieza", pieza));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Returns all flag rows of the chart. No ORDER BY is given, so pieza order is not
        /// guaranteed.
        /// </summary>
        public DataTable obtenerPlacas(string instancia, int numEmpresa, int idPeriodontograma)
        {
            string selectQuery = "SELECT idPeriodontograma, pieza, exploracion, \r\n" +
                                "placas1, placas2, placas3, placas4,\r\n" +
                                "gengivitis1, gengivitis2, gengivitis3, gengivitis4\r\n" +
                                "FROM periodontplacas\r\n" +
                                "WHERE idPeriodontograma = @idPeriodontograma";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", idPeriodontograma));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), selectQuery, parametros, null);
        }

        /// <summary>
        /// Returns the flag row for one chart and pieza, or zero rows when the piece has none.
        /// </summary>
        public DataTable buscarPlaca(string instancia, int numEmpresa, int idPeriodontograma, int pieza)
        {
            string selectQuery = "SELECT idPeriodontograma, pieza, exploracion, \r\n" +
                                "placas1, placas2, placas3, placas4,\r\n" +
                                "gengivitis1, gengivitis2, gengivitis3, gengivitis4\r\n" +
                                "FROM periodontplacas\r\n" +
                                "WHERE idPeriodontograma = @idPeriodontograma and pieza = @pieza";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", idPeriodontograma));
            parametros.Add(new Parametro(DbType.Int32, "pieza", pieza));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), selectQuery, parametros, null);
        }

        /// <summary>
        /// Copies chart data from idPeriodontogramaOrigen to idPeriodontogramaDestino with four
        /// INSERT ... SELECT statements. They copy the segposperiodont row, the segperiodont
        /// entries, and the combovalores rows named 'diagnostico' and 'anamnesis' followed by the
        /// origin id. The first two run on the company connection and the last two on the common
        /// connection, as four separate calls. Nothing here undoes earlier copies if a later one
        /// fails, or removes existing destination rows first. Piece configuration, periodonthist
        /// and placas rows are not copied.
        /// </summary>
        public void copiarPeriodontograma(string instancia, int numEmpresa, int idPeriodontogramaOrigen, int idPeriodontogramaDestino)
        {
            // The SELECT list mirrors the INSERT column list position by position, with
            // @idPeriodontogramaDestino in place of idPeriodontograma. A new segposperiodont
            // column must be added to both lists. An origin with no segposperiodont row copies
            // nothing, and the destination then has no row for the update methods.
            String consultaInsert ="INSERT INTO segposperiodont(idPeriodontograma, recgingvest11, profsondavest11, recgingpal11, profsondapal11,\r\n" +
                                  "recgingvest12, profsondavest12, recgingpal12, profsondapal12, recgingvest13, profsondavest13,\r\n" +
                                  "recgingpal13, profsondapal13, recgingvest14, profsondavest14, recgingpal14, profsondapal14, recgingvest15,\r\n" +
                                  "profsondavest15, recgingpal15, profsondapal15, recgingvest16, profsondavest16, recgingpal16, profsondapal16,\r\n" +
                                  "recgingvest17, profsondavest17, recgingpal17, profsondapal17, recgingvest18, profsondavest18,\r\n" +
                                  "recgingpal18, profsondapal18, recgingvest21, profsondavest21, recgingpal21, profsondapal21, recgingvest22,\r\n" +
                                  "profsondavest22, recgingpal22, profsondapal22, recgingvest23, profsondavest23, recgingpal23, profsondapal23,\r\n" +
                                  "recgingvest24, profsondavest24, recgingpal24, profsondapal24, recgingvest25, profsondavest25,\r\n" +
                                  "recgingpal25, profsondapal25, recgingvest26, profsondavest26, recgingpal26, profsondapal26, recgingvest27,\r\n" +
                                  "profsondavest27, recgingpal27, profsondapal27, recgingvest28, profsondavest28, recgingpal28, profsondapal28,\r\n" +
                                  "recgingvest31, profsondavest31, recgingpal31, profsondapal31, recgingvest32, profsondavest32,\r\n" +
                                  "recgingpal32, profsondapal32, recgingvest33, profsondavest33, recgingpal33, profsondapal33, recgingvest34,\r\n" +
                                  "profsondavest34, recgingpal34, profsondapal34, recgingvest35, profsondavest35, recgingpal35, profsondapal35,\r\n" +
                                  "recgingvest36, profsondavest36, recgingpal36, profsondapal36, recgingvest37, profsondavest37,\r\n" +
                                  "recgingpal37, profsondapal37, recgingvest38, profsondavest38, recgingpal38, profsondapal38, recgingvest41,\r\n" +
                                  "profsondavest41, recgingpal41, profsondapal41, recgingvest42, profsondavest42, recgingpal42, profsondapal42,\r\n" +
                                  "recgingvest43, profsondavest43, recgingpal43, profsondapal43, recgingvest44, profsondavest44,\r\n" +
                                  "recgingpal44, profsondapal44, recgingvest45, profsondavest45, recgingpal45, profsondapal45, recgingvest46,\r\n" +
                                  "profsondavest46, recgingpal46, profsondapal46, recgingvest47, profsondavest47, recgingpal47, profsondapal47,\r\n" +
                                  "recgingvest48, profsondavest48, recgingpal48, profsondapal48)\r\n" +
                                "\r\n" +
                                "SELECT @idPeriodontogramaDestino, recgingvest11, profsondavest11, recgingpal11, profsondapal11,\r\n" +
                                  "recgingvest12, profsondavest12, recgingpal12, profsondapal12, recgingvest13, profsondavest13,\r\n" +
                                  "recgingpal13, profsondapal13, recgingvest14, profsondavest14, recgingpal14, profsondapal14, recgingvest15,\r\n" +
                                  "profsondavest15, recgingpal15, profsondapal15, recgingvest16, profsondavest16, recgingpal16, profsondapal16,\r\n" +
                                  "recgingvest17, profsondavest17, recgingpal17, profsondapal17, recgingvest18, profsondavest18,\r\n" +
                                  "recgingpal18, profsondapal18, recgingvest21, profsondavest21, recgingpal21, profsondapal21, recgingvest22,\r\n" +
                                  "profsondavest22, recgingpal22, profsondapal22, recgingvest23, profsondavest23, recgingpal23, profsondapal23,\r\n" +
                                  "recgingvest24, profsondavest24, recgingpal24, profsondapal24, recgingvest25, profsondavest25,\r\n" +
                                  "recgingpal25, profsondapal25, recgingvest26, profsondavest26, recgingpal26, profsondapal26, recgingvest27,\r\n" +
                                  "profsondavest27, recgingpal27, profsondapal27, recgingvest28, profsondavest28, recgingpal28, profsondapal28,\r\n" +
                                  "recgingvest31, profsondavest31, recgingpal31, profsondapal31, recgingvest32, profsondavest32,\r\n" +
                                  "recgingpal32, profsondapal32, recgingvest33, profsondavest33, recgingpal33, profsondapal33, recgingvest34,\r\n" +
                                  "profsondavest34, recgingpal34, profsondapal34, recgingvest35, profsondavest35, recgingpal35, profsondapal35,\r\n" +
                                  "recgingvest36, profsondavest36, recgingpal36, profsondapal36, recgingvest37, profsondavest37,\r\n" +
                                  "recgingpal37, profsondapal37, recgingvest38, profsondavest38, recgingpal38, profsondapal38, recgingvest41,\r\n" +
                                  "profsondavest41, recgingpal41, profsondapal41, recgingvest42, profsondavest42, recgingpal42, profsondapal42,\r\n" +
                                  "recgingvest43, profsondavest43, recgingpal43, profsondapal43, recgingvest44, profsondavest44,\r\n" +
                                  "recgingpal44, profsondapal44, recgingvest45, profsondavest45, recgingpal45, profsondapal45, recgingvest46,\r\n" +
                                  "profsondavest46, recgingpal46, profsondapal46, recgingvest47, profsondavest47, recgingpal47, profsondapal47,\r\n" +
                                  "recgingvest48, profsondavest48, recgingpal48, profsondapal48 \r\n" +
                                  "FROM segposperiodont where idPeriodontograma = @idPeriodontogramaOrigen";

            // One list serves all four statements, and each statement uses both names.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontogramaOrigen", idPeriodontogramaOrigen));
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontogramaDestino", idPeriodontogramaDestino));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaInsert, parametros);

            // Copies every segperiodont entry of the origin, for all tipoHistorial values, with
            // dates, client, user and dato unchanged; only idPeriodontograma is replaced.
            consultaInsert = "INSERT INTO segperiodont(idPeriodontograma, fechaAlta, horaInicio, horaFinal, concepto, descripcion, \r\n" +
                        "diente, tipoHistorial, icodcli, codusu, codGrafico, dato)\r\n" +
                        "SELECT @idPeriodontogramaDestino, fechaAlta, horaInicio, horaFinal, concepto, descripcion, \r\n" +
                        "diente, tipoHistorial, icodcli, codusu, codGrafico, dato\r\n" +
                        "FROM segperiodont WHERE idPeriodontograma = @idPeriodontogramaOrigen";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consultaInsert, parametros);

            // Table names are built by appending the id converted to varchar. With origen 12 and
            // destino 30, rows whose tabla is 'diagnostico12' are copied as 'diagnostico30' with
            // the same campo and valor. The pattern holds no wildcard, since digits are not
            // wildcard characters, so LIKE matches the exact name, and 'diagnostico1' does not
            // match 'diagnostico12'.
            consultaInsert = "INSERT INTO combovalores(tabla, campo, valor)\r\n" +
                        "SELECT 'diagnostico' + Convert(varchar, @idPeriodontogramaDestino), campo, valor\r\n" +
                        "FROM combovalores WHERE tabla like 'diagnostico' + Convert(varchar, @idPeriodontogramaOrigen)";

            // combovalores is reached through getConexionTablaComun throughout this class, so this
            // copy uses the common connection rather than the company one.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia, null), consultaInsert, parametros);

            // Repeats the diagnostico copy for the rows whose tabla is 'anamnesis' followed by the
            // origin id.
            consultaInsert = "INSERT INTO combovalores(tabla, campo, valor)\r\n" +
                        "SELECT 'anamnesis' + Convert(varchar, @idPeriodontogramaDestino), campo, valor\r\n" +
                        "FROM combovalores WHERE tabla like 'anamnesis' + Convert(varchar, @idPeriodontogramaOrigen)";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia, null), consultaInsert, parametros);
        }
    }
}
