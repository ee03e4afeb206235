namespace torneTec.HostCoreServer.ListOperations {
  /// <summary>
  /// Encapsulates a method that has no parameters and returns a value of the type specified by the TResult parameter.
  /// </summary>
  /// <typeparam name="TResult">The type of the return value of the method that this delegate encapsulates.</typeparam>
  public delegate TResult Func<TResult>();

  /// <summary>
  /// Encapsulates a method that has a single parameter and returns a value of the type specified by the TResult parameter.
  /// </summary>
  /// <typeparam name="T">The type of the parameter of the method that this delegate encapsulates.</typeparam>
  /// <typeparam name="TResult">The type of the return value of the method that this delegate encapsulates.</typeparam>
  public delegate TResult Func<T, TResult>(T arg);

  /// <summary>
  /// Encapsulates a method that has two parameters and returns a value of the type specified by the TResult parameter.
  /// </summary>
  /// <typeparam name="T1">The type of the first parameter of the method that this delegate encapsulates.</typeparam>
  /// <typeparam name="T2">The type of the second parameter of the method that this delegate encapsulates.</typeparam>
  /// <typeparam name="TResult">The type of the return value of the method that this delegate encapsulates.</typeparam>
  public delegate TResult Func<T1, T2, TResult>(T1 arg1, T2 arg2);
  /// <summary>
  /// The same shape as System.Func, declared in ListOperations. A System.Func instance cannot be
  /// passed where this delegate is expected.
  /// </summary>
  public delegate TResult Func<T1, T2, T3, TResult>(T1 arg, T2 arg2, T3 arg3);
  public delegate TResult Func<T1, T2, T3, T4, TResult>(T1 arg, T2 arg2, T3 arg3, T4 arg4);
}
