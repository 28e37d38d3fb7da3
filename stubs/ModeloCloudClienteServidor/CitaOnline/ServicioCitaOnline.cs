// Stand-in for the cloud server library's ServicioCitaOnline (online booking): the fields of the
// booked rows are the columns that Modelo's agenda DAO reads for each origin; predefined bookings
// live on the cloud server, so none is found and saving one does nothing.
using Modelo.Contexto;
using static Modelo.Cita_Online.ConfigCitaOnline;

namespace ModeloCloudClienteServidor.CitaOnline
{
    public static class ServicioCitaOnline
    {
        public static string CampoID(OrigenCita origen)
        {
            return "id";
        }

        public static string CampoDesc(OrigenCita origen)
        {
            return origen == OrigenCita.Actuacion ? "sactuacion" : "oportunidad";
        }

        public static string CampoFecha(OrigenCita origen)
        {
            return "dfechaact";
        }

        public static string CampoHora(OrigenCita origen)
        {
            return "horainiact";
        }

        public static string CampoTiempo(OrigenCita origen)
        {
            return origen == OrigenCita.Actuacion ? "tiempo" : "tiempoprev";
        }

        public static reservaPredefinida buscarReservaPredefinida(ContextoUsu contexto, tipoReservaPredefinida tipo, int idOrigen)
        {
            return null;
        }

        public static void crearReservaPredefinida(ContextoUsu contexto, reservaPredefinida datos)
        {
        }

        public static void actualizarReservaPredefinida(ContextoUsu contexto, reservaPredefinida datos)
        {
        }
    }
}
