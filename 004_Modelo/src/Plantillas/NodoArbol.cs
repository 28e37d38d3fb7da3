/*
 * A tree node holding display text, a value and a free tag, together with its own child list and a
 * reference to its parent. Children added through crearNodo or insertarNodo get Padre set to this
 * node. Padre is excluded from XML serialization, which keeps the parent-child cycle out of the
 * output.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Modelo.Plantillas {
  [Serializable()]
  public class NodoArbol {

    #region Properties

    public String Texto { get; set; }

    public Object Valor { get; set; }

    public Object Tag { get; set; }

    [XmlIgnore()]
    public NodoArbol Padre { get; set; }

    private List<NodoArbol> nodos;

    public List<NodoArbol> Nodos {
      get {
        return nodos;
      }
    }

    #endregion

    #region Constructors

    public NodoArbol() {
      this.nodos = new List<NodoArbol>();
    }

    public NodoArbol(Object valor, String texto) {
      this.nodos = new List<NodoArbol>();

      this.Texto = texto;
      this.Valor = valor;
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Compares the string form of each child's Valor with codigo. With recursivo, a child's whole
    /// subtree is searched before the next sibling, so the first depth-first match wins. A child
    /// whose Valor is null throws NullReferenceException.
    /// </summary>
    public NodoArbol obtenerNodoPorCodigo(object codigo, bool recursivo) {
      foreach (NodoArbol nt in this.nodos) {
        if (nt.Valor.ToString() == codigo.ToString())
          return nt;
        else if (recursivo) {
          NodoArbol requerido = nt.obtenerNodoPorCodigo(codigo, true);
          if (requerido != null)
            return requerido;
        }
      }
      return null;
    }

    /// <summary>
    /// Lists all direct children first, then appends each child's descendants in turn: a root with
    /// children A(A1) and B yields A, B, A1. The node itself is not included.
    /// </summary>
    public List<NodoArbol> obtenerTodos() {
      List<NodoArbol> retornar = new List<NodoArbol>(this.Nodos);
      foreach (NodoArbol nt in this.nodos)
        retornar.AddRange(nt.obtenerTodos());

      return retornar;
    }

    public NodoArbol crearNodo(Object valor, String texto) {
      NodoArbol retornar = new NodoArbol(valor, texto);
      this.crearNodo(retornar);
      return retornar;
    }

    /// <summary>
    /// Without recursivo, or when nodo is a direct child, it is removed from this list only.
    /// Otherwise each child that has children removes nodo from its own list, one level down and no
    /// deeper. Padre of the removed node stays as it was.
    /// </summary>
    public void quitarNodo(NodoArbol nodo, bool recursivo = false) {
      if (!recursivo || nodos.Contains(nodo)) {
        nodos.Remove(nodo);
      }
      else {
        foreach (NodoArbol n in nodos) {
          if (n.Nodos != null && n.Nodos.Count > 0)
            n.quitarNodo(nodo, false);
        }
      }
    }

    public void crearNodo(NodoArbol hijo) {
      hijo.Padre = this;
      nodos.Add(hijo);
    }

    /// <summary>
    /// Sets Padre and inserts at indice; List.Insert throws when indice is below 0 or greater than
    /// the child count.
    /// </summary>
    public void insertarNodo(int indice, NodoArbol hijo) {
      hijo.Padre = this;
      nodos.Insert(indice, hijo);
    }

    #endregion

  }
}
