/*
 * Forwards the user interface's service calls (visibility, enabled and checked state, numeric,
 * string and colour values, list entries, sub-services and command execution) to the command
 * server passed to the constructor. Every method follows the same protocol: the status starts as
 * NotServiced, and the server is called only when its reference is set. If the server returns its
 * success flag, the status becomes Valid; if it returns the flag as false, the status becomes
 * NotImplemented. A COMException sets the status back to NotServiced. The return value is then the
 * type's default: 0, false, an empty string, null or black. Dispose clears the shared server
 * reference, so every call made after it reports NotServiced without reaching the server.
 */
namespace IxbeRia.AIM {
    using System;

    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using IxbeRia.Interface;
    using ZenLightEditionUI.Interop;

    using ColorConvert = System.Drawing.ColorTranslator;
    using ColorSys = System.Drawing.Color;
    using System.Windows.Media;

    /// <summary>this is the interface the provider component implements to be able to be used as
    /// a AIM service provider component. The provider has to implement the ObbevikServiceProvider
    /// interface
    /// </summary>
    public class ObbevikServiceProvider : IObbevikUIServiceProvider, IDisposable {
        
        //*******************************************
        // private attributes
        //*******************************************
        /// <summary>
        /// Reference to the AimCommand Provider
        /// </summary>
        private IAimCommandServer providerInterface = null;
        
        //*******************************************
        // public functions
        //*******************************************
        
        /// <summary>
        /// this provides the Provider implementation with the neccessary reference to the AIM
        /// AimCommandProvider object for being able to call the services on this provider
        /// </summary>
        /// <param name="providerInterface">Interface to the AimCommandServer which implements
        /// the connection to the server tasks</param>
        public ObbevikServiceProvider(IAimCommandServer providerInterface) {
            // The reference may be null. The constructor does not check it, and each method tests
            // it before use, reporting NotServiced instead of throwing.
            this.providerInterface = providerInterface;
        }
        
        //*******************************************
        // public functions
        //*******************************************
        
        ///<summary>
        ///Requests the service from the server.
        ///</summary>
        public void RequestForProvider(int serviceId, int instance, string service, out ServiceStatus status) {
            // Set before the try block so that a null server and a COMException both end as
            // NotServiced. The out parameter is then definitely assigned on every path out of the
            // method.
            status = ServiceStatus.NotServiced;
            bool b;
            try {
                if (this.providerInterface != null) {
                    // b is written by the server and only read after the call returns. A call that
                    // throws never reaches the comparison below.
                    providerInterface.RequestForServer(serviceId, instance, service, out b);
                    if (b == false) {
                        status = ServiceStatus.NotImplemented;
                    } else {
                        status = ServiceStatus.Valid;
                    }
                }
            } catch(COMException) {
                // Only COMException is caught here. Any other exception from the server propagates
                // to the caller with the status left as NotServiced.
                status = ServiceStatus.NotServiced;
            }
        }
        
        ///<summary>
        ///Called when all subscribers of the service are released.
        ///</summary>
        public void AllSubscriberReleased(int serviceId, int instance){            
            try {
                if (this.providerInterface != null) {
                    // interfacewurde entfernt
                }
            } catch(COMException) {
            }
        }
        
