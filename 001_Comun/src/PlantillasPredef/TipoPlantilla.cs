namespace Comun.PlantillasAgenda
{
    /// <summary>
    /// Clase de plantilla predefinida que se configura: de correo, de Word o de WhatsApp.
    /// </summary>
    public enum TipoPlantilla
    {
        Correo,
        Word,
        Whatsapp
    }
}
