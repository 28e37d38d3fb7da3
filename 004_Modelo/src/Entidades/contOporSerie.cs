using System;

namespace Modelo.Entidades
{
    /// <summary>
    /// Plain row pairing an id and serie with an integer contador.
    /// </summary>
    public class contOporSerie
    {
        public int contador { get; set; }
        public int id { get; set; }
        public string serie { get; set; }
    }
}
