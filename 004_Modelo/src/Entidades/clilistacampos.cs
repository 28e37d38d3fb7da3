/*
 * Describes a listed field by id, column name, nullable tipobd, label and nullable visible flag;
 * no behaviour.
 */
namespace Modelo.Entidades
{
    public class clilistacampos
    {
        public int id { get; set; }
        public string campo { get; set; }
        public int? tipobd { get; set; }
        public string etiqueta { get; set; }
        public short? visible { get; set; }
    }
}
