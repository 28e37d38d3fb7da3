namespace Modelo.Entidades
{
    /// <summary>
    /// Tipo de origen (columna tipoOrigen) de las listas de destinatarios de correo.
    /// </summary>
    public enum EnumTipoOrigenEmail
    {
        GRUPO_CONTACTOS = 950
    }
}
