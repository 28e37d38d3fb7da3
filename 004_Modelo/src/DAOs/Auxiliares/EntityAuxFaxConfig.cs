/*
 * Lists the value types a fax configuration option can hold.
 */
namespace Modelo.DAOs.Auxiliares
{
    public class EntityAuxFaxConfig
    {
        public enum TipoValorOpcionConfiguracionFax
        {
            t_bool,
            t_int,
            t_datetime,
            t_string
        }
    }
}
