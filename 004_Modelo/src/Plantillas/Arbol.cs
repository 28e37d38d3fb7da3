/*
 * Keeps a tree of NodoArbol items under a hidden root with empty value and text, so the root's
 * children are the top level. Nodes added through the tree get Padre cleared, so top-level nodes
 * report no parent, and buscarNodo searches the whole tree depth first.
 */
using System.Collections.Generic;

namespace Modelo.Plantillas
{
    public class Arbol
    {
        private NodoArbol raiz;

        public Arbol()
        {
            this.raiz = new NodoArbol("", "");
        }

        public NodoArbol obtenerNodoPorCodigo(object codigo, bool recursivo)
        {
            return raiz.obtenerNodoPorCodigo(codigo, recursivo);
        }
        public List<NodoArbol> Nodos
        {
            get { return this.raiz.Nodos; }
        }

        public NodoArbol crearNodo(object valor, string texto)
        {
            NodoArbol nodo = raiz.crearNodo(valor, texto);
            nodo.Padre = null;

            return nodo;
        }

        public void quitarNodo(NodoArbol nodo, bool recursivo = false)
        {
            raiz.quitarNodo(nodo, recursivo);
        }

        public void crearNodo(NodoArbol hijo)
        {
            raiz.crearNodo(hijo);
            hijo.Padre = null;
        }

        /// <summary>
        /// Each node's Valor is compared as text, so a value 5 is found with "5". The first match
        /// in pre-order wins: a node is checked before its children, and an earlier sibling's
        /// subtree before a later sibling.
        /// </summary>
        public NodoArbol buscarNodo(string valor, List<NodoArbol> nodos = null)
        {
            if (nodos == null) nodos = raiz.Nodos;

            foreach (NodoArbol n in nodos)
            {
                if (n.Valor.ToString() == valor) return n;
                if (n.Nodos.Count > 0)
                {
                    NodoArbol encontrado = buscarNodo(valor, n.Nodos);
                    if (encontrado != null) return encontrado;
                }
            }

            return null;
        }

        public List<NodoArbol> obtenerTodos()
        {
            return raiz.obtenerTodos();
        }
    }
}
