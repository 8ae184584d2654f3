/*
 * Declares byte identifiers for service options, numbered upward from 101; the static constructor
 * calls InitializeServices, whose body is empty.
 */
namespace Devart.MyDac.Units
{
	public sealed class MyServicesUni
	{
		public const byte prCheckRowVersion = 101;
		public const byte prLockType = 102;
		public const byte prAutoIncrementReadOnly = 103;
		public const byte prBackupTables = 104;
		public const byte prBackupViews = 105;
		public const byte prBackupData = 106;
		/// <summary>
		/// The value 107 is skipped between prBackupData and prAddLock.
		/// </summary>
		public const byte prAddLock = 108;
		public const byte prDisableKeys = 109;
		public const byte prHexBlob = 110;
		public const byte prUseExtSyntax = 111;
		public const byte prUseDelayedIns = 112;
		public const byte prCommitBatchSize = 113;
		public const byte prInsertType = 114;
		static MyServicesUni()
		{
			InitializeServices();
		}
		/// <summary>
		/// Has no body, so calling it more than once changes nothing.
		/// </summary>
		public static void InitializeServices()
		{
		}
	}
}
