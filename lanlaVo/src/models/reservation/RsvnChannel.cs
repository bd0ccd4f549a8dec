namespace lanlaVo.cs.models.reservation
{
    /// <summary>
    /// A reservation channel: the Channels code and its display name.
    /// </summary>
    public class RsvnChannel
    {
        public int id { get; private set; }
        public string name { get; private set; }

        public RsvnChannel(int id, string name)
        {
            this.id = id;
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
