/*
 * A BindingList with sorting support. ApplySortCore reorders the underlying list in place by one
 * property's value, records the sort property and direction, and raises a Reset so that bound
 * views redraw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BELNOLIO.Helpers
{

    /// <summary>
    /// Sorterbar BindingList.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class GenericSortableList<T> : BindingList<T>
    {
        private bool isSorted;
        private PropertyDescriptor sortProperty;
        private ListSortDirection sortDirection;

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        public bool IsSorted
        {
            get { return isSorted; }
        }

        protected override bool IsSortedCore
        {
            get { return isSorted; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return sortProperty; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return sortDirection; }
        }

        protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
        {
            // The cast holds because the class declares no constructors, so the base parameterless
            // constructor backs the list with a List<T>.
            List<T> itemsList = (List<T>)this.Items;

            // Comparison måste hantera null värden, f step hade createdDate null
            if (property.PropertyType.GetInterface("IComparable") != null)
            {
                itemsList.Sort(
                               (x, y) =>
                               {
                                   if (property.GetValue(x) != null)
                                   {
                                       return (((IComparable)property.GetValue(x)).CompareTo(property.GetValue(y))) * (direction == ListSortDirection.Descending ? -1 : 1);
                                   }
                                   else
                                   {
                                       // When x is null and y is not, y is compared to x with the
                                       // sign flipped. For types whose CompareTo ranks null
                                       // lowest, nulls therefore come first when ascending and
                                       // last when descending. Two nulls give 0.
                                       if (property.GetValue(y) != null)
                                       {
                                           return (((IComparable)property.GetValue(y)).CompareTo(property.GetValue(x))) * (direction == ListSortDirection.Descending ? 1 : -1);
                                       }
                                   }
                                   return 0;
                               }
                            );
            }
            isSorted = true; //to avoid sorting already sorted items
            sortProperty = property;
            sortDirection = direction;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
        
    }

}
