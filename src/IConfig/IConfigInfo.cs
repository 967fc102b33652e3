namespace IConfig
{
    /// <summary>
    /// The parameters of one device.
    /// </summary>
    public interface IConfigInfo
    {
        string this[string parameter] { get; }
    }
}
