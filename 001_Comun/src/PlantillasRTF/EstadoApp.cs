/*
 * Saves and restores string state values in one registry folder through Registro. The public
 * overloads turn a claveEstadoApp into its ToString name as the key. The tree-node pair uses each
 * node's Name as the key, writing "1" or "0" for expanded state on save and reading it back on
 * load to expand or collapse.
 */
using Modelo.Configuracion;

namespace Comun.PlantillasRTF
{
    public class EstadoApp
    {
        private const string CarpetaRegistro = "PlantillasRtf";
        private const string CarpetaEstadoNodos = "PlantillasRtf\\Nodos";
        public const string CLAVE1 = "";

        public static void salvarEstado(claveEstadoApp clave, string valor)
        {
            salvarEstado(clave.ToString(), valor);
        }
        private static void salvarEstado(string clave, string valor)
        {
            Registro.modificarClave(CarpetaRegistro, clave.ToString(), valor);
        }

        public static string obtenerEstado(claveEstadoApp clave)
        {
            return obtenerEstado(clave.ToString());
        }
        private static string obtenerEstado(string clave)
        {
            return Registro.leerClave(CarpetaRegistro, clave.ToString());
        }

        public static void cargarClavesRegistroNodo(System.Windows.Forms.TreeNode nodo)
        {
            if (nodo.Nodes.Count > 0)
            {
                string abierto = EstadoApp.obtenerEstado(nodo.Name);
                // Only an exact "0" collapses the node, so a missing key or any other value leaves
                // it expanded.
                if (!string.IsNullOrEmpty(abierto) && abierto=="0")
                    nodo.Collapse();
                else
                    nodo.Expand();
                foreach (System.Windows.Forms.TreeNode n in nodo.Nodes)
                {
                    cargarClavesRegistroNodo(n);
                }
            }
        }

        public static void salvarClavesRegistroNodo(System.Windows.Forms.TreeNode nodo)
        {
            // Only nodes with children get a key, matching what loading reads back, and nodes
            // sharing a Name share one key.
            if (nodo.Nodes.Count > 0)
                EstadoApp.salvarEstado(nodo.Name, nodo.IsExpanded ? "1" : "0");
            foreach (System.Windows.Forms.TreeNode n in nodo.Nodes)
            {
                salvarClavesRegistroNodo(n);
            }
        }

    }
}
