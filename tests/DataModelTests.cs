/*
 * xUnit tests of the consistent and working data model, built on one fixture tree: Root holds
 * Machine and Limit, and Machine holds Speed, with a [0, 100] range in m/s, and Label, limited to
 * four characters. Each test works on that tree through paths, actions, working clones, checks,
 * commits, diffs, unifiers and proxies, and asserts the exact order of actions, messages and
 * names. CallerCheck lets a test supply a check rule as a lambda over the working counterparts of
 * the elements it references.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using torneTec.Common.MessageHandler;
using torneTec.HostCoreServer.DataModel;
using torneTec.HostCoreServer.DataModel.Messages;
using torneTec.HostCoreServer.DataModelActions;
using Xunit;

namespace torneTec.HostCoreServer.Tests
{
  // One class, so that the tests that share the working elements' static state run one at a time.
  public class DataModelTests
  {
    /// <summary>
    /// These fields are set again for every test, since xUnit makes a new instance of the class per
    /// test, so handlers and checks added by one test do not reach another.
    /// </summary>
    ConsistentNode root = new ConsistentNode("Root");
    ConsistentNode machine = new ConsistentNode("Machine");
    ConsistentValue speed = new ConsistentValue("Speed", 10.0);
    ConsistentValue label = new ConsistentValue("Label", "none");
    ConsistentValue limit = new ConsistentValue("Limit", 100.0);

    public DataModelTests()
    {
      speed.Unit = "m/s";
      speed.Range = new MinMaxRange<double>(0.0, 100.0, true, true);
      label.Range = new StringLengthRange(4);
      root.Add(machine);
      machine.Add(speed);
      machine.Add(label);
      root.Add(limit);
    }

    /// <summary>
    /// A caller's check: the rule gets the checked element and the working counterparts of the
    /// referenced elements.
    /// </summary>
    class CallerCheck : ICheck
    {
      readonly Func<IWorkingElement, IList<IWorkingElement>, CheckResultCode> rule;

      public CallerCheck(IConsistentElement element, Func<IWorkingElement, IList<IWorkingElement>, CheckResultCode> rule, params IConsistentElement[] referenced)
      {
        Element = element;
        this.rule = rule;
        ReferencedElements = referenced;
      }

      public IMessage LastCheckMessage { get; private set; }
      public IConsistentElement Element { get; }
      public IList<IConsistentElement> ReferencedElements { get; }

      public CheckResultCode Check(IWorkingElement element)
      {
        CheckResultCode result = rule(element, GetWorkingReferences(element));
        // Any code other than NoErrors, Conflict included, leaves an UnspecifiedCheckFailure
        // naming the element as the message.
        LastCheckMessage = result == CheckResultCode.NoErrors ? null : new UnspecifiedCheckFailure(element.GetDisplayName(), null, null);
        return result;
      }

      public IList<IWorkingElement> GetWorkingReferences(IWorkingElement element)
      {
        // Each consistent reference is looked up from the root of the checked element's working
        // tree, so the rule reads the edited values of the same clone, not the consistent ones.
        return ReferencedElements.Select(e => element.Root.GetCorrespondingWorking(e)).ToList();
      }
    }

    /// <summary>
    /// Only throws; the proxy test needs nothing more than an object that implements IProxyManager.
    /// </summary>
    public class UnusedProxy : DispatchProxy
    {
      protected override object Invoke(MethodInfo targetMethod, object[] args)
      {
        throw new NotSupportedException();
      }
    }

    /// <summary>
    /// Clones the whole fixture tree from Root, which fires OnWorkingCreated for every element.
    /// </summary>
    IWorkingNode CreateWorking()
    {
      return (IWorkingNode)root.CreateWorking();
    }

    [Fact]
    public void ConsistentTreeIsReadByPath()
    {
      Assert.Same(speed, root.GetValue(@"Machine\Speed"));
      // Paths resolve from the node they are asked on; .. steps to the parent and . stays in
      // place, with backslash as the separator.
      Assert.Same(limit, machine.GetValue(@"..\Limit"));
      Assert.Same(machine, root.GetNode(@".\Machine"));
      Assert.Same(root, speed.Root);
      Assert.Equal(@"Machine\Speed", speed.GetPath(root));
      // A null root gives the path from the top of the tree, top name included; GetRelativePath
      // from Limit climbs one level to Root.
      Assert.Equal(@"Root\Machine\Speed", speed.GetPath(null));
      Assert.Equal(@"..\Machine\Speed", speed.GetRelativePath(limit));
      Assert.Same(speed, machine.GetValue(speed.GetRelativePath(machine)));
      Assert.Equal(new[] { "Speed", "Label" }, machine.Names);

      // Asking GetValue for a node, or stepping above the top, throws; TryGetValue and
      // TryGetElement report a missing or impossible path as false instead.
      Assert.Throws<ArgumentException>(() => root.GetValue("Machine"));
      Assert.Throws<ArgumentException>(() => root.GetNode(@"..\Machine"));
      Assert.False(root.TryGetValue(@"Machine\Nothing", out IConsistentValue none));
      Assert.False(root.TryGetElement(@"Limit\Speed", out IConsistentElement noChild));
      Assert.Throws<ArgumentException>(() => root.Add(new ConsistentValue("Limit", 1)));

      // Removing a child also clears its Parent.
      Assert.True(root.Remove("Limit"));
      Assert.Null(limit.Parent);
      Assert.False(root.TryGetElement("Limit", out IConsistentElement removed));
    }

    [Fact]
    public void DelayedActionsFireInOrderWhenTriggered()
    {
      var fired = new List<ActionTarget>();
      speed.ActionEvent += (sender, e) => fired.Add(e.Target);
      speed.ActionDelayEnabled = true;
      // While delayed, both the flag change and the custom action are queued instead of reaching
      // ActionEvent.
      speed.Enabled = false;
      speed.FireCustomAction(new CustomActionEventArgs());
      Assert.Empty(fired);
      speed.TriggerDelayedActions();
      Assert.Equal(new[] { ActionTarget.OnEnabledFlagChanged, ActionTarget.OnCustomAction }, fired);

      // Trace: this action is queued, switching the delay off discards it, the trigger then finds
      // nothing, and Enabled is already false so no action fires, leaving the count at 2 until the
      // next undelayed action.
      speed.FireCustomAction(new CustomActionEventArgs());
      speed.ActionDelayEnabled = false;
      speed.TriggerDelayedActions();
      speed.Enabled = false;
      Assert.Equal(2, fired.Count);
      speed.FireCustomAction(new CustomActionEventArgs());
      Assert.Equal(3, fired.Count);
    }

    [Fact]
    public void WorkingCopyFiresTheConsistentElementsActions()
    {
      var changes = new List<ValueChangedActionEventArgs>();
      var senders = new List<object>();
      // The handlers are attached to the consistent speed, yet the working clone's actions reach
      // them, as the asserts below show.
      speed.Actions[ActionTarget.OnValueChanged] = (sender, e) => changes.Add((ValueChangedActionEventArgs)e);
      speed.Actions[ActionTarget.OnValueRead] = (sender, e) => ((ValueReadActionEventArgs)e).Value = Math.Min((double)((ValueReadActionEventArgs)e).Value, 1000.0);
      speed.Actions[ActionTarget.OnReadOnlyWrite] = (sender, e) => ((ReadOnlyWriteActionEventArgs)e).ReadOnly = false;
      speed.Actions[ActionTarget.OnWorkingCreated] = (sender, e) => senders.Add(sender);
      speed.Actions[ActionTarget.OnWorkingDestroyed] = (sender, e) => senders.Add(sender);

      IWorkingNode working = CreateWorking();
      IWorkingValue workingSpeed = working.GetValue(@"Machine\Speed");
      // GetCorrespondingWorking finds the clone of a consistent element in this working tree and
      // returns null for an element from elsewhere.
      Assert.Same(workingSpeed, working.GetCorrespondingWorking(speed));
      Assert.Null(working.GetCorrespondingWorking(new ConsistentValue("Other", 1)));
      Assert.Equal(10.0, workingSpeed.Value);
      Assert.Equal("m/s", workingSpeed.Unit);

      workingSpeed.Value = 20.0;
      // Repeating the same value adds no second change entry.
      workingSpeed.Value = 20.0;
      ValueChangedActionEventArgs change = Assert.Single(changes);
      Assert.Equal(10.0, change.OldValue);
      Assert.Equal(20.0, change.NewValue);
      workingSpeed.Value = 5000.0;
      // The stored 5000.0 stays; only the read is capped by the OnValueRead handler.
      Assert.Equal(1000.0, workingSpeed.Value);
      workingSpeed.ReadOnly = true;
      Assert.False(workingSpeed.ReadOnly);
      // Edits on the clone leave the consistent value at 10.0 until a commit.
      Assert.Equal(10.0, speed.Value);

      ((IDisposable)working).Dispose();
      // Both creating and disposing the working tree reach speed's handlers, with the working
      // value as sender.
      Assert.Equal(new object[] { workingSpeed, workingSpeed }, senders);
    }

    [Fact]
    public async Task RangesFailWithTheirMessagesAndPassWithout()
    {
      var count = new ConsistentValue("Count", 5);
      count.Unit = "pcs";
      // Count excludes 0 and includes 10, so 0 fails and 10 passes; Slot accepts 0 to 1, or 4 up
      // to but not including 6, so 6 fails and 4 passes.
      count.Range = new MinMaxRange<int>(0, 10, false, true);
      var slot = new ConsistentValue("Slot", 5);
      slot.Range = new SegmentedMinMaxRange<int>(new[] { new MinMaxRange<int>(0, 1, true, true), new MinMaxRange<int>(4, 6, true, false) });
      machine.Add(count);
      machine.Add(slot);
      IWorkingNode working = CreateWorking();
      working.GetValue(@"Machine\Label").Value = "toolong";
      working.GetValue(@"Machine\Count").Value = 0;
      working.GetValue(@"Machine\Slot").Value = 6;

      // One check on the top node gathers all three failures in tree order: Label, Count, Slot.
      Assert.Equal(CheckResultCode.Error, working.Check());
      var messages = working.LastCheckResult.Select(r => r.Element.Name + ":" + r.Message.MessageCode + ":" + string.Join("|", r.Message.Parameters)).ToList();
      // Each entry is the element name, the message code and the parameters; Slot's empty third
      // parameter sits where Count carries its unit pcs.
      Assert.Equal(new[] {
        "Label:3:Label|toolong|4",
        "Count:2:Count|0|pcs|False|0|10|True",
        "Slot:19:Slot|6||[0, 1], [4, 6)" }, messages);

      working.GetValue(@"Machine\Label").Value = "four";
      working.GetValue(@"Machine\Count").Value = 10;
      working.GetValue(@"Machine\Slot").Value = 4;
      // Changing each value cleared its cached result, so this check runs again and passes,
      // leaving no results and clearing the ranges' messages.
      Assert.Equal(CheckResultCode.NoErrors, working.Check());
      Assert.Empty(working.LastCheckResult);
      Assert.Null(count.Range.LastCheckMessage);
      Assert.Null(slot.Range.LastCheckMessage);

      // Two working trees checked on two threads at once.
      IWorkingNode[] trees = { CreateWorking(), CreateWorking() };
      // Each of the two trees is checked a million times on its own thread while the other runs,
      // and every ForcedCheck must still report NoErrors.
      await Task.WhenAll(trees.Select(tree => Task.Run(() =>
      {
        for (int i = 0; i < 1000000; i++)
        {
          Assert.Equal(CheckResultCode.NoErrors, tree.ForcedCheck());
        }
      })).ToArray());
    }

    [Fact]
    public void CallersCheckReadsTheReferencedValue()
    {
      var levels = new List<ActionTarget>();
      speed.ActionEvent += (sender, e) => levels.Add(e.Target);
      speed.AddCheck(new CallerCheck(speed, (element, references) =>
        (double)((IWorkingValue)element).Value <= (double)((IWorkingValue)references[0]).Value ? CheckResultCode.NoErrors : CheckResultCode.Error, limit));
      // Speed's check reads Limit, so the smallest subtree for Speed, and for Machine through its
      // child, is Root; Label has no checks and stays alone.
      Assert.Same(root, speed.GetMinReqCheckElement());
      Assert.Same(root, machine.GetMinReqCheckElement());
      Assert.Same(label, label.GetMinReqCheckElement());

      IWorkingNode working = CreateWorking();
      IWorkingValue workingSpeed = working.GetValue(@"Machine\Speed");
      working.GetValue("Limit").Value = 40.0;
      workingSpeed.Value = 50.0;
      // 50.0 exceeds the edited limit of 40.0, not the consistent 100.0, so the rule fails.
      Assert.Equal(CheckResultCode.Error, workingSpeed.Check());
      CheckResult failure = Assert.Single(workingSpeed.LastCheckResult);
      Assert.Equal(4, failure.Message.MessageCode);
      // A failing element check means no OnLevel2CheckPassed.
      Assert.DoesNotContain(ActionTarget.OnLevel2CheckPassed, levels);

      workingSpeed.Value = 30.0;
      Assert.Equal(CheckResultCode.NoErrors, workingSpeed.Check());
      Assert.Contains(ActionTarget.OnLevel2CheckPassed, levels);
      // OnLevel2CheckPassed directly follows OnValueChecked.
      Assert.Equal(ActionTarget.OnValueChecked, levels[levels.IndexOf(ActionTarget.OnLevel2CheckPassed) - 1]);
    }

    [Fact]
    public void ReferencedConflictAndErrorStopsTheOwnCheck()
    {
      limit.Range = new MinMaxRange<double>(0.0, 50.0, true, true);
      limit.AddCheck(new CallerCheck(limit, (element, references) => CheckResultCode.Conflict));
      bool ownCheckRan = false;
      speed.AddCheck(new CallerCheck(speed, (element, references) => { ownCheckRan = true; return CheckResultCode.NoErrors; }, limit));
      IWorkingNode working = CreateWorking();
      IWorkingValue workingSpeed = working.GetValue(@"Machine\Speed");
      working.GetValue("Limit").Value = 60.0;
      workingSpeed.Value = 20.0;
      // Limit at 60.0 fails its [0, 50] range with Error, and its own check adds Conflict.
      Assert.Equal(CheckResultCode.Conflict | CheckResultCode.Error, working.GetValue("Limit").Check());
      Assert.Equal(CheckResultCode.Error, workingSpeed.Check());
      // Speed reports Error without running its own rule, because the referenced Limit has
      // Conflict and Error; Commit then refuses.
      Assert.False(ownCheckRan);
      Assert.False(workingSpeed.Commit());
    }

    [Fact]
    public void DirtyOnlyKeepsTheLastResultUntilForcedOrAlways()
    {
      IWorkingValue workingLabel = CreateWorking().GetValue(@"Machine\Label");
      var range = (StringLengthRange)label.Range;
      workingLabel.Value = "toolong";
      // Trace, with Label caching its results: the first check caches Error for seven characters
      // over four; raising the limit to 10 still returns the cached Error; ForcedCheck reruns and
      // caches NoErrors; lowering the limit to 4 returns that cache; under Always the check reruns
      // and finds Error.
      Assert.Equal(CheckResultCode.Error, workingLabel.Check());
      range.MaxLength = 10;
      Assert.Equal(CheckResultCode.Error, workingLabel.Check());
      Assert.Equal(CheckResultCode.NoErrors, workingLabel.ForcedCheck());
      range.MaxLength = 4;
      Assert.Equal(CheckResultCode.NoErrors, workingLabel.Check());
      workingLabel.CheckMode = CheckMode.Always;
      Assert.Equal(CheckResultCode.Error, workingLabel.Check());
      // Setting a new range clears the cache, so back in DirtyOnly the check runs and seven
      // characters fit StringLengthRange(7).
      workingLabel.Range = new StringLengthRange(7);
      workingLabel.CheckMode = CheckMode.DirtyOnly;
      Assert.Equal(CheckResultCode.NoErrors, workingLabel.Check());
      // The consistent range now allows three characters, so in a fresh tree set to Always only
      // Label's "none" fails, and the top node collects exactly that one result.
      range.MaxLength = 3;
      IWorkingNode working = CreateWorking();
      working.CheckMode = CheckMode.Always;
      Assert.Equal(CheckMode.Always, working.GetValue(@"Machine\Label").CheckMode);
      Assert.Equal(CheckResultCode.Error, working.Check());
      Assert.Single(working.LastCheckResult);
    }

    [Fact]
    public void CommitWritesBackOnlyWithoutError()
    {
      var committed = new List<object>();
      speed.Actions[ActionTarget.OnValueCommitted] = (sender, e) => committed.Add(sender);
      IWorkingNode working = CreateWorking();
      IWorkingValue workingSpeed = working.GetValue(@"Machine\Speed");
      workingSpeed.Value = 500.0;
      // 500.0 is outside [0, 100], so the value alone refuses to commit.
      Assert.False(workingSpeed.Commit());
      workingSpeed.Value = 50.0;
      working.GetValue(@"Machine\Label").Value = "toolong";
      // One failing child blocks the node's whole commit: neither Speed nor Label is written, and
      // no OnValueCommitted fires.
      Assert.False(working.Commit());
      Assert.Equal(10.0, speed.Value);
      Assert.Empty(committed);

      working.GetValue(@"Machine\Label").Value = "ok";
      Assert.True(working.Commit());
      Assert.Equal(50.0, speed.Value);
      Assert.Equal("ok", label.Value);
      // Only Speed has an OnValueCommitted handler, so a single entry with the working value as
      // sender is recorded.
      Assert.Equal(new object[] { workingSpeed }, committed);

      workingSpeed.Unit = "km/h";
      workingSpeed.ReadOnly = true;
      workingSpeed.Enabled = false;
      working.GetValue(@"Machine\Label").Range = null;
      // MetaCommit carries the unit, the read-only flag, Enabled and even a null range back;
      // Commit writes only the value.
      working.MetaCommit();
      Assert.Equal("km/h", speed.Unit);
      Assert.True(speed.ReadOnly);
      Assert.False(speed.Enabled);
      Assert.Null(label.Range);
    }

    [Fact]
    public void DiffsShowEachKindOfDifference()
    {
      var old = new ConsistentNode("N");
      old.Add(new ConsistentValue("Same", 1));
      old.Add(new ConsistentValue("Changed", 2));
      old.Add(new ConsistentNode("Kind"));
      old.Add(new ConsistentValue("Gone", 4));
      var current = new ConsistentNode("N");
      current.Add(new ConsistentValue("Same", 1));
      current.Add(new ConsistentValue("Changed", 3));
      current.Add(new ConsistentValue("Kind", 5));
      current.Add(new ConsistentValue("Added", 6));

      // The two N nodes differ, so one Modified diff is returned for N, holding one child diff per
      // differing name; the unchanged Same is left out.
      IElementDiff<IConsistentElement> nodeDiff = Assert.Single(old.GetElementDiffTo(current));
      Assert.Equal(DifferenceKind.Modified, nodeDiff.Difference);
      // Kind is a node on one side and a value on the other, so it is Incompatible rather than
      // Modified.
      Assert.Equal(new[] { "Changed:Modified", "Kind:Incompatible", "Gone:Missing", "Added:New" },
        nodeDiff.Select(d => (d.OldElement ?? d.NewElement).Name + ":" + d.Difference));
      Assert.Empty(root.GetElementDiffTo(root));

      IWorkingNode first = CreateWorking();
      IWorkingNode second = CreateWorking();
      // Two fresh clones of the same tree have no differences.
      Assert.Empty(new WorkingUnifier().GetElementDiff(first, second));
      second.GetValue(@"Machine\Speed").Value = 11.0;
      IElementDiff<IWorkingElement> rootDiff = Assert.Single(first.GetElementDiffTo(second));
      // The change is reached by going down through Root, Machine and Speed, with one diff at each
      // level.
      Assert.Same(second.GetValue(@"Machine\Speed"), Assert.Single(Assert.Single(rootDiff)).NewElement);
    }

    [Fact]
    public void UpdateWorkingMergesChildrenByName()
    {
      // The working tree is taken before the consistent tree loses Limit and gains Mode.
      var working = (WorkingNode)CreateWorking();
      root.Remove("Limit");
      root.Add(new ConsistentValue("Mode", "auto"));
      IWorkingNode update = CreateWorking();
      Assert.Same(working, WorkingManager.Instance.GetReference(working.Guid));
      // UpdateWorking merges the newer clone, by child name, into the one registered under this
      // Guid: Limit disappears, and Mode is added and reparented to the old working node.
      WorkingManager.Instance.UpdateWorking(working.Guid, update);
      Assert.Equal(new[] { "Machine", "Mode" }, working.Names);
      Assert.Same(working, working.GetValue("Mode").Parent);
      Assert.Equal("auto", working.GetValue("Mode").Value);
    }

    /// <summary>
    /// Finds the element at the path from start, checks that the same path cannot be followed again
    /// from that element, and returns its value through the unifier.
    /// </summary>
    static object ReadByPath<Element, Unifier>(Element start, string path) where Unifier : struct, IUnify<Element>
    {
      Unifier unifier = new Unifier();
      Element value, none;
      Assert.True(unifier.TryGetValue(start, path, out value));
      Assert.False(unifier.TryGetValue(value, path, out none));
      return unifier.GetValue(value);
    }

    [Fact]
    public void UnifiersReadBothTreesAlike()
    {
      IWorkingNode working = CreateWorking();
      working.GetValue(@"Machine\Speed").Value = 12.0;
      Assert.Equal(10.0, ReadByPath<IConsistentElement, ConsistentUnifier>(root, @"Machine\Speed"));
      Assert.Equal(12.0, ReadByPath<IWorkingElement, WorkingUnifier>(working, @"Machine\Speed"));
      // The working unifier maps a working value back to the consistent element it was cloned
      // from.
      Assert.Same(speed, new WorkingUnifier().GetConsistent(working.GetValue(@"Machine\Speed")));
    }

    [Fact]
    public void ProxyIsFoundThroughTheRootsTags()
    {
      Assert.Null(ProxyManagerBase.GetProxy(speed));
      IProxyManager proxy = DispatchProxy.Create<IProxyManager, UnusedProxy>();
      // The proxy is stored only in the root's tags, yet it is found both from Speed and from
      // Speed's working clone.
      root.Tags["__ProxyRoot"] = proxy;
      Assert.Same(proxy, ProxyManagerBase.GetProxy(speed));
      Assert.Same(proxy, ProxyManagerBase.GetProxy(CreateWorking().GetValue(@"Machine\Speed")));
    }

    [Fact]
    public void DisplayTextsFollowTheCurrentCulture()
    {
      CultureInfo culture = CultureInfo.CurrentCulture;
      try
      {
        // Under de-DE the decimal separator is a comma, so the display value of 100.5 is expected
        // as "100,5".
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        IWorkingValue workingSpeed = CreateWorking().GetValue(@"Machine\Speed");
        workingSpeed.Value = 100.5;
        Assert.Equal(CheckResultCode.Error, workingSpeed.Check());
        Assert.Equal(new object[] { "Speed", "100,5", "m/s" }, Assert.Single(workingSpeed.LastCheckResult).Message.Parameters.Take(3));
      }
      finally
      {
        // The culture is restored so that later tests keep their formatting.
        CultureInfo.CurrentCulture = culture;
      }
    }
  }
}
