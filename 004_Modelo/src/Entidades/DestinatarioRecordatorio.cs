/*
 * Six distinct values, 0 to 5 in order; the five other names are aliases, so Usuario equals
 * UsuarioActuacion (4).
 */
namespace Modelo.Entidades
{

    public enum DestinatarioRecordatorio
    {
        Cliente,
        Abogado,
        Procurador,
        Usuarios,
        UsuarioActuacion,
        Plantillacorreoini,
        cliente = Cliente,
        abogados = Abogado,
        procurador = Procurador,
        Usuario = UsuarioActuacion,
        UsuariosParticulares = Usuarios
    }
}
