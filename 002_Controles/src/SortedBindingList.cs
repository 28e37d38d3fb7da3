/*
 * Binding list that reports sort support, so a bound grid can sort it by a column. ApplySortCore
 * reorders the inner list in place and records the property and direction that the grid reads
 * back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Controles
{
    /// <summary> BindingList que se puede ordenar pulsando en la cabecera de la rejilla que la muestra </summary>
    public class SortedBindingList<T> : BindingList<T>
    {
        private bool ordenada;
        private ListSortDirection direccion;
        private PropertyDescriptor propiedad;

        public SortedBindingList()
        {
        }

        public SortedBindingList(IList<T> lista) : base(lista)
        {
        }

        public SortedBindingList(IEnumerable<T> elementos) : base(elementos.ToList())
        {
        }

        protected override bool SupportsSortingCore => true;
        protected override bool IsSortedCore => ordenada;
        protected override ListSortDirection SortDirectionCore => direccion;
        protected override PropertyDescriptor SortPropertyCore => propiedad;

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            List<T> elementos = Items as List<T>;
            // Only an inner List<T> can be sorted. The IEnumerable constructor always builds one;
            // any other inner list keeps its order.
            if (elementos == null) return;

            // Property values are compared as objects through the default comparer; descending
            // order swaps the arguments.
            Comparison<T> comparar = (a, b) => Comparer<object>.Default.Compare(prop.GetValue(a), prop.GetValue(b));
            elementos.Sort(direction == ListSortDirection.Ascending ? comparar : (a, b) => comparar(b, a));

            propiedad = prop;
            direccion = direction;
            ordenada = true;
            // A Reset event makes bound controls reread the whole list.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            // Removing the sort leaves the items in their current order.
            ordenada = false;
            propiedad = null;
        }
    }
}
