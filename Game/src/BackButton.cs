using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lets the device's back key (Escape on a keyboard) press the button it is added to.
/// </summary>
public class BackButton : MonoBehaviour
{
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Button button = GetComponent<Button>();
            if (button != null && button.interactable)
            {
                button.onClick.Invoke();
            }
        }
    }
}
