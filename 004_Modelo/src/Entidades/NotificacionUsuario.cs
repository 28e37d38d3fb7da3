/*
 * Notification stored for one user code. It holds a read flag, a display window from Desde to an
 * optional Hasta, a title, icon and link URLs, a section, a type and subtype as Int16, content, an
 * optional company id, a push-sent flag and an operator flag. It has no behaviour.
 */
using System;

namespace Modelo.Entidades
{
    public class NotificacionUsuario
    {
        public int Id { get; set; }
        public int CodigoUsuario { get; set; }
        public string IdNotificacionExterna { get; set; }
        public bool Leida { get; set; }
        public DateTime Creada { get; set; }
        public DateTime Desde { get; set; }
        public DateTime? Hasta { get; set; }
        public string Titulo { get; set; }
        public string UrlIcono { get; set; }
        public string UrlLink { get; set; }
        public string Seccion { get; set; }
        public Int16 Tipo { get; set; }
        public Int16 Subtipo { get; set; }
        public string Contenido { get; set; }
        public int? IdEmpresa { get; set; }
        public bool PushSended { get; set; }
        public bool EsOperador { get; set; }
    }
}
