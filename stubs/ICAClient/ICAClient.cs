// Stand-in for the ICA client control, a COM object that is not available here. It is a connection
// point container with one connection point per event interface, fires its keyboard and window
// events to every advised sink, and does the runtime's COM part for its events: it exposes
// _IKeyboardEvents_Event and _IWindowEvents_Event through the event provider that each interface's
// ComEventInterface attribute names, made with this object as the container.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using WFICALib;

namespace ICAClientStandIn
{
    public class ICAClient : IConnectionPointContainer, _IKeyboardEvents_Event, _IWindowEvents_Event
    {
        const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
        readonly ConnectionPoint keyboardEvents, windowEvents;
        _IKeyboardEvents_Event keyboardProvider;
        _IWindowEvents_Event windowProvider;

        public ICAClient()
        {
            keyboardEvents = new ConnectionPoint(this, typeof(_IKeyboardEvents).GUID);
            windowEvents = new ConnectionPoint(this, typeof(_IWindowEvents).GUID);
        }

        public void FireKeyboardEvent(Action<_IKeyboardEvents> call) => keyboardEvents.Fire(call);
        public void FireWindowEvent(Action<_IWindowEvents> call) => windowEvents.Fire(call);

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid == keyboardEvents.Interface)
                ppCP = keyboardEvents;
            else if (riid == windowEvents.Interface)
                ppCP = windowEvents;
            else
                throw new COMException("No connection point for " + riid, CONNECT_E_NOCONNECTION);
        }

        /// <summary>
        /// EnumConnectionPoints throws NotImplementedException in this stub, whereas a COM
        /// connection point container returns an enumerator over its connection points.
        /// </summary>
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotImplementedException();

        // The provider that the event interface's ComEventInterface attribute names, as the runtime makes it.
        T Provider<T>(ref T provider)
        {
            if (provider == null)
            {
                var attribute = (ComEventInterfaceAttribute)typeof(T).GetCustomAttribute(typeof(ComEventInterfaceAttribute));
                provider = (T)Activator.CreateInstance(attribute.EventProvider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { this }, null);
            }
            return provider;
        }

        _IKeyboardEvents_Event Keyboard => Provider(ref keyboardProvider);
        _IWindowEvents_Event Window => Provider(ref windowProvider);

        event _IKeyboardEvents_OnKeyUpEventHandler _IKeyboardEvents_Event.OnKeyUp { add { Keyboard.OnKeyUp += value; } remove { Keyboard.OnKeyUp -= value; } }
        event _IKeyboardEvents_OnKeyDownEventHandler _IKeyboardEvents_Event.OnKeyDown { add { Keyboard.OnKeyDown += value; } remove { Keyboard.OnKeyDown -= value; } }
        event _IWindowEvents_OnMoveEventHandler _IWindowEvents_Event.OnMove { add { Window.OnMove += value; } remove { Window.OnMove -= value; } }
        event _IWindowEvents_OnSizeEventHandler _IWindowEvents_Event.OnSize { add { Window.OnSize += value; } remove { Window.OnSize -= value; } }
        event _IWindowEvents_OnActivateEventHandler _IWindowEvents_Event.OnActivate { add { Window.OnActivate += value; } remove { Window.OnActivate -= value; } }
        event _IWindowEvents_OnDeactivateEventHandler _IWindowEvents_Event.OnDeactivate { add { Window.OnDeactivate += value; } remove { Window.OnDeactivate -= value; } }
        event _IWindowEvents_OnMinimizeEventHandler _IWindowEvents_Event.OnMinimize { add { Window.OnMinimize += value; } remove { Window.OnMinimize -= value; } }
        event _IWindowEvents_OnCaptionChangeEventHandler _IWindowEvents_Event.OnCaptionChange { add { Window.OnCaptionChange += value; } remove { Window.OnCaptionChange -= value; } }
        event _IWindowEvents_OnStyleChangeEventHandler _IWindowEvents_Event.OnStyleChange { add { Window.OnStyleChange += value; } remove { Window.OnStyleChange -= value; } }
        event _IWindowEvents_OnSmallIconChangeEventHandler _IWindowEvents_Event.OnSmallIconChange { add { Window.OnSmallIconChange += value; } remove { Window.OnSmallIconChange -= value; } }
        event _IWindowEvents_OnLargeIconChangeEventHandler _IWindowEvents_Event.OnLargeIconChange { add { Window.OnLargeIconChange += value; } remove { Window.OnLargeIconChange -= value; } }
        event _IWindowEvents_OnDestroyEventHandler _IWindowEvents_Event.OnDestroy { add { Window.OnDestroy += value; } remove { Window.OnDestroy -= value; } }

        class ConnectionPoint : IConnectionPoint
        {
            readonly IConnectionPointContainer container;
            readonly Dictionary<int, object> sinks = new Dictionary<int, object>();
            int lastCookie;

            public ConnectionPoint(IConnectionPointContainer container, Guid iid)
            {
                this.container = container;
                Interface = iid;
            }

            public Guid Interface { get; }

            /// <summary>
            /// Advise stores any sink without querying it for the connection point's interface.
            /// COM's Advise refuses such a sink with CONNECT_E_CANNOTCONNECT; here a wrong sink
            /// fails only later, when Fire casts it.
            /// </summary>
            public void Advise(object pUnkSink, out int pdwCookie)
            {
                pdwCookie = ++lastCookie;
                sinks.Add(pdwCookie, pUnkSink);
            }

            public void Unadvise(int dwCookie)
            {
                if (!sinks.Remove(dwCookie))
                    throw new COMException("Unknown cookie " + dwCookie, CONNECT_E_NOCONNECTION);
            }

            public void Fire<T>(Action<T> call)
            {
                foreach (object sink in new List<object>(sinks.Values))
                    call((T)sink);
            }

            public void GetConnectionInterface(out Guid pIID) => pIID = Interface;
            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => ppCPC = container;
            /// <summary>
            /// EnumConnections likewise throws here instead of enumerating the advised sinks.
            /// </summary>
            public void EnumConnections(out IEnumConnections ppEnum) => throw new NotImplementedException();
        }
    }
}
