/// <summary>
/// What a menu element opens: a level or a screen.
/// </summary>
public enum ElementTarget { Level, Screen }
