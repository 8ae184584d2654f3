using System;
using Devart.Dac;

namespace Devart.Odac
{
	public partial class NestedTableData
	{
		/// <summary>
		/// The nested table the data reads its rows from. The data holds a reference on it until
		/// another table (or null) is set.
		/// </summary>
		internal void SetTable(TOraNestTable Value)
		{
			if (Value != FTable)
			{
				if (FTable != null)
					FTable.Release();
				FTable = Value;
				if (FTable != null)
					FTable.AddRef();
			}
		}
	}
}
