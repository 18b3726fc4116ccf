/*
 * Reports whether a string equals one entry of XtsDataManager's slang table. The whole string must
 * match exactly and with the same case, so text that only contains a listed word returns false.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;

public class SlangFilter : MonoBehaviour {

    public static bool FilterSlang(string data)
    {
        bool resultFilter = false;
        
        List<BaseSlangTable> slangTables = MonoSingleton<XtsDataManager>.Instance.BaseDataManager.SlangTables;

        for (int loop = 0; loop < slangTables.Count; loop++)
        {
            if (slangTables[loop].Slang.Equals(data))
            {
                resultFilter = true;
                break;
            }
        }

        return resultFilter;
    }
}
