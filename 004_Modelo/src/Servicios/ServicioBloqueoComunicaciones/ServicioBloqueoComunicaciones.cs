/*
 * Lists the communication types a block can apply to; the numeric value is what gets stored as
 * tipo.
 */
namespace Modelo.Servicios.ServicioBloqueoComunicaciones
{
    /// <summary>
    /// Servicio de bloqueo de comunicaciones.
    /// </summary>
    public partial class ServicioBloqueoComunicaciones
    {
        public enum TipoBloqueoComunicaciones
        {
            E_Mail = 0,
            TelefonoMovil = 1,
            SMS = 2,
            Exp_Juridico = 3,
            /// <summary>
            /// email, EMAIL and Emailer all equal 0, so once converted they cannot be told apart
            /// from E_Mail.
            /// </summary>
            email = E_Mail,
            EMAIL = E_Mail,
            Emailer = E_Mail,
            Movil = TelefonoMovil
        }
    }
}
