using System.IO;
using MyGlobal.Helpers;

namespace MyGlobal.Helpers
{
    /// <summary>
    /// Each member is a single bit, so values combine with bitwise OR and are tested with AND. The
    /// uint base holds the top bits without a sign. Bits 0x100 to 0x4000 have no name here, so a
    /// reported value can carry bits this enum does not list. The names and values follow the Win32
    /// file system flags, so keep them matching when adding members.
    /// </summary>
    public enum FileSystemFeature : uint
    {
        /// <summary>
        /// The file system supports case-sensitive file names.
        /// </summary>
        CaseSensitiveSearch = 0x00000001,

        /// <summary>
        /// The file system preserves the case of file names when it places a name on disk.
        /// </summary>
        CasePreservedNames = 0x00000002,

        /// <summary>
        /// The file system supports Unicode in file names as they appear on disk.
        /// </summary>
        UnicodeOnDisk = 0x00000004,
        
        /// <summary>
        /// The file system preserves and enforces ACLs. For example, NTFS preserves and enforces ACLs, and FAT does not.
        /// </summary>
        PersistentACLS = 0x00000008,

        /// <summary>
        /// The file system supports file-based compression.
        /// </summary>
        FileCompression = 0x00000010,

        /// <summary>
        /// The file system supports disk quotas.
        /// </summary>
        VolumeQuotas = 0x00000020,

        /// <summary>
        /// The file system supports sparse files.
        /// </summary>
        SupportsSparseFiles = 0x00000040,

        /// <summary>
        /// The file system supports re-parse points.
        /// </summary>
        SupportsReparsePoints = 0x00000080,

        /// <summary>
        /// The specified volume is a compressed volume, for example, a DoubleSpace volume.
        /// </summary>
        VolumeIsCompressed = 0x00008000,

        /// <summary>
        /// The file system supports object identifiers.
        /// </summary>
        SupportsObjectIDs = 0x00010000,

        /// <summary>
        /// The file system supports the Encrypted File System (EFS).
        /// </summary>
        SupportsEncryption = 0x00020000,

        /// <summary>
        /// The file system supports named streams.
        /// </summary>
        NamedStreams = 0x00040000,

        /// <summary>
        /// The specified volume is read-only.
        /// </summary>
        ReadOnlyVolume = 0x00080000,

        /// <summary>
        /// The specified volume supports a single sequential write.
        /// </summary>
        SequentialWriteOnce = 0x00100000,

        /// <summary>
        /// The specified volume supports transactions.
        /// </summary>
        SupportsTransactions = 0x00200000
    }
}
