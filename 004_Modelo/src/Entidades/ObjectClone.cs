using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Modelo.Entidades
{
    /// <summary>
    /// Deep copy of an entity through binary serialization: the entity and everything it refers
    /// to must be [Serializable] (prevcobros, cuencli, facturas, ... are). Used to keep the old
    /// state of a record before changing it.
    /// </summary>
    public static class ObjectClone
    {
        public static T Clone<T>(T origen)
        {
            if (ReferenceEquals(origen, null))
                return default(T);

            using (MemoryStream memoria = new MemoryStream())
            {
                BinaryFormatter formateador = new BinaryFormatter();
                formateador.Serialize(memoria, origen);
                memoria.Position = 0;
                return (T)formateador.Deserialize(memoria);
            }
        }
    }
}
