/*
 * Describes a filter: a name, field and data; on/off and negation switches; an int IncluirVacios;
 * and query text read back in raw and readable form. AsignarFiltro takes one string, and Reiniciar
 * takes none.
 */
namespace Modelo.Gestor
{
    public interface IFiltro
    {
        /// <summary>
        /// Consulta, ConsultaLegible, Salvar, Grupo and Agrupacion have only getters, so callers
        /// cannot set them through this interface.
        /// </summary>
        string Consulta
        {
            get;
        }
        string ConsultaLegible
        {
            get;
        }
        string Nombre
        {
            get;
            set;
        }
        bool Activado
        {
            get;
            set;
        }
        bool Salvar
        {
            get;
        }
        string Grupo
        {
            get;
        }
        string Campo
        {
            get;
            set;
        }
        string Datos
        {
            get;
            set;
        }
        string Agrupacion
        {
            get;
        }
        int IncluirVacios
        {
            get;
            set;
        }
        bool Negacion
        {
            get;
            set;
        }

        void AsignarFiltro(string filtro);

        void Reiniciar();

    }
}
