/*
 * Wraps one named UI service so WPF controls can bind to it. Each getter finds a provider (its
 * own, or the window's default proxy for the same name) and returns a cached value when that
 * value's valid flag is set. Otherwise it queries the provider with the cookie and the window
 * instance, falling back across the double, int and string forms when one reports NotImplemented.
 * Failed queries also cache a default, so the provider is asked again only after InvalidateCache,
 * which every setter and service execution calls first. List entries are DataItem objects with
 * their own caches, rebuilt by GetDataItems, and the provider calls back through Changed and
 * ListChanged to raise PropertyChanged.
 */
#define TRACE

using System;
using IxbeRia.Interface;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows.Media;
using System.Windows;
using System.Diagnostics;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace IxbeRia.AIM
{
    /// <summary>
    /// ISubscriber implementation wrapper for a provider service.
    /// </summary>
    public class ObbevikUiServiceProviderProxy : ICommand, IObbevikUIServiceSubscriber, INotifyPropertyChanged
    {
        /// <summary>
        /// Picks the provider and cookie that every query uses. The proxy's own pair is returned
        /// when set. Only when provider is null and the cookie is exactly -1 does it borrow the
        /// pair of instanceObject.DefaultProxy(serviceName), and nothing is stored, so the lookup
        /// repeats on each call. A null provider with any other cookie comes back as null, and
        /// callers then report NotServiced.
        /// </summary>
        private void GetServiceProvider(out IObbevikUIServiceProvider provider, out int providerCookie)
        {
            ObbevikUiServiceProviderProxy default_provider = null;
            provider = this.provider;
            providerCookie = this.providerCookie;
            // A freshly constructed proxy has providerCookie 0, not -1, so the default lookup is
            // skipped, and instanceObject is not touched, until the cookie is set to -1.
            if ((provider == null) && (providerCookie == -1))
            {
                default_provider = instanceObject.DefaultProxy(serviceName);
                if (default_provider != null)
                {
                    provider = default_provider.provider;
                    providerCookie = default_provider.providerCookie;
                }
            }
        }
        /// <summary>
        /// Splits a service name of the form "control parameter" on single spaces. For "View Zoom"
        /// it returns serviceParameter "Zoom" and the proxy that instanceObject holds under "View".
        /// A name with no space leaves both outputs null. Words after the second are ignored, so "A
        /// B C" behaves like "A B".
        /// </summary>
        private void GetParameterServiceProxy(string serviceParameterName, out string serviceParameter, out ObbevikUiServiceProviderProxy proxy)
        {
            serviceParameter = null;
            proxy = null;
            string controlName;
            string[] param = serviceParameterName.Split(' ');
            // Leaving early keeps both out values null, which ExecuteCmd reads as "no parameter
            // proxy".
            if (param.Length <= 1)
                return;
            controlName = param[0];
            serviceParameter = param[1];
            proxy = instanceObject[controlName];
        }
		
        public int serviceIndex = -1;
        /// <summary>
        /// Owner of this proxy. Its instance value is passed with every provider call, and its
        /// indexer, DefaultProxy and ProxyFormCookie resolve other proxies by name or cookie.
        /// </summary>
        public ObbevikUIServiceInstance instanceObject; //the form/windows
        /// <summary>
        /// Provider registered for this service. A null value makes every query report NotServiced
        /// unless the default-proxy fallback in GetServiceProvider supplies one.
        /// </summary>
        public IObbevikUIServiceProvider provider;
        /// <summary>
        /// Passed back to the provider with each call. The value -1, together with a null provider,
        /// is what enables the default-proxy fallback.
        /// </summary>
        public int providerCookie;
        /// <summary>
        /// Key used to find this proxy, its default proxy and its sub-services in instanceObject.
        /// ExecuteCmd also hands it to the application's command handlers, and a space inside it
        /// marks a "control parameter" pair.
        /// </summary>
        public string serviceName;

        private object thisLock = new object();


        /// <summary>
        /// Each cached value has a Valid flag, and most also keep the status they were read with. A
        /// set flag means the value is served without asking the provider, and the reported status
        /// gains Unchanged. InvalidateCache clears all flags at once.
        /// </summary>
        private bool visibleValid;
        private bool visible;
        private bool enabledValid;
        private bool enabled;
        private bool selectedValid;
        private bool selected;
        private bool minimumValid;
        private double minimum;
        private ServiceStatus minimumStatus;
        private bool maximumValid;
        private double maximum;
        private ServiceStatus maximumStatus;
        private bool doubleValueValid;
        private double doubleValue;
        private ServiceStatus doubleValueStatus;
        private bool intValueValid;
        private int intValue;
        private ServiceStatus intValueStatus;
        private bool stringValueValid;
        private string stringValue;
        private ServiceStatus stringValueStatus;
        private bool colorValueValid;
        private Color colorValue;
        private ServiceStatus colorValueStatus;
        private bool listCountValid;
        /// <summary>
        /// Current list entries, each bound to this proxy and to its index. GetDataItems replaces
        /// the whole object on a successful reload, so a DataItem held from an earlier load is no
        /// longer the same instance as the one at its index.
        /// </summary>
        private DataItems dataItems = new DataItems();
        /// <summary>
        /// Converted bitmap kept until InvalidateCache sets it back to null.
        /// </summary>
        private BitmapSource picture;
        private bool pictureValid;
        /// <summary>
        /// Status of the last list-count query. Together with listCountValid it gates reloading in
        /// GetDataItems.
        /// </summary>
        private ServiceStatus listCountStatus;
        /// <summary>
        /// Created once in the constructor and returned by ExecuteCommand. The proxy's own ICommand
        /// members forward to it.
        /// </summary>
        private ExecuteCmd executeCommand;
        private ExecuteListCmd executeListCommand;
        /// <summary>
        /// Set only while ListChanged raises its blanket notification. The list setters and
        /// IntValue return immediately while it is set, so values pushed back by bindings during
        /// the refresh are not sent to the provider.
        /// </summary>
        private bool listChanging;


        /// <summary>
        /// The scalar cache is cleared first, then the list is loaded. With no provider set yet,
        /// the load only empties dataItems. The command objects keep a reference to this proxy.
        /// </summary>
        public ObbevikUiServiceProviderProxy()
        {
            InvalidateCache();
            InvalidateListCache();
            this.executeCommand = new ExecuteCmd(this);
            this.executeListCommand = new ExecuteListCmd(this);
        }



        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for one property. A null name is passed through as well, and WPF
        /// treats it as "all properties changed", which ListChanged relies on.
        /// </summary>
        private void FireChanged(string name)
        {
            if (PropertyChanged != null)
                if (name != null)
                    PropertyChanged(this, new PropertyChangedEventArgs(name));
                else
                    PropertyChanged(this, new PropertyChangedEventArgs(null));
        }

        #endregion

        #region cached functions
        /// <summary>
        /// Marks every cached scalar, the picture and the list count as stale, so the next getter
        /// asks the provider again. Each DataItem keeps its own cached values and is not reset
        /// here.
        /// </summary>
        public void InvalidateCache()
        {
            visibleValid = false;
            enabledValid = false;
            selectedValid = false;
            minimumValid = false;
            maximumValid = false;
            doubleValueValid = false;
            intValueValid = false;
            stringValueValid = false;
            colorValueValid = false;
            pictureValid = false;
            listCountValid = false;
            // Dropping the reference releases the old bitmap even before the next GetPicture call
            // builds a new one.
            this.picture = null;
        }

        /// <summary>
        /// Unlike InvalidateCache, this reloads at once. With listCountValid cleared, GetDataItems
        /// queries the count and builds a new DataItems collection when the count is valid.
        /// </summary>
        public void InvalidateListCache()
        {
            listCountValid = false;
            ServiceStatus status;
            GetDataItems(out status);
        }

        /// <summary>
        /// Returns the cached visibility or asks the provider. A provider that reports
        /// NotImplemented counts as visible, so a control stays shown unless the service hides it.
        /// Any other failure caches false. No-provider results are not cached, so the next call
        /// looks for a provider again.
        /// </summary>
        public bool IsVisible(out ServiceStatus status)
        {
            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);
            if (provider == null)
            {
                visible = false;
                visibleValid = false;
                status = ServiceStatus.NotServiced;
            }
            else
            {
                // A cache hit always reports Valid|Unchanged, even when the cached value came from
                // a failed or unimplemented query, because the provider's status is not stored for
                // this flag.
                status = visibleValid ? ServiceStatus.Valid | ServiceStatus.Unchanged : ServiceStatus.NotValid;
                if (visibleValid == false)
                {
                    visible = provider.IsVisible(providerCookie, instanceObject.instance, out status);
                    if ((status & ServiceStatus.Valid) != 0)
                    {
                        visibleValid = true;
                    }
                    else
                    {
                        // NotImplemented is checked before the general failure case so that an
                        // unimplemented visibility service leaves the control visible.
                        if ((status & ServiceStatus.NotImplemented) != 0)
                        {
                            visible = true;
                            visibleValid = true;
                        }
                        else
                        {
                            visible = false;
                            visibleValid = true;
                        }
                    }
                }
            }
            return (visible);
        }

        /// <summary>
        /// Same caching scheme as IsVisible, except that any non-valid reply, NotImplemented
        /// included, caches false. A control whose service cannot report enablement therefore stays
        /// disabled until the cache is invalidated.
        /// </summary>
        public bool Enabled(out ServiceStatus status)
        {
            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);
            if (provider == null)
            {
                enabled = false;
                enabledValid = false;
                status = ServiceStatus.NotServiced;
            }
            else
            {
                // On a cache hit the status is Valid|Unchanged regardless of how the cached value
                // was obtained.
                status = enabledValid ? ServiceStatus.Valid | ServiceStatus.Unchanged : ServiceStatus.NotValid;
                if (enabledValid == false)
                {

                    enabled = provider.IsEnabled(providerCookie, instanceObject.instance, out status);
                    if ((status & ServiceStatus.Valid) != 0)
                    {
                        enabledValid = true;
                    }
                    else
                    {
                        enabled = false;
                        enabledValid = true;
                    }
                }
            }
            return (enabled);
        }

        /// <summary>
        /// Cached selection state. A failed or unimplemented query caches false. Selected,
        /// IsSelected and the command logic all read it through here.
        /// </summary>
        public bool ValueSelected(out ServiceStatus status)
        {

            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);
            if (provider == null)
            {
                selected = false;
                selectedValid = false;
                status = ServiceStatus.NotServiced;
            }
            else
            {
                status = selectedValid ? ServiceStatus.Valid | ServiceStatus.Unchanged : ServiceStatus.NotValid;
                if (selectedValid == false)
                {

                    selected = provider.IsSelected(providerCookie, instanceObject.instance, out status);
                    if ((status & ServiceStatus.Valid) != 0)
                    {
                        selectedValid = true;
                    }
                    else
                    {
                        selected = false;
                        selectedValid = true;
                    }
                }
            }
            return (selected);
        }

        /// <summary>
        /// Cached lower bound. Unlike the boolean getters it stores the provider's status, so a
        /// cache hit reports that status plus Unchanged. A failed reply caches 0 as the minimum.
        /// </summary>
        public double GetMinimum(out ServiceStatus status)
        {
            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);
            if (provider == null)
            {
                minimum = 0;
                minimumStatus = ServiceStatus.NotServiced;
                minimumValid = false;
                status = minimumStatus;
            }
            else
            {
                // With a valid cache, the status is the stored one with Unchanged added. Otherwise
                // it is NotValid until the provider call below replaces it.
                status = minimumValid ? minimumStatus | ServiceStatus.Unchanged : ServiceStatus.NotValid;
                if (minimumValid == false)
                {
                    status = ServiceStatus.NotServiced;
                    minimum = provider.GetMinimum(providerCookie, instanceObject.instance, out status);
                    if ((status & ServiceStatus.Valid) != 0)
                    {
                        minimumStatus = status;
                        minimumValid = true;
                    }
                    else
                    {
                        // The failure is cached with its status, so repeated reads return 0
                        // without asking the provider again until InvalidateCache runs.
                        minimum = 0;
                        minimumStatus = status;
                        minimumValid = true;
                    }
                }
            }
            return (minimum);
        }

        /// <summary>
        /// Mirrors GetMinimum for the upper bound: cached value with its stored status, and 0 with
        /// the failure status when the provider's reply is not valid.
        /// </summary>
        public double GetMaximum(out ServiceStatus status)
        {
            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);
            if (provider == null)
            {
                maximum = 0;
                maximumStatus = ServiceStatus.NotServiced;
                maximumValid = false;
                status = maximumStatus;
            }
            else
            {
                status = maximumValid ? maximumStatus | ServiceStatus.Unchanged : ServiceStatus.NotValid;
                if (maximumValid == false)
                {

                    maximum = provider.GetMaximum(providerCookie, instanceObject.instance, out status);
                    if ((status & ServiceStatus.Valid) != 0)
                    {
                        maximumStatus = status;
                        maximumValid = true;
                    }
                    else
                    {
                        maximum = 0;
                        maximumStatus = status;
                        maximumValid = true;
                    }
                }
            }
            return (maximum);
        }

        /// <summary>
        /// Reads the value as a double, trying the provider's double, then int, then string form in
        /// that order. Each later form is tried only while the previous one reports NotImplemented.
        /// A converted result is marked AutoConverted. If nothing yields Valid, 0 is cached with
        /// the last status.
        /// </summary>
        public double GetDoubleValue(out ServiceStatus status)
        {
            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);
            if (provider == null)
            {
                doubleValue = 0;
                doubleValueStatus = ServiceStatus.NotServiced;
                doubleValueValid = false;
                status = doubleValueStatus;
            }
            else
            {
                status = doubleValueValid ? doubleValueStatus | ServiceStatus.Unchanged : ServiceStatus.NotValid;
                if (doubleValueValid == false)
                {

                    doubleValue = provider.GetDoubleValue(providerCookie, instanceObject.instance, out status);
                    if ((status & ServiceStatus.Valid) != 0)
                    {
                        doubleValueStatus = status;
                        doubleValueValid = true;
                    }
 
                    // Reached when the double form reports NotImplemented. For example, an int
                    // reply of 5 becomes 5.0 with Valid|AutoConverted.
                    if ((status & ServiceStatus.NotImplemented) != 0)
                    {
                        int val = provider.GetIntValue(providerCookie, instanceObject.instance, out status);
                        if ((status & ServiceStatus.Valid) != 0)
                        {
                            doubleValue = (double)val;
                            status = status | ServiceStatus.AutoConverted;
                            doubleValueStatus = status;
                            doubleValueValid = true;
                        }

                        if ((status & ServiceStatus.NotImplemented) != 0)
                        {
                            // Last fallback. The text is parsed with en-US rules whatever the
                            // current culture, so "3.14" gives 3.14, while "3,14" fails and is
                            // turned into NotImplemented, which caches 0.
                            string val2 = provider.GetStringValue(providerCookie, instanceObject.instance, out status);
                            if ((status & ServiceStatus.Valid) != 0)
                            {
                                if (double.TryParse(val2, System.Globalization.NumberStyles.Float, new System.Globalization.CultureInfo("en-US"), out doubleValue))
                                {
                                    status = status | ServiceStatus.AutoConverted;
                                    doubleValueStatus = status;
                                    doubleValueValid = true;
                                }
                                else
                                {
                                    status = ServiceStatus.NotImplemented;
                                }
                            }
                        }
                    }
                    // Shared failure path for all three attempts. Caching 0 with the failing
                    // status stops every binding refresh from repeating the whole chain.
                    if ((status & ServiceStatus.Valid) == 0)
                    {
                        doubleValue = 0;
                        doubleValueStatus = status;
                        doubleValueValid = true;
                    }
                }
            }
            return (doubleValue);
        }

        /// <summary>
        /// Reads the value as an int, trying the provider's int, then double, then string form,
        /// each only after NotImplemented. A converted result is marked AutoConverted. If no form
        /// yields Valid, 0 is cached with the last status.
        /// </summary>
        public int GetIntValue(out ServiceStatus status)
        {
            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);
            if (provider == null)
            {
                intValue = 0;
                intValueStatus = ServiceStatus.NotServiced;
                intValueValid = false;
                status = intValueStatus;
            }
            else
            {
                status = intValueValid ? intValueStatus | ServiceStatus.Unchanged : ServiceStatus.NotValid;
                if (intValueValid == false)
                {

                    intValue = provider.GetIntValue(providerCookie, instanceObject.instance, out status);
                    if ((status & ServiceStatus.Valid) != 0)
                    {
                        intValueStatus = status;
                        intValueValid = true;
                    }
                    if ((status & ServiceStatus.NotImplemented) != 0)
                    {
                        // Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5
                        // gives 2 and 3.5 gives 4. A value outside the int range throws
                        // OverflowException, which is mapped to NotImplemented so the string form
                        // is tried next.
                        double val = provider.GetDoubleValue(providerCookie, instanceObject.instance, out status);
                        if ((status & ServiceStatus.Valid) != 0)
                        {
                            try
                            {
                                intValue = Convert.ToInt32(val);
                            }
                            catch (OverflowException)
                            {
                                status = ServiceStatus.NotImplemented;
                            }
                            if ((status & ServiceStatus.Valid) != 0)
                            {
                                status = status | ServiceStatus.AutoConverted;
                                intValueStatus = status;
                                intValueValid = true;
                            }
                        }

                        if ((status & ServiceStatus.NotImplemented) != 0)
                        {
                            string val2 = provider.GetStringValue(providerCookie, instanceObject.instance, out status);
                            if ((status & ServiceStatus.Valid) != 0)
                            {
                                // int.TryParse with NumberStyles.Float accepts a decimal point
                                // only when the fractional digits are zero. "12.0" gives 12, while
                                // "12.5" fails and becomes NotImplemented.
                                if (int.TryParse(val2, System.Globalization.NumberStyles.Float, new System.Globalization.CultureInfo("en-US"), out intValue))
                                {
                                    status = status | ServiceStatus.AutoConverted;
                                    intValueStatus = status;
                                    intValueValid = true;
                                }
                                else
                                {
                                    status = ServiceStatus.NotImplemented;
                                }
                            }
                        }
                    }
                    // Any path that did not end in Valid caches 0 with the last status.
                    if ((status & ServiceStatus.Valid) == 0)
                    {
                        intValue = 0;
                        intValueStatus = status;
                        intValueValid = true;
                    }
                }
            }
            return (intValue);
        }

        /// <summary>
        /// Reads the value as text, trying the provider's string, then int, then double form, each
        /// only after NotImplemented. A converted result is marked AutoConverted. If nothing
        /// succeeds, an empty string is cached, and with no provider at all it returns an empty
        /// string without caching.
        /// </summary>
        public string GetStringValue(out ServiceStatus status)
        {
            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);
            if (provider == null)
            {
                stringValue = String.Empty;
                stringValueStatus = ServiceStatus.NotServiced;
                stringValueValid = false;
                status = stringValueStatus;
            }
            else
            {
                status = stringValueValid ? stringValueStatus | ServiceStatus.Unchanged : ServiceStatus.NotValid;
                if (stringValueValid == false)
                {

                    stringValue = provider.GetStringValue(providerCookie, instanceObject.instance, out status);
                    if ((status & ServiceStatus.Valid) != 0)
                    {
                        stringValueStatus = status;
                        stringValueValid = true;
                    }
                    if ((status & ServiceStatus.NotImplemented) != 0)
                    {
                        int val = provider.GetIntValue(providerCookie, instanceObject.instance, out status);
                        if ((status & ServiceStatus.Valid) != 0)
                        {
                            // An int reply of 42 becomes "42".
                            stringValue = val.ToString();
                            status = status | ServiceStatus.AutoConverted;
                            stringValueStatus = status;
                            stringValueValid = true;
                        }

                        if ((status & ServiceStatus.NotImplemented) != 0)
                        {
                            double val2 = provider.GetDoubleValue(providerCookie, instanceObject.instance, out status);
                            if ((status & ServiceStatus.Valid) != 0)
                            {
                                // Doubles are written with exactly three decimals in en-US form,
                                // so 2.5 becomes "2.500" and 1234.5678 becomes "1234.568".
                                stringValue = val2.ToString("F3", new System.Globalization.CultureInfo("en-US"));
                                status = status | ServiceStatus.AutoConverted;
                                stringValueStatus = status;
                                stringValueValid = true;
                            }
                        }
                    }
                    if ((status & ServiceStatus.Valid) == 0)
                    {
                        stringValue = String.Empty;
                        stringValueStatus = status;
                        stringValueValid = true;
                    }
                }
            }
            return (stringValue);
        }

        /// <summary>
        /// Cached colour. Black is both the no-provider value and the cached value after a failed
        /// query. Color, Brush and ContrastBrush all build on this getter.
        /// </summary>
        public Color GetColorValue(out ServiceStatus status)
        {
            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);
            if (provider == null)
            {
                colorValue = Colors.Black;
                colorValueStatus = ServiceStatus.NotServiced;
                colorValueValid = false;
                status = colorValueStatus;
            }
            else
            {
                status = colorValueValid ? colorValueStatus | ServiceStatus.Unchanged : ServiceStatus.NotValid;
                if (colorValueValid == false)
                {

                    colorValue = provider.GetColor(providerCookie, instanceObject.instance, out status);
                    if ((status & ServiceStatus.Valid) != 0)
                    {
                        colorValueStatus = status;
                        colorValueValid = true;
                    }
                    else
                    {
                        colorValue = Colors.Black;
                        colorValueStatus = status;
                        colorValueValid = true;
                    }
                }
            }
            return (colorValue);
        }

        /// <summary>
        /// Fetches the provider's object-valued service on every call, without caching. Anything
        /// other than a Valid reply yields null, with the provider's status passed out.
        /// </summary>
        public object GetInterface(out ServiceStatus status)
        {
            object interfaceValue = null;
            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);
            if (provider == null)
            {
                status = ServiceStatus.NotServiced;
                return interfaceValue;
            }
            interfaceValue = provider.GetInterface(providerCookie, instanceObject.instance, out status);
            if ((status & ServiceStatus.Valid) == 0)
                interfaceValue = null;
            return (interfaceValue);
        }

        /// <summary>
        /// Turns the service's interface value into a WPF bitmap. It returns the cached bitmap
        /// while pictureValid is set. Otherwise the value must implement the image-bitmap
        /// interface, and its bitmap handle is wrapped with Imaging.CreateBitmapSourceFromHBitmap
        /// and converted to Rgb24. Any exception returns null without caching, so the next call
        /// tries again.
        /// </summary>
        public BitmapSource GetPicture(out ServiceStatus status)
        {
            // A cache hit skips the provider entirely, so a new picture appears only after
            // InvalidateCache runs.
            if (pictureValid)
            {
                status = ServiceStatus.Valid | ServiceStatus.Unchanged;
                return picture;
            }
            ZenLightEditionBitmap.Interop.IAimImageBitmap aimImageBitmap;
            object servicevalue = GetInterface(out status);
            // A null interface or a value of another type returns null. The status passed out is
            // whatever GetInterface reported.
            if (servicevalue == null)
                return null;
            if (!(servicevalue is ZenLightEditionBitmap.Interop.IAimImageBitmap))
                return null;
            aimImageBitmap = (ZenLightEditionBitmap.Interop.IAimImageBitmap)servicevalue;
            BitmapSource value;
            try
            {
                // A DIB-format image is first copied into a newly created DDB image of the same
                // physical size, and the handle of that copy is wrapped. Other formats are wrapped
                // directly through their own handle.
                if (aimImageBitmap.GetFormat() == ZenLightEditionBitmap.Interop.enumAimImageBitmapFormat.enumAimImageBitmapDIB)
                {
                    ZenLightEditionBitmap.Interop.IAimImageBitmap clone = new ZenLightEditionBitmap.Interop.AimImageBitmapClass();
                    clone.Create(aimImageBitmap.GetPhysicalWidth(), aimImageBitmap.GetPhysicalHeight(), ZenLightEditionBitmap.Interop.enumAimImageBitmapFormat.enumAimImageBitmapDDB);
                    clone.Copy(aimImageBitmap, false, false, false);
                    value = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap((IntPtr)clone.GetBitmapHandle(), IntPtr.Zero, new Int32Rect(0, 0, clone.GetPhysicalWidth(), clone.GetPhysicalHeight()), BitmapSizeOptions.FromEmptyOptions());
                }
                else
                    value = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap((IntPtr)aimImageBitmap.GetBitmapHandle(), IntPtr.Zero, new Int32Rect(0, 0, aimImageBitmap.GetPhysicalWidth(), aimImageBitmap.GetPhysicalHeight()), BitmapSizeOptions.FromEmptyOptions());
                // Converting to Rgb24 gives every picture the same pixel format no matter which
                // branch produced it.
                FormatConvertedBitmap b = new FormatConvertedBitmap(value, System.Windows.Media.PixelFormats.Rgb24, null, 0);
                value = b;
            }
            catch
            {
                return null;
            }
            // Only a successfully converted bitmap is cached.
            this.picture = value;
            pictureValid = true;
            return value;
        }

        /// <summary>
        /// Returns the list entries, rebuilding them only when the count cache is stale. A valid
        /// count of n creates n new DataItem objects for indices 0 to n-1 and replaces dataItems
        /// with them. A failed count is cached and the previous entries are kept. With no provider,
        /// the existing collection is emptied in place.
        /// </summary>
        public DataItems GetDataItems(out ServiceStatus status)
        {
            int count;
            int i;
            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);

            DataItems newItems = new DataItems();
            if (provider == null)
            {
                // Clearing in place, rather than replacing the object, keeps the collection a
                // binding already holds and empties it.
                this.dataItems.Clear();
                listCountStatus = ServiceStatus.NotServiced;
                listCountValid = false;
                status = listCountStatus;
            }
            else
            {
                status =
                    listCountValid ? listCountStatus | ServiceStatus.Unchanged : ServiceStatus.NotValid;
                if (listCountValid == false)
                {

                    status = ServiceStatus.NotServiced;
                    count = provider.GetListCount(providerCookie, instanceObject.instance, out status);


                    if ((status & ServiceStatus.Valid) != 0)
                    {
                        listCountStatus = status;
                        listCountValid = true;

                        // Each DataItem only records this proxy and its index. Its values are
                        // fetched and cached later through the GetList methods.
                        for (i = 0; i < count; i++)
                        {
                            newItems.Add(new DataItem(this, i));
                        }
                        this.dataItems = newItems;
                    }
                    else
                    {
                        // The failed count is marked valid, so the previous entries stay until
                        // InvalidateListCache or SetDataItems clears listCountValid.
                        listCountStatus = status;
                        listCountValid = true;
                    }
                }
            }
            return this.dataItems;
        }
		
        /// <summary>
        /// returns the subservice proxy of the indexed item, which is greater by -1.
        /// </summary>
        /// <param name="dataItem"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public ObbevikUiServiceProviderProxy GetSubService(DataItem dataItem, out ServiceStatus status)
        {
            ObbevikUiServiceProviderProxy subService = null;
            int item;
            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);

            if (provider == null)
            {
                status = ServiceStatus.NotServiced;
                return null;
            }
            // The provider returns a one-based cookie and uses 0 for "no sub-service". After the
            // decrement, 3 becomes form cookie 2, while 0 becomes -1 and is reported as
            // NotImplemented.
            item = provider.GetListItem(providerCookie, instanceObject.instance, dataItem.Index, out status);
            item--;
            if (item < 0 || instanceObject == null)
            {
                status = ServiceStatus.NotImplemented;
                return null;
            }
            try
            {
                // The cookie gives a proxy, and the lookup by its serviceName returns the proxy
                // instanceObject registers under that name. The two exception types are treated as
                // "not found" and end in NotServiced.
                subService = instanceObject.ProxyFormCookie(item);
                if (subService != null)
                {
                    subService = instanceObject[subService.serviceName];
                }
            }
            catch (ApplicationException)
            {
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            if (subService != null)
            {
                status = ServiceStatus.Valid;
                return subService;
            }
            status = ServiceStatus.NotServiced;
            return null;
        }

        /// <summary>
        /// returns a sub serivce provider proxy.
        /// </summary>
        /// <param name="serviceSubName"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public ObbevikUiServiceProviderProxy GetSubService(string serviceSubName, out ServiceStatus status)
        {
            ObbevikUiServiceProviderProxy subService = null;
            int item;
            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);

            // Sub-services are resolved by the provider from the name. Its one-based reply is
            // decremented like the list variant, so 0 or less means none.
            if (provider != null && instanceObject != null)
            {
                // When the provider or instanceObject is missing, the call is skipped and the
                // method falls through to NotServiced.
                item = provider.GetSubService(providerCookie, instanceObject.instance, serviceSubName, out status);
                item--;
                if (item >= 0 && instanceObject != null)
                {
                    try
                    {
                        // Same two-step resolution as the DataItem variant: cookie to proxy, then
                        // name to the registered proxy. The caught exceptions leave subService
                        // null.
                        subService = instanceObject.ProxyFormCookie(item);
                        if (subService != null)
                        {
                            subService = instanceObject[subService.serviceName];
                        }
                    }
                    catch (ApplicationException)
                    {
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                    }
                    if (subService != null)
                    {
                        status = ServiceStatus.Valid;
                        return subService;
                    }
                }
            }
            // Every failure path, including an unknown name or a provider reply of 0, ends with
            // NotServiced and null, which the string indexer uses as its cue to try a
            // "parent:child" name.
            status = ServiceStatus.NotServiced;
            return null;
        }

        /// <summary>
        /// Writes a double, falling back first to the int form and then to text when the previous
        /// form reports NotImplemented, and marks an accepted fallback AutoConverted. For example,
        /// 3.7 is sent as the int 4 and, if that is not implemented either, as "3.700".
        /// </summary>
        public void SetDoubleValue(double newval, out ServiceStatus status)
        {
            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);
            if (provider == null)
            {
                status = ServiceStatus.NotServiced;
            }
            else
            {
                // The cache is cleared before the write, so every later getter re-reads what the
                // provider actually stored, including converted forms.
                InvalidateCache();
                provider.SetDoubleValue(providerCookie, instanceObject.instance, newval, out status);
                if (((status & ServiceStatus.Valid) == 0) && ((status & ServiceStatus.NotImplemented) != 0))
                {
                    try
                    {
                        // A double beyond the int range throws OverflowException here. It is
                        // caught without changing the status, which is still NotImplemented, so
                        // the string form is tried next.
                        int val = Convert.ToInt32(newval);
                        provider.SetIntValue(providerCookie, instanceObject.instance, val, out status);
                        if ((status & ServiceStatus.Valid) != 0)
                        {
                            status = status | ServiceStatus.AutoConverted;
                        }
                    }
                    catch (OverflowException)
                    {
                    }
                    if (((status & ServiceStatus.Valid) == 0) && ((status & ServiceStatus.NotImplemented) != 0))
                    {
                        // Text is always written with three decimals in en-US form, matching how
                        // GetStringValue formats doubles.
                        String val = newval.ToString("F3", new System.Globalization.CultureInfo("en-US"));
                        provider.SetStringValue(providerCookie, instanceObject.instance, val, out status);
                        if ((status & ServiceStatus.Valid) != 0)
                        {
                            status = status | ServiceStatus.AutoConverted;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes an int, falling back to the double form and then to its decimal text whenever the
        /// previous form reports NotImplemented. For example, 42 is sent as 42.0 and then as "42".
        /// An accepted fallback carries AutoConverted.
        /// </summary>
        public void SetIntValue(int newval, out ServiceStatus status)
        {
            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);
            if (provider == null)
            {
                status = ServiceStatus.NotServiced;
            }
            else
            {
                // Clearing first keeps every cached form from outliving the write.
                InvalidateCache();
                provider.SetIntValue(providerCookie, instanceObject.instance, newval, out status);
                if (((status & ServiceStatus.Valid) == 0) && ((status & ServiceStatus.NotImplemented) != 0))
                {
                    double val = (double)newval;
                    provider.SetDoubleValue(providerCookie, instanceObject.instance, val, out status);
                    if ((status & ServiceStatus.Valid) != 0)
                    {
                        status = status | ServiceStatus.AutoConverted;
                    }
                    if (((status & ServiceStatus.Valid) == 0) && ((status & ServiceStatus.NotImplemented) != 0))
                    {
                        string val2 = newval.ToString();
                        provider.SetStringValue(providerCookie, instanceObject.instance, val2, out status);
                        if ((status & ServiceStatus.Valid) != 0)
                        {
                            status = status | ServiceStatus.AutoConverted;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes text, falling back to numbers only when the provider reports NotImplemented for
        /// strings. "7" is sent as the int 7. "7.25" fails the int parse and is sent as the double
        /// 7.25. "abc" parses as neither, and the status stays NotImplemented.
        /// </summary>
        public void SetStringValue(string newval, out ServiceStatus status)
        {
            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);
            if (provider == null)
            {
                status = ServiceStatus.NotServiced;
            }
            else
            {
                InvalidateCache();
                provider.SetStringValue(providerCookie, instanceObject.instance, newval, out status);
                if (((status & ServiceStatus.Valid) == 0) && ((status & ServiceStatus.NotImplemented) != 0))
                {
                    int val;
                    // Both parses use en-US rules, so a comma as the decimal separator is not
                    // accepted.
                    if (int.TryParse(newval, System.Globalization.NumberStyles.Float, new System.Globalization.CultureInfo("en-US"), out val))
                    {
                        provider.SetIntValue(providerCookie, instanceObject.instance, val, out status);
                        if ((status & ServiceStatus.Valid) != 0)
                        {
                            status = status | ServiceStatus.AutoConverted;
                        }
                    }
                    // Also reached when the int parse failed, because the status then still holds
                    // the string write's NotImplemented.
                    if (((status & ServiceStatus.Valid) == 0) && ((status & ServiceStatus.NotImplemented) != 0))
                    {
                        double val2;
                        if (double.TryParse(newval, System.Globalization.NumberStyles.Float, new System.Globalization.CultureInfo("en-US"), out val2))
                        {
                            provider.SetDoubleValue(providerCookie, instanceObject.instance, val2, out status);
                            if ((status & ServiceStatus.Valid) != 0)
                            {
                                status = status | ServiceStatus.AutoConverted;
                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Stores the value in the item and sends it to the provider under the item's index. The
        /// reported status is then taken from the item's cache: Valid|Unchanged with the cached
        /// status when doubleValueValid is set, otherwise NotValid. A null item throws
        /// ArgumentNullException.
        /// </summary>
        public void SetListDoubleValue(DataItem dataItem, out ServiceStatus status, double value)
        {
            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);
            if (dataItem == null)
                throw new ArgumentNullException();
            if (provider == null)
            {
                dataItem.doubleValue = 0;
                dataItem.doubleValueStatus = ServiceStatus.NotServiced;
                dataItem.doubleValueValid = false;
                status = dataItem.doubleValueStatus;
            }
            else
            {
                // The item's doubleValueValid flag is not changed here.
                dataItem.doubleValue = value;
                provider.SetListDoubleValue(providerCookie, instanceObject.instance, dataItem.Index, dataItem.doubleValue, out status);
                status = dataItem.doubleValueValid ? dataItem.doubleValueStatus | ServiceStatus.Unchanged : ServiceStatus.NotValid;
            }
        }

        /// <summary>
        /// Integer counterpart of SetListDoubleValue. The long is narrowed to int before it is
        /// stored in the item and sent, and the status is again derived from the item's cache
        /// flags.
        /// </summary>
        public void SetListLongValue(DataItem dataItem, out ServiceStatus status, long value)
        {
            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);
            if (dataItem == null)
                throw new ArgumentNullException();
            if (provider == null)
            {
                dataItem.intValue = 0;
                dataItem.intValueStatus = ServiceStatus.NotServiced;
                dataItem.intValueValid = false;
                status = dataItem.intValueStatus;
            }
            else
            {
                // The narrowed value is what the provider receives.
                dataItem.intValue = (int)value;
                provider.SetListLongValue(providerCookie, instanceObject.instance, dataItem.Index, dataItem.intValue, out status);
                status = dataItem.intValueValid ? dataItem.intValueStatus | ServiceStatus.Unchanged : ServiceStatus.NotValid;
            }
        }

        /// <summary>
        /// Per-item version of GetDoubleValue. The cache lives in the DataItem, and the provider is
        /// asked with the item's index, trying double, int and parsed en-US text in turn. Failures
        /// cache 0, and a null item throws before anything else is done.
        /// </summary>
        public double GetListDoubleValue(DataItem dataItem, out ServiceStatus status)
        {
            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);
            if (dataItem == null)
                throw new ArgumentNullException();
            if (provider == null)
            {
                dataItem.doubleValue = 0;
                dataItem.doubleValueStatus = ServiceStatus.NotServiced;
                dataItem.doubleValueValid = false;
                status = dataItem.doubleValueStatus;
            }
            else
            {
                status = dataItem.doubleValueValid ? dataItem.doubleValueStatus | ServiceStatus.Unchanged : ServiceStatus.NotValid;
                if (dataItem.doubleValueValid == false)
                {

                    dataItem.doubleValue = provider.GetListDoubleValue(providerCookie, instanceObject.instance, dataItem.Index, out status);
                    if ((status & ServiceStatus.Valid) != 0)
                    {
                        dataItem.doubleValueStatus = status;
                        dataItem.doubleValueValid = true;
                    }

                    if ((status & ServiceStatus.NotImplemented) != 0)
                    {
                        int val = provider.GetListIntValue(providerCookie, instanceObject.instance, dataItem.Index, out status);
                        if ((status & ServiceStatus.Valid) != 0)
                        {
                            dataItem.doubleValue = (double)val;
                            status = status | ServiceStatus.AutoConverted;
                            dataItem.doubleValueStatus = status;
                            dataItem.doubleValueValid = true;
                        }

                        if ((status & ServiceStatus.NotImplemented) != 0)
                        {
                            string val2 = provider.GetListStringValue(providerCookie, instanceObject.instance, dataItem.Index, out status);
                            if ((status & ServiceStatus.Valid) != 0)
                            {
                                if (double.TryParse(val2, System.Globalization.NumberStyles.Float, new System.Globalization.CultureInfo("en-US"), out dataItem.doubleValue))
                                {
                                    status = status | ServiceStatus.AutoConverted;
                                    dataItem.doubleValueStatus = status;
                                    dataItem.doubleValueValid = true;
                                }
                                else
                                {
                                    status = ServiceStatus.NotImplemented;
                                }
                            }
                        }
                    }
                    // Failures are cached on the item, so a list row is not re-queried until a new
                    // DataItem replaces it.
                    if ((status & ServiceStatus.Valid) == 0)
                    {
                        dataItem.doubleValue = 0;
                        dataItem.doubleValueStatus = status;
                        dataItem.doubleValueValid = true;
                    }
                }
            }
            return (dataItem.doubleValue);
        }

        /// <summary>
        /// Per-item version of GetIntValue. It tries the int, double and text forms with the same
        /// rounding and parsing rules, caches the result on the item, and uses 0 when every form
        /// fails.
        /// </summary>
        public int GetListIntValue(DataItem dataItem, out ServiceStatus status)
        {
            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);
            if (dataItem == null)
                throw new ArgumentNullException();
            if (provider == null)
            {
                dataItem.intValue = 0;
                dataItem.intValueStatus = ServiceStatus.NotServiced;
                dataItem.intValueValid = false;
                status = dataItem.intValueStatus;
            }
            else
            {
                status = dataItem.intValueValid ? dataItem.intValueStatus | ServiceStatus.Unchanged : ServiceStatus.NotValid;
                if (dataItem.intValueValid == false)
                {
                    dataItem.intValue = provider.GetListIntValue(providerCookie, instanceObject.instance, dataItem.Index, out status);
                    if ((status & ServiceStatus.Valid) != 0)
                    {
                        dataItem.intValueStatus = status;
                        dataItem.intValueValid = true;
                    }

                    if ((status & ServiceStatus.NotImplemented) != 0)
                    {
                        double val = provider.GetListDoubleValue(providerCookie, instanceObject.instance, dataItem.Index, out status);
                        if ((status & ServiceStatus.Valid) != 0)
                        {
                            // Rounds to nearest with ties to even. Overflow becomes NotImplemented
                            // so the text form is tried.
                            try
                            {
                                dataItem.intValue = Convert.ToInt32(val);
                            }
                            catch (OverflowException)
                            {
                                status = ServiceStatus.NotImplemented;
                            }
                            if ((status & ServiceStatus.Valid) != 0)
                            {
                                status = status | ServiceStatus.AutoConverted;
                                dataItem.intValueStatus = status;
                                dataItem.intValueValid = true;
                            }
                        }

                        if ((status & ServiceStatus.NotImplemented) != 0)
                        {
                            string val2 = provider.GetListStringValue(providerCookie, instanceObject.instance, dataItem.Index, out status);
                            if ((status & ServiceStatus.Valid) != 0)
                            {
                                if (int.TryParse(val2, System.Globalization.NumberStyles.Float, new System.Globalization.CultureInfo("en-US"), out dataItem.intValue))
                                {
                                    status = status | ServiceStatus.AutoConverted;
                                    dataItem.intValueStatus = status;
                                    dataItem.intValueValid = true;
                                }
                                else
                                {
                                    status = ServiceStatus.NotImplemented;
                                }
                            }
                        }
                    }
                    if ((status & ServiceStatus.Valid) == 0)
                    {
                        dataItem.intValue = 0;
                        dataItem.intValueStatus = status;
                        dataItem.intValueValid = true;
                    }
                }
            }
            return (dataItem.intValue);
        }

        /// <summary>
        /// Per-item version of GetStringValue. It tries the string form, then int as plain digits,
        /// then double with three en-US decimals, and caches an empty string when nothing succeeds.
        /// ListStringSelected compares these strings to find a match.
        /// </summary>
        public string GetListStringValue(DataItem dataItem, out ServiceStatus status)
        {
            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);
            if (dataItem == null)
                throw new ArgumentNullException();
            if (provider == null)
            {
                dataItem.stringValue = string.Empty;
                dataItem.stringValueStatus = ServiceStatus.NotServiced;
                dataItem.stringValueValid = false;
                status = dataItem.stringValueStatus;
            }
            else
            {
                status = dataItem.stringValueValid ? dataItem.stringValueStatus | ServiceStatus.Unchanged : ServiceStatus.NotValid;
                if (dataItem.stringValueValid == false)
                {
                    dataItem.stringValue = provider.GetListStringValue(providerCookie, instanceObject.instance, dataItem.Index, out status);
                    if ((status & ServiceStatus.Valid) != 0)
                    {
                        dataItem.stringValueStatus = status;
                        dataItem.stringValueValid = true;
                    }
                    if ((status & ServiceStatus.NotImplemented) != 0)
                    {
                        int val = provider.GetListIntValue(providerCookie, instanceObject.instance, dataItem.Index, out status);
                        if ((status & ServiceStatus.Valid) != 0)
                        {
                            dataItem.stringValue = val.ToString();
                            status = status | ServiceStatus.AutoConverted;
                            dataItem.stringValueStatus = status;
                            dataItem.stringValueValid = true;
                        }

                        if ((status & ServiceStatus.NotImplemented) != 0)
                        {
                            double val2 = provider.GetListDoubleValue(providerCookie, instanceObject.instance, dataItem.Index, out status);
                            if ((status & ServiceStatus.Valid) != 0)
                            {
                                dataItem.stringValue = val2.ToString("F3", new System.Globalization.CultureInfo("en-US"));
                                status = status | ServiceStatus.AutoConverted;
                                dataItem.stringValueStatus = status;
                                dataItem.stringValueValid = true;
                            }
                        }
                    }
                    if ((status & ServiceStatus.Valid) == 0)
                    {
                        dataItem.stringValue = String.Empty;
                        dataItem.stringValueStatus = status;
                        dataItem.stringValueValid = true;
                    }
                }
            }
            return (dataItem.stringValue);
        }

        /// <summary>
        /// Per-item colour, cached on the DataItem. Black stands in for a missing provider or a
        /// failed reply. ColorBrush pairs it with the item's double to build gradient stops.
        /// </summary>
        public Color GetListColorValue(DataItem dataItem, out ServiceStatus status)
        {
            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);
            if (dataItem == null)
                throw new ArgumentNullException();
            if (provider == null)
            {
                dataItem.colorValue = Colors.Black;
                dataItem.colorValueStatus = ServiceStatus.NotServiced;
                dataItem.colorValueValid = false;
                status = dataItem.colorValueStatus;
            }
            else
            {
                status = dataItem.colorValueValid ? dataItem.colorValueStatus | ServiceStatus.Unchanged : ServiceStatus.NotValid;
                if (dataItem.colorValueValid == false)
                {

                    dataItem.colorValue = provider.GetListColor(providerCookie, instanceObject.instance, dataItem.Index, out status);
                    if ((status & ServiceStatus.Valid) != 0)
                    {
                        dataItem.colorValueStatus = status;
                        dataItem.colorValueValid = true;
                    }
                    else
                    {
                        dataItem.colorValue = Colors.Black;
                        dataItem.colorValueStatus = status;
                        dataItem.colorValueValid = true;
                    }
                }
            }
            return (dataItem.colorValue);
        }



        /// <summary>
        /// Tells the provider which list index is selected. It throws for a null item, and the null
        /// check runs before the provider is looked up.
        /// </summary>
        public void SetListEntrySelected(DataItem dataItem, out ServiceStatus status)
        {
            status = ServiceStatus.NotServiced;
            if (dataItem == null)
                throw new ArgumentNullException();

            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);

            if (provider == null)
            {
                status = ServiceStatus.NotServiced;
            }
            else
            {
                // The selection usually changes the scalar value that ListIndexSelected reads, so
                // the proxy cache is cleared first. The DataItem caches are kept.
                InvalidateCache();
                provider.SetListEntrySelected(providerCookie, instanceObject.instance, dataItem.Index, out status);
            }
        }

        /// <summary>
        /// Sends a parameter string to this proxy's provider through RequestForProvider. ExecuteCmd
        /// calls it on the proxy resolved from a "control parameter" name.
        /// </summary>
        public void ExecuteParameterService(string serviceParameter, out ServiceStatus status)
        {
            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);
            if (provider == null)
            {
                status = ServiceStatus.NotServiced;
            }
            else
            {
                // Cleared before the request so that values the request changes are read fresh
                // afterwards.
                InvalidateCache();
                provider.RequestForProvider(providerCookie, instanceObject.instance, serviceParameter, out status);
            }
        }

        /// <summary>
        /// Runs the service itself. NotServiced is returned only when no provider is found, and
        /// ExecuteCmd uses exactly that status to fall back to the application's command handling.
        /// </summary>
        public void ExecuteService(out ServiceStatus status)
        {
            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);
            if (provider == null)
            {
                status = ServiceStatus.NotServiced;
            }
            else
            {
                InvalidateCache();
                provider.ExecuteService(providerCookie, instanceObject.instance, out status);
            }
        }

        /// <summary>
        /// Runs the list service for one entry, identified by its index. The proxy cache is cleared
        /// first, just as for ExecuteService.
        /// </summary>
        public void ExecuteListService(DataItem dataItem, out ServiceStatus status)
        {
            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            GetServiceProvider(out provider, out providerCookie);
            if (provider == null)
            {
                status = ServiceStatus.NotServiced;
            }
            else
            {
                InvalidateCache();
                provider.ExecuteListService(providerCookie, instanceObject.instance, dataItem.Index, out status);
            }
        }
        #endregion

        #region standard Obbevik/Ui properties
        /// <summary>
        /// Binding entry for the list. Reading goes through the cached load, and writing pushes the
        /// changed double values back item by item.
        /// </summary>
        public DataItems DataItems
        {
            get
            {
                ServiceStatus status;
                return GetDataItems(out status);
            }
            set
            {
                ServiceStatus status;
                SetDataItems(value, out status);
            }
        }

        /// <summary>
        /// Writes back only the entries whose DoubleValue differs, and only when the incoming list
        /// has the same count as the freshly reloaded one. A count mismatch reports NotServiced.
        /// When nothing differs, the initial NotServiced also remains, and otherwise the status is
        /// the one from the last write.
        /// </summary>
        private void SetDataItems(DataItems value, out ServiceStatus status)
        {
            IObbevikUIServiceProvider provider = null;
            int providerCookie = -1;
            status = ServiceStatus.NotServiced;
            GetServiceProvider(out provider, out providerCookie);

            // Clearing the flag makes the DataItems read below query the provider again and build
            // new entries, so the comparison runs against current provider data.
            listCountValid = false;

            if (provider == null)
            {
                listCountStatus = ServiceStatus.NotServiced;
                status = listCountStatus;
                return;
            }

            // For example, with three incoming items whose doubles are 1, 2, 5 against current
            // values 1, 2, 3, only index 2 is written, with 5.
            if (value.Count == this.DataItems.Count)
            {
                for (int i = 0; i < value.Count; i++)
                {
                    if (this.DataItems[i].DoubleValue != value[i].DoubleValue)
                    {
                        provider.SetListDoubleValue(providerCookie, instanceObject.instance, i,
                            value[i].DoubleValue, out status);
                    }
                }
            }
            else
            {
                status = ServiceStatus.NotServiced;
            }
        }
        /// <summary>
        /// Exposes the entry whose index equals the service's int value. An int value of 2 with
        /// five entries returns the third entry, while -1, or any value of at least the count,
        /// returns null.
        /// </summary>
        public DataItem ListValueSelected
        {
            get
            {

                ServiceStatus status;

                // The list is loaded on demand only when it is empty. A list with entries is used
                // as is, even if its count cache was invalidated.
                if (this.dataItems.Count == 0)
                {
                    this.dataItems = GetDataItems(out status);

                    if ((status & ServiceStatus.Valid) == 0)
                        return null;
                }

                int val = GetIntValue(out status);

                if (((status & ServiceStatus.Valid) != 0) && (this.dataItems.Count > val) && (val >= 0))
                {
                    return (this.dataItems[val]);
                }
                return null;
            }
            set
            {
                ServiceStatus status;
                ObbevikUiServiceProviderProxy newServiceProvider = null;

                // Ignored during a list refresh or while the application's service distributor
                // reports a data-context change, so bindings re-pushing their old selection do not
                // reach the provider.
                if (this.listChanging || AimApplication.Current.ServiceDistributor.DataContextChanging)
                    return;

                if (value != null)
                {
                    // An entry owned by a differently named proxy is handed to the proxy that
                    // instanceObject holds under that name. If no such proxy exists, nothing
                    // happens.
                    if (serviceName != value.ProviderProxy.serviceName)
                    {
                        newServiceProvider = instanceObject[value.ProviderProxy.serviceName];
                        if (newServiceProvider != null)
                        {
                            newServiceProvider.ListValueSelected = value;
                            return;
                        }
                    }
                    else if (value.Index < dataItems.Count && dataItems[value.Index] == value)
                    {
                        // Selection is sent for the item's index, and all three selection views
                        // are notified because they derive from the same value.
                        this.SetListEntrySelected(value, out status);
                        FireChanged("ListIndexSelected");
                        FireChanged("ListValueSelected");
                        FireChanged("ListStringSelected");

                    }
                    else
                    {
                        // Reached when the incoming entry is not the instance stored at its index,
                        // as happens with an entry from a list this proxy has since rebuilt.
                        // Index, colour, double, int, string and sub-service are compared, and the
                        // selection is accepted only when all of them match.
                        Trace.TraceError("FireListChanged was required, list is invalid!");
                        if (value.Index < dataItems.Count &&
                            dataItems[value.Index].ColorValue == value.ColorValue &&
                            dataItems[value.Index].DoubleValue == value.DoubleValue &&
                            dataItems[value.Index].IntValue == value.IntValue &&
                            dataItems[value.Index].StringValue == value.StringValue &&
                            dataItems[value.Index].Index == value.Index &&
                            dataItems[value.Index].SubService == value.SubService)
                        {
                            this.SetListEntrySelected(value, out status);
                            FireChanged("ListIndexSelected");
                            FireChanged("ListValueSelected");
                            FireChanged("ListStringSelected");
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Text of the entry selected by the service's int value. An out-of-range or failed index
        /// gives an empty string, not null.
        /// </summary>
        public string ListStringSelected
        {
            get
            {
                ServiceStatus status;
                int val = GetIntValue(out status);
                if (((status & ServiceStatus.Valid) != 0) && (this.dataItems.Count > val) && (val >= 0))
                {
                    return (this.dataItems[val].StringValue);
                }
                return ("");
            }
            set
            {
                // Same guard as the other list setters: ignored while the list is being refreshed
                // or the data context is changing.
                if (this.listChanging || AimApplication.Current.ServiceDistributor.DataContextChanging)
                    return;

                ServiceStatus status;
                string s;
                int i;
                // Linear search for the first entry whose valid string equals the value. Entries
                // whose string read fails are skipped, not treated as a match.
                for (i = 0; i < dataItems.Count; i++)
                {
                    s = GetListStringValue(dataItems[i], out status);
                    if ((status & ServiceStatus.Valid) != 0)
                    {
                        if (s == value)
                            break;
                    }
                }
                // For entries "Low" and "High", the value "High" selects index 1. "Medium" matches
                // nothing, so it is written as the plain string value instead, which lets editable
                // lists accept free text.
                if (i < dataItems.Count && dataItems[i] != null)
                {
                    SetListEntrySelected(dataItems[i], out status);
                }
                else
                {
                    SetStringValue(value, out status);
                }
                // All four text and number views are notified because either path changes the one
                // underlying value.
                if ((status & ServiceStatus.Valid) != 0)
                {
                    FireChanged("StringValue");
                    FireChanged("DoubleValue");
                    FireChanged("IntValue");
                    FireChanged("ListStringSelected");
                }
            }
        }


        /// <summary>
        /// Number of entries when the count query is valid, otherwise 0. It reloads the list only
        /// if the count cache is stale.
        /// </summary>
        public int ListCount
        {
            get
            {
                ServiceStatus status;
                GetDataItems(out status);
                if ((status & ServiceStatus.Valid) != 0)
                {
                    return dataItems.Count;
                }
                else
                {
                    return 0;
                }
            }
        }

        // see ListValueSelected
        public int ListIndexSelected
        {
            get
            {
                ServiceStatus status;
                // The selected index is the service's int value. It is returned only when valid
                // and inside 0 to count minus 1, otherwise -1.
                int val = GetIntValue(out status);
                if (((status & ServiceStatus.Valid) != 0) && (this.dataItems.Count > val) && (val >= 0))
                {
                    return (val);
                }
                return -1;
            }
            set
            {
                if (this.listChanging || AimApplication.Current.ServiceDistributor.DataContextChanging)
                    return;

                // Out-of-range indices are ignored. An index in range is written as the int value,
                // and all three selection views are notified whatever the provider replied.
                if (value >= 0 && value < dataItems.Count)
                {
                    ServiceStatus status;
                    SetIntValue(value, out status);
                    FireChanged("ListIndexSelected");
                    FireChanged("ListValueSelected");
                    FireChanged("ListStringSelected");
                }
            }
        }

        // same as ListValueSelected, but invokes the list service
        public DataItem ListValueCommand
        {
            set
            {
                ServiceStatus status;
                ObbevikUiServiceProviderProxy newServiceProvider = null;

                // Same refresh guard as ListValueSelected.
                if (this.listChanging || AimApplication.Current.ServiceDistributor.DataContextChanging)
                    return;

                if (value != null)
                {
                    // An entry of another proxy is forwarded to the proxy of that name, so the
                    // list service of the entry's owner runs.
                    if (serviceName != value.ProviderProxy.serviceName)
                    {
                        newServiceProvider = instanceObject[value.ProviderProxy.serviceName];
                        if (newServiceProvider != null)
                        {
                            newServiceProvider.ListValueCommand = value;
                            return;
                        }
                    }
                    else if (value.Index < dataItems.Count && dataItems[value.Index] == value)
                    {
                        // Runs the list service only for the exact instance stored at that index,
                        // with no notifications raised. A stale entry is ignored.
                        this.ExecuteListService(value, out status);
                    }
                }

            }
        }


        /// <summary>
        /// Builds a left-to-right gradient from the list: each entry's double is the stop offset
        /// and its colour the stop colour. Entries (0.0, Black) and (1.0, White) give a
        /// black-to-white ramp. Returns null when the list count is not valid.
        /// </summary>
        public LinearGradientBrush ColorBrush
        {
            get
            {
                ServiceStatus status;
                int i;
                DataItems items;
                double pos;
                Color col;
                LinearGradientBrush brush = null;

                items = GetDataItems(out status);
                if ((status & ServiceStatus.Valid) != 0)
                {
                    brush = new LinearGradientBrush();
                    // Start (0,0) and end (1,0) in relative coordinates run the gradient
                    // horizontally across the whole element.
                    brush.StartPoint = new Point(0d, 0d);
                    brush.EndPoint = new Point(1d, 0d);

                    for (i = 0; i < items.Count; i++)
                    {
                        // Stops end at the first entry whose offset or colour cannot be read, so
                        // the brush keeps only the stops before it.
                        pos = GetListDoubleValue(items[i], out status);
                        if ((status & ServiceStatus.Valid) == 0)
                            break;
                        col = GetListColorValue(items[i], out status);
                        if ((status & ServiceStatus.Valid) == 0)
                            break;
                        brush.GradientStops.Add(new GradientStop(col, pos));
                    }
				}
                return brush;
            }
        }


        /// <summary>
        /// A non-visible service maps to Collapsed, not Hidden, so the control also gives up its
        /// layout space.
        /// </summary>
        public Visibility Visibility
        {
            get
            {
                ServiceStatus status;

                if (this.IsVisible(out status) != false)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Read-only binding source for the control's enabled state, served from the enabled cache.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                ServiceStatus status;
                return this.Enabled(out status);
            }
        }
        /// <summary>
        /// The setter runs the service only when the fresh selection state differs from the
        /// requested one, so ExecuteService is used to switch the state. Setting true on an already
        /// selected service does nothing.
        /// </summary>
        public bool Selected
        {
            get
            {
                ServiceStatus status;
                return this.ValueSelected(out status);
            }
            set
            {
                ServiceStatus status;
                if (value == false)
                {
                    // The cache is cleared first, so the comparison uses the provider's current
                    // state, not a cached one.
                    InvalidateCache();
                    if (this.ValueSelected(out status))
                    {
                        this.ExecuteService(out status);
                        if ((status & ServiceStatus.Valid) != 0)
                            FireChanged("Selected");
                    }
                }
                else
                {
                    InvalidateCache();
                    if (this.ValueSelected(out status) == false)
                    {
                        this.ExecuteService(out status);
                        if ((status & ServiceStatus.Valid) != 0)
                            FireChanged("Selected");
                    }
                }
            }
        }
        /// <summary>
        /// Setting true always runs the service, even when already selected. Setting false is
        /// ignored.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                ServiceStatus status;
                return this.ValueSelected(out status);
            }
            set
            {
                ServiceStatus status;
                if (value == true)
                {
                    this.ExecuteService(out status);
                    if ((status & ServiceStatus.Valid) != 0)
                        FireChanged("IsSelected");
                }
            }
        }
        /// <summary>
        /// Read-only upper bound from the cache, 0 when unavailable.
        /// </summary>
        public double Maximum
        {
            get
            {
                ServiceStatus status;
                return GetMaximum(out status);
            }
        }
        public double Minimum
        {
            get
            {
                ServiceStatus status;
                return this.GetMinimum(out status);
            }
        }
        /// <summary>
        /// Binding view of the value as a double. A write goes through SetDoubleValue's fallbacks.
        /// </summary>
        public double DoubleValue
        {
            get
            {
                ServiceStatus status;
                return this.GetDoubleValue(out status);
            }
            set
            {
                ServiceStatus status;
                this.SetDoubleValue(value, out status);
                // String, double and int are notified together because they are views of one
                // provider value.
                if ((status & ServiceStatus.Valid) != 0)
                {
                    FireChanged("StringValue");
                    FireChanged("DoubleValue");
                    FireChanged("IntValue");
                }
            }
        }
        /// <summary>
        /// Binding view of the value as an int. It is the only scalar setter with the refresh
        /// guard, because ListIndexSelected and list bindings read this same value.
        /// </summary>
        public int IntValue
        {
            get
            {
                ServiceStatus status;
                int val = GetIntValue(out status);
                return val;
            }
            set
            {
                if (this.listChanging || AimApplication.Current.ServiceDistributor.DataContextChanging)
                    return;

                ServiceStatus status;
                SetIntValue(value, out status);
                if ((status & ServiceStatus.Valid) != 0)
                {
                    FireChanged("StringValue");
                    FireChanged("DoubleValue");
                    FireChanged("IntValue");
                }
            }
        }
        /// <summary>
        /// Binding view of the value as text, written through SetStringValue, which may parse it
        /// into a number.
        /// </summary>
        public string StringValue
        {
            get
            {
                ServiceStatus status;
                string val = GetStringValue(out status);
                return val;
            }
            set
            {
                ServiceStatus status;
                SetStringValue(value, out status);
                if ((status & ServiceStatus.Valid) != 0)
                {
                    FireChanged("StringValue");
                    FireChanged("DoubleValue");
                    FireChanged("IntValue");
                }
            }
        }
        /// <summary>
        /// Read-only colour, black when unavailable.
        /// </summary>
        public Color Color
        {
            get
            {
                ServiceStatus status;
                Color val = GetColorValue(out status);
                return val;
            }
        }
        /// <summary>
        /// A new brush is created on every read from the cached colour.
        /// </summary>
        public Brush Brush
        {
            get
            {
                ServiceStatus status;
                Color col = GetColorValue(out status);
                return new SolidColorBrush(col);
            }
        }

        /// <summary>
        /// creates a brush, that is black or white for contrast color reason.
        /// </summary>
        public Brush ContrastBrush
        {
            get
            {
                Color col;
                ServiceStatus status;
                col = GetColorValue(out status);
                // Picks black on light colours and white on dark ones by summing the channels:
                // (200,100,0) sums to 300 and gives black, while (50,60,70) sums to 180 and gives
                // white. Alpha is kept from the source colour.
                if (col.R + col.G + col.B > 255)
                {
                    col.R = 0;
                    col.G = 0;
                    col.B = 0;
                }
                else
                {
                    col.R = 255;
                    col.G = 255;
                    col.B = 255;
                }
                return new SolidColorBrush(col);
            }
        }
        /// <summary>
        /// The raw service object, not cached, and null unless the provider reports Valid.
        /// </summary>
        public Object Interface
        {
            get
            {
                ServiceStatus status;
                Object interfaceValue = GetInterface(out status);
                return interfaceValue;
            }
        }

        /// <summary>
        /// gets the picture if exists
        /// </summary>
        public BitmapSource Picture
        {
            // Served from the picture cache. It is null when the service offers no convertible
            // bitmap or the conversion fails.
            get
            {
                ServiceStatus status;
                BitmapSource pictureValue = GetPicture(out status);
                return pictureValue;
            }
        }

        #endregion

        #region Commands
        /// <summary>
        /// Command object that runs this proxy's service, with a route for "control parameter"
        /// names and a final fallback to the application's own command handlers.
        /// </summary>
        public class ExecuteCmd : ICommand
        {
            /// <summary>
            /// Back-reference set once by the constructor. Both ICommand members return early when
            /// it is null.
            /// </summary>
            internal ObbevikUiServiceProviderProxy parent;

            public ExecuteCmd(ObbevikUiServiceProviderProxy parent)
            {
                this.parent = parent;
            }


            /// <summary>
            /// Invokes the service on the service provider.
            /// If the service provider is not valid the method checks the default implementation, and invokes the service on
            /// the controler.
            /// </summary>
            /// <param name="parameter"></param>
            public void Execute(object parameter)
            {
                if (parent == null)
                    return;
                ServiceStatus status;
                string pname;
                ObbevikUiServiceProviderProxy otherProvider;
                // Without its own provider, serviceName may name another control and a parameter,
                // such as "View Zoom". That control's proxy then receives the full serviceName as
                // its parameter request, not only the part after the space.
                if (parent.provider == null)
                {
                    parent.GetParameterServiceProxy(parent.serviceName, out pname, out otherProvider);
                    if (otherProvider != null)
                    {
                        otherProvider.ExecuteParameterService(parent.serviceName, out status);
                    }
                }

                if (parent != null)
                {
                    // Runs this proxy's own service even after the parameter route, using the
                    // default-proxy fallback if needed. Any status other than NotServiced ends the
                    // command, failures included.
                    parent.ExecuteService(out status);
                    if (status != ServiceStatus.NotServiced)
                        return;
                }
                {
                    bool handled = false;
                    // Reached only when no provider at all was found. The application then gets
                    // the serviceName to handle as a plain command.
                    AimApplication.Current.DoExecuteCommand(parent.serviceName, ref handled);
                }
            }



            /// <summary>
            /// A parameter-style name takes its enabled state from the other control's proxy, and
            /// otherwise the proxy's own enabled state is used. When that gives false, the
            /// application may still enable the command through DoCanExecuteCommand.
            /// </summary>
            public bool CanExecute(object parameter)
            {
                if (parent == null)
                    return false;
                bool ret = false;
                ServiceStatus status;
                string pname;
                ObbevikUiServiceProviderProxy otherProvider;
                if (parent.provider == null)
                {
                    parent.GetParameterServiceProxy(parent.serviceName, out pname, out otherProvider);
                    if (otherProvider != null)
                    {
                        ret = otherProvider.Enabled(out status);
                    }
                }
                else if (parent != null)
                {
                    ret = parent.Enabled(out status);
                }
                // A true result from the provider is final, and the application is asked only when
                // the service gives false or has no provider.
                if (ret)
                    return ret;
				
                AimApplication.Current.DoCanExecuteCommand(parent.serviceName, ref ret);
                return ret;
            }
            public event EventHandler CanExecuteChanged;

            /// <summary>
            /// Raises CanExecuteChanged both on this object and on the owning proxy, so WPF
            /// re-queries CanExecute for controls bound to either of them.
            /// </summary>
            public void OnExecuteChanged()
            {
                if (CanExecuteChanged != null)
                    CanExecuteChanged(this, new EventArgs());
                if (parent != null && parent.CanExecuteChanged != null)
                    parent.CanExecuteChanged(this, new EventArgs());
            }
        }




        /// <summary>
        /// Command for list rows. The row's DataItem arrives as the command parameter, and
        /// enablement follows the owning proxy.
        /// </summary>
        public class ExecuteListCmd : ICommand
        {
            internal ObbevikUiServiceProviderProxy parent;

            public ExecuteListCmd(ObbevikUiServiceProviderProxy parent)
            {
                this.parent = parent;
            }

            #region ICommand Members

            /// <summary>
            /// There is no application fallback here: a disabled or missing service disables the
            /// command.
            /// </summary>
            public bool CanExecute(object parameter)
            {
                if (parent == null)
                    return false;
                ServiceStatus status;
                bool enabled = parent.Enabled(out status);
                return enabled;
            }

            public event EventHandler CanExecuteChanged;

            public void Execute(object parameter)
            {
                ServiceStatus status;
                // Any parameter that is not a DataItem, null included, is silently ignored.
                DataItem dataItem = parameter as DataItem;
                if (parent != null && dataItem != null)
                {
                    parent.ExecuteListService(dataItem, out status);
                }
            }

            #endregion
        }
        #endregion




        #region ISubscriber Members


        /// <summary>
        /// Bindable command that runs this service. The same object also backs the proxy's own
        /// ICommand implementation.
        /// </summary>
        public ICommand ExecuteCommand
        {
            get
            {
                return this.executeCommand;
            }
        }

        /// <summary>
        /// Bindable command for list rows, taking a DataItem as its parameter.
        /// </summary>
        public ICommand ExecuteListCommand
        {
            get
            {
                return this.executeListCommand;
            }
        }
        #endregion

        #region IObbevikUIServiceSubscriber Members

        /// <summary>
        /// Provider callback for a value change. It notifies every bindable scalar and selection
        /// property by name and then refreshes command enablement. It does not clear caches itself,
        /// so a getter re-queries the provider only for values already invalidated.
        /// </summary>
        void IObbevikUIServiceSubscriber.Changed()
        {
            FireChanged("Visibility");
            FireChanged("IsEnabled");
            FireChanged("Selected");
            FireChanged("IsSelected");
            FireChanged("Minimum");
            FireChanged("Maximum");
            FireChanged("StringValue");
            FireChanged("DoubleValue");
            FireChanged("IntValue");
            FireChanged("Color");
            FireChanged("Brush");
            FireChanged("ContrastBrush");
            FireChanged("Interface");
            FireChanged("Picture");
            FireChanged("ListIndexSelected");
            FireChanged("ListValueSelected");
            FireChanged("ListStringSelected");
		
            // Lets buttons bound to this proxy or to ExecuteCommand re-evaluate CanExecute after
            // the change.
            executeCommand.OnExecuteChanged();
        }


        /// <summary>
        /// Provider callback for a list change. A single null-name notification makes WPF re-read
        /// every property, and the listChanging flag keeps setters from writing back during that
        /// re-read.
        /// </summary>
        void IObbevikUIServiceSubscriber.ListChanged()
        {
            listChanging = true;
            FireChanged(null);
            listChanging = false;
        }
        #endregion

        /// <summary>
        /// Finds a child proxy by name. The provider is asked first, and failing that
        /// instanceObject is asked for "parent:child", so a child "X" of service "Stage" is looked
        /// up as "Stage:X".
        /// </summary>
        public ObbevikUiServiceProviderProxy this[string serviceName]
        {
            get
            {
                ServiceStatus status;
                ObbevikUiServiceProviderProxy value = null;
                value = GetSubService(serviceName, out status);
                if (value == null)
                {
                    if (instanceObject != null)
                    {
                        string s = this.serviceName + ":" + serviceName;
                        value = instanceObject[s];
                    }
                }
                return value;
            }
        }


        #region ICommand Members

        /// <summary>
        /// The proxy itself can be bound as a command. Both members forward to ExecuteCommand, so
        /// the parameter-service and application fallbacks apply here too.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return this.ExecuteCommand.CanExecute(parameter);
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Forwards to ExecuteCmd.Execute, which ignores the parameter.
        /// </summary>
        public void Execute(object parameter)
        {
            this.ExecuteCommand.Execute(parameter);
        }

        #endregion
    }


}
