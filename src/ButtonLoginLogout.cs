using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Placeholder with no behaviour; both lifecycle methods are empty.
/// </summary>
public class ButtonLoginLogout : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {

    }

    // Update is called once per frame
    private void Update()
    {
               
    }
}
