/*
 * Keeps named driver-data strings in one process-wide store, answers the driver-data events of any
 * subscribed object, and persists the store to an XML file. dde_Subscribe attaches the three
 * static handlers. A locking Request hands out a cookie and marks the entry locked, Store
 * overwrites an existing entry only when given that cookie while it is locked, and Unlock clears
 * the lock for a matching cookie. The handlers shown take the same lock object, and each Store
 * call rewrites the file. Instance-scoped IDs are suffixed with InstrumentIpAddress as it stands
 * when the event arrives.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.DriverStorageInterfaces;

namespace OzDriverTester
{
    /// <summary>
    /// Serializes as a DriverData root element. Entries are keyed by Name, so adding a second entry
    /// with the same Name makes Add throw.
    /// </summary>
    [XmlRoot("DriverData")]
    public class KeyedDriverData : KeyedCollection<string, DriverDatum>
    {
        protected override string GetKeyForItem(DriverDatum item)
        {
            return item.Name;
        }
    }

    public class DriverDatum
    {
        public string Name;
        public string Data;
        public bool IsLocked;
        /// <summary>
        /// Matched against the cookie passed to Store and Unlock. Entries created by Store keep the
        /// default 0, which the cookie counter never hands out.
        /// </summary>
        public int Cookie;
    }

    public sealed class DriverDataEventsStore
    {
        /// <summary>
        /// Created once by the static initializer; all static members act on this single instance.
        /// </summary>
        private static readonly DriverDataEventsStore store = new DriverDataEventsStore();

        public static DriverDataEventsStore DDEStore { get { return store; } }

        private DriverDataEventsStore()
        {
            dataField = new KeyedDriverData();
            driverDataLock = new object();
        }

        private KeyedDriverData dataField;
        private object driverDataLock;
        /// <summary>
        /// Relative path, so the file is read and written in the process working directory.
        /// </summary>
        private const string storeFileName = "DriverDataEventsStore.xml";
        static private string instrumentIpAddressField = null;
        static public string InstrumentIpAddress
        {
            get { return instrumentIpAddressField; }
            set { instrumentIpAddressField = value; }
        }
        /// <summary>
        /// Next cookie to issue. It starts at 1 and skips 0 when incrementing wraps round.
        /// </summary>
        private int nextCookie = 1;
        static public void Deserialize()
        {
            // Any loaded or stored entry blocks a reload, so calling this once data exists leaves
            // memory unchanged.
            if (store.dataField.Count > 0)
                return; // only deserialize once

            string strReadIn = null;
            try
            {
                using (StreamReader t = new StreamReader(storeFileName))
                {
                    TextReader tr = TextReader.Synchronized(t);
                    strReadIn = tr.ReadToEnd();
                }
            }
            catch (FileNotFoundException)
            {
                // No file yet means an empty store, not an error.
                return;
            }

            StringReader sr = new StringReader(strReadIn);
            {
                // Here we need to craft the reader. Somehow the BOM screws things up if
                // we don't do it right, and it varies by .NET flavor.
                XmlReaderSettings xmls = new XmlReaderSettings();
                xmls.CheckCharacters = false;
                xmls.CloseInput = false;
                xmls.ConformanceLevel = ConformanceLevel.Auto;
                xmls.IgnoreComments = true;
                xmls.IgnoreProcessingInstructions = true;
                xmls.IgnoreWhitespace = true;

                XmlReader xmlr = XmlReader.Create(sr, xmls);
                {
                    XmlSerializer ser = new XmlSerializer(typeof(KeyedDriverData));
                    {
                        KeyedDriverData readIn = (KeyedDriverData)ser.Deserialize(xmlr);

                        // The file is read and parsed outside the lock; only the merge into the
                        // shared collection is guarded.
                        lock (store.driverDataLock)
                        {
                            // All driver data cookie locks should be false by definition here.
                            foreach (DriverDatum datum in readIn)
                            {
                                datum.IsLocked = false;
                                store.dataField.Add(datum);
                            }
                        }
                    }
                }
            }
        }

        static public void Serialize()
        {
            try
            {
                // Serialize is also called from dde_StoreDriverData while that thread already
                // holds this lock; Monitor locks are re-entrant, so this does not block. The file
                // is overwritten, not appended, and any failure is only reported in a message box.
                lock (store.driverDataLock)
                {
                    using (StreamWriter t = new StreamWriter(storeFileName, false, Encoding.UTF8))
                    {
                        TextWriter tw = TextWriter.Synchronized(t);
                        XmlWriterSettings xmls = new XmlWriterSettings();
                        xmls.ConformanceLevel = ConformanceLevel.Auto;
                        xmls.CloseOutput = true;
                        xmls.Encoding = Encoding.UTF8;
                        XmlWriter xmlw = XmlWriter.Create(tw, xmls);
                        XmlSerializer ser = new XmlSerializer(typeof(KeyedDriverData));
                        ser.Serialize(xmlw, store.dataField);
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }
        }

        static public void dde_StoreDriverData(string ID, IRCDriverDataOptions options, IRCDriverData data, int cookie)
        {
            lock (store.driverDataLock)
            {
                // Instance scope appends the instrument address so the same ID stays separate per
                // instrument; other scopes use the ID as given.
                if (EDriverDataScope.DDScopeInstance == options.Scope)
                {
                    ID += instrumentIpAddressField;
                }

                if (store.dataField.Contains(ID))
                {
                    // A write to an existing entry needs the cookie from a locking request and a
                    // lock still held. Otherwise the data is left unchanged, but the file is still
                    // rewritten below.
                    if (store.dataField[ID].Cookie == cookie && store.dataField[ID].IsLocked)
                    {
                        store.dataField[ID].Data = data.DriverData;
                    }
                }
                else
                {
                    // A new entry is added unlocked with cookie 0, whatever cookie was passed.
                    DriverDatum datum = new DriverDatum();
                    datum.Name = ID;
                    datum.Data = data.DriverData;
                    store.dataField.Add(datum);
                }

                Serialize();
            }
        }

        static public void dde_RequestDriverData(string ID, IRCDriverDataOptions options, ref IRCDriverData data, ref int cookie)
        {
            lock (store.driverDataLock)
            {
                if (EDriverDataScope.DDScopeInstance == options.Scope)
                {
                    ID += instrumentIpAddressField;
                }

                if (store.dataField.Contains(ID))
                {
                    if (options.Mode == EDriverDataMode.DDModeReadNoLock)
                    {
                        data.DriverData = store.dataField[ID].Data;
                    }
                    else
                    {
                        // Each locking request takes a new cookie even if the entry is already
                        // locked, so an earlier holder's cookie no longer matches in Store or
                        // Unlock.
                        cookie = store.nextCookie++;
                        if (0 == store.nextCookie) store.nextCookie++;
                        store.dataField[ID].IsLocked = true;
                        store.dataField[ID].Cookie = cookie;
                        data.DriverData = store.dataField[ID].Data;
                    }
                }
                else
                {
                    // For an unknown ID, the data is set to null and the cookie is left as passed
                    // in.
                    data.DriverData = null;
                }
            }
        }

        static public void dde_UnlockDriverData(string ID, IRCDriverDataOptions options, int cookie)
        {
            lock (store.driverDataLock)
            {
                if (EDriverDataScope.DDScopeInstance == options.Scope)
                {
                    ID += instrumentIpAddressField;
                }

                // A wrong or stale cookie leaves the lock in place.
                if (store.dataField.Contains(ID) && store.dataField[ID].Cookie == cookie)
                {
                    store.dataField[ID].IsLocked = false;
                }
            }
        }

        static public void dde_Subscribe(object obj)
        {
            // Objects that do not implement the events interface are ignored.
            IRCDriverDataEventsIF ddei = obj as IRCDriverDataEventsIF;
            if (null != ddei)
            {
                ddei.RequestDriverData += new RequestDriverDataEventHandler(dde_RequestDriverData);
                ddei.StoreDriverData += new StoreDriverDataEventHandler(dde_StoreDriverData);
                ddei.UnlockDriverData += new UnlockDriverDataEventHandler(dde_UnlockDriverData);
            }
        }

        static public void dde_UnSubscribe(object obj)
        {
            IRCDriverDataEventsIF ddei = obj as IRCDriverDataEventsIF;
            if (null != ddei)
            {
                // Removal works with a new delegate because delegates to the same static method
                // compare equal.
                ddei.RequestDriverData -= new RequestDriverDataEventHandler(dde_RequestDriverData);
                ddei.StoreDriverData -= new StoreDriverDataEventHandler(dde_StoreDriverData);
                ddei.UnlockDriverData -= new UnlockDriverDataEventHandler(dde_UnlockDriverData);
            }
        }
    }
}
