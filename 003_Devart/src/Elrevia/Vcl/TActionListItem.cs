/*
 * Links an action list into an action manager through a collection item. The item stores the list
 * and an optional caption, and it reaches the manager through its owning TActionListCollection.
 * Setting the list rejects the owning manager itself, and registers that manager for free
 * notification from the newly assigned list. An empty caption falls back to the list's name, and
 * then to a resource string when there is no list. Assign copies the list and the caption between
 * a BeginUpdate and EndUpdate on the collection.
 */
using System;
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    #pragma warning disable CS1591

    [Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ActnMan")]
    public partial class TActionListItem : Elrevia.Vcl.TCollectionItem
    {
        /// <summary>
        /// Assign it through ActionList so that the circular check and the free-notification
        /// registration both run.
        /// </summary>
        internal Elrevia.Vcl.TCustomActionList FActionList;
        /// <summary>
        /// Raw caption, which may be null or empty. In either case GetCaption substitutes a name.
        /// </summary>
        internal string FCaption;
        /// <summary>
        /// Throws when Value equals the owning manager, because a manager linked to itself would be
        /// circular. This method dereferences the result of Owner(), so the item must belong to a
        /// TActionListCollection. Registration happens only when the list actually changes and the
        /// new list is non-null.
        /// </summary>
        internal void SetActionList([System.Runtime.InteropServices.In] Elrevia.Vcl.TCustomActionList Value)
        {
            if (Equals(Value, this.Owner().ActionManager))
            {
                throw new System.Exception(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SCircularReferencesNotAllowed"));
            }
            if (!Equals(this.FActionList, Value))
            {
                this.FActionList = Value;
                if (this.FActionList != null)
                {
                    this.FActionList.FreeNotification(this.Owner().ActionManager);
                }
            }
        }
        /// <summary>
        /// Null and empty captions both count as empty. For example, with an empty FCaption and a
        /// list named List1 the result is "List1", and with no list it is the SNoName resource
        /// string.
        /// </summary>
        internal string GetCaption()
        {
            string Result = this.FCaption;
            if ((Result?.Length ?? 0) == 0)
            {
                if (this.FActionList != null)
                {
                    Result = this.FActionList.Name;
                }
                else
                {
                    Result = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Units.Consts), "Elrevia.Vcl.Consts:SNoName");
                }
            }
            return Result;
        }

        /// <summary>
        /// Shows Caption, including its fallbacks, only while a list is set. Otherwise the
        /// inherited display name is used.
        /// </summary>
        protected internal override string GetDisplayName()
        {
            string Result;
            if (this.FActionList != null)
            {
                Result = this.Caption;
            }
            else
            {
                Result = base.GetDisplayName();
            }
            return Result;
        }
        /// <summary>
        /// Returns the collection as TActionListCollection. It returns null for any other kind of
        /// collection or for none.
        /// </summary>
        protected internal TActionListCollection Owner()
        {
            TActionListCollection Result;
            if ((object)base.Collection as TActionListCollection != null)
            {
                Result = ((object)base.Collection as TActionListCollection);
            }
            else
            {
                Result = null;
            }
            return Result;
        }
        /// <summary>
        /// Base fields are copied first; the list and caption are copied only when Source is a
        /// TActionListItem. Because the code reads Source's Caption and not its FCaption, a
        /// fallback name becomes an explicit caption on the copy. Setting ActionList can throw the
        /// circular-reference error, and the finally block still balances BeginUpdate with
        /// EndUpdate.
        /// </summary>
        public override void Assign(System.MarshalByRefObject Source)
        {
            base.Assign(Source);
            if ((object)Source as TActionListItem != null)
            {
                if (base.Collection != null)
                {
                    base.Collection.BeginUpdate();
                }
                try
                {
                    this.ActionList = ((object)Source as TActionListItem).FActionList;
                    this.Caption = ((object)Source as TActionListItem).Caption;
                }
                finally
                {
                    if (base.Collection != null)
                    {
                        base.Collection.EndUpdate();
                    }
                }
            }
        }
        [System.ComponentModel.BrowsableAttribute(true)]
        public TCustomActionList ActionList
        {
            get
            {
                TCustomActionList Result = this.FActionList;
                return Result;
            }
            [param: System.Runtime.InteropServices.In]
            set
            {
                this.SetActionList(value);
            }
        }
        [System.ComponentModel.BrowsableAttribute(true)]
        public string Caption
        {
            get
            {
                string Result = this.GetCaption();
                return Result;
            }
            // Stores the value as given, with no notification. Setting an empty value brings back
            // the fallback name in the getter.
            set
            {
                this.FCaption = value;
            }
        }
        /// <summary>
        /// Forces the ActnMan unit's class constructor to run before this type is used.
        /// </summary>
        static TActionListItem()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActnMan).TypeHandle);
        }
        public TActionListItem(Elrevia.Vcl.TCollection Collection) : base(Collection)
        {
        }
    }
}
