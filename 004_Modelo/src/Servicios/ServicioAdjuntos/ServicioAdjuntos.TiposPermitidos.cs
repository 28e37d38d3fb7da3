/*
 * Manages the attachment types table tiposAdjun and the per-operator access rules kept in
 * permisosTiposAdjun, using direct SQL on the company connection. Reads map each row to a
 * tiposAdjun with GenericEntityHelper.FromDataRow. Writes bind every value as a parameter.
 */
using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades.Generic;
using Modelo.Entidades.Generic.Adjuntos;

namespace Modelo.Servicios.ServicioAdjuntos
{
    public partial class ServicioAdjuntos
    {
        /// <summary>
        /// Returns every type with no access filtering; ObtenerTiposPermitidosOperador is the
        /// filtered version.
        /// </summary>
        public List<tiposAdjun> ObtenerTiposAdjun(string instancia, int numEmpresa)
        {
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), "SELECT * FROM tiposAdjun");
            List<tiposAdjun> tipos = new List<tiposAdjun>();
            foreach (DataRow fila in tabla.Rows)
                tipos.Add(GenericEntityHelper.FromDataRow<tiposAdjun>(fila));
            return tipos;
        }

        /// <summary>
        /// Tipos de adjunto que puede usar el operador: los que no tienen accesos restringidos y los que tiene concedidos.
        /// </summary>
        public List<tiposAdjun> ObtenerTiposPermitidosOperador(string instancia, int numEmpresa, int codOpe)
        {
            // A type with no rows in permisosTiposAdjun is open to everyone; once it has any row,
            // only operators with their own row can see it. Example: type 3 with rows for
            // operators 5 and 8 is returned for operator 5 but not for operator 6.
            string sql = "SELECT T.* FROM tiposAdjun T " +
                         " WHERE NOT EXISTS (SELECT 1 FROM permisosTiposAdjun P WHERE P.idTipoAdjun = T.id) " +
                         " OR EXISTS (SELECT 1 FROM permisosTiposAdjun P WHERE P.idTipoAdjun = T.id AND P.codope = @codope)";
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codope", codOpe));

            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
            List<tiposAdjun> tipos = new List<tiposAdjun>();
            foreach (DataRow fila in tabla.Rows)
                tipos.Add(GenericEntityHelper.FromDataRow<tiposAdjun>(fila));
            return tipos;
        }

        /// <summary>
        /// Guarda el tipo de adjunto: lo crea si no tiene id y si no actualiza su nombre y su subcarpeta.
        /// </summary>
        public void GuardarTipoAdjun(string instancia, int numEmpresa, tiposAdjun tipo)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.String, "nombre", tipo.nombre));
            parametros.Add(new Parametro(DbType.String, "ruta", tipo.ruta));
            string sql = "INSERT INTO tiposAdjun (nombre, ruta) VALUES (@nombre, @ruta)";
            // An id of 0 or below means a new type, and the id parameter is added only for the
            // update.
            if (tipo.id > 0)
            {
                sql = "UPDATE tiposAdjun SET nombre = @nombre, ruta = @ruta WHERE id = @id";
                parametros.Add(new Parametro(DbType.Int32, "id", tipo.id));
            }
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), sql, parametros);
        }

        public void EliminarTipoAdjun(string instancia, int numEmpresa, int id)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", id));
            // Only the row in tiposAdjun is deleted here.
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), "DELETE FROM tiposAdjun WHERE id = @id", parametros);
        }

        /// <summary>
        /// Subcarpeta de los adjuntos del tipo indicado; null si el tipo no tiene carpeta propia.
        /// </summary>
        public string BuscarRutaPorTipoAdjun(string instancia, int numEmpresa, int idTipoAdjun)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idTipoAdjun));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), "SELECT ruta FROM tiposAdjun WHERE id = @id", parametros);
            // A type id with no matching row also returns null, the same result as a type with no
            // folder.
            return tabla.Rows.Count > 0 ? FactoriaConexionSqlServer.getNullableString(tabla.Rows[0]["ruta"]) : null;
        }
    }
}
