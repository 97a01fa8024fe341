// Stand-in for DragonBones (namespace DragonBones): the armature component as a plain holder; animations end at once.
using UnityEngine;

namespace DragonBones
{

    public class UnityArmatureComponent : MonoBehaviour
    {
    }
}
