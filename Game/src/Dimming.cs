/*
 * Pulses a UI element forever. For one second the alpha falls from 1 to 0 and, unless m_isChild is
 * set, the scale shrinks to 0.7 of its initial value. The element then stays invisible for two
 * seconds and returns to full alpha and scale over one second. After that the cycle starts again
 * at once.
 */
using UnityEngine;

public class Dimming : MonoBehaviour {

    private const float INVISIBLE_TIME = 2f;
    private const float DIMMING_TIME = 1f;

    [SerializeField]
    private bool m_isChild;

    private Transform m_transform;
    private CanvasRenderer m_renderer;

    private Vector3 m_initialScale;
    private float m_startScale;
    private float m_endScale;

    private float m_currentTime;
    private float m_startAlpha;
    private float m_endAlpha;

    private void Start() {
        this.m_transform = this.transform;
        this.m_renderer = this.m_transform.GetComponent<CanvasRenderer>();

        this.m_initialScale = this.m_transform.localScale;
        this.m_startScale = 1;
        this.m_endScale = 0.7f;

        this.m_currentTime = 0;
        this.m_startAlpha = 1;
        this.m_endAlpha = 0;
    }

    private void Update() {
        this.m_currentTime += Time.deltaTime;
        if (this.m_currentTime >= DIMMING_TIME) {
            this.SwapValues(ref this.m_startAlpha, ref this.m_endAlpha);
            this.SwapValues(ref this.m_startScale, ref this.m_endScale);

            // Worked cycle: after a fade out, startAlpha is 0, so the time restarts at -2.
            // Mathf.Lerp clamps the negative t to 0, which holds alpha 0 and scale 0.7 for two
            // seconds before the one-second fade in. After a fade in, the time restarts at 0 and
            // the fade out begins immediately.
            this.m_currentTime = (this.m_startAlpha == 0) ? -INVISIBLE_TIME : 0;
        }

        this.m_renderer.SetAlpha(Mathf.Lerp(this.m_startAlpha,
                                            this.m_endAlpha,
                                            this.m_currentTime / DIMMING_TIME));

        // When m_isChild is set, only the alpha is animated and the scale is left alone.
        if (!this.m_isChild) {
            this.m_transform.localScale = this.m_initialScale * Mathf.Lerp(this.m_startScale,
                                                                           this.m_endScale,
                                                                           this.m_currentTime / DIMMING_TIME);
        }
    }

    private void SwapValues(ref float a, ref float b) {
        float temp = a;
        a = b;
        b = temp;
    }
}
