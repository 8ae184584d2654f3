/*
 * Wraps an OCI object instance and its null-indicator structure. Both pointers are kept in small
 * unmanaged cells, so OCI calls such as pin and get-indicator can write into them directly.
 * Setting a service context looks up its OCI environment handle and Unicode flag, and each OCI
 * status shown here passes through Check, which reports any nonzero status. Named attributes are
 * read and written through typed accessor pairs that delegate to GetAs/SetAs methods, and
 * per-attribute null state lives in indicators. Object operations such as lock, flush, refresh,
 * mark and copy first ensure an instance exists, creating it when AutoCreate allows. OraRef adds a
 * REF cell and pins the referenced object into the inherited instance cell.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;

namespace Devart.Odac
{
	using System;
	using System.Runtime.InteropServices;
	using Devart.Dac;
	using Elrevia.Vcl;
	[Elrevia.Delphi.TUnitName("Devart.Odac.OraObjects")]
	public partial class OraDbObject : Devart.Dac.TDBObject
	{
		/// <summary>
		/// The type whose descriptor, service context and attribute layout drive allocation and the
		/// recursive copy; it changes only through SetObjectType.
		/// </summary>
		internal OraObjectType FObjectType;
		
		/// <summary>
		/// OCI service context; a nonzero value is required by CheckSession and is used to look up
		/// FOCIEnv.
		/// </summary>
		internal IntPtr FSvcCtx;
		
		/// <summary>
		/// Environment handle read from FSvcCtx; a zero context leaves it unchanged.
		/// </summary>
		internal IntPtr FOCIEnv;
		
		/// <summary>
		/// Passed to OraError so error text is decoded for the environment's character mode; reset
		/// to false whenever the context changes.
		/// </summary>
		internal bool FUnicodeEnv;
		
		internal bool FNativeInstance;
		
		internal Elrevia.Vcl.TList FObjects;
		
		internal bool FAutoCreate;
		
		/// <summary>
		/// When set, GetIsNull and SetIsNull force allocation through CheckAlloc before touching
		/// the indicator.
		/// </summary>
		internal OraDbObject FOwner;
		
		internal IntPtr FOCIError;
		
		/// <summary>
		/// Unmanaged cell holding the instance pointer; FInstance and Instance read through it, and
		/// Pin passes the cell itself to OCIObjectPin, which fills it.
		/// </summary>
		protected internal IntPtr FInstancePtr;
		
		/// <summary>
		/// Unmanaged cell holding the indicator pointer; Pin hands it to OCIObjectGetInd to receive
		/// the indicator.
		/// </summary>
		protected internal IntPtr FIndicatorPtr;
		
		/// <summary>
		/// Once set by CacheObject, every operation that calls CheckNotCached raises instead of
		/// reaching OCI.
		/// </summary>
		protected internal bool FCached;
		
		/// <summary>
		/// Falls back to the shared error handle so later Check calls always have an error handle
		/// to report through.
		/// </summary>
		internal void SetOCISvcCtx(IntPtr Value)
		{
			if (FOCIError == System.IntPtr.Zero)
			{
				FOCIError = Devart.Odac.Units.OraCall.hOCIError;
			}
			if (Value != FSvcCtx)
			{
				// A zero context clears the Unicode flag but leaves the old FOCIEnv value in
				// place.
				FSvcCtx = Value;
				FUnicodeEnv = false;
				if (FSvcCtx != System.IntPtr.Zero)
				{
					// FOCIEnv is copied into a temporary pointer cell for OCIAttrGet1 to
					// overwrite; the finally block copies the result back even when Check raises.
					IntPtr envPtr = Devart.Dac.Units.MemUtils.OrdinalToPtr(ref FOCIEnv);
					try
					{
						Check(Odac.Units.OraCall.OCIAttrGet1(FSvcCtx, 3, envPtr, System.IntPtr.Zero, 5, FOCIError));
					}
					finally
					{
						Devart.Dac.Units.MemUtils.PtrToOrdinal(envPtr, ref FOCIEnv);
					}
					// Evaluated only after the environment is known, since the Unicode check needs
					// that handle.
					FUnicodeEnv = Odac.Units.OraCall.IsUnicodeEnv(FOCIEnv, FOCIError);
				}
			}
		}
		
		internal void SetObjectType(Devart.Odac.OraObjectType Value)
		{
			// Reassigning the same type is a no-op, so the current instance survives.
			if (!object.Equals(Value, FObjectType))
			{
				// The old instance is released before the type changes, because it was allocated
				// against the previous type.
				FreeObject(true);
				base.SetObjectType(Value);
				FObjectType = Value;
				if (Value != null)
				{
					// A non-null type brings its own session; assigning null keeps the current
					// session.
					OCISvcCtx = Value.FSvcCtx;
				}
			}
		}
		
		internal void SetInstance(IntPtr Value)
		{
			// Swapping the pointer frees the previous instance first; the FInstance property
			// setter skips this and writes the cell directly.
			if (Value != FInstance)
			{
				FreeObject(true);
				FInstance = Value;
			}
		}
		
		internal IntPtr GetFInstance()
		{
			// Reads through the cell, so the value reflects whatever OCI last wrote there.
			IntPtr result = Marshal.ReadIntPtr(FInstancePtr);
			return result;
		}
		
		internal void SetFInstance(IntPtr Value)
		{
			Marshal.WriteIntPtr(FInstancePtr, Value);
		}
		
		internal IntPtr GetFIndicator()
		{
			IntPtr result = Marshal.ReadIntPtr(FIndicatorPtr);
			return result;
		}
		
		internal void SetFIndicator(IntPtr Value)
		{
			Marshal.WriteIntPtr(FIndicatorPtr, Value);
		}
		/// <summary>
		/// Builds a date-time from the attribute's date and time parts; a null attribute gives 0.
		/// </summary>
		internal Elrevia.Delphi.TDateTime GetAsDateTime(string Name)
		{
			Elrevia.Delphi.TDateTime result;
			if (!this[Name])
			{
				Devart.Odac.OCIDate ociDate = get_AttrAsOCIDate(Name);
				result = Elrevia.Vcl.Units.SysUtils.EncodeDate((ushort)ociDate.OCIDateYYYY, ociDate.OCIDateMM, ociDate.OCIDateDD);
				Elrevia.Delphi.TDateTime time = Elrevia.Vcl.Units.SysUtils.EncodeTime(ociDate.OCIDateTime.OCITimeHH, ociDate.OCIDateTime.OCITimeMI, ociDate.OCIDateTime.OCITimeSS, (ushort)0);
				// A date before the base date encodes negative, and the time must move it further
				// from zero: date -1.0 with time 0.25 gives -1.25, not -0.75.
				if (result < 0)
					result = result - time;
				else
					result = result + time;
			}
			else
				result = 0;
			return result;
		}
		
		/// <summary>
		/// Splits the value into an OCI date. Milliseconds are decoded but not stored, so
		/// 10:15:30.750 becomes 10:15:30.
		/// </summary>
		internal void SetAsDateTime(string Name, Elrevia.Delphi.TDateTime Value)
		{
			ushort year = 0, month = 0, day = 0, hour = 0, minute = 0, second = 0, millisecond = 0;
			Elrevia.Vcl.Units.SysUtils.DecodeDate(Value, ref year, ref month, ref day);
			Elrevia.Vcl.Units.SysUtils.DecodeTime(Value, ref hour, ref minute, ref second, ref millisecond);
			Devart.Odac.OCIDate ociDate = new OCIDate();
			ociDate.OCIDateYYYY = (short)year;
			ociDate.OCIDateMM = (byte)month;
			ociDate.OCIDateDD = (byte)day;
			ociDate.OCIDateTime.OCITimeHH = (byte)hour;
			ociDate.OCIDateTime.OCITimeMI = (byte)minute;
			ociDate.OCIDateTime.OCITimeSS = (byte)second;
			set_AttrAsOCIDate(Name, ociDate);
		}
		/// <summary>
		/// Same path as the wide-string accessor, so AttrAsString and AttrAsWideString return the
		/// same text.
		/// </summary>
		internal string GetAsString(string Name)
		{
			string result = get_AttrAsWideString(Name);
			return result;
		}
		
		internal void SetAsString(string Name, [In] string Value)
		{
			set_AttrAsWideString(Name, Value);
		}
		/// <summary>
		/// Returns the attribute only if it is already an object wrapper; a mismatched or null
		/// attribute fails the type test and raises EConvertError. The four getters below follow
		/// the same pattern for their own types.
		/// </summary>
		internal Devart.Odac.OraDbObject GetAsObject(string Name)
		{
			Devart.Odac.OraDbObject result;
			Devart.Dac.TSharedObject attribute = GetComplexAttribute(Name);
			if (attribute is Devart.Odac.OraDbObject)
				result = attribute as Devart.Odac.OraDbObject;
			else
				throw new EConvertError("Cannot convert type to Object");
			return result;
		}
		
		internal Devart.Odac.OraCollection3 GetAsArray(string Name)
		{
			Devart.Odac.OraCollection3 result;
			Devart.Dac.TSharedObject attribute = GetComplexAttribute(Name);
			if (attribute is Devart.Odac.OraCollection3)
				result = attribute as Devart.Odac.OraCollection3;
			else
				throw new EConvertError("Cannot convert type to Array");
			return result;
		}
		
		internal Devart.Odac.OraCompressedBlob GetAsLob(string Name)
		{
			Devart.Odac.OraCompressedBlob result;
			Devart.Dac.TSharedObject attribute = GetComplexAttribute(Name);
			if (attribute is Devart.Odac.OraCompressedBlob)
				result = attribute as Devart.Odac.OraCompressedBlob;
			else
				throw new EConvertError("Cannot convert type to Lob");
			return result;
		}
		
		internal Devart.Odac.OciDateTime GetAsOraTimeStamp(string Name)
		{
			Devart.Odac.OciDateTime result;
			Devart.Dac.TSharedObject attribute = GetComplexAttribute(Name);
			if (attribute is Devart.Odac.OciDateTime)
				result = attribute as Devart.Odac.OciDateTime;
			else
				throw new EConvertError("Cannot convert type to TimeStamp");
			return result;
		}
		
		internal Devart.Odac.Interval2 GetAsOraInterval(string Name)
		{
			Devart.Odac.Interval2 result;
			Devart.Dac.TSharedObject attribute = GetComplexAttribute(Name);
			if (attribute is Devart.Odac.Interval2)
				result = attribute as Devart.Odac.Interval2;
			else
				throw new EConvertError("Cannot convert type to Interval");
			return result;
		}
		/// <summary>
		/// Zero is success; any other status is handed to OraError with the environment's Unicode
		/// flag and the object's error handle.
		/// </summary>
		protected internal void Check(int Status)
		{
			if (Status != 0)
				Odac.Units.OraCall.OraError(Status, FUnicodeEnv, FOCIError);
		}
		
		protected internal virtual void CheckType()
		{
			if (FObjectType == null)
				Odac.Units.OraError.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.OraConsts), "Devart.Odac.OraConsts:SNoObjectType"));
		}
		
		protected internal void CheckSession()
		{
			if (FSvcCtx == System.IntPtr.Zero)
				Odac.Units.OraError.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.OraConsts), "Devart.Odac.OraConsts:SNoOCISvcCtx"));
		}
		
		/// <summary>
		/// Runs when either pointer is missing. AutoCreate may allocate, but only a missing
		/// instance raises, so an instance without an indicator passes.
		/// </summary>
		protected internal void CheckAlloc([DefaultParameterValue(true)] bool RaiseException)
		{
			if (FInstance == System.IntPtr.Zero || FIndicator == System.IntPtr.Zero)
			{
				if (FAutoCreate)
					AllocObject();
				if (RaiseException && FInstance == System.IntPtr.Zero)
					Odac.Units.OraError.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.OraConsts), "Devart.Odac.OraConsts:SObjectNotAllocated"));
			}
		}
		
		protected internal void CheckNotCached()
		{
			if (FCached)
				Odac.Units.OraError.RaiseError(Elrevia.Delphi.Units.System.LoadResString(typeof(Devart.Odac.Units.OraConsts), "Devart.Odac.OraConsts:SObjectIsCached"));
		}
		/// <summary>
		/// GetAttribute supplies the attribute's indicator value; any nonzero value counts as null.
		/// </summary>
		protected internal override bool GetAttrIsNull([In] string Name)
		{
			bool result;
			IntPtr attrValue = default(IntPtr), indicator = default(IntPtr);
			short indicatorValue = 0;
			GetAttribute(Name, ref attrValue, ref indicatorValue, ref indicator, false, false);
			result = indicatorValue != 0;
			return result;
		}
		
		protected internal void SetAttrIsNull([In] string Name, bool Value)
		{
			IntPtr attrValue = default(IntPtr), indicator = default(IntPtr);
			short indicatorValue = 0;
			// Marking null writes -1 into the attribute's indicator, and does nothing if none is
			// found.
			if (Value)
			{
				GetAttribute(Name, ref attrValue, ref indicatorValue, ref indicator, false, false);
				if (indicator != System.IntPtr.Zero)
					Marshal.WriteInt16(indicator, -1);
			}
			else
				GetAttribute(Name, ref attrValue, ref indicatorValue, ref indicator, true, true);
		}
		
		protected internal virtual bool GetIsNull()
		{
			bool result;
			// For type code 58, nullness depends only on whether an instance pointer exists, and
			// the indicator is ignored.
			if (ObjectType != null && ObjectType.FTypeCode == 58)
				result = FInstance == System.IntPtr.Zero;
			else
			{
				if (ObjectType != null)
				{
					// Forces allocation only when the object is owned or already has an instance;
					// otherwise an unallocated object just reports null.
					if (FOwner != null || FInstance != System.IntPtr.Zero)
						CheckAlloc(true);
				}
				if (FIndicator != System.IntPtr.Zero)
				{
					// The indicator's first 16-bit value is the object-level null flag; no
					// indicator means null.
					short indicatorValue = Marshal.ReadInt16(FIndicator);
					result = indicatorValue != 0;
				}
				else
					result = true;
			}
			return result;
		}
		
		protected internal virtual void SetIsNull(bool Value)
		{
			// Owned objects are allocated first so the indicator exists to be written.
			if (FOwner != null)
				CheckAlloc(true);
			// Without an indicator, the request is silently dropped.
			if (FIndicator != System.IntPtr.Zero)
			{
				if (Value)
					Marshal.WriteInt16(FIndicator, -1);
				else
					Marshal.WriteInt16(FIndicator, 0);
			}
		}
		protected internal virtual IntPtr GetIndicatorPtr()
		{
			IntPtr result = FIndicatorPtr;
			return result;
		}
		
		/// <summary>
		/// Creates a new REF of this object's type with OCIObjectNew, then points it at the current
		/// instance; the new REF pointer is returned to the caller.
		/// </summary>
		protected internal virtual IntPtr GetOCIRef()
		{
			IntPtr result = System.IntPtr.Zero;
			CheckAlloc(true);
			Check(Odac.Units.OraCall.OCIObjectNew(FOCIEnv, FOCIError, FSvcCtx, 110, FObjectType.hType, System.IntPtr.Zero, 8, 1, ref result));
			Check(Odac.Units.OraCall.OCIObjectGetObjectRef(FOCIEnv, FOCIError, FInstance, result));
			return result;
		}
		
		protected internal IntPtr FInstance
		{
			get
			{
				IntPtr result;
				result = GetFInstance();
				return result;
			}
			set
			{
				SetFInstance(value);
			}
		}
		
		protected internal IntPtr FIndicator
		{
			get
			{
				IntPtr result;
				result = GetFIndicator();
				return result;
			}
			set
			{
				SetFIndicator(value);
			}
		}
		/// <summary>
		/// The two cells are allocated and zeroed before SetObjectType, because the FInstance and
		/// FIndicator accessors dereference them. AutoCreate is turned on afterward, so it is
		/// already set by the time callers use the object.
		/// </summary>
		public unsafe OraDbObject([DefaultParameterValue(null)] Devart.Odac.OraObjectType ObjectType)
		{
			FOCIError = Devart.Odac.Units.OraCall.hOCIError;
			FInstancePtr = Marshal.AllocHGlobal(sizeof(IntPtr));
			Marshal.WriteIntPtr(FInstancePtr, System.IntPtr.Zero);
			FIndicatorPtr = Marshal.AllocHGlobal(sizeof(IntPtr));
			Marshal.WriteIntPtr(FIndicatorPtr, System.IntPtr.Zero);
			SetObjectType(ObjectType);
			FAutoCreate = true;
		}
		
		/// <summary>
		/// Sets the session first, so allocation runs against the new context and environment.
		/// </summary>
		public void AllocObject(IntPtr SvcCtx)
		{
			OCISvcCtx = SvcCtx;
			AllocObject();
		}
		
		public virtual void AllocObject(IntPtr SvcCtx, string TypeName)
		{
			OCISvcCtx = SvcCtx;
			AllocObject(TypeName);
		}
		
		/// <summary>
		/// Clears the type through SetObjectType, which frees the instance.
		/// </summary>
		public override void Disconnect()
		{
			ObjectType = null;
		}
		
		public void CreateObject(IntPtr SvcCtx, string TypeName)
		{
			AllocObject(SvcCtx, TypeName);
		}
		
		public void CacheObject()
		{
			FCached = true;
		}
		
		/// <summary>
		/// This and the following state operations all require an allocated, non-cached instance
		/// before calling into OCI.
		/// </summary>
		public void Lock()
		{
			CheckAlloc(true);
			CheckNotCached();
			Check(Odac.Units.OraCall.OCIObjectLock(FOCIEnv, FOCIError, FInstance));
		}
		
		public void Flush()
		{
			CheckAlloc(true);
			CheckNotCached();
			Check(Odac.Units.OraCall.OCIObjectFlush(FOCIEnv, FOCIError, FInstance));
		}
		
		public void Refresh()
		{
			CheckAlloc(true);
			CheckNotCached();
			Check(Odac.Units.OraCall.OCIObjectRefresh(FOCIEnv, FOCIError, FInstance));
		}
		
		public void MarkDelete()
		{
			CheckAlloc(true);
			CheckNotCached();
			Check(Odac.Units.OraCall.OCIObjectMarkDelete(FOCIEnv, FOCIError, FInstance));
		}
		
		public void MarkUpdate()
		{
			CheckAlloc(true);
			CheckNotCached();
			Check(Odac.Units.OraCall.OCIObjectMarkUpdate(FOCIEnv, FOCIError, FInstance));
		}
		
		public void Unmark()
		{
			CheckAlloc(true);
			CheckNotCached();
			Check(Odac.Units.OraCall.OCIObjectUnmark(FOCIEnv, FOCIError, FInstance));
		}
		
		/// <summary>
		/// OCI reports existence through an int flag; only 1 counts as true.
		/// </summary>
		public bool Exists()
		{
			bool result;
			int exists = 0;
			CheckAlloc(true);
			CheckNotCached();
			Check(Odac.Units.OraCall.OCIObjectExists(FOCIEnv, FOCIError, FInstance, ref exists));
			result = exists == 1;
			return result;
		}
		
		public bool IsLocked()
		{
			bool result;
			int locked = 0;
			CheckAlloc(true);
			CheckNotCached();
			Check(Odac.Units.OraCall.OCIObjectIsLocked(FOCIEnv, FOCIError, FInstance, ref locked));
			result = locked == 1;
			return result;
		}
		
		/// <summary>
		/// Unlike the other state queries, this one skips CheckNotCached, so it still works on a
		/// cached object.
		/// </summary>
		public bool IsDirty()
		{
			bool result;
			int dirty = 0;
			CheckAlloc(true);
			Check(Odac.Units.OraCall.OCIObjectIsDirty(FOCIEnv, FOCIError, FInstance, ref dirty));
			result = dirty == 1;
			return result;
		}
		
		/// <summary>
		/// Copies the source into this object's instance with OCIObjectCopy. A source without an
		/// instance leaves this object unchanged.
		/// </summary>
		public virtual void Assign(Devart.Odac.OraDbObject Source)
		{
			CheckSession();
			CheckAlloc(true);
			if (Source.Instance != System.IntPtr.Zero)
			{
				Check(Odac.Units.OraCall.OCIObjectCopy(FOCIEnv, FOCIError, FSvcCtx, Source.Instance, Source.Indicator, Instance, Indicator, FObjectType.hType, 10, 0));
				// For OCI version 9000 and above, a recursive pass follows the copy and walks
				// embedded objects and nested tables.
				if (Odac.Units.OraCall.OCIVersion >= 9000)
					OraObjectAssign(Source.Instance, Instance, ObjectType);
			}
		}
		
		/// <summary>
		/// Walks every attribute of OType that has an object type and recurses into nested data;
		/// other attributes are left alone.
		/// </summary>
		public void OraObjectAssign(IntPtr Source, IntPtr Dest, Devart.Odac.OraObjectType OType)
		{
			if (Source != System.IntPtr.Zero && Dest != System.IntPtr.Zero)
			{
				Devart.Dac.TAttribute attribute;
				for (int index = 0; index < OType.AttributeCount; index++)
				{
					attribute = OType[index];
					if (attribute.ObjectType != null)
					{
						switch (attribute.DataType)
						{
							case 15:
								// Final object types sit inline at the attribute offset, so the
								// address is offset-based. Non-final ones are reached by reading a
								// pointer stored at that offset.
								if ((attribute.ObjectType as Devart.Odac.OraObjectType).FFinal)
								{
									OraObjectAssign(Devart.Dac.Units.MemUtils.PtrOffset(Source, attribute.Offset), Devart.Dac.Units.MemUtils.PtrOffset(Dest, attribute.Offset), attribute.ObjectType as Devart.Odac.OraObjectType);
								}
								else
								{
									OraObjectAssign(Marshal.ReadIntPtr(Source, attribute.Offset), Marshal.ReadIntPtr(Dest, attribute.Offset), attribute.ObjectType as Devart.Odac.OraObjectType);
								}
								break;
							case 18:
								// Nested-table attributes hold a pointer at the offset, and that
								// pointer is passed to NestTableAssign.
								NestTableAssign(Marshal.ReadIntPtr(Source, attribute.Offset), Marshal.ReadIntPtr(Dest, attribute.Offset), attribute.ObjectType as Devart.Odac.OraObjectType);
								break;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Copies elements one by one when the collection's first element type is 15, 17 or 18; any
		/// other type copies nothing.
		/// </summary>
		public void NestTableAssign(IntPtr Source, IntPtr Dest, Devart.Odac.OraObjectType OType)
		{
			if (Source != System.IntPtr.Zero && Dest != System.IntPtr.Zero)
			{
				Devart.Dac.TAttribute attribute;
				int exists, destExists;
				int size = 0;
				IntPtr destElem = default(IntPtr), elem = default(IntPtr), elemInd = default(IntPtr);
				switch (OType[0].DataType)
				{
					case 15:
					case 17:
					case 18:
					{
						exists = 1;
						Check(Odac.Units.OraCall.OCITableSize(FOCIEnv, Devart.Odac.Units.OraCall.hOCIError, Source, ref size));
						for (int index = 1; index <= size; index++)
						{
							Check(Odac.Units.OraCall.OCICollGetElem(FOCIEnv, Devart.Odac.Units.OraCall.hOCIError, Source, index - 1, ref exists, ref elem, ref elemInd));
							// Stops at the first missing element, so elements after a gap are not
							// copied.
							if (exists != 1)
							{
								break;
							}
							Check(Odac.Units.OraCall.OCICollAssignElem(FOCIEnv, Devart.Odac.Units.OraCall.hOCIError, index - 1, elem, elemInd, Dest));
							destExists = 1;
							// Fetches the element just assigned in the destination, so embedded
							// objects can be copied into the right address.
							Check(Odac.Units.OraCall.OCICollGetElem(FOCIEnv, Devart.Odac.Units.OraCall.hOCIError, Dest, index - 1, ref destExists, ref destElem, ref elemInd));
							for (int attrIndex = 0; attrIndex < OType.AttributeCount; attrIndex++)
							{
								attribute = OType[attrIndex];
								if (attribute.DataType == 15)
								{
									OraObjectAssign(Devart.Dac.Units.MemUtils.PtrOffset(elem, attribute.Offset), Devart.Dac.Units.MemUtils.PtrOffset(destElem, attribute.Offset), attribute.ObjectType as Devart.Odac.OraObjectType);
								}
							}
						}
						break;
					}
				}
			}
		}
		/// <summary>
		/// Exposed under the name AttrIsNull; it reads and writes per-attribute null state.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("AttrIsNull")]
		[Browsable(false)]
		public bool this[[In] string Name]
		{
			get
			{
				bool result;
				result = GetAttrIsNull(Name);
				return result;
			}
			set
			{
				SetAttrIsNull(Name, value);
			}
		}
		[System.Runtime.CompilerServices.SpecialName]public Devart.Odac.OCIDate get_AttrAsOCIDate(string Name)
		{
			Devart.Odac.OCIDate result;
			result = GetAsOCIDate(Name);
			return result;
		}
		[System.Runtime.CompilerServices.SpecialName]public void set_AttrAsOCIDate(string Name, Devart.Odac.OCIDate Value)
		{
			SetAsOCIDate(Name, Value);
		}
		[System.Runtime.CompilerServices.SpecialName]public Devart.Odac.OCINumber get_AttrAsOCINumber(string Name)
		{
			Devart.Odac.OCINumber result = default(Devart.Odac.OCINumber);
			// The value is initialized, then replaced by GetAsOCINumber's result, and CloneBuffer
			// runs on it before it is returned.
			result.__Initialize__();
			result = GetAsOCINumber(Name);
			result.CloneBuffer();
			return result;
		}
		[System.Runtime.CompilerServices.SpecialName]public void set_AttrAsOCINumber(string Name, [In] Devart.Odac.OCINumber Value)
		{
			SetAsOCINumber(Name, Value);
		}
		[System.Runtime.CompilerServices.SpecialName]public IntPtr get_AttrAsOCIString(string Name)
		{
			IntPtr result;
			result = GetAsOCIString(Name);
			return result;
		}
		[System.Runtime.CompilerServices.SpecialName]public void set_AttrAsOCIString(string Name, IntPtr Value)
		{
			SetAsOCIString(Name, Value);
		}
		[System.Runtime.CompilerServices.SpecialName]public Elrevia.Delphi.TDateTime get_AttrAsDateTime(string Name)
		{
			Elrevia.Delphi.TDateTime result;
			result = GetAsDateTime(Name);
			return result;
		}
		[System.Runtime.CompilerServices.SpecialName]public void set_AttrAsDateTime(string Name, Elrevia.Delphi.TDateTime Value)
		{
			SetAsDateTime(Name, Value);
		}
		[System.Runtime.CompilerServices.SpecialName]public double get_AttrAsFloat(string Name)
		{
			double result;
			result = GetAsFloat(Name);
			return result;
		}
		[System.Runtime.CompilerServices.SpecialName]public void set_AttrAsFloat(string Name, double Value)
		{
			SetAsFloat(Name, Value);
		}
		[System.Runtime.CompilerServices.SpecialName]public int get_AttrAsInteger(string Name)
		{
			int result;
			result = GetAsInteger(Name);
			return result;
		}
		[System.Runtime.CompilerServices.SpecialName]public void set_AttrAsInteger(string Name, int Value)
		{
			SetAsInteger(Name, Value);
		}
		[System.Runtime.CompilerServices.SpecialName]public long get_AttrAsLargeInt(string Name)
		{
			long result;
			result = GetAsLargeInt(Name);
			return result;
		}
		[System.Runtime.CompilerServices.SpecialName]public void set_AttrAsLargeInt(string Name, long Value)
		{
			SetAsLargeInt(Name, Value);
		}
		[System.Runtime.CompilerServices.SpecialName]public string get_AttrAsString(string Name)
		{
			string result;
			result = GetAsString(Name);
			return result;
		}
		[System.Runtime.CompilerServices.SpecialName]public void set_AttrAsString(string Name, [In] string Value)
		{
			SetAsString(Name, Value);
		}
		[System.Runtime.CompilerServices.SpecialName]public Elrevia.Delphi.AnsiString get_AttrAsAnsiString(string Name)
		{
			Elrevia.Delphi.AnsiString result;
			result = GetAsAnsiString(Name);
			return result;
		}
		[System.Runtime.CompilerServices.SpecialName]public void set_AttrAsAnsiString(string Name, [In] Elrevia.Delphi.AnsiString Value)
		{
			SetAsAnsiString(Name, Value);
		}
		[System.Runtime.CompilerServices.SpecialName]public string get_AttrAsWideString(string Name)
		{
			string result;
			result = GetAsWideString(Name);
			return result;
		}
		[System.Runtime.CompilerServices.SpecialName]public void set_AttrAsWideString(string Name, [In] string Value)
		{
			SetAsWideString(Name, Value);
		}
		[System.Runtime.CompilerServices.SpecialName]public Devart.Odac.OraDbObject get_AttrAsObject(string Name)
		{
			Devart.Odac.OraDbObject result;
			result = GetAsObject(Name);
			return result;
		}
		[System.Runtime.CompilerServices.SpecialName]public Devart.Odac.OraCollection3 get_AttrAsArray(string Name)
		{
			Devart.Odac.OraCollection3 result;
			result = GetAsArray(Name);
			return result;
		}
		[System.Runtime.CompilerServices.SpecialName]public Devart.Odac.OraCompressedBlob get_AttrAsLob(string Name)
		{
			Devart.Odac.OraCompressedBlob result;
			result = GetAsLob(Name);
			return result;
		}
		[System.Runtime.CompilerServices.SpecialName]public Devart.Odac.OciDateTime get_AttrAsTimeStamp(string Name)
		{
			Devart.Odac.OciDateTime result;
			result = GetAsOraTimeStamp(Name);
			return result;
		}
		[System.Runtime.CompilerServices.SpecialName]public Devart.Odac.Interval2 get_AttrAsInterval(string Name)
		{
			Devart.Odac.Interval2 result;
			result = GetAsOraInterval(Name);
			return result;
		}
		
		[Browsable(false)]
		public virtual Devart.Odac.OraObjectType ObjectType
		{
			get
			{
				Devart.Odac.OraObjectType result;
				result = FObjectType;
				return result;
			}
			set
			{
				SetObjectType(value);
			}
		}
		
		[Browsable(false)]
		public IntPtr OCISvcCtx
		{
			get
			{
				IntPtr result;
				result = FSvcCtx;
				return result;
			}
			set
			{
				SetOCISvcCtx(value);
			}
		}
		
		[Browsable(false)]
		public IntPtr OCIError
		{
			get
			{
				IntPtr result;
				result = FOCIError;
				return result;
			}
			set
			{
				FOCIError = value;
			}
		}
		
		/// <summary>
		/// The setter goes through SetInstance, which frees any previous instance; the Indicator
		/// setter below writes the cell directly without freeing anything.
		/// </summary>
		[Browsable(false)]
		public IntPtr Instance
		{
			get
			{
				IntPtr result;
				result = GetFInstance();
				return result;
			}
			set
			{
				SetInstance(value);
			}
		}
		
		[Browsable(false)]
		public IntPtr Indicator
		{
			get
			{
				IntPtr result;
				result = GetFIndicator();
				return result;
			}
			set
			{
				SetFIndicator(value);
			}
		}
		
		[Browsable(false)]
		public IntPtr InstancePtr
		{
			get
			{
				IntPtr result;
				result = FInstancePtr;
				return result;
			}
		}
		
		/// <summary>
		/// Routed through the virtual GetIndicatorPtr, unlike InstancePtr, which returns its field
		/// directly.
		/// </summary>
		[Browsable(false)]
		public IntPtr IndicatorPtr
		{
			get
			{
				IntPtr result;
				result = GetIndicatorPtr();
				return result;
			}
		}
		
		[Browsable(false)]
		public bool IsNull
		{
			get
			{
				bool result;
				result = GetIsNull();
				return result;
			}
			set
			{
				SetIsNull(value);
			}
		}
		
		[Browsable(false)]
		public bool AutoCreate
		{
			get
			{
				bool result;
				result = FAutoCreate;
				return result;
			}
			set
			{
				FAutoCreate = value;
			}
		}
		
		[Browsable(false)]
		public bool NativeInstance
		{
			get
			{
				bool result;
				result = FNativeInstance;
				return result;
			}
			set
			{
				FNativeInstance = value;
			}
		}
		/// <summary>
		/// Runs the unit type's class constructor before any instance of this class is used.
		/// </summary>
		static OraDbObject()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraObjects).TypeHandle);
		}
	}
	/// <summary>
	/// A REF wrapper: the REF pointer lives in its own unmanaged cell, Pin loads the referenced
	/// object into the inherited instance cell, and the REF counts as null when it is absent, null
	/// in OCI, or failed to pin.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Devart.Odac.OraObjects")]
	public class OraRef : Devart.Odac.OraDbObject
	{
		/// <summary>
		/// Set when pinning fails, and cleared when the REF changes or is cleared; while set,
		/// IsNull reports true.
		/// </summary>
		internal bool InvalidObject;
		
		protected internal IntPtr FpOCIRef;
		
		internal IntPtr GethOCIRef()
		{
			IntPtr result = Marshal.ReadIntPtr(FpOCIRef);
			return result;
		}
		
		internal void SethOCIRef(IntPtr Value)
		{
			Marshal.WriteIntPtr(FpOCIRef, Value);
		}
		
		/// <summary>
		/// A new REF releases the currently pinned object and clears the invalid flag; assigning
		/// the same pointer does nothing.
		/// </summary>
		internal void SetOCIRef(IntPtr Value)
		{
			if (Value != FOCIRef)
			{
				FreeObject(true);
				FOCIRef = Value;
				InvalidObject = false;
			}
		}
		
		internal IntPtr GetOCIRefPtr()
		{
			IntPtr result = FpOCIRef;
			return result;
		}
		protected internal override bool GetIsNull()
		{
			bool result;
			// Null when there is no REF, when OCI reports the REF as null, or when the last pin
			// failed.
			if (FOCIRef != System.IntPtr.Zero)
				result = !RefIsNull() && !InvalidObject ? false : true;
			else
				result = true;
			return result;
		}
		
		protected internal override void SetIsNull(bool Value)
		{
			// Only true has an effect, clearing the REF; false is ignored.
			if (Value)
			{
				Clear();
			}
		}
		
		protected internal string GetAsHex()
		{
			string result;
			if (FOCIRef != System.IntPtr.Zero)
			{
				// The buffer holds 1000 bytes; OCIRefToHex updates bufferSize to the length it
				// wrote, and that length bounds the string read back.
				uint bufferSize = 1000;
				IntPtr buffer = Marshal.AllocHGlobal((int)bufferSize);
				try
				{
					Check(Odac.Units.OraCall.OCIRefToHex(FOCIEnv, FOCIError, FOCIRef, buffer, ref bufferSize));
					result = Marshal.PtrToStringAnsi(buffer, (int)bufferSize);
				}
				finally
				{
					Marshal.FreeHGlobal(buffer);
				}
			}
			else
				result = "";
			return result;
		}
		
		protected internal IntPtr FOCIRef
		{
			get
			{
				IntPtr result;
				result = GethOCIRef();
				return result;
			}
			set
			{
				SethOCIRef(value);
			}
		}
		/// <summary>
		/// Allocates and zeroes the REF cell, so FOCIRef reads zero until a REF is assigned.
		/// </summary>
		public unsafe OraRef(Devart.Odac.OraObjectType ObjectType) : base(ObjectType)
		{
			FpOCIRef = Marshal.AllocHGlobal(sizeof(IntPtr));
			Marshal.WriteIntPtr(FpOCIRef, System.IntPtr.Zero);
		}
		
		public override void Dispose()
		{
			// Guarded so the REF cell is freed once, even if Dispose is called again.
			if (!Disposed_)
			{
				Marshal.FreeHGlobal(FpOCIRef);
				base.Dispose();
				Disposed_ = true;
			}
		}
		
		public void Pin()
		{
			// Pinning when an instance is already present triggers an assertion failure.
			if (FInstance != System.IntPtr.Zero)
				Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraObjects.pas", 3110);
			if (IsNull)
				Odac.Units.OraError.RaiseError("OCIRef is not assigned");
			if (FInstance == System.IntPtr.Zero)
			{
				// OCIObjectPin writes the pinned object straight into the instance cell. On
				// failure, the object is marked invalid and no error is raised, so callers see the
				// failure only through IsNull.
				int status = Odac.Units.OraCall.OCIObjectPin(FOCIEnv, FOCIError, FOCIRef, System.IntPtr.Zero, 3, 10, 1, FInstancePtr);
				if (status != 0)
				{
					InvalidObject = true;
					return;
				}
			}
			// The indicator is fetched only if it is missing, and is written into the indicator
			// cell.
			if (FIndicator == System.IntPtr.Zero)
			{
				Check(Odac.Units.OraCall.OCIObjectGetInd(FOCIEnv, FOCIError, FInstance, FIndicatorPtr));
			}
		}
		
		public void Unpin()
		{
			FreeObject(true);
		}
		
		public bool RefIsNull()
		{
			bool result;
			// OCI returns 1 for a null REF; this is called even when the cell is zero, so
			// GetIsNull checks the cell first.
			result = Odac.Units.OraCall.OCIRefIsNull(FOCIEnv, FOCIRef) == 1;
			return result;
		}
		
		public void Clear()
		{
			if (FOCIRef != System.IntPtr.Zero)
			{
				// Writes zero into the cell directly rather than through SetOCIRef, so any pinned
				// instance is not freed here.
				Check(Odac.Units.OraCall.OCIRefClear(FOCIEnv, FOCIRef));
				FOCIRef = System.IntPtr.Zero;
				InvalidObject = false;
			}
		}
		
		[Browsable(false)]
		public IntPtr OCIRef
		{
			get
			{
				IntPtr result;
				result = GethOCIRef();
				return result;
			}
			set
			{
				SetOCIRef(value);
			}
		}
		
		[Browsable(false)]
		public IntPtr OCIRefPtr
		{
			get
			{
				IntPtr result;
				result = GetOCIRefPtr();
				return result;
			}
		}
		
		[Browsable(false)]
		public string AsHex
		{
			get
			{
				string result;
				result = GetAsHex();
				return result;
			}
		}
		static OraRef()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraObjects).TypeHandle);
		}
	}
}
