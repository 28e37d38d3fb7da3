/*
 * Builds per-subuser client indicators from a company's SQL Server database for reports.
 * ObtenerDatosIndicadores walks the requested indicators and, for each, takes a fixed SQL
 * template, puts the optional registration-date filter in place of the filtroFecha token with
 * AnhadirFiltroFecha, and builds a matching parameter list with AnhadirParametrosFecha. The two
 * helpers must stay in step, because the SQL text and the parameter names depend on the same null
 * checks. Each query result is keyed on codsubusu and stored in one dictionary under its
 * indicator.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Serivicios.ServicioDatosInformes;
using static Modelo.Servicios.ServicioClientes.ServicioClientes;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.DAOs.DatosInformesDao
{
    /// <summary>
    /// Holds no state except the placeholder token, so one instance can serve any number of calls;
    /// every call opens its own queries through FactoriaConexionSqlServer.
    /// </summary>
    public class DatosInformesDao
    {
        //Si no es null es que se ha seleccionado una fecha.
        private string filtroFecha = "{filtroFechas}";

        /// <summary>
        /// El diccionario devuelto contiene: KEY: Indicador. VALUE: DataTable con el valor del indicador, con formato:
        /// 1-El primaryKEy es el codsubusu
        /// 2-Las columnas son: codsubusu, nomsubusu y el nombre del indicador que se ha calculado.
        /// </summary>
        public Dictionary<Indicadores, DataTable> ObtenerDatosIndicadores(string instancia, int  numEmpresa, List<Indicadores> listaIndicadores, DateTime? dtDesde, DateTime? dtHasta, tipoCliente? tipoCliente)
        {
            // The connection string depends on both instancia and numEmpresa, so every indicator
            // in this call reads from the same company database.
            string Conexion = ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);

            // Only indicators listed in the switch below produce an entry. An empty list returns
            // an empty dictionary, and any enum value with no case is skipped without error.
            Dictionary<Indicadores, DataTable> dicIndicadores = new Dictionary<Indicadores, DataTable>();

            // Dictionary.Add throws ArgumentException on a repeated key, so if listaIndicadores
            // contains an indicator twice, the second pass fails after its query has already run.
            foreach (Indicadores TipoIndicador in listaIndicadores)
            {
                // Every case has the same shape: build the SQL, apply the date filter, build
                // parameters, run the query, set the key and store the table. The result column is
                // aliased with the enum's name, so the column name matches the dictionary key.
                switch (TipoIndicador)
                {
                    case Indicadores.num_Clientes:
                        // ISNULL(c.CodSubUSu,0) puts clients with no subuser into group 0. The
                        // CASE labels that group 'Despacho', and every other group gets the joined
                        // subusu name. For example, rows with CodSubUSu NULL and rows with 0 merge
                        // into a single 'Despacho' row.
                        string numCliComando = @"SELECT ISNULL(c.CodSubUSu,0) AS codsubusu , 
                                                CASE ISNULL(C.CodSubUSu,0)
                                                    WHEN 0 THEN 'Despacho'
                                                    ELSE s.nombre
                                                    END
                                                as nomsubusu,
                                                COUNT(c.icodcli) as " + Indicadores.num_Clientes + @"  FROM clientes c
                                                LEFT JOIN subusu s on c.CodSubUSu = s.icodsubusu
                                                WHERE tipobd = @tipobd " + filtroFecha + @" GROUP BY ISNULL(c.CodSubUSu,0), s.nombre";
                        // The column is left unqualified here because only clientes is read in
                        // this query besides subusu. If dtDesde and dtHasta are both null, the
                        // token is replaced by an empty string and the query spans all dates.
                        numCliComando = AnhadirFiltroFecha(numCliComando, "fechaalta", dtDesde, dtHasta);

                        List<Parametro> parNumCli = new List<Parametro>();
                        // The nullable tipoCliente is passed straight through as the value for
                        // @tipobd, which every template compares against tipobd.
                        parNumCli.Add(new Parametro(DbType.Int32, "tipobd", tipoCliente));
                        // This must run after AnhadirFiltroFecha has been applied with the same
                        // dtDesde and dtHasta. Otherwise the SQL could reference @fechaDesde or
                        // @fechaHasta with no matching parameter, or get parameters it never uses.
                        AnhadirParametrosFecha(parNumCli, dtDesde, dtHasta);

                        // The final null argument is passed the same way in every case.
                        DataTable dtNumCli =  FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion, numCliComando,
                                                                                                                    parNumCli, null);
                        // DataTable rejects a primary key whose column has duplicate values. The
                        // GROUP BY on ISNULL(CodSubUSu,0) plus the subuser name is what keeps one
                        // row per codsubusu, which callers can then look up with Rows.Find.
                        dtNumCli.PrimaryKey = new DataColumn[1] { dtNumCli.Columns["codsubusu"] };
                        // Each indicator gets its own DataTable. Subusers with no matching clients
                        // are simply absent from that table, not listed with zero.
                        dicIndicadores.Add(Indicadores.num_Clientes, dtNumCli);
                    break;
                    case Indicadores.num_Clientes_Correo: 
                        // Counts rows rather than client ids; c.email IS NOT NULL still counts an
                        // empty-string email as present.
                        string emailComando = @"SELECT ISNULL(c.CodSubUSu,0) AS codsubusu, 
                                                CASE ISNULL(C.CodSubUSu,0)
                                                    WHEN 0 THEN 'Despacho'
                                                    ELSE s.nombre
                                                    END
                                                as nomsubusu,
                                                COUNT(*) as " + Indicadores.num_Clientes_Correo + @"  FROM clientes c
                                                left join subusu s on c.CodSubUSu = s.icodsubusu
                                                WHERE tipobd = @tipobd AND c.email IS NOT NULL " + filtroFecha + @" GROUP BY ISNULL(c.CodSubUSu,0), s.nombre";
                        emailComando = AnhadirFiltroFecha(emailComando, "fechaalta", dtDesde, dtHasta);

                        List<Parametro> parEmail = new List<Parametro>();
                        parEmail.Add(new Parametro(DbType.Int32, "tipobd", tipoCliente));
                        AnhadirParametrosFecha(parEmail, dtDesde, dtHasta);

                        DataTable dtEmail = FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion, emailComando, parEmail, null);
                        dtEmail.PrimaryKey = new DataColumn[1] { dtEmail.Columns["codsubusu"] };
                        dicIndicadores.Add(Indicadores.num_Clientes_Correo, dtEmail);
                        break;

                    case Indicadores.num_Clientes_Movil:
                        // Same pattern as the email count, with a non-null smovilcli as the
                        // condition.
                        string movilComando = @"SELECT ISNULL(c.CodSubUSu,0) AS codsubusu, 
                                                CASE ISNULL(C.CodSubUSu,0)
                                                    WHEN 0 THEN 'Despacho'
                                                    ELSE s.nombre
                                                    END
                                                as nomsubusu,
                                                COUNT(*) as " + Indicadores.num_Clientes_Movil + @"  FROM clientes c
                                                LEFT JOIN subusu s on c.CodSubUSu = s.icodsubusu
                                                WHERE tipobd = @tipobd AND c.smovilcli IS NOT NULL " + filtroFecha + @" GROUP BY ISNULL(c.CodSubUSu,0), s.nombre";
                        movilComando = AnhadirFiltroFecha(movilComando, "fechaalta", dtDesde, dtHasta);

                        List<Parametro> parMovil = new List<Parametro>();
                        parMovil.Add(new Parametro(DbType.Int32, "tipobd", tipoCliente));
                        AnhadirParametrosFecha(parMovil, dtDesde, dtHasta);

                        DataTable dtMovil = FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion, movilComando, parMovil, null);
                        dtMovil.PrimaryKey = new DataColumn[1] { dtMovil.Columns["codsubusu"] };
                        dicIndicadores.Add(Indicadores.num_Clientes_Movil, dtMovil);
                    break;


                    case Indicadores.num_Clientes_Sin_Historial:
                        // The LEFT JOIN to segcli together with s.icodcli IS NULL keeps only
                        // clients that have no segcli row at all. COUNT(DISTINCT) counts each
                        // client once.
                        string numCliSinHistxComando  = @"SELECT ISNULL(c.CodSubUSu,0) AS codsubusu, 
                                                CASE ISNULL(C.CodSubUSu,0)
                                                    WHEN 0 THEN 'Despacho'
                                                    ELSE su.nombre
                                                    END
                                                as nomsubusu,
                                                COUNT(DISTINCT c.icodcli) as " + Indicadores.num_Clientes_Sin_Historial + @" FROM clientes c
                                                LEFT JOIN segcli s ON c.icodcli = s.icodcli
                                                LEFT JOIN subusu su ON c.CodSubUSu = su.icodsubusu
                                                WHERE c.tipobd = @tipobd and s.icodcli IS NULL " + filtroFecha + " GROUP BY ISNULL(c.CodSubUSu,0), su.nombre";
                        numCliSinHistxComando = AnhadirFiltroFecha(numCliSinHistxComando, "fechaalta", dtDesde, dtHasta);

                        List<Parametro> parSinHist = new List<Parametro>();
                        parSinHist.Add(new Parametro(DbType.Int32, "tipobd", tipoCliente));
                        AnhadirParametrosFecha(parSinHist, dtDesde, dtHasta);

                        DataTable dtSinHist = FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion, numCliSinHistxComando, parSinHist, null);
                        dtSinHist.PrimaryKey = new DataColumn[1] { dtSinHist.Columns["codsubusu"] };
                        dicIndicadores.Add(Indicadores.num_Clientes_Sin_Historial, dtSinHist);
                        break;

                    case Indicadores.num_Clientes_Actu_Retrasadas:
                            // A client with several segcli rows whose dfechaact is before today
                            // would otherwise be counted once per row; COUNT(DISTINCT c.icodcli)
                            // counts it once. The s.dfechaact comparison also drops clients with
                            // no segcli row, because NULL < @fecha is not true.
                            string actRetraxComando = @"SELECT ISNULL(c.CodSubUSu,0) AS codsubusu, 
                                                CASE ISNULL(C.CodSubUSu,0)
                                                    WHEN 0 THEN 'Despacho'
                                                    ELSE su.nombre
                                                    END
                                                as nomsubusu,
                                                COUNT(DISTINCT c.icodcli) as " + Indicadores.num_Clientes_Actu_Retrasadas + @"  FROM clientes c
                                                LEFT JOIN segcli s ON c.icodcli = s.icodcli
                                                LEFT JOIN subusu su ON c.CodSubUSu = su.icodsubusu
                                                WHERE c.tipobd = @tipobd and s.dfechaact < @fecha " + filtroFecha + " GROUP BY ISNULL(c.CodSubUSu,0), su.nombre";
                            actRetraxComando = AnhadirFiltroFecha(actRetraxComando, "fechaalta", dtDesde, dtHasta);

                            List<Parametro> parActretrasadas = new List<Parametro>();
                            parActretrasadas.Add(new Parametro(DbType.Int32, "tipobd", tipoCliente));
                            // Uses midnight of the current day, so any segcli row dated yesterday
                            // or earlier counts as late and today's rows do not.
                            parActretrasadas.Add(new Parametro(DbType.DateTime, "fecha", DateTime.Now.Date));
                            AnhadirParametrosFecha(parActretrasadas, dtDesde, dtHasta);

                            DataTable dtActretrasadas =  FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion, actRetraxComando, parActretrasadas, null);
                            dtActretrasadas.PrimaryKey = new DataColumn[1] { dtActretrasadas.Columns["codsubusu"] };
                            dicIndicadores.Add(Indicadores.num_Clientes_Actu_Retrasadas, dtActretrasadas);      
                    break;

                    case Indicadores.num_Clientes_Actu_Prioritarias_Retrasadas:
                            // Adds alertas = 1 to the late-follow-up condition, so these counts
                            // are a subset of the num_Clientes_Actu_Retrasadas counts for the same
                            // filters.
                            string actPriorComando = @"SELECT ISNULL(c.CodSubUSu,0) AS codsubusu, 
                                                CASE ISNULL(C.CodSubUSu,0)
                                                    WHEN 0 THEN 'Despacho'
                                                    ELSE su.nombre
                                                    END
                                                as nomsubusu,
                                                COUNT(DISTINCT c.icodcli) as " + Indicadores.num_Clientes_Actu_Prioritarias_Retrasadas + @"  FROM clientes c
                                                LEFT JOIN segcli s ON c.icodcli = s.icodcli
                                                LEFT JOIN subusu su ON c.CodSubUSu = su.icodsubusu
                                                WHERE c.tipobd = @tipobd and s.dfechaact < @fecha and alertas = 1 " + filtroFecha + " GROUP BY ISNULL(c.CodSubUSu,0), su.nombre";
                            actPriorComando = AnhadirFiltroFecha(actPriorComando, "fechaalta", dtDesde, dtHasta);

                            List<Parametro> parActPrior = new List<Parametro>();
                            parActPrior.Add(new Parametro(DbType.Int32, "tipobd", tipoCliente));
                            parActPrior.Add(new Parametro(DbType.DateTime, "fecha", DateTime.Now.Date));
                            AnhadirParametrosFecha(parActPrior, dtDesde, dtHasta);

                            DataTable datActrPrior = FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion, actPriorComando, parActPrior, null);
                            datActrPrior.PrimaryKey = new DataColumn[1] { datActrPrior.Columns["codsubusu"] };
                            dicIndicadores.Add(Indicadores.num_Clientes_Actu_Prioritarias_Retrasadas, datActrPrior);       
                    break;

                    case Indicadores.num_Clientes_Dormido_Historial:
                        // NOT EXISTS keeps clients with no segcli row whose fecharealizacion falls
                        // on or after @fecha. That includes clients with no segcli rows at all.
                        string dormidosHistorialxComando= @"SELECT ISNULL(c.CodSubUSu,0) AS codsubusu, 
                                                CASE ISNULL(C.CodSubUSu,0)
                                                    WHEN 0 THEN 'Despacho'
                                                    ELSE su.nombre
                                                    END
                                                as nomsubusu,
                                                COUNT(DISTINCT c.icodcli) as " + Indicadores.num_Clientes_Dormido_Historial + @"  FROM clientes c
                                                LEFT JOIN subusu su ON c.CodSubUSu = su.icodsubusu
                                                WHERE c.tipobd = @tipobd
                                                and NOT EXISTS (SELECT 1 FROM segcli s2 WHERE s2.icodcli = c.icodcli AND s2.fecharealizacion >= @fecha) " + filtroFecha + @" GROUP BY ISNULL(c.CodSubUSu,0), su.nombre";
                        dormidosHistorialxComando = AnhadirFiltroFecha(dormidosHistorialxComando, "fechaalta", dtDesde, dtHasta);

                        List<Parametro> parParDormHist = new List<Parametro>();
                        parParDormHist.Add(new Parametro(DbType.Int32, "tipobd", tipoCliente));
                        // The cutoff is six months before today's date. AddMonths clamps the day
                        // to the last valid day of the target month when the current day does not
                        // exist there.
                        parParDormHist.Add(new Parametro(DbType.DateTime, "fecha", DateTime.Now.Date.AddMonths(-6)));
                        AnhadirParametrosFecha(parParDormHist, dtDesde, dtHasta);

                        DataTable dtDormHist = FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion, dormidosHistorialxComando, parParDormHist, null);
                        dtDormHist.PrimaryKey = new DataColumn[1] { dtDormHist.Columns["codsubusu"] };
                        dicIndicadores.Add(Indicadores.num_Clientes_Dormido_Historial, dtDormHist);

                    break;


                    case Indicadores.num_Clientes_Opor_Abiertas:
                        // An opportunity counts as open when its state is one of the four listed
                        // values. A client with several open opportunities is counted once thanks
                        // to DISTINCT.
                        string opAbiertasXComando = @"SELECT ISNULL(c.CodSubUSu,0) AS codsubusu, 
                                                CASE ISNULL(C.CodSubUSu,0)
                                                    WHEN 0 THEN 'Despacho'
                                                    ELSE su.nombre
                                                    END
                                                as nomsubusu,
                                                COUNT(DISTINCT c.icodcli) as " + Indicadores.num_Clientes_Opor_Abiertas + @"  FROM clientes c
                                                LEFT JOIN oporcli O ON O.icodcli = c.icodcli
                                                LEFT JOIN subusu su ON c.CodSubUSu = su.icodsubusu
                                                WHERE	c.tipobd = @tipobd
                                                    AND O.estado IN ('Abierta', 'Pospuesta', 'Visita', 'Presupuesto') " + filtroFecha + " GROUP BY ISNULL(c.CodSubUSu,0), su.nombre";
                        opAbiertasXComando = AnhadirFiltroFecha(opAbiertasXComando, "fechaalta", dtDesde, dtHasta);

                        List<Parametro> parOpAbiertas = new List<Parametro>();
                        parOpAbiertas.Add(new Parametro(DbType.Int32, "tipobd", tipoCliente));
                        AnhadirParametrosFecha(parOpAbiertas, dtDesde, dtHasta);

                        DataTable dtOpAbiertas = FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion, opAbiertasXComando, parOpAbiertas, null);
                        dtOpAbiertas.PrimaryKey = new DataColumn[1] { dtOpAbiertas.Columns["codsubusu"] };
                        dicIndicadores.Add(Indicadores.num_Clientes_Opor_Abiertas, dtOpAbiertas);

                        
                        break;

                    case Indicadores.num_Clientes_Dormido_Opor:
                        // The NOT EXISTS drops every client that holds an opportunity in one of
                        // the four open states. Of the rest, the OR group keeps clients with no
                        // opportunity at all, with an opportunity closed before the six-month
                        // cutoff, or with one in any other state. DISTINCT stops a client with
                        // several such opportunities from being counted more than once.
                        string opDormidasComando = @"SELECT ISNULL(c.CodSubUSu,0) AS codsubusu, 
                                                CASE ISNULL(C.CodSubUSu,0)
                                                    WHEN 0 THEN 'Despacho'
                                                    ELSE su.nombre
                                                    END
                                                as nomsubusu,
                                                COUNT(DISTINCT c.icodcli) as " + Indicadores.num_Clientes_Dormido_Opor + @" FROM clientes c
                                                LEFT JOIN oporcli o ON c.icodcli = o.icodcli
                                                LEFT JOIN subusu su ON c.CodSubUSu = su.icodsubusu
                                                WHERE tipobd = @tipobd and ((O.fechacierre < @fecha OR O.icodcli IS NULL)
                                                    OR
                                                    O.estado NOT IN ('Abierta', 'Pospuesta', 'Visita', 'Presupuesto')) AND NOT EXISTS (SELECT 1 FROM oporcli o2 WHERE o2.icodcli = c.icodcli AND o2.estado IN ('Abierta', 'Pospuesta', 'Visita', 'Presupuesto')) " + filtroFecha + " GROUP BY ISNULL(c.CodSubUSu,0), su.nombre";
                        opDormidasComando = AnhadirFiltroFecha(opDormidasComando, "fechaalta", dtDesde, dtHasta);

                        List<Parametro> parOpDor = new List<Parametro>();
                        parOpDor.Add(new Parametro(DbType.Int32, "tipobd", tipoCliente));
                        // Same six-month cutoff as the follow-up-history case, compared here
                        // against oporcli.fechacierre.
                        parOpDor.Add(new Parametro(DbType.DateTime, "fecha", DateTime.Now.Date.AddMonths(-6)));
                        AnhadirParametrosFecha(parOpDor, dtDesde, dtHasta);

                        DataTable dtOpDor = FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion, opDormidasComando, parOpDor, null);
                        dtOpDor.PrimaryKey = new DataColumn[1] { dtOpDor.Columns["codsubusu"] };
                        dicIndicadores.Add(Indicadores.num_Clientes_Dormido_Opor, dtOpDor);
                    break;


                    case Indicadores.num_Clientes_Activos:
                        // Active means fechabaja is NULL. The matching bajas case below uses IS
                        // NOT NULL, so for the same tipobd and date filter each client falls in
                        // exactly one of the two counts.
                        string numCliActivos = @"SELECT ISNULL(c.CodSubUSu,0) AS codsubusu , 
                                            CASE ISNULL(C.CodSubUSu,0)
                                                WHEN 0 THEN 'Despacho'
                                                ELSE s.nombre
                                                END
                                            as nomsubusu,
                                            COUNT(c.icodcli) as " + Indicadores.num_Clientes_Activos + @" FROM clientes c
                                            LEFT JOIN subusu s on c.CodSubUSu = s.icodsubusu
                                            WHERE tipobd = @tipobd AND fechabaja IS NULL " + filtroFecha + " GROUP BY ISNULL(c.CodSubUSu,0), s.nombre";
                        numCliActivos = AnhadirFiltroFecha(numCliActivos, "fechaalta", dtDesde, dtHasta);

                        List<Parametro> parCliAct = new List<Parametro>();
                        parCliAct.Add(new Parametro(DbType.Int32, "tipobd", tipoCliente));
                        AnhadirParametrosFecha(parCliAct, dtDesde, dtHasta);

                        DataTable dtCliAct = FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion, numCliActivos, parCliAct, null);
                        dtCliAct.PrimaryKey = new DataColumn[1] { dtCliAct.Columns["codsubusu"] };
                        dicIndicadores.Add(Indicadores.num_Clientes_Activos, dtCliAct);
                        break;

                    case Indicadores.num_Clientes_Bajas:
                        // Uses the same date column as the other indicators, so the date range
                        // filters by registration date (fechaalta), not by the date the client
                        // left.
                        string numCliBajas = @"SELECT ISNULL(c.CodSubUSu,0) AS codsubusu , 
                                            CASE ISNULL(C.CodSubUSu,0)
                                                WHEN 0 THEN 'Despacho'
                                                ELSE s.nombre
                                                END
                                            as nomsubusu,
                                            COUNT(c.icodcli) as " + Indicadores.num_Clientes_Bajas + @" FROM clientes c
                                            LEFT JOIN subusu s on c.CodSubUSu = s.icodsubusu
                                            WHERE tipobd = @tipobd AND fechabaja IS NOT NULL " + filtroFecha + " GROUP BY ISNULL(c.CodSubUSu,0), s.nombre";
                        numCliBajas = AnhadirFiltroFecha(numCliBajas, "fechaalta", dtDesde, dtHasta);

                        List<Parametro> parCliBaja = new List<Parametro>();
                        parCliBaja.Add(new Parametro(DbType.Int32, "tipobd", tipoCliente));
                        AnhadirParametrosFecha(parCliBaja, dtDesde, dtHasta);

                        DataTable dtCliBaja = FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion, numCliBajas, parCliBaja, null);
                        dtCliBaja.PrimaryKey = new DataColumn[1] { dtCliBaja.Columns["codsubusu"] };
                        dicIndicadores.Add(Indicadores.num_Clientes_Bajas, dtCliBaja);
                    break;
                   
                    case Indicadores.num_Morosidad_15:
                        // The inner query finds overdue receipts that are unpaid or marked as
                        // unpaid, per client. HAVING keeps a client only if its most recent such
                        // due date is over 15 days ago. For example, receipts 40 and 5 days
                        // overdue give a MAX of 5 days, so that client is left out. The outer
                        // query then groups those clients by subuser and applies tipobd and the
                        // date filter.
                        string numCliMoro = " SELECT ISNULL(c.CodSubUSu,0) AS codsubusu,\r\n                                                CASE ISNULL(C.CodSubUSu,0)\r\n                                                WHEN 0 THEN 'Despacho'\r\n                                                ELSE su.nombre\r\n                                                END\r\n                                             as nomsubusu,\r\n                                             COUNT(c.icodcli) AS " + Indicadores.num_Morosidad_15 + @" FROM (
                                                SELECT   c.icodcli FROM
                                                clientes c
                                                LEFT JOIN recibos r ON c.icodcli = r.icodcli
                                                LEFT JOIN prevcobros p ON r.idprevcobros = p.id
                                                WHERE
		                                                r.fvencimiento < CONVERT(date, GETDATE()) 
	                                                AND (p.cobrado = 0 or p.impagado = 1)
                                                GROUP BY  c.icodcli
                                                HAVING DATEDIFF(DAY , MAX(r.fvencimiento), CONVERT(date, GETDATE())) > 15
                                            	
                                             ) t1
                                             LEFT JOIN clientes c on t1.icodcli = c.icodcli
                                             LEFT JOIN subusu su on su.icodsubusu = c.codsubusu 
                                             WHERE c.tipobd = @tipobd " + filtroFecha + "  GROUP BY ISNULL(c.CodSubUSu,0), su.nombre";
                            
                        numCliMoro = AnhadirFiltroFecha(numCliMoro, "fechaalta", dtDesde, dtHasta);

                        List<Parametro> parCliMoro = new List<Parametro>();
                        parCliMoro.Add(new Parametro(DbType.Int32, "tipobd", tipoCliente));
                        AnhadirParametrosFecha(parCliMoro, dtDesde, dtHasta);

                        DataTable dtCliMoro = FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion, numCliMoro, parCliMoro, null);
                        dtCliMoro.PrimaryKey = new DataColumn[1] { dtCliMoro.Columns["codsubusu"] };
                        dicIndicadores.Add(Indicadores.num_Morosidad_15, dtCliMoro);
                    break;

                    case Indicadores.num_Clientes_Facturacion:
                        // ISNULL(SUM(...),0) turns a group whose clients have no joined invoice
                        // rows into 0 instead of NULL. This is a money total, not a client count,
                        // even though it shares the key layout.
                        string taFacturacion = @"SELECT ISNULL(c.CodSubUSu,0) AS codsubusu, 
                                            CASE ISNULL(C.CodSubUSu,0)
                                                WHEN 0 THEN 'Despacho'
                                                ELSE su.nombre
                                                END
                                            as nomsubusu,
                                            ISNULL(SUM(f.TotalEuro),0) as " + Indicadores.num_Clientes_Facturacion + @" FROM clientes c
                                            LEFT JOIN facturas f ON c.icodcli = f.inumexp
                                            LEFT JOIN subusu su ON c.CodSubUSu = su.icodsubusu
                                            WHERE c.tipobd = @tipobd  " + filtroFecha + " GROUP BY ISNULL(c.CodSubUSu,0), su.nombre";


                        // Here the filter column carries the alias c, so the condition applies to
                        // clientes.fechaalta.
                        taFacturacion = AnhadirFiltroFecha(taFacturacion, "c.fechaalta", dtDesde, dtHasta);

                        List<Parametro> parclifactura = new List<Parametro>();
                        parclifactura.Add(new Parametro(DbType.Int32, "tipobd", tipoCliente));
                        AnhadirParametrosFecha(parclifactura, dtDesde, dtHasta);

                        DataTable dtCliFactura = FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion, taFacturacion, parclifactura, null);
                        dtCliFactura.PrimaryKey = new DataColumn[1] { dtCliFactura.Columns["codsubusu"] };
                        dicIndicadores.Add(Indicadores.num_Clientes_Facturacion, dtCliFactura);
                        break;

                    case Indicadores.num_Clientes_Total_Cobrado:
                            // The p.cobrado = 1 and p.impagado = 0 conditions in WHERE drop
                            // clients with no matching prevcobros row. A subuser whose clients
                            // have nothing collected therefore gets no row, rather than a row
                            // showing 0.
                            string totalCobrado = @"SELECT ISNULL(c.CodSubUSu,0) AS codsubusu, 
                                            CASE ISNULL(C.CodSubUSu,0)
                                                WHEN 0 THEN 'Despacho'
                                                ELSE su.nombre
                                                END
                                            as nomsubusu,
                                            ISNULL(SUM(p.total),0) as " + Indicadores.num_Clientes_Total_Cobrado + @" FROM clientes c
                                            LEFT JOIN prevcobros p ON c.icodcli = p.inumexp
                                            LEFT JOIN subusu su ON c.CodSubUSu = su.icodsubusu
                                            WHERE c.tipobd = @tipobd and p.cobrado = 1 and p.impagado = 0 " + filtroFecha + " GROUP BY ISNULL(c.CodSubUSu,0), su.nombre";

                            // As in the invoicing case, the alias keeps the date condition on the
                            // clientes table.
                            totalCobrado = AnhadirFiltroFecha(totalCobrado, "c.fechaalta", dtDesde, dtHasta);

                            List<Parametro> totalCobradoList = new List<Parametro>();
                            totalCobradoList.Add(new Parametro(DbType.Int32, "tipobd", tipoCliente));
                            AnhadirParametrosFecha(totalCobradoList, dtDesde, dtHasta);

                            DataTable dtTotalCobrado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion, totalCobrado, totalCobradoList, null);
                            dtTotalCobrado.PrimaryKey = new DataColumn[1] { dtTotalCobrado.Columns["codsubusu"] };
                            dicIndicadores.Add(Indicadores.num_Clientes_Total_Cobrado, dtTotalCobrado);
                    break;


                    }
            }
            

            // The dictionary holds at most one DataTable per requested indicator, in the order the
            // list was walked. If any query throws, the exception propagates and nothing is
            // returned.
            return dicIndicadores;
        }

  




        //------------------------AUXILIARES----------------------//

        private string AnhadirFiltroFecha(string Consulta, string campoFecha, DateTime? dtDesde, DateTime? dtHasta)
        {
            // Starts empty, so with no dates the token is removed and nothing is added to the
            // WHERE clause.
            string sTmp = "";

            // Each condition starts with AND because the token always sits after an existing WHERE
            // condition in the templates. For example, dtDesde set and dtHasta null gives " AND
            // fechaalta >= @fechaDesde".
            if (dtDesde != null)
                sTmp += " AND " + campoFecha + " >= @fechaDesde";

            // Both bounds are inclusive. With both dates set, the text is " AND fechaalta >=
            // @fechaDesde AND fechaalta <= @fechaHasta". Whether a time of day on dtHasta excludes
            // later rows that day depends on the value passed.
            if (dtHasta != null)
                sTmp += " AND " + campoFecha + " <= @fechaHasta";

            // Replaces every occurrence of the token, so a template that contains it twice would
            // get the conditions twice. If the token is absent, the query comes back unchanged.
            Consulta = Consulta.Replace(filtroFecha, sTmp);

            return Consulta;
        }

        /// <summary>
        /// Adds to the caller's list in place. The parameter names fechaDesde and fechaHasta must
        /// match the @ names written by AnhadirFiltroFecha.
        /// </summary>
        private void AnhadirParametrosFecha(List<Parametro> parametros, DateTime? dtDesde, DateTime? dtHasta)
        {
            // Uses the same null test as AnhadirFiltroFecha, so a parameter is added exactly when
            // its condition was written into the SQL.
            if (dtDesde != null)
                parametros.Add(new Parametro(DbType.DateTime, "fechaDesde", dtDesde.Value));

            // With both dates null the list keeps only the parameters the case added itself, such
            // as tipobd and, where used, fecha.
            if (dtHasta != null)
                parametros.Add(new Parametro(DbType.DateTime, "fechaHasta", dtHasta.Value));
        }




    }
}
