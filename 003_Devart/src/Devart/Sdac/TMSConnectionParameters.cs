/*
 * Defines the server-specific connection settings that extend TCRConnectionParameters: database,
 * isolation level, authentication, provider, language, encryption, network library, client names,
 * packet size and certificate trust. MSConnectionParametersFactory keeps one static prototype that
 * makes new default instances through CreateInstance and links itself to the base parameters
 * factory as its parent. AssignTo, Equals and SetProp each handle this class's fields first and
 * then hand the rest to the base class. AssignTo and Equals cover the same fourteen fields, so a
 * copy made by AssignTo compares equal on all of them. The static constructors force the
 * MSConnectionPoolUni unit to initialize before this class is used.
 */
using System;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Data;
using System.Data.SqlTypes;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.UniDac;

namespace Devart.Sdac
{
	[TUnitName("Devart.Sdac.MSConnectionPoolUni")]
	public partial class TMSConnectionParameters : TCRConnectionParameters
	{

	[CLSCompliant(false)]
	[ComVisible(false)]
	public partial class MSConnectionParametersFactory : TCRConnectionParameters.ConnectionParametersMetaclass 
	{ 
		/// <summary>
		/// Shared factory instance, set once by the static constructor below.
		/// </summary>
		public static MSConnectionParametersFactory prototype;
		/// <summary>
		/// Each call returns a new default-constructed TMSConnectionParameters, typed as Object.
		/// </summary>
		public override Object CreateInstance()
	{
			Object __result;
			__result = new TMSConnectionParameters();
			return __result;
		} //CreateInstance

	public MSConnectionParametersFactory()
		{
			// Records which type this factory produces and makes the base parameters factory's
			// prototype its parent, so the factory chain follows the class hierarchy.
			FInstanceTypeHandle = typeof(TMSConnectionParameters).TypeHandle;
			FClassParent = TCRConnectionParameters.ConnectionParametersMetaclass.Prototype;
		} //MSConnectionParametersFactory.Create

