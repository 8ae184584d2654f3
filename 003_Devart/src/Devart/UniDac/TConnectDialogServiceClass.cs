/*
 * Links the TConnectDialogService class reference to its nested ConnectDialogServiceFactory type,
 * which GetOriginalType returns as the type behind the alias.
 */
namespace Devart.UniDac
{
    using Elrevia.Delphi;
    using System;

    [TClassRef(typeof(TConnectDialogService))]
    public class TConnectDialogServiceClass : TAliasTypeBase
    {
        public Type GetOriginalType()
        {
            Type Result = typeof(TConnectDialogService.ConnectDialogServiceFactory);
            return Result;
        }

        public TConnectDialogServiceClass()
        {
        }
    }
}
