namespace VellaTro.Patmark.EmbossmentKit
{
    public struct Quality
    {
        public int Speed;

        public static Quality InitWithSpeed(int speed)
        {
            Quality quality;
            quality.Speed = speed;
            return quality;
        }

    }
}
