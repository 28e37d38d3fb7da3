namespace Comun.PlantillasRTF
{
    /// <summary> Claves del registro en las que se guarda el estado de las plantillas RTF </summary>
    public enum claveEstadoApp
    {
        FechaActualizacionTablas,
        FechaActualizacionDatos
    }
}
