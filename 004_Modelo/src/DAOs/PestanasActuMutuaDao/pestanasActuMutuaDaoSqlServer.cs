/*
 * Manages the pestanasActuMutua table in a company's database, which pairs a predefined tab
 * (idpestana) with a mutua (icodmutua). All reads start from consultaPestanas, which LEFT JOINs
 * the predefined-tab table in the instance's common database to add the padre and snombre columns.
 * The read methods either return that DataTable as it is or map its rows with
 * getPestanasActuMutuaFromDataRow. The writes share parametrosPestana, and the update adds @id to
 * that list. The connection always comes from getConexionEmpresa(instancia, numEmpresa).
 */
using System;
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.PestanasActuMutuaDao
{
    /// <summary>
    /// Pestañas de actuación predefinidas (pestanasActuPredef, BD común) asociadas a cada mutua (tabla pestanasActuMutua
    /// de la empresa). Las pestañas asociadas a las mutuas de un paciente quedan ocultas para él.
    /// </summary>
    public class pestanasActuMutuaDaoSqlServer
    {
        /// <summary>
        /// Inside a bracketed SQL Server name, a literal ']' has to be written as ']]'. Doubling it
        /// keeps the whole instance text inside the [..] delimiters used by consultaPestanas. A
        /// null input gives null.
        /// </summary>
        private static string escaparIdentificador(string valor)
        {
            return valor == null ? null : valor.Replace("]", "]]");
        }

        /// <summary>
        /// Asociaciones con el padre y el nombre de su pestaña predefinida.
        /// </summary>
        private string consultaPestanas(string instancia)
        {
            // The database name is the instance text followed by advAboCom. Because the join is a
            // LEFT JOIN, an association whose idpestana has no predefined tab still appears, with
            // padre and snombre set to NULL.
            return "SELECT PM.id, PM.idpestana, PM.icodmutua, PA.padre, PA.snombre " +
                " FROM pestanasActuMutua PM " +
                $" LEFT JOIN [{escaparIdentificador(instancia)}advAboCom].[dbo].pestanasActuPredef PA ON PA.id = PM.idpestana ";
        }

        /// <summary>
        /// snombre is selected by the query but not copied into the entity, so only the
        /// DataTable-returning methods expose it; padre is read as nullable because the LEFT JOIN
        /// can leave it NULL.
        /// </summary>
        private pestanasActuMutua getPestanasActuMutuaFromDataRow(DataRow fila)
        {
            pestanasActuMutua pestanasActuMutua = new pestanasActuMutua();
            pestanasActuMutua.id = Convert.ToInt32(fila["id"]);
            pestanasActuMutua.idpestana = FactoriaConexionSqlServer.getNullableInt(fila["idpestana"]);
            pestanasActuMutua.icodmutua = FactoriaConexionSqlServer.getNullableInt(fila["icodmutua"]);
            pestanasActuMutua.padre = FactoriaConexionSqlServer.getNullableInt(fila["padre"]);
            return pestanasActuMutua;
        }

        /// <summary>
        /// Pestañas asociadas a alguna de las mutuas del paciente icodpac.
        /// </summary>
        public DataTable obtenerPestanasActuMutuaCliente(string instancia, int numempresa, int icodpac)
        {
            // The subquery takes every mutua listed for the patient in mutuasDeUnPac. A tab linked
            // to any of those mutuas is returned, so a tab shared by two of the patient's mutuas
            // appears twice.
            string sql = consultaPestanas(instancia) +
                " WHERE PM.icodmutua IN (SELECT icodmutua FROM mutuasDeUnPac WHERE icodpaciente = @icodpac)";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "icodpac", icodpac));
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numempresa), sql, parametros);
        }

        /// <summary>
        /// Maps each row of obtenerPestanasActuMutuaCliente to an entity. A patient with no mutuas,
        /// or whose mutuas have no tabs, yields an empty list rather than null.
        /// </summary>
        public List<pestanasActuMutua> obtenerPestanasOcultasActuMutuaCliente(string instancia, int numempresa, int icodpac)
        {
            List<pestanasActuMutua> pestanas = new List<pestanasActuMutua>();
            foreach (DataRow fila in obtenerPestanasActuMutuaCliente(instancia, numempresa, icodpac).Rows)
                pestanas.Add(getPestanasActuMutuaFromDataRow(fila));
            return pestanas;
        }

        public DataTable ObtenerListaPestanaActuMutua(string instancia, int numempresa)
        {
            // The ordering groups the rows by mutua, then by the parent of the predefined tab,
            // then by tab id. Rows without a matching predefined tab have a NULL padre and sort
            // first within their mutua.
            string sql = consultaPestanas(instancia) + " ORDER BY PM.icodmutua, PA.padre, PM.idpestana";
            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numempresa), sql);
        }

        /// <summary>
        /// La asociación de la pestaña predefinida idPestana, o null si no está asociada.
        /// </summary>
        public pestanasActuMutua buscarpPestanaPredefAsociada(string instancia, int numEmpresa, int idPestana)
        {
            // Only the first matching row is returned, even when the same predefined tab is linked
            // to several mutuas.
            string sql = consultaPestanas(instancia) + " WHERE PM.idpestana = @idpestana";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "idpestana", idPestana));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            if (tabla.Rows.Count > 0)
                return getPestanasActuMutuaFromDataRow(tabla.Rows[0]);
            return null;
        }

        /// <summary>
        /// Devuelve el id de la asociación creada.
        /// </summary>
        public int asociarPestanaPredefAMutua(string instancia, int numEmpresa, int idPestana, int icodmutua)
        {
            // The new entity's id keeps its default value. crearPestanasactumutua does not send an
            // id, so the database assigns it.
            return crearPestanasactumutua(instancia, numEmpresa, new pestanasActuMutua { idpestana = idPestana, icodmutua = icodmutua });
        }

        public void eliminarAsociacionPestanaPredefAMutua(string instancia, int numEmpresa, int id)
        {
            string sql = "DELETE pestanasActuMutua WHERE id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public int crearPestanasactumutua(string instancia, int numEmpresa, pestanasActuMutua pestanasActuMutua)
        {
            // The identity is read as a scalar with ejecutarConsultaValorUnico instead of through
            // an output parameter. Unlike the other create methods in this code, the id is not
            // written back onto the entity, so callers must use the return value.
            string sql = "INSERT INTO pestanasActuMutua (idpestana, icodmutua) VALUES (@idpestana, @icodmutua) SELECT SCOPE_IDENTITY()";
            return Convert.ToInt32(FactoriaConexionSqlServer.ejecutarConsultaValorUnico(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametrosPestana(pestanasActuMutua)));
        }

        public void actualizarPestanasactumutua(string instancia, int numEmpresa, pestanasActuMutua pestanasActuMutua)
        {
            // parametrosPestana leaves out the id, so it is appended here for the WHERE clause; if
            // no row has that id, nothing changes.
            string sql = "UPDATE pestanasActuMutua SET idpestana = @idpestana, icodmutua = @icodmutua WHERE id = @id";
            List<Parametro> parametros = parametrosPestana(pestanasActuMutua);
            parametros.Add(new Parametro(DbType.Int32, "id", pestanasActuMutua.id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public void eliminarPestanasactumutua(string instancia, int numEmpresa, int id)
        {
            eliminarAsociacionPestanaPredefAMutua(instancia, numEmpresa, id);
        }

        public pestanasActuMutua buscarPestanasactumutua(string instancia, int numEmpresa, int id)
        {
            string sql = consultaPestanas(instancia) + " WHERE PM.id = @id";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            return tabla.Rows.Count > 0 ? getPestanasActuMutuaFromDataRow(tabla.Rows[0]) : null;
        }

        private List<Parametro> parametrosPestana(pestanasActuMutua pestanasActuMutua)
        {
            List<Parametro> parametros = new List<Parametro>();
            // The cast to object lets the null-coalescing operator turn an unset nullable int into
            // DBNull.Value, which the database stores as NULL.
            parametros.Add(new Parametro(DbType.Int32, "idpestana", (object)pestanasActuMutua.idpestana ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "icodmutua", (object)pestanasActuMutua.icodmutua ?? DBNull.Value));
            return parametros;
        }
    }
}
