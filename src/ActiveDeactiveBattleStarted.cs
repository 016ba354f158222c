/*
 * Switches between screen layouts by writing alpha, interactable and blocksRaycasts on two
 * CanvasGroups, and hands camera control from PlacementCamera to CameraMovement. ShowBattlePanel
 * hides both panels, and HideBattlePanel hides the battle panel and shows the other one.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;

public class ActiveDeactiveBattleStarted : MonoBehaviour
{
    public CanvasGroup BattlePanel;
    public CanvasGroup OtherPanel;
    public PlacementCamera cam;
    public CameraMovement control;

    public void ShowBattlePanel()
    {
        BattlePanel.alpha = 0;
        BattlePanel.interactable = false;
        BattlePanel.blocksRaycasts = false;
        OtherPanel.alpha = 0;
        OtherPanel.interactable = false;
        OtherPanel.blocksRaycasts = false;
        cam.enabled = false;
        control.enabled = true;


    }
    /// <summary>
    /// Both branches write the same values, so check does not change the result: the battle panel
    /// is hidden, the other panel is shown and usable, the free camera is on and the placement
    /// camera is off.
    /// </summary>
    public void HideBattlePanel(bool check)
    {
        if (check == true)
        {
            BattlePanel.alpha = 0;
            BattlePanel.interactable = false;
            BattlePanel.blocksRaycasts = false;
            OtherPanel.alpha = 1;
            OtherPanel.interactable = true;
            OtherPanel.blocksRaycasts = true;
            control.enabled = true;
            cam.enabled = false;
        }
        else if(check == false)
        {
            BattlePanel.alpha = 0;
            BattlePanel.interactable = false;
            BattlePanel.blocksRaycasts = false;
            OtherPanel.alpha = 1;
            OtherPanel.interactable = true;
            OtherPanel.blocksRaycasts = true;
            control.enabled = true;
            cam.enabled = false;
        }  
    }
}
