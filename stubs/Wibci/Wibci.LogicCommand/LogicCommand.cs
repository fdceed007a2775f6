// Stand-in for Wibci.LogicCommand, not served: only the members galbero calls (a command that takes a
// request and returns a result carrying notifications).
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Wibci.LogicCommand
{
    public interface IAsyncLogicCommand<in TIn, TOut> where TOut : CommandResult
    {
        Task<TOut> ExecuteAsync(TIn request);
    }

    public abstract class AsyncLogicCommand<TIn, TOut> : IAsyncLogicCommand<TIn, TOut> where TOut : CommandResult
    {
        public abstract Task<TOut> ExecuteAsync(TIn request);
    }

    public class CommandResult
    {
        public Notification Notification { get; } = new Notification();
    }

    public class TaskCommandResult : CommandResult
    {
    }

    public enum NotificationSeverity
    {
        Info,
        Warning,
        Error
    }

    public class Notification : List<KeyValuePair<string, NotificationSeverity>>
    {
        public void Add(string message, NotificationSeverity severity)
        {
            Add(new KeyValuePair<string, NotificationSeverity>(message, severity));
        }
    }
}
