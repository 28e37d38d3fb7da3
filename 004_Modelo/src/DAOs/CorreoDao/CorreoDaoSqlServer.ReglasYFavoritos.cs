/*
 * Reads and writes mail rules and their conditions, an operator's favourite and unwanted
 * addresses, and message templates, and looks up one stored message by its message id. Every
 * method builds a SQL string plus a list of named Parametro values and runs it on the instance's
 * common-table connection: the read helper returns a DataTable, and the write helper returns the
 * affected row count and can fill an output SqlParameter. Inserts end with SET ... =
 * SCOPE_IDENTITY() so the new row's id comes back through that output parameter. Rule updates and
 * deletes, and template deletes, throw InstanceNotFoundException when no row changed, while
 * condition and favourite writes do not check the count.
 */
using System;
using System.Security;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using Modelo.Utilidades;
using Modelo.DAOs.Factorias;
using Modelo.Configuracion;
using System.Management.Instrumentation;
using Modelo.Entidades;
using LumiSoft.Net.Log;

namespace Modelo.DAOs.CorreoDao
{
    public partial class CorreoDaoSqlServer
    {
        /// <summary>
        /// Finds a stored message by its message id, optionally narrowed by operator, by a null
        /// msgUidl, by excluding sent mail and by account line; an icodope of -1 means no operator
        /// filter. Returns the first matching row parsed by parsearMensaje, or null when nothing
        /// matches.
        /// </summary>
        public Modelo.Entidades.mail buscarMensajePorMensajeId(String instancia, int icodope, String mensajeid, bool msgUidlNull,
            bool ignorarCorreosEnEnviados, int? iLineaCuenta = null)
        {
            // Each optional fragment ends in AND so the fixed mensajeid clause always closes the
            // chain; e.g. icodope 5 and msgUidlNull false give "WHERE operador = @operador AND
            // mensajeid LIKE @mensajeid". The message id goes to LIKE as given, so any wildcard
            // characters it holds act as patterns.
            String consulta = consultaBuscarMensaje + "FROM mail WHERE " +
                              (icodope != -1 ? " operador = @operador AND " : "") + " " +
                              (msgUidlNull ? " msgUidl IS NULL AND " : "") +
                              " mensajeid LIKE @mensajeid";

            List<Parametro> listaParametros = new List<Parametro>();
            // The operator parameter is bound only when its clause was added, so the parameter
            // list always matches the query text.
            if (icodope != -1) listaParametros.Add(new Parametro(DbType.Int32, "operador", icodope));
            listaParametros.Add(new Parametro(DbType.String, "mensajeid", mensajeid));

            if (ignorarCorreosEnEnviados)
            {
                // The mask is the numeric value of Propio written into the SQL, and the compared
                // value is Enviado, so rows whose tipo, masked by the Propio bits, equals Enviado
                // are left out.
                consulta += string.Format(" and tipo&{0}<>@tipo", (int) Modelo.Entidades.mail.TiposMail.Propio);
                listaParametros.Add(new Parametro(DbType.Int32, "tipo", (int) Modelo.Entidades.mail.TiposMail.Enviado));
            }

            if (iLineaCuenta.HasValue)
            {
                // ISNULL swaps a null column for the parameter itself, so rows with no iCodope or
                // iLinea still match, and rows that have a value must equal the arguments. Because
                // @iCodope is bound to icodope even when it is -1, in that case only rows with a
                // null or -1 iCodope pass this clause.
                consulta += " AND ISNULL(iCodope, @iCodope) = @iCodope AND ISNULL(iLinea, @iLineaCuenta) = @iLineaCuenta";
                listaParametros.Add(new Parametro(DbType.Int32, "iCodope", icodope));
                listaParametros.Add(new Parametro(DbType.Int32, "iLineaCuenta", iLineaCuenta));
            }

            DataTable tbl = FactoriaConexionSqlServer.ejecutarConsultaLectura(
                ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, listaParametros);
            // The query has no ORDER BY, so when several rows match, the server decides which one
            // comes first and is returned.
            if (tbl.Rows.Count >= 1)
            {
                return parsearMensaje(tbl.Rows[0]);
            }

            return null;
        }
        
        /// <summary>
        /// Returns every column of the operator's rules in ascending orden, the order that
        /// crearRegla, subirRegla and bajarRegla place them in.
        /// </summary>
        public DataTable obtenerReglas(String instancia, int codOperador)
        {
            String consulta = "SELECT * FROM reglasmail WHERE idoperador = @codOperador ORDER BY orden ASC";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codOperador", codOperador));

            DataTable tbl = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);

            return tbl;
        }

