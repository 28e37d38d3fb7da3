using System;

namespace Modelo.Entidades
{
    public abstract class Iprevicli
    {
        public int icodcli { get; set; }
        public DateTime dfecha { get; set; }
        public int linea { get; set; }
        public decimal? fentradaseuro { get; set; }
        public decimal? fsalidaseuro { get; set; }
        public int? subusu { get; set; }
        public int? inumexprelacionado { get; set; }
        public int? iyearrelacionado { get; set; }
    }
}
