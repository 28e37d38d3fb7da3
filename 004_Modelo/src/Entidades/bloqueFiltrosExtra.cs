/*
 * Keeps an ordered set of named SQL condition fragments and joins them into one nested expression.
 * listaFiltros holds the filters in insertion order, and registro maps each key to that filter's
 * index in the list, so both must always change together. Adding appends to both; removing deletes
 * from both and shifts down the indices above the removed one. Callers add, replace or extend
 * filters by key with añadirFiltro, then call generarConsultaConTodosLosFiltros to wrap them
 * around a starting condition.
 */
using System;
using System.Collections.Generic;
using Modelo.Conversores;

namespace Modelo.Entidades
{
    public class bloqueFiltrosExtra
    {
        /// <summary>
        /// Mutable struct, so an element read from the list is a copy; añadirFiltro must write the
        /// edited copy back.
        /// </summary>
        private struct datosFiltro
        {
            public string nombre;
            public string condicion;
            public TipoNexo nexo;
            public datosFiltro(string nombre, string condicion, TipoNexo nexo)
            {
                this.nombre = nombre;
                this.condicion = condicion;
                this.nexo = nexo;
            }
        }
        private List<datosFiltro> listaFiltros = new List<datosFiltro>();
        /// <summary>
        /// Maps each key to its position in listaFiltros; a key appears at most once.
        /// </summary>
        private Dictionary<string, int> registro = new Dictionary<string, int>();

        public bloqueFiltrosExtra()
        {
            listaFiltros = new List<datosFiltro>();
        }

        public int getNumeroFiltros()
        {
            return this.listaFiltros.Count;
        }

        public string getCondicionFiltro(int posicion)
        {
            // A position past the end gives null instead of throwing.
            if (posicion >= this.listaFiltros.Count)
                return null;
            else
                return this.listaFiltros[posicion].condicion;
        }
        public string getNexoFiltro(int posicion)
        {
            if (posicion >= this.listaFiltros.Count)
                return null;
            else
                return getStringNexo(listaFiltros[posicion].nexo);
        }

        /// <summary>
        /// Any value other than _OR, including _AND, yields "AND".
        /// </summary>
        private string getStringNexo(TipoNexo nexo)
        {
            switch (nexo)
            {
                case TipoNexo._AND:
                    return "AND";
                case TipoNexo._OR:
                    return "OR";
            }
            return "AND";
        }

        public void añadirFiltro(string clave, string condicion, TipoNexo nexo, TipoUnion modo)
        {
            // An empty condition, as judged by Cadenas.strVacio, removes the key instead of
            // storing it; removing a key that is absent does nothing.
            if (Cadenas.strVacio(condicion))
                quitarFiltro(clave);
            else if (!registro.ContainsKey(clave))
            {
                // The new index is the count taken before appending, which keeps registro aligned
                // with listaFiltros.
                registro.Add(clave, listaFiltros.Count);
                listaFiltros.Add(new datosFiltro(clave, condicion, nexo));
            }
            else
            {//si existe la clave, comprobar el modo
                int posRegistro = registro[clave];
                var filtro = listaFiltros[posRegistro];
                // Any other mode leaves the condition unchanged, and the nexo stored with the
                // filter is never updated after it is first added.
                switch (modo)
                {
                    case TipoUnion.Sustitucion://sustituimos la condición del filtro con la anterior
                        filtro.condicion = condicion;
                        break;
                    case TipoUnion.Ampliacion://ampliamos la condición con la nueva parte
                        // The text is joined with surrounding spaces: "a=1" with OR and "b=2"
                        // gives "a=1 OR b=2".
                        filtro.condicion += " " + getStringNexo(nexo) + " " + condicion;
                        break;
                }

                // Required because filtro is a struct copy; without this write-back the edit would
                // be lost.
                listaFiltros[posRegistro] = filtro;
            }
        }
        private void quitarFiltro(string clave)
        {
            if (registro.ContainsKey(clave))
            {
                int posicion = registro[clave];
                listaFiltros.RemoveAt(posicion);
                registro.Remove(clave);
                // Copies the keys before looping because a dictionary cannot be modified while it
                // is being enumerated. For example, removing index 1 from keys at 0, 1 and 2 moves
                // the key at 2 down to 1.
                foreach (string otraClave in new List<string>(registro.Keys))
                    if (registro[otraClave] > posicion)
                        registro[otraClave]--;
            }
        }

        /// <summary>
        /// Wraps each filter around the running result in list order. A start of "x=1" with A (AND)
        /// then B (OR) gives "((x=1 AND (A)) OR (B))". While the result is still empty, an AND
        /// filter becomes just "(A)" and an OR filter is skipped, so an empty start with only OR
        /// filters comes back unchanged.
        /// </summary>
        public string generarConsultaConTodosLosFiltros(string filtroInicial)
        {
            string resultado = filtroInicial;
            if (this.listaFiltros.Count > 0)
            {
                foreach (datosFiltro filtro in this.listaFiltros)
                {
                    if (Cadenas.strVacio(resultado))
                    {
                        if (filtro.nexo == TipoNexo._AND)
                            resultado = string.Format("({0})", filtro.condicion);
                    }
                    else
                        resultado = string.Format("({0} {1} ({2}))", resultado, getStringNexo(filtro.nexo), filtro.condicion);
                }
            }
            return resultado;
        }
        public void vaciar()
        {
            // Clears both collections together so that the index map never points into a list it
            // no longer matches.
            listaFiltros.Clear();
            registro.Clear();
        }
    }
}
