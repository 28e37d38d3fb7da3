namespace Comun.Aranceles.Auxiliar
{
    public static class ExtensionesValor
    {
        /// <summary>
        /// Valor decimal de un campo (0 si está vacío o no es un número), como Utiles.ObtenerValorDecimal.
        /// </summary>
        public static decimal ObtenerValorDecimal(this object valor)
        {
            return Comun.Auxiliar.Utiles.ObtenerValorDecimal(valor);
        }
    }
}
