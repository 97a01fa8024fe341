/*
 * Plays a one-shot sprite flipbook on img each time the object is enabled. OnEnable calls Play,
 * which queues a coroutine that shows each sprite in SortImgs for interval seconds. The last
 * sprite stays on screen afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using Melvitor;
using UnityEngine;
using UnityEngine.UI;

public class LZ_XZ : MonoBehaviour
{
    public Image img;
    public List<Sprite> SortImgs;
    public float interval;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Play()
    {
        QueuedAction.Do(() =>
        {
            // The coroutine is started by its name string, so renaming StartSortImg breaks
            // playback.
            StartCoroutine("StartSortImg");
        });
    }

    IEnumerator StartSortImg()
    {
        for (int i = 0; i < SortImgs.Count; i++)
        {
            img.sprite = SortImgs[i];
            yield return new WaitForSeconds(interval);
        }
        yield return null;
    }

    protected void OnEnable()
    {
        Play();
    }
}
