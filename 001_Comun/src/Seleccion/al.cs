namespace Comun.Seleccion
{
    /// <summary>
    /// Condición de preselección de frmSeleccionUnica: la fila se marca cuando su columna Campo
    /// vale Valor.
    /// </summary>
    public class al<TCampo, TValor>
    {
        public TCampo Campo { get; }
        public TValor Valor { get; }

        public al(TCampo campo, TValor valor)
        {
            Campo = campo;
            Valor = valor;
        }
    }
}
