// Stand-in for Azure Blob storage (not reachable here): the container of a plan is the folder
// Blob/<plan> beside the program, and a request's blobs live under <folder>/<reference>/<type>.
using System;
using System.IO;
using System.Threading.Tasks;

namespace BLL.Workflow.Helper
{
    public enum AzureServicePlanEnum
    {
        Plan1
    }

    public class AzureStorageManagement
    {
        private readonly string _path;

        public AzureStorageManagement(AzureServicePlanEnum plan, string folderName, string fileReference, string requestType)
        {
            _path = Path.Combine(AppContext.BaseDirectory, "Blob", plan.ToString(), folderName, fileReference, requestType);
        }

        public Task DeleteFolder()
        {
            if (Directory.Exists(_path))
                Directory.Delete(_path, true);
            return Task.CompletedTask;
        }

        public async Task UploadFile(string fileName, Stream content)
        {
            Directory.CreateDirectory(_path);
            using var file = File.Create(Path.Combine(_path, fileName));
            await content.CopyToAsync(file);
        }
    }
}
