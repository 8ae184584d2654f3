using Elrevia.Delphi;

namespace mrOwnerFiltre
{
    public partial class TmrOwnerFiltre
    {
        /// <summary>
        /// Chooses the joins a query over the fields aChampList needs: the tables holding those
        /// fields (found through their source columns) are linked through the model's joins,
        /// passing through the fewest other tables, among aTableDisponibleList only (the model's
        /// tables when null). aJointureList receives every model join between two of the chosen
        /// tables, aTableUtiliseList the chosen tables.
        /// </summary>
        [TMethodAttribute(4)]
        public static void ClassRemplirListeJointureIntelligente(OwnerFilterFactory Self, mrModele.TmrModele aModele, mrTable.TmrTableList aTableDisponibleList, mrChamp.TmrChampList aChampList, mrJointure.TmrJointureList aJointureList, mrTable.TmrTableList aTableUtiliseList)
        {
            int i;
            int j;
            mrTable.TmrTableList lDisponible = aTableDisponibleList ?? aModele.mrTableList;
            mrTable.TmrTableList lRequise = new mrTable.TmrTableList();
            mrChamp.TmrChampList lSource = new mrChamp.TmrChampList();
            try
            {
                for (i = 0; i <= aChampList.Count - 1; i++)
                {
                    if (aChampList[i].IsChampSource())
                    {
                        if (lSource.IndexOf(aChampList[i]) == -1)
                            lSource.Add(aChampList[i]);
                    }
                    else
                    {
                        ((mrChampBI.TmrChampBI)aChampList[i]).RemplirChampSourceUtilise(lSource, false, true);
                    }
                }
                for (i = 0; i <= lSource.Count - 1; i++)
                {
                    object lTable = Elrevia.Vcl.TComponentHelper.get_Owner(lSource[i]);
                    if (lTable is mrTable.TmrTable && lDisponible.IndexOf(lTable) != -1 && lRequise.IndexOf(lTable) == -1)
                        lRequise.Add(lTable);
                }
                // The tree grows from the first required table; each time the nearest required
                // table not yet reached is joined to it along the shortest path of joins.
                if (lRequise.Count > 0 && aTableUtiliseList.IndexOf(lRequise[0]) == -1)
                    aTableUtiliseList.Add(lRequise[0]);
                for (i = 1; i <= lRequise.Count - 1; i++)
                {
                    if (aTableUtiliseList.IndexOf(lRequise[i]) == -1)
                        AjouterChemin(aModele.mrJointureList, lDisponible, aTableUtiliseList, lRequise[i]);
                }
                for (i = 0; i <= aModele.mrJointureList.Count - 1; i++)
                {
                    if (aTableUtiliseList.IndexOf(aModele.mrJointureList[i].RetrouverTable1()) != -1 && aTableUtiliseList.IndexOf(aModele.mrJointureList[i].RetrouverTable2()) != -1 && aJointureList.IndexOf(aModele.mrJointureList[i]) == -1)
                        aJointureList.Add(aModele.mrJointureList[i]);
                }
            }
            finally
            {
                lRequise.Free();
                lSource.Free();
            }
        }

        /// <summary>
        /// Breadth-first search from the tables already reached to aCible over the joins between
        /// available tables; the tables of the path found are added. A table no join reaches is
        /// added alone.
        /// </summary>
        private static void AjouterChemin(mrJointure.TmrJointureList aJointureList, mrTable.TmrTableList aDisponible, mrTable.TmrTableList aAtteinte, mrTable.TmrTable aCible)
        {
            int i;
            int j;
            System.Collections.Generic.Dictionary<mrTable.TmrTable, mrTable.TmrTable> lPrecedent = new System.Collections.Generic.Dictionary<mrTable.TmrTable, mrTable.TmrTable>();
            System.Collections.Generic.Queue<mrTable.TmrTable> lFile = new System.Collections.Generic.Queue<mrTable.TmrTable>();
            for (i = 0; i <= aAtteinte.Count - 1; i++)
            {
                lPrecedent[aAtteinte[i]] = null;
                lFile.Enqueue(aAtteinte[i]);
            }
            while (lFile.Count > 0 && !lPrecedent.ContainsKey(aCible))
            {
                mrTable.TmrTable lTable = lFile.Dequeue();
                for (j = 0; j <= aJointureList.Count - 1; j++)
                {
                    mrTable.TmrTable lAutre = null;
                    if (object.Equals(aJointureList[j].RetrouverTable1(), lTable))
                        lAutre = aJointureList[j].RetrouverTable2();
                    else if (object.Equals(aJointureList[j].RetrouverTable2(), lTable))
                        lAutre = aJointureList[j].RetrouverTable1();
                    if (lAutre != null && aDisponible.IndexOf(lAutre) != -1 && !lPrecedent.ContainsKey(lAutre))
                    {
                        lPrecedent[lAutre] = lTable;
                        lFile.Enqueue(lAutre);
                    }
                }
            }
            if (!lPrecedent.ContainsKey(aCible))
            {
                aAtteinte.Add(aCible);
                return;
            }
            for (mrTable.TmrTable lTable = aCible; lTable != null && aAtteinte.IndexOf(lTable) == -1; lTable = lPrecedent[lTable])
            {
                aAtteinte.Add(lTable);
            }
        }
    }
}
