/*
 * Plain data holder of flags and ids with no logic. On a new instance the Booleans and criterio,
 * iCodEmpresa, id and tipousuario read false or 0, while crearAl, destinatarioCorreo and the two
 * cuencorreo ids start null.
 */
using System;

namespace Modelo.Entidades
{
    public class UsuariosAuto
    {
        public bool correoAuto { get; set; }
        public int? crearAl { get; set; }
        public int criterio { get; set; }
        public int? destinatarioCorreo { get; set; }
        public int iCodEmpresa { get; set; }
        public int? iCodOpe_cuencorreo { get; set; }
        public int id { get; set; }
        public int? iLinea_cuencorreo { get; set; }
        public int tipousuario { get; set; }
        public bool V3 { get; set; }
        public bool V4 { get; set; }
        public bool V5 { get; set; }
        public bool V7 { get; set; }
        public bool V8 { get; set; }
        public bool X1 { get; set; }
    }
}
