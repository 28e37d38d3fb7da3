/*
 * Holds a single int property, icodcli, with no other data or behaviour.
 */
namespace Modelo.Entidades
{
    public class OneToOne
    {
        public int icodcli { get; set; }
    }
}
