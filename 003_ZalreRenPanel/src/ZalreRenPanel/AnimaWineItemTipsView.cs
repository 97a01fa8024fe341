/*
 * Item tip whose single action button puts the shown item into the slot at SlotIndex, asking for
 * confirmation first when that slot is still in use.
 */
using Melvitor;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen.Models;
using ZalreRen.Helpers;
using ZalreRen.Models.AnimaWineModels;

namespace ZalreRenPanel
{
	public class AnimaWineItemTipsView : DalbeTix.RefineResultItemView
	{
		protected override void UpdateBtnState()
		{
			useBtn.GetComponentInChildren<Text>().text = "酿造";
			useBtn.gameObject.SetActive(true);
			disBtn.gameObject.SetActive(false);
		}

		protected override void OnClickBtn(Button btn)
		{
			if (btn == useBtn)
			{
				Compound();
			}
		}

		void Compound()
		{
			var dataMgr = Get<DataManager>();
			AnimaWineEffectInfo animaWineEffectInfo = null;
			// An index past the end of AnimaWineEffects leaves the info null, which counts as an
			// empty slot.
			if (dataMgr.AnimaWineEffects.Count > SlotIndex)
			{
				animaWineEffectInfo = dataMgr.AnimaWineEffects[SlotIndex];
			}

			// A slot counts as occupied only if it holds a named item whose EndTime is still ahead
			// of server time; then the confirm panel calls SendMsg instead of sending at once.
			if (animaWineEffectInfo != null && animaWineEffectInfo.Item != null
			                                && !string.IsNullOrEmpty(animaWineEffectInfo.Item.Item) &&
			                                animaWineEffectInfo.EndTime >
			                                dataMgr.getServerTime().RemoteNow)
			{
				UIManager.Instance.Show("Panel_ConfirmTips",
					new OpenParam()
					{
						msgStr = $"确认使用<color=#59b676>{DisplayedData.GetItemObject().Name}</color>替换掉当前药材吗?", Title = "提示",
						actionCall = SendMsg, ActionParam = "1"
					});
				return;
			}

			SendMsg("");
		}

		void SendMsg(string index)
		{
			var sender = Get<AnimaWineModelSender>();
			var updateAnimaWine = sender.SendUseAnimaWineEffect(new UseAnimaWineEffect()
			{
				Index = SlotIndex, NumRid = DisplayedData.NumRid, Count = 1
			});

			// Once the server answers, both this tip panel and the bag panel are hidden.
			updateAnimaWine.OnResult((res) =>
			{
				UIManager.Instance.Hide("Panel_AnimaWineItemTips");
				UIManager.Instance.Hide("Panel_AnimaWineBag");
			});
		}
	}
}
