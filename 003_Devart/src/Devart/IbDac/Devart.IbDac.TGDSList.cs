/*
 * Keeps a lock-guarded list of TGDS objects, one per library file name, so callers share one
 * instance per name. GetGDS is the entry point: it returns the entry FindGDS locates by name, or
 * creates and appends a new one, holding the list lock across both steps so two threads cannot add
 * the same name. Clear frees every entry and empties the list, and Dispose runs it once and marks
 * the object disposed.
 */
namespace Devart.IbDac
{
    using System;
    using System.Collections.Generic;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using Devart.IbDac;
    using Devart.IbDac.Units;
    using Elrevia.Vcl;
    using Elrevia.Delphi;
    
    [TUnitName("Devart.IbDac.IBCCallUni")]
    public partial class TGDSList : TThreadList, IDisposable
    {
        protected internal bool Disposed_;
        static TGDSList()
        {
            // Forces the IBCCallUni unit class constructor to run before this type is used, so any
            // unit-level state it sets up is ready.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCCallUni).TypeHandle);
            return;
        }

        public virtual void Dispose()
        {
            // Disposed_ turns a second Dispose into a no-op, so the entries are not freed twice.
            if (!Disposed_)
            {
                this.Clear();
                this.Disposed_ = true;
            }
            return;
        }
        
        public void Clear()
        {
            TList List;
            int I;
            List = base.LockList();
            try
            {
                for (I = 0; I <= (List.Count - 1); I++)
                {
                    (List[I] as TGDS).Free();
                }
                List.Clear();
            }
            finally
            {
                base.UnlockList();
            }
            return;
        }
        
        public TGDS FindGDS([System.Runtime.InteropServices.In] string LibFile)
        {
            TGDS result;
            int I;
            TList List;
            string TestLibFile;
            List = base.LockList();
            try
            {
                // The name is trimmed and compared case-insensitively, so a name with surrounding
                // spaces or different letter case finds the same entry.
                TestLibFile = Elrevia.Vcl.Units.SysUtils.Trim(LibFile);
                for (I = 0; I <= (List.Count - 1); I++)
                {
                    result = List[I] as TGDS;
                    if (Elrevia.Vcl.Units.SysUtils.AnsiCompareText(result.GDSName, TestLibFile) == 0)
                    return result;
                }
            }
            finally
            {
                base.UnlockList();
            }
            result = null;
            return result;
        }
        
        public TGDS GetGDS([System.Runtime.InteropServices.In] string LibFile)
        {
            TGDS result;
            TList List;
            List = base.LockList();
            try
            {
                result = this.FindGDS(LibFile);
                if (result == null)
                {
                    result = new TGDS(LibFile);
                    List.Add(result);
                }
            }
            finally
            {
                base.UnlockList();
            }
            return result;
        }

        public TGDSList()
        {
        }

    }
}
