/*
 * Keeps a typed list of combo box entries in step with a combo box's untyped item collection.
 * Every change is applied to the inner list first, then at the same index to ItemsBase, and then
 * UpdateItems is raised. Reads such as indexing, searching and enumeration use only the inner
 * list. ItemsBase must be set before any change, and the two collections stay aligned only while
 * nothing else edits ItemsBase.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Controles.IxraLix
{
    /// <summary>
    /// Lista de elementos con imagen de un desplegable. Cada cambio se refleja en los elementos del
    /// propio desplegable (ItemsBase) y avisa con UpdateItems.
    /// </summary>
    public class ComboCollectionImage<T> : IList<T>
    {
        private readonly List<T> elementos = new List<T>();

        public ComboBox.ObjectCollection ItemsBase { get; set; }

        public event EventHandler UpdateItems;

        private void Actualizar()
        {
            UpdateItems?.Invoke(this, EventArgs.Empty);
        }

        public T this[int index]
        {
            get { return elementos[index]; }
            set
            {
                elementos[index] = value;
                ItemsBase[index] = value;
                Actualizar();
            }
        }

        public int Count
        {
            get { return elementos.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Add(T item)
        {
            elementos.Add(item);
            ItemsBase.Add(item);
            Actualizar();
        }

        /// <summary>
        /// Raises UpdateItems once for the whole batch rather than once per item.
        /// </summary>
        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                elementos.Add(item);
                ItemsBase.Add(item);
            }
            Actualizar();
        }

        public void Clear()
        {
            elementos.Clear();
            ItemsBase.Clear();
            Actualizar();
        }

        public bool Contains(T item)
        {
            return elementos.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            elementos.CopyTo(array, arrayIndex);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return elementos.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return elementos.GetEnumerator();
        }

        public int IndexOf(T item)
        {
            return elementos.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            elementos.Insert(index, item);
            ItemsBase.Insert(index, item);
            Actualizar();
        }

        public bool Remove(T item)
        {
            // Removes the first match found by Equals and goes through RemoveAt, so both
            // collections lose the same index; a missing item returns false without raising the
            // event.
            int indice = elementos.IndexOf(item);
            if (indice < 0) return false;
            RemoveAt(indice);
            return true;
        }

        public void RemoveAt(int index)
        {
            elementos.RemoveAt(index);
            ItemsBase.RemoveAt(index);
            Actualizar();
        }
    }
}
