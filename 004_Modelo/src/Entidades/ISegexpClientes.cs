/*
 * Plain record holding an id, nullable inumexp, iyear and linea, a nullable dfechaact date and a
 * confirmado value stored as Int16. It has no behaviour.
 */
using System;
using Modelo.DAOs.Factorias;

namespace Modelo.Entidades
{
    public class ISegexpClientes
    {

        public int id { get; set; }

        public Int32? inumexp { get; set; }

        public Int32? iyear { get; set; }

        public DateTime? dfechaact { get; set; }
        
        public Int32? linea { get; set; }

        public Int16? confirmado { get; set; }
    }
}
