/*
 * Shows or hides two optional icons from the flags given to Init; an unassigned icon is skipped,
 * so either may be missing.
 */
using UnityEngine;


public class UnlockOption : MonoBehaviour
{
    #region Declarations
    [SerializeField] private GameObject chromaticChaosIcon;
    [SerializeField] private GameObject treasureKeeperIcon;
    #endregion

    #region Init
    public void Init(bool showChromaticChaos, bool showTreasureKeeper)
    {
        if(chromaticChaosIcon != null)
        {
            chromaticChaosIcon.SetActive(showChromaticChaos);
        }

        if(treasureKeeperIcon != null)
        {
            treasureKeeperIcon.SetActive(showTreasureKeeper);
        }
    }
    #endregion
}
