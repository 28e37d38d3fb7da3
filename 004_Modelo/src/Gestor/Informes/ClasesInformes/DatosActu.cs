/*
 * Carries one report record. Every field is a string except Horas, an int, so it cannot hold
 * fractional hours.
 */
namespace Modelo.Gestor.Informes.ClasesInformes
{
    public class DatosActu
    {
        public string Fecha { get; set; }
        public string IdExp { get; set; }
        public string RefExp { get; set; }
        public string Exp { get; set; }
        public string Usuario { get; set; }
        public string DescripcionActu { get; set; }
        public int Horas { get; set; }
        public string NombreCliente { get; set; }
    }
}
