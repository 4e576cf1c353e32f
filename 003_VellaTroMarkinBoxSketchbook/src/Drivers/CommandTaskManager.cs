using System.Threading;
using System.Threading.Tasks;
using VellaTro.MarkinBox.Sketchbook.Communication;

namespace VellaTro.MarkinBox.Sketchbook.Drivers
{
    /// <summary>
    /// Sends one command at a time through the connected link.
    /// </summary>
    public class CommandTaskManager
    {
        static CommandTaskManager _Instance = new CommandTaskManager();
        public static CommandTaskManager Instance { get { return _Instance; } }

        readonly SemaphoreSlim oneAtATime = new SemaphoreSlim(1, 1);

        /// <summary>
        /// The reply frame; the command is sent again, up to NumOfRetry times, while no reply
        /// comes within its Timeout. Null when none came or no machine is connected.
        /// </summary>
        public async Task<byte[]> StartCommand(ICommand command)
        {
            await oneAtATime.WaitAsync();
            try
            {
                var client = CommunicationClientManager.Instance.Client;
                for (var i = 0; client != null && i <= command.NumOfRetry; i++)
                {
                    var reply = await client.SendAndReceive(command.ToBytes(), command.Timeout);
                    if (reply != null)
                    {
                        return reply;
                    }
                    Log.Debug(nameof(CommandTaskManager), "no reply, try " + (i + 1).ToString());
                }
                return null;
            }
            finally
            {
                oneAtATime.Release();
            }
        }
    }
}
