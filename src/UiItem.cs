/*
 * A serializable pair: a UI root object and its first-selected button.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable()]
public class UiItem
{
    public GameObject RootObj;
    public Button FirstSelect;
}
