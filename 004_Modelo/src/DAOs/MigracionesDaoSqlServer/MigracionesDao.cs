/*
 * Data access for customer migrations stored in each company's database, which is selected by
 * instancia and numEmpresa through ObtenerConfiguracion.getConexionEmpresa. Three tables are
 * handled: migracion rows linking a client to support and programming users, migracionDatos rows
 * keyed by migration and elemento with three counters and notes, and migracionImagen rows with
 * image fields, dates and a display order. Each table has one parameter builder shared by its
 * insert and update, and every write goes through ejecutarConsultaEscritura. Reads return raw
 * DataTables for the caller to map, and identity-keyed inserts hand back the new id through a
 * SCOPE_IDENTITY output parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using MySql.Data.MySqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.MigracionesDaoSqlServer
{
    public class MigracionesDao
    {
        /// <summary>
        /// Base SELECT shared by the migracion readers; it ends without a WHERE so that callers can
        /// append their own. The INNER JOIN to clientes drops migrations whose icodcli has no
        /// client row. The two LEFT JOINs to subusu keep migrations with no assigned user, leaving
        /// nombreUsuSoporte or nombreUsuProgramacion null in that case.
        /// </summary>
        private string consultaMigracion = @"SELECT m.id, m.icodcli, m.fecha, m.estado, m.notas, m.usuarioSoporte, m.usuarioProgramacion,
                                    c.snombrecli, c.smovilcli, c.stelefonocli, c.telefono2, c.telefono3, usuSoporte.nombre as nombreUsuSoporte, usuProgramacion.nombre as nombreUsuProgramacion
                                    FROM migracion m
                                    INNER JOIN clientes c on c.icodcli = m.icodcli  
                                    LEFT JOIN subusu usuSoporte on usuSoporte.icodsubusu = m.usuarioSoporte 
                                    LEFT JOIN subusu usuProgramacion on usuProgramacion.icodsubusu = m.usuarioProgramacion";
        List<Parametro> crearParametrosMigracion(migracion objMigracion)
        {
            List<Parametro> listaParametros = new List<Parametro>();

            listaParametros.Add(new Parametro(DbType.Int32, "id", objMigracion.id));
            listaParametros.Add(new Parametro(DbType.Int32, "icodcli", objMigracion.icodcli));
            listaParametros.Add(new Parametro(DbType.DateTime, "fecha", objMigracion.fecha));
            listaParametros.Add(new Parametro(DbType.String, "estado", objMigracion.estado));
            listaParametros.Add(new Parametro(DbType.String, "notas", objMigracion.notas));
            listaParametros.Add(new Parametro(DbType.Int32, "usuarioSoporte", objMigracion.usuarioSoporte));
            listaParametros.Add(new Parametro(DbType.Int32, "usuarioProgramacion", objMigracion.usuarioProgramacion));
            return listaParametros;
        }

        public int crearMigracion(string instancia, int numEmpresa, migracion objMigracion)
        {
            // icodcli is written only here. actualizarMigracion does not set it, so a migration
            // stays tied to the client it was created with.
            string consulta = @" INSERT INTO migracion (icodcli, fecha, estado, notas, usuarioSoporte, usuarioProgramacion )
                                 VALUES ( @icodcli, @fecha, @estado, @notas, @usuarioSoporte, @usuarioProgramacion )
                                 SET @idRetorno = SCOPE_IDENTITY() ";

            // The output parameter starts at 0 and is read back after execution to obtain the
            // identity assigned by this insert.
            SqlParameter parametroSalida = new SqlParameter();
            parametroSalida.DbType = DbType.Int32;
            parametroSalida.ParameterName = "@idRetorno";
            parametroSalida.Value = 0;
            parametroSalida.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosMigracion(objMigracion), parametroSalida);

            int idRetorno = Convert.ToInt32(parametroSalida.Value);

            return idRetorno;
        }

        public void actualizarMigracion(string instancia, int numEmpresa, migracion objMigracion)
        {
            // Rewrites the date, state, notes and both user ids from the object for the row whose
            // id matches.
            string consulta = @" UPDATE migracion SET     
                                fecha = @fecha,
                                estado = @estado,
                                notas = @notas,
                                usuarioSoporte = @usuarioSoporte,
                                usuarioProgramacion = @usuarioProgramacion

                                WHERE 
                                id = @id ";

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosMigracion(objMigracion));

            if (resultado == 0)
            {
            }
        }

        public void eliminarMigracion(string instancia, int numEmpresa, int id)
        {
            // Removes only the migracion row. Rows in migracionDatos and migracionImagen that
            // carry this id are not touched by this statement.
            string consulta = " DELETE migracion WHERE id = @id ";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);

            if (resultado == 0)
            {
            }
        }

        public DataTable buscarMigracion(string instancia, int numEmpresa, int idMigracion)
        {
            // The leading line break in the appended text keeps WHERE apart from the last JOIN
            // condition. The table has zero rows when no migration has this id or when its client
            // row is missing.
            string consulta = this.consultaMigracion + @"
                              WHERE m.id = @id";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", idMigracion));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
        }

        public DataTable obtenerMigraciones(string instancia, int numEmpresa)
        {
            // Has no filter and no ORDER BY, so every migration with a matching client comes back
            // in whatever order the server returns.
            string consulta = this.consultaMigracion;

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta);
        }

        public DataTable obtenerMigracionesPorCliente(string instancia, int numEmpresa, int icodcli)
        {
            // Appends the client filter to the base query, so the same join rules apply to the
            // rows returned.
            string consulta = this.consultaMigracion + @"
                              WHERE m.icodcli = @icodcli";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
        }

        /// <summary>
        /// In these queries, a migracionDatos row has no id of its own. It is addressed by
        /// idMigracion together with elemento, and this builder feeds both insert and update.
        /// </summary>
        List<Parametro> crearParametrosDatoMigracion(migracionDatos datos)
        {
            List<Parametro> listaParametros = new List<Parametro>();

            listaParametros.Add(new Parametro(DbType.Int32, "idMigracion", datos.idMigracion));
            listaParametros.Add(new Parametro(DbType.String, "elemento", datos.elemento));
            listaParametros.Add(new Parametro(DbType.String, "notas", datos.notas));
            listaParametros.Add(new Parametro(DbType.Int32, "contador1", datos.contador1));
            listaParametros.Add(new Parametro(DbType.Int32, "contador2", datos.contador2));
            listaParametros.Add(new Parametro(DbType.Int32, "contador3", datos.contador3));

            return listaParametros;
        }

        public void crearDatoMigracion(string instancia, int numEmpresa, migracionDatos dato)
        {
            // No check for an existing row with the same idMigracion and elemento is made before
            // inserting.
            string consulta = @" INSERT INTO migracionDatos (idMigracion, elemento, notas, contador1, contador2, contador3 )
                                 VALUES ( @idMigracion, @elemento, @notas, @contador1, @contador2, @contador3 )";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosDatoMigracion(dato));
        }

        /// <summary>
        /// Matches elemento exactly, so only the named item of the migration is updated.
        /// </summary>
        public void actualizarDatoMigracion(string instancia, int numEmpresa, migracionDatos dato)
        {
            // idMigracion and elemento only select the row and are never rewritten. All three
            // counters and notas are replaced together, so a caller changing one counter must pass
            // the current values of the others.
            string consulta = @" UPDATE migracionDatos SET     
                                contador1 = @contador1,
                                contador2 = @contador2,
                                contador3 = @contador3,
                                notas = @notas
                                WHERE idMigracion = @idMigracion AND elemento = @elemento ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosDatoMigracion(dato));
        }

        /// <summary>
        /// Uses the same exact match as the update, so only the named item is deleted.
        /// </summary>
        public void eliminarDatoMigracion(string instancia, int numEmpresa, int idMigracion, string elemento)
        {
            string consulta = " DELETE migracionDatos WHERE idMigracion = @idMigracion AND elemento = @elemento ";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idMigracion", idMigracion));
            listaParametros.Add(new Parametro(DbType.String, "elemento", elemento));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
        }

        public DataTable obtenerDatosMigracion(string instancia, int numEmpresa, int idMigracion)
        {
            // Returns every item of the migration, in no fixed order.
            string consulta = @"SELECT idMigracion, elemento, notas, contador1, contador2, contador3
                                FROM migracionDatos
                                WHERE idMigracion = @idMigracion";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idMigracion", idMigracion));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
        }

        /// <summary>
        /// Binds all image fields. id is used only by the update's WHERE, and fechaCreacion is
        /// bound for both statements, so an update also overwrites the creation date.
        /// </summary>
        List<Parametro> crearParametrosImagenMigracion(migracionImagen imagen)
        {
            List<Parametro> listaParametros = new List<Parametro>();

            listaParametros.Add(new Parametro(DbType.Int32, "id", imagen.id));
            listaParametros.Add(new Parametro(DbType.Int32, "idMigracion", imagen.idMigracion));
            listaParametros.Add(new Parametro(DbType.String, "notas", imagen.notas));
            listaParametros.Add(new Parametro(DbType.String, "imagen1", imagen.imagen1));
            listaParametros.Add(new Parametro(DbType.String, "imagen2", imagen.imagen2));
            listaParametros.Add(new Parametro(DbType.String, "imagen3", imagen.imagen3));

            listaParametros.Add(new Parametro(DbType.DateTime, "fecha1", imagen.fecha1));
            listaParametros.Add(new Parametro(DbType.DateTime, "fecha2", imagen.fecha2));
            listaParametros.Add(new Parametro(DbType.DateTime, "fecha3", imagen.fecha3));
            listaParametros.Add(new Parametro(DbType.DateTime, "fechaCreacion", imagen.fechaCreacion));
            
            listaParametros.Add(new Parametro(DbType.Int32, "orden", imagen.orden));
            listaParametros.Add(new Parametro(DbType.String, "descripcion", imagen.descripcion));
            listaParametros.Add(new Parametro(DbType.Boolean, "comprobada", imagen.comprobada));
            return listaParametros;
        }

        public int crearImagenMigracion(string instancia, int numEmpresa, migracionImagen imagen)
        {
            // orden is stored as the object gives it. obtenerOrdenImagenMigracion computes the
            // next value above the current maximum when a caller needs one.
            string consulta = @" INSERT INTO migracionImagen (idMigracion, notas, imagen1, imagen2, imagen3, orden,
                                 fecha1, fecha2, fecha3, fechaCreacion, descripcion, comprobada)
                                 VALUES ( @idMigracion, @notas, @imagen1, @imagen2, @imagen3, @orden,
                                 @fecha1, @fecha2, @fecha3, @fechaCreacion, @descripcion, @comprobada )
                                 SET @idRetorno = SCOPE_IDENTITY() ";

            SqlParameter parametroSalida = new SqlParameter();
            parametroSalida.DbType = DbType.Int32;
            parametroSalida.ParameterName = "@idRetorno";
            parametroSalida.Value = 0;
            parametroSalida.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosImagenMigracion(imagen), parametroSalida);

            int idRetorno = Convert.ToInt32(parametroSalida.Value);

            return idRetorno;
        }

        public void actualizarImagenMigracion(string instancia, int numEmpresa, migracionImagen imagen)
        {
            // idMigracion is in the SET list, so an update can move the image to another
            // migration.
            string consulta = @"UPDATE migracionImagen SET idMigracion = @idMigracion, notas = @notas, 
                                imagen1 = @imagen1, imagen2 = @imagen2, imagen3 = @imagen3, orden = @orden,
                                fecha1 = @fecha1, fecha2 = @fecha2, fecha3 = @fecha3, descripcion = @descripcion, 
                                fechaCreacion = @fechaCreacion, comprobada = @comprobada
                                WHERE id = @id";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosImagenMigracion(imagen));
        }

        public void eliminarImagenMigracion(string instancia, int numEmpresa, int id)
        {
            string consulta = " DELETE migracionImagen WHERE id = @id ";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "id", id));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
        }

        public DataTable obtenerImagenesMigracion(string instancia, int numEmpresa, int idMigracion)
        {
            // The join to migracion adds the owning client's icodcli to each image row. Ordering
            // by orden descending puts the highest orden first.
            string consulta = @"SELECT mi.id, mi.idMigracion, mi.notas, mi.imagen1, mi.imagen2, mi.imagen3, mi.orden, m.icodcli, 
                                mi.fecha1, mi.fecha2, mi.fecha3, mi.descripcion, mi.fechaCreacion, mi.comprobada
                                FROM migracionImagen mi
                                INNER JOIN migracion m ON mi.idMigracion = m.id
                                WHERE mi.idMigracion = @idMigracion 
                                order by orden desc ";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idMigracion", idMigracion));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
        }

        public DataTable buscarImagenesMigracion(string instancia, int numEmpresa, int idAdjunto)
        {
            // Returns the same columns as obtenerImagenesMigracion, but filtered by the image's
            // own id, which is passed here as idAdjunto.
            string consulta = @"SELECT mi.id, mi.idMigracion, mi.notas, mi.imagen1, mi.imagen2, mi.imagen3, mi.orden, m.icodcli, 
                                mi.fecha1, mi.fecha2, mi.fecha3, mi.descripcion, mi.fechaCreacion, mi.comprobada
                                FROM migracionImagen mi
                                INNER JOIN migracion m ON mi.idMigracion = m.id
                                WHERE mi.id = @idAdjunto ";

            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.Int32, "idAdjunto", idAdjunto));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);
        }

        public int obtenerOrdenImagenMigracion(string instancia, int numEmpresa, int idMigracion)
        {
            // ISNULL turns the NULL that MAX gives for a migration with no images into 0, so the
            // first image gets 1. With existing orden values 1, 2 and 5 the result is 6, so gaps
            // are not refilled.
            string consulta = @"SELECT isnull(Max(orden), 0) + 1
                                FROM migracionImagen 
                                WHERE idMigracion = @idMigracion ";
            List<Parametro> listaParametros = new List<Parametro>();

            listaParametros.Add(new Parametro(DbType.Int32, "idMigracion", idMigracion));
            
            // The aggregate query returns one row even for a migration with no images, so there is
            // always a value to convert.
            object valor = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, listaParametros);

            return Convert.ToInt32(valor);
        }
    }
}
