/*
 * Bridges COM connection-point events from recorder objects to .NET delegates for three event
 * groups: clip retrieval, notifications and PTZ sessions. Each group has a sink helper, which COM
 * calls back through its event interface and which forwards the call to the one delegate it holds,
 * and an event provider, which owns the connection point. Adding a handler finds the connection
 * point on first use, creates a new sink helper, advises it, stores the returned cookie and keeps
 * the helper in a list. Removing a handler unadvises the first matching helper and releases the
 * connection point once the last helper is gone. The file also declares status and error enums
 * used by these events.
 */
namespace CalraNia.Sdk
{
    /// <summary>
    /// Callback object for clip-retrieval events. FHidden keeps the class out of type-library
    /// browsing, and ClassInterfaceType.None means COM sees only the implemented ClipRetrieveEvents
    /// interface, not a generated class interface. The provider creates one helper per added
    /// handler and fills exactly one of the three delegate fields, so a single helper answers only
    /// one kind of event.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class ClipRetrieveEvents_SinkHelper : CalraNia.Sdk.ClipRetrieveEvents
    {
        /// <summary>
        /// Only the field matching the event the provider subscribed for is ever assigned, and the
        /// other two stay null. The fields are public so the provider can set and compare them.
        /// </summary>
        public CalraNia.Sdk.ClipRetrieveEvents_ClipRetrieveProgressEventEventHandler m_ClipRetrieveProgressEventDelegate;
        public CalraNia.Sdk.ClipRetrieveEvents_ClipRetrieveErrorEventEventHandler m_ClipRetrieveErrorEventDelegate;
        public CalraNia.Sdk.ClipRetrieveEvents_ClipRetrieveCompleteEventEventHandler m_ClipRetrieveCompleteEventDelegate;
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise for this helper; remove passes it back to
        /// Unadvise to detach exactly this sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Called by the COM source on every advised sink, including helpers created for error or
        /// complete handlers. The null check turns those calls into no-ops, so each handler
        /// receives only its own event type.
        /// </summary>
        public void ClipRetrieveProgressEvent(CalraNia.Sdk.Recorders.Recorder SenderInst, CalraNia.Sdk.IClipRetrieveProgressEventArgs EventArgs)
        {
            if ((m_ClipRetrieveProgressEventDelegate != null))
            {
                m_ClipRetrieveProgressEventDelegate(SenderInst, ((CalraNia.Sdk.IClipRetrieveProgressEventArgs)(EventArgs)));
            }
            return;
        }

        /// <summary>
        /// Same forwarding rule as the progress callback: helpers registered for progress or
        /// complete events have a null error delegate and return at once.
        /// </summary>
        public void ClipRetrieveErrorEvent(CalraNia.Sdk.Recorders.Recorder SenderInst, CalraNia.Sdk.IClipRetrieveErrorEventArgs EventArgs)
        {
            if ((m_ClipRetrieveErrorEventDelegate != null))
            {
                m_ClipRetrieveErrorEventDelegate(SenderInst, ((CalraNia.Sdk.IClipRetrieveErrorEventArgs)(EventArgs)));
            }
            return;
        }

        /// <summary>
        /// Fires the complete handler if this helper was created for one; otherwise it returns
        /// without effect.
        /// </summary>
        public void ClipRetrieveCompleteEvent(CalraNia.Sdk.Recorders.Recorder SenderInst, CalraNia.Sdk.IClipRetrieveCompleteEventArgs EventArgs)
        {
            if ((m_ClipRetrieveCompleteEventDelegate != null))
            {
                m_ClipRetrieveCompleteEventDelegate(SenderInst, ((CalraNia.Sdk.IClipRetrieveCompleteEventArgs)(EventArgs)));
            }
            return;
        }

        /// <summary>
        /// Internal, so only code in this assembly (the provider's add methods) creates helpers.
        /// The cookie starts at zero and is replaced right after Advise succeeds.
        /// </summary>
        internal ClipRetrieveEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ClipRetrieveProgressEventDelegate = null;
            m_ClipRetrieveErrorEventDelegate = null;
            m_ClipRetrieveCompleteEventDelegate = null;
        }

    }

    internal sealed partial class ClipRetrieveEvents_EventProvider : CalraNia.Sdk.ClipRetrieveEvents_Event, System.IDisposable
    {

        /// <summary>
        /// COM object given to the constructor; it is queried for the connection point only when
        /// the first handler is added.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One entry per added handler, of any of the three event kinds. It is null before the
        /// first add and again after the last helper is removed, which is what remove checks.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means "not initialised". Add calls Init when it sees null, and remove resets it to
        /// null after releasing it when the list would become empty.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Must run under the caller's lock. It looks up the connection point for the outgoing
        /// interface and starts a fresh, empty sink list, discarding any earlier list reference.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp;
            tmp = null;
            // Interface identifier of the outgoing event interface, built from its 16 raw bytes in
            // Guid byte order.
            System.Guid g = new System.Guid(new byte[16] { 89,140,125,119,76,96,157,64,180,166,195,26,137,205,195,243 });
            // If the container does not support this interface the call throws, so neither the
            // connection point nor the list is set and the add that called Init fails.
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tmp));
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Each call advises a new sink even if the same delegate was added before, so adding one
        /// delegate twice makes it run twice per event and needs two removes.
        /// </summary>
        public void add_ClipRetrieveProgressEvent(CalraNia.Sdk.ClipRetrieveEvents_ClipRetrieveProgressEventEventHandler Delegate)
        {
            // Locking on the provider instance serialises add and remove, so the list and
            // connection point never change while another thread is walking them.
            lock (this)
            {
                // Lazy setup: the COM lookup happens on the first add, and again on the first add
                // after the last handler was removed.
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                CalraNia.Sdk.ClipRetrieveEvents_SinkHelper tmpSinkHelper = new CalraNia.Sdk.ClipRetrieveEvents_SinkHelper();
                int tmpdwCookie = 0;
                // If Advise throws, the helper is never added to the list, so the list holds only
                // sinks the source accepted.
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpdwCookie);
                tmpSinkHelper.m_dwCookie = tmpdwCookie;
                // The delegate is set after Advise. An event raised in between reaches a helper
                // whose delegate is still null and is skipped by the null check rather than
                // failing.
                tmpSinkHelper.m_ClipRetrieveProgressEventDelegate = (CalraNia.Sdk.ClipRetrieveEvents_ClipRetrieveProgressEventEventHandler)(Delegate);
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            return;
        }
        /// <summary>
        /// Removes at most one registration, the first helper in list order whose progress delegate
        /// equals the argument. A delegate that was never added, or null, leaves everything
        /// unchanged.
        /// </summary>
        public void remove_ClipRetrieveProgressEvent(CalraNia.Sdk.ClipRetrieveEvents_ClipRetrieveProgressEventEventHandler Delegate)
        {
            lock (this)
            {
                // Null when nothing has been added yet or the connection point was already
                // released, so there is nothing to unadvise.
                if ((m_aEventSinkHelpers != null))
                {
                    // The count is taken once. Every path that removes an item breaks out of the
                    // loop straight away, so the stale count is never used to index past the end.
                    int tmpCount = m_aEventSinkHelpers.Count;
                    int iCnt = 0;
                    if ((0 < tmpCount))
                    {
                        do
                        {
                            object tmpevent;
                            tmpevent = m_aEventSinkHelpers[iCnt];
                            CalraNia.Sdk.ClipRetrieveEvents_SinkHelper SinkHelper = ((CalraNia.Sdk.ClipRetrieveEvents_SinkHelper)(tmpevent));
                            // Delegate.Equals compares target and method, so a new delegate built
                            // from the same instance method still matches. Helpers for error or
                            // complete events fail the null check and are skipped.
                            if (((SinkHelper.m_ClipRetrieveProgressEventDelegate != null) && SinkHelper.m_ClipRetrieveProgressEventDelegate.Equals(Delegate)))
                            {
                                // Removed from the list before Unadvise. If Unadvise throws, the
                                // helper is already gone from the list but the connection point
                                // stays in place.
                                m_aEventSinkHelpers.RemoveAt(iCnt);
                                m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                                // tmpCount is the size before removal. For example, with a
                                // progress and a complete handler (count 2), removing progress
                                // leaves one helper and keeps the connection. Removing complete
                                // next sees count 1 and falls through to release.
                                if ((tmpCount > 1))
                                {
                                    break;
                                }
                                // Last helper gone: the runtime wrapper for the connection point
                                // is released and both fields are nulled, so the next add runs
                                // Init again from scratch.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            // No match at this index; continue. If no helper matches, the loop
                            // ends after tmpCount steps without any change.
                            iCnt = (iCnt + 1);
                        }
                        while ((iCnt < tmpCount));
                    }
                }
            }
            return;
        }
        /// <summary>
        /// Same steps as the progress add, but the new helper carries an error delegate.
        /// </summary>
        public void add_ClipRetrieveErrorEvent(CalraNia.Sdk.ClipRetrieveEvents_ClipRetrieveErrorEventEventHandler Delegate)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                CalraNia.Sdk.ClipRetrieveEvents_SinkHelper tmpSinkHelper = new CalraNia.Sdk.ClipRetrieveEvents_SinkHelper();
                int tmpdwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpdwCookie);
                tmpSinkHelper.m_dwCookie = tmpdwCookie;
                tmpSinkHelper.m_ClipRetrieveErrorEventDelegate = (CalraNia.Sdk.ClipRetrieveEvents_ClipRetrieveErrorEventEventHandler)(Delegate);
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            return;
        }
        /// <summary>
        /// Mirrors the progress remove, matching on the error delegate field. A shared count
        /// decides release, so error helpers keep the connection alive for other event kinds too.
        /// </summary>
        public void remove_ClipRetrieveErrorEvent(CalraNia.Sdk.ClipRetrieveEvents_ClipRetrieveErrorEventEventHandler Delegate)
        {
            lock (this)
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpCount = m_aEventSinkHelpers.Count;
                    int iCnt = 0;
                    if ((0 < tmpCount))
                    {
                        do
                        {
                            object tmpevent;
                            tmpevent = m_aEventSinkHelpers[iCnt];
                            CalraNia.Sdk.ClipRetrieveEvents_SinkHelper SinkHelper = ((CalraNia.Sdk.ClipRetrieveEvents_SinkHelper)(tmpevent));
                            if (((SinkHelper.m_ClipRetrieveErrorEventDelegate != null) && SinkHelper.m_ClipRetrieveErrorEventDelegate.Equals(Delegate)))
                            {
                                m_aEventSinkHelpers.RemoveAt(iCnt);
                                m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                                if ((tmpCount > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            iCnt = (iCnt + 1);
                        }
                        while ((iCnt < tmpCount));
                    }
                }
            }
            return;
        }
        /// <summary>
        /// Same steps as the progress add, but the new helper carries a complete delegate.
        /// </summary>
        public void add_ClipRetrieveCompleteEvent(CalraNia.Sdk.ClipRetrieveEvents_ClipRetrieveCompleteEventEventHandler Delegate)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                CalraNia.Sdk.ClipRetrieveEvents_SinkHelper tmpSinkHelper = new CalraNia.Sdk.ClipRetrieveEvents_SinkHelper();
                int tmpdwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpdwCookie);
                tmpSinkHelper.m_dwCookie = tmpdwCookie;
                tmpSinkHelper.m_ClipRetrieveCompleteEventDelegate = (CalraNia.Sdk.ClipRetrieveEvents_ClipRetrieveCompleteEventEventHandler)(Delegate);
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            return;
        }
        /// <summary>
        /// Mirrors the progress remove, matching on the complete delegate field. The connection
        /// point is released only when this was the last helper of any kind.
        /// </summary>
        public void remove_ClipRetrieveCompleteEvent(CalraNia.Sdk.ClipRetrieveEvents_ClipRetrieveCompleteEventEventHandler Delegate)
        {
            lock (this)
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpCount = m_aEventSinkHelpers.Count;
                    int iCnt = 0;
                    if ((0 < tmpCount))
                    {
                        do
                        {
                            object tmpevent;
                            tmpevent = m_aEventSinkHelpers[iCnt];
                            CalraNia.Sdk.ClipRetrieveEvents_SinkHelper SinkHelper = ((CalraNia.Sdk.ClipRetrieveEvents_SinkHelper)(tmpevent));
                            if (((SinkHelper.m_ClipRetrieveCompleteEventDelegate != null) && SinkHelper.m_ClipRetrieveCompleteEventDelegate.Equals(Delegate)))
                            {
                                m_aEventSinkHelpers.RemoveAt(iCnt);
                                m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                                if ((tmpCount > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            iCnt = (iCnt + 1);
                        }
                        while ((iCnt < tmpCount));
                    }
                }
            }
            return;
        }

        /// <summary>
        /// The cast throws InvalidCastException at once if the object is not a connection-point
        /// container. No COM call is made until a handler is added.
        /// </summary>
        public ClipRetrieveEvents_EventProvider(object objToConnectTo)
        {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(objToConnectTo));
        }

        /// <summary>
        /// GetMethod finds Object.Finalize and Invoke dispatches it virtually on this instance, so
        /// it runs whatever finalizer the runtime type has. SuppressFinalize then stops the garbage
        /// collector from running it a second time. Dispose does not itself unadvise the helpers
        /// still in the list.
        /// </summary>
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// Callback object for the six notification events, with the same attributes and
    /// one-delegate-per-helper rule as the clip-retrieval sink. COM calls all six methods on every
    /// advised helper, and each forwards only if its own delegate field was set.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class NotificationEvents_SinkHelper : CalraNia.Sdk.NotificationEvents
    {
        /// <summary>
        /// Of these six fields, the provider sets exactly one per helper, matching the add method
        /// that created it.
        /// </summary>
        public CalraNia.Sdk.NotificationEvents_ConnectionStatusChangedEventEventHandler m_ConnectionStatusChangedEventDelegate;
        public CalraNia.Sdk.NotificationEvents_RecorderStatusNotificationEventEventHandler m_RecorderStatusNotificationEventDelegate;
        public CalraNia.Sdk.NotificationEvents_StorageStatusNotificationEventEventHandler m_StorageStatusNotificationEventDelegate;
        public CalraNia.Sdk.NotificationEvents_CameraNotificationEventEventHandler m_CameraNotificationEventDelegate;
        public CalraNia.Sdk.NotificationEvents_ProtectionStatusNotificationEventEventHandler m_ProtectionStatusNotificationEventDelegate;
        public CalraNia.Sdk.NotificationEvents_PropertyChangedNotificationEventEventHandler m_PropertyChangedNotificationEventDelegate;
        /// <summary>
        /// Cookie from Advise, used only by the matching remove to detach this sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Forwards only when this helper was created by add_ConnectionStatusChangedEvent; the five
        /// other kinds of helper return at once.
        /// </summary>
        public void ConnectionStatusChangedEvent(CalraNia.Sdk.Recorders.Recorder SenderInst, CalraNia.Sdk.IConnectionStatusChangedEventArgs EventArgs)
        {
            if ((m_ConnectionStatusChangedEventDelegate != null))
            {
                m_ConnectionStatusChangedEventDelegate(SenderInst, ((CalraNia.Sdk.IConnectionStatusChangedEventArgs)(EventArgs)));
            }
            return;
        }

        /// <summary>
        /// Null check keeps recorder-status calls from reaching helpers created for other
        /// notification kinds.
        /// </summary>
        public void RecorderStatusNotificationEvent(CalraNia.Sdk.Recorders.Recorder SenderInst, CalraNia.Sdk.IRecorderStatusNotificationEventArgs EventArgs)
        {
            if ((m_RecorderStatusNotificationEventDelegate != null))
            {
                m_RecorderStatusNotificationEventDelegate(SenderInst, ((CalraNia.Sdk.IRecorderStatusNotificationEventArgs)(EventArgs)));
            }
            return;
        }

        /// <summary>
        /// Forwards storage-status notifications only to a helper holding that delegate.
        /// </summary>
        public void StorageStatusNotificationEvent(CalraNia.Sdk.Recorders.Recorder SenderInst, CalraNia.Sdk.IStorageStatusNotificationEventArgs EventArgs)
        {
            if ((m_StorageStatusNotificationEventDelegate != null))
            {
                m_StorageStatusNotificationEventDelegate(SenderInst, ((CalraNia.Sdk.IStorageStatusNotificationEventArgs)(EventArgs)));
            }
            return;
        }

        /// <summary>
        /// Forwards camera notifications only to a helper holding that delegate.
        /// </summary>
        public void CameraNotificationEvent(CalraNia.Sdk.Recorders.Recorder SenderInst, CalraNia.Sdk.ICameraNotificationEventArgs EventArgs)
        {
            if ((m_CameraNotificationEventDelegate != null))
            {
                m_CameraNotificationEventDelegate(SenderInst, ((CalraNia.Sdk.ICameraNotificationEventArgs)(EventArgs)));
            }
            return;
        }

        /// <summary>
        /// Forwards protection-status notifications only to a helper holding that delegate.
        /// </summary>
        public void ProtectionStatusNotificationEvent(CalraNia.Sdk.Recorders.Recorder SenderInst, CalraNia.Sdk.IProtectionStatusNotificationEventArgs EventArgs)
        {
            if ((m_ProtectionStatusNotificationEventDelegate != null))
            {
                m_ProtectionStatusNotificationEventDelegate(SenderInst, ((CalraNia.Sdk.IProtectionStatusNotificationEventArgs)(EventArgs)));
            }
            return;
        }

        /// <summary>
        /// Forwards property-changed notifications only to a helper holding that delegate.
        /// </summary>
        public void PropertyChangedNotificationEvent(CalraNia.Sdk.Recorders.Recorder SenderInst, CalraNia.Sdk.IPropertyChangedNotificationEventArgs EventArgs)
        {
            if ((m_PropertyChangedNotificationEventDelegate != null))
            {
                m_PropertyChangedNotificationEventDelegate(SenderInst, ((CalraNia.Sdk.IPropertyChangedNotificationEventArgs)(EventArgs)));
            }
            return;
        }

        /// <summary>
        /// Internal constructor; the cookie and all six delegates start empty, and the provider
        /// fills in the cookie and one delegate after Advise.
        /// </summary>
        internal NotificationEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ConnectionStatusChangedEventDelegate = null;
            m_RecorderStatusNotificationEventDelegate = null;
            m_StorageStatusNotificationEventDelegate = null;
            m_CameraNotificationEventDelegate = null;
            m_ProtectionStatusNotificationEventDelegate = null;
            m_PropertyChangedNotificationEventDelegate = null;
        }

    }

    internal sealed partial class NotificationEvents_EventProvider : CalraNia.Sdk.NotificationEvents_Event, System.IDisposable
    {

        /// <summary>
        /// Source object whose notification connection point is looked up lazily.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One list shared by all six notification kinds. Its total count, not a per-kind count,
        /// decides when the connection point is released.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Single connection point shared by every notification helper; null before the first add
        /// and after the last remove.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs under the provider lock. It finds the notification connection point and starts a
        /// new, empty helper list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp;
            tmp = null;
            // Identifier of the notification event interface, given as raw Guid bytes.
            System.Guid g = new System.Guid(new byte[16] { 105,209,237,6,217,109,10,79,184,105,35,92,62,226,199,25 });
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tmp));
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Creates and advises a new helper for every call, and Init runs first if no connection
        /// point is held. For example, two different handlers added here give two helpers with two
        /// cookies, and each receives every connection-status event.
        /// </summary>
        public void add_ConnectionStatusChangedEvent(CalraNia.Sdk.NotificationEvents_ConnectionStatusChangedEventEventHandler Delegate)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                CalraNia.Sdk.NotificationEvents_SinkHelper tmpSinkHelper = new CalraNia.Sdk.NotificationEvents_SinkHelper();
                int tmpdwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpdwCookie);
                tmpSinkHelper.m_dwCookie = tmpdwCookie;
                tmpSinkHelper.m_ConnectionStatusChangedEventDelegate = (CalraNia.Sdk.NotificationEvents_ConnectionStatusChangedEventEventHandler)(Delegate);
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            return;
        }
        /// <summary>
        /// Detaches the first helper whose connection-status delegate equals the argument. With
        /// three helpers of mixed kinds, removing one leaves two and keeps the connection; only
        /// removal from a one-item list releases it.
        /// </summary>
        public void remove_ConnectionStatusChangedEvent(CalraNia.Sdk.NotificationEvents_ConnectionStatusChangedEventEventHandler Delegate)
        {
            lock (this)
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpCount = m_aEventSinkHelpers.Count;
                    int iCnt = 0;
                    if ((0 < tmpCount))
                    {
                        do
                        {
                            object tmpevent;
                            tmpevent = m_aEventSinkHelpers[iCnt];
                            CalraNia.Sdk.NotificationEvents_SinkHelper SinkHelper = ((CalraNia.Sdk.NotificationEvents_SinkHelper)(tmpevent));
                            // Helpers of the other five kinds have null here and are skipped.
                            if (((SinkHelper.m_ConnectionStatusChangedEventDelegate != null) && SinkHelper.m_ConnectionStatusChangedEventDelegate.Equals(Delegate)))
                            {
                                m_aEventSinkHelpers.RemoveAt(iCnt);
                                m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                                // Compares the pre-removal size: greater than one means other
                                // helpers, of any notification kind, are still advised.
                                if ((tmpCount > 1))
                                {
                                    break;
                                }
                                // Frees the connection point wrapper and clears the list, so the
                                // next add of any notification kind calls Init again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            iCnt = (iCnt + 1);
                        }
                        while ((iCnt < tmpCount));
                    }
                }
            }
            return;
        }
        /// <summary>
        /// Same add steps, storing the recorder-status delegate in the new helper.
        /// </summary>
        public void add_RecorderStatusNotificationEvent(CalraNia.Sdk.NotificationEvents_RecorderStatusNotificationEventEventHandler Delegate)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                CalraNia.Sdk.NotificationEvents_SinkHelper tmpSinkHelper = new CalraNia.Sdk.NotificationEvents_SinkHelper();
                int tmpdwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpdwCookie);
                tmpSinkHelper.m_dwCookie = tmpdwCookie;
                tmpSinkHelper.m_RecorderStatusNotificationEventDelegate = (CalraNia.Sdk.NotificationEvents_RecorderStatusNotificationEventEventHandler)(Delegate);
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            return;
        }
        /// <summary>
        /// Same single-match remove, keyed on the recorder-status delegate.
        /// </summary>
        public void remove_RecorderStatusNotificationEvent(CalraNia.Sdk.NotificationEvents_RecorderStatusNotificationEventEventHandler Delegate)
        {
            lock (this)
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpCount = m_aEventSinkHelpers.Count;
                    int iCnt = 0;
                    if ((0 < tmpCount))
                    {
                        do
                        {
                            object tmpevent;
                            tmpevent = m_aEventSinkHelpers[iCnt];
                            CalraNia.Sdk.NotificationEvents_SinkHelper SinkHelper = ((CalraNia.Sdk.NotificationEvents_SinkHelper)(tmpevent));
                            if (((SinkHelper.m_RecorderStatusNotificationEventDelegate != null) && SinkHelper.m_RecorderStatusNotificationEventDelegate.Equals(Delegate)))
                            {
                                m_aEventSinkHelpers.RemoveAt(iCnt);
                                m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                                if ((tmpCount > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            iCnt = (iCnt + 1);
                        }
                        while ((iCnt < tmpCount));
                    }
                }
            }
            return;
        }
        /// <summary>
        /// Same add steps, storing the storage-status delegate.
        /// </summary>
        public void add_StorageStatusNotificationEvent(CalraNia.Sdk.NotificationEvents_StorageStatusNotificationEventEventHandler Delegate)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                CalraNia.Sdk.NotificationEvents_SinkHelper tmpSinkHelper = new CalraNia.Sdk.NotificationEvents_SinkHelper();
                int tmpdwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpdwCookie);
                tmpSinkHelper.m_dwCookie = tmpdwCookie;
                tmpSinkHelper.m_StorageStatusNotificationEventDelegate = (CalraNia.Sdk.NotificationEvents_StorageStatusNotificationEventEventHandler)(Delegate);
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            return;
        }
        /// <summary>
        /// Same single-match remove, keyed on the storage-status delegate.
        /// </summary>
        public void remove_StorageStatusNotificationEvent(CalraNia.Sdk.NotificationEvents_StorageStatusNotificationEventEventHandler Delegate)
        {
            lock (this)
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpCount = m_aEventSinkHelpers.Count;
                    int iCnt = 0;
                    if ((0 < tmpCount))
                    {
                        do
                        {
                            object tmpevent;
                            tmpevent = m_aEventSinkHelpers[iCnt];
                            CalraNia.Sdk.NotificationEvents_SinkHelper SinkHelper = ((CalraNia.Sdk.NotificationEvents_SinkHelper)(tmpevent));
                            if (((SinkHelper.m_StorageStatusNotificationEventDelegate != null) && SinkHelper.m_StorageStatusNotificationEventDelegate.Equals(Delegate)))
                            {
                                m_aEventSinkHelpers.RemoveAt(iCnt);
                                m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                                if ((tmpCount > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            iCnt = (iCnt + 1);
                        }
                        while ((iCnt < tmpCount));
                    }
                }
            }
            return;
        }
        /// <summary>
        /// Same add steps, storing the camera-notification delegate.
        /// </summary>
        public void add_CameraNotificationEvent(CalraNia.Sdk.NotificationEvents_CameraNotificationEventEventHandler Delegate)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                CalraNia.Sdk.NotificationEvents_SinkHelper tmpSinkHelper = new CalraNia.Sdk.NotificationEvents_SinkHelper();
                int tmpdwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpdwCookie);
                tmpSinkHelper.m_dwCookie = tmpdwCookie;
                tmpSinkHelper.m_CameraNotificationEventDelegate = (CalraNia.Sdk.NotificationEvents_CameraNotificationEventEventHandler)(Delegate);
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            return;
        }
        /// <summary>
        /// Same single-match remove, keyed on the camera-notification delegate.
        /// </summary>
        public void remove_CameraNotificationEvent(CalraNia.Sdk.NotificationEvents_CameraNotificationEventEventHandler Delegate)
        {
            lock (this)
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpCount = m_aEventSinkHelpers.Count;
                    int iCnt = 0;
                    if ((0 < tmpCount))
                    {
                        do
                        {
                            object tmpevent;
                            tmpevent = m_aEventSinkHelpers[iCnt];
                            CalraNia.Sdk.NotificationEvents_SinkHelper SinkHelper = ((CalraNia.Sdk.NotificationEvents_SinkHelper)(tmpevent));
                            if (((SinkHelper.m_CameraNotificationEventDelegate != null) && SinkHelper.m_CameraNotificationEventDelegate.Equals(Delegate)))
                            {
                                m_aEventSinkHelpers.RemoveAt(iCnt);
                                m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                                if ((tmpCount > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            iCnt = (iCnt + 1);
                        }
                        while ((iCnt < tmpCount));
                    }
                }
            }
            return;
        }
        /// <summary>
        /// Same add steps, storing the protection-status delegate.
        /// </summary>
        public void add_ProtectionStatusNotificationEvent(CalraNia.Sdk.NotificationEvents_ProtectionStatusNotificationEventEventHandler Delegate)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                CalraNia.Sdk.NotificationEvents_SinkHelper tmpSinkHelper = new CalraNia.Sdk.NotificationEvents_SinkHelper();
                int tmpdwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpdwCookie);
                tmpSinkHelper.m_dwCookie = tmpdwCookie;
                tmpSinkHelper.m_ProtectionStatusNotificationEventDelegate = (CalraNia.Sdk.NotificationEvents_ProtectionStatusNotificationEventEventHandler)(Delegate);
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            return;
        }
        /// <summary>
        /// Same single-match remove, keyed on the protection-status delegate.
        /// </summary>
        public void remove_ProtectionStatusNotificationEvent(CalraNia.Sdk.NotificationEvents_ProtectionStatusNotificationEventEventHandler Delegate)
        {
            lock (this)
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpCount = m_aEventSinkHelpers.Count;
                    int iCnt = 0;
                    if ((0 < tmpCount))
                    {
                        do
                        {
                            object tmpevent;
                            tmpevent = m_aEventSinkHelpers[iCnt];
                            CalraNia.Sdk.NotificationEvents_SinkHelper SinkHelper = ((CalraNia.Sdk.NotificationEvents_SinkHelper)(tmpevent));
                            if (((SinkHelper.m_ProtectionStatusNotificationEventDelegate != null) && SinkHelper.m_ProtectionStatusNotificationEventDelegate.Equals(Delegate)))
                            {
                                m_aEventSinkHelpers.RemoveAt(iCnt);
                                m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                                if ((tmpCount > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            iCnt = (iCnt + 1);
                        }
                        while ((iCnt < tmpCount));
                    }
                }
            }
            return;
        }
        /// <summary>
        /// Same add steps, storing the property-changed delegate.
        /// </summary>
        public void add_PropertyChangedNotificationEvent(CalraNia.Sdk.NotificationEvents_PropertyChangedNotificationEventEventHandler Delegate)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                CalraNia.Sdk.NotificationEvents_SinkHelper tmpSinkHelper = new CalraNia.Sdk.NotificationEvents_SinkHelper();
                int tmpdwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpdwCookie);
                tmpSinkHelper.m_dwCookie = tmpdwCookie;
                tmpSinkHelper.m_PropertyChangedNotificationEventDelegate = (CalraNia.Sdk.NotificationEvents_PropertyChangedNotificationEventEventHandler)(Delegate);
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            return;
        }
        /// <summary>
        /// Same single-match remove, keyed on the property-changed delegate. Its helpers count
        /// toward the shared total that decides release.
        /// </summary>
        public void remove_PropertyChangedNotificationEvent(CalraNia.Sdk.NotificationEvents_PropertyChangedNotificationEventEventHandler Delegate)
        {
            lock (this)
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpCount = m_aEventSinkHelpers.Count;
                    int iCnt = 0;
                    if ((0 < tmpCount))
                    {
                        do
                        {
                            object tmpevent;
                            tmpevent = m_aEventSinkHelpers[iCnt];
                            CalraNia.Sdk.NotificationEvents_SinkHelper SinkHelper = ((CalraNia.Sdk.NotificationEvents_SinkHelper)(tmpevent));
                            if (((SinkHelper.m_PropertyChangedNotificationEventDelegate != null) && SinkHelper.m_PropertyChangedNotificationEventDelegate.Equals(Delegate)))
                            {
                                m_aEventSinkHelpers.RemoveAt(iCnt);
                                m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                                if ((tmpCount > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            iCnt = (iCnt + 1);
                        }
                        while ((iCnt < tmpCount));
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Casting here makes a wrong source type fail at construction rather than at the first
        /// add.
        /// </summary>
        public NotificationEvents_EventProvider(object objToConnectTo)
        {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(objToConnectTo));
        }

        /// <summary>
        /// Runs the instance's finalizer through a virtual reflection call, then suppresses the
        /// finalizer queue entry. Helpers still advised stay in the list.
        /// </summary>
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// Callback object for the single PTZ session event. With only one delegate field, every
    /// advised helper holds a handler for that event.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class PtzEvents_SinkHelper : CalraNia.Sdk.PtzEvents
    {
        /// <summary>
        /// Set by add_PtzSessionEvent after Advise; null until then.
        /// </summary>
        public CalraNia.Sdk.PtzEvents_PtzSessionEventEventHandler m_PtzSessionEventDelegate;
        /// <summary>
        /// Cookie from Advise, used by remove to detach this sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The null check only matters for an event arriving between Advise and the delegate
        /// assignment.
        /// </summary>
        public void PtzSessionEvent(CalraNia.Sdk.Recorders.Recorder SenderInst, CalraNia.Sdk.IPtzSessionEventArgs EventArgs)
        {
            if ((m_PtzSessionEventDelegate != null))
            {
                m_PtzSessionEventDelegate(SenderInst, ((CalraNia.Sdk.IPtzSessionEventArgs)(EventArgs)));
            }
            return;
        }

        /// <summary>
        /// Internal constructor; the provider fills in both fields after advising.
        /// </summary>
        internal PtzEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_PtzSessionEventDelegate = null;
        }

    }

    internal sealed partial class PtzEvents_EventProvider : CalraNia.Sdk.PtzEvents_Event, System.IDisposable
    {

        /// <summary>
        /// Source object queried for the PTZ connection point on the first add.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Helpers advised for PTZ session handlers; null before the first add and after the last
        /// remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Must be called under the provider lock; it finds the PTZ connection point and resets the
        /// helper list.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp;
            tmp = null;
            // Identifier of the PTZ event interface in raw Guid byte form.
            System.Guid g = new System.Guid(new byte[16] { 132,230,109,81,10,101,88,77,140,87,106,216,100,7,240,147 });
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tmp));
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Each call advises its own helper, so one delegate added twice is called twice per PTZ
        /// event.
        /// </summary>
        public void add_PtzSessionEvent(CalraNia.Sdk.PtzEvents_PtzSessionEventEventHandler Delegate)
        {
            lock (this)
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                CalraNia.Sdk.PtzEvents_SinkHelper tmpSinkHelper = new CalraNia.Sdk.PtzEvents_SinkHelper();
                int tmpdwCookie = 0;
                m_ConnectionPoint.Advise(tmpSinkHelper, out tmpdwCookie);
                tmpSinkHelper.m_dwCookie = tmpdwCookie;
                tmpSinkHelper.m_PtzSessionEventDelegate = (CalraNia.Sdk.PtzEvents_PtzSessionEventEventHandler)(Delegate);
                m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            return;
        }
        /// <summary>
        /// Removes the first equal delegate's helper. When it was the only helper, it also releases
        /// the connection point so a later add starts over with Init.
        /// </summary>
        public void remove_PtzSessionEvent(CalraNia.Sdk.PtzEvents_PtzSessionEventEventHandler Delegate)
        {
            lock (this)
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int tmpCount = m_aEventSinkHelpers.Count;
                    int iCnt = 0;
                    if ((0 < tmpCount))
                    {
                        do
                        {
                            object tmpevent;
                            tmpevent = m_aEventSinkHelpers[iCnt];
                            CalraNia.Sdk.PtzEvents_SinkHelper SinkHelper = ((CalraNia.Sdk.PtzEvents_SinkHelper)(tmpevent));
                            if (((SinkHelper.m_PtzSessionEventDelegate != null) && SinkHelper.m_PtzSessionEventDelegate.Equals(Delegate)))
                            {
                                m_aEventSinkHelpers.RemoveAt(iCnt);
                                m_ConnectionPoint.Unadvise(SinkHelper.m_dwCookie);
                                // Pre-removal count above one means other PTZ handlers remain, so
                                // the connection point is kept.
                                if ((tmpCount > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            iCnt = (iCnt + 1);
                        }
                        while ((iCnt < tmpCount));
                    }
                }
            }
            return;
        }

        /// <summary>
        /// The cast fails at once for an object that is not a connection-point container.
        /// </summary>
        public PtzEvents_EventProvider(object objToConnectTo)
        {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(objToConnectTo));
        }

        /// <summary>
        /// Same pattern as the other providers: a reflective finalizer call followed by
        /// SuppressFinalize, without unadvising current helpers.
        /// </summary>
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// The Guid attribute ties this enum to its COM type-library identity.
    /// </summary>
    [global::System.Runtime.InteropServices.Guid("0F85024D-F39E-4325-800C-DD1079350057")]
    // Summary:
    //     Indicates the alert status of the camera.
    public enum CameraAlertStatus
    {
        /// <summary>
        /// Zero is the only value with no bit set.
        /// </summary>
        CameraAlertStatus_Normal = 0,
        /// <summary>
        /// Each member from here on is a distinct power of two from 2 to 4096, and no member uses
        /// 1. If values are ORed, for example Motion | VideoLoss = 2 | 8 = 10, the result equals no
        /// single member.
        /// </summary>
        CameraAlertStatus_Motion = 2,
        CameraAlertStatus_Filter = 4,
        CameraAlertStatus_VideoLoss = 8,
        CameraAlertStatus_Analytics = 16,
        CameraAlertStatus_DryContact = 32,
        CameraAlertStatus_UserAlarm = 64,
        CameraAlertStatus_PerimeterProtection = 128,
        CameraAlertStatus_LightChange = 256,
        CameraAlertStatus_MotionException = 512,
        CameraAlertStatus_TextException = 1024,
        CameraAlertStatus_ExternalAlarm = 2048,
        /// <summary>
        /// Largest member; all defined bits fit within the low 13 bits of an int.
        /// </summary>
        CameraAlertStatus_Museum = 4096,
    }

    /// <summary>
    /// The Guid attribute gives the enum its COM identity.
    /// </summary>
    [global::System.Runtime.InteropServices.Guid("6A4C19D9-3BDB-4DA9-8E2D-AD72E6329DE8")]
    // Summary:
    //     Indicates the status of a camera.
    public enum CameraStatus
    {
        /// <summary>
        /// Members run contiguously from 0 to 9, so unlike the alert enum they are plain values,
        /// not bits. For example, 1 | 2 = 3 would read as SELARCHIVE.
        /// </summary>
        CAMERASTATUS_ACTIVE = 0,
        CAMERASTATUS_ALARM = 1,
        CAMERASTATUS_DISABLED = 2,
        CAMERASTATUS_SELARCHIVE = 3,
        CAMERASTATUS_UNKNOWN = 4,
        CAMERASTATUS_STOPPED = 5,
        CAMERASTATUS_NORMAL = 6,
        CAMERASTATUS_VIDEOLOSS = 7,
        /// <summary>
        /// Values 8 and 9 follow the other states in the same sequence.
        /// </summary>
        CAMERASTATUS_ADD = 8,
        CAMERASTATUS_REMOVE = 9,
    }

    /// <summary>
    /// The Guid attribute gives the enum its COM identity.
    /// </summary>
    [global::System.Runtime.InteropServices.Guid("337487B9-8D66-42CF-9579-7E093E166808")]
    // Summary:
    //     Indicates the error of a clip export.
    public enum ClipRetrievalError
    {
        /// <summary>
        /// Zero is a real error value here, not a "no error" member, so a default-initialised field
        /// of this type reads as InvalidStorePath.
        /// </summary>
        ClipRetrievalError_InvalidStorePath = 0,
        ClipRetrievalError_SocketConnectFail = 1,
        ClipRetrievalError_ExportCreateFail = 2,
        ClipRetrievalError_OpenSessionFail = 3,
        /// <summary>
        /// No member has value 4; a cast from 4 produces an unnamed enum value whose ToString is
        /// "4".
        /// </summary>
        ClipRetrievalError_InvalidMediaUrl = 5,
        ClipRetrievalError_TransferNoMedia = 6,
        ClipRetrievalError_TransferError = 7,
        ClipRetrievalError_TransferBusy = 8,
        ClipRetrievalError_TransferDisconnect = 9,
        ClipRetrievalError_TransferCanceled = 10,
        ClipRetrievalError_TransferFileFull = 11,
        /// <summary>
        /// Highest member; defined values span 0 to 12.
        /// </summary>
        ClipRetrievalError_TransferDriveFull = 12,
    }
}
