using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Name : ScrollBarIncrementer
/// Desc : holds the level select scrollbar, the level buttons and, for each button, the range of
///        scrollbar values that stands for it. LevelSelect reads them.
/// </summary>
public class ScrollBarIncrementer : MonoBehaviour
{
    /// <summary>
    /// the scrollbar of the level select.
    /// </summary>
    public Scrollbar scrollBar;

    /// <summary>
    /// the level buttons, each with a LevelBtn.
    /// </summary>
    public GameObject[] SelectedItem;

    /// <summary>
    /// one range per item, in the same order as SelectedItem.
    /// </summary>
    public ScrollRange[] ScrollPosition;
}

/// <summary>
/// Serializable so the Inspector can edit the scrollbar values from Begin to End.
/// </summary>
[Serializable()]
public class ScrollRange
{
    public float Begin;
    public float End;
}
