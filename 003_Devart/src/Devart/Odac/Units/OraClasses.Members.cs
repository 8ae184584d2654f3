using System;

namespace Devart.Odac.Units
{
	public sealed partial class OraClasses
	{
		/// <summary>The shared SQL info (name quoting and normalising) of the standalone components.</summary>
		internal static OraSqlInfo OCISQLInfo;
	}

	public sealed partial class OraClassesUni
	{
		/// <summary>The shared SQL info (name quoting and normalising) of the UniDac provider.</summary>
		internal static TOCISQLInfo OCISQLInfo;
	}
}
