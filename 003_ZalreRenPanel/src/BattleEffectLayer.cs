/*
 * Plain data records for battle effects: a layer transform paired with a position, and an effect
 * description. The description's reset returns it to defaults so one instance can be refilled.
 */
using Spine.Unity;
using UnityEngine;
using ZalreRen.ClientHelper;
using ZalreRen.Models.BattleModels;
using ZalreRenFight.Unit;

public class BattleEffectLayer
{
    public Transform Layer;
    public Vector3 pos;
}
public class BattleEffectData
{
    public int type;
    public Vector3 StartPos;
    public Vector3 EndPos;
    public float time;
    public Vector3 Rota;
    public Vector3 Dir;
    public Vector3 Scale;
    public int LayerIndex;
    public string Url;
    public Transform Layer;
    public GameObject obj;

    /// <summary>
    /// Scale goes back to one rather than zero, so a refilled record draws at natural size; Dir and
    /// Url keep whatever they held.
    /// </summary>
    public void reset()
    {
        this.type = 0;
        StartPos = Vector3.zero;
        EndPos = Vector3.zero;
        Rota = Vector3.zero;
        Scale = Vector3.one;
        LayerIndex = 0;
        time = 0;
        this.Layer = null;
        obj = null;
    }
}
