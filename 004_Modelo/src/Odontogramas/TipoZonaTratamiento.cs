/*
 * Lists three zone kinds: SinZona at 0, Cara at 1 and Raiz at 2.
 */
namespace Modelo.Odontogramas
{
    public enum TipoZonaTratamiento
    {
        SinZona = 0,Cara = 1, Raiz =2, 
    }
}
