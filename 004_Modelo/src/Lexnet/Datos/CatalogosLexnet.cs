using System.Collections.Generic;

namespace Modelo.Lexnet.Datos
{
    /// <summary>
    /// Catálogos estáticos de LexNET.
    /// </summary>
    public static class CatalogosLexnet
    {
        /// <summary>
        /// Tipo de mensaje. LexnetMensajes.tipoMensaje guarda su descripción (ToDescription).
        /// </summary>
        public enum TipoMensaje
        {
            Nulo = 0,
            Notificacion = 1,
            Acuse = 2,
            Escrito = 3,
            Personacion = 4,
            Ejecucion = 5,
            Escrito_Defensa = 6,
            Itineracion = 7,
            Avantius = 8,
            Vereda = 9,
            JustiziaSIP = 10
        }

        /// <summary>
        /// Colectivo de un sujeto; se lee de LexnetSujetos.subtipo sin distinguir mayúsculas.
        /// </summary>
        public enum TipoEntidad
        {
            Nula = 0,
            abogados = 1,
            procuradores = 2,
            graduadoSocial = 3
        }

        public class Orden
        {
            public string codigo { get; set; }
            public string descripcion { get; set; }
        }

        /// <summary>
        /// Órdenes jurisdiccionales, por su código y su descripción.
        /// </summary>
        public static readonly List<Orden> TiposOrden = new List<Orden>
        {
            new Orden { codigo = "1", descripcion = "Civil" },
            new Orden { codigo = "2", descripcion = "Penal" },
            new Orden { codigo = "3", descripcion = "Contencioso-Administrativo" },
            new Orden { codigo = "4", descripcion = "Social" },
            new Orden { codigo = "5", descripcion = "Militar" }
        };
    }
}
