/*
 * Reads and writes the case phase tables of one company database in SQL Server: numbered phase
 * lines per case (expFase), a catalogue of predefined phases (fases), tracked phases per case
 * (segfase), links between tracked phases and case actions (fasesegexp), and links between case
 * types and predefined phases (FasesTipoExp). Each public method builds a parameterised SQL string
 * and a list of Parametro values. It then resolves a connection from the instancia and numEmpresa
 * pair through ObtenerConfiguracion and runs the statement through FactoriaConexionSqlServer.
 * Reads come back either as a DataTable or as an entity mapped from the first row. Inserts into
 * identity tables get the new key back through an output parameter, and writes otherwise return or
 * ignore the affected row count. No state is kept between calls, so methods can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.DAOs.Factorias;
using Modelo.Configuracion;
using Modelo.Entidades;

namespace Modelo.DAOs.FasesDao
{
    /// <summary>
    /// Has no fields, so every call is independent and all context comes from the instancia and
    /// numEmpresa arguments passed to each method.
    /// </summary>
    public class FasesDaoSqlServer
    {
        #region class.private

        private List<Parametro> obtenerParametros(expFase fase)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", fase.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", fase.iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", fase.linea));
            parametros.Add(new Parametro(DbType.DateTime, "fecha", fase.fecha));
            parametros.Add(new Parametro(DbType.String, "fase", fase.fase));
            // principal is sent as Int16, so the value Create sets (1 or null) travels as a small
            // integer or as null.
            parametros.Add(new Parametro(DbType.Int16, "principal", fase.principal));
            return parametros;
        }

        #endregion

        #region expFase
        /// <summary>
        /// Appends a new phase line to a case and returns the line number it was given. The number
        /// is the current highest linea for the same inumexp and iyear plus one. The first line of
        /// a case becomes the principal one.
        /// </summary>
        public Int32 Create(string instancia, int numEmpresa, expFase fase)
        {
            // MAX over no rows still returns one row holding NULL, so this query always yields a
            // single value, even for a case with no phases yet.
            string sql = "SELECT max(linea) FROM expFase WHERE inumexp = @inumexp and iyear = @iyear";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", fase.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", fase.iyear));

            object
                result = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            fase.linea = (result is System.DBNull ? 0 : (int)result) + 1;

            if (fase.linea == 1)
                fase.principal = 1;
            else
                fase.principal = null;

            // The insert runs after linea and principal are set on the entity, because
            // obtenerParametros reads those values from it. Reordering these steps would write a
            // stale line number.
            sql = "INSERT INTO expFase(inumexp, iyear, linea, fecha, fase, principal) " +
                "VALUES (@inumexp, @iyear, @linea, @fecha, @fase, @principal)";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, obtenerParametros(fase));

            // Returns the number computed above rather than reading it back from the database. The
            // caller's expFase object has also been updated with the same linea.
            return fase.linea;

            

        }
        /// <summary>
        /// Overwrites fecha, fase and principal of the line named by the entity's inumexp, iyear
        /// and linea, and returns the affected row count. A count of 0 means no line with that key
        /// exists.
        /// </summary>
        public Int32 Update(string instancia, int numEmpresa, expFase fase)
        {
            // The key columns appear only in the WHERE clause, so this statement cannot move a
            // line to another case or renumber it.
            string sql = "UPDATE expFase SET fecha = @fecha, fase = @fase, principal = @principal WHERE inumexp = @inumexp and iyear = @iyear and linea = @linea";

            List<Parametro> parametros = obtenerParametros(fase);
            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }
        /// <summary>
        /// find: Permite buscar un registro por el identificador único de la tabla expFase
        /// </summary>
        /// <returns>expFase</returns>
        public expFase Find(string instancia, int numEmpresa, Int32 inumexp, Int32 iyear, Int32 linea)
        {
            // Looks up one line by its full key, so at most one row is expected. Only Rows[0] is
            // read.
            string sql = "SELECT * FROM expFase WHERE inumexp = @inumexp and iyear = @iyear and linea = @linea";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            // Stays null when no row matches, and null is what the caller receives for a missing
            // line.
            expFase fase = null;

            if (dt.Rows.Count > 0)
            {
                fase = new expFase();
                // The key columns are cast straight to int, so they are expected to be non-null
                // integer columns. fecha and principal go through nullable helpers instead.
                fase.inumexp = (int)dt.Rows[0]["inumexp"];
                fase.iyear = (int)dt.Rows[0]["iyear"];
                fase.linea = (int)dt.Rows[0]["linea"];
                fase.fecha = FactoriaConexionSqlServer.getNullableDateTime(dt.Rows[0]["fecha"]);
                fase.fase = (String)dt.Rows[0]["fase"];
                fase.principal = FactoriaConexionSqlServer.getNullableShort(dt.Rows[0]["principal"]);
            }

            return fase;
        }
        #endregion
        #region fases
        /// <summary>
        /// Parameter set shared by crearFases and actualizarFases. id is included even though the
        /// INSERT does not use it; it is only consumed by the UPDATE's WHERE clause.
        /// </summary>
        private List<Parametro> crearParametrosFases(Modelo.Entidades.fases fases)
        {
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", fases.id));
            parametros.Add(new Parametro(DbType.String, "descripcion", fases.descripcion));
            parametros.Add(new Parametro(DbType.String, "tipo", fases.tipo));

            return parametros;
        }

        /// <summary>
        /// crearFases: Permite crear un registro en la tabla fases.
        /// </summary>
        /// <returns>Integer</returns>
        public Int32 crearFases(string instancia, int numEmpresa, Modelo.Entidades.fases fases)
        {
            // The trailing SET assigns SCOPE_IDENTITY(), the identity generated by this INSERT in
            // the same scope, to the output parameter. Other inserts running at the same time
            // therefore do not change the id returned here.
            string comando = " INSERT INTO [fases]  (      descripcion,      tipo  )  VALUES  (      @descripcion,      @tipo  )  SET @idRetorno = SCOPE_IDENTITY() ";
            // The output parameter is passed to ejecutarConsultaEscritura as an extra argument
            // beside the Parametro list. Its Value is read only after that call returns.
            SqlParameter pidRetorno = new SqlParameter();
            pidRetorno.DbType = DbType.Int32;
            pidRetorno.ParameterName = "@idRetorno";
            pidRetorno.Value = 0;
            pidRetorno.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), comando, crearParametrosFases(fases), pidRetorno);
            // Convert.ToInt32 turns the returned value into the new row's id. The initial 0 is
            // what remains if the output value is never filled in.
            return Convert.ToInt32(pidRetorno.Value);
        }

        /// <summary>
        /// actualizarFases: Permite actualizar un registro en la tabla fases por el identificador de la tabla.
        /// </summary>
        /// <returns>None</returns>
        public void actualizarFases(string instancia, int numEmpresa, Modelo.Entidades.fases fases)
        {
            // Updates by id, so fases.id must already hold the key of an existing row. Otherwise
            // no row changes and the method returns without any signal.
            string comando = " UPDATE [fases] SET      descripcion = @descripcion,      tipo = @tipo  WHERE      id = @id ";
            Int32 afectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), comando, crearParametrosFases(fases));
            if (afectados == 0)
            {
                //No se puedo actualizar el registro.
            }
        }

        /// <summary>
        /// eliminarFases: Permite eliminar un registro en la tabla fases por el identificador de la tabla.
        /// </summary>
        /// <returns>None</returns>
        public void eliminarFases(string instancia, int numEmpresa, Int32 id)
        {
            // Deletes at most the one row with this id. Rows in FasesTipoExp that point to it are
            // not touched by this statement.
            string comando = " DELETE [fases]  WHERE      id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            Int32 afectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), comando, parametros);
            if (afectados == 0)
            {
                //No se puedo eliminar el registro.
            }
        }

        /// <summary>
        /// Obtiene un elemento a partir de una fila del DataRow pasada como parámetro.
        /// </summary>
        /// <returns>Modelo.Entidades.fases</returns>
        internal Modelo.Entidades.fases getFasesFromDataRow(DataRow fila)
        {
            // Maps a fases row to an entity. id is converted with Convert.ToInt32 and must
            // therefore be non-null, while descripcion and tipo pass through the nullable string
            // helper.
            Modelo.Entidades.fases elemento = new Modelo.Entidades.fases();
            elemento.id = Convert.ToInt32(fila["id"]);
            elemento.descripcion = FactoriaConexionSqlServer.getNullableString(fila["descripcion"]);
            elemento.tipo = FactoriaConexionSqlServer.getNullableString(fila["tipo"]);

            return elemento;
        }

        /// <summary>
        /// buscarFases: Permite buscar un registro en la tabla fases por el identificador en la tabla.
        /// </summary>
        /// <returns>Modelo.Entidades.fases</returns>
        public Modelo.Entidades.fases buscarFases(string instancia, int numEmpresa, Int32 id)
        {
            // Returns the entity for the first matching row, or null when the id does not exist.
            string comando = " SELECT * FROM [fases]  WHERE      id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), comando, parametros);
            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];
                return getFasesFromDataRow(fila);
            }
            else
                return null;
        }
        #endregion  
        #region fasesegexp
        /// <summary>
        /// Parameter set shared by crearFasesegexp and actualizarFasesegexp. Together, inumexp,
        /// iyear, dfechaact and ilinea name the case action that the tracked phase id_segfase is
        /// linked to.
        /// </summary>
        private List<Parametro> crearParametrosFasesegexp(Modelo.Entidades.fasesegexp fasesegexp)
        {
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", fasesegexp.id));
            parametros.Add(new Parametro(DbType.Int32, "id_segfase", fasesegexp.id_segfase));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", fasesegexp.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", fasesegexp.iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", fasesegexp.dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "ilinea", fasesegexp.ilinea));


            return parametros;
        }

        /// <summary>
        /// crearFasesegexp: Permite crear un registro en la tabla fasesegexp.
        /// </summary>
        /// <returns>Integer</returns>
        public Int32 crearFasesegexp(string instancia, int numEmpresa, Modelo.Entidades.fasesegexp fasesegexp)
        {
            // Same identity pattern as crearFases. The new fasesegexp id comes back through
            // @idRetorno, and the caller receives it converted to Int32.
            string comando = " INSERT INTO [fasesegexp]  (      id_segfase,      inumexp,      iyear,      dfechaact,      ilinea  )  VALUES  (      @id_segfase,      @inumexp,      @iyear,      @dfechaact,      @ilinea  )  SET @idRetorno = SCOPE_IDENTITY() ";
            SqlParameter pidRetorno = new SqlParameter();
            pidRetorno.DbType = DbType.Int32;
            pidRetorno.ParameterName = "@idRetorno";
            pidRetorno.Value = 0;
            pidRetorno.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), comando, crearParametrosFasesegexp(fasesegexp), pidRetorno);
            return Convert.ToInt32(pidRetorno.Value);
        }

        /// <summary>
        /// actualizarFasesegexp: Permite actualizar un registro en la tabla fasesegexp por el identificador de la tabla.
        /// </summary>
        /// <returns>None</returns>
        public void actualizarFasesegexp(string instancia, int numEmpresa, Modelo.Entidades.fasesegexp fasesegexp)
        {
            // Rewrites every column of the link, including the tracked phase and the action key,
            // for the row whose id matches.
            string comando = " UPDATE [fasesegexp] SET      id_segfase = @id_segfase,      inumexp = @inumexp,      iyear = @iyear,      dfechaact = @dfechaact,      ilinea = @ilinea  WHERE      id = @id ";
            Int32 afectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), comando, crearParametrosFasesegexp(fasesegexp));
            if (afectados == 0)
            {
                //No se puedo actualizar el registro.
            }
        }

        /// <summary>
        /// eliminarFasesegexp: Permite eliminar un registro en la tabla fasesegexp por el identificador de la tabla.
        /// </summary>
        /// <returns>None</returns>
        public void eliminarFasesegexp(string instancia, int numEmpresa, Int32 id)
        {
            // Removes one link by its own id. To remove all links of an action at once, see
            // eliminarFasesegexpActuacion.
            string comando = " DELETE [fasesegexp]  WHERE      id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            Int32 afectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), comando, parametros);
            if (afectados == 0)
            {
                //No se puedo eliminar el registro.
            }
        }

        /// <summary>
        /// Obtiene un elemento a partir de una fila del DataRow pasada como parámetro.
        /// </summary>
        /// <returns>Modelo.Entidades.fasesegexp</returns>
        public Modelo.Entidades.fasesegexp getFasesegexpFromDataRow(DataRow fila)
        {
            // Every column except id goes through the nullable helpers, so a link row with missing
            // action fields still maps without failing.
            Modelo.Entidades.fasesegexp elemento = new Modelo.Entidades.fasesegexp();
            elemento.id = Convert.ToInt32(fila["id"]);
            elemento.id_segfase = FactoriaConexionSqlServer.getNullableInt(fila["id_segfase"]);
            elemento.inumexp = FactoriaConexionSqlServer.getNullableInt(fila["inumexp"]);
            elemento.iyear = FactoriaConexionSqlServer.getNullableInt(fila["iyear"]);
            elemento.dfechaact = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechaact"]);
            elemento.ilinea = FactoriaConexionSqlServer.getNullableInt(fila["ilinea"]);

            return elemento;
        }

        /// <summary>
        /// buscarFasesegexp: Permite buscar un registro en la tabla fasesegexp por el identificador en la tabla.
        /// </summary>
        /// <returns>Modelo.Entidades.fasesegexp</returns>
        public Modelo.Entidades.fasesegexp buscarFasesegexp(string instancia, int numEmpresa, Int32 id)
        {
            // Single-row lookup by id; it returns null when nothing matches.
            string comando = " SELECT * FROM [fasesegexp]  WHERE      id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), comando, parametros);
            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];
                return getFasesegexpFromDataRow(fila);
            }
            else
                return null;
        }
        #endregion  
        #region segfase
        private List<Parametro> crearParametrosSegfase(Modelo.Entidades.segfase segfase)
        {
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", segfase.id));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", segfase.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", segfase.iyear));
            parametros.Add(new Parametro(DbType.String, "fase", segfase.fase));
            parametros.Add(new Parametro(DbType.DateTime, "fechaini", segfase.fechaini));
            parametros.Add(new Parametro(DbType.DateTime, "fechafin", segfase.fechafin));
            parametros.Add(new Parametro(DbType.DateTime, "horaini", segfase.horaini));
            parametros.Add(new Parametro(DbType.DateTime, "horafin", segfase.horafin));
            parametros.Add(new Parametro(DbType.DateTime, "fechainireal", segfase.fechainireal));
            parametros.Add(new Parametro(DbType.DateTime, "fechafinreal", segfase.fechafinreal));
            parametros.Add(new Parametro(DbType.Int32, "tiempoprevisto", segfase.tiempoprevisto));
            parametros.Add(new Parametro(DbType.Int32, "tiemporeal", segfase.tiemporeal));
            parametros.Add(new Parametro(DbType.String, "tipo", segfase.tipo));
            parametros.Add(new Parametro(DbType.Int32, "backcolor", segfase.backcolor));
            parametros.Add(new Parametro(DbType.Double, "porcentaje", segfase.porcentaje));
            parametros.Add(new Parametro(DbType.String, "estado", segfase.estado));
            parametros.Add(new Parametro(DbType.Int32, "icodsubusu", segfase.icodsubusu));
            // The database column is named private, and the entity property is private_ because
            // private is a C# keyword. The SQL parameter keeps the column's name, @private.
            parametros.Add(new Parametro(DbType.Int16, "private", segfase.private_));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", segfase.icodcli));
            parametros.Add(new Parametro(DbType.String, "notas", segfase.notas));
            parametros.Add(new Parametro(DbType.Int16, "realizada", segfase.realizada));
            parametros.Add(new Parametro(DbType.Decimal, "ingresoprevisto", segfase.ingresoprevisto));
            parametros.Add(new Parametro(DbType.Decimal, "otrosgastosprevistos", segfase.otrosgastosprevistos));
            parametros.Add(new Parametro(DbType.Decimal, "ingresoreal", segfase.ingresoreal));
            parametros.Add(new Parametro(DbType.Int32, "tiempoprevistoTR", segfase.tiempoPrevistoTR));
            parametros.Add(new Parametro(DbType.Int16, "principal", segfase.principal));


            return parametros;
        }

        /// <summary>
        /// crearSegfase: Permite crear un registro en la tabla segfase.
        /// </summary>
        /// <returns>Integer</returns>
        public Int32 crearSegfase(string instancia, int numEmpresa, Modelo.Entidades.segfase segfase)
        {
            // Inserts the tracked phase without its id, which the database generates, and returns
            // that id through @idRetorno using the same SCOPE_IDENTITY pattern as the other
            // inserts.
            string comando = " INSERT INTO [segfase]  (      inumexp,      iyear,      fase,      fechaini,      fechafin,      horaini,      horafin,      fechainireal,      fechafinreal,      tiempoprevisto,      tiemporeal,      tipo,      backcolor,      porcentaje,      estado,      icodsubusu,      private,      icodcli,      notas,      realizada,      principal  )  VALUES  (      @inumexp,      @iyear,      @fase,      @fechaini,      @fechafin,      @horaini,      @horafin,      @fechainireal,      @fechafinreal,      @tiempoprevisto,      @tiemporeal,      @tipo,      @backcolor,      @porcentaje,      @estado,      @icodsubusu,      @private,      @icodcli,      @notas,      @realizada,      @principal  )  SET @idRetorno = SCOPE_IDENTITY() ";
            SqlParameter pidRetorno = new SqlParameter();
            pidRetorno.DbType = DbType.Int32;
            pidRetorno.ParameterName = "@idRetorno";
            pidRetorno.Value = 0;
            pidRetorno.Direction = ParameterDirection.Output;
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), comando, crearParametrosSegfase(segfase), pidRetorno);
            return Convert.ToInt32(pidRetorno.Value);
        }

        /// <summary>
        /// actualizarSegfase: Permite actualizar un registro en la tabla segfase por el identificador de la tabla.
        /// </summary>
        /// <returns>None</returns>
        public void actualizarSegfase(string instancia, int numEmpresa, Modelo.Entidades.segfase segfase)
        {
            // Overwrites every stored column of the tracked phase, including the income and
            // expense fields and tiempoprevistoTR. Callers should pass a fully loaded entity,
            // usually one obtained from buscarSegfase, or those columns will be replaced by
            // whatever the object holds.
            string comando = " UPDATE [segfase] SET      inumexp = @inumexp,      iyear = @iyear,      fase = @fase,      fechaini = @fechaini,      fechafin = @fechafin,      horaini = @horaini,      horafin = @horafin,      fechainireal = @fechainireal,      fechafinreal = @fechafinreal,      tiempoprevisto = @tiempoprevisto,      tiemporeal = @tiemporeal,      tipo = @tipo,      backcolor = @backcolor,      porcentaje = @porcentaje,      estado = @estado,      icodsubusu = @icodsubusu,      private = @private,      icodcli = @icodcli,      notas = @notas,      realizada = @realizada,      ingresoprevisto = @ingresoprevisto,      otrosgastosprevistos = @otrosgastosprevistos,      ingresoreal = @ingresoreal,      tiempoprevistoTR = @tiempoprevistoTR,      principal = @principal  WHERE      id = @id ";
            Int32 afectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), comando, crearParametrosSegfase(segfase));
            if (afectados == 0)
            {
                //No se puedo actualizar el registro.
            }
        }

        /// <summary>
        /// eliminarSegfase: Permite eliminar un registro en la tabla segfase por el identificador de la tabla.
        /// </summary>
        /// <returns>None</returns>
        public void eliminarSegfase(string instancia, int numEmpresa, Int32 id)
        {
            // Deletes the tracked phase row by id only. Its fasesegexp links are left as they are
            // by this statement.
            string comando = " DELETE [segfase]  WHERE      id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            Int32 afectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), comando, parametros);
            if (afectados == 0)
            {
                //No se puedo eliminar el registro.
            }
        }

        /// <summary>
        /// Obtiene un elemento a partir de una fila del DataRow pasada como parámetro.
        /// </summary>
        /// <returns>Modelo.Entidades.segfase</returns>
        public Modelo.Entidades.segfase getSegfaseFromDataRow(DataRow fila)
        {
            // Maps a segfase row column by column. Most fields accept DBNull through the nullable
            // helpers.
            Modelo.Entidades.segfase elemento = new Modelo.Entidades.segfase();
            elemento.id = Convert.ToInt32(fila["id"]);
            elemento.inumexp = FactoriaConexionSqlServer.getNullableInt(fila["inumexp"]);
            elemento.iyear = FactoriaConexionSqlServer.getNullableInt(fila["iyear"]);
            elemento.fase = FactoriaConexionSqlServer.getNullableString(fila["fase"]);
            elemento.fechaini = FactoriaConexionSqlServer.getNullableDateTime(fila["fechaini"]);
            elemento.fechafin = FactoriaConexionSqlServer.getNullableDateTime(fila["fechafin"]);
            elemento.horaini = FactoriaConexionSqlServer.getNullableDateTime(fila["horaini"]);
            elemento.horafin = FactoriaConexionSqlServer.getNullableDateTime(fila["horafin"]);
            elemento.fechainireal = FactoriaConexionSqlServer.getNullableDateTime(fila["fechainireal"]);
            elemento.fechafinreal = FactoriaConexionSqlServer.getNullableDateTime(fila["fechafinreal"]);
            elemento.tiempoprevisto = FactoriaConexionSqlServer.getNullableInt(fila["tiempoprevisto"]);
            elemento.tiemporeal = FactoriaConexionSqlServer.getNullableInt(fila["tiemporeal"]);
            elemento.tipo = FactoriaConexionSqlServer.getNullableString(fila["tipo"]);
            elemento.backcolor = FactoriaConexionSqlServer.getNullableInt(fila["backcolor"]);
            elemento.porcentaje = FactoriaConexionSqlServer.getNullableInt(fila["porcentaje"]);
            elemento.estado = FactoriaConexionSqlServer.getNullableString(fila["estado"]);
            elemento.icodsubusu = FactoriaConexionSqlServer.getNullableInt(fila["icodsubusu"]);
            elemento.private_ = FactoriaConexionSqlServer.getNullableShort(fila["private"]);
            elemento.icodcli = FactoriaConexionSqlServer.getNullableInt(fila["icodcli"]);
            elemento.notas = FactoriaConexionSqlServer.getNullableString(fila["notas"]);
            elemento.realizada = FactoriaConexionSqlServer.getNullableShort(fila["realizada"]);
            elemento.ingresoprevisto = FactoriaConexionSqlServer.getNullableDecimal(fila["ingresoprevisto"]);
            elemento.otrosgastosprevistos = FactoriaConexionSqlServer.getNullableDecimal(fila["otrosgastosprevistos"]);
            elemento.ingresoreal = FactoriaConexionSqlServer.getNullableDecimal(fila["ingresoreal"]);
            elemento.tiempoPrevistoTR = FactoriaConexionSqlServer.getNullableInt(fila["tiempoprevistoTR"]);
            // principal is read with Convert.ToInt16, not with a nullable helper, so this column
            // must hold a value in every row passed here.
            elemento.principal = Convert.ToInt16(fila["principal"]);

            return elemento;
        }

        /// <summary>
        /// buscarSegfase: Permite buscar un registro en la tabla segfase por el identificador en la tabla.
        /// </summary>
        /// <returns>Modelo.Entidades.segfase</returns>
        public Modelo.Entidades.segfase buscarSegfase(string instancia, int numEmpresa, Int32 id)
        {
            // Returns the first row mapped through getSegfaseFromDataRow, or null when the id is
            // unknown.
            string comando = " SELECT * FROM [segfase]  WHERE      id = @id ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), comando, parametros);
            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];
                return getSegfaseFromDataRow(fila);
            }
            else
                return null;
        }

        /// <summary>
        /// Counts the tracked phases of one case, identified by inumexp and iyear.
        /// </summary>
        public int obtenerFasesContador(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            // COUNT(*) always returns exactly one row, even when nothing matches, so Rows[0][0] is
            // always present here. It holds an int, which makes the direct cast valid.
            string sql = "SELECT COUNT(*) FROM segfase WHERE inumexp=@inumexp AND iyear=@iyear";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sql, parametros);
            return (int)dt.Rows[0][0];
        }

        /// <summary>
        /// Returns all tracked phases for several cases in one query. The user name, client name
        /// and case description and number are joined in. The left joins keep a segfase row even
        /// when its user, client or case row is missing; those extra columns are then null.
        /// </summary>
        public DataTable obtenerFasesExpediente(string instancia, int numEmpresa, List<Tuple<int, int>> expedientes)
        {
            string sql = @"select segfase.*, subusu.nombre as usuario, clientes.snombrecli, expedien.descripcion as descripcionExpediente, expedien.expediente as numeroExpediente
                        from segfase 
                        left join subusu on segfase.icodsubusu=subusu.icodsubusu 
                        left join clientes on segfase.icodcli=clientes.icodcli
                        left join expedien on segfase.inumexp=expedien.inumexp and segfase.iyear=expedien.iyear
                        where ";

            // Builds one OR clause per (inumexp, iyear) pair, with indexed parameter names. For
            // two pairs the result is ( segfase.inumexp=@inumexp0 and segfase.iyear=@iyear0 ) or (
            // segfase.inumexp=@inumexp1 and segfase.iyear=@iyear1 ).
            string condiciones = "";
            int i = 0;
            // The loop stops one short of the end so that every clause but the last gets a
            // trailing or. The last clause is then written below with the value i has left.
            for (i = 0; i < expedientes.Count - 1; i++)
            {
                condiciones += "( segfase.inumexp=@inumexp" + i + " and segfase.iyear=@iyear" + i + " ) or ";
            }
            // This final clause is written unconditionally, using the index the loop ended on. The
            // list must therefore hold at least one pair for @inumexp{i} and @iyear{i} to be
            // bound.
            condiciones += "( segfase.inumexp=@inumexp" + i + " and segfase.iyear=@iyear" + i + " )";
            sql += condiciones;

            List<Parametro> parametros = new List<Parametro>();
            int inumexp, iyear;
            // i is reset because the parameter loop must use the same indices, 0 to Count - 1,
            // that the clause loop used. With the reset, each @inumexpN and @iyearN gets the
            // values of the Nth tuple.
            i = 0;
            foreach (Tuple<int,int> exp in expedientes)
            {
                inumexp = exp.Item1;
                iyear = exp.Item2;
                parametros.Add(new Parametro(DbType.Int32, "inumexp" + i, inumexp));
                parametros.Add(new Parametro(DbType.Int32, "iyear" + i, iyear));

                i++;
            }

            DataTable dt = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sql, parametros);

            return dt;
        }
        #endregion

        #region FasesTipoExp
        private List<Parametro> crearParametrosFasesTipoExp(Modelo.Entidades.FasesTipoExp fase)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idexp", fase.idexp));
            parametros.Add(new Parametro(DbType.Int32, "idfase", fase.idfase));
            return parametros;
        }

        /// <summary>
        /// Lists the predefined phases linked to one case type. The left join still returns a row
        /// when a link points to a fases id that no longer exists; that row's fa columns are all
        /// null.
        /// </summary>
        public DataTable obtenerFasesPrefExpediente(string instancia, int numEmpresa, int id_exp)
        {
            string sql = @"SELECT fa.* FROM FasesTipoExp FTE 
				LEFT JOIN fases fa on fa.id = FTE.Id_fase
				WHERE FTE.Id_exp = @id_exp";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id_exp", id_exp));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Checks for a link in FasesTipoExp. By default it only asks whether the phase is linked
        /// to any case type. When buscarRelacion is true, the id_exp condition is appended, so it
        /// asks about this exact case type and phase pair.
        /// </summary>
        public bool ExisteFasePrefExpediente(string instancia, int numEmpresa, Modelo.Entidades.FasesTipoExp fase, bool buscarRelacion = false)
        {
            string sql = "SELECT id_fase FROM FasesTipoExp WHERE id_fase = @idfase";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idfase", fase.idfase));
            if (buscarRelacion)
            {
                sql += " AND id_exp = @idexp";
                parametros.Add(new Parametro(DbType.Int32, "idexp", fase.idexp));
            }
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sql, parametros);
            // Any returned row counts as existing. Duplicate links still give true.
            return tabla.Rows.Count > 0;
        }

        /// <summary>
        /// Inserts a case type to phase link without checking for an existing one, and returns the
        /// affected row count. ExisteFasePrefExpediente with buscarRelacion set can be used first
        /// to avoid duplicates.
        /// </summary>
        public Int32 CrearFaseTipoExp(string instancia, int numEmpresa, Modelo.Entidades.FasesTipoExp fase)
        {
            string comando = @"INSERT INTO FasesTipoExp ( id_exp, id_fase ) 
				VALUES ( @idexp, @idfase ) ";

            return FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), comando, crearParametrosFasesTipoExp(fase));
        }

        /// <summary>
        /// With enBloque false, the id_fase condition is appended and only that one link is
        /// removed. With enBloque true, every phase linked to fase.idexp is deleted, and
        /// fase.idfase is ignored.
        /// </summary>
        public void EliminarFaseTipoExp(string instancia, int numEmpresa, Modelo.Entidades.FasesTipoExp fase, bool enBloque=false)
        {
            string comando = "DELETE FROM FasesTipoExp WHERE id_exp = @idexp ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idexp", fase.idexp));
            if (!enBloque)
            {
                comando += " AND id_fase = @idfase";
                parametros.Add(new Parametro(DbType.Int32, "idfase", fase.idfase));
            }
            
            Int32 afectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), comando, parametros);
            if (afectados == 0)
            {
                //No se puedo eliminar el registro.
            }
        }

        /// <summary>
        /// Lists the case actions (segexp rows) linked to one tracked phase. Actions are matched on
        /// their four-part key: inumexp, iyear, dfechaact, and linea against ilinea.
        /// </summary>
        public DataTable obtenerActuacionesFase(string instancia, int numEmpresa, int idSegfase)
        {
            // The filter on F.id_segfase sits in the ON clause rather than in a WHERE. Because
            // this is an inner join, the result is the same: only links of that tracked phase
            // produce rows.
            string sql = @"SELECT 
				F.id,S.inumexp,S.iyear,S.linea,S.dfechaact,S.sactuacion,S.acturealizada,S.fecharealizacion,S.tiempo,S.subusu as usuario,S.tipohistotr 
			FROM 
				fasesegexp F 
			JOIN segexp S ON 
				F.id_segfase = @idSegfase 
				AND S.inumexp = F.inumexp  
				AND S.iyear = F.iyear 
				AND S.dfechaact = F.dfechaact 
				AND S.linea = F.ilinea";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idSegfase", idSegfase));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Same action lookup as obtenerActuacionesFase, but for every tracked phase of one case at
        /// once. It adds F.id_segfase to the columns so the caller can group the actions by phase.
        /// </summary>
        public DataTable obtenerActuacionesFaseExp(string instancia, int numEmpresa, int inumexp, int iyear)
        {
            string sql = @"
SELECT 
	F.id,F.id_segfase,S.inumexp,S.iyear,S.linea,S.dfechaact,S.sactuacion,S.acturealizada,S.fecharealizacion,S.tiempo,S.subusu as usuario 
FROM 
	fasesegexp F 
JOIN segexp S ON 
	S.inumexp = F.inumexp  
	AND S.iyear = F.iyear 
	AND S.dfechaact = F.dfechaact 
	AND S.linea = F.ilinea
WHERE F.inumexp = @inumexp AND F.iyear = @iyear";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Sums the logged time of the actions per tracked phase of a case, one row per id_segfase.
        /// For example, two actions of 30 and 45 linked to phase 9 give tiempo 75, id 9.
        /// </summary>
        public DataTable obtenerTiempoRealFasesExpediente(string instancia, int numEmpresa, int inumexp, int iyear, bool soloTimeReport=false)
        {
            // string.Format puts the optional WHERE before GROUP BY; an empty string removes it.
            // COALESCE turns a null tipohistotr into 0, so when soloTimeReport is set, actions
            // with no value there are left out of the sum.
            string sql = string.Format(@"SELECT SUM(S.tiempo) as tiempo, F.id_segfase as id
				FROM fasesegexp F	JOIN segexp S 
				ON F.inumexp = @inumexp AND F.iyear = @iyear AND S.inumexp = F.inumexp AND S.iyear = F.iyear AND S.dfechaact = F.dfechaact AND S.linea = F.ilinea
				{0} GROUP BY F.id_segfase", soloTimeReport ? "WHERE COALESCE(tipohistotr, 0) > 0" : "");
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sql, parametros);
        }

        public DataTable obtenerFasesPredefinidas(string instancia, int numEmpresa)
        {
            string sql = @"SELECT * FROM fases";
            // Returns every row of the fases catalogue. The statement has no placeholders, so no
            // parameters are passed.
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), sql, null, null);
        }
        #endregion

        #region Fasesegexp

        /// <summary>
        /// Returns the segfase columns (alias F) of the tracked phases linked to one action, or
        /// null when there are none.
        /// </summary>
        public DataTable obtenerSegfasesActuacion(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int ilinea)
        {
            return obtenerSegfasesOFasesegexpActuacion(instancia, numEmpresa, inumexp, iyear, dfechaact, ilinea, true);
        }

        public DataTable obtenerFasesegexpActuacion(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int ilinea)
        {
            // Despite the left join, the WHERE clause filters on FS columns, so only segfase rows
            // that have a link to this action are returned. Only the fasesegexp columns are
            // selected.
            string comando = @" SELECT FS.* FROM [segfase] F   left JOIN [fasesegexp] FS   ON F.id = FS.id_segfase   WHERE   (   FS.inumexp = @inumexp AND   FS.iyear = @iyear AND   FS.dfechaact = @dfechaact AND   FS.ilinea = @ilinea  ) ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "ilinea", ilinea));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), comando, parametros);
            // An empty result is returned as null rather than an empty DataTable. Callers must
            // check for null before reading Rows.
            if (tabla.Rows.Count > 0)
            {
                return tabla;
            }
            else
                return null;
        }

        /// <summary>
        /// Shared query for one action's links. obtenerSegfases selects the segfase columns when
        /// true and the fasesegexp columns when false. The inner join with segexp also drops links
        /// whose action row is missing.
        /// </summary>
        private DataTable obtenerSegfasesOFasesegexpActuacion(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int ilinea, bool obtenerSegfases)
        {
            // Only the two fixed aliases can reach the SQL text here, so the selected table
            // depends on the flag alone.
            string segfase_o_fasesegexp = obtenerSegfases ? "F" : "FS";
            string comando = @" SELECT " + segfase_o_fasesegexp + @".* FROM [segfase] F   JOIN [fasesegexp] FS   ON F.id = FS.id_segfase   INNER JOIN [segexp] S   ON (S.inumexp = FS.inumexp AND S.iyear = FS.iyear AND S.dfechaact = FS.dfechaact AND S.linea = FS.ilinea)   WHERE   (   FS.inumexp = @inumexp AND   FS.iyear = @iyear AND   FS.dfechaact = @dfechaact AND   FS.ilinea = @ilinea  ) ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "ilinea", ilinea));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), comando, parametros);
            // Returns null when no link qualifies, which matches obtenerFasesegexpActuacion.
            if (tabla.Rows.Count > 0)
            {
                return tabla;
            }
            else
                return null;
        }

        /// <summary>
        /// Removes every phase link of one action, identified by inumexp, iyear, dfechaact and
        /// ilinea, whichever tracked phases they point to. Neither the tracked phases nor the
        /// action row are affected.
        /// </summary>
        public void eliminarFasesegexpActuacion(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int ilinea)
        {
            string comando = @" DELETE FROM [fasesegexp]   WHERE     (     fasesegexp.inumexp = @inumexp     AND fasesegexp.iyear = @iyear     AND fasesegexp.dfechaact = @dfechaact     AND fasesegexp.ilinea = @ilinea     ) ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "ilinea", ilinea));
            Int32 afectados = FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), comando, parametros);
            if (afectados == 0)
            {
                //No se puedo eliminar el registro.
            }
        }

        /// <summary>
        /// Finds the link between one tracked phase and one action by matching all five columns.
        /// Only the first row is mapped, and null is returned when no link exists.
        /// </summary>
        public Modelo.Entidades.fasesegexp buscarFasesegexpPorActuacionYFase(string instancia, int numEmpresa, int idSegFase, int inumexp, int iyear, DateTime dfechaact, int ilinea)
        {
            string comando = @" SELECT * FROM [fasesegexp]  WHERE  (      id_segfase = @idSegFase      AND inumexp = @inumexp      AND iyear = @iyear      AND dfechaact = @dfechaact      AND ilinea = @ilinea  ) ";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idSegFase", idSegFase));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "ilinea", ilinea));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), comando, parametros);
            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];
                return getFasesegexpFromDataRow(fila);
            }
            else
                return null;
        }
        #endregion

        /// <summary>
        /// Overwrites segfase.tiemporeal of one tracked phase with the given value. It does not add
        /// to the stored value, so the caller passes the full total, for example a sum from
        /// obtenerTiempoRealFasesExpediente.
        /// </summary>
        public void actualizarTiempoFase(string instancia, int numEmpresa, int idsegfase, int tiempo)
        {
            string sql = @"
			UPDATE segfase
			SET tiemporeal = @tiempo
			WHERE id = @idsegfase";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idsegfase", idsegfase));
            parametros.Add(new Parametro(DbType.Int32, "tiempo", tiempo));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        /// <summary>
        /// Sets principal on every tracked phase of a case to the same value: 1 when fPrincipal is
        /// true and 0 otherwise. Individual phases cannot be set with this method.
        /// </summary>
        public void actualizarPrincipalFases(string instancia, int numEmpresa, int inumexp, int iyear, bool fPrincipal)
        {
            string sql = @"
			UPDATE segfase
			SET principal = @principal
			WHERE inumexp = @inumexp
			   AND  iyear = @iyear";
            List<Parametro> parametros = new List<Parametro>();
            // The flag is first turned into a short (1 or 0), and that value is what gets bound to
            // @principal.
            parametros.Add(new Parametro(DbType.Int32, "principal", (short)(fPrincipal ? 1 : 0)));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }
    }
}
