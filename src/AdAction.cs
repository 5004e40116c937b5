/// <summary>
/// An ad event with no arguments, as AOLManager raises them.
/// </summary>
public delegate void AdAction();
