/*
 * Dispatches window messages posted to this window to the component objects they point at, and
 * forwards OCI callbacks to the objects whose GC handles the OCI context carries. wParam, and for
 * some messages lParam, holds a GC handle that MemUtils resolves back to its object. Handles
 * passed in lParam are freed as soon as they are resolved, and their objects are freed once
 * handled; the wParam handle is not freed here. An exception raised while handling a message is
 * passed to Classes.ApplicationHandleException and does not leave the window procedure.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;
using Acme.Odac;

namespace Devart.Odac.Units
{
  // The window procedure and the OCI callback entry points of the standalone components, as in
  // OraClassesUni for the UniDac provider.
  public sealed partial class OraClasses
  {
    /// <summary>
    /// Handled messages return 0; any other message is passed to DefWindowProc and returns its
    /// result.
    /// </summary>
    internal static int WndProc(
      [Elrevia.Vcl.HWND] uint hWindow,
      uint Msg,
      int wParam,
      int lParam)
    {
      int Result = 0;
      try
      {
        switch (Msg)
        {
          case 1:
            Result = 0;
            break;
          case 1024:
            // If the handle targets anything other than a MethodInvokerThread, the cast gives null
            // and the member access throws, which the outer catch reports.
            MethodInvokerThread gcHandleTarget1 = MemUtils.GetGCHandleTarget(new IntPtr(wParam)) as MethodInvokerThread;
            try
            {
              if (gcHandleTarget1.FMethodDesc.EndMethod != null)
                gcHandleTarget1.FMethodDesc.EndMethod(gcHandleTarget1.FException);
              // EndMethod runs first. The thread's stored exception is then raised again as a new
              // object with the same message, plus the error code for OraError2, because the
              // thread is freed in the finally below.
              if (gcHandleTarget1.FException != null)
              {
                if (gcHandleTarget1.FException is OraError2)
                  throw new OraError2((gcHandleTarget1.FException as OraError2).ErrorCode, gcHandleTarget1.FException.Message, null);
                throw new Exception(gcHandleTarget1.FException.Message);
              }
              break;
            }
            finally
            {
              // The thread is terminated and waited for before it is freed. This runs even when
              // EndMethod or the re-raise throws, and the re-raised exception then reaches the
              // outer catch.
              gcHandleTarget1.Terminate();
              gcHandleTarget1.WaitFor();
              gcHandleTarget1.Free();
            }
          case 1028:
            OraRecordSet gcHandleTarget2 = MemUtils.GetGCHandleTarget(new IntPtr(wParam)) as OraRecordSet;
            gcHandleTarget2.FOnAfterFetch();
            break;
          case 1029:
            ChangeSubscription gcHandleTarget3 = MemUtils.GetGCHandleTarget(new IntPtr(wParam)) as ChangeSubscription;
            ChangeNotification2 gcHandleTarget4 = MemUtils.GetGCHandleTarget(new IntPtr(lParam)) as ChangeNotification2;
            // Only the payload handle from lParam is released; the subscription handle in wParam
            // stays valid for later notifications.
            MemUtils.FreeGCHandle(new IntPtr(lParam));
            try
            {
              gcHandleTarget3.FOnChange(gcHandleTarget4.NotifyType, gcHandleTarget4.TableChanges);
              break;
            }
            finally
            {
              gcHandleTarget4.Free();
            }
          case 1030:
            OciAlerter gcHandleTarget5 = MemUtils.GetGCHandleTarget(new IntPtr(wParam)) as OciAlerter;
            AlertMessage gcHandleTarget6 = MemUtils.GetGCHandleTarget(new IntPtr(lParam)) as AlertMessage;
            MemUtils.FreeGCHandle(new IntPtr(lParam));
            try
            {
              gcHandleTarget5.DoOnEvent(gcHandleTarget6.Name, gcHandleTarget6.Message);
              break;
            }
            finally
            {
              gcHandleTarget6.Free();
              // FResponseEvent is signalled in the finally, so whatever waits on it is released
              // even when DoOnEvent throws.
              gcHandleTarget5.FResponseEvent.SetEvent();
            }
          case 1031:
            OciAlerter gcHandleTarget7 = MemUtils.GetGCHandleTarget(new IntPtr(wParam)) as OciAlerter;
            try
            {
              // Continue starts false and is not read after DoOnTimeout; the event is signalled
              // either way.
              bool Continue = false;
              gcHandleTarget7.DoOnTimeout(ref Continue);
              break;
            }
            finally
            {
              gcHandleTarget7.FResponseEvent.SetEvent();
            }
          case 1032:
            OciAlerter gcHandleTarget8 = MemUtils.GetGCHandleTarget(new IntPtr(wParam)) as OciAlerter;
            // The alerter is stopped before its error is reported. An lParam of 0 means there is
            // no exception object, so nothing is reported.
            gcHandleTarget8.Stop();
            if (lParam != 0)
            {
              Exception gcHandleTarget9 = MemUtils.GetGCHandleTarget(new IntPtr(lParam)) as Exception;
              MemUtils.FreeGCHandle(new IntPtr(lParam));
              try
              {
                gcHandleTarget8.DoOnError(gcHandleTarget9);
                break;
              }
              finally
              {
                TObjectHelper.Free(gcHandleTarget9);
              }
            }
            else
              break;
          default:
            Result = Windows.DefWindowProc(hWindow, Msg, wParam, lParam);
            break;
        }
      }
      catch (Exception ex)
      {
        // A non-Exception throw object arrives wrapped in RuntimeWrappedException and is
        // unwrapped, so the handler sees the object that was thrown. CurrentException is set only
        // for the handler call and is cleared afterwards.
        object exception = !(ex is RuntimeWrappedException) ? ex : ((RuntimeWrappedException) ex).WrappedException;
        Elrevia.Delphi.Units.System.CurrentException = exception;
        if (Classes.ApplicationHandleException != null)
          Classes.ApplicationHandleException(null);
        Elrevia.Delphi.Units.System.CurrentException = null;
      }
      return Result;
    }

    internal static int OCICallbackChangeNotify(
      IntPtr pCtx,
      IntPtr pSubscrHp,
      IntPtr pPayload,
      uint iPayloadLen,
      IntPtr pDescriptor,
      uint iMode)
    {
      // pCtx must be a GC handle to a ChangeSubscription; any other target makes the cast null
      // and the call throw.
      return (MemUtils.GetGCHandleTarget(pCtx) as ChangeSubscription).CallbackChangeNotify(pCtx, pSubscrHp, pPayload, iPayloadLen, pDescriptor, iMode);
    }

    internal static int OCICallbackInBind(
      IntPtr ictxp,
      IntPtr bindp,
      uint iter,
      uint index,
      ref IntPtr bufp,
      ref uint alen,
      ref byte piece,
      ref IntPtr indp)
    {
      // ictxp must be a GC handle to a OraCommand.
      return (MemUtils.GetGCHandleTarget(ictxp) as OraCommand).CallbackInBind(bindp, iter, index, ref bufp, ref alen, ref piece, ref indp);
    }

    internal static int OCICallbackOutBind(
      IntPtr octxp,
      IntPtr bindp,
      uint iter,
      uint index,
      ref IntPtr bufp,
      ref IntPtr alen,
      ref byte piece,
      ref IntPtr indp,
      ref IntPtr rcodep)
    {
      // The OraCommand's result is returned unchanged; the return-code pointer is always cleared.
      int num = (MemUtils.GetGCHandleTarget(octxp) as OraCommand).CallbackOutBind(bindp, iter, index, ref bufp, ref alen, ref piece, ref indp);
      rcodep = IntPtr.Zero;
      return num;
    }

    internal static int OCICallbackDefine(
      IntPtr octxp,
      IntPtr defnp,
      uint iter,
      ref IntPtr bufp,
      ref IntPtr alenp,
      ref byte piece,
      ref IntPtr indp,
      ref IntPtr rcodep)
    {
      // The same pattern as the out-bind callback, except that octxp must point to an
      // OraRecordSet.
      int num = (MemUtils.GetGCHandleTarget(octxp) as OraRecordSet).CallbackDefine(defnp, iter, ref bufp, ref alenp, ref piece, ref indp);
      rcodep = IntPtr.Zero;
      return num;
    }
  }
}
