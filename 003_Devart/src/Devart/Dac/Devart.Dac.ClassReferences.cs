/*
 * Maps three class-reference alias types to the nested types that stand in for their classes. Each
 * GetOriginalType returns a fixed nested type (a metaclass or a factory) of the named class, while
 * the TClassRef attribute, where present, records the class itself; no state is kept or shared.
 */
namespace Devart.Dac
{
    #region Imports

    using Elrevia.Delphi;
    using System;

    #endregion Imports

    #region Types

    public class TCRConnectionParametersClass : Elrevia.Delphi.TAliasTypeBase
    {
        public System.Type GetOriginalType()
        {
            System.Type Result = typeof(TCRConnectionParameters.ConnectionParametersMetaclass);

            return Result;
        }
    }

    [TClassRef(typeof(TCRConnectionPoolManager))]
    public class TCRConnectionPoolManagerClass : Elrevia.Delphi.TAliasTypeBase
    {
        public System.Type GetOriginalType()
        {
            System.Type Result = typeof(TCRConnectionPoolManager.ConnectionPoolManagerFactory);

            return Result;
        }
    }

    [TClassRef(typeof(TDADataSetService))]
    public class TDADataSetServiceClass : Elrevia.Delphi.TAliasTypeBase
    {
        public System.Type GetOriginalType()
        {
            System.Type Result = typeof(TDADataSetService.DADataSetServiceFactory);

            return Result;
        }
    }
    #endregion Types
}
