/*
 * Builds a tree of task groups in which each level stands for one column and each child is keyed
 * by its value. crearNodo walks one path of values down from a node, reusing existing children and
 * creating missing ones, and returns the deepest node's id. ordenarNodos then numbers siblings by
 * text at every level.
 */
using Modelo.Conversores;
using Modelo.DAOs.ArticulosDao;
using Modelo.DAOs.ClientesDao;
using Modelo.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Modelo.Gestor
{
    public class NodoGrupoTareas
    {
        /// <summary>
        /// Children keyed by Valor, so a repeated value at the same level reuses one child.
        /// </summary>
        Dictionary<String, NodoGrupoTareas> nodos;
        public gestortareacolumna Campo { get; set; }
        public String Valor { get; set; }
        public String Texto { get; set; }
        public Int32 Id { get; set; }
        public Int32 Orden { get; set; }
        public List<NodoGrupoTareas> Nodos
        {
            get
            {
                return nodos.Values.ToList();
            }
        }
        public NodoGrupoTareas(gestortareacolumna campo, String valor, String texto, Int32 id)
        {
            nodos = new Dictionary<string, NodoGrupoTareas>();
            Campo = campo;
            Valor = valor;
            Texto = texto;
            Id = id;
        }
        /// <summary>
        /// campos, valores and textos are parallel lists, one entry per level. lastId is
        /// decremented before each new node, so starting from 0 the path ["A","B"] creates ids -1
        /// and -2 and returns -2. A later ["A","C"] reuses A and gives C -3.
        /// </summary>
        public Int32 crearNodo(List<gestortareacolumna> campos, List<String> valores, List<String> textos, ref Int32 lastId, Int32 indice)
        {
            NodoGrupoTareas nodo = null;
            if (nodos.ContainsKey(valores[indice]))
                nodo = nodos[valores[indice]];
            else
            {
                lastId--;
                nodo = new NodoGrupoTareas(campos[indice], valores[indice], textos[indice], lastId);
                nodos.Add(valores[indice], nodo);
            }
            if (indice == valores.Count - 1)
                return nodo.Id;
            else
                return nodo.crearNodo(campos, valores, textos, ref lastId, indice + 1);

        }
        /// <summary>
        /// Sets Orden from 0 upward by ascending Texto within each sibling group, recursing into
        /// every child.
        /// </summary>
        public void ordenarNodos()
        {
            List<NodoGrupoTareas> nodos = Nodos.OrderBy(n => n.Texto).ToList();
            for (Int32 i = 0; i < nodos.Count; i++)
            {
                nodos[i].Orden = i;
                nodos[i].ordenarNodos();
            }
        }
    }
}
