/*
 * Handles a correct-answer click by setting entry question of EndTest's points4 (indices 0 to 2)
 * to 1, then recolouring the answer buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlusButton4 : MonoBehaviour
{
    public EndTest endTest;
    public Button falseOne, falseTwo, correctOne;

    public void CorrectClick(int question)
    {
        endTest.AddPoint4(question);
        ChangeSprites();
    }

    public void ChangeSprites()
    {
        falseOne.image.color = endTest.unSelected;
        falseTwo.image.color = endTest.unSelected;
        correctOne.image.color = endTest.selected;
    }

}
