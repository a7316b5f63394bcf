/*
 * An empty panel type; everything it does comes from UIPanelBehaviour.
 */
using UnityEngine;

public class ShopPanel : UIPanelBehaviour
{
}
