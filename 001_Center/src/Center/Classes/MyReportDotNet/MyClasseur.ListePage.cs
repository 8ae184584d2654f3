/*
 * Yields the cover page first, then each page of GetPages; both are called again each time the
 * sequence is enumerated.
 */
using System.Collections.Generic;
using mrComponent;
using System.Collections;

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
