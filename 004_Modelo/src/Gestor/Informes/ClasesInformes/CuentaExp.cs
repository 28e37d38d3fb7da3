/*
 * Holds one report row with settable properties: a date kept as text, a description and five
 * decimal amounts.
 */
namespace Modelo.Gestor.Informes.ClasesInformes
{
    public class CuentaExp
    {
        /// <summary>
        /// Kept as a string, so no date format or ordering is checked here.
        /// </summary>
        public string Fecha { get; set; }

        public string Descripcion { get; set; }

        public decimal Cobros { get; set; }

        public decimal Suplidos { get; set; }

        public decimal Derechos { get; set; }

        public decimal Gastos { get; set; }

        public decimal Varios { get; set; }

    }
}
