/*
 * Shows the parent NpcMapBlockContrl's icon group while a TargetCamera-tagged collider overlaps
 * this trigger, and hides it at start and on exit; the controller is found lazily from the parent.
 */
using UnityEngine;
using IxmeNo;
/// <summary>
/// Npc进入显示图标范围判定
/// </summary>
public class NpcShowCollider : MonoBehaviour
{
    private NpcMapBlockContrl contrl;
    private void Start()
    {
        if(contrl == null)
		{
			contrl = transform.parent.GetComponent<NpcMapBlockContrl>();
		}
		if(contrl != null)
		{
			contrl.IconGp.SetActive(false);
		}
    }

	void OnTriggerEnter2D(Collider2D collision)
	{
		if(contrl == null)
		{
			contrl = transform.parent.GetComponent<NpcMapBlockContrl>();
		}
		if(collision.gameObject.tag == "TargetCamera" && contrl != null)
		{
			contrl.IconGp.SetActive(true);
			// Entering also sets the NPC spine speed to 0; exiting only hides the icon and leaves
			// the speed unchanged.
			contrl.characterSpine.SetSpeed(0);
		}
	}

	void OnTriggerExit2D(Collider2D collision)
	{
		if(contrl == null)
		{
			contrl = transform.parent.GetComponent<NpcMapBlockContrl>();
		}
		if(collision.gameObject.tag == "TargetCamera" && contrl != null)
		{
			contrl.IconGp.SetActive(false);
		}
	}
}
