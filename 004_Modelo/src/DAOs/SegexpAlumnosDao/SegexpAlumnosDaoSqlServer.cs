/*
 * Stores and queries the rows that link a client, student or patient to one actuación of an
 * expediente, identified by inumexp, iyear, dfechaact and linea, with a separate table for each
 * kind. The getTabla and getIcod helpers map either a tipoCliente value or an entity's runtime
 * type to that kind's table name and code column. Each query splices those names into its SQL text
 * and passes values as Parametro objects. Writes run through
 * FactoriaConexionSqlServer.ejecutarConsultaEscritura and reads through ejecutarConsultaLectura,
 * on the connection getConexionEmpresa returns for the instance and company number. The class
 * holds no fields, so its methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.SegexpAlumnosDao
{
    /// <summary>
    /// SegexpclientesDao sobre SQL Server
    /// </summary>
    public class SegexpAlumnosDaoSqlServer
    {

        /// <summary>
        /// Método privado para crear la lista de parámetros para Segexpclientes
        /// </summary>
        private List<Parametro> crearParametrosISegexpclientes(ISegexpClientes segexpClientes)
        {
            // The columns shared by all kinds are added first, then one code column chosen by the
            // entity's runtime type. Its name (icodcli, icodalum or icodpac) must match the @{1}
            // placeholder that the insert and update build from getIcod, because SQL Server binds
            // parameters by name.
            List<Parametro> parametros = new List<Parametro>();

            parametros.Add(new Parametro(DbType.Int32, "id", segexpClientes.id));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", segexpClientes.inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", segexpClientes.iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", segexpClientes.dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", segexpClientes.linea));
            parametros.Add(new Parametro(DbType.Int16, "confirmado", segexpClientes.confirmado));
            // Each type check adds only its own code parameter. An object of none of these three
            // entity types gets no code parameter at all.
            if (segexpClientes is Modelo.Entidades.segexpClientes) parametros.Add(new Parametro(DbType.Int32, "icodcli", ((Modelo.Entidades.segexpClientes)(segexpClientes)).icodcli));
            if (segexpClientes is Modelo.Entidades.segexpAlumnos) parametros.Add(new Parametro(DbType.Int32, "icodalum", ((Modelo.Entidades.segexpAlumnos)(segexpClientes)).icodalum));
            if (segexpClientes is Modelo.Entidades.segexpPacientes) parametros.Add(new Parametro(DbType.Int32, "icodpac", ((Modelo.Entidades.segexpPacientes)(segexpClientes)).icodpac));
            return parametros;
        }

        /// <summary>
        /// Maps a kind to its link table. Any other tipoCliente value, such as Tercero, falls
        /// through the switch and returns null, and callers format that result into their SQL
        /// unchanged.
        /// </summary>
        public string getTabla(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo)
        {
            switch (tipo)
            {
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente:
                    return "segexpClientes";
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno:
                    return "segexpAlumnos";
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente:
                    return "segexpPacientes";
            }
            return null;
        }
        /// <summary>
        /// Resolves the kind from the entity's runtime type and delegates to the switch above, so
        /// the table names are defined in one place. Unrecognised types give null.
        /// </summary>
        private string getTabla(ISegexpClientes segexpClientes)
        {
            if (segexpClientes is Modelo.Entidades.segexpClientes) return getTabla(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente);
            else if (segexpClientes is Modelo.Entidades.segexpAlumnos) return getTabla(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno);
            else if (segexpClientes is Modelo.Entidades.segexpPacientes) return getTabla(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente);
            else return null;
        }

        /// <summary>
        /// Maps a kind to its expediente table. Only the actuación listing uses it, to read
        /// estadocurso. Kinds outside the three cases give null.
        /// </summary>
        public string getTablaExpedientes(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo)
        {
            switch (tipo)
            {
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente:
                    return "exclipro";
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno:
                    return "expAlumnos";
                case Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente:
                    return "expPacientes";
            }
            return null;
        }

        /// <summary>
        /// Maps a kind to the column that holds the person's code in that kind's link table. The
        /// same text also serves as a parameter name in the insert and update.
        /// </summary>
        public string getIcod(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo)
        {
            switch (tipo)
            {
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente:
                    return "icodcli";
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno:
                    return "icodalum";
                case Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente:
                    return "icodpac";
            }
            return null;
        }
        /// <summary>
        /// Same runtime-type dispatch as the private getTabla, so an entity always gets a table and
        /// a code column from the same branch.
        /// </summary>
        private string getIcod(ISegexpClientes segexpClientes)
        {
            if (segexpClientes is Modelo.Entidades.segexpClientes) return getIcod(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente);
            else if (segexpClientes is Modelo.Entidades.segexpAlumnos) return getIcod(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno);
            else if (segexpClientes is Modelo.Entidades.segexpPacientes) return getIcod(Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente.Paciente);
            else return null;
        }

        /// <summary>
        /// Método que inserta en base de datos un nuevo SegexpclientesEntidad asignándole automáticamente el id de BD
        /// </summary>       
        public int crearISegexpclientes(string instancia, int numEmpresa, ISegexpClientes segexpClientes)
        {
            // The id column is left out because the database assigns it. SCOPE_IDENTITY in the
            // same batch returns the identity created by this INSERT. For a segexpAlumnos entity
            // the text becomes INSERT INTO [segexpAlumnos] (..., icodalum, confirmado) VALUES
            // (..., @icodalum, @confirmado).
            string consulta = String.Format(@" INSERT INTO [{0}] " +
                    @"  (" +
                    @"      inumexp," +
                    @"      iyear," +
                    @"      dfechaact," +
                    @"      linea," +
                    @"      {1}," +
                    @"      confirmado" +
                    @"  ) " +
                    @"  VALUES " +
                    @"  (" +
                    @"      @inumexp," +
                    @"      @iyear," +
                    @"      @dfechaact," +
                    @"      @linea," +
                    @"      @{1}," +
                    @"      @confirmado" +
                    @"  ) " +
                    @"  SET @idRetorno = SCOPE_IDENTITY() ", getTabla(segexpClientes), getIcod(segexpClientes));

            // The output parameter is built as a SqlParameter outside the Parametro list, so the
            // caller can read the value SQL Server writes back after the command runs. The initial
            // 0 is only a starting value.
            SqlParameter parametroId = new SqlParameter();
            parametroId.DbType = DbType.Int32;
            parametroId.ParameterName = "@idRetorno";
            parametroId.Value = 0;
            parametroId.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosISegexpclientes(segexpClientes), parametroId);
            // Reads back the identity assigned by the INSERT, which becomes the method's return
            // value.
            return Convert.ToInt32(parametroId.Value);
        }

        /// <summary>
        /// Método que actualiza en base de datos un SegexpclientesEntidad
        /// </summary>        
        public void actualizarISegexpclientes(string instancia, int numEmpresa, ISegexpClientes segexpClientes)
        {
            // The update matches on id alone and overwrites every listed column with the entity's
            // current values. The code column and its parameter are chosen from the entity's
            // runtime type.
            string consulta = String.Format(@" UPDATE [{0}] " +
                    @" SET " +
                    @"      inumexp = @inumexp," +
                    @"      iyear = @iyear," +
                    @"      dfechaact = @dfechaact," +
                    @"      linea = @linea," +
                    @"      {1} = @{1}," +
                    @"      confirmado = @confirmado" +
                    @"  WHERE " +
                    @"      id = @id ", getTabla(segexpClientes), getIcod(segexpClientes));

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, crearParametrosISegexpclientes(segexpClientes));
        }

        /// <summary>
        /// Método que elimina en base de datos el SegexpclientesEntidad con id relacionado
        /// </summary>        
        public void eliminarISegexpclientes(string instancia, int numEmpresa, int id, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo)
        {
            // Ids are only unique within one table, so tipo must name the table the id was read
            // from. Otherwise a row of another kind with the same id would be deleted.
            string consulta = String.Format(@" DELETE [{0}] " +
                    @"  WHERE " +
                    @"      id = @id ", getTabla(tipo));

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// Método que elimina en base de datos el SegexpclientesEntidad con las claves relacionadas
        /// </summary>        
        public void eliminarISegexpclientesPorClave(string instancia, int numEmpresa, int icodcli, int inumexp, int iyear, DateTime dfechaact, int linea, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo)
        {
            // The column name varies with tipo, but the parameter is always called icodcli. For
            // Alumno the text reads DELETE [segexpAlumnos] WHERE icodalum = @icodcli AND inumexp =
            // @inumexp ..., so icodcli carries the student code.
            string consulta = String.Format(@" DELETE [{0}] " +
                    @"  WHERE " +
                    @"  {1} = @icodcli " +
                    @"  AND inumexp = @inumexp " +
                    @"  AND iyear = @iyear " +
                    @"  AND dfechaact = @dfechaact " +
                    @"  AND linea = @linea ", getTabla(tipo), getIcod(tipo));

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }


        /// <summary>
        /// Método que elimina en base de datos los SegexpclientesEntidad de una actuación
        /// </summary>        
        public void eliminarISegexpclientesPorActuacion(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo)
        {
            // Without a person filter, this removes every row of the given kind linked to that
            // actuación, whoever it belongs to.
            string consulta = String.Format(@" DELETE [{0}] " +
                    @"  WHERE " +
                    @"  inumexp = @inumexp " +
                    @"  AND iyear = @iyear " +
                    @"  AND dfechaact = @dfechaact " +
                    @"  AND linea = @linea ", getTabla(tipo));

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            int resultado = FactoriaConexionSqlServer.ejecutarConsultaEscritura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }

        /// <summary>
        /// The entity type is chosen by which code column the row's table has, checked in the order
        /// icodalum, icodpac, icodcli. A row that carries several of these columns is read as the
        /// first match. A row that carries none returns null before any other field is read.
        /// </summary>
        public ISegexpClientes getISegexpclientesFromDataRow(DataRow fila)
        {
            ISegexpClientes segexpClientes = new segexpAlumnos();
            if (fila.Table.Columns.Contains("icodalum"))
            {
                segexpClientes = new segexpAlumnos();
                ((segexpAlumnos)segexpClientes).icodalum = FactoriaConexionSqlServer.getNullableInt(fila["icodalum"]);
            }
            else if (fila.Table.Columns.Contains("icodpac"))
            {
                segexpClientes = new segexpPacientes();
                ((segexpPacientes)segexpClientes).icodpac = FactoriaConexionSqlServer.getNullableInt(fila["icodpac"]);
            }
            else if (fila.Table.Columns.Contains("icodcli"))
            {
                segexpClientes = new Modelo.Entidades.segexpClientes();
                ((Modelo.Entidades.segexpClientes)segexpClientes).icodcli = FactoriaConexionSqlServer.getNullableInt(fila["icodcli"]);
            }
            else
            {
                return null;
            }

            // The id is converted directly and must not be null. The other fields go through the
            // nullable helpers, which accept null database values.
            segexpClientes.id = Convert.ToInt32(fila["id"]);
            segexpClientes.inumexp = FactoriaConexionSqlServer.getNullableInt(fila["inumexp"]);
            segexpClientes.iyear = FactoriaConexionSqlServer.getNullableInt(fila["iyear"]);
            segexpClientes.dfechaact = FactoriaConexionSqlServer.getNullableDateTime(fila["dfechaact"]);
            segexpClientes.linea = FactoriaConexionSqlServer.getNullableInt(fila["linea"]);
            segexpClientes.confirmado = FactoriaConexionSqlServer.getNullableShort(fila["confirmado"]);
            return segexpClientes;
        }

        /// <summary>
        /// Método que devuelve un SegexpclientesEntidad con id relacionado
        /// </summary>        
        public ISegexpClientes buscarISegexpclientes(string instancia, int numEmpresa, int id, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo)
        {
            // Looks up a single row by its per-table id in the table that tipo selects.
            string consulta = String.Format(@" SELECT * FROM [{0}] " +
                    @"  WHERE " +
                    @"      id = @id ", getTabla(tipo));

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            // Only the first row is used. An empty result returns null instead of an entity.
            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];
                return getISegexpclientesFromDataRow(fila);
            }
            else
                return null;
        }

        /// <summary>
        /// Método que devuelve un SegexpclientesEntidad con las claves relacionadas
        /// </summary>        
        public ISegexpClientes buscarISegexpclientesPorClave(string instancia, int numEmpresa, int icodcli, int inumexp, int iyear, DateTime dfechaact, int linea, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo)
        {
            // Looks up the link by person, actuación and kind, again using the shared @icodcli
            // parameter name. If several rows match, only the first is returned.
            string consulta = String.Format(@" SELECT * FROM [{0}] " +
                    @"  WHERE " +
                    @"  {1} = @icodcli " +
                    @"  AND inumexp = @inumexp AND iyear = @iyear " +
                    @"  AND dfechaact = @dfechaact " +
                    @"  AND linea = @linea ", getTabla(tipo), getIcod(tipo));

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            if (tabla.Rows.Count > 0)
            {
                DataRow fila = tabla.Rows[0];
                return getISegexpclientesFromDataRow(fila);
            }
            else
                return null;
        }

        /// <summary>
        /// Método que devuelve todos los Segexpclientes relacionados con una actuación
        /// </summary>        
        public DataTable obtenerISegexpclientesActuacion(string instancia, int numEmpresa, int inumexp, int iyear, DateTime dfechaact, int linea, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo)
        {
            // For Paciente the placeholders become expPacientes, segexpPacientes and icodpac.
            // Contact data always comes from clientes, joined on the kind's code column. The
            // expediente join is limited to the same inumexp and iyear, so estadocurso belongs to
            // this expediente. The code column is aliased as icodcli so every kind exposes one
            // name. DISTINCT removes repeated rows the joins can produce.
            string consulta = string.Format(@" SELECT DISTINCT C.snombrecli, C.stelefonocli, C.smovilcli,  {0}.estadocurso, {1}.{2} as icodcli, {1}.*, C.email" +
                    @" --[camposperso]" +
                    @"  FROM {1} LEFT JOIN clientes C ON {1}.{2} = C.icodcli LEFT JOIN {0} ON {1}.{2} = {0}.icodcli AND {0}.inumexp = @inumexp AND {0}.iyear = @iyear" +
                    @" --[leftjoinperso]" +
                    @"  WHERE " +
                    @"      {1}.inumexp = @inumexp AND" +
                    @"     {1}.iyear = @iyear AND" +
                    @"     {1}.linea = @linea AND" +
                    @"     {1}.dfechaact = @dfechaact ", getTablaExpedientes(tipo), getTabla(tipo), getIcod(tipo));

            // The text has no line breaks, so everything after --[camposperso] would be an SQL
            // comment. The query therefore relies on IncluirConsultaPerso to rewrite the
            // --[camposperso] and --[leftjoinperso] markers for the entity type that matches tipo.
            consulta = Modelo.Factorias.Servicios.ServicioPerso.IncluirConsultaPerso(instancia, numEmpresa, consulta, Servicios.ServicioPerso.ServicioPerso.GetEntidadTipoBD(tipo), null, null);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            return tabla;
        }

        public DataTable obtenerISegexpclientesPorExpedienteYCliente(string instancia, int numEmpresa, int icodcli, int inumexp, int iyear, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo)
        {
            // Returns every link row of one person within an expediente, across all its
            // actuaciones and dates, as a raw DataTable.
            string consulta = String.Format(@" SELECT * FROM [{0}] " +
                    @"  WHERE " +
                    @"  {1} = @icodcli " +
                    @"AND inumexp = @inumexp AND iyear = @iyear", getTabla(tipo), getIcod(tipo));

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            return tabla;
        }

        /// <summary>
        /// Método que devuelve todos los SegexpclientesEntidad de un cliente
        /// </summary>        
        public List<ISegexpClientes> ObtenerClasesCliente(string instancia, int numEmpresa, int icodcli, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo)
        {
            // SELECT * from a single link table gives every row that table's code column, so
            // getISegexpclientesFromDataRow builds entities of the kind that tipo selects.
            string consulta = String.Format(@" SELECT * FROM [{0}] " +
                    @"  WHERE " +
                    @"  {1} = @icodcli", getTabla(tipo), getIcod(tipo));

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            List<ISegexpClientes> lista = new List<ISegexpClientes>();
            foreach (DataRow fila in tabla.Rows)
            {
                lista.Add(getISegexpclientesFromDataRow(fila));
            }
            return lista;
        }


        /// <summary>
        /// Método que devuelve los Segexpclientes de un cliente en un expediente cuyas actuaciones están realizadas
        /// </summary>        
        public DataTable obtenerISegexpActuRealizadasclientesPorExpedienteYCliente(string instancia, int numEmpresa, int inumexp, int iyear, int icodcli, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo)
        {
            // The join is written as LEFT JOIN, but the condition S.acturealizada = 1 discards
            // rows with no matching segexp row, so only links whose actuación is marked done
            // remain. Only the SA columns are returned.
            string consulta = string.Format(@" SELECT SA.* FROM {0} 
				SA left join segexp S on S.inumexp = SA.inumexp and S.iyear = SA.iyear and S.dfechaact = SA.dfechaact and S.linea = SA.linea
				WHERE 
				 {1} = @icodcli
				AND SA.inumexp = @inumexp
				AND SA.iyear = @iyear
				AND S.acturealizada = 1", getTabla(tipo), getIcod(tipo));

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            return tabla;
        }




        public int MatriculadosOtroTipo(string instancia, int numEmpresa, Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo, int inumexp, int iyear, int linea, DateTime dfechaact)
        {
            // Counts rows per actuación in segexpClientes, segexpAlumnos and segexpterceros, and
            // tags each group with its tipoCliente value as tipoBD. The outer query then sums the
            // groups whose tag differs from tipo. For tipo Alumno, it adds the client and tercero
            // rows of that actuación. segexpPacientes is not part of the union, so patient rows
            // are never counted.
            string consulta = @"
				select ISNULL(SUM(numero),0) as numero from 
					(select COUNT(id) as numero, inumexp, iyear, dfechaact, linea, " + (int)Servicios.ServicioClientes.ServicioClientes.tipoCliente.Cliente + @" as tipoBD from segexpClientes group by inumexp, iyear, dfechaact, linea UNION select COUNT(id) as numero, inumexp, iyear, dfechaact, linea, " + (int)Servicios.ServicioClientes.ServicioClientes.tipoCliente.Alumno + @" as tipoBD from segexpAlumnos  group by inumexp, iyear, dfechaact, linea UNION select COUNT(id) as numero, inumexp, iyear, dfechaact, linea, " + (int)Servicios.ServicioClientes.ServicioClientes.tipoCliente.Tercero + @" as tipoBD from segexpterceros group by inumexp, iyear, dfechaact, linea) p where tipoBD   !=    @tipobd	   AND inumexp   =    @inumexp   AND iyear     =    @iyear	   AND linea     =    @linea";

            // Adds the date condition so the total covers only the one actuación given by all four
            // key values.
            consulta += @"   AND dfechaact =    @dfechaact";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "tipobd", (int)tipo));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            // An aggregate without GROUP BY always returns one row, and ISNULL turns an empty SUM
            // into 0. As a result Rows[0] exists and numero is never DBNull.
            int numero = (int)tabla.Rows[0]["numero"];
            return numero;
        }


        /// <summary>
        /// Counts the person's link rows in one expediente, across any of its actuaciones. The tab
        /// character inside the string is only whitespace in the SQL.
        /// </summary>
        public bool ClienteTieneActuacionesExpediente(string instancia, int numEmpresa, int icodcli, int inumexp, int iyear, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo)
        {
            string tabla = getTabla(tipo);
            string icod = getIcod(tipo);
            string consulta = string.Format(@"select count(*)  as numero from {0} where ", tabla);
            consulta += @"inumexp   =    @inumexp   AND ";
            consulta += "iyear     =    @iyear\t   AND ";
            consulta += string.Format(@"{0}   =    @icodcli", icod);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));

            DataTable tablaRetorno = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            // count(*) returns a single SQL int, so the direct cast to int matches the boxed
            // value. Any count above zero is reported as true.
            int numero = (int)tablaRetorno.Rows[0]["numero"];
            return numero > 0;
        }

        /// <summary>
        /// Checks whether this person has any link row of the given kind at all, whatever the
        /// expediente or year.
        /// </summary>
        public bool ClienteTieneActuacionesExpediente(string instancia, int numEmpresa, int icodcli, Modelo.Servicios.ServicioClientes.ServicioClientes.tipoCliente tipo)
        {
            string tabla = getTabla(tipo);
            string icod = getIcod(tipo);
            string consulta = string.Format(@"select count(*)  as numero from {0} where ", tabla);
            consulta += string.Format(@"{0}   =    @icodcli", icod);

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            
            DataTable tablaRetorno = FactoriaConexionSqlServer.ejecutarConsultaLectura(Configuracion.ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros, null);
            // Same single-row count as the overload above. True means at least one link row exists
            // for the person in this kind's table.
            int numero = (int)tablaRetorno.Rows[0]["numero"];
            return numero > 0;
        }
    }
}
