/*
 * Groups entities by a key computed from their TValue value, keeping a key-to-entities multi-map
 * in step with value add, remove and replace notifications. Null keys are never stored. On
 * replace, the entity moves from its old key to its new one. On entity destruction, it is removed
 * from every key instead of the old key being computed again.
 */
using Melvitor.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melvitor.EntitySystem
{
    public class IndexLogic<TValue, TIndex> : EntityLogic<TValue>
        where TValue : class, new()
    {
        private readonly Func<TValue, TIndex> _indexFunc;

        public IndexLogic(Func<TValue, TIndex> indexFunc)
        {
            _indexFunc = indexFunc ?? throw new ArgumentNullException(nameof(indexFunc));
        }

        protected override void OnValueAdded(Entity entity, TValue value)
        {
            base.OnValueAdded(entity, value);

            var index = _indexFunc.Invoke(value);
            // For a non-nullable value-type TIndex such as int, this comparison with null is
            // always true, so every key is stored.
            if (index != null)
            {
                _groups.Add(index, entity);
            }
        }

        protected override void OnValueRemoved(Entity entity, TValue oldValue, bool entityDestroying)
        {
            base.OnValueRemoved(entity, oldValue, entityDestroying);

            if (entityDestroying)
            {
                // Destruction removes the entity from every group without calling the key function
                // on the old value.
                _groups.RemoveAllValues(entity);
            }
            else
            {
                var index = _indexFunc.Invoke(oldValue);
                if (index != null)
                {
                    _groups.Remove(index, entity);
                }
            }
        }

        protected override void OnValueReplaced(Entity entity, TValue value, TValue oldValue)
        {
            base.OnValueReplaced(entity, value, oldValue);

            // Example: if the key function maps the old value to 3 and the new one to 5, the
            // entity leaves group 3 and joins group 5. If both map to 3, it is removed and then
            // added back to group 3.
            var oldIndex = _indexFunc.Invoke(oldValue);
            if (oldIndex != null)
            {
                _groups.Remove(oldIndex, entity);
            }

            var newIndex = _indexFunc.Invoke(value);
            if (newIndex != null)
            {
                _groups.Add(newIndex, entity);
            }
        }

        private readonly UniqueMultiDictionary<TIndex, Entity> _groups = new UniqueMultiDictionary<TIndex, Entity>();

        /// <summary>
        /// Returns the entities grouped under the given key, as held by the multi-map.
        /// </summary>
        public IEnumerable<Entity> this[TIndex index] => _groups[index];

        public int GetCount(TIndex index)
        {
            return _groups.GetValueCount(index);
        }

        public bool Contains(TIndex index, Entity entity) => _groups.Contains(index, entity);
    }

}
