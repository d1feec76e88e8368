/*
 * Runs the tutorial text and tracks completed areas. Start appends four messages and shows the
 * first. Update advances storyPoint on any key, then on Mouse X above 1, then once Trig1 sets
 * trigger1, showing each matching message through UIHandler. Exit1 marks areaCompleted entries and
 * calls CheckAllAreasDone, which swaps the player canvas for the end canvas.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoryHandler : MonoBehaviour
{
    public List<string> allTexts;
    private int storyPoint;
    public UIHandler screenText;
    public List<bool> areaCompleted;
    public Canvas PlayerUI, EndUI;
    private bool gameStart;
    public bool trigger1;

    // Start is called before the first frame update
    void Start()
    {
        allTexts.Add("Welkom bij het ICT-Didactiekportfolio van Sam Peters. \n Druk op een toets om te starten.");
        allTexts.Add("Probeer eerst eens rond te kijken door de muis te bewegen");
        allTexts.Add("Heel goed. Probeer nu eens naar voren te lopen. Bewegen kan met de toetsen W, A, S en D");
        allTexts.Add("Dit portfolio is een interactieve ervaring. \n Volg het pad en vind de huisjes om de onderdelen van het portfolio te zien.");
        storyPoint = 0;
        NextStoryPoint();

        areaCompleted = new List<bool>();
        // Four areas, so each Exit1's areaNum must be 0 to 3.
        for (int i = 0; i < 4; i++)
        {
            areaCompleted.Add(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(storyPoint == 0)
        { 
            if (Input.anyKey)
            {
                storyPoint++;
                NextStoryPoint();

            }
        }
        // These are separate ifs, so a stage reached in this frame is tested again in the same
        // frame.
        if(storyPoint == 1)
        {
            if (Input.GetAxis("Mouse X") > 1)
            {
                storyPoint++;
                NextStoryPoint();

            }
        }
        if(storyPoint == 2)
        {
            if (trigger1 == true)
            {
                storyPoint++;
                NextStoryPoint();

            }
        }
    }

    public void NextStoryPoint()
    {
        // storyPoint never exceeds 3, since Update only advances it from 0, 1 and 2.
        screenText.DisplayText(allTexts[storyPoint]);   
    }

    public void CheckAllAreasDone()
    {
        // One false entry keeps this false, while an empty list counts as all done.
        bool areAllDone = true;
        foreach (bool i in areaCompleted)
        {
            if (i == false)
            {
                areAllDone = false;
            }
        }
        if (areAllDone == true)
        {
            PlayerUI.gameObject.SetActive(false);
            EndUI.gameObject.SetActive(true);
            Cursor.visible = true;
        }
        
    }
}
