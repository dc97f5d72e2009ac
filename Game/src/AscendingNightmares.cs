/*
 * Releases decorative images that rise from this object's position, swaying, until they leave the
 * screen. Instances in m_nightmares are pooled. Update launches a flight every 0.4 to 0.7 seconds
 * with the first inactive instance, and creates a new one only when all are in flight. Each flight
 * picks a random sprite, heading and sway, scaled by screen height, and deactivates the instance
 * at the screen edge so it returns to the pool. Elapsed time goes through AnimationSpeedManager,
 * so holding to speed up animations also speeds up the flights.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ResourceManagement;
using Common.CameraManagement;
using Common.MultiResolution;

public class AscendingNightmares : MonoBehaviour 
{
    private List<Transform> m_nightmares;
    private float m_waitTime;

    private void Awake()
    {
            m_nightmares = new List<Transform>();
            // The first flight launches after one second.
            m_waitTime = 1f;
    }

    private void Start()
    {
        // The object moves up to its grandparent and then one sibling index earlier. After
        // SetParent it is the last child, so this places it just before the previous last sibling
        // in draw order.
        this.transform.SetParent(this.transform.parent.parent);
        this.transform.SetSiblingIndex(this.transform.GetSiblingIndex() - 1);
        CreateFlyingNightmare();
    }

    private void Update()
    {
        if (m_waitTime <= 0f)
        {
            StartCoroutine(NightmareFlight(GetAvailableNightmare()));
            m_waitTime = Random.Range(0.4f, 0.7f);
        }
        else m_waitTime -= Time.deltaTime;
    }

	private Transform CreateFlyingNightmare()
	{
        Transform nightmare = Instantiate(ResourcesManager.Instance.GetPrefabByName("FlyingNightmare")).transform;
		nightmare.name = "FlyingNightmare";
        nightmare.SetParent(this.transform, false);
        nightmare.position = new Vector3(0f, 0f, 0f);
        nightmare.gameObject.SetActive(false);
        m_nightmares.Add(nightmare);
        return nightmare;
	}

    private Transform GetAvailableNightmare()
    {
        foreach(Transform nightmare in m_nightmares)
        {
            if (!nightmare.gameObject.activeSelf)
            {
                return nightmare;
            }
        }
        return CreateFlyingNightmare();
    }
        
        private IEnumerator NightmareFlight(Transform nightmare)
        {
        // Random.Range with int arguments excludes the maximum, so sprites 1 to 4 are used.
        SetNightmareImage(nightmare, Random.Range(1, 5));
        nightmare.position = nightmare.parent.position;
        Vector2 range;
        if (Random.value > 0.5f)
        {
            range = MultiResolutionConstants.FirstRandomRange;
        }
        else
        {
            range = MultiResolutionConstants.SecondRandomRange;
        }
        float angle = Random.Range(range.x, range.y);
                nightmare.eulerAngles = new Vector3(0f, 0f, angle);
                nightmare.gameObject.SetActive(true);
        // Speeds and sway are relative to a 1500-unit screen height; for example, a height of 3000
        // doubles them.
        float screenSizeModifier = Common.DeviceInfo.Instance.ScreenSize.y/1500;
        // The sign is random, so half the flights start swaying the other way.
        float amplitude = Random.Range(0.25f, 0.45f) * (Random.value > 0.5f ? 1 : -1) * screenSizeModifier;
        float translationSpeed = Random.Range(2f, 3.5f) * screenSizeModifier;
        float rotationSpeed = Random.Range(0.6f, 1.1f) * screenSizeModifier;
        float startTime = Time.time;
        // The flight ends once the world position leaves the rectangle from (0,0) to ScreenSize.
        while (nightmare.position.y <= Common.DeviceInfo.Instance.ScreenSize.y && nightmare.position.y >= 0 && nightmare.position.x <= Common.DeviceInfo.Instance.ScreenSize.x && nightmare.position.x >= 0)
        {
            float timeValue = AnimationSpeedManager.GetModifiedTime(Time.time-startTime);
            // Lerp clamps its factor at 1, so the per-frame step ramps from 0 to translationSpeed
            // over the first modified second and then stays constant.
            float speed = Mathf.Lerp(0, translationSpeed, timeValue);
                    // Translate works in local space, so the image moves along its own rotated up
                    // axis and the Rotate below bends its path.
                    nightmare.Translate(0f, speed, 0f);
            nightmare.Rotate(0f, 0f, amplitude * Mathf.Cos(timeValue * rotationSpeed));
            yield return null;
        }
                nightmare.gameObject.SetActive(false);
        }

    private void SetNightmareImage(Transform nightmare, int index)
    {
        nightmare.GetComponent<Image>().sprite = ResourcesManager.Instance.GetSpriteByName("FlyingNightmare" + index);
    }
}
