/*
 * Manages consistent elements addressed by string path, including their originals, and creates
 * working clones from them. Actions and checks are attached by path. Two events signal when the
 * consistent side or the working side has been updated. A WorkingManager and a root Guid are given
 * through SetWorkingManager.
 */
using System;
using torneTec.HostCoreServer.DataModelActions;

namespace torneTec.HostCoreServer.DataModel
{
  public interface IProxyManager
  {
    IWorkingElement Add(string path, IConsistentElement element);
    IWorkingElement AddOriginal(string path, IConsistentElement original);
    event EventHandler ConsistentUpdated;
    IWorkingElement CreateWorking();
    void Remove(string path);
    void SetWorkingManager(WorkingManager manager, Guid rootGuid);
    void UpdateConsistent();
    void UpdateWorking();
    event EventHandler WorkingUpdated;
    void AddAction(string path, EventHandler<ActionEventArgs> action);
    void RemoveAction(string path, EventHandler<ActionEventArgs> action);
    void AddCheck(string path, ICheck check);
    IConsistentElement GetElement(string path);
    bool ContainsElement(string path);
    IConsistentElement GetOriginal(string path);
    Consistent GetOriginal<Consistent>(Consistent element) where Consistent : IConsistentElement;
    void Close();
    void ClearNode(string nodePath);
    void Insert(string path, int index, IConsistentElement element);
    void InsertOriginal(string path, int index, IConsistentElement element);
  }
}
