/*
 * Loops a hint arrow. Each cycle waits 0.8 s, fades the arrow in over 0.1 s, then moves it from
 * its starting position to m_destination over 1.8 s while fading it, and finally resets it. Update
 * starts a cycle whenever none is running, and m_isAnimating guards against starting two.
 */
using UnityEngine;
using System.Collections;

public class UnlockChoiceArrowAnimation : MonoBehaviour
{
    #region Declarations
    private const float ANIMATION_TIME = 1.8f;
    private const float WAIT_TIME = 0.8f;
    private const float ARROW_APPEAR_TIME = 0.1f;

    [SerializeField]
    public Transform m_destination;

    private CanvasRenderer m_renderer;
    private Vector3 m_startingPosition;

    private bool m_isAnimating;

    #endregion

    #region Init
    private void Start()
    {
        m_renderer = GetComponent<CanvasRenderer>();
        // World position captured once; every cycle end and every disable resets the arrow to it.
        m_startingPosition = transform.position;
        m_isAnimating = false;
    }
    #endregion

    #region Main
    private void Update()
    {
        if (!m_isAnimating)
        {
            StartCoroutine(AnimateArrow());
            m_isAnimating = true;
        }
    }

    private void OnDisable()
    {
        // Disabling stops the running coroutine, so put the arrow back and let Update restart it.
        if (m_renderer != null)
        {
            m_renderer.SetAlpha(0f);
            transform.position = m_startingPosition;
        }
        m_isAnimating = false;
    }

    private IEnumerator AnimateArrow()
    {
        yield return new WaitForSeconds(WAIT_TIME);
        float startTime = Time.time;
        while (Time.time - startTime <= ARROW_APPEAR_TIME)
        {
            float timeValue = (Time.time - startTime) / ARROW_APPEAR_TIME;
            m_renderer.SetAlpha(Mathf.Lerp(0f, 1f, timeValue));
            yield return null;
        }

        startTime = Time.time;
        while (Time.time - startTime <= ANIMATION_TIME)
        {
            float timeValue = (Time.time - startTime) / ANIMATION_TIME;
            transform.position = Vector3.Lerp(m_startingPosition, m_destination.position, timeValue);
            // Alpha runs from 1 to -0.8, crossing zero at t = 1/1.8 ≈ 0.56, about 1 s into the 1.8
            // s move.
            m_renderer.SetAlpha(Mathf.Lerp(1f, -0.8f, timeValue));
            yield return null;
        }

        m_renderer.SetAlpha(0f);
        transform.position = m_startingPosition;
        // Clearing the flag lets the next Update start another cycle, which makes the animation
        // repeat.
        m_isAnimating = false;
    }
    #endregion
}
