/*
 * Associates codcolab with the record identified by numexp, iyear and linea, carrying three estado
 * strings and numreferencia.
 */
using System;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades
{
    public class expcolab : IGenericEntity
    {
        public int codcolab { get; set; }
        public string estado1 { get; set; }
        public string estado2 { get; set; }
        public string estado3 { get; set; }
        public int iyear { get; set; }
        public int linea { get; set; }
        public int numexp { get; set; }
        public string numreferencia { get; set; }
    }
}
