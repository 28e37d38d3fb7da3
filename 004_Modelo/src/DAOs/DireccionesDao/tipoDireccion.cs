using System.Xml.Serialization;

namespace Modelo.DAOs.DireccionesDao
{
    /// <summary>
    /// BASE_DATOS is 0, the default.
    /// </summary>
    public enum tipoDireccion { BASE_DATOS, Cliente }
}
