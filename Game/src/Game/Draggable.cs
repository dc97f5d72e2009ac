/*
 * Base class for UI cards that follow the pointer while dragged. Begin drag saves the old parent
 * in ParentToReturnTo, lifts the card three levels up the hierarchy, and eases any tilt and tint
 * back to upright and white. Update then eases the card toward m_cursorPosition, which subclasses
 * set in OnDrag. Ending the drag, or the app pausing mid-drag, clears the flag and starts the
 * subclass's SmoothenOnEndDrag. Start must run first, because it caches the transform and the
 * speed that depends on screen size.
 */
using System.Collections;
using Common;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Game {
    public abstract class Draggable : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
        private const float SCALE_ANIMATION_TIME = 0.1f;
        private const float ROTATE_ANIMATION_TIME = 0.1f;
        private const float COLOR_ANIMATION_TIME = 0.1f;
        private const float SCALING_VALUE = 1.15f;

        protected Transform m_transform;
        protected Vector3 m_cursorPosition;
        protected float m_cardMovingSpeed;

        protected bool m_isReturning;
        protected bool m_isDragging;

        public Transform ParentToReturnTo { get; set; }

        public virtual void Start() {
            this.m_transform = this.transform;
            this.m_cursorPosition = this.m_transform.position;
            // The divisor is 2500 times the screen width to the power -0.9. For a width of 1000,
            // 1000^-0.9 is about 0.002, which gives about 5, so wider screens give smaller
            // divisors and faster movement.
            this.m_cardMovingSpeed = 2500 * Mathf.Pow(DeviceInfo.Instance.ScreenSize.x, -0.9f);
        }

        public void OnApplicationPause(bool isPause) {
            // OnEndDrag receives null here, so overrides must not depend on eventData.
            if (isPause && this.m_isDragging) {
                this.OnEndDrag(null);
            }
        }

        public virtual void Update() {
            if (this.m_isDragging && this.m_transform.position != this.m_cursorPosition) {
                // Each frame the card covers the remaining gap divided by the speed value, a fixed
                // fraction of it, so it slows as it nears the cursor; with a value of 5, a
                // 100-unit gap shrinks by 20.
                float dist = Vector3.Distance(this.m_transform.position, this.m_cursorPosition);
                this.m_transform.position = Vector3.MoveTowards(this.m_transform.position,
                                                                this.m_cursorPosition,
                                                                dist / this.m_cardMovingSpeed);
            }
        }

        public abstract void OnDrag(PointerEventData eventData);

        public virtual void OnBeginDrag(PointerEventData eventData) {
            this.ParentToReturnTo = this.m_transform.parent;
            this.m_transform.SetParent(this.m_transform.parent.parent.parent);
            // This is the z component of the quaternion, which is zero for a card with no tilt
            // about z.
            if (this.m_transform.rotation.z != 0) {
                this.StartCoroutine(this.StraightenUp());
            }
            if (this.m_transform.GetComponent<CanvasRenderer>().GetColor() != Color.white) {
                this.StartCoroutine(this.SetColorBackToWhite(this.m_transform));
            }
            this.m_isDragging = true;
        }

        public virtual void OnEndDrag(PointerEventData eventData) {
            this.StartCoroutine(this.SmoothenOnEndDrag());
            this.m_isDragging = false;
        }

        public abstract IEnumerator SmoothenOnEndDrag();

        /// <summary>
        /// The targets are absolute scales of 1.15 or 1, not values relative to the starting scale;
        /// the assignment after the loop lands exactly on the target.
        /// </summary>
        public IEnumerator ScaleAnimation(bool scalingUp) {
            var startScale = this.m_transform.localScale;
            Vector3 endScale;
            if (scalingUp) {
                endScale = new Vector3(SCALING_VALUE, SCALING_VALUE, SCALING_VALUE);
            } else {
                endScale = new Vector3(1, 1, 1);
            }
            float startTime = Time.time;
            while ((Time.time - startTime) <= SCALE_ANIMATION_TIME) {
                float timeValue = (Time.time - startTime) / SCALE_ANIMATION_TIME;
                this.m_transform.localScale = Vector3.Lerp(startScale, endScale, timeValue);
                yield return null;
            }
            this.m_transform.localScale = endScale;
        }

        public IEnumerator StraightenUp() {
            var startRot = this.m_transform.rotation;
            var endRot = Quaternion.AngleAxis(0, new Vector3(0, 0, 1));

            float startTime = Time.time;
            while ((Time.time - startTime) <= ROTATE_ANIMATION_TIME) {
                float timeValue = (Time.time - startTime) / ROTATE_ANIMATION_TIME;
                this.m_transform.rotation = Quaternion.Lerp(startRot, endRot, timeValue);
                yield return null;
            }
            this.m_transform.rotation = endRot;
        }

        public IEnumerator SetColorBackToWhite(Transform element) {
            CanvasRenderer canvasRenderer = element.GetComponent<CanvasRenderer>();
            Color startColor = canvasRenderer.GetColor();
            float startTime = Time.time;
            while ((Time.time - startTime) <= COLOR_ANIMATION_TIME) {
                float timeValue = (Time.time - startTime) / COLOR_ANIMATION_TIME;
                canvasRenderer.SetColor(Color.Lerp(startColor, Color.white, timeValue));
                yield return null;
            }
            canvasRenderer.SetColor(Color.white);
        }
    }
}
