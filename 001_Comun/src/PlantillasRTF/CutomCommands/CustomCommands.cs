namespace Comun.PlantillasRTF.CutomCommands
{
    /// <summary> Órdenes propias del editor de plantillas RTF (sustituyen a las del editor) </summary>
    public enum CustomCommands
    {
        New,
        Open,
        Save
    }
}
