namespace Modelo.LOPD
{
    /// <summary>
    /// Acción registrada en el log de auditoría; su número empieza la clave de la entrada ("{número}@...").
    /// </summary>
    public enum ELogKey
    {
        accesoBloquePass,
        accesoContraBDPass,
        fichaCerrada
    }
}
