/*
 * Builds a type family named ZalreRen.UIViewModel with three class types and the
 * RoleShapeParentType enum type, and stores each returned type info in a public static field.
 * UICommonConfig and RoleShapeParentInfo call those fields to handle nested values, so Initialize
 * has to run before any of their routines are used. Creating an instance and calling Initialize
 * directly both lead to the same one-time registration.
 */
using Melvitor;
using ZalreRen;
using ZalreRen.Models.CoreModels;

namespace ZalreRen
{
    /// <summary>
    /// Registers the UI view model types with Melvitor. It ties each type to its read, write, clone,
    /// equality and exchange delegates.
    /// </summary>
    public class UIViewModelFormatter : IInitialize
    {
        public static ClassTypeInfo UICommonConfigTypeInfo;
        public static EnumTypeInfo RoleShapeParentTypeTypeInfo;
        public static ClassTypeInfo RoleShapeParentInfoTypeInfo;
        public static ClassTypeInfo RoleShapeButtonIconInfoTypeInfo;
        /// <summary>
        /// Set before any registration, so repeated calls, including one from each new instance,
        /// register the family only once.
        /// </summary>
        private static bool _init;

        public UIViewModelFormatter()
        {
            Initialize();
        }

        public static void Initialize()
        {
            if (_init)
            {
                return;
            }
            _init = true;
            // The identifier strings given to the family and to each Register call are fixed
            // literals, so they are the same on every run.
            var family = new TypeFamily("d77350de-3b16-4b0c-b310-d6814e3c5cb7", "ZalreRen.UIViewModel");
            // The five routines are positional arguments in the order read, write, clone, equals,
            // exchange, so swapping two of them would bind the wrong delegate.
            UICommonConfigTypeInfo = family.RegisterClassType(typeof(UICommonConfig), "4c570199-b2ae-40e3-9938-3a9c87b3be23", null, default(PacketFormats), UICommonConfig.ReadUICommonConfig, UICommonConfig.WriteUICommonConfig, UICommonConfig.CloneUICommonConfig, UICommonConfig.ObjectEqualsUICommonConfig, UICommonConfig.ExchangeUICommonConfig, null, null);
            RoleShapeParentTypeTypeInfo = family.RegisterEnumType(typeof(RoleShapeParentType), "cb88801f-406a-4fe5-8173-6783125454dd", null, default(PacketFormats));
            RoleShapeParentInfoTypeInfo = family.RegisterClassType(typeof(RoleShapeParentInfo), "e6ad1b5d-cfce-46d0-97c6-11e0bfdc76bb", null, default(PacketFormats), RoleShapeParentInfo.ReadRoleShapeParentInfo, RoleShapeParentInfo.WriteRoleShapeParentInfo, RoleShapeParentInfo.CloneRoleShapeParentInfo, RoleShapeParentInfo.ObjectEqualsRoleShapeParentInfo, RoleShapeParentInfo.ExchangeRoleShapeParentInfo, null, null);
            RoleShapeButtonIconInfoTypeInfo = family.RegisterClassType(typeof(RoleShapeButtonIconInfo), "bdcbfd9a-243e-40c7-92be-25f3695b5214", null, default(PacketFormats), RoleShapeButtonIconInfo.ReadRoleShapeButtonIconInfo, RoleShapeButtonIconInfo.WriteRoleShapeButtonIconInfo, RoleShapeButtonIconInfo.CloneRoleShapeButtonIconInfo, RoleShapeButtonIconInfo.ObjectEqualsRoleShapeButtonIconInfo, RoleShapeButtonIconInfo.ExchangeRoleShapeButtonIconInfo, null, null);

            // The family is registered with ObjectType only after all four of its types have been
            // added to it.
            ObjectType.RegisterFamily(family);
            // UIViewModel is registered on its own, by type alone and outside the family.
            ObjectType.RegisterClassType(typeof(UIViewModel));
        }
    }
}
