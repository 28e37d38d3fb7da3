/*
 * Plain entity with an integer id and two free strings, valor1 and valor2, which no code here
 * reads or checks.
 */
using System;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades.Generic.UsuX
{
    public class repartoAutomatico : IGenericEntity
    {
        public int id { get; set; }
        public string valor1 { get; set; }
        public string valor2 { get; set; }
    }
}
