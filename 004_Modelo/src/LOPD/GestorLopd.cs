namespace Modelo.LOPD
{
    /// <summary>
    /// Entry point of the data-protection (LOPD) logging: whether actions are being logged for a
    /// company.
    /// </summary>
    public static class GestorLopd
    {
        /// <summary>
        /// True when the company has the data-protection activity log switched on, so actions on
        /// clients, users and activities must be recorded (RegistroAccionesLopd).
        /// </summary>
        public static bool GestionLogsActivada(string instancia, int numEmpresa)
        {
            return Factorias.Servicios.ServicioAuditoria.GestionDeLogsActivada(instancia, numEmpresa);
        }

        /// <summary>
        /// Registra una acción de acceso en el log de la API Cloud; sin el servicio Cloud queda en el log local.
        /// </summary>
        public static void RegistrarLogAPI(RegistroAccionesLopd.TipoAccion accion, string usuario)
        {
            Logs.LogManager.RecordMessage(string.Format("{0}: {1}", accion, usuario), Logs.LogManager.MessageType.INFO);
        }
    }
}
