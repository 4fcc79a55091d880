// Stand-in for DevExpress.XtraEditors (not the real library): the elements of a tile item; changes redraw the item, written from the calls this project makes.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraEditors
{
    public partial class TileItemElementCollection : CollectionBase, IEnumerable<TileItemElement>
    {
        readonly TileItem owner;

        public TileItemElementCollection(TileItem owner)
        {
            this.owner = owner;
        }

        public TileItemElement this[int index] => (TileItemElement)List[index];
        public int Add(TileItemElement element) => List.Add(element);

        protected override void OnInsertComplete(int index, object value) => owner?.OnItemChanged();
        protected override void OnRemoveComplete(int index, object value) => owner?.OnItemChanged();
        protected override void OnClearComplete() => owner?.OnItemChanged();

        IEnumerator<TileItemElement> IEnumerable<TileItemElement>.GetEnumerator()
        {
            foreach (TileItemElement element in List)
                yield return element;
        }
    }
}
