/// <summary>
/// A generic one-argument callback, used for window setup and server answers.
/// </summary>
public delegate void CallBack<T>(T t);
