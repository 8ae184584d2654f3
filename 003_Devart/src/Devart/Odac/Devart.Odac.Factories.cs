/*
 * Gives each of these classes a class reference. Every nested factory keeps one singleton in
 * Instance, created by its static constructor, and then forces the described class's own static
 * constructor. FInstanceTypeHandle records the type the reference stands for, and FClassParent,
 * where it is set, points to the parent class reference's singleton. Three factories build their
 * object from a native change-descriptor pointer. The nested-table and REF factories answer their
 * field-type questions by asking OraRecordSet's classifier.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Devart.Odac
{
	// Class references (metaclasses) that these classes' files use but do not declare.

	public partial class OraCallException
	{
		[CLSCompliant(false), ComVisible(false)]
		public class OraCallExceptionFactory : ClassReference
		{
			/// <summary>
			/// Assigned by the static constructor, so it is set before any code can reach it
			/// through the class.
			/// </summary>
			public static OraCallExceptionFactory Instance;

			public OraCallExceptionFactory()
			{
				FInstanceTypeHandle = typeof(OraCallException).TypeHandle;
			}

			static OraCallExceptionFactory()
			{
				Instance = new OraCallExceptionFactory();
				// OraCallException's static constructor runs only after the singleton exists.
				RuntimeHelpers.RunClassConstructor(typeof(OraCallException).TypeHandle);
			}
		}
	}

	public partial class EOCIInitError
	{
		[CLSCompliant(false), ComVisible(false)]
		public class EOCIInitErrorFactory : ClassReference
		{
			public static EOCIInitErrorFactory Instance;

			public EOCIInitErrorFactory()
			{
				FInstanceTypeHandle = typeof(EOCIInitError).TypeHandle;
			}

			static EOCIInitErrorFactory()
			{
				Instance = new EOCIInitErrorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(EOCIInitError).TypeHandle);
			}
		}
	}

	public partial class OraChangeDescriptor
	{
		[CLSCompliant(false), ComVisible(false)]
		public class OraChangeDescriptorFactory : ClassReference
		{
			public static OraChangeDescriptorFactory Instance;

			public OraChangeDescriptorFactory()
			{
				FInstanceTypeHandle = typeof(OraChangeDescriptor).TypeHandle;
			}

			static OraChangeDescriptorFactory()
			{
				Instance = new OraChangeDescriptorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(OraChangeDescriptor).TypeHandle);
			}

			/// <summary>
			/// Hands the native pointer straight to the constructor; this method does not check it
			/// for IntPtr.Zero.
			/// </summary>
			public virtual object CreateInstance(IntPtr ChangeDescriptor)
			{
				return new OraChangeDescriptor(ChangeDescriptor);
			}
		}
	}

	public partial class TNotifyRowChange
	{
		[CLSCompliant(false), ComVisible(false)]
		public class RowChangeClassRef : ClassReference
		{
			public static RowChangeClassRef Instance;

			public RowChangeClassRef()
			{
				FInstanceTypeHandle = typeof(TNotifyRowChange).TypeHandle;
			}

			static RowChangeClassRef()
			{
				Instance = new RowChangeClassRef();
				RuntimeHelpers.RunClassConstructor(typeof(TNotifyRowChange).TypeHandle);
			}

			/// <summary>
			/// Same pattern as the change-descriptor factory: the pointer goes unchanged to
			/// TNotifyRowChange's constructor.
			/// </summary>
			public virtual object CreateInstance(IntPtr ChangeDescriptor)
			{
				return new TNotifyRowChange(ChangeDescriptor);
			}
		}
	}

	public partial class TNotifyChange
	{
		[CLSCompliant(false), ComVisible(false)]
		public class ChangeClassRef : ClassReference
		{
			public static ChangeClassRef Instance;

			public ChangeClassRef()
			{
				FInstanceTypeHandle = typeof(TNotifyChange).TypeHandle;
			}

			static ChangeClassRef()
			{
				Instance = new ChangeClassRef();
				RuntimeHelpers.RunClassConstructor(typeof(TNotifyChange).TypeHandle);
			}

			/// <summary>
			/// Builds a TNotifyChange from the raw descriptor pointer, with no checks here.
			/// </summary>
			public virtual object CreateInstance(IntPtr ChangeDescriptor)
			{
				return new TNotifyChange(ChangeDescriptor);
			}
		}
	}

	internal partial class DelphiObjectBase
	{
		[CLSCompliant(false), ComVisible(false)]
		public class ObjectSelf : ClassReference
		{
			public static ObjectSelf Instance;

			public ObjectSelf()
			{
				FInstanceTypeHandle = typeof(DelphiObjectBase).TypeHandle;
			}

			static ObjectSelf()
			{
				Instance = new ObjectSelf();
				RuntimeHelpers.RunClassConstructor(typeof(DelphiObjectBase).TypeHandle);
			}

			/// <summary>
			/// Builds a DelphiObjectBase with no arguments.
			/// </summary>
			public virtual object CreateInstance()
			{
				return new DelphiObjectBase();
			}
		}
	}
}

namespace Devart.Odac
{
	public partial class OraCompressedBlob
	{
		[CLSCompliant(false), ComVisible(false)]
		public class OraCompressedBlobFactory : Devart.Dac.TCompressedBlob.CompressedBlobFactory
		{
			public static new OraCompressedBlobFactory Instance;

			public OraCompressedBlobFactory()
			{
				FInstanceTypeHandle = typeof(OraCompressedBlob).TypeHandle;
				// The parent is the shared compressed-blob class reference, so this reference sits
				// below it in the chain.
				FClassParent = Devart.Dac.TCompressedBlob.CompressedBlobFactory.Instance;
			}

			static OraCompressedBlobFactory()
			{
				Instance = new OraCompressedBlobFactory();
				RuntimeHelpers.RunClassConstructor(typeof(OraCompressedBlob).TypeHandle);
			}
		}
	}

	public partial class NestedTableData
	{
		/// <summary>Class reference of the nested table's data: Oracle field types, as OraRecordSet classifies them.</summary>
		[CLSCompliant(false), ComVisible(false)]
		public class FieldTypeHelper : Devart.Dac.TData.DataFactory
		{
			public static new FieldTypeHelper Instance;

			public FieldTypeHelper()
			{
				FInstanceTypeHandle = typeof(NestedTableData).TypeHandle;
				// The parent is the base data class reference, while the classification below
				// comes from OraRecordSet's classifier.
				FClassParent = Devart.Dac.TData.DataFactory.Instance;
			}

			static FieldTypeHelper()
			{
				Instance = new FieldTypeHelper();
				RuntimeHelpers.RunClassConstructor(typeof(NestedTableData).TypeHandle);
			}

			public override bool IsBlobFieldType(ushort DataType)
			{
				// Reading FieldTypeClassifier.Instance runs that classifier's static constructor
				// on first use, so nested tables and record sets agree on which codes count as
				// blob.
				return OraRecordSet.FieldTypeClassifier.Instance.IsBlobFieldType(DataType);
			}

			public override bool IsComplexFieldType(ushort DataType)
			{
				// That classifier also treats every blob code as complex, so any code that is true
				// for blob here is true for complex as well.
				return OraRecordSet.FieldTypeClassifier.Instance.IsComplexFieldType(DataType);
			}
		}
	}

	public partial class TRefData
	{
		/// <summary>Class reference of a REF's data: Oracle field types, as OraRecordSet classifies them.</summary>
		[CLSCompliant(false), ComVisible(false)]
		public class BlobFieldTypes : Devart.Dac.TData.DataFactory
		{
			public static new BlobFieldTypes Instance;

			public BlobFieldTypes()
			{
				FInstanceTypeHandle = typeof(TRefData).TypeHandle;
				FClassParent = Devart.Dac.TData.DataFactory.Instance;
			}

			static BlobFieldTypes()
			{
				Instance = new BlobFieldTypes();
				RuntimeHelpers.RunClassConstructor(typeof(TRefData).TypeHandle);
			}

			public override bool IsBlobFieldType(ushort DataType)
			{
				// REF data uses the same classifier as nested tables, so both give the same
				// answers for the same code.
				return OraRecordSet.FieldTypeClassifier.Instance.IsBlobFieldType(DataType);
			}

			public override bool IsComplexFieldType(ushort DataType)
			{
				return OraRecordSet.FieldTypeClassifier.Instance.IsComplexFieldType(DataType);
			}
		}
	}
}
