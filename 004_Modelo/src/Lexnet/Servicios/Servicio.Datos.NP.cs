/*
 * Reads and updates rows of the LexnetMensajes table in the company database chosen by the
 * instancia and numEmpresa of the PropiedadesLexnet passed in. Every query builds its own
 * Parametro list and goes through FactoriaConexionSqlServer, either reading into a DataTable or
 * writing with no result. Read methods do one of three things with the rows: return the DataTable
 * unchanged, count its rows per folder node, or turn a full row into a LexnetMensajes through
 * getLexnetMensajesFromDataRow, which all the lookups share. The list reads and most lookups are
 * scoped by the caller's subusu. Every update, the folder check and the internal-id lookup filter
 * on ids alone.
 */
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Lexnet.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.Lexnet.Servicios
{
    public partial class ServicioDatos
    {
        /// <summary>
        /// Returns true when at least one message sits in the given folder. The folder is matched
        /// on idCarpetaMN, not on idCarpeta. No subusu filter is applied, so messages of any user
        /// count.
        /// </summary>
        public bool carpetaContieneAlgunMensaje(PropiedadesLexnet propiedades, int idCarpeta)
        {
            string query = "SELECT count(*) " +
                " FROM LexnetMensajes" +
                " WHERE idCarpetaMN = @idCarpeta ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idCarpeta", idCarpeta));
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), query, parametros);
            // COUNT(*) always yields exactly one row, so reading Rows[0][0] cannot hit an empty
            // table. Zero gives false and any positive count gives true.
            return Convert.ToUInt32(resultado.Rows[0][0]) != 0;
        }

        /// <summary>
        /// Moves the message by rewriting idCarpetaMN, the same column carpetaContieneAlgunMensaje
        /// counts on, while idCarpeta is left untouched. The update matches on idLexnet alone, so
        /// every row with that id moves.
        /// </summary>
        public void moverMensaje(PropiedadesLexnet propiedades, long idLexnet, int idCarpeta)
        {
            string query = "UPDATE LexnetMensajes" +
                " SET idCarpetaMN = @idCarpeta" +
                " WHERE idLexnet = @idLexnet";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idCarpeta", idCarpeta));
            parametros.Add(new Parametro(DbType.Int64, "idLexnet", idLexnet));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), query, parametros);
        }

        /// <summary>
        /// Builds a 64-bit id from two ints. The first supplies the high 32 bits and the second the
        /// low 32 bits.
        /// </summary>
        public long crearId()
        {
            int upper = random.Next();
            int lower = random.Next();
            // The shift moves upper into bits 32 to 63. Casting lower to uint first stops sign
            // extension: a negative int cast straight to long would fill the high half with ones
            // and wipe out upper. Example: upper = 1 and lower = 2 give 0x0000000100000002, which
            // is 4294967298.
            long numero = (((long)upper) << 32) | (((uint)lower) & 0xffffffffL);
            return numero;
        }

        /// <summary>
        /// Sets leido to 1 for every row with this idLexnet, whatever its subusu.
        /// getLexnetMensajesFromDataRow later reads this flag back by comparing the column's text
        /// with "1".
        /// </summary>
        public void marcarLeido(PropiedadesLexnet propiedades, long idMensaje)
        {
            string query = "UPDATE LexnetMensajes" +
                " SET leido = 1" +
                " WHERE idLexnet = @idLexnet";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int64, "idLexnet", idMensaje));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), query, parametros);
        }

        /// <summary>
        /// Writes the given flag in both directions, so the same call both sets and clears
        /// pendienteImprimir.
        /// </summary>
        public void marcarPendienteImprimir(PropiedadesLexnet propiedades, long idMensaje, bool pendienteImprimir)
        {
            string query = "UPDATE LexnetMensajes" +
                " SET pendienteImprimir = @pendienteImprimir" +
                " WHERE idLexnet = @idLexnet";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int64, "idLexnet", idMensaje));
            parametros.Add(new Parametro(DbType.Boolean, "pendienteImprimir", pendienteImprimir));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), query, parametros);
        }

        /// <summary>
        /// Returns the list of header columns for the caller's subusu, newest first. Rows are
        /// sorted by fechaEnvio and then by fechaDescarga, and rows whose estado is -1 are left
        /// out.
        /// </summary>
        public DataTable obtenerCabeceras(PropiedadesLexnet propiedades)
        {
            // The LEFT JOIN keeps messages whose dnOrigen has no match in LexnetSujetos, and for
            // those remitente comes out null because S.nombre is null. RTRIM strips the trailing
            // blanks left by missing surnames. Example: nombre 'X', apellido1 'Y', apellido2 null
            // gives 'X Y ' and then 'X Y'. nombreOrden is selected as a literal null, so the
            // column exists in the result but is always empty.
            string query = "SELECT M.idLexnet, M.asunto as Asunto, M.numeroprocedimiento, " +
                " M.fechaEnvio, M.fechaDescarga, M.leido, M.idCarpeta, " +
                " M.idCarpetaMN, M.estado, M.asociado, M.tipoMensaje, M.nig, M.codigoMateria, " +
                " M.descripMateria, M.aceptado, M.idOrden, null as nombreOrden, " +
                " RTRIM(S.nombre + ' ' + IsNull(S.apellido1, '') + ' ' + IsNull(S.apellido2,'')) as remitente, " +
                " M.dnOrigenEjecucion, M.fechaAceptado, M.idLexnetReal, M.idTipoMarca, S.dn as dnSujeto " +
                " FROM LexnetMensajes M LEFT JOIN LexnetSujetos S " +
                " ON M.dnOrigen = S.dn " +
                " WHERE M.subusu = @subusu " +
                " AND M.estado != @estado " +
                " ORDER BY M.fechaEnvio DESC, M.fechaDescarga DESC ";
            List<String> listaCamposApartados = new List<String>();
            listaCamposApartados.Add("idLexnet");
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "subusu", propiedades.subusu));
            // -1 is excluded here, while obtenerCabecerasPendientes selects exactly the rows with
            // estado -1. The two queries therefore split messages by this value.
            parametros.Add(new Parametro(DbType.Int32, "estado", -1));
            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), query, parametros, listaCamposApartados);
            return resultado;
        }

        /// <summary>
        /// Counts unread messages per folder node of GlobalesLexnet.tuplasNodoLexnet. Only the five
        /// node ids listed below get an entry. The database is queried once, and each node's filter
        /// is then applied to the loaded table in memory.
        /// </summary>
        public Dictionary<GlobalesLexnet.TuplaNodoLexnet, int> obtenerNoLeidos(PropiedadesLexnet propiedades)
        {

            // Only the four columns that the node filters test are fetched. Rows with estado -1 or
            // 10 and rows already marked leido are dropped before counting.
            string query = "SELECT idCarpeta, idCarpetaMN, tipoMensaje, aceptado " +
                " FROM LexnetMensajes" +
                " WHERE subusu = @subusu " +
                " AND estado != @estado1 " +
                " AND estado != @estado2" +
                " AND leido = 0";

            List<string> listaCamposApartados = new List<String>();
            listaCamposApartados.Add("idLexnet");
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "subusu", propiedades.subusu));
            parametros.Add(new Parametro(DbType.Int32, "estado1", -1));
            parametros.Add(new Parametro(DbType.Int32, "estado2", 10));

            DataTable resultadoQuery = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), query, parametros, listaCamposApartados);

            // Only nodes whose id is in this list appear in the returned dictionary. A node
            // outside it is absent, not present with a count of zero.
            List<String> carpetasConNoLeido = new List<string>(
                new string[] { "notificaciones", "traslados", "acuses",
                   "acuses_aceptados", "acuses_rechazados" }
            );

            Dictionary<GlobalesLexnet.TuplaNodoLexnet, int> resultado = new Dictionary<GlobalesLexnet.TuplaNodoLexnet, int>();


            // Dictionary.Add throws ArgumentException if tuplasNodoLexnet yields the same node
            // twice, so each node must appear once in that sequence.
            foreach (GlobalesLexnet.TuplaNodoLexnet nodo in GlobalesLexnet.tuplasNodoLexnet) {
                if (carpetasConNoLeido.Contains(nodo.id)) {
                    // DataTable.Select evaluates the filter expression from getFiltroNodoMN
                    // against the in-memory rows, and Length is the number of matching rows. The
                    // filter can only use the four columns selected above.
                    resultado.Add(nodo, resultadoQuery.Select(
                        GlobalesLexnet.getFiltroNodoMN(nodo)).Length
                    );
                }
            }

            return resultado;

        }

        /// <summary>
        /// Returns full rows, plus remitente, for messages with estado -1 of the given type, newest
        /// first. Rows must belong to the caller's subusu, carry either the caller's NIF or no NIF,
        /// and have been sent no earlier than MAX_DIAS_SE_GUARDAN_MENSAJES days before now. Because
        /// the rows are full, each one can be passed to getLexnetMensajesFromDataRow.
        /// </summary>
        public DataTable obtenerCabecerasPendientes(PropiedadesLexnet propiedades, Modelo.Lexnet.Datos.CatalogosLexnet.TipoMensaje tipoMensaje)
        {
            string query = "SELECT M.*, " +
                " RTRIM(S.nombre + ' ' + IsNull(S.apellido1, '') + ' ' + IsNull(S.apellido2,'')) as remitente " +
                " FROM LexnetMensajes M LEFT JOIN LexnetSujetos S " +
                " ON M.dnOrigen = S.dn " +
                " WHERE M.subusu = @subusu " +
                " AND M.estado = @estado " +
                " AND M.tipoMensaje = @tipo " +
                " AND (M.NIF = @NIF OR M.NIF IS NULL)" +
                " AND M.fechaEnvio >= @30dias " +
                " ORDER BY M.fechaEnvio DESC ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "subusu", propiedades.subusu));
            parametros.Add(new Parametro(DbType.Int32, "estado", -1));
            // tipoMensaje is stored as text, so the enum is compared through its ToDescription
            // string and not its numeric value.
            parametros.Add(new Parametro(DbType.String, "tipo", tipoMensaje.ToDescription()));
            parametros.Add(new Parametro(DbType.String, "NIF", propiedades.USER_ROL_FULLSTRING));
            // The cutoff is local DateTime.Now minus the configured number of days, keeping the
            // time of day. The day count comes from the constant, whatever the parameter is
            // called. Example: with 30 days, a call at 10:00 keeps messages sent at or after 10:00
            // thirty days earlier.
            parametros.Add(new Parametro(DbType.DateTime, "30dias", DateTime.Now.AddDays(-1*ConfiguracionLexnet.MAX_DIAS_SE_GUARDAN_MENSAJES)));

            DataTable resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), query, parametros);
            return resultado;
        }

        /// <summary>
        /// Reads a nine-character string in which each position sets one flag, a to i in order.
        /// Only the character '1' counts as true. Null or any other length returns the object
        /// exactly as its constructor leaves it. Example: "100000001" sets a and i and clears the
        /// rest.
        /// </summary>
        private Articulo882 getArticulo882FromString(string cadena) {
            Articulo882 resultado = new Articulo882();

            if (cadena != null && cadena.Length == 9) {
                resultado.a = cadena[0] == '1' ;
                resultado.b = cadena[1] == '1';
                resultado.c = cadena[2] == '1';
                resultado.d = cadena[3] == '1';
                resultado.e = cadena[4] == '1';
                resultado.f = cadena[5] == '1';
                resultado.g = cadena[6] == '1';
                resultado.h = cadena[7] == '1';
                resultado.i = cadena[8] == '1';
            }

            return resultado;
        }

        /// <summary>
        /// Same scheme as getArticulo882FromString, but for five positions a to e. Null or any
        /// length other than 5 returns a freshly constructed object.
        /// </summary>
        private Articulo883 getArticulo883FromString(string cadena)
        {
            Articulo883 resultado = new Articulo883();

            if (cadena != null && cadena.Length == 5)
            {
                resultado.a = cadena[0] == '1';
                resultado.b = cadena[1] == '1';
                resultado.c = cadena[2] == '1';
                resultado.d = cadena[3] == '1';
                resultado.e = cadena[4] == '1';
            }

            return resultado;
        }


        /// <summary>
        /// Maps one row onto a LexnetMensajes, column by column. The DataRow indexer throws when a
        /// column name is missing, so the row must carry every column read here, as the SELECT *
        /// and M.* queries in this class return. Rows from obtenerCabeceras lack many of them.
        /// </summary>
        public LexnetMensajes getLexnetMensajesFromDataRow(DataRow fila)
        {
            LexnetMensajes mensaje = new LexnetMensajes();
            // Convert.ToInt64 throws on DBNull, so idLexnet must be present in every row. The
            // esPieza read further down has the same requirement.
            mensaje.idLexnet = Convert.ToInt64(fila["idLexnet"]);
            mensaje.inumexp = FactoriaConexionSqlServer.getNullableInt(fila["inumexp"]);
            mensaje.iyear = FactoriaConexionSqlServer.getNullableInt(fila["iyear"]);
            mensaje.dfechaact = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechaact"]);
            mensaje.linea = FactoriaConexionSqlServer.getNullableInt(fila["linea"]);
            // Calling ToString on a DBNull gives an empty string, so columns read this way become
            // "" rather than null, unlike the getNullableString columns.
            mensaje.idCarpeta = fila["idCarpeta"].ToString();
            mensaje.fechaDescarga = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaDescarga"]);
            mensaje.dnOrigen = FactoriaConexionSqlServer.getNullableString(fila["dnOrigen"]);
            mensaje.asunto = fila["asunto"].ToString();
            mensaje.numeroProcedimiento = FactoriaConexionSqlServer.getNullableString(fila["numeroProcedimiento"]);
            mensaje.codigoTipoProcedimiento = FactoriaConexionSqlServer.getNullableString(fila["codigoTipoProcedimiento"]);
            mensaje.referencia = fila["referencia"].ToString();
            mensaje.idExterno = fila["idExterno"].ToString();
            mensaje.nombreSistema = fila["nombreSistema"].ToString();
            mensaje.fechaEnvio = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaEnvio"]);
            mensaje.tipoMensaje = fila["tipoMensaje"].ToString();
            // True only when the column's text is exactly "1". Null gives "" and therefore false.
            mensaje.leido = (fila["leido"].ToString() == "1");
            mensaje.subusu = FactoriaConexionSqlServer.getNullableInt(fila["subusu"]);
            mensaje.idCarpetaMN = (FactoriaConexionSqlServer.getNullableInt(fila["idCarpetaMN"]));
            // A null estado is turned into 0, so mensaje.estado always holds a number.
            mensaje.estado = (FactoriaConexionSqlServer.getNullableInt(fila["estado"]) ?? 0);
            mensaje.asociado = (FactoriaConexionSqlServer.getNullableInt(fila["asociado"]));
            mensaje.idAcuse = (FactoriaConexionSqlServer.getNullableLong(fila["idAcuse"]));
            mensaje.nig = FactoriaConexionSqlServer.getNullableString(fila["nig"]);
            mensaje.codigoMateria = FactoriaConexionSqlServer.getNullableString(fila["codigoMateria"]);
            mensaje.descripMateria = FactoriaConexionSqlServer.getNullableString(fila["descripMateria"]);
            mensaje.tipoCuantia = FactoriaConexionSqlServer.getNullableString(fila["tipoCuantia"]);
            mensaje.importeCuantia = FactoriaConexionSqlServer.getNullableDecimal(fila["importeCuantia"]);
            mensaje.reconvencion = FactoriaConexionSqlServer.getNullableDecimal(fila["reconvencion"]);
            mensaje.gastoPropuesto = FactoriaConexionSqlServer.getNullableDecimal(fila["gastoPropuesto"]);
            mensaje.intereses = FactoriaConexionSqlServer.getNullableDecimal(fila["intereses"]);
            mensaje.total = FactoriaConexionSqlServer.getNullableDecimal(fila["total"]);
            mensaje.esViolenciaGenero = FactoriaConexionSqlServer.getNullableBool(fila["esViolenciaGenero"]);
            mensaje.esViolenciaDomestica = FactoriaConexionSqlServer.getNullableBool(fila["esViolenciaDomestica"]);
            mensaje.esDetenido = FactoriaConexionSqlServer.getNullableBool(fila["esDetenido"]);
            mensaje.esPreso = FactoriaConexionSqlServer.getNullableBool(fila["esPreso"]);
            mensaje.localidad = FactoriaConexionSqlServer.getNullableString(fila["localidad"]);
            mensaje.fechaDelito = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaDelito"]);
            mensaje.horaDelito = FactoriaConexionSqlServer.getNullableString(fila["horaDelito"]);
            mensaje.expedienteAnyos = FactoriaConexionSqlServer.getNullableString(fila["expedienteAnyos"]);
            mensaje.expedienteNumero = FactoriaConexionSqlServer.getNullableString(fila["expedienteNumero"]);
            mensaje.organismo = FactoriaConexionSqlServer.getNullableString(fila["organismo"]);
            mensaje.objetoRecurso = FactoriaConexionSqlServer.getNullableString(fila["objetoRecurso"]);
            mensaje.fechaAcuerdo = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaAcuerdo"]);
            mensaje.idOrden = FactoriaConexionSqlServer.getNullableString(fila["idOrden"]);
            // The nullable int is cast straight to the aceptadoMensaje enum. Null stays null, and
            // any stored number is kept even if the enum has no member with that value.
            mensaje.aceptado = (aceptadoMensaje?)FactoriaConexionSqlServer.getNullableInt(fila["aceptado"]);
            mensaje.fechaAceptado = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaAceptado"]);
            mensaje.descripcionRechazo = fila["descripcionRechazo"].ToString();
            mensaje.esPieza = Convert.ToBoolean(fila["esPieza"]);
            mensaje.numeroPieza = (FactoriaConexionSqlServer.getNullableInt(fila["numeroPieza"]));
            mensaje.numeroProcedimientoOrigen = FactoriaConexionSqlServer.getNullableString(fila["numeroProcedimientoOrigen"]);
            mensaje.codigoTipoProcedimientoOrigen = FactoriaConexionSqlServer.getNullableString(fila["codigoTipoProcedimientoOrigen"]);
            mensaje.idMensajeCorreccion = (FactoriaConexionSqlServer.getNullableLong(fila["idMensajeCorreccion"]));
            mensaje.urgente = FactoriaConexionSqlServer.getNullableBool(fila["urgente"]);
            mensaje.juzgadoGuardia = FactoriaConexionSqlServer.getNullableBool(fila["juzgadoGuardia"]);
            mensaje.documentacionIncompleta = FactoriaConexionSqlServer.getNullableBool(fila["documentacionIncompleta"]);
            mensaje.dnOrigenEjecucion = FactoriaConexionSqlServer.getNullableString(fila["dnOrigenEjecucion"]);
            mensaje.idOrdenEjecucion = FactoriaConexionSqlServer.getNullableShort(fila["idOrdenEjecucion"]);
            mensaje.NIF = FactoriaConexionSqlServer.getNullableString(fila["NIF"]);
            mensaje.pendienteImprimir = FactoriaConexionSqlServer.getNullableBool(fila["pendienteImprimir"]);
            mensaje.nombreOrden = FactoriaConexionSqlServer.getNullableString(fila["nombreOrden"]);
            mensaje.codigoResolucion = FactoriaConexionSqlServer.getNullableString(fila["codigoResolucion"]);
            mensaje.descripcionResolucion = FactoriaConexionSqlServer.getNullableString(fila["descripcionResolucion"]);
            mensaje.fechaResolucion = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaResolucion"]);
            mensaje.numeroResolucion = FactoriaConexionSqlServer.getNullableString(fila["numeroResolucion"]);
            mensaje.resolucionBis = FactoriaConexionSqlServer.getNullableBool(fila["resolucionBis"]);
            mensaje.codigoTipoProcedimientoOrganoOrigen = FactoriaConexionSqlServer.getNullableString(fila["codigoTipoProcedimientoOrganoOrigen"]);
            mensaje.numeroProcedimientoOrganoOrigen = FactoriaConexionSqlServer.getNullableString(fila["numeroProcedimientoOrganoOrigen"]);
            // Both flag strings go through the fixed-length parsers above, so a null or
            // wrong-length value gives a default object rather than null.
            mensaje.articulo882 = getArticulo882FromString(FactoriaConexionSqlServer.getNullableString(fila["articulo882"]));
            mensaje.articulo883 = getArticulo883FromString(FactoriaConexionSqlServer.getNullableString(fila["articulo883"]));
            mensaje.idLexnetReal = FactoriaConexionSqlServer.getNullableLong(fila["idLexnetReal"]);
            mensaje.idTipoMarca = FactoriaConexionSqlServer.getNullableInt(fila["idTipoMarca"]);
            mensaje.idAvantius = FactoriaConexionSqlServer.getNullableString(fila["idAvantius"]);
            mensaje.idVereda = FactoriaConexionSqlServer.getNullableString(fila["idVereda"]);
            mensaje.idJustiziaSIP = FactoriaConexionSqlServer.getNullableString(fila["idJustiziaSIP"]);
            return mensaje;
        }

        /// <summary>
        /// Looks up a message by its internal idLexnet with no subusu or NIF filter. Returns null
        /// when nothing matches. Otherwise it maps the first row returned, and since the query has
        /// no ORDER BY, the database decides which row comes first when several match.
        /// </summary>
        public LexnetMensajes buscarMensajeIdInterna(PropiedadesLexnet propiedades, long idLexnet)
        {
            LexnetMensajes resultado = new LexnetMensajes();
            string query = " SELECT * FROM LexnetMensajes WHERE idLexnet = @idLexnet";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int64, "idLexnet", idLexnet));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), query, parametros);
            if (dt.Rows.Count == 0)
                return null;
            else
            {
                resultado = getLexnetMensajesFromDataRow(dt.Rows[0]);
                return resultado;
            }
        }
        /// <summary>
        /// Looks up by idLexnetReal, restricted to the caller's subusu and to rows with the
        /// caller's NIF or no NIF. Returns null on no match and the first row otherwise.
        /// </summary>
        public LexnetMensajes buscarMensajeIdExterna(PropiedadesLexnet propiedades, long idLexnetReal)
        {
            LexnetMensajes resultado = new LexnetMensajes();
            string query = " SELECT * FROM LexnetMensajes WHERE idLexnetReal = @idLexnetReal"
                         + " AND subusu = @subusu AND (NIF = @NIF OR NIF IS NULL)";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int64, "idLexnetReal", idLexnetReal));
            parametros.Add(new Parametro(DbType.Int32, "subusu", propiedades.subusu));
            parametros.Add(new Parametro(DbType.String, "NIF", propiedades.USER_ROL_FULLSTRING));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), query, parametros);
            if (dt.Rows.Count == 0)
                return null;
            else
            {
                resultado = getLexnetMensajesFromDataRow(dt.Rows[0]);
                return resultado;
            }
        }
        /// <summary>
        /// Looks up by this string identifier column within the caller's subusu. Unlike the
        /// idLexnetReal lookup, no NIF condition applies. Returns null on no match and the first
        /// returned row otherwise.
        /// </summary>
        public LexnetMensajes buscarMensajeIdAvantius(PropiedadesLexnet propiedades, string idAvantius)
        {
            LexnetMensajes resultado = new LexnetMensajes();
            string query = " SELECT * FROM LexnetMensajes WHERE idAvantius = @idAvantius"
                         + " AND subusu = @subusu ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "idAvantius", idAvantius));
            parametros.Add(new Parametro(DbType.Int32, "subusu", propiedades.subusu));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), query, parametros);
            if (dt.Rows.Count == 0)
                return null;
            else
            {
                resultado = getLexnetMensajesFromDataRow(dt.Rows[0]);
                return resultado;
            }
        }
        /// <summary>
        /// Same pattern as the lookup above, on a different string identifier column. Only the
        /// column and subusu are matched, and the result is null or the first returned row.
        /// </summary>
        public LexnetMensajes buscarMensajeIdVereda(PropiedadesLexnet propiedades, string idVereda)
        {
            LexnetMensajes resultado = new LexnetMensajes();
            string query = " SELECT * FROM LexnetMensajes WHERE idVereda = @idVereda"
                         + " AND subusu = @subusu ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "idVereda", idVereda));
            parametros.Add(new Parametro(DbType.Int32, "subusu", propiedades.subusu));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), query, parametros);
            if (dt.Rows.Count == 0)
                return null;
            else
            {
                resultado = getLexnetMensajesFromDataRow(dt.Rows[0]);
                return resultado;
            }
        }
        /// <summary>
        /// Same pattern again for another string identifier column, again scoped only by subusu.
        /// The result is null when nothing matches and the first returned row otherwise.
        /// </summary>
        public LexnetMensajes buscarMensajeIdJustiziaSIP(PropiedadesLexnet propiedades, string idJustiziaSIP)
        {
            LexnetMensajes resultado = new LexnetMensajes();
            string query = " SELECT * FROM LexnetMensajes WHERE idJustiziaSIP = @idJustiziaSIP"
                         + " AND subusu = @subusu ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "idJustiziaSIP", idJustiziaSIP));
            parametros.Add(new Parametro(DbType.Int32, "subusu", propiedades.subusu));
            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), query, parametros);
            if (dt.Rows.Count == 0)
                return null;
            else
            {
                resultado = getLexnetMensajesFromDataRow(dt.Rows[0]);
                return resultado;
            }
        }

        /// <summary>
        /// Sets idTipoMarca to the same value on every listed message in a single UPDATE. A null
        /// tipo is passed as a null int? parameter.
        /// </summary>
        public void cambiarSeguimiento(PropiedadesLexnet propiedades, List<long> idsInternas, Modelo.Servicios.ServicioMarcaSeguimiento.ServicioMarcaSeguimiento.tipoMarca? tipo)
        {
            // The ids are written into the SQL text rather than bound as parameters. Each long
            // becomes its decimal string, joined with commas. Example: [5, 12] gives "WHERE
            // idLexnet IN (5,12)".
            string query = " UPDATE LexnetMensajes SET idTipoMarca = @tipo "
                       + $"WHERE idLexnet IN ({String.Join(",", idsInternas.Select(x => x.ToString()).ToArray())})";
            List<Parametro> parametros = new List<Parametro>();
            // The enum is cast to int? so that its numeric value, or null, is what is written to
            // idTipoMarca.
            parametros.Add(new Parametro(DbType.Int32, "tipo", (int?)tipo));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(propiedades.instancia, propiedades.numEmpresa), query, parametros);
        }

    }
}
