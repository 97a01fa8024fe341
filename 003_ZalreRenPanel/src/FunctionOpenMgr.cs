/*
 * Tracks function-open point values by type and the list of function ids already opened; a missing
 * type reads as 0 and a nonzero value means open. AddFuncId records an id once. On that first add,
 * it publishes the id via UnlockRecipeByFunId if the matching FuncOpenInfo has a recipe and all of
 * its open points are set.
 */
using System.Collections.Generic;
using Melvitor;
using ZalreRen.Models.CoreModels;

public class FunctionOpenMgr
{
    public Dictionary<FunctionOpenType,int> m_openPointDict = new Dictionary<FunctionOpenType, int>();

    public List<string> m_succeedOpen = new List<string>();
    
    public void AddPoints(List<Int2> changedPointDatas)
    {
        foreach (var item in changedPointDatas)
        {
            // U is cast to the point type and V overwrites any earlier value.
            m_openPointDict[(FunctionOpenType) item.U] = item.V;
        }
    }

    public void AddFuncId(string funcId)
    {
        // A repeated id is ignored, so the recipe check runs only on the first add.
        if (m_succeedOpen.IndexOf(funcId) == -1)
        {
            m_succeedOpen.Add(funcId);
            foreach (FuncOpenInfo item in DataStorage.GetObjects<FuncOpenInfo>())
            {
                // With the default isShowTip of false, a point that is not set also shows the
                // not-open tip.
                if (funcId == item.Id && item.RecipeId != null && !string.IsNullOrEmpty(item.RecipeId) && GetOpenPointState(item.OpenPoints))
                {
                    Rexes.UnlockRecipeByFunId.Value = item.Id;
                }
            }
        }
    }
    
    /// <summary>
    /// This bulk add records ids without running the recipe check.
    /// </summary>
    public void AddFuncIds(List<string> succeedOpen)
    {
        foreach (string item in succeedOpen)
        {
            if (m_succeedOpen.IndexOf(item) == -1)
            {   
                m_succeedOpen.Add(item);
            }
        }
    }
    
    public bool GetFuncOpenPointState( string funcId )
    {
        return m_succeedOpen.IndexOf(funcId) != -1;
    }
    
    public bool GetOpenPointState(FunctionOpenType openType)
    {
        int openPointState = 0;
        m_openPointDict.TryGetValue(openType,out openPointState);
        return openPointState != 0;
    }
    public int  GetOpenPointStateInt(FunctionOpenType openType)
    {
        int openPointState = 0;
        m_openPointDict.TryGetValue(openType,out openPointState);
        return openPointState;
    }

    /// <summary>
    /// Returns false at the first type that is unset or 0, showing the tip unless isShowTip is
    /// true. An empty list returns true.
    /// </summary>
    public bool GetOpenPointState(List<FunctionOpenType> openTypes,bool isShowTip = false)
    {
        foreach (var requireType in openTypes)
        {
            int openPointState = 0;
            m_openPointDict.TryGetValue((requireType),out openPointState);
            if (openPointState == 0)
            {
                if (!isShowTip) TipMgr.ShowMsg("功能未开启");
                return false;
            }
        }
        
        return true;
    }
}
