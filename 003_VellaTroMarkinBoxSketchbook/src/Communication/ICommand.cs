namespace VellaTro.MarkinBox.Sketchbook.Communication
{
    /// <summary>
    /// One frame to send, with how long to wait for its reply and how many times to send it again.
    /// </summary>
    public interface ICommand
    {
        int Timeout { get; }
        int NumOfRetry { get; }
        byte[] ToBytes();
    }
}
