using Modelo.Entidades.Generic;

namespace Modelo.Entidades.Generic.UsuX
{
    /// <summary>
    /// Directorio de documentos elegido para una ficha (cliente o caso) en lugar del que le corresponde por defecto.
    /// </summary>
    public class DirectorioFicha : IGenericEntity
    {
        public enum ETipoFicha
        {
            Cliente = 0,
            Clientes = Cliente,
            Caso = 1,
            Expediente = Caso,
            Expedientes = Caso
        }

        [DAOs.Attributes.Campo(PrimaryKey = true, PrimaryKeyOrder = 0, Identity = true)]
        public int id { get; set; }
        [DAOs.Attributes.Campo(TipoColumnaBd = typeof(int))]
        public ETipoFicha TipoFicha { get; set; }
        public int codigo { get; set; }
        public int? ano { get; set; }
        public string directorio { get; set; }
        public bool recursivo { get; set; }
    }
}
