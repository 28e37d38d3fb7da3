/*
 * Per-codcli settings record with intervalo, timeout and update-time properties. retardo is a
 * public field, not a property.
 */
using System;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class cubocliconfig
    {
        public int id { get; set; }
        public int codcli { get; set; }
        public int intervalo { get; set; }
        public int timeout { get; set; }
        public DateTime fechaact { get; set; }
        public DateTime retardo;
    }
}
