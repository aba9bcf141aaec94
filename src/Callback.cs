/// <summary>
/// A screen's Init, Release or Process, as GameManager keeps them.
/// </summary>
public delegate void Callback();
