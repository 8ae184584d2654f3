/*
 * Holds a value length and Ansi data. Its Parent is the route AttributeValue.GetAttribute uses to
 * reach the header that chooses the string encoding.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Units;
using Devart.Dac.Units;
using Devart.Odac.Units;
using OraNet.Units;
using System.Runtime.CompilerServices;

namespace OraNet {
	internal class NetPacketFooter : NetPacketBase {
		internal int ValueLength;
		internal AnsiString ValueData;
		static NetPacketFooter() {
			RuntimeHelpers.RunClassConstructor(typeof(OraNet.Units.OraNet).TypeHandle);
		}
		
		public NetPacketFooter(NetPacketBase Parent) : base(Parent) {
		}
	}
}
