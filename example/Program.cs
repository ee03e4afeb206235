/*
 * Command-line demo of one edit cycle in the data model. It builds a Machine node with a ranged
 * Speed and a length-limited Label, edits a working clone with the two arguments, checks it and
 * commits only when no Error is set. Afterwards it prints each consistent value, which shows
 * either the committed edit or the untouched original.
 */
using System;
using System.Globalization;

namespace torneTec.HostCoreServer.Example
{
  /// <summary>
  /// Builds a small consistent tree, edits its working copy with the given number and text,
  /// checks it and commits it when the check finds no Error.
  /// </summary>
  static class Program
  {
    static int Main(string[] args)
    {
      // Any other argument count prints the usage line and exits with 2.
      if (args.Length != 2)
      {
        Console.Error.WriteLine("usage: Example <number> <text>");
        return 2;
      }
      // Invariant culture makes double.Parse accept a point as the decimal separator and keeps the
      // printed numbers in the same form.
      CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

      ConsistentNode machine = new ConsistentNode("Machine");
      ConsistentValue speed = new ConsistentValue("Speed", 10.0);
      speed.Unit = "m/s";
      speed.Range = new MinMaxRange<double>(0.0, 100.0, true, true);
      ConsistentValue label = new ConsistentValue("Label", "none");
      label.Range = new StringLengthRange(8);
      machine.Add(speed);
      machine.Add(label);

      IWorkingNode working = (IWorkingNode)machine.CreateWorking();
      working.GetValue("Speed").Value = double.Parse(args[0]);
      working.GetValue("Label").Value = args[1];

      CheckResultCode result = working.Check();
      Console.WriteLine("Check: " + result);
      foreach (CheckResult checkResult in working.LastCheckResult)
      {
        Console.WriteLine("  {0}: message {1} ({2})", checkResult.Element.GetPath(working), checkResult.Message.MessageCode,
          LINQ.Enumerable.ToString(checkResult.Message.Parameters, ", ", parameter => Convert.ToString(parameter)));
      }
      // Error is tested as a flag because other bits, such as Conflict, may be set beside it;
      // Commit checks again on its own before writing.
      if ((result & CheckResultCode.Error) == 0)
      {
        Console.WriteLine(working.Commit() ? "Committed." : "Not committed.");
      }
      else
      {
        Console.WriteLine("Not committed.");
      }
      foreach (IConsistentElement element in machine)
      {
        // GetPath(null) gives the full path from the top of the tree, for example Machine\Speed.
        Console.WriteLine("{0} = {1}", element.GetPath(null), ((IConsistentValue)element).Value);
      }
      return 0;
    }
  }
}
