using System.Collections.Generic;

namespace IConfig
{
    /// <summary>
    /// The parameters of every device, indexed by area then device.
    /// </summary>
    public interface IConfigReader
    {
        string this[string area, string device, string parameter] { get; }

        IConfigInfo this[string area, string device] { get; }

        Dictionary<string, List<string>> GetAreaDeviceList();
    }
}
