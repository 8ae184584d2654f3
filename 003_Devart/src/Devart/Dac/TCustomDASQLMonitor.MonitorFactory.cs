/*
 * A class-side companion of TCustomDASQLMonitor, shared through one static Instance, that traced
 * components call to reach the current monitor and to format parameters for trace output.
 * GetMonitor chooses the monitor; the base version returns null, so TRStart, TRCommit and
 * TRRollback do nothing unless a derived factory returns one. GetParamDataType, GetParamParamType
 * and GetParamValue turn one TDAParam into type, direction and value text, which the monitor's
 * static GetParam joins. CreateMonitor and GetCaption let each factory build its own monitor type
 * and label its DB monitor session.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Devart.Dac
{
  public partial class TCustomDASQLMonitor : System.ComponentModel.Component
  {
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public partial class MonitorFactory : Elrevia.Delphi.ClassReference
    {
      /// <summary>
      /// Shared factory created by the static constructor below.
      /// </summary>
      public static MonitorFactory Instance;
      /// <summary>
      /// Matched against the byte value of a parameter's DataType in GetParamDataType and
      /// GetParamValue.
      /// </summary>
      private const byte ftFixedWideChar = 52;

      public MonitorFactory()
      {
        FInstanceTypeHandle = typeof(TCustomDASQLMonitor).TypeHandle;
      }

      static MonitorFactory()
      {
        Instance = new MonitorFactory();
        // Forces the monitor class's static constructor to run as soon as the factory exists.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomDASQLMonitor).TypeHandle);
      }

      /// <summary>
      /// Every dispatch method treats null as no monitor and skips the call.
      /// </summary>
      protected internal virtual TCustomDASQLMonitor GetMonitor()
      {
        TCustomDASQLMonitor Result = null;
        return Result;
      }

      public virtual void TRStart(object Obj, ref uint MessageID, bool BeforeEvent)
      {
        // Forwards to the matching Internal method, which may return an event ID through MessageID
        // on a before event.
        TCustomDASQLMonitor Monitor = GetMonitor();
        if (Monitor != null)
          Monitor.InternalTRStart(Obj, BeforeEvent, ref MessageID);
      }

      public virtual void TRCommit(object Obj, ref uint MessageID, bool BeforeEvent)
      {
        TCustomDASQLMonitor Monitor = GetMonitor();
        if (Monitor != null)
          Monitor.InternalTRCommit(Obj, BeforeEvent, ref MessageID);
      }

      public virtual void TRRollback(object Obj, ref uint MessageID, bool BeforeEvent)
      {
        TCustomDASQLMonitor Monitor = GetMonitor();
        if (Monitor != null)
          Monitor.InternalTRRollback(Obj, BeforeEvent, ref MessageID);
      }

      public virtual string GetParamDataType(TDAParam Param)
      {
        string Result;
        // This code gets a literal name here instead of a FieldTypeNames lookup.
        if ((byte)Param.DataType == ftFixedWideChar)
          Result = "FixedWideChar";
        else
          Result = Elrevia.Vcl.Units.Db.FieldTypeNames[(byte)Param.DataType];
        TFieldType DataType = Param.DataType;
        // Character types get their current length appended, e.g. an ftString holding "abc" ends
        // in "[3]". A null AsString counts as 0.
        if (DataType == TFieldType.ftString || DataType == TFieldType.ftFixedChar || DataType == TFieldType.ftWideString || (byte)Param.DataType == ftFixedWideChar)
          Result = Result + '[' + SysUtils.IntToStr(Param.AsString?.Length ?? 0) + ']';
        return Result;
      }

      public virtual string GetParamParamType(TDAParam Param)
      {
        string Result;
        switch (Param.ParamType)
        {
          case TParamType.ptInput:
            Result = "IN";
            break;
          case TParamType.ptOutput:
            Result = "OUT";
            break;
          case TParamType.ptInputOutput:
            Result = "IN/OUT";
            break;
          case TParamType.ptResult:
            Result = "RESULT";
            break;
          // Any other ParamType gives an empty string.
          default:
            Result = "";
            break;
        }
        return Result;
      }

      public virtual string GetParamValue(TDAParam Param)
      {
        string Result = "";
        // Null is tested first, so a null parameter never reaches the typed accessors below.
        if (Param.IsNull)
          Result = "<NULL>";
        else
        {
          switch (Param.DataType)
          {
            case TFieldType.ftDate:
              Result = SysUtils.DateToStr(Param.AsDate);
              break;
            case TFieldType.ftDateTime:
              Result = SysUtils.DateTimeToStr(Param.AsDateTime);
              break;
            case TFieldType.ftBlob:
            case TFieldType.ftMemo:
            case TFieldType.ftOraBlob:
            case TFieldType.ftOraClob:
              // Large objects are reported by size, e.g. a 2048-byte blob shows as "<BLOB:2048>".
              Result = "<BLOB:" + SysUtils.IntToStr((long)(ulong)Param.AsBlobRef.Size) + '>';
              break;
            case TFieldType.ftCursor:
              Result = "<CURSOR>";
              break;
            case TFieldType.ftBytes:
            case TFieldType.ftVarBytes:
              Result = "<BLOB:" + SysUtils.IntToStr(Param.AsBlob?.Length ?? 0) + '>';
              break;
            default:
              TFieldType DataType = Param.DataType;
              // Character values are wrapped in single quotes, e.g. abc becomes 'abc'. All other
              // types use AsString as it is.
              if (DataType == TFieldType.ftString || DataType == TFieldType.ftFixedChar || DataType == TFieldType.ftWideString || (byte)Param.DataType == ftFixedWideChar)
                Result = '\'' + Param.AsString + '\'';
              else
                Result = Param.AsString;
              break;
          }
        }
        return Result;
      }

      public virtual string GetCaption()
      {
        // StartDBMonitor reads this through the monitor's class reference and uses it as the DB
        // monitor caption.
        string Result = "DataAccess";
        return Result;
      }

      public virtual object CreateMonitor(System.ComponentModel.Component AOwner)
      {
        // Builds a monitor owned by AOwner. Its constructor may activate it at once, as decided by
        // NeedAutoActivate.
        object Result = new TCustomDASQLMonitor(AOwner);
        return Result;
      }

      protected internal virtual void UpdateRegistry(bool Register, [In] string ClassID, [In] string ProgID)
      {
        TComponentHelper.UpdateRegistry(this, Register, ClassID, ProgID);
      }
    }
  }
}
