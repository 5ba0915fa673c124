/*
 * Declares a component type with no members, so attaching it adds no behaviour.
 */
using UnityEngine;

public class OffersPanel : MonoBehaviour {
}
