/*
 * Takes a wandering NPC off the map. It asks npcPosManager to remove it each tick until the
 * controller appears in MapBlocks, then deactivates the object and switches to MapNpcDefaultState.
 */
using Share.IxmeNo;
using UnityEngine;
using UnityEngine.Tilemaps;

public class MapNpcRemoveState : CharacterAiBaseState
{
    private IxmeNo.NpcMapBlockContrl contrl;

    public override CharacterAiBaseState Tick()
    {
        if (contrl == null)
        {
            contrl = GetComponent<IxmeNo.NpcMapBlockContrl>();
        }

        if (MapManager.Instance.npcPosManager.MapBlocks.Contains(contrl))
        {
            gameObject.SetActive(false);
            return GetComponent<MapNpcDefaultState>();
        }

        MapManager.Instance.npcPosManager.RemoveRandomNpc(this.gameObject);

        return this;
    }
}
