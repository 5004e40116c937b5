using System;
using System.Collections.Generic;

/// <summary>
/// A step a checkpoint runs when the vehicle reaches it, such as filling the fuel tank; the checkpoint
/// starts it, rewinds and resets it, and saves and loads its parameters with its own.
/// </summary>
public interface ICheckpointExtension
{
    bool IsRegistered { get; }
    bool IsActive { get; }

    event Action ExtensionStarted;
    event Action ExtensionEnded;

    void ElementParametersLoaded(Dictionary<object, object> elementParameters);
    void ElementParametersSaving(Dictionary<object, object> elementParameters);
    void CleanForRewind();
    void ResetState();
    void ResetState(bool isActive, bool isRegistered);
    void ResetObjectState();
    void StartExtension();
    void StopExtension();
}
