using Modelo.Entidades;
using Modelo.Factorias.Servicios;

namespace Modelo.Facturacion
{
    /// <summary>
    /// Declares no members; instances carry no state or behaviour.
    /// </summary>
    public class Contable
    {
    }
}
