/*
 * Data access for client history held in SQL Server, covering attendance-control state, the
 * predefined-objectives table, periodic series of segcli actions, the Prestashop id link, third
 * parties of an action and bono totals. Each method builds its own Parametro list, resolves a
 * connection string from the instancia and numEmpresa pair, and runs one statement through
 * FactoriaConexionSqlServer, so no call depends on another having run first. Reads of single
 * segcli rows go through the class's consultaSegcli prefix and parsearSegcli mapper, which keeps
 * their column handling in one place.
 */
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Modelo.DAOs.HistorialClientesDao
{
    public partial class HistorialClientesDaoSqlServer
    {
        #region ControlAsistencia

        /// <summary>
        /// Returns the estado of the first ControlAsistencia row matching the key, or null when no
        /// row matches. Because SQL equality never matches NULL, linea and campo use the extra IS
        /// NULL branch: a null argument matches only rows whose column is also null, and a non-null
        /// argument matches only equal values.
        /// </summary>
        public string buscarEstadoControlAsistencia(string instancia, int numEmpresa, int inumexp, int iyear, int? linea, string campo, DateTime dfechaact, int icodcli)
        {
            string consulta = @"select estado from ControlAsistencia 
										where inumexp = @inumexp AND iyear = @iyear AND dfechaact = @dfechaact AND (linea = @linea OR (@linea IS NULL AND linea IS NULL)) 
										AND icodcli = @icodcli AND (campo = @campo OR (@campo IS NULL AND campo IS NULL)) ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "inumexp", inumexp));
            parametros.Add(new Parametro(DbType.Int32, "iyear", iyear));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.String, "campo", campo));


            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            //Si existe el control de asistencia devolvemos el estado.					
            if (tabla.Rows.Count > 0)
            {
                // A row whose estado is NULL yields DBNull here, and its ToString is an empty
                // string, so callers can get "" rather than null for an existing row.
                return tabla.Rows[0]["estado"].ToString();
            }

            //Si no existe el control de asistencia
            return null;
        }

        #endregion

        #region CRUDObjetivos

        /// <summary>
        /// Lists every predefined objective, with no filter and no ordering in the query.
        /// </summary>
        public DataTable obtenerObjetivosPredefinidos(string instancia, int numEmpresa)
        {
            string consulta = @"select id, sdescripcion from objetivospredef";

            // The list naming the id column is handed to the read helper as its fourth argument.
            List<string> columnas = new List<string>();
            columnas.Add("id");

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, null, columnas);
        }
        /// <summary>
        /// Only the description is inserted; no id is supplied by this statement.
        /// </summary>
        public void crearObjetivo(string instancia, int numEmpresa, string objetivo)
        {
            string consulta = @"insert into objetivospredef (sdescripcion) values (@sdescripcion)";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "sdescripcion", objetivo));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia,numEmpresa), consulta, parametros);
        }
        /// <summary>
        /// Rewrites the description of the objective with this id; an id with no row makes the
        /// update touch zero rows, and no count is returned to the caller.
        /// </summary>
        public void actualizarObjetivo(string instancia, int numEmpresa, int id, string objetivo)
        {
            string consulta = @"update objetivospredef set sdescripcion = @sdescripcion
										where id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            parametros.Add(new Parametro(DbType.String, "sdescripcion", objetivo));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
        /// <summary>
        /// Deletes by id only; nothing here checks whether other tables still reference the
        /// objective.
        /// </summary>
        public void borrarObjetivo(string instancia, int numEmpresa, int id)
        {
            string consulta = @"delete from objetivospredef 
										where id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
        /// <summary>
        /// Returns the description for an id, null when the id has no row, and an empty string when
        /// the stored description is NULL.
        /// </summary>
        public string buscarDescripcionObjetivo(string instancia, int numEmpresa, int id)
        {
            string consulta = "select sdescripcion from objetivospredef where id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (tabla.Rows.Count > 0)
            {
                return tabla.Rows[0]["sdescripcion"].ToString();
            }
            return null;
        }

        #endregion

        #region PlanTrabajo

        public int calcularSiguienteLineaPer(string instancia, int numEmpresa, int icodcli_per, DateTime dfechaact_per)
        {
            string consulta = "SELECT MAX(linea_per) FROM segcli WHERE icodcli_per = @icodcli_per AND dfechaact_per = @dfechaact_per ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli_per", icodcli_per));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact_per", dfechaact_per));

            object respuesta = FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            return (respuesta is DBNull ? 0 : (int)respuesta) + 1;
        }
        /// <summary>
        /// Loads every segcli row belonging to one periodic series, identified by the three _per
        /// columns; an empty series gives an empty list, never null.
        /// </summary>
        public List<segcli> obtenerActuacionesPeriodicas(string instancia, int numEmpresa, int icodcli_per, DateTime dfechaact_per, int linea_per)
        {
            string consulta = @" SELECT * FROM segcli 
 WHERE 
     icodcli_per = @icodcli_per AND 
     dfechaact_per = @dfechaact_per AND 
     linea_per = @linea_per ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli_per", icodcli_per));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact_per", dfechaact_per));
            parametros.Add(new Parametro(DbType.Int32, "linea_per", linea_per));


            //Datos de la consulta.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            //Convertir datos a lista de segcli
            List<segcli> actuaciones = new List<segcli>();
            foreach (DataRow fila in tabla.Rows)
            {
                actuaciones.Add(parsearSegcli(fila));
            }

            return actuaciones;
        }
        /// <summary>
        /// Finds the latest action date in the same series as the given action, using that action's
        /// _per values as the key.
        /// </summary>
        public DateTime? obtenerFechaUltimaActuacionDeLaSerie(string instancia, int numEmpresa, segcli actuacion)
        {
            string consulta = @" SELECT MAX(dfechaact) as res FROM segcli 
 WHERE 
     icodcli_per = @icodcli_per AND 
     dfechaact_per = @dfechaact_per AND 
     linea_per = @linea_per ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli_per", actuacion.icodcli_per));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact_per", actuacion.dfechaact_per));
            parametros.Add(new Parametro(DbType.Int32, "linea_per", actuacion.linea_per));

            //Datos de la consulta.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            // The aggregate always returns one row, even for an empty series; its res column is
            // then NULL and is passed to getNullableDateTime like any other value.
            if (tabla.Rows.Count > 0)
                return FactoriaConexionSqlServer.getNullableDateTime(tabla.Rows[0]["res"]);

            return null;
        }

        /// <summary>
        /// Stores the Prestashop id on the single segcli row keyed by icodcli, dfechaact and linea,
        /// replacing any id it held before.
        /// </summary>
        public void actualizarActuacionConIdPrestashop(string instancia, int numEmpresa, int icodcli, DateTime dfechaact, int linea, long idPrestashop)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.Int64, "idPrestashop", idPrestashop));

            string consulta = " UPDATE segcli SET idPrestashop=@idPrestashop WHERE icodcli=@icodcli AND dfechaact=@dfechaact AND linea=@linea ";

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
        /// <summary>
        /// Looks a segcli row up by its Prestashop id; if several rows share the id, only the first
        /// row returned by the database is mapped.
        /// </summary>
        public segcli buscarPorIdPrestashop(string instancia, int numEmpresa, long idPrestashop)
        {
            string consulta = consultaSegcli + "WHERE idPrestashop = @idPrestashop";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int64, "idPrestashop", idPrestashop));

            //Datos de la consulta.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);

            //Convertir datos a segcli
            if (tabla.Rows.Count > 0)
            {
                return parsearSegcli(tabla.Rows[0]);
            }

            return null;
        }

        #endregion

        #region Terceros

        /// <summary>
        /// Returns the third parties of one segcli row, keyed by that row's icodcli, dfechaact and
        /// linea. The left join keeps a third party even when no clientes row matches, leaving the
        /// name, phone and fax columns null, and every row carries a constant estado of 0. The
        /// connection comes from getCadenaConexion, unlike the other methods here.
        /// </summary>
        internal DataTable obtenerTercerosHistorial(string instancia, int numEmpresa, segcli segcli)
        {
            string consulta = @"select 0 as estado, segcliterceros.id, segcliterceros.icodtercero, segcliterceros.principal, clientes.snombrecli, clientes.stelefonocli, clientes.sfaxcli from segcliterceros left join clientes on segcliterceros.icodtercero=clientes.icodcli where segcliterceros.icodcli = @icodcli and segcliterceros.dfechaact = @dfechaact and segcliterceros.linea = @linea";

            List<Parametro> parametros = new List<Parametro>()
            {
                new Parametro(){nombre="icodcli", valor = segcli.icodcli},
                new Parametro(){nombre="dfechaact", valor = segcli.dfechaact},
                new Parametro(){nombre="linea", valor = segcli.linea},
            };

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), consulta, parametros);
        }

        #endregion

        #region Bonos

        /// <summary>
        /// Adds up tiempo over all segcli rows of the opportunity icodopor except the row whose key
        /// is given, so the current action is not counted. Rows are excluded by building an
        /// icodcli-dfechaact-linea text key for each row and testing it against the same key of the
        /// current row. NULL times count as 0; for example, rows with 30, NULL and 45 minutes,
        /// where the 45 row is the current one, give 30.
        /// </summary>
        public int getTiempoTotalActuBonos(string instancia, int numEmpresa, int icodopor, int icodcli, DateTime dfechaact, int linea)
        {
            string consulta = "select isnull(sum(isnull(tiempo,0)),0) as tottiempo " +
              "from segcli " +
              "where icodOpor = @icodOpor " +
              " and cast(icodcli as varchar) + '-' +  cast(dfechaact as varchar) + '-' + cast(linea as varchar) " +
              " not in " +
              " (select cast(s.icodcli as varchar) + '-' + cast(s.dfechaact as varchar) + '-' + cast(s.linea as varchar) " +
              " from segcli s where s.icodcli = @icodcli and s.dfechaact = @dfechaact and s.linea =  @linea) ";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodOpor", icodopor));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            // The outer isnull makes the sum 0 rather than NULL when no rows qualify, so
            // Convert.ToInt32 always gets a number.
            if (tabla.Rows.Count > 0)
                return Convert.ToInt32(tabla.Rows[0]["tottiempo"]);
            return 0;
        }
        /// <summary>
        /// Adds up precio over the same set of rows as the time total, skipping the current action.
        /// When dcto is positive, each price is reduced by that percentage: prices 100 and 50 with
        /// dcto 10 give 150 × 0.9 = 135. A zero or negative dcto selects the plain sum, so no
        /// discount or surcharge is applied.
        /// </summary>
        public decimal getImporteTotalActuBonos(string instancia, int numEmpresa, int icodopor, int icodcli, DateTime dfechaact, int linea, decimal dcto)
        {
            string consulta = "";
            if (dcto > 0)
                consulta = "select isnull(sum(isnull(precio,0) * (1 - (@dcto / 100))),0) as totimporte ";
            else
                consulta = "select isnull(sum(isnull(precio,0)),0) as totimporte ";
            // This FROM and WHERE part is shared by both select variants, so the row set stays the
            // same whether or not a discount applies.
            consulta += " from segcli where icodOpor = @icodOpor " +
            "  and cast(icodcli as varchar) + '-' + cast(dfechaact as varchar) + '-' + cast(linea as varchar) " +
            " not in " +
            " (select cast(s.icodcli as varchar) + '-' + cast(s.dfechaact as varchar) + '-' + cast(s.linea as varchar) " +
            " from segcli s where s.icodcli = @icodcli and s.dfechaact = @dfechaact and s.linea = @linea) ";


            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodOpor", icodopor));
            parametros.Add(new Parametro(DbType.DateTime, "dfechaact", dfechaact));
            parametros.Add(new Parametro(DbType.Int32, "linea", linea));
            parametros.Add(new Parametro(DbType.Int32, "icodcli", icodcli));
            // The dcto parameter is added in both branches, even when the chosen select does not
            // reference it.
            parametros.Add(new Parametro(DbType.Decimal, "dcto", dcto));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            if (tabla.Rows.Count > 0)
                return Convert.ToDecimal(tabla.Rows[0]["totimporte"]);
            return 0;
        }

        #endregion
    }
}
