/*
 * Raises MonsterBackTriggerEnter when a Player-tagged collider enters and MonsterBackTriggerExit
 * when it leaves, passing the block's map info. isEnter pairs each exit with one earlier enter.
 * Both callbacks are ignored unless the controller is active and has a fight object, and an enter
 * also needs DataManager.IsCanAss.
 */
using System;
using Melvitor.Rex.Mapping;
using UnityEngine;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;
using ZalreRen.Models.ViewModels;
using IxmeNo;

public class MonsterBackTrigger : MonoBehaviour
{
	public MonsterMapBlockContrl Contrl;//挂载脚本
	private bool isEnter;//是否进入检测范围

	void OnTriggerEnter2D(Collider2D collision)
	{
		if (Contrl?.gameObject == null || !Contrl.gameObject.activeInHierarchy || Contrl.BlockInfo.ExInfo == null || Contrl.BlockInfo.ExInfo.GetFightObject() == null)
			return;

		var dataManager = RexMapper.Global.Get<DataManager>();
		if(!dataManager.IsCanAss)
			return;

		if (collision.gameObject.tag == "Player" && !isEnter)
		{
			// No enter is raised within AssCd seconds after the last ExitTime, so the player can't
			// trigger again at once after leaving.
			if ((DateTime.Now - MapManager.Instance.monsterPosManager.ExitTime).TotalSeconds < MapManager.Instance.monsterPosManager.AssCd)
				return;
			
			isEnter = true;
			Rexes.MonsterBackTriggerEnter.Invoke(Contrl.BlockInfo.mapBlockInfo);
		}
	}
		
	void OnTriggerExit2D(Collider2D collision)
	{
		if (Contrl?.gameObject == null || !Contrl.gameObject.activeInHierarchy || Contrl.BlockInfo.ExInfo == null || Contrl.BlockInfo.ExInfo.GetFightObject() == null)
			return;

		if (collision.gameObject.tag == "Player" && isEnter)
		{
			isEnter = false;
			Rexes.MonsterBackTriggerExit.Invoke(Contrl.BlockInfo.mapBlockInfo);
		}
	}
}
