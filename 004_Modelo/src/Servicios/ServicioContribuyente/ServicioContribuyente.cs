using System.Collections.Generic;
using Modelo.Entidades;

namespace Modelo.Servicios.ServicioContribuyente
{
    /// <summary>
    /// Stands in for the tax agency's NIF identification web service, which is not in the repository:
    /// no NIF is verified; each pair comes back as given with the result "NO DISPONIBLE".
    /// </summary>
    public class ServicioContribuyente
    {
        public const string RESULTADO_NO_DISPONIBLE = "NO DISPONIBLE";

        public List<Contribuyente> verificarDatos(Dictionary<string, string> nifNombres)
        {
            List<Contribuyente> resultado = new List<Contribuyente>();
            foreach (KeyValuePair<string, string> par in nifNombres)
                resultado.Add(new Contribuyente() { nif = par.Key, nombre = par.Value, resultado = RESULTADO_NO_DISPONIBLE });
            return resultado;
        }
    }
}
