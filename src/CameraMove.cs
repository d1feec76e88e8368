/*
 * Turns this object's transform from mouse motion each frame: horizontal motion yaws about Y,
 * vertical motion pitches about X, scaled by rotateSpeed and frame time.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    public Transform cameraTransform;
    public float rotateSpeed;

    void Start()
    {
        cameraTransform = gameObject.transform;
    }

    void Update()
    {
        Vector3 eulers = cameraTransform.rotation.eulerAngles;
        float y = Input.GetAxis("Mouse X");
        // Negated because a positive X rotation tilts the view downward.
        float x = -Input.GetAxis("Mouse Y");
        Vector3 vector = new Vector3(x, y, 0) * rotateSpeed * Time.deltaTime;

        Vector3 addAngles = eulers + vector;

        cameraTransform.rotation = Quaternion.Euler(addAngles);
    }
}
