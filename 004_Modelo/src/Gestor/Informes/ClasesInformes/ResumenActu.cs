/*
 * Summary row whose fields are all strings, Horas included, so it supports no arithmetic.
 */
namespace Modelo.Gestor.Informes.ClasesInformes
{
    public class ResumenActu
    {
        public string Fecha { get; set; }
        public string Descripcion { get; set; }
        public string Horas { get; set; }
    }
}
