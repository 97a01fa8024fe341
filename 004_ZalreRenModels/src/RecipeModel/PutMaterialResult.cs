/*
 * Data record holding a loop key, a list of loop keys, two integers and a reward. GetLoopObject
 * resolves Loop through DataStorage and gives null when the stored object is not a MaterialLoop.
 */
using Melvitor;
using System.Collections.Generic;

namespace ZalreRen.Models.RecipeModel
{
    public partial class PutMaterialResult
    {
        public string Loop;
        public List<string> AddMaterialLoopSort = new List<string>();
        public int NumRid;
        public int Count;
        public Models.RecipeModel.RefineItemInfo Reward;

        public Models.RecipeModel.MaterialLoop GetLoopObject()
        {
            return DataStorage.GetObject(Loop, typeof(Models.RecipeModel.MaterialLoop)) as Models.RecipeModel.MaterialLoop;
        }

    }
}
