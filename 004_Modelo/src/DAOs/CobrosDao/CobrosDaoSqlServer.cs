/*
 * Reads and writes rows of the prevcobros table in a company's SQL Server database and lists them
 * by client, by case file, by invoice or pro forma, and by student. Every method first resolves
 * the connection string with ObtenerConfiguracion.getConexionEmpresa from instancia and
 * numEmpresa. It then builds SQL with named placeholders and runs it through
 * FactoriaConexionSqlServer: ejecutarConsultaEscritura for inserts, updates and deletes, and
 * ejecutarConsultaLectura for selects. Single-record lookups map the first returned row with
 * prevcobros.getPrevcobrosFromDataRow. Listing methods return the raw DataTable built on
 * CONSULTA_LISTADO_PREVCOBROS. Several filters treat a record whose id appears in linereme as
 * locked, and they count a NULL cobrado or impagado as 0.
 */
#region

using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using System.Management.Instrumentation;

#endregion

namespace Modelo.DAOs.CobrosDao
{
    public partial class CobrosDaoSqlServer
    {
        /// <summary>
        /// Matches the SqlException.Number that SQL Server reports when a write duplicates a
        /// PRIMARY KEY or UNIQUE constraint key.
        /// </summary>
        public const int PRIMARY_KEY_VIOLATION = 2627;

        private const String
           CONSULTA_COBROS_PENDIENTES = @"select distinct(L.idprevcobros) as idprevcobro 
								from lineprevcobros L 
									inner join prevcobros P on P.id=L.idprevcobros 
								where L.inumexpalum = @inumexp 
									and L.iyearexpalum = @iyear and L.ilineaexpalum = @lineaexpAlum 
									and isnull(P.cobrado,0)=0 and isnull(P.impagado,0)=0 and isnull(P.factura,0)=0 
									and ((select count(*) from linereme where linereme.idprevcobros=P.id)=0) 
							union
								select distinct(PE.idprevcobros) as idprevcobro 
								from PrevcobrosExpalumnos PE
									inner join prevcobros P on P.id=PE.idprevcobros 
								where PE.inumexpalum = @inumexp  and PE.iyearexpalum = @iyear
									and PE.ilineaexpalum = @lineaexpAlum
									and isnull(P.cobrado,0)=0 and isnull(P.impagado,0)=0 and isnull(P.factura,0)=0 
									and ((select count(*) from linereme where linereme.idprevcobros=P.id)=0)";

