/*
 * Parses a string as a double by trying each culture of a list in order, fr-FR then en-US by
 * default, and keeping the first success.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MyGlobal.Helpers
{
	public static class CultureParser
	{
		private static readonly List<string> listeCulture = new string[] { "fr-FR", "en-US" }.ToList();

		private static bool PrivateDoubleParser(string value, out double res, List<string> list)
		{
			int j = 0;
			bool flag = false;
			res = 0;
			// Stops at the first culture that parses; for example, "1,5" gives 1.5 under fr-FR
			// before en-US is tried. An empty list, or no match, returns false with res 0.
			while (j < list.Count)
			{
				if (double.TryParse(value, System.Globalization.NumberStyles.Any, CultureInfo.CreateSpecificCulture(list[j++]), out res)) 
				{
					flag = true;
					break;
				} 
			}
			return flag;
		}

		public static bool DoubleParser(string value, out double res)
		{
			return PrivateDoubleParser(value, out res, listeCulture);
		}

		public static bool DoubleParser(string value, out double res, List<string> listculture)
		{
			return PrivateDoubleParser(value, out res, listculture);
		}
	}
}
