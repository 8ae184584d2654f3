// Stand-in for the runtime library's Classes unit (string lists), which can't be had; written from its callers.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A list of strings, each with an optional object. Subclasses supply the storage
    /// (Get, GetCount, Put, Insert, Delete, Clear); everything else is built on those.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public abstract class TStrings : MarshalByRefObject, IPersistentObject, IDisposable
    {
        internal int FUpdateCount;
        internal char FDelimiter = ',';
        internal char FQuoteChar = '"';
        internal char FNameValueSeparator = '=';
        /// <summary>
        /// LineBreak always starts as CR LF here, whatever the platform. The library's list starts
        /// from the platform's own line break, which is LF alone on POSIX targets. So on those
        /// targets Text, GetTextStr and SaveToStream give different output here.
        /// </summary>
        internal string FLineBreak = "\r\n";
        internal bool FStrictDelimiter;
        protected internal bool Disposed_;

        protected TStrings()
        {
        }

        public virtual void Dispose()
        {
            Disposed_ = true;
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        // ---- storage, supplied by the subclass ----

        protected internal abstract string Get(int Index);

        protected internal abstract int GetCount();

        protected internal virtual object GetObject(int Index)
        {
            return null;
        }

        protected internal virtual void Put(int Index, string S)
        {
            object TempObject = GetObject(Index);
            BeginUpdate();
            try
            {
                Delete(Index);
                InsertObject(Index, S, TempObject);
            }
            finally
            {
                EndUpdate();
            }
        }

        protected internal virtual void PutObject(int Index, object AObject)
        {
        }

        protected internal virtual int GetCapacity()
        {
            return GetCount();
        }

        protected internal virtual void SetCapacity(int NewCapacity)
        {
        }

        protected internal virtual void SetUpdateState(bool Updating)
        {
        }

        public abstract void Clear();

        public abstract void Delete(int Index);

        public abstract void Insert(int Index, string S);

        protected internal static void Error(string Msg, int Data)
        {
            throw new EListError(string.Format(Msg, Data));
        }

        // ---- comparison ----

        /// <summary>Locale comparison without case.</summary>
        protected internal virtual int CompareStrings(string S1, string S2)
        {
            return Units.SysUtils.AnsiCompareText(S1, S2);
        }

        // ---- items ----

        public int Count
        {
            get { return GetCount(); }
        }

        public int Capacity
        {
            get { return GetCapacity(); }
            set { SetCapacity(value); }
        }

        public string get_Strings(int Index)
        {
            return Get(Index);
        }

        public void set_Strings(int Index, string Value)
        {
            Put(Index, Value);
        }

        public string this[int Index]
        {
            get { return Get(Index); }
            set { Put(Index, value); }
        }

        public object get_Objects(int Index)
        {
            return GetObject(Index);
        }

        public void set_Objects(int Index, object Value)
        {
            PutObject(Index, Value);
        }

        public virtual int Add(string S)
        {
            int Result = GetCount();
            Insert(Result, S);
            return Result;
        }

        public virtual int AddObject(string S, object AObject)
        {
            int Result = Add(S);
            PutObject(Result, AObject);
            return Result;
        }

        public void Append(string S)
        {
            Add(S);
        }

        public virtual void AddStrings(TStrings Strings)
        {
            BeginUpdate();
            try
            {
                for (int I = 0; I < Strings.Count; I++)
                {
                    AddObject(Strings.Get(I), Strings.GetObject(I));
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        public virtual void InsertObject(int Index, string S, object AObject)
        {
            Insert(Index, S);
            PutObject(Index, AObject);
        }

        public virtual void Move(int CurIndex, int NewIndex)
        {
            if (CurIndex != NewIndex)
            {
                BeginUpdate();
                try
                {
                    string TempString = Get(CurIndex);
                    object TempObject = GetObject(CurIndex);
                    Delete(CurIndex);
                    InsertObject(NewIndex, TempString, TempObject);
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        public virtual void Exchange(int Index1, int Index2)
        {
            BeginUpdate();
            try
            {
                string TempString = Get(Index1);
                object TempObject = GetObject(Index1);
                Put(Index1, Get(Index2));
                PutObject(Index1, GetObject(Index2));
                Put(Index2, TempString);
                PutObject(Index2, TempObject);
            }
            finally
            {
                EndUpdate();
            }
        }

        public virtual int IndexOf(string S)
        {
            for (int I = 0; I < GetCount(); I++)
            {
                if (CompareStrings(Get(I), S) == 0)
                {
                    return I;
                }
            }
            return -1;
        }

        public virtual int IndexOfObject(object AObject)
        {
            for (int I = 0; I < GetCount(); I++)
            {
                // object.Equals calls any overridden Equals, so an entry whose object is equal to
                // AObject but is a different instance matches here. The library's IndexOfObject
                // matches only the same instance.
                if (object.Equals(GetObject(I), AObject))
                {
                    return I;
                }
            }
            return -1;
        }

        // ---- name=value ----

        public char NameValueSeparator
        {
            get { return FNameValueSeparator; }
            set { FNameValueSeparator = value; }
        }

        /// <summary>The part before the first separator; empty when the entry has none.</summary>
        internal string ExtractName(string S)
        {
            int P = (S ?? "").IndexOf(FNameValueSeparator);
            return P >= 0 ? S.Substring(0, P) : "";
        }

        /// <summary>Index of the first name=value entry whose name matches; -1 when none.</summary>
        public virtual int IndexOfName(string Name)
        {
            for (int I = 0; I < GetCount(); I++)
            {
                string S = Get(I) ?? "";
                int P = S.IndexOf(FNameValueSeparator);
                if (P >= 0 && CompareStrings(S.Substring(0, P), Name) == 0)
                {
                    return I;
                }
            }
            return -1;
        }

        public string get_Names(int Index)
        {
            return ExtractName(Get(Index));
        }

        /// <summary>The value of the entry named Name; empty when there is none.</summary>
        public string get_Values(string Name)
        {
            int I = IndexOfName(Name);
            if (I >= 0)
            {
                return get_ValueFromIndex(I);
            }
            return "";
        }

        /// <summary>
        /// Sets the value of the entry named Name, adding it at the end when absent. An empty
        /// value removes the entry instead.
        /// </summary>
        public void set_Values(string Name, string Value)
        {
            int I = IndexOfName(Name);
            if (!string.IsNullOrEmpty(Value))
            {
                if (I < 0)
                {
                    I = Add("");
                }
                Put(I, Name + FNameValueSeparator + Value);
            }
            else if (I >= 0)
            {
                Delete(I);
            }
        }

        /// <summary>The part after the first separator; empty when the entry has none.</summary>
        public string get_ValueFromIndex(int Index)
        {
            string S = Get(Index) ?? "";
            int P = S.IndexOf(FNameValueSeparator);
            return P >= 0 ? S.Substring(P + 1) : "";
        }

        public void set_ValueFromIndex(int Index, string Value)
        {
            if (!string.IsNullOrEmpty(Value))
            {
                if (Index < 0)
                {
                    Index = Add("");
                }
                Put(Index, get_Names(Index) + FNameValueSeparator + Value);
            }
            else if (Index >= 0)
            {
                Delete(Index);
            }
        }

        // ---- text forms ----

        public string LineBreak
        {
            get { return FLineBreak; }
            set { FLineBreak = value; }
        }

        public char Delimiter
        {
            get { return FDelimiter; }
            set { FDelimiter = value; }
        }

        public char QuoteChar
        {
            get { return FQuoteChar; }
            set { FQuoteChar = value; }
        }

        public bool StrictDelimiter
        {
            get { return FStrictDelimiter; }
            set { FStrictDelimiter = value; }
        }

        /// <summary>Every entry followed by LineBreak.</summary>
        protected internal virtual string GetTextStr()
        {
            StringBuilder sb = new StringBuilder();
            int n = GetCount();
            for (int I = 0; I < n; I++)
            {
                sb.Append(Get(I));
                sb.Append(FLineBreak);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Replaces the entries with the lines of Value. CR, LF and CR LF all end a line; a
        /// final line break adds no empty entry.
        /// </summary>
        protected internal virtual void SetTextStr(string Value)
        {
            BeginUpdate();
            try
            {
                Clear();
                string S = Value ?? "";
                int P = 0;
                while (P < S.Length)
                {
                    int Start = P;
                    while (P < S.Length && S[P] != '\r' && S[P] != '\n')
                    {
                        P++;
                    }
                    Add(S.Substring(Start, P - Start));
                    if (P < S.Length && S[P] == '\r')
                    {
                        P++;
                    }
                    if (P < S.Length && S[P] == '\n')
                    {
                        P++;
                    }
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        public string Text
        {
            get { return GetTextStr(); }
            set { SetTextStr(value); }
        }

        /// <summary>
        /// The entries joined by Delimiter. An entry is written between QuoteChar (inner quote
        /// characters doubled) when it holds the quote character, the delimiter, a space or a
        /// control character; with StrictDelimiter only the delimiter and the quote character
        /// force quoting. A list of one empty entry is written as two quote characters.
        /// </summary>
        public string DelimitedText
        {
            get
            {
                int n = GetCount();
                if (n == 1 && string.IsNullOrEmpty(Get(0)))
                {
                    return new string(FQuoteChar, 2);
                }
                StringBuilder sb = new StringBuilder();
                for (int I = 0; I < n; I++)
                {
                    if (I > 0)
                    {
                        sb.Append(FDelimiter);
                    }
                    string S = Get(I) ?? "";
                    bool NeedQuote = false;
                    foreach (char C in S)
                    {
                        if (C == FQuoteChar || C == FDelimiter || (!FStrictDelimiter && C <= ' ') || (FStrictDelimiter && C == '\0'))
                        {
                            NeedQuote = true;
                            break;
                        }
                    }
                    if (NeedQuote)
                    {
                        sb.Append(FQuoteChar);
                        sb.Append(S.Replace(FQuoteChar.ToString(), new string(FQuoteChar, 2)));
                        sb.Append(FQuoteChar);
                    }
                    else
                    {
                        sb.Append(S);
                    }
                }
                return sb.ToString();
            }
            set
            {
                BeginUpdate();
                try
                {
                    Clear();
                    string S = value ?? "";
                    int P = 0;
                    if (!FStrictDelimiter)
                    {
                        while (P < S.Length && S[P] > '\0' && S[P] <= ' ')
                        {
                            P++;
                        }
                    }
                    while (P < S.Length)
                    {
                        string Item;
                        if (S[P] == FQuoteChar)
                        {
                            // A quoted entry: doubled quote characters stand for one.
                            StringBuilder sb = new StringBuilder();
                            P++;
                            while (P < S.Length)
                            {
                                if (S[P] == FQuoteChar)
                                {
                                    if (P + 1 < S.Length && S[P + 1] == FQuoteChar)
                                    {
                                        sb.Append(FQuoteChar);
                                        P += 2;
                                        continue;
                                    }
                                    P++;
                                    break;
                                }
                                sb.Append(S[P]);
                                P++;
                            }
                            // Text glued to the closing quote belongs to the same entry.
                            int Start = P;
                            while (P < S.Length && S[P] != FDelimiter && (FStrictDelimiter || S[P] > ' '))
                            {
                                P++;
                            }
                            sb.Append(S, Start, P - Start);
                            Item = sb.ToString();
                        }
                        else
                        {
                            int Start = P;
                            while (P < S.Length && S[P] != FDelimiter && (FStrictDelimiter || S[P] > ' '))
                            {
                                P++;
                            }
                            Item = S.Substring(Start, P - Start);
                        }
                        Add(Item);
                        if (!FStrictDelimiter)
                        {
                            while (P < S.Length && S[P] > '\0' && S[P] <= ' ')
                            {
                                P++;
                            }
                        }
                        if (P < S.Length && S[P] == FDelimiter)
                        {
                            int Last = P;
                            P++;
                            if (!FStrictDelimiter)
                            {
                                while (P < S.Length && S[P] > '\0' && S[P] <= ' ')
                                {
                                    P++;
                                }
                            }
                            if (P >= S.Length && Last == S.Length - 1)
                            {
                                // A delimiter at the very end stands before an empty entry.
                                Add("");
                            }
                        }
                    }
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>DelimitedText with ',' as delimiter and '"' as quote character.</summary>
        public string CommaText
        {
            get
            {
                char OldDelimiter = FDelimiter;
                char OldQuoteChar = FQuoteChar;
                bool OldStrict = FStrictDelimiter;
                FDelimiter = ',';
                FQuoteChar = '"';
                FStrictDelimiter = false;
                try
                {
                    return DelimitedText;
                }
                finally
                {
                    FDelimiter = OldDelimiter;
                    FQuoteChar = OldQuoteChar;
                    FStrictDelimiter = OldStrict;
                }
            }
            set
            {
                char OldDelimiter = FDelimiter;
                char OldQuoteChar = FQuoteChar;
                bool OldStrict = FStrictDelimiter;
                FDelimiter = ',';
                FQuoteChar = '"';
                FStrictDelimiter = false;
                try
                {
                    DelimitedText = value;
                }
                finally
                {
                    FDelimiter = OldDelimiter;
                    FQuoteChar = OldQuoteChar;
                    FStrictDelimiter = OldStrict;
                }
            }
        }

        // ---- updates ----

        protected internal int UpdateCount
        {
            get { return FUpdateCount; }
        }

        public void BeginUpdate()
        {
            if (FUpdateCount == 0)
            {
                SetUpdateState(true);
            }
            FUpdateCount++;
        }

        public void EndUpdate()
        {
            FUpdateCount--;
            if (FUpdateCount == 0)
            {
                SetUpdateState(false);
            }
        }

        // ---- persistence ----

        public virtual void Assign(MarshalByRefObject Source)
        {
            TStrings S = Source as TStrings;
            if (S != null)
            {
                BeginUpdate();
                try
                {
                    Clear();
                    FNameValueSeparator = S.FNameValueSeparator;
                    FQuoteChar = S.FQuoteChar;
                    FDelimiter = S.FDelimiter;
                    FLineBreak = S.FLineBreak;
                    FStrictDelimiter = S.FStrictDelimiter;
                    AddStrings(S);
                }
                finally
                {
                    EndUpdate();
                }
                return;
            }
            TPersistentHelper.Assign(this, Source);
        }

        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IPersistentObject.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
        }

        void IPersistentObject.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return null;
        }

        MarshalByRefObject IPersistentObject.GetOwner()
        {
            return this.GetOwner();
        }

        /// <summary>Bytes are read as the program's ANSI text; a UTF-8 byte-order mark is honoured.</summary>
        public virtual void LoadFromStream(TStream Stream)
        {
            BeginUpdate();
            try
            {
                long Size = Stream.Size - Stream.Position;
                byte[] Buffer = new byte[Size < 0 ? 0 : Size];
                if (Buffer.Length > 0)
                {
                    Stream.ReadBuffer(Buffer, Buffer.Length);
                }
                SetTextStr(DecodeText(Buffer));
            }
            finally
            {
                EndUpdate();
            }
        }

        public virtual void SaveToStream(TStream Stream)
        {
            byte[] Buffer = Units.Classes.AnsiBytes(GetTextStr());
            Stream.WriteBuffer(Buffer, Buffer.Length);
        }

        public virtual void LoadFromFile(string FileName)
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

        public virtual void SaveToFile(string FileName)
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

        internal static string DecodeText(byte[] Buffer)
        {
            if (Buffer.Length >= 3 && Buffer[0] == 0xEF && Buffer[1] == 0xBB && Buffer[2] == 0xBF)
            {
                return Encoding.UTF8.GetString(Buffer, 3, Buffer.Length - 3);
            }
            return Units.Classes.AnsiText(Buffer, 0, Buffer.Length);
        }

        static TStrings()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle);
        }
    }

    /// <summary>
    /// The string list: entries kept in an array, optionally sorted, with change events.
    /// </summary>
    [TUnitName("Elrevia.Vcl.Classes")]
    public class TStringList : TStrings
    {
        internal struct TStringItem
        {
            internal string FString;
            internal object FObject;
        }

        internal TStringItem[] FList = new TStringItem[0];
        internal int FCount;
        internal bool FSorted;
        internal TDuplicates FDuplicates;
        internal bool FCaseSensitive;
        internal TNotifyEvent FOnChange;
        internal TNotifyEvent FOnChanging;

        public TStringList()
        {
        }

        public override void Dispose()
        {
            if (!Disposed_)
            {
                FOnChange = null;
                FOnChanging = null;
                FCount = 0;
                FList = new TStringItem[0];
                base.Dispose();
            }
        }

        protected internal virtual void Changed()
        {
            if (FUpdateCount == 0 && FOnChange != null)
            {
                FOnChange(this);
            }
        }

        protected internal virtual void Changing()
        {
            if (FUpdateCount == 0 && FOnChanging != null)
            {
                FOnChanging(this);
            }
        }

        protected internal override void SetUpdateState(bool Updating)
        {
            if (Updating)
            {
                Changing();
            }
            else
            {
                Changed();
            }
        }

        public TNotifyEvent OnChange
        {
            get { return FOnChange; }
            set { FOnChange = value; }
        }

        public TNotifyEvent OnChanging
        {
            get { return FOnChanging; }
            set { FOnChanging = value; }
        }

        private void CheckIndex(int Index, int Limit)
        {
            if (Index < 0 || Index >= Limit)
            {
                Error("Index {0} is outside the list", Index);
            }
        }

        protected internal override string Get(int Index)
        {
            CheckIndex(Index, FCount);
            return FList[Index].FString;
        }

        protected internal override int GetCount()
        {
            return FCount;
        }

        protected internal override object GetObject(int Index)
        {
            CheckIndex(Index, FCount);
            return FList[Index].FObject;
        }

        protected internal override int GetCapacity()
        {
            return FList.Length;
        }

        protected internal override void SetCapacity(int NewCapacity)
        {
            if (NewCapacity < FCount)
            {
                Error("Capacity {0} is below the count", NewCapacity);
            }
            if (NewCapacity != FList.Length)
            {
                Array.Resize(ref FList, NewCapacity);
            }
        }

        private void Grow()
        {
            int Delta = FList.Length > 64 ? FList.Length / 4 : (FList.Length > 8 ? 16 : 4);
            SetCapacity(FList.Length + Delta);
        }

        protected internal override void Put(int Index, string S)
        {
            if (FSorted)
            {
                Error("Sorted list: no string can be set at index {0}", Index);
            }
            CheckIndex(Index, FCount);
            Changing();
            FList[Index].FString = S;
            Changed();
        }

        protected internal override void PutObject(int Index, object AObject)
        {
            CheckIndex(Index, FCount);
            Changing();
            FList[Index].FObject = AObject;
            Changed();
        }

        /// <summary>
        /// Adds S. A sorted list puts it at its sorted place, where Duplicates decides what an
        /// equal entry does: dupIgnore keeps the existing one and returns its index, dupError
        /// raises, dupAccept adds it next to the others.
        /// </summary>
        public override int Add(string S)
        {
            return AddObject(S, null);
        }

        public override int AddObject(string S, object AObject)
        {
            int Result = 0;
            if (!FSorted)
            {
                Result = FCount;
            }
            else if (Find(S, ref Result))
            {
                switch (FDuplicates)
                {
                    case TDuplicates.dupIgnore:
                        return Result;
                    case TDuplicates.dupError:
                        throw new EListError(string.Format("'{0}' is already in the list", S));
                }
            }
            InsertItem(Result, S, AObject);
            return Result;
        }

        public override void Insert(int Index, string S)
        {
            InsertObject(Index, S, null);
        }

        public override void InsertObject(int Index, string S, object AObject)
        {
            if (FSorted)
            {
                Error("Sorted list: no string can be inserted at index {0}", Index);
            }
            CheckIndex(Index, FCount + 1);
            InsertItem(Index, S, AObject);
        }

        /// <summary>Stores S and AObject at Index; every insertion goes through here.</summary>
        protected internal virtual void InsertItem(int Index, string S, object AObject)
        {
            Changing();
            if (FCount == FList.Length)
            {
                Grow();
            }
            if (Index < FCount)
            {
                Array.Copy(FList, Index, FList, Index + 1, FCount - Index);
            }
            FList[Index].FString = S;
            FList[Index].FObject = AObject;
            FCount++;
            Changed();
        }

        public override void Clear()
        {
            if (FCount != 0)
            {
                Changing();
                FCount = 0;
                SetCapacity(0);
                Changed();
            }
        }

        public override void Delete(int Index)
        {
            CheckIndex(Index, FCount);
            Changing();
            FCount--;
            if (Index < FCount)
            {
                Array.Copy(FList, Index + 1, FList, Index, FCount - Index);
            }
            FList[FCount] = default(TStringItem);
            Changed();
        }

        public override void Exchange(int Index1, int Index2)
        {
            CheckIndex(Index1, FCount);
            CheckIndex(Index2, FCount);
            Changing();
            ExchangeItems(Index1, Index2);
            Changed();
        }

        internal void ExchangeItems(int Index1, int Index2)
        {
            TStringItem Temp = FList[Index1];
            FList[Index1] = FList[Index2];
            FList[Index2] = Temp;
        }

        public override void Move(int CurIndex, int NewIndex)
        {
            if (CurIndex != NewIndex)
            {
                CheckIndex(NewIndex, FCount);
                CheckIndex(CurIndex, FCount);
                Changing();
                TStringItem Temp = FList[CurIndex];
                if (CurIndex < NewIndex)
                {
                    Array.Copy(FList, CurIndex + 1, FList, CurIndex, NewIndex - CurIndex);
                }
                else
                {
                    Array.Copy(FList, NewIndex, FList, NewIndex + 1, CurIndex - NewIndex);
                }
                FList[NewIndex] = Temp;
                Changed();
            }
        }

        /// <summary>Locale comparison, with or without case as CaseSensitive says.</summary>
        protected internal override int CompareStrings(string S1, string S2)
        {
            if (FCaseSensitive)
            {
                return Units.SysUtils.AnsiCompareStr(S1, S2);
            }
            return Units.SysUtils.AnsiCompareText(S1, S2);
        }

        /// <summary>
        /// Binary search of a sorted list. True when S is present; Index is then the first
        /// equal entry (the only one unless duplicates are accepted), else the place where S
        /// would go.
        /// </summary>
        public virtual bool Find(string S, ref int Index)
        {
            bool Result = false;
            int L = 0;
            int H = FCount - 1;
            while (L <= H)
            {
                int I = (L + H) >> 1;
                int C = CompareStrings(FList[I].FString, S);
                if (C < 0)
                {
                    L = I + 1;
                }
                else
                {
                    H = I - 1;
                    if (C == 0)
                    {
                        Result = true;
                        if (FDuplicates != TDuplicates.dupAccept)
                        {
                            L = I;
                        }
                    }
                }
            }
            Index = L;
            return Result;
        }

        public override int IndexOf(string S)
        {
            if (!FSorted)
            {
                return base.IndexOf(S);
            }
            int Result = 0;
            if (!Find(S, ref Result))
            {
                Result = -1;
            }
            return Result;
        }

        /// <summary>Quicksort with the middle entry as pivot, as the collections of this program sort.</summary>
        internal void QuickSort(int L, int R, TStringListSortCompare SCompare)
        {
            int I;
            do
            {
                I = L;
                int J = R;
                int P = (L + R) >> 1;
                do
                {
                    while (SCompare(this, I, P) < 0)
                    {
                        I++;
                    }
                    while (SCompare(this, J, P) > 0)
                    {
                        J--;
                    }
                    if (I <= J)
                    {
                        if (I != J)
                        {
                            ExchangeItems(I, J);
                        }
                        if (P == I)
                        {
                            P = J;
                        }
                        else if (P == J)
                        {
                            P = I;
                        }
                        I++;
                        J--;
                    }
                } while (I <= J);
                if (L < J)
                {
                    QuickSort(L, J, SCompare);
                }
                L = I;
            } while (I < R);
        }

        /// <summary>Sorts with SCompare. Sorted is left as it was.</summary>
        public virtual void CustomSort(TStringListSortCompare Compare)
        {
            if (!FSorted && FCount > 1)
            {
                Changing();
                QuickSort(0, FCount - 1, Compare);
                Changed();
            }
        }

        private static int StringListCompareStrings(TStringList List, int Index1, int Index2)
        {
            return List.CompareStrings(List.FList[Index1].FString, List.FList[Index2].FString);
        }

        public virtual void Sort()
        {
            CustomSort(new TStringListSortCompare(StringListCompareStrings));
        }

        public bool Sorted
        {
            get { return FSorted; }
            set
            {
                if (FSorted != value)
                {
                    if (value)
                    {
                        Sort();
                    }
                    FSorted = value;
                }
            }
        }

        public TDuplicates Duplicates
        {
            get { return FDuplicates; }
            set { FDuplicates = value; }
        }

        public bool CaseSensitive
        {
            get { return FCaseSensitive; }
            set
            {
                if (value != FCaseSensitive)
                {
                    FCaseSensitive = value;
                    if (FSorted)
                    {
                        FSorted = false;
                        Sorted = true;
                    }
                }
            }
        }

        static TStringList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Units.Classes).TypeHandle);
        }

        [CLSCompliant(false), ComVisible(false)]
        public class StringListClass : ClassReference
        {
            public static StringListClass Instance;

            public StringListClass()
            {
                FInstanceTypeHandle = typeof(TStringList).TypeHandle;
            }

            static StringListClass()
            {
                Instance = new StringListClass();
                RuntimeHelpers.RunClassConstructor(typeof(TStringList).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                return new TStringList();
            }
        }
    }
}
