namespace Modelo.CentralitaVirtual
{
    /// <summary>
    /// Telephony service; RealizarLlamada returns the provider's reply as text.
    /// </summary>
    public interface IServicioCentralita
    {

        /// <summary> 
        /// Esta función es para realizar llamadas telefónicas.
        /// </summary>
        /// <param name="llamado"> el número a llamar.</param>
        /// <returns> retornar un aprobación de la llamada</returns>
        string RealizarLlamada(string llamado);
    }
}
