/*
 * Shows a strip of recent results. Each of five stored strings is split into digits, 15 at most,
 * and each group of three digits sets three sprites on one row child. The object needs five row
 * children, each with three Image children.
 */
using UnityEngine;
using UnityEngine.UI;
public class LastWinningNumber : MonoBehaviour
{

    public static LastWinningNumber mLastWinningNumber;
    public Sprite[] Last5DataImage;
    private void OnEnable()
    {
        mLastWinningNumber = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        AssignLastFiveData(GameModel.LastWinningNumbrs);
    }
    public void AssignLastFiveData(string[] last5data)
    {
        for (int a = 0; a < last5data.Length; a++)
        {
            Debug.Log("Last 10 data " + last5data[a]);
        }
        int[] Numberoflastdata= new int[15];
        try
        {
            int b = 0;
            // Reads entries from index 4 down to 0, so element 4 fills the first row; fewer than
            // five entries or a non-digit character throws.
            for (int a = 4; a >= 0; a--)
            {
                string tempData = last5data[a];
                for (int c = 0; c < tempData.Length; c++)
                {
                    Numberoflastdata[b] = int.Parse(tempData[c] + string.Empty);
                    b++;
                }
            }
        }
        catch(System.Exception e)
        {
            Debug.Log("Exception");
            // Any failure while parsing falls back to this fixed 15-digit pattern.
            Numberoflastdata= new int[15] { 3, 3, 3, 4, 5, 3, 1, 2, 3, 5, 3, 2, 1, 3, 3 };

        }
        DrawLastFiveData(Numberoflastdata);
    }
    private void DrawLastFiveData(int[] L5data)
    {
        // Each three digits enable one row, and the remaining rows are hidden.
        if (L5data.Length < 15)
        {
            for (int a = 0; a < 5; a++)
            {
                if (a < L5data.Length / 3)
                {
                    transform.GetChild(a).gameObject.SetActive(true);
                }
                else
                {
                    transform.GetChild(a).gameObject.SetActive(false);
                }
            }
            AssignImages(L5data);
        }
        else
        {
            for (int a = 0; a < 5; a++)
            {
                transform.GetChild(a).gameObject.SetActive(true);
            }
            AssignImages(L5data);
        }
    }
    private void AssignImages(int[] Numberoflastdata)
    {
        try
        {
            int imageIndex = 0;
            for (int a = 0; a < Numberoflastdata.Length / 3; a++)
            {
                for (int b = 0; b < 3; b++)
                {
                    // Digit d uses sprite d - 1, so digits must run from 1 to the sprite count. A
                    // 0, including slots left unfilled, throws, and the catch stops the remaining
                    // assignments.
                    transform.GetChild(a).GetChild(b).GetComponent<Image>().sprite = Last5DataImage[Numberoflastdata[imageIndex] - 1];
                    imageIndex++;
                }
            }
        }
        catch(System.Exception e)
        {
            Debug.Log("Exception in AssignImages");
        }
    }

}
