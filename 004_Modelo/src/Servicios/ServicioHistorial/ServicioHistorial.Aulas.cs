/*
 * Re-exposes the data layer's SIN_AULA constant as a ServicioHistorial member.
 */
using Modelo.DAOs.HistorialExpedientesDao;

namespace Modelo.Servicios.ServicioHistorial
{
    public partial class ServicioHistorial
    {
        public const string SIN_AULA = HistorialExpedientesDaoSqlServer.SIN_AULA;
    }
}
