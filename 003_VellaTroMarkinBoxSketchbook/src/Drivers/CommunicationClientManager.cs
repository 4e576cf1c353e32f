using System;
using System.Threading.Tasks;

namespace VellaTro.MarkinBox.Sketchbook.Drivers
{
    /// <summary>
    /// Holds the link to the machine that the app handed in, if any.
    /// </summary>
    public class CommunicationClientManager
    {
        static CommunicationClientManager _Instance = new CommunicationClientManager();
        public static CommunicationClientManager Instance { get { return _Instance; } }

        internal ICommunicationClient Client { get; private set; }

        public void Connect(ICommunicationClient client)
        {
            Client = client;
        }

        public void Disconnect()
        {
            Client = null;
        }

        public ICommunicationState GetCurrentState()
        {
            return Client == null ? (ICommunicationState)new DisconnectedState() : new ConnectedState();
        }
    }

    public interface ICommunicationState
    {
        /// <summary>
        /// Runs process when a machine is connected. The function given back returns its result,
        /// or null when nothing was run.
        /// </summary>
        Task<Func<T?>> ProcessCommunication<T>(Func<Task<T>> process) where T : struct;
    }

    public class ConnectedState : ICommunicationState
    {
        public async Task<Func<T?>> ProcessCommunication<T>(Func<Task<T>> process) where T : struct
        {
            T? result = await process();
            return () => result;
        }
    }

    public class DisconnectedState : ICommunicationState
    {
        public Task<Func<T?>> ProcessCommunication<T>(Func<Task<T>> process) where T : struct
        {
            return Task.FromResult<Func<T?>>(() => null);
        }
    }
}
