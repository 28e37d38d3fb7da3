/*
 * Lists predefined template menu options: Ninguno at 0, then four actions at 1 to 4.
 */
namespace Modelo.Plantillas
{
    public enum tipMenuPlanPredef
    {
        Ninguno = 0, EnviarActuCorreo = 1, EnviarOporCorreo = 2, ImpOportunidad = 3, EnviarOporWhatsApp = 4
    }
}
