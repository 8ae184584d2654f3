/*
 * Queues bytes in a FIFO made of fixed-size unmanaged memory chunks held in FReceiveBuffer. New
 * chunks are inserted at index 0, where Write fills the current chunk, and Read consumes from the
 * last element, freeing each chunk once it is fully read. FWritePos and FReadPos are offsets into
 * those two end chunks. The list always holds at least one chunk, because both the constructor and
 * Clear allocate one, so length and search arithmetic can address data by chunk index.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Devart.Dac {
    #region interface
    [TUnitNameAttribute("Devart.Dac.CRDataBuffer")]
    public partial class TDataBuffer : System.IDisposable {
        internal Elrevia.Vcl.TList FReceiveBuffer;
        internal System.IntPtr FReadBuffer;
        internal System.IntPtr FWriteBuffer;
        internal int FReadPos;
        internal int FWritePos;
        internal int FChunkSize;
        /// <summary>
        /// Every chunk between the end chunks is full. With ChunkSize 4, three chunks, FWritePos 1
        /// and FReadPos 2, the length is 2*4 + 1 - 2 = 7.
        /// </summary>
        internal int GetDataLength() {
            int Result;
            if(this.FReceiveBuffer.Count == 0) {
                Result = 0;
            } else {
                Result = (this.FReceiveBuffer.Count - 1) * this.FChunkSize + this.FWritePos - this.FReadPos;
            }
            return Result;
        }

        public TDataBuffer(int ChunkSize) {
            this.FReceiveBuffer = new Elrevia.Vcl.TList();
            this.FReadPos = 0;
            this.FWritePos = 0;
            this.FChunkSize = ChunkSize;
            // The first chunk is both the read chunk and the write chunk until Write fills it.
            this.FWriteBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(ChunkSize);
            this.FReadBuffer = this.FWriteBuffer;
            this.FReceiveBuffer.Insert(0, this.FWriteBuffer);
        }

        protected internal bool Disposed_;
        /// <summary>
        /// Frees every chunk from the list and then the list itself; Disposed_ makes a repeated
        /// call do nothing.
        /// </summary>
        public virtual void Dispose() {
            if(!this.Disposed_) {
                while(this.FReceiveBuffer.Count > 0) {
                    System.IntPtr Buf = (System.IntPtr)this.FReceiveBuffer.Last();
                    this.FReceiveBuffer.Delete(this.FReceiveBuffer.Count - 1);
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(Buf);
                }
                this.FReceiveBuffer.Free();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Drops all data and frees every chunk, then allocates a single empty chunk so the
        /// one-chunk invariant holds again.
        /// </summary>
        public void Clear() {
            while(this.FReceiveBuffer.Count > 0) {
                System.IntPtr Buf = (System.IntPtr)this.FReceiveBuffer.Last();
                this.FReceiveBuffer.Delete(this.FReceiveBuffer.Count - 1);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(Buf);
            }
            this.FReadPos = 0;
            this.FWritePos = 0;
            this.FWriteBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(FChunkSize);
            this.FReadBuffer = FWriteBuffer;
            this.FReceiveBuffer.Insert(0, FWriteBuffer);
        }

        /// <summary>
        /// Copies Count bytes in FIFO order and throws when fewer are queued. Bytes already copied
        /// before the throw stay consumed.
        /// </summary>
        public void Read([In] byte[] Data, int Offset, int Count) {
            if(Count > 0) {
                do {
                    int Len;
                    // With a single chunk only the bytes up to FWritePos are valid; otherwise the
                    // read chunk is full and can be read to its end.
                    if(this.FReceiveBuffer.Count == 1) {
                        Len = MinOfTwo(this.FWritePos - this.FReadPos, Count);
                    } else {
                        Len = MinOfTwo(this.FChunkSize - this.FReadPos, Count);
                    }
                    if(Len <= 0) {
                        throw new System.Exception("There is no enough data to read");
                    }
                    Marshal.Copy(this.FReadBuffer+this.FReadPos, Data, Offset, Len);
                    this.FReadPos = this.FReadPos + Len;
                    Offset = Offset + Len;
                    Count = Count - Len;
                    // A read chunk that is used up is freed and the next-oldest chunk, now last in
                    // the list, becomes the read chunk, starting at offset 0.
                    if(this.FReadPos >= this.FChunkSize) {
                        if(this.FReceiveBuffer.Count > 1) {
                            System.IntPtr Buf = (System.IntPtr)this.FReceiveBuffer.Last();
                            this.FReceiveBuffer.Delete(this.FReceiveBuffer.Count - 1);
                            System.Runtime.InteropServices.Marshal.FreeHGlobal(Buf);
                            this.FReadBuffer = (System.IntPtr)this.FReceiveBuffer.Last();
                            this.FReadPos = 0;
                        } else {
                            throw new System.Exception("There is no enough data to read");
                        }
                    }
                } while(!(Count <= 0));
            }
        }

        /// <summary>
        /// Fills the write chunk and, as soon as it is full, allocates a new empty chunk at index
        /// 0, even when no bytes remain. FWritePos therefore always stays below ChunkSize.
        /// </summary>
        public void Write([In] byte[] Data, int Offset, int Count) {
            if(Count > 0) {
                do {
                    int Len;
                    if((this.FChunkSize - this.FWritePos) < Count) {
                        Len = this.FChunkSize - this.FWritePos;
                    } else {
                        Len = Count;
                    }
                    Marshal.Copy(Data, Offset, this.FWriteBuffer+this.FWritePos, Len);
                    this.FWritePos = this.FWritePos + Len;
                    if(this.FWritePos >= this.FChunkSize) {
                        this.FWriteBuffer = System.Runtime.InteropServices.Marshal.AllocHGlobal(this.FChunkSize);
                        this.FReceiveBuffer.Insert(0, this.FWriteBuffer);
                        this.FWritePos = 0;
                    }
                    Offset = Offset + Len;
                    Count = Count - Len;
                } while(!(Count <= 0));
            }
        }

        /// <summary>
        /// Index and the result both count from the first unread byte; -1 means the byte is not
        /// found or Index lies beyond the allocated chunks. With ChunkSize 4, FReadPos 2 and Index
        /// 3, scanning starts in the second-oldest chunk at offset 1, and a hit there returns 1*4 +
        /// 1 - 2 = 3.
        /// </summary>
        public int SearchFromIndex([In] byte SearchByte, [In] int Index) {
            int P;
            int Item;
            int N;
            int Result = -1;
            System.IntPtr C;
            int NumChunk = (Index + this.FReadPos) / this.FChunkSize;
            P = Index + this.FReadPos - (NumChunk * this.FChunkSize);
            Item = this.FReceiveBuffer.Count - 1 - NumChunk;
            if(Item >= 0) {
                do {
                    C = (System.IntPtr)this.FReceiveBuffer.get_Items(Item);
                    // Older chunks are scanned to their end, but the write chunk at index 0 only
                    // up to FWritePos - 1; after the first chunk, scanning restarts at offset 0.
                    if(Item > 0) {
                        N = this.FChunkSize - 1;
                    } else {
                        N = this.FWritePos - 1;
                    }
                    for(; P <= N; P++) {
                        if(Marshal.ReadByte(C, P) == SearchByte) {
                            Result = (this.FReceiveBuffer.Count - 1 - Item) * this.FChunkSize + P - this.FReadPos;
                            return Result;
                        }
                    }
                    P = 0;
                    --Item;
                } while(!(Item == -1));
            }
            return Result;
        }

        [Browsable(false)]
        public int DataLength {
            get {
                int Result = GetDataLength();
                return Result;
            }
        }

        /// <summary>
        /// The members from here on pass straight to TObjectHelper with this instance or the
        /// factory as the object.
        /// </summary>
        public void Free() {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }
        [return: TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType() {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }
        [TMethodAttribute(4)]
        public static string ClassName(TDataBuffer.DataBufferFactory Self) {
            return Elrevia.Delphi.TObjectHelper.ClassName(Self);
        }
        [TMethodAttribute(4)]
        public static bool ClassNameIs(TDataBuffer.DataBufferFactory Self, [In] string Name) {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
        }
        [TMethodAttribute(4)]
        [return: TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(TDataBuffer.DataBufferFactory Self) {
            return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
        }
        [TMethodAttribute(4)]
        public static System.Type ClassInfo(TDataBuffer.DataBufferFactory Self) {
            return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
        }
        [TMethodAttribute(4)]
        public static bool InheritsFrom(TDataBuffer.DataBufferFactory Self, Elrevia.Delphi.ClassReference AClass) {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
        }
        [TMethodAttribute(4)]
        public static System.Reflection.MemberInfo MethodAddress(TDataBuffer.DataBufferFactory Self, [In] string AName) {
            return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
        }
        [TMethodAttribute(4)]
        public static string MethodName(TDataBuffer.DataBufferFactory Self, System.Reflection.MemberInfo ACode) {
            return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
        }
        public object FieldAddress([In] string AName) {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message) {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        static TDataBuffer() {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRDataBuffer).TypeHandle);
        }
        /// <summary>
        /// Returns the smaller of the two values, or B when they are equal.
        /// </summary>
        private static int MinOfTwo([In] int A, [In] int B) {
            int Result;
            if(A < B) {
                Result = A;
            }
            else {
                Result = B;
            }
            return Result;
        }
    }
    #endregion
}
