namespace torneTec.HostCoreServer.ListOperations {
  /// <summary>
  /// Encapsulates a method that has no parameters and does not return a value.
  /// </summary>
  public delegate void Action();

  /// <summary>
  /// Encapsulates a method that has a single parameter and does not return a value.
  /// </summary>
  public delegate void Action<T>(T arg);


  /// <summary>
  /// The same shape as System.Action, declared in ListOperations. The two types are not
  /// interchangeable without a conversion.
  /// </summary>
  public delegate void Action<T1, T2>(T1 arg1, T2 arg2);
  public delegate void Action<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3);
  public delegate void Action<T1, T2, T3, T4>(T1 arg1, T2 arg2, T3 arg3, T4 arg4);
}
