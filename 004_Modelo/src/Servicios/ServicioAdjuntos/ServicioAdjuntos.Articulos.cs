using System.Collections.Generic;
using System.Data;
using Modelo.Configuracion;
using Modelo.Contexto;
using Modelo.DAOs.Factorias;

namespace Modelo.Servicios.ServicioAdjuntos
{
    public partial class ServicioAdjuntos
    {
        /// <summary>
        /// Adjuntos del artículo; con tiposPermitidos solo quedan los que no tienen tipo o cuyo tipo está en la lista.
        /// </summary>
        public DataTable obtenerAdjuntosArticulos(string instancia, int numEmpresa, int idArticulo, bool propiedadesAdjun, bool estandarizarCampos, List<int> tiposPermitidos)
        {
            DataTable tabla = obtenerAdjuntosArticulos(instancia, numEmpresa, idArticulo, propiedadesAdjun, estandarizarCampos);
            if (tiposPermitidos == null || !tabla.Columns.Contains("tipoAdjun")) return tabla;

            foreach (DataRow fila in tabla.Select())
            {
                if (fila["tipoAdjun"] != System.DBNull.Value && !tiposPermitidos.Contains(System.Convert.ToInt32(fila["tipoAdjun"])))
                    fila.Delete();
            }
            tabla.AcceptChanges();
            return tabla;
        }

        /// <summary>
        /// Quita la marca de imagen principal de los adjuntos del artículo.
        /// </summary>
        public void DesmarcarImagenPrincipalArticulo(ContextoUsu contexto, int idArticulo)
        {
            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idArticulo));
            FactoriaConexionSqlServer.ejecutarConsultaEscritura(ObtenerConfiguracion.getConexionEmpresa(contexto.instancia, contexto.numEmpresa),
                "UPDATE artadjun SET principal = 0 WHERE id = @id AND principal = 1", parametros);
        }
    }
}
