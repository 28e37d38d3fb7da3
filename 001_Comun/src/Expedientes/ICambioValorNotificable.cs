namespace Comun.Expedientes
{
    /// <summary>
    /// Control que recibe y lanza avisos de cambio de valor a través de un ActuNotificador
    /// </summary>
    public interface ICambioValorNotificable
    {
        void recibirAvisoCambioValor(string tipoCambio, object nuevoValor);

        void notificarAvisoCambioValor();

        bool Initialized();
    }
}
