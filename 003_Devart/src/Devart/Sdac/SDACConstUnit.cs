/*
 * Declares the byte-sized enumerations and callback delegates for the SQL Server access layer:
 * filestream access, accessor blocks, cursor type, provider, client and compact versions,
 * authentication, init mode, output encoding, storage, locking and thread state. TMSCursorTypes is
 * the flag-set form of TMSCursorType, linked to it by TSetElementType, so the two must change
 * together.
 */
using Elrevia.Delphi;
using System;
using Elrevia.Vcl;
using Devart.Sdac;
namespace Devart.Sdac
{
    public enum SQL_FILESTREAM_DESIRED_ACCESS : byte
    {
        SQL_FILESTREAM_READ = 0x0,
        SQL_FILESTREAM_WRITE = 0x1,
        SQL_FILESTREAM_READWRITE = 0x2
    }
    
    public enum TAccessorBlockType : byte
    {
        abOrdinary = 0x0,
        abReadOnly = 0x1,
        abBLOB = 0x2,
        abFetchBlock = 0x3
    }
    
    /// <summary>
    /// Takes an HRESULT status and an untyped pointer argument and returns text. The status keeps
    /// its HRESULT marking for marshaling.
    /// </summary>
    public delegate string TAnalyzeMethod([HRESULT()] int Status, IntPtr Arg);
    public delegate void TCRThreadEvent(object Sender, object Event);
    /// <summary>
    /// Fail is passed by ref, so a handler can overwrite the flag the raiser passed in.
    /// </summary>
    public delegate void TCRThreadExceptionEvent(object Sender, Exception E, ref bool Fail);
    
    public enum TCRThreadState : byte
    {
        tsSuspended = 0x0,
        tsExecuting = 0x1,
        tsTerminating = 0x2,
        tsFinished = 0x3
    }
    
    public delegate void TCRThreadTerminateEvent(object Sender);
    
    public enum TCompactCommitMode : byte
    {
        cmAsynchCommit = 0x0,
        cmSynchCommit = 0x1
    }
    
    public enum TCompactVersion : byte
    {
        cvAuto = 0x0,
        cv30 = 0x1,
        cv35 = 0x2,
        cv40 = 0x3
    }
    
    public delegate void TCursorTypeChangedProc();
    
    public enum TMSAuthentication : byte
    {
        auWindows = 0x0,
        auServer = 0x1
    }
    
    public enum TMSCursorType : byte
    {
        ctDefaultResultSet = 0x0,
        ctStatic = 0x1,
        ctKeyset = 0x2,
        ctDynamic = 0x3,
        ctBaseTable = 0x4
    }
    
    /// <summary>
    /// Each flag is 1 shifted left by the matching TMSCursorType ordinal. For example, ctKeyset has
    /// ordinal 2 and gives 0x4, and ctBaseTable has ordinal 4 and gives 0x10. A sixth cursor type
    /// would take 0x20.
    /// </summary>
    [Serializable, Flags, TSetElementType(typeof(TMSCursorType))]
    public enum TMSCursorTypes : byte
    {
        ctDefaultResultSet = 0x1,
        ctStatic = 0x2,
        ctKeyset = 0x4,
        ctDynamic = 0x8,
        ctBaseTable = 0x10
    }
    
    public delegate void TMSInfoMessageProc(EMSError E);
    
    public enum TMSInitMode : byte
    {
        imReadOnly = 0x0,
        imReadWrite = 0x1,
        imExclusive = 0x2,
        imShareRead = 0x3
    }
    
    public enum TNativeClientVersion : byte
    {
        ncAuto = 0x0,
        nc2008 = 0x1
    }
    
    public enum TOLEDBOutputEncoding : byte
    {
        oeANSI = 0x0,
        oeUTF8 = 0x1,
        oeUnicode = 0x2
    }
    
    public enum TOLEDBProvider : byte
    {
        prAuto = 0x0,
        prSQL = 0x1,
        prNativeClient = 0x2,
        prCompact = 0x3
    }
    
    public delegate void TRunMethod();
    
    public enum TStorageType : byte
    {
        stBlob = 0x0,
        stStream = 0x1
    }
    
    public enum _TMSLockObject : byte
    {
        _loRow = 0x0,
        _loTable = 0x1
    }
    
    public enum _TMSLockType : byte
    {
        _ltUpdate = 0x0,
        _ltExclusive = 0x1
    }
}
