/*
 * Holds idEmpresa, CodOpe, the short codes colectivo and modalidad, and two version strings; none
 * of its properties carries a Campo attribute.
 */
using System;

namespace Modelo.Entidades.Generic
{
    public class miusuario : IGenericEntity
    {
        public int idEmpresa { get; set; }
        public int CodOpe { get; set; }
        public short colectivo { get; set; }
        public short modalidad { get; set; }
        public string version { get; set; }
        public string NombreAppVersion { get; set; }
    }
}