			static MSConnectionParametersFactory()
			{
				// The prototype is created first, and then TMSConnectionParameters' class
				// constructor is forced, which in turn forces MSConnectionPoolUni to initialize.
				prototype = new MSConnectionParametersFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMSConnectionParameters).TypeHandle);
			}

		} //MSConnectionParametersFactory

	static TMSConnectionParameters()
	{
		// Makes sure MSConnectionPoolUni has run its static initialization before any member of
		// this class is used.
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Sdac.Units.MSConnectionPoolUni).TypeHandle);
	}
	protected internal override void AssignTo(MarshalByRefObject Dest)
	{
		// The fourteen specific fields are copied only when Dest is a TMSConnectionParameters; for
		// any other destination only the base copy below runs.
		if (Dest is TMSConnectionParameters) {
			(Dest as TMSConnectionParameters).Database = Database;
			(Dest as TMSConnectionParameters).IsolationLevel = IsolationLevel;
			(Dest as TMSConnectionParameters).Authentication = Authentication;
			(Dest as TMSConnectionParameters).Provider = Provider;
			(Dest as TMSConnectionParameters).QuotedIdentifier = QuotedIdentifier;
			(Dest as TMSConnectionParameters).Language = Language;
			(Dest as TMSConnectionParameters).Encrypt = Encrypt;
			(Dest as TMSConnectionParameters).PersistSecurityInfo = PersistSecurityInfo;
			(Dest as TMSConnectionParameters).AutoTranslate = AutoTranslate;
			(Dest as TMSConnectionParameters).NetworkLibrary = NetworkLibrary;
			(Dest as TMSConnectionParameters).ApplicationName = ApplicationName;
			(Dest as TMSConnectionParameters).WorkstationID = WorkstationID;
			(Dest as TMSConnectionParameters).PacketSize = PacketSize;
			(Dest as TMSConnectionParameters).TrustServerCertificate = TrustServerCertificate;
		} // if;
		// The base copy runs for every destination, after the specific fields, so shared settings
		// are copied even when Dest is a plain TCRConnectionParameters.
		base.AssignTo(Dest);

	} //TMSConnectionParameters.AssignTo

	protected internal override string ConnectParamsToString()
	{
		string __result;
		// Adds a single Database line, ended by a carriage return, to the base text. For example,
		// Database "Sales" appends "Database=Sales\r". None of the other specific fields are
		// added.
		__result = base.ConnectParamsToString() + CRFunctions._Format("Database=%s\r", new object[] { Database });
		return __result;
	} //TMSConnectionParameters.ConnectParamsToString

	public override bool Equals(TCRConnectionParameters Obj)
	{
		bool __result;
		TMSConnectionParameters CPObj;
		// The base comparison runs first; a false result there is returned without checking any
		// field below.
		__result = base.Equals(Obj);
		// When Obj is not a TMSConnectionParameters, the base result stands unchanged.
		if (__result && (Obj is TMSConnectionParameters)) {
			CPObj = Obj as TMSConnectionParameters;
			// Database, Language, NetworkLibrary, ApplicationName and WorkstationID match when
			// _CompareText returns 0; the remaining fields must be equal under ==.
			__result = (CRFunctions._CompareText(Database, CPObj.Database) == 0) && (CPObj.IsolationLevel == IsolationLevel) && (CPObj.Authentication == Authentication) && (CPObj.Provider == Provider) && (CPObj.QuotedIdentifier == QuotedIdentifier) && (CRFunctions._CompareText(CPObj.Language, Language) == 0) && (CPObj.Encrypt == Encrypt) && (CPObj.PersistSecurityInfo == PersistSecurityInfo) && (CPObj.AutoTranslate == AutoTranslate) && (CRFunctions._CompareText(CPObj.NetworkLibrary, NetworkLibrary) == 0) && (CRFunctions._CompareText(CPObj.ApplicationName, ApplicationName) == 0) && (CRFunctions._CompareText(CPObj.WorkstationID, WorkstationID) == 0) && (CPObj.PacketSize == PacketSize) && (CPObj.TrustServerCertificate == TrustServerCertificate);
		} //if cond1

		return __result;
	} //TMSConnectionParameters.Equals

	/// <summary>
	/// Looks up a numeric property code and stores Value in the matching field through a direct
	/// cast, so a boxed value that cannot be cast throws. For example, SetProp(38, "Sales") sets
	/// Database and returns true.
	/// </summary>
	public override bool SetProp(Int32 Prop, object Value)
	{
		bool __result;
		__result = false;
		switch (Prop) {
			case 35 : 
				IsolationLevel = (TCRIsolationLevel)((Value));
				__result = true;
				break;
			case 38 : 
				Database = (string)((Value));
				__result = true;
				break;
			case 1002 : 
				Authentication = (TMSAuthentication)((Value));
				__result = true;
				break;
			case 1016 : 
				QuotedIdentifier = (bool)((Value));
				__result = true;
				break;
			case 1017 : 
				Language = (string)((Value));
				__result = true;
				break;
			case 1018 : 
				Encrypt = (bool)((Value));
				__result = true;
				break;
			case 1019 : 
				NetworkLibrary = (string)((Value));
				__result = true;
				break;
			case 1020 : 
				PacketSize = (int)((Value));
				__result = true;
				break;
			case 1023 : 
				ApplicationName = (string)((Value));
				__result = true;
				break;
			case 1024 : 
				WorkstationID = (string)((Value));
				__result = true;
				break;
			case 1026 : 
				AutoTranslate = (bool)((Value));
				__result = true;
				break;
			case 1028 : 
				Provider = (TOLEDBProvider)((Value));
				__result = true;
				break;
			case 1030 : 
				PersistSecurityInfo = (bool)((Value));
				__result = true;
				break;
			case 1043 : 
				TrustServerCertificate = (bool)((Value));
				__result = true;
				break;
			} //case
		// A code that matches none of the cases above, such as 1, is handed to the base class, and
		// its answer is returned.
		if (!__result)
			__result = base.SetProp(Prop, Value);

		return __result;
	} //TMSConnectionParameters.SetProp

	public TMSConnectionParameters()
		: base()
	{
	}

	}

}
