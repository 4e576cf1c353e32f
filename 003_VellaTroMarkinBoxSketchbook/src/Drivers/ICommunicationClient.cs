using System.Threading.Tasks;

namespace VellaTro.MarkinBox.Sketchbook.Drivers
{
    /// <summary>
    /// The link to the marking machine (serial port, Bluetooth, network...). The app opens it and
    /// hands it to CommunicationClientManager.Instance.Connect.
    /// </summary>
    public interface ICommunicationClient
    {
        /// <summary>
        /// Sends one frame and gives back the machine's reply frame, or null when none came
        /// within timeout milliseconds.
        /// </summary>
        Task<byte[]> SendAndReceive(byte[] frame, int timeout);
    }
}
