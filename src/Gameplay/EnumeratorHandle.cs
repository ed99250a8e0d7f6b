namespace Gameplay
{
    /// <summary>
    /// One step of a walk through a list: how many items were handed out, the index reached and the
    /// item found there.
    /// </summary>
    public struct EnumeratorHandle<T>
    {
        public int Count;
        public int Index;
        public T Value;

        public EnumeratorHandle(int count, int index, T value)
        {
            Count = count;
            Index = index;
            Value = value;
        }
    }
}
