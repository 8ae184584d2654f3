/*
 * Defines a query dataset built on TOraDataSet, with a nested factory class that creates it from
 * an owner component. Loading either class first runs the Ora unit's class constructor.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Devart.Odac
{
  [TUnitNameAttribute("Devart.Odac.Ora")]
  public partial class TCustomOraQuery : TOraDataSet
  {
    static TCustomOraQuery()
    {
      // Forces the Ora unit's static initialization to run before any query is built.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
    }

    public TCustomOraQuery(Component Owner): base(Owner)
    {
    }
    [ComVisibleAttribute(false)]
    [CLSCompliant(false)]
    public partial class QueryMetaclass : TOraDataSet.TOraDataSetFactory
    {
      public static QueryMetaclass Prototype;
      public QueryMetaclass()
      {
        FInstanceTypeHandle = typeof(TCustomOraQuery).TypeHandle;
        // Links this factory to the base dataset factory as its parent.
        FClassParent = TOraDataSet.TOraDataSetFactory.Factory;
      }
      static QueryMetaclass()
      {
        Prototype = new TCustomOraQuery.QueryMetaclass();
        // Ensures the outer class's static constructor has run.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomOraQuery).TypeHandle);
      }
      public override object CreateInstance(Component Owner)
      {
        // Each call builds a new query for the given owner.
        object result = new TCustomOraQuery(Owner);
        return result;
      }
    }
  }
}
