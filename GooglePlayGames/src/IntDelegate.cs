 /// <summary>
 /// Callback signature for methods that take one int and return nothing.
 /// </summary>
 public delegate void IntDelegate(int i);
