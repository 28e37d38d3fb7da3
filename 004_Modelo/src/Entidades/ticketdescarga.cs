/*
 * Holds a guid, expiry time, user and full path; no expiry check happens here.
 */
using System;

namespace Modelo.Entidades
{
    public class ticketdescarga
    {
        public string guid { get; set; }
        public DateTime caducidad { get; set; }
        public string usuario { get; set; }
        public string rutacompleta { get; set; }
    }
}
