/*
 * Idle NPC state that never changes; MapNpcRemoveState hands off to it.
 */
using Share.IxmeNo;
using UnityEngine;
using UnityEngine.Tilemaps;

public class MapNpcDefaultState : CharacterAiBaseState
{
    public override CharacterAiBaseState Tick()
    {
        return this;
    }
}
