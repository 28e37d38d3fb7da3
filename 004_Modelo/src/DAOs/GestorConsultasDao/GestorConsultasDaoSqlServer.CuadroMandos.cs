/*
 * Data-access methods read and write several SQL Server tables in the common database chosen by an
 * instance name: gestorvalores key/value entries, gestorseleccion selections per query and filter,
 * gestorcuadro dashboards, gestorindicador indicators, and the consulta rows tied to a dashboard.
 * Each method builds a SQL text and a list of named Parametro values, then passes them to
 * FactoriaConexionSqlServer with the connection string that
 * ObtenerConfiguracion.getConexionTablaComun returns for the given instance. Reads come back as a
 * DataTable, as entities mapped through the private helpers crearInstanciaValor and
 * obtenerListaValores, or as a single scalar. Dashboard and indicator inserts read the new
 * identity back through an output parameter filled by SCOPE_IDENTITY().
 */
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;

namespace Modelo.DAOs.GestorConsultasDao
{
    public partial class GestorConsultasDaoSqlServer
    {
        /// <summary>
        /// Removes every gestorvalores row matching all three of tabla, dato and llave, so
        /// duplicates are removed together. The instance argument only picks the connection and is
        /// not part of the filter.
        /// </summary>
        public void borrarValor(string instancia, string tabla, string dato, string llave)
        {
            string sql = @"delete from gestorvalores where tabla = @tabla and dato = @dato and llave = @llave ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "dato", dato));
            parametros.Add(new Parametro(DbType.String, "llave", llave));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Returns every entry of one tabla, mapped one by one through obtenerListaValores; no
        /// ORDER BY is given, so row order is left to the database.
        /// </summary>
        public List<gestorvalores> obtenerValores(string instancia, string tabla)
        {
            string sql = @"select id, tabla, llave, dato, valor from gestorvalores where tabla = @tabla";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));

            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);

