/*
 * Keeps one Unicode flag byte, seeded from OraCall.OCIUnicode at construction. Native callers
 * reach it as attribute 209 through get/set, and managed code reads it as IsUnicode.
 * AttributeValue reads IsUnicode to choose UTF-16 or Ansi string output.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Units;
using Devart.Dac.Units;
using Devart.Odac.Units;
using OraNet.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace OraNet {
	internal class NetPacketHeader : NetPacketBase {
		internal byte UnicodeFlag;
		
		internal bool HasUnicodeFlag() {
			// Any nonzero byte counts as Unicode, so a 2 written through attribute 209 makes
			// IsUnicode true.
			bool Result = (UnicodeFlag != 0);
			return Result;
		}
		
		public NetPacketHeader(NetPacketBase Parent) : base(Parent) {
			if (OraCall.OCIUnicode) {
				UnicodeFlag = 1;
			} else {
				UnicodeFlag = 0;
			}
		}
		
		public override int GetAttribute(IntPtr buffer, IntPtr sizePtr, uint attribute, IntPtr context) {
			int Result = 0;
			// Attribute 209 reads or writes exactly one byte. Other numbers defer to the base
			// class and get -2.
			if (attribute == 209) {
				Marshal.WriteByte(buffer, UnicodeFlag);
			} else {
				Result = base.GetAttribute(buffer, sizePtr, attribute, context);
			}
			return Result;
		}
		
		public override int SetAttribute(IntPtr buffer, uint size, uint attribute, IntPtr context) {
			int Result = 0;
			if (attribute == 209) {
				UnicodeFlag = Marshal.ReadByte(buffer);
			} else {
				Result = base.SetAttribute(buffer, size, attribute, context);
			}
			return Result;
		}
		
		[Browsable(false)]
		public bool IsUnicode {
			get {
				bool Result = HasUnicodeFlag();
				return Result;
			}
		}
		
		static NetPacketHeader() {
			RuntimeHelpers.RunClassConstructor(typeof(OraNet.Units.OraNet).TypeHandle);
		}
	}
}
