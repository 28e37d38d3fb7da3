/*
 * Keeps an undo/redo history: applied actions sit in a list in the order they were added, and
 * RemoveLast moves the last one onto a stack of undone actions. Add either consumes the top of
 * that stack, when the same instance is added back, or clears it; every change raises ListChanged.
 */
using System;
using System.Collections.Generic;

namespace Controles.Images.Edition
{
    /// <summary>
    /// Acciones aplicadas, en orden, con las deshechas guardadas para rehacerlas. Añadir de nuevo
    /// la última deshecha la rehace; añadir otra acción descarta las deshechas.
    /// </summary>
    public class ActionsList
    {
        private readonly List<ActionItem> acciones = new List<ActionItem>();
        private readonly Stack<ActionItem> deshechas = new Stack<ActionItem>();

        public event EventHandler ListChanged;

        public int Count
        {
            get { return acciones.Count; }
        }

        public bool ContainsRedo
        {
            get { return deshechas.Count > 0; }
        }

        public ActionItem RedoItem
        {
            get { return deshechas.Count > 0 ? deshechas.Peek() : null; }
        }

        public object GetAt(int index)
        {
            return acciones[index];
        }

        public void Add(ActionItem item)
        {
            // Redo is recognised by reference: only the exact instance on top of the stack counts,
            // and any other object discards all undone actions.
            if (deshechas.Count > 0 && ReferenceEquals(deshechas.Peek(), item)) deshechas.Pop();
            else deshechas.Clear();
            acciones.Add(item);
            OnListChanged();
        }

        public void RemoveLast()
        {
            // Undoing with nothing applied does nothing and raises no event.
            if (acciones.Count == 0) return;
            deshechas.Push(acciones[acciones.Count - 1]);
            acciones.RemoveAt(acciones.Count - 1);
            OnListChanged();
        }

        public void Clear()
        {
            acciones.Clear();
            deshechas.Clear();
            OnListChanged();
        }

        private void OnListChanged()
        {
            ListChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
