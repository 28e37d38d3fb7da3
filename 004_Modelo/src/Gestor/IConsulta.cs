/*
 * Implementers check a query string, build a query from data and a field, read data back for a
 * query, and render readable query text.
 */
namespace Modelo.Gestor
{
    public interface IConsulta
    {
     
        bool ValidarConsulta(string consulta);

        string ObtenerConsulta(object datos, string campo);

        object ObtenerDatos(string consulta, string campo);

        string ObtenerConsultaLegible(object datos, string campo, string texto);
        

    }
}
