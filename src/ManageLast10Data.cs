/*
 * Writes recent results into the Text components of this object's children, one result per child.
 * Results above 9 are reduced by 10 as the wheel does.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManageLast10Data : MonoBehaviour
{

    public static ManageLast10Data mManageLast10Data;

    private void OnEnable()
    {
        mManageLast10Data = this;
    }
    // Use this for initialization
    void Start()
    {
        Debug.Log("chld " + this.transform.childCount);
        // Random digits 1 to 9 are shown first and then immediately replaced by the stored
        // results.
        for (int i = 0; i < this.transform.childCount; i++)
        {
            this.transform.GetChild(i).gameObject.GetComponent<Text>().text = "" + UnityEngine.Random.Range(1, 10);
        }
        ShowlastData(GameModel.LastTenNumbers);
    }

    /// <summary>
    /// lastNumb must have at least as many entries as there are children; e.g. 17 shows as 7.
    /// </summary>
    public void ShowlastData(int[] lastNumb)
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            int _lastNumb = 0;
            if (lastNumb[i] > 9)
            {
                _lastNumb = lastNumb[i] - 10;
            }
            else
            {
                _lastNumb = lastNumb[i];
            }
            this.transform.GetChild(i).gameObject.GetComponent<Text>().text = "" + _lastNumb;
        }
    }

    void Update()
    {

    }
}
