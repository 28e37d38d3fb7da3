/*
 * Keeps applied template changes in order, with a stack of undone items for redo. RemoveLast moves
 * the newest item onto the stack. Add either consumes the top of the stack, when the same instance
 * is re-added, or clears the stack. Every change raises ListChanged.
 */
using System;
using System.Collections.Generic;

namespace Comun.Templates
{
    /// <summary> Lista de cambios de la plantilla con deshacer/rehacer </summary>
    public class TemplateActionsList
    {
        private readonly List<TemplateActionItem> items = new List<TemplateActionItem>();
        private readonly Stack<TemplateActionItem> deshechos = new Stack<TemplateActionItem>();

        public event EventHandler ListChanged;

        public int Count => items.Count;

        public bool ContainsRedo => deshechos.Count > 0;

        public TemplateActionItem RedoItem => deshechos.Count > 0 ? deshechos.Peek() : null;

        public TemplateActionItem GetAt(int indice)
        {
            return items[indice];
        }

        public void Add(TemplateActionItem item)
        {
            if (item == null) return;
            // The match is by reference, so only re-adding the exact RedoItem counts as a redo.
            // For example, with [A,B], two RemoveLast calls give a stack topped by A; Add(A) pops
            // it, leaving B; a new Add(C) then clears B.
            if (deshechos.Count > 0 && deshechos.Peek() == item)
                deshechos.Pop();
            else
                deshechos.Clear();
            items.Add(item);
            ListChanged?.Invoke(this, EventArgs.Empty);
        }

        public void RemoveLast()
        {
            if (items.Count == 0) return;
            deshechos.Push(items[items.Count - 1]);
            items.RemoveAt(items.Count - 1);
            ListChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Clear()
        {
            items.Clear();
            deshechos.Clear();
            ListChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
