/*
 * Drives ObbevikServiceProvider against CommandServerDouble, which keeps values and lists by
 * service id, logs commands as strings, and can report failure or throw COMException. The tests
 * check that values, lists and commands pass through with their service id and instance. They also
 * check how status follows the server's outcome: Valid on success, NotImplemented when it reports
 * failure, NotServiced when it throws or is null. xUnit builds a new test object for each test, so
 * every test starts with a fresh double.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using IxbeRia.AIM;
using IxbeRia.Interface;
using Xunit;
using ZenLightEditionUI.Interop;

namespace ZenLightEdition.Tests
{
    /// <summary>
    /// The native command server as the host would hand it in: it keeps values per service id,
    /// records what it is asked to do, reports success through the out flag, and can fail as COM
    /// calls do.
    /// </summary>
    internal class CommandServerDouble : IAimCommandServer
    {
        /// <summary>
        /// Copied into each out success flag the double sets. Setting it false makes the provider
        /// report NotImplemented.
        /// </summary>
        public bool Success = true;
        /// <summary>
        /// When set, every member throws before it touches any state, so nothing is logged or
        /// stored.
        /// </summary>
        public bool Throw;
        /// <summary>
        /// Keyed by service id only, with the instance ignored, so all instances of one service
        /// share a value.
        /// </summary>
        public readonly Dictionary<int, object> Values = new Dictionary<int, object>();
        /// <summary>
        /// The test must fill an id before any list call on it. A missing id or index throws from
        /// the dictionary or the list, not COMException.
        /// </summary>
        public readonly Dictionary<int, List<object>> Lists = new Dictionary<int, List<object>>();
        public readonly List<string> Calls = new List<string>();

        private T Answer<T>(int id, out bool success)
        {
            if (Throw) throw new COMException("server gone");
            success = Success;
            // An id never set answers default(T), such as 0.0 or null. A stored value is unboxed
            // by the cast, so it must be exactly T, and each setter stores the type its matching
            // getter reads.
            return Values.TryGetValue(id, out object value) ? (T)value : default(T);
        }

        private T ListAnswer<T>(int id, int index, out bool success)
        {
            if (Throw) throw new COMException("server gone");
            success = Success;
            // Indexes straight into the list, so ids and indexes must already exist.
            return (T)Lists[id][index];
        }

        private void Record(string call, out bool success)
        {
            if (Throw) throw new COMException("server gone");
            // The call is logged before success is set, so a false Success still records it; only
            // Throw stops the log.
            Calls.Add(call);
            success = Success;
        }

        public void RequestForServer(int serviceId, int instance, string service, out bool success) { Record("request " + service + " " + serviceId + "/" + instance, out success); }
        /// <summary>
        /// These take no out flag, so Success has no effect on them, though Throw still does.
        /// </summary>
        public bool IsVisible(int serviceId, int instance) { return Answer<bool>(serviceId, out _); }
        public bool IsEnabled(int serviceId, int instance) { return Answer<bool>(serviceId, out _); }
        public bool IsChecked(int serviceId, int instance) { return Answer<bool>(serviceId, out _); }
        public double GetMinimum(int serviceId, int instance) { return Answer<double>(serviceId, out _); }
        public double GetMaximum(int serviceId, int instance) { return Answer<double>(serviceId, out _); }
        public double GetDoubleValue(int serviceId, int instance, out bool success) { return Answer<double>(serviceId, out success); }
        public int GetLongValue(int serviceId, int instance, out bool success) { return Answer<int>(serviceId, out success); }
        public string GetStringValue(int serviceId, int instance, out bool success) { return Answer<string>(serviceId, out success); }
        public uint GetColor(int serviceId, int instance, out bool success) { return Answer<uint>(serviceId, out success); }
        public object GetInterface(int serviceId, int instance, out bool success) { return Answer<object>(serviceId, out success); }
        public void SetDoubleValue(int serviceId, int instance, double value, out bool success) { Record("set", out success); Values[serviceId] = value; }
        public void SetLongValue(int serviceId, int instance, int value, out bool success) { Record("set", out success); Values[serviceId] = value; }
        public void SetStringValue(int serviceId, int instance, string value, out bool success) { Record("set", out success); Values[serviceId] = value; }
        public void SetColor(int serviceId, int instance, uint value, out bool success) { Record("set", out success); Values[serviceId] = value; }
        /// <summary>
        /// Reports the list's current Count; an unfilled id throws KeyNotFoundException.
        /// </summary>
        public int GetListSize(int serviceId, int instance, out bool success) { if (Throw) throw new COMException(); success = Success; return Lists[serviceId].Count; }
        public void SetListLongValue(int serviceId, int instance, int index, int value, out bool success) { Record("set", out success); Lists[serviceId][index] = value; }
        public double GetListDoubleValue(int serviceId, int instance, int index, out bool success) { return ListAnswer<double>(serviceId, index, out success); }
        public void SetListDoubleValue(int serviceId, int instance, int index, double value, out bool success) { Record("set", out success); Lists[serviceId][index] = value; }
        public int GetListItem(int serviceId, int instance, int index, out bool success) { return ListAnswer<int>(serviceId, index, out success); }
        public int GetSubCommand(int serviceId, int instance, string subCommand, out bool success) { return Answer<int>(serviceId, out success); }
        public int GetListLongValue(int serviceId, int instance, int index, out bool success) { return ListAnswer<int>(serviceId, index, out success); }
        public string GetListString(int serviceId, int instance, int index, out bool success) { return ListAnswer<string>(serviceId, index, out success); }
        public uint GetListColor(int serviceId, int instance, int index, out bool success) { return ListAnswer<uint>(serviceId, index, out success); }
        public void ExecuteCommand(int serviceId, int instance, out bool success) { Record("execute " + serviceId + "/" + instance, out success); }
        public void ExecuteListCommand(int serviceId, int instance, int index, out bool success) { Record("execute " + serviceId + "/" + instance + " item " + index, out success); }
        public void ExecuteListSelection(int serviceId, int instance, int index, out bool success) { Record("select " + serviceId + "/" + instance + " item " + index, out success); }
    }

    public class ServiceProviderTests
    {
        private readonly CommandServerDouble server = new CommandServerDouble();
        private readonly IObbevikUIServiceProvider provider;

        public ServiceProviderTests()
        {
            // Every provider call in these tests reaches the server through this wrapped double.
            provider = new ObbevikServiceProvider(server);
        }

        [Fact]
        public void ValuesPassBetweenServerAndProvider()
        {
            ServiceStatus status;
            // Service 1, instance 7: the set stores 2.5 in the double's Values, and the get reads
            // it back.
            provider.SetDoubleValue(1, 7, 2.5, out status);
            Assert.Equal(ServiceStatus.Valid, status);
            Assert.Equal(2.5, provider.GetDoubleValue(1, 7, out status));

            provider.SetIntValue(2, 7, 42, out status);
            Assert.Equal(42, provider.GetIntValue(2, 7, out status));

            provider.SetStringValue(3, 7, "image.lsm", out status);
            Assert.Equal("image.lsm", provider.GetStringValue(3, 7, out status));
            Assert.Equal(ServiceStatus.Valid, status);
        }

        [Fact]
        public void ListsPassBetweenServerAndProvider()
        {
            ServiceStatus status;
            server.Lists[4] = new List<object> { 0, 0, 0 };
            Assert.Equal(3, provider.GetListCount(4, 1, out status));

            // 0x100000005 is 4294967301. The double stores an int, and the expected 5 is its low
            // 32 bits, so only those bits reach the server.
            provider.SetListLongValue(4, 1, 2, 0x100000005L, out status);
            Assert.Equal(5, provider.GetListIntValue(4, 1, 2, out status));

            provider.SetListDoubleValue(4, 1, 0, 0.75, out status);
            Assert.Equal(0.75, provider.GetListDoubleValue(4, 1, 0, out status));

            // List 5 holds strings, and index 1 selects the second entry.
            server.Lists[5] = new List<object> { "Ch1", "Ch2" };
            Assert.Equal("Ch2", provider.GetListStringValue(5, 1, 1, out status));
            Assert.Equal(ServiceStatus.Valid, status);
        }

        [Fact]
        public void CommandsReachTheServerWithServiceAndInstance()
        {
            ServiceStatus status;
            provider.RequestForProvider(9, 3, "File.Close", out status);
            provider.ExecuteService(9, 3, out status);
            provider.ExecuteListService(9, 3, 1, out status);
            provider.SetListEntrySelected(9, 3, 2, out status);

            // The log keeps call order, so the four commands must arrive in the order called, each
            // carrying service 9 and instance 3 as "9/3".
            Assert.Equal(new[] { "request File.Close 9/3", "execute 9/3", "execute 9/3 item 1", "select 9/3 item 2" }, server.Calls);
            Assert.Equal(ServiceStatus.Valid, status);
        }

        [Fact]
        public void StatusTellsUnimplementedFromUnserviced()
        {
            ServiceStatus status;
            // A server that reports failure yields NotImplemented.
            server.Success = false;
            provider.ExecuteService(1, 0, out status);
            Assert.Equal(ServiceStatus.NotImplemented, status);

            // A throwing server yields NotServiced, and the getter falls back to 0.0.
            server.Throw = true;
            Assert.Equal(0.0, provider.GetDoubleValue(1, 0, out status));
            Assert.Equal(ServiceStatus.NotServiced, status);

            // A provider built on null also yields NotServiced.
            new ObbevikServiceProvider(null).ExecuteService(1, 0, out status);
            Assert.Equal(ServiceStatus.NotServiced, status);

            // Throw is still set here, yet the expected status is NotImplemented rather than
            // NotServiced.
            provider.GetListEntrySelected(1, 0, 0, out status);
            Assert.Equal(ServiceStatus.NotImplemented, status);
        }
    }
}
