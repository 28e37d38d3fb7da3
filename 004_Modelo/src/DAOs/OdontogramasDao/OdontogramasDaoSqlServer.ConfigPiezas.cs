namespace Modelo.DAOs.OdontogramasDao
{
    using Modelo.DAOs.Factorias;
    using Modelo.Entidades;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    /// <summary>
    /// Clase que se encarga del acceso a las tablas relacionadas con los odontogramas en SQLServer
    /// </summary>
    public partial class OdontogramasDaoSqlServer
    {
        #region Odontograma

        /// <summary>
        /// Metodo para recuperar un historial periodontograma de segodont
        /// </summary>
        /// <param name="instancia">instancia de la que leer el historial</param>
        /// <param name="numEmpresa">numero de la empresa a la que conectar</param>
        /// <param name="id">idPeriodontograma a recuperar</param>
        /// <returns>datatable con el historial odontograma buscado</returns>
        public DataTable buscarHistorialPeriodontograma(string instancia, int numEmpresa, int id)
        {
            // Every join is LEFT OUTER, so each segodont row of the periodontogram comes back even
            // with no appointment, user, budget or invoice behind it. The segcli, proforma and
            // facturas columns are then NULL. The proforma join only applies when the
            // appointment's origenfact is 'R', and the facturas join only when it is 'O'.
            // presupuestado is 1 when a type 2 lineprof line matches all five presu fields, or
            // when the linked cuencli entry carries inumfactpresu. cobrado is 0 when no invoice
            // line, no planned-payment line (either the treatment's own or the appointment's), no
            // cuencli entry and no controlmutua row matched. usuario falls back to 'DESPACHO' when
            // codusu matches no subusu row.
            string query = "SELECT  segodont.id, idPeriodontograma, segodont.referencia, fechaAlta, segodont.horaInicio, segodont.horaFinal, segodont.concepto, segodont.descripcion, " +
                "diente, cara, segodont.notas, segodont.unidades, segodont.precioUnidad, segodont.importe, tipoHistorial, segodont.tiempo, segodont.tiempoPrevisto, " +
                "realizado, fechaRealizado, segodont.icodcli, segodont.dfechaact, segodont.linea, color, codusu, codGrafico, segcli.agenda, segcli.facturado, segcli.facturable, " +
                "segcli.numfactura, segcli.serie, segcli.subusufact, segcli.yearfact, segcli.origenfact, info, " +
                "segcli.numfactura, segcli.serie, segcli.subusufact, segcli.yearfact, segcli.origenfact, info, " +
                " presufecha, presulinea, presuyear, presunum, presucodusu, segodont.idArticulo, idlineprevcobro, factserie, factyear, factusu, factnum, factlinea, factfecha, " +
                "CASE When lineprof.linea is null and cuencli.inumfactpresu is null THEN 0 ELSE 1 END as presupuestado, " +
                "CASE When (linefact.linea is null and lineprevcobros.id is null and cobro2.id is null and cuencli.inumfactura is null and cuencli.presupuestado is null and controlmutua.id is null) or presupuestado not like 'S' THEN 0 ELSE 1 END as cobrado, " +
                "isnull(subusu.nombre, 'DESPACHO') as usuario, segodont.fcostemateriales, segodont.fcosteamortizacion, segodont.fcosteterceros, segodont.fcosteotros, " +
                "segodont.fcampolibre6, segodont.fcampolibre7, segodont.fcampolibre8, segodont.fcampolibre9, segodont.fcampolibre10, segodont.fcostetotalcoste, segodont.fcostetotalbeneficio, segodont.fcosteporbeneficio, " +
                "segodont.aplicarcoste, segodont.preciocoste, segodont.idCobroMutua, segodont.tipounidad FROM segodont " +
                "LEFT OUTER JOIN subusu ON segodont.codusu = subusu.icodsubusu " +
                "LEFT OUTER JOIN segcli ON segcli.icodcli = segodont.icodcli and segcli.dfechaact = segodont.dfechaact and segcli.linea = segodont.linea " +
                "LEFT OUTER JOIN lineprof ON lineprof.linea = segodont.presulinea and lineprof.fechaconcep = segodont.presufecha " +
                    "and lineprof.yearfact = segodont.presuyear and lineprof.inumfactura = segodont.presunum and tipoprof = 2 and lineprof.codsubusu = segodont.presucodusu " +
                "LEFT OUTER JOIN proforma ON proforma.inumfactura = segcli.numfactura and proforma.yearfact = segcli.yearfact " +
                    "and proforma.codsubusu = segcli.subusufact and segcli.origenfact like 'R' and proforma.tipoprof = 2 " +
                "LEFT OUTER JOIN linefact ON linefact.yearfact = segodont.factyear and linefact.inumfactura = segodont.factnum and linefact.serie = segodont.factserie " +
                    "and linefact.codsubusu = segodont.factusu and linefact.fechaconcep = segodont.factfecha and linefact.linea = segodont.factlinea " +
                "LEFT OUTER JOIN facturas ON facturas.inumfactura = segcli.numfactura and facturas.yearfact = segcli.yearfact " +
                    "and facturas.codsubusu = segcli.subusufact and facturas.serie = segcli.serie and segcli.origenfact like 'O' " +
                "LEFT OUTER JOIN lineprevcobros ON lineprevcobros.id = segodont.idlineprevcobro " +
                "LEFT OUTER JOIN lineprevcobros cobro2 ON cobro2.id = segcli.idlineprevcobros " +
                "LEFT OUTER JOIN cuencli ON cuencli.dfecha = segcli.fechacuentas and  cuencli.linea = segcli.facturado and segcli.icodcli = cuencli.icodcli " +
                "LEFT OUTER JOIN controlmutua ON controlmutua.id = segodont.idCobroMutua " +
                "WHERE idPeriodontograma = @idPeriodontograma ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPeriodontograma", id));

            // Treatment history is read from the company database chosen by instancia and
            // numEmpresa, unlike the tabs, which use the common table.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Metodo para recuperar un historial odontograma de segodont concreto
        /// </summary>
        /// <param name="instancia">instancia de la que leer el historial</param>
        /// <param name="numEmpresa">numero de la empresa a la que conectar</param>
        /// <param name="icodcli">icodcli a recuperar</param>
        /// <param name="dfechaact">dfechaact a recuperar</param>
        /// <param name="linea">linea a recuperar</param>
        /// <returns>datatable con el historial odontograma buscado</returns>
        public DataTable buscarHistorialOdontograma(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            // The three values together form the key of one appointment line, so the appended
            // WHERE selects the treatments of that single appointment.
            string query = consultaOdontograma + "WHERE icodcli = @icodcli  AND dfechaact = @dfechaact AND linea = @linea ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Metodo para recuperar un historial odontograma de segodont concreto
        /// </summary>
        /// <param name="instancia">instancia de la que leer el historial</param>
        /// <param name="numEmpresa">numero de la empresa a la que conectar</param>
        /// <param name="id">id a recuperar</param>
        /// <returns>datatable con el historial odontograma buscado</returns>
        public DataTable buscarHistorialOdontograma(string instancia, int numEmpresa, int id)
        {
            // id is the row key of segodont, so at most one treatment is returned.
            string query = consultaOdontograma + "WHERE id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        public DataTable obtenerPresupuestosDesvinculados(string instancia, int numEmpresa, int idPaciente)
        {
            // consultaOdontograma must end before any WHERE, because an INNER JOIN is appended
            // here. That join also drops treatments with no odontogram. The method returns
            // treatments that still hold all five fields of a budget line while their odontogram
            // has no budget of its own: yearpresu, inumpresu and codusupresu are all NULL.
            string query = consultaOdontograma 
                + @"INNER JOIN odontograma ON odontograma.id = idOdontograma
                                WHERE idPaciente = @idPaciente and 
                                presufecha is not null and
                                presulinea is not null and 
                                presuyear is not null and 
                                presunum is not null and 
                                presucodusu is not null and

                                yearpresu is null and 
                                inumpresu is null and 
                                codusupresu is null";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPaciente", idPaciente));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Metodo para obtener los segodont de segcli
        /// </summary>
        /// <param name="instancia">instancia de la que averiguar los segodont</param>
        /// <param name="numEmpresa">empresa en la que buscar</param>
        /// <param name="icodcli">icodcli de la cita a buscar</param>
        /// <param name="dfechaact">dfechaact de la cita a buscar</param>
        /// <param name="linea">linea de la cita a buscar</param>
        /// <returns>datatable con los segodont de la cita</returns>
        public DataTable obtenerSegodontsDeSegcli(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea)
        {
            // This reads segodont alone, with no joins, so no presupuestado, cobrado or usuario
            // columns are derived. It does include idOdontograma, importeBase, descuento,
            // idActuPresupuesto and recurso.
            string query = "SELECT id, idOdontograma, idPeriodontograma, referencia, fechaAlta, horaInicio, horaFinal, concepto, descripcion, " +
                "diente, cara, notas, unidades, precioUnidad, importe, tipoHistorial, icodcli, dfechaact, linea, tiempo, tiempoPrevisto, " +
                "realizado, fechaRealizado, color, codusu, codGrafico, idCobroMutua, importeBase,info, presufecha, presulinea, presuyear, presunum, presucodusu, factyear, factnum, factusu, factfecha, factlinea, factserie, descuento, idlineprevcobro, " +
                "fcostemateriales, fcosteamortizacion, idActuPresupuesto, fcosteterceros, fcosteotros, fcampolibre6, fcampolibre7, fcampolibre8, fcampolibre9, fcampolibre10, fcostetotalcoste, fcostetotalbeneficio, fcosteporbeneficio, aplicarcoste, preciocoste, tipounidad, recurso FROM segodont " +
                "WHERE icodcli = @icodcli AND dfechaact = @dfechaact AND linea = @linea";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }
        #endregion

        #region Gestión Config Piezas Odontologicas
        /// <summary>
        /// Metodo para generar la lista de parámetros de una odontconfig
        /// </summary>
        /// <param name="config">odontconfig a partir de la cual generar los parámetros</param>
        /// <returns>lista de parámetros generados</returns>
        private List<Parametro> crearParametrosConfig(odontconfig config)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "usuario", config.usuario));
            parametros.Add(new Parametro(DbType.String, "tabla", config.tabla));
            parametros.Add(new Parametro(DbType.String, "llave", config.llave));
            parametros.Add(new Parametro(DbType.String, "valor", config.valor));

            return parametros;
        }

        /// <summary>
        /// Metodo para crear una odontconfig
        /// </summary>
        /// <param name="instancia">instancia de la que obtener el driver</param>
        /// <param name="numEmpresa">número de la empresa a la que conectar</param>
        /// <param name="config">configuración a crear</param>
        public void crearConfig(string instancia, int numEmpresa, odontconfig config)
        {
            // Nothing here checks for an existing row with the same usuario, tabla and llave.
            // Choosing between this and actualizarConfig is left to the caller.
            string queryUpdate = "INSERT INTO odontconfig(usuario, tabla, llave, valor) VALUES (@usuario, @tabla, @llave, @valor)";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), queryUpdate, crearParametrosConfig(config));
        }

        /// <summary>
        /// Metodo para modificar una odontconfig
        /// </summary>
        /// <param name="instancia">instancia de la que obtener el driver</param>
        /// <param name="numEmpresa">número de la empresa a la que conectar</param>
        /// <param name="config">configuración a actualizar</param>
        public void actualizarConfig(string instancia, int numEmpresa, odontconfig config)
        {
            // If no row matches usuario, tabla and llave, nothing is written and no error is
            // raised.
            string queryUpdate = "UPDATE odontconfig SET valor = @valor WHERE usuario = @usuario and tabla = @tabla and llave = @llave";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), queryUpdate, crearParametrosConfig(config));
        }

        /// <summary>
        /// Metodo para recuperar todas los config de la tabla
        /// </summary>
        /// <param name="instancia">instancia de la que obtener el driver</param>
        /// <param name="numEmpresa">número de la empresa a la que conectar</param>
        /// <returns>DataTable con los odontconfig</returns>
        public DataTable obtenerConfig(string instancia, int numEmpresa)
        {
            string query = "SELECT * FROM odontconfig";
            List<string> primaryKeys = new List<string>();
            // Declaring id as primary key lets the returned DataTable look rows up with Rows.Find.
            primaryKeys.Add("id");

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, null, primaryKeys);
        }

        /// <summary>
        /// Metodo para recuperar una config de la tabla
        /// </summary>
        /// <param name="instancia">instancia de la que obtener el driver</param>
        /// <param name="numEmpresa">número de la empresa a la que conectar</param>
        /// <param name="usuario">usuario de la config</param>
        /// <param name="tabla">nombre de la tabla de la config</param>
        /// <param name="llave">llave de la config</param>
        /// <returns>valor de la config, o null si no existe</returns>
        public string obtenerConfig(string instancia, int numEmpresa, string usuario, string tabla, string llave)
        {
            string query = "SELECT valor FROM odontconfig WHERE usuario = @usuario and tabla = @tabla and llave = @llave";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "usuario", usuario));
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "llave", llave));

            List<string> primaryKeys = new List<string>();
            primaryKeys.Add("id");

            DataTable dtConfig = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros, primaryKeys);

            // NULL is returned both when no row matches and when valor is NULL. If several rows
            // match, only the first one read is used.
            if (dtConfig.Rows.Count > 0)
            {
                var value = dtConfig.Rows[0][0];
                if (!(value is DBNull) && value != null)
                    return value.ToString();
            }
            return null;
        }

        /// <summary>
        /// Metodo para recuperar la config de tipos de pieza de un odontograma
        /// </summary>
        /// <param name="instancia">instancia de la que obtener el driver</param>
        /// <param name="numEmpresa">número de la empresa a la que conectar</param>
        /// <param name="idOdontograma">idOdontograma de la config</param>
        /// <returns>diccionario con el tipo de cada pieza</returns>
        public Dictionary<int, bool> ObtenerConfigTipoPiezas(string instancia, int numEmpresa, int idOdontograma)
        {
            // In this table the usuario column holds the odontogram id as text, not a user. Only
            // rows with tabla 'TipoOdont' describe piece types, keyed by piece number in llave.
            string query = "SELECT llave, valor FROM odontconfig WHERE usuario = @idOdontograma AND tabla = 'TipoOdont'";

            List<Parametro> parametros = new List<Parametro>();
            // The id is sent as a string so it compares as text against usuario.
            parametros.Add(new Parametro(DbType.String, "idOdontograma", idOdontograma));

            DataTable dtConfig = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);

            Dictionary<int, bool> tipoPiezas = new Dictionary<int, bool>();

            // int.Parse throws if llave is not numeric, and Add throws if the same llave appears
            // twice. Convert.ToBoolean accepts "True" or "False" in any case and throws for other
            // text or a NULL valor.
            foreach (DataRow row in dtConfig.Rows)
                tipoPiezas.Add(int.Parse(row.Field<string>("llave")), Convert.ToBoolean(row["valor"]));

            return tipoPiezas;
        }

        /// <summary>
        /// Metodo para generar la lista de parámetros de una odontab
        /// </summary>
        /// <param name="tab">odontab a partir de la cual generar los parámetros</param>
        /// <returns>lista de parámetros generados</returns>
        private List<Parametro> crearParametrosTabs(odontab tab)
        {
            // ODONT and TAB mark the combovalores rows that are record tabs. The same list serves
            // the insert and the tab listing; the id parameter is not referenced by either query
            // text.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", tab.id));
            parametros.Add(new Parametro(DbType.String, "tabla", ODONT));
            parametros.Add(new Parametro(DbType.String, "campo", TAB));
            parametros.Add(new Parametro(DbType.String, "valor", tab.nombre));

            return parametros;
        }

        /// <summary>
        /// Metodo para crear una ficha de una pestaña odontologica
        /// </summary>
        /// <param name="instancia">instancia de la que obtener el driver</param>
        /// <param name="nombre">nombre de la pestaña a crear</param>
        /// <returns>id de la pestaña creada</returns>
        public int crearTab(string instancia, string nombre)
        {
            odontab tab = new odontab();
            tab.nombre = nombre;
            string query = "INSERT INTO combovalores(tabla, campo, valor) VALUES (@tabla, @campo, @valor); SELECT CAST(SCOPE_IDENTITY() AS int)";

            // Tabs live in the common table of the instance, not in a company database, so every
            // company of the instance sees the same tabs.
            // The identity generated by this insert, in this same batch, is taken as the id of the tab just inserted.
            object resultado = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia, null), query, crearParametrosTabs(tab));
            // When no identity is produced, NULL comes back and 0 is returned.
            if (resultado is DBNull || resultado == null)
                return 0;

            // The unboxing cast requires the id column to be int; any other numeric type throws.
            return (int)resultado;
        }

        /// <summary>
        /// Metodo para actualizar una pestaña odontologica
        /// </summary>
        /// <param name="instancia">instancia de la que obtener el driver</param>
        /// <param name="tab">odontab a modificar</param>
        public void actualizarTab(string instancia, odontab tab)
        {
            string query = "UPDATE combovalores SET valor = @valor WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", tab.id));
            parametros.Add(new Parametro(DbType.String, "valor", tab.nombre));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia, null), query, parametros);
        }

        /// <summary>
        /// Metodo para borrar una pestaña odontologica
        /// </summary>
        /// <param name="instancia">instancia de la que obtener el driver</param>
        /// <param name="id">id de la pestaña a borrar</param>
        public void eliminarTab(string instancia, int id)
        {
            string query = "DELETE FROM combovalores WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia, null), query, parametros);
        }

        /// <summary>
        /// Metodo para recuperar todas los odontab de la tabla
        /// </summary>
        /// <param name="instancia">instancia de la que obtener el driver</param>
        /// <returns>lista con los odontab</returns>
        public List<odontab> obtenerTabs(string instancia)
        {
            List<odontab> listaTabs = new List<odontab>();
            string query = "SELECT id, valor FROM combovalores WHERE tabla = @tabla and campo = @campo";
            List<string> primaryKeys = new List<string>();
            primaryKeys.Add("id");

            // An empty odontab is passed only to supply the tabla and campo filters.
            DataTable dtTabs = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia, null), query, crearParametrosTabs(new odontab()), primaryKeys);
            foreach (DataRow row in dtTabs.Rows)
            {
                odontab tab = new odontab();
                tab.id = (int)row["id"];
                // valor may be NULL, which gives a tab with a null name.
                tab.nombre = FactoriaConexionSqlServer.getNullableString(row["valor"]);

                listaTabs.Add(tab);
            }

            return listaTabs;
        }
        #endregion

        #region Buscar Presupuestos Odontograma

        public int buscarUltimoPresupuesto(string instancia, int numEmpresa, int idPaciente)
        {
            // This returns the highest odontogram id of the patient whose yearpresu, inumpresu and
            // codusupresu point at an existing type 2 proforma. Odontograms without such a budget
            // are ignored.
            string query = @"select max(id) 
                                 FROM odontograma 
								 INNER JOIN proforma on tipoprof = 2 AND yearpresu = yearfact AND inumpresu = inumfactura AND codusupresu = codsubusu
                                 WHERE idPaciente = @idPaciente";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idPaciente", idPaciente));

            object valor = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
            // When the patient has no odontogram with a budget, MAX yields NULL and the method
            // returns -1.
            return FactoriaConexionSqlServer.getNullableInt(valor) ?? -1;
        }

        public DataTable obtenerPresupuestosOdontograma(string instancia, int numEmpresa, int idOdontograma)
        {
            // The inner query finds the budgets touched by the odontogram's treatments. Each
            // column uses the budget linked through the appointment (segcli with origenfact 'R')
            // and falls back to the budget on the treatment's own presu fields. The isnull is
            // applied per column, so a row only makes sense when both sources are either fully set
            // or fully NULL. DISTINCT collapses the many treatments that share one budget. The
            // outer join back to type 2 proforma rows drops any combination that is not an
            // existing budget, and it supplies the date, total and notes. The newest budget comes
            // first.
            string query = @"select proforma.inumfactura, proforma.yearfact, proforma.codsubusu, fecha, TotalEuro, Notas from (SELECT distinct isnull(proformasegcli.inumfactura, proformaodont.inumfactura) as inumfactura, isnull(proformasegcli.yearfact, proformaodont.yearfact) as yearfact, isnull(proformasegcli.codsubusu, proformaodont.codsubusu) as codsubusu FROM segodont  LEFT OUTER JOIN segcli ON segcli.icodcli = segodont.icodcli and segcli.dfechaact = segodont.dfechaact and segcli.linea = segodont.linea  LEFT OUTER JOIN proforma proformasegcli ON proformasegcli.inumfactura = segcli.numfactura and proformasegcli.yearfact = segcli.yearfact  and proformasegcli.codsubusu = segcli.subusufact and segcli.origenfact like 'R' and proformasegcli.tipoprof = 2 LEFT OUTER JOIN lineprof ON lineprof.linea = segodont.presulinea and lineprof.fechaconcep = segodont.presufecha  and lineprof.yearfact = segodont.presuyear and lineprof.inumfactura = segodont.presunum and lineprof.tipoprof = 2 and lineprof.codsubusu = segodont.presucodusu  LEFT OUTER JOIN proforma proformaodont ON proformaodont.inumfactura = segodont.presunum and proformaodont.yearfact = segodont.presuyear  and proformaodont.codsubusu = segodont.presucodusu and proformaodont.tipoprof = 2 WHERE idOdontograma = @idOdontograma) odont inner join proforma on odont.inumfactura = proforma.inumfactura and odont.yearfact = proforma.yearfact  and odont.codsubusu = proforma.codsubusu and proforma.tipoprof = 2 order by fecha desc ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idOdontograma", idOdontograma));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }
        #endregion

        #region Gestión Config Piezas Odontologicas

        /// <summary>
        /// Metodo para generar la lista de parámetros de una odontpieza
        /// </summary>
        /// <param name="configpieza">odontpieza a partir de la cual generar los parámetros</param>
        /// <returns>lista de parámetros generados</returns>
        private List<Parametro> crearParametrosPiezaConfig(odontpieza configpieza)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idOdontograma", configpieza.idOdontograma));
            parametros.Add(new Parametro(DbType.Int32, "pieza", configpieza.pieza));
            parametros.Add(new Parametro(DbType.Int32, "movX", configpieza.movX));
            parametros.Add(new Parametro(DbType.Int32, "movY", configpieza.movY));
            parametros.Add(new Parametro(DbType.Int32, "angulo", configpieza.angulo));
            // fecha is stored with every adjustment and orders the readings in obtenerPiezaConfig.
            parametros.Add(new Parametro(DbType.DateTime, "fecha", configpieza.fecha));

            return parametros;
        }

        /// <summary>
        /// Metodo para crear una odontpieza
        /// </summary>
        /// <param name="instancia">instancia de la que obtener el driver</param>
        /// <param name="numEmpresa">número de la empresa a la que conectar</param>
        /// <param name="configpieza">configuración de pieza a crear</param>
        public void crearPiezaConfig(string instancia, int numEmpresa, odontpieza configpieza)
        {
            // No uniqueness check is made on idOdontograma and pieza, so a second insert for the
            // same piece adds another row.
            string queryUpdate = @"INSERT INTO odontpieza(idOdontograma, pieza, movX, movY, angulo, fecha) 
                                    VALUES (@idOdontograma, @pieza, @movX, @movY, @angulo, @fecha) ";

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), queryUpdate, crearParametrosPiezaConfig(configpieza));
        }

        /// <summary>
        /// Metodo para borrar las odontpieza de un odontograma
        /// </summary>
        /// <param name="instancia">instancia de la que obtener el driver</param>
        /// <param name="numEmpresa">número de la empresa a la que conectar</param>
        /// <param name="idOdontograma">odontograma del que borrar las piezas</param>
        public void borrarPiezaConfig(string instancia, int numEmpresa, int idOdontograma)
        {
            // This removes every position adjustment of the odontogram.
            string query = @"DELETE odontpieza WHERE idOdontograma = @idOdontograma";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idOdontograma", idOdontograma));

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Metodo para borrar una odontpieza
        /// </summary>
        /// <param name="instancia">instancia de la que obtener el driver</param>
        /// <param name="numEmpresa">número de la empresa a la que conectar</param>
        /// <param name="idOdontograma">odontograma de la pieza</param>
        /// <param name="pieza">pieza a borrar</param>
        public void borrarPiezaConfig(string instancia, int numEmpresa, int idOdontograma, int pieza)
        {
            // Only the adjustments of one piece are removed; the other pieces stay.
            string query = @"DELETE odontpieza WHERE idOdontograma = @idOdontograma and pieza = @pieza";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idOdontograma", idOdontograma));
            parametros.Add(new Parametro(DbType.Int32, "pieza", pieza));

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Metodo para modificar una odontpieza
        /// </summary>
        /// <param name="instancia">instancia de la que obtener el driver</param>
        /// <param name="numEmpresa">número de la empresa a la que conectar</param>
        /// <param name="configpieza">configuración de pieza a actualizar</param>
        public void actualizarPiezaConfig(string instancia, int numEmpresa, odontpieza configpieza)
        {
            // Every row of that piece gets the same values. If the piece has no row yet, nothing
            // is written.
            string queryUpdate = @"UPDATE odontpieza SET movX = @movX, movY = @movY, angulo = @angulo, fecha = @fecha 
                                    WHERE idOdontograma = @idOdontograma and pieza = @pieza";

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), queryUpdate, crearParametrosPiezaConfig(configpieza));
        }

        /// <summary>
        /// Metodo para recuperar todas las odontpieza de un odontograma
        /// </summary>
        /// <param name="instancia">instancia de la que obtener el driver</param>
        /// <param name="numEmpresa">número de la empresa a la que conectar</param>
        /// <param name="idOdontograma">odontograma del que recuperar las piezas</param>
        /// <returns>DataTable con las odontpieza</returns>
        public DataTable obtenerPiezaConfig(string instancia, int numEmpresa, int idOdontograma)
        {
            // Rows come out oldest first, so for a piece with several rows the later adjustment
            // follows the earlier one.
            string query = @"SELECT idOdontograma, pieza, movX, movY, angulo, fecha FROM odontpieza WHERE idOdontograma = @idOdontograma order by fecha asc ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idOdontograma", idOdontograma));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }

        /// <summary>
        /// Metodo para recuperar una odontpieza concreta
        /// </summary>
        /// <param name="instancia">instancia de la que obtener el driver</param>
        /// <param name="numEmpresa">número de la empresa a la que conectar</param>
        /// <param name="idOdontograma">odontograma de la pieza</param>
        /// <param name="pieza">pieza a recuperar</param>
        /// <returns>DataTable con la odontpieza</returns>
        public DataTable buscarPiezaConfig(string instancia, int numEmpresa, int idOdontograma, int pieza)
        {
            // More than one row can come back if the piece was inserted more than once.
            string query = @"select idOdontograma, pieza, movX, movY, angulo, fecha FROM odontpieza WHERE idOdontograma = @idOdontograma and pieza = @pieza ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idOdontograma", idOdontograma));
            parametros.Add(new Parametro(DbType.Int32, "pieza", pieza));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);
        }
        #endregion

        #region Gestion predodonttarifa

        /// <summary>
        /// Metodo para generar la lista de parámetros de una predodonttarifa
        /// </summary>
        /// <param name="tarifa">predodonttarifa a partir de la cual generar los parámetros</param>
        /// <returns>lista de parámetros generados</returns>
        private List<Parametro> crearParametrosTarifaPredefinida(predodonttarifa tarifa)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idpredodont", tarifa.idpredodont));
            parametros.Add(new Parametro(DbType.Int32, "idtarifa", tarifa.idtarifa));
            // The price is sent as Decimal to keep exact currency amounts.
            parametros.Add(new Parametro(DbType.Decimal, "precio", tarifa.precio));

            return parametros;
        }

        /// <summary>
        /// Metodo para crear un predodonttarifa
        /// </summary>
        /// <param name="instancia">instancia de la que obtener el driver</param>
        /// <param name="numEmpresa">número de la empresa a la que conectar</param>
        /// <param name="tarifa">predodonttarifa a crear</param>
        public void crearTarifaPredefinida(string instancia, int numEmpresa, predodonttarifa tarifa)
        {
            // One row links a preset treatment to one tariff with its price. No check for an
            // existing pair is made here.
            string query = @"INSERT INTO predodonttarifa(idpredodont, idtarifa, precio) VALUES 
                                                (@idpredodont, @idtarifa, @precio) ";

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, crearParametrosTarifaPredefinida(tarifa));

        }


        /// <summary>
        /// Metodo para borrar un predodonttarifa
        /// </summary>
        /// <param name="instancia">instancia de la que obtener el driver</param>
        /// <param name="numEmpresa">número de la empresa a la que conectar</param>
        /// <param name="idpredodont">idpredodont del predodonttarifa a borrar</param>
        /// <param name="idtarifa">idtarifa del predodonttarifa a borrar</param>
        public void borrarTarifaPredefinida(string instancia, int numEmpresa, int idpredodont, int idtarifa)
        {
            // The pair idpredodont and idtarifa selects the row to delete. Nothing is deleted if
            // the pair does not exist.
            string query = @"DELETE predodonttarifa WHERE idpredodont = @idpredodont and idtarifa = @idtarifa ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idpredodont", idpredodont));
            parametros.Add(new Parametro(DbType.Int32, "idtarifa", idtarifa));

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), query, parametros);

        }

        #endregion
    }
}
