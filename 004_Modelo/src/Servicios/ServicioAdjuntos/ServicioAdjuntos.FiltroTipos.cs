using System.Collections.Generic;
using System.Data;

namespace Modelo.Servicios.ServicioAdjuntos
{
    public partial class ServicioAdjuntos
    {
        /// <summary>
        /// Deja en la tabla de adjuntos solo los que no tienen tipo o cuyo tipo está entre los permitidos al operador.
        /// Con tiposPermitidos null (supervisor, sin operador) no se filtra.
        /// </summary>
        public DataTable FiltrarTiposPermitidos(DataTable tabla, List<int> tiposPermitidos)
        {
            if (tabla == null || tiposPermitidos == null || !tabla.Columns.Contains("tipoAdjun")) return tabla;

            foreach (DataRow fila in tabla.Select())
            {
                if (fila["tipoAdjun"] != System.DBNull.Value && !tiposPermitidos.Contains(System.Convert.ToInt32(fila["tipoAdjun"])))
                    fila.Delete();
            }
            tabla.AcceptChanges();
            return tabla;
        }
    }
}
