namespace Comun.ElmeRel.Clases.Auxiliar
{
    /// <summary> Operaciones del servicio web de configuraciones recomendadas (se envía su número en la llamada) </summary>
    public enum ConfiguracionesOperacion
    {
        Busqueda = 1,
        Guardado = 2,
        ValidarClave = 3,
        BuscarPorId = 4,
        BuscarPredeterminado = 5,
        EstablecerPredeterminado = 6
    }
}
