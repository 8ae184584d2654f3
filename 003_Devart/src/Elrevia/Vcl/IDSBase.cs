/*
 * Declares a vtable-based COM interface, derived from IUnknown only, over a native dataset. It
 * covers creating the dataset from field descriptors, appending data packets, reading properties
 * and descriptors, and building indexes. It also produces and accepts deltas, reconciles and
 * refreshes through callbacks, and manages embedded and cloned datasets. Buffers and packets
 * travel as raw IntPtr, so the marshaler neither copies nor frees what they point to.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Elrevia.Vcl
{
    /// <summary>
    /// Calls go through the vtable, so these methods must stay in this exact order; moving or
    /// removing any one, the Reserved slots included, shifts every later method onto the wrong
    /// native entry.
    /// </summary>
    [ComImport]
    [Guid("9E8D2FA2-591C-11D0-BF52-0020AF32BD64")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSBase
    {
        /// <summary>
        /// With PreserveSig, each native status word comes back as is instead of being turned into
        /// an exception, so every caller must check the ushort result.
        /// </summary>
        [PreserveSig]
        ushort Create(uint iFields, IntPtr pFldDes, [In] string pszName);
        [PreserveSig]
        ushort AddField(IntPtr pFldDes);
        [PreserveSig]
        ushort AppendData(IntPtr Packet, LongBool bEof);
        [PreserveSig]
        ushort GetOptParameter(uint iNo, uint iFldNo, ref IntPtr ppName, ref uint piType, ref uint piLen, ref IntPtr ppValue);
        [PreserveSig]
        ushort AddOptParameter(uint iFldNo, IntPtr pszAttr, uint iType, uint iLen, [In] IntPtr pValue);
        [PreserveSig]
        ushort GetProps(ref DSProps Prop);
        [PreserveSig]
        ushort GetFieldDescs(IntPtr Fields);
        [PreserveSig]
        ushort GetIndexDescs(IntPtr p1);
        [PreserveSig]
        ushort GetDelta(out IDSBase DsDelta);
        [PreserveSig]
        ushort StreamDS(out IntPtr Packet);
        [PreserveSig]
        ushort AcceptChanges();
        [PreserveSig]
        ushort PutBlank(IntPtr pRecBuf, uint iRecNo, uint iFldNo, uint iBlankValue);
        [PreserveSig]
        ushort CreateIndex(ref DSIDXDesc IdxDesc);
        [PreserveSig]
        ushort RemoveIndex(IntPtr pszName);
        /// <summary>
        /// Takes a ushort code, which is the same type the other methods return as their status.
        /// </summary>
        [PreserveSig]
        ushort GetErrorString(ushort iErrCode, IntPtr pString);
        /// <summary>
        /// Unlike the methods around it, this one returns an int rather than a ushort status.
        /// </summary>
        [PreserveSig]
        int FldCmp(uint iFldType, IntPtr pFld1, IntPtr pFld2, uint iUnits1, uint iUnits2);
        [PreserveSig]
        ushort GetProp(DSProp eProp, IntPtr piPropValue);
        [PreserveSig]
        ushort SetProp(DSProp eProp, uint iPropValue);
        /// <summary>
        /// The delegate is marshaled as a native function pointer; if native code keeps that
        /// pointer past the call, the caller must keep the delegate referenced, or the pointer
        /// dangles once the delegate is garbage-collected.
        /// </summary>
        [PreserveSig]
        ushort SetFieldCalculation(uint iClientData, [MarshalAs(UnmanagedType.FunctionPtr)] pfDSCalcField pfCalc);
        [PreserveSig]
        ushort Reconcile(IntPtr DeltaPacket, IntPtr ErrorPacket, uint iClientData, [MarshalAs(UnmanagedType.FunctionPtr)] pfDSReconcile pfReconcile);
        [PreserveSig]
        ushort Reserved1(IntPtr Input);
        [PreserveSig]
        ushort Reserved2(IntPtr Input);
        [PreserveSig]
        ushort Reserved3(IntPtr Input);
        [PreserveSig]
        ushort Refresh(IntPtr NewPacket, uint iClientData, [MarshalAs(UnmanagedType.FunctionPtr)] pfDSReconcile pfReconcile);
        [PreserveSig]
        ushort Reset();
        [PreserveSig]
        ushort RollBack([In, SAVEPOINT] int iSavePoint);
        [PreserveSig]
        ushort GetEmbeddedDS(uint iFieldID, out IDSBase DsDet);
        [PreserveSig]
        ushort MakeEmbedded([In] IDSBase DsDet, uint iFieldsLink, IntPtr piFieldsM, IntPtr piFieldsD, [In] string pMasterFieldName, [In] string pDetailFieldName);
        [PreserveSig]
        ushort RefreshRecords(IntPtr NewDataPacket, uint iRecNo, uint iClientData, [MarshalAs(UnmanagedType.FunctionPtr)] pfDSReconcile pfReconcile);
        [PreserveSig]
        ushort ReleaseBlobs(uint iBlobId);
        [PreserveSig]
        ushort Clone(uint iPType, [In] LongBool bRecurse, [In] LongBool bCloneOptParams, ref IDSBase DataSet);
        [PreserveSig]
        ushort Reconcile_MD([In] IDSBase pDsRec, IntPtr pDeltaPacket, IntPtr pErrorPacket, uint iClientData, [MarshalAs(UnmanagedType.FunctionPtr)] pfDSReconcile_MD pfReconcile_MD);
        [PreserveSig]
        ushort DropOptParameter(uint iFldNo, [In] IntPtr pName);
    }
}
