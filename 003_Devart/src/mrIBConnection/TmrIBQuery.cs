/*
 * Wraps a TIBQuery and a private TIBTransaction as the generic query type. Both are created in
 * each constructor with the query bound to the transaction, and freed in Liberer. The connection
 * sets their database, and SetSQL passes the text through the base TraiterTexteSQL before storing
 * it. Executer does not start or commit anything, so callers drive the transaction through
 * IBTransaction.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mrIBConnection
{
  [TUnitName("mrIBConnection")]
  public partial class TmrIBQuery : mrConnection.TmrQuery
  {
    /// <summary>
    /// Each query owns its transaction, so statements on different queries commit independently.
    /// </summary>
    private TIBQuery FIBQuery;
    private TIBTransaction FIBTransaction;

    public TmrIBQuery(Component aOwner) : base(aOwner)
    {
      this.FIBQuery = new TIBQuery(this);
      this.FIBTransaction = new TIBTransaction(this);
      this.FIBQuery.Transaction = this.FIBTransaction;
    }

    public override void Liberer()
    {
      this.FIBQuery.Free();
      this.FIBTransaction.Free();
      base.Liberer();
    }

    /// <summary>
    /// Replaces the whole SQL text with the processed version.
    /// </summary>
    public override void SetSQL(string aTexte)
    {
      this.FIBQuery.SQL.Text = base.TraiterTexteSQL(aTexte);
    }

    public override TDataSet DataSet()
    {
      TDataSet fIBQuery = this.FIBQuery;
      return fIBQuery;
    }

    /// <summary>
    /// Runs the statement in whatever transaction the caller has started; committing is left to the
    /// caller.
    /// </summary>
    public override void Executer()
    {
      this.FIBQuery.ExecSQL();
    }

    [Browsable(true)]
    public TIBQuery IBQuery
    {
      get
      {
        TIBQuery fIBQuery = this.FIBQuery;
        return fIBQuery;
      }
    }

    [Browsable(true)]
    public TIBTransaction IBTransaction
    {
      get
      {
        TIBTransaction fIBTransaction = this.FIBTransaction;
        return fIBTransaction;
      }
    }

    static TmrIBQuery()
    {
      RuntimeHelpers.RunClassConstructor(typeof(mrIBConnection.Units.mrIBConnection).TypeHandle);
    }

    /// <summary>
    /// Builds the same query and transaction pair as the owner constructor.
    /// </summary>
    public TmrIBQuery()
    {
      this.FIBQuery = new TIBQuery(this);
      this.FIBTransaction = new TIBTransaction(this);
      this.FIBQuery.Transaction = this.FIBTransaction;
    }

    [CLSCompliant(false)]
    [ComVisible(false)]
    public partial class QueryFactory : mrConnection.TmrQuery.QueryFactory
    {
      public static QueryFactory Instance;
      public QueryFactory()
      {
        this.FInstanceTypeHandle = typeof(mrIBConnection.TmrIBQuery).TypeHandle;
        this.FClassParent = mrConnection.TmrQuery.QueryFactory.Instance;
      }

      static QueryFactory()
      {
        // Creates the singleton, then makes sure TmrIBQuery's static constructor has run.
        mrIBConnection.TmrIBQuery.QueryFactory.Instance = new mrIBConnection.TmrIBQuery.QueryFactory();
        RuntimeHelpers.RunClassConstructor(typeof(mrIBConnection.TmrIBQuery).TypeHandle);
      }

      public override object Create(Component aOwner)
      {
        mrIBConnection.TmrIBQuery tmrIBQuery = new mrIBConnection.TmrIBQuery(aOwner);
        return tmrIBQuery;
      }

      public override object Create()
      {
        mrIBConnection.TmrIBQuery tmrIBQuery = new mrIBConnection.TmrIBQuery();
        return tmrIBQuery;
      }
    }
  }
}
