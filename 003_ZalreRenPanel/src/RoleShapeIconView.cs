/*
 * Draws a character figure either as one whole image or as stacked body-part layers, in one of two
 * parallel layer sets, player and non-player. Only one set is shown and clickable at a time.
 * SetData with an icon info merges that item's non-empty paths into a copy of the shown shape,
 * remembers it per subtype, and redraws; UpdateDisplay falls back to the shape's Default image
 * when no part is set. Each draw ends by broadcasting RoleShapeUpdate.
 */
using DG.Tweening;
using EnumsNET;
using Melvitor;
using Melvitor.UnityRex;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ZalreRen;
using ZalreRen.ClientHelper;
using ZalreRen.Models.CoreModels;

public class RoleShapeIconView : ViewBehaviour<RoleShapeInfo>
{
	public CanvasGroup IconRect;
	public CanvasGroup IconRect_Player;
	public RectTransform Mask;

	// 身体的所有层级，底层到上层
	public Image[] Icons;
	/// <summary>
	/// Same layering as Icons, for the player set. In both sets, index 0 is the whole-figure image
	/// used by SetImg, and indexes from 1 up are parts.
	/// </summary>
	public Image[] Icons_Player;

	bool _isPlayer;
	/// <summary>
	/// Mask heights indexed by ShapeIconViewType; SetMode clamps the index to the last entry.
	/// </summary>
	public float[] HeightByTypes;
	RoleShapeAvatarInfo _avatar = new RoleShapeAvatarInfo();
	public RoleShapeAvatarInfo AvatarInfo { get => _avatar; }
	RoleShapeBmAvatarInfo _bmAvatar = new RoleShapeBmAvatarInfo();
	public RoleShapeBmAvatarInfo BmAvatarInfo { get => _bmAvatar;  }
	string imgIconPath = "";
	public string ImgIconPath { get => imgIconPath;  }
	/// <summary>
	/// One-shot flag: when true, the next draw keeps each image's current colour instead of white.
	/// Both UpdateDisplay and SetImg clear it.
	/// </summary>
	bool _beSetColor = false;
	public bool BeSetColor { get => _beSetColor; set => _beSetColor = value; }
	/// <summary>
	/// Last icon info applied per subtype, read by RoleShapeItemView to mark its toggle;
	/// ClearDisplay empties it.
	/// </summary>
	Dictionary<RoleShapeSubType, RoleShapeIconInfo> btnDic = new Dictionary<RoleShapeSubType, RoleShapeIconInfo>();
	/// <summary>
	/// Changes only the mask size and the stored mode; nothing is redrawn until UpdateDisplay or
	/// SetImg runs. With three heights, a type whose value is 5 uses index 2. The width is fixed at
	/// 700.
	/// </summary>
	public void SetMode(ShapeIconViewType type, bool isPlayer = false)
	{
		_isPlayer = isPlayer;
		int i = (int)type;
		if (i >= HeightByTypes.Length)
		{
			i = HeightByTypes.Length - 1;
		}
		Mask.sizeDelta = new Vector2(700, HeightByTypes[i]);
	}

	protected override void Awake()
	{
		// Rebuilds both layer arrays from the children, so child order defines layer order, then
		// resets the mask to the All height.
		base.Awake();
		int childNum = IconRect.transform.childCount; // 包含第一层和最上层
		Icons = new Image[childNum];
		for (int i = 0; i < childNum; i++)
		{
			Icons[i] = IconRect.transform.GetChild(i).GetComponent<Image>();
		}
		childNum = IconRect_Player.transform.childCount; // 包含第一层和最上层
		Icons_Player = new Image[childNum];
		for (int i = 0; i < childNum; i++)
		{
			Icons_Player[i] = IconRect_Player.transform.GetChild(i).GetComponent<Image>();
		}
		SetMode(ShapeIconViewType.All, _isPlayer);
	}

	public void SetData(RoleShapeIconInfo info)
	{
		if (info == null) return;
		if (!btnDic.ContainsKey(info.Type)) btnDic.Add(info.Type, info);
		else btnDic[info.Type] = info;
		// Works on a copy of the shown shape. Only non-empty paths overwrite, so choosing a hat
		// keeps the other parts; avatar paths accumulate across calls in the same way.
		var newShape = RoleShapeInfo.CloneRoleShapeInfo(this.DisplayedData) as RoleShapeInfo;
		imgIconPath = "";
		foreach (var type in Enums.GetValues<RoleShapeLocationType>())
		{
			var path = info.Icon.GetByType(type);
			if (path.Length > 0) newShape.SetByType(type, path);
		}
		foreach (var type in Enums.GetValues<RoleShapeAvatarLocationType>())
		{
			var path = info.Avatar.GetByType(type);
			if (path.Length > 0) _avatar.SetByType(type, path);
		}
		foreach (var type in Enums.GetValues<RoleShapeBmAvatarLocationType>())
		{
			var path = info.BmAvatar.GetByType(type);
			if (path.Length > 0) _bmAvatar.SetByType(type, path);
		}
		SetData(newShape);
	}

