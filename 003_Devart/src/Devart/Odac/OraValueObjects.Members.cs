using System;
using System.Runtime.InteropServices;
using Devart.Dac;
using Devart.Odac.Units;

namespace Devart.Odac
{
	public partial class Interval2
	{
		/// <summary>
		/// Copies the value into Dest: its type and precisions first (a type change frees Dest's
		/// descriptor), then the null indicator and, for a non-null value, the interval.
		/// </summary>
		public void AssignTo(Interval2 Dest)
		{
			Dest.DescriptorType = DescriptorType;
			Dest.AllocInterval();
			Dest.LeadPrecision = LeadPrecision;
			Dest.FracPrecision = FracPrecision;
			Marshal.WriteInt16(Dest.FIndicator, Marshal.ReadInt16(FIndicator));
			if (!IsNull)
				OraCall.Check(OraCall.OCIIntervalAssign.Invoke(OraCall.hOCIEnv, OraCall.hOCIError, OCIInterval, Dest.OCIInterval), IntPtr.Zero);
		}
	}

	public partial class OciDateTime
	{
		/// <summary>
		/// Copies the value into Dest: its type first (a type change frees Dest's descriptor),
		/// format and precision, then the null indicator and, for a non-null value, the timestamp.
		/// </summary>
		public void AssignTo(OciDateTime Dest)
		{
			Dest.DescriptorType = DescriptorType;
			Dest.AllocDateTime();
			Dest.Format = Format;
			Dest.Precision = Precision;
			Marshal.WriteInt16(Dest.FIndicator, Marshal.ReadInt16(FIndicator));
			if (!IsNull)
				OraCall.Check(OraCall.OCIDateTimeAssign.Invoke(OraCall.hOCIEnv, OraCall.hOCIError, OCIDateTime, Dest.OCIDateTime), IntPtr.Zero);
		}
	}
}
