namespace DALTATO.Integration
{
    /// <summary>
    /// The integration manager every controller receives; no member of it is called here.
    /// </summary>
    public interface IIntegrationManagerForCore
    {
    }

    public class IntegrationManagerForCore : IIntegrationManagerForCore
    {
    }
}
