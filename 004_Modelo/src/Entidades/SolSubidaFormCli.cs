using Modelo.DAOs.Attributes;
using Modelo.Entidades.Generic;

namespace Modelo.Entidades
{
    /// <summary>
    /// Archivo que se pide al cliente que suba con un formulario de cliente.
    /// </summary>
    public class SolSubidaFormCli : IGenericEntity
    {
        [Campo(Identity = true, PrimaryKey = true)]
        public int id { get; set; }
        public int idFormCli { get; set; }
        public string nombre { get; set; }
        public string comentario { get; set; }
    }
}
