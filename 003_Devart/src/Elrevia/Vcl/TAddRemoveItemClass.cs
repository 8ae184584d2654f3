/*
 * Gives the class-reference alias for TCustomAddRemoveItem its underlying type: GetOriginalType
 * always returns the nested TCustomAddRemoveItemFactory type.
 */
namespace Elrevia.Vcl
{
    using System;
    using Elrevia.Delphi;

    [TClassRef(typeof(TCustomAddRemoveItem))]
    public class TAddRemoveItemClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            Type Result;
            Result = typeof(TCustomAddRemoveItem.TCustomAddRemoveItemFactory);
            return Result;
        }
    }
}
