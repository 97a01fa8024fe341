/*
 * Shows the parent CollectContrl's icon group while a collider tagged TargetCamera overlaps this
 * trigger, and hides it at start and on exit. The controller is looked up lazily from the parent
 * in each callback, so the trigger still works if Start ran before the parent had one; every step
 * is skipped while no controller is found.
 */
using UnityEngine;

/// <summary>
/// Npc采集物进入显示图标范围判定
/// </summary>
public class CollectShowCollider : MonoBehaviour
{
    private CollectContrl contrl;
    private void Start()
    {
        if (contrl == null)
        {
            contrl = transform.parent.GetComponent<CollectContrl>();
        }
        if (contrl != null)
        {
            contrl.IconGp.SetActive(false);
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (contrl == null)
        {
            contrl = transform.parent.GetComponent<CollectContrl>();
        }
        if (collision.gameObject.tag == "TargetCamera" && contrl != null)
        {
            contrl.IconGp.SetActive(true);
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (contrl == null)
        {
            contrl = transform.parent.GetComponent<CollectContrl>();
        }
        if (collision.gameObject.tag == "TargetCamera" && contrl != null)
        {
            contrl.IconGp.SetActive(false);
        }
    }
}
