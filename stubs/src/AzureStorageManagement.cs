// Stand-in for Azure Blob storage (no storage account here): the blobs of a request are files
// under AzureBlobs/<folder>/<request type>/<request> beside the program.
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

        public AzureStorageManagement(AzureServicePlanEnum plan, string folderName, string fileReference, string requestType)
        {
            _folder = Path.Combine(AppContext.BaseDirectory, "AzureBlobs", folderName, requestType, fileReference);
        }

        public Task DeleteFolder()
        {
            if (Directory.Exists(_folder))
                Directory.Delete(_folder, true);
            return Task.CompletedTask;
        }

        public async Task UploadFile(string fileName, Stream content)
        {
            Directory.CreateDirectory(_folder);
            using var file = File.Create(Path.Combine(_folder, fileName));
            await content.CopyToAsync(file);
        }

        public Task<byte[]> ReadFile(string fileName) => File.ReadAllBytesAsync(Path.Combine(_folder, fileName));
    }
}