            return obtenerListaValores(datos);
        }

        /// <summary>
        /// Same as the one-argument overload but narrowed to a single dato within the tabla; an
        /// unmatched pair yields an empty list, not null.
        /// </summary>
        public List<gestorvalores> obtenerValores(string instancia, string tabla, string dato)
        {
            string sql = @"select id, tabla, llave, dato, valor from gestorvalores where tabla = @tabla and dato = @dato";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "dato", dato));

            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);

            return obtenerListaValores(datos);
        }

        /// <summary>
        /// Converts each row of a gestorvalores result set with crearInstanciaValor, keeping the
        /// row order of the DataTable; an empty table gives an empty list.
        /// </summary>
        private List<gestorvalores> obtenerListaValores(DataTable datos)
        {
            List<gestorvalores> listaResultados = new List<gestorvalores>();
            foreach (DataRow row in datos.Rows)
            {
                listaResultados.Add(crearInstanciaValor(row));
            }
            return listaResultados;
        }

        /// <summary>
        /// Looks up one entry by tabla and llave regardless of dato. When several rows match, only
        /// the first row of the result is returned, and the query sets no order to decide which one
        /// that is; no match returns null.
        /// </summary>
        public gestorvalores buscarValor(string instancia, string tabla, string llave)
        {
            string sql = @"select id, tabla, llave, dato, valor from gestorvalores where tabla = @tabla and llave = @llave";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "llave", llave));

            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            if (datos.Rows.Count > 0)
                return crearInstanciaValor(datos.Rows[0]);
            return null;
        }

        /// <summary>
        /// Like the three-argument lookup but also filtered by dato, so it singles out the same row
        /// that borrarValor with the same arguments would delete. Returns null when nothing
        /// matches.
        /// </summary>
        public gestorvalores buscarValor(string instancia, string tabla, string dato, string llave)
        {
            string sql = @"select id, tabla, llave, dato, valor from gestorvalores where tabla = @tabla and dato = @dato and llave = @llave";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "tabla", tabla));
            parametros.Add(new Parametro(DbType.String, "llave", llave));
            parametros.Add(new Parametro(DbType.String, "dato", dato));

            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            if (datos.Rows.Count > 0)
                return crearInstanciaValor(datos.Rows[0]);
            return null;
        }

        /// <summary>
        /// Maps one gestorvalores row; id is cast directly and must be a non-null integer, while
        /// the text columns go through getNullableString so database NULLs come back as the
        /// helper's null value.
        /// </summary>
        private gestorvalores crearInstanciaValor(DataRow row)
        {
            gestorvalores guardar = new gestorvalores();
            guardar.id = (int)row["id"];
            guardar.tabla = FactoriaConexionSqlServer.getNullableString(row["tabla"]);
            guardar.llave = FactoriaConexionSqlServer.getNullableString(row["llave"]);
            guardar.dato = FactoriaConexionSqlServer.getNullableString(row["dato"]);
            guardar.valor = FactoriaConexionSqlServer.getNullableString(row["valor"]);
            return guardar;
        }

        /// <summary>
        /// Builds the insert parameters for a selection. A fresh GUID string is generated on every
        /// call, so two inserts of the same selection object get different rowId values.
        /// </summary>
        private List<Parametro> crearParametrosSeleccion(gestorseleccion seleccion)
        {
            List<Parametro> parametros = new List<Parametro>();

            string rowId = Guid.NewGuid().ToString();

            parametros.Add(new Parametro(DbType.String, "rowId", rowId));
            parametros.Add(new Parametro(DbType.Int32, "idconsulta", seleccion.idconsulta));
            parametros.Add(new Parametro(DbType.String, "filtro", seleccion.filtro));
            parametros.Add(new Parametro(DbType.Int32, "valorId", seleccion.valorId));
            parametros.Add(new Parametro(DbType.String, "valorTexto", seleccion.valorTexto));

            return parametros;
        }
        /// <summary>
        /// Inserts one selection row with a new rowId and returns the integer that
        /// ejecutarConsultaEscritura gives back for the statement.
        /// </summary>
        public int crearSeleccion(string instancia, gestorseleccion seleccion)
        {
            string sql = @"insert into gestorseleccion (rowId, idconsulta, filtro, valorId, valorTexto) values(@rowId, @idconsulta, @filtro, @valorId, @valorTexto) ";

            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosSeleccion(seleccion));
        }
        /// <summary>
        /// Clears the whole selection of one query and filter, whatever valorId or valorTexto each
        /// row holds.
        /// </summary>
        public void borrarSeleccion(string instancia, int idconsulta, string filtro)
        {
            string sql = @"delete from gestorseleccion where idconsulta = @idconsulta and filtro = @filtro ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idconsulta", idconsulta));
            parametros.Add(new Parametro(DbType.String, "filtro", filtro));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }
        /// <summary>
        /// Removes only the rows of this query and filter whose numeric value equals valorId; rows
        /// selected by text are untouched unless they carry the same valorId.
        /// </summary>
        public void borrarSeleccion(string instancia, int idconsulta, string filtro, int valorId)
        {
            string sql = @"delete from gestorseleccion where idconsulta = @idconsulta and filtro = @filtro and valorId = @valorId";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idconsulta", idconsulta));
            parametros.Add(new Parametro(DbType.String, "filtro", filtro));
            parametros.Add(new Parametro(DbType.Int32, "valorId", valorId));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }
        /// <summary>
        /// Text counterpart of the previous overload: removes the rows of this query and filter
        /// whose valorTexto matches exactly.
        /// </summary>
        public void borrarSeleccion(string instancia, int idconsulta, string filtro, string valorTexto)
        {
            string sql = @"delete from gestorseleccion where idconsulta = @idconsulta and filtro = @filtro and valorTexto = @valorTexto";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idconsulta", idconsulta));
            parametros.Add(new Parametro(DbType.String, "filtro", filtro));
            parametros.Add(new Parametro(DbType.String, "valorTexto", valorTexto));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }
        /// <summary>
        /// count(*) always yields one integer row in SQL Server, so the cast to int holds; the null
        /// check returns 0 if the helper gives back no value.
        /// </summary>
        public int obtenerCantidadSeleccionada(string instancia, int idconsulta, string filtro)
        {
            string sql = @"select count(*) from gestorseleccion where idconsulta = @idconsulta and filtro = @filtro ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idconsulta", idconsulta));
            parametros.Add(new Parametro(DbType.String, "filtro", filtro));

            object resultado = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            if (resultado != null)
                return (int)resultado;
            return 0;
        }
        /// <summary>
        /// Lists the selection rows of one query and filter. The rowId column is not read, so the
        /// returned objects carry only the four selected fields.
        /// </summary>
        public List<gestorseleccion> obtenerSeleccion(string instancia, int idconsulta, string filtro)
        {
            List<gestorseleccion> seleccion = new List<gestorseleccion>();

            string sql = @"select idconsulta, filtro, valorId, valorTexto from gestorseleccion where idconsulta = @idconsulta and filtro = @filtro";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idconsulta", idconsulta));
            parametros.Add(new Parametro(DbType.String, "filtro", filtro));

            DataTable datos = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            foreach (DataRow row in datos.Rows)
            {
                gestorseleccion elemento = new gestorseleccion();
                elemento.idconsulta = (int)row["idconsulta"];
                // The direct string cast is safe here because the WHERE clause only matches rows
                // whose filtro equals the parameter, so no NULL filtro reaches this line.
                elemento.filtro = (string)row["filtro"];
                elemento.valorId = FactoriaConexionSqlServer.getNullableInt(row["valorId"]);
                elemento.valorTexto = FactoriaConexionSqlServer.getNullableString(row["valorTexto"]);
                seleccion.Add(elemento);
            }

            return seleccion;
        }

        /// <summary>
        /// Inserts a dashboard and returns its new id. The SET after the INSERT copies
        /// SCOPE_IDENTITY(), the identity created in this same batch, into the output parameter,
        /// which the helper receives separately from the entity's own parameters.
        /// </summary>
        public int crearCuadroMando(string instancia, gestorcuadro objDashboard)
        {
            string sql = @"insert into gestorcuadro (nombre, ruta, publico, codOpe, orden) 
                                values(@nombre, @ruta, @publico, @codOpe, @orden)
                                set @idRetorno = SCOPE_IDENTITY()";

            System.Data.SqlClient.SqlParameter parIdRetorno = new System.Data.SqlClient.SqlParameter();
            parIdRetorno.DbType = DbType.Int32;
            parIdRetorno.ParameterName = "@idRetorno";
            parIdRetorno.Value = 0;
            parIdRetorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, objDashboard.CrearParametros(), parIdRetorno);

            // The output value is only filled after the command runs, so it must be read after the
            // call; Convert.ToInt32 turns the SQL numeric identity into an int.
            return Convert.ToInt32(parIdRetorno.Value);
        }
        public void actualizarCuadroMando(string instancia, gestorcuadro objDashboard)
        {
            string sql = @"update gestorcuadro set 
                                nombre = @nombre, ruta = @ruta, publico = @publico, codOpe = @codOpe, orden = @orden
                                where id = @id";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, objDashboard.CrearParametros());
        }
        /// <summary>
        /// Deletes only the gestorcuadro row; its consultas are removed separately by
        /// EliminarConsultasCuadroMandos and its indicators by borrarIndicador.
        /// </summary>
        public void borrarCuadroMando(string instancia, int id)
        {
            string sql = @"delete from gestorcuadro where id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Appends a filter on the operator code to the shared ConsultaCuadroMandos text and sorts
        /// by orden, using id to break ties so dashboards with equal orden keep a stable order.
        /// </summary>
        public DataTable obtenerCuadroMando(string instancia, int codope)
        {
            string sql = ConsultaCuadroMandos + " where codOpe = @codOpe order by orden, id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codope", codope));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Same shared query filtered by a single id; the result is a DataTable with zero or one
        /// row for the caller to read.
        /// </summary>
        public DataTable buscarCuadroMando(string instancia, int id)
        {
            string sql = ConsultaCuadroMandos + "where id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Loads the MODULOS-type consultas attached to one dashboard, each mapped by
        /// crearInstanciaConsulta.
        /// </summary>
        public List<Modelo.Entidades.consulta> ObtenerConsultasCuadroMandos(string instancia, int idCuadroMandos)
        {
            List<consulta> consultas = new List<consulta>();
            // isnull(orden, 0) makes queries without an order sort as 0, ahead of any positive
            // orden; the text ends with a space so the appended ORDER BY stays a separate token.
            string sql = @"select  consulta.guidConsulta, consulta.idconsulta, idtipogestor, nombre, Codusu, fechaconsulta, tipoconsulta, operacion, 
							campoOrdenacion, basedatos, campoFecha, desde, hasta, periodo, mantenerFecha, 
							isnull(orden, 0) as orden, idcarpeta, 
							operacionAnterior, basedatosAnterior, campoFechaAnterior, desdeAnterior, hastaAnterior, mantenerFechaAnterior, 
							columnaOrden, tipoOrden, idgrupo, desestimarAnno,desde2,hasta2, paneles, anchoH, anchoV, empresas, maximo, 
							favorito, modoConsultaLlamada, idCuadroMandos, verVistaPreviaDocs, objetivoConsulta, etiquetaIndicador1, etiquetaIndicador2, etiquetaIndicador3, etiquetaIndicador4
							from consulta  where tipoconsulta = @tipoConsulta and idCuadroMandos = @idCuadroMandos ";

            sql += "order by orden";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "tipoConsulta", (int)enumTiposConsulta.MODULOS));
            parametros.Add(new Parametro(DbType.Int32, "idCuadroMandos", idCuadroMandos));

            var resultado = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            foreach (DataRow row in resultado.Rows)
            {
                consultas.Add(crearInstanciaConsulta(row));
            }

            return consultas;
        }

        /// <summary>
        /// Returns true when at most one MODULOS consulta exists in the instance and false when
        /// there are two or more. For example, zero or one such row makes the CASE give 1, so the
        /// method returns true and also deletes any dashboard named Nuevo; three rows give 0 and
        /// nothing is deleted.
        /// </summary>
        public bool ComprobarActualizarCuadroMandos(string instancia)
        {
            // The enum value is formatted into the SQL text as an integer, so this statement runs
            // without parameters.
            string sql = string.Format(@"select case when count(*)  > 1 then 0 else 1 end
								from consulta
								where tipoconsulta = {0}", (int)enumTiposConsulta.MODULOS);

            var resultado = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql);
            // An empty or NULL scalar is treated as needing the update, but it returns before the
            // delete below, so in that case no dashboard is removed.
            if (resultado == null || resultado == DBNull.Value) return true;

            var bActualizar = Convert.ToInt16(resultado) == 1;

            //El cuadro de mandos Nuevo debe desaparecer, pues es completamente obsoleto.
            if (bActualizar)
            {
                sql = @"DELETE FROM gestorcuadro WHERE nombre = 'Nuevo'";
                FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql);
            }

            return bActualizar;
        }

        /// <summary>
        /// Deletes every consulta linked to the given dashboard id, whatever its tipoconsulta,
        /// unlike ObtenerConsultasCuadroMandos which reads only MODULOS rows.
        /// </summary>
        public void EliminarConsultasCuadroMandos(string instancia, int id)
        {
            string sql = @"delete from consulta where idCuadroMandos = @idCuadroMandos";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idCuadroMandos", id));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Returns the highest orden among the operator's dashboards, not that value plus one. With
        /// orders 1, 3 and 2 the result is 3.
        /// </summary>
        public int ObtenerOrdenMaximoCuadroMandos(string instancia, int codope)
        {
            int siguienteOrden = 0;

            string sql = @"select max(orden) as orden from gestorcuadro where codope = @codOpe ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codOpe", codope));

            DataTable select = FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
            if (select.Rows.Count > 0)
            {
                // max() without GROUP BY always returns one row, holding NULL when the operator
                // has no dashboards, so the ?? turns that case into 0.
                siguienteOrden = FactoriaConexionSqlServer.getNullableInt(select.Rows[0]["orden"]) ?? 0;
            }

            return siguienteOrden;
        }

        private List<Parametro> crearParametrosIndicador(gestorindicador objIndicador)
        {
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", objIndicador.id));
            parametros.Add(new Parametro(DbType.Int32, "idCuadro", objIndicador.idCuadro));
            parametros.Add(new Parametro(DbType.Int32, "idConsulta", objIndicador.idConsulta));
            parametros.Add(new Parametro(DbType.Int32, "idResumen", objIndicador.idResumen));
            parametros.Add(new Parametro(DbType.String, "nombre", objIndicador.nombre));
            parametros.Add(new Parametro(DbType.Int32, "orden", objIndicador.orden));
            parametros.Add(new Parametro(DbType.String, "descripcion", objIndicador.descripcion));
            // fecha is sent as a string parameter, so its format is whatever text the indicator
            // object holds.
            parametros.Add(new Parametro(DbType.String, "fecha", objIndicador.fecha));
            parametros.Add(new Parametro(DbType.String, "filtro", objIndicador.filtro));
            parametros.Add(new Parametro(DbType.String, "formato", objIndicador.formato));
            parametros.Add(new Parametro(DbType.String, "activacion", objIndicador.activacion));
            parametros.Add(new Parametro(DbType.String, "campoDato", objIndicador.campoDato));

            return parametros;
        }

        /// <summary>
        /// Inserts an indicator and returns its new id through the same SCOPE_IDENTITY output
        /// pattern used by crearCuadroMando, reading the value only after the command has run.
        /// </summary>
        public int crearIndicador(string instancia, gestorindicador objIndicador)
        {
            string sql = @"insert into gestorindicador (idCuadro, idConsulta, idResumen, nombre, descripcion, fecha, filtro, 
                               formato, activacion, orden, campoDato) 
                               values(@idCuadro, @idConsulta, @idResumen, @nombre, @descripcion, @fecha, @filtro, 
                               @formato, @activacion, @orden, @campoDato)
                               set @idRetorno = SCOPE_IDENTITY()";

            System.Data.SqlClient.SqlParameter parIdRetorno = new System.Data.SqlClient.SqlParameter();
            parIdRetorno.DbType = DbType.Int32;
            parIdRetorno.ParameterName = "@idRetorno";
            parIdRetorno.Value = 0;
            parIdRetorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosIndicador(objIndicador), parIdRetorno);

            return Convert.ToInt32(parIdRetorno.Value);
        }
        /// <summary>
        /// Overwrites every indicator column, including idCuadro, so an indicator can be moved to
        /// another dashboard; the object's id chooses the row.
        /// </summary>
        public void actualizarIndicador(string instancia, gestorindicador objIndicador)
        {
            string sql = @"update gestorindicador set 
                                idCuadro = @idCuadro, idConsulta = @idConsulta, idResumen = @idResumen, nombre = @nombre,
                                descripcion = @descripcion, fecha = @fecha, filtro = @filtro, formato = @formato, 
                                activacion = @activacion, orden = @orden, campoDato = @campoDato
                                where id = @id";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, crearParametrosIndicador(objIndicador));
        }

        /// <summary>
        /// Changes only the orden column of one indicator, leaving every other field as stored.
        /// </summary>
        public void actualizarOrdenIndicador(string instancia, int idIndicador, int orden)
        {
            string sql = @"update gestorindicador set orden = @orden
                                where id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idIndicador));
            parametros.Add(new Parametro(DbType.Int32, "orden", orden));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Removes a single indicator by id; its dashboard and linked rows are not touched.
        /// </summary>
        public void borrarIndicador(string instancia, int id)
        {
            string sql = @"delete from gestorindicador where id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Runs the shared consultaIndicadores text with no parameters, returning indicators of
        /// every dashboard.
        /// </summary>
        public DataTable obtenerIndicadores(string instancia)
        {
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), consultaIndicadores);
        }

        /// <summary>
        /// Lists one dashboard's indicators with the dashboard name as nombrecuadro and the summary
        /// text as resumen, sorted by the indicator's orden. Because both joins are inner joins, an
        /// indicator without a matching gestorcuadro or gestorresumen row is left out of the
        /// result.
        /// </summary>
        public DataTable obtenerIndicadores(string instancia, int idCuadro)
        {
            string sql = @"select gestorindicador.id, idCuadro, idConsulta, idResumen, gestorindicador. nombre, descripcion, fecha, 
                                        filtro, formato, activacion,
                                        gestorcuadro.nombre as nombrecuadro, gestorresumen.texto as resumen,
                                        gestorindicador.orden, campoDato
                                        from gestorindicador
                                        inner join gestorcuadro on gestorindicador.idCuadro = gestorcuadro.id 
                                        inner join gestorresumen on gestorindicador.idResumen = gestorresumen.id where idCuadro = @idCuadro order by gestorindicador.orden";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idCuadro", idCuadro));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }

        /// <summary>
        /// Reads one indicator's own columns without joins, so it is found even if its dashboard or
        /// summary row no longer exists; the DataTable holds zero or one row.
        /// </summary>
        public DataTable buscarIndicador(string instancia, int id)
        {
            string sql = @"select id, idCuadro, idConsulta, idResumen, nombre, descripcion, fecha, filtro, formato, activacion, orden, campoDato
                                from gestorindicador
                                where id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(Modelo.Configuracion.ObtenerConfiguracion.getConexionTablaComun(instancia), sql, parametros);
        }
    }
}
