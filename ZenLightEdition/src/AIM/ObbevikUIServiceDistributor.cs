/*
 * Keeps a registry of UI service providers grouped into service instances, where instance 0 is the
 * application-wide one made by the constructor and later instances stand for document or
 * experiment windows. RegisterProvider places a provider's proxy in an instance, hands back a
 * 1-based provider cookie and notifies subscribers through InternalFireChanged. UnregisterProvider
 * disposes the provider and frees its slots. CreateInstance finds or reuses the instance for an id
 * and, when a creator is registered for the requested type, builds a window and returns a 1-based
 * window cookie. DestroyInstance is called directly or from a window's Unloaded handler; it closes
 * the window and releases its entry. Freed slots in the access lists and in each instance's
 * service index list are kept on stacks and reused before any list grows.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;
using IxbeRia.Interface;


namespace IxbeRia.AIM
{
    /// <summary>
    /// This class defines an UIWindow.
    /// </summary>
    public class ObbevikUIWindowInstance
    {
        /// <summary>
        /// Backing field for Instance. The unload handler sets it back to null once the hosted
        /// window unloads.
        /// </summary>
        private object instanceObject = null;
        /**
         * [optional] If service consumers require to locate UI windows that
         * relate to a certain application instance this class provides a pair
         * of strings that enable localization or identification. Example
         * "ExpSettings"+"".
         */
        /// <summary>
        /// If service consumers require to locate UI windows that
        ///relate to a certain application instance this class provides a pair
        ///of strings that enable localization or identification. 
        ///@note Example "ExpSettings"+ null.
        /// </summary>
        public string instanceType;     // [optional] Type of instance (e.g.
                                        // ExpSettings") or null.
        public int instanceId;          // [optional] Instance cookie (e.g. "")
                                        // or 0.
        public int cookie;              // Cookie related to creator and
                                        // document/experiment window instance
                                        // associated with the UI window.
        public ObbevikUIServiceDistributor obbevikUIServiceDistributor = null;
        /// <summary>
        /// An object sith a UI window.
        /// </summary>
        public object Instance
        {
            get
            {
                return this.instanceObject;
            }
            set
            {
                this.instanceObject = value;
                // Only a Window gets its Unloaded event hooked, so closing that window tears this
                // entry down through window_Unloaded. Any other object is stored without a hook
                // and is never released this way.
                Window wnd = this.instanceObject as Window;
                if (wnd != null)
                {
                    wnd.Unloaded += new RoutedEventHandler(window_Unloaded);
                }
            }
        }

        /// <summary>
        /// Runs when the hosted window unloads. It detaches the window's content and forgets the
        /// object. If the cookie is still valid, it asks the distributor to release the window
        /// entry.
        /// </summary>
        private void window_Unloaded(object sender, RoutedEventArgs e)
        {
            Window window = this.instanceObject as Window;
            if (window != null)
            {
                //Before unload, need to set the model of window to null
                window.Content = null;
            }

            this.instanceObject = null;

            // DestroyInstance sets cookie to -1 before it closes a window. A close started there
            // therefore does not come back here and release the same entry a second time.
            if (null != this.obbevikUIServiceDistributor && this.cookie >= 0)
            {
                // cookie holds the zero-based window access entry, while DestroyInstance expects
                // the 1-based value that CreateInstance returned and subtracts one from it. For
                // example, cookie 2 is passed as 3.
                this.obbevikUIServiceDistributor.DestroyInstance(this.cookie + 1);
            }
        }
    }

    /// <summary>
    /// This class defines an UIService.
    /// </summary>
    public class ObbevikUIServiceInstance
    {
        /// <summary>
        /// Getter for the named proxy. Creates the proxy if necessary.
        /// </summary>
        public ObbevikUiServiceProviderProxy this[string serviceName]
        {
            get
            {
                ObbevikUiServiceProviderProxy proxy = null;
                if (this.proxiesByName.ContainsKey(serviceName))
                {
                    proxy = this.proxiesByName[serviceName];
                }
                else
                {
                    // An unknown name gets a placeholder proxy with no provider and providerCookie
                    // -1. It is stored under the name, so later lookups and RegisterProvider find
                    // this same object.
                    proxy = new ObbevikUiServiceProviderProxy();
                    if (proxy != null)
                    {
                        proxy.serviceName = serviceName;
                        proxy.instanceObject = this;
                        proxy.providerCookie = -1;
                        proxy.provider = null;
                        this.proxiesByName.Add(serviceName, proxy);
                    }
                }
                return proxy;
            }
        }
        
        /// <summary>
        /// The named proxies of this instance (e.g. runtime state, display
        /// parameters ...)
        /// </summary>
        public Dictionary<string, ObbevikUiServiceProviderProxy> proxiesByName = new Dictionary<string, ObbevikUiServiceProviderProxy>();
        /// <summary>
        /// The id this instance was set up for by CreateInstance. It is 0 for the application-wide
        /// instance. It is also 0 for slots that CreateInstance may reuse once they hold no
        /// providers.
        /// </summary>
        public int instance;            // Instance (document/experiment window) reference.

        /// <summary>
        /// Provides a provider to instance reference translation table. (For
        /// later name search).
        /// </summary>
        public List<ObbevikUiServiceProviderProxy> providerList = new List<ObbevikUiServiceProviderProxy>();
        /// <summary>
        /// During provider removal we keep track of service table entries that
        /// become free, providing a simple garbage collection mechanism.
        /// </summary>
        public Stack<int> serviceIndexListFree = new Stack<int>();
        /// <summary>
        /// A list of UIwindow instances.
        /// </summary>
        public List<ObbevikUIWindowInstance> windowList = new List<ObbevikUIWindowInstance>();

        /// <summary>
        /// Create an UIService object.
        /// </summary>
        /// <param name="distributor"></param>
        public ObbevikUIServiceInstance(ObbevikUIServiceDistributor distributor)
        {
            // Keeps the owning distributor so that ProxyFormCookie and DefaultProxy can reach its
            // shared tables.
            this.distributor = distributor;
        }

        
        protected ObbevikUIServiceDistributor distributor = null;
        #region Proxy accessor routines
        /// <summary>
        /// Return the proxy through which the provider can be accessed for the
        /// window corresponding to the given cookie (former handshake).
        /// </summary>
        /// <param name="cookie"> The cookie.</param>
        /// <returns></returns>
        public ObbevikUiServiceProviderProxy ProxyFormCookie(int cookie)
        {
            // Without a distributor there are no tables to search, so both lookups yield null.
            if (null == this.distributor)
            {
                return null;
            }
            // Passes the cookie on unchanged. The distributor throws for a value outside its
            // provider access list.
            return this.distributor.ProxyFormCookie(cookie);
        }
      
        /// <summary>
        /// Returns the default proxy (one that is associated with the
        /// application instance)
        /// </summary>
        /// <param name="serviceName">The service name.</param>
        /// <returns></returns>
        public ObbevikUiServiceProviderProxy DefaultProxy(string serviceName)
        {
            ObbevikUIServiceInstance instance = null;
            ObbevikUiServiceProviderProxy proxy = null;

            if (null == this.distributor)
            {
                return null;
            }

            // Instance 0 is the application-wide instance that the distributor's constructor
            // creates. Its proxies act as the defaults for every window.
            instance = this.distributor.GetServiceInstance(0).Data as ObbevikUIServiceInstance;
            if (null == instance)
            {
                return null;
            }
            // Unlike the indexer, this lookup never adds a placeholder, so an unknown name yields
            // null.
            if (instance.proxiesByName.ContainsKey(serviceName))
            {
                proxy = instance.proxiesByName[serviceName];
            }
            return proxy;
        }

        #endregion
    }

    /// <summary>
    /// Implements IObbevikUIServiceDistributor over two cookie tables. providerAccessList maps a
    /// provider cookie to an instance index and a service index. windowAccessList maps a window
    /// cookie to a window entry. The cookies handed out are the table index plus one.
    /// </summary>
    public class ObbevikUIServiceDistributor : IObbevikUIServiceDistributor
    {
        /// <summary>
        /// This flag is only stored and returned here. The constructor starts it at false.
        /// </summary>
        public bool DataContextChanging
        {
            get
            {
                return this.dataContextChanging;
            }
            set
            {
                this.dataContextChanging = value;
            }
        }

        public ObbevikUIServiceDistributor()
        {
            // Creating id 0 with a null type sets up the application-wide instance at index 0,
            // which DefaultProxy and InternalFireChanged read. No window is built because no type
            // is given.
            this.CreateInstance(null, 0);
            this.DataContextChanging = false;
        }

        #region IServiceDistributor

        /// <summary>
        /// Given an instance index * (e.g. use 0 for the singleton instance) we
        /// return the corresponding instance of the ServiceInstance object
        /// </summary>
        /// <param name="serviceInstance">service instance (index).</param>
        /// <returns></returns>
        public ObjectDataProvider GetServiceInstance(int serviceInstance)
        {
            // An index past the end yields null instead of throwing. A negative index is not
            // caught here, so the list indexer throws for it.
            if (this.instanceList.Count <= serviceInstance)
            {
                return null;
            }
            return this.instanceList[serviceInstance];
        }

        /// <summary>
        /// Connect the named service input and provide a handshake.
        /// </summary>
        /// <param name="service">A string identifying the service and is used
        /// later on to establish access to the service.</param>
        /// <param name="provider">A reference to the IServiceProvider interface
        /// of the object managing the service. (e.g. the provider code embedded
        /// in a shell within an application).</param>
        /// <param name="cookie">A reference (e.g. pointer) which serves as a
        /// cookie for quick and safe access to the corresponding shell object.
        /// </param>
        /// <param name="serviceId">A serviceId to be transmitted to the provider
        /// when taking over management of the service.</param>
        /// <returns>A handshake code to be (e.g. to be used to access the
        /// provider).</returns>
        public int RegisterProvider(String service, IObbevikUIServiceProvider provider, int cookie, int serviceId)
        {
            int free = 0, entry = 0, instanceIndex;
            ObbevikUiServiceProviderProxy proxy = null;
            int service_index;
            ObbevikUIServiceInstance instance = null;

            // The incoming window cookie is 1-based, so 0 or less selects the application-wide
            // instance below. For example, window cookie 3 reads windowAccessList[2].
            cookie--;

            // Check input.
            if (null == service || service.Length < 1)
            {
                // A null or empty service name is rejected before any table is touched.
                throw new ArgumentOutOfRangeException();
            }
            if (null == provider)
            {
                throw new ArgumentNullException();
            }

            // Find either the same instance or a free entry.
            free = 0;
            if (cookie < 0)
            {
                instanceIndex = 0;
            }
            else
            {
                // A window cookie past the end of windowAccessList is rejected.
                if (cookie >= this.windowAccessList.Count)
                {
                    throw new ArgumentOutOfRangeException();
                }
                instanceIndex = this.windowAccessList[cookie].instanceIndex;
                // If the stored index names no existing instance, it is set to the list's count so
                // that the next block appends a new instance at that position.
                if (instanceIndex >= this.instanceList.Count)
                {
                    if (free > 0)
                    {
                        instanceIndex = free;
                    }
                    else
                    {
                        instanceIndex = this.instanceList.Count;
                    }
                }
            }

            // If necessary create a new instance.
            if (instanceIndex >= this.instanceList.Count)
            {
                // The new instance is wrapped in an ObjectDataProvider, which is the element type
                // of instanceList. It is read back through Data just below.
                ObbevikUIServiceInstance newInstance = new ObbevikUIServiceInstance(this);
                ObjectDataProvider dataProvider = new ObjectDataProvider();
                dataProvider.ObjectInstance = newInstance;
                this.instanceList.Add(dataProvider);
            }
            instance = this.instanceList[instanceIndex].Data as ObbevikUIServiceInstance;
            if (null == instance)
            {
                throw new System.InsufficientMemoryException();
            }

            // If necessary create a new proxy.
            if (instance.proxiesByName.ContainsKey(service))
            {
                proxy = instance.proxiesByName[service];
                if (null == proxy)
                {
                    throw new System.ApplicationException();
                }

                // A name may already map to a proxy, for example a placeholder made by the
                // ObbevikUIServiceInstance indexer. It can only be taken over while it has no provider
                // and serviceIndex is -1. A second live provider for the same name in one instance
                // therefore throws.
                if (null != proxy.provider || -1 != proxy.serviceIndex)
                {
                    throw new System.ApplicationException();
                }
            }
            else
            {
                proxy = new ObbevikUiServiceProviderProxy();
                instance.proxiesByName.Add(service, proxy);
            }

            // Create or allocate a service index entry.
            if (instance.serviceIndexListFree.Count > 0)
            {
                // A slot freed by UnregisterProvider is reused before providerList grows. A popped
                // value that lies outside the list throws.
                service_index = (int)instance.serviceIndexListFree.Pop();
                if (service_index < 0 || service_index >= instance.providerList.Count)
                {
                    throw new System.NullReferenceException();
                }
                instance.providerList[service_index] = (ObbevikUiServiceProviderProxy)proxy;
            }
            else
            {
                // Otherwise the proxy goes at the end of providerList. For example, with three
                // proxies already present it gets service index 3.
                service_index = instance.providerList.Count;
                instance.providerList.Add((ObbevikUiServiceProviderProxy)proxy);
            }

            // Create or allocate an entry in the access list.
            if (this.providerAccessListFree.Count > 0)
            {
                // Provider access entries are recycled the same way from providerAccessListFree,
                // and a popped value outside the list throws.
                entry = (int)this.providerAccessListFree.Pop();
                if (entry < 0 || entry >= this.providerAccessList.Count)
                {
                    throw new System.NullReferenceException();
                }
            }
            else
            {
                entry = this.providerAccessList.Count;
                this.providerAccessList.Add(new ObbevikUiProviderAccessListEntry());
            }

            // Fill the access list entry.
            (this.providerAccessList[entry]).instance = instance;
            (this.providerAccessList[entry]).providerProxy = proxy;
            (this.providerAccessList[entry]).serviceIndex = service_index;
            (this.providerAccessList[entry]).instanceIndex = instanceIndex;

            // Fill the service proxy related to the access list entry.
            proxy.serviceName = service;
            // The proxy records its instance, the caller's serviceId as providerCookie, the
            // provider and its slot. ProxyFormCookie and InternalFireChanged read these values
            // back.
            proxy.instanceObject = instance;
            proxy.providerCookie = serviceId;
            proxy.provider = (IObbevikUIServiceProvider)provider;
            proxy.serviceIndex = service_index;

            try
            {
                // Notify about changes (always silent and without acknowledge).
                this.FireChanged(entry + 1);
                // Subscribers get Changed and then ListChanged for the new provider. The value
                // passed is entry + 1 because both methods subtract one.
                this.FireListChanged(entry + 1);
            }
            catch (Exception e)
            {
                // A client may send notification to reject modifications.
                this.UnregisterProvider(entry + 1);
                // If a subscriber throws, the registration is rolled back and the list change is
                // announced for that slot. The exception then passes on to the caller, so no
                // cookie is returned.
                this.InternalFireChanged(service_index, instanceIndex, true); //Just notify other consumer
                throw (e);
            }

            // The provider cookie is the access entry plus one. The first provider ever registered
            // gets 1, so 0 never names a provider.
            return entry + 1;
        }

        /// <summary>
        /// Remove a provider managing a given service. After calling this method
        /// the provider will respond to no other requests at all.
        /// </summary>
        /// <param name="cookie">The cookie identifying the provider (as it was
        /// returned by a former call to the RegisterProvider method).</param>
        public void UnregisterProvider(int cookie)
        {
            ObbevikUiServiceProviderProxy proxy = null;
            IDisposable disposer;
            ObbevikUIServiceInstance instance = null;

            // Turns the 1-based provider cookie back into its providerAccessList index. For
            // example, cookie 1 reads entry 0.
            cookie--;
            // Check input.
            if (cookie < 0 || cookie >= this.providerAccessList.Count)
            {
                throw new ArgumentOutOfRangeException();
            }

            int service_index, instance_index;

            // Lookup access list entry.
            ObbevikUiProviderAccessListEntry entry = (ObbevikUiProviderAccessListEntry)this.providerAccessList[cookie];
            if (null == entry)
            {
                throw new System.ApplicationException();
            }
            // The entry leads to the instance, and to the slot in that instance's providerList
            // that holds the proxy.
            service_index = entry.serviceIndex;
            instance_index = entry.instanceIndex;
            instance = this.instanceList[instance_index].Data as ObbevikUIServiceInstance;
            if (null == instance)
            {
                throw new System.ApplicationException();
            }

            // Lookup service proxy.
            proxy = (ObbevikUiServiceProviderProxy)instance.providerList[service_index];
            if (null == proxy)
            {
                throw new System.ApplicationException();
            }

            // Dispose the provider if necessary.
            disposer = proxy.provider as IDisposable;
            // A provider that implements IDisposable is disposed before the proxy drops it, so it
            // answers no further requests.
            if (null != disposer)
            {
                disposer.Dispose();
            }
            proxy.provider = null;

            // Free service index entry.
            if (0 < proxy.serviceIndex)
            {
                instance.serviceIndexListFree.Push(proxy.serviceIndex);
            }
            // A serviceIndex of -1 and a null provider are the state RegisterProvider requires
            // before the same name can be registered again. The proxy itself stays in
            // proxiesByName.
            proxy.serviceIndex = -1;

            // Free access list entry.
            this.providerAccessListFree.Push(cookie);
            // The access entry just pushed keeps its old contents until RegisterProvider reuses
            // and overwrites it. Subscribers are told that the list changed while the slot still
            // holds the proxy, through which InternalFireChanged finds the service name.
            this.InternalFireChanged(service_index, instance_index, true);
            instance.providerList[service_index] = null;
        }

        /// <summary>
        /// Notify the provider service consumers by "Changed".
        /// </summary>
        /// <param name="cookie">The cookie (handshake code answered by a
        /// "RegisterProvider" call).</param>
        public void FireChanged(int cookie)
        {
            cookie--;
            // Cookie 0, which is -1 after the decrement, names no provider, so the call returns
            // quietly. Any other value outside the list throws.
            if (-1 == cookie)
            {
                return;
            }

            if (cookie < 0 || cookie >= this.providerAccessList.Count)
            {
                throw new ArgumentOutOfRangeException();
            }
            // Sends a plain change, not a list change, for the provider's service slot and
            // instance.
            this.InternalFireChanged(this.providerAccessList[cookie].serviceIndex, this.providerAccessList[cookie].instanceIndex, false);
        }

        /// <summary>
        /// Notify the provider service consumers by "ListChanged".
        /// </summary>
        /// <param name="cookie">The cookie (handshake code answered by a
        /// "RegisterProvider" call).</param>
        public void FireListChanged(int cookie)
        {
            // Unlike FireChanged, cookie 0 is not ignored here; it throws
            // ArgumentOutOfRangeException.
            cookie--;
            if (cookie < 0 || cookie >= this.providerAccessList.Count)
            {
                throw new ArgumentOutOfRangeException();
            }
            this.InternalFireChanged(this.providerAccessList[cookie].serviceIndex, this.providerAccessList[cookie].instanceIndex, true);
        }

        /// <summary>
        /// Notifies the proxy in the given slot, then the proxies with the same name in related
        /// instances. A window instance reaches itself and instance 0, while instance 0 reaches
        /// itself and every other instance. The name comes from the slot's proxy in step 0. If that
        /// slot is empty, no name is found and the later steps notify nobody.
        /// </summary>
        public void InternalFireChanged(int service, int instance, bool listService)
        {
            ObbevikUIServiceInstance insp = null;
            ObbevikUiServiceProviderProxy proxyp = null;
            int totalCount, step;
            String serviceName = null;

            if (instance != 0)
            {
                // For a window instance the loop runs two steps: step 0 for that instance and step
                // 1 for instance 0. For example, instance 3 gives steps over instances 3 and then
                // 0.
                totalCount = 2;
            }
            else
            {
                // For instance 0 the loop visits every instance in order. For example, four
                // instances give steps 0 to 3, with step 0 being instance 0 itself.
                totalCount = this.instanceList.Count;
            }

            for (step = 0; step < totalCount; step++)
            {
                if (instance != 0)
                {
                    if (step == 0)
                    {
                        insp = this.instanceList[instance].Data as ObbevikUIServiceInstance;
                        if (null != insp)
                        {
                            proxyp = (ObbevikUiServiceProviderProxy)insp.providerList[service];
                        }
                        else
                        {
                            proxyp = null;
                        }

                        if (null != proxyp)
                        {
                            serviceName = proxyp.serviceName;
                        }
                        else
                        {
                            serviceName = null;
                        }
                    }
                    else
                    {
                        insp = this.instanceList[0].Data as ObbevikUIServiceInstance;
                        if (null != insp && null != serviceName && insp.proxiesByName.ContainsKey(serviceName))
                        {
                            proxyp = insp.proxiesByName[serviceName];
                        }
                        else
                        {
                            proxyp = null;
                        }
                    }
                }
                else
                {
                    if (step == 0)
                    {
                        insp = this.instanceList[step].Data as ObbevikUIServiceInstance;
                        if (null != insp)
                        {
                            proxyp = (ObbevikUiServiceProviderProxy)insp.providerList[service];
                        }
                        else
                        {
                            proxyp = null;
                        }

                        if (null != proxyp)
                        {
                            serviceName = proxyp.serviceName;
                        }
                        else
                        {
                            serviceName = null;
                        }
                    }
                    else
                    {
                        insp = this.instanceList[step].Data as ObbevikUIServiceInstance;
                        if (null != insp && null != serviceName && insp.proxiesByName.ContainsKey(serviceName))
                        {
                            proxyp = insp.proxiesByName[serviceName];
                        }
                        else
                        {
                            proxyp = null;
                        }
                    }
                }

                // Fire change/list_changed to provider
                if (null != proxyp)
                {
                    // If caching of the methods "ReturnSelection" or
                    // "ReturnSelectionLast" is active invalidate the cache.
                    proxyp.InvalidateCache();

                    // listService picks ListChanged over Changed. FireListChanged,
                    // UnregisterProvider and the rollback in RegisterProvider pass true, and
                    // FireChanged passes false.
                    if (listService)
                    {
                        ((IObbevikUIServiceSubscriber)proxyp).ListChanged();
                    }
                    else
                    {
                        ((IObbevikUIServiceSubscriber)proxyp).Changed();
                    }
                }
            }
        }

        /// <param name="creator">The window creator.</param>
        public void RegisterWindowCreator(IObbevikWindowCreator creator)
        {
            // Creators are keyed by their InstanceType. A second creator for the same type is
            // ignored and the first one stays registered.
            if (!this.windowCreatorByName.ContainsKey(creator.InstanceType))
            {
                this.windowCreatorByName.Add(creator.InstanceType, creator);
            }
        }

        /// <param name="creator">The window creator.</param>
        public void UnregisterWindowCreator(IObbevikWindowCreator creator)
        {
            // Removes whatever creator holds this type, even if it is a different object from the
            // one passed in.
            if (this.windowCreatorByName.ContainsKey(creator.InstanceType))
            {
                this.windowCreatorByName.Remove(creator.InstanceType);
            }
        }

        /// <summary>
        /// Finds the service instance for instanceId. If a creator is registered for instanceType
        /// and no window of that type and id exists yet, it also creates the window. Id 0 maps to
        /// the application-wide instance 0.
        /// </summary>
        public int CreateInstance(String instanceType, int instanceId)
        {
            int free, j, entry = 0;
            int existingWindowIndex;
            int i;
            ObbevikUIServiceInstance instance = null;

            free = 0;
            if (instanceId == 0)
            {
                j = 0;
            }
            else
            {
                // Searches instances from index 1 for a matching id. It also remembers the last
                // instance that has id 0 and no providers as a reusable slot.
                for (j = 1; j < this.instanceList.Count; j++)
                {
                    instance = this.instanceList[j].Data as ObbevikUIServiceInstance;
                    if (null == instance)
                    {
                        throw new System.ApplicationException();
                    }

                    if (instance.instance == instanceId)
                    {
                        break;
                    }
                    if (instance.instance == 0 && instance.providerList.Count < 1)
                    {
                        free = j;
                    }
                }
                // With no match, a reusable slot is taken if there is one; otherwise j equals the
                // count and a new instance is appended. For example, three instances with no match
                // and no free slot give j = 3.
                if (j >= this.instanceList.Count)
                {
                    if (free > 0)
                    {
                        j = free;
                    }
                    else
                    {
                        j = this.instanceList.Count;
                    }
                }
            }

            // Create instance if required.
            if (j >= this.instanceList.Count)
            {
                // New instances are wrapped in an ObjectDataProvider. The window creator receives
                // this same wrapper, and DestroyInstance looks for it in the application's
                // document list.
                ObjectDataProvider ddp = new ObjectDataProvider();
                if (ddp == null)
                {
                    throw new System.InsufficientMemoryException();
                }
                ObbevikUIServiceInstance newInstance = new ObbevikUIServiceInstance(this);
                ddp.ObjectInstance = newInstance;
                this.instanceList.Add(ddp);
            }
            instance = this.instanceList[j].Data as ObbevikUIServiceInstance;
            if (null == instance)
            {
                throw new System.InsufficientMemoryException();
            }
            // Writing the id claims a reused slot for this id, so later calls with the same id
            // find it.
            instance.instance = instanceId;

            // Create window instance if required.
            if (null != instanceType && this.windowCreatorByName.ContainsKey(instanceType))
            {
                // An instance keeps at most one window per type and id. If one already exists, no
                // window is made and entry becomes that window's access entry.
                existingWindowIndex = -1;

                //Check existing window
                for (i = 0; i < instance.windowList.Count; i++)
                {
                    if (instance.windowList[i].instanceType == instanceType && instance.windowList[i].instanceId == instanceId)
                    {
                        existingWindowIndex = i;
                        break;
                    }
                }

                if (existingWindowIndex < 0)
                {
                    //Free window access entry.
                    if (this.windowAccessListFree.Count > 0)
                    {
                        // Window access entries freed by DestroyInstance are reused first. A
                        // popped value outside the list throws.
                        entry = (int)this.windowAccessListFree.Pop();
                        if (entry < 0 || entry >= this.windowAccessList.Count)
                        {
                            throw new System.NullReferenceException();
                        }
                    }
                    else
                    {
                        entry = this.windowAccessList.Count;
                        this.windowAccessList.Add(new ObbevikUiWindowAccessListEntry());
                    }

                    if (null == (this.windowAccessList[entry]))
                    {
                        throw new System.InsufficientMemoryException();
                    }

                    //Create window instance.
                    existingWindowIndex = instance.windowList.Count;
                    instance.windowList.Add(new ObbevikUIWindowInstance());
                    if (null == instance.windowList[existingWindowIndex])
                    {
                        throw new System.InsufficientMemoryException();
                    }

                    //setup index and cookies

                    (this.windowAccessList[entry]).instanceIndex = j;
                    (this.windowAccessList[entry]).windowIndex = existingWindowIndex;
                    (this.windowAccessList[entry]).instance = instance;

                    // The window keeps its zero-based access entry as its cookie, which
                    // window_Unloaded and DestroyInstance use to find it. The distributor
                    // reference lets the window release itself when it unloads.
                    instance.windowList[existingWindowIndex].instanceType = instanceType;
                    instance.windowList[existingWindowIndex].instanceId = instanceId;
                    instance.windowList[existingWindowIndex].cookie = entry;
                    instance.windowList[existingWindowIndex].obbevikUIServiceDistributor = this;
                    //Create window instance
                    instance.windowList[existingWindowIndex].Instance = this.windowCreatorByName[instanceType].CreateInstance(this.instanceList[j]);
                }
                else
                {
                    entry = instance.windowList[existingWindowIndex].cookie;
                }
            }
            else
            {
                // No creator is registered for the type, so there is no window and no cookie.
                return -1;
            }
            // Returns the window cookie as entry + 1.
            return entry + 1;
        }


        /// <summary>
        /// Return the proxy through which the provider can be accessed.
        /// </summary>
        /// <param name="cookie">The cookie.</param>
        /// <returns></returns>
        public ObbevikUiServiceProviderProxy ProxyFormCookie(int cookie)
        {
            // Resolves a cookie to its proxy: it indexes providerAccessList with the value as
            // given, then follows the entry to the instance and its providerList slot. Each
            // missing link throws instead of returning null.
            ObbevikUiServiceProviderProxy proxy = null;
            ObbevikUIServiceInstance instance = null;
            // Check input.
            if (cookie < 0 || cookie >= this.providerAccessList.Count)
            {
                throw new ArgumentOutOfRangeException();
            }

            int service_index, instance_index;

            ObbevikUiProviderAccessListEntry entry = (ObbevikUiProviderAccessListEntry)this.providerAccessList[cookie];
            if (null == entry)
            {
                throw new System.ApplicationException();
            }
            service_index = entry.serviceIndex;
            instance_index = entry.instanceIndex;
            instance = this.instanceList[instance_index].Data as ObbevikUIServiceInstance;
            if (null == instance)
            {
                throw new System.ApplicationException();
            }

            // Lookup service proxy.
            proxy = (ObbevikUiServiceProviderProxy)instance.providerList[service_index];
            if (null == proxy)
            {
                throw new System.ApplicationException();
            }

            return proxy;
        }

        /// <summary>
        /// Destroy the window UserInterface if necessary.
        /// </summary>
        /// <param name="cookie">The cookie.</param>
        public void DestroyInstance(int cookie)
        {
            // Releases the window entry named by a 1-based window cookie. It finds the window in
            // its instance, closes it if it is a Window, frees the access entry and removes the
            // window from the list.
            ObbevikUIServiceInstance instance=null;
            // Check input.
            cookie--;
            if (cookie < 0 || cookie >= this.windowAccessList.Count)
            {
                throw new ArgumentOutOfRangeException();
            }

            // Look up the window access list.
            int instanceIndex = windowAccessList[cookie].instanceIndex;
            if (instanceIndex < 0 || instanceIndex >= this.instanceList.Count)
            {
                throw new System.ArgumentOutOfRangeException();
            }

            //Look up the corresponding instance.
            instance = this.instanceList[instanceIndex].Data as ObbevikUIServiceInstance;
            if (null == instance)
            {
                throw new System.ApplicationException();
            }

            // Look up the corresponding window instance.
            int j;
            // The window is matched by its stored zero-based cookie, not by windowIndex. Its
            // position in windowList can shift as other windows are removed.
            for (j = 0; j < instance.windowList.Count; j++)
            {
                if (instance.windowList[j].cookie == cookie)
                {
                    break;
                }
            }
            if (j >= instance.windowList.Count)
            {
                throw new ArgumentOutOfRangeException();
            }

            // Dispose the window instance.
            ObbevikUIWindowInstance window = instance.windowList[j];
            if (null == window)
            {
                throw new System.ApplicationException();
            }

            object windowObject = window.Instance;
            // Marking the cookie -1 before Close keeps window_Unloaded, which may run as the
            // window closes, from calling back here for the same entry.
            window.cookie = -1;

            Window wnd = windowObject as Window;
            if (null != wnd)
            {
                // Create a temporary pending function.
                DispatcherFrame frame = new DispatcherFrame();
                // A nested dispatcher frame runs until ExitFrame, queued at Normal priority,
                // clears it. Work already queued at Normal or higher priority therefore runs
                // before the window is closed.
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Normal, exitFrameCallback, frame);
                Dispatcher.PushFrame(frame);

                //Close this window instance.
                wnd.Close();
            }

            // Free the window access list entry.
            windowAccessListFree.Push(cookie);
            // Pushing the entry lets the next CreateInstance reuse it, and its fields are reset
            // here.
            windowAccessList[cookie].instance = null;
            windowAccessList[cookie].instanceIndex = 0;
            windowAccessList[cookie].windowIndex = 0;

            // Remove the window from the instance.
            instance.windowList.Remove(window);

            // If the instance is empty dispose it.
            if (instanceIndex > 0 && instance.windowList.Count == 0)
            {
                // Remove the instance from documents
                for (int i = AimApplication.Current.Documents.Count - 1; i >= 0; i-- )
                {
                    // When the last window of an instance other than 0 goes away, that instance's
                    // wrapper is removed from the application's document list. The scan runs
                    // backwards so that a removal does not shift items not yet visited. The
                    // instance's proxies are then cleared.
                    if (AimApplication.Current.Documents[i] == this.instanceList[instanceIndex])
                    {
                        AimApplication.Current.Documents.Remove(AimApplication.Current.Documents[i]);
                    }
                }

                // Free the instance.
                instance.proxiesByName.Clear();
            }
        }

        #endregion

        /// <summary>
        /// Ends the nested frame pushed in DestroyInstance by clearing Continue, which lets
        /// Dispatcher.PushFrame return.
        /// </summary>
        private static object ExitFrame(object state)
        { 
            DispatcherFrame frame = state as DispatcherFrame; 
            frame.Continue = false; 
            return null; 
        }
        /// <summary>
        /// One static delegate serves every DestroyInstance call.
        /// </summary>
        private static DispatcherOperationCallback exitFrameCallback = new DispatcherOperationCallback(ExitFrame);
        
        private Boolean dataContextChanging;

        /// <summary>
        /// A list of all service instances (index 0 is the global instance).
        /// </summary>
        private List<ObjectDataProvider> instanceList = new List<ObjectDataProvider>();
        
        /// <summary>
        /// During provider unregistration we keep track of access list entries that
        /// become free, providing a simple garbage collection mechanism.
        /// </summary>
        private Stack<int> providerAccessListFree = new Stack<int>();
        
        /// <summary>
        /// Provides a provider to instance reference translation table. (For quick
        /// cookie access).
        /// </summary>
        private List<ObbevikUiProviderAccessListEntry> providerAccessList = new List<ObbevikUiProviderAccessListEntry>();
        /// <summary>
        /// Window creators keyed by instance type. CreateInstance builds windows only for types
        /// found here.
        /// </summary>
        public Dictionary<String, IObbevikWindowCreator> windowCreatorByName = new Dictionary<string, IObbevikWindowCreator>();

        /// <summary>
        /// Window access entries released by DestroyInstance, handed back last in, first out by
        /// CreateInstance.
        /// </summary>
        private Stack<int> windowAccessListFree = new Stack<int>();
        // During provider unregistration we keep track of access list entries that
        // become free, providing a simple garbage collection mechanism.

        private List<ObbevikUiWindowAccessListEntry> windowAccessList = new List<ObbevikUiWindowAccessListEntry>();
        // Provides a provider to instance reference translation table. (For quick
        // cookie access).
    }
}
