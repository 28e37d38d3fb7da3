namespace Comun.Expedientes
{
    /// <summary>
    /// Control que recibe y lanza avisos de actualización a través de un ActuNotificador
    /// </summary>
    public interface IActuNotificable
    {
        void establecerNotificador(ActuNotificador notificador);

        void recibirAvisoActualizacion(string tipoActualizacion);

        void notificarAvisoActualizacion();

        bool Initialized();
    }
}
