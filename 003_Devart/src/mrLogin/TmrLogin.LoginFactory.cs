/*
 * Lets TmrLogin be created through a class reference: one shared factory creates plain TmrLogin
 * objects.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace mrLogin
{
	public partial class TmrLogin
	{
		[CLSCompliant(false), ComVisible(false)]
		public partial class LoginFactory : ClassReference
		{
			public static LoginFactory Instance;

			public LoginFactory()
			{
				this.FInstanceTypeHandle = typeof(TmrLogin).TypeHandle;
			}

			static LoginFactory()
			{
				// Instance is set before TmrLogin's static constructor runs, so code reached from
				// there finds it set.
				Instance = new LoginFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TmrLogin).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				return new TmrLogin();
			}
		}
	}
}