        public int crearPrevisionCobro(String instancia, int numEmpresa, prevcobros prevision)
        {
            // SET @idRetorno = SCOPE_IDENTITY() runs in the same batch as the insert. It therefore
            // picks up the identity of this insert and not one produced by a trigger or another
            // session.
            string sqlString = @" INSERT INTO [prevcobros] 
 (
      fecha,
      codsubusu,
      fechaingreso,
      ctaingreso,
      ctacliente,
      ctacajban,
      concepto,
      formapago,
      baseimp,
      iva,
      irpf,
      total,
      factura,
      yearfact,
      inumfactura,
      subusufact,
      serie,
      tipoprof,
      inumexp,
      iyear,
      origen,
      nombrecli,
      notas,
      cobrado,
      fechacobro,
      lineacobro,
      diariocobro,
      yearcontacobro,
      asientocobro,
      impagado,
      fechaimpagado,
      lineaimpagado,
      diarioimpagado,
      yearcontaimpagado,
      asientoimpagado,
      ctacobrado,
      ctaimpagado,
      bproformarel,
      inumproformarel,
      yearproformarel,
      codsubusuproformarel,
      tipoproformarel,
      inumexprelacionado,
      iyearrelacionado,
      facturar,
      linealinefact,
      ctaiva,
      ctairpf,
      fechaconceplinefact,
      periodica,
      unidades,
      fpreciounitario,
      porrecargo,
      poriva,
      porirpf,
      importeimpagado,
      tipoimpago,
      numticket,
      idcierrecajaCob,
      idcierrecajaImp,
      impdef,
      fechaimpdef,
      conceptoimpdef,
      observacionesimpdef,
      importeimpdef,
      alcobro,
      fechaalcobro,
      conceptoalcobro,
      observacionesalcobro,
      importealcobro,
      idalcobro,
      cobroOdontograma,
      icodcliOpor,
      dfechaOpor,
      lineaOpor,
      idcentros,
      idBonos,
      inumcobro,
      sfrecuencia,
      bhonoarticulo,
      idarticulo,
      icodclirelacionado,
      refpresu,
      bSaldoOdontograma,
      tipoOdontograma,
      campo1,
      campo2,
      campo3,
      campo4,
      campo5,
      campo6,
      campo7,
      campo8,
      campofecha1,
      campofecha2,
      campofecha3,
      campofecha4
  )
  VALUES
  (
      @fecha,
      @codsubusu,
      @fechaingreso,
      @ctaingreso,
      @ctacliente,
      @ctacajban,
      @concepto,
      @formapago,
      @baseimp,
      @iva,
      @irpf,
      @total,
      @factura,
      @yearfact,
      @inumfactura,
      @subusufact,
      @serie,
      @tipoprof,
      @inumexp,
      @iyear,
      @origen,
      @nombrecli,
      @notas,
      @cobrado,
      @fechacobro,
      @lineacobro,
      @diariocobro,
      @yearcontacobro,
      @asientocobro,
      @impagado,
      @fechaimpagado,
      @lineaimpagado,
      @diarioimpagado,
      @yearcontaimpagado,
      @asientoimpagado,
      @ctacobrado,
      @ctaimpagado,
      @bproformarel,
      @inumproformarel,
      @yearproformarel,
      @codsubusuproformarel,
      @tipoproformarel,
      @inumexprelacionado,
      @iyearrelacionado,
      @facturar,
      @linealinefact,
      @ctaiva,
      @ctairpf,
      @fechaconceplinefact,
      @periodica,
      @unidades,
      @fpreciounitario,
      @porrecargo,
      @poriva,
      @porirpf,
      @importeimpagado,
      @tipoimpago,
      @numticket,
      @idcierrecajaCob,
      @idcierrecajaImp,
      @impdef,
      @fechaimpdef,
      @conceptoimpdef,
      @observacionesimpdef,
      @importeimpdef,
      @alcobro,
      @fechaalcobro,
      @conceptoalcobro,
      @observacionesalcobro,
      @importealcobro,
      @idalcobro,
      @cobroOdontograma,
      @icodcliOpor,
      @dfechaOpor,
      @lineaOpor,
      @idcentros,
      @idBonos,
      @inumcobro,
      @sfrecuencia,
      @bhonoarticulo,
      @idarticulo,
      @icodclirelacionado,
      @refpresu,
      @bSaldoOdontograma,
      @tipoOdontograma,
      @campo1,
      @campo2,
      @campo3,
      @campo4,
      @campo5,
      @campo6,
      @campo7,
      @campo8,
      @campofecha1,
      @campofecha2,
      @campofecha3,
      @campofecha4
  ) 
SET @idRetorno = SCOPE_IDENTITY() ";

            // Output parameter that carries SCOPE_IDENTITY back to the caller. It is passed to the
            // write call alongside the record's own parameter list.
            SqlParameter retorno = new SqlParameter();
            retorno.DbType = DbType.Int32;
            retorno.ParameterName = "@idRetorno";
            retorno.Value = 0;
            // Without Direction = Output the driver would not copy the server's value back, and
            // Value would stay at the initial 0.
            retorno.Direction = ParameterDirection.Output;

            string cadenaConexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadenaConexion, sqlString, prevcobros.crearParametrosPrevcobros(prevision), retorno);

            // Read only after the write call has returned, because the output value is filled in
            // when the command completes.
            return Convert.ToInt32(retorno.Value);
        }
        
        /// <summary>
        /// Loads one record by primary key. When no row matches, throwIfNotExists decides between
        /// throwing and returning null.
        /// </summary>
        public prevcobros buscarPrevisionCobro(string instancia, int numEmpresa, int id, bool throwIfNotExists)
        {
            // Appends the FROM and WHERE clause to the select list held in consultaPrevisionCobro,
            // which must therefore end just before FROM.
            string selectString = consultaPrevisionCobro + "FROM prevcobros WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            string cadenaConexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(cadenaConexion, selectString, parametros, null);

            // Only the first row is mapped. The false flag is passed through unchanged to
            // getPrevcobrosFromDataRow, as in every other lookup here.
            if (datos.Rows.Count > 0)
            {
                return prevcobros.getPrevcobrosFromDataRow(datos.Rows[0], false);
            }
            else
            {
                // For id 42 the message is "42 prevcobros". InstanceNotFoundException is the type
                // from System.Management.Instrumentation.
                if (throwIfNotExists)
                    throw new InstanceNotFoundException(id + " prevcobros");
                return null;
            }
        }

