/*
 * Two property-only classes. Dispositivo holds a device entry with its token, owner code, Tipo and
 * Creado time; Modificado stays null until something sets it. UsuarioDispositivo carries just the
 * three owner fields that Dispositivo also has.
 */
using System;


namespace Modelo.Entidades
{
    public class Dispositivo
    {
        public int CodigoUsuario { get; set; }
        public string IdDispositivo { get; set; }
        public string Token { get; set; }
        public DateTime Creado { get; set; }
        public DateTime? Modificado { get; set; }
        public DeviceType Tipo { get; set; }
        public bool EsOperador { get; set; }
        public int NumEmpresa { get; set; }
    }
    public class UsuarioDispositivo
    {
        public int CodigoUsuario { get; set; }        
        public bool EsOperador { get; set; }
        public int NumEmpresa { get; set; }
    }


}
