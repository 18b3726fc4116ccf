using System;

namespace SelleRia.Client
{
    /// <summary>
    /// A received message waiting to run on the game thread.
    /// </summary>
    public interface IExecutor
    {
        string Command { get; }

        void Execute();
    }

    /// <summary>
    /// Calls the handler with the decoded message; a null handler (no subscriber) does nothing.
    /// </summary>
    public class Executor<T> : IExecutor
    {
        Action<T> executor;
        T param;

        public Executor(string command, Action<T> executor, T param)
        {
            Command = command;
            this.executor = executor;
            this.param = param;
        }

        public string Command { get; private set; }

        public void Execute()
        {
            if (executor != null)
                executor(param);
        }
    }
}
