/*
 * Represents geometric values made of points (a point list with box, path and polygon forms, and a
 * circle with a centre point and radius) and converts each to and from text. TPgPointsArray owns
 * its TPgPoint objects. SetCount creates points when the list grows and frees them when it
 * shrinks, and Dispose and Assign both go through it. Whether a list is closed decides its
 * brackets: "(" for closed and "[" for open. Only TPgPath stores that flag, so other lists always
 * read as closed. Number parsing fixes "." as the decimal separator regardless of locale.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Devart.PgDac {
  [TUnitName("Devart.PgDac.PgObjectsUni")]
  public partial class TPgPointsArray : TPgGeometric {
    /// <summary>
    /// Owned point objects; null means an empty list, which GetCount and SetCount treat as length
    /// zero.
    /// </summary>
    protected internal TPgPoint[] FPoints;

    protected internal TPgPoint GetPoint(int Index) {
      TPgPoint Result = FPoints[Index];
      return Result;
    }

    protected internal int GetCount() {
      int Result;
      Result = FPoints != null ? FPoints.Length : 0;
      return Result;
    }

    /// <summary>
    /// Growing keeps existing points and fills new slots with fresh TPgPoint objects; shrinking
    /// frees the trailing points before cutting the array, so they do not leak. An equal count
    /// takes the shrink branch, which then frees nothing.
    /// </summary>
    protected internal void SetCount(int Value) {
      int I;
      int OldCount;

      OldCount = FPoints != null ? FPoints.Length : 0;
      if (Value > OldCount) {
        Array.Resize(ref FPoints, Value);
        for (I = OldCount; I <= Value - 1; I++)
          FPoints[I] = new TPgPoint();
      }
      else {
        for (I = Value; I <= OldCount - 1; I++)
          FPoints[I].Free();
        Array.Resize(ref FPoints, Value);
      }
    }

    /// <summary>
    /// A closed two-point list gives "(" + first point text + "," + second point text + ")"; the
    /// point text itself comes from TPgPoint.
    /// </summary>
    protected internal override string GetAsString() {
      string Result;
      int I;
      if (GetIsClosed())
        Result = "(";
      else
        Result = "[";
      { int __stop2 = (FPoints != null ? FPoints.Length : 0) - 1;
        for (I = 0; I <= __stop2; I++) {
          if (I > 0)
            Result = Result + ",";
          Result = Result + FPoints[I].AsString;
        }
      }
      if (GetIsClosed())
        Result = Result + ")";
      else
        Result = Result + "]";
      return Result;
    }

    /// <summary>
    /// Count is set before parsing, from the number of commas. Each point has one comma inside it
    /// and one between it and the next, so n points give 2n-1 commas and (J+1)/2 recovers n. For
    /// "(1,2),(3,4)" J is 3 and Count becomes 2.
    /// </summary>
    protected internal override void SetAsString(string Value) {
      int I;
      int P;
      string Arg;
      int J;
      bool FirstValue;
      TFormatSettings FS = new TFormatSettings();
      FS.__Initialize__();
      FS.DecimalSeparator = ".";
      Arg = SysUtils.Trim(Value);
      // A leading "[" marks an open list and must be matched by a final "]"; the Copy strips both.
      // Any other start leaves the brackets in place for the scan below and marks the list closed.
      if (Arg[0] == '[') {
        if (Arg[(Arg != null ? Arg.Length : 0) - 1] != ']')
          ThrowInvalidFormat();
        Arg = Elrevia.Delphi.Units.System.Copy(Arg, 2, (Arg != null ? Arg.Length : 0) - 2);
        SetIsClosed(false);
      }
      else
        SetIsClosed(true);
      J = 0;
      { int __stop3 = (Arg != null ? Arg.Length : 0);
        for (I = 1; I <= __stop3; I++) {
          if (Arg[I - 1] == ',')
            J++;
        }
      }
      Count = (J + 1) / 2;
      P = 1;
      J = 0;
      FirstValue = true;
      { int __stop4 = (Arg != null ? Arg.Length : 0);
        for (I = 1; I <= __stop4; I++) {
          if (Arg[I - 1] == '(')
            P = I + 1;
          else
            if (Arg[I - 1] == ',' || Arg[I - 1] == ')') {
              // J < Count keeps extra numbers from writing past the points created above.
              if (J < Count && I - P > 0) {
                string __tmp1;
                __tmp1 = SysUtils.Trim(Elrevia.Delphi.Units.System.Copy(Arg, P, I - P));
                if (FirstValue)
                  this[J].X = SysUtils.StrToFloat(__tmp1, FS);
                else
                  this[J].Y = SysUtils.StrToFloat(__tmp1, FS);
                if (!FirstValue)
                  J++;
                FirstValue = !FirstValue;
                P = I + 1;
              }
            }
        } // for
      }
    }

    /// <summary>
    /// Base lists report closed and ignore SetIsClosed, so boxes and polygons always print with "("
    /// brackets, and parsing an open form does not change them.
    /// </summary>
    protected internal virtual bool GetIsClosed() {
      bool Result = true;
      return Result;
    }

    protected internal virtual void SetIsClosed(bool Value) { }

    [IndexerName("Points")]
    protected internal TPgPoint this[int Index] { get { return GetPoint(Index); } }

    protected internal int Count { get { return GetCount(); } set { SetCount(value); } }

    /// <summary>
    /// SetCount(0) frees every owned point before base disposal; the Disposed_ flag makes repeated
    /// calls do nothing.
    /// </summary>
    public override void Dispose() {
      if (!Disposed_) {
        SetCount(0);
        base.Dispose();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Sources that are not point lists are ignored. The count is matched first so the loop can
    /// index both arrays with the same I. Points are copied through Assign rather than shared.
    /// </summary>
    public override void Assign(TPgGeometric Source) {
      int I;
      if (Source is TPgPointsArray) {
        SetCount((Source as TPgPointsArray).GetCount());
        SetIsClosed((Source as TPgPointsArray).GetIsClosed());
        { var __stop5 = (FPoints != null ? FPoints.Length : 0) - 1;
          for (I = 0; I <= __stop5; I++)
            FPoints[I].Assign((Source as TPgPointsArray).FPoints[I]);
        }
      }
    }

    private static void ThrowInvalidFormat() {
      throw new EConvertError("Invalid geometric string");
    }
  }

  [TUnitName("Devart.PgDac.PgObjectsUni")]
  public partial class TPgBox : TPgPointsArray {
    /// <summary>
    /// A box starts with two points, lower left at index 0 and upper right at index 1; SetAsString
    /// can still change the count.
    /// </summary>
    public TPgBox() {
      SetCount(2);
    }

    [Browsable(false)]
    public TPgPoint LowerLeft { get { return GetPoint(0); } }

    [Browsable(false)]
    public TPgPoint UpperRight { get { return GetPoint(1); } }
  }

  [TUnitName("Devart.PgDac.PgObjectsUni")]
  public partial class TPgPath : TPgPointsArray {
    /// <summary>
    /// Only paths keep a closed flag. SetAsString sets it from the leading bracket, and it picks
    /// "(" or "[" on output.
    /// </summary>
    internal bool FIsClosed;

    protected internal override bool GetIsClosed() {
      bool Result = FIsClosed;
      return Result;
    }

    protected internal override void SetIsClosed(bool Value) {
      FIsClosed = Value;
    }

    [IndexerName("Points")]
    [Browsable(false)]
    public new TPgPoint this[int Index] { get { return base[Index]; } }

    [Browsable(false)]
    public new int Count { get { return base.Count; } set { base.Count = value; } }

    [Browsable(false)]
    public bool IsClosedPath { get { return FIsClosed; } set { FIsClosed = value; } }

  }

  [TUnitName("Devart.PgDac.PgObjectsUni")]
  public partial class TPgPolygon : TPgPointsArray {
    [IndexerName("Points")]
    [Browsable(false)]
    public new TPgPoint this[int Index] { get { return base[Index]; } }

    [Browsable(false)]
    public new int Count { get { return base.Count; } set { base.Count = value; } }
  }

  [TUnitName("Devart.PgDac.PgObjectsUni")]
  public partial class TPgCircle : TPgGeometric {
    internal TPgPoint FCenter;
    internal double FRadius;

    /// <summary>
    /// The radius is written with "." as separator, so 2.5 prints as "2.5" in any locale, after the
    /// centre's own text inside "&lt;" and "&gt;".
    /// </summary>
    protected internal override string GetAsString() {
      string Result;
      string Center;
      string Radius;
      TFormatSettings FS = new TFormatSettings();
      FS.__Initialize__();
      Center = FCenter.GetAsString();
      FS.DecimalSeparator = ".";
      Radius = SysUtils.FloatToStr(FRadius, FS);
      Result = "<" + Center + "," + Radius + ">";
      return Result;
    }

    protected internal override void SetAsString(string Value) {
      int I;
      int P;
      bool IsCenter;
      string Arg;
      TFormatSettings FS = new TFormatSettings();
      FS.__Initialize__();
      FS.DecimalSeparator = ".";
      IsCenter = true;
      P = 0;
      { int __stop1 = (Value != null ? Value.Length : 0);
        // "<" or "(" opens a field, "," ends centre X, the first ">" or ")" ends centre Y and the
        // next one ends the radius. Tracing "<(1,2),3>": "1" goes to X, then "2" goes to Y at the
        // ")", which resets P to 0. The following comma therefore reads nothing and opens the
        // radius field, which ">" closes, giving 3.
        for (I = 1; I <= __stop1; I++) {
          if (Value[I - 1] == '<' || Value[I - 1] == '(')
            P = I + 1;
          else {
            if (Value[I - 1] == ',') {
              if (P > 0) {
                Arg = SysUtils.Trim(Elrevia.Delphi.Units.System.Copy(Value, P, I - P));
                Center.X = SysUtils.StrToFloat(Arg, FS);
              }
              P = I + 1;
            }
            else {
              if (Value[I - 1] == '>' || Value[I - 1] == ')') {
                if (P > 0) {
                  if (IsCenter) {
                    Arg = SysUtils.Trim(Elrevia.Delphi.Units.System.Copy(Value, P, I - P));
                    Center.Y = SysUtils.StrToFloat(Arg, FS);
                    IsCenter = false;
                  }
                  else {
                    Arg = SysUtils.Trim(Elrevia.Delphi.Units.System.Copy(Value, P, I - P));
                    Radius = SysUtils.StrToFloat(Arg, FS);
                  }
                }
                // P of 0 means no field is open, so a closing bracket right after another reads no
                // number.
                P = 0;
              }
            }
          }
        } // for
      }
    }

    /// <summary>
    /// The circle owns its centre and frees it in Dispose.
    /// </summary>
    public TPgCircle() {
      FCenter = new TPgPoint();
    }

    public override void Dispose() {
      if (!Disposed_) {
        FCenter.Free();
        base.Dispose();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Non-circle sources are ignored; the centre is copied into the existing point rather than
    /// replaced.
    /// </summary>
    public override void Assign(TPgGeometric Source) {
      if (Source is TPgCircle) {
        FCenter.Assign((Source as TPgCircle).FCenter);
        FRadius = (Source as TPgCircle).FRadius;
      }
    }

    [Browsable(false)]
    public TPgPoint Center { get { return FCenter; } }

    [Browsable(false)]
    public double Radius { get { return FRadius; } set { FRadius = value; } }
  }
}
