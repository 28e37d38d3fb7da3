using Google.Apis.Calendar.v3.Data;

namespace Modelo.CentralitaVirtual.Zadarma.Modelo.Eventos
{
    /// <summary>
    /// Provider event.
    /// </summary>
    public interface IEvento
    {
        /// <summary>
        /// comprueba si la firma del evento es válida
        /// </summary>
        bool EsFirmaValida(string firmaEnviada, string secretApi);
    }
}
