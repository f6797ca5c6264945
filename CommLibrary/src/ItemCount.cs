namespace CommLibrary
{
    /// <summary>
    /// A grouped value and how often it occurs (clDuplicateByLinq).
    /// </summary>
    public class ItemCount<T, U>
    {
        public T Item;
        public U Count;

        public ItemCount(T item, U count)
        {
            Item = item;
            Count = count;
        }
    }
}
