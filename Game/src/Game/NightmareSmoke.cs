/*
 * Rocks the object about the Z axis forever. Each cycle turns linearly from zero to the modifier
 * angle and back, then starts the next cycle with the angle negated, so swings alternate between
 * +8 and −8 degrees.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace Game
{
    public class NightmareSmoke : MonoBehaviour
    {

        void Start ()
        {
            StartCoroutine(MoveSmoke());
        }

        IEnumerator MoveSmoke (float modifier = 8f)
        {
            // rotate from no rotation to the modifier angle
            var startRot = new Vector3(0f, 0f, 0f);
            var endRot = new Vector3(0f, 0f, modifier);

            // One random duration of 0.5 to 2 seconds serves both legs, so each swing takes as
            // long to return as to go out.
            var animTime = Random.Range(0.5f, 2f);
            var timeValue = 0f;

            // from start go to end
            var startTime = Time.time;
            while (Time.time - startTime <= animTime)
            {
                timeValue = (Time.time - startTime) / animTime;
                transform.eulerAngles = Vector3.Lerp(startRot, endRot, timeValue);

                yield return null;
            }

            startTime = Time.time;
            while (Time.time - startTime <= animTime)
            {
                timeValue = (Time.time - startTime) / animTime;
                transform.eulerAngles = Vector3.Lerp(endRot, startRot, timeValue);

                yield return null;
            }

            // ensure it's restarted at the start position
            transform.eulerAngles = startRot;
            StartCoroutine(MoveSmoke(-modifier));
        }

    }
}
