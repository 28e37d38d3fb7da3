/*
 * Three-integer record tagged with the IGenericEntity marker interface; it declares no key
 * attributes.
 */
using System;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades
{
    public class CLICOLAB : IGenericEntity
    {
        public int CodColab { get; set; }
        public int ICodCli { get; set; }
        public int Linea { get; set; }
    }
}
