/*
 * A pickup whose collection behaves exactly like the base Collectable.
 */
using UnityEngine;

public class Coin : Collectable
{
    public override void Collected()
    {
        base.Collected();
    }
}
