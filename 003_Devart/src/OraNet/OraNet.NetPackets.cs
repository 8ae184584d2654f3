/*
 * Defines two packet classes built on NetPacketBase, each tied to a parent packet.
 * EnvironmentCallback keeps its parent in a field when the parent is a NetPacketHeader.
 * NetPacketChecksum stores three string attributes that arrive as native pointers, reading them as
 * UTF-16 or ANSI according to the parent header's IsUnicode flag. Both static constructors make
 * the OraNet.Units.OraNet class constructor run first.
 */
namespace OraNet {
	internal class EnvironmentCallback : OraNet.NetPacketBase {
		internal Elrevia.Delphi.AnsiString AnsiBuffer;
		internal OraNet.NetPacketHeader FOCIEnv;
		
		public EnvironmentCallback(OraNet.NetPacketBase Parent) : 
				base(Parent) {
			// The as cast yields null when Parent is not a NetPacketHeader, so FOCIEnv can be
			// null.
			this.FOCIEnv = Parent as OraNet.NetPacketHeader;
		}
		
		static EnvironmentCallback() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraNet.Units.OraNet).TypeHandle);
		}
	}
	
	internal class NetPacketChecksum : OraNet.NetPacketBase {
		internal Elrevia.Delphi.AnsiString FirstValue;
		
		internal Elrevia.Delphi.AnsiString SecondValue;
		
		internal Elrevia.Delphi.AnsiString ThirdValue;
		
		/// <summary>
		/// Attribute types 22, 23 and 278 fill FirstValue, SecondValue and ThirdValue, ignore size
		/// and return 0. Any other type goes to the base implementation. Parent must be a
		/// NetPacketHeader.
		/// </summary>
		public override int SetAttribute(System.IntPtr value, uint size, uint attributeType, System.IntPtr errorHandle) {
			int result = 0;
			bool isUnicode;
			switch (attributeType) {
				case 22:
					isUnicode = (this.Parent as OraNet.NetPacketHeader).IsUnicode;
					if (isUnicode) {
						// The Unicode path converts the UTF-16 text to UTF-8 and replaces the
						// whole field. The ANSI path only sets the field's Data.
						this.FirstValue = Devart.Dac.Units.CRFunctions.Utf8Encode(System.Runtime.InteropServices.Marshal.PtrToStringUni(value));
					}
					else {
						this.FirstValue.Data = Elrevia.Delphi.Units.System.StringToAnsi(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(value));
					}
					break;
				case 23:
					isUnicode = (this.Parent as OraNet.NetPacketHeader).IsUnicode;
					if (isUnicode) {
						this.SecondValue = Devart.Dac.Units.CRFunctions.Utf8Encode(System.Runtime.InteropServices.Marshal.PtrToStringUni(value));
					}
					else {
						this.SecondValue.Data = Elrevia.Delphi.Units.System.StringToAnsi(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(value));
					}
					break;
				case 278:
					isUnicode = (this.Parent as OraNet.NetPacketHeader).IsUnicode;
					if (isUnicode) {
						this.ThirdValue = Devart.Dac.Units.CRFunctions.Utf8Encode(System.Runtime.InteropServices.Marshal.PtrToStringUni(value));
					}
					else {
						this.ThirdValue.Data = Elrevia.Delphi.Units.System.StringToAnsi(System.Runtime.InteropServices.Marshal.PtrToStringAnsi(value));
					}
					break;
				default:
					result = base.SetAttribute(value, size, attributeType, errorHandle);
					break;
			}
			return result;
		}
		
		static NetPacketChecksum() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OraNet.Units.OraNet).TypeHandle);
		}
		
		public NetPacketChecksum(OraNet.NetPacketBase Parent) : 
				base(Parent) {
		}
	}
}
