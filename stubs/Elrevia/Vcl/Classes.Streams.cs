// Stand-in for the runtime library's Classes unit (streams and filers), which can't be had; written from its callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A stream of bytes. Subclasses supply Read, Write, Seek and SetSize; the typed reads and
    /// writes, the buffer forms and component streaming are built on them.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public abstract class TStream : IDisposable
    {
        protected TStream()
        {
        }

        public virtual void Dispose()
        {
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        public abstract int Read(ref byte[] Buffer, int Offset, int Count);

        public abstract int Write(byte[] Buffer, int Offset, int Count);

        public abstract long Seek(long Offset, TSeekOrigin Origin);

        protected internal virtual void SetSize(long NewSize)
        {
        }

        public long Position
        {
            get { return Seek(0, TSeekOrigin.soCurrent); }
            set { Seek(value, TSeekOrigin.soBeginning); }
        }

        public long Size
        {
            get
            {
                long Pos = Seek(0, TSeekOrigin.soCurrent);
                long Result = Seek(0, TSeekOrigin.soEnd);
                Seek(Pos, TSeekOrigin.soBeginning);
                return Result;
            }
            set { SetSize(value); }
        }

        /// <summary>Reads up to Count bytes into the start of Buffer; returns the number read.</summary>
        public int Read(ref byte[] Buffer, int Count)
        {
            return Read(ref Buffer, 0, Count);
        }

        /// <summary>
        /// Reads up to Count bytes into the memory of Buffer. For an array element the bytes go
        /// on into the elements that follow it.
        /// </summary>
        public unsafe int Read<T>(ref T Buffer, int Count) where T : unmanaged
        {
            if (Count <= 0)
            {
                return 0;
            }
            byte[] Temp = new byte[Count];
            int Result = Read(ref Temp, 0, Count);
            fixed (T* P = &Buffer)
            {
                Marshal.Copy(Temp, 0, (IntPtr)P, Result);
            }
            return Result;
        }

        public int Write(byte[] Buffer, int Count)
        {
            return Write(Buffer, 0, Count);
        }

        /// <summary>Writes the bytes of Buffer, at most its own size.</summary>
        public unsafe int Write<T>(T Buffer, int Count) where T : unmanaged
        {
            int N = Math.Min(Count, sizeof(T));
            if (N <= 0)
            {
                return 0;
            }
            byte[] Temp = new byte[N];
            Marshal.Copy((IntPtr)(&Buffer), Temp, 0, N);
            return Write(Temp, 0, N);
        }

        /// <summary>Reads exactly Count bytes into Buffer or raises.</summary>
        public void ReadBuffer(byte[] Buffer, int Count)
        {
            // A short read raises EndOfStreamException in this stub, where the VCL raises
            // EReadError.
            if (Count != 0 && Read(ref Buffer, 0, Count) != Count)
            {
                throw new EndOfStreamException(string.Format("Cannot read {0} bytes", Count));
            }
        }

        public void ReadBuffer<T>(ref T Buffer, int Count) where T : unmanaged
        {
            if (Count != 0 && Read(ref Buffer, Count) != Count)
            {
                throw new EndOfStreamException(string.Format("Cannot read {0} bytes", Count));
            }
        }

        /// <summary>Writes exactly Count bytes of Buffer or raises.</summary>
        public void WriteBuffer(byte[] Buffer, int Count)
        {
            // A short write raises IOException in this stub, where the VCL raises EWriteError.
            if (Count != 0 && Write(Buffer, 0, Count) != Count)
            {
                throw new IOException(string.Format("Cannot write {0} bytes", Count));
            }
        }

        public void WriteBuffer<T>(T Buffer, int Count) where T : unmanaged
        {
            if (Count != 0 && Write(Buffer, Count) != Count)
            {
                throw new IOException(string.Format("Cannot write {0} bytes", Count));
            }
        }

        /// <summary>
        /// Copies Count bytes from the current position of Source; a Count of 0 copies the whole
        /// of Source from its start. Returns the number of bytes copied.
        /// </summary>
        public long CopyFrom(TStream Source, long Count)
        {
            if (Count == 0)
            {
                Source.Position = 0;
                Count = Source.Size;
            }
            long Result = Count;
            byte[] Buffer = new byte[Count > 0xF000 ? 0xF000 : Count];
            while (Count != 0)
            {
                int N = Count > Buffer.Length ? Buffer.Length : (int)Count;
                Source.ReadBuffer(Buffer, N);
                WriteBuffer(Buffer, N);
                Count -= N;
            }
            return Result;
        }

        /// <summary>Reads a component written by WriteComponent, into Instance or a new one.</summary>
        public Component ReadComponent(Component Instance)
        {
            TReader Reader = new TReader(this);
            try
            {
                return Reader.ReadRootComponent(Instance);
            }
            finally
            {
                Reader.Free();
            }
        }

        public void WriteComponent(Component Instance)
        {
            TWriter Writer = new TWriter(this);
            try
            {
                Writer.WriteRootComponent(Instance);
            }
            finally
            {
                Writer.Free();
            }
        }

        static TStream()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle);
        }
    }

    /// <summary>A stream on a file. Mode is fmCreate, or an open mode or'ed with a share mode.</summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public class TFileStream : TStream
    {
        internal FileStream FStream;
        internal string FFileName;

        public TFileStream(string FileName, ushort Mode)
        {
            FFileName = FileName;
            FileShare Share;
            switch (Mode & 0xF0)
            {
                case 0x10:
                    Share = FileShare.None;
                    break;
                case 0x20:
                    Share = FileShare.Read;
                    break;
                case 0x30:
                    Share = FileShare.Write;
                    break;
                default:
                    Share = FileShare.ReadWrite;
                    break;
            }
            // A file that cannot be created or opened raises FileStream's own exception here, such
            // as FileNotFoundException or UnauthorizedAccessException. The VCL raises
            // EFCreateError or EFOpenError instead.
            if (Mode == Units.Classes.fmCreate)
            {
                FStream = new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
            }
            else
            {
                FileAccess Access;
                switch (Mode & 0x03)
                {
                    case 1:
                        Access = FileAccess.Write;
                        break;
                    case 2:
                        Access = FileAccess.ReadWrite;
                        break;
                    default:
                        Access = FileAccess.Read;
                        break;
                }
                FStream = new FileStream(FileName, FileMode.Open, Access, Share);
            }
        }

        public override void Dispose()
        {
            if (FStream != null)
            {
                FStream.Dispose();
                FStream = null;
            }
        }

        public string FileName
        {
            get { return FFileName; }
        }

        public override int Read(ref byte[] Buffer, int Offset, int Count)
        {
            int Result = 0;
            while (Count > 0)
            {
                int N = FStream.Read(Buffer, Offset, Count);
                if (N <= 0)
                {
                    break;
                }
                Result += N;
                Offset += N;
                Count -= N;
            }
            return Result;
        }

        public override int Write(byte[] Buffer, int Offset, int Count)
        {
            // Here FileStream.Write either writes all Count bytes or throws, so the result is
            // always Count. The VCL's Write returns what the system call reports, which is -1 on
            // failure, and leaves raising to WriteBuffer.
            FStream.Write(Buffer, Offset, Count);
            return Count;
        }

        public override long Seek(long Offset, TSeekOrigin Origin)
        {
            return FStream.Seek(Offset, (SeekOrigin)(int)Origin);
        }

        protected internal override void SetSize(long NewSize)
        {
            FStream.SetLength(NewSize);
        }
    }

    /// <summary>A stream held in memory.</summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public class TMemoryStream : TStream
    {
        internal byte[] FMemory = new byte[0];
        internal long FSize;
        internal long FPosition;

        public TMemoryStream()
        {
        }

        /// <summary>The bytes of the stream; the array may be longer than Size.</summary>
        public byte[] Memory
        {
            get { return FMemory; }
        }

        public void Clear()
        {
            FMemory = new byte[0];
            FSize = 0;
            FPosition = 0;
        }

        protected internal void SetCapacity(long NewCapacity)
        {
            if (NewCapacity != FMemory.Length)
            {
                Array.Resize(ref FMemory, (int)NewCapacity);
            }
        }

        protected internal override void SetSize(long NewSize)
        {
            long OldPosition = FPosition;
            // Growing reallocates to exactly NewSize. Shrinking keeps the capacity and zeroes the
            // bytes past the new size, so Memory can stay longer than Size. The VCL reallocates
            // the block for the new size in both directions.
            if (NewSize > FMemory.Length)
            {
                SetCapacity(NewSize);
            }
            else if (NewSize < FSize)
            {
                Array.Clear(FMemory, (int)NewSize, (int)(FSize - NewSize));
            }
            FSize = NewSize;
            if (OldPosition > NewSize)
            {
                Seek(0, TSeekOrigin.soEnd);
            }
        }

        public override int Read(ref byte[] Buffer, int Offset, int Count)
        {
            if (FPosition >= 0 && Count >= 0)
            {
                long N = FSize - FPosition;
                if (N > 0)
                {
                    if (N > Count)
                    {
                        N = Count;
                    }
                    Array.Copy(FMemory, FPosition, Buffer, Offset, N);
                    FPosition += N;
                    return (int)N;
                }
            }
            return 0;
        }

        public override int Write(byte[] Buffer, int Offset, int Count)
        {
            if (FPosition >= 0 && Count >= 0)
            {
                long Pos = FPosition + Count;
                if (Pos > 0)
                {
                    if (Pos > FSize)
                    {
                        if (Pos > FMemory.Length)
                        {
                            // Growth is at least half the old capacity. For example, with capacity
                            // 100 and position 100, writing 10 bytes gives Pos 110 and a new
                            // capacity of max(110, 150) = 150. The VCL instead rounds capacity up
                            // to a multiple of 8 KB.
                            long NewCapacity = Math.Max(Pos, FMemory.Length + FMemory.Length / 2);
                            SetCapacity(NewCapacity);
                        }
                        FSize = Pos;
                    }
                    Array.Copy(Buffer, Offset, FMemory, FPosition, Count);
                    FPosition = Pos;
                    return Count;
                }
            }
            return 0;
        }

        public override long Seek(long Offset, TSeekOrigin Origin)
        {
            switch (Origin)
            {
                case TSeekOrigin.soBeginning:
                    FPosition = Offset;
                    break;
                case TSeekOrigin.soCurrent:
                    FPosition += Offset;
                    break;
                case TSeekOrigin.soEnd:
                    FPosition = FSize + Offset;
                    break;
            }
            return FPosition;
        }

        /// <summary>Replaces the content with the whole of Stream.</summary>
        public void LoadFromStream(TStream Stream)
        {
            Stream.Position = 0;
            long Count = Stream.Size;
            SetSize(Count);
            if (Count != 0)
            {
                Stream.ReadBuffer(FMemory, (int)Count);
            }
            FPosition = 0;
        }

        public void SaveToStream(TStream Stream)
        {
            if (FSize != 0)
            {
                Stream.WriteBuffer(FMemory, (int)FSize);
            }
        }

        public void LoadFromFile(string FileName)
        {
            TFileStream Stream = new TFileStream(FileName, (ushort)(Units.SysUtils.fmOpenRead | Units.SysUtils.fmShareDenyWrite));
            try
            {
                LoadFromStream(Stream);
            }
            finally
            {
                Stream.Free();
            }
        }

        public void SaveToFile(string FileName)
        {
            TFileStream Stream = new TFileStream(FileName, Units.Classes.fmCreate);
            try
            {
                SaveToStream(Stream);
            }
            finally
            {
                Stream.Free();
            }
        }
    }

    /// <summary>
    /// A stream over a string, as ANSI bytes. A write ends the data where the write ends, so
    /// writing a shorter text from position 0 replaces the whole content.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public class TStringStream : TStream
    {
        internal byte[] FData;
        internal int FSize;
        internal int FPosition;

        public TStringStream(string AString)
        {
            FData = Units.Classes.AnsiBytes(AString);
            FSize = FData.Length;
        }

        public string DataString
        {
            get { return Units.Classes.AnsiText(FData, 0, FSize); }
        }

        public override int Read(ref byte[] Buffer, int Offset, int Count)
        {
            int Result = FSize - FPosition;
            if (Result > Count)
            {
                Result = Count;
            }
            if (Result < 0)
            {
                Result = 0;
            }
            Array.Copy(FData, FPosition, Buffer, Offset, Result);
            FPosition += Result;
            return Result;
        }

        public override int Write(byte[] Buffer, int Offset, int Count)
        {
            int Result = Count;
            int NewSize = FPosition + Result;
            if (NewSize > FData.Length)
            {
                Array.Resize(ref FData, NewSize);
            }
            Array.Copy(Buffer, Offset, FData, FPosition, Result);
            FSize = NewSize;
            FPosition += Result;
            return Result;
        }

        public override long Seek(long Offset, TSeekOrigin Origin)
        {
            switch (Origin)
            {
                case TSeekOrigin.soBeginning:
                    FPosition = (int)Offset;
                    break;
                case TSeekOrigin.soCurrent:
                    FPosition = FPosition + (int)Offset;
                    break;
                case TSeekOrigin.soEnd:
                    FPosition = FSize + (int)Offset;
                    break;
            }
            if (FPosition > FSize)
            {
                FPosition = FSize;
            }
            else if (FPosition < 0)
            {
                FPosition = 0;
            }
            return FPosition;
        }

        public string ReadString(int Count)
        {
            int Len = FSize - FPosition;
            if (Len > Count)
            {
                Len = Count;
            }
            if (Len < 0)
            {
                Len = 0;
            }
            string Result = Units.Classes.AnsiText(FData, FPosition, Len);
            FPosition += Len;
            return Result;
        }

        public void WriteString(string AString)
        {
            byte[] Bytes = Units.Classes.AnsiBytes(AString);
            Write(Bytes, 0, Bytes.Length);
        }

        protected internal override void SetSize(long NewSize)
        {
            Array.Resize(ref FData, (int)NewSize);
            FSize = (int)NewSize;
            if (FPosition > NewSize)
            {
                FPosition = (int)NewSize;
            }
        }
    }

    /// <summary>The kinds of value in a component stream.</summary>
    internal enum TValueKind : byte
    {
        vaNull,
        vaList,
        vaInt32,
        vaInt64,
        vaDouble,
        vaString,
        vaIdent,
        vaFalse,
        vaTrue,
        vaBinary,
        vaNil,
        vaCollection
    }

    /// <summary>
    /// Base of the component reader and writer. Objects describe extra stream data to it in
    /// DefineProperties.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public abstract class TFiler : IDisposable
    {
        internal TStream FStream;
        internal Component FRoot;
        internal Component FLookupRoot;
        internal MarshalByRefObject FAncestor;
        internal bool FIgnoreChildren;

        protected TFiler(TStream Stream)
        {
            FStream = Stream;
        }

        public virtual void Dispose()
        {
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public abstract void DefineProperty(string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData);

        public abstract void DefineBinaryProperty(string Name, TStreamProc ReadData, TStreamProc WriteData, bool HasData);

        /// <summary>
        /// This is empty because every read and write here goes straight to FStream. The VCL's
        /// reader and writer keep their own buffer, and FlushBuffer settles that buffer with the
        /// stream's position.
        /// </summary>
        public virtual void FlushBuffer()
        {
        }

        public Component Root
        {
            get { return FRoot; }
            set { FRoot = value; }
        }

        public Component LookupRoot
        {
            get { return FLookupRoot; }
        }

        /// <summary>The object this one is compared with when writing; null: write everything.</summary>
        public MarshalByRefObject Ancestor
        {
            // The writer in this stub ignores the ancestor and writes every property. The VCL
            // writes only the values that differ from the ancestor's.
            get { return FAncestor; }
            set { FAncestor = value; }
        }

        public bool IgnoreChildren
        {
            get { return FIgnoreChildren; }
            set { FIgnoreChildren = value; }
        }

        /// <summary>
        /// The published properties of an object: public, readable, not hidden from browsing,
        /// without index, declared below the framework base classes.
        /// </summary>
        internal static List<PropertyInfo> PublishedProperties(object Instance)
        {
            List<PropertyInfo> Result = new List<PropertyInfo>();
            HashSet<string> Seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            for (Type T = Instance.GetType(); T != null && T != typeof(Component) && T != typeof(MarshalByRefObject) && T != typeof(object); T = T.BaseType)
            {
                foreach (PropertyInfo P in T.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    if (!P.CanRead || P.GetIndexParameters().Length != 0 || Seen.Contains(P.Name))
                    {
                        continue;
                    }
                    Seen.Add(P.Name);
                    BrowsableAttribute B = (BrowsableAttribute)Attribute.GetCustomAttribute(P, typeof(BrowsableAttribute));
                    if (B != null && !B.Browsable)
                    {
                        continue;
                    }
                    Result.Add(P);
                }
            }
            return Result;
        }

        internal static bool IsSimpleType(Type T)
        {
            return T == typeof(string) || T == typeof(bool) || T.IsEnum || T == typeof(int) || T == typeof(short)
                || T == typeof(byte) || T == typeof(sbyte) || T == typeof(ushort) || T == typeof(uint) || T == typeof(long)
                || T == typeof(ulong) || T == typeof(double) || T == typeof(float) || T == typeof(decimal) || T == typeof(char);
        }

        static TFiler()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle);
        }
    }

    /// <summary>Reads components and values written by TWriter.</summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public class TReader : TFiler
    {
        internal string FPropName;
        internal bool FPropHandled;
        internal Component FOwner;
        internal List<Component> FLoaded;

        public TReader(TStream Stream) : base(Stream)
        {
        }

        internal byte ReadByte()
        {
            byte B = 0;
            FStream.ReadBuffer(ref B, 1);
            return B;
        }

        internal TValueKind NextValue()
        {
            long Pos = FStream.Position;
            TValueKind Result = (TValueKind)ReadByte();
            FStream.Position = Pos;
            return Result;
        }

        /// <summary>Reads the kind marker of the next value, for readers that handle the value themselves.</summary>
        public byte ReadValue()
        {
            return ReadByte();
        }

        internal void CheckValue(TValueKind Kind)
        {
            TValueKind Found = (TValueKind)ReadByte();
            if (Found != Kind)
            {
                throw new InvalidDataException(string.Format("Value of kind {0} where {1} was expected", Found, Kind));
            }
        }

        internal string ReadRawString()
        {
            int Len = 0;
            FStream.ReadBuffer(ref Len, 4);
            byte[] Bytes = new byte[Len];
            FStream.ReadBuffer(Bytes, Len);
            return Encoding.UTF8.GetString(Bytes);
        }

        /// <summary>
        /// Only the 32-bit kind and the 64-bit kind are accepted here, and a 64-bit value is cut to
        /// its low 32 bits. The VCL's ReadInteger also reads the 8-bit and 16-bit kinds its writer
        /// produces.
        /// </summary>
        public int ReadInteger()
        {
            TValueKind Kind = (TValueKind)ReadByte();
            if (Kind == TValueKind.vaInt64)
            {
                long L = 0;
                FStream.ReadBuffer(ref L, 8);
                return (int)L;
            }
            if (Kind != TValueKind.vaInt32)
            {
                throw new InvalidDataException(string.Format("Value of kind {0} where {1} was expected", Kind, TValueKind.vaInt32));
            }
            int Result = 0;
            FStream.ReadBuffer(ref Result, 4);
            return Result;
        }

        internal long ReadInt64()
        {
            TValueKind Kind = (TValueKind)ReadByte();
            if (Kind == TValueKind.vaInt32)
            {
                int I = 0;
                FStream.ReadBuffer(ref I, 4);
                return I;
            }
            if (Kind != TValueKind.vaInt64)
            {
                throw new InvalidDataException(string.Format("Value of kind {0} where {1} was expected", Kind, TValueKind.vaInt64));
            }
            long Result = 0;
            FStream.ReadBuffer(ref Result, 8);
            return Result;
        }

        internal double ReadFloat()
        {
            CheckValue(TValueKind.vaDouble);
            double Result = 0;
            FStream.ReadBuffer(ref Result, 8);
            return Result;
        }

        public string ReadString()
        {
            CheckValue(TValueKind.vaString);
            return ReadRawString();
        }

        internal string ReadIdent()
        {
            CheckValue(TValueKind.vaIdent);
            return ReadRawString();
        }

        public bool ReadBoolean()
        {
            TValueKind Kind = (TValueKind)ReadByte();
            if (Kind != TValueKind.vaTrue && Kind != TValueKind.vaFalse)
            {
                throw new InvalidDataException(string.Format("Value of kind {0} where a Boolean was expected", Kind));
            }
            return Kind == TValueKind.vaTrue;
        }

        internal void ReadListBegin()
        {
            CheckValue(TValueKind.vaList);
        }

        internal bool EndOfList()
        {
            return NextValue() == TValueKind.vaNull;
        }

        internal void ReadListEnd()
        {
            CheckValue(TValueKind.vaNull);
        }

        /// <summary>
        /// Reads the items of a collection whose marker was already read (ReadValue): the
        /// collection is emptied and one item is added for each item in the stream.
        /// </summary>
        public void ReadCollection(TCollection Collection)
        {
            Collection.BeginUpdate();
            try
            {
                Collection.Clear();
                while (!EndOfList())
                {
                    ReadListBegin();
                    TCollectionItem Item = Collection.Add();
                    while (!EndOfList())
                    {
                        ReadProperty(Item);
                    }
                    ReadListEnd();
                }
                ReadListEnd();
            }
            finally
            {
                Collection.EndUpdate();
            }
        }

        /// <summary>Skips one value of any kind.</summary>
        internal void SkipValue()
        {
            TValueKind Kind = (TValueKind)ReadByte();
            switch (Kind)
            {
                case TValueKind.vaInt32:
                    FStream.Position += 4;
                    break;
                case TValueKind.vaInt64:
                case TValueKind.vaDouble:
                    FStream.Position += 8;
                    break;
                case TValueKind.vaString:
                case TValueKind.vaIdent:
                    ReadRawString();
                    break;
                case TValueKind.vaBinary:
                    int Len = 0;
                    FStream.ReadBuffer(ref Len, 4);
                    FStream.Position += Len;
                    break;
                case TValueKind.vaList:
                    while (!EndOfList())
                    {
                        SkipValue();
                    }
                    ReadListEnd();
                    break;
                case TValueKind.vaCollection:
                    while (!EndOfList())
                    {
                        ReadListBegin();
                        while (!EndOfList())
                        {
                            ReadRawString();
                            SkipValue();
                        }
                        ReadListEnd();
                    }
                    ReadListEnd();
                    break;
            }
        }

        public override void DefineProperty(string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData)
        {
            if (!FPropHandled && ReadData != null && string.Compare(Name, FPropName, StringComparison.OrdinalIgnoreCase) == 0)
            {
                ReadData(this);
                FPropHandled = true;
            }
        }

        public override void DefineBinaryProperty(string Name, TStreamProc ReadData, TStreamProc WriteData, bool HasData)
        {
            if (!FPropHandled && ReadData != null && string.Compare(Name, FPropName, StringComparison.OrdinalIgnoreCase) == 0)
            {
                CheckValue(TValueKind.vaBinary);
                int Len = 0;
                FStream.ReadBuffer(ref Len, 4);
                byte[] Bytes = new byte[Len];
                FStream.ReadBuffer(Bytes, Len);
                TMemoryStream Data = new TMemoryStream();
                try
                {
                    Data.WriteBuffer(Bytes, Len);
                    Data.Position = 0;
                    ReadData(Data);
                }
                finally
                {
                    Data.Free();
                }
                FPropHandled = true;
            }
        }

        /// <summary>
        /// Reads one property of Instance: a property the object defines itself, a published
        /// property, or a sub-property "Sub.Name" of a persistent object property.
        /// </summary>
        internal void ReadProperty(object Instance)
        {
            string Name = ReadRawString();
            object Target = Instance;
            string PropName = Name;
            int Dot = Name.IndexOf('.');
            while (Dot > 0 && Target != null)
            {
                PropertyInfo Sub = Target.GetType().GetProperty(PropName.Substring(0, Dot));
                Target = Sub != null ? Sub.GetValue(Target, null) : null;
                PropName = PropName.Substring(Dot + 1);
                Dot = PropName.IndexOf('.');
            }
            if (Target == null)
            {
                SkipValue();
                return;
            }
            FPropName = PropName;
            FPropHandled = false;
            IPersistentObject Persistent = Target as IPersistentObject;
            if (Persistent != null)
            {
                Persistent.DefineProperties(this);
            }
            else if (Target is IPersistent)
            {
                ((IPersistent)Target).DefineProperties(this);
            }
            if (FPropHandled)
            {
                return;
            }
            PropertyInfo P = Target.GetType().GetProperty(PropName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            // A property the target lacks is skipped silently here, value and all. The VCL's
            // reader raises EReadError for an unknown property unless an OnError handler accepts
            // it.
            if (P == null)
            {
                SkipValue();
                return;
            }
            ReadPropValue(Target, P);
        }

        internal void ReadPropValue(object Instance, PropertyInfo P)
        {
            Type T = P.PropertyType;
            TValueKind Kind = NextValue();
            if (Kind == TValueKind.vaList && typeof(TStrings).IsAssignableFrom(T))
            {
                TStrings Strings = (TStrings)P.GetValue(Instance, null);
                ReadListBegin();
                if (Strings != null)
                {
                    Strings.BeginUpdate();
                    try
                    {
                        Strings.Clear();
                        while (!EndOfList())
                        {
                            Strings.Add(ReadString());
                        }
                    }
                    finally
                    {
                        Strings.EndUpdate();
                    }
                }
                else
                {
                    while (!EndOfList())
                    {
                        SkipValue();
                    }
                }
                ReadListEnd();
                return;
            }
            if (Kind == TValueKind.vaCollection && typeof(TCollection).IsAssignableFrom(T))
            {
                TCollection Collection = (TCollection)P.GetValue(Instance, null);
                ReadValue();
                ReadCollection(Collection);
                return;
            }
            if (!P.CanWrite || !IsSimpleType(T))
            {
                SkipValue();
                return;
            }
            object Value;
            switch (Kind)
            {
                case TValueKind.vaTrue:
                case TValueKind.vaFalse:
                    Value = ReadBoolean();
                    break;
                case TValueKind.vaInt32:
                case TValueKind.vaInt64:
                    Value = ReadInt64();
                    break;
                case TValueKind.vaDouble:
                    Value = ReadFloat();
                    break;
                case TValueKind.vaIdent:
                    Value = ReadIdent();
                    break;
                case TValueKind.vaString:
                    Value = ReadString();
                    break;
                default:
                    SkipValue();
                    return;
            }
            if (T.IsEnum)
            {
                Value = Value is string ? Enum.Parse(T, (string)Value, true) : Enum.ToObject(T, Value);
            }
            else if (T == typeof(char) && Value is string)
            {
                string S = (string)Value;
                Value = S.Length > 0 ? S[0] : '\0';
            }
            else
            {
                Value = Convert.ChangeType(Value, T, System.Globalization.CultureInfo.InvariantCulture);
            }
            P.SetValue(Instance, Value, null);
        }

        /// <summary>
        /// Reads the properties and child components of Instance, as written by TWriter.WriteData.
        /// </summary>
        public void ReadData(Component Instance)
        {
            while (!EndOfList())
            {
                ReadProperty(Instance);
            }
            ReadListEnd();
            while (!EndOfList())
            {
                ReadComponent(null);
            }
            ReadListEnd();
        }

        /// <summary>
        /// Reads one component record. An owned component of the same name is reused when
        /// Component is null; otherwise a new one of the recorded class is made, owned by Root.
        /// </summary>
        public Component ReadComponent(Component AComponent)
        {
            string ClassName = ReadString();
            string Name = ReadString();
            Component Result = AComponent;
            if (Result == null && FRoot != null && Name != "")
            {
                Result = TComponentHelper.FindComponent(FRoot, Name);
            }
            if (Result == null)
            {
                Result = CreateComponent(ClassName, FRoot);
                if (Name != "")
                {
                    TComponentHelper.SetName(Result, Name);
                }
            }
            ReadState(Result);
            return Result;
        }

        private void ReadState(Component Instance)
        {
            TComponentHelper.TComponentData d = TComponentHelper.Data(Instance);
            d.State |= TComponentState.csLoading | TComponentState.csReading;
            if (FLoaded != null && !FLoaded.Contains(Instance))
            {
                FLoaded.Add(Instance);
            }
            IComponentHost Host = Instance as IComponentHost;
            if (Host != null)
            {
                Host.ReadState(this);
            }
            else
            {
                ReadData(Instance);
            }
            d.State &= ~TComponentState.csReading;
        }

        /// <summary>Reads a whole stream written by TWriter.WriteRootComponent.</summary>
        public Component ReadRootComponent(Component Root)
        {
            // The format read and written here is this stub's own. It has its own signature, its
            // own value kinds, and a 4-byte length before each UTF-8 string. Data in the VCL's
            // binary form format therefore fails this check or misreads.
            byte[] Signature = new byte[4];
            FStream.ReadBuffer(Signature, 4);
            if (Encoding.ASCII.GetString(Signature) != "ELCS")
            {
                throw new InvalidDataException("Not a component stream");
            }
            FLoaded = new List<Component>();
            FRoot = Root;
            Component Result = ReadComponent(Root);
            FRoot = Result;
            foreach (Component c in FLoaded.ToArray())
            {
                IComponentHost Host = c as IComponentHost;
                if (Host != null)
                {
                    Host.Loaded();
                }
                else
                {
                    TComponentHelper.Loaded(c);
                }
            }
            FLoaded = null;
            return Result;
        }

        /// <summary>Makes a component of the named class: a registered class, else any loaded type of that name.</summary>
        internal static Component CreateComponent(string ClassName, Component Owner)
        {
            Type T = null;
            ClassReference C = Units.Classes.GetClass(ClassName);
            if (C != null)
            {
                T = C.InstanceType();
            }
            if (T == null)
            {
                foreach (Assembly A in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] Types;
                    try
                    {
                        Types = A.GetTypes();
                    }
                    catch (ReflectionTypeLoadException E)
                    {
                        Types = E.Types;
                    }
                    foreach (Type Candidate in Types)
                    {
                        if (Candidate != null && Candidate.Name == ClassName && typeof(Component).IsAssignableFrom(Candidate) && !Candidate.IsAbstract)
                        {
                            T = Candidate;
                            break;
                        }
                    }
                    if (T != null)
                    {
                        break;
                    }
                }
            }
            if (T == null)
            {
                // In this stub an unregistered name falls back to the first non-abstract Component
                // type of that short name found in any loaded assembly. A name that still matches
                // nothing raises EConvertError. The VCL looks only at registered classes and
                // raises EClassNotFound.
                throw new EConvertError(string.Format("No class named {0}", ClassName));
            }
            ConstructorInfo Ctor = T.GetConstructor(new Type[] { typeof(Component) });
            if (Ctor != null)
            {
                return (Component)Ctor.Invoke(new object[] { Owner });
            }
            Component Result = (Component)Activator.CreateInstance(T);
            if (Owner != null)
            {
                TComponentHelper.InsertComponent(Owner, Result);
            }
            return Result;
        }
    }

    /// <summary>Writes components and values in the form TReader reads.</summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public class TWriter : TFiler
    {
        internal string FPropPath = "";

        public TWriter(TStream Stream) : base(Stream)
        {
        }

        internal void WriteKind(TValueKind Kind)
        {
            byte B = (byte)Kind;
            FStream.WriteBuffer(B, 1);
        }

        internal void WriteRawString(string Value)
        {
            byte[] Bytes = Encoding.UTF8.GetBytes(Value ?? "");
            int Len = Bytes.Length;
            FStream.WriteBuffer(Len, 4);
            FStream.WriteBuffer(Bytes, Len);
        }

        public void WriteInteger(int Value)
        {
            // This always writes the 32-bit kind with 4 bytes. The VCL writes the smallest kind
            // that holds the value: 8, 16 or 32 bits, so 5 takes 2 bytes there and 5 here.
            WriteKind(TValueKind.vaInt32);
            FStream.WriteBuffer(Value, 4);
        }

        internal void WriteInt64(long Value)
        {
            WriteKind(TValueKind.vaInt64);
            FStream.WriteBuffer(Value, 8);
        }

        internal void WriteFloat(double Value)
        {
            WriteKind(TValueKind.vaDouble);
            FStream.WriteBuffer(Value, 8);
        }

        public void WriteString(string Value)
        {
            WriteKind(TValueKind.vaString);
            WriteRawString(Value);
        }

        internal void WriteIdent(string Value)
        {
            WriteKind(TValueKind.vaIdent);
            WriteRawString(Value);
        }

        public void WriteBoolean(bool Value)
        {
            WriteKind(Value ? TValueKind.vaTrue : TValueKind.vaFalse);
        }

        internal void WriteListBegin()
        {
            WriteKind(TValueKind.vaList);
        }

        internal void WriteListEnd()
        {
            WriteKind(TValueKind.vaNull);
        }

        /// <summary>Writes the collection marker, then each item's properties as a list.</summary>
        public void WriteCollection(TCollection Value)
        {
            WriteKind(TValueKind.vaCollection);
            if (Value != null)
            {
                for (int I = 0; I < Value.Count; I++)
                {
                    WriteListBegin();
                    WriteProperties(Value.get_Items(I));
                    WriteListEnd();
                }
            }
            WriteListEnd();
        }

        public override void DefineProperty(string Name, TReaderProc ReadData, TWriterProc WriteData, bool HasData)
        {
            if (HasData && WriteData != null)
            {
                WriteRawString(FPropPath + Name);
                WriteData(this);
            }
        }

        public override void DefineBinaryProperty(string Name, TStreamProc ReadData, TStreamProc WriteData, bool HasData)
        {
            if (HasData && WriteData != null)
            {
                WriteRawString(FPropPath + Name);
                TMemoryStream Data = new TMemoryStream();
                try
                {
                    WriteData(Data);
                    WriteKind(TValueKind.vaBinary);
                    int Len = (int)Data.Size;
                    FStream.WriteBuffer(Len, 4);
                    FStream.WriteBuffer(Data.Memory, Len);
                }
                finally
                {
                    Data.Free();
                }
            }
        }

        /// <summary>
        /// Writes the published properties of Instance that have a streamable type, then the
        /// properties it defines itself. A component's own name is written with the component.
        /// </summary>
        internal void WriteProperties(object Instance)
        {
            // Every readable public property with a streamable type is written, whatever its
            // value. The VCL skips a property whose value equals its declared default or whose
            // stored specifier is false.
            foreach (PropertyInfo P in PublishedProperties(Instance))
            {
                if (Instance is Component && P.Name == "Name")
                {
                    continue;
                }
                object Value;
                try
                {
                    Value = P.GetValue(Instance, null);
                }
                catch (Exception)
                {
                    continue;
                }
                WritePropValue(P, Value);
            }
            IPersistentObject Persistent = Instance as IPersistentObject;
            if (Persistent != null)
            {
                Persistent.DefineProperties(this);
            }
            else if (Instance is IPersistent)
            {
                ((IPersistent)Instance).DefineProperties(this);
            }
        }

        internal void WritePropValue(PropertyInfo P, object Value)
        {
            Type T = P.PropertyType;
            string Name = FPropPath + P.Name;
            if (Value is TStrings)
            {
                TStrings Strings = (TStrings)Value;
                WriteRawString(Name);
                WriteListBegin();
                for (int I = 0; I < Strings.Count; I++)
                {
                    WriteString(Strings.get_Strings(I));
                }
                WriteListEnd();
                return;
            }
            if (Value is TCollection)
            {
                WriteRawString(Name);
                WriteCollection((TCollection)Value);
                return;
            }
            if (Value != null && !(Value is Component) && (Value is IPersistentObject || Value is IPersistent))
            {
                // A persistent sub-object: its properties are written as "Property.Sub".
                string OldPath = FPropPath;
                FPropPath = Name + ".";
                try
                {
                    WriteProperties(Value);
                }
                finally
                {
                    FPropPath = OldPath;
                }
                return;
            }
            if (!P.CanWrite || Value == null || !IsSimpleType(T))
            {
                return;
            }
            WriteRawString(Name);
            if (T == typeof(bool))
            {
                WriteBoolean((bool)Value);
            }
            else if (T.IsEnum)
            {
                WriteIdent(Value.ToString());
            }
            else if (T == typeof(string) || T == typeof(char))
            {
                WriteString(Value.ToString());
            }
            else if (T == typeof(double) || T == typeof(float) || T == typeof(decimal))
            {
                WriteFloat(Convert.ToDouble(Value, System.Globalization.CultureInfo.InvariantCulture));
            }
            else if (T == typeof(long) || T == typeof(ulong) || T == typeof(uint))
            {
                WriteInt64(Convert.ToInt64(Value, System.Globalization.CultureInfo.InvariantCulture));
            }
            else
            {
                WriteInteger(Convert.ToInt32(Value, System.Globalization.CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Writes the properties of Instance, then the children it reports through GetChildren,
        /// each as a component record.
        /// </summary>
        public void WriteData(Component Instance)
        {
            WriteProperties(Instance);
            WriteListEnd();
            if (!FIgnoreChildren)
            {
                IComponentHost Host = Instance as IComponentHost;
                TGetChildProc Proc = new TGetChildProc(WriteComponent);
                if (Host != null)
                {
                    Host.GetChildren(Proc, FRoot);
                }
            }
            WriteListEnd();
        }

        /// <summary>Writes one component record: class name, name, then its data.</summary>
        public void WriteComponent(Component AComponent)
        {
            TComponentHelper.TComponentData d = TComponentHelper.Data(AComponent);
            WriteString(AComponent.GetType().Name);
            WriteString(d.Name);
            d.State |= TComponentState.csWriting;
            try
            {
                IComponentHost Host = AComponent as IComponentHost;
                if (Host != null)
                {
                    Host.WriteState(this);
                }
                else
                {
                    WriteData(AComponent);
                }
            }
            finally
            {
                d.State &= ~TComponentState.csWriting;
            }
        }

        /// <summary>Writes the stream signature and Root with its children.</summary>
        public void WriteRootComponent(Component Root)
        {
            FRoot = Root;
            FLookupRoot = Root;
            FStream.WriteBuffer(Encoding.ASCII.GetBytes("ELCS"), 4);
            WriteComponent(Root);
        }
    }
}
