/*
 * Declares enumerations and small holders for translation settings. They cover how a value is
 * translated and the kinds of strings handled. Flag sets are paired with their element enums, and
 * there are test-mode kinds, text styles, registry root choices, an item comparer and single-field
 * structs. Each flag enum sets 1 shifted left by its element's ordinal, so loUseExtCommonStrings,
 * ordinal 1 in TsiLangOption, is 2 in TsiLangOptions.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Microsoft.Win32;

namespace raltaLia
{
    // Translation types
    public enum TTranslateType : byte
    {
        /// <summary>
        /// ttNoChange is the value of an uninitialised field of this type.
        /// </summary>
        ttNoChange = 0,
        ttGetDefault = 1
    }

    // Strings types
    public enum TStringsType : byte
    {
        stCaptions = 0,                  // Translate Properties
        stHints = 1,                     // Hint Properties
        stDisplayLabels = 2,             // Data Labels
        stFonts = 3,                     // Font Properties
        stMultiLines = 4,                // Entire Multiline Strings
        stDlgsCaptions = 5,              // Common Dialog Text
        stStrings = 6,                   // All String Types
        stOtherStrings = 7,              // Non-Visual String Types
        stLocales = 8,                   // Locales
        stCollections = 9,               // Collection Items
        stCharSets = 10,                 // Character Set Names
        stListView_TreeView_Items = 11,  // Item text of ListView & TreeView
        /// <summary>
        /// Kinds with no table of their own; the walks over the kinds stop at them.
        /// </summary>
        stObjects = 12,
        /// <summary>
        /// stInstallPath, like stObjects, has no bit in StringsTypeFlags, whose bits stop at 0x0800
        /// for ordinal 11.
        /// </summary>
        stInstallPath = 13
    }
    /// <summary>
    /// This is the set form of TsiLangOption: 0 means neither option and 3 means both.
    /// </summary>
    [Serializable]
    [Flags]
    [TSetElementType(typeof(TsiLangOption))]
    public enum TsiLangOptions : byte
    {
        loUseExtUDStrings = 1,
        loUseExtCommonStrings = 2
    }
    public enum TsiLangOption : byte
    {
        loUseExtUDStrings = 0,
        loUseExtCommonStrings = 1
    }
    public delegate int TsiItemSortCompare(TCollectionItem Item1, TCollectionItem Item2);
    public enum TTestModeKind : byte
    {
        tmkExpandWidth = 0,
        tmkFlipCase = 1,
        tmkExpandChars = 2
    }
    /// <summary>
    /// CompareMode and SortDirection each have a single zero member, so every default value equals
    /// that member.
    /// </summary>
    public enum CompareMode : byte
    {
        Default = 0
    }
    /// <summary>
    /// There are eighteen bits, from 0x0001 to 0x20000. The top one is 1 shifted by 17, beyond 16
    /// bits, so a ushort base could not hold it and uint is used.
    /// </summary>
    [Serializable]
    [Flags]
    [TSetElementType(typeof(TTypeKind))]
    public enum TypeKindSet : uint
    {
        tkUnknown = 0x0001,
        tkInteger = 0x0002,
        tkChar = 0x0004,
        tkEnumeration = 0x0008,
        tkFloat = 0x0010,
        tkString = 0x0020,
        tkSet = 0x0040,
        tkClass = 0x0080,
        tkMethod = 0x0100,
        tkWChar = 0x0200,
        tkLString = 0x0400,
        tkWString = 0x0800,
        tkVariant = 0x1000,
        tkArray = 0x2000,
        tkRecord = 0x4000,
        tkInterface = 0x8000,
        tkInt64 = 0x10000,
        tkDynArray = 0x20000
    }
    /// <summary>
    /// It has the same members and bit values as TypeKindSet, but moving a value between the two
    /// still needs an explicit cast.
    /// </summary>
    [Serializable]
    [Flags]
    [TSetElementType(typeof(TTypeKind))]
    public enum TypeKindMask : uint
    {
        tkUnknown = 0x0001,
        tkInteger = 0x0002,
        tkChar = 0x0004,
        tkEnumeration = 0x0008,
        tkFloat = 0x0010,
        tkString = 0x0020,
        tkSet = 0x0040,
        tkClass = 0x0080,
        tkMethod = 0x0100,
        tkWChar = 0x0200,
        tkLString = 0x0400,
        tkWString = 0x0800,
        tkVariant = 0x1000,
        tkArray = 0x2000,
        tkRecord = 0x4000,
        tkInterface = 0x8000,
        tkInt64 = 0x10000,
        tkDynArray = 0x20000
    }
    enum SortDirection : byte
    {
        Ascending = 0
    }
    public enum TTextStyle : byte
    {
        tsNone = 0,
        tsRaised = 1,
        tsRecessed = 2,
        tsShadow = 3
    }

    /// <summary>
    /// Zero selects siHKEY_CURRENT_USER, so a default value chooses that root.
    /// </summary>
    public enum TMyHKeyType : byte
    {
        siHKEY_CURRENT_USER = 0,
        siHKEY_CLASSES_ROOT = 1,
        siHKEY_LOCAL_MACHINE = 2,
        siHKEY_USERS = 3,
        siHKEY_CURRENT_CONFIG = 4,
        siHKEY_DYN_DATA = 5
    }

    struct FilerTarget
    {
        public TFiler Filer;
    }

    struct LanguageResult
    {
        public int RetLang;
    }

    struct FilerSource
    {
        public TFiler Filer;
    }

    struct MemberInfoHolder
    {
        public System.Reflection.MemberInfo PP;
    }

    struct TestModeHolder
    {
        public bool TestMode;
    }

    struct RenameArguments
    {
        public TStrings AStrings;
        public string OldName;
        public string NewName;
    }

    /// <summary>
    /// This is the bit form of TStringsType for ordinals 0 to 11; for example stCollections,
    /// ordinal 9, is 0x0200. Twelve bits fit in a ushort, leaving bits 12 to 15 free.
    /// </summary>
    [Serializable]
    [Flags]
    [TSetElementType(typeof(TStringsType))]
    enum StringsTypeFlags : ushort
    {
        stCaptions = 0x0001,             // Translate Properties
        stHints = 0x0002,                // Hint Properties
        stDisplayLabels = 0x0004,        // Data Labels
        stFonts = 0x0008,                // Font Properties
        stMultiLines = 0x0010,           // Entire Multiline Strings
        stDlgsCaptions = 0x0020,         // Common Dialog Text
        stStrings = 0x0040,              // All String Types
        stOtherStrings = 0x0080,         // Non-Visual String Types
        stLocales = 0x0100,              // Locales
        stCollections = 0x0200,          // Collection Items
        stCharSets = 0x0400,             // Character Set Names
        stListView_TreeView_Items = 0x0800 // Item text of ListView & TreeView
    }

}
