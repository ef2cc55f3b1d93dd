using UnityEngine;

/// <summary>
/// Base dei box elencati nelle slide del menu: ogni box è un figlio della griglia della slide.
/// </summary>
public class BaseBox : MonoBehaviour
{
}
