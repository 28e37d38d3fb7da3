/*
 * Selects the document cloud setting, with OneDrive at 0 and SinServicio at 1.
 */
namespace Modelo.OneDrive
{
    public enum TipoConfiguracionDocCloud
    {
        OneDrive = 0, SinServicio = 1
    }
}
