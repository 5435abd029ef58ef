/// <summary>
/// Callback that takes a method name and arguments, returns an object array and passes a
/// caller-owned state object by reference.
/// </summary>
internal delegate object[] InvokeMethodHandler(string methodName, object[] parameters, ref object state);
