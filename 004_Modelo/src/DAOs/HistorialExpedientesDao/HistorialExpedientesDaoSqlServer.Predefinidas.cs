using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;
using Modelo.Entidades;
using Modelo.Entidades.Generic;

namespace Modelo.DAOs.HistorialExpedientesDao
{
    /// <summary>
    /// Predefined activities (table actuaci), keyed by indice, Orden and descripcion, with the
    /// identity codigo. The columns are those of ParametrosPredefinida.
    /// </summary>
    public partial class HistorialExpedientesDaoSqlServer
    {
        /// <summary>
        /// A predefined activity from a row of actuaci; columns the row lacks keep their defaults.
        /// </summary>
        public actuaci obtenerInstanciaActuacionPredefinida(DataRow fila)
        {
            return GenericEntityHelper.FromDataRow<actuaci>(fila);
        }

        public void borrarActuacionPredefinida(string instancia, int numEmpresa, int indice, string orden, string descripcion)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "indice", indice));
            parametros.Add(new Parametro(DbType.String, "orden", orden));
            parametros.Add(new Parametro(DbType.String, "descripcion", descripcion));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " DELETE FROM actuaci WHERE indice = @indice AND orden = @orden AND descripcion = @descripcion ", parametros);
        }

        /// <summary>
        /// Writes every column of the predefined activity found by its old key (indice, orden,
        /// descripcion), the key columns included, so the activity may move tab or be renamed.
        /// Returns the activity written.
        /// </summary>
        public actuaci actualizarActuacionPredefinida(string instancia, int numEmpresa, int indice, string orden, string descripcion, actuaci predefinida)
        {
            List<Parametro> parametros = ParametrosPredefinida(predefinida);
            parametros.RemoveAll(p => p.nombre == "codigo");

            string consulta = " UPDATE actuaci SET " + string.Join(", ", parametros.Select(p => "[" + p.nombre + "] = @" + p.nombre)) +
                              " WHERE indice = @claveIndice AND orden = @claveOrden AND descripcion = @claveDescripcion ";
            parametros.Add(new Parametro(DbType.Int32, "claveIndice", indice));
            parametros.Add(new Parametro(DbType.String, "claveOrden", orden));
            parametros.Add(new Parametro(DbType.String, "claveDescripcion", descripcion));

            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
            return predefinida;
        }

        /// <summary>
        /// Moves every predefined activity of user codsubusuold to user codsubusunew.
        /// </summary>
        public void ActualizarActuacionPredefinidaUsuario(string instancia, int numEmpresa, int codsubusuold, int codsubusunew)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "codsubusuold", codsubusuold));
            parametros.Add(new Parametro(DbType.Int32, "codsubusunew", codsubusunew));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa),
                " UPDATE actuaci SET codsubusu = @codsubusunew WHERE codsubusu = @codsubusuold ", parametros);
        }
    }
}
