using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ButtonSettings : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
       
    }

    // Update is called once per frame
    private void Update()
    {
        

    }


    /// <summary>
    /// Turns this object 10 degrees clockwise every frame with no end, so speed depends on frame
    /// rate.
    /// </summary>
    IEnumerator RotateSettingsButton()
    {
        while (true)
        {
            transform.Rotate(new Vector3(0, 0, -10));
            yield return null;
        }
    }
}
