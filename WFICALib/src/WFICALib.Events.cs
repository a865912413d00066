/*
 * Declares the COM event plumbing for the client's keyboard and window events. Each source
 * interface has one delegate per callback, a .NET event interface that ComEventInterface ties to
 * its provider, a sink helper that holds delegate slots and an advise cookie, and a provider that
 * owns the connection point. Subscribing through an _Event interface reaches the provider's
 * explicit event accessors, and these forward to its add_ and remove_ methods. The provider keeps
 * its sink helpers in m_aEventSinkHelpers, and on finalization it unadvises each one by cookie and
 * then releases the connection point. The keyboard and window groups are built the same way and
 * share no state.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace WFICALib
{
	/// <summary>
	/// Each delegate's parameter list matches its callback in _IKeyboardEvents exactly, so the two
	/// must be changed together.
	/// </summary>
	public delegate void _IKeyboardEvents_OnKeyUpEventHandler(int VirtualKey, int ScanCode);
	public delegate void _IKeyboardEvents_OnKeyDownEventHandler(int VirtualKey, int ScanCode);

	/// <summary>
	/// The window delegates mirror the _IWindowEvents methods one to one, including the
	/// parameterless ones such as OnActivate and OnDestroy.
	/// </summary>
	public delegate void _IWindowEvents_OnMoveEventHandler(int x, int y);
	public delegate void _IWindowEvents_OnSizeEventHandler(int cx, int cy);
	public delegate void _IWindowEvents_OnActivateEventHandler();
	public delegate void _IWindowEvents_OnDeactivateEventHandler();
	public delegate void _IWindowEvents_OnMinimizeEventHandler();
	public delegate void _IWindowEvents_OnCaptionChangeEventHandler(string Caption);
	public delegate void _IWindowEvents_OnStyleChangeEventHandler(int windowLong, int styleBit);
	public delegate void _IWindowEvents_OnSmallIconChangeEventHandler(string IconPath);
	public delegate void _IWindowEvents_OnLargeIconChangeEventHandler(string IconPath);
	public delegate void _IWindowEvents_OnDestroyEventHandler();

	/// <summary>
	/// The outgoing (source) interface of the client's keyboard events, which the sink helpers implement.
	/// </summary>
	[Guid("8A5961DF-314E-4B7C-B57F-AAF35EA33079"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _IKeyboardEvents
	{
		void OnKeyUp(int VirtualKey, int ScanCode);
		void OnKeyDown(int VirtualKey, int ScanCode);
	}

	/// <summary>
	/// When a caller subscribes through this interface on a COM object, the runtime creates the
	/// named provider type. ComVisible(false) keeps the interface itself out of what COM sees.
	/// </summary>
	[ComEventInterface(typeof(_IKeyboardEvents), typeof(_IKeyboardEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _IKeyboardEvents_Event
	{
		event _IKeyboardEvents_OnKeyUpEventHandler OnKeyUp;
		event _IKeyboardEvents_OnKeyDownEventHandler OnKeyDown;
	}

	public sealed partial class _IKeyboardEvents_SinkHelper : _IKeyboardEvents
	{
		public _IKeyboardEvents_OnKeyUpEventHandler m_OnKeyUpDelegate;
		public _IKeyboardEvents_OnKeyDownEventHandler m_OnKeyDownDelegate;
		/// <summary>
		/// The finalizer hands this value to Unadvise, so it must hold the cookie the connection
		/// point returned when this helper was advised.
		/// </summary>
		public int m_dwCookie;
	}

	internal sealed partial class _IKeyboardEvents_EventProvider : _IKeyboardEvents_Event
	{
		/// <summary>
		/// This is the COM object's connection point container, the object that connection points
		/// are looked up on.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// The finalizer walks this list whenever m_ConnectionPoint is set, so it must be non-null
		/// then. Otherwise the foreach throws, the catch swallows the exception and
		/// ReleaseComObject is never reached.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// A null value means there is nothing to undo, so the finalizer skips both the Unadvise
		/// calls and the release.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// This is an explicit implementation, so subscribing or unsubscribing through
		/// _IKeyboardEvents_Event runs add_OnKeyUp or remove_OnKeyUp on this provider.
		/// </summary>
		event _IKeyboardEvents_OnKeyUpEventHandler _IKeyboardEvents_Event.OnKeyUp
		{
			add { this.add_OnKeyUp(value); }
			remove { this.remove_OnKeyUp(value); }
		}

		event _IKeyboardEvents_OnKeyDownEventHandler _IKeyboardEvents_Event.OnKeyDown
		{
			add { this.add_OnKeyDown(value); }
			remove { this.remove_OnKeyDown(value); }
		}

		/// <summary>
		/// Unadvises every helper still advised and releases the connection point. Errors are
		/// swallowed, since a finalizer must not throw.
		/// </summary>
		~_IKeyboardEvents_EventProvider()
		{
			try
			{
				// Locking on the provider itself means this cleanup cannot interleave with other
				// code that holds the same lock.
				lock (this)
				{
					if (this.m_ConnectionPoint != null)
					{
						foreach (_IKeyboardEvents_SinkHelper helper in this.m_aEventSinkHelpers)
						{
							// Each helper is detached by its own cookie. If one Unadvise throws,
							// the catch ends the whole loop, so the helpers after it and the
							// release are skipped.
							this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						}
						// This drops the wrapper's reference to the connection point, and it runs
						// only after every helper has been unadvised.
						Marshal.ReleaseComObject(this.m_ConnectionPoint);
					}
				}
			}
			catch (Exception)
			{
			}
		}
	}

	/// <summary>
	/// The outgoing (source) interface of the client's window events, which the sink helpers implement.
	/// </summary>
	[Guid("49813E6D-17FF-41A1-9A7B-95C3D5B44185"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _IWindowEvents
	{
		void OnMove(int x, int y);
		void OnSize(int cx, int cy);
		void OnActivate();
		void OnDeactivate();
		void OnMinimize();
		void OnCaptionChange(string Caption);
		void OnStyleChange(int windowLong, int styleBit);
		void OnSmallIconChange(string IconPath);
		void OnLargeIconChange(string IconPath);
		void OnDestroy();
	}

	/// <summary>
	/// This follows the same pattern as the keyboard group: each of the ten events pairs with one
	/// _IWindowEvents method and one delegate type.
	/// </summary>
	[ComEventInterface(typeof(_IWindowEvents), typeof(_IWindowEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface _IWindowEvents_Event
	{
		event _IWindowEvents_OnMoveEventHandler OnMove;
		event _IWindowEvents_OnSizeEventHandler OnSize;
		event _IWindowEvents_OnActivateEventHandler OnActivate;
		event _IWindowEvents_OnDeactivateEventHandler OnDeactivate;
		event _IWindowEvents_OnMinimizeEventHandler OnMinimize;
		event _IWindowEvents_OnCaptionChangeEventHandler OnCaptionChange;
		event _IWindowEvents_OnStyleChangeEventHandler OnStyleChange;
		event _IWindowEvents_OnSmallIconChangeEventHandler OnSmallIconChange;
		event _IWindowEvents_OnLargeIconChangeEventHandler OnLargeIconChange;
		event _IWindowEvents_OnDestroyEventHandler OnDestroy;
	}

	public sealed partial class _IWindowEvents_SinkHelper : _IWindowEvents
	{
		public _IWindowEvents_OnMoveEventHandler m_OnMoveDelegate;
		public _IWindowEvents_OnSizeEventHandler m_OnSizeDelegate;
		public _IWindowEvents_OnActivateEventHandler m_OnActivateDelegate;
		public _IWindowEvents_OnDeactivateEventHandler m_OnDeactivateDelegate;
		public _IWindowEvents_OnMinimizeEventHandler m_OnMinimizeDelegate;
		public _IWindowEvents_OnCaptionChangeEventHandler m_OnCaptionChangeDelegate;
		public _IWindowEvents_OnStyleChangeEventHandler m_OnStyleChangeDelegate;
		public _IWindowEvents_OnSmallIconChangeEventHandler m_OnSmallIconChangeDelegate;
		public _IWindowEvents_OnLargeIconChangeEventHandler m_OnLargeIconChangeDelegate;
		public _IWindowEvents_OnDestroyEventHandler m_OnDestroyDelegate;
		/// <summary>
		/// This must hold the Advise cookie for this helper, because the window provider's
		/// finalizer unadvises by it exactly as the keyboard one does.
		/// </summary>
		public int m_dwCookie;
	}

	internal sealed partial class _IWindowEvents_EventProvider : _IWindowEvents_Event
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// As with the keyboard provider, this list must be non-null whenever m_ConnectionPoint is
		/// set, or finalization silently skips the release.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Like the keyboard events, each window event accessor forwards to the provider's matching
		/// add_ or remove_ method.
		/// </summary>
		event _IWindowEvents_OnMoveEventHandler _IWindowEvents_Event.OnMove
		{
			add { this.add_OnMove(value); }
			remove { this.remove_OnMove(value); }
		}

		event _IWindowEvents_OnSizeEventHandler _IWindowEvents_Event.OnSize
		{
			add { this.add_OnSize(value); }
			remove { this.remove_OnSize(value); }
		}

		event _IWindowEvents_OnActivateEventHandler _IWindowEvents_Event.OnActivate
		{
			add { this.add_OnActivate(value); }
			remove { this.remove_OnActivate(value); }
		}

		event _IWindowEvents_OnDeactivateEventHandler _IWindowEvents_Event.OnDeactivate
		{
			add { this.add_OnDeactivate(value); }
			remove { this.remove_OnDeactivate(value); }
		}

		event _IWindowEvents_OnMinimizeEventHandler _IWindowEvents_Event.OnMinimize
		{
			add { this.add_OnMinimize(value); }
			remove { this.remove_OnMinimize(value); }
		}

		event _IWindowEvents_OnCaptionChangeEventHandler _IWindowEvents_Event.OnCaptionChange
		{
			add { this.add_OnCaptionChange(value); }
			remove { this.remove_OnCaptionChange(value); }
		}

		event _IWindowEvents_OnStyleChangeEventHandler _IWindowEvents_Event.OnStyleChange
		{
			add { this.add_OnStyleChange(value); }
			remove { this.remove_OnStyleChange(value); }
		}

		event _IWindowEvents_OnSmallIconChangeEventHandler _IWindowEvents_Event.OnSmallIconChange
		{
			add { this.add_OnSmallIconChange(value); }
			remove { this.remove_OnSmallIconChange(value); }
		}

		event _IWindowEvents_OnLargeIconChangeEventHandler _IWindowEvents_Event.OnLargeIconChange
		{
			add { this.add_OnLargeIconChange(value); }
			remove { this.remove_OnLargeIconChange(value); }
		}

		event _IWindowEvents_OnDestroyEventHandler _IWindowEvents_Event.OnDestroy
		{
			add { this.add_OnDestroy(value); }
			remove { this.remove_OnDestroy(value); }
		}

		/// <summary>
		/// Unadvises every helper still advised and releases the connection point. Errors are
		/// swallowed, since a finalizer must not throw.
		/// </summary>
		~_IWindowEvents_EventProvider()
		{
			try
			{
				lock (this)
				{
					if (this.m_ConnectionPoint != null)
					{
						// The helpers are unadvised in list order, and any exception abandons the
						// remaining helpers without surfacing.
						foreach (_IWindowEvents_SinkHelper helper in this.m_aEventSinkHelpers)
						{
							this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
						}
						Marshal.ReleaseComObject(this.m_ConnectionPoint);
					}
				}
			}
			catch (Exception)
			{
			}
		}
	}

}
