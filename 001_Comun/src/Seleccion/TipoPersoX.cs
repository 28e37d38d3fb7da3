namespace Comun.Seleccion
{
    /// <summary> Fichero personalizable (PersoX) sobre el que se selecciona </summary>
    public enum TipoPersoX
    {
        Perso1 = 1,
        Perso2 = 2,
        Perso5 = 5
    }
}
