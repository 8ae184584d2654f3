#pragma warning disable 626

namespace raltaLia
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;

    [TUnitName("raltaLia")]
    public partial class TsiStringsCollection : TsiSortCollection
    {
        protected internal Component FOwner;
        protected internal int SortID;

        /// <summary>
        /// The "as" cast returns null, not an exception, when the stored item is not a
        /// TsiStringsCollectionItem.
        /// </summary>
        internal TsiStringsCollectionItem GetItems(int Index)
        {
            var tempResult = base.get_Items(Index) as TsiStringsCollectionItem;
            return tempResult;
        }

        internal void SetItems([In] int Index, [In] TsiStringsCollectionItem Value)
        {
            base.set_Items(Index, Value);
        }

        /// <summary>
        /// This is the owner passed to the constructor. CheckTestMode reads FOwner to reach the
        /// test mode settings.
        /// </summary>
        protected internal override MarshalByRefObject GetOwner()
        {
            var tempResult = FOwner;
            return tempResult;
        }

        /// <summary>
        /// Orders items by ID, ignoring case. GetTranslationByID uses the same comparison and needs
        /// the collection in this order.
        /// </summary>
        protected internal int SortByID(TCollectionItem Item1, TCollectionItem Item2)
        {
            var tempResult = SysUtils.AnsiCompareText((Item1 as TsiStringsCollectionItem).FID,
                (Item2 as TsiStringsCollectionItem).FID);
            return tempResult;
        }

        /// <summary>
        /// Orders items by language column SortID-1, case-sensitively, as GetTranslationByLang
        /// compares. SortID is 1-based: SortID = 2 compares Values[1]. SortID 0 makes every pair
        /// compare equal.
        /// </summary>
        protected internal int SortByLang(TCollectionItem Item1, TCollectionItem Item2)
        {
            int tempResult;
            string S1 = default(string);
            string S2 = default(string);
            if (SortID == 0)
            {
                tempResult = 0;
            }
            else
            {
                // An item with fewer than SortID values keeps a null string, and the null is
                // compared as it is.
                if ((Item1 as TsiStringsCollectionItem).Values.Count >= SortID)
                {
                    S1 = (Item1 as TsiStringsCollectionItem).Values.get_Strings(SortID - 1);
                }

                if ((Item2 as TsiStringsCollectionItem).Values.Count >= SortID)
                {
                    S2 = (Item2 as TsiStringsCollectionItem).Values.get_Strings(SortID - 1);
                }

                tempResult = SysUtils.AnsiCompareStr(S1, S2);
            }

            return tempResult;
        }

        /// <summary>
        /// SortID starts at 0, so Sort orders by ID until a language column is chosen.
        /// </summary>
        public TsiStringsCollection(TsiStringsCollectionItem.StringsCollectionItemFactory ItemClass,
            Component AOwner) : base(ItemClass)
        {
            FOwner = AOwner;
            SortID = 0;
        }

        public new TsiStringsCollectionItem Add()
        {
            var tempResult = base.Add() as TsiStringsCollectionItem;
            return tempResult;
        }

        /// <summary>
        /// This binary search is only valid while the collection is sorted by SortByID, which uses
        /// the same case-insensitive comparison. RetLang is 1-based: RetLang = 2 returns Values[1].
        /// An empty collection or a missing ID gives "".
        /// </summary>
        public string GetTranslationByID([In] string ID, [In] int RetLang)
        {
            string tempResult = default(string);
            tempResult = "";

            // если коллекция пустая - выходим с перевода по умолчанию
            if (Count == 0)
            {
                return tempResult;
            }

            int p;
            // границы поиска
            int MinIdx = 0;
            int MaxIdx = Count - 1;
            // выполняем поиск
            do
            {
                // индекс в аррэе
                p = (MaxIdx + MinIdx) / 2;
                switch (SysUtils.AnsiCompareText(this[
                    p]
                    .ID, ID))
                {
                    case 1:
                        // While MinIdx < MaxIdx, integer halving keeps p below MaxIdx, so the
                        // range always shrinks.
                        MaxIdx = p;
                        break; // полученное значение ID больше searched

                    case 0:
                        tempResult = this[p].Values.get_Strings(RetLang - 1);
                        return tempResult;

                    // p equals MinIdx only when MaxIdx is MinIdx or MinIdx + 1. For example, Min 3
                    // and Max 4 give p 3, so item 4 is the last candidate and is checked before
                    // leaving.
                    case -1:
                        // полученное значение ID меньше searched
                        if (MinIdx == p)
                        {
                            // если все границы равны, сравнить с той что справа и выйти
                            // checks are not off, это проверка на возможный выход за границы
                            if (p + 1 < Count && SysUtils.AnsiCompareText(this[
                                p + 1]
                                .ID, ID) == 0)
                            {
                                tempResult = this[p + 1].Values.get_Strings(RetLang - 1);
                            }

                            return tempResult;
                        }
                        else
                        {
                            MinIdx = p;
                        }

                        break;
                }
            } while (MinIdx < MaxIdx);

            return tempResult;
        }

        /// <summary>
        /// ищем в коллекции строку LangValue и возвращаем RetLang-ую строку из колонки Strings
        /// </summary>
        public string GetTranslationByLang([In] string LangValue, [In] int RetLang)
        {
            // This is the same search over column SortID-1, and it needs SortByLang order with the
            // same SortID. A miss returns LangValue itself. A hit may be replaced by generated
            // test text.
            string tempResult = default(string);
            var context = new LanguageResult();
            context.RetLang = RetLang;
            int p;
            tempResult = LangValue;

            // если коллекция пустая - выходим с перевода по умолчанию
            if (Count == 0)
            {
                return tempResult;
            }

            // границы поиска
            int MinIdx = 0;
            int MaxIdx = Count - 1;
            // выполняем поиск
            do
            {
                // индекс в аррэе
                p = (MaxIdx + MinIdx) / 2;
                switch (SysUtils.AnsiCompareStr(this[
                    p]
                    .Values.get_Strings(SortID - 1), LangValue))
                {
                    case 1:
                        MaxIdx = p;
                        break; // полученное значение ID больше searched

                    case 0:
                        tempResult = this[p].Values.get_Strings(context.RetLang - 1);

                        // проверка тест режима только внутри условия - с выходом на найден, потому что
                        // 1) выше могу выйти с другим результатом и тогда условие не выполнится вообще
                        // 2) на пере-вычисление условия при достаточном объеме файла тратим срезу нехило времени
                        tempResult = CheckTestMode(ref context, this, tempResult, p);

                        return tempResult;

                    case -1:
                        // полученное значение ID меньше searched
                        if (MinIdx == p)
                        {
                            // если все границы равны, сравнить с той что справа и выйти
                            // checks are not off, это проверка на возможный выход за границы
                            if (p + 1 < Count && SysUtils.AnsiCompareStr(this[
                                p + 1]
                                .Values.get_Strings(SortID - 1), LangValue) == 0)
                            {
                                tempResult = this[p + 1].Values.get_Strings(context.RetLang - 1);

                                // p + 1 is passed so that the test text comes from the item that
                                // actually matched.
                                tempResult = CheckTestMode(ref context, this, tempResult, p + 1);
                            }

                            return tempResult;
                        }
                        else
                        {
                            MinIdx = p;
                        }

                        break;
                }
            } while (MinIdx < MaxIdx);

            return tempResult;
        }

        /// <summary>
        /// ищем в коллекции строку LangValue и возвращаем RetLang-ую строку из колонки Strings
        /// </summary>
        public string GetTranslationByLang2([In] string LangValue, [In] int RetLang)
        {
            // This is the same search as GetTranslationByLang, except that a miss returns "" and
            // test mode is never applied.
            string tempResult = default(string);
            int p;
            tempResult = "";

            // если коллекция пустая - выходим с перевода по умолчанию
            if (Count == 0)
            {
                return tempResult;
            }

            // границы поиска
            int MinIdx = 0;
            int MaxIdx = Count - 1;
            // выполняем поиск
            do
            {
                // индекс в аррэе
                p = (MaxIdx + MinIdx) / 2;
                switch (SysUtils.AnsiCompareStr(this[
                    p]
                    .Values.get_Strings(SortID - 1), LangValue))
                {
                    case 1:
                        MaxIdx = p;
                        break; // полученное значение ID больше searched

                    case 0:
                        tempResult = this[p].Values.get_Strings(RetLang - 1);
                        return tempResult;

                    case -1:
                        // полученное значение ID меньше searched
                        if (MinIdx == p)
                        {
                            // если все границы равны, сравнить с той что справа и выйти
                            // checks are not off, это проверка на возможный выход за границы
                            if (p + 1 < Count && SysUtils.AnsiCompareStr(this[
                                p + 1]
                                .Values.get_Strings(SortID - 1), LangValue) == 0)
                            {
                                tempResult = this[p + 1].Values.get_Strings(RetLang - 1);
                            }

                            return tempResult;
                        }
                        else
                        {
                            MinIdx = p;
                        }

                        break;
                }
            } while (MinIdx < MaxIdx);

            return tempResult;
        }

        /// <summary>
        /// Возвращает индекс строки с указанным Id в коллекции. Если строка не найдена, возвращает -1
        /// </summary>
        public int GetIDIndex([In] string TextID)
        {
            // This is a linear scan, so it also works on an unsorted collection. It ignores case
            // and returns the first match. An empty collection gives -1.
            int tempResult = default(int);
            int I;
            int Last;
            tempResult = -1;
            for (Last = Count - 1, I = 0; I <= Last; I++)
            {
                if (SysUtils.AnsiCompareText(TextID, this[
                    I]
                    .ID) == 0)
                {
                    tempResult = I;
                    break;
                }

                // операция break выполняетс только при нахождении первого совпадения
            }

            return tempResult;
        }

        public void Sort()
        {
            // Each lookup needs its matching order: ID order for GetTranslationByID, column order
            // for the language searches.
            if (SortID == 0)
            {
                Sort(SortByID);
            }
            else
            {
                Sort(SortByLang);
            }
        }

        [IndexerName("Items")]
        [Browsable(false)]
        public new TsiStringsCollectionItem this[int Index]
        {
            get => GetItems(Index);

            [param: In]
            set => SetItems(Index, value);
        }

        /// <summary>
        /// Forces the unit's class constructor to run before this class is used.
        /// </summary>
        static TsiStringsCollection()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (raltaLia.Units.raltaLia).TypeHandle);
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class StringsCollectionFactory : TsiSortCollection.SortCollectionFactory
        {
            public static StringsCollectionFactory Instance;
            public StringsCollectionFactory()
            {
                FInstanceTypeHandle = typeof(TsiStringsCollection).TypeHandle;
                FClassParent = TsiSortCollection.SortCollectionFactory.Instance;
            }

            static StringsCollectionFactory()
            {
                Instance = new TsiStringsCollection.StringsCollectionFactory();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                    typeof(TsiStringsCollection).TypeHandle);
            }

            public virtual object CreateInstance(
                TsiStringsCollectionItem.StringsCollectionItemFactory ItemClass,
                System.ComponentModel.Component AOwner)
            {
                var Result = new TsiStringsCollection(ItemClass, AOwner
                );
                return Result;
            }
        }

        /// <summary>
        /// Returns S unchanged unless all of these hold: S is null or empty, RetLang is above 1,
        /// and the owner is a TsiCustomLang whose dispatcher has test mode active. Only then is
        /// text generated from column 0 of the item at AIndex.
        /// </summary>
        private static string CheckTestMode([In] ref LanguageResult context, [In] TsiStringsCollection Self, [In] string S, int AIndex)
        {
            string tempResult = default(string);
            TsiCustomLang _FOwner;
            tempResult = S;

            // если trascription не нашелся -
            // проверяем не включен ли тест режим и если включен - создаем транскрипцию на лету
            if (string.IsNullOrEmpty(S))
            {
                // The "as" cast leaves _FOwner null for any other kind of owner, and that skips
                // test mode.
                _FOwner = Self.FOwner as TsiCustomLang;
                if (_FOwner != null && _FOwner.FLangDispatcher != null && _FOwner.FLangDispatcher.TestModeInfo.Active &&
                    string.IsNullOrEmpty(tempResult) && context.RetLang > 1)
                {
                    tempResult = _FOwner.CreateTestFromString(Self[AIndex].Values.get_Strings(0));
                }
            }

            return tempResult;
        }
    }
}

#pragma warning restore 626
