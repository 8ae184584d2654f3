/*
 * Collects TmrTitre titles tagged with a language identifier, and finds or adds titles by that
 * identifier.
 */
namespace mrTitre
{
  [global::Elrevia.Delphi.TUnitNameAttribute("mrTitre")]
  public class TmrTitreList : mrComponent.TmrList
  {
    #region TmrTitreList

    protected internal TmrTitre GetItem(int Index)
    {
      TmrTitre result =  (TmrTitre)(object) base[Index];
      return result;
    }

    protected internal TmrTitre GetByIdLangue(string aId)
    {
      int I;
      TmrTitre first = null;
      int StopVar0;
      StopVar0 = Count - 1;
      if (StopVar0 >= (int)0)
      {
        I = 0;
        StopVar0++;
        do
        {
          // Returns the first title whose IdLangue compares equal to aId, or null if none does. A
          // later title with the same identifier is never reached.
          if (global::Elrevia.Delphi.Units.System.CompareStrings(this[I].IdLangue, aId) == 0)
          {
            first = this[I];
            break;
          }
          I += 1;
        } while (I != StopVar0);
      }
      return first;
    }

    public void AddTitre(global::System.ComponentModel.Component aOwner, string aId, string aTitre)
    {
      // The new title gets both the component owner and this list. It is appended without checking
      // for an existing title with the same identifier.
      TmrTitre LTitre = new TmrTitre(aOwner, this);
      LTitre.IdLangue = aId;
      LTitre.Titre = aTitre;
      Add(LTitre);
    }
    
    [global::System.Runtime.CompilerServices.IndexerName("Items")]
    [global::System.ComponentModel.Browsable(false)]
    public new TmrTitre this[int Index]
    {
      get
      {
        TmrTitre result = GetItem(Index);
        return result;
      }
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public TmrTitre get_ByIdLangue(string aId)
    {
      TmrTitre result = GetByIdLangue(aId);
      return result;
    }
    #endregion

    static TmrTitreList()
    {
      
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::mrTitre.Units.mrTitre).TypeHandle);
    }
  } // class TmrTitreList
} // namespace mrTitre
