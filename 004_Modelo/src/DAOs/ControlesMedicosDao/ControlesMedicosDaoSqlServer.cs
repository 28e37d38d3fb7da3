/*
 * Stores three related sets of rows in the company database from
 * ObtenerConfiguracion.getConexionEmpresa: the catalogue of predefined controls, the controls
 * assigned to each patient, and the recorded checks for them. For each table, a private builder
 * turns an entity into named parameters and a private reader maps a DataRow back. The create,
 * update, find and list methods share these two, so each table's column set is kept in one place
 * per direction. Assigned controls point to their predefined control and to their latest check
 * through idControlMedicoPredef and idSeg, and each check points back through
 * idControlMedicoPredef and idControlMedicoAsignado. The date queries share the CONDICION_VIGENTE
 * text and the list built by parametrosFecha.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.ControlesMedicosDao
{
    /// <summary>
    /// Controles médicos de los pacientes: los predefinidos (controlesmedicospredef), los asignados a cada paciente
    /// (controlesmedicosasignados) y su seguimiento (segcontrolesmedicos).
    /// </summary>
    public class ControlesMedicosDaoSqlServer
    {
        #region controlesmedicosasignados

        private List<Parametro> crearParametrosControlesmedicosasignados(ControlesMedicosAsignados entidad)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", entidad.id));
            // Each nullable member is cast to object so ?? can fall back to DBNull.Value, since
            // int? or string and DBNull have no common type. A null int? boxes to null, so the
            // database stores NULL and the control has no link to a predefined control or to a
            // check.
            parametros.Add(new Parametro(DbType.Int32, "idControlMedicoPredef", (object)entidad.idControlMedicoPredef ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "idSeg", (object)entidad.idSeg ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", entidad.icodcli));
            parametros.Add(new Parametro(DbType.String, "tipoControlMedico", (object)entidad.tipoControlMedico ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "descripcionControlMedico", (object)entidad.descripcionControlMedico ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "frecuencia", (object)entidad.frecuencia ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", entidad.codsubusu));
            parametros.Add(new Parametro(DbType.String, "estado", (object)entidad.estado ?? DBNull.Value));
            return parametros;
        }

        /// <summary>
        /// id, icodcli and codsubusu go through Convert.ToInt32, which throws on DBNull, so those
        /// columns must be filled; the other columns map NULL to null. The fechaAlta and fechaBaja
        /// columns that the date filters use are not copied onto the entity.
        /// </summary>
        private ControlesMedicosAsignados getControlesmedicosasignadosFromDataRow(DataRow fila)
        {
            ControlesMedicosAsignados entidad = new ControlesMedicosAsignados();
            entidad.id = Convert.ToInt32(fila["id"]);
            entidad.idControlMedicoPredef = FactoriaConexionSqlServer.getNullableInt(fila["idControlMedicoPredef"]);
            entidad.idSeg = FactoriaConexionSqlServer.getNullableInt(fila["idSeg"]);
            entidad.icodcli = Convert.ToInt32(fila["icodcli"]);
            entidad.tipoControlMedico = FactoriaConexionSqlServer.getNullableString(fila["tipoControlMedico"]);
            entidad.descripcionControlMedico = FactoriaConexionSqlServer.getNullableString(fila["descripcionControlMedico"]);
            entidad.frecuencia = FactoriaConexionSqlServer.getNullableString(fila["frecuencia"]);
            entidad.codsubusu = Convert.ToInt32(fila["codsubusu"]);
            entidad.estado = FactoriaConexionSqlServer.getNullableString(fila["estado"]);
            return entidad;
        }

        /// <summary>
        /// Inserta el registro y devuelve su id, que también queda en la entidad.
        /// </summary>
        public int crearControlesmedicosasignados(string instancia, int numEmpresa, ControlesMedicosAsignados entidad)
        {
            // SCOPE_IDENTITY in the same batch yields the identity of this INSERT rather than of
            // an insert made in another scope, and SET places it in the output parameter par.
            string sql = "INSERT INTO [controlesmedicosasignados] (idControlMedicoPredef, idSeg, icodcli, tipoControlMedico, descripcionControlMedico, frecuencia, codsubusu, estado) " +
                " VALUES (@idControlMedicoPredef, @idSeg, @icodcli, @tipoControlMedico, @descripcionControlMedico, @frecuencia, @codsubusu, @estado) SET @idRetorno = SCOPE_IDENTITY() ";
            SqlParameter par = new SqlParameter();
            par.DbType = DbType.Int32;
            par.ParameterName = "@idRetorno";
            par.Value = 0;
            par.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosControlesmedicosasignados(entidad), par);
            // The value read back from par after the write is the new id. It overwrites
            // entidad.id, so the same object can later be passed to the update.
            entidad.id = Convert.ToInt32(par.Value);
            return entidad.id;
        }

        public void actualizarControlesmedicosasignados(string instancia, int numEmpresa, ControlesMedicosAsignados entidad)
        {
            // Every column is written from the entity, including idSeg. An entity read before the
            // last actualizarVínculoSegControlesMedicos would therefore put the old link back.
            string sql = "UPDATE [controlesmedicosasignados] SET idControlMedicoPredef = @idControlMedicoPredef, idSeg = @idSeg, icodcli = @icodcli, tipoControlMedico = @tipoControlMedico, descripcionControlMedico = @descripcionControlMedico, frecuencia = @frecuencia, codsubusu = @codsubusu, estado = @estado WHERE id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosControlesmedicosasignados(entidad));
        }

        public void eliminarControlesmedicosasignados(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            // T-SQL accepts DELETE without FROM; an id with no row removes nothing.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), "DELETE [controlesmedicosasignados] WHERE id = @id", parametros);
        }

        public ControlesMedicosAsignados buscarControlesmedicosasignados(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), "SELECT * FROM [controlesmedicosasignados] WHERE id = @id", parametros);
            // Only the first row is mapped; no row gives null rather than an empty entity.
            if (tabla.Rows.Count > 0)
                return getControlesmedicosasignadosFromDataRow(tabla.Rows[0]);
            return null;
        }

        /// <summary>
        /// Condición de los controles asignados vigentes en @fecha: dados de alta y sin baja antes de esa fecha.
        /// </summary>
        private const string CONDICION_VIGENTE = " (A.fechaAlta IS NULL OR A.fechaAlta <= @fecha) AND (A.fechaBaja IS NULL OR A.fechaBaja >= @fecha) ";

        /// <summary>
        /// Both bounds in CONDICION_VIGENTE are inclusive and a NULL bound is open-ended. So a
        /// control whose fechaBaja equals the given day is still counted, and one with neither date
        /// is always counted.
        /// </summary>
        private List<Parametro> parametrosFecha(DateTime fecha)
        {
            List<Parametro> parametros = new List<Parametro>();
            // Only the date part is passed, so the time of day is dropped before comparing: a call
            // at 18:30 compares against midnight of that day. If fechaAlta holds a time after
            // midnight, that control is not counted for that day.
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fecha.Date));
            return parametros;
        }

        /// <summary>
        /// Controles asignados vigentes en la fecha.
        /// </summary>
        public List<ControlesMedicosAsignados> listarControlesMedicosAsignados(string instancia, int numEmpresa, DateTime fecha)
        {
            // CONDICION_VIGENTE begins and ends with a space, which keeps WHERE and ORDER BY apart
            // when the strings are joined. Rows come back ordered by icodcli.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                "SELECT A.* FROM controlesmedicosasignados A WHERE" + CONDICION_VIGENTE + " ORDER BY A.icodcli", parametrosFecha(fecha));
            // Each row goes through the shared reader; no rows give an empty list, not null.
            return tabla.Rows.Cast<DataRow>().Select(getControlesmedicosasignadosFromDataRow).ToList();
        }

        /// <summary>
        /// Controles asignados que siguen de alta en la fecha o después.
        /// </summary>
        public List<ControlesMedicosAsignados> listarControlesMedicosAsignadosEnAdelante(string instancia, int numEmpresa, DateTime fecha)
        {
            // Only the baja bound is checked. Controls whose fechaAlta is still to come are
            // therefore included, as is every control with no baja.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                "SELECT A.* FROM controlesmedicosasignados A WHERE (A.fechaBaja IS NULL OR A.fechaBaja >= @fecha) ORDER BY A.icodcli", parametrosFecha(fecha));
            return tabla.Rows.Cast<DataRow>().Select(getControlesmedicosasignadosFromDataRow).ToList();
        }

        /// <summary>
        /// Controles asignados vigentes en la fecha, con el nombre del paciente.
        /// </summary>
        public DataTable obtenerControlesMedicosAsignados(string instancia, int numEmpresa, DateTime fecha)
        {
            // The LEFT JOIN keeps assigned controls whose icodcli has no row in clientes. Their
            // snombrecli is NULL, and SQL Server sorts NULL first in ascending order, so these
            // rows come at the top.
            string sql = "SELECT A.*, C.snombrecli FROM controlesmedicosasignados A LEFT JOIN clientes C ON C.icodcli = A.icodcli WHERE" + CONDICION_VIGENTE +
                " ORDER BY C.snombrecli, A.tipoControlMedico";
            // The result is a raw DataTable with every column of the assigned control plus
            // snombrecli, not a list of entities, so callers read columns by name.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametrosFecha(fecha));
        }

        /// <summary>
        /// Pacientes (icodcli, snombrecli) con algún control asignado vigente en la fecha.
        /// </summary>
        public DataTable obtenerListadoPacientes(string instancia, int numEmpresa, DateTime fecha)
        {
            // The INNER JOIN drops controls without a matching client, and DISTINCT returns each
            // patient once, however many vigente controls that patient has.
            string sql = "SELECT DISTINCT C.icodcli, C.snombrecli FROM controlesmedicosasignados A INNER JOIN clientes C ON C.icodcli = A.icodcli WHERE" + CONDICION_VIGENTE +
                " ORDER BY C.snombrecli";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametrosFecha(fecha));
        }

        /// <summary>
        /// El paciente icodcli, si tiene algún control asignado.
        /// </summary>
        public DataTable obtenerListadoPacientes(string instancia, int numEmpresa, int icodcli)
        {
            // Unlike the DateTime overload, no date filter applies here. DISTINCT folds the
            // patient's several controls into one row, and a patient with no controls gives an
            // empty table.
            string sql = "SELECT DISTINCT C.icodcli, C.snombrecli FROM controlesmedicosasignados A INNER JOIN clientes C ON C.icodcli = A.icodcli WHERE C.icodcli = @icodcli";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Liga el control asignado a su último seguimiento.
        /// </summary>
        public void actualizarVínculoSegControlesMedicos(string instancia, int numEmpresa, int idAsignado, int idSeg)
        {
            // Changes only idSeg on the assigned control and leaves every other column as stored.
            // idSeg is meant to be the id of a segcontrolesmedicos row, such as the one
            // crearSegcontrolesmedicos returns.
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idSeg", idSeg));
            parametros.Add(new Parametro(DbType.Int32, "id", idAsignado));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), "UPDATE controlesmedicosasignados SET idSeg = @idSeg WHERE id = @id", parametros);
        }

        #endregion controlesmedicosasignados

        #region controlesmedicospredef

        private List<Parametro> crearParametrosControlesmedicospredef(ControlesMedicosPredef entidad)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", entidad.id));
            parametros.Add(new Parametro(DbType.Int32, "indice", entidad.indice));
            parametros.Add(new Parametro(DbType.String, "descripcion", (object)entidad.descripcion ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Boolean, "predefinido", entidad.predefinido));
            return parametros;
        }

        private ControlesMedicosPredef getControlesmedicospredefFromDataRow(DataRow fila)
        {
            ControlesMedicosPredef entidad = new ControlesMedicosPredef();
            entidad.id = Convert.ToInt32(fila["id"]);
            entidad.indice = Convert.ToInt32(fila["indice"]);
            entidad.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            // A NULL predefinido reads as false, while id and indice must be non-null for
            // Convert.ToInt32.
            entidad.predefinido = FactoriaConexionSqlServer.getNullableBool(fila["predefinido"]) ?? false;
            return entidad;
        }

        /// <summary>
        /// Inserta el registro y devuelve su id, que también queda en la entidad.
        /// </summary>
        public int crearControlesmedicospredef(string instancia, int numEmpresa, ControlesMedicosPredef entidad)
        {
            // The new id comes back through the output parameter par from SCOPE_IDENTITY, just as
            // for the assigned controls.
            string sql = "INSERT INTO [controlesmedicospredef] (indice, descripcion, predefinido) " +
                " VALUES (@indice, @descripcion, @predefinido) SET @idRetorno = SCOPE_IDENTITY() ";
            SqlParameter par = new SqlParameter();
            par.DbType = DbType.Int32;
            par.ParameterName = "@idRetorno";
            par.Value = 0;
            par.Direction = ParameterDirection.Output;
            // The builder shared with the update supplies the parameters; its @id has no
            // placeholder in this INSERT.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosControlesmedicospredef(entidad), par);
            entidad.id = Convert.ToInt32(par.Value);
            return entidad.id;
        }

        public void actualizarControlesmedicospredef(string instancia, int numEmpresa, ControlesMedicosPredef entidad)
        {
            // indice, descripcion and predefinido are all overwritten for the row with this id.
            string sql = "UPDATE [controlesmedicospredef] SET indice = @indice, descripcion = @descripcion, predefinido = @predefinido WHERE id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosControlesmedicospredef(entidad));
        }

        public void eliminarControlesmedicospredef(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            // Removes only the catalogue row. This method runs no statement for the assigned
            // controls or checks that hold this id in idControlMedicoPredef.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), "DELETE [controlesmedicospredef] WHERE id = @id", parametros);
        }

        public ControlesMedicosPredef buscarControlesmedicospredef(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), "SELECT * FROM [controlesmedicospredef] WHERE id = @id", parametros);
            // Only the first row is mapped; no row gives null.
            if (tabla.Rows.Count > 0)
                return getControlesmedicospredefFromDataRow(tabla.Rows[0]);
            return null;
        }

        public List<ControlesMedicosPredef> obtenerControlesMedicosPredefinidos(string instancia, int numEmpresa)
        {
            // No parameters are needed, and rows come in indice order, which is the order callers
            // get in the list. An empty table gives an empty list.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), "SELECT * FROM controlesmedicospredef ORDER BY indice");
            return tabla.Rows.Cast<DataRow>().Select(getControlesmedicospredefFromDataRow).ToList();
        }

        #endregion controlesmedicospredef

        #region segcontrolesmedicos

        /// <summary>
        /// The names here must match the @ placeholders of both the INSERT and the UPDATE below,
        /// and getSegcontrolesmedicosFromDataRow reads the same columns, so a new column means
        /// editing all four. Measurements go as Double, counts as Int32 and cantidad as a string.
        /// Every nullable member becomes DBNull.Value when null, so an unrecorded measure is stored
        /// as NULL, not 0.
        /// </summary>
        private List<Parametro> crearParametrosSegcontrolesmedicos(ControlesMedicosSeg entidad)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", entidad.id));
            parametros.Add(new Parametro(DbType.Int32, "idControlMedicoPredef", (object)entidad.idControlMedicoPredef ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "idControlMedicoAsignado", (object)entidad.idControlMedicoAsignado ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", entidad.icodcli));
            parametros.Add(new Parametro(DbType.String, "tipoControlMedico", (object)entidad.tipoControlMedico ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "descripcionControlMedico", (object)entidad.descripcionControlMedico ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "codsubusu", entidad.codsubusu));
            parametros.Add(new Parametro(DbType.Int32, "lineaSegCli", (object)entidad.lineaSegCli ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "notas", (object)entidad.notas ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "resultado", (object)entidad.resultado ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Double, "sistolica", (object)entidad.sistolica ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Double, "diastolica", (object)entidad.diastolica ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Double, "pam", (object)entidad.pam ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Double, "peso", (object)entidad.peso ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Double, "talla", (object)entidad.talla ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Double, "imc", (object)entidad.imc ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Double, "alturaRodilla", (object)entidad.alturaRodilla ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "cantidad", (object)entidad.cantidad ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Double, "cantidadPanhales", (object)entidad.cantidadPanhales ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "numPanales", (object)entidad.numPanales ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Double, "dosisSintrom", (object)entidad.dosisSintrom ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Double, "inrSintrom", (object)entidad.inrSintrom ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Double, "porDesayuno", (object)entidad.porDesayuno ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Double, "porComida", (object)entidad.porComida ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Double, "porMerienda", (object)entidad.porMerienda ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Double, "porCena", (object)entidad.porCena ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Double, "porResopon", (object)entidad.porResopon ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Double, "porIngesta", (object)entidad.porIngesta ?? DBNull.Value));
            // The five meal ticks are nullable and are sent as NULL when unset, so a meal left
            // unanswered stays distinct from one marked false.
            parametros.Add(new Parametro(DbType.Boolean, "chkDesayuno", (object)entidad.chkDesayuno ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Boolean, "chkComida", (object)entidad.chkComida ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Boolean, "chkMerienda", (object)entidad.chkMerienda ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Boolean, "chkCena", (object)entidad.chkCena ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Boolean, "chkResopon", (object)entidad.chkResopon ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "origenCura", (object)entidad.origenCura ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "localizacionCura", (object)entidad.localizacionCura ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "estadioCura", (object)entidad.estadioCura ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "estadioLocalCura", (object)entidad.estadioLocalCura ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "ttoEnfermeriaCura", (object)entidad.ttoEnfermeriaCura ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "ttoMedicoCura", (object)entidad.ttoMedicoCura ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "numeroDeposiciones", (object)entidad.numeroDeposiciones ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "aspectoDeposiciones", (object)entidad.aspectoDeposiciones ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "numSonda", (object)entidad.numSonda ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.String, "ttoAntibioticoSondaVesical", (object)entidad.ttoAntibioticoSondaVesical ?? DBNull.Value));
            return parametros;
        }

        /// <summary>
        /// Only id, icodcli and codsubusu are required. Every measure, tick and text keeps NULL as
        /// null, so an unrecorded value stays distinct from 0 or false.
        /// </summary>
        private ControlesMedicosSeg getSegcontrolesmedicosFromDataRow(DataRow fila)
        {
            ControlesMedicosSeg entidad = new ControlesMedicosSeg();
            entidad.id = Convert.ToInt32(fila["id"]);
            entidad.idControlMedicoPredef = FactoriaConexionSqlServer.getNullableInt(fila["idControlMedicoPredef"]);
            entidad.idControlMedicoAsignado = FactoriaConexionSqlServer.getNullableInt(fila["idControlMedicoAsignado"]);
            entidad.icodcli = Convert.ToInt32(fila["icodcli"]);
            entidad.tipoControlMedico = FactoriaConexionSqlServer.getNullableString(fila["tipoControlMedico"]);
            entidad.descripcionControlMedico = FactoriaConexionSqlServer.getNullableString(fila["descripcionControlMedico"]);
            entidad.codsubusu = Convert.ToInt32(fila["codsubusu"]);
            entidad.lineaSegCli = FactoriaConexionSqlServer.getNullableInt(fila["lineaSegCli"]);
            entidad.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
            entidad.resultado = FactoriaConexionSqlServer.getNullableString(fila["resultado"]);
            entidad.sistolica = FactoriaConexionSqlServer.getNullableDouble(fila["sistolica"]);
            entidad.diastolica = FactoriaConexionSqlServer.getNullableDouble(fila["diastolica"]);
            // pam and imc are read as stored; nothing in this class works them out from sistolica,
            // diastolica, peso or talla.
            entidad.pam = FactoriaConexionSqlServer.getNullableDouble(fila["pam"]);
            entidad.peso = FactoriaConexionSqlServer.getNullableDouble(fila["peso"]);
            entidad.talla = FactoriaConexionSqlServer.getNullableDouble(fila["talla"]);
            entidad.imc = FactoriaConexionSqlServer.getNullableDouble(fila["imc"]);
            entidad.alturaRodilla = FactoriaConexionSqlServer.getNullableDouble(fila["alturaRodilla"]);
            entidad.cantidad = FactoriaConexionSqlServer.getNullableString(fila["cantidad"]);
            entidad.cantidadPanhales = FactoriaConexionSqlServer.getNullableDouble(fila["cantidadPanhales"]);
            entidad.numPanales = FactoriaConexionSqlServer.getNullableInt(fila["numPanales"]);
            entidad.dosisSintrom = FactoriaConexionSqlServer.getNullableDouble(fila["dosisSintrom"]);
            entidad.inrSintrom = FactoriaConexionSqlServer.getNullableDouble(fila["inrSintrom"]);
            entidad.porDesayuno = FactoriaConexionSqlServer.getNullableDouble(fila["porDesayuno"]);
            entidad.porComida = FactoriaConexionSqlServer.getNullableDouble(fila["porComida"]);
            entidad.porMerienda = FactoriaConexionSqlServer.getNullableDouble(fila["porMerienda"]);
            entidad.porCena = FactoriaConexionSqlServer.getNullableDouble(fila["porCena"]);
            entidad.porResopon = FactoriaConexionSqlServer.getNullableDouble(fila["porResopon"]);
            entidad.porIngesta = FactoriaConexionSqlServer.getNullableDouble(fila["porIngesta"]);
            entidad.chkDesayuno = FactoriaConexionSqlServer.getNullableBool(fila["chkDesayuno"]);
            entidad.chkComida = FactoriaConexionSqlServer.getNullableBool(fila["chkComida"]);
            entidad.chkMerienda = FactoriaConexionSqlServer.getNullableBool(fila["chkMerienda"]);
            entidad.chkCena = FactoriaConexionSqlServer.getNullableBool(fila["chkCena"]);
            entidad.chkResopon = FactoriaConexionSqlServer.getNullableBool(fila["chkResopon"]);
            entidad.origenCura = FactoriaConexionSqlServer.getNullableString(fila["origenCura"]);
            entidad.localizacionCura = FactoriaConexionSqlServer.getNullableString(fila["localizacionCura"]);
            entidad.estadioCura = FactoriaConexionSqlServer.getNullableString(fila["estadioCura"]);
            entidad.estadioLocalCura = FactoriaConexionSqlServer.getNullableString(fila["estadioLocalCura"]);
            entidad.ttoEnfermeriaCura = FactoriaConexionSqlServer.getNullableString(fila["ttoEnfermeriaCura"]);
            entidad.ttoMedicoCura = FactoriaConexionSqlServer.getNullableString(fila["ttoMedicoCura"]);
            entidad.numeroDeposiciones = FactoriaConexionSqlServer.getNullableInt(fila["numeroDeposiciones"]);
            entidad.aspectoDeposiciones = FactoriaConexionSqlServer.getNullableString(fila["aspectoDeposiciones"]);
            entidad.numSonda = FactoriaConexionSqlServer.getNullableInt(fila["numSonda"]);
            entidad.ttoAntibioticoSondaVesical = FactoriaConexionSqlServer.getNullableString(fila["ttoAntibioticoSondaVesical"]);
            return entidad;
        }

        /// <summary>
        /// Inserta el registro y devuelve su id, que también queda en la entidad.
        /// </summary>
        public int crearSegcontrolesmedicos(string instancia, int numEmpresa, ControlesMedicosSeg entidad)
        {
            // The column list and the VALUES list must stay in the same order. id is left out so
            // the database assigns it, and SCOPE_IDENTITY hands it to the output parameter.
            string sql = "INSERT INTO [segcontrolesmedicos] (idControlMedicoPredef, idControlMedicoAsignado, icodcli, tipoControlMedico, descripcionControlMedico, codsubusu, lineaSegCli, notas, resultado, sistolica, diastolica, pam, peso, talla, imc, alturaRodilla, cantidad, cantidadPanhales, numPanales, dosisSintrom, inrSintrom, porDesayuno, porComida, porMerienda, porCena, porResopon, porIngesta, chkDesayuno, chkComida, chkMerienda, chkCena, chkResopon, origenCura, localizacionCura, estadioCura, estadioLocalCura, ttoEnfermeriaCura, ttoMedicoCura, numeroDeposiciones, aspectoDeposiciones, numSonda, ttoAntibioticoSondaVesical) " +
                " VALUES (@idControlMedicoPredef, @idControlMedicoAsignado, @icodcli, @tipoControlMedico, @descripcionControlMedico, @codsubusu, @lineaSegCli, @notas, @resultado, @sistolica, @diastolica, @pam, @peso, @talla, @imc, @alturaRodilla, @cantidad, @cantidadPanhales, @numPanales, @dosisSintrom, @inrSintrom, @porDesayuno, @porComida, @porMerienda, @porCena, @porResopon, @porIngesta, @chkDesayuno, @chkComida, @chkMerienda, @chkCena, @chkResopon, @origenCura, @localizacionCura, @estadioCura, @estadioLocalCura, @ttoEnfermeriaCura, @ttoMedicoCura, @numeroDeposiciones, @aspectoDeposiciones, @numSonda, @ttoAntibioticoSondaVesical) SET @idRetorno = SCOPE_IDENTITY() ";
            SqlParameter par = new SqlParameter();
            par.DbType = DbType.Int32;
            par.ParameterName = "@idRetorno";
            par.Value = 0;
            par.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosSegcontrolesmedicos(entidad), par);
            // Reading par after the write gives the new id. With it stored on entidad, the caller
            // can pass it straight to actualizarVínculoSegControlesMedicos.
            entidad.id = Convert.ToInt32(par.Value);
            return entidad.id;
        }

        public void actualizarSegcontrolesmedicos(string instancia, int numEmpresa, ControlesMedicosSeg entidad)
        {
            // Every column is overwritten, so a member left null in the entity clears what was
            // stored for that check.
            string sql = "UPDATE [segcontrolesmedicos] SET idControlMedicoPredef = @idControlMedicoPredef, idControlMedicoAsignado = @idControlMedicoAsignado, icodcli = @icodcli, tipoControlMedico = @tipoControlMedico, descripcionControlMedico = @descripcionControlMedico, codsubusu = @codsubusu, lineaSegCli = @lineaSegCli, notas = @notas, resultado = @resultado, sistolica = @sistolica, diastolica = @diastolica, pam = @pam, peso = @peso, talla = @talla, imc = @imc, alturaRodilla = @alturaRodilla, cantidad = @cantidad, cantidadPanhales = @cantidadPanhales, numPanales = @numPanales, dosisSintrom = @dosisSintrom, inrSintrom = @inrSintrom, porDesayuno = @porDesayuno, porComida = @porComida, porMerienda = @porMerienda, porCena = @porCena, porResopon = @porResopon, porIngesta = @porIngesta, chkDesayuno = @chkDesayuno, chkComida = @chkComida, chkMerienda = @chkMerienda, chkCena = @chkCena, chkResopon = @chkResopon, origenCura = @origenCura, localizacionCura = @localizacionCura, estadioCura = @estadioCura, estadioLocalCura = @estadioLocalCura, ttoEnfermeriaCura = @ttoEnfermeriaCura, ttoMedicoCura = @ttoMedicoCura, numeroDeposiciones = @numeroDeposiciones, aspectoDeposiciones = @aspectoDeposiciones, numSonda = @numSonda, ttoAntibioticoSondaVesical = @ttoAntibioticoSondaVesical WHERE id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, crearParametrosSegcontrolesmedicos(entidad));
        }

        public void eliminarSegcontrolesmedicos(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            // Removes only the check. An assigned control whose idSeg holds this id keeps that
            // value, since this method runs no other statement.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), "DELETE [segcontrolesmedicos] WHERE id = @id", parametros);
        }

        public ControlesMedicosSeg buscarSegcontrolesmedicos(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            // Only the first row is mapped; no row gives null instead of an empty entity.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), "SELECT * FROM [segcontrolesmedicos] WHERE id = @id", parametros);
            if (tabla.Rows.Count > 0)
                return getSegcontrolesmedicosFromDataRow(tabla.Rows[0]);
            return null;
        }

        #endregion segcontrolesmedicos
    }
}
