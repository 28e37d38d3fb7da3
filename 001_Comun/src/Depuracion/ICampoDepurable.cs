using System;

namespace Comun.Depuracion
{
    /// <summary> Campo que se puede depurar (cambiar en bloque) desde frmDepurarCampo </summary>
    public interface ICampoDepurable
    {
        string Nombre { get; }
        string Etiqueta { get; }
        string Formato { get; }
        string Tag { get; }
        bool IsNullable();
        Type GetUnderlyningType();
    }
}
