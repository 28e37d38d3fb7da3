namespace Comun.Gestion.Actuaciones
{
    /// <summary>
    /// Tabla de la ficha a cuyo historial se va: 0 cliente, 1 expediente (el mismo valor que tipoExp).
    /// </summary>
    public enum ETiposAuxActuacionesExp
    {
        Clientes = 0,
        Expedientes = 1
    }
}
