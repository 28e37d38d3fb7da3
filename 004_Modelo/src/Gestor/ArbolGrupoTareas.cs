/*
 * Groups tasks into a tree of NodoGrupoTareas under an empty root with id 0, and remembers which
 * group node id each task id was placed in.
 */
using Modelo.Entidades;
using System;
using System.Collections.Generic;

namespace Modelo.Gestor
{
    public class ArbolGrupoTareas
    {
        Dictionary<Int32, Int32> grupos;
        Int32 lastId;
        public NodoGrupoTareas Raiz { get; set; }

        public ArbolGrupoTareas()
        {
            grupos = new Dictionary<Int32, Int32>();
            lastId = 0;
            Raiz = new NodoGrupoTareas(null, "", "", lastId);
        }
        public void crearNodo(Int32 id, List<gestortareacolumna> campos, List<String> valores, List<String> textos)
        {
            // lastId is passed by ref, so changes made while creating nodes carry over to the next
            // call; a repeated task id overwrites its earlier group.
            grupos[id] = Raiz.crearNodo(campos, valores, textos, ref lastId, 0);
        }
        public Int32 obtenerGrupo(Int32 id)
        {
            if (grupos.ContainsKey(id))
                return grupos[id];
            // Task ids never added fall back to the root's id.
            return Raiz.Id;
        }
        public void ordenarNodos()
        {
            Raiz.ordenarNodos();
        }
    }
}
