/*
 * Short-backed values 0 to 3, explicitly numbered starting from MensajeAbierto.
 */
namespace Modelo.Entidades
{
    public enum tipoEvento : short
    {
        MensajeAbierto = 0,
        ClickEnlace = 1,
        VisitaPaginaMN = 2,
        DescargaMN = 3
    }

}
