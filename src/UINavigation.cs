using UnityEngine;

/// <summary>
/// the screens of the main menu, one root per state in m_Screens.
/// </summary>
public enum Screen_MenuState
{
    MAIN_MENU
}

/// <summary>
/// Name : UINavigation
/// Desc : shows one screen of the menu at a time and plays the menu animations on its Animator.
/// </summary>
public class UINavigation : MonoBehaviour
{
    /// <summary>
    /// the root object of each screen, in the order of Screen_MenuState.
    /// </summary>
    public GameObject[] m_Screens;

    /// <summary>
    /// shows the screen of that state and hides the others.
    /// </summary>
    public void SetActiveScreen(Screen_MenuState state)
    {
        for (int i = 0; i < m_Screens.Length; i++)
        {
            m_Screens[i].SetActive(i == (int)state);
        }
    }

    /// <summary>
    /// fires the trigger of that name on the Animator of this object.
    /// </summary>
    public void PlayAnimation(string name)
    {
        GetComponent<Animator>().SetTrigger(name);
    }
}
