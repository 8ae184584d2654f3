/*
 * Holds the PostgreSQL-specific connection settings on top of the shared base parameters. The
 * values can be copied to another parameters object, compared field by field, turned into a short
 * text form, or set one at a time by numeric property id. The nested descriptor is the class
 * reference for this type: it links to the base descriptor and builds new, empty instances on
 * request.
 */
using System;
using Elrevia.Vcl;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Elrevia.Vcl.Units;

namespace Devart.PgDac
{

	// TPgConnectionParameters

	[
	TUnitNameAttribute("Devart.PgDac.PgConnectionPoolUni")]
	unsafe public partial class TPgConnectionParameters : TCRConnectionParameters
	{
public partial class ConnectionParametersDescriptor : TCRConnectionParameters.ConnectionParametersMetaclass
	{
		/// <summary>
		/// Single shared descriptor, built once by the static constructor; the provider's option
		/// lists pass it as the class reference for these parameters.
		/// </summary>
		public static ConnectionParametersDescriptor Instance2;
		public ConnectionParametersDescriptor():base()
		{
			// Records which concrete type this descriptor builds and chains it to the base
			// parameters descriptor, so lookups can fall back to the parent.
			FInstanceTypeHandle = typeof(TPgConnectionParameters).TypeHandle;
			FClassParent = TCRConnectionParameters.ConnectionParametersMetaclass.Prototype;
		}
		static ConnectionParametersDescriptor()
		{
			Instance2 = new TPgConnectionParameters.ConnectionParametersDescriptor();
			// Forcing the outer type's class constructor here means its unit setup has run once
			// the descriptor exists.
			RuntimeHelpers.RunClassConstructor(typeof(TPgConnectionParameters).TypeHandle);
		}
		public override object CreateInstance()
		{
			object Result;
			Result = new TPgConnectionParameters();
			return Result;
		}
	}
	protected internal override void AssignTo(MarshalByRefObject Dest)
		
	{
		// Base fields are copied first; the PostgreSQL fields follow only when Dest is also this
		// type, so a plain base-typed Dest receives just the shared fields.
		base.AssignTo(Dest);
		if(Dest is TPgConnectionParameters)
		{
			(Dest as TPgConnectionParameters).Database = Database;
			(Dest as TPgConnectionParameters).Port = Port;
			(Dest as TPgConnectionParameters).ProtocolVersion = ProtocolVersion;
			(Dest as TPgConnectionParameters).Charset = Charset;
			(Dest as TPgConnectionParameters).UseUnicode = UseUnicode;
			(Dest as TPgConnectionParameters).Schema = Schema;
			(Dest as TPgConnectionParameters).ConnectionTimeout = ConnectionTimeout;
			(Dest as TPgConnectionParameters).ApplicationName = ApplicationName;
			(Dest as TPgConnectionParameters).SSL_Mode = SSL_Mode;
			(Dest as TPgConnectionParameters).SSL_CACert = SSL_CACert;
			(Dest as TPgConnectionParameters).SSL_Cert = SSL_Cert;
			(Dest as TPgConnectionParameters).SSL_Key = SSL_Key;
			(Dest as TPgConnectionParameters).SSL_CipherList = SSL_CipherList;
		}
	}
	protected internal override string ConnectParamsToString()
		
	{
		string Result;
		// Appends port and database to the base text, each ending in a carriage return; with Port
		// 5432 and Database "db" the added part is "Port=5432\rDatabase=db\r".
		Result = base.ConnectParamsToString() + CRFunctions._Format("Port=%d\rDatabase=%s\r", new object[]{Port, Database});
		return Result;
	}
	public override bool Equals(TCRConnectionParameters Obj)
		
	{
		bool Result;
		TPgConnectionParameters T = null;
		// PostgreSQL fields are compared only when the base fields already match and Obj is this
		// type; otherwise the base result is returned unchanged.
		Result = base.Equals(Obj);
		if(Result && Obj is TPgConnectionParameters)
		{
			T = (TPgConnectionParameters)(Obj);
			// Names are compared ignoring case, while SSL file and cipher settings use the
			// case-sensitive CompareStr, and only when SSL is not disabled; two objects that
			// differ only in SSL_Key are equal if SSL_Mode is smDisable.
			Result = (SysUtils.SameText(Database, T.Database) && Port == T.Port && ProtocolVersion == T.ProtocolVersion && SysUtils.SameText(Charset, T.Charset) && UseUnicode == T.UseUnicode && CRFunctions._SameText(Schema, T.Schema) && ConnectionTimeout == T.ConnectionTimeout && CRFunctions._SameText(ApplicationName, T.ApplicationName) && SSL_Mode == T.SSL_Mode && ((SSL_Mode == TSSLMode.smDisable) || (Elrevia.Delphi.Units.System.CompareStr(SSL_CACert, T.SSL_CACert) == 0 && Elrevia.Delphi.Units.System.CompareStr(SSL_Cert, T.SSL_Cert) == 0 && Elrevia.Delphi.Units.System.CompareStr(SSL_Key, T.SSL_Key) == 0 && Elrevia.Delphi.Units.System.CompareStr(SSL_CipherList, T.SSL_CipherList) == 0)));
		}
		return Result;
	}
	public override bool SetProp(int Prop, [In] [Variant] object Value)
		
	{
		bool Result;
		Result = true;
		// Returns true for each id handled here; any other id goes to the base class, whose result
		// is returned.
		switch(Prop)
		{
			case 38 /* prDatabase */ :
				Database = Convert.ToString(Value);
				break;
			case 39 /* prPort */ :
				Port = Convert.ToInt32(Value);
				break;
			case 1001 /* prSchema */ :
				Schema = Convert.ToString(Value);
				break;
			case 1002 /* prUseUnicode */ :
				UseUnicode = Convert.ToBoolean(Value);
				break;
			case 1003 /* prCharset */ :
				Charset = Convert.ToString(Value);
				break;
			case 1004 /* prConnectionTimeout */ :
				ConnectionTimeout = Convert.ToInt32(Value);
				break;
			case 1017 /* prProtocolVersion */ :
				// Unlike the Convert calls, the two enum cases unbox Value directly, so Value must
				// already hold the enum value; a string or double here throws
				// InvalidCastException.
				ProtocolVersion = (TProtocolVersion)(Value);
				break;
			case 1018 /* prSSLMode */ :
				SSL_Mode = (TSSLMode)(Value);
				break;
			case 1019 /* prSSLCACert */ :
				SSL_CACert = Convert.ToString(Value);
				break;
			case 1020 /* prSSLCert */ :
				SSL_Cert = Convert.ToString(Value);
				break;
			case 1021 /* prSSLKey */ :
				SSL_Key = Convert.ToString(Value);
				break;
			case 1022 /* prSSLCipherList */ :
				SSL_CipherList = Convert.ToString(Value);
				break;
			case 1029 /* prApplicationName */ :
				ApplicationName = Convert.ToString(Value);
				break;
			default:
				Result = base.SetProp(Prop, Value);
				break;
		}
		return Result;
	}
	static TPgConnectionParameters()
	{
		// Makes sure the unit type's class constructor has run before this class is used.
		RuntimeHelpers.RunClassConstructor(typeof(Devart.PgDac.Units.PgConnectionPoolUni).TypeHandle);
	}

		public TPgConnectionParameters():base()
		{
		}

	}

}