	public void SetIsPlayer(bool isPlayer)
	{
		_isPlayer = isPlayer;
		UpdateDisplay();
	}

	public RoleShapeIconInfo GetCurrSelectedIcon(RoleShapeSubType type)
	{
		if(!btnDic.ContainsKey(type))return null;
		return btnDic[type];
	}

	public override void UpdateDisplay()
	{
		base.UpdateDisplay();
		// 初始化
		if (Icons.Length == 0 || Icons_Player.Length == 0) Awake();

		ResetTween();

		string defaultPath = DisplayedData.Default;
		Icons[0].gameObject.SetActive(false);
		Icons_Player[0].gameObject.SetActive(false);
		// Stays true when no location type from 1 to the layer count minus one has a path. In that
		// case the whole figure is drawn from Default as a single image.
		bool isDefault = true;
		if (_isPlayer)
		{
			for(int i = 1; i < Icons_Player.Length; i++)
			{
				if (DisplayedData.GetByType((RoleShapeLocationType)i)?.Length > 0)
				{
					isDefault = false;
				}
			}
		}
		else
		{
			for (int i = 1; i < Icons.Length; i++)
			{
				if (DisplayedData.GetByType((RoleShapeLocationType)i)?.Length > 0)
				{
					isDefault = false;
				}
			}
		}
			
		if (isDefault)
		{
			SetImg(defaultPath);
		}
		else if (_isPlayer)
		{
			// Layer i shows location type Length - i. With 5 layers, layer 1 (bottom) shows type 4
			// and layer 4 (top) shows type 1. A missing part uses Default, an underscore and the
			// type's name.
			for (int i = 1; i < Icons_Player.Length; i++)
			{
				if (DisplayedData.GetByType((RoleShapeLocationType)(Icons_Player.Length - i)).Length > 0)
				{
					Icons_Player[i].SetSprite(RoleShapeHelper.GetIconName(DisplayedData, (RoleShapeLocationType)(Icons_Player.Length - i)), BeSetColor ? Icons_Player[i].color : Color.white);
				}
				else
				{
					Icons_Player[i].SetSprite(defaultPath + "_" + (RoleShapeLocationType)(Icons_Player.Length - i), BeSetColor ? Icons_Player[i].color : Color.white);
				}
					
				Icons_Player[i].gameObject.SetActive(true);
			}
		}
		else
		{
			for (int i = 1; i < Icons.Length; i++)
			{
				if (DisplayedData.GetByType((RoleShapeLocationType)(Icons.Length - i)).Length > 0)
				{
					Icons[i].SetSprite(RoleShapeHelper.GetIconName(DisplayedData, (RoleShapeLocationType)(Icons.Length - i)), BeSetColor ? Icons[i].color : Color.white);
				}
				else
                {
					Icons [i].SetSprite(defaultPath + "_" + (RoleShapeLocationType)(Icons.Length - i), BeSetColor ? Icons[i].color : Color.white);
				}
					
				Icons[i].gameObject.SetActive(true);
			}
		}
		BeSetColor = false;
		// Both groups stay active; the hidden one gets alpha 0 and stops taking input.
		IconRect.alpha = _isPlayer ? 0 : 1;
		IconRect.interactable = !_isPlayer;
		IconRect.blocksRaycasts = !_isPlayer;
		IconRect_Player.alpha = _isPlayer ? 1 : 0;
		IconRect_Player.interactable = _isPlayer;
		IconRect_Player.blocksRaycasts = _isPlayer;
		Rexes.RoleShapeUpdate.Invoke(new Future<EmptyResult>());
	}

	public override void ClearDisplay()
	{
		base.ClearDisplay();
		// Makes every image that has a sprite transparent and forgets the chosen icons; avatar
		// data is kept.
		SetColor(Color.clear);
		btnDic.Clear();
	}

	public void SetAlpha(float v)
	{
		var cg = GetComponent<CanvasGroup>();
		if (cg != null)
		{
			cg.alpha = v;
		}
	}

	public void SetColor(Color color)
	{
		for (int i = 0; i < Icons_Player.Length; i++)
		{
			if (Icons_Player[i].sprite == null) continue;
			Icons_Player[i].color = color;
		}
		for (int i = 0; i < Icons.Length; i++)
		{
			if (Icons[i].sprite == null) continue;
			Icons[i].color = color;
		}
	}

