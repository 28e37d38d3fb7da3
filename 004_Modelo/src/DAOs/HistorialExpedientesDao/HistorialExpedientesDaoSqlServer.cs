namespace Modelo.DAOs.HistorialExpedientesDao
{
    public partial class HistorialExpedientesDaoSqlServer
    {
        public const string SIN_AULA = "SIN ASIGNAR";

        private const string FILTRO_RECORDATORIO = "a.codigo IN (SELECT r.idactuacion FROM recordatorio r WHERE r.idactuacion = a.codigo)";
        /// <summary>
        /// Joined by OR without outer parentheses, so callers must wrap it before adding AND
        /// conditions. It expects the actions table aliased as a.
        /// </summary>
        private const string FILTRO_INFORME_AUTOMATICO = "a.infconemailcli = 1 OR a.conemail = 1 OR a.infemailusu = 1 OR a.concodopeemail = 1 OR a.concodopeemail = 1";
        /// <summary>
        /// Also OR-joined and needs wrapping. COALESCE counts NULL link flags as off.
        /// </summary>
        private const string FILTRO_OPCIONES_AUTOMATICAS = "a.condcto = 1 OR COALESCE(a.conactuenlace, 0) = 1 OR COALESCE(a.conlink, 0) = 1 OR a.autoimporte = 1";
        /// <summary>
        /// A NULL flag or template ID counts as no rating e-mail.
        /// </summary>
        private const string FILTRO_VALORACIONES = "COALESCE(a.emailCliRealizarActuacion, 0) = 1 AND COALESCE(a.emailCliRealizarActuacionPlantillaID, 0) > 0";
    }
}
