/*
 * Plain pair of an id and a description that does not implement IGenericEntity.
 */
namespace Modelo.Entidades.Generic.UsuX
{
    public class comisionTipoOpor
    {
        public int id { get; set; }
        public string descripcion { get; set; }
    }
}
