/*
 * Base for a custom SQLite collation bound to one connection and one name. RegisterCollation pins
 * the object with a GCHandle and gives the handle's pointer to sqlite3_create_collation, together
 * with the single callback pointer from LiteCollationUni. DoCollate, left to subclasses, receives
 * each operand as a byte size and a pointer, and GetWideStr and GetAnsiStr turn these into managed
 * strings. UnregisterCollation clears the engine entry, and Dispose frees the handle. The engine
 * can hold the handle's pointer only until Dispose, so the registration has to be removed first.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    /// <summary>Holds the collation callback while it is marshalled to a native pointer.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct LiteCollationCallbackBlock
    {
        /// <summary>
        /// Sequential layout with byte packing keeps this single delegate at offset zero when the
        /// block is marshalled.
        /// </summary>
        public TCallBackLiteCollation Ptr;
    }

    public abstract partial class TCustomLiteCollationDesc : IDisposable
    {
        /// <summary>
        /// RegisterCollation and UnregisterCollation cast this to TSQLiteConnection and read the
        /// encoding and connected state from it at call time; neither is cached.
        /// </summary>
        protected internal TCRConnection FConnection;
        protected internal string FName;
        /// <summary>
        /// Empty until the first RegisterCollation. A Normal handle keeps this object reachable for
        /// the garbage collector while native code holds its pointer.
        /// </summary>
        protected internal GCHandle FHandle;
        /// <summary>
        /// Guards Dispose, so a second call does not free the handle again.
        /// </summary>
        protected internal bool Disposed_;

        protected internal abstract int DoCollate(int StrSize1, [In] IntPtr pStr1, int StrSize2, [In] IntPtr pStr2);

        public TCustomLiteCollationDesc(TCRConnection Connection, string Name)
        {
            FConnection = Connection;
            FName = Name;
        }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                if (FHandle.IsAllocated)
                    FHandle.Free();
                Disposed_ = true;
            }
        }

        public void Free()
        {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        [System.ComponentModel.Browsable(false)]
        public string Name
        {
            get { return FName; }
        }

        /// <summary>The operand of a Unicode database: Size bytes of UTF-16 text.</summary>
        protected internal string GetWideStr(int Size, [In] IntPtr pStr)
        {
            // Size counts bytes and PtrToStringUni counts characters, so it is halved: a 10-byte
            // operand yields 5 UTF-16 characters.
            return Marshal.PtrToStringUni(pStr, Size >> 1);
        }

        /// <summary>The operand of any other database: its Size bytes.</summary>
        protected internal AnsiString GetAnsiStr(int Size, [In] IntPtr pStr)
        {
            AnsiString Result = default(AnsiString);
            // A negative size gives an empty array instead of an exception, and a zero size skips
            // the copy, so the pointer is not read.
            Result.Data = new byte[Size < 0 ? 0 : Size];
            if (Size > 0)
                Marshal.Copy(pStr, Result.Data, 0, Size);
            return Result;
        }

        /// <summary>
        /// Registers the collation under Name, in the text encoding of the database (4 UTF-16,
        /// 1 UTF-8). The GCHandle passed as user data lets the shared callback find this object.
        /// </summary>
        protected internal void RegisterCollation()
        {
            TSQLiteConnection Connection = FConnection as TSQLiteConnection;
            // The database encoding is read on each registration because it sets the text
            // representation in which the engine hands operands to the callback.
            int TextRepresentation = Connection.IsUnicodeDataBase() ? 4 : 1;
            // Registering the same object again reuses its handle, so one object never pins itself
            // twice.
            if (!FHandle.IsAllocated)
                FHandle = GCHandle.Alloc(this, GCHandleType.Normal);
            // If Check throws, the handle is already allocated, and Dispose still frees it later.
            Connection.Check(Devart.SQLiteDac.Units.LiteCallUni.sqlite3_create_collation(Connection.SQLite, FName, TextRepresentation, GCHandle.ToIntPtr(FHandle), Devart.SQLiteDac.Units.LiteCollationUni.CallBackLiteCollationPtr));
        }

        /// <summary>A zero function pointer removes the registration; skipped when not connected.</summary>
        protected internal void UnregisterCollation()
        {
            TSQLiteConnection Connection = FConnection as TSQLiteConnection;
            // The encoding sent must equal the one used at registration, because the engine keys a
            // collation by both name and text representation.
            if (Connection.GetConnected())
                Connection.Check(Devart.SQLiteDac.Units.LiteCallUni.sqlite3_create_collation(Connection.SQLite, FName, Connection.IsUnicodeDataBase() ? 4 : 1, IntPtr.Zero, IntPtr.Zero));
        }

        static TCustomLiteCollationDesc()
        {
            // Forces LiteCollationUni's static initialization, whose CallBackLiteCollationPtr
            // RegisterCollation passes to the engine.
            RuntimeHelpers.RunClassConstructor(typeof(Devart.SQLiteDac.Units.LiteCollationUni).TypeHandle);
        }

        public partial class CustomLiteCollationDescFactory : Elrevia.Delphi.ClassReference
        {
            public static CustomLiteCollationDescFactory Instance;
            public CustomLiteCollationDescFactory()
            {
                // Root of its chain: it sets a type handle but no FClassParent.
                FInstanceTypeHandle = typeof(TCustomLiteCollationDesc).TypeHandle;
            }

            static CustomLiteCollationDescFactory()
            {
                Instance = new CustomLiteCollationDescFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomLiteCollationDesc).TypeHandle);
            }

            public virtual object CreateCustomLiteCollationDesc(
                                                                TCRConnection Connection, 
                                                                String Name
                                                               ) 
                                                               { 
                                                                object result = Activator.CreateInstance(typeof(TCustomLiteCollationDesc), new object[] { Connection, Name }); 
                                                                return result; 
                                                               }
            public virtual object CreateCustomLiteCollationDesc() { object result = Activator.CreateInstance(typeof(TCustomLiteCollationDesc)); return result; }
        }
    }
}
