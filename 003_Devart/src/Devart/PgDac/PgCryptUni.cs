namespace Devart.PgDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Devart.PgDac.Units;
    using DelphiSystem = Elrevia.Delphi.Units.System;

    [TUnitName("Devart.PgDac.PgCryptUni")]
    public partial class TMD5
    {
        static TMD5()
        {
            RuntimeHelpers.RunClassConstructor(typeof(PgCryptUni).TypeHandle);
        }

        /// <summary>
        /// The MD5 digest of Data as 32 lower-case hex digits.
        /// </summary>
        [TMethod(MethodKind.mkClassFunction)]
        public static AnsiString HashHex(TMD5.Md5Factory Self, [In] byte[] Data)
        {
            byte[] Digest;
            using (System.Security.Cryptography.MD5 MD5 = System.Security.Cryptography.MD5.Create())
                Digest = MD5.ComputeHash(Data ?? new byte[0]);
            System.Text.StringBuilder Hex = new System.Text.StringBuilder(32);
            foreach (byte B in Digest)
                Hex.Append(B.ToString("x2"));
            AnsiString Result;
            Result.Data = DelphiSystem.StringToAnsiBytes(Hex.ToString());
            return Result;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }

    [TUnitName("Devart.PgDac.PgCryptUni")]
    public partial class TUnixCrypt
    {
        static TUnixCrypt()
        {
            RuntimeHelpers.RunClassConstructor(typeof(PgCryptUni).TypeHandle);
        }

        /// <summary>
        /// The crypt(3) password hash is not provided: a server that asks for it gets the
        /// unsupported authentication method error. Servers use MD5 or clear text instead.
        /// </summary>
        [TMethod(MethodKind.mkClassFunction)]
        public static AnsiString Crypt(TUnixCrypt.UnixCryptFactory Self, [In] AnsiString Salt, [In] AnsiString Password)
        {
            throw new EPgError(TPgSeverity.sFatal, DelphiSystem.LoadResString(typeof(PgConstsUni), PgConstsUni.sUnsupportedAuthMethod));
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
