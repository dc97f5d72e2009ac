using System.Collections.Generic;
using Game;
using Game.GameCommon;
using Logic;
using UnityEngine;

/// <summary>
/// The seven slots of the hand on the table, the children of the "Hand" object, each with a
/// DropZone: slots 0-4 hold the regular cards, 5-6 the treasures.
/// </summary>
public class HandSlots : MonoBehaviour
{
    /// <summary>
    /// Standard: the regular slots 0-4 (Hand is the same); Treasure: slots 5-6.
    /// </summary>
    public enum SlotType
    {
        Standard,
        Treasure,
        Hand = Standard
    }

    private List<DropZone> m_slots;

    /// <summary>
    /// The slots in sibling order, gathered from the children on first use.
    /// </summary>
    public List<DropZone> Slots
    {
        get
        {
            if (m_slots == null)
            {
                m_slots = new List<DropZone>();
                foreach (Transform child in transform)
                {
                    m_slots.Add(child.GetComponent<DropZone>());
                }
            }
            return m_slots;
        }
    }

    public List<Transform> GetSlotTransforms(SlotType slotType)
    {
        int begin = slotType == SlotType.Treasure ? Hand.MAX_STANDARD_HAND_SIZE : 0;
        int end = slotType == SlotType.Treasure ? Hand.MAX_TOTAL_HAND_SIZE : Hand.MAX_STANDARD_HAND_SIZE;

        List<Transform> slots = new List<Transform>();
        for (int i = begin; i < end && i < Slots.Count; ++i)
        {
            slots.Add(Slots[i].transform);
        }
        return slots;
    }

    /// <summary>
    /// The first slot of that kind holding no card, or null when all hold one.
    /// </summary>
    public Transform GetEmptyHandSlot(SlotType slotType)
    {
        foreach (Transform slot in GetSlotTransforms(slotType))
        {
            if (GetCardIn(slot) == null)
            {
                return slot;
            }
        }
        return null;
    }

    /// <summary>
    /// The card with this id in any slot, or null.
    /// </summary>
    public Transform GetCard(CardId cardId)
    {
        foreach (DropZone slot in Slots)
        {
            CardIdentity identity = GetCardIn(slot.transform);
            if (identity != null && identity.Identity == cardId)
            {
                return identity.transform;
            }
        }
        return null;
    }

    /// <summary>
    /// The card a slot holds as its child, found even while the slot is hidden.
    /// </summary>
    private static CardIdentity GetCardIn(Transform slot)
    {
        foreach (Transform child in slot)
        {
            CardIdentity identity = child.GetComponent<CardIdentity>();
            if (identity != null)
            {
                return identity;
            }
        }
        return null;
    }

    /// <summary>
    /// Shows the first visibleSlots slots (the five regular ones plus the filled treasure slots)
    /// and hides the others.
    /// </summary>
    public void Init(int visibleSlots)
    {
        for (int i = 0; i < Slots.Count; ++i)
        {
            Slots[i].gameObject.SetActive(i < visibleSlots);
        }
    }
}
