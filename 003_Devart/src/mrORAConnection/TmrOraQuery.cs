/*
 * Wraps a Devart ODAC TOraQuery behind the TmrQuery interface, creating it in either constructor
 * and freeing it in Liberer before the base cleanup. SetSQL passes the text through the inherited
 * TraiterTexteSQL before storing it, DataSet exposes the inner query for reading, and Executer
 * runs it as a statement. The query gets no session here; TmrOraConnection.CreerQuery sets its
 * Connection. A nested factory, created once by its static constructor, builds instances with or
 * without an owner.
 */
namespace mrORAConnection
{
	using System;

	using Elrevia.Delphi;
	using System.ComponentModel;
	using Elrevia.Vcl;
	using mrConnection;
	using Devart.Odac;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;


	[Elrevia.Delphi.TUnitNameAttribute("mrORAConnection")]
	public partial class TmrOraQuery : TmrQuery
	{
		private Devart.Odac.TOraQuery FOraQuery;

		#region Acces Fields
		public static TmrOraQuery.QueryFactory FactoryInstance;
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public class QueryFactory : TmrQuery.QueryFactory 
		{
			public static QueryFactory FactoryInstance;
			public QueryFactory()
			{
				FInstanceTypeHandle = typeof(TmrOraQuery).TypeHandle;
				FClassParent	= TmrQuery.QueryFactory.Instance;
			}

			/// <summary>
			/// Forces TmrOraQuery's static constructor and, through it, the unit class's static
			/// constructor.
			/// </summary>
			static QueryFactory()
			{
				FactoryInstance = new QueryFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TmrOraQuery).TypeHandle);
			}

			public override System.Object Create(System.ComponentModel.Component aOwner)
			{
				object Result;
				Result = new global::mrORAConnection.TmrOraQuery(aOwner);
				return Result;
			}

			public override System.Object Create()
			{
				object Result;
				Result = new global::mrORAConnection.TmrOraQuery();
				return Result;
			}

		}

		#endregion

		static TmrOraQuery()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::mrORAConnection.Units.mrORAConnection).TypeHandle);
		}

		public TmrOraQuery()
		{
			FOraQuery = new Devart.Odac.TOraQuery(this);
		}

		public TmrOraQuery(System.ComponentModel.Component aOwner): base(aOwner)
		{
			FOraQuery = new Devart.Odac.TOraQuery(this);
		}

		public override void Liberer()
		{
			FOraQuery.Free();
			base.Liberer();
		}

		public override void SetSQL(string aTexte)
		{
			FOraQuery.SQL.Text = TraiterTexteSQL(aTexte);
		}

		public override Elrevia.Vcl.TDataSet DataSet()
		{
			return FOraQuery;
		}

		public override void Executer()
		{
			FOraQuery.ExecSQL();
		}

		[System.ComponentModel.BrowsableAttribute(true)]
		public Devart.Odac.TOraQuery OraQuery
		{
			get
			{
				return FOraQuery;
			}
		}
	}
}
