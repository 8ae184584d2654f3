/*
 * Gives the class-reference alias for TCustomMenuItem its underlying type: GetOriginalType always
 * returns the nested TCustomMenuItemFactory type.
 */
namespace Elrevia.Vcl
{
    using System;
    using Elrevia.Delphi;

    [TClassRef(typeof(Elrevia.Vcl.TCustomMenuItem))]
    public class TMenuItemControlClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            Type Result;
            Result = typeof(TCustomMenuItem.TCustomMenuItemFactory);
            return Result;
        }
    }
}
