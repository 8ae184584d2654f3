/*
 * Holds four boolean options for a TDADump. Each option is stored in a field and exposed as a
 * browsable property whose setter only stores the value. An instance belongs to the TDADump passed
 * to its constructor, and AssignTo copies the options into another options object. The
 * persistence, naming and class-level members forward to TPersistentHelper and TObjectHelper,
 * passing either this object or the DumpOptionsFactory class reference. The static constructors
 * make the DADump unit's initialization run before the type is first used.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
namespace Devart.Dac{
        [TUnitName("Devart.Dac.DADump")]
        public partial class TDADumpOptions : System.MarshalByRefObject, Elrevia.Vcl.IPersistentObject
        {
            /// <summary>
            /// Owner given to the constructor and kept as it was passed; no member shown here
            /// changes it afterwards.
            /// </summary>
            protected internal TDADump FOwner;
            protected internal bool FGenerateHeader;
            protected internal bool FAddDrop;
            protected internal bool FQuoteNames;
            protected internal bool FCompleteInsert;
            /// <summary>
            /// Copies the four options through their properties when Dest is a TDADumpOptions or a
            /// descendant of it; any other target type is left to TPersistentHelper.AssignTo.
            /// </summary>
            protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
            {
                if (Dest is TDADumpOptions)
                {
                    (Dest as TDADumpOptions).GenerateHeader = this.GenerateHeader;
                    (Dest as TDADumpOptions).AddDrop = this.AddDrop;
                    (Dest as TDADumpOptions).QuoteNames = this.QuoteNames;
                    (Dest as TDADumpOptions).CompleteInsert = this.CompleteInsert;
                }
                else
                    TPersistentHelper.AssignTo(this, Dest);
            }
            /// <summary>
            /// The interface members forward to the protected virtual methods, so an override in a
            /// descendant also takes effect when the object is reached through IPersistentObject.
            /// </summary>
            void Elrevia.Vcl.IPersistentObject.AssignTo(System.MarshalByRefObject Dest) {
                AssignTo(Dest) ;
            }
            
            public TDADumpOptions(TDADump Owner) {
              // Helper setup runs first, and only then are the option fields given their starting
              // values.
              TPersistentHelper.Create(this) ;
              FOwner = Owner;
              FGenerateHeader = true ;
              FAddDrop = true ;
              // CompleteInsert keeps the default false of a bool field. A new object therefore
              // starts with GenerateHeader and AddDrop on, and QuoteNames and CompleteInsert off.
              FQuoteNames = false ;
            }
            
            /// <summary>
            /// The getters and setters only read and write the backing field, so setting an option
            /// changes no other state and notifies nothing.
            /// </summary>
            [DefaultValue((short)-1), Browsable(true)]
            public bool GenerateHeader
            {
                get
                {
                    bool result;
                    result = FGenerateHeader ;
                    return result ;
                } 
    			
                set
                {
                    FGenerateHeader = value ;
                }
            }
            
            [DefaultValue((short)-1), Browsable(true)]
            public bool AddDrop
            {
                get
                {
                    bool result;
                    result = FAddDrop ;
                    return result ;
                } 
    		        
                set
                {
                    FAddDrop = value ;
                }
            }
            
            [DefaultValue((short)0), Browsable(true)]
            public bool QuoteNames
            {
                get
                {
                    bool result;
                    result = FQuoteNames ;
                    return result ;
                } 
    				
                set
                {
                    FQuoteNames = value ;
                }
            }
            
            [DefaultValue((short)0), Browsable(true)]
            public bool CompleteInsert
            {
                get
                {
                    bool result;
                    result = FCompleteInsert ;
                    return result ;
                } 
    				
                set
                {
                    FCompleteInsert = value ;
                }
            }
            /// <summary>
            /// DefineProperties, GetOwner, Assign, GetNamePath and GetRootDesigner all hand this
            /// object to TPersistentHelper, which supplies the persistent-object behaviour for the
            /// class.
            /// </summary>
            protected internal virtual void DefineProperties(Elrevia.Vcl.TFiler Filer) {
              TPersistentHelper.DefineProperties(this, Filer) ;
            }
            void Elrevia.Vcl.IPersistentObject.DefineProperties(Elrevia.Vcl.TFiler Filer){
              DefineProperties(Filer) ;
            }
            protected internal virtual System.MarshalByRefObject GetOwner() {
              return TPersistentHelper.GetOwner(this) ;
            }
            System.MarshalByRefObject Elrevia.Vcl.IPersistentObject.GetOwner(){
              return GetOwner() ;
            }
            public virtual void Assign(System.MarshalByRefObject Source) {
              TPersistentHelper.Assign(this, Source) ;
            }
            public virtual string GetNamePath() {
              return TPersistentHelper.GetNamePath(this) ;
            }
            public virtual Elrevia.Vcl.IDesignerNotify GetRootDesigner() {
              return TPersistentHelper.GetRootDesigner(this) ;
            }
            /// <summary>
            /// Free and the object-level methods below pass this instance to TObjectHelper and
            /// return its result unchanged.
            /// </summary>
            public void Free() 
            {
              TObjectHelper.Free(this) ;
            }
            
            [return : TAliasType(typeof(ClassReference))]
            public ClassReference ClassType()
            {
              ClassReference Result = TObjectHelper.ClassType(this);
              return Result;
            }
            
            /// <summary>
            /// These static class-level methods take the factory as Self in place of a class and
            /// pass it to TObjectHelper. DumpOptionsFactory.Instance is the value to pass for this
            /// class.
            /// </summary>
            [TMethod(4u)]
            public static string ClassName(TDADumpOptions.DumpOptionsFactory Self)
            {
              string Result = TObjectHelper.ClassName(Self);
              return Result;
            }
            
            [TMethod(4u)]
            public static bool ClassNameIs(TDADumpOptions.DumpOptionsFactory Self, [In]string Name)
            {
              bool Result = TObjectHelper.ClassNameIs(Self, Name);
              return Result;
            }
            
            [TMethod(4u)]
            [return : TAliasType(typeof(ClassReference))]
            public static ClassReference ClassParent(TDADumpOptions.DumpOptionsFactory Self)
            {
              ClassReference Result = TObjectHelper.ClassParent(Self);
              return Result;
            }
            
            [TMethod(4u)]
            public static System.Type ClassInfo(TDADumpOptions.DumpOptionsFactory Self)
            {
              System.Type Result = TObjectHelper.ClassInfo(Self);
              return Result;
            }
            
            [TMethod(4u)]
            public static bool InheritsFrom(TDADumpOptions.DumpOptionsFactory Self, ClassReference AClass)
            {
              bool Result = TObjectHelper.InheritsFrom(Self, AClass);
              return Result;
            }
            
            [TMethod(4u)]
            public static System.Reflection.MemberInfo MethodAddress(TDADumpOptions.DumpOptionsFactory Self, [In]string AName)
            {
              System.Reflection.MemberInfo Result = TObjectHelper.MethodAddress(Self, AName);
              return Result;
            }
            
            [TMethod(4u)]
            public static string MethodName(TDADumpOptions.DumpOptionsFactory Self, System.Reflection.MemberInfo ACode)
            {
              string Result = TObjectHelper.MethodName(Self, ACode);
              return Result;
            }
            
            /// <summary>
            /// FieldAddress and Dispatch act on the instance, unlike the static methods above,
            /// which act on the class reference.
            /// </summary>
            public object FieldAddress([In]string AName)
            {
              object Result = TObjectHelper.FieldAddress(this, AName);
              return Result;
            }
            
            public void Dispatch(ref object Message)
            {
              TObjectHelper.Dispatch(this, ref Message);
            }
            
            /// <summary>
            /// Class reference for TDADumpOptions: it records the type handle, and its
            /// CreateInstance builds an options object that needs the owning dump.
            /// </summary>
            [CLSCompliant(false)]
            [ComVisible(false)]
            public class DumpOptionsFactory : ClassReference
            {
                public static DumpOptionsFactory Instance;

                /// <summary>
                /// Instance is created first, and then TDADumpOptions' static constructor is
                /// forced. Touching the factory is therefore enough to trigger the DADump unit
                /// initialization.
                /// </summary>
                static DumpOptionsFactory()
                {
                    Instance = new DumpOptionsFactory();
                    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDADumpOptions).TypeHandle);
                }
            
                public DumpOptionsFactory()
                {			
                  FInstanceTypeHandle = typeof(TDADumpOptions).TypeHandle;
                }
                
                /// <summary>
                /// Virtual, so a factory for a descendant can build its own options type for the
                /// same owner.
                /// </summary>
                public virtual object CreateInstance(TDADump Owner)
                {
                    object result = new TDADumpOptions(Owner);
                    return result;
                }
            }
            //unit initialization
            
            static TDADumpOptions()
            {
                // Running the DADump unit's class constructor here makes sure its initialization
                // has happened before any TDADumpOptions member is used.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DADump).TypeHandle);			
            }
        }
}
