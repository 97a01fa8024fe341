using UnityEngine;

/// <summary>
/// Holds no data and does nothing per frame.
/// </summary>
public class RoleData : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
