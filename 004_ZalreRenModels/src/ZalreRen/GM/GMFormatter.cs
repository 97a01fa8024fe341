/*
 * Registers the seven GM message classes with the Melvitor type system. Each class is bound to a
 * fixed identifier string and to its own static read, write, clone, equals and exchange handlers.
 * Initialize runs its body once per process, guarded by a static flag; the constructor calls it,
 * so constructing the class through IInitialize also performs registration. The classes are first
 * added to one TypeFamily, then the family is registered with ObjectType, and last the type GM is
 * registered. The returned ClassTypeInfo objects stay in static fields so other code can handle
 * these classes as nested values, as GmAddInventoryItems does with
 * CoreModelFormatter.ItemOperatorAgrTypeInfo.
 */
namespace ZalreRen.GM
{
    /// <summary>
    /// Registers the GM message types with the Melvitor data framework so they can be read, written,
    /// cloned, compared and exchanged by type.
    /// </summary>
    public class GMFormatter : Melvitor.IInitialize
    {
        /// <summary>
        /// These fields stay null until Initialize has run, so code that reads them must make sure
        /// registration happened first.
        /// </summary>
        public static Melvitor.ClassTypeInfo GmAddInventoryItemTypeInfo;
        public static Melvitor.ClassTypeInfo GmAddInventoryItemsTypeInfo;
        public static Melvitor.ClassTypeInfo GmGameOverTypeInfo;
        public static Melvitor.ClassTypeInfo GmAddAllRecipeTypeInfo;
        public static Melvitor.ClassTypeInfo GmAddAllTalentTypeInfo;
        public static Melvitor.ClassTypeInfo GmCommandInfoTypeInfo;
        public static Melvitor.ClassTypeInfo GmAddSysMailTypeInfo;

        /// <summary>
        /// Set to true before any registration happens, so a second call, including one from a
        /// later constructor, returns without registering the types twice.
        /// </summary>
        private static bool _init = false;
        /// <summary>
        /// Creating an instance runs Initialize; every construction after the first one finds the
        /// flag set and does nothing more.
        /// </summary>
        public GMFormatter()
        {
            Initialize();
        }

        public static void Initialize()
        {
            if (_init)
                return;
            _init = true;
        
            // Every class below is registered into this one family, and the family is handed to
            // ObjectType only after all seven are in it.
            Melvitor.TypeFamily typeFamily = new Melvitor.TypeFamily("00843a51-cad8-463e-9b50-3e8ce2ba2b9a", "ZalreRen.GM.GM");
            // Each call passes the class, its identifier string and its five static handlers in
            // the order read, write, clone, equals, exchange; the returned info is kept for
            // callers that treat the class as a nested value.
            GmAddInventoryItemTypeInfo = typeFamily.RegisterClassType(typeof(ZalreRen.GM.GmAddInventoryItem), "5aa4b283-84f1-43fd-900b-3d2b8b35d3f4", null, 0, ZalreRen.GM.GmAddInventoryItem.ReadGmAddInventoryItem, ZalreRen.GM.GmAddInventoryItem.WriteGmAddInventoryItem, ZalreRen.GM.GmAddInventoryItem.CloneGmAddInventoryItem, ZalreRen.GM.GmAddInventoryItem.ObjectEqualsGmAddInventoryItem, ZalreRen.GM.GmAddInventoryItem.ExchangeGmAddInventoryItem, null, null);
            GmAddInventoryItemsTypeInfo = typeFamily.RegisterClassType(typeof(ZalreRen.GM.GmAddInventoryItems), "366e8522-815c-49a9-ae1a-d4289c842ae4", null, 0, ZalreRen.GM.GmAddInventoryItems.ReadGmAddInventoryItems, ZalreRen.GM.GmAddInventoryItems.WriteGmAddInventoryItems, ZalreRen.GM.GmAddInventoryItems.CloneGmAddInventoryItems, ZalreRen.GM.GmAddInventoryItems.ObjectEqualsGmAddInventoryItems, ZalreRen.GM.GmAddInventoryItems.ExchangeGmAddInventoryItems, null, null);
            GmGameOverTypeInfo = typeFamily.RegisterClassType(typeof(ZalreRen.GM.GmGameOver), "637153d5-8e61-4fd2-a53a-11f383b0eee9", null, 0, ZalreRen.GM.GmGameOver.ReadGmGameOver, ZalreRen.GM.GmGameOver.WriteGmGameOver, ZalreRen.GM.GmGameOver.CloneGmGameOver, ZalreRen.GM.GmGameOver.ObjectEqualsGmGameOver, ZalreRen.GM.GmGameOver.ExchangeGmGameOver, null, null);
            GmAddAllRecipeTypeInfo = typeFamily.RegisterClassType(typeof(ZalreRen.GM.GmAddAllRecipe), "eb6ebb65-7d27-45e9-bc8d-06f3d8a3a70a", null, 0, ZalreRen.GM.GmAddAllRecipe.ReadGmAddAllRecipe, ZalreRen.GM.GmAddAllRecipe.WriteGmAddAllRecipe, ZalreRen.GM.GmAddAllRecipe.CloneGmAddAllRecipe, ZalreRen.GM.GmAddAllRecipe.ObjectEqualsGmAddAllRecipe, ZalreRen.GM.GmAddAllRecipe.ExchangeGmAddAllRecipe, null, null);
            GmAddAllTalentTypeInfo = typeFamily.RegisterClassType(typeof(ZalreRen.GM.GmAddAllTalent), "e5b8b855-c9f4-45d6-8725-aca972b45b02", null, 0, ZalreRen.GM.GmAddAllTalent.ReadGmAddAllTalent, ZalreRen.GM.GmAddAllTalent.WriteGmAddAllTalent, ZalreRen.GM.GmAddAllTalent.CloneGmAddAllTalent, ZalreRen.GM.GmAddAllTalent.ObjectEqualsGmAddAllTalent, ZalreRen.GM.GmAddAllTalent.ExchangeGmAddAllTalent, null, null);
            GmCommandInfoTypeInfo = typeFamily.RegisterClassType(typeof(ZalreRen.GM.GmCommandInfo), "0778cdcb-5ddc-4112-b247-9239281e213a", null, 0, ZalreRen.GM.GmCommandInfo.ReadGmCommandInfo, ZalreRen.GM.GmCommandInfo.WriteGmCommandInfo, ZalreRen.GM.GmCommandInfo.CloneGmCommandInfo, ZalreRen.GM.GmCommandInfo.ObjectEqualsGmCommandInfo, ZalreRen.GM.GmCommandInfo.ExchangeGmCommandInfo, null, null);
            GmAddSysMailTypeInfo = typeFamily.RegisterClassType(typeof(ZalreRen.GM.GmAddSysMail), "0fba6ea3-ee9d-4e9f-aca5-eecbc6931a6a", null, 0, ZalreRen.GM.GmAddSysMail.ReadGmAddSysMail, ZalreRen.GM.GmAddSysMail.WriteGmAddSysMail, ZalreRen.GM.GmAddSysMail.CloneGmAddSysMail, ZalreRen.GM.GmAddSysMail.ObjectEqualsGmAddSysMail, ZalreRen.GM.GmAddSysMail.ExchangeGmAddSysMail, null, null);


            // This runs after all seven RegisterClassType calls, so the family is complete when
            // ObjectType receives it.
            Melvitor.ObjectType.RegisterFamily(typeFamily);
        
            Melvitor.ObjectType.RegisterClassType(typeof(GM));
        }

    }
}
