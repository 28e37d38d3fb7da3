/*
 * Bundles an optional order number, a label and a value of any type into one indicator entry, all
 * set through the constructor.
 */
namespace Modelo.Gestor.Auxiliar
{
    public struct DatosIndicadores
    {
        public int? orden;
        public string etiqueta;
        public object valor;
        public DatosIndicadores(int? orden, string etiqueta, object valor)
        {
            this.orden = orden;
            this.etiqueta = etiqueta;
            this.valor = valor;
        }
    }
}
