namespace Comun.Bonos
{
    /// <summary>
    /// Tipos de bono con los códigos que guarda bonos.TipoBono.
    /// </summary>
    public enum ETipoBono
    {
        Sesiones = 0,
        Precio = 1,
        Tiempo = 2
    }
}
