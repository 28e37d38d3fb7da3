/*
 * Gives projects and their related records (actuaciones, estados, predefinidos, categorías and
 * logs) a service layer that sends each call to one SQL Server DAO and turns the DataTable rows it
 * returns into entity objects. Each try block in the class follows the same pattern: it calls the
 * DAO with the instancia and numEmpresa pair, and on any exception it records the full exception
 * text through LogManager under that instancia, then throws a new Exception that carries only a
 * fixed Spanish message. Lookups map the first row or return null. Lists come back as raw
 * DataTables, except categories, which are mapped into a List. Marking a project deleted, and
 * deleting it together with its actuaciones, chain these methods in a fixed order.
 */
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace Modelo.Servicios.ServicioProyectos {
    public class ServicioProyectos {
        /// <summary>
        /// This DAO reference is read from the factory property once, when the service object is
        /// constructed, and every method in the class goes through it.
        /// </summary>
        private Modelo.DAOs.ProyectosDao.ProyectosDaoSqlServer proyectosDao = Modelo.Factorias.FactoriaDAOs.ProyectosDaoSqlServer;

        //
        // PROYECTOS
        //

        public int crearProyecto(string instancia, int numEmpresa, proyecto p) {
            try {
                // The DAO's return value is written back into p.id before it is returned, so the
                // caller's object carries the new key as well as the return value.
                p.id = proyectosDao.crear(instancia, numEmpresa, p);
                return p.id;
            }
            catch (Exception e) {
                // e.ToString() includes the exception type, message and stack trace, and is logged
                // as ERROR with an empty final argument. The replacement exception is built
                // without an inner exception, so callers see only the fixed text and the detail is
                // kept only in the log.
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al crear un proyecto");
            }
        }

        /// <summary>
        /// Writes the entity as it is and returns nothing. marcarProyectoEliminado relies on this
        /// to save a row it has just read and changed.
        /// </summary>
        public void actualizarProyecto(string instancia, int numEmpresa, proyecto p) {
            try {
                proyectosDao.actualizar(instancia, numEmpresa, p);
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un proyecto");
            }
        }

        public proyecto buscarProyecto(string instancia, int numEmpresa, int id) {
            try {
                proyecto p = null;

                DataTable tabla = proyectosDao.buscar(instancia, numEmpresa, id);
                // Only the first row is mapped, and any further rows for the same id are ignored.
                // With zero rows p stays null and null is returned; no exception is thrown.
                if (tabla.Rows.Count > 0)
                    p = obtenerInstanciaProyecto(tabla.Rows[0]);

                return p;
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar un proyecto");
            }
        }

        public void marcarProyectoEliminado(string instancia, int numEmpresa, int id) {
            try {
                // This is a read-modify-write: the full row is loaded, two fields are changed, and
                // the whole object is written back, so every other column keeps the value just
                // read. If no project has this id, buscarProyecto returns null and the next line
                // throws a NullReferenceException, which the catch below turns into the generic
                // message.
                proyecto p = buscarProyecto(instancia, numEmpresa, id);
                p.eliminado = true;
                // DateTime.Now is the server's local time, not UTC.
                p.fechaeliminado = DateTime.Now;
                actualizarProyecto(instancia, numEmpresa, p);
            }
            catch (Exception e) {
                // When the failure came from buscarProyecto or actualizarProyecto, that method has
                // already logged its own exception. The same failure therefore appears twice in
                // the log: once with the real exception and once with that method's generic
                // replacement.
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al marcar un proyecto como eliminado");
            }
        }

        public void eliminarProyecto(string instancia, int numEmpresa, int id, bool eliminarActuaciones) {
            try {
                // With eliminarActuaciones false, the related actuaciones are left in place and
                // only the DAO delete below runs.
                if (eliminarActuaciones) {
                    // Eliminar las actuaciones de actuacionesclientes
                    DataTable tabla = obtenerActuaciones(instancia, numEmpresa, id);
                    foreach (DataRow fila in tabla.Rows) {
                        // Each row is mapped only to read icodcli, fechaact and lineaact, the
                        // three values passed to ServicioHistorial to pick the client actuación to
                        // remove. The final false argument is passed unchanged for every row.
                        proyectoseg a = obtenerInstanciaActuacion(fila);
                        Modelo.Factorias.Servicios.ServicioHistorial.borrarActuacionCliente(instancia, numEmpresa,
                            a.icodcli, a.fechaact, a.lineaact, false);
                    }
                }
                // The project row is deleted only after the loop finishes. If any client actuación
                // deletion throws, the loop stops and the project stays. Actuaciones already
                // deleted stay deleted, because nothing here groups the calls in a transaction.
                proyectosDao.eliminar(instancia, numEmpresa, id);
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al eliminar un proyecto definitivamente");
            }
        }

        public DataTable obtenerProyectosCliente(string instancia, int numEmpresa, int icodcli) {
            // Calls the four-argument overload with an empty estados string; how an empty filter
            // is treated is left to the DAO.
            return obtenerProyectosCliente(instancia, numEmpresa, icodcli, "");
        }

        public DataTable obtenerProyectosCliente(string instancia, int numEmpresa, int icodcli, string estados) {
            try {
                return proyectosDao.obtenerProyectosCliente(instancia, numEmpresa, icodcli, estados);
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener los proyectos de un cliente");
            }
        }


        /// <summary>
        /// Builds a proyecto from one result row by column name, so every column named here must
        /// exist in the row's table or the indexer throws ArgumentException. The required columns
        /// id, icodcli and dfecha go through Convert, which throws on DBNull; the optional ones go
        /// through the FactoriaConexionSqlServer getNullable helpers. The method has no try block,
        /// so its exceptions surface in the calling method's catch.
        /// </summary>
        private proyecto obtenerInstanciaProyecto(DataRow fila) {
            proyecto p = new proyecto();
            p.id = Convert.ToInt32(fila["id"]);
            p.icodcli = Convert.ToInt32(fila["icodcli"]);
            p.dfecha = Convert.ToDateTime(fila["dfecha"]);
            p.icodcon = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["icodcon"]);
            p.icodusu = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["icodusu"]);
            p.icodpro = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["icodpro"]);
            p.estado = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["estado"]);
            p.etapa = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["etapa"]);
            p.tipo = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["tipo"]);
            p.codigo = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["codigo"]);
            p.fechaestado = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaestado"]);
            p.descripcion = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            p.notas = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["notas"]);
            p.grupousuario = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["grupousuario"]);
            p.canal = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["canal"]);
            p.prioridad = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["prioridad"]);
            p.eliminado = DAOs.Factorias.FactoriaConexionSqlServer.getNullableBool(fila["eliminado"]);
            p.fechaeliminado = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaeliminado"]);
            p.puntuacion = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDecimal(fila["puntuacion"]);
            p.fechaalta = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaalta"]);
            p.fechaactualizado = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaactualizado"]);
            p.idCategoria = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["idCategoria"]);
            p.tiempopromedio = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["tiempopromedio"]);
            p.tiempomaximo = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["tiempomaximo"]);
            p.tiempoencurso = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["tiempoencurso"]);
            p.idProyectopredefinido = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["idProyectopredefinido"]);
            p.fechaCorreo = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaCorreo"]);
            p.fechaInicio = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaInicio"]);
            p.numActuaciones = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["numActuaciones"]);
            p.ultimoUsuario = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["ultimoUsuario"]);
            p.fechaCorreo = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaCorreo"]);
            p.valoracion = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["valoracion"]);
            p.opinion = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["opinion"]);
            // modusu and esProducto are unboxed with direct casts, which throw
            // InvalidCastException unless the column holds exactly an int or a bool. A DBNull or
            // another numeric type, such as a smallint, fails here.
            p.modusu = (int) fila["modusu"];
            p.esProducto = (bool) fila["esProducto"];
            // Calling ToString on a DBNull value returns an empty string, so tipoStory, fase and
            // version are never null but may be empty.
            p.tipoStory = fila["tipostory"].ToString();
            p.fase = fila["fase"].ToString();
            p.version = fila["version"].ToString();
            p.votos = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["votos"]);
            p.fechacierreprevista = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechacierreprevista"]);
            p.postit = DAOs.Factorias.FactoriaConexionSqlServer.getNullableBool(fila["postit"]);
            return p;
        }

        public int proximoId(string instancia, int numEmpresa) {
            try {
                // Returns the value the DAO computes. crearProyecto does not call this method; it
                // takes its id from the DAO's crear result.
                return proyectosDao.proximoId(instancia, numEmpresa);
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Modelo.Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener el maximo id de proyectos");
            }
        }

        public void añadirTiempoEnCursoProyecto(string instancia, int numEmpresa, int idProyecto, int segundos) {
            try {
                // segundos is passed straight through with no check on sign or range, so a
                // negative or zero value reaches the DAO unchanged.
                proyectosDao.añadirTiempoEnCursoProyecto(instancia, numEmpresa, idProyecto, segundos);
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualiar el tiempo en curso de un proyecto");
            }
        }

        //
        // ACTUACIONES
        //

        public int crearActuacion(string instancia, int numEmpresa, proyectoseg actu) {
            try {
                // As with crearProyecto, the new id is stored on the passed actuación and also
                // returned.
                actu.id = proyectosDao.crearActuacion(instancia, numEmpresa, actu);
                return actu.id;
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al crear una actuación de proyecto");
            }
        }

        public void actualizarActuacion(string instancia, int numEmpresa, proyectoseg actu) {
            try {
                proyectosDao.actualizarActuacion(instancia, numEmpresa, actu);
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar una actuación de proyecto");
            }
        }

        public proyectoseg buscarActuacion(string instancia, int numEmpresa, int id) {
            try {
                // Only the first row is mapped; with no rows null is returned, so callers must
                // check for null.
                DataTable tabla = proyectosDao.buscarActuacion(instancia, numEmpresa, id);
                if (tabla.Rows.Count > 0)
                    return obtenerInstanciaActuacion(tabla.Rows[0]);
                return null;
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar una actuación de proyecto");
            }
        }

        /// <summary>
        /// Finds an actuación by project, client code, actuación date and line rather than by its
        /// own id. Like the id overload, it maps only the first row and returns null when there is
        /// none.
        /// </summary>
        public proyectoseg buscarActuacion(string instancia, int numEmpresa, int idProyecto, int icodcli, DateTime dfechaact, int linea) {
            try {
                DataTable tabla = proyectosDao.buscarActuacion(instancia, numEmpresa, idProyecto, icodcli, dfechaact, linea);
                if (tabla.Rows.Count > 0)
                    return obtenerInstanciaActuacion(tabla.Rows[0]);
                return null;
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al buscar una actuación de proyecto");
            }
        }

        public DataTable obtenerActuaciones(string instancia, int numEmpresa, int idProyecto) {
            try {
                return proyectosDao.obtenerActuaciones(instancia, numEmpresa, idProyecto);
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al obtener actuaciones de proyecto");
            }
        }

        /// <summary>
        /// Used by both buscarActuacion overloads and by eliminarProyecto. id, idproyecto, fecha,
        /// icodcli, fechaact and lineaact are required, and Convert.ToInt32 and Convert.ToDateTime
        /// throw on DBNull.
        /// </summary>
        public proyectoseg obtenerInstanciaActuacion(DataRow fila) {
            proyectoseg actu = new proyectoseg();
            actu.id = Convert.ToInt32(fila["id"]);
            actu.idproyecto = Convert.ToInt32(fila["idproyecto"]);
            actu.fecha = Convert.ToDateTime(fila["fecha"]);
            actu.icodcli = Convert.ToInt32(fila["icodcli"]);
            actu.fechaact = Convert.ToDateTime(fila["fechaact"]);
            actu.lineaact = Convert.ToInt32(fila["lineaact"]);
            actu.estado = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["estado"]);
            actu.horainiact = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["horainiact"]);
            actu.horafinact = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["horafinact"]);
            actu.fechaCreacion = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDateTime(fila["fechaCreacion"]);
            actu.subusu = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["subusu"]);
            actu.modusu = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["modusu"]);
            actu.respusu = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["respusu"]);
            // Convert.ToBoolean accepts a bool or a numeric value (any non-zero number gives true)
            // but throws on DBNull, so both flags must be non-null in the row.
            actu.automatica = Convert.ToBoolean(fila["automatica"]);
            actu.realizada = Convert.ToBoolean(fila["realizada"]);
            actu.descripcion = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            return actu;
        }

        //
        // ESTADOS
        //

        public int crearEstado(string instancia, int numEmpresa, proyectoestados estado) {
            try {
                // The DAO's new id is written into estado.id and returned, the same pattern as the
                // project and actuación creates.
                estado.id = proyectosDao.crearEstado(instancia, numEmpresa, estado);
                return estado.id;
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al crear un estado de proyecto");
            }
        }

        //
        // PREDEFINIDOS
        //

        public void crearPredefinido(string instancia, int numEmpresa, proyectopredefinido predef) {
            try {
                // Unlike the project, actuación and estado creates, no id is read back or
                // assigned, so predef.id keeps whatever the caller set.
                proyectosDao.crearPredefinido(instancia, numEmpresa, predef);
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un proyecto");
            }
        }

        public void actualizarPredefinido(string instancia, int numEmpresa, proyectopredefinido predef) {
            try {
                proyectosDao.actualizarPredefinido(instancia, numEmpresa, predef);
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un proyecto");
            }
        }

        public proyectopredefinido buscarPredefinido(string instancia, int numEmpresa, int id) {
            try {
                DataTable tabla = proyectosDao.buscarPredefinido(instancia, numEmpresa, id);
                if (tabla.Rows.Count > 0)
                    return obtenerInstanciaPredefinido(tabla.Rows[0]);
                return null;
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un proyecto");
            }
        }

        public proyectopredefinido buscarPredefinido(string instancia, int numEmpresa, string referencia) {
            try {
                // Same lookup as the id overload but keyed on referencia. When several
                // predefinidos share a referencia, only the first row the DAO returns is used.
                DataTable tabla = proyectosDao.buscarPredefinido(instancia, numEmpresa, referencia);
                if (tabla.Rows.Count > 0)
                    return obtenerInstanciaPredefinido(tabla.Rows[0]);
                return null;
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un proyecto");
            }
        }

        public void eliminarPredefinido(string instancia, int numEmpresa, int id) {
            try {
                proyectosDao.eliminarPredefinido(instancia, numEmpresa, id);
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un proyecto");
            }
        }

        public DataTable obtenerPredefinidos(string instancia, int numEmpresa, int? idCategoria) {
            try {
                // A null idCategoria is passed through unchanged; how the DAO filters on it is not
                // decided here.
                return proyectosDao.obtenerPredefinidos(instancia, numEmpresa, idCategoria);
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un proyecto"); 
            }
        }

        public DataTable obtenerPredefinidosMasUtilizados(string instancia, int numEmpresa, int cantidad) {
            try {
                // cantidad goes straight to the DAO with no check here, so zero or a negative
                // value is passed as is.
                return proyectosDao.obtenerPredefinidosMasUtilizados(instancia, numEmpresa, cantidad);
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un proyecto"); 
            }
        }

        /// <summary>
        /// id, orden and utilizado are required integers. Convert.ToInt32 throws on DBNull but
        /// accepts other numeric types, rounding a decimal to the nearest integer, with ties to
        /// even: 2.5 becomes 2, 3.5 becomes 4.
        /// </summary>
        private proyectopredefinido obtenerInstanciaPredefinido(DataRow fila) {
            proyectopredefinido predef = new proyectopredefinido();
            predef.id = Convert.ToInt32(fila["id"]);
            predef.orden = Convert.ToInt32(fila["orden"]);
            predef.idCategoria = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["idCategoria"]);
            predef.referencia = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["referencia"]);
            predef.tipo = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["tipo"]);
            predef.descripcion = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            predef.grupousuario = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["grupousuario"]);
            predef.canal = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["canal"]);
            predef.prioridad = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["prioridad"]);
            predef.puntuacion = DAOs.Factorias.FactoriaConexionSqlServer.getNullableDecimal(fila["puntuacion"]);
            predef.codusu = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["codusu"]);
            predef.utilizado = Convert.ToInt32(fila["utilizado"]);
            predef.tiempopromedio = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["tiempopromedio"]);
            predef.tiempomaximo = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["tiempomaximo"]);
            return predef;
        }

        //
        // CATEGORIAS
        //

        public int crearCategoria(string instancia, int numEmpresa, proyectocategoria categoria) {
            try {
                // The DAO's value is returned directly and not written into categoria.id, so the
                // caller must take the new id from the return value.
                return proyectosDao.crearCategoria(instancia, numEmpresa, categoria);
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un proyecto");
            }
        }

        public void actualizarCategoria(string instancia, int numEmpresa, proyectocategoria categoria) {
            try {
                proyectosDao.actualizarCategoria(instancia, numEmpresa, categoria);
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un proyecto");
            }
        }

        public proyectocategoria buscarCategoria(string instancia, int numEmpresa, int id) {
            try {
                // Maps only the first matching row; when the DAO finds no category, null is
                // returned.
                DataTable tabla = proyectosDao.buscarCategoria(instancia, numEmpresa, id);
                if (tabla.Rows.Count > 0)
                    return obtenerInstanciaCategoria(tabla.Rows[0]);
                return null;
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un proyecto");
            }
        }

        public void eliminarCategoria(string instancia, int numEmpresa, int id) {
            try {
                proyectosDao.eliminarCategoria(instancia, numEmpresa, id);
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un proyecto"); 
            }
        }

        public List<proyectocategoria> obtenerCategorias(string instancia, int numEmpresa) {
            try {
                List<proyectocategoria> lista = new List<proyectocategoria>();

                DataTable tabla = proyectosDao.obtenerCategorias(instancia, numEmpresa);
                // An empty table gives an empty list, not null, and rows are added in the order
                // the DAO returns them.
                foreach (DataRow fila in tabla.Rows)
                    lista.Add(obtenerInstanciaCategoria(fila));

                return lista;
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al actualizar un proyecto"); 
            }
        }

        /// <summary>
        /// Only id is required here. orden is nullable, unlike obtenerInstanciaPredefinido, which
        /// converts orden as a required int.
        /// </summary>
        private proyectocategoria obtenerInstanciaCategoria(DataRow fila) {
            proyectocategoria cat = new proyectocategoria();
            cat.id = Convert.ToInt32(fila["id"]);
            cat.orden = DAOs.Factorias.FactoriaConexionSqlServer.getNullableInt(fila["orden"]);
            cat.tipo = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["tipo"]);
            cat.descripcion = DAOs.Factorias.FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            return cat;
        }

        //
        // LOGS
        //

        public void crearLog(string instancia, int numEmpresa, proyectolog log) {
            try {
                // The log entry is passed to the DAO as given; no id or timestamp is set on it
                // here.
                proyectosDao.crearLog(instancia, numEmpresa, log);
            }
            catch (Exception e) {
                Logs.LogManager.RecordMessage("Excepción no contemplada: " + e.ToString(), Logs.LogManager.MessageType.ERROR, instancia, "");
                throw new Exception("Error al crear un log de proyecto");
            }
        }
    }
}
