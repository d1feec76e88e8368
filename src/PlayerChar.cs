/*
 * Moves the player relative to the main camera and manages a quit screen. Holding Cancel shows the
 * cursor and swaps the player UI and objectives for the quit screen. Cancel() reverses that, and
 * Quit() exits the application.
 */
using UnityEngine;

public class PlayerChar : MonoBehaviour
{   
    public float moveSpeed;
    public GameObject playerUI, objectives;
    public GameObject quitScreen;


    void Start()
    {
        Cursor.visible = false;
    }

    void Update()
    {
        if (Input.GetButton("Cancel"))
        {
            Cursor.visible = true;
            playerUI.SetActive(false);
            objectives.SetActive(false);
            quitScreen.SetActive(true);
        }
        
        float x = Input.GetAxis("Horizontal");
        float z = Input.GetAxis("Vertical");
        
        if (z != 0)
        {
            // Uses the camera's full forward vector, so looking up or down also moves the player
            // vertically.
            transform.position += Camera.main.transform.forward * z * moveSpeed * Time.deltaTime;
        }
        
        if (x != 0)
        {
            transform.position += Camera.main.transform.right * x * moveSpeed * Time.deltaTime;
        }

    }

    public void Quit()
    {
        Application.Quit();
    }

    public void Cancel()
    {
        Cursor.visible = false;
        playerUI.SetActive(true);
        objectives.SetActive(true);
        quitScreen.SetActive(false);
    }
}
