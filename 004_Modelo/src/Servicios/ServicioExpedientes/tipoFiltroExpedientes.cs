/*
 * Names the twelve criteria that tipoFiltroExpedientes can hold. No values are given explicitly,
 * so inserting or reordering a member changes the number of every member after it.
 */
namespace Modelo.Servicios.ServicioExpedientes
{
    public enum tipoFiltroExpedientes
    {
        cliente,
        abogadopropio,
        abogadocontrario,
        procuradorpropio,
        referenciaprocuradorpropio,
        procuradorcontrario,
        contrario,
        juzgado,
        numeroautos,
        referenciaclientepropio,
        alumnos,
        referenciacontrario
    }
}
