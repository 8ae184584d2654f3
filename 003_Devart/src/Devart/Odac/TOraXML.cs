using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Devart.Odac.Units;

namespace Devart.Odac
{
	/// <summary>
	/// An XMLType value (UniDac provider): an object of the XMLType type whose text AsString
	/// gives and sets. ReadXML reads the text from the instance through the client's XML stream
	/// calls; setting AsString builds a new instance from the text.
	/// </summary>
	public partial class TOraXML
	{
		private const ushort OCI_DURATION_SESSION = 10;
		private const byte OCI_XMLTYPE_CREATE_OCISTRING = 1;

		/// <summary>The text of the instance, read by ReadXML (null until read).</summary>
		protected internal string FXML;

		public TOraXML(TOraType ObjectType) : base(ObjectType)
		{
		}

		/// <summary>Reads the whole text of the instance (empty when null).</summary>
		public void ReadXML()
		{
			FXML = "";
			if (Instance == IntPtr.Zero || IsNull)
				return;
			IntPtr Stream = Marshal.AllocHGlobal(IntPtr.Size);
			IntPtr Buf = Marshal.AllocHGlobal(4000);
			System.Text.StringBuilder Text = new System.Text.StringBuilder();
			try
			{
				Marshal.WriteIntPtr(Stream, IntPtr.Zero);
				Check(OraCallUni.OCIPStreamFromXMLType(FOCIError, Stream, Instance, 0));
				try
				{
					while (true)
					{
						long Len = 4000;
						Check(OraCallUni.OCIPStreamRead(FOCIError, Stream, Buf, ref Len, 0));
						if (Len <= 0)
							break;
						Text.Append(OraCallUni.PtrToStringOCI(Buf, (int)Len, FUnicodeEnv));
					}
				}
				finally
				{
					OraCallUni.OCIPStreamClose(FOCIError, Stream);
				}
			}
			finally
			{
				Marshal.FreeHGlobal(Buf);
				Marshal.FreeHGlobal(Stream);
			}
			FXML = Text.ToString();
		}

		[Browsable(false)]
		public string AsString
		{
			get
			{
				if (FXML == null)
					ReadXML();
				return FXML;
			}
			set
			{
				IntPtr Str = IntPtr.Zero;
				int Len = 0;
				IntPtr Text = OraCallUni.StringToHGlobalOCI(value, ref Len, FUnicodeEnv);
				IntPtr StrPtr = Marshal.AllocHGlobal(IntPtr.Size);
				try
				{
					Marshal.WriteIntPtr(StrPtr, IntPtr.Zero);
					Check(OraCallUni.OCIStringAssignText(FOCIEnv, FOCIError, Text, (uint)Len, StrPtr));
					Str = Marshal.ReadIntPtr(StrPtr);
					IntPtr NewInstance = IntPtr.Zero;
					Check(OraCallUni.OCIXMLTypeCreateFromSrc(FSvcCtx, FOCIError, OCI_DURATION_SESSION, OCI_XMLTYPE_CREATE_OCISTRING, Str, 0, ref NewInstance));
					Instance = NewInstance;
					FXML = value;
				}
				finally
				{
					OraCallUni.FreeStringOCI(Text, FUnicodeEnv);
					Marshal.FreeHGlobal(StrPtr);
				}
			}
		}
	}
}
