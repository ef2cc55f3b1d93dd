/// <summary>
/// Notice that an object has been destroyed (TimeDestroyer).
/// </summary>
public delegate void OnDestroyed();
