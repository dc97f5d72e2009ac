/*
 * Shows an integer on the UI Text attached to the same GameObject, either set directly or counted
 * up from zero with a one-second DOTween. Both animations tag their tween with an id built from
 * the GameObject's instance id. Skip kills that id with complete set to true, so the text jumps to
 * its final value at once.
 */
using UnityEngine;
using DG.Tweening;
using System;
using DG.Tweening.Core;
using UnityEngine.UI;

public class AnimatedIncreaseCounter: MonoBehaviour 
{
    const float ANIMATION_DURATION = 1f;

    public void SetText(int finalValue)
    {
        GetComponent<Text>().text = finalValue.ToString();
    }

    public void Animate(int finalValue, float delay = 0f, Action callback = null)
    {
        Text text = GetComponent<Text>();
        // The text is reset to 0 before the tween starts, so it reads 0 during any delay.
        text.text = 0.ToString();
        DOTween.To(() => 0, (newValue) => {
            text.text = newValue.ToString();
        }, finalValue, ANIMATION_DURATION)
        .SetDelay(delay).SetId(gameObject.GetInstanceID().ToString() + "AnimatedIncreaseCounter")
        .OnComplete(() => 
            {
        if(callback != null)
        {
                    callback();
        }
        });
    }

    public void AnimateTime(int finalValue, float delay = 0f) 
    {
        Text text = GetComponent<Text>();
        text.text = TimeSpan.FromSeconds(0).ToString();
        DOTween.To(() => 0, (newValue) => {
            // The tweened int is read as seconds and shown in TimeSpan's default format; for
            // example, 75 is shown as 00:01:15.
            text.text = TimeSpan.FromSeconds(newValue).ToString();
        }, finalValue, ANIMATION_DURATION).SetDelay(delay).SetId(gameObject.GetInstanceID().ToString() + "AnimatedIncreaseCounter");
    }

    public void Skip()
    {
        DOTween.Kill(gameObject.GetInstanceID().ToString() + "AnimatedIncreaseCounter", true);
    }
}
