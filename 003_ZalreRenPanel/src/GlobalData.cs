using System.Collections.Generic;
using ZalreRen.Models.CoreModels;
using UnityEngine;
using ZalreRen;
using ZalreRen.Models.InventoryModels;


/// <summary>
/// A lazy singleton that is not thread-safe. It holds UI state shared across the game.
/// </summary>
public class GlobalData
{
    private static GlobalData m_inst;

    public bool IsInit = false;

    public bool IsPocketable = false;
    
    public bool IsInExtendRet = false;

    private GlobalData()
    {
    }
    
    public static GlobalData Inst
    {
        get
        {
            if (m_inst == null)
                m_inst = new GlobalData();
            return m_inst;
        }
    }

    public int OpenBagType = 0;
    
    public int ExBtnIndex = -1;
    

    public float BagSizeScale = 1f; //背包格子大小
    public int ROLE_INDEX_INTERVAL = 100;

    public InventoryGridRect ChangeColRow(float x, float y, float SizeX, float SizeY,
        InventoryGridConfigInfo bagSize)
    {
        // Changes an item's local position (its centre, as ChangePos gives it) into its top-left
        // cell, using 75 units per cell with the origin at the bag's centre. For example, with
        // Width 10, x=0 gives column 5 for an item one cell wide and column 4 for one two wide.
        float R = Mathf.Floor((x / 75f) - (SizeX - 1) / 2f + (bagSize.Width / 2f));
        float C = Mathf.Abs(Mathf.Ceil((y / 75) + (SizeY - 1) / 2f - (bagSize.Height / 2f)));

        return new InventoryGridRect() {U = (int)R, V = (int)C};
    }
    
    public Vector2 ChangePos(float V, float U, float SizeX, float SizeY, 
        InventoryGridConfigInfo bagSize)
    {
        // The inverse of ChangeColRow. The cell's top-left corner is offset by half the item's
        // size to reach its centre. For example, with U=5, Width=10 and SizeX=2, x is 75.
        float Posx = (U - bagSize.Width/2f) * 75;
        float Posy = (bagSize.Height/2f - V) * 75;
            
        float Px = Posx+SizeX*75/2;
        float Py = Posy-SizeY*75/2;

        return new Vector2(Px, Py);
    }

    public List<ItemOperatorAgr> ChangeItem2OperItem(List<PlayerInventoryItem> items)
    {
        List<ItemOperatorAgr> list = new List<ItemOperatorAgr>();
        foreach (var item in items)
        {
            list.Add(new ItemOperatorAgr()
            {
                Item = item.Item,
                Count = item.Count
            });
        }
        return list;
    }
}
