/*
 * Holds a prebuilt frame with its send options (reply expected, timeout, retry count), all fixed
 * at construction. ToBytes returns the constructor's own array, so changes to it are shared.
 */
namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    public class Command : ICommand
    {
        private byte[] RawCommand;
        public int Timeout { get; private set; }
        public int NumOfRetry { get; private set; }
        public bool NeedsResponse { get; private set; } = true;

        public Command(byte[] rawCommand, bool needsResponse, int timeout, int numOfRetry)
        {
            RawCommand = rawCommand;
            NeedsResponse = needsResponse;
            Timeout = timeout;
            NumOfRetry = numOfRetry;
        }

        public byte[] ToBytes()
        {
            return RawCommand;
        }
    }
}
