using System;
using Devart.Dac;

namespace Devart.Odac
{
	public partial class TOCILoader
	{
		/// <summary>
		/// True when the column's text is loaded as UTF-16 (character set 1000): wide and national
		/// columns always, other text columns when the connection uses Unicode. Binary LOB
		/// columns never.
		/// </summary>
		internal bool ConverToUnicode(TOCILoaderColumn Column)
		{
			if (Column.FColumnType != 1)
				return false;
			switch (Column.DataType)
			{
				case 13:
				case 102:
					return false;
				case 25:
				case 26:
				case 30:
				case 122:
				case 123:
					return true;
				default:
					return FConnection != null && FConnection.FUseUnicode;
			}
		}
	}
}
