// File: Devart/Dac/TCRLoaderColumn.cs
using System;
using System.ComponentModel;
using Elrevia.Delphi;
namespace Devart.Dac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRAccess")]
	public partial class TCRLoaderColumn
	{
		/// <summary>
		/// Each property below reads or writes its field directly with no validation, so negative
		/// or inconsistent sizes are stored exactly as given.
		/// </summary>
		internal string FName;
		/// <summary>
		/// DataType is kept as a raw 16-bit number, and this class attaches no meaning to it.
		/// </summary>
		internal ushort FDataType;
		internal int FSize;
		/// <summary>
		/// Size and DataSize are stored independently; nothing here derives one from the other.
		/// </summary>
		internal int FDataSize;
		internal int FPrecision;
		internal int FScale;
		public TCRLoaderColumn()
		{
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public string Name
		{
			get
			{
				string _result = FName;
				return _result;
			}
			set
			{
				FName = value;
			}
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public ushort DataType
		{
			get
			{
				ushort _result = FDataType;
				return _result;
			}
			set
			{
				FDataType = value;
			}
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public int Size
		{
			get
			{
				int _result = FSize;
				return _result;
			}
			set
			{
				FSize = value;
			}
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public int DataSize
		{
			get
			{
				int _result = FDataSize;
				return _result;
			}
			set
			{
				FDataSize = value;
			}
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public int Precision
		{
			get
			{
				int _result = FPrecision;
				return _result;
			}
			set
			{
				FPrecision = value;
			}
		}

		[System.ComponentModel.BrowsableAttribute(false)]
		public int Scale
		{
			get
			{
				int _result = FScale;
				return _result;
			}
			set
			{
				FScale = value;
			}
		}
		/// <summary>
		/// Free and the instance helpers below forward to TObjectHelper, with this column as the
		/// receiver.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// These static helpers take the LoaderColumnFactory type as Self, so they can be called
		/// without a column instance.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string ClassName(LoaderColumnFactory Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(LoaderColumnFactory Self, [System.Runtime.InteropServices.InAttribute()] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(LoaderColumnFactory Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(LoaderColumnFactory Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(LoaderColumnFactory Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(LoaderColumnFactory Self, [System.Runtime.InteropServices.InAttribute()] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string MethodName(LoaderColumnFactory Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// This forces the CRAccess unit type's static constructor to run before TCRLoaderColumn is
		/// first used.
		/// </summary>
		static TCRLoaderColumn()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
		}
	}
}
