/*
 * Queued notification for a device. It holds the target device, text, icon, link, section, device
 * type and optional sender, plus sent and error flags, creation and optional modification times,
 * and optional client and company numbers. It has no behaviour.
 */
using Newtonsoft.Json;
using System;

namespace Modelo.Entidades
{
    public class NotificacionCola
    {
        public string Id { get; set; }
        public bool Cloud { get; set; }
        public string IdDispositivo { get; set; }
        public string Descripcion { get; set; }
        public string Titulo { get; set; }
        public string Icono { get; set; }
        public bool Enviada { get; set; }
        public bool Error { get; set; }
        public int? ICodCli { get; set; }
        public DateTime Creada { get; set; }
        public DateTime? Modificada { get; set; }
        public int? NumEmpresa { get; set; }
        public string Link { get; set; }
        public string Seccion { get; set; }
        public DeviceType Tipo { get; set; }
        public Guid? IdSender { get; set; }
    }
}
