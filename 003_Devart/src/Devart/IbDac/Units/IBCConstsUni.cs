/*
 * Defines the resource keys for the IbDac message strings. Each key is a public string constant
 * marked with TResourceKeyStringAttribute. Each value joins the prefix
 * "Devart.IbDac.IBCConstsUni:" with the constant's own name, so SNoRows holds
 * "Devart.IbDac.IBCConstsUni:SNoRows". The class keeps no mutable state, and its static
 * constructor only calls InitializeResources.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Devart.IbDac.Units
{
	/// <summary>
	/// Only static members are declared. The constants are compile-time values, so C# copies them
	/// into each caller, and reading one never runs the static constructor.
	/// </summary>
	public sealed class IBCConstsUni
	{
		/// <summary>
		/// The value is a key of the form prefix:name, not readable message text. The same
		/// attribute sits on every constant in this class.
		/// </summary>
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SNoRows = "Devart.IbDac.IBCConstsUni:SNoRows";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SCursorNotOpened = "Devart.IbDac.IBCConstsUni:SCursorNotOpened";
		/// <summary>
		/// The part after the colon matches the field name exactly; for example,
		/// SCantExecuteNonSPStatement ends in ":SCantExecuteNonSPStatement". Because field names
		/// are unique, every key in the class is distinct.
		/// </summary>
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SCantExecuteNonSPStatement = "Devart.IbDac.IBCConstsUni:SCantExecuteNonSPStatement";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SCantExecuteNonSelectStatement = "Devart.IbDac.IBCConstsUni:SCantExecuteNonSelectStatement";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SKeyFieldNotFound = "Devart.IbDac.IBCConstsUni:SKeyFieldNotFound";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SBadUpdatingTable = "Devart.IbDac.IBCConstsUni:SBadUpdatingTable";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SDatabaseNameMissing = "Devart.IbDac.IBCConstsUni:SDatabaseNameMissing";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string STransAreDifferent = "Devart.IbDac.IBCConstsUni:STransAreDifferent";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SNotInCachedUpdate = "Devart.IbDac.IBCConstsUni:SNotInCachedUpdate";
		/// <summary>
		/// The suffix copies the field name's spelling as it stands. Renaming the field does not
		/// change the string, so both must be edited together to keep them in step.
		/// </summary>
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SBlobNotAllocatted = "Devart.IbDac.IBCConstsUni:SBlobNotAllocatted";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SCantReadEmptyBlobID = "Devart.IbDac.IBCConstsUni:SCantReadEmptyBlobID";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SCantSetReadPosition = "Devart.IbDac.IBCConstsUni:SCantSetReadPosition";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SCannotChangeStreamed = "Devart.IbDac.IBCConstsUni:SCannotChangeStreamed";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SCannotDisableBlobCache = "Devart.IbDac.IBCConstsUni:SCannotDisableBlobCache";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SCannotCompressNotCached = "Devart.IbDac.IBCConstsUni:SCannotCompressNotCached";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SParamIsNotStorable = "Devart.IbDac.IBCConstsUni:SParamIsNotStorable";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SSQLInfoError = "Devart.IbDac.IBCConstsUni:SSQLInfoError";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SWrongSQLType = "Devart.IbDac.IBCConstsUni:SWrongSQLType";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SEmptySQL = "Devart.IbDac.IBCConstsUni:SEmptySQL";
		/// <summary>
		/// Because these are const, other assemblies hold their own copy of each value. A changed
		/// key string reaches them only after they are rebuilt.
		/// </summary>
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SDPBConstantNotSupported = "Devart.IbDac.IBCConstsUni:SDPBConstantNotSupported";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SDPBConstantUnknown = "Devart.IbDac.IBCConstsUni:SDPBConstantUnknown";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string STPBConstantNotSupported = "Devart.IbDac.IBCConstsUni:STPBConstantNotSupported";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string STPBConstantUnknown = "Devart.IbDac.IBCConstsUni:STPBConstantUnknown";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SConnectionClosed = "Devart.IbDac.IBCConstsUni:SConnectionClosed";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SConnectionOpen = "Devart.IbDac.IBCConstsUni:SConnectionOpen";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SConnClosedOnTrStart = "Devart.IbDac.IBCConstsUni:SConnClosedOnTrStart";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SCantEndSharedTransaction = "Devart.IbDac.IBCConstsUni:SCantEndSharedTransaction";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SEventNameTooLong = "Devart.IbDac.IBCConstsUni:SEventNameTooLong";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SSendEventNotSupported = "Devart.IbDac.IBCConstsUni:SSendEventNotSupported";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SClientLibraryDiffers = "Devart.IbDac.IBCConstsUni:SClientLibraryDiffers";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SVarIsNotArray = "Devart.IbDac.IBCConstsUni:SVarIsNotArray";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SVarArrayBounds = "Devart.IbDac.IBCConstsUni:SVarArrayBounds";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SInvalidTable = "Devart.IbDac.IBCConstsUni:SInvalidTable";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SInvalidColumn = "Devart.IbDac.IBCConstsUni:SInvalidColumn";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SCannotDisableArrayCache = "Devart.IbDac.IBCConstsUni:SCannotDisableArrayCache";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SArrayDimensionError = "Devart.IbDac.IBCConstsUni:SArrayDimensionError";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SArrayLowBoundError = "Devart.IbDac.IBCConstsUni:SArrayLowBoundError";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SArrayHighBoundError = "Devart.IbDac.IBCConstsUni:SArrayHighBoundError";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SArrayIndexError = "Devart.IbDac.IBCConstsUni:SArrayIndexError";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SInvalidDimension = "Devart.IbDac.IBCConstsUni:SInvalidDimension";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SSPBConstantNotSupported = "Devart.IbDac.IBCConstsUni:SSPBConstantNotSupported";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SSPBConstantUnknown = "Devart.IbDac.IBCConstsUni:SSPBConstantUnknown";
		/// <summary>
		/// Like every entry, this key is a plain string, and nothing in the class checks that a
		/// resource exists under it.
		/// </summary>
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SServerNameMissing = "Devart.IbDac.IBCConstsUni:SServerNameMissing";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SServiceActive = "Devart.IbDac.IBCConstsUni:SServiceActive";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SServiceInActive = "Devart.IbDac.IBCConstsUni:SServiceInActive";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SQueryParamsError = "Devart.IbDac.IBCConstsUni:SQueryParamsError";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SStartParamsError = "Devart.IbDac.IBCConstsUni:SStartParamsError";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SOutputParsingError = "Devart.IbDac.IBCConstsUni:SOutputParsingError";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SNoVersionInfo = "Devart.IbDac.IBCConstsUni:SNoVersionInfo";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SUseSpecificProcedures = "Devart.IbDac.IBCConstsUni:SUseSpecificProcedures";
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SIB75feature = "Devart.IbDac.IBCConstsUni:SIB75feature";
		/// <summary>
		/// A key added after this one needs the same attribute, the same prefix and a suffix equal
		/// to its field name to match the others.
		/// </summary>
		[global::Elrevia.Delphi.TResourceKeyStringAttribute]
		public const string SBackupFileNotSpecified = "Devart.IbDac.IBCConstsUni:SBackupFileNotSpecified";

		/// <summary>
		/// Runs once, before the first access to a static method such as InitializeResources.
		/// Reading a const does not trigger it.
		/// </summary>
		static IBCConstsUni()
		{
			InitializeResources();
		}

		/// <summary>
		/// This method is public and can be called directly. An outside first call triggers the
		/// static constructor, which calls this method, and then the call itself runs, so the body
		/// executes twice. With an empty body, neither run changes any state.
		/// </summary>
		public static void InitializeResources()
		{
		}
	}
}
