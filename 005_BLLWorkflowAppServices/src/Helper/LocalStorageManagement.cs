using DAL.Workflow;
using System;
using DAL.Workflow.ApplicationContext;
using System.IO;

namespace BLL.Workflow.Helper
{
    /// <summary>
    /// Request files on this machine: BranchFolder/WorkFlowFolder/type (3 digits)/request (7
    /// digits), and a Step{n} folder under it for each signature step's files.
    /// </summary>
    public class LocalStorageManagement
    {
        /// <summary>The file's bytes, null when it does not exist.</summary>
        public byte[] ReadFile(string filePath) => File.Exists(filePath) ? File.ReadAllBytes(filePath) : null;

        public string GetWorkFlowPathAttachment(double requestCode, RequestType requestType)
            => Path.Combine(AppConfiguration.BranchFolder, AppConfiguration.WorkFlowFolder, ((int)requestType).ToString("000"), requestCode.ToString("0000000"));

        public string GetWorkFlowSignaturePathAttachment(double requestCode, RequestType requestType, int stepNumber)
            => Path.Combine(GetWorkFlowPathAttachment(requestCode, requestType), "Step" + stepNumber);

        public void SaveFile(string physicalPath, string base64, string fileName)
        {
            Directory.CreateDirectory(physicalPath);
            File.WriteAllBytes(Path.Combine(physicalPath, fileName), Convert.FromBase64String(base64));
        }
    }
}
