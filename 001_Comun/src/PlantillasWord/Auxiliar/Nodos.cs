/*
 * Climbs the template folder tree to find the category folder directly beneath a root node whose
 * text is DocPlant or Todas, or whose Tag is Todas.
 */
using System;
using System.Windows.Forms;

namespace Comun.PlantillasWord.Auxiliar
{
    public class Nodos
    {
        public const string DOCPLANT_DIR = "DocPlant";
        public const string DOCPLANT_DIR_VISIBLE = "Todas";

        /// <summary>
        /// Recurses upward carrying the last node passed, and returns it once the parent is a root
        /// or null; (Cartas, x) under DocPlant &gt; Clientes &gt; Cartas returns Clientes.
        /// </summary>
        public static TreeNode obtenerNodoPadrePlantilla(TreeNode nodepadre, TreeNode nodeactual)
        {
            if ((nodepadre != null) && (nodepadre.Text != DOCPLANT_DIR) && (nodepadre.Text != DOCPLANT_DIR_VISIBLE) && (Convert.ToString(nodepadre.Tag) != DOCPLANT_DIR_VISIBLE))
                return obtenerNodoPadrePlantilla(nodepadre.Parent, nodepadre);
            else
                return nodeactual;
        }

        /// <summary>
        /// Same walk as obtenerNodoPadrePlantilla.
        /// </summary>
        public static TreeNode ObtenerNodoTipoDocumento(TreeNode nodoPadre, TreeNode nodoActual)
        {
            if (nodoPadre != null && nodoPadre.Text != DOCPLANT_DIR && nodoPadre.Text != DOCPLANT_DIR_VISIBLE && Convert.ToString(nodoPadre.Tag) != DOCPLANT_DIR_VISIBLE)
                return ObtenerNodoTipoDocumento(nodoPadre.Parent, nodoPadre);
            else
                return nodoActual;
        }
    }
}
