/*
 * Shows one DLC as an on/off toggle that refuses to stay on while the DLC is not owned. Init and
 * RefreshAvailability set the owned flag, and OnToggle reacts to a click by forcing an unowned
 * toggle back off, calling the unavailable callback and then reporting the resulting state.
 * Refresh draws the visuals from the owned flag and the requested state.
 */
using System;
using Common;
using UnityEngine;
using UnityEngine.UI;

public class DLCToggle : MonoBehaviour
{
    [SerializeField]
    DLCEnum dlcType;
    Action onUnavailableClicked;
    Action<bool> onChangeCallback;

    [SerializeField]
    Toggle toggle;
    bool available = true;

    [SerializeField]
    Image checkmark;
    [SerializeField]
    Image locked;
    [SerializeField]
    Image glow;
    [SerializeField]
    Image icon;

    /// <summary>
    /// Initializes the toggle, to be called once on setup.
    /// </summary>
    public void Init(bool owned, bool enabled, Action unavailableCallback = null, Action<bool> changeCallback = null)
    {
        available = owned;

        // An unowned DLC always starts off, whatever enabled says.
        this.toggle.isOn = owned && enabled;
        this.Refresh(toggle.isOn);
        // Callbacks are stored after the initial state is set, so Init itself never invokes them.
        this.onUnavailableClicked = unavailableCallback;
        this.onChangeCallback = changeCallback;
    }

    /// <summary>
    /// Refresh the available state.
    /// </summary>
    public void RefreshAvailability(bool owned)
    {
        this.available = owned;
        // The current isOn is kept, so losing ownership while on leaves the toggle on; IsEnabled
        // still reports false then.
        this.Refresh(toggle.isOn);
    }

    public void OnToggle(bool value)
    {
        if(value)
        {
            if(!this.available)
            {
                this.toggle.isOn = false;
                if(onUnavailableClicked != null)
                {
                    onUnavailableClicked();
                }
            }
            else
            {
                this.Refresh(true);
            }
        }
        else
        {
            this.Refresh(false);
        }
        // This reports the toggle's actual state, so a locked click that was forced off
        // reports false to this callback.
        if(this.onChangeCallback != null)
        {
            // Reached for both branches, so turning off also notifies.
            this.onChangeCallback(this.toggle.isOn);
        }
    }

    void Refresh(bool enabled)
    {
        this.locked.enabled = !this.available;
        // Half-alpha white dims the icon while locked.
        this.icon.color = (this.available) ? Color.white : new Color(1.0f, 1.0f, 1.0f, 0.5f);
        this.checkmark.enabled = enabled;
        this.glow.enabled = enabled;
    }

    public bool IsEnabled()
    {
        // Both flags are required, since a toggle can stay on after availability is lost.
        return this.toggle.isOn && this.available;
    }
}
