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
        /// Subcarpeta de los adjuntos del tipo indicado; null si el tipo no tiene carpeta propia.
        /// </summary>
        public string BuscarRutaPorTipoAdjun(string instancia, int numEmpresa, int idTipoAdjun)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idTipoAdjun));
            DataTable tabla = FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), "SELECT ruta FROM tiposAdjun WHERE id = @id", parametros);
            return tabla.Rows.Count > 0 ? FactoriaConexionSqlServer.getNullableString(tabla.Rows[0]["ruta"]) : null;
        }
    }
}
