/*
 * These tests check the EventManager that the Start scene creates. It is expected to be found
 * after Level_1 loads and to route events with no argument and with one argument to their
 * listeners until they stop listening. It should warn or report an error for an unknown name, a
 * null argument, and a one-argument event triggered without one. A second EventManager is expected
 * to be destroyed within a frame while the first remains.
 */
using UnityEngine;
using UnityEngine.Events;
using Xunit;

public class EventManagerTests : GameTest {
    [Fact]
    public void KeepsItselfAcrossScenesAndRoutesEvents()
    {
        Assert.Contains("Load scene MainMenu", Output);
        Load("Level_1");
        Assert.NotNull(Find("EventManager"));

        int calls = 0;
        object received = null;
        UnityAction listener = () => calls++;
        EventManager.StartListening("Ping", listener);
        EventManager.StartListening("Carry", (object arg) => received = arg);
        EventManager.TriggerEvent("Ping");
        EventManager.TriggerEvent("Carry", 5);
        EventManager.StopListening("Ping", listener);
        EventManager.TriggerEvent("Ping");
        Assert.Equal(1, calls);
        Assert.Equal(5, received);

        EventManager.TriggerEvent("Nobody");
        Assert.Contains("Warning: TryGetValue Nobody from No Param Dictionary failed", Output);
        // The null argument is reported and never delivered, so received keeps its 5.
        EventManager.TriggerEvent("Carry", null);
        Assert.Contains("Error: Trigger Event object null. EventName: Carry", Output);
        Assert.Equal(5, received);
        EventManager.TriggerEvent("Carry");
        Assert.Contains("Error: Carry exists in the One Param Dictionary!", Output);
    }

    [Fact]
    public void ASecondEventManagerIsDestroyed()
    {
        var second = new GameObject("EventManager");
        second.AddComponent<EventManager>();
        Frames(1);
        Assert.Contains("Error: Unexpected duplicate eventManager instance", Output);
        Assert.True(second == null);
        Assert.NotNull(Find("EventManager"));
    }
}
