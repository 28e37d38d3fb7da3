/*
 * Pairs a Graph bearer token with its UTC expiry moment.
 */
using System;

namespace Modelo.MSApi.Entidades
{
    public class MSTokenDeAcceso
    {
        public string token { get; set; }
        public DateTime fechaDeCaducidadUtc { get; set; }
    }
}
