/*
 * Exposes internal state of the Oracle session, dataset, SQL and trace components through static
 * helpers. Each helper takes an OraUtilsFactory argument and either reads or writes one field, or
 * forwards the call to the component itself, to TDBAccessUtils or to OraSqlInfo. OraUtilsFactory
 * keeps one shared Factory instance, and building it also triggers TOraUtils' own static
 * initialization. TBFileStream is a blob stream that opens the file LOB behind its field when the
 * stream opens. On dispose it closes that LOB again, except when the LOB is cached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;

namespace Devart.Odac
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    using Devart.Dac;
    using Elrevia.Vcl;

    using PFieldDesc = Devart.Dac.TFieldDesc;
    using PChar = System.IntPtr;

    [TUnitName("Devart.Odac.Ora")]
    public partial class TOraUtils
    {
        #region TOraSession connection binding

        [TMethod(4u)]
        public static OraConnection GetIConnection(OraUtilsFactory Self, 
            TOraSession Obj)
            { return Obj.FIConnection; }

        [TMethod(4u)]
        public static void SetIConnection(OraUtilsFactory Self, 
            TOraSession Obj, 
            OraConnection Value)
            { Obj.FIConnection = Value; }

        #endregion

        #region TOraSession schema binding

        [TMethod(4u)]
        public static void GetObjectList(OraUtilsFactory Self, 
            TOraSession Obj, 
            Elrevia.Vcl.TStrings List, 
            string SQL)
            { Obj.GetObjectList(List, SQL); }

        [TMethod(4u)]
        public static string GetCachedSchema(OraUtilsFactory Self, TOraSession Obj)
            { return Obj.GetCachedSchema(); }

        #endregion

        #region TOraSessionOptions binding

        /// <summary>
        /// Gets the owner through the generic DAC helper and casts it with 'as', so an owner that
        /// is not a TOraSession comes back as null rather than throwing.
        /// </summary>
        [TMethod(4u)]
        public static TOraSession FOwner(OraUtilsFactory Self, TOraSessionOptions Obj)
            { return TDBAccessUtils.FOwner(TDBAccessUtils.DBAccessUtilsFactory.Instance, Obj) as TOraSession; }

        #endregion

        #region TOraDataSet binding

        /// <summary>
        /// This is a direct cast, so it throws if the dataset's command is not an OraCommand.
        /// </summary>
        [TMethod(4u)]
        public static OraCommand GetICommand(OraUtilsFactory Self, TOraDataSet Obj)
            { return (OraCommand)Obj.FICommand; }

        #endregion

        #region TOraSQL binding

        /// <summary>
        /// Only TOraDataSet and TOraSQL are accepted, and both read the row id from their
        /// OraCommand. A null component raises a plain assertion failure, and any other type raises
        /// one whose message is the component's class name.
        /// </summary>
        [TMethod(4u)]
        public static string GetRowId(OraUtilsFactory Self, Component Obj)
        {
            if (Obj == null)
                Elrevia.Delphi.Units.System.AssertFailure("Assertion failure",
                    @"D:\Projects\Delphi\Dac\Oracle\Source\Ora.pas", 9055);
            if (Obj is TOraDataSet)
                return ((OraCommand)(Obj as TOraDataSet).FICommand).GetRowId();
            else if (Obj is TOraSQL)   
                return ((OraCommand)(Obj as TOraSQL).FICommand).GetRowId();
            else
                Elrevia.Delphi.Units.System.AssertFailure(
                    TObjectHelper.ClassName(Elrevia.Delphi.Units.System.GetMetaFromObject(Obj)),
                    @"D:\Projects\Delphi\Dac\Oracle\Source\Ora.pas", 9062);
            // Reached only for the failure branches, and only when AssertFailure returns instead
            // of throwing.
            return null;
        }

        #endregion

        #region TOraTrace binding

        [TMethod(4u)]
        public static void SetDesignCreate(OraUtilsFactory Self, TOraTrace Obj,
            bool Value)
            { Obj.FDesignCreate = Value; }

        [TMethod(4u)]
        public static bool GetDesignCreate(OraUtilsFactory Self, TOraTrace Obj)
            { return Obj.FDesignCreate; }

        #endregion

        #region OraSqlInfo binding

        /// <summary>
        /// Forwards to OraSqlInfo's shared factory instance, which splits FullName into Name and
        /// Overload through the ref arguments.
        /// </summary>
        [TMethod(4u)]
        public static bool ParseSPName(OraUtilsFactory Self, string FullName, ref string Name, ref int Overload)
            { return OraSqlInfo.ParseSPName(OraSqlInfo.OraSqlInfoFactory.Instance, FullName, ref Name, ref Overload); }

        /// <summary>
        /// Performs the reverse of ParseSPName, again through OraSqlInfo's shared instance.
        /// </summary>
        [TMethod(4u)]
        public static string GetFinalSPName(OraUtilsFactory Self, string Name, int Overload)
            { return OraSqlInfo.GetFinalSPName(OraSqlInfo.OraSqlInfoFactory.Instance, Name, Overload); }

        #endregion
        [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
        public class OraUtilsFactory : Elrevia.Delphi.ClassReference
        {
            public static OraUtilsFactory Factory;
            public static OraUtilsFactory Prototype => Factory;
            public OraUtilsFactory()
            {
                FInstanceTypeHandle = typeof(TOraUtils).TypeHandle;
            }
            /// <summary>
            /// Runs once per process, so every caller of Prototype sees the same Factory object.
            /// </summary>
            static OraUtilsFactory()
            {
                Factory = new OraUtilsFactory();
                // Forces TOraUtils' static initializers to run as soon as the factory is first
                // touched, regardless of whether TOraUtils itself has been used yet.
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOraUtils).TypeHandle);
            }
        }
    }

    [TUnitName("Devart.Odac.Ora")]
    public class TBFileStream : TBlobStream
    {
        #region Constructors/Destructor
        
        public TBFileStream(TBlobField Field, TBlobStreamMode Mode) : base(Field, Mode)
        {
            LobFile LOB;

            // Only acts when the base constructor marked the stream as open. The flag is then
            // cleared and set again only if the LOB turns out to be usable.
            if (FOpened)
            {
                FOpened = false;
                // The LOB object is looked up in the owning TOraDataSet's record set, using this
                // field's number and the current record buffer.
                LOB = (LobFile)(FDataSet as TOraDataSet).FIRecordSet.GetObject((ushort)FFieldNo, FBuffer);
                // A cached LOB is already held client-side, so it counts as open without any
                // server call.
                if (LOB.Cached)
                    FOpened = true;
                else // Open LOB
                    if (LOB.Exists())
                    {
                        // If the file does not exist, FOpened stays false, and Dispose will not
                        // try to close it.
                        LOB.Open();
                        FOpened = true;
                    }
            }
        }

        public override void Dispose()
        {
            LobFile LOB; 
            
            // Guards against repeated Dispose calls, which then do nothing.
            if (!Disposed_)
            {
                if (FOpened)
                {
                    // Fetches the same LOB again and closes it only when it is not cached,
                    // mirroring how the constructor opened it.
                    LOB = (LobFile)(FDataSet as TOraDataSet).FIRecordSet.GetObject((ushort)FFieldNo, FBuffer);
                    if (!LOB.Cached) // Close LOB
                        LOB.Close();
                }
                // The base stream is disposed only after the LOB has been closed.
                base.Dispose();                              
                Disposed_ = true;
            }
        }
        #endregion
    }
}
