namespace BLL.Workflow._IAppServices
{
    /// <summary>The change-request-signatures service; its listing is private to it.</summary>
    public interface IChangeRequestsSignaturesAppService
    {
    }
}
