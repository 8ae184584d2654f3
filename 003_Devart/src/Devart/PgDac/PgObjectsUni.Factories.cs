/*
 * Builds a parallel hierarchy of factory objects, one nested in each PostgreSQL object class here,
 * that can create instances of the outer class. Each factory's static constructor creates a single
 * shared instance of the factory and stores it in a public static field. It then forces the outer
 * class's static constructor to run. Most instance constructors record the outer type's handle and
 * set FClassParent to the parent factory's singleton. The factory chain therefore mirrors the
 * class chain: shapes sit under the geometric factory, and row, row type, attribute and ref cursor
 * sit under their library bases. CreateInstance returns a fresh object of the outer type on every
 * call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Devart.Dac;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Devart.PgDac
{
    #pragma warning disable 1591

    [TUnitName("Devart.PgDac.PgObjectsUni")]
    public partial class TPgGeometric : TSharedObject
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgGeometricFactory : TSharedObject.SharedObjectFactory
		{
			/// <summary>
			/// Shared geometric factory, copied into FClassParent by the point, points-array and
			/// circle factories.
			/// </summary>
			public static PgGeometricFactory GeometricTypeInfo;
			public PgGeometricFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPgGeometric).TypeHandle;
				// Reading SharedObjectTypeInfo first runs the base factory's type initializer if
				// needed, so the link points at that singleton.
				FClassParent = TSharedObject.SharedObjectFactory.SharedObjectTypeInfo;
			}
			
			static PgGeometricFactory()
			{
				GeometricTypeInfo = new TPgGeometric.PgGeometricFactory();
				// The singleton is assigned before the outer class's static constructor is forced
				// to run, so code in that constructor that reads GeometricTypeInfo already finds
				// it set. Every factory in this document uses the same order.
				RuntimeHelpers.RunClassConstructor(typeof(TPgGeometric).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				// This is the only factory here that goes through reflection. Passing true for
				// nonPublic lets Activator use a non-public parameterless constructor of
				// TPgGeometric.
				object result = System.Activator.CreateInstance(typeof(TPgGeometric), true);
				return result;
			}
		}
	}

	[TUnitName("Devart.PgDac.PgObjectsUni")]
    public partial class TPgPoint : TPgGeometric
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgPointFactory : TPgGeometric.PgGeometricFactory
		{
			public static PgPointFactory PointTypeInfo;
			public PgPointFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPgPoint).TypeHandle;
				// A point factory sits one step below the geometric one. The circle and
				// points-array factories link to the same parent.
				FClassParent = TPgGeometric.PgGeometricFactory.GeometricTypeInfo;
			}
			
			static PgPointFactory()
			{
				PointTypeInfo = new TPgPoint.PgPointFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPgPoint).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new TPgPoint();
				return result;
			}
		}
	}

	[TUnitName("Devart.PgDac.PgObjectsUni")]
    public partial class TPgLSeg : TPgPointsArray
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgLSegFactory : TPgPointsArray.PgPointsArrayFactory
		{
			public static PgLSegFactory LSegTypeInfo;
			public PgLSegFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPgLSeg).TypeHandle;
				// Line segments sit two levels under the geometric factory: LSeg to PointsArray to
				// Geometric to SharedObject. Reading PointsArrayTypeInfo runs that factory's
				// static constructor first, even though its class is declared further down. Box,
				// path and polygon link the same way.
				FClassParent = TPgPointsArray.PgPointsArrayFactory.PointsArrayTypeInfo;
			}
			
			static PgLSegFactory()
			{
				LSegTypeInfo = new TPgLSeg.PgLSegFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPgLSeg).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new TPgLSeg();
				return result;
			}
		}
	}

    [TUnitName("Devart.PgDac.PgObjectsUni")]
    public partial class TPgPointsArray : TPgGeometric
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgPointsArrayFactory : TPgGeometric.PgGeometricFactory
		{
			public static PgPointsArrayFactory PointsArrayTypeInfo;
			public PgPointsArrayFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPgPointsArray).TypeHandle;
				FClassParent = TPgGeometric.PgGeometricFactory.GeometricTypeInfo;
			}
			
			static PgPointsArrayFactory()
			{
				// Children such as LSeg, Box, Path and Polygon read this field as their
				// FClassParent, so it must be set before their constructors read it.
				PointsArrayTypeInfo = new TPgPointsArray.PgPointsArrayFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPgPointsArray).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new TPgPointsArray();
				return result;
			}
		}
	}

	[TUnitName("Devart.PgDac.PgObjectsUni")]
    public partial class TPgBox : TPgPointsArray
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgBoxFactory : TPgPointsArray.PgPointsArrayFactory
		{
			public static PgBoxFactory BoxTypeInfo;
			public PgBoxFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPgBox).TypeHandle;
				FClassParent = TPgPointsArray.PgPointsArrayFactory.PointsArrayTypeInfo;
			}
			
			static PgBoxFactory()
			{
				BoxTypeInfo = new TPgBox.PgBoxFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPgBox).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new TPgBox();
				return result;
			}
		}
	}

	[TUnitName("Devart.PgDac.PgObjectsUni")]
    public partial class TPgPath : TPgPointsArray
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgPathFactory : TPgPointsArray.PgPointsArrayFactory
		{
			public static PgPathFactory PathTypeInfo;
			public PgPathFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPgPath).TypeHandle;
				FClassParent = TPgPointsArray.PgPointsArrayFactory.PointsArrayTypeInfo;
			}
			
			static PgPathFactory()
			{
				PathTypeInfo = new TPgPath.PgPathFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPgPath).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new TPgPath();
				return result;
			}
		}
	}

	[TUnitName("Devart.PgDac.PgObjectsUni")]
    public partial class TPgPolygon : TPgPointsArray
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgPolygonFactory : TPgPointsArray.PgPointsArrayFactory
		{
			public static PgPolygonFactory PolygonTypeInfo;
			public PgPolygonFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPgPolygon).TypeHandle;
				FClassParent = TPgPointsArray.PgPointsArrayFactory.PointsArrayTypeInfo;
			}
			
			static PgPolygonFactory()
			{
				PolygonTypeInfo = new TPgPolygon.PgPolygonFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPgPolygon).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new TPgPolygon();
				return result;
			}
		}
	}

	[TUnitName("Devart.PgDac.PgObjectsUni")]
    public partial class TPgCircle : TPgGeometric
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgCircleFactory : TPgGeometric.PgGeometricFactory
		{
			public static PgCircleFactory CircleTypeInfo;
			public PgCircleFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPgCircle).TypeHandle;
				FClassParent = TPgGeometric.PgGeometricFactory.GeometricTypeInfo;
			}
			
			static PgCircleFactory()
			{
				CircleTypeInfo = new TPgCircle.PgCircleFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPgCircle).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new TPgCircle();
				return result;
			}
		}
	}

    [TUnitName("Devart.PgDac.PgObjectsUni")]
    public partial class TPgRow : TDBObject
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgRowFactory : TDBObject.DBObjectFactory
		{
			public static PgRowFactory RowTypeInfo;
			public PgRowFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPgRow).TypeHandle;
				// Rows belong to the database-object branch rather than the geometric one, so the
				// parent is DBObjectTypeInfo.
				FClassParent = TDBObject.DBObjectFactory.DBObjectTypeInfo;
			}
			
			static PgRowFactory()
			{
				RowTypeInfo = new TPgRow.PgRowFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPgRow).TypeHandle);
			}
			
			/// <summary>
			/// This method is declared virtual, not override, so it is a separate overload that
			/// passes RowType straight to the TPgRow constructor. It does not replace any
			/// parameterless CreateInstance inherited from DBObjectFactory.
			/// </summary>
			public virtual object CreateInstance([DefaultParameterValue(null)] TPgRowType RowType)
			{
				object result = new TPgRow(RowType);
				return result;
			}
		}
	}

	[TUnitName("Devart.PgDac.PgObjectsUni")]
    public partial class TPgRowType : TObjectType
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgRowTypeFactory : TObjectType.ObjectTypeFactory
		{
			public static PgRowTypeFactory RowTypeTypeInfo;
			public PgRowTypeFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPgRowType).TypeHandle;
				// Row types chain to the generic object-type factory, parallel to how rows chain
				// to DBObjectTypeInfo.
				FClassParent = TObjectType.ObjectTypeFactory.ObjectTypeTypeInfo;
			}
			
			static PgRowTypeFactory()
			{
				RowTypeTypeInfo = new TPgRowType.PgRowTypeFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPgRowType).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new TPgRowType();
				return result;
			}
		}
	}

	[TUnitName("Devart.PgDac.PgObjectsUni")]
    public partial class TPgAttribute : TAttribute
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgAttributeFactory : TAttribute.AttributeFactory
		{
			public static PgAttributeFactory PgAttributeTypeInfo;
			public PgAttributeFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPgAttribute).TypeHandle;
				// Attributes chain to the library's attribute factory. Their singleton field is
				// named PgAttributeTypeInfo.
				FClassParent = TAttribute.AttributeFactory.AttributeTypeInfo;
			}
			
			static PgAttributeFactory()
			{
				PgAttributeTypeInfo = new TPgAttribute.PgAttributeFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPgAttribute).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new TPgAttribute();
				return result;
			}
		}
	}

    [TUnitName("Devart.PgDac.PgObjectsUni")]
    public partial class TPgRefCursor : TPgCursor
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgRefCursorFactory : TPgCursor.CursorFactory
		{
			public static PgRefCursorFactory RefCursorTypeInfo;
			public PgRefCursorFactory() : base()
			{
				FInstanceTypeHandle = typeof(TPgRefCursor).TypeHandle;
				// Ref cursors extend TPgCursor, so this factory chains to CursorTypeInfo.
				FClassParent = TPgCursor.CursorFactory.CursorTypeInfo;
			}
			
			static PgRefCursorFactory()
			{
				RefCursorTypeInfo = new TPgRefCursor.PgRefCursorFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TPgRefCursor).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object result = new TPgRefCursor();
				return result;
			}
		}
	}

    [TUnitName("Devart.PgDac.PgObjectsUni")]
    public partial class TPgObjectsUtils
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class ObjectHandle : Elrevia.Delphi.ClassReference
		{
			public static ObjectHandle ObjectsUtilsTypeInfo;
			/// <summary>
			/// Alias for ObjectsUtilsTypeInfo, so callers reach the same single ObjectHandle
			/// through either name.
			/// </summary>
			public static ObjectHandle Instance => ObjectsUtilsTypeInfo;
			public ObjectHandle() : base()
			{
				// Only the instance type handle is set and no FClassParent is assigned. This class
				// derives from ClassReference directly, not from another factory in this document.
				FInstanceTypeHandle = typeof(TPgObjectsUtils).TypeHandle;
			}
			
			static ObjectHandle()
			{
				ObjectsUtilsTypeInfo = new TPgObjectsUtils.ObjectHandle();
				RuntimeHelpers.RunClassConstructor(typeof(TPgObjectsUtils).TypeHandle);
			}
			
			/// <summary>
			/// Declared virtual rather than override, so subclasses of ObjectHandle can change how
			/// a TPgObjectsUtils is produced.
			/// </summary>
			public virtual object CreateInstance()
			{
				object result = new TPgObjectsUtils();
				return result;
			}
		}
	}

	[TUnitName("Devart.PgDac.PgSQLProtocolUni")]
    public partial class TPgSQLProtocol20 : TPgSQLProtocol
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class PgSQLProtocol20Factory : TPgSQLProtocol.ProtocolClassRef
		{
			public static PgSQLProtocol20Factory Protocol20TypeInfo;
			/// <summary>
			/// The new modifier hides the Instance inherited from ProtocolClassRef. Access through
			/// PgSQLProtocol20Factory yields Protocol20TypeInfo, while access through the base
			/// class name gets whatever the base property returns.
			/// </summary>
			public static new PgSQLProtocol20Factory Instance => Protocol20TypeInfo;
			public PgSQLProtocol20Factory() : base()
			{
				FInstanceTypeHandle = typeof(TPgSQLProtocol20).TypeHandle;
				// Chains to ProtocolTypeInfo, the factory of the TPgSQLProtocol base class.
				FClassParent = TPgSQLProtocol.ProtocolClassRef.ProtocolTypeInfo;
			}
			
			static PgSQLProtocol20Factory()
			{
				Protocol20TypeInfo = new TPgSQLProtocol20.PgSQLProtocol20Factory();
				RuntimeHelpers.RunClassConstructor(typeof(TPgSQLProtocol20).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				// Each call returns a new protocol object, while the factory itself stays shared.
				object result = new TPgSQLProtocol20();
				return result;
			}
		}
	}

    #pragma warning restore 1591
}
