using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Name : LevelSelect
/// Desc : This class is the part in selecting the level where the object level select has
///        a component class scrollbarincrament, so much the function here is the function scroll
///        Which processes the level before being selected and passed on to the next level as a reference.
/// </summary>
public class LevelSelect : MonoBehaviour {

    /// <summary>
    /// scroll that stores a component class scrollbarincrement.
    /// </summary>
    private ScrollBarIncrementer m_Scroll;

    /// <summary>
    /// a reference to an object Button in the canvas.
    /// </summary>
    public Button m_PlayBtn;
	
    void Start ()
    {
        m_Scroll = GetComponent<ScrollBarIncrementer>();
    }
	
    /// <summary>
    /// This function will set the value on scrollbar include the interactable value for whether the level button can be enter or not.
    /// the setting is that for every point of the scroll bar there will be a corresponding level button value.
    /// </summary>
    void Update ()
    {

        // This runs every frame, so the Play button tracks the item under the scrollbar. If no
        // range matches, the button keeps its last state.
        for (int i = 0; i < m_Scroll.SelectedItem.Length; i++)
        {
            // Both bounds are inclusive. When a value falls in two ranges, the later item decides.
            if (m_Scroll.scrollBar.value >= m_Scroll.ScrollPosition[i].Begin
                && m_Scroll.scrollBar.value <= m_Scroll.ScrollPosition[i].End)
            {
                LevelBtn btn = m_Scroll.SelectedItem[i].GetComponent<LevelBtn>();
                if (btn.m_IsUnlocked == false)
                {
                    m_PlayBtn.interactable = false;
                }
                else
                {
                    m_PlayBtn.interactable = true;
                }

            }
        }
	}

    /// <summary>
    /// Name : selectLevel
    /// desc : this is the main function for level select when the button is active, as usual refer to the level which is selected in the for loop.
    ///        if get into the item then the level will be loaded into the srteam.
    /// </summary>
    public void SelectLevel()
    {
        for (int i = 0; i < m_Scroll.SelectedItem.Length; i++)
        {
            // Every item whose range holds the value gets loadChapter called, not just the first.
            if (m_Scroll.scrollBar.value >= m_Scroll.ScrollPosition[i].Begin
                && m_Scroll.scrollBar.value <= m_Scroll.ScrollPosition[i].End)
            {
                LevelBtn btn = m_Scroll.SelectedItem[i].GetComponent<LevelBtn>();
                // There is no lock check here. Locked levels are kept out only by the Play button
                // being non-interactable.
                btn.loadChapter();

            }
        }
    }
}
