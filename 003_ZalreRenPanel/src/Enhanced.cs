using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Declares no fields and runs nothing on Start or Update.
/// </summary>
public class Enhanced : MonoBehaviour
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
