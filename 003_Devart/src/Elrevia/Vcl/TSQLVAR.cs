/*
 * Declares the accessor surface for a descriptor reached through XSqlVar: each public property
 * forwards to an abstract getter or setter, which a subclass implements against the actual
 * structure. Names, type codes, lengths and the data and indicator pointers all pass through
 * unchanged. The only logic of its own is SqlDef, which derives a code from SqlType by clearing
 * its lowest bit. The remaining members forward class-identity queries, lookup and dispatch to
 * TObjectHelper.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.IBSQL")]
	public abstract partial class TSQLVAR
	{
        /// <summary>
        /// The abstract readers for names, pointers, lengths and type codes follow; each subclass
        /// decides how every value is read.
        /// </summary>
        protected internal abstract string GetAliasName();

        protected internal abstract string GetOwnName();

        protected internal abstract string GetRelName();

        protected internal abstract System.IntPtr GetSqlData();

        protected internal abstract System.IntPtr GetSqlInd();

        protected internal abstract short GetSqlLen();

        protected internal abstract string GetSqlName();

        protected internal abstract short GetSqlPrecision();

        protected internal abstract short GetSqlScale();

        protected internal abstract short GetSqlSubtype();

        protected internal abstract short GetSqlType();

        /// <summary>
        /// Backs XSqlVar when it is read.
        /// </summary>
        protected internal abstract System.IntPtr GetSQLVAR();

        /// <summary>
        /// The abstract writers below mirror the readers above, one for each property that can be
        /// set.
        /// </summary>
        protected internal abstract void SetAliasName([System.Runtime.InteropServices.In] string Value);

        protected internal abstract void SetOwnName([System.Runtime.InteropServices.In] string Value);

        protected internal abstract void SetRelName([System.Runtime.InteropServices.In] string Value);

        protected internal abstract void SetSqlName([System.Runtime.InteropServices.In] string Value);

        protected internal abstract void SetSqlData([System.Runtime.InteropServices.In] System.IntPtr Value);

        protected internal abstract void SetSqlInd([System.Runtime.InteropServices.In] System.IntPtr Value);

        protected internal abstract void SetSqlLen([System.Runtime.InteropServices.In] short Value);

        protected internal abstract void SetSqlPrecision([System.Runtime.InteropServices.In] short Value);

        protected internal abstract void SetSqlScale([System.Runtime.InteropServices.In] short Value);

        protected internal abstract void SetSqlSubtype([System.Runtime.InteropServices.In] short Value);

        protected internal abstract void SetSqlType([System.Runtime.InteropServices.In] short Value);

        /// <summary>
        /// Backs XSqlVar when it is assigned.
        /// </summary>
        protected internal abstract void SetSQLVAR([System.Runtime.InteropServices.In] System.IntPtr Value);
		
        /// <summary>
        /// Both size methods are abstract and receive the previous and the new size; what they do
        /// with them is left to the subclass.
        /// </summary>
        public abstract void SetDataSize(int oldsize, int newsize);

        public abstract void SetIndSize(int oldsize, int newsize);

        /// <summary>
        /// Clears the lowest bit of SqlType. For example, 449 gives 448, while 448 stays 448.
        /// SqlType is read again on every call, so nothing is cached.
        /// </summary>
        internal short GetSqlDef()
        {
            var Result = (short)(SqlType & ~1);
            return Result;
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.IntPtr XSqlVar
        {
            get
            {
                System.IntPtr Result;
                Result = GetSQLVAR();
                return Result;
            }

            [param: System.Runtime.InteropServices.In]
            set
            {
                SetSQLVAR(value);
            }

        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public short SqlType
        {
            get
            {
                short Result;
                Result = GetSqlType();
                return Result;
            }

            [param: System.Runtime.InteropServices.In]
            set
            {
                SetSqlType(value);
            }

        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public short SqlDef
        {
            get
            {
                short Result;
                Result = GetSqlDef();
                return Result;
            }
        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public short SqlScale
        {
            get
            {
                short Result;
                Result = GetSqlScale();
                return Result;
            }

            [param: System.Runtime.InteropServices.In]
            set
            {
                SetSqlScale(value);
            }

        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public short SqlPrecision
        {
            get
            {
                short Result;
                Result = GetSqlPrecision();
                return Result;
            }

            [param: System.Runtime.InteropServices.In]
            set
            {
                SetSqlPrecision(value);
            }

        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public short SqlSubtype
        {
            get
            {
                short Result;
                Result = GetSqlSubtype();
                return Result;
            }

            [param: System.Runtime.InteropServices.In]
            set
            {
                SetSqlSubtype(value);
            }

        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public short SqlLen
        {
            get
            {
                short Result;
                Result = GetSqlLen();
                return Result;
            }

            [param: System.Runtime.InteropServices.In]
            set
            {
                SetSqlLen(value);
            }

        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.IntPtr SqlData
        {
            get
            {
                System.IntPtr Result;
                Result = GetSqlData();
                return Result;
            }

            [param: System.Runtime.InteropServices.In]
            set
            {
                SetSqlData(value);
            }

        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.IntPtr SqlInd
        {
            get
            {
                System.IntPtr Result;
                Result = GetSqlInd();
                return Result;
            }

            [param: System.Runtime.InteropServices.In]
            set
            {
                SetSqlInd(value);
            }

        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public string SqlName
        {
            get
            {
                string Result;
                Result = GetSqlName();
                return Result;
            }

            [param: System.Runtime.InteropServices.In]
            set
            {
                SetSqlName(value);
            }

        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public string RelName
        {
            get
            {
                string Result;
                Result = GetRelName();
                return Result;
            }

            [param: System.Runtime.InteropServices.In]
            set
            {
                SetRelName(value);
            }

        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public string OwnName
        {
            get
            {
                string Result;
                Result = GetOwnName();
                return Result;
            }

            [param: System.Runtime.InteropServices.In]
            set
            {
                SetOwnName(value);
            }

        }

        [System.ComponentModel.BrowsableAttribute(false)]
        public string AliasName
        {
            get
            {
                string Result;
                Result = GetAliasName();
                return Result;
            }

            [param: System.Runtime.InteropServices.In]
            set
            {
                SetAliasName(value);
            }

        }
		
		/// <summary>
		/// Forwards to TObjectHelper.Free.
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
		/// Each static class method takes the class reference as Self, casts it to ClassReference
		/// and forwards it to TObjectHelper.
		/// </summary>
		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string ClassName(TSQLVARClass Self)
		{
            return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool ClassNameIs(TSQLVARClass Self, [System.Runtime.InteropServices.In] string Name)
		{
            return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(TSQLVARClass Self)
		{
            return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Type ClassInfo(TSQLVARClass Self)
		{
            return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static bool InheritsFrom(TSQLVARClass Self, Elrevia.Delphi.ClassReference AClass)
		{
            return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TSQLVARClass Self, [System.Runtime.InteropServices.In] string AName)
		{
            return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
		}

		[Elrevia.Delphi.TMethodAttribute(4u)]
		public static string MethodName(TSQLVARClass Self, System.Reflection.MemberInfo ACode)
		{
            return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
		}

		/// <summary>
		/// FieldAddress and Dispatch pass the instance itself to TObjectHelper.
		/// </summary>
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Runs the IBSQL unit's static constructor before this type is used.
		/// </summary>
		static TSQLVAR()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.IBSQL).TypeHandle);
		}
	}
}
