using UnityEngine;

/// <summary>
/// Base of the boxes listed in the menu's slides: each box is a child of the slide's grid.
/// </summary>
public class BaseBox : MonoBehaviour
{
}
