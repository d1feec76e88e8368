/*
 * Shows a message by replacing one UI Text element's content.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIHandler : MonoBehaviour
{
    public Text textElement;

    public void DisplayText(string textToDisplay)
    {
        textElement.text = textToDisplay;
    }

}
