using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scores the end test: each panel keeps one slot per question, 0 or 1, summed into totalPoints on
/// submit.
/// </summary>
public class EndTest : MonoBehaviour
{
    public bool testStart;

    public int[] points1;
    public int[] points2;
    public int[] points3;
    public int[] points4;
    public int[] points5;

    public Canvas PlayerUI;
    public GameObject StartPanel, AttitudePanel, VaardighedenPanel, InfoPanel, Didactisch1Panel, Didactisch2Panel, LaatstePanel, Uitslag;
    public Text uitslagText;

    public Color unSelected = new Color(0.72941176f, 0.67843137f, 0.45882353f); //hex 'BAAD75'
    public Color selected = new Color(0.50196078f, 0.44705882f, 0.20784314f); //hex '807235'

    public int totalPoints;


    // Start is called before the first frame update
    void Start()
    {
        // Sizes fix the question count per panel: 4+3+3+3+3 = 16, matching the 16 used in the
        // grade.
        points1 = new int[4];
        points2 = new int[3];
        points3 = new int[3];
        points4 = new int[3];
        points5 = new int[3];
    }

    public void NotYet()
    {
        PlayerUI.gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

    public void StartTest()
    {
        AttitudePanel.SetActive(true);
        StartPanel.SetActive(false);
    }

    /*AttitudePanel methods*/

    public void AddPoint1(int question)
    {
        // Setting rather than adding means repeated clicks on the correct answer still count once.
        points1[question] = 1;
    }

    public void RemovePoint1(int question) //when wrong answer clicked, remove earlier added point.
    {
        points1[question] = 0;
    }
         
    public void Inleveren1() //transition to next panel, and calculate point-total
    {
        // Totals are added on each submit, so calling an Inleveren method twice counts that panel
        // twice.
        foreach (int i in points1)
        {
            totalPoints = totalPoints + i;
        }
        VaardighedenPanel.SetActive(true);
        AttitudePanel.SetActive(false);
    }

    /*VaardighedenPanel methods*/

    public void AddPoint2(int question)
    {
        points2[question] = 1;
    }

    public void RemovePoint2(int question) //when wrong answer clicked, remove earlier added point.
    {
        points2[question] = 0;
    }

    public void Inleveren2() //transition to next panel, and calculate point-total
    {
        foreach (int i in points2)
        {
            totalPoints = totalPoints + i;
        }
        VaardighedenPanel.SetActive(false);
        InfoPanel.SetActive(true);
    }

    /*Didactisch1Panel methods*/

    public void AddPoint3(int question)
    {
        points3[question] = 1;
    }

    public void RemovePoint3(int question) //when wrong answer clicked, remove earlier added point.
    {
        points3[question] = 0;
    }
         
    public void Inleveren3() //transition to next panel, and calculate point-total
    {
        foreach (int i in points3)
        {
            totalPoints = totalPoints + i;
        }
        Didactisch1Panel.SetActive(true);
        InfoPanel.SetActive(false);
    }

    /*Didactisch2Panel methods*/

    public void AddPoint4(int question)
    {
        points4[question] = 1;
    }

    public void RemovePoint4(int question) //when wrong answer clicked, remove earlier added point.
    {
        points4[question] = 0;
    }

    public void Inleveren4() //transition to next panel, and calculate point-total
    {
        foreach (int i in points4)
        {
            totalPoints = totalPoints + i;
        }
        Didactisch1Panel.SetActive(false);
        Didactisch2Panel.SetActive(true);
    }

    /*LaatstePanel methods*/

    public void AddPoint5(int question)
    {
        points5[question] = 1;
    }

    public void RemovePoint5(int question) //when wrong answer clicked, remove earlier added point.
    {
        points5[question] = 0;
    }

    public void Inleveren5() //transition to final panel, and calculate point-total
    {
        foreach (int i in points5)
        {
            totalPoints = totalPoints + i;
        }
        LaatstePanel.SetActive(true);
        Didactisch2Panel.SetActive(false);
    }

    /*Uitslag methods*/

    public void Inleveren()
    {
        LaatstePanel.SetActive(false);
        Uitslag.SetActive(true);
        // Maps 0..16 points onto a 1..10 grade: 8 points gives 8/16*9+1 = 5.5, 16 gives 10.
        float result = totalPoints/16f;
        result = result * 9 + 1;

        // F1 shows one decimal, e.g. 5.5.
        uitslagText.text = "Uw totale eindscore is " + totalPoints + " van de 16 punten. \n Hiermee is uw cijfer een " + result.ToString("F1");
    }

    public void Afsluiten()
    {
        Application.Quit();
    }

}
