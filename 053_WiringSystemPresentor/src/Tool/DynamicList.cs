/*
 * Presents a grid of cells to data binding without holding row objects. Each row is just its boxed
 * int index, and each column is a VirtualPropertyDescriptorDynamic that reads and writes cells
 * through GetRowValue and SetRowValue. Cell values live in one Hashtable keyed by GetRowKey's
 * row-and-column string, while row and column counts are kept separately. Column descriptors are
 * rebuilt whenever ColumnCount actually changes. AddNew, AddColumn, RemoveLastColumn, RemoveAt and
 * cell writes report through ListChanged so a bound grid can refresh, while sorting, searching and
 * indexing throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;

namespace WiringSystem.Presentor.Tool
{
    public class DynamicList : IBindingList, ITypedList
    {
        int iRecordCount;
        int iColumnCount;
        /// <summary>
        /// Cell store keyed by the value from GetRowKey; a cell never written reads back as null
        /// because Hashtable returns null for a missing key.
        /// </summary>
        Hashtable htValues;
        /// <summary>
        /// Descriptors handed out by GetItemProperties; replaced as a whole by
        /// CreateColumnCollection.
        /// </summary>
        PropertyDescriptorCollection fColumnCollection;
        ListChangedEventHandler listChangedHandler;
        /// <summary>
        /// Passed to GetColumnName; it stays empty when the single-argument constructor is used,
        /// which makes every name come from subColName.
        /// </summary>
        string sPart = "";
        /// <summary>
        /// ColumnCount must not exceed the length of the name table that Part selects (5 for
        /// "First", 3 otherwise), because CreateColumnCollection looks up a name for every column
        /// index.
        /// </summary>
        public DynamicList(int RecordCount, string Part, int ColumnCount)
        {
            htValues = new Hashtable();
            iRecordCount = RecordCount;
            iColumnCount = ColumnCount;
            sPart = Part;
            // The name arrays below are field initializers, which run before any constructor body,
            // so they are already filled when this builds the descriptors.
            CreateColumnCollection();
        }
        public DynamicList(int ColumnCount)
        {
            htValues = new Hashtable();
            iRecordCount = 1;
            iColumnCount = ColumnCount;
            CreateColumnCollection();
        }
        string[] columnName = { "Cavity", "Terminal", "Seal", "WP", "Blank" };
        string[] subColName = { "TYPE", "InternalNumber", "Option" };

        public virtual Hashtable Values
        {
            get
            {
                return htValues;
            }
        }
        /// <summary>
        /// Default key for a cell: row 2, column 1 gives "row 2, col 1". Storage, lookup and
        /// RemoveAt all go through this virtual method, so an override changes the key scheme for
        /// every cell at once.
        /// </summary>
        public virtual object GetRowKey(int rowIndex, int colIndex)
        {
            return string.Format("row {0}, col {1}", rowIndex, colIndex);
        }

        /// <summary>
        /// When false, cells hold no data: reads return the key itself and writes are dropped
        /// without an event.
        /// </summary>
        bool fUseDataStore = true;
        public virtual bool UseDataStore
        {
            get { return fUseDataStore; }
            set { fUseDataStore = value; }
        }

	    public int RecordCount
	    {
            get { return iRecordCount; }
            set 
            {
                // Negative input is clamped to 0, and an unchanged value returns early; no
                // ListChanged event is raised here, unlike in AddNew and RemoveAt.
                if (value < 1)
                    value = 0; 
                if (RecordCount == value)
                    return; 
                iRecordCount = value;
            }
	    }

        public int ColumnCount
        {
            get { return iColumnCount; }
            set {
                // Clamps like RecordCount; only an actual change rebuilds the descriptors, which
                // is how AddColumn and RemoveLastColumn tell a change from a no-op.
                if (value < 1)
                    value = 0;
                if (ColumnCount == value)
                    return;
                iColumnCount = value;
                CreateColumnCollection();
            }
        }

        protected virtual void CreateColumnCollection()
        {
            VirtualPropertyDescriptorDynamic[] descriptors = new VirtualPropertyDescriptorDynamic[ColumnCount];
            for (int i = 0; i < ColumnCount; i++)
            {
                // Each descriptor keeps its index i, which maps it to cells; a column is read-only
                // only if its name is "ID", which neither base name table contains.
                descriptors[i] = new VirtualPropertyDescriptorDynamic(this, i, GetColumnName(i,sPart), typeof(string), GetColumnName(i,sPart) == "ID" ? true : false);
            }
            PropertyDescriptor[] pdArray = descriptors;
            fColumnCollection = new PropertyDescriptorCollection(pdArray);
            // Sorting orders descriptors by name, so collection order can differ from column index
            // order; values still map correctly because each descriptor carries its own index.
            fColumnCollection.Sort();
        }
        #region IBindingList Members

        internal object GetRowValue(object row, int colIndex)
        {
            // row is the boxed int a binding client got from the IList indexer or AddNew; a value
            // of any other type fails this cast.
            int rowIndex = (int)row;
            if (!UseDataStore)
                return GetRowKey(rowIndex, colIndex);
            else
                return Values[GetRowKey(rowIndex, colIndex)];
        }
        internal void SetRowValue(object row, int colIndex, object val)
        {
            if (!UseDataStore)
                return;
            int rowIndex = (int)row;
            Values[GetRowKey(rowIndex, colIndex)] = val;
            
            // ItemChanged for the single row lets a bound grid redraw just that row.
            RaiseListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, rowIndex, rowIndex));
        }
        void IBindingList.AddIndex(PropertyDescriptor pd)
        {
            throw new NotSupportedException();
        }

        object IBindingList.AddNew()
        {
            // New rows need no storage; raising the count is enough, and the returned boxed index
            // is the new row object. For example, count 3 becomes 4 and row 3 is returned.
            iRecordCount++;
            RaiseListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, RecordCount - 1, -1));
            return RecordCount - 1;
        }

        public virtual void AddColumn()
        {
            // Counts are compared so that no event fires when the setter made no change.
            int OldCount = ColumnCount;
            ColumnCount++;
            if (OldCount != ColumnCount)
            {
                RaiseListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorAdded, ColumnCount - 1, -1));
            }
        }
        public virtual string GetColumnName(int columnIndex,string sPart)
        {
            // Picks by index from one of the two name tables; an index past the end of the chosen
            // table throws IndexOutOfRangeException.
            return string.Format("{0}", sPart == "First" ? columnName[columnIndex] : subColName[columnIndex]);
        }
        public virtual void RemoveLastColumn()
        {
            // At zero columns the setter clamps the decrement back to 0, so the counts match and
            // no PropertyDescriptorDeleted event is sent. Cells stored for a dropped column remain
            // in Values.
            int OldCount = ColumnCount;
            ColumnCount--;
            if (OldCount != ColumnCount)
            {
                RaiseListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorDeleted, -1, ColumnCount));
            }
        }
        public virtual void AddNew()
        {
            ((IBindingList)this).AddNew();
        }

        bool IBindingList.AllowEdit { get { return true; } }

        bool IBindingList.AllowNew { get { return true; } }

        bool IBindingList.AllowRemove { get { return false; } }

        void IBindingList.ApplySort(PropertyDescriptor pd, ListSortDirection dir)
        {
            throw new NotSupportedException();
        }

        int IBindingList.Find(PropertyDescriptor pd, object key)
        {
            throw new NotSupportedException();
        }

        bool IBindingList.IsSorted { get { return false; } }

        void IBindingList.RemoveIndex(PropertyDescriptor pd)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Custom accessors keep subscribers in listChangedHandler, which RaiseListChanged invokes.
        /// </summary>
        public event ListChangedEventHandler ListChanged
        {
            add
            {
                listChangedHandler += value;
            }
            remove
            {
                listChangedHandler -= value;
            }
        }

        protected virtual void RaiseListChanged(ListChangedEventArgs args)
        {
            if (listChangedHandler != null)
            {
                listChangedHandler(this, args);
            }
        }
        void IBindingList.RemoveSort()
        {
            throw new NotSupportedException();
        }

        ListSortDirection IBindingList.SortDirection { get { return ListSortDirection.Ascending; } }

        PropertyDescriptor IBindingList.SortProperty { get { return null; } }

        bool IBindingList.SupportsChangeNotification { get { return true; } }

        bool IBindingList.SupportsSorting { get { return false; } }

        bool IBindingList.SupportsSearching { get { return false; } }

        #endregion

        #region ITypedList Members

        /// <summary>
        /// Ignores descs, so every request gets the current column set.
        /// </summary>
        PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] descs)
        {
            return fColumnCollection;
        }
        string ITypedList.GetListName(PropertyDescriptor[] descs)
        {
            return "";
        }

        #endregion


        #region IList Members

        /// <summary>
        /// Number of rows, not of cells.
        /// </summary>
        public virtual int Count
        {
            get { return RecordCount; }
        }

        public virtual bool IsSynchronized
        {
            get { return true; }
        }

        public virtual object SyncRoot
        {
            get { return true; }
        }

        public virtual bool IsReadOnly
        {
            get { return false; }
        }

        public virtual bool IsFixedSize
        {
            get { return true; }
        }

        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            return null;
        }

        public virtual void CopyTo(Array array, int fIndex)
        {
        }
        public virtual int Add(object val)
        {
            throw new NotSupportedException();
        }
        public virtual void Clear()
        {
            throw new NotSupportedException();
        }
        public virtual bool Contains(object val)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Row objects are their boxed int indexes, so the index is the value itself when it lies
        /// within the row count.
        /// </summary>
        public virtual int IndexOf(object val)
        {
            int rIndex = -1;
            if (val is int && (int)val >= 0 && (int)val < RecordCount)
                rIndex = (int)val;
            return rIndex;
        }
        public virtual void Insert(int fIndex, object val)
        {
            throw new NotSupportedException();
        }
        public virtual void Remove(object val)
        {
            // Only shrinks the count; stored cell values are left as they are and no event is
            // raised.
            iRecordCount--;
        }
        /// <summary>
        /// Removes every cell of row fIndex, shifts the values of the rows after it up by one row,
        /// then shrinks the count.
        /// </summary>
        public virtual void RemoveAt(int fIndex)
        {
            if (fIndex < 0 && fIndex >= ColumnCount)
                return;
            int Count = ColumnCount;
            int RowIndex = fIndex;
            // For each column, values move up one row from the removed row onward. With 3 rows and
            // fIndex 0, row 0 takes row 1's value, row 1 takes row 2's, and the key for row 2 is
            // then removed. A missing source key copies null.
            for (int i = 0; i < Count; i++)
            {
                for (int r = RowIndex; r < iRecordCount - 1; r++)
                    htValues[GetRowKey(r, i)] = htValues[GetRowKey(r + 1, i)];
                object key = GetRowKey(iRecordCount - 1, i);
                htValues.Remove(key);
            }
            iRecordCount--;
            // Raised after the count drops, so handlers already see the new row count.
            RaiseListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, RowIndex));
        }

        object IList.this[int fIndex]
        {
            get
            {
                // Row objects are their own indexes; the setter ignores assignments because cells
                // are written through the descriptors.
                return fIndex;
            }
            set
            {
            }
        }

        #endregion
    }
    /// <summary>
    /// One column of a DynamicList for data binding; a read or write for a row object goes to the
    /// owning list together with this column's index.
    /// </summary>
    public class VirtualPropertyDescriptorDynamic : PropertyDescriptor
    {
        string sPropertyName;
        Type tPropertyType;
        bool bIsReadOnly;
        DynamicList dynmList;
        int index;

        public VirtualPropertyDescriptorDynamic(DynamicList DynmList,int Index, string PropertyName, Type PropertyType, bool IsReadOnly)
            : base(PropertyName, null)
        {
            sPropertyName = PropertyName;
            tPropertyType = PropertyType;
            bIsReadOnly = IsReadOnly;
            dynmList = DynmList;
            index = Index;
        }

        #region PropertyDescriptor Members

        /// <summary>
        /// Reset is not offered, and ResetValue does nothing.
        /// </summary>
        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override object GetValue(object component)
        {
            return dynmList.GetRowValue(component, index);
        }

        public override void SetValue(object component, object val)
        {
            dynmList.SetRowValue(component, index, val);
        }

        public override bool IsReadOnly
        {
            get { return bIsReadOnly; }
        }

        public override string Name
        {
            get { return sPropertyName; }
        }

        public override Type ComponentType
        {
            get { return typeof(DynamicList); }
        }

        public override Type PropertyType
        {
            get { return tPropertyType; }
        }

        public override void ResetValue(object component)
        {
        }

        /// <summary>
        /// Reports every value as worth serializing.
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }

        #endregion
    }
}
