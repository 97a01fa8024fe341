using DG.Tweening;
using Melvitor.UnityRex;
using UnityEngine;
using ZalreRen.ClientHelper;
using ZalreRen.Models.InventoryModels;

/// <summary>
/// 地图掉落物
/// </summary>
public class DropContrl : RexBehaviour
{
    public Animator eff;                //特效动画
    public SpriteRenderer sprite;       //图标
    public GameObject trail;            //尾巴
    public string Keys = "";            //道具的key
    public int Count;                   //数量

    Vector2 targetPos;                  //目标位置
    /// <summary>
    /// 飞向目标点
    /// </summary>
    /// <param name="vec2"></param>
    public Tweener FlyToPos(Vector2 vec2)
    {
        // Fixes the landing point for the whole tween; the lambda reads this field every frame, so
        // a later call retargets a flight that is still running.
        targetPos = vec2;
        eff.gameObject.SetActive(false);
        trail.SetActive(false);
        sprite.transform.localScale = Vector3.one;
        // Tweens a 0..1 parameter over one second, linearly; the height of 0.2 gives the arc its
        // bulge. The returned tweener lets the caller chain or kill the flight.
        Vector3 startPos = transform.localPosition;
        return DOTween.To((float value) =>
        {
            // The start argument is captured once when the flight begins, so the path traces one
            // fixed arc; at value 1 it lands exactly on
            // targetPos.
            transform.localPosition = Parabola(startPos, targetPos, 0.2f, value);
        }, 0, 1, 1).SetEase(Ease.Linear).OnComplete(() =>
        {
            //飞抵目标点后
            eff.gameObject.SetActive(true);
        });
    }
    /// <summary>
    /// 抛物线函数
    /// </summary>
    /// <param name="start"></param>
    /// <param name="end"></param>
    /// <param name="height"></param>
    /// <param name="t"></param>
    /// <returns></returns>
    public Vector2 Parabola(Vector2 start, Vector2 end, float height, float t)
    {
        // Peak of the arc is height at x = 0.5, zero at both ends: with height 0.2 and x 0.5, 4 *
        // (-0.05 + 0.1) = 0.2.
        float parabolicT(float x) => 4 * (-height * x * x + height * x);

        var mid = Vector2.Lerp(start, end, t);
        // X follows the straight line; y is the straight line plus the arc offset, so the arc
        // always bulges upward in local space.
        return new Vector2(mid.x, parabolicT(t) + Mathf.Lerp(start.y, end.y, t));
    }
    /// <summary>
    /// 赋值
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public bool SetData(PlayerInventoryItem item)
    {
        // A null item destroys this drop and returns false, so callers must not use the object
        // afterwards.
        if (item == null)
        {
            //释放数据
            Dispose();
            return false;
        }
        //获得道具相关信息
        Keys = item.Item;
        Count = item.Count;
        // The icon loads asynchronously; the object is only shown once the sprite arrives, so it
        // stays hidden if the load never calls back.
        ResHelper.GetItemIconRes(item.GetItemObject().ResourcePath, (Sprite Result) =>
        {
            sprite.sprite = Result;
            transform.localScale = new Vector3(0.6f, 0.6f, 1);
            gameObject.SetActive(true);
        });
        return true;
    }

    /// <summary>
    /// 释放
    /// </summary>
    public void Dispose()
    {
        // Guards against the GameObject having already been destroyed.
        if (gameObject != null)
        {
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// 运送到背包
    /// </summary>
    public void AddBag()
    {
        GameObject Player = Get<MapManager>().Player;
        eff.gameObject.SetActive(false);
        trail.SetActive(true);
        sprite.transform.localScale = new Vector3(0.1f, 0.1f, 1);
        // The start point is captured once, while the player position is re-read every frame, so
        // the item chases a moving player.
        Vector3 vec = transform.localPosition;
        DOTween.To((float value) =>
        {
            transform.localPosition = Parabola(vec, Player.transform.localPosition, 0.5f, value);
        }, 0, 1, 1).SetEase(Ease.Linear).OnComplete(() =>
        {
            //飞抵目标点后
            Dispose();
        });
    }

}
