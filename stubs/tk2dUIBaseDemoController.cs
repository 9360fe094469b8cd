// Stand-in for 2D Toolkit's window controller (tk2dUIBaseDemoController), the base class of
// UIManager: a window is shown by activating its object and hidden by deactivating it.
using UnityEngine;

public class tk2dUIBaseDemoController : MonoBehaviour
{
    protected void ShowWindow(Transform window)
    {
        window.gameObject.SetActive(true);
    }

    protected void HideWindow(Transform window)
    {
        window.gameObject.SetActive(false);
    }
}
