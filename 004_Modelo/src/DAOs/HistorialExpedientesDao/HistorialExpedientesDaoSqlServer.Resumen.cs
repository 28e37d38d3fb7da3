using System.Collections.Generic;
using System.Data;
using System.Linq;
using Modelo.Configuracion;
using Modelo.DAOs.Factorias;

namespace Modelo.DAOs.HistorialExpedientesDao
{
    public partial class HistorialExpedientesDaoSqlServer
    {
        static readonly Dictionary<string, string> camposResumenAsistencia = new Dictionary<string, string>
        {
            { "asistencias", "SUM(CASE WHEN CA.estado = 'Asistencia' THEN 1 ELSE 0 END) AS asistencias" },
            { "ausencias", "SUM(CASE WHEN CA.estado LIKE 'Ausencia%' THEN 1 ELSE 0 END) AS ausencias" }
        };

        /// <summary>
        /// Recuento del control de asistencia de la actuación de expediente de id idActuacion, una fila
        /// con las columnas pedidas de entre asistencias y ausencias. Null si no se pide ninguna.
        /// </summary>
        public DataTable obtenerResumenAsistenciaActuacion(string instancia, int numEmpresa, int idActuacion, List<string> campos)
        {
            List<string> columnas = campos.Where(c => camposResumenAsistencia.ContainsKey(c)).Select(c => camposResumenAsistencia[c]).ToList();
            if (columnas.Count == 0) return null;

            string consulta = "SELECT " + string.Join(", ", columnas) + " FROM segexp S " +
                "INNER JOIN ControlAsistencia CA ON S.inumexp = CA.inumexp AND S.iyear = CA.iyear AND S.dfechaact = CA.dfechaact AND S.linea = CA.linea " +
                "WHERE S.id = @id";

            List<Parametro> parametros = new List<Parametro>();
            parametros.Add(new Parametro(DbType.Int32, "id", idActuacion));

            return FactoriaConexionSqlServer.ejecutarConsultaLectura(ObtenerConfiguracion.getConexionEmpresa(instancia, numEmpresa), consulta, parametros);
        }
    }
}
