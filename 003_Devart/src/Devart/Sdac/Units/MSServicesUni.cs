/*
 * Declares byte constants for the SDAC services code and a static constructor that calls the
 * public InitializeServices method.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;

namespace Devart.Sdac.Units
{
	public sealed class MSServicesUni
	{
        /// <summary>
        /// The pr values run consecutively from 101 to 106, and each is distinct. As const bytes
        /// they are copied into callers at compile time, so changing one requires rebuilding
        /// dependents.
        /// </summary>
        public const byte prQueryIdentity = 101;
        public const byte prCheckRowVersion = 102;
        public const byte prLockType = 103;
        public const byte prLockObject = 104;
        public const byte prIdentityInsert = 105;
        public const byte prDisableConstraints = 106;
        /// <summary>
        /// dtMSXML is 100, just below the pr range.
        /// </summary>
        public const byte dtMSXML = 100;

		static MSServicesUni()
		{
			InitializeServices();
		}

		public static void InitializeServices()
		{
		}

		private static class ServiceTypeRefs
		{
			private static _TMSLockType _TMSLockType;

			private static _TMSLockObject _TMSLockObject;

			private static TCustomMSDataTypesMap TCustomMSDataTypesMap;

			private static TCustomMSSQLGenerator TCustomMSSQLGenerator;

			private static TCustomMSDataSetUpdater TCustomMSDataSetUpdater;

			private static TCustomMSDataSetService TCustomMSDataSetService;

			private static TMSServerEnumerator TMSServerEnumerator;

			private static TCustomMSDumpProcessor TCustomMSDumpProcessor;
		}
	}
}
