/*
 * Hosts the item tip view for an anima wine slot: Open closes again when the item or its object is
 * missing, otherwise wires the view's close callback, slot index and data, and Close unhooks and
 * disposes the view's listeners.
 */
using Melvitor;
using UnityEngine;
using ZalreRen.Models;
using ZalreRen.Models.AnimaWineModels;

namespace ZalreRenPanel
{
	public class AnimaWineItemTipsPanel : BasePanel
	{
		public static string Name = "Panel_AnimaWineItemTips";

		public AnimaWineItemTipsView view;

		public override void AddListeners()
		{
			base.AddListeners();
		}

		public override void Open(OpenParam openParam = null)
		{
			base.Open(openParam);

			if (openParam == null || openParam.itemData == null || openParam.itemData.GetItemObject() == null)
			{
				Close();
				return;
			}

			view.AddListeners();
			view.OnClose = () => { Close(); };
			view.SlotIndex = openParam.index;
			view.SetData(openParam.itemData);
		}

		public override void Close()
		{
			base.Close();
			view.RemoveListeners();
			view.Listeners?.Dispose();
		}
	}
}
