/*
 * Requires one read-write integer property, id_fax, on each implementing type.
 */
namespace Modelo.Entidades.Fax
{
    public interface IFaxHistorial
    {
        int id_fax { get; set; }
    }

}
