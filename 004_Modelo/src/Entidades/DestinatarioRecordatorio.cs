namespace Modelo.Entidades
{

    /// <summary>
    /// Members take implicit values from 0 in declaration order.
    /// </summary>
    public enum DestinatarioRecordatorio
    {
        Cliente,
        Abogado,
        Procurador,
        Usuarios,
        UsuarioActuacion
    }
}
