namespace Comun.VideoConferencia
{
    /// <summary>
    /// Stands in for the video-conference cloud service (Zoom), which is not in the repository:
    /// no meeting is created; the user is told that the service is not available.
    /// </summary>
    public static class FactoriaConferencias
    {
        public enum TipoConferencia
        {
            Zoom
        }

        public static void CrearConferencia(TipoConferencia tipo, int numEmpresa, int codigo)
        {
            Comun.Auxiliar.MessageBoxHelper.ShowInfo(string.Format("El servicio de videoconferencia {0} no está disponible.", tipo));
        }
    }
}
