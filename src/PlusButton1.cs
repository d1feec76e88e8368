/*
 * Handles a correct-answer click by setting entry question of EndTest's points1 (indices 0 to 3)
 * to 1, then recolouring the answer buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlusButton1 : MonoBehaviour
{
    public EndTest endTest;
    public Button falseOne, falseTwo, correctOne;

    public void CorrectClick(int question)
    {
        endTest.AddPoint1(question);
        ChangeSprites();
    }

    public void ChangeSprites()
    {
        falseOne.image.color = endTest.unSelected;
        falseTwo.image.color = endTest.unSelected;
        correctOne.image.color = endTest.selected;
    }

}
