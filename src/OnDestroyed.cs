/// <summary>
/// Avviso che un oggetto è stato distrutto (TimeDestroyer).
/// </summary>
public delegate void OnDestroyed();
