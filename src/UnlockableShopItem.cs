using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A ShopItem with a parameterless public Buy method added.
/// </summary>
public class UnlockableShopItem : ShopItem
{
    public void Buy()
    {
        
    }
}
