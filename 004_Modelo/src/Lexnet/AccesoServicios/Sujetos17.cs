using System.Collections.Generic;
using Modelo.Lexnet.Entidades;

namespace Modelo.Lexnet.AccesoServicios
{
    /// <summary>
    /// Consulta de destinatarios de LexNET (versión 3.17 de los servicios). Los servicios web de
    /// LexNET no están en esta máquina: los destinatarios se leen de la tabla LexnetSujetos.
    /// </summary>
    public static class Sujetos17
    {
        public static List<LexnetSujetos> obtenerDestinatarios(PropiedadesLexnet propiedades, string idPartido)
        {
            return GlobalesLexnet.servicioDatos.obtenerSujetosPartido(propiedades, idPartido);
        }
    }
}
