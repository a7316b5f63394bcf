using UnityEngine;

/// <summary>
/// The touch area of a run: holding the screen makes the player rise, letting go makes it sink.
/// It is switched on and off through MainController.SetInputEnable.
/// </summary>
public class InputManager : MonoBehaviour
{
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            MainController.Instance.MyPlayer.UpdateInput(true);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            MainController.Instance.MyPlayer.UpdateInput(false);
        }
    }
}
