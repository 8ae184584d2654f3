/*
 * Static helpers that give other code access to a TDAScript's internal state. They read and write
 * its design-create flag and command, open it on a stream, close it, and return or set its
 * connection and transaction. Each helper takes the factory singleton as Self, which none of them
 * uses, and the script object itself as Obj. Each call goes straight to the matching field or
 * member of Obj, with no checks of its own, so a null Obj fails at that access. The remaining
 * static and instance members delegate class-level queries and object lifetime to TObjectHelper.
 */
namespace Devart.Dac
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;

    [Elrevia.Delphi.TUnitName("Devart.Dac.DAScript")]
    public partial class TDAScriptUtils
    {
        [TMethod(0x4)]
        public static void SetDesignCreate(ScriptUtilsFactory Self, TDAScript Obj, bool Value)
        {
            // Writes the script's field directly, with no setter logic, so nothing else on the
            // script reacts to the change.
            Obj.FDesignCreate = Value;
        }

        [TMethod(0x4)]
        public static bool GetDesignCreate(ScriptUtilsFactory Self, TDAScript Obj)
        {
            bool Result = Obj.FDesignCreate;
            return Result;
        }

        [TMethod(0x4)]
        public static void SetCommand(ScriptUtilsFactory Self, TDAScript Obj, TCustomDASQL Command)
        {
            // Replaces the script's command reference in place. The previous command is not freed
            // here.
            Obj.FCommand = Command;
        }

        [TMethod(0x4)]
        public static TCustomDASQL GetCommand(ScriptUtilsFactory Self, TDAScript Obj)
        {
            // Returns the stored command as it is, which may be null if none was set.
            TCustomDASQL Result = Obj.FCommand;
            return Result;
        }

        [TMethod(0x4)]
        public static void Open(ScriptUtilsFactory Self, TDAScript Obj, TStream Stream)
        {
            // Opens the script on the supplied stream; this helper neither owns nor frees the
            // stream.
            Obj.Open(Stream);
        }

        [TMethod(0x4)]
        public static void Close(ScriptUtilsFactory Self, TDAScript Obj)
        {
            // Delegates to the script's own Close method.
            Obj.Close();
        }

        [TMethod(0x4)]
        public static TCustomDAConnection UsedConnection(ScriptUtilsFactory Self, TDAScript Obj)
        {
            // Returns the connection the script actually uses, as decided by its UsedConnection
            // method, not necessarily a field value.
            TCustomDAConnection Result = Obj.UsedConnection();
            return Result;
        }

        [TMethod(0x4)]
        public static TDATransaction UsedTransaction(ScriptUtilsFactory Self, TDAScript Obj)
        {
            // The transaction the script will actually use, which can differ from the one returned
            // by GetTransaction below.
            TDATransaction Result = Obj.UsedTransaction();
            return Result;
        }

        [TMethod(0x4)]
        public static TDATransaction GetTransaction(ScriptUtilsFactory Self, TDAScript Obj)
        {
            // Goes through the property accessor, so any getter logic on the script applies.
            TDATransaction Result = Obj.get_Transaction();
            return Result;
        }

        [TMethod(0x4)]
        public static void SetTransaction(ScriptUtilsFactory Self, TDAScript Obj, TDATransaction Value)
        {
            // Goes through the property setter, unlike SetCommand, which writes the field
            // directly.
            Obj.set_Transaction(Value);
        }

        [TMethod(0x4)]
        public static string ClassName(ScriptUtilsFactory Self)
        {
            // Class-level helpers with the factory as Self, delegating to TObjectHelper.
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(0x4)]
        public static bool ClassNameIs(ScriptUtilsFactory Self, [System.Runtime.InteropServices.In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(0x4)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(ScriptUtilsFactory Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(0x4)]
        public static Type ClassInfo(ScriptUtilsFactory Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(0x4)]
        public static bool InheritsFrom(ScriptUtilsFactory Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(0x4)]
        public static MemberInfo MethodAddress(ScriptUtilsFactory Self, [System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(0x4)]
        public static string MethodName(ScriptUtilsFactory Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        static TDAScriptUtils()
        {
            // Runs the DAScript unit's static initialization before this class is used.
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAScript).TypeHandle);
        }
    }
}
