// Stand-in for Azure Blob storage (no storage account here): the blobs of a container folder are
// files under AzureBlobs/ next to the program, at parent/subFolder/folder/name.
using System;
using System.IO;
using System.Threading.Tasks;

namespace BLL.Workflow.Helper
{
    public enum AzureServicePlanEnum
    {
        Plan1 = 1
    }

    public class AzureStorageManagement
    {
        private readonly string _folder;

        public AzureStorageManagement(AzureServicePlanEnum plan, string parent, string folder, string subFolder)
        {
            _folder = Path.Combine(AppContext.BaseDirectory, "AzureBlobs", parent, subFolder, folder);
        }

        public Task<byte[]> ReadFile(string fileName) => File.ReadAllBytesAsync(Path.Combine(_folder, fileName));
    }
}
