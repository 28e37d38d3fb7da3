using System.Xml.Serialization;

namespace Modelo.DAOs.DireccionesDao
{
    /// <summary>
    /// Only one member, so its value is 0, the default.
    /// </summary>
    public enum tipoDireccion { BASE_DATOS }
}
