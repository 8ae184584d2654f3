/*
 * Holds one SQL macro: a name, a value and an active flag. The setters and AssignTo call
 * Changed(false) only when a value actually differs, so assigning an equal value raises no
 * notification. The nested MacroFactory is the class reference that builds TMacro instances for a
 * collection.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Devart.Dac
{
    /// <summary>
    /// A macro of a SQL text: &amp;Name in the text is replaced by Value while the macro is
    /// Active. Changes notify the owning TMacros, which reprocesses its owner's SQL.
    /// </summary>
    [TUnitName("Devart.Dac.DBAccess")]
    public partial class TMacro : TCollectionItem
    {
        protected internal string FName = "";
        protected internal string FValue = "";
        protected internal bool FActive;

        static TMacro()
        {
            // Runs the DBAccess unit's class constructor before any TMacro is used, so that unit's
            // static setup is in place first.
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
        }

        public TMacro(TCollection Collection) : base(Collection)
        {
            // A new macro starts active; its name and value begin as the empty strings set in the
            // field initialisers.
            FActive = true;
        }

        protected internal override void AssignTo(MarshalByRefObject Dest)
        {
            // Copies the three fields directly, bypassing the setters, and then calls Changed once
            // for the whole copy instead of once per field. Any destination that is not a TMacro
            // is passed to the base AssignTo.
            if (Dest is TMacro)
            {
                (Dest as TMacro).FName = FName;
                (Dest as TMacro).FValue = FValue;
                (Dest as TMacro).FActive = FActive;
                (Dest as TMacro).Changed(false);
            }
            else
                base.AssignTo(Dest);
        }

        protected internal override string GetDisplayName()
        {
            // A macro with a null or empty name shows the base display name instead of a blank.
            if (string.IsNullOrEmpty(FName))
                return base.GetDisplayName();
            return FName;
        }

        protected internal override void SetDisplayName(string Value)
        {
            SetName(Value);
        }

        protected internal void SetName(string Value)
        {
            // String != is ordinal, so renaming "A" to "a" counts as a change and notifies.
            if (FName != Value)
            {
                FName = Value;
                Changed(false);
            }
        }

        protected internal void SetValue(string Value)
        {
            if (FValue != Value)
            {
                FValue = Value;
                Changed(false);
            }
        }

        /// <summary>
        /// Toggling Active notifies like a name or value change, since it decides whether the macro
        /// is applied.
        /// </summary>
        protected internal void SetActive(bool Value)
        {
            if (FActive != Value)
            {
                FActive = Value;
                Changed(false);
            }
        }

        /// <summary>Names are compared case-sensitively, like TMacros.IsEqual.</summary>
        public bool IsEqual(TMacro Value)
        {
            // Throws NullReferenceException when Value is null. Value comparison is ordinal, so
            // "x" and "X" differ.
            return (Name == Value.Name) && (this.Value == Value.Value) && (Active == Value.Active);
        }

        [Browsable(false)]
        public string Name { get { return FName; } set { SetName(value); } }

        [Browsable(false)]
        public string Value { get { return FValue; } set { SetValue(value); } }

        [Browsable(false)]
        public bool Active { get { return FActive; } set { SetActive(value); } }

        [CLSCompliant(false), ComVisible(false)]
        public class MacroFactory : TCollectionItem.CollectionItemClass
        {
            public static new MacroFactory Instance;
            public static MacroFactory MacroClassInstance => Instance;
            public MacroFactory()
            {
                FInstanceTypeHandle = typeof(TMacro).TypeHandle;
                FClassParent = TCollectionItem.CollectionItemClass.Instance;
            }
            static MacroFactory()
            {
                // Sets Instance first and then forces TMacro's static constructor, so the DBAccess
                // setup also runs when the factory is the first thing used.
                Instance = new MacroFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TMacro).TypeHandle);
            }
            /// <summary>
            /// The collection creates its items through this method, passing itself so that each
            /// new TMacro joins it.
            /// </summary>
            public override object CreateInstance(TCollection Collection) { return new TMacro(Collection); }
        }
    }
}
