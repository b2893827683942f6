/*
 * Field-only records pairing a service instance with its instance index and either a window index
 * or a provider proxy with a service index.
 */
namespace IxbeRia.AIM
{
    public class ObbevikUiWindowAccessListEntry
    {
        public ObbevikUIServiceInstance instance;
        public int windowIndex;
        public int instanceIndex;
    }

    public class ObbevikUiProviderAccessListEntry
    {
        public ObbevikUiServiceProviderProxy providerProxy;
        public ObbevikUIServiceInstance instance;
        public int serviceIndex;
        public int instanceIndex;
    }
}