	public void SetGray(bool isGray)
	{
		for (int i = 0; i < Icons_Player.Length; i++)
		{
			if (Icons_Player[i].sprite == null) continue;
			Icons_Player[i].SetGray(isGray);
		}
		for (int i = 0; i < Icons.Length; i++)
		{
			if (Icons[i].sprite == null) continue;
			Icons[i].SetGray(isGray);
		}
	}

	public void SetColorDefault()
	{
		SetColor(Color.white);
	}
	public void SetImg(string path)
	{
		// Carriage returns, line feeds and tabs are stripped before the path is stored and loaded.
		path = path.Replace("\r","");
		path = path.Replace("\n", "");
		path = path.Replace("\t", "");
		ResetTween();
		if (_isPlayer)
		{
			Icons_Player[0].gameObject.SetActive(true);
			for (int i = 1; i < Icons_Player.Length; i++) Icons_Player[i].gameObject.SetActive(false);
			imgIconPath = path;
			Icons_Player[0].SetSprite(path, BeSetColor ? Icons_Player[0].color : Color.white);
		}
		else
		{
			Icons[0].gameObject.SetActive(true);
			for (int i = 1; i < Icons.Length; i++) Icons[i].gameObject.SetActive(false);
			imgIconPath = path;
			Icons[0].SetSprite(path, BeSetColor ? Icons[0].color : Color.white);
		}
		IconRect.alpha = _isPlayer ? 0 : 1;
		IconRect.interactable = !_isPlayer;
		IconRect.blocksRaycasts = !_isPlayer;
		IconRect_Player.alpha = _isPlayer ? 1 : 0;
		IconRect_Player.interactable = _isPlayer;
		IconRect_Player.blocksRaycasts = _isPlayer;
		BeSetColor = false;
		Rexes.RoleShapeUpdate.Invoke(new Future<EmptyResult>());
	}

	Tween ColorTween;
	/// <summary>
	/// Tweens all layer colours from white to the target, whatever their current colours are.
	/// ResetTween kills it but leaves the colour reached.
	/// </summary>
	public Tween DOColor(Color color, float duration)
	{
		Color temColor = Color.white;
		ColorTween = DOTween.To(() => temColor, a => SetColor(a), color, duration);
		return ColorTween;
	}
	Tween MoveTween;
	/// <summary>
	/// Offset is the target anchored position of the shown group, not an addition to it. By default
	/// the tween loops forever as a yoyo.
	/// </summary>
	public Tween DOMove(Vector2 Offset, float duration, int loop = -1, LoopType loopType = LoopType.Yoyo)
	{
		var rect = _isPlayer ? IconRect_Player.GetComponent<RectTransform>() : IconRect.GetComponent<RectTransform>();
		MoveTween = DOTween.To(() => rect.anchoredPosition, pos => rect.anchoredPosition = pos, Offset, duration).SetLoops(loop, loopType);
		return MoveTween;
	}
	Tween ScaleTween;
	/// <summary>
	/// Tweens each layer's local scale from one towards ScaleOffset, looping forever as a yoyo by
	/// default.
	/// </summary>
	public Tween DOScale(Vector2 ScaleOffset, float duration, int loop = -1, LoopType loopType = LoopType.Yoyo)
	{
		var temScale = new Vector3(1f, 1f, 1f);
		ScaleTween = DOTween.To(() => temScale, scale => { for (int i = 0; i < Icons.Length; i++)(_isPlayer?Icons_Player[i].GetComponent<RectTransform>():Icons[i].GetComponent<RectTransform>()).localScale = scale;}, (Vector3)ScaleOffset,duration).SetLoops(loop, loopType);
		return ScaleTween;
	}
	/// <summary>
	/// Only tweens still held are reset. Move puts both groups back at the origin, scale returns
	/// all layers to one, and colour is just stopped.
	/// </summary>
	public void ResetTween()
	{
		if(MoveTween!=null)
        {
			MoveTween.Kill();
			MoveTween = null;
			IconRect.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
			IconRect_Player.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
		}
        if (ScaleTween != null)
        {
			ScaleTween.Kill();
			ScaleTween = null;
			for (int i = 0; i < Icons.Length; i++)Icons[i].GetComponent<RectTransform>().localScale = Vector3.one;
			for (int i = 0; i < Icons_Player.Length; i++)Icons_Player[i].GetComponent<RectTransform>().localScale = Vector3.one;
		}
		if (ColorTween != null)
		{
			ColorTween.Kill();
			ColorTween = null;
		}
	}
}
