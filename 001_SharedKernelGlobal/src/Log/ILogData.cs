/*
 * Lets code reach a LogData through any implementing type, read and write.
 */
namespace SharedKernel.Global.Log
{
    public interface ILogData
    {
        LogData LogData { get; set; }
    }
}
