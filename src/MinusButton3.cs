/*
 * Handles a wrong-answer click by zeroing entry question of EndTest's points3 (indices 0 to 2),
 * then recolouring the three answer buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class MinusButton3 : MonoBehaviour
{
    public EndTest endTest;
    public Button falseOne, falseTwo, correctOne;

    public void WrongClick(int question)
    {
        endTest.RemovePoint3(question);
        ChangeSprites();
    }

    public void ChangeSprites()
    {
        falseOne.image.color = endTest.unSelected;
        falseTwo.image.color = endTest.unSelected;
        correctOne.image.color = endTest.selected;
    }

}
