/*
 * A never-ending coroutine started in Start counts frame time and, each time the count passes 1.5,
 * resets it and runs the half-second crown effect. The effect reads and writes ImageCrown's
 * transform every frame, so ImageCrown must be assigned before Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
/// <summary>
/// Periodically spins the crown image one full turn while it grows and shrinks back.
/// </summary>
public class ButtonVip : MonoBehaviour
{

    public Image ImageCrown;

    float ElapsedTime = 0;
    // Start is called before the first frame update
    private void Start()
    {
        this.StartCoroutine(StarAnim());
    }

    // Update is called once per frame
    private void Update()
    {


    }

    IEnumerator StarAnim()
    {
        while (true)
        {
            if (ElapsedTime > 1.5)
            {
                ElapsedTime = 0;
                this.StartCoroutine(rotateAndScaleImageEffect(ImageCrown.gameObject));
            }
            // Real frame time, so effects start about every 1.5 seconds and, lasting 0.5, do not
            // overlap.
            ElapsedTime += Time.deltaTime;
            yield return null;
        }
    }

    IEnumerator rotateAndScaleImageEffect(GameObject obj)
    {
        float duration = 0.5f;
        float startRotation = obj.transform.eulerAngles.z;
        float endRotation = startRotation + 360.0f;
        float t = 0.0f;
        Vector3 startScale = obj.transform.localScale;
        Vector3 endScale = new Vector3(2f, 2f, 2f);
        while (t < duration)
        {
            t += Time.deltaTime;
            // Modulo keeps z in 0 to 360; on the last frame the clamped lerp gives start + 360,
            // returning z to its starting angle.
            float zRotation = Mathf.Lerp(startRotation, endRotation, t / duration) % 360.0f;
            Vector3 finalScale = Vector3.Lerp(startScale, endScale, t / duration);
            // From unit scale this is reached at about t = 0.25; the lerp then restarts from the
            // current scale toward 1 and ends exactly at 1.
            if (finalScale.x >= 1.5f)
            {
                startScale = obj.transform.localScale;
                endScale = new Vector3(1f, 1f, 1f);
            }
            obj.transform.eulerAngles = new Vector3(obj.transform.eulerAngles.x, obj.transform.eulerAngles.y, zRotation);
            obj.transform.localScale = finalScale;
            yield return null;
        }
    }

}
