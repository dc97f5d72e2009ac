/*
 * Shows a number of up to three digits with digit sprites, and can also play a short animation
 * that moves and fades a marker before destroying its own object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

namespace Game
{
    public class Counter : MonoBehaviour
    {
        [SerializeField]
        private Transform Hundreds;
        [SerializeField]
        private Transform Tens;
        [SerializeField]
        private Transform Units;

        private int m_value;
        [SerializeField]
        public Sprite[] Numbers = new Sprite[10];
        [SerializeField]
        public Sprite[] Modifiers = new Sprite[2];

        private const float START_ALPHA_VALUE = 1.0f;
        private const float END_ALPHA_VALUE = 0f;
        private const float ANIMATION_TIME = 1.0f;

        public void SetValue(int val)
        {
            m_value = val;
            UpdateSprite();
        }

        public int GetValue()
        {
            return m_value;
        }

        private void UpdateSprite()
        {
            // Splits the value into digits; for 347, units is 7, tens is (47 - 7) / 10 = 4 and
            // hundreds is (347 - 40 - 7) / 100 = 3.
            int units = m_value % 10;
            int tens = (m_value % 100 - units) / 10;
            int hundreds = (m_value % 1000 - tens * 10 - units) / 100;

            // The hundreds and tens slots are optional and hidden when the value has no such
            // digit; values above 999 show only their last three digits.
            if (Hundreds != null)
            {
                if (m_value > 99)
                {
                    Hundreds.gameObject.SetActive(true);
                    Hundreds.GetComponent<Image>().sprite = Numbers[hundreds];
                }
                else
                {
                    Hundreds.gameObject.SetActive(false);
                }
            }
            
            if (Tens != null)
            {
                if (m_value > 9)
                {
                    Tens.gameObject.SetActive(true);
                    Tens.GetComponent<Image>().sprite = Numbers[tens];
                }
                else
                {
                    Tens.gameObject.SetActive(false);
                }
            }

            // A negative value gives a negative units digit and ends in the error log.
            if (units > -1 && units < Numbers.Length)
            {
                Units.GetComponent<Image>().sprite = Numbers[units];
            }
            else
            {
                Debug.LogError("Out of range sprite!!");
            }
        }

        /// <summary>
        /// Turns this object into the animated marker: it is moved beside originalCounter, shown at
        /// 80% of its scale and then destroyed when the animation ends.
        /// </summary>
        public void StartCounterDropAnimation(Counter originalCounter, int value, float distance)
        {
            bool isValuePositive = value > 0;

            gameObject.isStatic = false;
            name = "CounterAnimation";
            transform.SetParent(originalCounter.transform.parent);
            transform.SetAsLastSibling();
            transform.localScale = originalCounter.transform.localScale * 0.8f;
            transform.position = originalCounter.transform.position;
            
            Hundreds.gameObject.SetActive(false);
            Tens.gameObject.SetActive(true);
            Units.gameObject.SetActive(true);
            
            Image tensImage = Tens.GetComponent<Image>();
            // The tens slot shows a modifier sprite: index 1 with green for a positive value,
            // index 0 with red for zero or a negative value.
            tensImage.sprite = Modifiers[isValuePositive ? 1 : 0];
            tensImage.color = isValuePositive ? Color.green : Color.red;
            
            Image unitImage = Units.GetComponent<Image>();
            // The units slot always shows the sprite for 1, whatever the size of value.
            unitImage.sprite = Numbers[1];
            unitImage.color = isValuePositive ? Color.green : Color.red;
            
            Vector3 startPosition = transform.position;
            // Positive values rise by distance along world up; zero and negative values fall by
            // the same amount.
            Vector3 endPosition = startPosition + (isValuePositive ? new Vector3(0f, 1f, 0f) * distance : new Vector3(0f, -1f, 0f) * distance);
            StartCoroutine(AnimateCounterDrop(startPosition, endPosition));
        }

        /// <summary>
        /// Moves the marker and fades the first CanvasGroup in its children from 1 to 0 over one
        /// second, then destroys the marker.
        /// </summary>
        private IEnumerator AnimateCounterDrop(Vector3 startPosition, Vector3 endPosition)
        {
            float startTime = Time.time;
            while ((Time.time - startTime) <= ANIMATION_TIME)
            {
                float timeValue = (Time.time - startTime) / ANIMATION_TIME;
                transform.position = Vector3.Lerp(startPosition, endPosition, timeValue);
                transform.GetComponentInChildren<CanvasGroup>().alpha = Mathf.Lerp(START_ALPHA_VALUE, END_ALPHA_VALUE, timeValue);
                yield return null;
            }
            // The last frame may stop short of the end position and full transparency, so removing
            // the object is what ends the animation.
            Destroy(transform.gameObject);
        }
    }
}
