/*
 * Declares standard COM interfaces as ComImport types, so managed code can reach a stream, an OLE
 * DB session's properties and sources rowset, and local or joined transactions through native
 * interface pointers. Every method is marked PreserveSig, so a failure comes back as the returned
 * HRESULT integer rather than as a thrown exception, and each caller must check that value. The
 * interfaces are IUnknown-based, so QueryInterface, AddRef and Release come from the runtime and
 * are not declared here. The declared methods fill the vtable in declaration order, so reordering,
 * adding or removing one makes calls land in the wrong native slot.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Devart.Sdac;
using Elrevia.Vcl;
namespace Devart.Sdac
{
    [ComImport, Guid("0c733a30-2a1c-11ce-ade5-00aa0044773d"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISequentialStream
    {
        /// <summary>
        /// Reads up to cb bytes into the unmanaged buffer at pv. pcbRead is a raw pointer, so
        /// IntPtr.Zero can be passed when the caller does not need the count.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT()]
        int Read(IntPtr pv, int cb, IntPtr pcbRead);
        
        /// <summary>
        /// Writes cb bytes from pv. The count actually written is stored through pcbWritten when
        /// that pointer is not zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return: HRESULT()]
        int Write(IntPtr pv, int cb, IntPtr pcbWritten);
    }
    
    [ComImport, GuidAttribute("0C733A85-2A1C-11CE-ADE5-00AA0044773D"), InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISessionProperties
    {
        /// <summary>
        /// rgPropertyIDSets is a raw pointer to cPropertyIDSets ID sets. pcPropertySets is updated
        /// in place with the number of sets returned through prgPropertySets.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return:HRESULTAttribute()]
        int GetProperties(UInt32 cPropertyIDSets, IntPtr rgPropertyIDSets, ref UInt32 pcPropertySets, out PDBPropSet prgPropertySets);
        
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return:HRESULTAttribute()]
        int SetProperties(UInt32 cPropertySets, IntPtr rgPropertySets);
    }
    
    [ComImport, InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown), GuidAttribute("0C733A1E-2A1C-11CE-ADE5-00AA0044773D")]
    public interface ISourcesRowset
    {
        /// <summary>
        /// riid is marshaled as LPStruct, so the GUID goes by reference as the native method
        /// expects. The rowset comes back as a bare IUnknown that the caller casts to the interface
        /// it asked for.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return:HRESULTAttribute()]
        int GetSourcesRowset([In, MarshalAs(UnmanagedType.IUnknown)] object punkOuter, [In, MarshalAs(UnmanagedType.LPStruct)] Guid riid, UInt32 cPropertySets, IntPtr rgProperties, [MarshalAs(UnmanagedType.IUnknown)] out object ppSourcesRowset);
    }
    
    [ComImport, GuidAttribute("0FB15084-AF41-11CE-BD2B-204C4F4F5020"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITransaction
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return:HRESULTAttribute()]
        int Commit(LongBool fRetaining, UInt32 grfTC, UInt32 grfRM);
        
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return:HRESULTAttribute()]
        int Abort(IntPtr pboidReason, LongBool fRetaining, LongBool fAsync);
        
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return:HRESULTAttribute()]
        int GetTransactionInfo(out XACTTRANSINFO pinfo);
    }
    
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("0C733A5E-2A1C-11CE-ADE5-00AA0044773D")]
    public interface ITransactionJoin
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return:HRESULT()]
        int GetOptionsObject([MarshalAs(UnmanagedType.Interface)] out ITransactionOptions ppOptions);
        
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return:HRESULT()]
        int JoinTransaction([In, MarshalAs(UnmanagedType.IUnknown)] object punkTransactionCoord, int isoLevel, UInt32 isoFlags, [In, MarshalAs(UnmanagedType.Interface)] ITransactionOptions pOtherOptions);
    }
    
    [ComImport, InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown), GuidAttribute("0C733A5F-2A1C-11CE-ADE5-00AA0044773D")]
    public interface ITransactionLocal
    {
        /// <summary>
        /// Commit, Abort and GetTransactionInfo repeat ITransaction's methods in the same order
        /// because this interface's native vtable starts with them. They must stay ahead of
        /// GetOptionsObject and StartTransaction.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return:HRESULTAttribute()]
        int Commit(LongBool fRetaining, UInt32 grfTC, UInt32 grfRM);
        
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return:HRESULTAttribute()]
        int Abort(IntPtr pboidReason, LongBool fRetaining, LongBool fAsync);
        
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return:HRESULTAttribute()]
        int GetTransactionInfo(out XACTTRANSINFO pinfo);
        
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return:HRESULTAttribute()]
        int GetOptionsObject(out ITransactionOptions ppOptions);
        
        /// <summary>
        /// pulTransactionLevel is a raw pointer that receives the new nesting level, and it can be
        /// IntPtr.Zero when the level is not needed.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return:HRESULTAttribute()]
        int StartTransaction(int isoLevel, UInt32 isoFlags, [In] ITransactionOptions pOtherOptions, IntPtr pulTransactionLevel);
    }
    
    [ComImport, GuidAttribute("3A6AD9E0-23B9-11CF-AD60-00AA00A74CCD"), InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITransactionOptions
    {
        /// <summary>
        /// Both methods take XACTOPT by ref, so GetOptions fills the caller's struct in place
        /// instead of returning a new one.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return:HRESULTAttribute()]
        int SetOptions(ref XACTOPT pOptions);
        
        [MethodImpl(MethodImplOptions.PreserveSig)]
        [return:HRESULTAttribute()]
        int GetOptions(ref XACTOPT pOptions);
    }
}
