using Modelo.DAOs.Attributes;

namespace Modelo.Entidades.Generic.Comun
{
    /// <summary>
    /// Fichero que se adjunta siempre al correo de un atajo RPA.
    /// </summary>
    public class RpaCorreoAdjuntos : IGenericEntity
    {
        [Campo(Identity = true, PrimaryKey = true)]
        public int id { get; set; }
        public int idRpaCorreo { get; set; }
        public string ruta { get; set; }
    }
}
