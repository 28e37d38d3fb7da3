namespace Comun.Agenda.Imprimir
{
    /// <summary>
    /// Estilos de impresión de la agenda que ofrece el diálogo de formato
    /// </summary>
    public enum EstiloVista
    {
        Diaria,
        Semanal,
        Mensual,
        Horario
    }
}
