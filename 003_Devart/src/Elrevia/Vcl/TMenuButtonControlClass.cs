/*
 * Gives the class-reference alias for TCustomMenuButton its underlying type: GetOriginalType
 * always returns the nested TCustomMenuButtonFactory type.
 */
namespace Elrevia.Vcl
{
    using System;
    using Elrevia.Delphi;

    [TClassRef(typeof(TCustomMenuButton))]
    public class TMenuButtonControlClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            Type Result;
            Result = typeof(TCustomMenuButton.TCustomMenuButtonFactory);
            return Result;
        }
    }
}
