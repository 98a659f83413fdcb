/*
 * Base for pickups; collecting hides the collectedAnim toggle, which must be assigned.
 */
using UnityEngine;

public class Collectable : MonoBehaviour
{
    public JToggle collectedAnim;

    public virtual void Initialize()
    {
        
    }

    public virtual void Collected()
    {
        collectedAnim.Hide();
    }
}
