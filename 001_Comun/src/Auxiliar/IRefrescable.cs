namespace Comun.Auxiliar
{
    /// <summary> Ventana o panel que sabe volver a cargar sus datos </summary>
    public interface IRefrescable
    {
        void Refrescar();
    }
}
