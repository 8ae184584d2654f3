/*
 * Wraps the items of an OCI collection held in Instance as typed values: blank appends, plus
 * object, REF and LOB wrappers fetched by index. AppendItem and the three GetItemAs methods all
 * call CheckAlloc first, then talk to OCI through FOCIEnv, FOCIError and Instance and pass each
 * status to Check. The getters grow the collection up to the asked index before reading it, and
 * they share FObjects. FObjects is a lazily created list that caches one wrapper per index, padded
 * with nulls, so later calls for the same index return the same wrapper.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;

namespace Devart.Odac
{
	// The item accessors of the standalone components' collection, as in TOraArray.
	public partial class OraCollection3
	{
		/// <summary>
		/// Item type codes matched against ItemType and the first attribute's DataType to choose
		/// how an item is appended and which wrapper may be returned.
		/// </summary>
		private const ushort otChar = 1;
		private const ushort otInt8 = 4;
		private const ushort otFloat = 5;
		private const ushort otDate = 8;
		private const ushort otNumber = 11;
		private const ushort otBlob = 13;
		private const ushort otObject = 15;
		private const ushort otRef = 16;
		private const ushort otMLSlabel = 25;
		private const ushort otLongRaw = 102;
		private const ushort otClob = 103;
		private const ushort otNClob = 122;
		private const ushort otLongVarchar = 123;

	
        /// <summary>
        /// Method appends item to array
        /// </summary>
        public int AppendItem()
        {
            // Filled by OCICollSize at the end, so the method returns the new collection size
            // minus one, which is the index of the new item.
            int Result = default(int);

            CheckAlloc(true);

            OraDbObject fItem = null;
            IntPtr Item;
            // Each case picks a null-valued OCI item of the matching kind to append. LOB and long
            // kinds append a zero pointer. otRef has no case and falls to the default branch.
            switch (ItemType)
            {
                case otChar:
                case otMLSlabel:
                    Item = Devart.Odac.Units.OraObjects.NullOCIString;
                    break;

                case otInt8:
                case otFloat:
                case otNumber:
                    Item = Devart.Odac.Units.OraObjects.NullOCINumber;
                    break;

                case otDate:
                    Item = Devart.Odac.Units.OraObjects.NullOCIDate;
                    break;

                case otBlob:
                case otLongRaw:
                case otClob:
                case otNClob:
                case otLongVarchar:
                    Item = IntPtr.Zero;
                    break;

                // An object item gets a fresh OraDbObject of the element type, whose Instance is
                // appended. The finally block below frees that wrapper after the append, whether
                // the append succeeded or failed.
                case otObject:
                    fItem = new OraDbObject(ObjectType[0].ObjectType as OraObjectType);
                    Item = fItem.Instance;
                    break;

                default:
                    Item = IntPtr.Zero;
                    // Debug.Assert fires only in debug builds. In release builds the zero pointer
                    // is still appended.
                    System.Diagnostics.Debug.Assert(false, Devart.Dac.Units.DAConsts.SUnknownDataType);
                    break;
            }
            try
            {
                Check(
                    Devart.Odac.Units.OraCall.OCICollAppend(FOCIEnv, FOCIError, Item, Devart.Odac.Units.OraObjects.NullIndStruct, Instance));
            }
            finally
            {
                if (ItemType == otObject)
                    fItem.Free();
            }

            Check(Devart.Odac.Units.OraCall.OCICollSize(FOCIEnv, FOCIError, Instance, ref Result));
            // Example: a collection holding 3 items reports size 4 after the append, so this
            // returns 3.
            Result--;
            return Result;
        }

        /// <summary>
        /// Method returns array item type
        /// </summary>
        internal ushort GetItemType()
        {
            // CheckType runs first so that ObjectType[0], the element's attribute, can be read.
            CheckType();
            ushort Result = ObjectType[0].DataType;
            return Result;
        }

        /// <summary>
        /// Method returns array item sub type
        /// </summary>
        internal ushort GetItemSubType()
        {
            CheckType();
            ushort Result = ObjectType[0].SubDataType;
            return Result;
        }

        /// <summary>
        /// Method returns array item as OraDbObject
        /// </summary>
        internal OraDbObject GetItemAsObject(int Index)
        {
            // Rejects any collection whose ItemType is not otObject before touching OCI.
            CheckAlloc(true);
            if (ItemType != otObject)
                throw new EConvertError("Cannot convert type to Object");

            IntPtr ppInd = default(IntPtr), ppObj = default(IntPtr);
            int Exists = default(int);
            int Count = default(int);

            Check(Devart.Odac.Units.OraCall.OCICollSize(FOCIEnv, FOCIError, Instance, ref Count));

            Devart.Dac.TAttribute fAttr = ObjectType[0];
            if (fAttr == null)
                Devart.Odac.Units.OraError.RaiseError("Invalid attribute name");

            // Pads the collection so that Index exists. For example, Count 2 and Index 4 runs the
            // loop for I = 2, 3 and 4, appending three items. Each one is a buffer of the element
            // type's DataSize that is freed right after its append.
            if (Index >= Count)
            {
                for (int I = Count; I <= Index; I++)
                {
                    IntPtr Item;
                    if ((fAttr.DataType == otObject))
                        Item = Marshal.AllocHGlobal((fAttr.ObjectType as OraObjectType).DataSize);
                    else
                        throw new EConvertError("Cannot convert type to Object");
                    Check(
                        Devart.Odac.Units.OraCall.OCICollAppend(FOCIEnv, FOCIError, Item, Devart.Odac.Units.OraObjects.NullIndStruct,
                            Instance));
                    if (fAttr.DataType == otObject)
                        Marshal.FreeHGlobal(Item);
                }
            }
            // Writes 0 into the collection's Indicator before the element is fetched.
            Marshal.WriteInt16(Indicator, 0);
            Check(Devart.Odac.Units.OraCall.OCICollGetElem(FOCIEnv, FOCIError, Instance, Index, ref Exists, ref ppObj, ref ppInd));

            OraDbObject Result;
            // A cached entry of another wrapper type becomes null through the as cast, so a new
            // OraDbObject is built and overwrites that slot.
            if ((FObjects != null) && (Index < FObjects.Count))
                Result = FObjects.get_Items(Index) as OraDbObject;
            else
                Result = null;
            if (Result == null)
            {
                if (FObjects == null)
                {
                    FObjects = new TList();
                }
                if ((ItemType == otObject))
                    Result = new OraDbObject(null);
                else
                    throw new EConvertError("Cannot convert type to Object");
                Result.FOwner = this;
                Result.ObjectType = ObjectType[0].ObjectType as OraObjectType;
                Result.OCISvcCtx = FSvcCtx;
                // Pads FObjects with nulls until Index is a valid slot. For example, a list of 1
                // and Index 3 adds three nulls, giving 4 slots.
                while (Index >= FObjects.Count)
                    FObjects.Add(null);

                FObjects.set_Items(Index, Result);
            }
            // Only an element OCI reports as existing rebinds the wrapper's Instance and
            // Indicator. Otherwise the wrapper keeps what it held before.
            if ((Exists == 1))
            {
                Result.Instance = ppObj;
                Result.Indicator = ppInd;
            }
            return Result;
        }

        /// <summary>
        /// Method returns array item as OraRef
        /// </summary>
        internal OraRef GetItemAsRef(int Index)
        {
            // Same flow as GetItemAsObject, but for otRef elements and an OraRef wrapper.
            CheckAlloc(true);
            if (ItemType != otRef)
                throw new EConvertError("Cannot convert type to Reference");

            IntPtr ppInd = default(IntPtr), ppObj = default(IntPtr);
            int Exists = default(int);
            int Count = default(int);

            Check(Devart.Odac.Units.OraCall.OCICollSize(FOCIEnv, FOCIError, Instance, ref Count));

            Devart.Dac.TAttribute fAttr = ObjectType[0];
            if (fAttr == null)
                Devart.Odac.Units.OraError.RaiseError("Invalid attribute name");

            if (Index >= Count)
            {
                for (int I = Count; I <= Index; I++)
                {
                    IntPtr Item;
                    if ((fAttr.DataType == otRef))
                        Item = Marshal.AllocHGlobal((fAttr.ObjectType as OraObjectType).DataSize);
                    else
                        throw new EConvertError("Cannot convert type to Reference");
                    Check(
                        Devart.Odac.Units.OraCall.OCICollAppend(FOCIEnv, FOCIError, Item, Devart.Odac.Units.OraObjects.NullIndStruct,
                            Instance));
                    if (fAttr.DataType == otRef)
                        Marshal.FreeHGlobal(Item);
                }
            }
            Marshal.WriteInt16(Indicator, 0);
            Check(Devart.Odac.Units.OraCall.OCICollGetElem(FOCIEnv, FOCIError, Instance, Index, ref Exists, ref ppObj, ref ppInd));

            OraRef Result;
            if ((FObjects != null) && (Index < FObjects.Count))
                Result = FObjects.get_Items(Index) as OraRef;
            else
                Result = null;
            if (Result == null)
            {
                if (FObjects == null)
                {
                    FObjects = new TList();
                }
                if ((ItemType == otRef))
                    Result = new OraRef(null);
                else
                    throw new EConvertError("Cannot convert type to Reference");
                Result.FOwner = this;
                Result.ObjectType = ObjectType[0].ObjectType as OraObjectType;
                Result.OCISvcCtx = FSvcCtx;
                while (Index >= FObjects.Count)
                    FObjects.Add(null);

                FObjects.set_Items(Index, Result);
            }
            if ((Exists == 1))
                Result.OCIRef = Marshal.ReadIntPtr(ppObj);
            return Result;
        }

        /// <summary>
        /// Method returns array item as OraCompressedBlob
        /// </summary>
        internal OraCompressedBlob GetItemAsLob(int Index)
        {
            // Accepts the five LOB and long item kinds and rejects everything else.
            CheckAlloc(true);
            if ((ItemType != otBlob) && (ItemType != otLongRaw) && (ItemType != otClob)
                && (ItemType != otNClob) && (ItemType != otLongVarchar))
                throw new EConvertError("Cannot convert type to Lob");

            int Result1;
            IntPtr ppInd = default(IntPtr), ppObj = default(IntPtr);
            int Exists = default(int);
            int Count = default(int);

            Check(Devart.Odac.Units.OraCall.OCICollSize(FOCIEnv, FOCIError, Instance, ref Count));

            Devart.Dac.TAttribute fAttr = ObjectType[0];
            if (fAttr == null)
                Devart.Odac.Units.OraError.RaiseError("Invalid attribute name");

            if (Index >= Count)
            {
                // Padding here goes through AppendItem, which appends zero-pointer items for these
                // kinds, rather than through allocated buffers.
                for (int I = Count; I <= Index; I++)
                    AppendItem();
            }
            Marshal.WriteInt16(Indicator, 0);
            Check(Devart.Odac.Units.OraCall.OCICollGetElem(FOCIEnv, FOCIError, Instance, Index, ref Exists, ref ppObj, ref ppInd));

            OraCompressedBlob Result;
            if ((FObjects != null) && (Index < FObjects.Count))
                Result = FObjects.get_Items(Index) as OraCompressedBlob;
            else
                Result = null;
            if (Result == null)
            {
                if (FObjects == null)
                {
                    FObjects = new TList();
                }
                // Long raw items map to a BLOB wrapper, and long varchar items map to a CLOB
                // wrapper.
                switch (ItemType)
                {
                    case otBlob:
                    case otLongRaw:
                        Result = new OraCompressedBlob(FSvcCtx);
                        Result.LobType = LobKind.ltBlob;
                        break;

                    case otClob:
                    case otLongVarchar:
                        Result = new OraCompressedBlob(FSvcCtx);
                        Result.LobType = LobKind.ltClob;
                        break;

                    case otNClob:
                        Result = new OraCompressedBlob(FSvcCtx);
                        Result.LobType = LobKind.ltNClob;
                        break;

                    default:
                        throw new EConvertError("Cannot convert type to Lob");
                }
                // The element's indicator. Only 0 makes the wrapper take the locator from ppObj
                // and read its data with ReadLob. Any other value leaves the wrapper without a
                // locator.
                Result1 = Marshal.ReadInt16(ppInd);
                if (Result1 == 0)
                {
                    Result.OCILobLocator = Marshal.ReadIntPtr(ppObj);
                    Result.ReadLob();
                }
                // The LOB is read only when the wrapper is first created. A cached wrapper is
                // returned as it stands, without reading again.
                while (Index >= FObjects.Count)
                    FObjects.Add(null);

                FObjects.set_Items(Index, Result);
            }
            return Result;
        }
}
}
