/*
 * Label text with red, green and blue values; id is set only within its assembly.
 */
namespace Modelo.Entidades
{
    public class etiquetasPictograma
    {
        public int id { get; internal set; }

        public short rojo { get; set; }

        public short verde { get; set; }

        public short azul { get; set; }

        public string etiqueta { get; set; }
    }
}
