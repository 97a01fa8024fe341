/*
 * Untyped and typed interfaces for objects given an entity through StartEntity and released with
 * StopEntity.
 */
namespace Melvitor.EntitySystem;

public interface ISetEntity
{
    void StartEntity(Entity entity);
    void StopEntity();
}

public interface ISetEntity<TEntity>
    where TEntity : Entity
{
    void StartEntity(TEntity entity);
    void StopEntity();
}
