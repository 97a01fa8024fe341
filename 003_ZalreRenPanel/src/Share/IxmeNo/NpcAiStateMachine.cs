/*
 * NPC counterpart of the monster machine. It caches the NPC controller in Awake and sets
 * frameSpace to 5. It reports no state run while IsInit is true, and otherwise uses the base
 * check.
 */
using UnityEngine;

namespace Share.IxmeNo
{
    /// <summary>
    /// Npc状态
    /// </summary>
    public class NpcAiStateMachine : AiStateMachine
    {
        private global::IxmeNo.NpcMapBlockContrl contrl;

        protected override void Awake()
        {
            base.Awake();

            contrl = GetComponent<global::IxmeNo.NpcMapBlockContrl>();

            frameSpace = 5;
        }

        protected override bool IsRunState()
        {
            if (contrl.IsInit)
            {
                return false;
            }

            return base.IsRunState();
        }
    }
}
