/*
 * Defines setting values by name or by index; IIndexer adds indexed reading and a count to
 * index-based setting.
 */
namespace MyGlobal.Interface
{
    public interface ISetPropertyFromName<T>
    {
        void SetProperty(string name, T prop);
    }
    public interface ISetProperty<T> {
        void SetProperty(int index, T prop);
    }
    public interface IIndexer<T> : ISetProperty<T>
    {
        T this[int index] { get; }
        int Count { get; }
    }
}
