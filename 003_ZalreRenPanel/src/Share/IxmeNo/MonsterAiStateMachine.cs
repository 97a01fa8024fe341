/*
 * Monster state machine. It caches the monster controller in Awake and sets frameSpace to 3. While
 * the controller reports IsInit it refuses to run states; otherwise it defers to the base check.
 */
using UnityEngine;

namespace Share.IxmeNo
{
    /// <summary>
    /// 敌人状态
    /// </summary>
    public class MonsterAiStateMachine : AiStateMachine
    {
        private global::IxmeNo.MonsterMapBlockContrl monster;

        protected override void Awake()
        {
            base.Awake();

            monster = GetComponent<global::IxmeNo.MonsterMapBlockContrl>();

            frameSpace = 3;
        }

        protected override bool IsRunState()
        {
            if (monster.IsInit)
            {
                return false;
            }

            return base.IsRunState();
        }
        
    }
}
