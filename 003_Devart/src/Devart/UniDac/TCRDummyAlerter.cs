// File: Devart/UniDac/TCRDummyAlerter.cs
using System;
using Elrevia.Delphi;
namespace Devart.UniDac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.UniProvider")]
	public partial class TCRDummyAlerter : Devart.Dac.TCRAlerter
	{
		/// <summary>
		/// Each of the three alerter operations throws, with the message loaded from the
		/// SAlertsNotSupported resource string. This alerter can be created and given a connection,
		/// but Start, Stop and SendEvent always fail.
		/// </summary>
		public override void SendEvent([System.Runtime.InteropServices.InAttribute()] string EventName, [System.Runtime.InteropServices.InAttribute()] string Message)
		{
			throw new System.Exception(Elrevia.Delphi.Units.System.LoadResStringA(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SAlertsNotSupported"));
		}
		public override void Start()
		{
			throw new System.Exception(Elrevia.Delphi.Units.System.LoadResStringA(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SAlertsNotSupported"));
		}
		public override void Stop()
		{
			throw new System.Exception(Elrevia.Delphi.Units.System.LoadResStringA(typeof(Devart.UniDac.Units.UniConsts), "Devart.UniDac.UniConsts:SAlertsNotSupported"));
		}
		/// <summary>
		/// This runs the UniProvider unit type's static constructor before this type is first used.
		/// </summary>
		static TCRDummyAlerter()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniProvider).TypeHandle);
		}

		public TCRDummyAlerter()
		{
		}
	}
}
