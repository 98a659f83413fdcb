/*
 * Shows a text prompt with a show/hide animation. If it is already open, Show hides it first and
 * calls itself again from the hide callback, so the new text appears after the old one leaves.
 */
using UnityEngine;
using UnityEngine.UI;


public class ShopSelectionButton : MonoBehaviour
{
    public Button _Btn;
    public Text _Text;
    public JToggle _Anim;
    public void Hide()
    {
        _Anim.Hide();
    }

    public void Show(string _TXT,bool Unlocked)
    {

        if(_Anim.Is_Open)
        {
            _Anim.Hide(delegate { Show(_TXT, Unlocked); });
        }
        else
        {
            _Text.text = _TXT;
            _Anim.Show();


        }


    }



    public void Show(ShopItem _ItemData)
    {

        if (_Anim.Is_Open)
        {
            _Anim.Hide(delegate { Show(_ItemData); });
        }
        else
        {
            // The text is the item's formatted unlock condition.
            _Text.text = _ItemData.ToString();
            _Anim.Show();
        }


    }
}
