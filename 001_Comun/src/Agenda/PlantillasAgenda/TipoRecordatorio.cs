namespace Comun.PlantillasAgenda
{
    /// <summary>
    /// Uso de las plantillas de la agenda (texto de SMS y WhatsApp) que se eligen.
    /// </summary>
    public enum TipoRecordatorio
    {
        Recordatorio
    }
}
