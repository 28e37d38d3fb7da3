/*
 * CRUD for a case file's goods and their dependent owner, charge, seizure and extension rows, run
 * as SQL on the company connection, plus an agenda reminder for an extension request. Every
 * database call goes through Ejecutar, which logs any failure and rethrows it with a message
 * naming the operation. Creates insert without id and read the new identity back into the entity.
 * Deletes remove dependent rows before their parent. Single rows are mapped with each entity's
 * GetFromDataRow and lists come back as DataTables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using Modelo.Configuracion;
using Modelo.Conversores;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Logs;

namespace Modelo.Servicios.ServicioBienesInmuebles
{
    /// <summary>
    /// Bienes de un expediente (bienesinmuebles) con sus propietarios (bienespropietarios), cargas
    /// (bienescargas), embargos (bienesembargos) y las prórrogas de cada embargo
    /// (bienembargosprorrogas). Cada tabla lleva un id autonumérico; los hijos cuelgan de idBien y
    /// las prórrogas de idBienEmbargo.
    /// </summary>
    public partial class ServicioBienesInmuebles
    {
        /// <summary>
        /// Tipo de bien; BienesInmuebles.tipo guarda su descripción.
        /// </summary>
        public enum TipoBien
        {
            /// <summary>
            /// The Description attribute carries the display text, which is the value the summary
            /// says is stored in the tipo column.
            /// </summary>
            [Description("Registro")]
            REGISTRO,
            [Description("Vehículo")]
            Vehículo
        }

        /// <summary>
        /// Column list used by BuscarBienesinmuebles, so the row passed to
        /// BienesInmuebles.GetFromDataRow has exactly these columns.
        /// </summary>
        private const string COLUMNAS_BIEN = "id, inumexp, iyear, tipo, descripcion, direccion, codpostal, poblacion, provincia, numFinca, fechaCargas, registro, numRegistro, localidadRegistral, ocupantes, porConstruccion, superficie, nombrePerito, fechaNombramiento, fechaAceptacion, valorPericial, fechaValorPericial, fechaSubasta, entidad, resultado, valorSubasta, fechaValorSubasta, notas";

        /// <summary>
        /// Resolves the company connection string; every query in this class opens through it.
        /// </summary>
        private static string Conexion(string instancia, int numEmpresa)
        {
            return ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa);
        }

        /// <summary>
        /// Builds a one-item parameter list, used for single-key lookups and deletes, such as
        /// ParametroId("idBien", 7).
        /// </summary>
        private static List<Parametro> ParametroId(string nombre, int valor)
        {
            return new List<Parametro>() { new Parametro(DbType.Int32, nombre, valor) };
        }

        private static List<Parametro> SinId(List<Parametro> parametros)
        {
            parametros.RemoveAll(p => p.nombre == "id");
            return parametros;
        }

        #region Bienes

        /// <summary>
        /// Bienes del expediente con los datos de su primer propietario, su primera carga y su
        /// primer embargo (los de menor id), una fila por bien.
        /// </summary>
        public DataTable ObtenerBienesExpediente(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // Each LEFT JOIN matches only the child row with the lowest id for the item, so an
            // item never repeats however many children it has. Example: item 7 with owners 12 and
            // 15 yields one row showing owner 12; an item with no charges gets nulls in carga,
            // acreedor and importe. The aliases fechasubasta and [Fecha Anotacion] are the column
            // names callers receive.
            string sql = "SELECT B.id, B.tipo, B.descripcion, B.direccion, B.fechaSubasta AS fechasubasta, B.entidad, B.valorSubasta, B.valorPericial, B.resultado, B.numFinca, B.registro, B.numRegistro, " +
                " P.nombre, P.porcentaje, C.tipoCarga AS carga, C.acreedor, C.importe, E.embargado, E.fecha, E.letra, E.fechaAnotacion AS [Fecha Anotacion] " +
                " FROM bienesinmuebles B " +
                " LEFT JOIN bienespropietarios P ON P.id = (SELECT MIN(P2.id) FROM bienespropietarios P2 WHERE P2.idBien = B.id) " +
                " LEFT JOIN bienescargas C ON C.id = (SELECT MIN(C2.id) FROM bienescargas C2 WHERE C2.idBien = B.id) " +
                " LEFT JOIN bienesembargos E ON E.id = (SELECT MIN(E2.id) FROM bienesembargos E2 WHERE E2.idBien = B.id) " +
                " WHERE B.inumexp = @inumexp AND B.iyear = @iyear ORDER BY B.id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            return Ejecutar(() => FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(instancia, numEmpresa), sql, parametros), "Error al obtener los bienes del expediente");
        }

        public BienesInmuebles BuscarBienesinmuebles(string instancia, int numEmpresa, int id)
        {
            // Reads COLUMNAS_BIEN by id and maps the first row; no row gives null rather than an
            // exception.
            DataTable tabla = Ejecutar(() => FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(instancia, numEmpresa),
                "SELECT " + COLUMNAS_BIEN + " FROM bienesinmuebles WHERE id = @id", ParametroId("id", id)), "Error al buscar el bien");
            return tabla.Rows.Count > 0 ? BienesInmuebles.GetFromDataRow(tabla.Rows[0]) : null;
        }

        public int CrearBienesinmuebles(string instancia, int numEmpresa, BienesInmuebles bien)
        {
            // The INSERT and the SELECT of SCOPE_IDENTITY run in one batch, so the single value
            // read back is the id generated by this insert.
            string sql = "INSERT INTO bienesinmuebles (inumexp, iyear, tipo, descripcion, direccion, codpostal, poblacion, provincia, numFinca, fechaCargas, registro, numRegistro, localidadRegistral, ocupantes, porConstruccion, superficie, nombrePerito, fechaNombramiento, fechaAceptacion, valorPericial, fechaValorPericial, fechaSubasta, entidad, resultado, valorSubasta, fechaValorSubasta, notas) " +
                " VALUES (@inumexp, @iyear, @tipo, @descripcion, @direccion, @codpostal, @poblacion, @provincia, @numFinca, @fechaCargas, @registro, @numRegistro, @localidadRegistral, @ocupantes, @porConstruccion, @superficie, @nombrePerito, @fechaNombramiento, @fechaAceptacion, @valorPericial, @fechaValorPericial, @fechaSubasta, @entidad, @resultado, @valorSubasta, @fechaValorSubasta, @notas) " +
                " SELECT CAST(SCOPE_IDENTITY() AS int) ";
            // The new id is stored in bien.id before being returned, so the caller's object is
            // ready for later updates or child rows.
            bien.id = Ejecutar(() => Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Conexion(instancia, numEmpresa), sql, SinId(bien.CrearParametrosBienesinmuebles()))), "Error al crear el bien");
            return bien.id;
        }

        public void ActualizarBienesinmuebles(string instancia, int numEmpresa, BienesInmuebles bien)
        {
            // Every column, including inumexp and iyear, is overwritten from the object, so it
            // must hold the full current record; @id is kept here to select the row.
            string sql = "UPDATE bienesinmuebles SET inumexp = @inumexp, iyear = @iyear, tipo = @tipo, descripcion = @descripcion, direccion = @direccion, codpostal = @codpostal, poblacion = @poblacion, provincia = @provincia, numFinca = @numFinca, fechaCargas = @fechaCargas, registro = @registro, numRegistro = @numRegistro, localidadRegistral = @localidadRegistral, ocupantes = @ocupantes, porConstruccion = @porConstruccion, superficie = @superficie, nombrePerito = @nombrePerito, fechaNombramiento = @fechaNombramiento, fechaAceptacion = @fechaAceptacion, valorPericial = @valorPericial, fechaValorPericial = @fechaValorPericial, fechaSubasta = @fechaSubasta, entidad = @entidad, resultado = @resultado, valorSubasta = @valorSubasta, fechaValorSubasta = @fechaValorSubasta, notas = @notas WHERE id = @id";
            Ejecutar(() => FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa), sql, bien.CrearParametrosBienesinmuebles()), "Error al actualizar el bien");
        }

        /// <summary>
        /// Borra el bien con sus prórrogas, embargos, cargas y propietarios.
        /// </summary>
        public void EliminarBienesinmuebles(string instancia, int numEmpresa, int id)
        {
            // Runs as one batch with a single @id. Extensions are deleted first because their
            // subquery finds them through bienesembargos rows that the next statement deletes.
            // Seizures, charges and owners follow, and the item goes last.
            string sql = "DELETE FROM bienembargosprorrogas WHERE idBienEmbargo IN (SELECT id FROM bienesembargos WHERE idBien = @id); " +
                " DELETE FROM bienesembargos WHERE idBien = @id; " +
                " DELETE FROM bienescargas WHERE idBien = @id; " +
                " DELETE FROM bienespropietarios WHERE idBien = @id; " +
                " DELETE FROM bienesinmuebles WHERE id = @id; ";
            Ejecutar(() => FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa), sql, ParametroId("id", id)), "Error al eliminar el bien");
        }

        #endregion

        #region Propietarios

        public DataTable ObtenerBienespropietarios(string instancia, int numEmpresa, int idBien)
        {
            // Ordered by id so the first row is the same owner ObtenerBienesExpediente shows.
            return Ejecutar(() => FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(instancia, numEmpresa),
                "SELECT id, idBien, nombre, porcentaje, notas FROM bienespropietarios WHERE idBien = @idBien ORDER BY id", ParametroId("idBien", idBien)),
                "Error al obtener los propietarios del bien");
        }

        public BienesPropietarios BuscarBienespropietarios(string instancia, int numEmpresa, int id)
        {
            DataTable tabla = Ejecutar(() => FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(instancia, numEmpresa),
                "SELECT id, idBien, nombre, porcentaje, notas FROM bienespropietarios WHERE id = @id", ParametroId("id", id)), "Error al buscar el propietario");
            return tabla.Rows.Count > 0 ? BienesPropietarios.GetFromDataRow(tabla.Rows[0]) : null;
        }

        public int CrearBienespropietarios(string instancia, int numEmpresa, BienesPropietarios propietario)
        {
            // Same pattern as the item insert: the identity is read back in the same batch and
            // stored in propietario.id.
            string sql = "INSERT INTO bienespropietarios (idBien, nombre, porcentaje, notas) VALUES (@idBien, @nombre, @porcentaje, @notas) SELECT CAST(SCOPE_IDENTITY() AS int) ";
            propietario.id = Ejecutar(() => Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Conexion(instancia, numEmpresa), sql, SinId(propietario.CrearParametrosBienespropietarios()))), "Error al crear el propietario");
            return propietario.id;
        }

        public void ActualizarBienespropietarios(string instancia, int numEmpresa, BienesPropietarios propietario)
        {
            // idBien is rewritten as well, so an owner can be moved to another item through this
            // update.
            Ejecutar(() => FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa),
                "UPDATE bienespropietarios SET idBien = @idBien, nombre = @nombre, porcentaje = @porcentaje, notas = @notas WHERE id = @id",
                propietario.CrearParametrosBienespropietarios()), "Error al actualizar el propietario");
        }

        public void EliminarBienespropietarios(string instancia, int numEmpresa, int id)
        {
            Ejecutar(() => FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa),
                "DELETE FROM bienespropietarios WHERE id = @id", ParametroId("id", id)), "Error al eliminar el propietario");
        }

        #endregion

        #region Embargos

        public DataTable ObtenerBienesembargos(string instancia, int numEmpresa, int idBien)
        {
            // Ordered by id; the first row matches the seizure shown in ObtenerBienesExpediente.
            return Ejecutar(() => FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(instancia, numEmpresa),
                "SELECT id, idBien, embargado, fecha, fechaAnotacion, fechaCaducidad, fechaPeticion, letra FROM bienesembargos WHERE idBien = @idBien ORDER BY id", ParametroId("idBien", idBien)),
                "Error al obtener los embargos del bien");
        }

        public BienesEmbargos BuscarBienesembargos(string instancia, int numEmpresa, int id)
        {
            DataTable tabla = Ejecutar(() => FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(instancia, numEmpresa),
                "SELECT id, idBien, embargado, fecha, fechaAnotacion, fechaCaducidad, fechaPeticion, letra FROM bienesembargos WHERE id = @id", ParametroId("id", id)), "Error al buscar el embargo");
            return tabla.Rows.Count > 0 ? BienesEmbargos.GetFromDataRow(tabla.Rows[0]) : null;
        }

        public int CrearBienesembargos(string instancia, int numEmpresa, BienesEmbargos embargo)
        {
            string sql = "INSERT INTO bienesembargos (idBien, embargado, fecha, fechaAnotacion, fechaCaducidad, fechaPeticion, letra) VALUES (@idBien, @embargado, @fecha, @fechaAnotacion, @fechaCaducidad, @fechaPeticion, @letra) SELECT CAST(SCOPE_IDENTITY() AS int) ";
            embargo.id = Ejecutar(() => Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Conexion(instancia, numEmpresa), sql, SinId(embargo.CrearParametrosBienesembargos()))), "Error al crear el embargo");
            return embargo.id;
        }

        public void ActualizarBienesembargos(string instancia, int numEmpresa, BienesEmbargos embargo)
        {
            Ejecutar(() => FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa),
                "UPDATE bienesembargos SET idBien = @idBien, embargado = @embargado, fecha = @fecha, fechaAnotacion = @fechaAnotacion, fechaCaducidad = @fechaCaducidad, fechaPeticion = @fechaPeticion, letra = @letra WHERE id = @id",
                embargo.CrearParametrosBienesembargos()), "Error al actualizar el embargo");
        }

        /// <summary>
        /// Borra el embargo con sus prórrogas.
        /// </summary>
        public void EliminarBienesembargos(string instancia, int numEmpresa, int id)
        {
            // Extensions of the seizure are deleted before the seizure itself, in one batch
            // sharing the same @id.
            Ejecutar(() => FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa),
                "DELETE FROM bienembargosprorrogas WHERE idBienEmbargo = @id; DELETE FROM bienesembargos WHERE id = @id; ", ParametroId("id", id)), "Error al eliminar el embargo");
        }

        #endregion

        #region Prórrogas

        public DataTable ObtenerBienembargosprorrogas(string instancia, int numEmpresa, int idBienEmbargo)
        {
            return Ejecutar(() => FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(instancia, numEmpresa),
                "SELECT id, idBienEmbargo, letra, fechaAnotacion, fechaCaducidad, fechaPeticion FROM bienembargosprorrogas WHERE idBienEmbargo = @idBienEmbargo ORDER BY id", ParametroId("idBienEmbargo", idBienEmbargo)),
                "Error al obtener las prórrogas del embargo");
        }

        public BienEmbargosProrrogas BuscarBienembargosprorrogas(string instancia, int numEmpresa, int id)
        {
            DataTable tabla = Ejecutar(() => FactoriaConexionSqlServer.ejecutarConsultaLectura(Conexion(instancia, numEmpresa),
                "SELECT id, idBienEmbargo, letra, fechaAnotacion, fechaCaducidad, fechaPeticion FROM bienembargosprorrogas WHERE id = @id", ParametroId("id", id)), "Error al buscar la prórroga");
            return tabla.Rows.Count > 0 ? BienEmbargosProrrogas.GetFromDataRow(tabla.Rows[0]) : null;
        }

        public int CrearBienembargosprorrogas(string instancia, int numEmpresa, BienEmbargosProrrogas prorroga)
        {
            string sql = "INSERT INTO bienembargosprorrogas (idBienEmbargo, letra, fechaAnotacion, fechaCaducidad, fechaPeticion) VALUES (@idBienEmbargo, @letra, @fechaAnotacion, @fechaCaducidad, @fechaPeticion) SELECT CAST(SCOPE_IDENTITY() AS int) ";
            // The new id is read back in the same batch and stored in prorroga.id.
            prorroga.id = Ejecutar(() => Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(Conexion(instancia, numEmpresa), sql, SinId(prorroga.CrearParametrosBienesembargos()))), "Error al crear la prórroga");
            return prorroga.id;
        }

        public void ActualizarBienembargosprorrogas(string instancia, int numEmpresa, BienEmbargosProrrogas prorroga)
        {
            Ejecutar(() => FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa),
                "UPDATE bienembargosprorrogas SET idBienEmbargo = @idBienEmbargo, letra = @letra, fechaAnotacion = @fechaAnotacion, fechaCaducidad = @fechaCaducidad, fechaPeticion = @fechaPeticion WHERE id = @id",
                prorroga.CrearParametrosBienesembargos()), "Error al actualizar la prórroga");
        }

        public void EliminarBienembargosprorrogas(string instancia, int numEmpresa, int id)
        {
            Ejecutar(() => FactoriaConexionSqlServer.ejecutarConsultaEscritura(Conexion(instancia, numEmpresa),
                "DELETE FROM bienembargosprorrogas WHERE id = @id", ParametroId("id", id)), "Error al eliminar la prórroga");
        }

        #endregion

        /// <summary>
        /// Recordatorio de la petición de prórroga de una anotación de embargo: actuación del
        /// expediente en la agenda, el día de la petición, a nombre del usuario del expediente.
        /// </summary>
        public int CrearActuacionAgenda(string instancia, int numEmpresa, expedien expediente, BienesInmuebles bien, string letra, DateTime fechaPeticion, DateTime fechaAnotacion, DateTime fechaCaducidad, Color? color = null)
        {
            // The reminder is built as a segexp for the same case file, inumexp and iyear, as the
            // expediente passed in.
            segexp actuacion = new segexp();
            actuacion.inumexp = expediente.inumexp;
            actuacion.iyear = expediente.iyear;
            // Only the date part of fechaPeticion is kept, and the notification date is set to the
            // same day.
            actuacion.dfechaact = fechaPeticion.Date;
            actuacion.dfechanotificacion = actuacion.dfechaact;
            // Example: letra "B" with an item described "Piso centro" gives "Petición de prórroga
            // del embargo B - Piso centro"; a null item or empty description gives just "Petición
            // de prórroga del embargo B".
            actuacion.sactuacion = string.Format("Petición de prórroga del embargo {0}{1}", letra, bien == null || string.IsNullOrEmpty(bien.descripcion) ? "" : " - " + bien.descripcion);
            // The three dates are written in the current culture's short date format, one per
            // line.
            actuacion.notas = string.Format("Fecha de anotación: {0}\r\nFecha de caducidad: {1}\r\nFecha de petición: {2}",
                fechaAnotacion.ToShortDateString(), fechaCaducidad.ToShortDateString(), fechaPeticion.ToShortDateString());
            actuacion.tipoactu = "Actuación";
            // Fixed flag values for every reminder; agenda is the only one set to 1.
            actuacion.publicar = 0;
            actuacion.facturable = 0;
            actuacion.acturealizada = 0;
            actuacion.agenda = 1;
            actuacion.alertas = 0;
            // The reminder is assigned to the case file's codsubusu.
            actuacion.subusu = expediente.codsubusu;
            // Without a color, backcolor keeps segexp's default; with one,
            // Colores.ColorToDelphiIntColor turns it into the integer that backcolor stores.
            if (color.HasValue)
                actuacion.backcolor = Colores.ColorToDelphiIntColor(color.Value);
            // Returns whatever ServicioHistorial.crearActuacionExpediente returns for the new
            // entry.
            return Factorias.Servicios.ServicioHistorial.crearActuacionExpediente(instancia, numEmpresa, actuacion);
        }

        /// <summary>
        /// Runs the action and returns its result. On any exception it logs the full text and
        /// throws a new Exception carrying only mensaje, so callers see which operation failed but
        /// not the original error.
        /// </summary>
        private static T Ejecutar<T>(Func<T> accion, string mensaje)
        {
            try
            {
                return accion();
            }
            catch (Exception ex)
            {
                LogManager.RecordMessage(ex.ToString(), LogManager.MessageType.ERROR);
                throw new Exception(mensaje);
            }
        }
    }
}
