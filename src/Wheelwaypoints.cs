using UnityEngine;

/// <summary>
/// Holds the wheel path transforms behind a static handle that is only set once Start has run.
/// </summary>
public class Wheelwaypoints : MonoBehaviour
{
    public static Wheelwaypoints instance;

    public Transform[] wheelpath;

	// Use this for initialization
	void Start ()
    {
        instance = this;
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
