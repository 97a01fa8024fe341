/*
 * Holds Inspector references to a walk tile, a base tilemap object and prefabs for collect, NPC,
 * monster, normal, key and next objects.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

using ZalreRen.Models.MapModels;
using LanneVel;

using Melvitor.Synchonizing;

public class XYtileCenter : MonoBehaviour
{
    public LanneVelTile WalkTile;
    public GameObject BaseTliemap;
    public GameObject CollectObj;
    public GameObject NpcObj;
    public GameObject MonsterObj;
    public GameObject NormalObj;
    public GameObject KeyObj;
    public GameObject NextObj;
}
