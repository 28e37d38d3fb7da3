/*
 * Entity mapped through the EntidadClase and EntidadCampo attributes to the names Estados, entidad
 * and estado; both setters store a null value as an empty string.
 */
namespace Modelo.Entidades
{
    [EntidadClase("Estados")]
    public class Estados : Entidad
    {
        private string _entidad;
        private string _estado;

        [EntidadCampo("entidad")]
        public string entidad
        {
            get { return _entidad; }
            set { _entidad = value == null ? "" : value; }
        }

        [EntidadCampo("estado")]
        public string estado
        {
            get { return _estado; }
            set { _estado = value == null ? "" : value; }
        }
    }
}
