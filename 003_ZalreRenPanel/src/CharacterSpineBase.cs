/*
 * Keeps a character made of two Spine skeletons, spine and spine_bm, in step. SetDir shows one
 * mesh renderer and hides the other according to direction. SetSpeed switches both skeletons to
 * walk or stand after a short delay. Subclasses assign the two skeletons.
 */
using System.Collections;
using UnityEngine;

public class CharacterSpineBase : MonoBehaviour
{
    protected Spine.Unity.SkeletonAnimation spine;
    protected Spine.Unity.SkeletonAnimation spine_bm;

    protected float _speed;
    
    protected bool _isNotSpine;
    public bool isNotSpine { get => _isNotSpine; set => _isNotSpine = value; }

    protected Vector3Int _dir = Vector3Int.zero;
    Vector3 VecLeft = new Vector3(-1, 1, 1);
    Vector3 VecRight = new Vector3(1, 1, 1);
    //从左面还是右面
    public void SetDir(Vector3Int dir)
    {
        // Repeating the current direction changes nothing. _dir starts at zero, so the first
        // non-zero direction is applied.
        if (_dir.Equals(dir))
        {
            return;
        }


        if (spine != null)
        {
            // Left or down shows the main skeleton; right, up or any other value hides it.
            spine.GetComponent<MeshRenderer>().enabled = dir.Equals(Vector3Int.left) || dir.Equals(Vector3Int.down);
        }

        if (spine_bm != null)
        {
            spine_bm.GetComponent<MeshRenderer>().enabled = !spine.GetComponent<MeshRenderer>().enabled;
        }

        _dir = dir;
    }

    //设置速度
    public void SetSpeed(float speed)
    {
        _speed = speed;

        if (gameObject.activeInHierarchy == true)
        {
            StartCoroutine("ChangedSpeed");
        }
        else
        {
            StopCoroutine("ChangedSpeed");
        }

    }
    
    IEnumerator ChangedSpeed()
    {
        // Speed is read after the 0.1 s wait, so when several calls land within it, the last
        // stored speed decides the animation.
        yield return new WaitForSeconds(0.1f);
        if (_speed > 0)
        {
            if (spine != null)
            {
                spine.AnimationName = "walk";
            }
            if (spine_bm != null)
            {
                spine_bm.AnimationName = "walk";
            }
        }
        else
        {
            if (spine != null)
            {
                spine.AnimationName = "stand";
            }
            if (spine_bm != null)
            {
                spine_bm.AnimationName = "stand";
            }
        }
    }

}
