using System;

namespace Devart.Delphi.Units
{
	/// <summary>
	/// The Consts unit as TOCIConnection names it: smsg loads a resource string by its key, as
	/// the other Odac files do through the runtime's resource loader.
	/// </summary>
	public sealed class Consts
	{
		public static string smsg(Type Unit, string Key)
		{
			return Elrevia.Delphi.Units.System.LoadResString(Unit, Key);
		}
	}
}
