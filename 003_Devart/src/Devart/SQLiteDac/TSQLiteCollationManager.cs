/*
 * Keeps the custom collations registered on one connection and owns their descriptors. Adding a
 * descriptor first removes any entry with the same name, then registers the new one with the
 * engine and stores it. Removing one unregisters it, drops it from the list and frees it. Dispose
 * unregisters and frees all of them before freeing the list. RegisterDefaultCollations adds one
 * wide-string collation backed by LiteCollationUni.DefaultUnicodeNoCase.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Units;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public partial class TSQLiteCollationManager : IDisposable
    {
        /// <summary>Name of the Unicode case-insensitive collation that DefaultCollations registers.</summary>
        public const string DefaultUnicodeNoCaseName = "UNICODE_NOCASE";

        /// <summary>
        /// Passed to each default descriptor. The manager itself only asks it whether it is
        /// connected.
        /// </summary>
        internal TCRConnection FConnection;
        /// <summary>
        /// Holds TCustomLiteCollationDesc objects owned by the manager. Names are unique in it,
        /// because InternalAddCollation replaces a duplicate.
        /// </summary>
        internal Elrevia.Vcl.TList FCollationList;
        protected internal bool Disposed_;

        public TSQLiteCollationManager(TCRConnection Connection)
        {
            FConnection = Connection;
            FCollationList = new Elrevia.Vcl.TList();
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                // Collations are unregistered and freed before the list itself is freed.
                UnRegistrAllCollations();
                FCollationList.Free();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        /// <summary>A name identifies one entry, so an existing one is replaced.</summary>
        protected internal void InternalAddCollation(TCustomLiteCollationDesc LiteCollationDesc)
        {
            // The old entry is removed before the new one registers. Both share the name in the
            // engine, so removing the old one afterwards would delete the new registration.
            TCustomLiteCollationDesc Existing = FindCollation(LiteCollationDesc.Name);
            if (Existing != null)
                InternalRemoveCollation(Existing);
            // Registration comes before Add. If Check throws, the descriptor never enters the list
            // and stays with the caller.
            LiteCollationDesc.RegisterCollation();
            FCollationList.Add(LiteCollationDesc);
        }

        protected internal void InternalRemoveCollation(TCustomLiteCollationDesc LiteCollationDesc)
        {
            LiteCollationDesc.UnregisterCollation();
            FCollationList.Remove(LiteCollationDesc);
            // The manager owns the descriptor, so the caller's reference is unusable after
            // removal.
            LiteCollationDesc.Free();
        }

        protected internal TCustomLiteCollationDesc FindCollation(string Name)
        {
            for (int i = 0; i < FCollationList.Count; i++)
            {
                TCustomLiteCollationDesc Desc = FCollationList[i] as TCustomLiteCollationDesc;
                // AnsiCompareText makes the match case-insensitive, so unicode_nocase finds
                // UNICODE_NOCASE.
                if (SysUtils.AnsiCompareText(Desc.Name, Name) == 0)
                    return Desc;
            }
            return null;
        }

        /// <summary>Frees every collation; they are unregistered only while connected.</summary>
        protected internal void UnRegistrAllCollations()
        {
            // Connected is read once: descriptors are unregistered only while connected, but every
            // one is freed either way.
            bool Connected = FConnection.GetConnected();
            for (int i = 0; i < FCollationList.Count; i++)
            {
                if (Connected)
                    (FCollationList[i] as TCustomLiteCollationDesc).UnregisterCollation();
                (FCollationList[i] as TCustomLiteCollationDesc).Free();
            }
            // Nothing is removed inside the loop, so Count stays fixed there; the list is emptied
            // once afterwards.
            FCollationList.Clear();
        }

        public void RegisterDefaultCollations()
        {
            // An existing collation named UNICODE_NOCASE is replaced by this one.
            InternalAddCollation(new TLiteWideCollationDesc(FConnection, DefaultUnicodeNoCaseName, new TLiteWideCollation(Devart.SQLiteDac.Units.LiteCollationUni.DefaultUnicodeNoCase)));
        }

        public void UnRegisterDefaultCollations()
        {
            // Removes whatever descriptor holds that name, including a user collation that
            // replaced the default.
            TCustomLiteCollationDesc Desc = FindCollation(DefaultUnicodeNoCaseName);
            if (Desc != null)
                InternalRemoveCollation(Desc);
        }

        static TSQLiteCollationManager()
        {
            // LiteCollationUni is initialized first, since RegisterDefaultCollations passes its
            // DefaultUnicodeNoCase.
            RuntimeHelpers.RunClassConstructor(typeof(Devart.SQLiteDac.Units.LiteCollationUni).TypeHandle);
        }

        public partial class SQLiteCollationManagerFactory : Elrevia.Delphi.ClassReference
        {
            public static SQLiteCollationManagerFactory Instance;
            public SQLiteCollationManagerFactory()
            {
                // Root factory: it sets no FClassParent.
                FInstanceTypeHandle = typeof(TSQLiteCollationManager).TypeHandle;
            }

            static SQLiteCollationManagerFactory()
            {
                Instance = new SQLiteCollationManagerFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TSQLiteCollationManager).TypeHandle);
            }

            public virtual object CreateSQLiteCollationManager(
                                                               TCRConnection Connection
                                                              ) 
                                                              { 
                                                               TSQLiteCollationManager result = new TSQLiteCollationManager(Connection); 
                                                               return result; 
                                                              }
        }
    }
}
