/*
 * Builds the serialization metadata for the anima wine message classes, once per process. It
 * creates one type family and registers each class on it with an identifier string and that
 * class's five static handlers. It keeps every returned ClassTypeInfo in a public static field,
 * then hands the family and AnimaWineModel to ObjectType. The classes' own handlers reach nested
 * items through these fields; for example, GetAnimaWineExpResult reads each ResultMsg item through
 * AnimaWineExpResultTypeInfo. Initialize must therefore run before any nested item is read,
 * written, cloned or compared, since the fields stay null until then.
 */
using Melvitor;
using ZalreRen.Models.AnimaWineModels;
using ZalreRen.Models.CoreModels;

namespace ZalreRen.Models.AnimaWineModels
{
    /// <summary>
    /// 精华酒模式类序列化程序
    /// </summary>
    public class AnimaWineModelFormatter : IInitialize
    {
		/// <summary>
		/// 动态数据
		/// </summary> 
        public static ClassTypeInfo AnimaWineEffectInfoTypeInfo;

		/// <summary>
		/// 动态数据二阶
		/// </summary> 
        public static ClassTypeInfo AnimaWineEffectExInfoTypeInfo;

		/// <summary>
		/// 添加酒经验结果
		/// </summary> 
        public static ClassTypeInfo AnimaWineExpResultTypeInfo;

		/// <summary>
		/// 查询精华酒数据
		/// </summary> 
        public static ClassTypeInfo UpdateAnimaWineDataTypeInfo;

		/// <summary>
		/// 使用精华酒增幅技能
		/// </summary> 
        public static ClassTypeInfo UseAnimaWineEffectTypeInfo;

		/// <summary>
		/// 查询精华酒数据结果
		/// </summary> 
        public static ClassTypeInfo UpdateAnimaWineDataResultTypeInfo;

		/// <summary>
		/// 解锁精华酒增幅技能栏位
		/// </summary> 
        public static ClassTypeInfo UnlockAnimaWineSlotTypeInfo;

		/// <summary>
		/// 解锁精华酒增幅技能栏位结果
		/// </summary> 
        public static ClassTypeInfo UnlockAnimaWineSlotResultTypeInfo;

		/// <summary>
		/// 酿酒增加精华
		/// </summary> 
        public static ClassTypeInfo GetAnimaWineExpTypeInfo;

		/// <summary>
		/// 酿酒增加精华结果
		/// </summary> 
        public static ClassTypeInfo GetAnimaWineExpResultTypeInfo;

		/// <summary>
		/// 添加精华酒效果
		/// </summary> 
        public static ClassTypeInfo AddAnimaWineEffectNotifyTypeInfo;

		/// <summary>
		/// 删除精华酒效果
		/// </summary> 
        public static ClassTypeInfo RemoveAnimaWineEffectNotifyTypeInfo;

        /// <summary>
        /// Set by the first call to Initialize so that every later call, including the one from
        /// each further constructor, returns at once instead of building and registering a second
        /// family.
        /// </summary>
        static bool _init;
        /// <summary>
        /// Creating an instance is one way to trigger the static registration; the instance itself
        /// holds no state, because every field of the class is static.
        /// </summary>
        public AnimaWineModelFormatter()
        {
            Initialize();
        }

