/*
 * Creator for an image document: instead of a window it puts the document's service instance
 * (its ObjectDataProvider) into AimApplication.Documents, where the document container area shows
 * it. DestroyInstance removes it again when the host closes the document. The instance type
 * "ImageDocument" is chosen here; the host's own name for it is not in this tree.
 */
using System.Windows.Data;
using IxbeRia.Interface;

namespace IxbeRia.AIM
{
    public class ObbevikUiImageDocumentWindowCreator : IObbevikWindowCreator
    {
        public string InstanceType
        {
            get { return "ImageDocument"; }
        }

        public object CreateInstance(DataSourceProvider dataSourceProvider)
        {
            AimApplication.Current.Documents.Add(dataSourceProvider);
            return dataSourceProvider;
        }
    }
}
