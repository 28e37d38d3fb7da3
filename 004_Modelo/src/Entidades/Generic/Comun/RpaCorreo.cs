using Modelo.DAOs.Attributes;

namespace Modelo.Entidades.Generic.Comun
{
    /// <summary>
    /// Atajo de envío de correo (RPA): plantilla de correo, plantilla Word adjunta opcional y
    /// carpeta del menú, para un módulo.
    /// </summary>
    public class RpaCorreo : IGenericEntity
    {
        [Campo(Identity = true, PrimaryKey = true)]
        public int id { get; set; }
        public string nombre { get; set; }
        public byte modulo { get; set; }
        public string Carpeta { get; set; }
        public int? idPlantillaCorreo { get; set; }
        public string rutaPlantillaWord { get; set; }
        public short orden { get; set; }
    }
}
