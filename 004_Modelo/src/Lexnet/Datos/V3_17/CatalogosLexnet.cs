using System.Collections.Generic;
using System.Linq;
using Modelo.Lexnet.Entidades;

namespace Modelo.Lexnet.Datos.V3_17
{
    /// <summary>
    /// Elemento de un catálogo de LexNET (versión 3.17 de los servicios): código y descripción.
    /// </summary>
    public class ValorCatalogo
    {
        public string codigo { get; set; }
        public string descripcion { get; set; }

        /// <summary>
        /// El elemento con ese código; si no lo hay, el de esa descripción; null si no hay ninguno.
        /// </summary>
        public static ValorCatalogo buscarElemento(List<ValorCatalogo> elementos, string codigo, string descripcion)
        {
            ValorCatalogo elemento = elementos.FirstOrDefault(x => x.codigo == codigo);
            if (elemento == null && !string.IsNullOrEmpty(descripcion))
                elemento = elementos.FirstOrDefault(x => x.descripcion == descripcion);
            return elemento;
        }
    }

    public class tipoProcedimiento : ValorCatalogo
    {
        public bool leyAntigua { get; set; }
    }

    /// <summary>
    /// Catálogos de LexNET (versión 3.17). Los servicios web de LexNET no están en esta máquina: los
    /// catálogos se leen de las tablas LexnetSujetos y LexnetTiposProcedimiento de la empresa.
    /// </summary>
    public static class CatalogosLexnet
    {
        public static LexnetSujetos buscarOrganoJudicialComoSujeto(PropiedadesLexnet propiedades, string idOrgano, string idComunidad, string idProvincia)
        {
            return GlobalesLexnet.servicioDatos.buscarSujeto(propiedades, idOrgano);
        }

        public static List<tipoProcedimiento> TiposProcedimiento(PropiedadesLexnet propiedades, int idOrgano, string idComunidad, string idProvincia, bool adaptadoTest, bool todos)
        {
            return GlobalesLexnet.servicioDatos.obtenerTiposProcedimiento(propiedades)
                .Select(t => new tipoProcedimiento { codigo = t.codigo, descripcion = t.texto, leyAntigua = t.leyAntigua })
                .ToList();
        }
    }
}
