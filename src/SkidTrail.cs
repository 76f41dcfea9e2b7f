/*
 * Fades out and destroys a skid mark once it has no parent. Every second it checks for a null
 * parent. When it finds one, it waits persistTime, lowers the material's alpha to zero over
 * fadeDuration, and then destroys the object.
 */
using System.Collections;
using UnityEngine;

public class SkidTrail : MonoBehaviour
{
   private System.Collections.IEnumerator Start()
   {
          for (;;)
          {
              yield return new WaitForSeconds(1f);
              if (this.transform.parent == null)
              {
                  Color startCol = GetComponent<Renderer>().material.color;
                  yield return new WaitForSeconds(this.persistTime);
                  float t = Time.time;
                  while (Time.time < t + this.fadeDuration)
                  {
                      float i = Mathf.InverseLerp(t, t + this.fadeDuration, Time.time);
                      // The multiply scales only the alpha: halfway through the fade, a starting
                      // alpha of 0.8 becomes 0.4.
                      GetComponent<Renderer>().material.color = startCol * new Color(1f, 1f, 1f, 1f - i);
                      yield return null;
                  }
                  Destroy(base.gameObject);
              }
          }
   }

	[SerializeField]
	private float persistTime;
	[SerializeField]
	private float fadeDuration;
	private float startAlpha;
}
