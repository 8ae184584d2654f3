/*
 * Holds the pooling settings an Oracle connection adds to the base pooling options: the pool kind
 * and a proxy user name and password. Each setter compares the new value with the stored one and,
 * only when it differs, disconnects the owning connection before storing it. A nested factory
 * builds these options for a given owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Elrevia.Vcl;
using Devart.Dac;
using Devart.Odac.Units;

namespace Devart.Odac
{
	[TUnitNameAttribute("Devart.Odac.Ora")]
	public partial class TOraPoolingOptions : TPoolingOptions
	{
		[ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class PoolingOptionsFactory : TPoolingOptions.PoolingOptionsClass
		{
			/// <summary>
			/// Single shared factory, created by the static constructor below.
			/// </summary>
			public static new PoolingOptionsFactory Instance;
			public   PoolingOptionsFactory() : base()
			{
				// Ties this factory to the options type it produces and chains it to the base
				// pooling factory as its parent.
				this.FInstanceTypeHandle = typeof(TOraPoolingOptions).TypeHandle;
				FClassParent = TPoolingOptions.PoolingOptionsClass.Instance;
			}
			
			static PoolingOptionsFactory()
			{
				Instance = new TOraPoolingOptions.PoolingOptionsFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TOraPoolingOptions).TypeHandle);
			}
			
			public override object CreateInstance(TCustomDAConnection Owner)
			{
				object tempResult231 = null;
				tempResult231 = new TOraPoolingOptions(Owner);
				return tempResult231;
			}
			
		}
		
		
		/// <summary>
		/// Disconnects before storing so that no open connection keeps running under the old pool
		/// kind; a null owner just skips the disconnect.
		/// </summary>
		internal void SetPoolingType(PoolingKind Value)
		{
			if (FPoolingType != Value)
			{
				if (FOwner != null)
				{
					FOwner.Disconnect();
				}
				FPoolingType = Value;
			}
		}
		
		internal void SetProxyUsername(string Value)
		{
			// Null and "" count as equal here, so switching between them neither disconnects nor
			// stores the value.
			if ((FProxyUsername ?? "") != (Value ?? ""))
			{
				if (FOwner != null)
				{
					FOwner.Disconnect();
				}
				FProxyUsername = Value;
			}
		}
		
		internal void SetProxyPassword(string Value)
		{
			if ((FProxyPassword ?? "") != (Value ?? ""))
			{
				if (FOwner != null)
				{
					FOwner.Disconnect();
				}
				FProxyPassword = Value;
			}
		}
		
		/// <summary>
		/// A new instance starts with local pooling.
		/// </summary>
		public   TOraPoolingOptions(TCustomDAConnection Owner) : base(Owner)
		{
			this.FPoolingType = PoolingKind.optLocal;
		}
		
		[DefaultValue((short) (0))]
		[Browsable(true)]
		public PoolingKind PoolType
		{
			get
			{
				PoolingKind tempResult232;
				PoolingKind a = FPoolingType;
				tempResult232 = a;
				return tempResult232;
			}
			set
			{
				SetPoolingType(value);
			}
		}
		
		
		[Browsable(true)]
		public string ProxyUsername
		{
			get
			{
				string tempResult233 = null;
				string a = FProxyUsername;
				tempResult233 = a;
				return tempResult233;
			}
			set
			{
				SetProxyUsername(value);
			}
		}
		
		
		[Browsable(true)]
		public string ProxyPassword
		{
			get
			{
				string tempResult234 = null;
				string a = FProxyPassword;
				tempResult234 = a;
				return tempResult234;
			}
			set
			{
				SetProxyPassword(value);
			}
		}
		
		/// <summary>
		/// Forces the Ora unit's static constructor to run before this type is first used.
		/// </summary>
		static TOraPoolingOptions()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
		}
	}
}
