using System.Collections.Generic;
using mrComponent;
using System.Collections;
using StringExtensions;
using mrComponent.Enums;
using Center.Classes.MyReportDotNet.Wallet;
using Center.Classes.MyReportDotNet.Wallet.Helpers;
using Center.Classes.MyReportDotNet.Wallet.Interfaces;
using Center.Classes.MyReportDotNet.Wallet.Formula;
using Center.Classes.MyReportDotNet.Exceptions;
using Center.Classes.MyReportDotNet.Wallet.Outils;
using MyGlobal.Classes;

namespace Center.Classes.MyReportDotNet
{
    public partial class MyClasseur
    {
        #region Propriétés

        public IEnumerable<MyPage> listePage
        {
            get
            {
                yield return GetCoverPage();
                foreach (MyPage page in GetPages())
                {
                    yield return page;
                }
            }
        }
            

        #endregion
    }
}
