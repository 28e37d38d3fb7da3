/*
 * Adds one public text constant to this partial DAO class.
 */
namespace Modelo.DAOs.HistorialExpedientesDao
{
    public partial class HistorialExpedientesDaoSqlServer
    {
        /// <summary>
        /// Being const, its value is copied into the code that uses it.
        /// </summary>
        public const string SIN_AULA = "SIN ASIGNAR";
    }
}
