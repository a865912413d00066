/*
 * Connects COM connection-point events for a keyboard interface and a window interface to .NET
 * delegates. Each provider takes a COM object in its constructor and looks up the matching
 * connection point only when the first handler is added. For every added handler it creates a sink
 * helper, registers it with Advise, and keeps it in a list together with the returned cookie. The
 * COM source then calls the sink's methods, which forward to the one delegate that sink holds.
 * Removing a handler finds the first sink holding an equal delegate, unregisters it by cookie, and
 * releases the connection point once the list is empty; every add and remove locks the provider
 * object.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace WFICALib
{
	[TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
	public sealed partial class _IKeyboardEvents_SinkHelper
	{
		/// <summary>
		/// Called by the COM source on every advised helper. Helpers registered for key-down have
		/// no key-up delegate, so the null check makes them ignore this call.
		/// </summary>
		public void OnKeyUp(int VirtualKey, int ScanCode)
		{
			// The check also covers a call that arrives after Advise but before the provider has
			// stored the delegate on this helper.
			if (this.m_OnKeyUpDelegate != null)
			{
				this.m_OnKeyUpDelegate(VirtualKey, ScanCode);
			}
		}

		/// <summary>
		/// Forwards the two key codes unchanged, and only when this helper carries a key-down
		/// delegate.
		/// </summary>
		public void OnKeyDown(int VirtualKey, int ScanCode)
		{
			if (this.m_OnKeyDownDelegate != null)
			{
				this.m_OnKeyDownDelegate(VirtualKey, ScanCode);
			}
		}

		/// <summary>
		/// The cookie and both delegates start cleared. The provider sets the cookie and exactly
		/// one delegate after Advise returns.
		/// </summary>
		internal _IKeyboardEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_OnKeyUpDelegate = null;
			this.m_OnKeyDownDelegate = null;
		}
	}

	internal sealed partial class _IKeyboardEvents_EventProvider : IDisposable
	{
		/// <summary>
		/// Runs lazily from the add methods whenever m_ConnectionPoint is null, which is the case
		/// before the first add and after a remove has released the point.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint;
			// The interface ID of the keyboard event interface. The same ID must be
			// passed to FindConnectionPoint or the wrong source, or none, is found.
			Guid riid = typeof(_IKeyboardEvents).GUID;
			// The ComTypes signature returns no HRESULT, so a failed lookup throws out of the add
			// method before any field changes, and a later add tries Init again.
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out connectionPoint);
			this.m_ConnectionPoint = connectionPoint;
			// Both remove methods null the list and the connection point together, so a new list
			// here never replaces sinks that are still registered.
			this.m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Each call creates its own helper and cookie. Adding the same handler twice therefore
		/// makes two registrations, and the handler runs twice per key-up event.
		/// </summary>
		public void add_OnKeyUp(_IKeyboardEvents_OnKeyUpEventHandler handler)
		{
			// Locking the provider makes Init, Advise and the list update one step relative to any
			// other add or remove on this object.
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IKeyboardEvents_SinkHelper helper = new _IKeyboardEvents_SinkHelper();
				int cookie;
				// Advise returns the cookie that Unadvise needs later. If Advise throws, the
				// helper is never added to the list.
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				// The delegate is set after Advise. An event arriving in between reaches a helper
				// with a null delegate and is dropped by the sink's check.
				helper.m_OnKeyUpDelegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		/// <summary>
		/// Delegates are compared with Equals, so a match needs the same method and target. A
		/// handler that was never added, or a call made after the list was released, changes
		/// nothing.
		/// </summary>
		public void remove_OnKeyUp(_IKeyboardEvents_OnKeyUpEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					// count is read before any removal. It counts the sinks of both key events,
					// because add_OnKeyDown stores its sinks in the same list.
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					while (index < count)
					{
						_IKeyboardEvents_SinkHelper helper = (_IKeyboardEvents_SinkHelper)this.m_aEventSinkHelpers[index];
						// Sinks created for key-down have a null key-up delegate and are skipped,
						// so this loop only ever removes a key-up registration.
						if (helper.m_OnKeyUpDelegate != null && helper.m_OnKeyUpDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(index);
							this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							// Because count predates RemoveAt, count <= 1 means the list is now
							// empty. For example, one key-up and one key-down sink give count 2,
							// so removing the key-up one keeps the point; removing the key-down
							// one later sees count 1 and releases it.
							if (count <= 1)
							{
								// Releasing the connection point and nulling both fields puts the
								// provider back in its starting state, so the next add runs Init
								// again.
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							// Stopping at the first match leaves any duplicate registration of the
							// same handler in place. It also avoids using index and count, which
							// are stale after RemoveAt.
							break;
						}
						index++;
					}
				}
			}
		}

		/// <summary>
		/// Same steps as add_OnKeyUp, but the new helper carries only the key-down delegate and
		/// ignores key-up calls.
		/// </summary>
		public void add_OnKeyDown(_IKeyboardEvents_OnKeyDownEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IKeyboardEvents_SinkHelper helper = new _IKeyboardEvents_SinkHelper();
				int cookie;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnKeyDownDelegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		/// <summary>
		/// Mirrors remove_OnKeyUp for key-down sinks. Since the list is shared, the point is
		/// released only when no sink of either key event remains.
		/// </summary>
		public void remove_OnKeyDown(_IKeyboardEvents_OnKeyDownEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					while (index < count)
					{
						_IKeyboardEvents_SinkHelper helper = (_IKeyboardEvents_SinkHelper)this.m_aEventSinkHelpers[index];
						if (helper.m_OnKeyDownDelegate != null && helper.m_OnKeyDownDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(index);
							this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
					}
				}
			}
		}

		/// <summary>
		/// Only stores the container. The cast throws InvalidCastException if the object lacks
		/// IConnectionPointContainer, and no connection point is requested until the first add.
		/// </summary>
		public _IKeyboardEvents_EventProvider(object container)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}

		/// <summary>
		/// Invokes the instance's non-public Finalize through reflection so that disposing does the
		/// same work as finalization. SuppressFinalize then keeps the garbage collector from
		/// running it a second time.
		/// </summary>
		public void Dispose()
		{
			this.GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}

	[TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
	public sealed partial class _IWindowEvents_SinkHelper
	{
		/// <summary>
		/// Forwards the coordinates unchanged. Like every method of this helper, it does nothing
		/// unless its matching delegate was set, which add_OnMove does for this helper alone.
		/// </summary>
		public void OnMove(int x, int y)
		{
			if (this.m_OnMoveDelegate != null)
			{
				this.m_OnMoveDelegate(x, y);
			}
		}

		public void OnSize(int cx, int cy)
		{
			if (this.m_OnSizeDelegate != null)
			{
				this.m_OnSizeDelegate(cx, cy);
			}
		}

		/// <summary>
		/// Activation carries no arguments; the call is simply passed on when an activate delegate
		/// is present.
		/// </summary>
		public void OnActivate()
		{
			if (this.m_OnActivateDelegate != null)
			{
				this.m_OnActivateDelegate();
			}
		}

		public void OnDeactivate()
		{
			if (this.m_OnDeactivateDelegate != null)
			{
				this.m_OnDeactivateDelegate();
			}
		}

		public void OnMinimize()
		{
			if (this.m_OnMinimizeDelegate != null)
			{
				this.m_OnMinimizeDelegate();
			}
		}

		/// <summary>
		/// The caption string is passed through exactly as the COM source delivered it.
		/// </summary>
		public void OnCaptionChange(string Caption)
		{
			if (this.m_OnCaptionChangeDelegate != null)
			{
				this.m_OnCaptionChangeDelegate(Caption);
			}
		}

		/// <summary>
		/// Both integers reach the delegate unchanged; this helper does not interpret them.
		/// </summary>
		public void OnStyleChange(int windowLong, int styleBit)
		{
			if (this.m_OnStyleChangeDelegate != null)
			{
				this.m_OnStyleChangeDelegate(windowLong, styleBit);
			}
		}

		public void OnSmallIconChange(string IconPath)
		{
			if (this.m_OnSmallIconChangeDelegate != null)
			{
				this.m_OnSmallIconChangeDelegate(IconPath);
			}
		}

		public void OnLargeIconChange(string IconPath)
		{
			if (this.m_OnLargeIconChangeDelegate != null)
			{
				this.m_OnLargeIconChangeDelegate(IconPath);
			}
		}

		/// <summary>
		/// The last event of the interface, forwarded only by a helper created through
		/// add_OnDestroy.
		/// </summary>
		public void OnDestroy()
		{
			if (this.m_OnDestroyDelegate != null)
			{
				this.m_OnDestroyDelegate();
			}
		}

		/// <summary>
		/// All ten delegates start null, and the window provider sets exactly one per helper. Each
		/// helper therefore forwards one window event kind and ignores the other nine calls it
		/// receives.
		/// </summary>
		internal _IWindowEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_OnMoveDelegate = null;
			this.m_OnSizeDelegate = null;
			this.m_OnActivateDelegate = null;
			this.m_OnDeactivateDelegate = null;
			this.m_OnMinimizeDelegate = null;
			this.m_OnCaptionChangeDelegate = null;
			this.m_OnStyleChangeDelegate = null;
			this.m_OnSmallIconChangeDelegate = null;
			this.m_OnLargeIconChangeDelegate = null;
			this.m_OnDestroyDelegate = null;
		}
	}

	internal sealed partial class _IWindowEvents_EventProvider : IDisposable
	{
		/// <summary>
		/// Same lazy lookup as the keyboard provider, keyed on the window-event interface ID. One
		/// connection point and one list serve all ten window event kinds.
		/// </summary>
		private void Init()
		{
			IConnectionPoint connectionPoint;
			Guid riid = typeof(_IWindowEvents).GUID;
			this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out connectionPoint);
			this.m_ConnectionPoint = connectionPoint;
			this.m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Creates and advises a new helper holding only the move delegate. Adding a handler twice
		/// gives two sinks and two calls per move.
		/// </summary>
		public void add_OnMove(_IWindowEvents_OnMoveEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IWindowEvents_SinkHelper helper = new _IWindowEvents_SinkHelper();
				int cookie;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnMoveDelegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		/// <summary>
		/// count covers the sinks of all ten window events. The point is therefore released only
		/// when the last subscription of any kind is removed, not when the last move handler goes.
		/// </summary>
		public void remove_OnMove(_IWindowEvents_OnMoveEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					while (index < count)
					{
						_IWindowEvents_SinkHelper helper = (_IWindowEvents_SinkHelper)this.m_aEventSinkHelpers[index];
						if (helper.m_OnMoveDelegate != null && helper.m_OnMoveDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(index);
							this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							// Example: with one move and one size handler, removing the move
							// handler sees count 2 and keeps the point. Removing the size handler
							// afterwards sees count 1 and releases it.
							if (count <= 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							// Only the first equal move delegate is removed; a second registration
							// of the same handler stays advised.
							break;
						}
						index++;
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as add_OnMove, with the helper carrying the size delegate.
		/// </summary>
		public void add_OnSize(_IWindowEvents_OnSizeEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IWindowEvents_SinkHelper helper = new _IWindowEvents_SinkHelper();
				int cookie;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnSizeDelegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		public void remove_OnSize(_IWindowEvents_OnSizeEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					while (index < count)
					{
						_IWindowEvents_SinkHelper helper = (_IWindowEvents_SinkHelper)this.m_aEventSinkHelpers[index];
						// Sinks for other window events have a null size delegate and are skipped
						// by this test.
						if (helper.m_OnSizeDelegate != null && helper.m_OnSizeDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(index);
							this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
					}
				}
			}
		}

		/// <summary>
		/// The helper stores only the activate delegate, so it passes on activation calls and drops
		/// every other window event.
		/// </summary>
		public void add_OnActivate(_IWindowEvents_OnActivateEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IWindowEvents_SinkHelper helper = new _IWindowEvents_SinkHelper();
				int cookie;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnActivateDelegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		public void remove_OnActivate(_IWindowEvents_OnActivateEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					while (index < count)
					{
						_IWindowEvents_SinkHelper helper = (_IWindowEvents_SinkHelper)this.m_aEventSinkHelpers[index];
						if (helper.m_OnActivateDelegate != null && helper.m_OnActivateDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(index);
							this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
					}
				}
			}
		}

		/// <summary>
		/// Deactivation sinks follow the same advise-then-store order, so an event arriving before
		/// the delegate is set is dropped.
		/// </summary>
		public void add_OnDeactivate(_IWindowEvents_OnDeactivateEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IWindowEvents_SinkHelper helper = new _IWindowEvents_SinkHelper();
				int cookie;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnDeactivateDelegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		public void remove_OnDeactivate(_IWindowEvents_OnDeactivateEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					while (index < count)
					{
						_IWindowEvents_SinkHelper helper = (_IWindowEvents_SinkHelper)this.m_aEventSinkHelpers[index];
						if (helper.m_OnDeactivateDelegate != null && helper.m_OnDeactivateDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(index);
							this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
					}
				}
			}
		}

		/// <summary>
		/// The new helper forwards minimize calls only; its other nine delegate fields stay null.
		/// </summary>
		public void add_OnMinimize(_IWindowEvents_OnMinimizeEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IWindowEvents_SinkHelper helper = new _IWindowEvents_SinkHelper();
				int cookie;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnMinimizeDelegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		public void remove_OnMinimize(_IWindowEvents_OnMinimizeEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					while (index < count)
					{
						_IWindowEvents_SinkHelper helper = (_IWindowEvents_SinkHelper)this.m_aEventSinkHelpers[index];
						if (helper.m_OnMinimizeDelegate != null && helper.m_OnMinimizeDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(index);
							this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
					}
				}
			}
		}

		/// <summary>
		/// The caption handler is stored on a fresh helper, so each caption subscription has its
		/// own cookie.
		/// </summary>
		public void add_OnCaptionChange(_IWindowEvents_OnCaptionChangeEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IWindowEvents_SinkHelper helper = new _IWindowEvents_SinkHelper();
				int cookie;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnCaptionChangeDelegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		public void remove_OnCaptionChange(_IWindowEvents_OnCaptionChangeEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					while (index < count)
					{
						_IWindowEvents_SinkHelper helper = (_IWindowEvents_SinkHelper)this.m_aEventSinkHelpers[index];
						if (helper.m_OnCaptionChangeDelegate != null && helper.m_OnCaptionChangeDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(index);
							this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
					}
				}
			}
		}

		/// <summary>
		/// Same registration steps; the style-change sink forwards its two integers as received.
		/// </summary>
		public void add_OnStyleChange(_IWindowEvents_OnStyleChangeEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IWindowEvents_SinkHelper helper = new _IWindowEvents_SinkHelper();
				int cookie;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnStyleChangeDelegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		public void remove_OnStyleChange(_IWindowEvents_OnStyleChangeEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					while (index < count)
					{
						_IWindowEvents_SinkHelper helper = (_IWindowEvents_SinkHelper)this.m_aEventSinkHelpers[index];
						if (helper.m_OnStyleChangeDelegate != null && helper.m_OnStyleChangeDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(index);
							this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
					}
				}
			}
		}

		/// <summary>
		/// Small-icon and large-icon handlers use separate delegate fields. A helper added here
		/// ignores large-icon calls, and the reverse holds for add_OnLargeIconChange.
		/// </summary>
		public void add_OnSmallIconChange(_IWindowEvents_OnSmallIconChangeEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IWindowEvents_SinkHelper helper = new _IWindowEvents_SinkHelper();
				int cookie;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnSmallIconChangeDelegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		public void remove_OnSmallIconChange(_IWindowEvents_OnSmallIconChangeEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					while (index < count)
					{
						_IWindowEvents_SinkHelper helper = (_IWindowEvents_SinkHelper)this.m_aEventSinkHelpers[index];
						if (helper.m_OnSmallIconChangeDelegate != null && helper.m_OnSmallIconChangeDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(index);
							this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
					}
				}
			}
		}

		public void add_OnLargeIconChange(_IWindowEvents_OnLargeIconChangeEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IWindowEvents_SinkHelper helper = new _IWindowEvents_SinkHelper();
				int cookie;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnLargeIconChangeDelegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		/// <summary>
		/// A delegate added through add_OnSmallIconChange is never matched here, because only the
		/// large-icon field is compared.
		/// </summary>
		public void remove_OnLargeIconChange(_IWindowEvents_OnLargeIconChangeEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					while (index < count)
					{
						_IWindowEvents_SinkHelper helper = (_IWindowEvents_SinkHelper)this.m_aEventSinkHelpers[index];
						if (helper.m_OnLargeIconChangeDelegate != null && helper.m_OnLargeIconChangeDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(index);
							this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
					}
				}
			}
		}

		/// <summary>
		/// After Advise succeeds, the destroy helper joins the shared list like every other window
		/// sink.
		/// </summary>
		public void add_OnDestroy(_IWindowEvents_OnDestroyEventHandler handler)
		{
			lock (this)
			{
				if (this.m_ConnectionPoint == null)
				{
					this.Init();
				}
				_IWindowEvents_SinkHelper helper = new _IWindowEvents_SinkHelper();
				int cookie;
				this.m_ConnectionPoint.Advise(helper, out cookie);
				helper.m_dwCookie = cookie;
				helper.m_OnDestroyDelegate = handler;
				this.m_aEventSinkHelpers.Add(helper);
			}
		}

		/// <summary>
		/// As in the other removes, releasing the point only when the shared list empties keeps
		/// every other window subscription working.
		/// </summary>
		public void remove_OnDestroy(_IWindowEvents_OnDestroyEventHandler handler)
		{
			lock (this)
			{
				if (this.m_aEventSinkHelpers != null)
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					while (index < count)
					{
						_IWindowEvents_SinkHelper helper = (_IWindowEvents_SinkHelper)this.m_aEventSinkHelpers[index];
						if (helper.m_OnDestroyDelegate != null && helper.m_OnDestroyDelegate.Equals(handler))
						{
							this.m_aEventSinkHelpers.RemoveAt(index);
							this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
							if (count <= 1)
							{
								Marshal.ReleaseComObject(this.m_ConnectionPoint);
								this.m_ConnectionPoint = null;
								this.m_aEventSinkHelpers = null;
							}
							break;
						}
						index++;
					}
				}
			}
		}

		/// <summary>
		/// Stores the container only; the first add_On... call performs the connection-point lookup
		/// through Init.
		/// </summary>
		public _IWindowEvents_EventProvider(object container)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
		}

		/// <summary>
		/// Same disposal as the keyboard provider: runs Finalize by reflection, then suppresses the
		/// finalizer.
		/// </summary>
		public void Dispose()
		{
			this.GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			GC.SuppressFinalize(this);
		}
	}
}
