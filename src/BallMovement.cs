/*
 * On-screen buttons choose a number, and this object is moved onto the ballPlaceParent child named
 * with that number and then shown.
 */
using UnityEngine;

public class BallMovement : MonoBehaviour {
    public Transform ballPlaceParent;
    int num;

     void Start()
    {
        
    }


     void Update()
    {
    }
    void OnGUI()
    {

        if (GUI.Button(new Rect(100, 100, 100, 40), "Tets 10"))
        {
            OnWinningNumber(26);
        }

        if (GUI.Button(new Rect(100, 200, 100, 40), "Tets 0"))
        { 
            OnWinningNumber(3);
        }

        
    }
    void OnWinningNumber(int winNumber)
    {
         transform.parent = ballPlaceParent.Find(winNumber.ToString());
        // Zero local position centres the object on its new parent slot.
        transform.localPosition = Vector3.zero;
        this.gameObject.SetActive(true);
    }
}
