using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Devart.Sdac
{
	//(ISSAsynchStatus) Provides methods that return the status of asynchronous operations, and allow canceling or completing pending asynchronous operations.
	[ComImport()]
	[Guid("1FF1F743-8BB0-4c00-ACC4-C10E43B08FC1")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ISSAsynchStatus
	{
		/// <summary>
		/// Every method here returns its HRESULT as int instead of throwing, so callers must test
		/// each result. Keep the methods in this order, because each call binds to a vtable slot by
		/// position.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int Abort([In()] uint Chapter, [In()] uint Operation);

		/// <summary>
		/// Progress over ProgressMax gives the fraction done. pStatusText receives a native
		/// pointer, not a managed string.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetStatus([In()] uint Chapter, [In()] uint Operation, [In(), Out()] ref uint Progress, [In(), Out()] ref uint ProgressMax, [In(), Out()] ref uint AsynchPhase, ref IntPtr pStatusText);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int WaitForAsynchCompletion([In()] uint MillisecTimeOut);
	}

	//(ISQLServerErrorInfo) Provides a method to return detailed information about a Microsoft® SQL Server OLE DB Provider error.
	[ComImport()]
	[Guid("5CF4CA12-EF21-11d0-97E7-00C04FC2AD98")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ISQLServerErrorInfo
	{
		/// <summary>
		/// The string fields of the returned error structure point into the strings buffer, so read
		/// them while that buffer is still allocated.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetErrorInfo(out IntPtr ppErrorInfo, out IntPtr ppStringsBuffer);
	}

	//(SSCOMMANDWITHPARAMETERS) Provides methods that get and set parameter attributes.
	[ComImport()]
	[Guid("EEC30162-6087-467C-B995-7C523CE96561")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ISSCommandWithParameters : ICommandWithParameters
	{
		#region Methods

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int GetParameterProperties([In(), Out()] ref uint pcParams, out IntPtr prgParamProperties);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		[return: HRESULT()]
		int SetParameterProperties([In()] uint cParams, [In()] IntPtr rgParamProperties);
		#endregion
	}
}
