using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On "dialog": the game's pop-up dialogs, shown in its Text.
/// </summary>
public class DialogControl : MonoBehaviour
{
    /// <summary>
    /// type 6: no bottle left, a video speeds the crop up; num is how many views are left.
    /// </summary>
    public void showGetJiasu(int type, int num)
    {
        Debug.Log("showGetJiasu type" + type + " num" + num);
        Text dialogTv = GetComponentInChildren<Text>(true);
        dialogTv.text = "no bottle: watch a video to speed up, " + num + " left";
        dialogTv.gameObject.SetActive(true);
    }
}
