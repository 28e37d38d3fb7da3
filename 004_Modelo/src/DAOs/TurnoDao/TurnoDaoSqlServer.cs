/*
 * Reads and writes the Turno table of one company's SQL Server database. Each method gets its
 * connection from ObtenerConfiguracion.getConexionEmpresa for the instancia and numEmpresa it
 * receives, and runs its SQL through FactoriaConexionSqlServer. Reads return either raw DataTables
 * or Turno objects that serializarTurno builds row by row, and writes send the Turno fields
 * through the list that crearParametrosTurno builds. Series operations match the given id plus
 * every row sharing its idPeriodica, with -1 excluded so that single turnos are not caught. The
 * class keeps no state between calls, and each method builds its own SQL and parameter list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.TurnoDao
{
    /// <summary>
    /// Turnos de los trabajadores (tabla Turno de la empresa). Los turnos de una serie comparten idPeriodica, que es
    /// el id del primero; un turno suelto tiene idPeriodica -1.
    /// </summary>
    public class TurnoDaoSqlServer
    {
        /// <summary>
        /// Builds one parameter for every column plus id, for use by crear, actualizar and both
        /// actualizarSerie overloads; each statement uses only the names it mentions.
        /// </summary>
        private List<Parametro> crearParametrosTurno(Turno turno)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", turno.id));
            // A null property becomes DBNull.Value, which stores NULL in the column; the object
            // cast is needed so that ?? can mix the nullable value with DBNull.
            parametros.Add(new Parametro(DbType.Int32, "icodCli", (object)turno.icodCli ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "descripcion", (object)turno.descripcion ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "referencia", (object)turno.referencia ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", (object)turno.fecha ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.DateTime, "horaIni", (object)turno.horaIni ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.DateTime, "horaFin", (object)turno.horaFin ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "tiempo", (object)turno.tiempo ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "tipoTurno", (object)turno.tipoTurno ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Boolean, "disponibilidad", (object)turno.disponibilidad ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "notas", (object)turno.notas ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "idCentros", (object)turno.idCentros ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "idPeriodica", (object)turno.idPeriodica ?? DBNull.Value));
            return parametros;
        }

        /// <summary>
        /// Maps one row of a SELECT * on Turno to a Turno, so the row must carry every column read
        /// here.
        /// </summary>
        public Turno serializarTurno(DataRow fila)
        {
            Turno turno = new Turno();
            // id is converted directly rather than through a nullable helper, so a DBNull id would
            // make Convert.ToInt32 throw.
            turno.id = Convert.ToInt32(fila["id"]);
            // The remaining columns go through the factory's nullable helpers, so a NULL column
            // leaves the property null.
            turno.icodCli = FactoriaConexionSqlServer.getNullableInt(fila["icodCli"]);
            turno.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            turno.referencia = FactoriaConexionSqlServer.getNullableString(fila["referencia"]);
            turno.fecha = FactoriaConexionSqlServer.getNullableDateTime(fila["fecha"]);
            turno.horaIni = FactoriaConexionSqlServer.getNullableDateTime(fila["horaIni"]);
            turno.horaFin = FactoriaConexionSqlServer.getNullableDateTime(fila["horaFin"]);
            turno.tiempo = FactoriaConexionSqlServer.getNullableInt(fila["tiempo"]);
            turno.tipoTurno = FactoriaConexionSqlServer.getNullableString(fila["tipoTurno"]);
            turno.disponibilidad = FactoriaConexionSqlServer.getNullableBool(fila["disponibilidad"]);
            turno.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
            turno.idCentros = FactoriaConexionSqlServer.getNullableInt(fila["idCentros"]);
            turno.idPeriodica = FactoriaConexionSqlServer.getNullableInt(fila["idPeriodica"]);
            return turno;
        }

        /// <summary>
        /// Returns an empty list when the table has no rows, never null.
        /// </summary>
        private List<Turno> serializarTurnos(DataTable tabla)
        {
            List<Turno> turnos = new List<Turno>();
            foreach (DataRow fila in tabla.Rows)
                turnos.Add(serializarTurno(fila));
            return turnos;
        }

        /// <summary>
        /// Returns every turno of the worker as an untyped DataTable, with no date filter, sorted
        /// like the other reads.
        /// </summary>
        public DataTable obtenerTurnos(string instancia, int numEmpresa, int icodCli)
        {
            string sql = "SELECT * FROM Turno WHERE icodCli = @icodCli ORDER BY fecha, horaIni";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodCli", icodCli));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Turnos del trabajador con fecha entre fechaInicio y fechaFin, ambas incluidas.
        /// </summary>
        public List<Turno> obtener(string instancia, int numEmpresa, DateTime fechaInicio, DateTime fechaFin, int icodCli)
        {
            // Sorting by fecha and then horaIni orders turnos on the same day by their start time.
            string sql = "SELECT * FROM Turno WHERE icodCli = @icodCli AND fecha >= @fechaInicio AND fecha <= @fechaFin ORDER BY fecha, horaIni";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodCli", icodCli));
            // Both bounds are cut to midnight with .Date, so any time of day passed in is ignored
            // and the comparison runs against the stored fecha value.
            parametros.Add(new Parametro(DbType.DateTime, "fechaInicio", fechaInicio.Date));
            parametros.Add(new Parametro(DbType.DateTime, "fechaFin", fechaFin.Date));
            return serializarTurnos(FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros));
        }

        /// <summary>
        /// Returns null when no row has this id, and the first row otherwise.
        /// </summary>
        public Turno obtener(string instancia, int numEmpresa, int id)
        {
            string sql = "SELECT * FROM Turno WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            if (tabla.Rows.Count > 0)
                return serializarTurno(tabla.Rows[0]);
            return null;
        }

        /// <summary>
        /// Turnos del trabajador con esa disponibilidad; las fechas nulas dejan abierto ese extremo.
        /// </summary>
        public List<Turno> buscarTurnos(string instancia, int numEmpresa, int icodCli, bool disponibilidad, DateTime? fechaInicio, DateTime? fechaFin)
        {
            // Only the worker and disponibilidad filters are fixed; the date clauses below are
            // appended to this text.
            string sql = "SELECT * FROM Turno WHERE icodCli = @icodCli AND disponibilidad = @disponibilidad";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodCli", icodCli));
            parametros.Add(new Parametro(DbType.Boolean, "disponibilidad", disponibilidad));
            // Each date clause and its parameter are added together, so the SQL never names a
            // parameter that was not sent. With both dates null, the query returns all of the
            // worker's turnos with that disponibilidad.
            if (fechaInicio.HasValue)
            {
                sql += " AND fecha >= @fechaInicio";
                parametros.Add(new Parametro(DbType.DateTime, "fechaInicio", fechaInicio.Value.Date));
            }
            if (fechaFin.HasValue)
            {
                sql += " AND fecha <= @fechaFin";
                parametros.Add(new Parametro(DbType.DateTime, "fechaFin", fechaFin.Value.Date));
            }
            // ORDER BY must come after every optional WHERE clause, so it is appended last.
            sql += " ORDER BY fecha, horaIni";
            return serializarTurnos(FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros));
        }

        /// <summary>
        /// Inserta el turno, deja en él el id asignado y devuelve el número de filas insertadas.
        /// </summary>
        public int crear(string instancia, int numEmpresa, Turno turno)
        {
            // The id column is not listed, so the database assigns it and turno.id is ignored
            // here. SCOPE_IDENTITY() in the same batch returns the identity generated by this
            // INSERT.
            string sql = "INSERT INTO Turno (icodCli, descripcion, referencia, fecha, horaIni, horaFin, tiempo, tipoTurno, disponibilidad, notas, idCentros, idPeriodica) " +
                " VALUES (@icodCli, @descripcion, @referencia, @fecha, @horaIni, @horaFin, @tiempo, @tipoTurno, @disponibilidad, @notas, @idCentros, @idPeriodica) " +
                " SET @idRetorno = SCOPE_IDENTITY() ";
            // The output parameter is built as a SqlParameter and passed apart from the Parametro
            // list, so that the code can read it back after execution.
            SqlParameter par = new SqlParameter();
            par.DbType = DbType.Int32;
            par.ParameterName = "@idRetorno";
            par.Value = 0;
            // With Direction Output, the value 0 is not used as input. The database writes the new
            // id into the parameter.
            par.Direction = ParameterDirection.Output;
            int filas = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosTurno(turno), par);
            // The new id can be read only after ejecutarConsultaEscritura returns, and it is
            // stored in the same Turno object that the caller passed in.
            turno.id = Convert.ToInt32(par.Value);
            return filas;
        }

        /// <summary>
        /// Overwrites every column of the row with the same id, including fecha and idPeriodica, so
        /// this call can move a turno into or out of a series. An id that matches no row changes
        /// nothing.
        /// </summary>
        public void actualizar(string instancia, int numEmpresa, Turno turno)
        {
            // The statement reads the same parameter names that crearParametrosTurno creates;
            // renaming one on either side breaks the statement.
            string sql = "UPDATE Turno SET icodCli = @icodCli, descripcion = @descripcion, referencia = @referencia, fecha = @fecha, " +
                " horaIni = @horaIni, horaFin = @horaFin, tiempo = @tiempo, tipoTurno = @tipoTurno, disponibilidad = @disponibilidad, " +
                " notas = @notas, idCentros = @idCentros, idPeriodica = @idPeriodica WHERE id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosTurno(turno));
        }

        /// <summary>
        /// Copia los datos del turno (no su fecha) a todos los turnos de su serie; un turno sin serie sólo se actualiza a sí mismo.
        /// </summary>
        public void actualizarSerie(string instancia, int numEmpresa, Turno turno)
        {
            // fecha and idPeriodica are left out of SET, so each turno in the series keeps its own
            // date and its series link. For example, turno 10 with idPeriodica 7 updates row 10
            // and every row whose idPeriodica is 7. With idPeriodica -1 or null, only row 10
            // changes, because a comparison with NULL is never true.
            string sql = "UPDATE Turno SET icodCli = @icodCli, descripcion = @descripcion, referencia = @referencia, " +
                " horaIni = @horaIni, horaFin = @horaFin, tiempo = @tiempo, tipoTurno = @tipoTurno, disponibilidad = @disponibilidad, " +
                " notas = @notas, idCentros = @idCentros " +
                " WHERE id = @id OR (idPeriodica = @idPeriodica AND idPeriodica <> -1)";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosTurno(turno));
        }

        /// <summary>
        /// Como actualizarSerie, pero solo los turnos de la serie con fecha entre desde y hasta (incluidas).
        /// </summary>
        public void actualizarSerie(string instancia, int numEmpresa, Turno turno, DateTime desde, DateTime hasta)
        {
            // The date range limits only the other members of the series. The row with @id is
            // updated even if its own fecha is outside desde and hasta.
            string sql = "UPDATE Turno SET icodCli = @icodCli, descripcion = @descripcion, referencia = @referencia, " +
                " horaIni = @horaIni, horaFin = @horaFin, tiempo = @tiempo, tipoTurno = @tipoTurno, disponibilidad = @disponibilidad, " +
                " notas = @notas, idCentros = @idCentros " +
                " WHERE id = @id OR (idPeriodica = @idPeriodica AND idPeriodica <> -1 AND fecha >= @desde AND fecha <= @hasta)";
            // The two range parameters are appended to the standard list; the SQL names them desde
            // and hasta.
            List<Parametro> parametros = crearParametrosTurno(turno);
            parametros.Add(new Parametro(DbType.DateTime, "desde", desde.Date));
            parametros.Add(new Parametro(DbType.DateTime, "hasta", hasta.Date));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Deletes only this row. Other turnos that share its idPeriodica stay in place, including
        /// those whose idPeriodica equals this id.
        /// </summary>
        public void eliminar(string instancia, int numEmpresa, int id)
        {
            string sql = "DELETE Turno WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Elimina el turno id y los demás de su serie.
        /// </summary>
        public void eliminarSerie(string instancia, int numEmpresa, int id)
        {
            // The turno is read first because the series is identified by its idPeriodica, which
            // the caller does not pass. An id that does not exist deletes nothing.
            Turno turno = obtener(instancia, numEmpresa, id);
            if (turno == null)
                return;

            // The <> -1 guard stops a single turno from deleting every other single turno in the
            // table.
            string sql = "DELETE Turno WHERE id = @id OR (idPeriodica = @idPeriodica AND idPeriodica <> -1)";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            // A null idPeriodica is sent as -1, so the guard treats a turno without a series like
            // a single one and deletes only that row.
            parametros.Add(new Parametro(DbType.Int32, "idPeriodica", turno.idPeriodica ?? -1));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Turnos (codsubusu, fecha, horaini, horafin, disponibilidad) de los trabajadores; con codsubusu, sólo los
        /// de ese usuario.
        /// </summary>
        public DataTable obtenerTurnosPorUsuario(string instancia, int numEmpresa, int? codsubusu, bool disponibles)
        {
            // The inner join with clientes on icodcli drops turnos whose worker has no row in
            // clientes. The aliases give the result the lowercase column names that callers read.
            string sql = "SELECT C.CodSubUSu AS codsubusu, T.fecha, T.horaIni AS horaini, T.horaFin AS horafin, T.disponibilidad " +
                " FROM Turno T INNER JOIN clientes C ON C.icodcli = T.icodCli " +
                " WHERE T.disponibilidad = @disponibilidad" + (codsubusu.HasValue ? " AND C.CodSubUSu = @codsubusu" : "") + " ORDER BY T.fecha, T.horaIni";
            List<Parametro> parametros = new List<Parametro>();
            // The codsubusu parameter is added only when the SQL above includes its clause.
            if (codsubusu.HasValue)
                parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu.Value));
            parametros.Add(new Parametro(DbType.Boolean, "disponibilidad", disponibles));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Horario laboral (codsubusu, idia, horaini1, horafin1, horaini2, horafin2) de los trabajadores; con codsubusu,
        /// sólo los de ese usuario.
        /// </summary>
        public DataTable obtenerHorarioLaboral(string instancia, int numEmpresa, int? codsubusu)
        {
            // TimeEmployed holds one row per worker and day, idia, with two time slots: horaini1
            // to horafin1 and horaini2 to horafin2.
            string sql = "SELECT C.CodSubUSu AS codsubusu, H.idia, H.horaini1, H.horafin1, H.horaini2, H.horafin2 " +
                " FROM TimeEmployed H INNER JOIN clientes C ON C.icodcli = H.icodcli";
            List<Parametro> parametros = new List<Parametro>();
            // With no codsubusu, no WHERE clause is added and the query returns the schedule of
            // every worker who has a row in clientes.
            if (codsubusu.HasValue)
            {
                sql += " WHERE C.CodSubUSu = @codsubusu";
                parametros.Add(new Parametro(DbType.Int32, "codsubusu", codsubusu.Value));
            }
            // Rows come grouped by user and then sorted by day, so a caller can read each user's
            // week in order.
            sql += " ORDER BY C.CodSubUSu, H.idia";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }
    }
}
