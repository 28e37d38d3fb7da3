/*
 * Chooses, for each internal notification type, the icon file name and the section name that go
 * with it. Both methods are plain switches with a default. Any type not listed falls back to the
 * agenda icon and the agenda section.
 */
using Modelo.Entidades;

namespace Modelo.Notificaciones
{
    public static class Recursos
    {
        /// <summary>
        /// Several types share an icon. Actuaciones, Agenda, AvisoCliente, Correo and Evento all
        /// give agenda-hover-2x.png. AvisoExpediente and Expedientes give expedientes-hover-2x.png.
        /// Boletines and Clientes give base-datos-hover-2x.png.
        /// </summary>
        public static string ObtenerImagen(InternalNotificationType tipo)
        {
            switch (tipo)
            {
                case InternalNotificationType.Actuaciones:
                    return "agenda-hover-2x.png";
                case InternalNotificationType.Agenda:
                    return "agenda-hover-2x.png";
                case InternalNotificationType.AvisoCliente:
                    return "agenda-hover-2x.png";
                case InternalNotificationType.AvisoExpediente:
                    return "expedientes-hover-2x.png";
                case InternalNotificationType.Boletines:
                    return "base-datos-hover-2x.png";
                case InternalNotificationType.Clientes:
                    return "base-datos-hover-2x.png";
                case InternalNotificationType.Correo:
                    return "agenda-hover-2x.png";
                case InternalNotificationType.Evento:
                    return "agenda-hover-2x.png";
                case InternalNotificationType.Expedientes:
                    return "expedientes-hover-2x.png";
                case InternalNotificationType.Comunicaciones:
                    return "correo-hover-2x.png";
                default:
                    return "agenda-hover-2x.png";
            }
        }

        /// <summary>
        /// Icon and section are chosen separately and need not match. Correo keeps the agenda icon
        /// but returns correo, and Clientes gets the base-datos icon but returns agenda.
        /// Comunicaciones gets the correo icon but returns comunicaciones.
        /// </summary>
        public static string ObtenerSeccion(InternalNotificationType tipo)
        {
            switch (tipo)
            {
                case InternalNotificationType.Actuaciones:
                    return "agenda";
                case InternalNotificationType.Agenda:
                    return "agenda";
                case InternalNotificationType.AvisoCliente:
                    return "agenda";
                case InternalNotificationType.AvisoExpediente:
                    return "expediente";
                case InternalNotificationType.Boletines:
                    return "noticias";
                case InternalNotificationType.Clientes:
                    return "agenda";
                case InternalNotificationType.Correo:
                    return "correo";
                case InternalNotificationType.Evento:
                    return "agenda";
                case InternalNotificationType.Expedientes:
                    return "expediente";
                case InternalNotificationType.Comunicaciones:
                    return "comunicaciones";
                default:
                    return "agenda";
            }
        }
    }
}
