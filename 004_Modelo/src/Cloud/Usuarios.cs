/*
 * Checks whether any cloud user already has a given email address by querying usuarioscloud
 * through the cloud connection string.
 */
using System.Collections.Generic;
using System.Data;
using Modelo.DAOs.Factorias;

namespace Modelo.Cloud
{
    /// <summary>
    /// Usuarios de las empresas de la nube (tabla usuarioscloud).
    /// </summary>
    public static class Usuarios
    {
        public static bool existeCorreo(string direccion)
        {
            // The address goes in as a parameter. Whether the match ignores case depends on the
            // database collation; the method only tests whether at least one row comes back.
            string sentencia = "SELECT id FROM usuarioscloud WHERE correo = @correo ";
            List<Parametro> listaParametros = new List<Parametro>();
            listaParametros.Add(new Parametro(DbType.String, "correo", direccion));
            DataTable dtUsuario = FactoriaConexionSqlServer.ejecutarConsultaLectura(ConfiguracionCloud.CadenaConexion, sentencia, listaParametros);
            return dtUsuario.Rows.Count > 0;
        }
    }
}
