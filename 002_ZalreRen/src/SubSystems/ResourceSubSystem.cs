/*
 * On awake, registers three providers: one producer that loads and instantiates a prefab by
 * Resources path, one that loads and copies a sprite, and an assembler that answers every
 * IHealthBar request with the shared EmptyHealthBar.Empty instance.
 */
using Melvitor.UnityRex;
using Melvitor.Rex.Mapping;
using UnityEngine;

namespace ZalreRen.SubSystems
{
    public class ResourceSubSystem : RexSubSystem
    {
        protected override void OnSystemAwake()
        {
            base.OnSystemAwake();

            ProvideProducer( name => this.LoadResource(name),null);
            ProvideProducer(name => this.LoadIcon(name), null);
            ProvideAssembler(new RexAssembleDelegate<IHealthBar>((target, name) => EmptyHealthBar.Empty));
        }

        private GameObject LoadResource(string name)
        {
            var obj = Resources.Load<GameObject>(name);

            if (obj != null)
            {
                // Instantiate returns a new scene copy, so each call gives a fresh object while
                // the loaded asset stays untouched; a missing path gives null.
                return UnityEngine.Object.Instantiate(obj);
            }
            return null;
        }
        private Sprite LoadIcon(string name) 
        {
            var obj = Resources.Load(name, typeof(Sprite));

            if (obj != null)
            {
               return Sprite.Instantiate(obj) as Sprite;
            }
            return null; 
        }

    }
}