        /// <summary>
        /// Finds a record by its invoice key: number, year, sub-user and series. It returns null
        /// when none matches. The query has no ORDER BY, so if several records share the key, the
        /// one returned is not fixed.
        /// </summary>
        public prevcobros buscarPrevisionCobroAPartirFactura(string instancia, int numEmpresa, int inumfactura, int yearfact, int subusufact, String serie)
        {
            string selectString = consultaPrevisionCobro + "FROM prevcobros WHERE inumfactura = @inumfactura and yearfact=@yearfact and serie=@serie and subusufact = @subusufact";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "subusufact", subusufact));
            parametros.Add(new Parametro(DbType.String, "serie", serie));

            string cadenaConexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);

            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(cadenaConexion, selectString, parametros, null);

            if (datos.Rows.Count > 0)
            {
                return prevcobros.getPrevcobrosFromDataRow(datos.Rows[0], false);
            }
            else
                return null;
        }

        //buscar por los campos clave para poder modificar cobros y su linea de cobro
        public prevcobros buscarPrevisionCobroAPartirDeCobro(string instancia, int numEmpresa, int inumfactura, int yearfact, int subusufact, string serie, int lineacobro, DateTime fechacobro, char? diariocobro)
        {
            // An equality test against NULL matches no row in SQL. A null diariocobro therefore
            // switches the clause to "diariocobro is null" instead of comparing with @diariocobro.
            string wherediariocobro = diariocobro != null ? "diariocobro=@diariocobro " : "diariocobro is null ";
            string selectString = consultaPrevisionCobro + "FROM prevcobros WHERE yearfact=@yearfact " +
                "AND inumfactura=@inumfactura AND subusufact=@subusufact AND serie=@serie " +
                "AND lineacobro=@lineacobro AND fechacobro=@fechacobro AND " + wherediariocobro + "AND factura=1";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "lineacobro", lineacobro));
            parametros.Add(new Parametro(DbType.Int32, "subusufact", subusufact));
            parametros.Add(new Parametro(DbType.DateTime, "fechacobro", fechacobro));
            parametros.Add(new Parametro(DbType.String, "serie", serie));
            // The parameter is added even when diariocobro is null. In that case the SQL text does
            // not reference it, so its value has no effect.
            parametros.Add(new Parametro(DbType.String, "diariocobro", diariocobro));

            string cadenaConexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(cadenaConexion, selectString, parametros, null);

            if (datos.Rows.Count > 0)
            {
                return prevcobros.getPrevcobrosFromDataRow(datos.Rows[0], false);
            }
            else
                return null;
        }

        //buscar por los campos clave para poder modificar cobros y su linea de cobro
        public prevcobros buscarPrevisionCobroAPartirDeCobro(string instancia, int numEmpresa, int inumfactura, int yearfact, int subusufact, string serie, int lineacobro, DateTime fechacobro)
        {
            // Overload for callers without a journal value. Passing null makes the lookup require
            // diariocobro IS NULL; it does not ignore the column.
            return buscarPrevisionCobroAPartirDeCobro(instancia, numEmpresa, inumfactura, yearfact, subusufact, serie, lineacobro, fechacobro, null);
        }

        /// <summary>
        /// Returns true when any client-origin record ('cli') whose inumexp equals the given code
        /// already has a linereme row. The year is not considered.
        /// </summary>
        public bool tienePrevisionCobroBloqueadas(string instancia, int numEmpresa, int inumexp)
        {
            // SELECT * fetches whole rows, but only the row count is used.
            string selectString = @"SELECT * FROM prevcobros PV
								WHERE (id IN(select idprevcobros from linereme))
								AND inumexp = @inumexp AND origen = 'cli'";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));


            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), selectString, parametros, null);

            if (datos.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Case-file variant: it matches both inumexp and iyear and looks only at origin 'exp'. For
        /// example, file 15 of 2023 counts as locked if any of its 'exp' records appears in
        /// linereme.
        /// </summary>
        public bool tienePrevisionCobroBloqueadasExpedientes(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string selectString = @"SELECT * FROM prevcobros PV
								WHERE (id IN(select idprevcobros from linereme))
								AND inumexp = @inumexp AND iyear = @iyear AND origen = 'exp'";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            var cadconex = Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);

            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(cadconex, selectString, parametros, null);

            return datos.Rows.Count > 0;
        }

        /// <summary>
        /// Deletes by primary key. It returns nothing whether or not a row matched, and it does not
        /// check linereme or the collected and invoiced flags first.
        /// </summary>
        public void eliminarPrevisionCobro(string instancia, int numEmpresa, int id)
        {
            // "DELETE table WHERE" without FROM is valid T-SQL shorthand.
            string deleteString = "DELETE prevcobros WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            string cadenaConexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadenaConexion, deleteString, parametros);
        }

        public void actualizarPrevisionCobro(string instancia, int numEmpresa, prevcobros prevision)
        {
            string sqlString = @" UPDATE [prevcobros] SET 
      fecha = @fecha,
      codsubusu = @codsubusu,
      fechaingreso = @fechaingreso,
      ctaingreso = @ctaingreso,
      ctacliente = @ctacliente,
      ctacajban = @ctacajban,
      concepto = @concepto,
      formapago = @formapago,
      baseimp = @baseimp,
      iva = @iva,
      irpf = @irpf,
      total = @total,
      factura = @factura,
      yearfact = @yearfact,
      inumfactura = @inumfactura,
      subusufact = @subusufact,
      serie = @serie,
      tipoprof = @tipoprof,
      inumexp = @inumexp,
      iyear = @iyear,
      origen = @origen,
      nombrecli = @nombrecli,
      notas = @notas,
      cobrado = @cobrado,
      fechacobro = @fechacobro,
      lineacobro = @lineacobro,
      diariocobro = @diariocobro,
      yearcontacobro = @yearcontacobro,
      asientocobro = @asientocobro,
      impagado = @impagado,
      fechaimpagado = @fechaimpagado,
      lineaimpagado = @lineaimpagado,
      diarioimpagado = @diarioimpagado,
      yearcontaimpagado = @yearcontaimpagado,
      asientoimpagado = @asientoimpagado,
      ctacobrado = @ctacobrado,
      ctaimpagado = @ctaimpagado,
      bproformarel = @bproformarel,
      inumproformarel = @inumproformarel,
      yearproformarel = @yearproformarel,
      codsubusuproformarel = @codsubusuproformarel,
      tipoproformarel = @tipoproformarel,
      inumexprelacionado = @inumexprelacionado,
      iyearrelacionado = @iyearrelacionado,
      facturar = @facturar,
      linealinefact = @linealinefact,
      ctaiva = @ctaiva,
      ctairpf = @ctairpf,
      fechaconceplinefact = @fechaconceplinefact,
      periodica = @periodica,
      unidades = @unidades,
      fpreciounitario = @fpreciounitario,
      porrecargo = @porrecargo,
      poriva = @poriva,
      porirpf = @porirpf,
      importeimpagado = @importeimpagado,
      tipoimpago = @tipoimpago,
      numticket = @numticket,
      idcierrecajaCob = @idcierrecajaCob,
      idcierrecajaImp = @idcierrecajaImp,
      impdef = @impdef,
      fechaimpdef = @fechaimpdef,
      conceptoimpdef = @conceptoimpdef,
      observacionesimpdef = @observacionesimpdef,
      importeimpdef = @importeimpdef,
      alcobro = @alcobro,
      fechaalcobro = @fechaalcobro,
      conceptoalcobro = @conceptoalcobro,
      observacionesalcobro = @observacionesalcobro,
      importealcobro = @importealcobro,
      idalcobro = @idalcobro,
      cobroOdontograma = @cobroOdontograma,
      icodcliOpor = @icodcliOpor,
      dfechaOpor = @dfechaOpor,
      lineaOpor = @lineaOpor,
      idcentros = @idcentros,
      idBonos = @idBonos,
      inumcobro = @inumcobro,
      sfrecuencia = @sfrecuencia,
      bhonoarticulo = @bhonoarticulo,
      idarticulo = @idarticulo,
      icodclirelacionado = @icodclirelacionado,
      refpresu = @refpresu,
      bSaldoOdontograma = @bSaldoOdontograma,
      tipoOdontograma = @tipoOdontograma,
      campo1 = @campo1,
      campo2 = @campo2,
      campo3 = @campo3,
      campo4 = @campo4,
      campo5 = @campo5,
      campo6 = @campo6,
      campo7 = @campo7,
      campo8 = @campo8,
      campofecha1 = @campofecha1,
      campofecha2 = @campofecha2,
      campofecha3 = @campofecha3,
      campofecha4 = @campofecha4
  WHERE 
      id = @id ";

            // The same builder feeds the insert. It must supply @id as well as every column
            // placeholder, or SQL Server rejects the command for an undeclared variable.
            List<Parametro> parametros = prevcobros.crearParametrosPrevcobros(prevision);

            string cadenaConexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            int res = FactoriaConexionSqlServer.ejecutarConsultaEscritura(cadenaConexion, sqlString, parametros);
        }



        //obtam totes les previsions de cobro d'un client
        public DataTable obtenerPrevisionesCobroCliente(string instancia, int numEmpresa, int icodcli, bool MostrarCobrosRelAlumno = false)
        {


            // Parameters are collected as the WHERE clause is chosen, so each branch adds only the
            // names it references.
            List<Parametro> parametros = new List<Parametro>();

            // For client-origin records, the client code is stored in p.inumexp, which is why the
            // filters below compare inumexp with icodcli.
            string selectString = string.Format("{0} ", CONSULTA_LISTADO_PREVCOBROS);
            // With the flag set, the list widens from the client's own records. It also includes
            // records whose icodclirelacionado is the client, and records with at least one
            // lineprevcobros line related to that client.
            if (MostrarCobrosRelAlumno)
            {
                // The two related-client placeholders are separate names, each bound to the same
                // icodcli value.
                selectString += @" where p.origen='cli' and (p.inumexp = @codcli or p.icodclirelacionado=@icodclirel1 or (select count(id) from lineprevcobros where idprevcobros=p.id and icodclirelacionado=@icodclirel2)>0) ";
                parametros.Add(new Parametro(DbType.Int32, "icodclirel1", icodcli));
                parametros.Add(new Parametro(DbType.Int32, "icodclirel2", icodcli));
            }
            else
                selectString += @" WHERE p.inumexp = @codcli and p.origen='cli' ";
            // Appended after either branch, so both variants are sorted newest first. @codcli is
            // added here because both branches use it.
            selectString += @" Order by p.fecha Desc;";
            parametros.Add(new Parametro(DbType.Int32, "codcli", icodcli));
            string cadenaConexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(cadenaConexion, selectString, parametros, null);
        }

        //obtam totes les previsions de cobro d'un expedient
        public DataTable obtenerPrevisionesCobroExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // Case-file records carry origin 'exp' and are keyed by both number and year.
            string selectString = string.Format(@"{0} WHERE p.inumexp = @inumexp and p.iyear = @iyear and p.origen='exp' Order by p.fecha Desc;", CONSULTA_LISTADO_PREVCOBROS);

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            string cadenaConexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(cadenaConexion, selectString, parametros, null);
        }

        
        public DataTable obtenerPrevisionesCobroAsociadasAExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // Picks client-origin records related to the case file either on the record itself or
            // through the alias F. F must be provided by the join in CONSULTA_LISTADO_PREVCOBROS
            // and must expose inumexprelacionado and iyearrelacionado.
            string selectString = string.Format(@"{0} 
					WHERE ((p.inumexprelacionado = @inumexp and p.iyearrelacionado = @iyear) or (F.inumexprelacionado = @inumexp and F.iyearrelacionado = @iyear)) and p.origen='cli' Order by p.fecha Desc;",
                CONSULTA_LISTADO_PREVCOBROS);

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            string cadenaConexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(cadenaConexion, selectString, parametros, null);
        }

        #region ClientesConPrevcobros

        /// <summary>
        /// Lists the distinct clients that have at least one client-origin record still to invoice.
        /// It can optionally narrow the result to the given client codes.
        /// </summary>
        public DataTable ObtenerListaClientesConPrevcobros(string instancia, int numEmpresa, List<int> icodclis = null, bool incluirCentros = false)
        {
            // DISTINCT collapses a client with many qualifying records to one row. It works
            // because only client columns are selected.
            string selectString = @"SELECT DISTINCT c.icodcli, c.codsubusu, c.snombrecli, c.ctaiva, c.iva, c.ctairpf, c.irpf
				FROM clientes c JOIN prevcobros p ON p.inumexp = c.icodcli AND p.origen = 'cli'";

            // Adds a join on centrospredef when incluirCentros is true. No column from that table
            // is selected here.
            if (incluirCentros)
                selectString += " LEFT JOIN centrospredef ON centrospredef.id = p.idcentros ";

            // Keeps records whose factura is NULL or any value other than 1 and 2. LOWER(...) NOT
            // LIKE 'otros' has no wildcards, so it drops only a payment method equal to "otros" in
            // any letter case. Records with a NULL formapago are also dropped, because the
            // comparison is unknown.
            selectString += " WHERE ((p.factura IS NULL) OR (p.factura <> 1 AND p.factura <> 2 )) AND LOWER(p.formapago) NOT LIKE 'otros'";

            // The codes are ints joined into the SQL text: [5, 9] gives " AND icodcli IN (5,9)". A
            // null or empty list adds no filter, so every qualifying client is returned.
            if (icodclis != null && icodclis.Count > 0) selectString += string.Format(" AND icodcli IN ({0})", string.Join(",", icodclis));

            string cadenaConexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(cadenaConexion, selectString, null, null);
        }
        #endregion

        //obtenir prevision de cobros d'una factura
        public DataTable obtenerPrevisionesCobro(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie, int? tipoProforma)
        {
            // Lists the records of one invoice or one pro forma. A null tipoProforma means an
            // invoice; any value means a pro forma of that type.
            string selectString = string.Format(@"{0}
					WHERE P.yearfact=@yearfact and P.inumfactura=@inumfactura and P.subusufact=@codsubusu", CONSULTA_LISTADO_PREVCOBROS);
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));

            // Invoice case: series is part of the key, and only records marked factura=1 qualify.
            if (tipoProforma == null)
            {
                selectString += " and P.serie=@serie and P.factura=1 ";
                parametros.Add(new Parametro(DbType.String, "serie", serie));
            }
            else
            {
                // Pro forma case: the series is not matched, and the record must carry tipoprof
                // and factura=2.
                selectString += " and P.tipoprof=@tipoprof and P.factura=2 ";
                parametros.Add(new Parametro(DbType.Int32, "tipoprof", tipoProforma));

                // con lo anterior solo selecciona los de cobro previstos por ser un profroma
                // asignados con el número y año del profroma. Ahora se añaden los de las facturas
                // del profroma
                selectString += " UNION ALL ";
                // The second half reuses @inumfactura, @yearfact, @codsubusu and @tipoprof,
                // matched against the pro forma link columns. No extra parameters are needed.
                // UNION ALL keeps every row from both halves without removing repeats.
                selectString += string.Format(@"{0}
						 WHERE P.bproformarel=1 and P.inumproformarel=@inumfactura and P.yearproformarel=@yearfact and P.codsubusuproformarel=@codsubusu and P.tipoproformarel=@tipoprof", CONSULTA_LISTADO_PREVCOBROS);
            }
            // Appended once at the end, so it orders the combined result of the union in the pro
            // forma case.
            selectString += " Order by p.fecha Desc;";
            string cadenaConexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(cadenaConexion, selectString, parametros, null);
        }

        //obtenir prevision de cobros d'una factura cobradas o impagadas
        public DataTable obtenerPrevisionesCobroFacturaCobradasEImpagadas(string instancia, int numEmpresa, int yearfact, int inumfactura, int codsubusu, string serie)
        {
            // Same invoice key as obtenerPrevisionesCobro's invoice branch, narrowed to records
            // already marked collected or unpaid.
            string selectString = consultaPrevisionCobro + @" FROM prevcobros WHERE yearfact=@yearfact 
					AND inumfactura=@inumfactura AND subusufact=@codsubusu AND serie=@serie AND factura=1 
					AND (cobrado=1 OR impagado=1)";

            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "yearfact", yearfact));
            parametros.Add(new Parametro(DbType.Int32, "inumfactura", inumfactura));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu));
            parametros.Add(new Parametro(DbType.String, "serie", serie));

            string cadenaConexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(cadenaConexion, selectString, parametros, null);
        }

        /// <summary>
        /// Chooses which student relation BuscarPrevisionCobroRelacionadas filters by.
        /// </summary>
        public enum ConsultaPrevCobro { CobrosCabeceraAlumno, CobrosAlumno, CobrosCursoYAlumno };

        /// <summary>
        /// Returns the records of one student that are open: not collected, not unpaid and not in
        /// linereme. How a record is tied to the student depends on tipoconsulta. Every row is
        /// mapped into a prevcobros object.
        /// </summary>
        public List<prevcobros> BuscarPrevisionCobroRelacionadas(string instancia, int numEmpresa,
            ConsultaPrevCobro tipoconsulta, int idAlumno)
        {
            string selectString = " SELECT * FROM prevcobros ";
            string restriccionTipoConsulta = "";

            // Any value outside the three named cases leaves the restriction empty. The query then
            // has no WHERE and returns every record, while @idAlumno is still bound.
            switch (tipoconsulta)
            {
                // Ties records through prevcobrosexpalumnos to expalumnos lines whose icodcli is
                // the student.
                case ConsultaPrevCobro.CobrosAlumno:
                    restriccionTipoConsulta = @" where id in ( select distinct(prevalum.idprevcobros) 
 from prevcobrosexpalumnos prevalum 
 inner join expalumnos expalum on expalum.inumexp=prevalum.inumexpalum and expalum.iyear=prevalum.iyearexpalum and expalum.linea=prevalum.ilineaexpalum 
 inner join prevcobros p on p.id=prevalum.idprevcobros 
 where (expalum.icodcli= @idAlumno) 
 and (isnull(p.cobrado,0)=0) 
 and (isnull(p.impagado,0)=0) 
 and ((select count(linereme.idprevcobros) from linereme where linereme.idprevcobros=p.id)=0)) ";
                    break;
                // Client-origin records whose inumexp is the student. lower() makes the origin
                // match case-insensitive.
                case ConsultaPrevCobro.CobrosCabeceraAlumno:
                    restriccionTipoConsulta = @" where id in (select id 
 from prevcobros p 
 where p.inumexp = @idAlumno 
 and lower(p.origen)='cli' 
 and (isnull(p.cobrado,0)=0) 
 and (isnull(p.impagado,0)=0) 
 and ((select count(linereme.idprevcobros) from linereme where linereme.idprevcobros=p.id)=0) ) ";

                    break;
                // Client-origin records related to the student through icodclirelacionado. Records
                // with any line related to a different client are excluded, while lines with a
                // NULL relation are allowed.
                case ConsultaPrevCobro.CobrosCursoYAlumno:
                    restriccionTipoConsulta = @" where id in (select id 
 from prevcobros p 
 where p.icodclirelacionado= @idAlumno 
 and lower(p.origen)='cli' 
 and (isnull(p.cobrado,0)=0) 
 and (isnull(p.impagado,0)=0) 
 and ((select count(linereme.idprevcobros) from linereme where linereme.idprevcobros=p.id)=0) 
 and (select count(lineprevcobros.id) from lineprevcobros where lineprevcobros.idprevcobros=p.id and lineprevcobros.icodclirelacionado is not null and lineprevcobros.icodclirelacionado<>@idAlumno )=0) ";

                    break;

            }

            // Concatenated after the switch, so the chosen restriction always follows "FROM
            // prevcobros".
            selectString = selectString + restriccionTipoConsulta;
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idAlumno", idAlumno));

            string cadenaConexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(cadenaConexion, selectString, parametros, null);
            List<prevcobros> lista = new List<prevcobros>();
            // An empty result gives an empty list, not null.
            foreach (DataRow dr in dt.Rows)
                lista.Add(prevcobros.getPrevcobrosFromDataRow(dr, false));

            return lista;
        }
    }
}
