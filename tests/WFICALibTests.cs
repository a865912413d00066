/*
 * Checks how ICAClient raises COM-style events. Handlers are added through _IWindowEvents_Event
 * and _IKeyboardEvents_Event and run when FireWindowEvent or FireKeyboardEvent calls a method on
 * the event sink. The tests cover order with two handlers, removing one handler, and a handler
 * running only for its own event.
 */
using System.Collections.Generic;
using ICAClientStandIn;
using WFICALib;
using Xunit;

public class WFICALibTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test gets its own client and call list
    /// with no leftover handlers.
    /// </summary>
    readonly ICAClient client = new ICAClient();
    readonly List<string> calls = new List<string>();

    [Fact]
    public void TwoHandlersOfOneEventEachRunOncePerEvent()
    {
        var window = (_IWindowEvents_Event)client;
        window.OnCaptionChange += caption => calls.Add("a " + caption);
        window.OnCaptionChange += caption => calls.Add("b " + caption);
        client.FireWindowEvent(sink => sink.OnCaptionChange("one"));
        client.FireWindowEvent(sink => sink.OnCaptionChange("two"));
        // Handlers run in the order they were added, all of them for the first event before any
        // for the second.
        Assert.Equal(new[] { "a one", "b one", "a two", "b two" }, calls);
    }

    [Fact]
    public void RemovedHandlerNoLongerRunsWhileAnotherStays()
    {
        var keyboard = (_IKeyboardEvents_Event)client;
        _IKeyboardEvents_OnKeyUpEventHandler removed = (vk, sc) => calls.Add("removed");
        keyboard.OnKeyUp += removed;
        keyboard.OnKeyUp += (vk, sc) => calls.Add($"kept {vk} {sc}");
        keyboard.OnKeyUp -= removed;
        client.FireKeyboardEvent(sink => sink.OnKeyUp(13, 28));
        Assert.Equal(new[] { "kept 13 28" }, calls);
    }

    [Fact]
    public void HandlerOfOneEventDoesNotRunForAnother()
    {
        ((_IKeyboardEvents_Event)client).OnKeyDown += (vk, sc) => calls.Add("down");
        ((_IWindowEvents_Event)client).OnSize += (cx, cy) => calls.Add($"size {cx} {cy}");
        // OnKeyUp and OnMove have no handlers here. Firing them must not throw and must not reach
        // the OnKeyDown or OnSize handlers.
        client.FireKeyboardEvent(sink => sink.OnKeyUp(1, 2));
        client.FireWindowEvent(sink => sink.OnMove(3, 4));
        client.FireWindowEvent(sink => sink.OnSize(640, 480));
        Assert.Equal(new[] { "size 640 480" }, calls);
    }
}
