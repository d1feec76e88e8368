/*
 * Handles a Player-tagged collider entering this trigger by moving the player object to
 * destination and recording the area as done. It only acts after some collider has left this
 * trigger since House1Trig last cleared startExplore. It then greens the sign, sets the objective
 * text, and reports areaNum to StoryHandler.
 */
using UnityEngine;
using UnityEngine.UI;

public class Exit1 : MonoBehaviour
{
    public Transform destination;
    public int areaNum;
    public StoryHandler storyHandler;
    public GameObject player;
    public bool startExplore;
    public UIHandler ui;
    public Canvas sign;
    public Text objective;
    public string newObj;
    
    private void OnTriggerExit(Collider col)
    {
        startExplore = true;
    }
    private void OnTriggerEnter(Collider col)
    {
        if (startExplore == true)
        {
            if (col.tag == "Player")
            {
                player.transform.position = destination.position;
                //sign Image to "completed"
                Image i = sign.GetComponentInChildren<Image>();
                i.color = Color.green;
                //text UI
                objective.text = newObj;
                ui.DisplayText("Hopelijk heb je goed opgelet. \n Als je alle huisjes hebt gehad volgt een toets.");

                //tell storyHandler area is done, and check for final trigger
                storyHandler.areaCompleted[areaNum] = true;
                storyHandler.CheckAllAreasDone();
            }
        }
    }
}
