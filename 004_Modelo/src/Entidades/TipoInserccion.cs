/*
 * Four values, 0 to 3, reused by five aliases; Eliminar and Eliminado both equal BajaDefinitiva
 * (3).
 */
namespace Modelo.Entidades
{
    public enum TipoInserccion
    {
        Alta,
        Baja,
        Modificacion,
        BajaDefinitiva,
        insertar = Alta,
        editar = Modificacion,
        borrar = Baja,
        Eliminar = BajaDefinitiva,
        Eliminado = BajaDefinitiva
    }
}
