/*
 * Plain mutable data holder pairing a resource key string with an integer count.
 */
using Melvitor.Synchonizing;

namespace ZalreRen
{
    public class EffectResInfo
    {
        public string ResKey;
        public int ResCount;
    }
}