        /// <summary>
        /// Shared by crearRegla and actualizarRegla so both statements bind the same parameter
        /// names; the aplicarA enum is cast to short to fit its Int16 parameter.
        /// </summary>
        private List<Parametro> crearParametrosRegla(reglasmail regla)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", regla.id));
            parametros.Add(new Parametro(DbType.Int32, "idoperador", regla.idoperador));
            parametros.Add(new Parametro(DbType.Int32, "idcondicion", regla.idcondicion));
            parametros.Add(new Parametro(DbType.String, "condicion", regla.condicion));
            parametros.Add(new Parametro(DbType.Int32, "idaccion", regla.idaccion));
            parametros.Add(new Parametro(DbType.String, "idFolder", regla.idFolder));
            parametros.Add(new Parametro(DbType.String, "emails", regla.emails));
            parametros.Add(new Parametro(DbType.String, "nombreRegla", regla.nombreRegla));
            parametros.Add(new Parametro(DbType.Boolean, "habilitada", regla.habilitada));
            parametros.Add(new Parametro(DbType.Int32, "orden", regla.orden));
            parametros.Add(new Parametro(DbType.Int16, "opcionAccion", regla.opcionAccion));
            parametros.Add(new Parametro(DbType.Int16, "opcion2Accion", regla.opcion2Accion));
            parametros.Add(new Parametro(DbType.Int16, "opcionTrabajadorAccion", regla.opcionTrabajadorAccion));
            parametros.Add(new Parametro(DbType.Int16, "aplicarA", (short)regla.aplicarA));
            return parametros;
        }

        public int crearRegla(String instancia, reglasmail regla)
        {
            // Places a new rule after the operator's existing ones: e.g. orden values 1, 2 and 5
            // give MAX 5, so the new rule gets 6. The read and the insert are separate calls.
            String consulta = "SELECT MAX(orden) as 'maxcodigo' FROM reglasmail WHERE idoperador = @idoperador";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idoperador", regla.idoperador));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            // MAX over no rows still returns one row holding NULL, so Rows[0] exists and the
            // DBNull check turns an operator with no rules into orden 1. The value is written back
            // onto the caller's regla object before the insert.
            regla.orden = (tabla.Rows[0]["maxcodigo"] is DBNull ? 0 : (int)tabla.Rows[0]["maxcodigo"]) + 1;

            // The INSERT and the SET run as one batch, so SCOPE_IDENTITY returns the id generated
            // by this insert and not by another scope.
            consulta = "INSERT INTO reglasmail (idoperador, idcondicion, condicion, idaccion, idFolder, emails, nombreRegla, habilitada, orden, opcionAccion, opcion2Accion, opcionTrabajadorAccion, aplicarA)" +
            " VALUES (@idoperador, @idcondicion, @condicion, @idaccion, @idFolder, @emails, @nombreRegla, @habilitada, @orden, @opcionAccion, @opcion2Accion, @opcionTrabajadorAccion, @aplicarA)" +
            " SET @retorno = SCOPE_IDENTITY()";

            // The output parameter starts at 0; after the write it holds the new rule id, which is
            // converted and returned.
            SqlParameter parametroOut = new SqlParameter();
            parametroOut.DbType = DbType.Int32;
            parametroOut.ParameterName = "@retorno";
            parametroOut.Value = 0;
            parametroOut.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosRegla(regla), parametroOut);
            return Convert.ToInt32(parametroOut.Value);
        }

        public void actualizarRegla(String instancia, reglasmail regla)
        {
            // Overwrites every column, including idoperador and orden, from the object, matching
            // the row by id; the caller must pass a fully loaded rule or the unset fields
            // overwrite the stored ones.
            String consulta = "UPDATE reglasmail " +
                              "SET idoperador = @idoperador, idcondicion = @idcondicion, condicion = @condicion, idaccion = @idaccion, idFolder = @idFolder, emails = @emails, nombreRegla = @nombreRegla, " +
                              "habilitada = @habilitada, orden = @orden, opcionAccion = @opcionAccion,  opcion2Accion = @opcion2Accion, opcionTrabajadorAccion = @opcionTrabajadorAccion, aplicarA = @aplicarA " +
                              "WHERE id = @id";

            // Zero affected rows means no rule has that id, reported as InstanceNotFoundException.
            int filAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, crearParametrosRegla(regla));

            if (filAfectadas < 1) throw new InstanceNotFoundException(regla.id.ToString() + " reglasmail");
        }

        /// <summary>
        /// Loads one rule by id and throws InstanceNotFoundException when it is missing, unlike the
        /// template lookups, which return null.
        /// </summary>
        public reglasmail buscarRegla(String instancia, int id)
        {
            String consulta = "SELECT id, idoperador, idcondicion, condicion, idaccion, idFolder, emails, nombreRegla, habilitada, orden, opcionAccion, opcion2Accion, opcionTrabajadorAccion, aplicarA " +
                              "FROM reglasmail WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable tbl = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            if (tbl.Rows.Count < 1) throw new InstanceNotFoundException(id.ToString() + " reglasmail");

            DataRow fila = tbl.Rows[0];
            // Nullable int columns go through getNullableInt, and text columns use ToString, so a
            // DBNull becomes an empty string. The Convert calls on habilitada, orden, the option
            // columns and aplicarA throw on DBNull, so those columns must hold values.
            reglasmail regla = new reglasmail
            {
                id = id,
                idoperador = FactoriaConexionSqlServer.getNullableInt(fila["idoperador"]),
                idcondicion = FactoriaConexionSqlServer.getNullableInt(fila["idcondicion"]),
                condicion = fila["condicion"].ToString(),
                idaccion = FactoriaConexionSqlServer.getNullableInt(fila["idaccion"]),
                idFolder = fila["idFolder"].ToString(),
                emails = fila["emails"].ToString(),
                nombreRegla = fila["nombreRegla"].ToString(),
                habilitada = Convert.ToBoolean(fila["habilitada"]),
                orden = Convert.ToInt32(fila["orden"]),
                opcionAccion = Convert.ToInt16(fila["opcionAccion"]),
                opcion2Accion = Convert.ToInt16(fila["opcion2Accion"]),
                opcionTrabajadorAccion = Convert.ToInt16(fila["opcionTrabajadorAccion"]),
                aplicarA = (reglasmail.enumAplicarA)Convert.ToInt16(fila["aplicarA"])
            };
            return regla;
        }

        /// <summary>
        /// Removes only the reglasmail row; the rule's rows in condicionesreglasmail are deleted by
        /// borrarCondicionesRegla. Throws when no rule has that id.
        /// </summary>
        public void borrarRegla(String instancia, int id)
        {
            String consulta = "DELETE reglasmail WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            if (filasAfectadas < 1) throw new InstanceNotFoundException(id.ToString() + " reglasmail");
        }

        /// <summary>
        /// Changes only the habilitada flag of one rule, leaving its order and conditions as they
        /// are; throws when the id is unknown.
        /// </summary>
        public void habilitarRegla(String instancia, int idRegla, bool habilitar)
        {
            String consulta = "UPDATE reglasmail SET habilitada = @habilitada WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idRegla));
            parametros.Add(new Parametro(DbType.Boolean, "habilitada", habilitar));

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            if (filasAfectadas < 1) throw new InstanceNotFoundException(idRegla.ToString() + " reglasmail");

        }
        
        /// <summary>
        /// Moves a rule earlier in obtenerReglas' ascending order by lowering its orden by one,
        /// e.g. 3 becomes 2. Only this row changes; any other rule holding that orden keeps it.
        /// </summary>
        public void subirRegla(String instancia, int idRegla)
        {
            String consulta = "UPDATE reglasmail SET orden = orden - 1  WHERE id = @idRegla";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idRegla", idRegla));

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            if (filasAfectadas < 1) throw new InstanceNotFoundException(idRegla.ToString() + " reglasmail");
        }

        /// <summary>
        /// Mirror of subirRegla: raises orden by one, e.g. 3 becomes 4, moving the rule later. No
        /// other row is adjusted.
        /// </summary>
        public void bajarRegla(String instancia, int idRegla)
        {
            String consulta = "UPDATE reglasmail SET orden = orden + 1  WHERE id = @idRegla";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idRegla", idRegla));

            int filasAfectadas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            if (filasAfectadas < 1) throw new InstanceNotFoundException(idRegla.ToString() + " reglasmail");
        }

        /// <summary>
        /// Adds one condition row linked to a rule by idregla. No id is returned and the affected
        /// row count is not checked.
        /// </summary>
        public void crearCondicionRegla(String instancia, condicionesreglasmail condicion)
        {
            String consulta = "INSERT INTO condicionesreglasmail (idregla, idcondicion, condicion) VALUES (@idregla, @idcondicion, @condicion) ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idregla", condicion.idregla));
            parametros.Add(new Parametro(DbType.Int32, "idcondicion", condicion.idcondicion));
            parametros.Add(new Parametro(DbType.String, "condicion", condicion.condicion));
           
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// Deletes every condition of the rule; a rule with no conditions deletes nothing and
        /// raises no error.
        /// </summary>
        public void borrarCondicionesRegla(String instancia, int idregla)
        {
            String consulta = "DELETE condicionesreglasmail WHERE idregla = @idregla ";
            
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idregla", idregla));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }
        
        /// <summary>
        /// Returns the rule's conditions in ascending id order.
        /// </summary>
        public DataTable obtenerCondicionesRegla(String instancia, int idregla)
        {
            String consulta = "SELECT id, idregla, idcondicion, condicion FROM condicionesreglasmail WHERE idregla = @idregla ORDER BY id ASC";
            
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idregla", idregla));

            DataTable tbl = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            
            return tbl;
        }
        

        /// <summary>
        /// Obtiene los correos favoritos del operador
        /// </summary>
        public DataTable obtenerFavoritos(String instancia, int codOpe, bool nodeseado)
        {
            // The same table holds both lists, and nodeseado picks between the favourite and the
            // unwanted addresses; results come back sorted by address.
            string consulta = "SELECT correo,id FROM mailfavoritos WHERE CodOpe = @CodOpe AND nodeseado = @nodeseado ORDER BY correo ASC";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "CodOpe", codOpe));
            parametros.Add(new Parametro(DbType.Boolean, "nodeseado", nodeseado));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// Crea un correo favorito del operador
        /// </summary>
        public int crearFavorito(String instancia, int codOpe, string correo, bool nodeseado)
        {
            // The verbatim part keeps its newline and spaces, which SQL ignores; the trailing SET
            // hands the new row id to the @id output parameter.
            string consulta = @"INSERT INTO mailfavoritos 
                                   (CodOpe, correo, nodeseado) " +
                              "VALUES " +
                                   "(@CodOpe, @correo, @nodeseado) " +
                              "SET @id = SCOPE_IDENTITY() ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "CodOpe", codOpe));
            parametros.Add(new Parametro(DbType.String, "correo", correo));
            parametros.Add(new Parametro(DbType.Boolean, "nodeseado", nodeseado));

            SqlParameter parametroOut = new SqlParameter();
            parametroOut.DbType = DbType.Int32;
            parametroOut.ParameterName = "@id";
            parametroOut.Value = 0;
            parametroOut.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros, parametroOut);

            return Convert.ToInt32(parametroOut.Value);
        }
        /// <summary>
        /// Elimina un correo favorito del operador
        /// </summary>
        public void eliminarFavorito(String instancia, int codOpe, string correo, bool? nodeseado)
        {
            // With nodeseado null, the address is removed from both lists, because no nodeseado
            // filter is added.
            string consulta = "DELETE mailfavoritos WHERE CodOpe = @CodOpe AND correo = @correo " + (nodeseado.HasValue ? " AND nodeseado = @nodeseado" : "");
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "CodOpe", codOpe));
            parametros.Add(new Parametro(DbType.String, "correo", correo));
            // Bound only when the matching clause was appended, so the query and its parameters
            // stay in step.
            if (nodeseado.HasValue)
                parametros.Add(new Parametro(DbType.Int32, "nodeseado", nodeseado));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// Elimina un correo favorito del operador
        /// </summary>
        public void eliminarFavorito(String instancia, int id)
        {
            // Deletes by row id without checking the count, so an unknown id quietly does nothing.
            String consulta = "DELETE mailfavoritos WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
        }

        /// <summary>
        /// Obtiene las plantillas del operador
        /// </summary>
        /// <param name="operador">Código del operador</param>
        public DataTable obtenerPlantillas(String instancia, int operador, String grupo, bool emailer)
        {
            
            // The emailer flag picks the table. The emailer query has no operator filter and uses
            // WHERE 1 = 1 so later AND fragments have something to join. The other query returns
            // shared templates, whose operador is -1, together with the operator's own.
            String consulta;
            if (emailer)
                consulta = "SELECT id, nombre, asunto, texto, ubicacion, operador, grupo, favorito FROM mailplantillasemailer WHERE 1 = 1 ";
            else
                consulta = "SELECT id, nombre, ubicacion, operador, asunto, texto, grupo, favorito FROM mailplantillas WHERE (operador = -1 OR operador = @operador) ";
            
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "operador", operador));

            // A null, empty or "0" group means no group filter; any other value is matched with
            // LIKE, so wildcard characters in it act as patterns.
            if (String.IsNullOrEmpty(grupo) || (grupo == "0"))
                consulta += "";
            else
            {
                consulta += " AND grupo LIKE @grupo";
                parametros.Add(new Parametro(DbType.String, "grupo", grupo));
            }

            // The ORDER BY is appended last so it follows any group filter.
            consulta += " ORDER BY nombre ASC";

            DataTable tbl = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            return tbl;
        }

        /// <summary>
        /// Obtiene las plantillas recientes del operador
        /// </summary>
        public DataTable obtenerPlantillasRecientes(String instancia, int operador, List<int> plantillasRecientes, bool emailer)
        {
            
            // Uses the same two base queries as obtenerPlantillas and adds an id filter instead of
            // a group filter.
            String consulta;
            if (emailer)
                consulta = "SELECT id, nombre, asunto, texto, ubicacion, operador, grupo, favorito FROM mailplantillasemailer WHERE 1 = 1 ";
            else
                consulta = "SELECT id, nombre, ubicacion, operador, asunto, texto, grupo, favorito FROM mailplantillas WHERE (operador = -1 OR operador = @operador) ";
            
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "operador", operador));

            if (plantillasRecientes.Count > 0)
            {
                // The ids are joined into the SQL text, e.g. 4, 9 and 12 give " AND id in
                // (4,9,12)". An empty list adds no filter, so every template of the base query is
                // returned, not none.
                String idsCSV = String.Join(",", plantillasRecientes.ToArray());
                consulta = consulta + " AND id in (" + idsCSV + ")";
            }

            consulta = consulta + " ORDER BY nombre ASC";

            DataTable tbl = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            return tbl;
        }

        /// <summary>
        /// Crea una plantilla
        /// </summary>
        /// <returns>Id de la plantilla creada</returns>
        public int crearPlantilla(string instancia, mailplantillas plantilla, bool emailer)
        {
            // Both tables take the same column set, so one parameter list serves either;
            // SCOPE_IDENTITY in the same batch returns the id of the inserted row.
            string consulta = @"INSERT INTO " + (emailer ? "mailplantillasemailer" : "mailplantillas") + @" (nombre, operador, grupo, asunto, texto, ubicacion, favorito) " +
                 "VALUES (@nombre, @operador, @grupo, @asunto, @texto, @ubicacion, @favorito) " +
                 "SET @id = SCOPE_IDENTITY()";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", plantilla.nombre));
            parametros.Add(new Parametro(DbType.Int32, "operador", plantilla.operador));
            parametros.Add(new Parametro(DbType.String, "grupo", plantilla.grupo));
            parametros.Add(new Parametro(DbType.String, "asunto", plantilla.asunto));
            parametros.Add(new Parametro(DbType.String, "texto", plantilla.texto));
            parametros.Add(new Parametro(DbType.String, "ubicacion", plantilla.ubicacion));
            parametros.Add(new Parametro(DbType.Boolean, "favorito", plantilla.favorito));

            SqlParameter parametroOut = new SqlParameter();
            parametroOut.DbType = DbType.Int32;
            parametroOut.ParameterName = "@id";
            parametroOut.Value = 0;
            parametroOut.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros, parametroOut);
            return Convert.ToInt32(parametroOut.Value);
        }


        /// <summary>
        /// Elimina una plantilla
        /// </summary>
        public void eliminarPlantilla(String instancia, int id, bool emailer)
        {
            // The table name is reused in the exception message, so a missing id reports which
            // table was searched.
            string nombreTabla = emailer ? "mailplantillasemailer" : "mailplantillas";
            string consulta = "DELETE " + nombreTabla + " WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            int filas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            // Zero deleted rows means no template had that id in the chosen table.
            if (filas == 0) throw new InstanceNotFoundException(id.ToString() + " " + nombreTabla);
        }

        /// <summary>
        /// Returns null for an unknown id instead of throwing; mailplantillas.FromDataRow maps all
        /// the columns that SELECT * brings back.
        /// </summary>
        public mailplantillas obtenerPlantilla(String instancia, int idPlantilla, bool emailer)
        {
            string consulta = "SELECT * FROM " + (emailer ? "mailplantillasemailer" : "mailplantillas") + " WHERE id = @id ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idPlantilla));

            DataTable tbl = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            return tbl.Rows.Count > 0 ? mailplantillas.FromDataRow(tbl.Rows[0]) : null;
        }

        /// <summary>
        /// Matches the name exactly with =, not LIKE. With no ORDER BY, when several templates
        /// share a name, the row the server returns first is used; null when none match.
        /// </summary>
        public mailplantillas buscarPlantilla(String instancia, String nombrePlantilla, bool emailer)
        {
            string consulta = "SELECT * FROM " + (emailer ? "mailplantillasemailer" : "mailplantillas") + " WHERE nombre = @nombre ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", nombrePlantilla));

            DataTable tbl = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionTablaComun(instancia), consulta, parametros);
            return tbl.Rows.Count > 0 ? mailplantillas.FromDataRow(tbl.Rows[0]) : null;
        }
    }
}
