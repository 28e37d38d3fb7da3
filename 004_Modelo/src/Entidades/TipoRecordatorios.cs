/*
 * Four values, 0 to 3; Outlook aliases Correo, SMS aliases Sms, and three names alias
 * WordFechayTipo (3).
 */
namespace Modelo.Entidades
{

    public enum TipoRecordatorios
    {
        Correo,
        Sms,
        Word,
        WordFechayTipo,
        SMS = Sms,
        Outlook = Correo,
        ExportarWord = WordFechayTipo,
        WordAllActuaciones = WordFechayTipo,
        PlantillaWordAbogado = WordFechayTipo
    }
}
