using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace OraNet.Units
{
	/// <summary>
	/// The OraNet unit: the shared state of the direct (client-less) Oracle protocol of the
	/// standalone components, the AES tables its cipher uses, the date helpers of its value
	/// classes, and the switch between the client library and the direct protocol
	/// (InitNet/FreeNet). Written from the callers in this folder.
	/// </summary>
	public sealed class OraNet
	{
		/// <summary>Handle of Netapi32.dll once loaded (0 until then, and always 0 off Windows).</summary>
		public static int hNetapi32Lib;

		/// <summary>The shared OraEncoding (OraEncoding.GetInstance).</summary>
		internal static OraEncoding N_585;

		/// <summary>The shared ByteSwappedUnicodeEncoding.</summary>
		internal static ByteSwappedUnicodeEncoding N_586;

		// AES (FIPS-197) tables for AesCipher, words big-endian (byte 0 is the high byte):
		// cAes1..4: InvMixColumns of one byte (decryption key schedule),
		// cAes5..8: encryption round tables, cAes9..12: decryption round tables,
		// cAes13/cAes15: S-box, cAes14: inverse S-box, rcon: round constants.
		internal static uint[] cAes1, cAes2, cAes3, cAes4;
		internal static uint[] cAes5, cAes6, cAes7, cAes8;
		internal static uint[] cAes9, cAes10, cAes11, cAes12;
		internal static byte[] cAes13, cAes14, cAes15;
		internal static byte[] rcon;

		[DllImport("netapi32.dll", EntryPoint = "NetWkstaGetInfo", CharSet = CharSet.Unicode)]
		internal static extern int NetWkstaGetInfo(IntPtr servername, int level, ref IntPtr bufptr);

		static OraNet()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemUtils).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraCall).TypeHandle);
			InitAesTables();
		}

		public static void Initialize()
		{
		}

		private static byte Mul(byte A, byte B)
		{
			int Result = 0;
			int X = A;
			while (B != 0)
			{
				if ((B & 1) != 0)
					Result ^= X;
				X <<= 1;
				if ((X & 0x100) != 0)
					X ^= 0x11B;
				B >>= 1;
			}
			return (byte)Result;
		}

		private static uint Word(byte B0, byte B1, byte B2, byte B3)
		{
			return ((uint)B0 << 24) | ((uint)B1 << 16) | ((uint)B2 << 8) | B3;
		}

		private static void InitAesTables()
		{
			byte[] SBox = new byte[256];
			byte[] InvSBox = new byte[256];
			// The S-box: the multiplicative inverse in GF(2^8) followed by the affine transform.
			for (int I = 0; I < 256; I++)
			{
				byte Inv = 0;
				if (I != 0)
				{
					for (int J = 1; J < 256; J++)
						if (Mul((byte)I, (byte)J) == 1)
						{
							Inv = (byte)J;
							break;
						}
				}
				int S = Inv;
				int X = Inv;
				for (int K = 0; K < 4; K++)
				{
					X = ((X << 1) | (X >> 7)) & 0xFF;
					S ^= X;
				}
				S ^= 0x63;
				SBox[I] = (byte)S;
				InvSBox[S] = (byte)I;
			}
			cAes13 = SBox;
			cAes15 = SBox;
			cAes14 = InvSBox;

			cAes1 = new uint[256]; cAes2 = new uint[256]; cAes3 = new uint[256]; cAes4 = new uint[256];
			cAes5 = new uint[256]; cAes6 = new uint[256]; cAes7 = new uint[256]; cAes8 = new uint[256];
			cAes9 = new uint[256]; cAes10 = new uint[256]; cAes11 = new uint[256]; cAes12 = new uint[256];
			for (int I = 0; I < 256; I++)
			{
				byte S = SBox[I];
				byte S2 = Mul(S, 2), S3 = Mul(S, 3);
				cAes5[I] = Word(S2, S, S, S3);
				cAes6[I] = Word(S3, S2, S, S);
				cAes7[I] = Word(S, S3, S2, S);
				cAes8[I] = Word(S, S, S3, S2);

				byte Si = InvSBox[I];
				byte Si9 = Mul(Si, 9), SiB = Mul(Si, 11), SiD = Mul(Si, 13), SiE = Mul(Si, 14);
				cAes9[I] = Word(SiE, Si9, SiD, SiB);
				cAes10[I] = Word(SiB, SiE, Si9, SiD);
				cAes11[I] = Word(SiD, SiB, SiE, Si9);
				cAes12[I] = Word(Si9, SiD, SiB, SiE);

				byte B = (byte)I;
				byte B9 = Mul(B, 9), BB = Mul(B, 11), BD = Mul(B, 13), BE = Mul(B, 14);
				cAes1[I] = Word(BE, B9, BD, BB);
				cAes2[I] = Word(BB, BE, B9, BD);
				cAes3[I] = Word(BD, BB, BE, B9);
				cAes4[I] = Word(B9, BD, BB, BE);
			}

			rcon = new byte[30];
			byte R = 1;
			for (int I = 0; I < rcon.Length; I++)
			{
				rcon[I] = R;
				R = Mul(R, 2);
			}
		}

		/// <summary>Number of days in Month of Year.</summary>
		internal static byte N_624(ushort Year, byte Month)
		{
			return (byte)DateTime.DaysInMonth(Year == 0 ? 4 : Year, Month);
		}

		/// <summary>Number of days in Year (365 or 366).</summary>
		internal static int N_625(ushort Year)
		{
			return DateTime.IsLeapYear(Year == 0 ? 4 : Year) ? 366 : 365;
		}

		/// <summary>Day of the year (1..366) of the value.</summary>
		internal static int N_627(TDateTime Value)
		{
			return ((DateTime)Value).DayOfYear;
		}

		/// <summary>Week of the year, weeks counted from January 1st (1..53).</summary>
		internal static int N_628(TDateTime Value)
		{
			return (((DateTime)Value).DayOfYear - 1) / 7 + 1;
		}

		/// <summary>Seconds past midnight.</summary>
		internal static int N_629(TDateTime Value)
		{
			return (int)((DateTime)Value).TimeOfDay.TotalSeconds;
		}

		/// <summary>
		/// Reads up to Digits digits of S from the 1-based position StrInd (which moves past
		/// them); a value outside Min..Max, or no digit at all, raises the ORA error that ErrorMsg
		/// names.
		/// </summary>
		internal static int N_630(string S, int Length, ref int StrInd, int Digits, int Min, int Max, string ErrorMsg)
		{
			int Result = 0;
			int Count = 0;
			while (Count < Digits && StrInd <= Length && S[StrInd - 1] >= '0' && S[StrInd - 1] <= '9')
			{
				Result = Result * 10 + (S[StrInd - 1] - '0');
				StrInd++;
				Count++;
			}
			if (Count == 0 || Result < Min || Result > Max)
			{
				int Code = 0;
				if (ErrorMsg != null && ErrorMsg.StartsWith("ORA-"))
					for (int I = 4; I < ErrorMsg.Length && ErrorMsg[I] >= '0' && ErrorMsg[I] <= '9'; I++)
						Code = Code * 10 + (ErrorMsg[I] - '0');
				throw new NetException(Code, ErrorMsg);
			}
			return Result;
		}

		/// <summary>
		/// The server answered with an error: the caller reads its details from the response
		/// (NetSession.HandleException).
		/// </summary>
		internal static void Abort(int Code)
		{
			throw new EInternalError("Server error " + Code.ToString());
		}

		/// <summary>
		/// Switches the OraCall unit to the direct protocol: the client library is not loaded, and
		/// OCI80 is the only call style.
		/// </summary>
		public static void InitNet()
		{
			Devart.Odac.Units.OraCall.InitDirect();
		}

		/// <summary>Switches the OraCall unit back to the client library.</summary>
		public static void FreeNet()
		{
			Devart.Odac.Units.OraCall.FreeDirect();
		}
	}
}