        ///<summary>
        ///Gets the Visibility of the service
        ///</summary>
        /// <exception cref="System.Runtime.InteropServices.COMException">COM exception is catched and {@link ObbevikServiceProvider#status} is set accordingly</exception>
        public bool IsVisible(int serviceId, int instance, out ServiceStatus status) {
            // The server call returns no success flag, so any return without a COMException counts
            // as Valid. A hidden service and an unserviced call both return false, so only the
            // status tells them apart.
            bool b = false;
            status = ServiceStatus.NotServiced;
            try {
                if (this.providerInterface != null) {
                    b = this.providerInterface.IsVisible(serviceId, instance);
                    status = ServiceStatus.Valid;
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
            return b;
        }
        
        ///<summary>
        ///Gets the Enabled state of the service
        ///</summary>
        /// <exception cref="System.Runtime.InteropServices.COMException">COM exception is catched and {@link ObbevikServiceProvider#status} is set accordingly</exception>
        public bool IsEnabled(int serviceId, int instance, out ServiceStatus status) {
            // Follows the same flagless pattern as IsVisible: false is returned both for a
            // disabled service and for a call that never reached the server.
            bool b = false;
            status = ServiceStatus.NotServiced;
            try {
                if (this.providerInterface != null) {
                    b = this.providerInterface.IsEnabled(serviceId, instance);
                    status = ServiceStatus.Valid;
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
            return b;
        }
        
        ///<summary>
        ///Gets checked status of the service.
        ///</summary>
        /// <exception cref="System.Runtime.InteropServices.COMException">COM exception is catched and {@link ObbevikServiceProvider#status} is set accordingly</exception>
        public bool IsSelected(int serviceId, int instance, out ServiceStatus status) {
            bool b = false;
            status = ServiceStatus.NotServiced;
            try {
                if (this.providerInterface != null) {
                    // The selected state is read from the server's checked state. As with
                    // IsVisible, the status is Valid whenever the call returns without a
                    // COMException.
                    b = this.providerInterface.IsChecked(serviceId, instance);
                    status = ServiceStatus.Valid;
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
            return b;
        }
        
        ///<summary>
        ///Gets the minimum value of the service
        ///</summary>
        public double GetMinimum(int serviceId, int instance, out ServiceStatus status) {
            // A minimum of 0 is returned when the server is missing or fails. Callers must check
            // the status before treating 0 as a real bound.
            double doubleValue = 0;
            status = ServiceStatus.NotServiced;
            try {
                if (this.providerInterface != null) {
                    doubleValue = this.providerInterface.GetMinimum(serviceId, instance);
                    status = ServiceStatus.Valid;
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
            return doubleValue;
        }
        
        ///<summary>
        ///Gets the maximum value of the service
        ///</summary>
        /// <exception cref="System.Runtime.InteropServices.COMException">COM exception is catched and {@link ObbevikServiceProvider#status} is set accordingly</exception>
        public double GetMaximum(int serviceId, int instance, out ServiceStatus status) {
            double doubleValue = 0;
            status = ServiceStatus.NotServiced;
            try {
                if (this.providerInterface != null) {
                    // Uses the same flagless pattern as GetMinimum. An unserviced call yields 0,
                    // which can look like a real maximum unless the status is checked.
                    doubleValue = this.providerInterface.GetMaximum(serviceId, instance);
                    status = ServiceStatus.Valid;
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
            return doubleValue;
        }
        
        ///<summary>
        ///Gets the double value of the service
        ///</summary>
        /// <exception cref="System.Runtime.InteropServices.COMException">COM exception is catched and {@link ObbevikServiceProvider#status} is set accordingly</exception>
        public double GetDoubleValue(int serviceId, int instance, out ServiceStatus status) {
            double doubleValue = 0;
            status = ServiceStatus.NotServiced;
            bool b;
            try {
                if (this.providerInterface != null) {
                    // The return value is stored even when the flag comes back false. With
                    // NotImplemented the caller gets whatever number the server returned, not
                    // necessarily 0.
                    doubleValue = this.providerInterface.GetDoubleValue(serviceId, instance, out b);
                    if (b == false) {
                        status = ServiceStatus.NotImplemented;
                    } else {
                        status = ServiceStatus.Valid;
                    }
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
            return doubleValue;
        }

        ///<summary>
        ///Gets the int value of the service
        ///</summary>
        /// <exception cref="System.Runtime.InteropServices.COMException">COM exception is catched and {@link ObbevikServiceProvider#status} is set accordingly</exception>
        public int GetIntValue(int serviceId, int instance, out ServiceStatus status) {
            int iValue = 0;
            status = ServiceStatus.NotServiced;
            bool b;
            try {
                if (this.providerInterface != null) {
                    // The int comes from the server's long-value call and is used without
                    // conversion. As with doubles, it is kept even when the flag is false.
                    iValue = this.providerInterface.GetLongValue(serviceId, instance, out b);
                    if (b == false) {
                        status = ServiceStatus.NotImplemented;
                    } else {
                        status = ServiceStatus.Valid;
                    }
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
            return iValue;
        }

        ///<summary>
        ///Gets the string value of the service
        ///</summary>
        public string GetStringValue(int serviceId, int instance, out ServiceStatus status) {
            // Starts as an empty string, so an unserviced call returns "" rather than null.
            string stringValue = "";
            status = ServiceStatus.NotServiced;
            bool b;
            try {
                if (this.providerInterface != null) {
                    stringValue = this.providerInterface.GetStringValue(serviceId, instance, out b);
                    if (b == false) {
                        status = ServiceStatus.NotImplemented;
                    } else {
                        status = ServiceStatus.Valid;
                    }
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
            return stringValue;
        }
        
        ///<summary>
        ///Gets the Color value of the service
        ///</summary>
        public Color GetColor(int serviceId, int instance, out ServiceStatus status) {
            int iValue = 0;
            status = ServiceStatus.NotServiced;
            bool b;
            try {
                if (this.providerInterface != null) {
                    // The server's colour is cast to int so it can be handed to FromOle. The bit
                    // pattern is kept, and the default of 0 stays in place when the call fails.
                    iValue = (int)providerInterface.GetColor(serviceId, instance, out b);
                    if (b == false) {
                        status = ServiceStatus.NotImplemented;
                    } else {
                        status = ServiceStatus.Valid;
                    }
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
            // FromOle reads the OLE layout with red in the lowest byte. For example, 0x0000FF
            // gives R=255, G=0, B=0, and an unserviced call (0) gives black.
            ColorSys col = ColorConvert.FromOle(iValue);
            // Alpha is always set to 255 here, whatever FromOle produced, so the returned colour
            // is opaque. GetListColor, by contrast, passes FromOle's alpha through.
            return Color.FromArgb(255, col.R, col.G, col.B);
        }
        
        ///<summary>
        ///Gets the interface of the service
        ///</summary>
        public object GetInterface(int serviceId, int instance, out ServiceStatus status) {
            // The server's object is returned unchanged. It stays null when the server is missing
            // or throws, so check the status before using it.
            object obbevikDataInterface = null;
            status = ServiceStatus.NotServiced;
            bool b;
            try {
                if (this.providerInterface != null) {
                    obbevikDataInterface = providerInterface.GetInterface(serviceId, instance, out b);
                    if (b == false) {
                        status = ServiceStatus.NotImplemented;
                    } else {
                        status = ServiceStatus.Valid;
                    }
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
            return obbevikDataInterface;
        }

        ///<summary>
        ///Sets the double value of the service
        ///</summary>
        public void SetDoubleValue(int serviceId, int instance, double newval, out ServiceStatus status) {
            status = ServiceStatus.NotServiced;
            bool b;
            try {
                if (this.providerInterface != null) {
                    // The new value is passed unchanged. Only the server's flag decides between
                    // Valid and NotImplemented.
                    providerInterface.SetDoubleValue(serviceId, instance, newval, out b);
                    if (b == false) {
                        status = ServiceStatus.NotImplemented;
                    } else {
                        status = ServiceStatus.Valid;
                    }
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
        }

        ///<summary>
        ///Sets the int value of the service
        ///</summary>
        public void SetIntValue(int serviceId, int instance, int newval, out ServiceStatus status) {
            status = ServiceStatus.NotServiced;
            bool b;
            try {
                if (this.providerInterface != null) {
                    // The int is sent through the server's long-value setter without conversion.
                    providerInterface.SetLongValue(serviceId, instance, newval, out b);
                    if (b == false) {
                        status = ServiceStatus.NotImplemented;
                    } else {
                        status = ServiceStatus.Valid;
                    }
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
        }

        ///<summary>
        ///Sets the string value of the service
        ///</summary>
        /// <exception cref="System.Runtime.InteropServices.COMException">COM exception is catched and {@link ObbevikServiceProvider#status} is set accordingly</exception>
        public void SetStringValue(int serviceId, int instance, string newval, out ServiceStatus status) {
            status = ServiceStatus.NotServiced;
            bool b;
            try {
                if (this.providerInterface != null) {
                    providerInterface.SetStringValue(serviceId, instance, newval, out b);
                    if (b == false) {
                        status = ServiceStatus.NotImplemented;
                    } else {
                        status = ServiceStatus.Valid;
                    }
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
        }
        
        ///<summary>
        ///Sets the Color value of the service
        ///</summary>
        public void SetColor(int serviceId, int instance, Color newval, out ServiceStatus status) {
            int newColor = 0;
            status = ServiceStatus.NotServiced;
            try {
                if (this.providerInterface != null) {
                    // ToOle packs only red, green and blue into the OLE layout, so the alpha of 1
                    // has no effect on the sent value. For example, R=255, G=128, B=0 becomes
                    // 0x0080FF.
                    newColor = ColorConvert.ToOle(ColorSys.FromArgb(1, newval.R, newval.G, newval.B));
                    bool b;
                    // Casting to uint keeps the same 32 bits that ToOle produced.
                    providerInterface.SetColor(serviceId, instance, (uint)newColor, out b);
                    if (b == false) {
                        status = ServiceStatus.NotImplemented;
                    } else {
                        status = ServiceStatus.Valid;
                    }
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
        }
        
        ///<summary>
        ///Gets the list count of the the service
        ///</summary>
        public int GetListCount(int serviceId, int instance, out ServiceStatus status) {
            int i = 0;
            status = ServiceStatus.NotServiced;
            bool b;
            try {
                if (this.providerInterface != null) {
                    // The count is 0 when the server is missing or fails, so a loop from 0 to
                    // count-1 over the entries does nothing in that case.
                    i = providerInterface.GetListSize(serviceId,instance,out b);
                    if (b == false) {
                        status = ServiceStatus.NotImplemented;
                    } else {
                        status = ServiceStatus.Valid;
                    }
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
            return i;
        }
        
        ///<summary>
        ///Gets the selection of an entry of the the service's list
        ///</summary>
        public bool GetListEntrySelected(int serviceId, int instance, int index, out ServiceStatus status) {
            // Never contacts the server. It always reports NotImplemented and returns false,
            // whatever the arguments.
            status = ServiceStatus.NotImplemented;
            return false;
        }
        
        ///<summary>
        ///Sets the int value of an entry of the the service's list
        ///</summary>
        public void SetListLongValue(int serviceId, int instance, int index, long value, out ServiceStatus status){
            status = ServiceStatus.NotServiced;
            bool b;
            try {
                if (this.providerInterface != null) {
                    // The long is narrowed by the cast before it is sent. In an unchecked context
                    // only its low 32 bits reach the server.
                    providerInterface.SetListLongValue(serviceId, instance, index, (int)value, out b);
                    if (b == false) {
                        status = ServiceStatus.NotImplemented;
                    } else {
                        status = ServiceStatus.Valid;
                    }
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
        }

        ///<summary>
        ///Gets the double value of an entry of the the service's list
        ///</summary>
        public double GetListDoubleValue(int serviceId, int instance, int index, out ServiceStatus status) {
            double doubleValue = 0;
            status = ServiceStatus.NotServiced;
            bool b;
            try {
                if (this.providerInterface != null) {
                    // The index is passed through without a range check. Any bounds handling is
                    // left to the server, and the value is kept even when the flag is false.
                    doubleValue = providerInterface.GetListDoubleValue(serviceId, instance, index, out b);
                    if (b == false) {
                        status = ServiceStatus.NotImplemented;
                    } else {
                        status = ServiceStatus.Valid;
                    }
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
            return doubleValue;
        }
        
        ///<summary>
        ///Sets the double value of an entry of the the service's list
        ///</summary>
        public void SetListDoubleValue(int serviceId, int instance, int index, double value, out ServiceStatus status) {
            status = ServiceStatus.NotServiced;
            bool b;
            try {
                if (this.providerInterface != null) {
                    // Like SetDoubleValue, but for the list entry at index. The value and the
                    // index are passed through unchanged.
                    providerInterface.SetListDoubleValue(serviceId, instance, index, value, out b);
                    if (b == false) {
                        status = ServiceStatus.NotImplemented;
                    } else {
                        status = ServiceStatus.Valid;
                    }
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
        }
        
        ///<summary>
        ///Gets the Service of the list at given index of the the service's list
        ///</summary>
        public int GetListItem(int serviceId, int instance, int index, out ServiceStatus status) {
            int i = 0;
            status = ServiceStatus.NotServiced;
            bool b;
            try {
                if (this.providerInterface != null) {
                    // Returns the int the server gives for the entry at index. Because 0 is also
                    // returned when the call is not serviced, callers must check the status.
                    i = providerInterface.GetListItem(serviceId, instance, index, out b);
                    if (b == false) {
                        status = ServiceStatus.NotImplemented;
                    } else {
                        status = ServiceStatus.Valid;
                    }
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
            return i;
        }

        ///<summary>
        ///Gets Service associated with the given string
        ///</summary>
        public int GetSubService(int serviceId, int instance, string serviceSubName, out ServiceStatus status) {
            int i = 0;
            status = ServiceStatus.NotServiced;
            bool b;
            try {
                if (this.providerInterface != null) {
                    // Looks the sub-service up by name through the server's sub-command call. It
                    // returns 0 when the call is not serviced.
                    i = providerInterface.GetSubCommand(serviceId, instance, serviceSubName, out b);
                    if (b == false) {
                        status = ServiceStatus.NotImplemented;
                    } else {
                        status = ServiceStatus.Valid;
                    }
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
            return i;
        }
        
        /// <summary>
        /// Gets the int value of the list entry at given index of the the service's list
        /// </summary>
        /// <param name="serviceId">the serviceId </param>
        /// <param name="instance">the instance </param>
        /// <param name="index">the index of the list entry </param>
        /// <param name="status">returns the status </param>
        /// <returns>the int value </returns>
        public int GetListIntValue(int serviceId, int instance, int index, out ServiceStatus status) {
            int iValue = 0;
            status = ServiceStatus.NotServiced;
            bool b;
            try {
                if (this.providerInterface != null) {
                    // Reads the list entry through the server's long-value list call. Like
                    // GetIntValue, it keeps the value even when the flag is false.
                    iValue = providerInterface.GetListLongValue(serviceId, instance, index, out b);
                    if (b == false) {
                        status = ServiceStatus.NotImplemented;
                    } else {
                        status = ServiceStatus.Valid;
                    }
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
            return iValue;
        }

        /// <summary>
        /// Gets the String value of the list entry at given index of the the service's list
        /// </summary>
        /// <param name="serviceId">the serviceId </param>
        /// <param name="instance">the instance </param>
        /// <param name="index">the index of the list entry </param>
        /// <param name="status">returns the status </param>
        /// <returns>the string value </returns>
        public string GetListStringValue(int serviceId, int instance, int index, out ServiceStatus status) {
            string stringValue = "";
            status = ServiceStatus.NotServiced;
            bool b;
            try {
                if (this.providerInterface != null) {
                    // The default is an empty string, so an unserviced list entry reads as "" and
                    // never as null.
                    stringValue = this.providerInterface.GetListString(serviceId, instance, index, out b);
                    if (b == false) {
                        status = ServiceStatus.NotImplemented;
                    } else {
                        status = ServiceStatus.Valid;
                    }
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
            return stringValue;
        }
        
        /// <summary>
        /// Gets the Color value of the list entry at given index of the the service's list
        /// </summary>
        /// <param name="serviceId">the serviceId </param>
        /// <param name="instance">the instance </param>
        /// <param name="index">the index of the list entry </param>
        /// <param name="status">returns the status </param>
        /// <returns>the Color as System.Windows.Media.Color </returns>
        public Color GetListColor(int serviceId, int instance, int index, out ServiceStatus status) {
            int iValue = 0;
            status = ServiceStatus.NotServiced;
            bool b;
            try {
                if (this.providerInterface != null) {
                    // The uint colour is cast to int for FromOle, as in GetColor. It stays 0
                    // (black) on failure.
                    iValue = (int)providerInterface.GetListColor(serviceId, instance, index, out b);
                    if (b == false) {
                        status = ServiceStatus.NotImplemented;
                    } else {
                        status = ServiceStatus.Valid;
                    }
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
            ColorSys col = ColorConvert.FromOle(iValue);
            // Unlike GetColor, the alpha comes from FromOle instead of being forced to 255.
            return Color.FromArgb(col.A, col.R, col.G, col.B);
        }
        
        ///<summary>
        ///Executes the the service
        ///</summary>
        public void ExecuteService(int serviceId, int instance, out ServiceStatus status) {
            status = ServiceStatus.NotServiced;
            bool b;
            try {
                if (this.providerInterface != null) {
                    // The server's success flag alone decides whether the execution counts as
                    // Valid or NotImplemented.
                    providerInterface.ExecuteCommand(serviceId, instance, out b);
                    if (b == false) {
                        status = ServiceStatus.NotImplemented;
                    } else {
                        status = ServiceStatus.Valid;
                    }
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
        }
        
        ///<summary>
        ///Executes the the list services at given index
        ///</summary>
        public void ExecuteListService(int serviceId, int instance, int index, out ServiceStatus status) {
            status = ServiceStatus.NotServiced;
            bool b;
            try {
                if (this.providerInterface != null) {
                    // Executes the list command for the entry at index. The index is passed to the
                    // server without a check.
                    providerInterface.ExecuteListCommand(serviceId, instance, index, out b);
                    if (b == false) {
                        status = ServiceStatus.NotImplemented;
                    } else {
                        status = ServiceStatus.Valid;
                    }
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
        }
        
        ///<summary>
        ///Selects entry of list services at given index
        ///</summary>
        public void SetListEntrySelected(int serviceId, int instance, int index, out ServiceStatus status) {
            status = ServiceStatus.NotServiced;
            bool b;
            try {
                if (this.providerInterface != null) {
                    // Selection goes through the server's list-selection execute call. There is no
                    // matching call to clear a selection, and GetListEntrySelected does not read
                    // this state back.
                    providerInterface.ExecuteListSelection(serviceId, instance, index, out b);
                    if (b == false) {
                        status = ServiceStatus.NotImplemented;
                    } else {
                        status = ServiceStatus.Valid;
                    }
                }
            } catch(COMException) {
                status = ServiceStatus.NotServiced;
            }
        }
        
        #region IDisposable Members

        /// <summary>
        /// Explicit implementation, so it can only be reached through IDisposable, for example with
        /// a using statement. Clearing the reference makes every later call report NotServiced.
        /// </summary>
        void IDisposable.Dispose() {
            providerInterface = null;
        }

        #endregion
        
    }// class ObbevikServiceProvider
} // namespace IxbeRia.AIM