        public static void Initialize()
        {
            if (_init)
            {
                return;
            }
            // The flag is raised before the registrations rather than after them. A call made
            // while they are still running therefore returns early, and if a registration throws,
            // the fields not yet assigned stay null with no retry on later calls.
            _init = true;
            // One family groups the twelve classes registered below; the first argument is an
            // identifier string and the second is the full name of AnimaWineModel.
            var _family = new TypeFamily("9968e849-2c51-4179-9440-9333e90137f7", "ZalreRen.Models.AnimaWineModels.AnimaWineModel");

            // Each registration passes the class type, its own identifier string, null, 0 and the
            // handlers in the fixed order read, write, clone, equals, exchange. Adding a class
            // means a new static field, a new line here with a new identifier and the same handler
            // order. This field is used by RemoveAnimaWineEffectNotify and
            // UnlockAnimaWineSlotResult for each AccelerateEffects item.
            AnimaWineEffectInfoTypeInfo = _family.RegisterClassType(typeof(AnimaWineEffectInfo), "29c34015-b491-4059-a259-ee9901fa6404", null, 0, AnimaWineEffectInfo.ReadAnimaWineEffectInfo, AnimaWineEffectInfo.WriteAnimaWineEffectInfo, AnimaWineEffectInfo.CloneAnimaWineEffectInfo, AnimaWineEffectInfo.ObjectEqualsAnimaWineEffectInfo, AnimaWineEffectInfo.ExchangeAnimaWineEffectInfo);

            AnimaWineEffectExInfoTypeInfo = _family.RegisterClassType(typeof(AnimaWineEffectExInfo), "cfbac0f8-750f-46cc-9b9c-967f58b0f383", null, 0, AnimaWineEffectExInfo.ReadAnimaWineEffectExInfo, AnimaWineEffectExInfo.WriteAnimaWineEffectExInfo, AnimaWineEffectExInfo.CloneAnimaWineEffectExInfo, AnimaWineEffectExInfo.ObjectEqualsAnimaWineEffectExInfo, AnimaWineEffectExInfo.ExchangeAnimaWineEffectExInfo);

            // GetAnimaWineExpResult relies on this field for every item of its ResultMsg list.
            AnimaWineExpResultTypeInfo = _family.RegisterClassType(typeof(AnimaWineExpResult), "1ed06d77-26f5-488e-9009-bea06a12c9c9", null, 0, AnimaWineExpResult.ReadAnimaWineExpResult, AnimaWineExpResult.WriteAnimaWineExpResult, AnimaWineExpResult.CloneAnimaWineExpResult, AnimaWineExpResult.ObjectEqualsAnimaWineExpResult, AnimaWineExpResult.ExchangeAnimaWineExpResult);

            UpdateAnimaWineDataTypeInfo = _family.RegisterClassType(typeof(UpdateAnimaWineData), "31636f40-0a9d-4311-9be1-0bbb1610ce3b", null, 0, UpdateAnimaWineData.ReadUpdateAnimaWineData, UpdateAnimaWineData.WriteUpdateAnimaWineData, UpdateAnimaWineData.CloneUpdateAnimaWineData, UpdateAnimaWineData.ObjectEqualsUpdateAnimaWineData, UpdateAnimaWineData.ExchangeUpdateAnimaWineData);

            UseAnimaWineEffectTypeInfo = _family.RegisterClassType(typeof(UseAnimaWineEffect), "da8e61a2-5cfd-43a9-a5ab-322cd925094f", null, 0, UseAnimaWineEffect.ReadUseAnimaWineEffect, UseAnimaWineEffect.WriteUseAnimaWineEffect, UseAnimaWineEffect.CloneUseAnimaWineEffect, UseAnimaWineEffect.ObjectEqualsUseAnimaWineEffect, UseAnimaWineEffect.ExchangeUseAnimaWineEffect);

            UpdateAnimaWineDataResultTypeInfo = _family.RegisterClassType(typeof(UpdateAnimaWineDataResult), "701d467d-7f15-4866-9088-e0ebbf1c7aa4", null, 0, UpdateAnimaWineDataResult.ReadUpdateAnimaWineDataResult, UpdateAnimaWineDataResult.WriteUpdateAnimaWineDataResult, UpdateAnimaWineDataResult.CloneUpdateAnimaWineDataResult, UpdateAnimaWineDataResult.ObjectEqualsUpdateAnimaWineDataResult, UpdateAnimaWineDataResult.ExchangeUpdateAnimaWineDataResult);

            UnlockAnimaWineSlotTypeInfo = _family.RegisterClassType(typeof(UnlockAnimaWineSlot), "a1a3bf2a-a584-44b4-9224-2a48fba44911", null, 0, UnlockAnimaWineSlot.ReadUnlockAnimaWineSlot, UnlockAnimaWineSlot.WriteUnlockAnimaWineSlot, UnlockAnimaWineSlot.CloneUnlockAnimaWineSlot, UnlockAnimaWineSlot.ObjectEqualsUnlockAnimaWineSlot, UnlockAnimaWineSlot.ExchangeUnlockAnimaWineSlot);

            UnlockAnimaWineSlotResultTypeInfo = _family.RegisterClassType(typeof(UnlockAnimaWineSlotResult), "68b0068b-15b5-4fe5-b7a5-adbea71ae39c", null, 0, UnlockAnimaWineSlotResult.ReadUnlockAnimaWineSlotResult, UnlockAnimaWineSlotResult.WriteUnlockAnimaWineSlotResult, UnlockAnimaWineSlotResult.CloneUnlockAnimaWineSlotResult, UnlockAnimaWineSlotResult.ObjectEqualsUnlockAnimaWineSlotResult, UnlockAnimaWineSlotResult.ExchangeUnlockAnimaWineSlotResult);

            // GetAnimaWineExp, UnlockAnimaWineSlot and UpdateAnimaWineData have no fields, so
            // their handlers read and write nothing; they are registered the same way as the
            // classes that do have fields.
            GetAnimaWineExpTypeInfo = _family.RegisterClassType(typeof(GetAnimaWineExp), "1205cc01-4ad6-450e-85f4-79b37e71e0d8", null, 0, GetAnimaWineExp.ReadGetAnimaWineExp, GetAnimaWineExp.WriteGetAnimaWineExp, GetAnimaWineExp.CloneGetAnimaWineExp, GetAnimaWineExp.ObjectEqualsGetAnimaWineExp, GetAnimaWineExp.ExchangeGetAnimaWineExp);

            GetAnimaWineExpResultTypeInfo = _family.RegisterClassType(typeof(GetAnimaWineExpResult), "50218c98-cd1f-4d8d-b81c-fab53db893f4", null, 0, GetAnimaWineExpResult.ReadGetAnimaWineExpResult, GetAnimaWineExpResult.WriteGetAnimaWineExpResult, GetAnimaWineExpResult.CloneGetAnimaWineExpResult, GetAnimaWineExpResult.ObjectEqualsGetAnimaWineExpResult, GetAnimaWineExpResult.ExchangeGetAnimaWineExpResult);

            AddAnimaWineEffectNotifyTypeInfo = _family.RegisterClassType(typeof(AddAnimaWineEffectNotify), "154ba325-9c82-4e6b-a39d-c611c970aef5", null, 0, AddAnimaWineEffectNotify.ReadAddAnimaWineEffectNotify, AddAnimaWineEffectNotify.WriteAddAnimaWineEffectNotify, AddAnimaWineEffectNotify.CloneAddAnimaWineEffectNotify, AddAnimaWineEffectNotify.ObjectEqualsAddAnimaWineEffectNotify, AddAnimaWineEffectNotify.ExchangeAddAnimaWineEffectNotify);

            RemoveAnimaWineEffectNotifyTypeInfo = _family.RegisterClassType(typeof(RemoveAnimaWineEffectNotify), "40c144d2-05e2-4a6b-88db-6dcae25efe77", null, 0, RemoveAnimaWineEffectNotify.ReadRemoveAnimaWineEffectNotify, RemoveAnimaWineEffectNotify.WriteRemoveAnimaWineEffectNotify, RemoveAnimaWineEffectNotify.CloneRemoveAnimaWineEffectNotify, RemoveAnimaWineEffectNotify.ObjectEqualsRemoveAnimaWineEffectNotify, RemoveAnimaWineEffectNotify.ExchangeRemoveAnimaWineEffectNotify);

            // The family is handed to ObjectType only after all twelve class types have been added
            // to it.
            ObjectType.RegisterFamily(_family);

            // AnimaWineModel is registered outside the family and by type alone, with no
            // identifier string or handlers passed here.
            ObjectType.RegisterClassType(typeof(AnimaWineModel));
        }

    }

}
