using System;
using ICAClientStandIn;
using WFICALib;

// Subscribes to a keyboard event and a window event of the (stand-in) ICA client, fires events,
// removes one handler while another remains, and fires again.
class Program
{
    static void Main()
    {
        var client = new ICAClient();
        var keyboard = (_IKeyboardEvents_Event)client;
        var window = (_IWindowEvents_Event)client;

        _IKeyboardEvents_OnKeyDownEventHandler first = (vk, sc) => Console.WriteLine($"  first OnKeyDown: VirtualKey={vk} ScanCode={sc}");
        _IKeyboardEvents_OnKeyDownEventHandler second = (vk, sc) => Console.WriteLine($"  second OnKeyDown: VirtualKey={vk} ScanCode={sc}");
        keyboard.OnKeyDown += first;
        keyboard.OnKeyDown += second;
        window.OnMove += (x, y) => Console.WriteLine($"  OnMove: x={x} y={y}");

        Console.WriteLine("Firing OnKeyDown(65, 30), OnKeyUp(65, 30) and OnMove(10, 20):");
        client.FireKeyboardEvent(sink => sink.OnKeyDown(65, 30));
        client.FireKeyboardEvent(sink => sink.OnKeyUp(65, 30));
        client.FireWindowEvent(sink => sink.OnMove(10, 20));

        keyboard.OnKeyDown -= first;
        Console.WriteLine("Removed the first OnKeyDown handler; firing OnKeyDown(66, 48):");
        client.FireKeyboardEvent(sink => sink.OnKeyDown(66, 48));
    }
}
