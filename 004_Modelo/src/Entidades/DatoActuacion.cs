using System;

namespace Modelo.Entidades
{
    public class DatoActuacion
    {
        public string Campo { get; set; }
        public System.Data.DbType Tipo { get; set; }
        public string Valor { get; set; }
    }
}
