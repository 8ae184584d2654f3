/*
 * Holds client-side values for PostgreSQL interval, large-object and geometric types, and converts
 * them to and from their text forms. TPgInterval keeps months, days and seconds as three separate
 * counts. Its AsString property goes through the static ConvertToString and FromString, while
 * DecodeInterval and EncodeInterval split and join the same counts. TPgSQLLargeObject either keeps
 * data in inherited in-memory pieces (Cached, the default) or sends each Read and Write to the
 * connection protocol's lo_* calls; opening, creating, seeking, reading, writing and unlinking all
 * first require a connected connection inside a transaction. TPgPoint reads and writes "(x,y)"
 * text, and TPgLSeg is a two-point array that exposes its two ends.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.PgDac.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TSeekOrigin = Elrevia.Vcl.TSeekOrigin;
using TFormatSettings = Elrevia.Vcl.TFormatSettings;

namespace Devart.PgDac
{
    public partial class TPgInterval : Devart.Dac.TSharedObject
    {
        /// <summary>
        /// Total months with years folded in at 12 per year; it is never carried into days, so 1
        /// mon and 30 days stay distinct values.
        /// </summary>
        internal int FMonths;

        /// <summary>
        /// Day count kept apart from months and seconds, with its own sign.
        /// </summary>
        internal int FDays;

        /// <summary>
        /// Time part in seconds, with microseconds as the fraction, e.g. 01:02:05.5 is 3725.5;
        /// whole hours are not carried into days.
        /// </summary>
        internal double FSeconds;

        [BrowsableAttribute(false)]
        public int MonthsFull
        {
            get
            {
                int result = FMonths;
                return result;
            }
            set
            {
                FMonths = value;
            }
        }

        [BrowsableAttribute(false)]
        public int Days
        {
            get
            {
                int result = FDays;
                return result;
            }
            set
            {
                FDays = value;
            }
        }

        [BrowsableAttribute(false)]
        public double SecondsFull
        {
            get
            {
                double result = FSeconds;
                return result;
            }
            set
            {
                FSeconds = value;
            }
        }

        /// <summary>
        /// Text produced by ConvertToString and parsed by FromString, e.g. 14 months, 3 days and
        /// 3725.5 seconds read as "1 years 2 mons 3 days 01:02:05.5".
        /// </summary>
        [BrowsableAttribute(false)]
        public string AsString
        {
            get
            {
                string result = GetAsString();
                return result;
            }
            set
            {
                SetAsString(value);
            }
        }

        internal string GetAsString()
        {
            // The class metadata is passed as Self; ConvertToString does not read it.
            string result = ConvertToString(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TPgInterval.IntervalFactory, FMonths, FDays, FSeconds);
            return result;
        }

        /// <summary>
        /// FMonths, FDays and FSeconds are passed by reference, so a parse that throws partway can
        /// leave FMonths and FDays already changed while FSeconds keeps its previous value.
        /// </summary>
        internal void SetAsString(
            [In]
            string Value)
        {
            FromString(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TPgInterval.IntervalFactory, Value, ref FMonths, ref FDays, ref FSeconds);
        }

        /// <summary>
        /// Builds the text part by part and skips zero parts: years and leftover months come from
        /// Months, and hh:mm:ss plus an optional fraction come from the absolute Seconds. Example:
        /// Months 14, Days 3, Seconds 3725.5 gives Years 1, Months_ 2, Hours 1, Minutes 2, Seconds_
        /// 5 and fraction 0.5.
        /// </summary>
        public static string ConvertToString(TPgInterval.IntervalFactory Self, int Months, int Days, double Seconds)
        {
            int Hours;
            int TmpInt;
            double TmpFloat;
            // C# division truncates toward zero, so a negative month count gives negative years
            // and negative leftover months, e.g. -14 gives "-1 years -2 mons".
            TmpInt = Months / 12;
            int Years = TmpInt;
            TmpInt = Months % 12;
            int Months_ = TmpInt;
            // The clock part is split from absolute values; its sign is written only once, in
            // front of the hh:mm:ss group.
            TmpInt = (int)System.Math.Abs(Elrevia.Delphi.Units.System.Trunc(Seconds));
            TmpFloat = System.Math.Abs(Elrevia.Delphi.Units.System.Frac(Seconds));
            Hours = TmpInt / 3600;
            TmpInt = TmpInt % 3600;
            int Minutes = TmpInt / 60;
            TmpInt = TmpInt % 60;
            int Seconds_ = TmpInt;
            // If all three counts are zero, the result stays empty; date parts end with a space,
            // so text without a time group ends in a space.
            string Result = "";
            if (Years != 0)
            {
                Result = Result + SysUtils.IntToStr(Years) + " years ";
            }
            if (Months_ != 0)
            {
                Result = Result + SysUtils.IntToStr(Months_) + " mons ";
            }
            if (Days != 0)
            {
                // Days get an explicit "+" when the months are negative and the days positive,
                // e.g. "-1 mons +3 days".
                if (Months < 0 && Days > 0)
                {
                    Result = Result + "+";
                }
                Result = Result + SysUtils.IntToStr(Days) + " days ";
            }
            // The time group appears only for nonzero seconds. It is prefixed with "-" when
            // negative, or with "+" when the last date part written was negative.
            if (Seconds != 0f)
            {
                if (Seconds < 0f)
                {
                    Result = Result + "-";
                }
                else
                    if (Days < 0 || Days == 0 && Months < 0)
                {
                    Result = Result + "+";
                }
                // Each clock field is padded to two digits; hours above 99 are printed in full.
                if (Hours < 10)
                {
                    Result = Result + "0";
                }
                Result = Result + SysUtils.IntToStr(Hours) + ":";
                if (Minutes < 10)
                {
                    Result = Result + "0";
                }
                Result = Result + SysUtils.IntToStr(Minutes) + ":";
                if (Seconds_ < 10)
                {
                    Result = Result + "0";
                }
                Result = Result + SysUtils.IntToStr(Seconds_);
                if (TmpFloat != 0f)
                {
                    // The fraction is formatted with up to six digits and without a leading zero,
                    // e.g. 0.5 gives ".5". Its first character is then replaced by "." so the
                    // output does not depend on the locale separator.
                    string str = SysUtils.FormatFloat(".######", TmpFloat);
                    if (string.CompareOrdinal(str, "") != 0)
                    {
                        str = "." + str.Substring(1);
                        Result = Result + str;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Parses text made of number-plus-unit words ("3 days", "2 mons", "5 secs") and an
        /// optional clock "[-]hh:mm:ss[.frac]". Whole months and days are summed directly. Seconds
        /// are gathered in three places: TmpInt for unit words, TmpFloat for the clock, and uSec
        /// for milli- and microseconds. They are added together at the end, and errors throw
        /// EConvertError.
        /// </summary>
        public static void FromString(TPgInterval.IntervalFactory Self, [In] string Value, ref int Months, ref int Days, ref double Seconds)
        {
            Months = 0;
            Days = 0;
            long TmpInt = 0L;
            long uSec = 0L;
            double TmpFloat = 0d;
            int Part = 0;
            int Finish = 0;
            bool NegativeVal = false;
            int Start = 0;
            bool IsDigit;
            char SaveChar = '\x0';
            int Len = Value?.Length ?? 0;
            for (int I = 1; I <= Len; I++)
            {
                IsDigit = Value[I - 1] >= '0' && Value[I - 1] <= '9';
                // A digit or sign opens a token when none is open; a sign after the token has
                // begun throws, so "1-2" is rejected.
                if (IsDigit || Value[I - 1] == '-' || Value[I - 1] == '+')
                {
                    if (Start == 0)
                    {
                        Start = I;
                    }
                    else
                        if (!IsDigit)
                    {
                        ThrowInvalidInterval();
                    }
                }
                else
                {
                    // The first non-digit after a token marks where it ends; later letters of the
                    // same unit word leave Finish alone.
                    if (Start > 0 && Finish == 0)
                    {
                        Finish = I;
                    }
                    // Spaces are skipped, so "3 days" and "3days" parse the same. SaveChar keeps
                    // the last non-space separator, which after the loop tells whether trailing
                    // digits are a fraction.
                    if (Value[I - 1] != ' ')
                    {
                        SaveChar = Value[I - 1];
                        if (Finish > 1 && Start > 0)
                        {
                            // Only the first letter of a unit word picks the unit. The remaining
                            // letters arrive with no open token and are ignored.
                            string Token = Elrevia.Delphi.Units.System.Copy(Value, Start, Finish - Start);
                            switch (SaveChar)
                            {
                                case 'Y':
                                case 'y':
                                    Months = Months + (SysUtils.StrToInt(Token) * 12);
                                    break;
                                case 'M':
                                case 'm':
                                    // For "m", the next two characters pick milliseconds ("mil"),
                                    // microseconds ("mic") or minutes ("mi"); anything else means
                                    // months.
                                    if (Value[I] == 'i' && Value[I + 1] == 'l')
                                    {
                                        // uSec collects whole microseconds and is divided by
                                        // 1,000,000 at the end.
                                        uSec = uSec + (SysUtils.StrToInt(Token) * 1000);
                                    }
                                    else
                                        if (Value[I] == 'i' && Value[I + 1] == 'c')
                                    {
                                        uSec = uSec + SysUtils.StrToInt(Token);
                                    }
                                    else
                                        if (Value[I] == 'i')
                                    {
                                        TmpInt = TmpInt + (SysUtils.StrToInt(Token) * 60);
                                    }
                                    else
                                    {
                                        Months = Months + SysUtils.StrToInt(Token);
                                    }
                                    break;
                                case 'W':
                                case 'w':
                                    Days = Days + (SysUtils.StrToInt(Token) * 7);
                                    break;
                                case 'D':
                                case 'd':
                                    Days = Days + SysUtils.StrToInt(Token);
                                    break;
                                case 'S':
                                case 's':
                                    TmpInt = TmpInt + SysUtils.StrToInt(Token);
                                    break;
                                case 'H':
                                case 'h':
                                    TmpInt = TmpInt + (SysUtils.StrToInt(Token) * 3600);
                                    break;
                                // Colons split the clock. Part counts the colons already consumed:
                                // the first token gives hours, the second gives minutes, and a
                                // third colon throws.
                                case ':':
                                    switch (Part)
                                    {
                                        case 0:
                                            TmpFloat = System.Math.Abs(SysUtils.StrToInt(Token)) * 3600;
                                            // Only the hours may carry a "-". It sets NegativeVal,
                                            // which negates the whole clock value at the end; e.g.
                                            // "-01:30" gives 3600 + 1800, negated to -5400.
                                            if (Value[Start - 1] == '-')
                                            {
                                                NegativeVal = true;
                                            }
                                            break;
                                        case 1:
                                            if (Value[Start - 1] == '-')
                                            {
                                                ThrowInvalidInterval();
                                            }
                                            TmpFloat = TmpFloat + (SysUtils.StrToInt(Token) * 60);
                                            break;
                                        default:
                                            ThrowInvalidInterval();
                                            break;
                                    }
                                    Part = Part + 1;
                                    break;
                                // A "." ends the whole seconds of the clock, which are added as
                                // they are. The digits after it are read after the loop as a
                                // fraction.
                                case '.':
                                    if (Value[Start - 1] == '-')
                                    {
                                        ThrowInvalidInterval();
                                    }
                                    TmpFloat = TmpFloat + SysUtils.StrToInt(Token);
                                    break;
                                // An unrecognised character keeps the token open because continue
                                // skips the reset below. A later unit or the end of the text can
                                // then still consume that token.
                                default:
                                    continue;
                            }
                            Finish = 0;
                            Start = 0;
                        }
                    }
                }
            }
            // A token still open at the end has no unit after it. After "." it is the fraction.
            // Otherwise it continues the clock by Part: 0 means plain seconds, 1 means minutes
            // after "hh:", and 2 or more means seconds after "hh:mm:".
            if (Start > 0)
            {
                if (Finish == 0)
                {
                    Finish = Len + 1;
                }
                if (SaveChar == '.')
                {
                    if (Value[Start - 1] == '-')
                    {
                        ThrowInvalidInterval();
                    }
                    // The digits get "0" and the locale decimal separator in front so StrToFloat
                    // reads them as a fraction, e.g. "5" becomes 0.5.
                    string str = ("0" + SysUtils.DecimalSeparator) + Elrevia.Delphi.Units.System.Copy(Value, Start, Finish - Start);
                    TmpFloat = TmpFloat + SysUtils.StrToFloat(str);
                }
                else
                {
                    switch (Part)
                    {
                        case 0:
                            TmpFloat = TmpFloat + System.Math.Abs(SysUtils.StrToInt(Elrevia.Delphi.Units.System.Copy(Value, Start, Finish - Start)));
                            if (Value[Start - 1] == '-')
                            {
                                NegativeVal = true;
                            }
                            break;
                        case 1:
                            if (Value[Start - 1] == '-')
                            {
                                ThrowInvalidInterval();
                            }
                            TmpFloat = TmpFloat + (SysUtils.StrToInt(Elrevia.Delphi.Units.System.Copy(Value, Start, Finish - Start)) * 60);
                            break;
                        default:
                            if (Value[Start - 1] == '-')
                            {
                                ThrowInvalidInterval();
                            }
                            TmpFloat = TmpFloat + SysUtils.StrToInt(Elrevia.Delphi.Units.System.Copy(Value, Start, Finish - Start));
                            break;
                    }
                }
            }
            // NegativeVal affects only the clock part; seconds from unit words and microseconds
            // keep their own signs.
            if (NegativeVal)
            {
                TmpFloat = -TmpFloat;
            }
            // Example: "2 mins 500 millisecs" gives TmpInt 120 and uSec 500000, so Seconds is
            // 120.5.
            Seconds = TmpInt + TmpFloat + (((double)uSec) / 1000000);
        }

        /// <summary>
        /// Copies all three counts; a null Source throws.
        /// </summary>
        public void Assign(TPgInterval Source)
        {
            FMonths = Source.FMonths;
            FDays = Source.FDays;
            FSeconds = Source.FSeconds;
        }

        /// <summary>
        /// Orders by months, then days, then seconds, without converting between units, so 1 mon
        /// compares greater than 40 days.
        /// </summary>
        public int Compare(TPgInterval Value)
        {
            int result;
            if (FMonths > Value.FMonths)
            {
                result = 1;
            }
            else
                if (FMonths < Value.FMonths)
            {
                result = -1;
            }
            else
                    if (FDays > Value.FDays)
            {
                result = 1;
            }
            else
                        if (FDays < Value.FDays)
            {
                result = -1;
            }
            else
                            if (FSeconds > Value.FSeconds)
            {
                result = 1;
            }
            else
                                if (FSeconds < Value.FSeconds)
            {
                result = -1;
            }
            else
            {
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Splits FMonths by 12, and splits FSeconds into hours, minutes, seconds and rounded
        /// microseconds; e.g. 3725.5 gives 1, 2, 5 and 500000. For negative seconds every time part
        /// comes out negative, because truncation and % keep the sign.
        /// </summary>
        public void DecodeInterval(ref int Years, ref int Months, ref int Days, ref int Hours, ref int Minutes, ref int Seconds, ref int Microseconds)
        {
            Years = FMonths / 12;
            Months = FMonths % 12;
            Days = FDays;
            Microseconds = checked((int)System.Math.Round(Elrevia.Delphi.Units.System.Frac(FSeconds) * 1000000));
            Seconds = (int)Elrevia.Delphi.Units.System.Trunc(FSeconds);
            Hours = Seconds / 3600;
            Seconds = Seconds % 3600;
            Minutes = Seconds / 60;
            Seconds = Seconds % 60;
        }

        /// <summary>
        /// Reverse of DecodeInterval with no range checks or carrying, e.g. 1 year 2 months gives
        /// FMonths 14, and 90 minutes simply becomes 5400 seconds.
        /// </summary>
        public void EncodeInterval(int Years, int Months, int Days, int Hours, int Minutes, int Seconds, int Microseconds)
        {
            FMonths = (Years * 12) + Months;
            FDays = Days;
            FSeconds = (Hours * 3600) + (Minutes * 60) + Seconds + (Microseconds / 1000000d);
        }

        /// <summary>
        /// Runs PgObjectsUni's static initialization before this type is first used; each type here
        /// does the same in its static constructor.
        /// </summary>
        static TPgInterval()
        {
            RuntimeHelpers.RunClassConstructor(typeof(PgObjectsUni).TypeHandle);
        }

        public TPgInterval() : base()
        {
        }

        private static void ThrowInvalidInterval()
        {
            throw new EConvertError("Invalid interval string");
        }
    }

    public partial class TPgSQLLargeObject : Devart.Dac.TCompressedBlob
    {
        /// <summary>
        /// Connection used for the large-object calls; it is read through the virtual
        /// GetConnection.
        /// </summary>
        internal TPgSQLConnection FConnection;

        /// <summary>
        /// Server object identifier; zero means no object exists yet, as IsCreated checks.
        /// </summary>
        internal int FOID;

        /// <summary>
        /// The OID in effect before the last SetOID change. Commit, Cancel and ResetOldOID set it
        /// back to FOID.
        /// </summary>
        internal int FOldOID;

        /// <summary>
        /// Handle from lo_open, meaningful only while FIsOpened is true.
        /// </summary>
        internal int FObjHandle;

        internal bool FIsOpened;

        /// <summary>
        /// Tracked server offset. Read and Write use it to skip a seek when a request continues
        /// where the last one ended. It is reset to 0 on open and on close.
        /// </summary>
        internal uint FPosition;

        /// <summary>
        /// True keeps data in the inherited in-memory pieces; false sends Read and Write straight
        /// to the server.
        /// </summary>
        internal bool FCached;

        /// <summary>
        /// Hides the base member. The getter goes through the overridable GetConnection, while the
        /// setter writes the field directly.
        /// </summary>
        [BrowsableAttribute(false)]
        public new TPgSQLConnection Connection
        {
            get
            {
                TPgSQLConnection result = GetConnection();
                return result;
            }
            set
            {
                FConnection = value;
            }
        }

        [BrowsableAttribute(false)]
        public int OID
        {
            get
            {
                int result = FOID;
                return result;
            }
            set
            {
                SetOID(value);
            }
        }

        [BrowsableAttribute(false)]
        public new bool Cached
        {
            get
            {
                bool result = FCached;
                return result;
            }
            set
            {
                SetCached(value);
            }
        }

        internal void ResetOldOID()
        {
            FOldOID = FOID;
        }

        /// <summary>
        /// A different OID first closes any open handle, so that handle is never used for the new
        /// object. Setting the same OID does nothing.
        /// </summary>
        internal void SetOID(int Value)
        {
            if (FOID != Value)
            {
                CloseObject();
                FOldOID = FOID;
                FOID = Value;
            }
        }

        /// <summary>
        /// Only the flag changes; no data is moved between memory and server here.
        /// </summary>
        internal void SetCached(bool Value)
        {
            FCached = Value;
        }

        protected internal virtual TPgSQLConnection GetConnection()
        {
            TPgSQLConnection result = FConnection;
            return result;
        }

        protected internal TPgSQLProtocol GetProtocol()
        {
            TPgSQLProtocol result = GetConnection().GetProtocol();
            return result;
        }

        /// <summary>
        /// Throws System.Exception with the matching resource message when the connection is
        /// missing, not connected, or outside a transaction.
        /// </summary>
        protected internal void CheckConnection()
        {
            TPgSQLConnection aConnection = GetConnection();
            if (aConnection == null)
            {
                throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionNotDefined"));
            }
            if (!aConnection.GetConnected())
            {
                throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), "Devart.Dac.DAConsts:SConnectionNotConnected"));
            }
            if (!aConnection.GetInTransaction())
            {
                throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(PgConstsUni), "Devart.PgDac.PgConstsUni:SBlobNeedTransaction"));
            }
        }

        /// <summary>
        /// Creates a server object on demand when OID is zero; CreateObject also leaves that object
        /// open.
        /// </summary>
        protected internal void CheckCreated()
        {
            if (!IsCreated())
            {
                CreateObject();
            }
        }

        protected internal void CheckOpened()
        {
            if (!FIsOpened)
            {
                OpenObject();
            }
        }

        /// <summary>
        /// Opens the object if needed, then returns the new offset from lo_lseek and records it in
        /// FPosition.
        /// </summary>
        protected internal int Seek(int Position, TSeekOrigin Origin)
        {
            int result;
            CheckConnection();
            CheckOpened();
            result = GetProtocol().lo_lseek(FObjHandle, Position, (int)Origin);
            FPosition = (uint)result;
            return result;
        }

        /// <summary>
        /// Uncached, the size is the offset of a seek to the end, which also opens the object and
        /// moves FPosition there; an object with OID zero has size 0. Cached, the in-memory size
        /// from the base class is used.
        /// </summary>
        protected internal override uint GetSize()
        {
            uint result;
            if (!FCached)
            {
                if (!IsCreated())
                {
                    result = 0u;
                }
                else
                {
                    result = (uint)Seek(0, TSeekOrigin.soEnd);
                }
            }
            else
            {
                result = base.GetSize();
            }
            return result;
        }

        /// <summary>
        /// Starts in cached mode with OID zero, so no server object exists until one is created or
        /// assigned.
        /// </summary>
        public TPgSQLLargeObject(TPgSQLConnection Connection) : base(false)
        {
            FCached = true;
            FConnection = Connection;
        }

        /// <summary>
        /// Closes the server handle before the base dispose; Disposed_ makes repeated calls do
        /// nothing.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                CloseObject();
                base.Dispose();
                Disposed_ = true;
            }
        }

        public bool IsCreated()
        {
            bool result = OID != 0;
            return result;
        }

        /// <summary>
        /// lo_create(0) returns the new OID. CloseObject runs before SetOID so the previous handle
        /// is released, and FOldOID then holds the previous OID.
        /// </summary>
        public void CreateObject()
        {
            CheckConnection();
            CloseObject();
            SetOID(GetProtocol().lo_create(0));
            OpenObject();
        }

        /// <summary>
        /// Closes any handle first, so an instance has at most one open handle. It then opens FOID
        /// with fixed mode flags and resets FPosition to 0.
        /// </summary>
        public void OpenObject()
        {
            CheckConnection();
            CloseObject();
            FObjHandle = GetProtocol().lo_open(FOID, 393216);
            FIsOpened = true;
            FPosition = 0u;
        }

        /// <summary>
        /// An error from lo_close is caught and not rethrown, so the instance is always marked
        /// closed afterwards; Dispose and the finally blocks of ReadBlob and WriteBlob depend on
        /// this.
        /// </summary>
        public void CloseObject()
        {
            if (FIsOpened)
            {
                try
                {
                    GetProtocol().lo_close(FObjHandle);
                }
                catch (System.Exception InvalidObject)
                {
                    object E = InvalidObject is RuntimeWrappedException ? ((RuntimeWrappedException)InvalidObject).WrappedException : InvalidObject;
                    Elrevia.Delphi.Units.System.RaiseObj = E;
                    Elrevia.Delphi.Units.System.RaiseObj = null;
                }
                FIsOpened = false;
                FPosition = 0u;
            }
        }

        /// <summary>
        /// Deletes the server object after asserting that one exists. FOID is set to zero directly
        /// rather than through SetOID, so FOldOID keeps its value.
        /// </summary>
        public void UnlinkObject()
        {
            CheckConnection();
            CloseObject();
            if (!IsCreated())
            {
                Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgObjects.pas", 641);
            }
            GetProtocol().lo_unlink(OID);
            FOID = 0;
        }

        /// <summary>
        /// Only closes the server handle; Disconnect does the same.
        /// </summary>
        public override void FreeBlob()
        {
            CloseObject();
        }

        public override void Disconnect()
        {
            FreeBlob();
        }

        /// <summary>
        /// Reads without a caller buffer, so the blob allocates every piece itself.
        /// </summary>
        public void ReadBlob()
        {
            PPieceHeader SharedPiece = (PPieceHeader)IntPtr.Zero;
            ReadBlob(ref SharedPiece);
        }

        /// <summary>
        /// Replaces the cached contents with the whole server object. It reads from offset 0 in
        /// pieces of PieceSize bytes until a read returns 0 or fewer bytes than asked. A non-null
        /// SharedPiece is a caller buffer used for the first read. If that read fills at least half
        /// of it, the blob keeps the piece and sets SharedPiece to zero to show it was taken;
        /// otherwise the data is copied into a piece of exactly the size read and the caller keeps
        /// its buffer.
        /// </summary>
        public unsafe void ReadBlob(ref PPieceHeader SharedPiece)
        {
            int RetSize;
            PPieceHeader NewPiece = default(PPieceHeader);
            PPieceHeader TmpPiece = default(PPieceHeader);
            CheckConnection();
            CheckOpened();
            try
            {
                FData.Clear();
                Seek(0, TSeekOrigin.soBeginning);
                if ((IntPtr)SharedPiece == IntPtr.Zero)
                {
                    TBlob.AllocPiece(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TPgSQLLargeObject.LargeObjectFactory, ref NewPiece, PieceSize);
                }
                else
                {
                    NewPiece = SharedPiece;
                }
                while (true)
                {
                    // Data is placed after the TPieceHeader at the start of each piece.
                    RetSize = GetProtocol().lo_read(FObjHandle, MemUtils.PtrOffset((IntPtr)NewPiece, sizeof(TPieceHeader)), PieceSize);
                    NewPiece.Used = RetSize;
                    // An empty read ends the data, and the unused piece is freed unless it is the
                    // caller's shared buffer.
                    if (RetSize == 0)
                    {
                        if ((IntPtr)NewPiece != (IntPtr)SharedPiece)
                        {
                            FreePiece(NewPiece);
                        }
                        Elrevia.Delphi.Units.System.RaiseObj = null;
                        return;
                    }
                    if (NewPiece == SharedPiece)
                    {
                        if (NewPiece.Used < (NewPiece.Size / 2))
                        {
                            TBlob.AllocPiece(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TPgSQLLargeObject.LargeObjectFactory, ref TmpPiece, NewPiece.Used);
                            MemUtils.CopyBuffer(MemUtils.PtrOffset((IntPtr)NewPiece, sizeof(TPieceHeader)), MemUtils.PtrOffset((IntPtr)TmpPiece, sizeof(TPieceHeader)), NewPiece.Used);
                            TmpPiece.Used = NewPiece.Used;
                            NewPiece = TmpPiece;
                        }
                        else
                        {
                            SharedPiece = (PPieceHeader)IntPtr.Zero;
                        }
                    }
                    else
                        if (NewPiece.Used < (NewPiece.Size / 2))
                    {
                        CompressPiece(ref NewPiece);
                    }
                    AppendPiece(NewPiece);
                    // A short read means the end was reached, so no further piece is allocated.
                    if (RetSize < PieceSize)
                    {
                        return;
                    }
                    TBlob.AllocPiece(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TPgSQLLargeObject.LargeObjectFactory, ref NewPiece, PieceSize);
                }
            }
            finally
            {
                // The handle is closed whether reading succeeds or throws.
                CloseObject();
            }
        }

        /// <summary>
        /// Copies the cached pieces to the server object from offset 0, creating the object first
        /// if OID is zero, and closes the handle afterwards. The assertion at the start expects
        /// cached mode.
        /// </summary>
        public unsafe void WriteBlob()
        {
            PPieceHeader Piece;
            ushort RetSize;
            int I;
            int Size;
            ushort WriteSize;
            if (!Cached)
            {
                Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\PostgreSql\\Source\\PgObjects.pas", 711);
            }
            CheckConnection();
            CheckCreated();
            CheckOpened();
            try
            {
                Seek(0, TSeekOrigin.soBeginning);
                Piece = FirstPiece();
                while ((IntPtr)Piece != IntPtr.Zero)
                {
                    I = 0;
                    Size = Piece.Used;
                    if (Size > PieceSize)
                    {
                        WriteSize = unchecked((ushort)PieceSize);
                    }
                    else
                    {
                        WriteSize = unchecked((ushort)Piece.Used);
                    }
                    if (Size > 0)
                    {
                        do
                        {
                            RetSize = (ushort)GetProtocol().lo_write(FObjHandle, MemUtils.PtrOffset((IntPtr)Piece, sizeof(TPieceHeader) + I), WriteSize);
                            FPosition = FPosition + RetSize;
                            Size -= RetSize;
                            I = I + RetSize;
                        }
                        while (Size > 0);
                    }
                    Piece = Piece.Next;
                }
            }
            finally
            {
                CloseObject();
            }
        }

        /// <summary>
        /// Uncached, data goes straight to the server: the object is created on the first write, a
        /// seek happens only when Position differs from FPosition, and FPosition advances by the
        /// count lo_write reports. Cached, the base class stores the data in memory.
        /// </summary>
        public override void Write(uint Position, uint Count, IntPtr Source)
        {
            if (!FCached)
            {
                CheckConnection();
                CheckCreated();
                CheckOpened();
                if (Position != FPosition)
                {
                    Seek((int)Position, TSeekOrigin.soBeginning);
                }
                FPosition = FPosition + (uint)GetProtocol().lo_write(FObjHandle, Source, (int)Count);
            }
            else
            {
                base.Write(Position, Count, Source);
            }
        }

        /// <summary>
        /// Uncached reads work like Write but never create an object. The result is the count
        /// lo_read delivered, which may be less than Count.
        /// </summary>
        public override uint Read(uint Position, uint Count, IntPtr Dest)
        {
            uint result;
            if (!FCached)
            {
                CheckConnection();
                CheckOpened();
                if (Position != FPosition)
                {
                    Seek((int)Position, TSeekOrigin.soBeginning);
                }
                result = (uint)GetProtocol().lo_read(FObjHandle, Dest, (int)Count);
                FPosition = FPosition + result;
            }
            else
            {
                result = base.Read(Position, Count, Dest);
            }
            return result;
        }

        /// <summary>
        /// After the base commit, the current OID becomes the remembered one, so FOldOID matches
        /// FOID again.
        /// </summary>
        public override void Commit()
        {
            base.Commit();
            ResetOldOID();
        }

        /// <summary>
        /// Cancel likewise makes FOldOID match FOID after the base cancel.
        /// </summary>
        public override void Cancel()
        {
            base.Cancel();
            ResetOldOID();
        }

        static TPgSQLLargeObject()
        {
            RuntimeHelpers.RunClassConstructor(typeof(PgObjectsUni).TypeHandle);
        }
    }

    public abstract partial class TPgGeometric : Devart.Dac.TSharedObject
    {
        /// <summary>
        /// Text form, routed to each subclass's GetAsString and SetAsString.
        /// </summary>
        [BrowsableAttribute(false)]
        public string AsString
        {
            get
            {
                string result = GetAsString();
                return result;
            }
            set
            {
                SetAsString(value);
            }
        }

        protected internal abstract string GetAsString();

        protected internal abstract void SetAsString(
            [In]
            string Value);

        public abstract void Assign(TPgGeometric Source);

        static TPgGeometric()
        {
            RuntimeHelpers.RunClassConstructor(typeof(PgObjectsUni).TypeHandle);
        }

        public TPgGeometric() : base()
        {
        }
    }

    public partial class TPgPoint : TPgGeometric
    {
        internal double FX;

        internal double FY;

        [BrowsableAttribute(false)]
        public double X
        {
            get
            {
                double result = FX;
                return result;
            }
            set
            {
                FX = value;
            }
        }

        [BrowsableAttribute(false)]
        public double Y
        {
            get
            {
                double result = FY;
                return result;
            }
            set
            {
                FY = value;
            }
        }

        /// <summary>
        /// Formats as "(x,y)" with "." as decimal separator whatever the locale, e.g. X 1.5 and Y
        /// -2 give "(1.5,-2)".
        /// </summary>
        protected internal override string GetAsString()
        {
            string result, Str1, Str2;
            TFormatSettings Fmt = default(TFormatSettings);
            Fmt.Initialize();
            Fmt.DecimalSeparator = ".";
            Str1 = SysUtils.FloatToStr(FX, Fmt);
            Str2 = SysUtils.FloatToStr(FY, Fmt);
            result = ((("(" + Str1) + ",") + Str2) + ")";
            return result;
        }

        /// <summary>
        /// Accepts "x,y" with or without surrounding parentheses and spaces, e.g. " ( 1.5 , -2 ) "
        /// gives X 1.5 and Y -2. An opening "(" without a closing ")", or a missing comma, throws
        /// EConvertError.
        /// </summary>
        protected internal override void SetAsString(
            [In]
            string Value)
        {
            int I;
            string S, S1, S2;
            TFormatSettings Fmt = default(TFormatSettings);
            Fmt.Initialize();
            S = SysUtils.Trim(Value);
            if (S[0] == '(')
            {
                if (S[(S?.Length ?? 0) - 1] != ')')
                {
                    ThrowInvalidPoint();
                }
                // Copy is 1-based: starting at position 2 with length minus 2 drops both brackets.
                S = Elrevia.Delphi.Units.System.Copy(S, 2, (S?.Length ?? 0) - 2);
            }
            // Splits at the first comma; any further comma stays in the Y text and is left to
            // StrToFloat.
            I = Elrevia.Delphi.Units.System.Pos(",", S);
            if (I == 0)
            {
                ThrowInvalidPoint();
            }
            S1 = SysUtils.Trim(Elrevia.Delphi.Units.System.Copy(S, 1, I - 1));
            S2 = SysUtils.Trim(Elrevia.Delphi.Units.System.Copy(S, I + 1, int.MaxValue));
            // Parsing uses "." as separator, matching GetAsString, so text this class writes reads
            // back. If Y fails to parse, X has already been replaced.
            Fmt.DecimalSeparator = ".";
            FX = SysUtils.StrToFloat(S1, Fmt);
            FY = SysUtils.StrToFloat(S2, Fmt);
        }

        /// <summary>
        /// Copies only from another TPgPoint; any other source leaves this point unchanged.
        /// </summary>
        public override void Assign(TPgGeometric Source)
        {
            if (Source is TPgPoint)
            {
                FX = (Source as TPgPoint).FX;
                FY = (Source as TPgPoint).FY;
            }
        }

        static TPgPoint()
        {
            RuntimeHelpers.RunClassConstructor(typeof(PgObjectsUni).TypeHandle);
        }

        public TPgPoint() : base()
        {
        }

        private static void ThrowInvalidPoint()
        {
            throw new EConvertError("Invalid POINT string");
        }
    }

    public partial class TPgLSeg : TPgPointsArray
    {
        /// <summary>
        /// Point at index 0 of the two entries set up by the constructor.
        /// </summary>
        [BrowsableAttribute(false)]
        public TPgPoint StartPoint
        {
            get
            {
                TPgPoint result = GetPoint(0);
                return result;
            }
        }

        [BrowsableAttribute(false)]
        public TPgPoint EndPoint
        {
            get
            {
                TPgPoint result = GetPoint(1);
                return result;
            }
        }

        static TPgLSeg()
        {
            RuntimeHelpers.RunClassConstructor(typeof(PgObjectsUni).TypeHandle);
        }

        /// <summary>
        /// Sets the point count to two, so StartPoint and EndPoint have entries at indices 0 and 1.
        /// </summary>
        public TPgLSeg() : base()
        {
            SetCount(2);
        }
    }
}
