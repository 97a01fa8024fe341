using Melvitor.UnityRex;
using Melvitor;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shrinks the assigned button while the primary pointer is pressed anywhere on screen and restores
/// unit scale on release.
/// </summary>
public class BtnTouchAction : RexBehaviour
{

	public Button btn;

	public float speed = 5f;
	
	// Start is called before the first frame update
	void Start()
    {
        
    }
    
    private bool isDown;

	// Update is called once per frame
	void Update()
    {
        if (Input.GetMouseButtonDown(0))
		{
			isDown = true;
			Vector2 scale = new Vector2(btn.transform.localScale.x - speed * Time.deltaTime, btn.transform.localScale.y - speed * Time.deltaTime);
			btn.transform.localScale = scale;
		}

		if (Input.GetMouseButtonUp(0) && isDown)
		{
			isDown = false;
			btn.transform.localScale = new Vector2(1f, 1f);
		}
	}
}
