/*
 * Loads state from a T value and produces such a value for saving.
 */
namespace MyGlobal.Interface
{
    #region INTERFACE IEnregistrable
    public interface IEnregistrable<T>
    {
        void Charger(T infos);
        T Enregistrer();
    }
    #endregion
}
