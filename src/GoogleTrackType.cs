/*
 * Declares four tracking kinds as plain enum values, with no behaviour.
 */
using UnityEngine;

public enum GoogleTrackType
{
GALevel,
GAEvent,
GAPurchaseItem,
GATiming
}
