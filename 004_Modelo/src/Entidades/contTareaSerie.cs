using System;

namespace Modelo.Entidades
{
    /// <summary>
    /// Same shape as contOporSerie: an id, a serie and an integer contador.
    /// </summary>
    public class contTareaSerie
    {
        public int contador { get; set; }
        public int id { get; set; }
        public string serie { get; set; }
    }
}
