/*
 * Reads and writes rows of the lineprevcobros, prevcobros, PrevcobrosExpalumnos and fracobro
 * tables for one company database. Every method follows the same path: it builds a list of
 * Parametro whose names match the @placeholders in its SQL, resolves the connection from the
 * instance and company number through Configuracion.ObtenerConfiguracion.getConexionEmpresa, and
 * hands both to FactoriaConexionSqlServer for a write, a table read or a single-value read.
 * Between calls the class keeps no state of its own, apart from the shared query
 * CONSULTA_COBROS_PENDIENTES and the PRIMARY_KEY_VIOLATION error number. The checks on a student
 * key (inumexp, iyear, line) read prevcobros data without changing it. crearCobro picks the next
 * free fracobro line number and retries when the insert hits a key clash.
 */
using Modelo.DAOs.Factorias;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Modelo.DAOs.CobrosDao
{
    public partial class CobrosDaoSqlServer
    {
        /// <summary>
        /// Overwrites every listed column of the single lineprevcobros row whose id matches;
        /// columns left out of the SET list keep their stored values. If no row has that id, the
        /// statement affects zero rows.
        /// </summary>
        public void actualizarLineaPrevisionCobro(string instancia, int numEmpresa, Entidades.lineprevcobros lineaprevision)
        {
            string consulta =
                " UPDATE [lineprevcobros] SET " +
                "      idprevcobros = @idprevcobros," +
                "      fecha = @fecha," +
                "      codsubusu = @codsubusu," +
                "      ctaingreso = @ctaingreso," +
                "      concepto = @concepto," +
                "      baseimp = @baseimp," +
                "      iva = @iva," +
                "      irpf = @irpf," +
                "      total = @total," +
                "      yearfact = @yearfact," +
                "      inumfactura = @inumfactura," +
                "      subusufact = @subusufact," +
                "      serie = @serie," +
                "      tipoprof = @tipoprof," +
                "      linealinefact = @linealinefact," +
                "      ctaiva = @ctaiva," +
                "      ctairpf = @ctairpf," +
                "      unidades = @unidades," +
                "      fpreciounitario = @fpreciounitario," +
                "      porrecargo = @porrecargo," +
                "      poriva = @poriva," +
                "      porirpf = @porirpf," +
                "      tipo = @tipo," +
                "      bhonoarticulo = @bhonoarticulo," +
                "      lineacuentas = @lineacuentas," +
                "      inumexp = @inumexp," +
                "      iyear = @iyear," +
                "      origen = @origen," +
                "      factura = @factura," +
                "      idarticulo = @idarticulo," +
                "      idalmacen = @idalmacen," +
                "      lote = @lote," +
                "      tipounidad = @tipounidad," +
                "      bselloteauto = @bselloteauto," +
                "      referencia = @referencia," +
                "      pordctolinea = @pordctolinea," +
                "      fimportedcto = @fimportedcto," +
                "      bmovstock = @bmovstock," +
                "      idlineCor = @idlineCor," +
                "      totlineCor = @totlineCor," +
                "      notas = @notas," +
                "      inumexpalum = @inumexpalum," +
                "      iyearexpalum = @iyearexpalum," +
                "      ilineaexpalum = @ilineaexpalum," +
                "      icodclirelacionado = @icodclirelacionado " +
                " WHERE " +
                "      id = @id ";

            // The parameter list comes from the entity, so it must supply a value for every @name
            // in the statement above, including @id for the WHERE clause.
            List<Parametro> lista = Entidades.lineprevcobros.crearParametrosLineprevcobros(lineaprevision);

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lista);
        }

        /// <summary>
        /// Removes exactly one line by primary key. Other lines whose idlineCor points at this id
        /// are not changed by this statement; desvincularLinePrevCobrosParcial clears such
        /// references for a whole prevcobros.
        /// </summary>
        public void eliminarLineaPrevisionCobro(string instancia, int numEmpresa, int id)
        {
            string consulta = "DELETE lineprevcobros WHERE id = @id";
            List<Parametro> lista = new List<Parametro>();
            lista.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lista);
        }

        public DataTable obtenerLineasPrevisionCobro(string instancia, int numEmpresa, int idprevcobros)
        {
            // tipoformateado shows 'ARTICULO' only when bhonoarticulo is 1; 0 or NULL both give
            // 'HONORARIO'. totporiva adds the two rates with NULL read as 0, so poriva 21 and
            // porrecargo NULL give 21, and 21 plus 5.2 gives 26.2. Many columns appear twice in
            // the select list, so readers of the result should look up columns by name with care.
            string consulta = "SELECT "+
                "id, fecha,  CASE bhonoarticulo WHEN 1 THEN 'ARTICULO' ELSE 'HONORARIO' END as tipoformateado, concepto, fpreciounitario, unidades, total, iva, irpf, ISNULL(poriva,0) + ISNULL(porrecargo,0) as totporiva, porirpf, idarticulo, idalmacen, lote, tipounidad, ctaiva, ctairpf, pordctolinea , fimportedcto, bmovstock, idprevcobros ,codsubusu, ctaingreso, baseimp,id, idprevcobros, fecha, codsubusu, ctaingreso, concepto, baseimp, iva, irpf, total, yearfact, inumfactura, subusufact, serie, tipoprof, linealinefact, ctaiva, ctairpf, unidades, fpreciounitario, porrecargo, poriva, porirpf, tipo, bhonoarticulo, lineacuentas, inumexp, iyear, origen, factura, idarticulo, idalmacen, lote, tipounidad, bselloteauto, pordctolinea , fimportedcto, bmovstock,yearfact, inumfactura, subusufact, serie, tipoprof, bselloteauto,linealinefact, porrecargo, poriva, lineacuentas, inumexp, iyear, origen, factura, referencia, idlineCor, totlineCor, notas, inumexpalum, iyearexpalum, ilineaexpalum, icodclirelacionado FROM lineprevcobros WHERE idprevcobros = @idprevcobros";
            
            List<Parametro> lista = new List<Parametro>();
            lista.Add(new Parametro(DbType.Int32, "idprevcobros", idprevcobros));
            
            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lista);
            return datos;
        }

        public void desvincularLinePrevCobrosParcial(string instancia, int numEmpresa, int idprevcobros)
        {
            string consulta = " update lineprevcobros set idlinecor=null,totlinecor=null  " +
                                "where idlinecor in (select id from lineprevcobros where idprevcobros=@idprevcobros) ";

            List<Parametro> lista = new List<Parametro>();
            lista.Add(new Parametro(DbType.Int32, "idprevcobros", idprevcobros));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lista);
        }
        public Entidades.prevcobros obtenerCobroPendiente(string instancia, int numEmpresa, int idBono)
        {
            // A row counts as pending when cobrado is 0 or NULL. There is no ORDER BY, so when
            // several pending rows share the same idBonos, the order in which SQL Server returns
            // them decides which one is mapped.
            string consulta = "select * from prevcobros where idBonos = @idBonos and coalesce(cobrado, 0) = 0";
            List<Parametro> lista = new List<Parametro>();
            lista.Add(new Parametro(DbType.Int32, "idBonos", idBono));
            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lista);
            // No pending row gives null rather than an exception, so callers must check the
            // result.
            if (datos.Rows.Count == 0) return null;
            else return Entidades.prevcobros.getPrevcobrosFromDataRow(datos.Rows[0]);
        }

        public bool tieneCobrosImpagados(string instancia, int numEmpresa, int idBono)
        {
            // A row counts when either cobrado or impagado is 1, with NULL read as 0. The result
            // is true if at least one such row exists for the given idbonos.
            string consulta = "select count(*) as numcobros from prevcobros where (isnull(cobrado,0)=1 or isnull(impagado,0)=1) and idbonos=@idBonos";
            List<Parametro> lista = new List<Parametro>();
            lista.Add(new Parametro(DbType.Int32, "idBonos", idBono));
            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lista);
            // COUNT(*) with no GROUP BY always returns exactly one row, even when nothing matches,
            // so Rows[0] exists.
            return Convert.ToInt32(datos.Rows[0]["numcobros"]) > 0;
        }

        // comprobar si hay cobros del alumno
        public bool TieneCobrosaAlumnos(string instancia, int numEmpresa, int inumexp, int iyear, int lineaexpAlum)
        {
            // Adds two counts for the student key: lineprevcobros lines whose parent prevcobros
            // exists (the inner join drops lines that have no parent row), and link rows in
            // PrevcobrosExpalumnos. UNION removes duplicate rows, so equal counts such as 2 and 2
            // collapse to one row and the sum is 2, not 4. The result is only compared with zero,
            // so the true/false answer is unaffected.
            string consulta = 
                @"select sum(num) as numeroCobros from 
								(
									select count(L.id) as num from lineprevcobros L
									inner join prevcobros P on P.id=L.idprevcobros
									where L.inumexpalum = @inumexp and L.iyearexpalum = @iyear and L.ilineaexpalum = @ilineaexpalum
								union
									select count(PE.id) as num from PrevcobrosExpalumnos PE 
									where PE.inumexpalum = @inumexp and PE.iyearexpalum = @iyear and PE.ilineaexpalum = @ilineaexpalum
								) 
								as tabla";
            List<Parametro> lista = new List<Parametro>();
            lista.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            lista.Add(new Parametro(DbType.Int32, "iyear", iyear));
            lista.Add(new Parametro(DbType.Int32, "ilineaexpalum", lineaexpAlum));

            return FactoriaConexionSqlServer.ejecutarConsultaValorUnico<int>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lista, 0) > 0;
        }

        public bool TieneCobrosaAlumnosNoPendientes(string instancia, int numEmpresa, int inumexp, int iyear, int lineaexpAlum)
        {
            // Se comprueba si tiene cobros que ya no esten pendientes. Cobrados, impagados, facturados y remesados
            string consulta = 
                @"select count(L.id) as num 
								from lineprevcobros L 
								inner join prevcobros P on P.id=L.idprevcobros 
								where L.inumexpalum = @inumexp and L.iyearexpalum = @iyear 
								and L.ilineaexpalum = @lineaexpAlum 
								and 
								( 
								isnull(P.cobrado,0)=1 or isnull(P.impagado,0)=1 or isnull(P.factura,0)<>0 
								or 
								((select count(*) from linereme where linereme.idprevcobros=P.id)>0) 
								) ";

            List<Parametro> lista = new List<Parametro>();
            lista.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            lista.Add(new Parametro(DbType.Int32, "iyear", iyear));
            lista.Add(new Parametro(DbType.Int32, "lineaexpAlum", lineaexpAlum));

            return FactoriaConexionSqlServer.ejecutarConsultaValorUnico<int>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lista, 0) > 0;
        }

        public bool TieneCobrosPendientesAAlumnos(string instancia, int numEmpresa, int inumexp, int iyear, int lineaexpAlum)
        {
            // Necesario hacerle un SELECT COUNT al select de las primary keys para que el ExecuteScalar retorne los registros y no solo devuelva la primary key de la primera fila
            string consulta = String.Format("SELECT COUNT(*) FROM ({0}) AS T", CONSULTA_COBROS_PENDIENTES);

            List<Parametro> lista = new List<Parametro>();
            lista.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            lista.Add(new Parametro(DbType.Int32, "iyear", iyear));
            lista.Add(new Parametro(DbType.Int32, "lineaexpAlum", lineaexpAlum));

            int num = FactoriaConexionSqlServer.ejecutarConsultaValorUnico<int>(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lista, 0);

            return num > 0;
        }

        /// <summary>
        /// Runs the same shared query as TieneCobrosPendientesAAlumnos but returns its rows instead
        /// of counting them. One id is collected per row, in the order the database returns them.
        /// An empty result gives an empty list, not null.
        /// </summary>
        public List<int> ObtenerClavesCobrosPendientesAAlumnos(string instancia, int numEmpresa, int inumexp, int iyear, int lineaexpAlum)
        {
            string consulta = CONSULTA_COBROS_PENDIENTES;

            List<Parametro> lista = new List<Parametro>();
            lista.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            lista.Add(new Parametro(DbType.Int32, "iyear", iyear));
            lista.Add(new Parametro(DbType.Int32, "lineaexpAlum", lineaexpAlum));

            DataTable numPrevcobrosAsociados = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lista);

            var res = new List<int>();

            if (numPrevcobrosAsociados.Rows.Count > 0)
            {
                foreach (DataRow item in numPrevcobrosAsociados.Rows)
                {
                    // Reads the column idprevcobro, so the shared query must expose that name. If
                    // getNullableInt yields null for a row, .Value throws
                    // InvalidOperationException.
                    res.Add(FactoriaConexionSqlServer.getNullableInt(item["idprevcobro"]).Value);
                }
            }

            return res;
        }

        /// <summary>
        /// Returns every column of every link row attached to the given idprevcobros; the table is
        /// empty when there are none.
        /// </summary>
        public DataTable ObtenerPrevcobrosExpalumnosDePrevision(string instancia, int numEmpresa, int idprevcobros)
        {
            string consulta = "SELECT * FROM PrevcobrosExpalumnos WHERE idprevcobros = @idprevcobros";

            List<Parametro> lista = new List<Parametro>();
            lista.Add(new Parametro(DbType.Int32, "idprevcobros", idprevcobros));

            DataTable numPrevcobrosAsociados = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lista);

            return numPrevcobrosAsociados;
        }

        /// <summary>
        /// Removes all student links of the given prevcobros in a single statement. Student columns
        /// stored on its lineprevcobros lines (inumexpalum, iyearexpalum, ilineaexpalum) are not
        /// touched.
        /// </summary>
        public void DesasociarPrevcobrosExpalumnos(string instancia, int numEmpresa, int idprevcobros)
        {
            string consulta = "DELETE FROM PrevcobrosExpalumnos WHERE idprevcobros = @idprevcobros";

            List<Parametro> lista = new List<Parametro>();
            lista.Add(new Parametro(DbType.Int32, "idprevcobros", idprevcobros));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lista);
        }

        /// <summary>
        /// Inserts one link row without checking for duplicates. ExistePrevcobrosExpalumnos tests
        /// the same four-value combination.
        /// </summary>
        public void CrearPrevcobrosExpalumnos(string instancia, int numEmpresa, int idprevcobros, int inumexpalum, int iyearexpalum, int ilineaexpalum)
        {
            string consulta = "INSERT INTO PrevcobrosExpalumnos (idprevcobros, inumexpalum, iyearexpalum, ilineaexpalum) VALUES (@idprevcobros, @inumexpalum, @iyearexpalum, @ilineaexpalum)";

            List<Parametro> lista = new List<Parametro>();
            lista.Add(new Parametro(DbType.Int32, "idprevcobros", idprevcobros));
            lista.Add(new Parametro(DbType.Int32, "inumexpalum", inumexpalum));
            lista.Add(new Parametro(DbType.Int32, "iyearexpalum", iyearexpalum));
            lista.Add(new Parametro(DbType.Int32, "ilineaexpalum", ilineaexpalum));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lista);
        }

        public bool ExistePrevcobrosExpalumnos(string instancia, int numEmpresa, int idprevcobros, int inumexpalum, int iyearexpalum, int ilineaexpalum)
        {
            // Only whether a row exists matters; the selected id, despite its alias numcobros, is
            // never read.
            string consulta = "SELECT TOP 1 id AS numcobros FROM PrevcobrosExpalumnos WHERE idprevcobros = @idprevcobros AND inumexpalum = @inumexpalum AND iyearexpalum = @iyearexpalum AND ilineaexpalum = @ilineaexpalum";

            List<Parametro> lista = new List<Parametro>();
            lista.Add(new Parametro(DbType.Int32, "idprevcobros", idprevcobros));
            lista.Add(new Parametro(DbType.Int32, "inumexpalum", inumexpalum));
            lista.Add(new Parametro(DbType.Int32, "iyearexpalum", iyearexpalum));
            lista.Add(new Parametro(DbType.Int32, "ilineaexpalum", ilineaexpalum));

            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lista);
            return datos.Rows.Count > 0;
        }

        /// <summary>
        /// Clears the three columns icodcliopor, dfechaopor and lineaopor on every prevcobros row
        /// tied to one document. A null tipoprof selects rows with factura = 1 matched on serie.
        /// Any other value selects rows with factura = 2 matched on tipoprof, and serie is then
        /// ignored. For example, tipoprof 3 appends ISNULL(factura,0)=2 ... and tipoprof = 3.
        /// </summary>
        public void desvincularOportunidad(string instancia, int numEmpresa, int inumfactura, int yearfact, int codsubsu, string serie, int? tipoprof = null)
        {
            bool esFactura = tipoprof == null;
            List<Parametro> lista = new List<Parametro>();            
            // The trailing space after WHERE matters, because one of the two condition strings
            // below is appended directly to it.
            string consulta = "UPDATE prevcobros SET icodcliopor = null, dfechaopor = null, lineaopor = null WHERE ";
            lista.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            lista.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            // The codsubsu argument is bound as @subusufact and compared with the subusufact
            // column, not codsubusu.
            lista.Add(new Parametro(DbType.Int32, "subusufact", codsubsu));
            if(esFactura)
            {
                lista.Add(new Parametro(DbType.String, "serie", serie));
                consulta = consulta + "ISNULL(factura,0)= 1 and inumfactura = @inumfactura and yearfact = @yearfact and subusufact = @subusufact and serie = @serie";
            }
            else
            {
                lista.Add(new Parametro(DbType.Int32, "tipoprof", tipoprof));
                consulta = consulta + "ISNULL(factura,0)=2 and inumfactura = @inumfactura and yearfact = @yearfact and subusufact = @subusufact and tipoprof = @tipoprof";
            }

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lista);
        }

        #region fracobro
        /// <summary>
        /// Builds one parameter for each fracobro column in the INSERT of crearCobro; the names
        /// must match its placeholders. linea is read from cobro.linea when this runs, so
        /// crearCobro sets the line number before calling it.
        /// </summary>
        private List<Parametro> crearParametrosCobro(Entidades.fracobro cobro)
        {
            List<Parametro> lista = new List<Parametro>();
            
            lista.Add(new Parametro(DbType.Int32, "yearfact", cobro.yearfact));
            lista.Add(new Parametro(DbType.Int32, "inumfactura", cobro.inumfactura));
            lista.Add(new Parametro(DbType.Int32, "codsubusu", cobro.codsubusu));
            lista.Add(new Parametro(DbType.DateTime, "fecha", cobro.fecha));
            lista.Add(new Parametro(DbType.Int32, "asiento", cobro.asiento));
            lista.Add(new Parametro(DbType.String, "serie", cobro.serie));
            lista.Add(new Parametro(DbType.Int32, "linea", cobro.linea));
            lista.Add(new Parametro(DbType.Decimal, "importecobro", cobro.importecobro));
            lista.Add(new Parametro(DbType.String, "nrecibo", cobro.nrecibo));
            lista.Add(new Parametro(DbType.DateTime, "flibramiento", cobro.flibramiento));
            lista.Add(new Parametro(DbType.DateTime, "fvencimiento", cobro.fvencimiento));
            lista.Add(new Parametro(DbType.DateTime, "fremesa", cobro.fremesa));
            lista.Add(new Parametro(DbType.String, "cuentabanco", cobro.cuentabanco));
            lista.Add(new Parametro(DbType.Int16, "impagado", cobro.impagado));
            lista.Add(new Parametro(DbType.Int32, "asientoimpagado", cobro.asientoimpagado));
            lista.Add(new Parametro(DbType.Decimal, "fcambio", cobro.fcambio));
            lista.Add(new Parametro(DbType.Decimal, "importecobroext", cobro.importecobroext));
            lista.Add(new Parametro(DbType.String, "diario", cobro.diario));
            lista.Add(new Parametro(DbType.String, "concepto", cobro.concepto));
            lista.Add(new Parametro(DbType.String, "contpar1", cobro.contpar1));
            lista.Add(new Parametro(DbType.Int32, "yearconta", cobro.yearconta));
            lista.Add(new Parametro(DbType.String, "observaciones", cobro.observaciones));
            //nuevos
            lista.Add(new Parametro(DbType.String, "documento", cobro.documento));
            lista.Add(new Parametro(DbType.Int16, "bproformarel", cobro.bproformarel));
            lista.Add(new Parametro(DbType.Int32, "inumproformarel", cobro.inumproformarel));
            lista.Add(new Parametro(DbType.Int32, "yearproformarel", cobro.yearproformarel));
            lista.Add(new Parametro(DbType.Int32, "codsubusuproformarel", cobro.codsubusuproformarel));
            lista.Add(new Parametro(DbType.Int32, "tipoproformarel", cobro.tipoproformarel));

            return lista;
        }

        public int crearCobro(string instancia, int numEmpresa, Entidades.fracobro cobro)
        {
            string consulta = "SELECT max(linea) FROM fracobro WHERE yearfact = @yearfact and inumfactura = @inumfactura and serie = @serie";
            List<Parametro> lista = new List<Parametro>();
            lista.Add(new Parametro(DbType.Int32, "yearfact", cobro.yearfact));
            lista.Add(new Parametro(DbType.Int32, "inumfactura", cobro.inumfactura));
            lista.Add(new Parametro(DbType.String, "serie", cobro.serie));

            object obj = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lista);
            // A non-null result is cast straight to int, so the linea column must come back as an
            // int.
            cobro.linea = (obj is DBNull ? 0 : (int)obj) + 1;
            
            lista.Clear();
            lista = crearParametrosCobro(cobro);
            consulta = "INSERT INTO fracobro (" +
                "yearfact, inumfactura, codsubusu, fecha, asiento, importecobro, nrecibo, flibramiento, fvencimiento, fremesa, cuentabanco, impagado, asientoimpagado, fcambio, " +
                " diario, concepto, contpar1, yearconta, linea, serie, observaciones,      documento,      bproformarel,      inumproformarel,      yearproformarel,      codsubusuproformarel,      tipoproformarel  " +
                " )  VALUES (" +
                "@yearfact, @inumfactura, @codsubusu, @fecha, @asiento, @importecobro, @nrecibo, @flibramiento, @fvencimiento, @fremesa, @cuentabanco, @impagado, @asientoimpagado, @fcambio, " +
                " @diario, @concepto, @contpar1, @yearconta, @linea, @serie, @observaciones,      @documento,      @bproformarel,      @inumproformarel,      @yearproformarel,      @codsubusuproformarel,      @tipoproformarel  " +
                " ) ";
            // Between the MAX query and the insert, another insert can take the same line number.
            // A primary key violation bumps cobro.linea by one, rewrites only the linea parameter
            // and tries again. Any other SqlException leaves the loop by being rethrown, so the
            // loop ends only on a successful insert or a different error.
            while (true)
            {
                try
                {
                    FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, lista);
                    return cobro.linea;
                }
                catch (SqlException e)
                {
                    if (e.Number == PRIMARY_KEY_VIOLATION)
                    {
                        FactoriaConexionSqlServer.SetParametro(lista, "linea", ++cobro.linea);
                    }
                    else throw e;
                }
            }
        }
        #endregion
    }
}
