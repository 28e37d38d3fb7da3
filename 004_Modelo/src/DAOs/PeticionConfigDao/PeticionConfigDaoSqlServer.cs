/*
 * Performs create, update, delete and lookup by id on the PeticionConfig table. That table holds
 * an optional consultorio, an optional centro médico and a decimal porguardia. Every call takes
 * its connection from ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa).
 * crearParametrosPeticionconfig supplies the parameters for both writes, and buscarPeticionconfig
 * maps the single row itself without a separate helper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;

namespace Modelo.DAOs.PeticionConfigDao
{
    public class PeticionConfigDaoSqlServer
    {
        /// <summary>
        /// The three data fields are nullable, and a null is sent as DBNull.Value. The id is always
        /// included: the UPDATE uses it, and the INSERT text ignores it.
        /// </summary>
        private List<Parametro> crearParametrosPeticionconfig(PeticionConfig peticionConfig)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", peticionConfig.id));
            parametros.Add(new Parametro(DbType.Int32, "icodconsultorio", (object)peticionConfig.icodconsultorio ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Int32, "icodcentromedico", (object)peticionConfig.icodcentromedico ?? DBNull.Value));
            parametros.Add(new Parametro(DbType.Decimal, "porguardia", (object)peticionConfig.porguardia ?? DBNull.Value));
            return parametros;
        }

        public int crearPeticionconfig(string instancia, int numEmpresa, PeticionConfig peticionConfig)
        {
            // The INSERT and SET @idRetorno = SCOPE_IDENTITY() run in one batch, so the output
            // parameter receives the identity created by this insert.
            string strSQL = "INSERT INTO PeticionConfig (icodconsultorio, icodcentromedico, porguardia) VALUES (@icodconsultorio, @icodcentromedico, @porguardia) SET @idRetorno = SCOPE_IDENTITY()";

            SqlParameter pRetorno = new SqlParameter();
            pRetorno.DbType = DbType.Int32;
            pRetorno.ParameterName = "@idRetorno";
            pRetorno.Value = 0;
            pRetorno.Direction = ParameterDirection.Output;

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), strSQL, crearParametrosPeticionconfig(peticionConfig), pRetorno);
            // The generated id is stored on the passed entity before it is returned, so the same
            // object can be used for a later update or delete.
            peticionConfig.id = Convert.ToInt32(pRetorno.Value);
            return peticionConfig.id;
        }

        public void actualizarPeticionconfig(string instancia, int numEmpresa, PeticionConfig peticionConfig)
        {
            string strSQL = "UPDATE PeticionConfig SET icodconsultorio = @icodconsultorio, icodcentromedico = @icodcentromedico, porguardia = @porguardia WHERE id = @id";
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), strSQL, crearParametrosPeticionconfig(peticionConfig));
        }

        public void eliminarPeticionconfig(string instancia, int numEmpresa, int id)
        {
            string strSQL = "DELETE FROM PeticionConfig WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), strSQL, parametros);
        }

        public PeticionConfig buscarPeticionconfig(string instancia, int numEmpresa, int id)
        {
            string strSQL = "SELECT * FROM PeticionConfig WHERE id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            // An explicit null is passed as the fourth argument. When no row has the id, the
            // method returns null instead of an empty entity.
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getCadenaConexion(instancia, numEmpresa), strSQL, parametros, null);

            if (tabla.Rows.Count == 0)
                return null;

            DataRow fila = tabla.Rows[0];
            PeticionConfig peticionConfig = new PeticionConfig();
            peticionConfig.id = Convert.ToInt32(fila["id"]);
            // The nullable readers keep NULL columns as null; only id is converted directly and
            // must be present.
            peticionConfig.icodconsultorio = FactoriaConexionSqlServer.getNullableInt(fila["icodconsultorio"]);
            peticionConfig.icodcentromedico = FactoriaConexionSqlServer.getNullableInt(fila["icodcentromedico"]);
            peticionConfig.porguardia = FactoriaConexionSqlServer.getNullableDecimal(fila["porguardia"]);
            return peticionConfig;
        }
    }
}
