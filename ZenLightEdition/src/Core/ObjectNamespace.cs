/*
 * Keeps a named lookup of objects for screen binding, layered over an optional parent namespace.
 * Registered objects are wrapped in ObjectDataProvider instances, so a binding keeps the same
 * provider while its object is swapped. A read through the indexer tries a direct entry first,
 * then a RequestDataContext handler, then any registered IObbevikDataSourcePool, and then the parent
 * chain. If all of these fail, it creates a placeholder ObbevikDataSource, so a read never returns
 * null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using IxbeRia.BusinessObjects;
using IxbeRia.Utilities;
using IxbeRia.Interface;

namespace IxbeRia.Core
{
    #region Hash

    public class ObjectNamespace : Dictionary<string, object>
    {
        private Dictionary<string, ObjectDataProvider> dataContexts = new Dictionary<string, ObjectDataProvider>();

        /// <summary>
        /// Raised by the indexer when no provider is registered under the first dot-separated
        /// segment of a requested name, so that a handler can register one before the lookup is
        /// retried.
        /// </summary>
        public event RequestDataContextEventHandler RequestDataContext;

        ObjectNamespace parent = null;
        public ObjectNamespace Parent
        {
            set
            {
                this.parent = value;
            }
            get
            {
                return parent;
            }
        }

        /// <summary>
        /// Registering an existing key again reuses its provider and swaps only ObjectInstance
        /// inside DeferRefresh, so bindings attached to that provider get one refresh with the new
        /// object and keep their source.
        /// </summary>
        public void RegisterDataContext( string key, object obj)
        {
            ObjectDataProvider ODP = null;
            
            dataContexts.TryGetValue( key, out ODP);           // do we have data on this level?
            if ((ODP != null))                          		// yes !
            {   
                using (ODP.DeferRefresh())
				{
                    ODP.ObjectInstance = obj;	    
                }
            }
            else
            {
                ODP = new ObjectDataProvider();
                using (ODP.DeferRefresh())
				{
                    ODP.ObjectInstance = obj;
                    dataContexts[key] = ODP;
                    this[key] = ODP;
				}
            }
        }

        public bool DataContextExists(string key)
        {
            return dataContexts.ContainsKey( key);
        }

        /// <summary>
        /// Removes the key only from the provider table; the dictionary entry added at registration
        /// stays, and the indexer still returns it.
        /// </summary>
        public void UnregisterDataContext( string key)
        {
            if (dataContexts.ContainsKey( key))
                dataContexts.Remove( key);
        }

        public ObjectDataProvider GetDataContext(string key)
        {
            return dataContexts[key];
        }
        
        public new object this[string index]
        {
            set
            {
                if ( this.ContainsKey( index))
                    base[index] = value;
                else
                    Add( index, value);
            }

            get
            {
                object ret = null;

                TryGetValue(index, out ret);

                if (ret == null)
                {
                    // For example, "Stage.Position.X" gives namespaceId "Stage" and remainingPath
                    // ".Position.X", which keeps the leading dot; a name without a dot leaves
                    // remainingPath null.
                    string[] parts = index.Split( '.');
                    String namespaceId = parts[0];
                    String remainingPath = null;

                    if ( parts.Length > 1)
                        remainingPath = index.Substring( parts[0].Length); 

                    ObjectDataProvider objectDataProvider = null;

                    dataContexts.TryGetValue( namespaceId, out objectDataProvider);

                    if ((objectDataProvider == null) && (RequestDataContext != null))
                    {
                        RequestDataContext(this, new RequestDataContextEventArgs( namespaceId));
                        // The direct lookup is retried with the full name because a handler may
                        // have added it.
                        TryGetValue(index, out ret);
                    }

                    if ( ret == null)
                    {
                        // Every registered provider whose Data is an IObbevikDataSourcePool is asked
                        // for remainingPath, not only the one named by namespaceId; the first
                        // non-null item wins, in dictionary enumeration order.
                        foreach( var item in dataContexts)
                        {
                            ObjectDataProvider k = item.Value;
                            if ( k != null)
                            {
                                IObbevikDataSourcePool pool = k.Data as IObbevikDataSourcePool;
                                
                                if (pool != null)
                                {
                                    ret = pool.GetItem(remainingPath);
                                    if ( ret != null)
                                        break;
                                }
                            }
                        }
                    }
                    if (ret == null)
                    {
                        // The parent's indexer never returns null, so a name that fails at every
                        // level ends up as a placeholder in the topmost namespace, not in this
                        // one.
                        if (this.parent != null)
                            ret = this.parent[index];
                    }
                }

                if (ret == null)
                {
                    // This is reached only in a namespace without a parent; the placeholder is
                    // stored so that later reads of the same name return the same ObbevikDataSource.
                    ObbevikTracer.WriteLine("namespace[" + index+"] FAILED !");
                    ret = new ObbevikDataSource();
                    Add(index, ret);
                }                

                return ret;
            }
        }
   }

     #endregion
}
