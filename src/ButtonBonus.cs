/*
 * On Start, a never-ending coroutine shows the star and counts time; each time the count passes 2
 * it resets and launches a half-second coroutine that turns the star once about z while it grows
 * toward 2 and then shrinks to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
public class ButtonBonus : MonoBehaviour
{
    public Image ImageStar;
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
        ImageStar.gameObject.SetActive(true);
        while (true)
        {
            if (ElapsedTime > 2)
            {
                ElapsedTime = 0;
                this.StartCoroutine(rotateAndScaleImageEffect(ImageStar.gameObject));
            }
            // Adds the fixed timestep once per rendered frame, so the 2 seconds are counted as
            // frames times Time.fixedDeltaTime.
            ElapsedTime += Time.fixedDeltaTime;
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
            float zRotation = Mathf.Lerp(startRotation, endRotation, t / duration) % 360.0f;
            Vector3 finalScale = Vector3.Lerp(startScale, endScale, t / duration);
            // From unit scale this hits 1.5 at about t = 0.25; the target flips to 1 and the
            // clamped lerp ends exactly at 1.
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
