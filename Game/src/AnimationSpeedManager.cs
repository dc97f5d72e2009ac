/*
 * Holds a global multiplier that animation code applies to elapsed time through GetModifiedTime.
 * Init must run first: it registers the singleton and derives the regular modifier from the stored
 * speed preference. Every GetModifiedTime call marks animations as ongoing for that frame.
 * LateUpdate then switches to the fast modifier while the left mouse button is held during
 * animations, and clears the mark.
 */
using UnityEngine;

public class AnimationSpeedManager : MonoBehaviour 
{
    public static AnimationSpeedManager Instance;
    float animationSpeedModifierRegular;
    const float ANIMATION_SPEED_MODIFIER_SPEED_UP = 0.1f;

    const float REGULAR_ANIMATION_SPEED_MIN_MODIFIER = 1f;
    const float REGULAR_ANIMATION_SPEED_MAX_MODIFIER = 0.5f;
    bool isSpeededUp;
    bool animationsOngoing;

    public float CurrentModifier { get { return currentModifier; } }
    /// <summary>
    /// This default applies until Init replaces it with the preference-derived value.
    /// </summary>
    float currentModifier = 0.7f;

    public static float GetModifiedTime(float time)
    {
        if (Instance == null)
        {
            Debug.LogWarning("No instance of AnimationSpeedManager found");
            return time;
        }
        Instance.animationsOngoing = true;
        return time * Instance.CurrentModifier;
    }

    public void SetAnimationSpeed(float speedSetting)
    {
        // Linear blend from 1 at setting 0 to 0.5 at setting 1; for example, a setting of 0.4
        // gives 1*0.6 + 0.5*0.4 = 0.8.
        animationSpeedModifierRegular = REGULAR_ANIMATION_SPEED_MIN_MODIFIER * (1 - speedSetting) + REGULAR_ANIMATION_SPEED_MAX_MODIFIER * speedSetting;
    }

    public void Init()
    {
        Instance = this;
        SetAnimationSpeed(Common.UserPreferences.GetAnimationSpeed());
        currentModifier = animationSpeedModifierRegular;
    }

    void LateUpdate()
    {
        HandleSpeedUp();
    }

    void HandleSpeedUp()
    {
        if (animationsOngoing)
        {
            if (Input.GetMouseButton(0))
            {
                isSpeededUp = true;
            }

            // isSpeededUp is cleared only on a frame with no GetModifiedTime calls, so speed-up
            // lasts through a whole run of animations. currentModifier is left unchanged on idle
            // frames.
            currentModifier = (isSpeededUp) ? ANIMATION_SPEED_MODIFIER_SPEED_UP : animationSpeedModifierRegular;
        }
        else
        {
            isSpeededUp = false;
        }

        animationsOngoing = false;
    }
}
