/*
 * Lets a type overwrite its own state from another instance of itself.
 */
namespace MyGlobal.Interface
{
#region INTERFACE ICopyable
    public interface ICopyable<T> where T : ICopyable<T>
    {
        void Copy(T elementACopier);
    }
#endregion
}
