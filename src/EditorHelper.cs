/*
 * Resizes every active Image whose sprite is s to a 38 by 23 size delta, in one pass each time
 * Function is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class EditorHelper : MonoBehaviour {

    public Sprite s;

    public string function = "Function";

    public void Function() {
        var images = FindObjectsOfType<Image>();
        for (int i = 0; i < images.Length; i++) {
            if (images[i].sprite == s) {
                images[i].GetComponent<RectTransform>().sizeDelta = new Vector2(38, 23);
            }
        }
    }

}
