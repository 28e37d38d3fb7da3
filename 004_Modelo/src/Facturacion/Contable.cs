/*
 * Declares an empty Contable class with no members.
 */
using Modelo.Entidades;
using static Modelo.Factorias.Servicios;

namespace Modelo.Facturacion
{
    public class Contable
    {
    }
}
