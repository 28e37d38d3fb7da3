namespace Modelo.Factorias
{
    public static class Constantes
    {
        public const int unoEntero = 1;

        /// <summary>
        /// Tipo de origen de los intervinientes (columna tipoOrigen de las listas de destinatarios) y entidad perso de sus terceros.
        /// </summary>
        public enum TipoPerso
        {
            CLIABOGADOS = 103,
            ABOGADOS = 600,
            EXABOCON = 601,
            ABOSPROCUSEN = 801
        }
    }
}
