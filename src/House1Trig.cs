/*
 * When a Player-tagged collider enters, clears Exit1's startExplore, moves the player to
 * destination and shows houseText through UIHandler.
 */
using UnityEngine;

public class House1Trig : MonoBehaviour
{
    public Transform destination;
    public GameObject player;
    public UIHandler ui;
    public Exit1 exit1;
    public string houseText;
    
    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player")
        {
            exit1.startExplore = false;
            player.transform.position = destination.position;
            ui.DisplayText(houseText);
        }
    }
}
