/*
 * Describes a configuration store saved as string-keyed U pairs, with existence checks, deletion,
 * whole reads and T reads by key.
 */
using System.Collections.Generic;
using MyGlobal.Interface;

namespace MyGlobal.Persistance
{
    #region IPersisterConfig
    public interface IPersisterConfig<T, U> : IEnregistrable<List<KeyValuePair<string, U>>> {
     
        string Localisationinfos { get; }

        bool ExistConfig();

        void DeleteConfig();

        U LireConfig();

        T LireValeur(string cle);
    }
    #endregion
}
