using System.Collections.Generic;
using System.Linq;
using Modelo.Lexnet.Entidades;
using Modelo.Lexnet.Servicios;

namespace Modelo.Lexnet
{
    /// <summary>
    /// Estado y servicios de LexNET compartidos por la aplicación.
    /// </summary>
    public static class GlobalesLexnet
    {
        public static PropiedadesLexnet propiedades { get; set; }

        public static ServicioLexnet servicioLexnet = new ServicioLexnet();

        public static ServicioDatos servicioDatos = new ServicioDatos();

        /// <summary>
        /// Con true se usan los servicios de LexNET de la versión 3.22 (acceso por token); con false, los de la 3.17.
        /// </summary>
        public static bool Servicios_En_Modo_Token { get; set; }

        /// <summary>
        /// Sin propiedades de LexNET cargadas, crea las de un acceso de otros módulos (DummyOtrosModulos) para el usuario del contexto.
        /// </summary>
        public static void comprobarDummyLexnet(Modelo.Contexto.ContextoUsu contexto)
        {
            if (propiedades == null)
                propiedades = new PropiedadesLexnet(contexto.instancia, contexto.numEmpresa, contexto.Codusu, contexto.CodSubUsuario, PropiedadesLexnet.TipoApli.DummyOtrosModulos, contexto.configuracion);
        }

        /// <summary>
        /// Extensiones de los documentos que LexNET admite como adjuntos.
        /// </summary>
        public static readonly string[] EXTENSIONES_VALIDAS = { ".pdf", ".rtf", ".doc", ".docx", ".odt", ".jpg", ".jpeg", ".tif", ".tiff", ".zip" };

        /// <summary>
        /// Nodo del árbol de carpetas de LexNET: la carpeta de LexNET (idCarpeta) y, en los acuses, los estados de aceptación que reúne.
        /// </summary>
        public class TuplaNodoLexnet
        {
            public string id { get; set; }
            public string texto { get; set; }
            public string idCarpeta { get; set; }
            public aceptadoMensaje[] aceptado { get; set; }
        }

        public static readonly List<TuplaNodoLexnet> tuplasNodoLexnet = new List<TuplaNodoLexnet>
        {
            new TuplaNodoLexnet { id = "notificaciones", texto = "Notificaciones", idCarpeta = "notificaciones" },
            new TuplaNodoLexnet { id = "traslados", texto = "Traslados de copias", idCarpeta = "traslados" },
            new TuplaNodoLexnet { id = "acuses", texto = "Acuses de recibo", idCarpeta = "acuses" },
            new TuplaNodoLexnet { id = "acuses_aceptados", texto = "Aceptados", idCarpeta = "acuses", aceptado = new[] { aceptadoMensaje.Aceptado, aceptadoMensaje.Repartido } },
            new TuplaNodoLexnet { id = "acuses_rechazados", texto = "Rechazados", idCarpeta = "acuses", aceptado = new[] { aceptadoMensaje.Rechazado, aceptadoMensaje.RechazadoManualmente } }
        };

        /// <summary>
        /// Filtro (DataTable.Select) de los mensajes de un nodo, sobre las columnas idCarpeta y aceptado.
        /// </summary>
        public static string getFiltroNodoMN(TuplaNodoLexnet nodo)
        {
            string filtro = string.Format("idCarpeta = '{0}'", nodo.idCarpeta.Replace("'", "''"));
            if (nodo.aceptado != null && nodo.aceptado.Length > 0)
                filtro += string.Format(" AND aceptado IN ({0})", string.Join(", ", nodo.aceptado.Select(x => ((int)x).ToString())));
            return filtro;
        }

        /// <summary>
        /// Nombre del fichero de la carátula de impresión de un mensaje, en su directorio de adjuntos.
        /// </summary>
        public static string ObtenerNombreFicheroCaratulaImpresion(LexnetMensajes mensaje)
        {
            return string.Format("Caratula_{0}.pdf", mensaje.idLexnet);
        }
    }
}
